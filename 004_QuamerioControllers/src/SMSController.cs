/*
 * Serves the SMS, attendance, leave, marks and messaging pages and takes file uploads for images,
 * student assignments and mailbox attachments. Every page action, and three of the four upload
 * actions, first looks for an access entry in the session and redirects to the Login action of
 * QuamerioController when it is missing. The upload actions share one loop: each posted file goes
 * to clsUploadFile.uploadMultipleFile with a target folder, the text after the last '|' of its
 * return value is kept, and the kept parts are joined with commas into one JSON string. The page
 * actions keep no state and only pick between the view and the redirect.
 */
using Quamerio.Models;
using System;
using System.Web;
using System.Web.Mvc;

namespace Quamerio.Controllers
{
    /// <summary>
    /// Both "AppAccessID" and "AppAccessId" appear as keys below. ASP.NET session keys are compared
    /// without regard to case, so both spellings read the same session entry.
    /// </summary>
    public class SMSController : Controller
    {
        /// <summary>
        /// Index is the only page action in this controller rendered with no session check, so it
        /// loads even when nobody has signed in.
        /// </summary>
        public ActionResult Index()
        {
            return View();
        }

        /// <summary>
        /// Posted files are taken from Request.Files, not from a bound parameter. With no session
        /// the caller gets a redirect result instead of JSON, and no file is read or stored.
        /// </summary>
        [HttpPost]
        public ActionResult UploadImageFile(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                // phyPath collects the result. It stays empty when no file is posted, so the JSON
                // data is then an empty string.
                string phyPath = string.Empty;
                string fName = string.Empty;
                string fPath = string.Empty;

                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // Each file is handed to the upload helper with the Content/Image/ folder.
                        // An exception thrown there is not caught in this action, so it ends the
                        // request before any JSON is returned.
                        fName = clsUploadFile.uploadMultipleFile(Request.Files[i], "Content/Image/");
                        // LastIndexOf finds the final '|'. For a returned value such as
                        // "cat.png|../Content/Image/k3d9.png", only "../Content/Image/k3d9.png" is
                        // kept. With no '|' it gives -1, the +1 makes the start 0, and the whole
                        // string is kept.
                        fPath = fName.Substring(fName.LastIndexOf('|') + 1);
                        // A comma follows every path, so two files build "p1,p2," before the trim
                        // below.
                        phyPath += fPath + ",";
                    }
                    // Drops the final comma, turning "p1,p2," into "p1,p2". This runs only inside
                    // the Count > 0 branch, so phyPath always ends in a comma here and the length
                    // passed to Substring is never negative.
                    phyPath = phyPath.Substring(0, phyPath.Length - 1);
                }
                return new JsonResult { Data = phyPath };
            }
            // Reached only when the session has no access entry. The login redirect replaces the
            // JSON response the upload would have produced.
            return RedirectToAction("Login", "Quamerio");
        }

        /// <summary>
        /// Runs the same loop as UploadImageFile, but the files go to Content/StudentAssignments/,
        /// so the returned comma-joined paths point into that folder.
        /// </summary>
        [HttpPost]
        public ActionResult SaveStudentAssignment(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string phyPath = string.Empty;
                string fName = string.Empty;
                string fPath = string.Empty;

                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // The folder string is passed as it stands. The parsed path after '|' is
                        // whatever the helper builds from this folder.
                        fName = clsUploadFile.uploadMultipleFile(Request.Files[i], "Content/StudentAssignments/");
                        fPath = fName.Substring(fName.LastIndexOf('|') + 1);
                        phyPath += fPath + ",";
                    }
                    // Same trailing-comma trim: one file gives "p1," and becomes "p1".
                    phyPath = phyPath.Substring(0, phyPath.Length - 1);
                }
                return new JsonResult { Data = phyPath };
            }
            return RedirectToAction("Login", "Quamerio");
        }

        /// <summary>
        /// Runs the same upload into Content/Image/ as UploadImageFile but has no session check. It
        /// therefore always answers with the JSON path list and never with the login redirect.
        /// </summary>
        [HttpPost]
        public ActionResult MobileAppUploadFile(string data)
        {
            string phyPath = string.Empty;
            string fName = string.Empty;
            string fPath = string.Empty;

            if (Request.Files.Count > 0)
            {
                for (int i = 0; i < Request.Files.Count; i++)
                {
                    fName = clsUploadFile.uploadMultipleFile(Request.Files[i], "Content/Image/");
                    fPath = fName.Substring(fName.LastIndexOf('|') + 1);
                    phyPath += fPath + ",";
                }
                // The trim runs only after at least one file has added "path,". With no files the
                // JSON data is an empty string.
                phyPath = phyPath.Substring(0, phyPath.Length - 1);
            }
            return new JsonResult { Data = phyPath };
        }

        /// <summary>
        /// Stores mailbox attachments under Content/MailBoxData/. It uses the same '|' parsing,
        /// comma joining and session redirect as UploadImageFile.
        /// </summary>
        [HttpPost]
        public ActionResult MailBoxFileData(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string phyPath = string.Empty;
                string fName = string.Empty;
                string fPath = string.Empty;

                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        fName = clsUploadFile.uploadMultipleFile(Request.Files[i], "Content/MailBoxData/");
                        fPath = fName.Substring(fName.LastIndexOf('|') + 1);
                        phyPath += fPath + ",";
                    }
                    // One comma is removed whatever the file count, so three files give
                    // "p1,p2,p3".
                    phyPath = phyPath.Substring(0, phyPath.Length - 1);
                }
                return new JsonResult { Data = phyPath };
            }
            return RedirectToAction("Login", "Quamerio");
        }

        /// <summary>
        /// From here on, each page action follows one pattern. If the session entry exists, it
        /// renders the view matching the action name, looked up in the SMS view folder and then the
        /// shared folder. Otherwise it redirects to the login page.
        /// </summary>
        public ActionResult UploadHomework()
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
        /// Input is neither read nor validated here. Whatever the Indiscipline view loads happens
        /// after the view is rendered.
        /// </summary>
        public ActionResult Indiscipline()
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
        public ActionResult DailyAttendance()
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
        /// View() with no name looks for a view called RALVINEX, so renaming this action also means
        /// renaming its view file.
        /// </summary>
        public ActionResult RALVINEX()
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
        public ActionResult AttendanceDayReport()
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
        /// Same session gate as the other pages. Without the entry, the BirthDaySMS view is never
        /// rendered.
        /// </summary>
        public ActionResult BirthDaySMS()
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
        public ActionResult UploadImage()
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
        public ActionResult MultimediaFile()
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

        public ActionResult CircularSms()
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
        /// The view lookup uses the exact action name, SMS_Sitting, underscore included.
        /// </summary>
        public ActionResult SMS_Sitting()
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
        public ActionResult NoticeSMS()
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
        /// TeacherAnniversary, TeacherBirthDay and ParentAnniversary are separate actions, each
        /// rendering its own view of the same name.
        /// </summary>
        public ActionResult TeacherAnniversary()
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

        public ActionResult TeacherBirthDay()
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
        public ActionResult MailBox()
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
        public ActionResult ParentAnniversary()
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
        public ActionResult SendAppCredential()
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
        /// The view name TestMarks_List keeps its underscore, just as the action name does.
        /// </summary>
        public ActionResult TestMarks_List()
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
        public ActionResult Student_SMS_APP_Setting()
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
        public ActionResult OnlineClass()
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
        public ActionResult TemperatureDetail()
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

        public ActionResult TemperatureCount()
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

        public ActionResult EventCalendar()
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

        public ActionResult AttendanceSMS()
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
        /// SendSMS and SendSMSReport are independent GET actions. Neither passes a model, so each
        /// view receives a null Model.
        /// </summary>
        public ActionResult SendSMS()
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

        public ActionResult SendSMSReport()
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
        /// TeacherController also has an AddTestMark action. This one resolves to the view in the
        /// SMS folder, not the Teacher one, because lookup starts with the controller's own view
        /// folder.
        /// </summary>
        public ActionResult AddTestMark()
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
        public ActionResult SubjectwiseMarkAttendance()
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
        public ActionResult MarksReport()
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
        public ActionResult PeriodWiseAttendenceReport()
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
        public ActionResult DoubtsMaster()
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
        public ActionResult LeaveReport()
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
        /// LeaveApply, LeaveApplyStaff, ApplyRestLeave and AssignLeave share the same gate. They
        /// differ only in which view they render.
        /// </summary>
        public ActionResult LeaveApply()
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
        public ActionResult ApplyRestLeave()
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
        public ActionResult LeaveApplyStaff()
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
        public ActionResult LeaveApprove()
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
        public ActionResult RouteWiseSMS()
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
        public ActionResult LeaveReportStaff()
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
        /// LeaveApprove and LeaveApproveSecretary both check only that the session entry exists. No
        /// role or other session value is compared here.
        /// </summary>
        public ActionResult LeaveApproveSecretary()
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
        public ActionResult SalarySlip_Staff()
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
        public ActionResult Announcement()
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
        public ActionResult TimeTable()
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
        public ActionResult AssignLeave()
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

        public ActionResult LeaveRecord()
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
        /// Last page action. A missing session entry sends the browser to Login on
        /// QuamerioController, like every action above.
        /// </summary>
        public ActionResult PTMAttendance()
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
