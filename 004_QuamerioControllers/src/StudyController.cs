/*
 * Shows the sign-in and sign-up page after wiping the current session and telling the browser not
 * to cache the response, so going back after sign-out cannot replay a signed-in page.
 */
using Quamerio.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace Quamerio.Controllers
{
    public class StudyController : Controller
    {
        public ActionResult SignInSignUp()
        {
            //    //Clear session server side, 
            //    //but the session cookie would still stay at client browser and it will be sent to server with each HTTP request.
            Response.AppendHeader("Cache-Control", "no-cache, no-store, must-revalidate"); // HTTP 1.1.
            Session.Clear();
            Session.Abandon();  // it will clear the session at the end of request
            Session.RemoveAll();

            // Expires is set one hour before the current UTC time, so the response is already
            // stale when it arrives.
            Response.Cache.SetCacheability(HttpCacheability.NoCache);
            Response.Cache.SetExpires(DateTime.UtcNow.AddHours(-1));
            Response.Cache.SetNoStore();
            return View();
        }
    }
}
