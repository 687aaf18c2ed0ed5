/*
 * Serves many page views, one file-upload endpoint and the handler for an encrypted payment
 * response. Nearly every action tests the "AppAccessId" session entry, then either returns the
 * view named after itself or redirects to QuamerioController.Login. ccavRequestHandler and
 * TransectionStatus skip that test. UploadImageFile hands each posted file to
 * clsUploadFile.uploadIncomeExpenseImage and returns the stored names as one comma-joined JSON
 * string. TransectionStatus decrypts the posted "encResp" field, splits it into key/value pairs
 * and copies the recognised ones into ViewData before rendering the OnlinePaymentStatus partial
 * view.
 */
using Quamerio.Models;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using BAL;
using CCA.Util;
using System.Collections.Specialized;
using Quamerio.ClassLib;

namespace Quamerio.Controllers
{
    public class FeeController : Controller
    {
        // GET: /Fee/
        public ActionResult BonofiedCertificateMelbenex()
        {
            // ASP.NET session keys are compared without regard to case, so "AppAccessId" here and
            // "AppAccessID" in the upload and TDS actions read the same entry. Only a null test is
            // made; the stored value itself is never read.
            if (Session["AppAccessId"] != null)
            {
                // View() takes its name from the action, so this renders
                // BonofiedCertificateMelbenex from the Fee or Shared view folder. Renaming the
                // action or the view file without the other makes the lookup fail when the page is
                // requested.
                return View();
            }
            else
            {
                // Redirects with HTTP 302 to Login, which clears and abandons the session, so a
                // signed-out request lands on a fresh login page.
                return RedirectToAction("Login", "Quamerio");
            }

        }

        public ActionResult EligibilityForm()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        public ActionResult AdmissionAndWithdrawal()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult EligibilityCertificate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        public ActionResult SLCReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        /// <summary>
        /// StudentFees here and StudentFee further down are separate actions with separate views.
        /// /Fee/StudentFees and /Fee/StudentFee reach different pages.
        /// </summary>
        public ActionResult StudentFees()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult BonofiedCertificateCALRAREN()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FeeConsolidated()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        /// <summary>
        /// None of the page actions takes parameters or passes a model, so each view gets nothing
        /// from the controller beyond being rendered. Only UploadImageFile is limited to one HTTP
        /// method.
        /// </summary>
        public ActionResult FeeStructure()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FeeGroup()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult AssignFee()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult ConcessionMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FineMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult PriorityMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult AssignOptionalFee()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult AssignConcessionMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult MonthMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FineSetting()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult StudentFee()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult DailyCollection()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult ReceiptCancel()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult ChequeBounce()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult ModifySlip()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult StudentRecord()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult Searching()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FeeCollectionReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult HeadWiseReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult PayablePaidBalReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult StudentLedgerReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        public ActionResult ContractRenewal()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult IdentityCard()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult PendingFeeReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult HeadWisePendingFeeReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        /// <summary>
        /// The action name forms both the URL and the view name as spelled. /Fee/BillGenrate and
        /// the BillGenrate view must keep exactly this spelling, and the same holds for FeeSummery
        /// below.
        /// </summary>
        public ActionResult BillGenrate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FeeSummery()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult AssignConcessionReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FeeCancelReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult UserCollectionReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        public ActionResult IncomeExpenseMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult IncomeExpenseTransaction()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult IncomeExpenseReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
       
        public ActionResult FeeExpenseCollection()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FeeChallan()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult ReceiveFee()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult AdmissionForm()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        /// <summary>
        /// [HttpPost] limits this action to POST requests, so a GET to /Fee/UploadImageFile finds
        /// no matching action.
        /// </summary>
        [HttpPost]
        public ActionResult UploadImageFile(string data)
        {
            // A signed-out caller gets a redirect rather than JSON, so a script posting files
            // receives the login page markup instead of a name list.
            if (Session["AppAccessID"] != null)
            {
                // filename collects the stored names, each followed by a comma. filepath and
                // uploadedName are overwritten on every pass of the loop.
                string filename = string.Empty;
                string filepath = string.Empty;
                string uploadedName = string.Empty;
                // With no files posted the loop is skipped and the JSON data is the empty string.
                // This guard also keeps the trailing-comma trim below from running on an empty
                // string, where Substring(0, -1) would throw.
                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // Each posted file goes to the helper together with a folder path relative
                        // to the site root. The returned text is treated as holding the stored
                        // file name after its last '|'.
                        filepath = Quamerio.Models.clsUploadFile.uploadIncomeExpenseImage(Request.Files[i], "Content/IncomeExpense/");
                        // LastIndexOf returns -1 when there is no '|', and adding 1 starts the
                        // substring at 0, so such a result is taken whole. For example, "x|a.jpg"
                        // gives "a.jpg".
                        uploadedName = filepath.Substring(filepath.LastIndexOf('|') + 1);
                        filename = filename + uploadedName + ",";
                    }


                    // Drops the one trailing comma. Two files stored as "a.jpg" and "b.png" build
                    // "a.jpg,b.png,", which becomes "a.jpg,b.png". This line only runs when at
                    // least one name and comma were appended.
                    filename = filename.Substring(0, filename.Length - 1);
                }
                // JsonResult serialises the string as a JSON string literal. Leaving
                // JsonRequestBehavior unset is allowed here because its default only refuses GET
                // requests, and this action only accepts POST.
                return new JsonResult { Data = filename };
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult CreateSLCCertificate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult CreateCharacterCertificate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult CreateBonofiedCertificate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult OtherChallan()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult Arrear()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult StudentPayFee()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult ChallanCancel()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult RouteWiseCollection()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult SubjectCertificate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult FeeCertificate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }


        public ActionResult AddSLC()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        public ActionResult VerifyChallan()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        public ActionResult Appointmentletter()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        public ActionResult OtherStaffChallan()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        //CCAvenu

        public ActionResult ccavRequestHandler()
        {
            // ccavRequestHandler has no session test and renders its view for any request.
            return View();
        }
        public ActionResult TrnSuccess()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }


      
        public ActionResult GameCertificate()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        //TDS Certificate
        public ActionResult TDSCertificate()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        //TDS Certificate
        public ActionResult AdminTDS()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        //Bank Transaction Report
        public ActionResult BankTransactionReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }
        //ccavResponseHandler
        public ActionResult TransectionStatus()
        {
            // Decrypt needs the same working key that was used to encrypt encResp.
            string workingKey = "YOUR_CCAVENUE_WORKING_KEY";
            CCACrypto ccaCrypto = new CCACrypto();
            // encResp is read from the posted form body, not the query string, so it is only
            // present when the response arrives as form-encoded POST data.
            string encResponse = ccaCrypto.Decrypt(Request.Form["encResp"], workingKey);
            NameValueCollection Params = new NameValueCollection();
            // The decrypted text is a list of key=value pairs joined by '&', for example
            // "order_id=12&amount=100.00".
            string[] segments = encResponse.Split('&');
            foreach (string seg in segments)
            {
                // The segment is split on every '=', and only parts[0] and parts[1] are kept, so
                // "a=b=c" stores "b" under "a". A segment with no '=' yields one part and is
                // dropped by the length test. "failure_message=" yields two parts and stores an
                // empty value.
                string[] parts = seg.Split('=');
                if (parts.Length > 1)
                {
                    string Key = parts[0].Trim();
                    string Value = parts[1].Trim();
                    // NameValueCollection.Add never replaces an entry. A repeated key keeps one
                    // entry whose indexer joins the values with a comma, so "x=1&x=2" reads back
                    // as "1,2".
                    Params.Add(Key, Value);
                }
            }


            // Walks the pairs by position, where Keys[i] and Params[i] refer to the same entry.
            // Every key is checked against every name below, so the order of pairs in the response
            // does not matter. Matching is exact and case-sensitive after the Trim above. Unlisted
            // keys are ignored, and a listed key missing from the response leaves its ViewData
            // entry unset.
            for (int i = 0; i < Params.Count; i++)
            {
                // A few fields are stored under new ViewData names: amount as FeeAmount, order_id
                // as ChallanNo, merchant_param1 as PaymentUniqueId, merchant_param2 as StudentId
                // and merchant_param3 as ReceiptNo. The other fields keep the response key or a
                // capitalised form of it.
                if (Params.Keys[i] == "amount")
                {
                    ViewData["FeeAmount"] = Params[i];
                }
                if (Params.Keys[i] == "merchant_param3")
                {
                    ViewData["ReceiptNo"] = Params[i];
                }
                if (Params.Keys[i] == "order_id")
                {
                    ViewData["ChallanNo"] = Params[i];
                }
                if (Params.Keys[i] == "tracking_id")
                {
                    ViewData["Tracking_Id"] = Params[i];
                }
                if (Params.Keys[i] == "bank_ref_no")
                {
                    ViewData["Bank_Ref_No"] = Params[i];
                }
                if (Params.Keys[i] == "order_status")
                {
                    ViewData["Order_Status"] = Params[i];
                }
                if (Params.Keys[i] == "failure_message")
                {
                    ViewData["Failure_Message"] = Params[i];
                }
                if (Params.Keys[i] == "payment_mode")
                {
                    ViewData["Payment_Mode"] = Params[i];
                }
                if (Params.Keys[i] == "card_name")
                {
                    ViewData["Card_Name"] = Params[i];
                }
                if (Params.Keys[i] == "status_code")
                {
                    ViewData["Status_Code"] = Params[i];
                }
                if (Params.Keys[i] == "status_message")
                {
                    ViewData["Status_Message"] = Params[i];
                }
                if (Params.Keys[i] == "currency")
                {
                    ViewData["Currency"] = Params[i];
                }
                if (Params.Keys[i] == "billing_name")
                {
                    ViewData["Billing_Name"] = Params[i];
                }
                if (Params.Keys[i] == "billing_address")
                {
                    ViewData["Billing_Address"] = Params[i];
                }
                // ViewData lookups ignore case, so the switch from names like Billing_Name to
                // lowercase names like billing_city changes nothing for readers. Only the words
                // themselves count, e.g. FeeAmount rather than amount.
                if (Params.Keys[i] == "billing_city")
                {
                    ViewData["billing_city"] = Params[i];
                }
                if (Params.Keys[i] == "billing_state")
                {
                    ViewData["billing_state"] = Params[i];
                }
                if (Params.Keys[i] == "billing_zip")
                {
                    ViewData["billing_zip"] = Params[i];
                }
                if (Params.Keys[i] == "billing_country")
                {
                    ViewData["billing_country"] = Params[i];
                }
                if (Params.Keys[i] == "billing_tel")
                {
                    ViewData["billing_tel"] = Params[i];
                }
                if (Params.Keys[i] == "billing_email")
                {
                    ViewData["billing_email"] = Params[i];
                }
                if (Params.Keys[i] == "delivery_name")
                {
                    ViewData["delivery_name"] = Params[i];
                }
                if (Params.Keys[i] == "delivery_address")
                {
                    ViewData["delivery_address"] = Params[i];
                }
                if (Params.Keys[i] == "delivery_city")
                {
                    ViewData["delivery_city"] = Params[i];
                }
                if (Params.Keys[i] == "delivery_state")
                {
                    ViewData["delivery_state"] = Params[i];
                }
                if (Params.Keys[i] == "delivery_zip")
                {
                    ViewData["delivery_zip"] = Params[i];
                }
                if (Params.Keys[i] == "delivery_country")
                {
                    ViewData["delivery_country"] = Params[i];
                }
                if (Params.Keys[i] == "delivery_tel")
                {
                    ViewData["delivery_tel"] = Params[i];
                }
                if (Params.Keys[i] == "merchant_param1")
                {
                    ViewData["PaymentUniqueId"] = Params[i];
                }
                if (Params.Keys[i] == "merchant_param2")
                {
                    ViewData["StudentId"] = Params[i];
                }
                if (Params.Keys[i] == "merchant_param3")
                {
                    ViewData["ReceiptNo"] = Params[i];
                }
                if (Params.Keys[i] == "merchant_param4")
                {
                    ViewData["merchant_param4"] = Params[i];
                }
                if (Params.Keys[i] == "merchant_param5")
                {
                    ViewData["merchant_param5"] = Params[i];
                }
                if (Params.Keys[i] == "vault")
                {
                    ViewData["vault"] = Params[i];
                }
                if (Params.Keys[i] == "offer_type")
                {
                    ViewData["offer_type"] = Params[i];
                }
                if (Params.Keys[i] == "offer_code")
                {
                    ViewData["offer_code"] = Params[i];
                }
                if (Params.Keys[i] == "discount_value")
                {
                    ViewData["discount_value"] = Params[i];
                }
                if (Params.Keys[i] == "mer_amount")
                {
                    ViewData["mer_amount"] = Params[i];
                }
                if (Params.Keys[i] == "eci_value")
                {
                    ViewData["eci_value"] = Params[i];
                }
                if (Params.Keys[i] == "retry")
                {
                    ViewData["retry"] = Params[i];
                }
                if (Params.Keys[i] == "response_code")
                {
                    ViewData["response_code"] = Params[i];
                }
                if (Params.Keys[i] == "billing_notes")
                {
                    ViewData["billing_notes"] = Params[i];
                }
                if (Params.Keys[i] == "trans_date")
                {
                    ViewData["trans_date"] = Params[i];
                }
                if (Params.Keys[i] == "bin_country")
                {
                    ViewData["bin_country"] = Params[i];
                }


            }
            // PartialView renders without the layout page. Because the name contains a folder, the
            // Razor engine looks for Partial/OnlinePaymentStatus under the Fee view folder and
            // then the Shared one.
            return PartialView("Partial/OnlinePaymentStatus");
        }
       
        //SLC Common
        public ActionResult SlcCommon()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }

        //ACR Form
        public ActionResult ACRForm()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }


        //StudentFeeGroupDetail
        public ActionResult StudentFeeGroupDetail()
        {
            // This last page follows the same pattern as the rest. An action added after it needs
            // its own copy of the null test, since the class carries no filter that applies it.
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }

        }



    }
}
