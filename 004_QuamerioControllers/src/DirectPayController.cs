/*
 * Renders the DirectPay view for any request, with no session check and no model.
 */
using System.Web;
using System.Web.Mvc;
using Quamerio.Models;
using System.Data.SqlClient;
using BAL;


namespace Quamerio.Controllers
{
    public class DirectPayController : Controller
    {
        // GET: /DirectPay/
        public ActionResult DirectPay()
        {
            return View();
        }

    }
}
