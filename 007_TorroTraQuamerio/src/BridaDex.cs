/*
 * Implements IBridaDex as a service class. Its exam methods page through a module's questions for
 * one student, and every other method passes its request object unchanged to a business-layer
 * singleton and returns that response. The three exam methods copy the module ID, student ID and
 * global key from the exam1 request into a query object, fetch the module's questions, and keep
 * them in one of two static lists shared by every call in the process. A non-empty fetch replaces
 * the cached list, while a null or empty fetch leaves the previous list in place, so a call may
 * read questions cached by an earlier one. Objective questions go through GetQuestionares and
 * questionList; subjective ones go through GetQuestionaresSubjective and
 * GetModuleWiseQuestionaresSubjective, which both read questionListSub.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.ServiceModel;
using System.ServiceModel.Activation;
using System.ServiceModel.Channels;
using System.ServiceModel.Web;
using BusinessLayer;
using BusinessLayer.VALRIVEX;
using BusinessLayer.VALRIVEX.API;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.SuperAdmin;
using BusinessLayer.SuperAdmin.API;
using BusinessLayer.SuperAdmin.BO;
namespace TorroTra.Quamerio
{
    [AspNetCompatibilityRequirements(RequirementsMode = AspNetCompatibilityRequirementsMode.Allowed)]
    public partial class BridaDex : IBridaDex
    {
        /// <summary>
        /// Holds the objective questions from the most recent non-empty fetch by GetQuestionares.
        /// It is static, so all instances and concurrent calls share it, and it survives between
        /// requests until a later fetch replaces it.
        /// </summary>
        static List<BusinessLayer.VALRIVEX.BO.Questionare> questionList;
        /// <summary>
        /// Holds the subjective questions and is written by both GetQuestionaresSubjective and
        /// GetModuleWiseQuestionaresSubjective. Either method can therefore see the list the other
        /// fetched last, including any items that GetQuestionaresSubjective has removed.
        /// </summary>
        static List<BusinessLayer.VALRIVEX.BO.QuestionareSubjective> questionListSub;
        /// <summary>
        /// Returns one subjective question together with a summary of the whole module. The summary
        /// holds the total count and the question numbers grouped by status. The question is the
        /// one whose QuestionNumber matches the request. This method removes nothing from the
        /// cached list, so repeated calls with the same number return the same question.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ModuleWiseQuestionareSubjective GetModuleWiseQuestionaresSubjective(BusinessLayer.VALRIVEX.BO.exam1 exam1)
        {
            BusinessLayer.VALRIVEX.BO.QuestionareSubjective objQuestion = new BusinessLayer.VALRIVEX.BO.QuestionareSubjective();
            BusinessLayer.VALRIVEX.BO.ModuleWiseQuestionareSubjective question = new BusinessLayer.VALRIVEX.BO.ModuleWiseQuestionareSubjective();
            objQuestion.ModuleID = exam1.moduleID;
            objQuestion.StudentID = exam1.studentID;
            objQuestion.Key = exam1.GlobalKey;
            var response = BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleQuestionSubjective(objQuestion);
            // Only a response with at least one item replaces questionListSub; otherwise the
            // checks below use whatever an earlier call left in the static list.
            if (response.responseObject != null && response.responseObject.Count() > 0)
            { questionListSub = response.responseObject.ToList(); }

            if (questionListSub != null)
            {
                if (questionListSub.Count > 0)
                {
                    // FirstOrDefault gives null when no cached question has the requested number,
                    // and the summary fields below are still filled in that case.
                    question.CurrentQuestion = questionListSub.Where(x => x.QuestionNumber == exam1.questionNumber).FirstOrDefault();
                    question.TotalQuestion = questionListSub.Count();
                    // Status codes are compared after Trim, so a padded value such as "3 " still
                    // matches; every cached item needs a non-null QuestionStatus for Trim to run.
                    // Items with a code other than 1, 2 or 3 count toward TotalQuestion but appear
                    // in none of the three lists. Example: statuses "3", "1", "2", "3" on
                    // questions 1 to 4 give AnsweredQuestions [1,4], SkipedQuestion [3],
                    // UnansweredQuestions [2] and TotalQuestion 4.
                    question.AnsweredQuestions = questionListSub.Where(x => x.QuestionStatus.Trim() == "3").Select(y => y.QuestionNumber).ToList();
                    question.SkipedQuestion = questionListSub.Where(x => x.QuestionStatus.Trim() == "2").Select(y => y.QuestionNumber).ToList();
                    question.UnansweredQuestions = questionListSub.Where(x => x.QuestionStatus.Trim() == "1").Select(y => y.QuestionNumber).ToList();
                    return question;
                }
            }
            // This point is reached when no list has been cached yet or the cached list is empty.
            // The returned object then carries only Message = "Complete", with every other field
            // at its default.
            question = new BusinessLayer.VALRIVEX.BO.ModuleWiseQuestionareSubjective();
            question.Message = "Complete";
            return question;
        }

        /// <summary>
        /// Returns the objective question for the requested number and removes it from the shared
        /// cache. When the fetch returns rows, the cache is rebuilt from them first, so a removal
        /// only carries over to a later call whose fetch comes back null or empty.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.Questionare GetQuestionares(BusinessLayer.VALRIVEX.BO.exam1 exam1)
        {
            BusinessLayer.VALRIVEX.BO.Questionare question = new BusinessLayer.VALRIVEX.BO.Questionare();
            question.ModuleID = exam1.moduleID;
            question.StudentID = exam1.studentID;
            ((BusinessLayer.VALRIVEX.BO.Common)question).Key = exam1.GlobalKey;

            var response = BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleQuestion(question, "");
            // Uses the same rule as the subjective methods: a null or empty response keeps the
            // list from an earlier call.
            if (response.responseObject != null && response.responseObject.Count() > 0)
            { questionList = response.responseObject.ToList(); }

            if (questionList != null)
            {
                if (questionList.Count > 0)
                {
                    // Looks the question up by QuestionNumber first, which gives null when nothing
                    // matches.
                    var ques = questionList.Where(x => x.QuestionNumber == exam1.questionNumber).FirstOrDefault();
                    // Question number 1 takes whatever item sits first in the cached list,
                    // whatever its own QuestionNumber, and overrides the lookup above. Example:
                    // with a cache of numbers [4,5,6], questionNumber 1 returns number 4, while
                    // questionNumber 2 returns null.
                    if (exam1.questionNumber == 1)
                    {
                        ques = questionList.First();
                    }
                    // List.Remove drops the first equal element, and returns false without
                    // changing the list when ques is null. A missing number therefore leaves the
                    // cache as it was, and the method returns null rather than the "Complete"
                    // object. Example: with cache [1,2,3], request 2 returns question 2 and leaves
                    // [1,3].
                    questionList.Remove(ques);
                    return ques;
                }
            }
            // Only a null or empty cache reaches this point; a non-empty cache always returns from
            // inside the block above, even if that return value is null.
            question = new BusinessLayer.VALRIVEX.BO.Questionare();
            question.Message = "Complete";
            return question;
        }

        /// <summary>
        /// Works like GetQuestionares, with the same number-1 rule and the same removal, but on
        /// questionListSub. Because GetModuleWiseQuestionaresSubjective reads the same list, a
        /// removal here changes its counts whenever its own next fetch returns nothing.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.QuestionareSubjective GetQuestionaresSubjective(BusinessLayer.VALRIVEX.BO.exam1 exam1)
        {
            BusinessLayer.VALRIVEX.BO.QuestionareSubjective question = new BusinessLayer.VALRIVEX.BO.QuestionareSubjective();
            question.ModuleID = exam1.moduleID;
            question.StudentID = exam1.studentID;
            question.Key = exam1.GlobalKey;
            var response = BusinessLayer.VALRIVEX.API.Exam._getInstance.GetModuleQuestionSubjective(question);
            if (response.responseObject != null && response.responseObject.Count() > 0)
            { questionListSub = response.responseObject.ToList(); }

            if (questionListSub != null)
            {
                if (questionListSub.Count > 0)
                {
                    var ques = questionListSub.Where(x => x.QuestionNumber == exam1.questionNumber).FirstOrDefault();
                    if (exam1.questionNumber == 1)
                    {
                        // As in GetQuestionares, number 1 takes the head of the list whatever its
                        // QuestionNumber.
                        ques = questionListSub.First();
                    }
                    // Removing the returned item shrinks questionListSub for every later caller of
                    // either subjective method, until the next non-empty fetch rebuilds it.
                    questionListSub.Remove(ques);
                    return ques;
                }
            }
            question = new BusinessLayer.VALRIVEX.BO.QuestionareSubjective();
            question.Message = "Complete";
            return question;
        }

        /// <summary>
        /// Dashboard calls pass the request object to the Dashboard singleton untouched and return
        /// its ResponseDashboard as is. The student and HOD variants differ only in which business
        /// method runs.
        /// </summary>
        public ResponseDashboard BindStudentDashboard(BusinessLayer.VALRIVEX.BO.Dashboard dashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindStudentDashboard(dashboard);

        }
        
        public ResponseDashboard BindHODDashboard(BusinessLayer.VALRIVEX.BO.Dashboard dashboard)
        {
            return BusinessLayer.VALRIVEX.API.Dashboard._getInstance.BindHODDashboard(dashboard);

        }


    /// <summary>
    /// Chapter and topic maintenance forward straight to their singletons. In each
    /// GetDel/SaveUpdate pair, both methods take the same business object type and return the same
    /// response type.
    /// </summary>
    public ResponseChapter GetDelChapterList(BusinessLayer.VALRIVEX.BO.Chapter objChapter)
    {
      return BusinessLayer.VALRIVEX.API.Chapter._getInstance.GetDelChapterList(objChapter);
    }
    public ResponseChapter SaveUpdateChapter(BusinessLayer.VALRIVEX.BO.Chapter objChapter)
    {
      return BusinessLayer.VALRIVEX.API.Chapter._getInstance.SaveUpdateChapter(objChapter);
    }

    public ResponseTopic GetDelTopicList(BusinessLayer.VALRIVEX.BO.Topic objTopic)
    {
      return BusinessLayer.VALRIVEX.API.Topic._getInstance.GetDelTopicList(objTopic);
    }
    public ResponseTopic SaveUpdateTopic(BusinessLayer.VALRIVEX.BO.Topic objTopic)
    {
      return BusinessLayer.VALRIVEX.API.Topic._getInstance.SaveUpdateTopic(objTopic);
    }

    /// <summary>
    /// Every study question bank method in this class takes a StudyQuestionBank object and returns
    /// ResponseStudyQuestionBank, and none of them reads or changes the object before forwarding
    /// it.
    /// </summary>
    public ResponseStudyQuestionBank BindStudyQuestionBankList(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.BindStudyQuestionBankList(objStudyQuestionBank);
    }
    public ResponseStudyQuestionBank SaveUpdateStudyQuestion(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.SaveUpdateStudyQuestion(objStudyQuestionBank);
    }

    public ResponseStudyQuestionBank BindClassSubjectStudentWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.BindClassSubjectStudentWise(objStudyQuestionBank);

    }
    public ResponseStudyQuestionBank BindChapterTopicBySubjectList(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.BindChapterTopicBySubjectList(objStudyQuestionBank);

    }

    public ResponseStudyQuestionBank BindQuestionByTopicList(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.BindQuestionByTopicList(objStudyQuestionBank);

    }


    /// <summary>
    /// These package operations pass both the Package and a Common object to the Package singleton,
    /// in that order.
    /// </summary>
    public ResponsePackage GetDelPackageList(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.GetDelPackageList(objPackage, objCommon);
    }
    public ResponsePackage SaveUpdatePackage(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.SaveUpdatePackage(objPackage, objCommon);
    }

    public ResponsePackage AssignUnAssignPackageDetail(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.AssignUnAssignPackageDetail(objPackage, objCommon);
    }
    public ResponsePackage GetExamListForPackage(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.GetExamListForPackage(objPackage, objCommon);
    }
    public ResponsePackage GetDelPackageDetail(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.GetDelPackageDetail(objPackage, objCommon);
    }
    /// <summary>
    /// Branch methods go to the SuperAdmin business layer rather than VALRIVEX, and use
    /// SuperAdmin's BranchMaster request and response types.
    /// </summary>
    public ResponseBranchMaster SaveUpdateBranch(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
    {
      return BusinessLayer.SuperAdmin.API.BranchMaster._getInstance.SaveUpdateBranch(objBranchMaster);
    }
    public ResponseBranchMaster SaveUpdateBranchForNewProject(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
    {
      return BusinessLayer.SuperAdmin.API.BranchMaster._getInstance.SaveUpdateBranchForNewProject(objBranchMaster);
    }
    /// <summary>
    /// User and student sign-up both go through the VALRIVEX Login singleton but take different
    /// request types: a User here, and an AppAccessSession in SignUpStudent.
    /// </summary>
    public ResponseAppAccessSession SignUpUser(BusinessLayer.VALRIVEX.BO.User objUser)
    {
      return BusinessLayer.VALRIVEX.API.Login._getInstance.SignUpUser(objUser);
    }
    /// <summary>
    /// Question paper calls forward a QuestionPaper object and return ResponseQuestionPaper.
    /// </summary>
    public ResponseQuestionPaper GetQuestionPaperYear(BusinessLayer.VALRIVEX.BO.QuestionPaper objQuestionPaper)
    {
      return BusinessLayer.VALRIVEX.API.QuestionPaper._getInstance.GetQuestionPaperYear(objQuestionPaper);
    }
    public ResponseQuestionPaper SaveUpdateQuestionPaper(BusinessLayer.VALRIVEX.BO.QuestionPaper objQuestionPaper)
    {
      return BusinessLayer.VALRIVEX.API.QuestionPaper._getInstance.SaveUpdateQuestionPaper(objQuestionPaper);
    }
    public ResponseQuestionPaper GetQuestionPaperList(BusinessLayer.VALRIVEX.BO.QuestionPaper objQuestionPaper)
    {
      return BusinessLayer.VALRIVEX.API.QuestionPaper._getInstance.GetQuestionPaperList(objQuestionPaper);
    }
    /// <summary>
    /// These student question paper lookups forward a StudentQuestionPaper object to its singleton.
    /// </summary>
    public ResponseStudentQuestionPaper GetChapterAndDocumentOfSubjectStudent(BusinessLayer.VALRIVEX.BO.StudentQuestionPaper objStudentQuestionPaper)
    {
      return BusinessLayer.VALRIVEX.API.StudentQuestionPaper._getInstance.GetChapterAndDocumentOfSubjectStudent(objStudentQuestionPaper);
    }
    public ResponseStudentQuestionPaper GetTopicAndDocumentOfSubjectStudent(BusinessLayer.VALRIVEX.BO.StudentQuestionPaper objStudentQuestionPaper)
    {
      return BusinessLayer.VALRIVEX.API.StudentQuestionPaper._getInstance.GetTopicAndDocumentOfSubjectStudent(objStudentQuestionPaper);
    }
    public ResponseAppAccessSession SignUpStudent(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession)
    {
      return BusinessLayer.VALRIVEX.API.Login._getInstance.SignUpStudent(PrmAppAccessSession);
    }
    public ResponseStudyQuestionBank GetClassStudentWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.GetClassStudentWise(objStudyQuestionBank);
    }
    public ResponseStudyQuestionBank GetSubjectClassWiseFS(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.GetSubjectClassWiseFS(objStudyQuestionBank);
    }
    public ResponseStudyQuestionBank GetChapterSubjectWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.GetChapterSubjectWise(objStudyQuestionBank);
    }
    public ResponseStudyQuestionBank GetTopicChapterWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.GetTopicChapterWise(objStudyQuestionBank);
    }
    public ResponseStudyQuestionBank GetQuestionTopicWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.GetQuestionTopicWise(objStudyQuestionBank);
    }
    public ResponseStudyQuestionBank FinishStudyTopic(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.FinishStudyTopic(objStudyQuestionBank);
    }
    /// <summary>
    /// This is the one call routed outside BusinessLayer: it goes to the CommonClass LinkupInfo
    /// singleton with CommonClass request and response types.
    /// </summary>
    public CommonClass.BO.ResponseLinkupInfo GetLinkupInfo(CommonClass.BO.RequestLinkupInfo objLinkupInfo)
    {
      return CommonClass.API.LinkupInfo._getInstance.GetLinkupInfo(objLinkupInfo);
    }
    /// <summary>
    /// Period master calls take a RequestPeriodMaster rather than a BO object, and return
    /// ResponsePeriodMaster.
    /// </summary>
    public ResponsePeriodMaster SaveUpdatePeriodMaster(RequestPeriodMaster objRequestPeriodMaster)
    {
      return BusinessLayer.VALRIVEX.API.PeriodMaster._getInstance.SaveUpdatePeriodMaster(objRequestPeriodMaster);
    }

    public ResponsePeriodMaster GetDeletePeriodMasterList(RequestPeriodMaster objRequestPeriodMaster)
    {
      return BusinessLayer.VALRIVEX.API.PeriodMaster._getInstance.GetDeletePeriodMasterList(objRequestPeriodMaster);
    }
    public ResponseStudyQuestionBank ImportQuestionForStudy(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank)
    {
      return BusinessLayer.VALRIVEX.API.StudyQuestionBank._getInstance.ImportQuestionForStudy(objStudyQuestionBank);
    }

    /// <summary>
    /// These three package calls take only the Package object, unlike the package methods above
    /// that also pass a Common object.
    /// </summary>
    public ResponsePackage GetAssignDelPackageListForUser(BusinessLayer.VALRIVEX.BO.Package objPackage)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.GetAssignDelPackageListForUser(objPackage);
    }

    public ResponsePackage GETAssignedPackageListForUser(BusinessLayer.VALRIVEX.BO.Package objPackage)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.GETAssignedPackageListForUser(objPackage);
    }
    public ResponsePackage PurchaseDropPackageByUser(BusinessLayer.VALRIVEX.BO.Package objPackage)
    {
      return BusinessLayer.VALRIVEX.API.Package._getInstance.PurchaseDropPackageByUser(objPackage);
    }
    /// <summary>
    /// Student enquiry methods forward to the StudentEnquiry singleton. The list and save variants
    /// also pass the Common object, while the date-wise and import variants pass only the enquiry.
    /// </summary>
    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDeleteStudentEnquiryList(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.GetDeleteStudentEnquiryList(objStudentEnquiry, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDeleteStudentEnquiryListForUniversity(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.GetDeleteStudentEnquiryListForUniversity(objStudentEnquiry, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDeleteStudentEnquiryListUpdated(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.GetDeleteStudentEnquiryListUpdated(objStudentEnquiry, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDateWiseStudentEnquiryCountList(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.GetDateWiseStudentEnquiryCountList(objStudentEnquiry);
    }

    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDateWiseStudentEnquiryList(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.GetDateWiseStudentEnquiryList(objStudentEnquiry);
    }

    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry SaveUpdateStudentEnquiry(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.SaveUpdateStudentEnquiry(objStudentEnquiry, objCommon);
    }

    /// <summary>
    /// StudentEnquiry serves the conversion to registration, not StudentRegistration, even though
    /// the method takes and returns registration types.
    /// </summary>
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ConvertToRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.ConvertToRegistration(objStudentRegistration, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry ImportStudentEnquiry(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudent)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.ImportStudentEnquiry(objStudent);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry ImportStudentEnquiry2(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudent)
    {
      return BusinessLayer.VALRIVEX.API.StudentEnquiry._getInstance.ImportStudentEnquiry2(objStudent);
    }
    /// <summary>
    /// Registration methods forward to the StudentRegistration singleton. ConvertToAdmission lives
    /// there too and returns a registration response rather than an admission one.
    /// </summary>
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegList(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.GetDeleteStudentRegList(objStudentRegistration, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDateWiseStudentRegList(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.GetDateWiseStudentRegList(objStudentRegistration);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.SaveUpdateStudentRegistration(objStudentRegistration, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationForBriretecScool(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.SaveUpdateStudentRegistrationForBriretecScool(objStudentRegistration, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationSessionWise(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.SaveUpdateStudentRegistrationSessionWise(objStudentRegistration, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ConvertToAdmission(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.ConvertToAdmission(objStudentRegistration, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ImportStudentRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudent)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.ImportStudentRegistration(objStudent);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ImportStudentRegistration2(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudent)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.ImportStudentRegistration2(objStudent);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetRegistrationPaymentDetail(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration)
    {
      return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.GetRegistrationPaymentDetail(objStudentRegistration);
    }
    /// <summary>
    /// Admission calls forward to the StudentAdmission singleton and return
    /// ResponseStudentAdmission.
    /// </summary>
    public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission GetDeleteStudentAdmissionList(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentAdmission._getInstance.GetDeleteStudentAdmissionList(objStudentAdmission, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission SaveUpdateStudentAdmission(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentAdmission._getInstance.SaveUpdateStudentAdmission(objStudentAdmission, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission ImportStudentAdmission(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.StudentAdmission._getInstance.ImportStudentAdmission(objStudentAdmission);
    }
    /// <summary>
    /// Business relation calls pass both the BusinessRelation and the Common object through to the
    /// BusinessRelation singleton.
    /// </summary>
    public BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation GetDeleteBRList(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.BusinessRelation._getInstance.GetDeleteBRList(objBusinessRelation, objCommon);
    }


    public BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation GetBRListDropDown(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.BusinessRelation._getInstance.GetBRListDropDown(objBusinessRelation, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation GetBRTypeList(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.BusinessRelation._getInstance.GetBRTypeList(objBusinessRelation, objCommon);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation SaveUpdateStudentBR(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon)
    {
      return BusinessLayer.VALRIVEX.API.BusinessRelation._getInstance.SaveUpdateStudentBR(objBusinessRelation, objCommon);
    }
    /// <summary>
    /// Batch management takes a single BatchManagement object both for listing batches and for
    /// changing one.
    /// </summary>
    public BusinessLayer.VALRIVEX.BO.ResponseBatchManagement GetBatchList(BusinessLayer.VALRIVEX.BO.BatchManagement objBatchManagement)
    {
      return BusinessLayer.VALRIVEX.API.BatchManagement._getInstance.GetBatchList(objBatchManagement);
    }
    public BusinessLayer.VALRIVEX.BO.ResponseBatchManagement ChangeBatch(BusinessLayer.VALRIVEX.BO.BatchManagement objBatchManagement)
    {
      return BusinessLayer.VALRIVEX.API.BatchManagement._getInstance.ChangeBatch(objBatchManagement);
    }

  }
}
