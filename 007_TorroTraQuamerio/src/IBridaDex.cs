/*
 * Declares a WCF service contract of several hundred independent operations, all carrying the same
 * WebInvoke settings. Each operation takes one or more business objects and returns one response
 * object. Because the body style is Wrapped, the request is a JSON object whose keys are the C#
 * parameter names, e.g. {"objChapter": {...}}. The reply is an object with one key, the method
 * name plus Result, e.g. {"GetDelChapterListResult": {...}}. The interface keeps no state and
 * imposes no call order; the implementing service supplies all behaviour. Renaming a method or a
 * parameter therefore changes the wire format that clients depend on.
 */
using System.ServiceModel;
using System.ServiceModel.Web;

namespace TorroTra.Quamerio
{
    /// <summary>The JSON API: every operation is a POST to BridaDex.svc/&lt;operation name&gt; with a wrapped body.</summary>
    [ServiceContract]
    public interface IBridaDex
    {
        /// <summary>
        /// The argument is read from the body key exam1, which must match the parameter name
        /// exactly, e.g. {"exam1": {...}}. The ModuleWiseQuestionareSubjective it returns comes
        /// back under GetModuleWiseQuestionaresSubjectiveResult. Renaming the parameter, even
        /// changing only its case, breaks every caller that sends exam1.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ModuleWiseQuestionareSubjective GetModuleWiseQuestionaresSubjective(BusinessLayer.VALRIVEX.BO.exam1 exam1);
        /// <summary>
        /// Takes the same exam1 body as the operation above and differs only in returning a
        /// Questionare under GetQuestionaresResult, so a client can switch between them by changing
        /// the route alone.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.Questionare GetQuestionares(BusinessLayer.VALRIVEX.BO.exam1 exam1);
        /// <summary>
        /// This third exam1 reader answers with QuestionareSubjective. GetModuleWiseQuestionares
        /// and GetModuleWiseQuestionaresList further down accept the identical exam1 body, so any
        /// change to the exam1 type reaches all five operations.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.QuestionareSubjective GetQuestionaresSubjective(BusinessLayer.VALRIVEX.BO.exam1 exam1);
        /// <summary>
        /// The Dashboard travels here under the lowercase key dashboard, while BindAdminDashboard
        /// and BindBranchAdminDashboard call the same type objDashboard. A body built for one of
        /// those operations leaves this parameter null.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseDashboard BindStudentDashboard(BusinessLayer.VALRIVEX.BO.Dashboard dashboard);
        /// <summary>
        /// Uses the same key dashboard and the same ResponseDashboard reply as
        /// BindStudentDashboard, so the two calls accept interchangeable bodies and differ only by
        /// route and result key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseDashboard BindHODDashboard(BusinessLayer.VALRIVEX.BO.Dashboard dashboard);
        /// <summary>
        /// A Chapter under objChapter yields a ResponseChapter under GetDelChapterListResult.
        /// SaveUpdateChapter shares both types, so a member added to Chapter becomes visible to
        /// both operations at once.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseChapter GetDelChapterList(BusinessLayer.VALRIVEX.BO.Chapter objChapter);
        /// <summary>
        /// Takes the same Chapter and returns the same ResponseChapter as GetDelChapterList. The
        /// reply arrives under SaveUpdateChapterResult, and clients must read it by that exact key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseChapter SaveUpdateChapter(BusinessLayer.VALRIVEX.BO.Chapter objChapter);
        /// <summary>
        /// The Topic counterpart of the chapter pair: the Topic is read from objTopic and the
        /// ResponseTopic is returned under GetDelTopicListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseTopic GetDelTopicList(BusinessLayer.VALRIVEX.BO.Topic objTopic);
        /// <summary>
        /// Shares Topic and ResponseTopic with GetDelTopicList, so reshaping either type changes
        /// the JSON of both operations together.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseTopic SaveUpdateTopic(BusinessLayer.VALRIVEX.BO.Topic objTopic);
        /// <summary>
        /// Opens a run of operations that all take a StudyQuestionBank under objStudyQuestionBank
        /// and return ResponseStudyQuestionBank. Because the bodies are identical, only the route
        /// chooses which behaviour runs, e.g. posting {"objStudyQuestionBank": {...}} here rather
        /// than to SaveUpdateStudyQuestion.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank BindStudyQuestionBankList(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// Takes the same StudyQuestionBank body as BindStudyQuestionBankList and replies under
        /// SaveUpdateStudyQuestionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank SaveUpdateStudyQuestion(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// Another objStudyQuestionBank operation. Its reply key,
        /// BindClassSubjectStudentWiseResult, is derived from the method name, so renaming the
        /// method also renames the key clients parse.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank BindClassSubjectStudentWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// Reads objStudyQuestionBank. A body that sends the object under any other key reaches the
        /// service with this parameter unset.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank BindChapterTopicBySubjectList(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// StudyQuestionBank in and ResponseStudyQuestionBank out, keyed
        /// BindQuestionByTopicListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank BindQuestionByTopicList(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// The first operation with two body parameters, so the body must carry both parts, e.g.
        /// {"objPackage": {...}, "objCommon": {...}}. WCF accepts more than one body parameter only
        /// when the request is wrapped, so switching BodyStyle to Bare would stop the service from
        /// starting with this contract.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage GetDelPackageList(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same two-part body as GetDelPackageList. Its objCommon is
        /// BusinessLayer.VALRIVEX.BO.Common, a different type from the CommonClass.BO.Common that
        /// CreateAppAccess takes.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage SaveUpdatePackage(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Another objPackage plus objCommon operation, replying with ResponsePackage under
        /// AssignUnAssignPackageDetailResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage AssignUnAssignPackageDetail(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same Package and Common pair and answers with ResponsePackage under
        /// GetExamListForPackageResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage GetExamListForPackage(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// The last of the two-part package operations. GetAssignDelPackageListForUser and the two
        /// operations after it take objPackage alone.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage GetDelPackageDetail(BusinessLayer.VALRIVEX.BO.Package objPackage, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Uses the SuperAdmin BO types rather than the VALRIVEX ones: a BranchMaster under
        /// objBranchMaster in, and a ResponseBranchMaster out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.SuperAdmin.BO.ResponseBranchMaster SaveUpdateBranch(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster);
        /// <summary>
        /// Takes the same BranchMaster request and returns the same ResponseBranchMaster as
        /// SaveUpdateBranch. GetStudentWiseSession further down also shares these types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.SuperAdmin.BO.ResponseBranchMaster SaveUpdateBranchForNewProject(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster);
        /// <summary>
        /// Replies with the ResponseAppAccessSession that SignUpStudent, ValidateUser and both
        /// password operations also return. Unlike them, it reads a User under objUser instead of
        /// an AppAccessSession.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseAppAccessSession SignUpUser(BusinessLayer.VALRIVEX.BO.User objUser);
        /// <summary>
        /// A QuestionPaper goes in under objQuestionPaper and a ResponseQuestionPaper comes out.
        /// The next two operations share both types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionPaper GetQuestionPaperYear(BusinessLayer.VALRIVEX.BO.QuestionPaper objQuestionPaper);
        /// <summary>
        /// Takes the same QuestionPaper body as GetQuestionPaperYear and replies under
        /// SaveUpdateQuestionPaperResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionPaper SaveUpdateQuestionPaper(BusinessLayer.VALRIVEX.BO.QuestionPaper objQuestionPaper);
        /// <summary>
        /// The third QuestionPaper operation; the three differ only by route and result key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionPaper GetQuestionPaperList(BusinessLayer.VALRIVEX.BO.QuestionPaper objQuestionPaper);
        /// <summary>
        /// Reads a StudentQuestionPaper from objStudentQuestionPaper and answers with
        /// ResponseStudentQuestionPaper.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentQuestionPaper GetChapterAndDocumentOfSubjectStudent(BusinessLayer.VALRIVEX.BO.StudentQuestionPaper objStudentQuestionPaper);
        /// <summary>
        /// Takes the same StudentQuestionPaper body as GetChapterAndDocumentOfSubjectStudent; only
        /// the route and result key differ.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentQuestionPaper GetTopicAndDocumentOfSubjectStudent(BusinessLayer.VALRIVEX.BO.StudentQuestionPaper objStudentQuestionPaper);
        /// <summary>
        /// The body key is PrmAppAccessSession with a capital P, as in ValidateUser and the
        /// password operations. Key matching is case-sensitive, so sending prmAppAccessSession
        /// would leave the parameter null.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseAppAccessSession SignUpStudent(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession);
        /// <summary>
        /// Returns to the StudyQuestionBank shape: objStudyQuestionBank in, and
        /// ResponseStudyQuestionBank out under GetClassStudentWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank GetClassStudentWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// A StudyQuestionBank operation whose route and reply key keep the FS suffix exactly as it
        /// appears in the method name.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank GetSubjectClassWiseFS(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// StudyQuestionBank in and out, with the reply under GetChapterSubjectWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank GetChapterSubjectWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// StudyQuestionBank in and out, with the reply under GetTopicChapterWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank GetTopicChapterWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// StudyQuestionBank in and out, with the reply under GetQuestionTopicWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank GetQuestionTopicWise(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// Takes the same StudyQuestionBank body as the lookups above; its reply arrives under
        /// FinishStudyTopicResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank FinishStudyTopic(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// Its types come from CommonClass.BO rather than a BusinessLayer namespace. C# resolves
        /// that prefix starting from TorroTra.Quamerio and moving outward, so a nearer CommonClass
        /// namespace would take precedence over a global one.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        CommonClass.BO.ResponseLinkupInfo GetLinkupInfo(CommonClass.BO.RequestLinkupInfo objLinkupInfo);
        /// <summary>
        /// Reads a RequestPeriodMaster under objRequestPeriodMaster and returns a
        /// ResponsePeriodMaster. This pair uses separate Request and Response types instead of one
        /// shared business object.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePeriodMaster SaveUpdatePeriodMaster(BusinessLayer.VALRIVEX.BO.RequestPeriodMaster objRequestPeriodMaster);
        /// <summary>
        /// Takes the same RequestPeriodMaster body as SaveUpdatePeriodMaster, with the reply keyed
        /// GetDeletePeriodMasterListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePeriodMaster GetDeletePeriodMasterList(BusinessLayer.VALRIVEX.BO.RequestPeriodMaster objRequestPeriodMaster);
        /// <summary>
        /// Yet another StudyQuestionBank operation, declared apart from the others but taking the
        /// same objStudyQuestionBank body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudyQuestionBank ImportQuestionForStudy(BusinessLayer.VALRIVEX.BO.StudyQuestionBank objStudyQuestionBank);
        /// <summary>
        /// Unlike the package operations above, takes objPackage alone with no objCommon part; the
        /// reply is still a ResponsePackage.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage GetAssignDelPackageListForUser(BusinessLayer.VALRIVEX.BO.Package objPackage);
        /// <summary>
        /// Takes a single objPackage body. The route and the reply key
        /// GETAssignedPackageListForUserResult keep the upper-case GET exactly as declared.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage GETAssignedPackageListForUser(BusinessLayer.VALRIVEX.BO.Package objPackage);
        /// <summary>
        /// Takes a single objPackage body and returns a ResponsePackage under
        /// PurchaseDropPackageByUserResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponsePackage PurchaseDropPackageByUser(BusinessLayer.VALRIVEX.BO.Package objPackage);
        /// <summary>
        /// Two parts again: objStudentEnquiry with the VALRIVEX objCommon, e.g.
        /// {"objStudentEnquiry": {...}, "objCommon": {...}}, returning ResponseStudentEnquiry.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDeleteStudentEnquiryList(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same two-part body and returns the same reply type as
        /// GetDeleteStudentEnquiryList, under a separate route.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDeleteStudentEnquiryListForUniversity(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// A third variant with the same objStudentEnquiry and objCommon body. A WCF contract
        /// cannot overload an operation name, so each variant needs a distinct name.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDeleteStudentEnquiryListUpdated(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes only objStudentEnquiry, with no objCommon part, and replies under
        /// GetDateWiseStudentEnquiryCountListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDateWiseStudentEnquiryCountList(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry);
        /// <summary>
        /// Takes the same single objStudentEnquiry body as the count operation above it and also
        /// returns ResponseStudentEnquiry.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry GetDateWiseStudentEnquiryList(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry);
        /// <summary>
        /// Takes a two-part body of objStudentEnquiry and objCommon and replies under
        /// SaveUpdateStudentEnquiryResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry SaveUpdateStudentEnquiry(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudentEnquiry, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Although it sits among the enquiry operations, it reads a StudentRegistration under
        /// objStudentRegistration, together with objCommon, and returns
        /// ResponseStudentRegistration.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ConvertToRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// The StudentEnquiry arrives under the key objStudent rather than objStudentEnquiry as in
        /// the operations above, so a body copied from those leaves this parameter null.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry ImportStudentEnquiry(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudent);
        /// <summary>
        /// Takes the same objStudent body as ImportStudentEnquiry. The reply key is
        /// ImportStudentEnquiry2Result, with the digit included.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentEnquiry ImportStudentEnquiry2(BusinessLayer.VALRIVEX.BO.StudentEnquiry objStudent);
        /// <summary>
        /// Takes two parts, objStudentRegistration and objCommon, and returns
        /// ResponseStudentRegistration like the other registration operations.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegList(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes a single objStudentRegistration body with no objCommon part.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDateWiseStudentRegList(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration);
        /// <summary>
        /// Takes the two-part registration body and replies under
        /// SaveUpdateStudentRegistrationResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same two-part registration body. The route must spell the method name exactly,
        /// ForBriretecScool included.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationForBriretecScool(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same two-part registration body and replies under
        /// SaveUpdateStudentRegistrationSessionWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationSessionWise(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Reads a StudentRegistration plus objCommon but returns ResponseStudentRegistration, not
        /// ResponseStudentAdmission, so callers must parse the registration reply shape.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ConvertToAdmission(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// As with ImportStudentEnquiry, the object travels under objStudent even though its type
        /// is StudentRegistration.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ImportStudentRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudent);
        /// <summary>
        /// Takes the same objStudent registration body as ImportStudentRegistration, with its own
        /// route and the ImportStudentRegistration2Result key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ImportStudentRegistration2(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudent);
        /// <summary>
        /// Takes a single objStudentRegistration body. A multi-mode counterpart appears further
        /// down as GetRegistrationPaymentDetailWithMultyMode.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetRegistrationPaymentDetail(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration);
        /// <summary>
        /// Takes two parts, objStudentAdmission and objCommon, and returns
        /// ResponseStudentAdmission.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission GetDeleteStudentAdmissionList(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same two-part admission body and replies under
        /// SaveUpdateStudentAdmissionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission SaveUpdateStudentAdmission(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Unlike the enquiry and registration imports, which take one objStudent part, this import
        /// needs both objStudentAdmission and objCommon.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentAdmission ImportStudentAdmission(BusinessLayer.VALRIVEX.BO.StudentAdmission objStudentAdmission, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes two parts, objBusinessRelation and objCommon, and returns
        /// ResponseBusinessRelation. The three operations after it share the same body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation GetDeleteBRList(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same BusinessRelation and Common body as GetDeleteBRList and replies under
        /// GetBRListDropDownResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation GetBRListDropDown(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same BusinessRelation and Common body and replies under GetBRTypeListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation GetBRTypeList(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same BusinessRelation and Common body and replies under
        /// SaveUpdateStudentBRResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBusinessRelation SaveUpdateStudentBR(BusinessLayer.VALRIVEX.BO.BusinessRelation objBusinessRelation, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// A BatchManagement goes in under objBatchManagement and a ResponseBatchManagement comes
        /// out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBatchManagement GetBatchList(BusinessLayer.VALRIVEX.BO.BatchManagement objBatchManagement);
        /// <summary>
        /// Takes the same BatchManagement body as GetBatchList and replies under ChangeBatchResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBatchManagement ChangeBatch(BusinessLayer.VALRIVEX.BO.BatchManagement objBatchManagement);
        /// <summary>
        /// Switches to the RALVINEX BO namespace: a LessonPlannerBO under objLessonPlannerBO,
        /// replying with ResponseLessonPlannerBO. The lowercase get inside the method name is part
        /// of the route.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO SaveUpdategetLessonPlannerNew(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// Despite its lesson-planner name, takes GALMEVIO's GetBranchDetailsBO under
        /// objGetBranchDetailsBO and returns ResponseGetBranchDetailsBO, not the lesson-planner
        /// types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseGetBranchDetailsBO GetLesoonPlannerDetailListNew(BusinessLayer.GALMEVIO.BO.GetBranchDetailsBO objGetBranchDetailsBO);
        /// <summary>
        /// A BranchDetailBO goes in under objBranchDetailBO and a ResponseBranchDetailBO comes out.
        /// GetSchoolDetailCount and GetSchoolDetailList share these types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO BranchReportForSuperAdminNew(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO);
        /// <summary>
        /// Carries OperationContract like every other member, so it is exposed with the same
        /// BranchDetailBO body and ResponseBranchDetailBO reply as BranchReportForSuperAdminNew.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO BranchReportForSuperAdminNotuse(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO);
        /// <summary>
        /// Returns to LessonPlannerBO in and ResponseLessonPlannerBO out; the route keeps the
        /// method name exactly as declared.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetStudentWiseLeassonPlanDetails(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// A LessonPlannerBO operation, with the reply under GetLessonPlannerDetailByStaffIdResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlannerDetailByStaffId(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// A LessonPlannerBO operation, with the reply under GetStaffLessonPlanStatusResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetStaffLessonPlanStatus(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// A LessonPlannerBO operation, with the reply under
        /// SaveTeacherResponseLessonPlannerResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO SaveTeacherResponseLessonPlanner(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// A LessonPlannerBO operation, with the reply under GetLessonPlanCountClassWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanCountClassWise(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// A LessonPlannerBO operation, with the reply under GetLessonPlanCountSubjectWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanCountSubjectWise(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// A LessonPlannerBO operation, with the reply under GetLessonPlanDetailRecordResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanDetailRecord(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// The last LessonPlannerBO operation in this run. All nine lesson-planner operations other
        /// than GetLesoonPlannerDetailListNew share this one body shape, so a change to
        /// LessonPlannerBO reaches all of them.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanCountStaffWise(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO);
        /// <summary>
        /// Takes an AttendanceBo under objectAttendanceBo, spelled with the full word object rather
        /// than obj. Every AttendanceBo operation below uses that same key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance SendAttendanceNotificationForBioMateric(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Reuses the SuperAdmin BranchMaster body of SaveUpdateBranch, under the same
        /// objBranchMaster key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.SuperAdmin.BO.ResponseBranchMaster GetStudentWiseSession(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster);
        /// <summary>
        /// A TestMarksSMSBO goes in under objTestMarksSMSBO and a ResponseTestMarksSMSBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseTestMarksSMSBO GetTestMarksRecordForSessionCompare(BusinessLayer.RALVINEX.BO.TestMarksSMSBO objTestMarksSMSBO);
        /// <summary>
        /// The first of many operations that take a ReportCardTestTypeBO under
        /// objReportCardTestTypeBO and reply with ResponseReportCardTestTypeBO. Only the route
        /// separates them, so a field added to that type is seen by all of them.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO ComparisonExamDropdownlist(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// A Subject goes in under objSubject and a ResponseSubject comes out; the route keeps the
        /// Lst ending exactly as declared.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseSubject StudentWiseSubjectLst(BusinessLayer.VALRIVEX.BO.Subject objSubject);
        /// <summary>
        /// A ReportCardTestTypeBO operation, with the reply under GetExaminationToolExamWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationToolExamWise(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// A Student goes in under objStudent and a ResponseStudent comes out. Many later
        /// operations reuse exactly this pair of types and this key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentDetailForSLCByAdmissionNumber(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// A GALMEVIO StudentFeeBO goes in under objStudentFeeBO and a ResponseStudentFeeBO comes
        /// out. The next two operations share this body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetLockFeeStatus(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes the same StudentFeeBO body as GetLockFeeStatus and replies under
        /// InsertUpdateLockFeeResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO InsertUpdateLockFee(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes the same StudentFeeBO body and replies under
        /// GetLockFeeStatusForParticularBranchIdResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetLockFeeStatusForParticularBranchId(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Uses types from the TeacherGrowth_Chart BO namespace: a GetBirthdayBO under
        /// objGetBirthdayBO, with a ResponseGetBirthdayBO back.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.TeacherGrowth_Chart.BO.ResponseGetBirthdayBO GetBirthdayDetail(BusinessLayer.TeacherGrowth_Chart.BO.GetBirthdayBO objGetBirthdayBO);
        /// <summary>
        /// An AssignFeeGroupToStudentBO goes in under objAssignFeeGroupToStudentBO and a
        /// ResponseAssignFeeGroupToStudentBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignFeeGroupToStudentBO StudentHoldControlSystem(BusinessLayer.GALMEVIO.BO.AssignFeeGroupToStudentBO objAssignFeeGroupToStudentBO);
        /// <summary>
        /// Reads a StudentHoldTypeBO under objStudentHoldTypeBO yet replies with
        /// ResponseAssignFeeGroupToStudentBO, the same reply type as StudentHoldControlSystem.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignFeeGroupToStudentBO GetStudentHoldType(BusinessLayer.GALMEVIO.BO.StudentHoldTypeBO objStudentHoldTypeBO);
        /// <summary>
        /// The body key is objCertificatePrintCountBO although the type is AssignFeeStructureBO.
        /// Clients must send the key name, not the type name.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignFeeStructureBO SaveGetCertificatePrint(BusinessLayer.GALMEVIO.BO.AssignFeeStructureBO objCertificatePrintCountBO);
        /// <summary>
        /// Takes a Reportcard scholasticMasterBO under objscholasticMasterBO, with a lowercase s
        /// after obj. Every scholasticMasterBO operation uses this exact key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetStudentSubjectsDetailsSubjectWise(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes an LMSAPP BookMaster under the key objbook1 and returns ResponseBookMaster. Most
        /// library operations below read the same objbook1 key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster ImportBookByExcel(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// A StockInventory StudentWalletAmountBO goes in under objWalletMasterBO and a
        /// ResponseStudentWalletAmountBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.StockInventory.BO.ResponseStudentWalletAmountBO SaveStudentWalletAmount(BusinessLayer.StockInventory.BO.StudentWalletAmountBO objWalletMasterBO);
        /// <summary>
        /// A GALMEVIO SaveRankBO goes in under objSaveRankBO and a ResponseSaveRankBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseSaveRankBO StudentReportCardResults(BusinessLayer.GALMEVIO.BO.SaveRankBO objSaveRankBO);
        /// <summary>
        /// The request is one GetClassWiseRankBO under the short key obj. The reply is
        /// ResponseData&lt;List&lt;GetClassWiseRankBO&gt;&gt; under ClassWiseTopperResult, and its
        /// List member serializes as a JSON array.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponseData<System.Collections.Generic.List<BusinessLayer.Reportcard.BO.GetClassWiseRankBO>> ClassWiseTopper(BusinessLayer.Reportcard.BO.GetClassWiseRankBO obj);
        /// <summary>
        /// A Reportcard StudentDetailsBO goes in under objStudentDetailsBO and a
        /// ResponseStudentReappearSubjectBO comes out. Two re-appear form operations below share
        /// these types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponseStudentReappearSubjectBO GetStudentWiseReappearSubjectList(BusinessLayer.Reportcard.BO.StudentDetailsBO objStudentDetailsBO);
        /// <summary>
        /// Takes a Student under objStudent and returns a ResponseStudent, with the reply under
        /// GetPendingSalaryMonthsResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetPendingSalaryMonths(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Student in and ResponseStudent out; the route uses the method name exactly as spelled.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetPedingStaffSalaryRecord(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under UpdateBalancePromoteResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent UpdateBalancePromote(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under GetBalancePromoteLogResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetBalancePromoteLog(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a StudentFeeBO body under objStudentFeeBO and replies under
        /// GetFineTypeMasterResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetFineTypeMaster(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes a StudentFeeBO body and replies under SaveLateFineConfigResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO SaveLateFineConfig(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes a StudentFeeBO body and replies under GetLateFineConfigResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetLateFineConfig(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes the same StudentDetailsBO body as GetStudentWiseReappearSubjectList and replies
        /// under AddUpdateGetStudentReAppearApplicationFormResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponseStudentReappearSubjectBO AddUpdateGetStudentReAppearApplicationForm(BusinessLayer.Reportcard.BO.StudentDetailsBO objStudentDetailsBO);
        /// <summary>
        /// Takes a StudentFeeBO body and replies under SaveLateFineExclusionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO SaveLateFineExclusion(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes a Student body and replies under GetCalculationTypeMasterResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetCalculationTypeMaster(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// A scholasticMasterBO goes in under objscholasticMasterBO and a
        /// ResponsescholasticMasterBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryWithParticularExamToolNew(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes the same scholasticMasterBO body and replies under
        /// SaveScholasticMarksDetailsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO SaveScholasticMarksDetailsNew(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes a BranchDetailBO body under objBranchDetailBO and replies under
        /// GetSchoolDetailCountResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO GetSchoolDetailCount(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO);
        /// <summary>
        /// Takes a scholasticMasterBO body and replies under
        /// GetBranchAndClassWiseAppliedReAppearFormResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetBranchAndClassWiseAppliedReAppearForm(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes a StudentDetailsBO body and replies under UpdateStudentReAppearFormStatusResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponseStudentReappearSubjectBO UpdateStudentReAppearFormStatus(BusinessLayer.Reportcard.BO.StudentDetailsBO objStudentDetailsBO);
        /// <summary>
        /// Takes a scholasticMasterBO body. The underscore in the method name also appears in the
        /// route and in GetClass_SectionListBranchWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetClass_SectionListBranchWise(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under CreateExaminationNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO CreateExaminationNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetExaminationNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes two parts, objStudentRegistration and objCommon, like the other registration
        /// saves.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationSessionWiseMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// A ClassAndSubjectWiseStaffList goes in under the key objClassAndSubjectWiseStaffList and
        /// a ResponseClassAndSubjectWiseStaffList comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseClassAndSubjectWiseStaffList AddUpdateAcademicClassMaster(BusinessLayer.VALRIVEX.BO.ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList);
        /// <summary>
        /// Takes the same ClassAndSubjectWiseStaffList body. The method name starts with a
        /// lowercase g, so the route and the reply key getAssignAcademicClassMasterResult do too.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseClassAndSubjectWiseStaffList getAssignAcademicClassMaster(BusinessLayer.VALRIVEX.BO.ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList);
        /// <summary>
        /// Takes a BranchDetailBO body and replies under GetSchoolDetailListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO GetSchoolDetailList(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO);
        /// <summary>
        /// Replies with the generic
        /// BusinessLayer.CommonClass.ResponseClass&lt;scholasticMasterBO&gt;, which is in a
        /// different namespace from the CommonClass.BO types. The request is the usual
        /// objscholasticMasterBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.CommonClass.ResponseClass<BusinessLayer.Reportcard.BO.scholasticMasterBO> GetStudentRegularReAppearExamRecord(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetExaminationToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AssignToolsSubjectWiseNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignToolsSubjectWiseNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetAssignedToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetAssignedToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under UnAssignToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO UnAssignToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a Student body under objStudent and replies under GetStudentListforExamResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentListforExam(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under CreateExaminationNewSchlResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO CreateExaminationNewSchl(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes an AssignFeeStructureBO under the key objCopyAssignFeeStructureBO and replies with
        /// ResponseAssignFeeStructureBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignFeeStructureBO CopyAssignFeeStructure(BusinessLayer.GALMEVIO.BO.AssignFeeStructureBO objCopyAssignFeeStructureBO);
        /// <summary>
        /// A Transport RouteMasterBO goes in under objSaveMultipleRouteMasterBO and a
        /// ResponseRouteMasterBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveMultipleRouteMaster(BusinessLayer.Transport.BO.RouteMasterBO objSaveMultipleRouteMasterBO);
        /// <summary>
        /// Takes a Student body and replies under SaveStaffSalaryAdjustmentRecordResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent SaveStaffSalaryAdjustmentRecord(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under GetSalaryAdjustmentResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetSalaryAdjustment(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AddExamToolNewSchlResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AddExamToolNewSchl(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetAssignedSemiToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetAssignedSemiToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body; the route keeps the lowercase forsemitool spelling
        /// exactly as in the method name.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetAssignedToolsforsemitoolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AssignSemiToolsSubjectWiseNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignSemiToolsSubjectWiseNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetExaminationSemiToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationSemiToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under
        /// GetCoScholasticExaminationToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetCoScholasticExaminationToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under
        /// GetCoScholasticAssignedToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetCoScholasticAssignedToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AssignCoScholasticToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignCoScholasticToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a Student body and replies under DeleteSalaryPaymentResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent DeleteSalaryPayment(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under GetStaffSalaryPaymentStatusdeactivateResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetStaffSalaryPaymentStatusdeactivate(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes an AssignFeeStructureBO under objMultipleDeleteAssignFeeStructureBO.
        /// DiscountApproverAddGetUpdate reads the same type under this same key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignFeeStructureBO MultipleDeleteAssignFeeStructure(BusinessLayer.GALMEVIO.BO.AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO);
        /// <summary>
        /// Takes a single objStudentRegistration body with no objCommon, unlike the multi-mode save
        /// and list operations.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetRegistrationPaymentDetailWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration);
        /// <summary>
        /// Takes two parts, objStudentRegistration and objCommon, and replies under
        /// GetDeleteStudentRegListForsessionwiseWithMultyModeResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegListForsessionwiseWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes a RouteMasterBO again, this time under objSaveGetUpdateMultipleTerminalMasterBO.
        /// SaveMultipleRouteMaster uses a different key for the same type.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveGetUpdateMultipleTerminalMaster(BusinessLayer.Transport.BO.RouteMasterBO objSaveGetUpdateMultipleTerminalMasterBO);
        /// <summary>
        /// Takes an AttendanceBo under objectAttendanceBo and replies with ResponseAttendance under
        /// GetDayMasterResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance GetDayMaster(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under AttendanceGroupMasterCRUDResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance AttendanceGroupMasterCRUD(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under SaveStudentAttendanceGroupMappingResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance SaveStudentAttendanceGroupMapping(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under GetStudentAttendanceGroupMappingResult; an
        /// app-specific counterpart appears further down.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance GetStudentAttendanceGroupMapping(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under DeleteStudentAttendanceGroupMappingResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance DeleteStudentAttendanceGroupMapping(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes two parts, objStudentRegistration and objCommon, and replies under
        /// SaveUpdateStudentRegistrationWithMultyModeResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes an AttendanceBo body and replies under SaveStudentAttendanceResult;
        /// SaveStudentAttendanceForAPP takes the same body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance SaveStudentAttendance(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under GetStudentAttendanceReportResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance GetStudentAttendanceReport(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// A FeeMonthMasterBO goes in under objSaveGetUpdateMultipleMonthMasterBO and a
        /// ResponseFeeMonthMasterBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeMonthMasterBO SaveGetUpdateMultipleMonthMaster(BusinessLayer.GALMEVIO.BO.FeeMonthMasterBO objSaveGetUpdateMultipleMonthMasterBO);
        /// <summary>
        /// Takes a Student body and replies under GetStaffListForVerificationResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetStaffListForVerification(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and returns a ResponseStudent, not an admission type, even though
        /// the name mentions admissions.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetDatewiseStudentAdmissionCountList(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under GetDateWiseStudentAdmissionListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetDateWiseStudentAdmissionList(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// A StudentRegistrationCountBO travels under objStudentRegistrationCount, without the BO
        /// suffix, and a ResponseStudentRegistrationCountBO comes back.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistrationCountBO GetDateWiseStudentRegCountList(BusinessLayer.VALRIVEX.BO.StudentRegistrationCountBO objStudentRegistrationCount);
        /// <summary>
        /// Takes the VALRIVEX Common under objCommon as its only part and replies with
        /// ResponseCommon. The state, city and common master lists share this body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseCommon GetCountryList(BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same single objCommon body and replies under GetStateListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseCommon GetStateList(BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same single objCommon body and replies under GetCityListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseCommon GetCityList(BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same single objCommon body and replies under GetCommonMasterListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseCommon GetCommonMasterList(BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Takes the same single objCommon body and replies under
        /// GetCommonMasterListByBranchResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseCommon GetCommonMasterListByBranch(BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// An Exam goes in under objExam and a ResponseExam comes out. The exam operations below
        /// share these types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetDeleteExamList(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes the same Exam body and replies under GetDeleteExamListNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetDeleteExamListNew(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes the same Exam body and replies under SaveUpdateExamResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam SaveUpdateExam(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes the same Exam body and replies under SaveUpdateExamNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam SaveUpdateExamNew(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes the same Exam body and replies under GetEnrollStudentListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetEnrollStudentList(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes the same Exam body and replies under EnrollUnEnrollStudentToExamResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam EnrollUnEnrollStudentToExam(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Both types come from CommonClass.BO, and the second key is ObjCommon with a capital O,
        /// e.g. {"objAppAccess": {...}, "ObjCommon": {...}}. A body that uses objCommon, as the
        /// VALRIVEX operations do, leaves this parameter null.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        CommonClass.BO.ResponseAppAccess CreateAppAccess(CommonClass.BO.AppAccess objAppAccess, CommonClass.BO.Common ObjCommon);
        /// <summary>
        /// A Module goes in under objModule and a ResponseModule comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModule SaveUpdateModule(BusinessLayer.VALRIVEX.BO.Module objModule);
        /// <summary>
        /// Takes the same Module body and replies under GetDelModuleListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModule GetDelModuleList(BusinessLayer.VALRIVEX.BO.Module objModule);
        /// <summary>
        /// A Questionare goes in under objQuestionare and a ResponseQuestionare comes out. Many
        /// question and module operations below share this pair.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetQuestionListExamModuleWise(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Takes the plain Questionare type, not QuestionareSubjective, despite the Subjective
        /// suffix in its name.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetQuestionListExamModuleWiseSubjective(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Takes a Questionare body and replies under SaveUpdateQuestionareResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare SaveUpdateQuestionare(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// The request key is questions, in the plural, though it carries one ExamQuestionBO. The
        /// reply is the generic ResponseClass&lt;ExamQuestionBO&gt;.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.CommonClass.ResponseClass<BusinessLayer.VALRIVEX.BO.ExamQuestionBO> SaveUpdateExamQuestionByModuleId(BusinessLayer.VALRIVEX.BO.ExamQuestionBO questions);
        /// <summary>
        /// Takes the same questions body and returns the same generic reply as
        /// SaveUpdateExamQuestionByModuleId.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.CommonClass.ResponseClass<BusinessLayer.VALRIVEX.BO.ExamQuestionBO> DeleteExamQuestionByQuestionId(BusinessLayer.VALRIVEX.BO.ExamQuestionBO questions);
        /// <summary>
        /// Takes the same questions body, with the generic reply under
        /// GetModuleWiseExamQuestionsListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.CommonClass.ResponseClass<BusinessLayer.VALRIVEX.BO.ExamQuestionBO> GetModuleWiseExamQuestionsList(BusinessLayer.VALRIVEX.BO.ExamQuestionBO questions);
        /// <summary>
        /// Takes the plain Questionare under objQuestionare, despite the Subjective suffix in its
        /// name.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare SaveUpdateQuestionareSubjective(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Takes a Questionare body and replies under GetDeleteQuestionListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetDeleteQuestionList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Takes a Questionare, unlike GetDelModuleList, which reads a Module. The two names are
        /// close but their bodies are not interchangeable.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetDeleteModuleList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Takes a Questionare body and replies under DeleteSelectedQuestionListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare DeleteSelectedQuestionList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Reads a Questionare under the key objExam, the same key the Exam operations use for a
        /// different type.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare FinalizeUnfinalizeExam(BusinessLayer.VALRIVEX.BO.Questionare objExam);
        /// <summary>
        /// A ModuleCurrentQuestion goes in under the camel-case key moduleCurrentQuestion, which
        /// AddUpdateModuleCurrentQuestion shares.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModuleCurrentQuestion GetModuleCurrentQuestion(BusinessLayer.VALRIVEX.BO.ModuleCurrentQuestion moduleCurrentQuestion);
        /// <summary>
        /// Takes a Questionare body and replies under ImportQuestionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare ImportQuestion(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// The key is objQuestionare, but the type is QuestionareSubjective and the reply is
        /// ResponseQuestionareSubjective, unlike ImportQuestion.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionareSubjective ImportQuestionSubjective(BusinessLayer.VALRIVEX.BO.QuestionareSubjective objQuestionare);
        /// <summary>
        /// Takes the same moduleCurrentQuestion body and returns the same
        /// ResponseModuleCurrentQuestion as GetModuleCurrentQuestion.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModuleCurrentQuestion AddUpdateModuleCurrentQuestion(BusinessLayer.VALRIVEX.BO.ModuleCurrentQuestion moduleCurrentQuestion);
        /// <summary>
        /// Takes a Questionare body and replies under ResetExamStudentwiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare ResetExamStudentwise(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Takes a Questionare body and replies under GetExamModuleListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetExamModuleList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// Takes a Questionare body and replies under GetQuestionListNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetQuestionListNew(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare);
        /// <summary>
        /// A QuestionBank goes in under objQuestionBank and a ResponseQuestionBank comes out. The
        /// next three operations share this body.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionBank SaveUpdateQuestionBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank);
        /// <summary>
        /// Takes the same QuestionBank body and replies under GetDeleteQuestionListofBankResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionBank GetDeleteQuestionListofBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank);
        /// <summary>
        /// Takes the same QuestionBank body and replies under ImportFromQuestionBankResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionBank ImportFromQuestionBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank);
        /// <summary>
        /// Takes the same QuestionBank body and replies under ImportQuestionBankResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionBank ImportQuestionBank(BusinessLayer.VALRIVEX.BO.QuestionBank objQuestionBank);
        /// <summary>
        /// Takes a Module body under objModule and replies under GetExamModuleResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModule GetExamModule(BusinessLayer.VALRIVEX.BO.Module objModule);
        /// <summary>
        /// Takes a Module body and replies under InsertModuleCompletionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModule InsertModuleCompletion(BusinessLayer.VALRIVEX.BO.Module objModule);
        /// <summary>
        /// Here the Questionare travels under objQuestion, not objQuestionare.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetModuleQuestion(BusinessLayer.VALRIVEX.BO.Questionare objQuestion);
        /// <summary>
        /// The only operation with primitive parameters: the body holds two top-level keys, e.g.
        /// {"moduleID": 12, "Key": "..."}, with moduleID a JSON number and Key a string. Key begins
        /// with a capital K.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModule GetModuleDetails(int moduleID, string Key);
        /// <summary>
        /// A SelectedAnswer goes in under objQuestion and a ResponseSelectedAnswer comes out.
        /// GetModuleQuestion also uses the key objQuestion, though for a different type.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseSelectedAnswer SaveQuestionAnswer(BusinessLayer.VALRIVEX.BO.SelectedAnswer objQuestion);
        /// <summary>
        /// Takes an Exam body under objExam and replies under GetStudentWiseExamListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetStudentWiseExamList(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes an Exam body; the route uses the method name exactly as spelled.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetAttempedModuleListStudentwise(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes an Exam body and replies under GetRequestedExamListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetRequestedExamList(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// A ClassMaster goes in under objClass and a ResponseClassMaster comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseClassMaster ImportClass(BusinessLayer.VALRIVEX.BO.ClassMaster objClass);
        /// <summary>
        /// Takes a Common under objCommon and replies with ResponseCommon, like the country and
        /// state lists.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseCommon UpdateImage(BusinessLayer.VALRIVEX.BO.Common objCommon);
        /// <summary>
        /// Here the Dashboard travels under objDashboard, not under the dashboard key used by
        /// BindStudentDashboard.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseDashboard BindAdminDashboard(BusinessLayer.VALRIVEX.BO.Dashboard objDashboard);
        /// <summary>
        /// Takes the same objDashboard body as BindAdminDashboard and also returns
        /// ResponseDashboard.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseDashboard BindBranchAdminDashboard(BusinessLayer.VALRIVEX.BO.Dashboard objDashboard);
        /// <summary>
        /// Takes a Menu under the key objDashboard; the menu operations below all keep this key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseMenu BindMenuUserWise(BusinessLayer.VALRIVEX.BO.Menu objDashboard);
        /// <summary>
        /// Also uses the key objDashboard, here for a DashboardMoreLinks, and returns
        /// ResponseDashboardMoreLinks.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseDashboardMoreLinks BindMoreButtonLinkSchoolWise(BusinessLayer.VALRIVEX.BO.DashboardMoreLinks objDashboard);
        /// <summary>
        /// Takes a Menu under objDashboard and replies under BindMenuUserWiseForNewDashboardResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseMenu BindMenuUserWiseForNewDashboard(BusinessLayer.VALRIVEX.BO.Menu objDashboard);
        /// <summary>
        /// Takes a Menu under objDashboard and replies under BindMenuUserWiseOfParentsAppResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseMenu BindMenuUserWiseOfParentsApp(BusinessLayer.VALRIVEX.BO.Menu objDashboard);
        /// <summary>
        /// Takes a Menu under objDashboard and replies under BindMenuUserWiseOfSanskaramResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseMenu BindMenuUserWiseOfSanskaram(BusinessLayer.VALRIVEX.BO.Menu objDashboard);
        /// <summary>
        /// Takes a Menu under objDashboard and replies under BindOnlyAssignedMenuResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseMenu BindOnlyAssignedMenu(BusinessLayer.VALRIVEX.BO.Menu objDashboard);
        /// <summary>
        /// Takes a Menu under objDashboard and replies under BindMenuStaffWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseMenu BindMenuStaffWise(BusinessLayer.VALRIVEX.BO.Menu objDashboard);
        /// <summary>
        /// Takes an Exam body and replies under GetStudentWiseExamListForAttemptionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetStudentWiseExamListForAttemption(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// Takes a Module body and replies under GetExamModuleForAttemptionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseModule GetExamModuleForAttemption(BusinessLayer.VALRIVEX.BO.Module objModule);
        /// <summary>
        /// A RequestExamResult goes in under objExamResult and a ResponseExamResult comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExamResult GetExamResult(BusinessLayer.VALRIVEX.BO.RequestExamResult objExamResult);
        /// <summary>
        /// A RequestExamMarksResult goes in under objRequestExamMarksResult and a
        /// ResponseExamMarksResult comes out. GetModulewiseResultForTeacher shares both types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExamMarksResult GetExamwiseResultForTeacher(BusinessLayer.VALRIVEX.BO.RequestExamMarksResult objRequestExamMarksResult);
        /// <summary>
        /// Takes the same objRequestExamMarksResult body and replies under
        /// GetModulewiseResultForTeacherResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExamMarksResult GetModulewiseResultForTeacher(BusinessLayer.VALRIVEX.BO.RequestExamMarksResult objRequestExamMarksResult);
        /// <summary>
        /// Takes an Exam body and replies under GetExamClassSubjectDateWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExam GetExamClassSubjectDateWise(BusinessLayer.VALRIVEX.BO.Exam objExam);
        /// <summary>
        /// A RequestExamResultDetail goes in under objExamResultDetail. The next two operations
        /// share this body and the ResponseExamResultDetail reply.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExamResultDetail GetModuleResultDetail(BusinessLayer.VALRIVEX.BO.RequestExamResultDetail objExamResultDetail);
        /// <summary>
        /// Takes the same objExamResultDetail body and replies under
        /// GetModuleResultDetailForQuizResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExamResultDetail GetModuleResultDetailForQuiz(BusinessLayer.VALRIVEX.BO.RequestExamResultDetail objExamResultDetail);
        /// <summary>
        /// Takes the same objExamResultDetail body and replies under GetExamResultDetailResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExamResultDetail GetExamResultDetail(BusinessLayer.VALRIVEX.BO.RequestExamResultDetail objExamResultDetail);
        /// <summary>
        /// A RequestExamResultDetailSubjective goes in under objRequestExamResultDetailSubjective
        /// and a ResponseExamResultDetailSubjective comes back.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseExamResultDetailSubjective GetModuleResultDetailSubjective(BusinessLayer.VALRIVEX.BO.RequestExamResultDetailSubjective objRequestExamResultDetailSubjective);
        /// <summary>
        /// A RequestCheckingQuestion goes in under objRequestCheckingQuestion and a
        /// ResponseCheckingQuestion comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseCheckingQuestion GetQuestionListModuleStudentWiseForChecking(BusinessLayer.VALRIVEX.BO.RequestCheckingQuestion objRequestCheckingQuestion);
        /// <summary>
        /// A RequestStudentExamModulewise goes in under objRequestStudentExamModulewise and a
        /// ResponseStudentExamModulewise comes out. The next two operations reuse both types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentExamModulewise GetStudentListExamModuleWiseForChecking(BusinessLayer.VALRIVEX.BO.RequestStudentExamModulewise objRequestStudentExamModulewise);
        /// <summary>
        /// Takes the same objRequestStudentExamModulewise body and replies under
        /// FinalizeModuleCheckingResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentExamModulewise FinalizeModuleChecking(BusinessLayer.VALRIVEX.BO.RequestStudentExamModulewise objRequestStudentExamModulewise);
        /// <summary>
        /// Takes the same objRequestStudentExamModulewise body and replies under
        /// CheckModuleQuestionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentExamModulewise CheckModuleQuestion(BusinessLayer.VALRIVEX.BO.RequestStudentExamModulewise objRequestStudentExamModulewise);
        /// <summary>
        /// Takes an AppAccessSession under PrmAppAccessSession, with a capital P, and returns
        /// ResponseAppAccessSession. It shares the key and types of SignUpStudent and the password
        /// operations.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseAppAccessSession ValidateUser(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession);
        /// <summary>
        /// Takes the same PrmAppAccessSession body and replies under ChangePasswordResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseAppAccessSession ChangePassword(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession);
        /// <summary>
        /// Takes the same PrmAppAccessSession body and replies under ChangePasswordByOTPResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseAppAccessSession ChangePasswordByOTP(BusinessLayer.VALRIVEX.BO.AppAccessSession PrmAppAccessSession);
        /// <summary>
        /// Takes the exam1 body again and replies with a ModuleWiseQuestionare. The list variant
        /// below is identical on the wire apart from its route and result key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ModuleWiseQuestionare GetModuleWiseQuestionares(BusinessLayer.VALRIVEX.BO.exam1 exam1);
        /// <summary>
        /// Takes the same exam1 body and returns the same ModuleWiseQuestionare reply, under
        /// GetModuleWiseQuestionaresListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ModuleWiseQuestionare GetModuleWiseQuestionaresList(BusinessLayer.VALRIVEX.BO.exam1 exam1);
        /// <summary>
        /// Takes a Student body and replies under DeleteSalaryAdjustmentResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent DeleteSalaryAdjustment(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under GetDeleteSalaryAdjustmentResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetDeleteSalaryAdjustment(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes an AttendanceBo under objectAttendanceBo, the same body as
        /// GetStudentAttendanceGroupMapping, but through its own route.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance GetStudentAttendanceGroupMappingForApp(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under GetAttendanceGroupMasterForAPPResult, with
        /// APP in capitals as declared.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance GetAttendanceGroupMasterForAPP(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under SaveStudentAttendanceForAPPResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance SaveStudentAttendanceForAPP(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes an AttendanceBo body and replies under GetStudentAttendanceReportForAppResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance GetStudentAttendanceReportForApp(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// A Parent BO SiblingBO goes in under objSiblingBO and a ResponseSiblingBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Parent.BO.ResponseSiblingBO GetSiblingProfileListForApp(BusinessLayer.Parent.BO.SiblingBO objSiblingBO);
        /// <summary>
        /// Takes the same objSiblingBO body and replies under SaveParentProfileMappingResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Parent.BO.ResponseSiblingBO SaveParentProfileMapping(BusinessLayer.Parent.BO.SiblingBO objSiblingBO);
        /// <summary>
        /// A GALMEVIO FeeSaveMasterBO goes in under objFeeSaveMasterBO and a
        /// ResponseFeeSaveMasterBO comes out. The advance fee operations below share both types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO GetDiscountApproverList(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// An EnquiryBot TopicListBO goes in under objTopicListBO and a ResponseTopicListBO comes
        /// out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseTopicListBO AddUpdateGetCallWiseTopicList(BusinessLayer.EnquiryBot.BO.TopicListBO objTopicListBO);
        /// <summary>
        /// A CallStatusBO goes in under objCallStatusBO and a ResponseCallStatusBO comes out; the
        /// route keeps the name as spelled.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseCallStatusBO AddUpdateGetCallWiseCallStauslist(BusinessLayer.EnquiryBot.BO.CallStatusBO objCallStatusBO);
        /// <summary>
        /// A PriorityListBO goes in under objPriorityListBO and a ResponsePriorityListBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponsePriorityListBO AddUpdateGetCallWisePriorityList(BusinessLayer.EnquiryBot.BO.PriorityListBO objPriorityListBO);
        /// <summary>
        /// Reads an AssignFeeStructureBO under objMultipleDeleteAssignFeeStructureBO, the same key
        /// that MultipleDeleteAssignFeeStructure uses.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignFeeStructureBO DiscountApproverAddGetUpdate(BusinessLayer.GALMEVIO.BO.AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO);
        /// <summary>
        /// A LeadStageBO goes in under objLeadStageBO and a ResponseLeadStageBO comes out; the
        /// route keeps the name as spelled.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseLeadStageBO AddUpdateGetLeageStageMaster(BusinessLayer.EnquiryBot.BO.LeadStageBO objLeadStageBO);
        /// <summary>
        /// An AssignFollowUpBO goes in under objAssignFollowUpBO and a ResponseAssignFollowUpBO
        /// comes out. The next three operations share both types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseAssignFollowUpBO AddUpdateGetAssignEnquiryFollowup(BusinessLayer.EnquiryBot.BO.AssignFollowUpBO objAssignFollowUpBO);
        /// <summary>
        /// Takes the same objAssignFollowUpBO body and replies under
        /// AddUpdateGetAssignRegistrationFollowupResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseAssignFollowUpBO AddUpdateGetAssignRegistrationFollowup(BusinessLayer.EnquiryBot.BO.AssignFollowUpBO objAssignFollowUpBO);
        /// <summary>
        /// Takes the same objAssignFollowUpBO body and replies under
        /// GetDateWiseAndStudentWiseFollowUpListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseAssignFollowUpBO GetDateWiseAndStudentWiseFollowUpList(BusinessLayer.EnquiryBot.BO.AssignFollowUpBO objAssignFollowUpBO);
        /// <summary>
        /// Takes the same objAssignFollowUpBO body and replies under StaffWiseFollowUpCountResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseAssignFollowUpBO StaffWiseFollowUpCount(BusinessLayer.EnquiryBot.BO.AssignFollowUpBO objAssignFollowUpBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AddCoScholasticExamToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AddCoScholasticExamToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a FeeSaveMasterBO body under objFeeSaveMasterBO; the underscore in the name
        /// carries into the route and the AdvanceFee_SaveResult key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO AdvanceFee_Save(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes a FeeSaveMasterBO body and replies under GetStudentAdvanceFeeDetailsResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO GetStudentAdvanceFeeDetails(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes a FeeSaveMasterBO body and replies under GetStudentAdvanceFeeReceiptResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO GetStudentAdvanceFeeReceipt(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes a FeeSaveMasterBO body; the USP_ prefix is part of both the route and the
        /// USP_GetAdvanceFeeListResult key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO USP_GetAdvanceFeeList(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes a FeeSaveMasterBO body and replies under USP_AdvanceFee_DeleteResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO USP_AdvanceFee_Delete(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes a FeeSaveMasterBO body and replies under USP_GetDeletedAdvanceFeeListResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO USP_GetDeletedAdvanceFeeList(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes the same FeeSaveMasterBO body as USP_AdvanceFee_Promote below; only the route
        /// tells the two apart.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO USP_AdvanceFee_PromotionPreview(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes a FeeSaveMasterBO body and replies under USP_AdvanceFee_PromoteResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseFeeSaveMasterBO USP_AdvanceFee_Promote(BusinessLayer.GALMEVIO.BO.FeeSaveMasterBO objFeeSaveMasterBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetDisciplineToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetDisciplineToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AssignDisciplineToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignDisciplineToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetDisciplineAssignedToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetDisciplineAssignedToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// A RALVINEX LeaveMasterBO goes in under objLeaveMasterBO and a ResponseLeaveMasterBO
        /// comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseLeaveMasterBO USP_GetStaffLeaveBalanceReport(BusinessLayer.RALVINEX.BO.LeaveMasterBO objLeaveMasterBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AssignOtherDetailsToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignOtherDetailsToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under
        /// GetOtherDetailsAssignedToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetOtherDetailsAssignedToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under ShowExaminationSemiToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO ShowExaminationSemiToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AddExaminationSemiToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AddExaminationSemiToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a Student body under objStudent and replies under
        /// USP_SaveExistingSchoolMasterResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent USP_SaveExistingSchoolMaster(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under USP_GetExistingSchoolMasterResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent USP_GetExistingSchoolMaster(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// An EvaluationFormBO goes in under objEvaluationFormBO and a ResponseEvaluationFormBO
        /// comes out. Several evaluation operations below reuse this key for other types.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseEvaluationFormBO AddUpdateGetEvaluationCreteria(BusinessLayer.EnquiryBot.BO.EvaluationFormBO objEvaluationFormBO);
        /// <summary>
        /// Takes a Student body and replies under USP_SaveStudentExistingSchoolMappingResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent USP_SaveStudentExistingSchoolMapping(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under ShowDisciplineToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO ShowDisciplineToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a Student body and replies under USP_GetStudentExistingSchoolMappingResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent USP_GetStudentExistingSchoolMapping(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under
        /// AddDisciplineExaminationToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AddDisciplineExaminationToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// An AssignConcessionBO goes in under objAssignConcessionBO and a
        /// ResponseAssignConcessionBO comes out; AssignConcessionReportNew shares both.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignConcessionBO AddUpdateGetAssignConcessionNew(BusinessLayer.GALMEVIO.BO.AssignConcessionBO objAssignConcessionBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under PendingMarksReportResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO PendingMarksReport(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetGradeSubjectToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetGradeSubjectToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AssignGradeSubjectToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignGradeSubjectToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under
        /// GetGradeSubjectAssignedToolsNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetGradeSubjectAssignedToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under GetOtherDetailsToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetOtherDetailsToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AddOtherDetailsToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AddOtherDetailsToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes the same objAssignConcessionBO body as AddUpdateGetAssignConcessionNew and replies
        /// under AssignConcessionReportNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseAssignConcessionBO AssignConcessionReportNew(BusinessLayer.GALMEVIO.BO.AssignConcessionBO objAssignConcessionBO);
        /// <summary>
        /// Takes a StudentFeeBO body under objStudentFeeBO and replies under
        /// GetLateFineExclusionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetLateFineExclusion(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes a StudentFeeBO body and replies under USP_DeleteLateFineExclusionResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO USP_DeleteLateFineExclusion(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes a StudentFeeBO body and replies under GetStudentLateFineOverrideResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetStudentLateFineOverride(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// The key is objEvaluationFormBO even though the type is EvaluationGradeBO, and the reply
        /// is ResponseEvaluationGradeBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseEvaluationGradeBO AddUpdateGetEvaluationGrade(BusinessLayer.EnquiryBot.BO.EvaluationGradeBO objEvaluationFormBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under ShowGradeSubjectToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO ShowGradeSubjectToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a ReportCardTestTypeBO body and replies under AddGradeSubjectToolNewResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AddGradeSubjectToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// A CallWiseRefranceBO goes in under objCallWiseRefranceBO and a
        /// ResponseCallWiseRefranceBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseCallWiseRefranceBO GetCallWiseRefrance(BusinessLayer.EnquiryBot.BO.CallWiseRefranceBO objCallWiseRefranceBO);
        /// <summary>
        /// Takes a StaffDetailsBO under the key objEvaluationFormBO;
        /// BindStaffEvaluationCriteriaAndGrade uses the same type and key.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseStaffDetailsBO StaffDetalsForEvaluationForm(BusinessLayer.EnquiryBot.BO.StaffDetailsBO objEvaluationFormBO);
        /// <summary>
        /// Takes a StudentFeeBO body and replies under SaveStudentLateFineOverrideResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO SaveStudentLateFineOverride(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes a StudentFeeBO body and replies under USP_DeleteStudentLateFineOverrideResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO USP_DeleteStudentLateFineOverride(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO);
        /// <summary>
        /// Takes an EvaluationWindowBO, again under objEvaluationFormBO, and returns
        /// ResponseEvaluationWindowBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseEvaluationWindowBO AddUpdateGetEvaluationWindow(BusinessLayer.EnquiryBot.BO.EvaluationWindowBO objEvaluationFormBO);
        /// <summary>
        /// Takes a StaffEvaluationDetailsBO under the short key objBO and returns
        /// ResponseStaffEvaluationDetailsBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseStaffEvaluationDetailsBO AddUpdateStaffEvaluation(BusinessLayer.EnquiryBot.BO.StaffEvaluationDetailsBO objBO);
        /// <summary>
        /// Takes the same StaffDetailsBO under objEvaluationFormBO as StaffDetalsForEvaluationForm
        /// and returns ResponseStaffDetailsBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseStaffDetailsBO BindStaffEvaluationCriteriaAndGrade(BusinessLayer.EnquiryBot.BO.StaffDetailsBO objEvaluationFormBO);
        /// <summary>
        /// Replies with the generic ResponseClass&lt;ExamToolList&gt; from
        /// BusinessLayer.CommonClass, with a RALVINEX ExamToolList inside. The request is the usual
        /// objReportCardTestTypeBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.CommonClass.ResponseClass<BusinessLayer.RALVINEX.BO.ExamToolList> GetToolNameForDropDownSubjectWise(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO);
        /// <summary>
        /// Takes a scholasticMasterBO body under objscholasticMasterBO and replies under
        /// GetScholasticDetailsForMarksEntryToolWiseResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryToolWise(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under USP_GetLibraryBookRecordResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster USP_GetLibraryBookRecord(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under
        /// AddUpdateGetDeleteStudentBookLimitResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster AddUpdateGetDeleteStudentBookLimit(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under
        /// AddUpdateGetDeleteStaffBookLimitResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster AddUpdateGetDeleteStaffBookLimit(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under GetBookByAccessionNumberResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster GetBookByAccessionNumber(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under
        /// USP_GetStudentBookIssueSummaryResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster USP_GetStudentBookIssueSummary(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// A BookIssueReturn goes in under bookIssueReturn and a ResponseBookIssueReturn comes out;
        /// BookIssueReturnToStaff shares both.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookIssueReturn BookIssueReturnToStudent(BusinessLayer.LMSAPP.BO.BookIssueReturn bookIssueReturn);
        /// <summary>
        /// Takes the same BookMaster type as the objbook1 operations but under the key bookMaster.
        /// The lowercase usp_ prefix is part of the route.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster usp_SaveBookMaster(BusinessLayer.LMSAPP.BO.BookMaster bookMaster);
        /// <summary>
        /// Takes the same bookIssueReturn body as BookIssueReturnToStudent and replies under
        /// BookIssueReturnToStaffResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookIssueReturn BookIssueReturnToStaff(BusinessLayer.LMSAPP.BO.BookIssueReturn bookIssueReturn);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under GetStaffRecordForLibraryResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster GetStaffRecordForLibrary(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// Takes a BookMaster under bookMaster, not objbook1, and replies under
        /// AddUpdateGetDeleteBranchBookFieldAssignmentResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster AddUpdateGetDeleteBranchBookFieldAssignment(BusinessLayer.LMSAPP.BO.BookMaster bookMaster);
        /// <summary>
        /// Takes a BookMaster under bookMaster and replies under
        /// AddUpdateGetDeleteBookFieldMasterResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster AddUpdateGetDeleteBookFieldMaster(BusinessLayer.LMSAPP.BO.BookMaster bookMaster);
        /// <summary>
        /// Takes an EvaluationDecisionBO, once more under objEvaluationFormBO, and returns
        /// ResponseEvaluationDecisionBO.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.EnquiryBot.BO.ResponseEvaluationDecisionBO AddUpdateGetEvaluationDecision(BusinessLayer.EnquiryBot.BO.EvaluationDecisionBO objEvaluationFormBO);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under LibraryManageBookStatusResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster LibraryManageBookStatus(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// A StockInventory InventoryStudentBalanceBO goes in under objInventoryStudentBalanceBO,
        /// and the reply is ResponseInventoryBillBO, whose name does not mirror the request type.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.StockInventory.BO.ResponseInventoryBillBO ModifyBill(BusinessLayer.StockInventory.BO.InventoryStudentBalanceBO objInventoryStudentBalanceBO);
        /// <summary>
        /// Takes a Student body and replies under GetYellowCardStudentDataResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent GetYellowCardStudentData(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a Student body and replies under UpdateYellowCardDownloadStatusResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent UpdateYellowCardDownloadStatus(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under ChangeMultipleBookStatusResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster ChangeMultipleBookStatus(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// Takes a BookMaster under objbook1 and replies under GetBookStatusChangeReportResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.LMSAPP.BO.ResponseBookMaster GetBookStatusChangeReport(BusinessLayer.LMSAPP.BO.BookMaster objbook1);
        /// <summary>
        /// Takes an AttendanceBo under objectAttendanceBo, the same body as
        /// SendAttendanceNotificationForBioMateric, through a separate route.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseAttendance SendAttendanceNotificationForStaffBioMateric(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo);
        /// <summary>
        /// Takes a StudentRegistration under objUpdateRemarksRegistration, a key used by no other
        /// operation, and returns ResponseStudentRegistration.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration UpdateRemarksSlip(BusinessLayer.VALRIVEX.BO.StudentRegistration objUpdateRemarksRegistration);
        /// <summary>
        /// An EventMasterBO goes in under objGetEventDetailRegistration and a ResponseEventMasterBO
        /// comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseEventMasterBO GetEventDetailStudent(BusinessLayer.RALVINEX.BO.EventMasterBO objGetEventDetailRegistration);
        /// <summary>
        /// Replies with the generic ResponseClass&lt;scholasticMasterBO&gt;, like
        /// GetStudentRegularReAppearExamRecord. The route and result key use the full method name,
        /// trailing digits included.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.CommonClass.ResponseClass<BusinessLayer.Reportcard.BO.scholasticMasterBO> GetReportCardForSelectedStudents2026(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO);
        /// <summary>
        /// Takes a Student body under objStudent and replies under StudentLoginDetailsResult.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.VALRIVEX.BO.ResponseStudent StudentLoginDetails(BusinessLayer.VALRIVEX.BO.Student objStudent);
        /// <summary>
        /// A RALVINEX NotificationMessageBO goes in under objNotificationMessageBO and a
        /// ResponseNotificationMessageBO comes out.
        /// </summary>
        [OperationContract, WebInvoke(Method = "POST", RequestFormat = WebMessageFormat.Json, ResponseFormat = WebMessageFormat.Json, BodyStyle = WebMessageBodyStyle.Wrapped)]
        BusinessLayer.RALVINEX.BO.ResponseNotificationMessageBO SendStaffNotification(BusinessLayer.RALVINEX.BO.NotificationMessageBO objNotificationMessageBO);
    }
}
