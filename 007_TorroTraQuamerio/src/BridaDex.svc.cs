/*
 * Exposes the service operations for lesson planning, attendance, examinations and report cards,
 * fees and late fines, salary, student registration, transport, library and wallet, each routed to
 * exactly one business-layer module: RALVINEX, GALMEVIO, VALRIVEX, SuperAdmin, Reportcard,
 * TeacherGrowth_Chart, LMSAPP, StockInventory or Transport. A request's data travels in a single
 * business object, or in a StudentRegistration object plus a Common object, and the module's
 * response object is the reply. No field is declared or read in these methods, so nothing is
 * shared between operations here and no call depends on another having run first. Any ordering,
 * such as saving a configuration before reading it back, is left to the client and the modules.
 * The System.Collections.Generic directive is needed only for the List in ClassWiseTopper's return
 * type, so removing it breaks that one signature.
 */
using System.Collections.Generic;

namespace TorroTra.Quamerio
{
    public partial class BridaDex : IBridaDex
    {
        #region Common
        #region Lesson Planner and Branch Report
        /// <summary>
		/// SaveUpdategetLessonPlannerNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO SaveUpdategetLessonPlannerNew(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // Every operation in this class passes its request object unchanged to a
            // business-layer object, reached through that type's static _getInstance member, and
            // returns that result as is. Nothing here checks input, fills defaults or catches
            // exceptions, so an exception thrown below reaches WCF, which turns it into an error
            // reply to the caller. The class implements IBridaDex, so any change to a name,
            // parameter or return type here must also be made in that contract and in every
            // client.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.SaveUpdategetLessonPlannerNew(objLessonPlannerBO);
        }
        /// <summary>
        /// GetLesoonPlannerDetailListNew
        /// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseGetBranchDetailsBO GetLesoonPlannerDetailListNew(BusinessLayer.GALMEVIO.BO.GetBranchDetailsBO objGetBranchDetailsBO)
        {
            // Although its name refers to lesson planners, this operation takes a
            // GetBranchDetailsBO and is served by the GALMEVIO GetBranchDetails object, not by the
            // RALVINEX LessonPlanner object used by the neighbouring lesson planner operations.
            // Its request and response types therefore differ from those of
            // SaveUpdategetLessonPlannerNew.
            return BusinessLayer.GALMEVIO.API.GetBranchDetails._getInstance.GetLesoonPlannerDetailListNew(objGetBranchDetailsBO);
        }
        /// <summary>
        /// BranchReportForSuperAdminNew
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO BranchReportForSuperAdminNew(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO)
        {
            // Served by VALRIVEX BranchDetail, the same business object that answers
            // GetSchoolDetailCount and GetSchoolDetailList further down. All three take a
            // BranchDetailBO and return a ResponseBranchDetailBO.
            return BusinessLayer.VALRIVEX.API.BranchDetail._getInstance.BranchReportForSuperAdminNew(objBranchDetailBO);
        }
        /// <summary>
        /// BranchReportForSuperAdmin
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO BranchReportForSuperAdminNotuse(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO)
        {
            return BusinessLayer.VALRIVEX.API.BranchDetail._getInstance.BranchReportForSuperAdminNotuse(objBranchDetailBO);
        }
        #endregion
        #region Lesson Plan
        /// <summary>
        /// GetStudentWiseLeassonPlanDetails
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetStudentWiseLeassonPlanDetails(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // Every operation in the Lesson Plan region takes a LessonPlannerBO and returns a
            // ResponseLessonPlannerBO. Which query runs is chosen only by the operation name the
            // client calls, not by anything in the request type.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.GetStudentWiseLeassonPlanDetails(objLessonPlannerBO);
        }
        /// <summary>
        /// GetLessonPlannerDetailByStaffId
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlannerDetailByStaffId(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // Whatever identifies the staff member travels inside the LessonPlannerBO. Nothing
            // here reads it or checks that it is present.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.GetLessonPlannerDetailByStaffId(objLessonPlannerBO);
        }
        /// <summary>
        /// GetStaffLessonPlanStatus
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetStaffLessonPlanStatus(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // Status lookup through the same LessonPlanner object as the other lesson plan
            // operations. It has no separate request type.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.GetStaffLessonPlanStatus(objLessonPlannerBO);
        }
        /// <summary>
        /// SaveTeacherResponseLessonPlanner
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO SaveTeacherResponseLessonPlanner(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // A write operation: the teacher's response is stored by the business layer. The reply
            // arrives in the same ResponseLessonPlannerBO type that the read operations return.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.SaveTeacherResponseLessonPlanner(objLessonPlannerBO);
        }
        /// <summary>
        /// GetLessonPlanCountClassWise
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanCountClassWise(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // One of three count operations (class-wise, subject-wise, staff-wise) with identical
            // request and response types. A client that calls the wrong one gets no type error,
            // only a different grouping from the business layer.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.GetLessonPlanCountClassWise(objLessonPlannerBO);
        }
        /// <summary>
        /// GetLessonPlanCountSubjectWise
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanCountSubjectWise(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // Subject-wise counterpart of GetLessonPlanCountClassWise, forwarded to a separate
            // business method on the same object.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.GetLessonPlanCountSubjectWise(objLessonPlannerBO);
        }
        /// <summary>
        /// GetLessonPlanDetailRecord
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanDetailRecord(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {
            // Returns detail records rather than counts, yet uses the same response type as the
            // count operations, so the client must know which parts of ResponseLessonPlannerBO
            // this method fills.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.GetLessonPlanDetailRecord(objLessonPlannerBO);
        }
        /// <summary>
        /// GetLessonPlanCountStaffWise
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseLessonPlannerBO GetLessonPlanCountStaffWise(BusinessLayer.RALVINEX.BO.LessonPlannerBO objLessonPlannerBO)
        {

            // Staff-wise member of the count trio. The blank line above the return carries no
            // logic.
            return BusinessLayer.RALVINEX.API.LessonPlanner._getInstance.GetLessonPlanCountStaffWise(objLessonPlannerBO);
        }
        #endregion
        #region Attendance Notification
        /// <summary>
        /// Biometric attendance notifications share the RALVINEX Attendance object and the
        /// AttendanceBo/ResponseAttendance pair with GetDayMaster, the attendance group operations
        /// and student attendance save and report further down.
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseAttendance SendAttendanceNotificationForBioMateric(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.SendAttendanceNotificationForBioMateric(objectAttendanceBo);
        }

        #endregion
        #region Session Compare
        /// <summary>
        /// Session compare spans three modules, SuperAdmin, RALVINEX and EIAPP, each with its own
        /// request type. No operation in this class combines their results.
        /// </summary>
        public BusinessLayer.SuperAdmin.BO.ResponseBranchMaster GetStudentWiseSession(BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster)
        {
            // The four session compare operations reach SuperAdmin (this one), RALVINEX (test
            // marks and the exam dropdown) and VALRIVEX (subjects). This is the only operation in
            // the class served by the SuperAdmin module.
            return BusinessLayer.SuperAdmin.API.BranchMaster._getInstance.GetStudentWiseSession(objBranchMaster);
        }
        public BusinessLayer.RALVINEX.BO.ResponseTestMarksSMSBO GetTestMarksRecordForSessionCompare(BusinessLayer.RALVINEX.BO.TestMarksSMSBO objTestMarksSMSBO)
        {
            // Test marks for session comparison come from RALVINEX TestMarks, through a
            // TestMarksSMSBO request that no other operation here uses.
            return BusinessLayer.RALVINEX.API.TestMarks._getInstance.GetTestMarksRecordForSessionCompare(objTestMarksSMSBO);
        }
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO ComparisonExamDropdownlist(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Fills an exam dropdown from the RALVINEX ReportCardTestType object, the same object
            // behind the examination creation and tool assignment operations later on.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.ComparisonExamDropdownlist(objReportCardTestTypeBO);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseSubject StudentWiseSubjectLst(BusinessLayer.VALRIVEX.BO.Subject objSubject)
        {
            // Student-wise subject list from VALRIVEX Subject, the only operation in the class
            // that uses that business object.
            return BusinessLayer.VALRIVEX.API.Subject._getInstance.StudentWiseSubjectLst(objSubject);
        }
        #endregion
        #endregion
        #region Examination Tool
        /// <summary>
		/// GetExaminationToolExamWise
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationToolExamWise(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Examination tools per exam, read through RALVINEX ReportCardTestType with the shared
            // ReportCardTestTypeBO request.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetExaminationToolExamWise(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetStudentDetailForSLCByAdmissionNumber
		/// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentDetailForSLCByAdmissionNumber(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Looks a student up through VALRIVEX Student. The admission number named in the
            // method travels inside the Student object, and nothing here checks that it is set.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetStudentDetailForSLCByAdmissionNumber(objStudent);
        }
        #endregion
        #region MASTER VALBEZA
        /// <summary>
        /// To GET LOCK FEE STATUS ON MASTER VALBEZA
        /// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetLockFeeStatus(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO)
        {
            // GetLockFeeStatus, InsertUpdateLockFee and GetLockFeeStatusForParticularBranchId
            // share StudentFeeBO and ResponseStudentFeeBO. A read made after a write is a separate
            // request, and nothing here ties the two together or makes them atomic.
            return BusinessLayer.GALMEVIO.API.StudentFee._getInstance.GetLockFeeStatus(objStudentFeeBO);
        }

        /// <summary>
        /// To Insert Update Lock Fee TO DATABASE ON MASTER VALBEZA
        /// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO InsertUpdateLockFee(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO)
        {
            // The write side of the lock fee pair. Because the insert-or-update choice is made in
            // GALMEVIO StudentFee, calling it twice with the same data leaves that decision to the
            // business layer.
            return BusinessLayer.GALMEVIO.API.StudentFee._getInstance.InsertUpdateLockFee(objStudentFeeBO);
        }

        public BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetLockFeeStatusForParticularBranchId(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO)
        {
            // Branch-specific variant of GetLockFeeStatus with identical types. The only
            // difference visible here is the business method it calls.
            return BusinessLayer.GALMEVIO.API.StudentFee._getInstance.GetLockFeeStatusForParticularBranchId(objStudentFeeBO);
        }
        #endregion MASTER VALBEZA
        #region TEACHER GROWTH
        /// <summary>
        /// To GET BIRTHDAY DETAILS ON TEACHER GROWTH
        /// </summary>
        public BusinessLayer.TeacherGrowth_Chart.BO.ResponseGetBirthdayBO GetBirthdayDetail(BusinessLayer.TeacherGrowth_Chart.BO.GetBirthdayBO objGetBirthdayBO)
        {
            // This call uses the namespace segment Api and the static member _getinstance, both
            // spelled differently from the API and _getInstance used everywhere else. C# is
            // case-sensitive, so any change to this module's names must keep them exactly as
            // written.
            return BusinessLayer.TeacherGrowth_Chart.Api.GetBirthday._getinstance.GetBirthdayDetail(objGetBirthdayBO);
        }
        #endregion TEACHER GROWTH
        #region Transport
        /// <summary>
		/// StudentHoldControlSystem
        /// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseAssignFeeGroupToStudentBO StudentHoldControlSystem(BusinessLayer.GALMEVIO.BO.AssignFeeGroupToStudentBO objAssignFeeGroupToStudentBO)
        {
            // Sits in a region labelled Transport, but the hold control operation is served by the
            // GALMEVIO AssignFeeGroupToStudent object, which also backs GetStudentHoldType.
            return BusinessLayer.GALMEVIO.API.AssignFeeGroupToStudent._getInstance.StudentHoldControlSystem(objAssignFeeGroupToStudentBO);
        }
        #endregion
        #region Transport
        /// <summary>
		/// GetStudentHoldType
		/// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseAssignFeeGroupToStudentBO GetStudentHoldType(BusinessLayer.GALMEVIO.BO.StudentHoldTypeBO objStudentHoldTypeBO)
        {
            // Takes a StudentHoldTypeBO but returns the same ResponseAssignFeeGroupToStudentBO
            // type as StudentHoldControlSystem, so clients read hold types from that shared
            // response type.
            return BusinessLayer.GALMEVIO.API.AssignFeeGroupToStudent._getInstance.GetStudentHoldType(objStudentHoldTypeBO);
        }
        #endregion
        #region Certificate Print
        /// <summary>
        /// SaveGetCertificatePrint
        /// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseAssignFeeStructureBO SaveGetCertificatePrint(BusinessLayer.GALMEVIO.BO.AssignFeeStructureBO objCertificatePrintCountBO)
        {
            // Certificate print saving and reading go through GALMEVIO AssignFeeStructure with an
            // AssignFeeStructureBO, the same type used by CopyAssignFeeStructure and
            // MultipleDeleteAssignFeeStructure, whatever the parameter name suggests.
            return BusinessLayer.GALMEVIO.API.AssignFeeStructure._getInstance.SaveGetCertificatePrint(objCertificatePrintCountBO);
        }
        #endregion
        #region Report Card Subjects
        public BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetStudentSubjectsDetailsSubjectWise(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO)
        {
            // Served by Reportcard scholasticMaster, which also handles marks entry, class
            // toppers, class and section lists and re-appear form listings below.
            return BusinessLayer.Reportcard.API.scholasticMaster._getInstance.GetStudentSubjectsDetailsSubjectWise(objscholasticMasterBO);
        }
        #endregion
        #region LMS
        public BusinessLayer.LMSAPP.BO.ResponseBookMaster ImportBookByExcel(BusinessLayer.LMSAPP.BO.BookMaster objbook1)
        {
            // Whatever imported book data there is arrives inside the BookMaster object; no file
            // or spreadsheet is read at this level. This is the only LMSAPP operation here.
            return BusinessLayer.LMSAPP.API.BookStore._getInstance.ImportBookByExcel(objbook1);
        }
        #endregion
        #region Wallet
        /// <summary>
        /// SaveStudentWalletAmount
        /// </summary>
        public BusinessLayer.StockInventory.BO.ResponseStudentWalletAmountBO SaveStudentWalletAmount(BusinessLayer.StockInventory.BO.StudentWalletAmountBO objWalletMasterBO)
        {
            // Wallet amounts are saved through the StockInventory module's WalletMaster object,
            // the only use of that module in the class.
            return BusinessLayer.StockInventory.API.WalletMaster._getInstance.SaveStudentWalletAmount(objWalletMasterBO);
        }
        #endregion
        #region Results and Salary
        public BusinessLayer.GALMEVIO.BO.ResponseSaveRankBO StudentReportCardResults(BusinessLayer.GALMEVIO.BO.SaveRankBO objSaveRankBO)
        {
            // Report card results are produced by GALMEVIO SaveRank, a different module from the
            // Reportcard operations in the same region.
            return BusinessLayer.GALMEVIO.API.SaveRank._getInstance.StudentReportCardResults(objSaveRankBO);
        }
        public BusinessLayer.Reportcard.BO.ResponseData<List<BusinessLayer.Reportcard.BO.GetClassWiseRankBO>> ClassWiseTopper(BusinessLayer.Reportcard.BO.GetClassWiseRankBO obj)
        {
            // The request and each element of the returned list share the type GetClassWiseRankBO.
            // The result is wrapped as ResponseData of List, the one use of the generic List in
            // the class.
            return BusinessLayer.Reportcard.API.scholasticMaster._getInstance.ClassWiseTopper(obj);
        }
        public BusinessLayer.Reportcard.BO.ResponseStudentReappearSubjectBO GetStudentWiseReappearSubjectList(BusinessLayer.Reportcard.BO.StudentDetailsBO objStudentDetailsBO)
        {
            // Re-appear subjects come from Reportcard StudentReappearSubject through a
            // StudentDetailsBO. That object also handles the application form and its status
            // update further down.
            return BusinessLayer.Reportcard.API.StudentReappearSubject._getInstance.GetStudentWiseReappearSubjectList(objStudentDetailsBO);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetPendingSalaryMonths(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Salary queries travel in the VALRIVEX Student and ResponseStudent types. Pending
            // salary months and pending salary records are two separate business methods on that
            // one object.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetPendingSalaryMonths(objStudent);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetPedingStaffSalaryRecord(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // The method name is used exactly as it is declared in IBridaDex and in VALRIVEX
            // Student, spelling included.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetPedingStaffSalaryRecord(objStudent);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudent UpdateBalancePromote(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // A write on the Student object. Its log is read back only through
            // GetBalancePromoteLog, as a separate request.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.UpdateBalancePromote(objStudent);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetBalancePromoteLog(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Reads the log that UpdateBalancePromote adds to. Both calls use the same request
            // type.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetBalancePromoteLog(objStudent);
        }
        #endregion
        #region Late Fine
        public BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetFineTypeMaster(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO)
        {
            // The Late Fine operations, apart from the re-appear form, share GALMEVIO StudentFee
            // with StudentFeeBO/ResponseStudentFeeBO, as the lock fee operations do.
            return BusinessLayer.GALMEVIO.API.StudentFee._getInstance.GetFineTypeMaster(objStudentFeeBO);
        }
        public BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO SaveLateFineConfig(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO)
        {
            // Saves the late fine configuration. GetLateFineConfig reads it in a later,
            // independent request.
            return BusinessLayer.GALMEVIO.API.StudentFee._getInstance.SaveLateFineConfig(objStudentFeeBO);
        }
        public BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO GetLateFineConfig(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO)
        {
            // Returns whatever configuration the business layer holds; no caching happens at this
            // level.
            return BusinessLayer.GALMEVIO.API.StudentFee._getInstance.GetLateFineConfig(objStudentFeeBO);
        }
        public BusinessLayer.Reportcard.BO.ResponseStudentReappearSubjectBO AddUpdateGetStudentReAppearApplicationForm(BusinessLayer.Reportcard.BO.StudentDetailsBO objStudentDetailsBO)
        {
            // Placed in the Late Fine region but served by Reportcard StudentReappearSubject. The
            // combined add, update and get actions are all selected inside the business method,
            // not here.
            return BusinessLayer.Reportcard.API.StudentReappearSubject._getInstance.AddUpdateGetStudentReAppearApplicationForm(objStudentDetailsBO);
        }
        public BusinessLayer.GALMEVIO.BO.ResponseStudentFeeBO SaveLateFineExclusion(BusinessLayer.GALMEVIO.BO.StudentFeeBO objStudentFeeBO)
        {
            // Exclusions from late fines are stored through the same StudentFee object as the fine
            // configuration.
            return BusinessLayer.GALMEVIO.API.StudentFee._getInstance.SaveLateFineExclusion(objStudentFeeBO);
        }
        #endregion
        #region Scholastic Marks
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetCalculationTypeMaster(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Calculation type master data comes from VALRIVEX Student, not from the Reportcard
            // module that handles marks.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetCalculationTypeMaster(objStudent);
        }
        public BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryWithParticularExamToolNew(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO)
        {
            // Reading marks entry details and SaveScholasticMarksDetailsNew share
            // scholasticMasterBO and ResponsescholasticMasterBO, so a client can build the save
            // request from the same type it reads.
            return BusinessLayer.Reportcard.API.scholasticMaster._getInstance.GetScholasticDetailsForMarksEntryWithParticularExamToolNew(objscholasticMasterBO);
        }
        public BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO SaveScholasticMarksDetailsNew(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO)
        {
            // The write side of marks entry. No state from an earlier read is kept here, so the
            // save request must carry everything the business method needs.
            return BusinessLayer.Reportcard.API.scholasticMaster._getInstance.SaveScholasticMarksDetailsNew(objscholasticMasterBO);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO GetSchoolDetailCount(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO)
        {
            // School counts come from VALRIVEX BranchDetail, the same object used by
            // GetSchoolDetailList.
            return BusinessLayer.VALRIVEX.API.BranchDetail._getInstance.GetSchoolDetailCount(objBranchDetailBO);
        }
        #endregion
        #region
        public BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetBranchAndClassWiseAppliedReAppearForm(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO)
        {
            // Applied re-appear forms are listed through scholasticMaster. Their status is changed
            // through StudentReappearSubject, which uses a different request type.
            return BusinessLayer.Reportcard.API.scholasticMaster._getInstance.GetBranchAndClassWiseAppliedReAppearForm(objscholasticMasterBO);
        }
        public BusinessLayer.Reportcard.BO.ResponseStudentReappearSubjectBO UpdateStudentReAppearFormStatus(BusinessLayer.Reportcard.BO.StudentDetailsBO objStudentDetailsBO)
        {
            // Takes a StudentDetailsBO, not the scholasticMasterBO used to list the forms, so a
            // client has to move the identifying data between the two types.
            return BusinessLayer.Reportcard.API.StudentReappearSubject._getInstance.UpdateStudentReAppearFormStatus(objStudentDetailsBO);
        }
        #region
        public BusinessLayer.Reportcard.BO.ResponsescholasticMasterBO GetClass_SectionListBranchWise(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO)
        {
            // Class and section lists per branch from Reportcard scholasticMaster. The unnamed
            // nested region around it only groups code.
            return BusinessLayer.Reportcard.API.scholasticMaster._getInstance.GetClass_SectionListBranchWise(objscholasticMasterBO);
        }
        #endregion
        /// <summary>
		/// CreateExaminationNew
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO CreateExaminationNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Creates examinations through RALVINEX ReportCardTestType. CreateExaminationNewSchl
            // further down is a separate business method with the same types.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.CreateExaminationNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetExaminationNew
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Reads examinations back through the same object and types as CreateExaminationNew.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetExaminationNew(objReportCardTestTypeBO);
        }
        #endregion
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationSessionWiseMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            // Both arguments are forwarded in the order received. Their types differ, so swapping
            // them would not compile. The same StudentRegistration/Common pair appears in
            // GetDeleteStudentRegListForsessionwiseWithMultyMode and
            // SaveUpdateStudentRegistrationWithMultyMode.
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.SaveUpdateStudentRegistrationSessionWiseMultyMode(objStudentRegistration, objCommon);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseClassAndSubjectWiseStaffList AddUpdateAcademicClassMaster(BusinessLayer.VALRIVEX.BO.ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList)
        {
            // Academic class assignments are written through VALRIVEX ClassAndSubjectWiseStaffList
            // and read back by getAssignAcademicClassMaster with the same types.
            return BusinessLayer.VALRIVEX.API.ClassAndSubjectWiseStaffList._getInstance.AddUpdateAcademicClassMaster(objClassAndSubjectWiseStaffList);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseClassAndSubjectWiseStaffList getAssignAcademicClassMaster(BusinessLayer.VALRIVEX.BO.ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList)
        {
            // The lower-case first letter is part of the operation name and must match the
            // contract exactly.
            return BusinessLayer.VALRIVEX.API.ClassAndSubjectWiseStaffList._getInstance.getAssignAcademicClassMaster(objClassAndSubjectWiseStaffList);
        }
        /// <summary>
        /// GetSchoolDetailList
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseBranchDetailBO GetSchoolDetailList(BusinessLayer.VALRIVEX.BO.BranchDetailBO objBranchDetailBO)
        {
            // The list counterpart of GetSchoolDetailCount, on the same object and with the same
            // types.
            return BusinessLayer.VALRIVEX.API.BranchDetail._getInstance.GetSchoolDetailList(objBranchDetailBO);
        }
        public BusinessLayer.CommonClass.ResponseClass<BusinessLayer.Reportcard.BO.scholasticMasterBO> GetStudentRegularReAppearExamRecord(BusinessLayer.Reportcard.BO.scholasticMasterBO objscholasticMasterBO)
        {
            // Unlike the other Reportcard operations, the reply is wrapped in the generic
            // CommonClass.ResponseClass of scholasticMasterBO rather than in
            // ResponsescholasticMasterBO.
            return BusinessLayer.Reportcard.API.scholasticMaster._getInstance.GetStudentRegularReAppearExamRecord(objscholasticMasterBO);
        }
        /// <summary>
		/// GetExaminationToolNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // GetExaminationToolNew, AssignToolsSubjectWiseNew, GetAssignedToolsNew and
            // UnAssignToolsNew all use ReportCardTestTypeBO and ResponseReportCardTestTypeBO on
            // one object.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetExaminationToolNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// AssignToolsSubjectWiseNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignToolsSubjectWiseNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Subject-wise tool assignment. Undoing it is a separate request, UnAssignToolsNew.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.AssignToolsSubjectWiseNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetAssignedToolsNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetAssignedToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Reads the assignments that AssignToolsSubjectWiseNew writes.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetAssignedToolsNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// UnAssignToolsNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO UnAssignToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Removes tool assignments through the same object that creates them.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.UnAssignToolsNew(objReportCardTestTypeBO);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentListforExam(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Students for an exam are listed by VALRIVEX Student, not by the RALVINEX examination
            // object.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetStudentListforExam(objStudent);
        }
        #region Examination and Fee Structure
        /// <summary>
        /// CreateExaminationNewSchl
        /// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO CreateExaminationNewSchl(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // A separate business method from CreateExaminationNew, with identical request and
            // response types.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.CreateExaminationNewSchl(objReportCardTestTypeBO);
        }
        /// <summary>
		/// CopyAssignFeeStructure
		/// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseAssignFeeStructureBO CopyAssignFeeStructure(BusinessLayer.GALMEVIO.BO.AssignFeeStructureBO objCopyAssignFeeStructureBO)
        {
            // Copying fee structures shares GALMEVIO AssignFeeStructure with certificate printing
            // and multiple delete.
            return BusinessLayer.GALMEVIO.API.AssignFeeStructure._getInstance.CopyAssignFeeStructure(objCopyAssignFeeStructureBO);
        }
        /// <summary>
		/// SaveMultipleRouteMaster
		/// </summary>
        public BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveMultipleRouteMaster(BusinessLayer.Transport.BO.RouteMasterBO objSaveMultipleRouteMasterBO)
        {
            // Multiple routes are saved through Transport RouteMaster, which also handles
            // terminals in SaveGetUpdateMultipleTerminalMaster with the same types.
            return BusinessLayer.Transport.API.RouteMaster._getInstance.SaveMultipleRouteMaster(objSaveMultipleRouteMasterBO);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudent SaveStaffSalaryAdjustmentRecord(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Salary adjustments are written through VALRIVEX Student and read back by
            // GetSalaryAdjustment.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.SaveStaffSalaryAdjustmentRecord(objStudent);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetSalaryAdjustment(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Reads adjustments saved by SaveStaffSalaryAdjustmentRecord in an earlier request.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetSalaryAdjustment(objStudent);
        }
        #endregion
        /// <summary>
		/// AddExamToolNewSchl
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AddExamToolNewSchl(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Adding exam tools and the semi-tool operations below all run through RALVINEX
            // ReportCardTestType with the shared ReportCardTestTypeBO.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.AddExamToolNewSchl(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetAssignedSemiToolsNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetAssignedSemiToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Assigned semi-tools are read here. GetAssignedToolsforsemitoolNew is a different
            // business method with the same types.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetAssignedSemiToolsNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetAssignedToolsforsemitoolNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetAssignedToolsforsemitoolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Differs from GetAssignedSemiToolsNew only in the business method it calls.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetAssignedToolsforsemitoolNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// AssignSemiToolsSubjectWiseNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignSemiToolsSubjectWiseNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Semi-tool assignment per subject. Assigned semi-tools are read back by the two
            // operations above.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.AssignSemiToolsSubjectWiseNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetExaminationSemiToolNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetExaminationSemiToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Lists the semi-tools available for an examination through the same object.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetExaminationSemiToolNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetCoScholasticExaminationToolNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetCoScholasticExaminationToolNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // The co-scholastic operations mirror the scholastic tool operations on the same
            // object and with the same types.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetCoScholasticExaminationToolNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// GetCoScholasticAssignedToolsNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO GetCoScholasticAssignedToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Reads the assignments that AssignCoScholasticToolsNew makes.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.GetCoScholasticAssignedToolsNew(objReportCardTestTypeBO);
        }
        /// <summary>
		/// AssignCoScholasticToolsNew
		/// </summary>
        public BusinessLayer.RALVINEX.BO.ResponseReportCardTestTypeBO AssignCoScholasticToolsNew(BusinessLayer.RALVINEX.BO.ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Co-scholastic tool assignment. Reading is done by a separate request.
            return BusinessLayer.RALVINEX.API.ReportCardTestType._getInstance.AssignCoScholasticToolsNew(objReportCardTestTypeBO);
        }
        #region Salary Payment
        public BusinessLayer.VALRIVEX.BO.ResponseStudent DeleteSalaryPayment(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // A delete routed through VALRIVEX Student. Nothing here asks for confirmation or
            // checks what is deleted.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.DeleteSalaryPayment(objStudent);
        }
        #endregion
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStaffSalaryPaymentStatusdeactivate(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Payment status is read through VALRIVEX Student, the same object that deletes salary
            // payments.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetStaffSalaryPaymentStatusdeactivate(objStudent);
        }
        #region Fee Structure
        /// <summary>
		/// MultipleDeleteAssignFeeStructure
		/// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseAssignFeeStructureBO MultipleDeleteAssignFeeStructure(BusinessLayer.GALMEVIO.BO.AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO)
        {
            // Deletes several fee structure assignments in one request. How many, and which ones,
            // is decided inside the AssignFeeStructureBO.
            return BusinessLayer.GALMEVIO.API.AssignFeeStructure._getInstance.MultipleDeleteAssignFeeStructure(objMultipleDeleteAssignFeeStructureBO);
        }
        #endregion
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetRegistrationPaymentDetailWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration)
        {
            // Takes only a StudentRegistration, with no Common object, unlike the other MultyMode
            // registration operations.
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.GetRegistrationPaymentDetailWithMultyMode(objStudentRegistration);
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegListForsessionwiseWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            // Forwards both the registration and the Common object in the order received.
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.GetDeleteStudentRegListForsessionwiseWithMultyMode(objStudentRegistration, objCommon);
        }
        /// <summary>
		/// SaveGetUpdateMultipleTerminalMaster
		/// </summary>
        public BusinessLayer.Transport.BO.ResponseRouteMasterBO SaveGetUpdateMultipleTerminalMaster(BusinessLayer.Transport.BO.RouteMasterBO objSaveGetUpdateMultipleTerminalMasterBO)
        {
            // Terminal records use RouteMaster and RouteMasterBO, the same types as
            // SaveMultipleRouteMaster.
            return BusinessLayer.Transport.API.RouteMaster._getInstance.SaveGetUpdateMultipleTerminalMaster(objSaveGetUpdateMultipleTerminalMasterBO);
        }
        public BusinessLayer.RALVINEX.BO.ResponseAttendance GetDayMaster(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            // Day master data comes from the Attendance object shared with the attendance
            // operations.
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.GetDayMaster(objectAttendanceBo);
        }
        #region Attendance Group
        public BusinessLayer.RALVINEX.BO.ResponseAttendance AttendanceGroupMasterCRUD(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            // Create, read, update and delete all go through this single operation. The choice
            // among them is not made here; the whole request is handed to the business method.
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.AttendanceGroupMasterCRUD(objectAttendanceBo);
        }
        #endregion
        #region Attendance Group Mapping
        /// <summary>
        /// SaveStudentAttendanceGroupMapping
        /// </summary>        
        public BusinessLayer.RALVINEX.BO.ResponseAttendance SaveStudentAttendanceGroupMapping(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            // Mapping save, get and delete are three separate operations on the same Attendance
            // object and types.
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.SaveStudentAttendanceGroupMapping(objectAttendanceBo);
        }
        /// <summary>
        /// GetStudentAttendanceGroupMapping
        /// </summary>        
        public BusinessLayer.RALVINEX.BO.ResponseAttendance GetStudentAttendanceGroupMapping(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            // Reads mappings stored by SaveStudentAttendanceGroupMapping.
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.GetStudentAttendanceGroupMapping(objectAttendanceBo);
        }
        /// <summary>
        /// DeleteStudentAttendanceGroupMapping
        /// </summary>        
        public BusinessLayer.RALVINEX.BO.ResponseAttendance DeleteStudentAttendanceGroupMapping(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            // Removes mappings through the same object and types that save them.
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.DeleteStudentAttendanceGroupMapping(objectAttendanceBo);
        }
        #endregion



        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            // A separate business method from SaveUpdateStudentRegistrationSessionWiseMultyMode,
            // with identical parameters and return type.
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.SaveUpdateStudentRegistrationWithMultyMode(objStudentRegistration, objCommon);
        }
        #region Student Attendance
        public BusinessLayer.RALVINEX.BO.ResponseAttendance SaveStudentAttendance(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            // Saves attendance. GetStudentAttendanceReport reads it in a separate request on the
            // same object.
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.SaveStudentAttendance(objectAttendanceBo);
        }

        public BusinessLayer.RALVINEX.BO.ResponseAttendance GetStudentAttendanceReport(BusinessLayer.RALVINEX.BO.AttendanceBo objectAttendanceBo)
        {
            // Reads attendance through the same Attendance object that SaveStudentAttendance
            // writes to.
            return BusinessLayer.RALVINEX.API.Attendance._getInstance.GetStudentAttendanceReport(objectAttendanceBo);
        }
        #endregion
        /// <summary>
		/// SaveGetUpdateMultipleMonthMaster
		/// </summary>
        public BusinessLayer.GALMEVIO.BO.ResponseFeeMonthMasterBO SaveGetUpdateMultipleMonthMaster(BusinessLayer.GALMEVIO.BO.FeeMonthMasterBO objSaveGetUpdateMultipleMonthMasterBO)
        {
            // Month master records are saved, read and updated through GALMEVIO FeeMonthMaster,
            // the only operation in the class that uses that object.
            return BusinessLayer.GALMEVIO.API.FeeMonthMaster._getInstance.SaveGetUpdateMultipleMonthMaster(objSaveGetUpdateMultipleMonthMasterBO);
        }
    }
}
