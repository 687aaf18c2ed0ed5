/*
 * Renders six hostel setup pages (building, block, floor, room, category and bed masters) for a
 * session holding an AppAccessID, and redirects every other request to the Quamerio controller's
 * Login action.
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
    /// <summary>
    /// No action does any data work of its own; each only chooses between the view named after it
    /// and the login redirect.
    /// </summary>
    public class HostelController : Controller
    {
        //
        // GET: /Hostel/
        public ActionResult BuildingMaster()
        {
            // The guard accepts any non-null value, so a user is sent to login only when the key
            // was cleared or never set.
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            else
            {
                return RedirectToAction("Login", "Quamerio");
            }
        }
        public ActionResult BlockMaster()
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
        public ActionResult FloorMaster()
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
        public ActionResult RoomMaster()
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
        public ActionResult CategoryMaster()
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
        /// This action uses the same guard as the other masters; adding a page here also means
        /// adding a view of the same name under the Hostel views.
        /// </summary>
        public ActionResult BedMaster()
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
