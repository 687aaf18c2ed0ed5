/*
 * Forwards login, password-change and phone-model-list requests to the gateway. Each method
 * serializes its input to JSON and posts it, with the caller's headers, through a new
 * RequestManager to an endpoint under Config.SelsaNor_SelsaNorGetwayUrl. It then deserializes the
 * reply. Failures are logged through FileLogger and rethrown, so callers still see the original
 * exception type.
 */
using Logging;
using ModelLayer;
using Newtonsoft.Json;
using BusinessLayer.Utility;
using System;
using System.Collections.Generic;
using System.Net.Http.Headers;

namespace BusinessLayer
{
   public class LoginBL
    {
        
        /// <summary>
        /// Returns whatever UserLoginModal the gateway sends back for the posted credentials; a
        /// JSON null reply yields null.
        /// </summary>
        public UserLoginModal GetUserStoreLogin(UserLoginModal obj, HttpRequestHeaders _request)
        {
            UserLoginModal _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : UserLoginData, Method: GetUserStoreLogin", "Debug", "");
                string input = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();          
                    _result = JsonConvert.DeserializeObject<UserLoginModal>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/UserLoginCheck", _request));       
            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : UserLoginData, Method: GetUserStoreLogin, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        /// <summary>
        /// Returns the gateway's Response for the password change; nothing is checked locally
        /// before posting.
        /// </summary>
        public Response UpdateUserStorePassword(ChangePassModel obj, HttpRequestHeaders _request)
        {
            Response _result = null;
            try
            {
                FileLogger.logDebug("BusinessLayer : UserLoginData, Method: UpdateUserStorePassword", "Debug", "");
                string input = JsonConvert.SerializeObject(obj);
                var _requestManager = new RequestManager();
                _result = JsonConvert.DeserializeObject<Response>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/ChangeUserPass", _request));
            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : UserLoginData, Method: UpdateUserStorePassword, Message  : Exception", ex, "");
                throw ex;
            }
            return _result;
        }
        public List<MasterPhoneModel> getMasterPhoneModelList( HttpRequestHeaders _request)
        {
            List<MasterPhoneModel> _masterPhoneModelList = new List<MasterPhoneModel>();
            try
            {
                FileLogger.logDebug("BusinessLayer : UserLoginData, Method: MasterPhoneModelList, Message - MasterPhoneModelList Null - will create MasterPhoneModelList", "Debug", "");
                // Serializing null gives the JSON text null, so the request body is that literal.
                string input = JsonConvert.SerializeObject(null);
                var _requestManager = new RequestManager();
                    // Only the Table list of the reply is kept. If the reply deserializes to null,
                    // reading Table throws; the catch below logs and rethrows it, so the empty
                    // list created above is not returned.
                    _masterPhoneModelList = JsonConvert.DeserializeObject<MasterPhoneModelList>(_requestManager.Post(Config.SelsaNor_SelsaNorGetwayUrl, input, "gateway/GetPhoneModels", _request)).Table;              
            }
            catch (Exception ex)
            {
                FileLogger.logError("BusinessLayer : UserLoginData, Method: MasterPhoneModelList, Message  : Exception", ex, "");
                throw ex;
            }
            return _masterPhoneModelList;
        }
    }
}
