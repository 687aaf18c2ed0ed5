/*
 * Handles school administration. Most actions render the view named after them once the session
 * check passes. Four POST actions instead save the files in Request.Files through clsUploadFile,
 * each with a fixed relative folder under Content, and return a single stored name as JSON. That
 * name is the part of the upload helper's returned string after its last '|'. Index,
 * SchoolLeavingCertificate and OpenGraphReport render without any session check. The class holds
 * no fields, so apart from the session each request stands alone.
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
    /// Page actions render their view only while the session holds "AppAccessID", and otherwise
    /// redirect to the Quamerio Login action. The four upload actions accept POST only and reply
    /// with JSON when the session is present.
    /// </summary>
    public class SchoolAdminController : Controller
    {
        /// <summary>
        /// HttpPost limits this action to POST. A GET to the same URL matches no action and is
        /// answered with a 404.
        /// </summary>
        [HttpPost]
        public ActionResult StaffUploadDocument(string data)                             
        {
            if (Session["AppAccessID"] != null)
            {
                // Both strings start empty, so a request with no files gets a JSON reply whose
                // data is an empty string.
                string sFilePath1 = "";
                string sFilePathNew = "";
                if (Request.Files.Count > 0)
                {
                    // Every file is saved in turn, but sFilePathNew is overwritten on each pass.
                    // With several files, only the name derived from the last one is returned.
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // uploadStaffDocument receives the posted file and the target folder. Its
                        // return value is read as a '|'-separated string, and only its last
                        // segment reaches the client.
                        sFilePath1 = clsUploadFile.uploadStaffDocument(Request.Files[i], "Content/StaffDocument/");
                        // LastIndexOf finds the final '|', and adding one starts the substring
                        // just after it. For "x|y|z.pdf" the last '|' is at index 3, so the result
                        // is "z.pdf". With no '|' it returns -1, so the substring starts at 0 and
                        // the whole string is kept.
                        sFilePathNew = sFilePath1.Substring(sFilePath1.LastIndexOf('|') + 1);
                        if (sFilePath1 != "" || sFilePath1 != null)
                        {
                            sFilePathNew = sFilePath1.Substring(sFilePath1.LastIndexOf('|') + 1);
                        }
                    }
                }
                // A JsonResult built like this serializes the string as a JSON string literal with
                // the default JSON content type.
                return new JsonResult
                {
                    Data = sFilePathNew
                };
            }

            // For these POST actions the redirect is a 302, which browsers follow with a GET to
            // the Login page. An AJAX caller therefore receives that page's HTML instead of a JSON
            // body and must handle both kinds of reply.
            return RedirectToAction("Login", "Quamerio");
        }

        [HttpPost]
        public ActionResult StudentUploadDocument(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string sFilePath1 = "";
                string sFilePathNew = "";
                // With no files in the request the loop is skipped and the empty string is
                // returned.
                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // Student documents go through the same helper as staff documents; only
                        // the folder changes, to Content/StudentDocument/.
                        sFilePath1 = clsUploadFile.uploadStaffDocument(Request.Files[i], "Content/StudentDocument/");
                        if (sFilePath1 != "" || sFilePath1 != null)
                        {
                            // In this action the last segment is taken only inside the if, not
                            // before it.
                            sFilePathNew = sFilePath1.Substring(sFilePath1.LastIndexOf('|') + 1);
                        }
                    }
                }
                return new JsonResult
                {
                    Data = sFilePathNew
                };
            }

            return RedirectToAction("Login", "Quamerio");
        }

        [HttpPost]
        public ActionResult StaffProfileImage(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string sFilePath = "";
                string sFilePathNew = "";
                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // Profile images use uploadStaffProFile rather than the document helper,
                        // but they are stored in the same Content/StaffDocument/ folder that staff
                        // documents use.
                        sFilePath = clsUploadFile.uploadStaffProFile(Request.Files[i], "Content/StaffDocument/");
                        // The substring is taken directly from the returned string, so this line
                        // relies on uploadStaffProFile returning a non-null string. The same
                        // last-'|' rule as above applies.
                        sFilePathNew = sFilePath.Substring(sFilePath.LastIndexOf('|') + 1);
                    }
                }
                return new JsonResult
                {
                    Data = sFilePathNew
                };
            }

            return RedirectToAction("Login", "Quamerio");
        }

        [HttpPost]
        public ActionResult StudentProfileImage(string data)
        {
            if (Session["AppAccessID"] != null)
            {
                string sFilePath = "";
                string sFilePathNew = "";
                if (Request.Files.Count > 0)
                {
                    for (int i = 0; i < Request.Files.Count; i++)
                    {
                        // Student images share the profile helper with staff images and differ
                        // only in the Content/StudentImage/ folder.
                        sFilePath = clsUploadFile.uploadStaffProFile(Request.Files[i], "Content/StudentImage/");
                        sFilePathNew = sFilePath.Substring(sFilePath.LastIndexOf('|') + 1);
                    }
                }
                // As in the other uploads, only the name from the last file in the loop is sent
                // back.
                return new JsonResult
                {
                    Data = sFilePathNew
                };
            }

            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult Index()
        {
            // Index has no session check, so it renders for anyone.
            return View();
        }
        /// <summary>
        /// The page actions from here on have no verb attribute, so GET and POST receive the same
        /// view.
        /// </summary>
        public ActionResult Subject()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult Staff()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult SubjectWiseAdmin()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult Class()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult Student()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult Exam()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// QuestionareBank, Questionare and QuestionareNew are three separate routes with their own
        /// views. Each is guarded identically.
        /// </summary>
        public ActionResult QuestionareBank()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }

        public ActionResult Questionare()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ApproveUnapproveRequest()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudyChapterList()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudyTopicList()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudyQuestionBank()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult PackageMaster()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// ChangeBatch only renders its page. No batch is changed by this method.
        /// </summary>
        public ActionResult ChangeBatch()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult Branch()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The class and staff timetable pages are independent views with the same guard.
        /// </summary>
        public ActionResult ClassTimeTable()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StaffTimeTable()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }

        /// <summary>
        /// The result and reset pages below only render views. ResetExamStudentwise itself resets
        /// nothing.
        /// </summary>
        public ActionResult ExamWiseResult()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ModuleWiseResult()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ResetExamStudentwise()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult CheckModuleStudentwiseByTeacher()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public PartialViewResult SchoolLeavingCertificate()
        {
            // PartialView renders without the layout page, and this action has no session check,
            // so it answers any caller.
            return PartialView();
        }
        public ActionResult PeriodMaster()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult DesignationMaster()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StaffAttendance()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudentProfile()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult ModifyStudent()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult MinutesOfMeeting()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult MedicalTreatment()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult WeeklyReport()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult QuestionareNew()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AdmissionForm()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult WebsiteRegistration()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AdmissionVerification()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// The underscore is part of the action name, so the URL segment must include it exactly.
        /// </summary>
        public ActionResult AdmissionVerification_Secretary()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudentSubjectAssign()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StaffMedical()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult OpenGraphReport()
        {
            // This renders the GraphReport view, the same template the GraphReport action uses,
            // but as a partial without layout and without a session check.
            return PartialView("GraphReport");
        }
        public ActionResult GraphReport()
        {
            // GraphReport returns the same template as a full page, and only while the session
            // holds the key.
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudentSubjectDetail()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }


        /// <summary>
        /// The student strength and gender pages pass no model. Whatever figures they show are not
        /// computed here.
        /// </summary>
        public ActionResult StudentStrength()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudentGenderDetails()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AssignGame()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult GameReport()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// AdmissionReport and StudentAdmissionReport are distinct routes with their own views.
        /// </summary>
        public ActionResult AdmissionReport()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudentAdmissionReport()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StaffACRForm()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult AbsentLetter()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        public ActionResult StudentClassList()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }
        /// <summary>
        /// This is the last action, following the same guard as every other page action here.
        /// </summary>
        public ActionResult StaffNoValidation()
        {
            if (Session["AppAccessID"] != null)
            {
                return View();
            }
            return RedirectToAction("Login", "Quamerio");
        }

    }
}
