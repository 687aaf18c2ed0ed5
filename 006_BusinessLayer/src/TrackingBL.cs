/*
 * Fetches tracking details for a TrackingModel by posting it to gateway/GetTrackingDetails with
 * the caller's headers. The reply is read as a DataTable whose columns follow the gateway's JSON,
 * and errors are logged and rethrown.
 */
using System;
using System.Data;
using ModelLayer;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Logging;
using BusinessLayer.Utility;

namespace BusinessLayer
{
    public class TrackingBL
    {
        public DataTable TrackingDetails(TrackingModel obj, HttpRequestHeaders _request)
        {
            DataTable _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : TrackingBL, Method: TrackingDetails", "Debug", "");
                var _requestManager = new RequestManager();
                string input = JsonConvert.SerializeObject(obj);
                // A JSON null reply leaves the result null.
                _result = JsonConvert.DeserializeObject<DataTable>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetTrackingDetails", _request));
            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : TrackingBL, Method: TrackingDetails, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
    }
}
