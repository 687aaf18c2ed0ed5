/*
 * Forwards enterprise and country requests to the gateway, serializing each model to JSON, sending
 * it with the caller's headers and deserializing the reply. Each failure is logged and rethrown.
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
    public class EnterpriseBL
    {
        /// <summary>
        /// Posts the enterprise to gateway/AddEnterprise and returns the reply as a DataTable whose
        /// columns come from the gateway's JSON.
        /// </summary>
        public DataTable AddEnterprise(EnterpriseModel obj, HttpRequestHeaders _request)
        {
            DataTable dt = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : EnterpriseData, Method: AddEnterpriseData", "Debug", "");
                string Input = JsonConvert.SerializeObject(obj);
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                dt = JsonConvert.DeserializeObject<DataTable>(req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/AddEnterprise", _request));
            }
            catch (Exception e)
            {
                // The log text names the method AddEnterpriseData, so search the logs by that
                // name.
                FileLogger.logError("BusinessLayer : EnterpriseData, Method: AddEnterpriseData, Message  : Exception", e, "");
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// The reply must be a JSON array of EnterpriseModel; the same model type serves both for
        /// the filter sent and for the rows returned.
        /// </summary>
        public List<EnterpriseModel> GetEnterprisePartnerDetails(EnterpriseModel obj, HttpRequestHeaders _request)
        {
            List<EnterpriseModel> dt = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : EnterpriseData, Method: GetEnterprisePartnerDetails", "Debug", "");
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                string Input = JsonConvert.SerializeObject(obj);
                dt = JsonConvert.DeserializeObject<List<EnterpriseModel>>(req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/GetEnterprisePartnerDetails", _request));
            }
            catch (Exception e)
            {
                FileLogger.logError("BusinessLayer : EnterpriseData, Method: GetEnterprisePartnerDetails, Message  : Exception", e, "");
                throw e;
            }
            return dt;
        }
        /// <summary>
        /// Uses a GET rather than a POST but still passes the serialized CountryModel as input; how
        /// RequestManager.Get uses that input decides whether it affects the result.
        /// </summary>
        public List<CountryModel> GetCountry(CountryModel obj, HttpRequestHeaders _request)
        {
            List<CountryModel> dt = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : EnterpriseData, Method: GetCountry", "Debug", "");
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                string Input = JsonConvert.SerializeObject(obj);
                // A JSON null reply deserializes to a null list, which is returned as is.
                dt = JsonConvert.DeserializeObject<List<CountryModel>>(req.Get(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/GetCountry", _request));
            }
            catch (Exception e)
            {
                FileLogger.logError("BusinessLayer : EnterpriseData, Method: GetCountry, Message  : Exception", e, "");
                throw e;
            }
            return dt;
        }
    }
}
