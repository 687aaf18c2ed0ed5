/*
 * Renders the parent-facing pages, among them homework, attendance, circulars, media, syllabus,
 * results, birthdays, siblings, classes, fees, galleries and doubts. Each renders only when the
 * session holds an access ID; otherwise the request is redirected to the Login action of the
 * Quamerio controller. The actions bind no parameters and pass no model, so an action supplies
 * nothing to its page beyond the choice of view.
 */
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using BAL;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.IO.Compression;

namespace Quamerio.Controllers
{
    public class ParentController : Controller
    {
        /// <summary>
        /// The key is spelled "AppAccessId" here; ASP.NET session keys ignore case, so this matches
        /// the "AppAccessID" entry that HomeController writes at login.
        /// </summary>
        public ActionResult Homework()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            else
            {
                // Only the action and controller names are given, so the page the user asked for
                // is not passed on to Login.
                return RedirectToAction("Login", "Quamerio");
            }
        }

        public ActionResult Attendance()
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

        public ActionResult Circular()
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
        /// Indiscipline, Video and Audio share the guard unchanged, and each view is resolved by
        /// action name under the Parent or Shared view folders.
        /// </summary>
        public ActionResult Indiscipline()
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

        public ActionResult Video()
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

        public ActionResult Audio()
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

        public ActionResult Syllabus()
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
        /// Datesheet, Result and TestMarks only choose between their view and the login redirect;
        /// they read nothing else from the session.
        /// </summary>
        public ActionResult Datesheet()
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

        public ActionResult Result()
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

        public ActionResult TestMarks()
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

        public ActionResult Birthday()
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

        public ActionResult Anniversary()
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
        /// Siblings only renders its page; the session fields for a chosen sibling are written by
        /// CreateSiblingSesion in HomeController, not here.
        /// </summary>
        public ActionResult Siblings()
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
        /// OnlineClass and Holiday take no parameters, so any query values sent to them are ignored
        /// by the action.
        /// </summary>
        public ActionResult OnlineClass()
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

        public ActionResult Holiday()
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

        public ActionResult Assignment()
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
        /// Mailbox and Exam keep the session check here, unlike the actions in
        /// OnlineExamController, which have none.
        /// </summary>
        public ActionResult Mailbox()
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

        public ActionResult Exam()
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
        /// PayFee only renders its view; the encrypted payment request is built by
        /// OnlinePayFeeController.StudentOnlinePayFee, which this action does not call.
        /// </summary>
        public ActionResult PayFee()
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

        public ActionResult OnlineStudy()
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
        /// ImageGallery and AskDoubts close the list with the same check, so a session that has
        /// lost its access ID is sent to login from any of these pages.
        /// </summary>
        public ActionResult ImageGallery()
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

        public ActionResult AskDoubts()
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
	}
}
