/*
 * Posts pricing requests to the gateway with the caller's headers. PricingForDevice keeps only
 * prices active now in UTC, getModelDetailsForPrice returns device details as received, and
 * uploadPrice sends a whole DataTable after setting the partner and cache headers. Exceptions are
 * rethrown without logging.
 */
using BusinessLayer.Utility;
using Logging;
using ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http.Headers;

namespace BusinessLayer
{
   public class PricingData
    {
        public List<Pricing> PricingForDevice(Pricing obj, HttpRequestHeaders _request)
        {
          
            try
            {
                FileLogger.logDebug("BusinessLayer : PricingData, Method : PricingForDevice " + obj, "Debug", "");
                string input = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                List<Pricing> _pricing = JsonConvert.DeserializeObject<List<Pricing>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetPartnerPricingList", _request));
                // Same inclusive window check as GetPhoneModels: StartDate <= now <= EndDate,
                // tested against one UTC timestamp.
                DateTime _currentDateTime = DateTime.UtcNow;
                return _pricing.Where(x => x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime).ToList();
              
            }
            catch (Exception ex)
            {
               throw ex;
            }
        }
        public List<DeviceDetailModel> getModelDetailsForPrice(Pricing obj, HttpRequestHeaders _request)
        {

            try
            {
                FileLogger.logDebug("BusinessLayer : PricingData, Method : PricingForDevice " + obj, "Debug", "");
                string input = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                  return JsonConvert.DeserializeObject<List<DeviceDetailModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/getModelDetailsForPrice", _request));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
        public DataTable uploadPrice(DataTable obj, HttpRequestHeaders _request)
        {

            try
            {
                FileLogger.logDebug("BusinessLayer : PricingData, Method : PricingForDevice " + obj, "Debug", "");
                // Json.NET serializes the DataTable as an array of row objects, one property per
                // column.
                string input = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                // Adding a header name that already exists appends a second value, so any
                // EnterprisePartnerID already present is removed first. These edits change the
                // caller's header collection itself.
                if (_request.Contains("EnterprisePartnerID")) { _request.Remove("EnterprisePartnerID"); }
                // The partner ID is read from the first row only. An empty table, or one without
                // an EnterprisePartnerID column, throws here before any request is sent.
                _request.Add("EnterprisePartnerID", obj.Rows[0]["EnterprisePartnerID"].ToString());
                _request.Add("CacheManagerID", Config.CacheManagerID);
                return JsonConvert.DeserializeObject<DataTable>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/uploadPrice", _request));

            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }

}
