/*
 * Forwards customer operations to a gateway service: each method serializes its model to JSON,
 * posts it with the caller's request headers to a gateway route on the configured base URL, and
 * deserializes the reply. Failures are logged and rethrown, so callers get the exception rather
 * than a null result. A new RequestManager is created per call, so the methods share no state.
 */
using Logging;
using ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Net.Http.Headers;

namespace BusinessLayer
{
    public class CustomerBL
    {
        /// <summary>
        /// Posts the customer to gateway/AddCustomer and returns the reply as a DataTable; its
        /// columns depend entirely on the JSON the gateway sends back.
        /// </summary>
        public DataTable AddCustomer(CustomerModel obj, HttpRequestHeaders _request)
        {
            DataTable dt = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : CustomerBL, Method: AddCustomer", "Debug", "");
                string Input = JsonConvert.SerializeObject(obj);
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                dt = JsonConvert.DeserializeObject<DataTable>(req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/AddCustomer", _request));
            }
            catch (Exception e)
            {
                // The exception is logged before it is rethrown, so the failure is recorded even
                // if the caller swallows it.
                FileLogger.logError("BusinessLayer : CustomerBL, Method: AddCustomer, Message  : Exception", e, "");
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// Unlike the other methods here, the reply is read as a list of CustomerModel, so the
        /// gateway must return a JSON array; an empty array gives an empty list.
        /// </summary>
        public List<CustomerModel> GetCustomerDetails(CustomerModel obj, HttpRequestHeaders _request)
        {
            List<CustomerModel> dt = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : CustomerBL, Method: GetCustomerDetails", "Debug", "");
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                string Input = JsonConvert.SerializeObject(obj);
                dt = JsonConvert.DeserializeObject<List<CustomerModel>>(req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/GetCustomerDetails", _request));
            }
            catch (Exception e)
            {
                FileLogger.logError("BusinessLayer : CustomerBL, Method: GetCustomerDetails, Message  : Exception", e, "");
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// Sends the whole CustomerModel to gateway/LinkCustomerToSupervisor; which of its fields
        /// form the link is decided by the gateway.
        /// </summary>
        public DataTable LinkCustomerToSupervisor(CustomerModel obj,  HttpRequestHeaders _request)
        {
            DataTable dt = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : CustomerBL, Method: LinkCustomerToSupervisor", "Debug", "");
                string Input = JsonConvert.SerializeObject(obj);
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                dt = JsonConvert.DeserializeObject<DataTable>(req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/LinkCustomerToSupervisor", _request));
            }
            catch (Exception e)
            {
                FileLogger.logError("BusinessLayer : CustomerBL, Method: LinkCustomerToSupervisor, Message  : Exception", e, "");
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// Same request, logging and rethrow path as AddCustomer, against gateway/DeleteCustomer.
        /// </summary>
        public DataTable DeleteCustomer(CustomerModel obj, HttpRequestHeaders _request)
        {
            DataTable dt = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : CustomerBL, Method: DeleteCustomer", "Debug", "");
                string Input = JsonConvert.SerializeObject(obj);
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                dt = JsonConvert.DeserializeObject<DataTable>(req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/DeleteCustomer", _request));
            }
            catch (Exception e)
            {
                FileLogger.logError("BusinessLayer : CustomerBL, Method: DeleteCustomer, Message  : Exception", e, "");
                throw e;
            }
            return dt;
        }
    }
}
