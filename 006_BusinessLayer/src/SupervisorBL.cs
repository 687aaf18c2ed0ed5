/*
 * Manages supervisor records through the gateway: adding supervisors, reading their details,
 * checking whether all sellers are allowed, and deleting. Each method serializes its
 * SupervisorModel and posts it, with the caller's headers, through a new RequestManager to the
 * gateway endpoint of the same name. It then deserializes the reply. Failures are logged through
 * FileLogger and rethrown.
 */
using System;
using System.Data;
using System.Collections.Generic;
using ModelLayer;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Logging;
using BusinessLayer.Utility;

namespace BusinessLayer
{
   public class SupervisorBL
    {
        /// <summary>
        /// Unlike the other methods, this one reads the reply as a DataTable, so its columns come
        /// from the gateway's JSON rather than from SupervisorModel, and Json.NET expects an array
        /// of row objects.
        /// </summary>
        public DataTable AddSupervisor(SupervisorModel obj, HttpRequestHeaders _request)
        {
            DataTable _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : SupervisorData, Method: AddSupervisorData", "Debug", "");
                string input = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                _result = JsonConvert.DeserializeObject<DataTable>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/AddSupervisor", _request));
            }
            catch (Exception ex)
            {
                // The log text here says SupervisorData and AddSupervisorData, while the other
                // methods log under SupervisorBL labels.
                FileLogger.logError("BusinessLayer : SupervisorData, Method: AddSupervisorData, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Returns the supervisor entries the gateway matches for the posted model; no filtering is
        /// done locally.
        /// </summary>
        public List<SupervisorModel> GetSupervisorDetails(SupervisorModel obj, HttpRequestHeaders _request)
        {
            List<SupervisorModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : SupervisorBL, Method: GetSupervisorDetails", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<SupervisorModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetSupervisorDetails", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : SupervisorBL, Method: GetSupervisorDetails, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// The answer to the all-sellers check comes back inside the returned SupervisorModel list,
        /// not as a boolean, so callers read it from those entries.
        /// </summary>
        public List<SupervisorModel> IsAllSellerAllow(SupervisorModel obj, HttpRequestHeaders _request)
        {
            List<SupervisorModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : SupervisorBL, Method: IsAllSellerAllow", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<SupervisorModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/IsAllSellerAllow", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : SupervisorBL, Method: IsAllSellerAllow, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Deletion also returns the SupervisorModel list the gateway sends back; a JSON null reply
        /// gives null.
        /// </summary>
        public List<SupervisorModel> DeleteSupervisor(SupervisorModel obj, HttpRequestHeaders _request)
        {
            List<SupervisorModel> _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : SupervisorBL, Method: DeleteSupervisor", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                _result = JsonConvert.DeserializeObject<List<SupervisorModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/DeleteSupervisor", _request));

            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : SupervisorBL, Method: DeleteSupervisor, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
    }
}
