/*
 * Routes browser requests for the report-card screens to their Razor views. No action takes
 * parameters, builds a model or sets view data, so every view here gets a null model and nothing
 * else from its action. The only state consulted is the ASP.NET session, read once per request. No
 * action depends on another having run first, so the screens can be opened in any order. The
 * session guard is repeated inside each method rather than shared, so a new screen needs its own
 * copy of the check.
 */
using BAL;
using Quamerio.Models;
using System;
using System.Web;
using System.Web.Mvc;
using System.Xml.Serialization;
using Ionic.Zip;
namespace Quamerio.Controllers
{
    /// <summary>
    /// Every action here except Index shows its page only while the session holds "AppAccessID".
    /// Without it the action redirects to the Login action of the Quamerio controller. Each action
    /// renders the view that shares its name.
    /// </summary>
    public class ReportCardController : Controller
    {
        // GET: ReportCard
        public ActionResult Index()
        {
            // Index is the one action in this controller with no session check, so this page
            // renders even for a visitor who has never signed in.
            return View();
        }
        public ActionResult CreateScholasticTools()
        {
            // The session indexer returns null both when the key was never stored and when the
            // session has expired and been replaced, so both cases fall through to the redirect.
            // Any stored non-null value, of any type, lets the page render.
            if (Session["AppAccessID"] != null)
            {
                // View() with no name takes the view name from the action name and looks under the
                // ReportCard view folder and then the shared folder. Renaming a method therefore
                // means renaming its view file too.
                return View();
            }
            // RedirectToAction answers with a 302 to the Login action of the Quamerio controller.
            // No return URL is attached, so after signing in the user is not brought back to this
            // page.
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// None of these actions carries an HTTP verb attribute, so each one answers GET, POST or
        /// any other method with the same view or redirect.
        /// </summary>
        public ActionResult ViewScholasticMarks()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// ScholasticMarksEntry3, ScholasticMarksEntry and ScholasticMarksEntry2 are separate
        /// routes with separate views. Their guards are identical, so which page a user gets
        /// depends only on the requested URL.
        /// </summary>
        public ActionResult ScholasticMarksEntry3()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ScholasticMarksEntry()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ScholasticMarksEntry2()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The co-scholastic entry page follows the same pattern and passes nothing to its view.
        /// </summary>
        public ActionResult CoScholasticMarksEntry()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The section-wise and class-wise generate actions only render a page. This method itself
        /// returns the view and produces no report file or download.
        /// </summary>
        public ActionResult GenerateSectionwiseReportCard()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult GenerateClasswiseReportCard()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// AddEvaluations and the three Assign actions below are independent pages. The server
        /// enforces no order between adding and assigning.
        /// </summary>
        public ActionResult AddEvaluations()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignMarksEval()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignCoScholasticEval()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignDisciplineEval()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult DisciplineEntry()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// CreateICard, CreateStudentIdCard and CreateStudentICard are three distinct actions.
        /// Action names match case-insensitively, but "createstudentidcard" and
        /// "createstudenticard" still differ by a letter, so the routes never collide.
        /// </summary>
        public ActionResult CreateICard()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AwardList()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ViewMarks()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// MarksEntryLock, MarksEntryLockCommon and LockUnlockMarksEntry are separate pages. Each
        /// one only renders its view, and none of them changes any lock state on the server.
        /// </summary>
        public ActionResult MarksEntryLock()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudentRank()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The three Sec4 actions are ordinary routes whose names carry the suffix. Each looks up a
        /// view with exactly its own name.
        /// </summary>
        public ActionResult ReportCardSec4()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AwardListSec4()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ScholasticMarksEntrySEC4()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }

        public ActionResult CreateStudentIdCard()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }

        /// <summary>
        /// TransferCertificate uses a different brace style but runs the same check and has the
        /// same two outcomes as every other guarded action.
        /// </summary>
        public ActionResult TransferCertificate(){
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The actions ending in Common are separate routes from their unsuffixed counterparts and
        /// render their own views.
        /// </summary>
        public ActionResult GenerateSectionwiseReportCardCommon()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignMaxMarks()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignGradeSubject()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult GradeSubjectEntry()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// Despite the Get prefix, this action returns an HTML view page, not data.
        /// </summary>
        public ActionResult GetStudentReportcardDynamic()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignOtherDetails()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        
        public ActionResult OtherDetailsEntry()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult MarksEntryLockCommon()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AwardListCommon()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult MarksEntryPrimary()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// PrimaryEntryModel renders a full view after the guard, just like MarksEntryPrimary above
        /// it.
        /// </summary>
        public ActionResult PrimaryEntryModel()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// Both consolidated-report actions return only the page shell. Nothing is computed here.
        /// </summary>
        public ActionResult ConsolidatedReport()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ConsolidatedReportModelMainBranch()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult CreateStudentICard()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// From CreateExam down, the actions come in Create, Assign and Add groups for scholastic,
        /// co-scholastic, discipline and other-detail items. Each is still an independent route
        /// with the same guard.
        /// </summary>
        public ActionResult CreateExam()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignScholasticTools()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AddMaxMarks()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AddScholasticMarks()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// This page's name overlaps with MarksEntryLock, but it is reached through its own URL and
        /// view.
        /// </summary>
        public ActionResult LockUnlockMarksEntry()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult CreateCoScholasticTools()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignCoScholasticTools()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AddCoScholasticGrades()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The discipline group mirrors the co-scholastic group: three guarded pages with no shared
        /// state.
        /// </summary>
        public ActionResult CreateDisciplineTools()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignDisciplineTools()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AddDisciplineGrades()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult CreateOtherDetailsTools()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignOtherDetailsTools()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// This is the last action. A new report-card screen is added here as another method of the
        /// same shape, together with a view of the same name.
        /// </summary>
        public ActionResult AddOtherDetails()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }




    }
}
