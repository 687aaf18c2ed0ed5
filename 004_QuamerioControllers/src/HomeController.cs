/*
 * MVC controller that keeps per-user state in the ASP.NET session. A sign-in POST sends the
 * credentials to an external API and copies the returned account fields into session keys. Other
 * actions let the client read and write single session entries, switch the student-specific keys
 * to a sibling, and clear the server cache. The generic writer refuses the keys the sign-in sets.
 * checkUserSession treats the user as signed in only while AppAccessID is present.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using BAL;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json.Serialization;
using System.IO.Compression;

namespace Quamerio.Controllers
{
    public class HomeController : Controller
    {
        private System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
        /// <summary>
        /// Keys that only the sign-in POST may set. The comparison ignores case, so "appaccessid"
        /// is refused as well.
        /// </summary>
        private static readonly HashSet<string> ProtectedSessionKeys = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "AppAccessID", "AppAccessTypeID", "Key", "BRID", "SchoolCode", "SchoolId", "BranchId", "BranchIdList", "StaffAppAccessList"
        };
        public ActionResult Index()
        {
            ViewBag.Message = "Modify this template to jump-start your ASP.NET MVC application.";

            return View();
        }
        /// <summary>
        /// Stores any other name with its string value and echoes the value back. A protected name
        /// leaves the session unchanged and answers false.
        /// </summary>
        public JsonResult CreateUserSession(string Name, string Value)
        {
            if (ProtectedSessionKeys.Contains(Name))
            {
                return Json(false);
            }
            Session[Name] = Value;
            return Json(Value);
        }
        public JsonResult GetUserSession(string Key)
        {
            // "ServerTime" is a reserved key and is not read from the session. It requests the URL
            // in the TimeServer app setting and takes the time from that response's HTTP Date
            // header.
            if (Key == "ServerTime")
            {
                string uriString = Convert.ToString(System.Configuration.ConfigurationManager.AppSettings["TimeServer"]);
                HttpWebRequest myHttpWebRequest = (HttpWebRequest)WebRequest.Create(uriString);
                using (HttpWebResponse myHttpWebResponse = (HttpWebResponse)myHttpWebRequest.GetResponse())
                {
                    DateTime serverTime = DateTime.Parse(myHttpWebResponse.Headers["Date"]);
                    // Formatted as year-month-day with a 24-hour clock, so the client gets a
                    // fixed, sortable layout.
                    string GetTime = serverTime.ToString("yyyy-MM-dd HH:mm:ss");
                    return Json(GetTime);
                }
            }
            else
            {
                // An absent key yields an empty string, since Convert.ToString of a null object
                // returns string.Empty.
                return Json(Convert.ToString(Session[Key]));
            }
        }
        public JsonResult checkUserSession()
        {
            if (Session["AppAccessID"] != null)
            {
                return Json(true);
            }
            else
            {
                return Json(false);
            }
        }
       
        public ActionResult EncodeDecode()
        {
            return View();
        }

        [HttpPost]
        public JsonResult CreateUserSession(AppAccessSession AppAccessSession)
        {
            // The session is the account that the API's ValidateUser answers for the posted user name and password.
            AppAccessSession = ValidateUser(AppAccessSession.AppAccessUID, AppAccessSession.AppAccessPWD);
            if (AppAccessSession == null)
                return Json(0);
            Session["AppAccessID"] = AppAccessSession.AppAccessId;
            Session["DisplayName"] = AppAccessSession.AppAccessDisplayName;
            Session["AppAccessTypeID"] = AppAccessSession.AppAccessTypeID;
            Session["Key"] = AppAccessSession.Key;
            Session["BRID"] = AppAccessSession.BRID;
            Session["LoginImage"] = AppAccessSession.LoginImage;
            Session["HaveStudy"] = AppAccessSession.HaveStudy;
            Session["SchoolCode"] = AppAccessSession.CompanyCode;
            Session["SchoolId"] = AppAccessSession.SchoolId;
            Session["BranchId"] = AppAccessSession.BranchId;
            Session["StudentId"] = AppAccessSession.StudentId;
            Session["SchoolName"] = AppAccessSession.SchoolName;
            // Both lists are stored as JSON text, so GetUserSession returns them as strings that
            // the client must parse.
            Session["BranchIdList"] = JsonConvert.SerializeObject(AppAccessSession.BranchIdList);
            Session["StaffAppAccessList"] = JsonConvert.SerializeObject(AppAccessSession.AppAccessType);
            return Json(1);
        }

        // Signs in through <ApiAddress>/ValidateUser; answers the account's session, or null when the API refuses.
        private static AppAccessSession ValidateUser(string userName, string password)
        {
            using (WebClient client = new WebClient { Encoding = System.Text.Encoding.UTF8 })
            {
                client.Headers[HttpRequestHeader.ContentType] = "application/json";
                // Credentials travel wrapped in PrmAppAccessSession with an empty CompanyCode. The
                // reply's ValidateUserResult object carries responseCode and responseObject.
                JToken answer = JObject.Parse(client.UploadString(System.Configuration.ConfigurationManager.AppSettings["ApiAddress"] + "/ValidateUser",
                    JsonConvert.SerializeObject(new { PrmAppAccessSession = new { AppAccessUID = userName, AppAccessPWD = password, CompanyCode = "" } })))["ValidateUserResult"];
                // Any code other than "1", including a missing one, counts as a refusal.
                if ((string)answer["responseCode"] != "1")
                    return null;
                // Only the first account in responseObject is used.
                JToken s = answer["responseObject"][0];
                // HaveStudy is parsed leniently: a missing or non-numeric value becomes 0. The
                // other int fields are cast directly from the token.
                int.TryParse((string)s["HaveStudy"], out int haveStudy);
                return new AppAccessSession
                {
                    AppAccessId = (string)s["AppAccessId"], AppAccessDisplayName = (string)s["AppAccessDisplayName"], AppAccessTypeID = (int)s["AppAccessTypeID"],
                    Key = (string)s["Key"], BRID = (int)s["BRID"], LoginImage = (string)s["LoginImage"], HaveStudy = haveStudy, CompanyCode = (string)s["CompanyCode"],
                    SchoolId = (int)s["SchoolId"], BranchId = (int)s["BranchId"], StudentId = (string)s["StudentId"], SchoolName = (string)s["SchoolName"],
                    BranchIdList = s["BranchIdList"].ToObject<List<Branch>>(), AppAccessType = s["AppAccessList"].ToObject<List<StaffAppAccessType>>()
                };
            }
        }
        [HttpPost]
        public JsonResult CreateSiblingSesion(AppAccessSession AppAccessSession)
        {
            // Replaces the student-specific keys with the posted sibling's values. StudentId is
            // not protected, so it overrides the value the sign-in stored.
            Session["StudentId"] = AppAccessSession.StudentId;
            Session["StudentName"] = AppAccessSession.StudentName;
            Session["Class"] = AppAccessSession.Class;
            Session["Section"] = AppAccessSession.Section;
            Session["Image"] = AppAccessSession.Image;
            Session["SessionParentId"] = AppAccessSession.SessionParentId;
            Session["StudentBranchId"] = AppAccessSession.StudentBranchId;
            Session["StudentClassId"] = AppAccessSession.StudentClassId;
            Session["StudentSectionId"] = AppAccessSession.StudentSectionId;
            return Json(1);
        }
        public void AllClearCache()
        {
            // All keys are gathered first and removed afterwards, so the cache is not changed
            // while it is being enumerated.
            List<string> allKeys = new List<string>();
            System.Collections.IDictionaryEnumerator enumerator = System.Web.HttpContext.Current.Cache.GetEnumerator();
            while (enumerator.MoveNext())
            {
                allKeys.Add(enumerator.Key.ToString());
            }
            foreach (string key in allKeys)
            {
                System.Web.HttpContext.Current.Cache.Remove(key);
            }
            // After the application cache is emptied, the current response is also marked
            // uncacheable.
            HomeController.ClearCache();
        }

        public static void ClearCache()
        {
            // Sets the current response to no-cache, expiring now, with no server caching and
            // no-store. It then empties the cookie collections held for this request and response.
            System.Web.HttpContext.Current.Response.Cache.SetCacheability(HttpCacheability.NoCache);
            System.Web.HttpContext.Current.Response.Cache.SetExpires(DateTime.Now);
            System.Web.HttpContext.Current.Response.Cache.SetNoServerCaching();
            System.Web.HttpContext.Current.Response.Cache.SetNoStore();
            System.Web.HttpContext.Current.Response.Cookies.Clear();
            System.Web.HttpContext.Current.Request.Cookies.Clear();
        }
    }

}
