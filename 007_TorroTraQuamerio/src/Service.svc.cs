/*
 * Forwards each operation of IBridaDex to a business-layer class reached through that class's
 * static _getInstance member, so every call makes a single hop from the service to the business
 * layer and straight back. Several business classes each serve a cluster of operations, and most
 * clusters reuse one request type and one response type across all their members. The using
 * aliases at the top fix Student, StudentRegistration, ResponseStudent, StaffDetailsBO and
 * ResponseStaffDetailsBO to specific namespaces. Because of this, the short names in signatures
 * mean the VALRIVEX or EnquiryBot BO types, and API classes with the same short name must be
 * written with their full namespace. The class is partial, so other parts of BridaDex can add
 * members that this part does not show.
 */
using BusinessLayer.StockInventory.BO;
using BusinessLayer.StockInventory.API;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.Reportcard.API;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.VALRIVEX.API;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.RALVINEX.API;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.API;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.Parent.BO;
using BusinessLayer.Parent.API;
using BusinessLayer.EnquiryBot.BO;
using BusinessLayer.EnquiryBot.API;
using BusinessLayer.LMSAPP.BO;
using BusinessLayer.LMSAPP.API;
using System.ServiceModel.Activation;
using Newtonsoft.Json;
using Student = BusinessLayer.VALRIVEX.BO.Student;
using StudentRegistration = BusinessLayer.VALRIVEX.BO.StudentRegistration;
using ResponseStudent = BusinessLayer.VALRIVEX.BO.ResponseStudent;
using StaffDetailsBO = BusinessLayer.EnquiryBot.BO.StaffDetailsBO;
using ResponseStaffDetailsBO = BusinessLayer.EnquiryBot.BO.ResponseStaffDetailsBO;

namespace TorroTra.Quamerio
{
    public partial class BridaDex : IBridaDex
    {
        /// <summary>
        /// Each public method implements an IBridaDex member, so its name, parameter type and return
        /// type must match the interface. Renaming or retyping one here alone leaves the interface
        /// member unimplemented and the build fails. Every method hands its request object to the
        /// business layer unchanged and returns that layer's response as is. Nothing here checks,
        /// defaults or catches, so a null request or a failing call behaves exactly as the business
        /// layer makes it behave. An exception it throws is not handled here and reaches WCF, which
        /// returns it to the client as a fault. These methods keep no state between calls.
        /// </summary>
        public ResponseStudent DeleteSalaryAdjustment(Student objStudent)
        {
            // Written with the full namespace because the Student alias makes the short name
            // Student mean the VALRIVEX BO type. Without the namespace, Student._getInstance would
            // be looked up on the request class instead of the API class, and the call would no
            // longer reach the business layer.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.DeleteSalaryAdjustment(objStudent);
        }

        /// <summary>
        /// Uses the same request type, response type and API class as DeleteSalaryAdjustment. The
        /// two operations differ only in which business method they call, so any difference in
        /// behaviour between them comes from that layer.
        /// </summary>
        public ResponseStudent GetDeleteSalaryAdjustment(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetDeleteSalaryAdjustment(objStudent);
        }

        /// <summary>
        /// First of four Attendance operations near the top of the class. All four take
        /// AttendanceBo and return ResponseAttendance, so a client sends one request shape for
        /// group mapping, group master, saving and reporting. Only the operation called decides
        /// which Attendance method runs.
        /// </summary>
        public ResponseAttendance GetStudentAttendanceGroupMappingForApp(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetStudentAttendanceGroupMappingForApp(objectAttendanceBo);
        }

        public ResponseAttendance GetAttendanceGroupMasterForAPP(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetAttendanceGroupMasterForAPP(objectAttendanceBo);
        }

        /// <summary>
        /// Nothing here retries or remembers earlier calls. Two identical save requests therefore
        /// both reach Attendance, and that layer alone decides how repeats are treated.
        /// </summary>
        public ResponseAttendance SaveStudentAttendanceForAPP(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.SaveStudentAttendanceForAPP(objectAttendanceBo);
        }

        public ResponseAttendance GetStudentAttendanceReportForApp(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetStudentAttendanceReportForApp(objectAttendanceBo);
        }

        /// <summary>
        /// Both sibling operations pass SiblingBO to the Sibling class and return
        /// ResponseSiblingBO, so changing either type means changing both operations and the
        /// matching interface members.
        /// </summary>
        public ResponseSiblingBO GetSiblingProfileListForApp(SiblingBO objSiblingBO)
        {
            return Sibling._getInstance.GetSiblingProfileListForApp(objSiblingBO);
        }

        public ResponseSiblingBO SaveParentProfileMapping(SiblingBO objSiblingBO)
        {
            return Sibling._getInstance.SaveParentProfileMapping(objSiblingBO);
        }
        /// <summary>
        /// FeeSaveMaster also serves the advance-fee group further down. Every FeeSaveMaster
        /// operation in this file takes FeeSaveMasterBO and returns ResponseFeeSaveMasterBO.
        /// </summary>
        public ResponseFeeSaveMasterBO GetDiscountApproverList(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.GetDiscountApproverList(objFeeSaveMasterBO);
        }

        /// <summary>
        /// CallWiseRefrance serves the topic, call status, priority, lead stage, follow-up and
        /// reference operations. Unlike most other clusters, nearly each of them pairs its own
        /// request type with its own response type.
        /// </summary>
        public ResponseTopicListBO AddUpdateGetCallWiseTopicList(TopicListBO objTopicListBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetCallWiseTopicList(objTopicListBO);
        }

        public ResponseCallStatusBO AddUpdateGetCallWiseCallStauslist(CallStatusBO objCallStatusBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetCallWiseCallStauslist(objCallStatusBO);
        }

        public ResponsePriorityListBO AddUpdateGetCallWisePriorityList(PriorityListBO objPriorityListBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetCallWisePriorityList(objPriorityListBO);
        }

        /// <summary>
        /// The parameter name is passed through as it stands. Only its declared type,
        /// AssignFeeStructureBO, matters for the call to AssignFeeStructure.
        /// </summary>
        public ResponseAssignFeeStructureBO DiscountApproverAddGetUpdate(AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO)
        {
            return AssignFeeStructure._getInstance.DiscountApproverAddGetUpdate(objMultipleDeleteAssignFeeStructureBO);
        }

        public ResponseLeadStageBO AddUpdateGetLeageStageMaster(LeadStageBO objLeadStageBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetLeageStageMaster(objLeadStageBO);
        }

        /// <summary>
        /// Opens four follow-up operations that share AssignFollowUpBO and
        /// ResponseAssignFollowUpBO. Enquiry, registration, date-and-student listing and staff
        /// counts are told apart only by the business method each calls.
        /// </summary>
        public ResponseAssignFollowUpBO AddUpdateGetAssignEnquiryFollowup(AssignFollowUpBO objAssignFollowUpBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetAssignEnquiryFollowup(objAssignFollowUpBO);
        }

        public ResponseAssignFollowUpBO AddUpdateGetAssignRegistrationFollowup(AssignFollowUpBO objAssignFollowUpBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetAssignRegistrationFollowup(objAssignFollowUpBO);
        }

        public ResponseAssignFollowUpBO GetDateWiseAndStudentWiseFollowUpList(AssignFollowUpBO objAssignFollowUpBO)
        {
            return CallWiseRefrance._getInstance.GetDateWiseAndStudentWiseFollowUpList(objAssignFollowUpBO);
        }

        public ResponseAssignFollowUpBO StaffWiseFollowUpCount(AssignFollowUpBO objAssignFollowUpBO)
        {
            return CallWiseRefrance._getInstance.StaffWiseFollowUpCount(objAssignFollowUpBO);
        }

        /// <summary>
        /// ReportCardTestType serves most report-card tool operations, which are spread across the
        /// class among other groups. Every one of them returns ResponseReportCardTestTypeBO except
        /// GetToolNameForDropDownSubjectWise.
        /// </summary>
        public ResponseReportCardTestTypeBO AddCoScholasticExamToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AddCoScholasticExamToolNew(objReportCardTestTypeBO);
        }

        /// <summary>
        /// Opens the advance-fee group, which runs to USP_AdvanceFee_Promote. Each service name
        /// matches its business method name exactly, USP_ prefix included. Each operation is one
        /// separate call, so this class does not make preview come before promote, or save come
        /// before receipt.
        /// </summary>
        public ResponseFeeSaveMasterBO AdvanceFee_Save(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.AdvanceFee_Save(objFeeSaveMasterBO);
        }
        public ResponseFeeSaveMasterBO GetStudentAdvanceFeeDetails(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.GetStudentAdvanceFeeDetails(objFeeSaveMasterBO);
        }
        public ResponseFeeSaveMasterBO GetStudentAdvanceFeeReceipt(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.GetStudentAdvanceFeeReceipt(objFeeSaveMasterBO);
        }
        public ResponseFeeSaveMasterBO USP_GetAdvanceFeeList(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.USP_GetAdvanceFeeList(objFeeSaveMasterBO);
        }
        public ResponseFeeSaveMasterBO USP_AdvanceFee_Delete(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.USP_AdvanceFee_Delete(objFeeSaveMasterBO);
        }
        public ResponseFeeSaveMasterBO USP_GetDeletedAdvanceFeeList(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.USP_GetDeletedAdvanceFeeList(objFeeSaveMasterBO);
        }
        /// <summary>
        /// Preview and promote take the same FeeSaveMasterBO. A client can therefore send the
        /// request it used for preview to USP_AdvanceFee_Promote without reshaping it.
        /// </summary>
        public ResponseFeeSaveMasterBO USP_AdvanceFee_PromotionPreview(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.USP_AdvanceFee_PromotionPreview(objFeeSaveMasterBO);
        }
        public ResponseFeeSaveMasterBO USP_AdvanceFee_Promote(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            return FeeSaveMaster._getInstance.USP_AdvanceFee_Promote(objFeeSaveMasterBO);
        }

        public ResponseReportCardTestTypeBO GetDisciplineToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetDisciplineToolNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO AssignDisciplineToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AssignDisciplineToolsNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO GetDisciplineAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetDisciplineAssignedToolsNew(objReportCardTestTypeBO);
        }

        /// <summary>
        /// This is the only operation shown that reaches LeaveMaster. It takes LeaveMasterBO and
        /// returns ResponseLeaveMasterBO.
        /// </summary>
        public ResponseLeaveMasterBO USP_GetStaffLeaveBalanceReport(LeaveMasterBO objLeaveMasterBO)
        {
            return LeaveMaster._getInstance.USP_GetStaffLeaveBalanceReport(objLeaveMasterBO);
        }

        public ResponseReportCardTestTypeBO AssignOtherDetailsToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AssignOtherDetailsToolsNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO GetOtherDetailsAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetOtherDetailsAssignedToolsNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO ShowExaminationSemiToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.ShowExaminationSemiToolNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO AddExaminationSemiToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AddExaminationSemiToolNew(objReportCardTestTypeBO);
        }
        /// <summary>
        /// Existing-school master and mapping operations go to the VALRIVEX Student API. As with
        /// every Student call, the full namespace is needed because of the Student alias.
        /// </summary>
        public ResponseStudent USP_SaveExistingSchoolMaster(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.USP_SaveExistingSchoolMaster(objStudent);
        }
        public ResponseStudent USP_GetExistingSchoolMaster(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.USP_GetExistingSchoolMaster(objStudent);
        }

        /// <summary>
        /// EvaluationForm receives six different request types: EvaluationFormBO,
        /// EvaluationGradeBO, EvaluationWindowBO, StaffEvaluationDetailsBO, StaffDetailsBO and
        /// EvaluationDecisionBO. Each has its own response type, so its operations do not share one
        /// request shape.
        /// </summary>
        public ResponseEvaluationFormBO AddUpdateGetEvaluationCreteria(EvaluationFormBO objEvaluationFormBO)
        {
            return EvaluationForm._getInstance.AddUpdateGetEvaluationCreteria(objEvaluationFormBO);
        }

        public ResponseStudent USP_SaveStudentExistingSchoolMapping(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.USP_SaveStudentExistingSchoolMapping(objStudent);
        }

        public ResponseReportCardTestTypeBO ShowDisciplineToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.ShowDisciplineToolNew(objReportCardTestTypeBO);
        }

        public ResponseStudent USP_GetStudentExistingSchoolMapping(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.USP_GetStudentExistingSchoolMapping(objStudent);
        }

        public ResponseReportCardTestTypeBO AddDisciplineExaminationToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AddDisciplineExaminationToolNew(objReportCardTestTypeBO);
        }
        /// <summary>
        /// AssignConcession serves this operation and AssignConcessionReportNew. Both take
        /// AssignConcessionBO and return ResponseAssignConcessionBO.
        /// </summary>
        public ResponseAssignConcessionBO AddUpdateGetAssignConcessionNew(AssignConcessionBO objAssignConcessionBO)
        {
            return AssignConcession._getInstance.AddUpdateGetAssignConcessionNew(objAssignConcessionBO);
        }

        public ResponseReportCardTestTypeBO PendingMarksReport(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.PendingMarksReport(objReportCardTestTypeBO);
        }
        public ResponseReportCardTestTypeBO GetGradeSubjectToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetGradeSubjectToolNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO AssignGradeSubjectToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AssignGradeSubjectToolsNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO GetGradeSubjectAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetGradeSubjectAssignedToolsNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO GetOtherDetailsToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetOtherDetailsToolNew(objReportCardTestTypeBO);
        }

        public ResponseReportCardTestTypeBO AddOtherDetailsToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AddOtherDetailsToolNew(objReportCardTestTypeBO);
        }

        public ResponseAssignConcessionBO AssignConcessionReportNew(AssignConcessionBO objAssignConcessionBO)
        {
            return AssignConcession._getInstance.AssignConcessionReportNew(objAssignConcessionBO);
        }

        /// <summary>
        /// Late-fine exclusion and override operations all go to StudentFee with a StudentFeeBO.
        /// Deletes return the same ResponseStudentFeeBO type as reads and saves.
        /// </summary>
        public ResponseStudentFeeBO GetLateFineExclusion(StudentFeeBO objStudentFeeBO)
        {
            return StudentFee._getInstance.GetLateFineExclusion(objStudentFeeBO);
        }

        public ResponseStudentFeeBO USP_DeleteLateFineExclusion(StudentFeeBO objStudentFeeBO)
        {
            return StudentFee._getInstance.USP_DeleteLateFineExclusion(objStudentFeeBO);
        }

        public ResponseStudentFeeBO GetStudentLateFineOverride(StudentFeeBO objStudentFeeBO)
        {
            return StudentFee._getInstance.GetStudentLateFineOverride(objStudentFeeBO);
        }

        /// <summary>
        /// The parameter is named objEvaluationFormBO, but its declared type is EvaluationGradeBO.
        /// The type, not the name, decides which EvaluationForm method signature this call must
        /// match.
        /// </summary>
        public ResponseEvaluationGradeBO AddUpdateGetEvaluationGrade(EvaluationGradeBO objEvaluationFormBO)
        {
            return EvaluationForm._getInstance.AddUpdateGetEvaluationGrade(objEvaluationFormBO);
        }

        public ResponseReportCardTestTypeBO ShowGradeSubjectToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.ShowGradeSubjectToolNew(objReportCardTestTypeBO);
        }
        public ResponseReportCardTestTypeBO AddGradeSubjectToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AddGradeSubjectToolNew(objReportCardTestTypeBO);
        }

        /// <summary>
        /// Returns ResponseCallWiseRefranceBO, while the other CallWiseRefrance operations return
        /// responses tied to their own request types.
        /// </summary>
        public ResponseCallWiseRefranceBO GetCallWiseRefrance(CallWiseRefranceBO objCallWiseRefranceBO)
        {
            return CallWiseRefrance._getInstance.GetCallWiseRefrance(objCallWiseRefranceBO);
        }

        /// <summary>
        /// Through the aliases, StaffDetailsBO and ResponseStaffDetailsBO resolve to the EnquiryBot
        /// BO types even though the call goes to EvaluationForm.
        /// BindStaffEvaluationCriteriaAndGrade uses the same pair, so removing or changing those
        /// aliases changes both signatures.
        /// </summary>
        public ResponseStaffDetailsBO StaffDetalsForEvaluationForm(StaffDetailsBO objEvaluationFormBO)
        {
            return EvaluationForm._getInstance.StaffDetalsForEvaluationForm(objEvaluationFormBO);
        }


        public ResponseStudentFeeBO SaveStudentLateFineOverride(StudentFeeBO objStudentFeeBO)
        {
            return StudentFee._getInstance.SaveStudentLateFineOverride(objStudentFeeBO);
        }

        public ResponseStudentFeeBO USP_DeleteStudentLateFineOverride(StudentFeeBO objStudentFeeBO)
        {
            return StudentFee._getInstance.USP_DeleteStudentLateFineOverride(objStudentFeeBO);
        }

        /// <summary>
        /// Takes EvaluationWindowBO and returns ResponseEvaluationWindowBO. Like the grade and
        /// decision operations, it goes to EvaluationForm under its own request type.
        /// </summary>
        public ResponseEvaluationWindowBO AddUpdateGetEvaluationWindow(EvaluationWindowBO objEvaluationFormBO)
        {
            return EvaluationForm._getInstance.AddUpdateGetEvaluationWindow(objEvaluationFormBO);
        }

        public ResponseStaffEvaluationDetailsBO AddUpdateStaffEvaluation(StaffEvaluationDetailsBO objBO)
        {
            return EvaluationForm._getInstance.AddUpdateStaffEvaluation(objBO);
        }

        public ResponseStaffDetailsBO BindStaffEvaluationCriteriaAndGrade(StaffDetailsBO objEvaluationFormBO)
        {
            return EvaluationForm._getInstance.BindStaffEvaluationCriteriaAndGrade(objEvaluationFormBO);
        }
        /// <summary>
        /// Returns the generic ResponseClass over ExamToolList instead of a dedicated response
        /// type. Its reply therefore has the shape of ResponseClass&lt;ExamToolList&gt;, unlike the
        /// other ReportCardTestType operations.
        /// </summary>
        public ResponseClass<ExamToolList> GetToolNameForDropDownSubjectWise(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetToolNameForDropDownSubjectWise(objReportCardTestTypeBO);
        }

        #region Scholastic Marks Entry Tool Wise

        /// <summary>
        /// The only operation in this region. scholasticMaster also serves
        /// GetReportCardForSelectedStudents2026 further down.
        /// </summary>
        public ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {
            return scholasticMaster._getInstance.GetScholasticDetailsForMarksEntryToolWise(objscholasticMasterBO);
        }

        #endregion

        #region Book Management

        /// <summary>
        /// Library operations are split between two classes. BookStore works with BookMaster and
        /// ResponseBookMaster, and BookIssueReturnStore handles issue and return with
        /// BookIssueReturn and ResponseBookIssueReturn.
        /// </summary>
        public ResponseBookMaster USP_GetLibraryBookRecord(BookMaster objbook1)
        {
            return BookStore._getInstance.USP_GetLibraryBookRecord(objbook1);
        }

        public ResponseBookMaster AddUpdateGetDeleteStudentBookLimit(BookMaster objbook1)
        {
            return BookStore._getInstance.AddUpdateGetDeleteStudentBookLimit(objbook1);
        }
        public ResponseBookMaster AddUpdateGetDeleteStaffBookLimit(BookMaster objbook1)
        {
            return BookStore._getInstance.AddUpdateGetDeleteStaffBookLimit(objbook1);
        }

        public ResponseBookMaster GetBookByAccessionNumber(BookMaster objbook1)
        {
            return BookStore._getInstance.GetBookByAccessionNumber(objbook1);
        }

        public ResponseBookMaster USP_GetStudentBookIssueSummary(BookMaster objbook1)
        {
            return BookStore._getInstance.USP_GetStudentBookIssueSummary(objbook1);
        }
        /// <summary>
        /// Issue and return for students and for staff go to the same BookIssueReturnStore with the
        /// same types. They differ only in the business method called.
        /// </summary>
        public ResponseBookIssueReturn BookIssueReturnToStudent(BookIssueReturn bookIssueReturn)
        {
            return BookIssueReturnStore._getInstance.BookIssueReturnToStudent(bookIssueReturn);
        }

        public ResponseBookMaster usp_SaveBookMaster(BookMaster bookMaster)
        {
            return BookStore._getInstance.usp_SaveBookMaster(bookMaster);
        }

        public ResponseBookIssueReturn BookIssueReturnToStaff(BookIssueReturn bookIssueReturn)
        {
            return BookIssueReturnStore._getInstance.BookIssueReturnToStaff(bookIssueReturn);
        }

        public ResponseBookMaster GetStaffRecordForLibrary(BookMaster objbook1)
        {
            return BookStore._getInstance.GetStaffRecordForLibrary(objbook1);
        }

        public ResponseBookMaster AddUpdateGetDeleteBranchBookFieldAssignment(BookMaster bookMaster)
        {
            return BookStore._getInstance.AddUpdateGetDeleteBranchBookFieldAssignment(bookMaster);
        }

        public ResponseBookMaster AddUpdateGetDeleteBookFieldMaster(BookMaster bookMaster)
        {
            return BookStore._getInstance.AddUpdateGetDeleteBookFieldMaster(bookMaster);
        }

        /// <summary>
        /// Placed inside the Book Management region but forwards to EvaluationForm. Region markers
        /// only group lines in the editor, so where it sits has no effect on the build or on
        /// clients.
        /// </summary>
        public ResponseEvaluationDecisionBO AddUpdateGetEvaluationDecision(EvaluationDecisionBO objEvaluationFormBO)
        {
            return EvaluationForm._getInstance.AddUpdateGetEvaluationDecision(objEvaluationFormBO);
        }

        /// <summary>
        /// LibraryManageBookStatus shares BookMaster and ResponseBookMaster with the other
        /// BookStore operations. Only the business method called sets it apart from
        /// ChangeMultipleBookStatus below.
        /// </summary>
        public ResponseBookMaster LibraryManageBookStatus(BookMaster objbook1)
        {
            return BookStore._getInstance.LibraryManageBookStatus(objbook1);
        }
        #endregion

        #region Inventory Management
        /// <summary>
        /// The request type, InventoryStudentBalanceBO, and the response type,
        /// ResponseInventoryBillBO, do not form a matching pair, unlike most operations in this
        /// file. The call goes to InventoryStudentBalance.
        /// </summary>
        public ResponseInventoryBillBO ModifyBill(InventoryStudentBalanceBO objInventoryStudentBalanceBO)
        {
            return InventoryStudentBalance._getInstance.ModifyBill(objInventoryStudentBalanceBO);
        }
        #endregion

        #region Digital Yellow Card
        /// <summary>
        /// Reading yellow card data and updating its download status both pass the same Student
        /// request to the Student API. Nothing here ties the update to an earlier read.
        /// </summary>
        public ResponseStudent GetYellowCardStudentData(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetYellowCardStudentData(objStudent);
        }

        public ResponseStudent UpdateYellowCardDownloadStatus(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.UpdateYellowCardDownloadStatus(objStudent);
        }

        #endregion
        #region Multiple Book Status Change for Library

        /// <summary>
        /// Sits in its own region but goes to BookStore with BookMaster, like the Book Management
        /// operations above.
        /// </summary>
        public ResponseBookMaster ChangeMultipleBookStatus(BookMaster objbook1)
        {
            return BookStore._getInstance.ChangeMultipleBookStatus(objbook1);
        }

        #endregion

        #region Get Book Status Change Report

        /// <summary>
        /// Also goes to BookStore. Its region holds this one method.
        /// </summary>
        public ResponseBookMaster GetBookStatusChangeReport(BookMaster objbook1)
        {
            return BookStore._getInstance.GetBookStatusChangeReport(objbook1);
        }
        #endregion
        /// <summary>
        /// Sits outside any region and uses the same AttendanceBo and ResponseAttendance pair as
        /// the attendance operations near the top of the class.
        /// </summary>
        public ResponseAttendance SendAttendanceNotificationForStaffBioMateric(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.SendAttendanceNotificationForStaffBioMateric(objectAttendanceBo);
        }

        #region Update remarks
        public ResponseStudentRegistration UpdateRemarksSlip(StudentRegistration objUpdateRemarksRegistration)
        {
            // Written with the full namespace for the same reason as the Student calls: the
            // StudentRegistration alias makes the short name mean the BO type, while the call
            // needs the API class of that name.
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.UpdateRemarksSlip(objUpdateRemarksRegistration);
        }
        #endregion

        #region Event details for student
        public ResponseEventMasterBO GetEventDetailStudent(EventMasterBO objGetEventDetailRegistration)
        {
            // The service name and the business method name differ: clients call
            // GetEventDetailStudent, which runs EventMaster's ViewEventsforStudentId. Renaming
            // that business method only requires editing this line, and the name clients see stays
            // fixed by the interface.
            return EventMaster._getInstance.ViewEventsforStudentId(objGetEventDetailRegistration);
        }

        #endregion

        #region Get selected student Report Card
        /// <summary>
        /// Returns ResponseClass over scholasticMasterBO, the same type the client sends in. The
        /// number in the name appears in both the service name and the business method name.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetReportCardForSelectedStudents2026(scholasticMasterBO objscholasticMasterBO)
        {
            return scholasticMaster._getInstance.GetReportCardForSelectedStudents2026(objscholasticMasterBO);
        }
        #endregion

        #region Login details

        /// <summary>
        /// Goes to the VALRIVEX Student API like the other Student operations. Whatever
        /// ResponseStudent that call builds is what the client receives.
        /// </summary>
        public ResponseStudent StudentLoginDetails(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.StudentLoginDetails(objStudent);
        }
        #endregion

        /// <summary>
        /// This operation reaches NotificationMessage with NotificationMessageBO.
        /// SendAttendanceNotificationForStaffBioMateric above goes to Attendance instead, not to
        /// this class.
        /// </summary>
        public ResponseNotificationMessageBO SendStaffNotification(NotificationMessageBO objNotificationMessageBO)
        {
            return NotificationMessage._getInstance.SendStaffNotification(objNotificationMessageBO);
        }


    }
}
