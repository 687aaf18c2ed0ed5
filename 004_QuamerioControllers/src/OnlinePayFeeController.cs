/*
 * Prepares a gateway payment request. StudentOnlinePayFee copies fields from an OnlinePaymentBO
 * into instance fields, joins them into a name=value& string, and encrypts it with CCACrypto and
 * the working key. It then returns the encrypted request and the access code as JSON with
 * responseCode "1". A separate POST action keeps request and access-code data in the session, and
 * neither action checks for a logged-in session.
 */
using System;
using System.Collections.Generic;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using BAL;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.IO.Compression;
using CCA.Util;

namespace Quamerio.Controllers
{
    public class OnlinePayFeeController : Controller
    {

        CCACrypto ccaCrypto = new CCACrypto();

        string workingKey = "YOUR_CCAVENUE_WORKING_KEY";       //working key

        /// <summary>
        /// ccaRequest starts empty because MVC creates a new controller for each request; the
        /// method appends to it, so a reused instance would join two requests into one string.
        /// </summary>
        string ccaRequest = "";
        public string strEncRequest = "";
        public string strAccessCode = "YOUR_CCAVENUE_ACCESS_CODE";// put the access key in the quotes provided here.

        string merchant_id;
        string order_id;
        string amount;
        string currency;
        string redirect_url;
        string cancel_url;
        string merchant_param1;
        string merchant_param2;
        string merchant_param3;
        string StudentId;


        private List<OnlinePaymentBO> objClassList { get; set; }

		
		public ActionResult StudentOnlinePayFee(OnlinePaymentBO objOnlinePayment)
        {
           
            ResponseOnlinePayment objOnlinePaymentResponse = null;
            
            try
            {
                StudentId = objOnlinePayment.StudentId;
                merchant_id = objOnlinePayment.merchant_id;
                order_id = objOnlinePayment.order_id;
                amount = objOnlinePayment.amount;
                currency = objOnlinePayment.currency;
                redirect_url = objOnlinePayment.redirect_url;
                cancel_url = objOnlinePayment.cancel_url;
                merchant_param1 =objOnlinePayment.merchant_param1;
                merchant_param2 =objOnlinePayment.merchant_param2;
                merchant_param3 =objOnlinePayment.merchant_param3;
                
                // Example: StudentId "S1", amount "100" and currency "INR" give
                // "studentid=S1&merchant_id=...&amount=100&currency=INR&...&merchant_param3=...&",
                // ending in '&'; a null field adds nothing after its '=', and values are joined as
                // given, without URL encoding.
                ccaRequest = ccaRequest
                             + "studentid=" + StudentId + '&'
                             + "merchant_id=" + merchant_id + '&'
                             + "order_id=" + order_id + '&'
                             + "amount=" + amount + '&'
                             + "currency=" + currency + '&'
                             + "redirect_url=" + redirect_url + '&'
                             + "cancel_url=" + cancel_url + '&'
                             + "merchant_param1=" + merchant_param1 + '&' +
                              "merchant_param2=" + merchant_param2 + '&' +
                              "merchant_param3=" + merchant_param3 + '&';

                // Only this encrypted text and the access code leave the server; the plain field
                // string is not returned.
                strEncRequest = ccaCrypto.Encrypt(ccaRequest, workingKey);

                ViewData["EncRequest"] = strEncRequest;
                ViewData["AccessCode"] = strAccessCode;

                objOnlinePaymentResponse = new ResponseOnlinePayment();
                objOnlinePaymentResponse.strEncRequest = strEncRequest;
                objOnlinePaymentResponse.strAccessCode = strAccessCode;
                objOnlinePaymentResponse.responseCode = "1";
                
                // JsonResult keeps its default DenyGet setting, so this path completes only for
                // POST requests; for a GET request it throws InvalidOperationException when the
                // result executes.
                return new JsonResult()
                {
                    Data = objOnlinePaymentResponse,
                };

            }
            catch (Exception e)
            {
                // If copying or encryption throws, this failure object is built and control
                // continues to the partial view below.
                objOnlinePaymentResponse = new ResponseOnlinePayment();
                objOnlinePaymentResponse.responseCode = "0";
                objOnlinePaymentResponse.responseMessage = e.Message;
                objOnlinePaymentResponse.responseObject = null;
            }

            return PartialView("OnlinePayFee/ccavRequestHandler");

         }

        /// <summary>
        /// Stores the two values under strRequestData and strAccessCodeData, overwriting any
        /// earlier ones, and returns 1.
        /// </summary>
        [HttpPost]
        public JsonResult CreateOnlinePayFeeDataSession(AppAccessSession AppAccessSession)
        {
            Session["strRequestData"] = AppAccessSession.RequestData;
            Session["strAccessCodeData"] = AppAccessSession.AccessCodeData;

            return Json(1);
        }
	}
}
