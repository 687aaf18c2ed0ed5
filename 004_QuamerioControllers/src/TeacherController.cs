/*
 * Renders the teacher pages (profile, multimedia, test marks, leave, reports, salary and
 * certificates). Each page is shown only when the session holds an "AppAccessID" entry; otherwise
 * the browser is redirected to the Login action of QuamerioController. The actions read no input,
 * pass no model and share no state, so each one just picks between its view and that redirect.
 */
using Quamerio.Models;
using System.Web;
using System.Web.Mvc;

namespace Quamerio.Controllers
{
    public class TeacherController : Controller
    {
        /// <summary>
        /// View() with no name resolves to the TeacherProfile view in the Teacher folder, then the
        /// shared folder.
        /// </summary>
        public ActionResult TeacherProfile()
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

        public ActionResult Multimedia()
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

        public ActionResult MultimediaReport()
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
        /// SMSController has an action with the same name, but this one renders the Teacher
        /// folder's AddTestMark view, since lookup starts in the controller's own folder.
        /// </summary>
        public ActionResult AddTestMark()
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
        public ActionResult CoScholastic()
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

        public ActionResult Discipline()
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
        /// Only the presence of the session entry is checked; the view gets a null Model because
        /// none is passed.
        /// </summary>
        public ActionResult ModifyTestMark()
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
        /// Unlike LeaveApplyStaff in SMSController, this action serves the Teacher folder's
        /// LeaveApply view.
        /// </summary>
        public ActionResult LeaveApply()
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

        public ActionResult AwardList()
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

        public ActionResult MedicalInfo()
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

        public ActionResult ReportCard()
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

        public ActionResult Doubts()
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
        /// The view name AddTestMarkSEC4 must match the action name exactly for the lookup to find
        /// it.
        /// </summary>
        public ActionResult AddTestMarkSEC4()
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
        /// SalarySlip here and SalarySlip_Staff in SMSController are separate actions rendering
        /// separate views.
        /// </summary>
        public ActionResult SalarySlip()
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
        public ActionResult AddMarksSection()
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
        public ActionResult OnlineClassLink()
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
        /// TDSCertificate and ACRForm follow the same gate; neither reads a request value before
        /// rendering.
        /// </summary>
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
        public ActionResult ACRForm()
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
        /// Uses the same session test as the other teacher pages; without the entry the
        /// StudentReport view is never rendered.
        /// </summary>
        public ActionResult StudentReport()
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
        /// Last action. It behaves like every other one here: the view when the session entry
        /// exists, otherwise the login redirect.
        /// </summary>
        public ActionResult SubMenuSection()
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
