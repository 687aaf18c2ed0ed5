/*
 * Sends an SMS through an HTTP gateway. PushSMS builds a JSON payload, signs the serialized text
 * with HMAC-SHA256 keyed by the private key, posts it with auth headers and returns the raw
 * response body, all in one call.
 */
namespace BusinessLayer.BusinessEntities.Admin
{
    using System;
    using System.Security.Cryptography;
    using Newtonsoft.Json;
    using Newtonsoft.Json.Linq;
    using RestSharp;
    using System.Text;

    public class SMSGateway
    {
        #region Constants

        private const string EGA_SMS_BASE_URL = "http://msdg.ega.go.tz/msdg/public";
        private const string EGA_PUSH_SMS_RESOURCE = "/quick_sms";
        #endregion
        public static string PushSMS(string PRIVATE_KEY, string USER_ID, string sender_id, string service_id, string message, string recipients)
        {
            TimeZone timeZone = TimeZone.CurrentTimeZone;
            DateTime currentTimeUtc = timeZone.ToUniversalTime(DateTime.Now);
            // Converts the current UTC time to the "E. Africa Standard Time" zone;
            // FindSystemTimeZoneById throws if the host has no zone with that id.
            TimeZoneInfo gmtTimeZone = TimeZoneInfo.FindSystemTimeZoneById("E. Africa Standard Time");
            DateTime gmtTime = TimeZoneInfo.ConvertTimeFromUtc(currentTimeUtc, gmtTimeZone);
            //Construct the message payload
            JObject jsonMessage = new JObject();

            jsonMessage["message"] = message;
            // The same formatted timestamp goes both into the payload and into a separate form
            // parameter, so the two always match.
            string date_time = gmtTime.ToString("yyyy-MM-dd HH:mm:ss");
            jsonMessage["datetime"] = date_time;
            jsonMessage["sender_id"] = sender_id;
            jsonMessage["mobile_service_id"] = service_id;
            jsonMessage["recipients"] = recipients;
            
           

            // The hash covers exactly this string, which is also what is sent as "data";
            // serializing again after hashing could change the text and break the signature.
            var json = JsonConvert.SerializeObject(jsonMessage);

            // Calculate payload hash
            var encoding = new ASCIIEncoding();
            // ASCIIEncoding replaces any non-ASCII character in the key or payload with '?', so
            // the hash is taken over those substituted bytes.
            var key = encoding.GetBytes(PRIVATE_KEY);
            var message1 = encoding.GetBytes(json);

            byte[] hashmessage;

            using (var hmac = new HMACSHA256(key))
            {
                hashmessage = hmac.ComputeHash(message1);
            }

            var hashmessageString = Convert.ToBase64String(hashmessage);

            //Send request to EGA server



            var request = new RestRequest(EGA_PUSH_SMS_RESOURCE, Method.POST);

            request.AddHeader("X-Auth-Request-Hash", hashmessageString);
            request.AddHeader("X-Auth-Request-Id", USER_ID);
            request.AddHeader("X-Auth-Request-Type", "api");

            request.AddParameter("data", json);

            request.AddParameter("datetime", date_time);


            var client = new RestClient(EGA_SMS_BASE_URL);

            var response = client.Execute(request);


            // Returns the gateway's body text as is, without checking the HTTP status.
            return response.Content.ToString();
        }
    }
}
