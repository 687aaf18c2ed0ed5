/*
 * Hosts the login page and four POST endpoints that save uploaded files through clsUploadFile.
 * Login is the target of every signed-out redirect in these controllers. It empties and abandons
 * the session and sends headers that stop the page from being cached. Each upload action requires
 * the "AppAccessID" session entry and passes only the first posted file, with a fixed folder under
 * the site root, to an upload helper. It returns the helper's result as a JSON string, or an empty
 * string when no file was sent.
 */
using Quamerio.Models;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;
using Newtonsoft.Json;
using BAL;
using CCA.Util;
using Quamerio.ClassLib;
namespace Quamerio.Controllers
{
    public class QuamerioController : Controller
    {
        // GET: /Quamerio/
        public ActionResult Index()
        {
            ViewBag.Message = "Modify this template to jump-start your ASP.NET MVC application.";
            return View();
        }
        //Login
        public ActionResult Login()
        {
            // First clear the current session
            Response.AppendHeader("Cache-Control", "no-cache, no-store, must-revalidate"); // HTTP 1.1.  
            // Clear and RemoveAll empty the entries for the rest of this request, and Abandon ends
            // the session once the request completes. The "AppAccessID" entry that the other
            // controllers test is then gone, and the next visit starts a new session.
            Session.Clear();
            Session.Abandon();
            Session.RemoveAll();
           
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            // An expiry one hour in the past, together with no-cache and no-store, tells browsers
            // and proxies not to reuse a stored copy of the login page.
            Response.Cache.SetExpires(DateTime.UtcNow.AddHours(-1));
            Response.Cache.SetNoStore();
            return View();
        }

        [HttpPost]
        public ActionResult UploadProjectFile(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string filename = string.Empty;
                string filepath = string.Empty;
                if (Request.Files.Count > 0)
                {
                    // Only Files[0] is passed on, so any further files in the same post are
                    // ignored.
                    filename = Quamerio.Models.clsUploadFile.uploadFile(Request.Files[0], "Content/AppDoc/");
                    // The text after the last '|' of the helper's result is kept in the session as
                    // "LoginImage", while the client receives the full result string. When there
                    // is no '|', the whole result is kept.
                    Session["LoginImage"] = filename.Substring(filename.LastIndexOf('|') + 1);

                }
                return new JsonResult { Data = filename };
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        [HttpPost]
        public ActionResult UploadQuestionPaperFile(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string filename = string.Empty;

                if (Request.Files.Count > 0)
                {
                    filename = Quamerio.Models.clsUploadFile.uploadFile(Request.Files[0], "Content/QuestionPaperDoc/");

                }
                return new JsonResult { Data = filename };
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }

        [HttpPost]
        public ActionResult UploadQuestionImageFile(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string filename = string.Empty;

                if (Request.Files.Count > 0)
                {
                    // This action and the question bank upload use uploadFileNew, while the two
                    // document uploads use uploadFile. The JSON carries whatever the chosen helper
                    // returns.
                    filename = Quamerio.Models.clsUploadFile.uploadFileNew(Request.Files[0], "Content/QuestionImageDoc/");

                }
                return new JsonResult { Data = filename };
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        [HttpPost]
        public ActionResult UploadQuestionBankImageFile(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string filename = string.Empty;

                if (Request.Files.Count > 0)
                {
                    filename = Quamerio.Models.clsUploadFile.uploadFileNew(Request.Files[0], "Content/QuestionBankImageDoc/");

                }
                return new JsonResult { Data = filename };
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
      
    }
}
