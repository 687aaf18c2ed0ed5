/*
 * Sends one payment record to a remote payment service by HTTP POST and returns the raw response
 * body as text. The caller's key travels in the AuthToken header. Each payment field becomes a
 * request parameter, and the payment date is taken from the local clock at call time.
 */
using System;
using System.Text;
using Newtonsoft.Json;
using System.Security.Cryptography;
using Newtonsoft.Json.Linq;
using RestSharp;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class PaymentGateway
    {

        const string EGA_PAYMENT_BASE_URL = "http://203.0.113.10:81/Portal";

        const string EGA_PUSH_PAYMENT_RESOURCE = "/api/paymentdetails";

        /// <summary>
        /// All values arrive as strings and are forwarded unchanged, so amount is neither checked
        /// nor formatted here.
        /// </summary>
        public static string AddPayment(string PRIVATE_KEY, string invoice, string appno,
         string amount, string recno, string transno, string pmode)
        {
            string responseStr = "";

            JObject paymentJson = new JObject();
            paymentJson["Invoice_No"] = invoice;
            paymentJson["Application_No"] = appno;

            // Formatted once and reused, so the JSON object and the request parameters carry the
            // same payment date, in 24-hour form.
            String thedate = DateTime.Now.ToString("yyyy-MM-dd HH:mm:ss");

            paymentJson["Payment_Date"] = thedate;
            paymentJson["Amount"] = amount; ;
            paymentJson["Receipt_No"] = recno;
            paymentJson["Payment_Trans_No"] = transno;
            paymentJson["Payment_Mode"] =pmode;

            string paymentString = JsonConvert.SerializeObject(paymentJson);

            // ASCIIEncoding replaces each non-ASCII character with a question mark, so such
            // characters in the key or the payload do not survive into the bytes.
            ASCIIEncoding encoding = new ASCIIEncoding();

            byte[] key = encoding.GetBytes(PRIVATE_KEY);
            byte[] message = encoding.GetBytes(paymentString);

            // create hash object with the key
            HMACSHA256 hmac = new HMACSHA256(key);
            // compute the hash
            byte[] hash = hmac.ComputeHash(message);

            string sign = Convert.ToBase64String(hash);


            RestRequest restRequest = new RestRequest(EGA_PUSH_PAYMENT_RESOURCE, Method.POST);


            restRequest.AddHeader("AuthToken", PRIVATE_KEY);
            restRequest.AddHeader("Content-Type", "application/json");

            // Each field is added as a separate parameter, using the same names as the JSON keys.
            restRequest.AddParameter("Invoice_No", invoice);
            restRequest.AddParameter("Application_No", appno);
            restRequest.AddParameter("Payment_Date", thedate);
            restRequest.AddParameter("Amount", amount);
            restRequest.AddParameter("Receipt_No", recno);
            restRequest.AddParameter("Payment_Trans_No", transno);
            restRequest.AddParameter("Payment_Mode", pmode);


            RestClient restClient = new RestClient(EGA_PAYMENT_BASE_URL);
            // The status code is not examined, so the caller gets whatever body the server
            // returns, including an error response.
            IRestResponse restResponse = restClient.Execute(restRequest);

            responseStr = restResponse.Content.ToString();


            return responseStr;

        }
    }
}
