/*
 * Renders the SMS report pages (circulars, attendance, homework, galleries, marks, credentials,
 * online classes and more). Each page is shown only when the session holds an "AppAccessId" entry;
 * otherwise the browser is redirected to the Login action of QuamerioController. The actions read
 * no input, pass no model and keep no state, so each one simply chooses between its view and that
 * redirect.
 */
using Quamerio.Models;
using System.Web;
using System.Web.Mvc;

namespace Quamerio.Controllers
{
    public class SmsReportController : Controller
    {
        /// <summary>
        /// View() with no name resolves to the CircularReport view in the SmsReport folder, falling
        /// back to the shared folder.
        /// </summary>
        public ActionResult CircularReport()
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
        /// Only the presence of the session entry is tested here; its value is never read or
        /// compared.
        /// </summary>
        public ActionResult AttendanceReport()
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

        public ActionResult HomeworkReport()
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
        public ActionResult IndisciplineReport()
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
        public ActionResult BirthdayReport()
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
        /// ImageGalleryReport and VideoGalleryReport are separate actions, so each renders its own
        /// view of the same name.
        /// </summary>
        public ActionResult ImageGalleryReport()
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
        public ActionResult VideoGalleryReport()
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
        public ActionResult ParentAnniversaryReport()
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
        public ActionResult MultimediaFileReport()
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
        /// Renders a view with a null Model, since no model is passed; the view must not expect
        /// one.
        /// </summary>
        public ActionResult SendAppCredentialReport()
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
        public ActionResult AssignmentReport()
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
        /// Every report action behaves alike: the view when signed in, otherwise a redirect, with
        /// no other branch.
        /// </summary>
        public ActionResult TestMarksReport()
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
        /// Last report action, gated the same way on the session entry.
        /// </summary>
        public ActionResult OnlineClassReport()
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
