/*
 * Fetches the device category list from the gateway with a GET call and returns it as
 * DeviceCategoryModel objects.
 */
using Logging;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace BusinessLayer
{
    public class DeviceData
    {
        public List<ModelLayer.DeviceCategoryModel> GetDeviceCategory(HttpRequestHeaders _request)
        {
            try
            {
                FileLogger.logDebug("BusinessLayer : DeviceData, Method : GetDeviceCategory ", "Debug", "");
                BusinessLayer.Utility.RequestManager req = new BusinessLayer.Utility.RequestManager();
                // No payload is needed, so an empty input string is passed; exceptions are
                // rethrown without being logged here.
                return JsonConvert.DeserializeObject<List<ModelLayer.DeviceCategoryModel>>(req.Get(Config.SelsaNor_SelsaNorGetwayUrl, "", "gateway/GetDeviceCategory", _request));
            }
            catch (Exception ex)
            {
                throw ex;
            }
        }
    }
}
