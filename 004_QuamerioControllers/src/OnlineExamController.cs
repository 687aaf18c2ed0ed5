/*
 * Serves online exam pages with no session check: two plain views, a partial exam window
 * configured from request parameters through ViewData, and a partial question-paper upload form.
 */
using System;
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
    public class OnlineExamController : Controller
    {
        //
        // GET: /OnlineExam/
        public ActionResult Index()
        {
            return View();
        }

        public ActionResult ExamList()
        {
            return View();
        }

        /// <summary>
        /// All ten parameters are bound from the request; a missing int, bool or decimal cannot be
        /// bound to null, so MVC throws before the body runs.
        /// </summary>
        public ActionResult ExamQuestionWindow(int moduleID, int questionID, bool isModuleWiseTime, bool isQuestionWiseTime, int questionWiseTime, int moduleWiseTime, string gkc, string sid, int isNeg, decimal negPer)
        {
            ViewData["ModuleID"] = moduleID;
            // The flags become lowercase text such as "true" or "no"; isNeg 1 gives "yes", and any
            // other number, such as 0 or 2, gives "no".
            ViewData["isModuleWiseTime"] = (isModuleWiseTime == true) ? "true" : "false";
            ViewData["isQuestionWiseTime"] = (isQuestionWiseTime == true) ? "true" : "false";
            ViewData["questionWiseTime"] = questionWiseTime;
            ViewData["moduleWiseTime"] = moduleWiseTime;
            ViewData["QuestionID"] = questionID;
            ViewData["GlobalKey"] = gkc;
            ViewData["StudentID"] = sid;
            ViewData["isNegative"] = (isNeg == 1) ? "yes" : "no" ;
            ViewData["negPer"] = negPer;
            return PartialView("Partial/_examWindow");
        }

        public ActionResult AddQuestionPaper()
        {
            return PartialView("Partial/_UploadQuestionPaper");
        }
	}
}
