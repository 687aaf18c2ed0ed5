/*
 * Uploads a table of device locations to the gateway and returns the gateway's reply as a
 * DataTable.
 */
using Logging;
using Newtonsoft.Json;
using System;
using System.Data;
using System.Net.Http.Headers;

namespace BusinessLayer
{
    public class LocationBL
    {
        public DataTable uploadLocation(DataTable obj, HttpRequestHeaders _request)
        {
            try
            {
                FileLogger.logDebug("BusinessLayer : PricingData, Method : PricingForDevice " + obj + "", "Debug", "");
                string Input = JsonConvert.SerializeObject(obj);
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                // The whole DataTable is serialized as a JSON array of row objects; exceptions are
                // rethrown without a log entry.
                return JsonConvert.DeserializeObject<DataTable>(req.Post(Config.SelsaNor_SelsaNorGetwayUrl, Input, "gateway/uploadDeviceLocation", _request));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
