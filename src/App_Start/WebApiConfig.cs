/*
 * Registers one Web API route whose URL path names both the controller and the action to call.
 */
using System.Web.Http;

namespace VeldaLor
{
    public static class WebApiConfig
    {
        public static void Register(HttpConfiguration config)
        {
            config.Routes.MapHttpRoute("DefaultApi", "api/{controller}/{action}");
        }
    }
}
