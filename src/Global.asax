<%@ Application Inherits="VeldaLor.WebApiApplication" Language="C#" %>
