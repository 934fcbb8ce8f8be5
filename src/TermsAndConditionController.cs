/*
 * Exposes terms-and-conditions operations as HTTP POST actions, each a thin wrapper over
 * TermsAndConditionDL. Every action reads the ContractingConnectionString entry from
 * configuration, builds a new data-layer object for that request alone and passes its argument to
 * the data-layer method of the same name. The two read actions put the returned data in
 * DataResponse.Result and set success themselves, while the save, update and delete actions return
 * the BaseResponse the data layer builds. An exception from the data-layer call is caught and
 * returned as IsSuccess false with its message.
 */
using VeldaLor.Models.DataModel;
using VeldaLor.Models.Entity;
using VeldaLor.Response;
using System;
using System.Net.Http;
using System.Web.Http;

namespace VeldaLor.Controllers
{
    public class TermsAndConditionController : ApiController
    {
        [HttpPost]
        public DataResponse TAndC_Details_Get(TAndCFilter objData)
        {
            // The lookup and construction sit outside the try, so a missing connection string
            // entry or a throwing constructor leaves the action as an exception instead of a
            // ClientMessage response.
            string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ContractingConnectionString"].ToString();
            TermsAndConditionDL objSO = new TermsAndConditionDL(ConnectionString);
            DataResponse objResponse = new DataResponse();
            try
            {
                // IsSuccess is set only after the call returns, so a thrown exception skips it and
                // the catch block sets false instead.
                objResponse.Result = objSO.TAndC_Details_Get(objData);
                objResponse.IsSuccess = true;
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                // Only the message text reaches the caller; the exception type and stack trace are
                // dropped.
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        [HttpPost]
        public BaseResponse SaveTAndC_Detail(TAndCEntity objData)
        {
            string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ContractingConnectionString"].ToString();
            TermsAndConditionDL objSO = new TermsAndConditionDL(ConnectionString);
            BaseResponse objResponse = new BaseResponse();
            try
            {
                // The data layer's response replaces the placeholder, so its IsSuccess and
                // ClientMessage reach the caller unchanged; on an exception the assignment never
                // happens and the catch fills in the empty placeholder.
                objResponse = objSO.SaveTAndC_Detail(objData);

            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        [HttpPost]
        public BaseResponse TAndC_Sequence_No_Update(TAndCSequenceNo objData)
        {
            string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ContractingConnectionString"].ToString();
            TermsAndConditionDL objSO = new TermsAndConditionDL(ConnectionString);
            BaseResponse objResponse = new BaseResponse();
            try
            {
                // Takes a TAndCSequenceNo rather than a full entity, and the outcome comes wholly
                // from the data layer.
                objResponse = objSO.TAndC_Sequence_No_Update(objData);

            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        [HttpPost]
        public DataResponse TAndC_Header_Get(TAndCFilter objData)
        {
            string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ContractingConnectionString"].ToString();
            TermsAndConditionDL objSO = new TermsAndConditionDL(ConnectionString);
            DataResponse objResponse = new DataResponse();
            try
            {
                // Uses the same filter type as TAndC_Details_Get but is routed to the header
                // query.
                objResponse.Result = objSO.TAndC_Header_Get(objData);
                objResponse.IsSuccess = true;
            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        [HttpPost]
        public BaseResponse TAndC_Master_Save(TAndC_Header objData)
        {
            string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ContractingConnectionString"].ToString();
            TermsAndConditionDL objSO = new TermsAndConditionDL(ConnectionString);
            BaseResponse objResponse = new BaseResponse();
            try
            {
                objResponse = objSO.TAndC_Master_Save(objData);

            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Accepts the same TAndC_Header type as TAndC_Master_Save and differs only in which
        /// data-layer method handles it.
        /// </summary>
        [HttpPost]
        public BaseResponse SaveTAndC_Header(TAndC_Header objData)
        {
            string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ContractingConnectionString"].ToString();
            TermsAndConditionDL objSO = new TermsAndConditionDL(ConnectionString);
            BaseResponse objResponse = new BaseResponse();
            try
            {
                objResponse = objSO.SaveTAndC_Header(objData);

            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
        [HttpPost]
        public BaseResponse TAndC_Header_Delete(TAndC_Header objData)
        {
            string ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["ContractingConnectionString"].ToString();
            TermsAndConditionDL objSO = new TermsAndConditionDL(ConnectionString);
            BaseResponse objResponse = new BaseResponse();
            try
            {
                // Deletion receives a whole TAndC_Header; which of its fields identify the row is
                // decided in the data layer.
                objResponse = objSO.TAndC_Header_Delete(objData);

            }
            catch (Exception ex)
            {
                objResponse.IsSuccess = false;
                objResponse.ClientMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
