using System;
using System.Collections.Generic;
using System.Linq;
using System.Net.Http;

using Newtonsoft.Json;
using BusinessLayer.Advertisements.BO;

namespace BusinessLayer.Advertisements.API
{
    /// <summary>
    /// The single public method never throws for send failures; every outcome is reported through
    /// the returned WhatsAppSendResult.
    /// </summary>
    public static class WhatsAppHelper
    {
        private static readonly string ApiUrl = "https://whatsboost.in/api/create-message";
        private static readonly string AppKey = "YOUR_APP_KEY";
        private static readonly string AuthKey = "YOUR_AUTH_KEY";
        /// <summary>
        /// WhatsApp template message send helper.
        /// Sends approved templates only.
        /// </summary>
      public static WhatsAppSendResult SendWhatsAppTemplate(long userId, string mobileNo, string templateId, Dictionary<int, string> variables)
        {
            /******************************************************
             * Build the result object that will be returned.
             *
             * This object will contain details like:
             * - Success or failure
             * - API response
             * - Error message (if any)
             ******************************************************/
            var result = new WhatsAppSendResult
            {
                UserId = userId,
                MobileNo = mobileNo,
                IsSuccess = false,
                Status = "FAILED"
            };

            // Any failure inside this block leaves IsSuccess false and overwrites Status with
            // ERROR or EXCEPTION, so FAILED is only seen if a step before the try throws.
            try
            {
                /******************************************************
                 * WhatsApp API requires HTTPS.
                 *
                 * Forcing TLS 1.2 avoids SSL/TLS handshake errors.
                 ******************************************************/
                System.Net.ServicePointManager.SecurityProtocol =
                    System.Net.SecurityProtocolType.Tls12;

                // A new HttpClient is created and disposed for every call, so no connection or
                // header state carries over between sends.
                using (var client = new HttpClient())
                using (var form = new MultipartFormDataContent())
                {
                    /******************************************************
                     * Timeout prevents the request from hanging forever
                     * if the external WhatsApp API is slow.
                     ******************************************************/
                    client.Timeout = TimeSpan.FromSeconds(30);

                    /******************************************************
                     * Required WhatsApp API parameters:
                     *
                     * appkey
                     * authkey
                     * to
                     * template_id
                     * variables[{1}]
                     ******************************************************/
                    form.Add(new StringContent(AppKey), "appkey");
                    form.Add(new StringContent(AuthKey), "authkey");
                    form.Add(new StringContent(mobileNo), "to");
                    form.Add(new StringContent(templateId), "template_id");

                    /******************************************************
                     * Template variables.
                     *
                     * WhatsApp templates contain placeholders like:
                     *
                     * Hello {{1}}
                     *
                     * Dictionary key = position
                     * Dictionary value = replacement text
                     ******************************************************/
                    if (variables != null)
                    {
                        /******************************************************
                         * Variables are sent in ascending positional order.
                         ******************************************************/
                        foreach (var item in variables.OrderBy(x => x.Key))
                        {
                            // The interpolated name renders as variables[{N}], for example key 2
                            // gives variables[{2}]; the tripled braces produce one literal brace
                            // around the number.
                            form.Add(
                                new StringContent(item.Value),
                                $"variables[{{{item.Key}}}]"
                            );
                        }
                    }

                    /******************************************************
                     * Send HTTP POST request to WhatsApp API.
                     *
                     * Because MultipartFormDataContent is used,
                     * values are sent in multipart/form-data format.
                     ******************************************************/
                    var response = client.PostAsync(ApiUrl, form).Result;

                    /******************************************************
                     * Read raw API response text.
                     *
                     * Some APIs return JSON, some return HTML or plain
                     * text, so it's best to capture the raw result first.
                     ******************************************************/
                    var responseText = response.Content.ReadAsStringAsync().Result;

                    /******************************************************
                     * Save raw API response into the result object.
                     *
                     * This helps with debugging if the send fails later.
                     ******************************************************/
                    result.RawResponse = responseText;

                    // Success means only that the HTTP status was 2xx; a reply body reporting a
                    // failure with a 2xx status is still marked SENT.
                    if (response.IsSuccessStatusCode)
                    {
                        result.IsSuccess = true;
                        result.Status = "SENT";
                        result.Message = "Message sent successfully";
                    }
                    else
                    {
                        /******************************************************
                         * API returned HTTP error.
                         *
                         * Example:
                         * 401 Unauthorized
                         * 500 Internal Server Error
                         ******************************************************/
                        result.Status = "ERROR";
                        // On a non-2xx reply, Message is taken from the body where possible and
                        // RawResponse still holds the full text.
                        result.Message = ExtractErrorMessage(responseText);
                    }
                }
            }
            catch (AggregateException aex)
            {
                /******************************************************
                 * Since we are using .Result instead of await,
                 * exceptions get wrapped inside AggregateException.
                 *
                 * This unwraps the actual cause.
                 ******************************************************/
                var actualException = aex.InnerException != null
                    ? aex.InnerException.Message
                    : aex.Message;

                // Both catch blocks set the same status, so callers cannot tell a wrapped
                // exception from a direct one by Status alone.
                result.Status = "EXCEPTION";
                result.Message = actualException;
            }
            catch (Exception ex)
            {
                /******************************************************
                 * Any unexpected runtime exception.
                 *
                 * Examples:
                 * - Timeout
                 * - Network failure
                 * - DNS issue
                 * - SSL failure
                 ******************************************************/
                result.Status = "EXCEPTION";
                result.Message = ex.Message;
            }

            /******************************************************
             * Always return result so caller can log success/failure.
             ******************************************************/
            return result;
        }
        /// <summary>
        /// Returns a readable error text and never throws; parse failures fall back to the raw
        /// response.
        /// </summary>
        private static string ExtractErrorMessage(string response)
        {
            if (string.IsNullOrEmpty(response))
                return "Empty response from WhatsApp API";

            try
            {
                // With dynamic JSON, an array or scalar reply makes the member access below throw,
                // which the catch turns into the raw text.
                dynamic json = JsonConvert.DeserializeObject(response);
                // The message field is preferred over error when both are present.
                if (json.message != null)
                    return json.message.ToString();

                if (json.error != null)
                    return json.error.ToString();

                // Valid JSON that has neither field is returned unchanged.
                return response;
            }
            catch
            {
                return response;
            }
        }
    }
}
