/*
 * Serves page views behind a null test of the "AppAccessID" session entry, plus an Index view that
 * opens without it. A gated action returns the view named after itself when the entry is present.
 * Otherwise it redirects to QuamerioController.Login, which clears and abandons the session. The
 * actions keep no state and pass no model to their views.
 */
using Quamerio.Models;
using System;
using System.Data.SqlClient;
using System.Web;
using System.Web.Mvc;

namespace Quamerio.Controllers
{
    public class EMSController : Controller
    {
        // GET: /EMS/
        public ActionResult Index()
        {
            return View();
        }
        public ActionResult BusinessRelation()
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
        public ActionResult StudentEnquiry()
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
        public ActionResult StudentRegistration()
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
        public ActionResult StudentAdmission()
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


    }
}
