/*
 * Serves the dashboard pages, one parameterless action per dashboard, each returning the view
 * named after the action. No action carries a verb attribute, so each answers any HTTP method. The
 * gated actions share one piece of state, the "AppAccessID" session entry, which they read but
 * never write. A visitor without that entry is redirected to QuamerioController.Login, which
 * empties and abandons the session, so the redirect also ends any remaining session state. The
 * actions keep no fields and can be requested in any order.
 */
using System;
using System.Web;
using System.Web.Mvc;

namespace Quamerio.Controllers
{
    /// <summary>
    /// Every dashboard action except Index and ParentDashboard follows the same rule. A session
    /// with "AppAccessID" set gets the view, and anything else is sent to the Login action on
    /// QuamerioController.
    /// </summary>
    public class DashboardController : Controller
    {
        // GET: /Dashboard/
        #region Superadmin
        public ActionResult Index()
        {
            // Index renders without looking at the session, so it opens for signed-out visitors
            // too.
            return View();
        }
        public ActionResult SuperadminDashboard()
        {
            // Only the presence of the entry is tested. The stored value is never read or
            // compared, so any non-null object, of any type, opens the page.
            if (Session["AppAccessID"] != null)
            {
                // View() with no name follows the MVC convention and looks for a view named after
                // the action in the Dashboard or Shared view folders. Renaming the action without
                // renaming its view makes the lookup fail when the page is requested.
                return View();
            }
            else
            {
                // RedirectToAction answers with an HTTP 302 to /Quamerio/Login rather than an
                // error status. A script calling this URL while signed out therefore receives the
                // login page markup.
                return RedirectToAction("Login", "Quamerio");
            }
        }
        #endregion
        #region School
        public ActionResult SchoolDashboard()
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
        public ActionResult SMSDashboard()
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
        public ActionResult LMSAdminDashboard()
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
        public ActionResult LMSDashboard()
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
        #endregion
        #region Reportcard
        public ActionResult ReportcardDashboard()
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
        #endregion
        #region Study
        public ActionResult StudyDashboard()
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
        #endregion

        #region Parent
        public ActionResult ParentDashboard()
        {
            return View();
        }
        #endregion
        #region Transport
        public ActionResult TransportDashboard()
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
        #endregion
        #region BranchAdminDashboard
        public ActionResult BranchAdminDashboard()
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
        #endregion
        #region StudentDashboard
        public ActionResult StudentDashboard()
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
        #endregion
        #region FeeDashboard
        public ActionResult FeeDashboard()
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
        #endregion
        #region HODDashboard
        public ActionResult HODDashboard()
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
        #endregion
       #region InventoryDashboard
        public ActionResult InventoryDashboard()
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
        #endregion
          #region StaffDashboard
        public ActionResult StaffDashboard()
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
        #endregion
            #region TeacherDashboard
        public ActionResult TeacherDashboard()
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
        #endregion


        #region Canara Bank Dashboard
        public ActionResult CanaraBankDashboard()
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
        #endregion
        #region Master Admin Dashboard
        /// <summary>
        /// This action repeats the same if/else as its neighbours because no filter attribute on
        /// the class applies the check. A dashboard added here needs its own copy of the null test
        /// to be gated.
        /// </summary>
        public ActionResult MasterDashboard()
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
        #endregion
    }
}
