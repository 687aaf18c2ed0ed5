/*
 * Serves the payroll screens. Each action returns the view named after it with no model, or sends
 * the browser to sign in. None of these actions reads request data or calls into other layers; the
 * session value is only tested for null.
 */
using BAL;
using Quamerio.Models;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using Ionic.Zip;
using System.Globalization;

namespace Quamerio.Controllers
{
    /// <summary>
    /// Each action renders its own view only while the session holds "AppAccessId". Otherwise it
    /// redirects to the Quamerio Login action. ASP.NET session keys are case-insensitive, so
    /// "AppAccessId" finds the same entry that other controllers store as "AppAccessID".
    /// </summary>
    public class SalaryController : Controller
    {
        // GET: Salary
        public ActionResult Allowances()
        {
            // Unlike ReportCardController, this controller's first action is guarded too. There is
            // no unguarded Index here.
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignMonthlySalary()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult SalaryPaidMaster()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }

        public ActionResult SalaryReport()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The upload page action only renders the form. It reads no posted files, so any upload is
        /// handled by another endpoint.
        /// </summary>
        public ActionResult UploadSalary()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// Salary-slip generation here is only a page. The action returns a view and writes no file
        /// or download.
        /// </summary>
        public ActionResult GenerateSalarySlip()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult SalarySlipYear()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// Form16 is a guarded page like the rest, with no parameters.
        /// </summary>
        public ActionResult Form16()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ModelSalary()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult UploadSalaryModel()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// Calendar belongs to this controller, so its URL sits under Salary and its view is looked
        /// up in the Salary view folder first.
        /// </summary>
        public ActionResult Calendar()
        {
            if (Session["AppAccessId"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }

    }
}
