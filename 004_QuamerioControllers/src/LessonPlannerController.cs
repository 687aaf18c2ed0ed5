/*
 * Renders the daily work status page when the session holds an AppAccessID, and otherwise
 * redirects to the Quamerio controller's Login action; no data is loaded or passed to the view.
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
    public class LessonPlannerController : Controller
    {
        //
        // GET: /LessonPlanner/
        public ActionResult DailyWorkStatus()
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
