/*
 * Exposes the online-exam operations of the IBridaDex service contract. Nearly every method hands
 * its request object to the matching business-layer API singleton, reached through that class's
 * _getInstance member, and returns that API's response untouched. Students, exams, modules,
 * questions, question banks, dashboards, menus, results, answer checking and login all follow this
 * pass-through shape, with no validation or error handling of their own. Three methods do more:
 * GetModuleQuestion adds the server's current time to the call, and GetModuleWiseQuestionares and
 * GetModuleWiseQuestionaresList fetch a module's questions, store them in the class's questionList
 * member and group the question numbers by status.
 */
using BusinessLayer;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;

using CommonClass.API;
using System;
using System.Linq;

using System.ServiceModel.Activation;
using System.Web;

namespace TorroTra.Quamerio
{
    public partial class BridaDex : IBridaDex
    {
        /// <summary>
        /// The caller's Student object is passed on by reference as it arrives; this layer neither
        /// copies nor inspects it.
        /// </summary>
        public ResponseStudent GetStaffListForVerification(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetStaffListForVerification(objStudent);
        }
        /// <summary>
        /// Shares the Student request and response types with its neighbours; only the Student API
        /// method called differs.
        /// </summary>
        public ResponseStudent GetDatewiseStudentAdmissionCountList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetDatewiseStudentAdmissionCountList(objStudent);
        }
        public ResponseStudent GetDateWiseStudentAdmissionList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetDateWiseStudentAdmissionList(objStudent);
        }
        /// <summary>
        /// Registration counts use their own request and response types and the
        /// StudentRegistrationCount API, not the Student one used above.
        /// </summary>
        public ResponseStudentRegistrationCountBO GetDateWiseStudentRegCountList(BusinessLayer.VALRIVEX.BO.StudentRegistrationCountBO objStudentRegistrationCount)
        {
            return BusinessLayer.VALRIVEX.API.StudentRegistrationCount._getInstance.GetDateWiseStudentRegCountList(objStudentRegistrationCount);
        }
        /// <summary>
        /// Country, state and city lookups all take the same Common object, so which list comes
        /// back depends only on the API method called, not on anything set here.
        /// </summary>
        public ResponseCommon GetCountryList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            return BusinessLayer.VALRIVEX.API.Common._getInstance.GetCountryList(objCommon);
        }
        public ResponseCommon GetStateList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            return BusinessLayer.VALRIVEX.API.Common._getInstance.GetStateList(objCommon);
        }
        public ResponseCommon GetCityList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            return BusinessLayer.VALRIVEX.API.Common._getInstance.GetCityList(objCommon);
        }
        public ResponseCommon GetCommonMasterList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            return BusinessLayer.VALRIVEX.API.Common._getInstance.GetCommonMasterList(objCommon);
        }
        /// <summary>
        /// Receives the same Common type as GetCommonMasterList; any branch handling happens inside
        /// the API call, not in this method.
        /// </summary>
        public ResponseCommon GetCommonMasterListByBranch(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            return BusinessLayer.VALRIVEX.API.Common._getInstance.GetCommonMasterListByBranch(objCommon);
        }
        /// <summary>
        /// The plain and New variants of the Exam list and save calls each map one-to-one onto the
        /// same-named Exam API method; nothing here chooses between them.
        /// </summary>
        public ResponseExam GetDeleteExamList(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetDeleteExamList(objExam);
        }
        public ResponseExam GetDeleteExamListNew(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetDeleteExamListNew(objExam);
        }
        public ResponseExam SaveUpdateExam(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.SaveUpdateExam(objExam);
        }
        public ResponseExam SaveUpdateExamNew(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.SaveUpdateExamNew(objExam);
        }
        public ResponseExam GetEnrollStudentList(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetEnrollStudentList(objExam);
        }
        public ResponseExam EnrollUnEnrollStudentToExam(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.EnrollUnEnrollStudentToExam(objExam);
        }
        /// <summary>
        /// The only call routed to CommonClass.API instead of the VALRIVEX business layer; both
        /// arguments are passed on in the same order.
        /// </summary>
        public CommonClass.BO.ResponseAppAccess CreateAppAccess(CommonClass.BO.AppAccess objAppAccess, CommonClass.BO.Common ObjCommon)
        {
            return CommonClass.API.AppAccess._getInstance.CreateAppAccess(objAppAccess, ObjCommon);
        }
        /// <summary>
        /// Module save and list go to the Module API, while GetExamModule further down sends the
        /// same Module type to the Exam API.
        /// </summary>
        public ResponseModule SaveUpdateModule(BusinessLayer.VALRIVEX.BO.Module objModule)
        {
            return BusinessLayer.VALRIVEX.API.Module._getInstance.SaveUpdateModule(objModule);
        }
        public ResponseModule GetDelModuleList(BusinessLayer.VALRIVEX.BO.Module objModule)
        {
            return BusinessLayer.VALRIVEX.API.Module._getInstance.GetDelModuleList(objModule);
        }

        public ResponseQuestionare GetQuestionListExamModuleWise(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.GetQuestionListExamModuleWise(objQuestionare);
        }
        public ResponseQuestionare GetQuestionListExamModuleWiseSubjective(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.GetQuestionListExamModuleWiseSubjective(objQuestionare);
        }


        /// <summary>
        /// Objective and subjective question saves take the same Questionare type and differ only
        /// in the Questionare API method they reach.
        /// </summary>
        public ResponseQuestionare SaveUpdateQuestionare(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.SaveUpdateQuestionare(objQuestionare);
        }



        /// <summary>
        /// These three question calls use the generic ResponseClass&lt;ExamQuestionBO&gt; wrapper
        /// instead of ResponseQuestionare, so callers read their results through a different
        /// response shape.
        /// </summary>
        public BusinessLayer.CommonClass.ResponseClass<ExamQuestionBO> SaveUpdateExamQuestionByModuleId(ExamQuestionBO questions)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.SaveUpdateExamQuestionByModuleId(questions);
        }

        public BusinessLayer.CommonClass.ResponseClass<ExamQuestionBO> DeleteExamQuestionByQuestionId(ExamQuestionBO questions)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.DeleteExamQuestionByQuestionId(questions);
        }
        public BusinessLayer.CommonClass.ResponseClass<ExamQuestionBO> GetModuleWiseExamQuestionsList(ExamQuestionBO questions)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.GetModuleWiseExamQuestionsList(questions);
        }
        public ResponseQuestionare SaveUpdateQuestionareSubjective(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.SaveUpdateQuestionareSubjective(objQuestionare);
        }

        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetDeleteQuestionList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.GetDeleteQuestionList(objQuestionare);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetDeleteModuleList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.GetDeleteModuleList(objQuestionare);
        }

        public ResponseQuestionare DeleteSelectedQuestionList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.DeleteSelectedQuestionList(objQuestionare);
        }
        /// <summary>
        /// The parameter is a Questionare despite its name, and the call goes to the Questionare
        /// API rather than the Exam API.
        /// </summary>
        public ResponseQuestionare FinalizeUnfinalizeExam(BusinessLayer.VALRIVEX.BO.Questionare objExam)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.FinalizeUnfinalizeExam(objExam);
        }
        /// <summary>
        /// Reads the module's current-question record through the Exam API;
        /// AddUpdateModuleCurrentQuestion below writes the same ModuleCurrentQuestion type.
        /// </summary>
        public ResponseModuleCurrentQuestion GetModuleCurrentQuestion(ModuleCurrentQuestion moduleCurrentQuestion)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleCurrentQuestion(moduleCurrentQuestion);
        }

        public ResponseQuestionare ImportQuestion(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.ImportQuestion(objQuestionare);
        }
        /// <summary>
        /// The subjective import takes a QuestionareSubjective and returns
        /// ResponseQuestionareSubjective, unlike the objective ImportQuestion above, which uses
        /// Questionare for both.
        /// </summary>
        public ResponseQuestionareSubjective ImportQuestionSubjective(BusinessLayer.VALRIVEX.BO.QuestionareSubjective objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.ImportQuestionSubjective(objQuestionare);
        }
        public ResponseModuleCurrentQuestion AddUpdateModuleCurrentQuestion(ModuleCurrentQuestion moduleCurrentQuestion)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.AddUpdateModuleCurrentQuestion(moduleCurrentQuestion);
        }
    
        public ResponseQuestionare ResetExamStudentwise(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.ResetExamStudentwise(objQuestionare);
        }
        public ResponseQuestionare GetExamModuleList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.GetExamModuleList(objQuestionare);
        }
        public ResponseQuestionare GetQuestionListNew(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            return BusinessLayer.VALRIVEX.API.Questionare._getInstance.GetQuestionListNew(objQuestionare);
        }
        /// <summary>
        /// Question-bank calls all go to the QuestionBank API with a QuestionBank object and return
        /// ResponseQuestionBank.
        /// </summary>
        public ResponseQuestionBank SaveUpdateQuestionBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank)
        {
            return BusinessLayer.VALRIVEX.API.QuestionBank._getInstance.SaveUpdateQuestionBank(objQuestionBank);
        }

        public ResponseQuestionBank GetDeleteQuestionListofBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank)
        {
            return BusinessLayer.VALRIVEX.API.QuestionBank._getInstance.GetDeleteQuestionListofBank(objQuestionBank);
        }

        public ResponseQuestionBank ImportFromQuestionBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank)
        {
            return BusinessLayer.VALRIVEX.API.QuestionBank._getInstance.ImportFromQuestionBank(objQuestionBank);
        }

        public ResponseQuestionBank ImportQuestionBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank)
        {
            return BusinessLayer.VALRIVEX.API.QuestionBank._getInstance.ImportQuestionBank(objQuestionBank);
        }

        /// <summary>
        /// Takes a Module but is served by the Exam API, as is InsertModuleCompletion below.
        /// </summary>
        public ResponseModule GetExamModule(BusinessLayer.VALRIVEX.BO.Module objModule)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetExamModule(objModule);
        }

        public ResponseModule InsertModuleCompletion(BusinessLayer.VALRIVEX.BO.Module objModule)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.InsertModuleCompletion(objModule);
        }
        public ResponseQuestionare GetModuleQuestion(BusinessLayer.VALRIVEX.BO.Questionare objQuestion)
        {
            // Unlike the other forwarders, this one supplies a second argument: the server clock
            // at the moment of the call, formatted as month/day/year on a 12-hour clock with
            // milliseconds and an AM/PM marker, so 14:05:07.123 becomes 02:05:07.123 PM. In a
            // custom .NET format the "/" and ":" stand for the current culture's separators, so
            // the exact text follows the thread's culture.
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleQuestion(objQuestion, System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt"));
        }
        public ResponseModule GetModuleDetails(int moduleID, string Key)
        {
            // One of the few forwarders taking bare values instead of a request object; moduleID
            // and Key pass through in that order.
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleDetails(moduleID, Key);
        }
        public ResponseSelectedAnswer SaveQuestionAnswer(BusinessLayer.VALRIVEX.BO.SelectedAnswer objQuestion)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.SaveQuestionAnswer(objQuestion);
        }
        public ResponseExam GetStudentWiseExamList(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetStudentWiseExamList(objExam);
        }
        public ResponseExam GetAttempedModuleListStudentwise(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetAttempedModuleListStudentwise(objExam);
        }
        public ResponseExam GetRequestedExamList(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetRequestedExamList(objExam);
        }
        public ResponseClassMaster ImportClass(BusinessLayer.VALRIVEX.BO.ClassMaster objClass)
        {
            return BusinessLayer.VALRIVEX.API.ClassMaster._getInstance.ImportClass(objClass);
        }
        public ResponseCommon UpdateImage(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            return BusinessLayer.VALRIVEX.API.Common._getInstance.UpdateImage(objCommon);
        }
        /// <summary>
        /// Dashboard and menu calls all go to the Dashboard API, each with its own request type:
        /// Dashboard, Menu or DashboardMoreLinks.
        /// </summary>
        public ResponseDashboard BindAdminDashboard(Dashboard objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindAdminDashboard(objDashboard);
        }


        public ResponseDashboard BindBranchAdminDashboard(Dashboard objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindBranchAdminDashboard(objDashboard);
        }
        public ResponseMenu BindMenuUserWise(Menu objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindMenuUserWise(objDashboard);
        }
        public ResponseDashboardMoreLinks BindMoreButtonLinkSchoolWise(DashboardMoreLinks objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindMoreButtonLinkSchoolWise(objDashboard);
        }
        public ResponseMenu BindMenuUserWiseForNewDashboard(Menu objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindMenuUserWiseForNewDashboard(objDashboard);
        }
        public ResponseMenu BindMenuUserWiseOfParentsApp(Menu objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindMenuUserWiseOfParentsApp(objDashboard);
        }
        public ResponseMenu BindMenuUserWiseOfSanskaram(Menu objDashboard)
        {
            // The public method name and the API method name differ here; the call lands on
            // BindMenuUserWiseOfCalmelia, so changes to that API method change what this endpoint
            // returns.
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindMenuUserWiseOfCalmelia(objDashboard);
        }
        public ResponseMenu BindOnlyAssignedMenu(Menu objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindOnlyAssignedMenu(objDashboard);
        }
        public ResponseMenu BindMenuStaffWise(Menu objDashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindMenuStaffWise(objDashboard);
        }
        public ResponseExam GetStudentWiseExamListForAttemption(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetStudentWiseExamListForAttemption(objExam);
        }
        public ResponseModule GetExamModuleForAttemption(BusinessLayer.VALRIVEX.BO.Module objModule)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetExamModuleForAttemption(objModule);
        }
        /// <summary>
        /// Result calls are spread over the ExamResult, ExamMarksResult and ExamResultDetail APIs,
        /// each taking its own request type.
        /// </summary>
        public ResponseExamResult GetExamResult(RequestExamResult objExamResult)
        {
            return BusinessLayer.VALRIVEX.API.ExamResult._getInstance.GetExamResult(objExamResult);
        }
        public ResponseExamMarksResult GetExamwiseResultForTeacher(BusinessLayer.VALRIVEX.BO.RequestExamMarksResult objRequestExamMarksResult)
        {
            return BusinessLayer.VALRIVEX.API.ExamMarksResult._getInstance.GetExamwiseResultForTeacher(objRequestExamMarksResult);
        }
        public ResponseExamMarksResult GetModulewiseResultForTeacher(BusinessLayer.VALRIVEX.BO.RequestExamMarksResult objRequestExamMarksResult)
        {
            return BusinessLayer.VALRIVEX.API.ExamMarksResult._getInstance.GetModulewiseResultForTeacher(objRequestExamMarksResult);
        }
        public ResponseExam GetExamClassSubjectDateWise(BusinessLayer.VALRIVEX.BO.Exam objExam)
        {
            return BusinessLayer.VALRIVEX.API.Exam._getInstance.GetExamClassSubjectDateWise(objExam);
        }
        public ResponseExamResultDetail GetModuleResultDetail(RequestExamResultDetail objExamResultDetail)
        {
            return BusinessLayer.VALRIVEX.API.ExamResultDetail._getInstance.GetModuleResultDetail(objExamResultDetail);
        }
        public ResponseExamResultDetail GetModuleResultDetailForQuiz(RequestExamResultDetail objExamResultDetail)
        {
            return BusinessLayer.VALRIVEX.API.ExamResultDetail._getInstance.GetModuleResultDetailForQuiz(objExamResultDetail);
        }
        public ResponseExamResultDetail GetExamResultDetail(RequestExamResultDetail objExamResultDetail)
        {
            return BusinessLayer.VALRIVEX.API.ExamResultDetail._getInstance.GetExamResultDetail(objExamResultDetail);
        }
        public ResponseExamResultDetailSubjective GetModuleResultDetailSubjective(RequestExamResultDetailSubjective objRequestExamResultDetailSubjective)
        {
            return BusinessLayer.VALRIVEX.API.ExamResultDetailSubjective._getInstance.GetModuleResultDetailSubjective(objRequestExamResultDetailSubjective);
        }
        /// <summary>
        /// Answer checking goes through the CheckingQuestion and StudentExamModulewise APIs;
        /// listing, question checking and finalizing all share RequestStudentExamModulewise except
        /// this first call.
        /// </summary>
        public ResponseCheckingQuestion GetQuestionListModuleStudentWiseForChecking(BusinessLayer.VALRIVEX.BO.RequestCheckingQuestion objRequestCheckingQuestion)
        {
            return BusinessLayer.VALRIVEX.API.CheckingQuestion._getInstance.GetQuestionListModuleStudentWiseForChecking(objRequestCheckingQuestion);
        }
        public ResponseStudentExamModulewise GetStudentListExamModuleWiseForChecking(BusinessLayer.VALRIVEX.BO.RequestStudentExamModulewise objRequestStudentExamModulewise)
        {
            return BusinessLayer.VALRIVEX.API.StudentExamModulewise._getInstance.GetStudentListExamModuleWiseForChecking(objRequestStudentExamModulewise);
        }
        public ResponseStudentExamModulewise FinalizeModuleChecking(BusinessLayer.VALRIVEX.BO.RequestStudentExamModulewise objRequestStudentExamModulewise)
        {
            return BusinessLayer.VALRIVEX.API.StudentExamModulewise._getInstance.FinalizeModuleChecking(objRequestStudentExamModulewise);
        }

        public ResponseStudentExamModulewise CheckModuleQuestion(BusinessLayer.VALRIVEX.BO.RequestStudentExamModulewise objRequestStudentExamModulewise)
        {
            return BusinessLayer.VALRIVEX.API.StudentExamModulewise._getInstance.CheckModuleQuestion(objRequestStudentExamModulewise);
        }

        /// <summary>
        /// Login calls all take an AppAccessSession; validation, password change and OTP-based
        /// change differ only in which Login API method they reach.
        /// </summary>
        public ResponseAppAccessSession ValidateUser(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession)
        {
            return BusinessLayer.VALRIVEX.API.Login._getInstance.ValidateUser(PrmAppAccessSession);
        }

        public ResponseAppAccessSession ChangePassword(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession)
        {
            return BusinessLayer.VALRIVEX.API.Login._getInstance.ChangePassword(PrmAppAccessSession);
        }

        public ResponseAppAccessSession ChangePasswordByOTP(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession)
        {
            return BusinessLayer.VALRIVEX.API.Login._getInstance.ChangePasswordByOTP(PrmAppAccessSession);
        }
        /// <summary>
        /// Builds a question summary for one student's module: it copies the module, student and
        /// key from exam1 into a Questionare request, fetches the module's questions with a current
        /// timestamp, and sorts the question numbers by status. When no questions come back it
        /// returns a fresh object with Message set to "Complete" instead.
        /// </summary>
        public ModuleWiseQuestionare GetModuleWiseQuestionares(exam1 exam1)
        { 
            Questionare moduleQuestion = new Questionare();
            ModuleWiseQuestionare moduleWiseQuestionare = new ModuleWiseQuestionare();
            // Only these three request fields are filled; every other Questionare field keeps what
            // its constructor gives it.
            moduleQuestion.ModuleID=exam1.moduleID;
            moduleQuestion.StudentID=exam1.studentID;
            moduleQuestion.Key = exam1.GlobalKey;
            // The local is itself named DateTime, so the type must be written as System.DateTime
            // in its initializer; the format matches GetModuleQuestion above, so both paths hand
            // the API the same shape of timestamp.
            string DateTime = System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt");
            
            ResponseQuestionare responseQuestionare = BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleQuestion(moduleQuestion, DateTime);
           
            // The null test comes first so a missing result never reaches Count(), the LINQ
            // extension run over the response sequence.
            if(responseQuestionare.responseObject!=null && responseQuestionare.responseObject.Count()>0)
            {
                // questionList is a class member, not a local, and it is assigned only inside this
                // branch; when the response holds no rows the test below reads the member as it
                // already stands.
                questionList = responseQuestionare.responseObject.ToList();
            }
            // A null or empty list here leads to the "Complete" reply in the else branch.
            if (questionList != null && questionList.Count > 0)
            {
                // CurrentQuestion receives the whole list, not a single item; this field is the
                // only difference from GetModuleWiseQuestionaresList, which fills QuestionList
                // instead.
                moduleWiseQuestionare.CurrentQuestion = questionList;
                moduleWiseQuestionare.TotalQuestion = questionList.Count();
                // Statuses are compared as trimmed strings: rows with "3" give their
                // QuestionNumber to AnsweredQuestions, "2" to SkipedQuestion and "1" to
                // UnansweredQuestions. A row with any other status counts in TotalQuestion but
                // lands in none of the three lists, so for statuses 3, 3, 2, 1, 4 the total is 5
                // while the lists hold two, one and one numbers.
                moduleWiseQuestionare.AnsweredQuestions = questionList.Where(x => x.QuestionStatus.Trim() == "3").Select(y => y.QuestionNumber).ToList();
                
                moduleWiseQuestionare.SkipedQuestion = questionList.Where(x => x.QuestionStatus.Trim() == "2").Select(y => y.QuestionNumber).ToList();
               
                moduleWiseQuestionare.UnansweredQuestions = questionList.Where(x => x.QuestionStatus.Trim() == "1").Select(y => y.QuestionNumber).ToList();
                
                return moduleWiseQuestionare;
            }
            else
            {
                // A new instance replaces the one built at the top, so the reply carries nothing
                // but the "Complete" message and the constructor's defaults.
                moduleWiseQuestionare = new ModuleWiseQuestionare();
                moduleWiseQuestionare.Message = "Complete";
                return moduleWiseQuestionare;
            }
           
        } 
        /// <summary>
        /// Follows the same steps and status grouping as GetModuleWiseQuestionares but fills
        /// QuestionList rather than CurrentQuestion; a change to the grouping rules has to be made
        /// in both methods.
        /// </summary>
        public ModuleWiseQuestionare GetModuleWiseQuestionaresList(exam1 exam1)
        {
            Questionare moduleQuestion = new Questionare();
            ModuleWiseQuestionare moduleWiseQuestionare = new ModuleWiseQuestionare();
            moduleQuestion.ModuleID = exam1.moduleID;
            moduleQuestion.StudentID = exam1.studentID;
            moduleQuestion.Key = exam1.GlobalKey;
            // Same timestamp format as the two paths above, taken at the moment of this call.
            string DateTime = System.DateTime.Now.ToString("MM/dd/yyyy hh:mm:ss.fff tt");

            ResponseQuestionare responseQuestionare = BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleQuestion(moduleQuestion, DateTime);

            // Writes the same questionList member as GetModuleWiseQuestionares, so both methods
            // share that field.
            if (responseQuestionare.responseObject != null && responseQuestionare.responseObject.Count() > 0)
            {
                questionList = responseQuestionare.responseObject.ToList();
            }
            if (questionList != null && questionList.Count > 0)
            {
                moduleWiseQuestionare.QuestionList = questionList;
                moduleWiseQuestionare.TotalQuestion = questionList.Count();
                // Trim lets padded values such as "3 " still match; otherwise string == is an
                // exact ordinal comparison, so "03" would fall into none of the lists.
                moduleWiseQuestionare.AnsweredQuestions = questionList.Where(x => x.QuestionStatus.Trim() == "3").Select(y => y.QuestionNumber).ToList();
                moduleWiseQuestionare.SkipedQuestion = questionList.Where(x => x.QuestionStatus.Trim() == "2").Select(y => y.QuestionNumber).ToList();
                moduleWiseQuestionare.UnansweredQuestions = questionList.Where(x => x.QuestionStatus.Trim() == "1").Select(y => y.QuestionNumber).ToList();

                return moduleWiseQuestionare;
            }
            else
            {
                // Reached when questionList is null or empty; the caller gets "Complete" in
                // Message and no question lists.
                moduleWiseQuestionare = new ModuleWiseQuestionare();
                moduleWiseQuestionare.Message = "Complete";
                return moduleWiseQuestionare;
            }

        } 
    }
}
