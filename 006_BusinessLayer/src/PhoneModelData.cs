/*
 * Fetches the phone models for an IMEIData request from the gateway and keeps only those whose
 * date window covers the current UTC time.
 */
using BusinessLayer.Utility;
using Logging;
using ModelLayer;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http.Headers;

namespace BusinessLayer
{
    public class PhoneModelData
    {
        public List<PhoneModel> GetPhoneModels(IMEIData obj, HttpRequestHeaders _request)
        {
            try
            {
                FileLogger.logDebug("BusinessLayer : PhoneModelData, Method : GetPhoneModels, Message - IMEIData - " + obj, "Debug", "");
                string input = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                List<PhoneModel> _phoneModelList = JsonConvert.DeserializeObject<List<PhoneModel>>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/PhoneModelList", _request));
                // Read once so every model is compared with the same instant. Both bounds are
                // inclusive, so a model whose EndDate equals this instant is kept. A null reply
                // makes Where throw, and that exception is logged and rethrown.
                DateTime _currentDateTime = DateTime.UtcNow;
                return _phoneModelList.Where(x => x.StartDate <= _currentDateTime && x.EndDate >= _currentDateTime).ToList();
            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : PhoneModelData, Method : GetPhoneModels, Message - IMEIData - " + obj, ex, "");
                throw ex;
            }
        }
    }
}
