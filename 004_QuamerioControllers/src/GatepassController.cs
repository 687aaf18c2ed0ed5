/*
 * Renders eight gate-pass pages: pass generation, staff pass, student exit pass, two appointment
 * lists, a local dashboard, and VIP and blacklist listings. Each uses the same guard: a request
 * whose session holds any non-null AppAccessID gets the view named after its action, and any other
 * request is sent to the Login action of the Quamerio controller.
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
    public class GatepassController : Controller
    {
        //
        // GET: /Gatepass/
        public ActionResult GeneratePass()
        {
            // Only presence is tested, so any stored value passes, even an empty string; if
            // session state is turned off, Session is null and this line throws instead of
            // redirecting.
            if (Session["AppAccessID"] != null)
            {
                // With no view name given, MVC looks for a view named after the action, such as
                // GeneratePass, under the Gatepass or Shared view folders.
                return View();
            }
            else
            {
                // Only the action and controller names are passed, so the page the user asked for
                // is not carried over to the login step.
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult StaffGatepass()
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

        public ActionResult StudentExitPass()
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
        public ActionResult AppointmentList()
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
        public ActionResult ListingAppointment()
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
        public ActionResult LocalDashboard()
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
         public ActionResult VIPListing()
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
        public ActionResult BlackListing()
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
