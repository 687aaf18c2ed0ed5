/*
 * Serves library pages from the LMS.Controllers namespace. Index and the last three actions always
 * render their views, while every other action renders its view only when the session holds an
 * AppAccessID and otherwise redirects to the Login action of the Quamerio controller. No action
 * loads or passes data; each returns the view named after it.
 */
using System;
using System.Security.Cryptography;
using System.Web;
using System.Web.Mvc;
using BAL;
using System.Dynamic;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.IO.Compression;



namespace LMS.Controllers
{
    public class LMSController : Controller
    {
        //
        // GET: /LMS/
        public ActionResult Index()
        {
            // Index has no session check, so it renders for visitors who are not logged in.
            return View();
        }

        public ActionResult User_Dashboard()
        {
            // Only the presence of the key is tested; its value is not compared with anything.
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            else
            {
                // The redirect names only the action and the controller, so the requested library
                // page is not carried over to the login step.
                return RedirectToAction("Login", "Quamerio");
            }
        }


        /// <summary>
        /// Book, BookMaster and the rack, student, class and subject pages that follow share this
        /// guard, and each view is resolved by action name under the LMS or Shared view folders.
        /// </summary>
        public ActionResult Book()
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



        public ActionResult BookMaster()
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

        public ActionResult Rack()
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

        public ActionResult Student()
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

        public ActionResult Class()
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

        public ActionResult Subject()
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

        /// <summary>
        /// BookIssueLimit and BookBankSecurity take no parameters, so any query values sent with
        /// the request are ignored by the action itself.
        /// </summary>
        public ActionResult BookIssueLimit()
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

        public ActionResult BookBankSecurity()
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

        public ActionResult BookRackPlacement()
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

        public ActionResult FineTypeMaster()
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

        public ActionResult MenuAccess()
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

        /// <summary>
        /// BookIssueReturn and BookIssueReturnPage are separate routes with separate views, though
        /// both pass through the same guard.
        /// </summary>
        public ActionResult BookIssueReturn()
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

        /// <summary>
        /// GenerateBarcode only renders its view; nothing is generated on the server by this
        /// action.
        /// </summary>
        public ActionResult GenerateBarcode()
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

        public ActionResult ManageBookBinding()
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

        public ActionResult ChangeBookStatus()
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

        public ActionResult LibraryReports()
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

        public ActionResult BookIssueReturnPage()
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

        /// <summary>
        /// TeacherIssueReturn and NewspaperAndMagzine keep the login check; the three actions below
        /// do not.
        /// </summary>
        public ActionResult TeacherIssueReturn()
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

        public ActionResult NewspaperAndMagzine()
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

        /// <summary>
        /// The inner braces are a plain block, not a condition, so this view renders for any
        /// request, whether logged in or not.
        /// </summary>
        public ActionResult MemebersDetails()
        {
            {
                return View();
            }

        }
        /// <summary>
        /// Like MemebersDetails, StaffMember has no session check and always returns its view.
        /// </summary>
        public ActionResult StaffMember()
        {
            {
                return View();
            }
        }

        /// <summary>
        /// BookMasterZENRATIA also renders unconditionally, and its view is found by this exact
        /// name.
        /// </summary>
        public ActionResult BookMasterZENRATIA()
        {
            {
                return View();
            }
        }

	}
}
