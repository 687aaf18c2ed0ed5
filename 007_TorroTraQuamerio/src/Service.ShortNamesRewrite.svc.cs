using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.API;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.EnquiryBot.API;
using BusinessLayer.EnquiryBot.BO;
using BusinessLayer.Parent.API;
using BusinessLayer.Parent.BO;
using BusinessLayer.GALMEVIO.API;
using BusinessLayer.GALMEVIO.BO;
using BusinessLayer.RALVINEX.API;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.Reportcard.API;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.TeacherGrowth_Chart.Api;
using BusinessLayer.TeacherGrowth_Chart.BO;
using BusinessLayer.LMSAPP.API;
using BusinessLayer.LMSAPP.BO;
using BusinessLayer.StockInventory.API;
using BusinessLayer.StockInventory.BO;
using BusinessLayer.Transport.API;
using BusinessLayer.Transport.BO;
using System;
using System.Collections.Generic;
using Student = BusinessLayer.VALRIVEX.BO.Student;
using StudentRegistration = BusinessLayer.VALRIVEX.BO.StudentRegistration;
using ClassAndSubjectWiseStaffList = BusinessLayer.VALRIVEX.BO.ClassAndSubjectWiseStaffList;


namespace TorroTra.Quamerio
{
    public partial class BridaDex : IBridaDex
    {
        /// <summary>
        /// Each member of this partial class implements the matching IBridaDex operation and only
        /// forwards the request to a business-layer singleton. Nothing is validated here, so a null
        /// or incomplete request reaches the business layer unchanged, and its reply goes back to
        /// the caller as is.
        /// </summary>
        public ResponseStudent GetStudentDetailForSLCByAdmissionNumber(Student objStudent)
        {
            // The Student alias at the top binds the short name Student to the BO type, so the API
            // class has to be named by its full namespace here. Shortening it to
            // Student._getInstance would point at the BO type and fail to compile or call the
            // wrong member.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetStudentDetailForSLCByAdmissionNumber(objStudent);
        }
         /* <summary>
        Description : 1.GetLockFeeStatus and InsertUpdateLockFee (Developer Monitoring)
        </summary>*/

        public ResponseStudentFeeBO GetLockFeeStatus(StudentFeeBO objStudentFeeBO)
        {
            // The lock status is read through the same StudentFee singleton that
            // InsertUpdateLockFee writes through. Both calls share one request type.
            return StudentFee._getInstance.GetLockFeeStatus(objStudentFeeBO);
        }
        public ResponseStudentFeeBO InsertUpdateLockFee(StudentFeeBO objStudentFeeBO)
        {
            // This method both inserts and updates. Which of the two happens is decided inside the
            // business layer from the request contents, not here.
            return StudentFee._getInstance.InsertUpdateLockFee(objStudentFeeBO);
        }
        public ResponseStudentFeeBO GetLockFeeStatusForParticularBranchId(StudentFeeBO objStudentFeeBO)
        {
            // This call has the same request and response types as GetLockFeeStatus. The method
            // name suggests it is meant for a single branch.
            return StudentFee._getInstance.GetLockFeeStatusForParticularBranchId(objStudentFeeBO);
        }
        public ResponseGetBirthdayBO GetBirthdayDetail(GetBirthdayBO objGetBirthdayBO)
        {
            // GetBirthday exposes its singleton as _getinstance, in lower case, unlike the other
            // classes here. Keep the casing when editing this call.
            return GetBirthday._getinstance.GetBirthdayDetail(objGetBirthdayBO);
        }
        /* <summary>
         Description : 1.StudentHoldControlSystem (Developer Monitoring)
         </summary> */
        public ResponseAssignFeeGroupToStudentBO StudentHoldControlSystem(AssignFeeGroupToStudentBO objAssignFeeGroupToStudentBO)
        {
            // The request and response use the fee-group assignment types even though this is the
            // hold control call.
            return AssignFeeGroupToStudent._getInstance.StudentHoldControlSystem(objAssignFeeGroupToStudentBO);
        }
        /* <summary>
         Description : 1.GetStudentHoldType (Developer Monitoring)
         </summary> */
        public ResponseAssignFeeGroupToStudentBO GetStudentHoldType(StudentHoldTypeBO objStudentHoldTypeBO)
        {
            // The request type is StudentHoldTypeBO, but the reply uses the same response type as
            // StudentHoldControlSystem.
            return AssignFeeGroupToStudent._getInstance.GetStudentHoldType(objStudentHoldTypeBO);
        }

        /* <summary>
         Description : 1.SaveGetCertificatePrint (Developer Monitoring)
         </summary> */
        public ResponseAssignFeeStructureBO SaveGetCertificatePrint(AssignFeeStructureBO objCertificatePrintCountBO)
        {
            // One call both saves and returns the certificate print data. It goes through the
            // AssignFeeStructure singleton.
            return AssignFeeStructure._getInstance.SaveGetCertificatePrint(objCertificatePrintCountBO);
        }
        /*<summary>
            Discription : For Get Student All Subjects Details ( Scholastic or Non-Scholastic )
            </summary>*/
        public ResponsescholasticMasterBO GetStudentSubjectsDetailsSubjectWise(scholasticMasterBO objscholasticMasterBO)
        {
            // The request may cover scholastic or non-scholastic subjects. Which one is read from
            // the request by the business layer.
            return scholasticMaster._getInstance.GetStudentSubjectsDetailsSubjectWise(objscholasticMasterBO);
        }
        /*<summary>
        Description : For Library Management System (LMS) - Import Book By Excel
        </summary>*/
        public ResponseBookMaster ImportBookByExcel(BookMaster objbook1)
        {
            // The whole book import, including reading the Excel content, happens in the BookStore
            // business class.
            return BookStore._getInstance.ImportBookByExcel(objbook1);
        }
        //<summary>
        //Description - Save Student Wallet Active And Deactivate Amount In Wallet Master
        //</summary>
        public ResponseStudentWalletAmountBO SaveStudentWalletAmount(StudentWalletAmountBO objWalletMasterBO)
        {
            // This sets a wallet amount to active or deactivated in one call. The response type is
            // specific to wallet amounts.
            return WalletMaster._getInstance.SaveStudentWalletAmount(objWalletMasterBO);
        }
        //<summary>
        //Description - This function is used to get the calculation talley for the student report card.
        //</summary>
        public ResponseSaveRankBO StudentReportCardResults(SaveRankBO objSaveRankBO)
        {
            // The report card results come from the SaveRank singleton, not from scholasticMaster.
            return SaveRank._getInstance.StudentReportCardResults(objSaveRankBO);
        }
        //<summary>
        //Description - This function is used to Class Wise Topper
        //</summary>
        public ResponseData<List<GetClassWiseRankBO>> ClassWiseTopper(GetClassWiseRankBO obj)
        {
            // Unlike most calls here, this one returns the generic ResponseData wrapper around a
            // list. Callers must read it accordingly.
            return scholasticMaster._getInstance.ClassWiseTopper(obj);
        }
        //<summary>
        //Description - This function is used to Student ReAppear Subject List
        //</summary>
        public ResponseStudentReappearSubjectBO GetStudentWiseReappearSubjectList(StudentDetailsBO objStudentDetailsBO)
        {
            // The reappear subject list is keyed by a StudentDetailsBO request.
            return StudentReappearSubject._getInstance.GetStudentWiseReappearSubjectList(objStudentDetailsBO);
        }
        /* <summary>
         Description : Get Pending Salary Details Of Month Wise 
         </summary> */
        public ResponseStudent GetPendingSalaryMonths(Student objStudent)
        {
            // Salary calls reuse the Student request and response types and go through the EIAPP
            // Student API singleton.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetPendingSalaryMonths(objStudent);
        }
        /* <summary>
        Description : Get Pending Salary Details Of Staff Wise On Particular Month 
        </summary> */
        public ResponseStudent GetPedingStaffSalaryRecord(Student objStudent)
        {
            // This keeps the existing operation name, spelling included, so it still matches the
            // contract.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetPedingStaffSalaryRecord(objStudent);
        }
        /* <summary>
       Description : To Update Balance Promoted
       </summary> */
        public ResponseStudent UpdateBalancePromote(Student objStudent)
        {
            // This is an update, so repeating the call repeats the write in the business layer.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.UpdateBalancePromote(objStudent);
        }
        /* <summary>
        Description :  To Get Balance Promote Logs
        </summary> */
        public ResponseStudent GetBalancePromoteLog(Student objStudent)
        {
            // Reads the log that UpdateBalancePromote adds to, through the same singleton.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetBalancePromoteLog(objStudent);
        }
        /* <summary>
        Description :  Get Fine Master (Developer Monitoring)
        </summary> */
        public ResponseStudentFeeBO GetFineTypeMaster(StudentFeeBO objStudentFeeBO)
        {
            // The fine type master shares the StudentFee request and response types with the lock
            // fee calls.
            return StudentFee._getInstance.GetFineTypeMaster(objStudentFeeBO);
        }
        /* <summary>
        Description :  Save Late Fine Config (Developer Monitoring)
        </summary> */
        public ResponseStudentFeeBO SaveLateFineConfig(StudentFeeBO objStudentFeeBO)
        {
            // The save and get late fine config calls use the same request type. A saved config is
            // read back through GetLateFineConfig.
            return StudentFee._getInstance.SaveLateFineConfig(objStudentFeeBO);
        }
        /* <summary>
        Description :  Get Late Fine Config (Developer Monitoring)
        </summary> */
        public ResponseStudentFeeBO GetLateFineConfig(StudentFeeBO objStudentFeeBO)
        {
            // Returns the config written by SaveLateFineConfig.
            return StudentFee._getInstance.GetLateFineConfig(objStudentFeeBO);
        }
        /*<summary>
         Description : Add Update Get Student ReAppear Application Form
         </summary>*/
        public ResponseStudentReappearSubjectBO AddUpdateGetStudentReAppearApplicationForm(StudentDetailsBO objStudentDetailsBO)
        {
            // One call covers add, update and get. The business layer picks the action from the
            // request.
            return StudentReappearSubject._getInstance.AddUpdateGetStudentReAppearApplicationForm(objStudentDetailsBO);
        }
        /* <summary>
        Description :   Save Student Late Fine Exclusion Details(DeveloperMonitoring)
        </summary> */
        public ResponseStudentFeeBO SaveLateFineExclusion(StudentFeeBO objStudentFeeBO)
        {
            // Exclusions are saved through the same StudentFee singleton as the late fine config.
            return StudentFee._getInstance.SaveLateFineExclusion(objStudentFeeBO);
        }
        /* <summary>
       Description :  To Get Calculation Type Masters (Developer Monitoring)
       </summary> */
        public ResponseStudent GetCalculationTypeMaster(Student objStudent)
        {
            // This is a master lookup that still uses the Student request and response types.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetCalculationTypeMaster(objStudent);
        }
        /*<summary>
         Description : Auto Marks Entery
         </summary>*/
        public ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryWithParticularExamToolNew(scholasticMasterBO objscholasticMasterBO)
        {
            // Marks entry is loaded here and saved through SaveScholasticMarksDetailsNew. Both go
            // through the same singleton.
            return scholasticMaster._getInstance.GetScholasticDetailsForMarksEntryWithParticularExamToolNew(objscholasticMasterBO);
        }
        public ResponsescholasticMasterBO SaveScholasticMarksDetailsNew(scholasticMasterBO objscholasticMasterBO)
        {
            // Pairs with the marks entry getter above and uses the same request type.
            return scholasticMaster._getInstance.SaveScholasticMarksDetailsNew(objscholasticMasterBO);
        }
        /*<summary>
        Description : For Get School Count
        </summary>*/
        public ResponseBranchDetailBO GetSchoolDetailCount(BranchDetailBO objBranchDetailBO)
        {
            // Count and list both go through BranchDetail. See GetSchoolDetailList.
            return BranchDetail._getInstance.GetSchoolDetailCount(objBranchDetailBO);
        }
        /*<summary>
        Description : Get Branch And Class Wise Applied ReAppear Form
        </summary>*/
        public ResponsescholasticMasterBO GetBranchAndClassWiseAppliedReAppearForm(scholasticMasterBO objscholasticMasterBO)
        {
            // The applied forms returned here change status through
            // UpdateStudentReAppearFormStatus.
            return scholasticMaster._getInstance.GetBranchAndClassWiseAppliedReAppearForm(objscholasticMasterBO);
        }
        /*<summary>
        Description : Update Student ReAppear Form Status
        </summary>*/
        public ResponseStudentReappearSubjectBO UpdateStudentReAppearFormStatus(StudentDetailsBO objStudentDetailsBO)
        {
            // The status update goes through the StudentReappearSubject singleton, not
            // scholasticMaster.
            return StudentReappearSubject._getInstance.UpdateStudentReAppearFormStatus(objStudentDetailsBO);
        }
        /*<summary>
        Discription : Get Class_Section List Branch Wise
        </summary>*/
        public ResponsescholasticMasterBO GetClass_SectionListBranchWise(scholasticMasterBO objscholasticMasterBO)
        {
            // The underscore in the name is part of the contract member name.
            return scholasticMaster._getInstance.GetClass_SectionListBranchWise(objscholasticMasterBO);
        }
        /*<summary>
Description : Create ReportCard Examination
</summary>*/
        public ResponseReportCardTestTypeBO CreateExaminationNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Created examinations are listed through GetExaminationNew.
            return ReportCardTestType._getInstance.CreateExaminationNew(objReportCardTestTypeBO);
        }
        /*<summary>
Description : Get Examination List
</summary>*/
        public ResponseReportCardTestTypeBO GetExaminationNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetExaminationNew(objReportCardTestTypeBO);
        }
        /*<summary>
Discription : For Save Update Student Registration Session Wise Multy Mode
</summary>*/
        public ResponseStudentRegistration SaveUpdateStudentRegistrationSessionWiseMultyMode(StudentRegistration objStudentRegistration, Common objCommon)
        {
            // Both arguments are passed through in the same order. The StudentRegistration alias
            // points at the BO type, so the API class is named in full.
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.SaveUpdateStudentRegistrationSessionWiseMultyMode(objStudentRegistration, objCommon);
        }
        /*
           Discription : For AddUpdate Academic Class Master Branch Wise 
        */
        public ResponseClassAndSubjectWiseStaffList AddUpdateAcademicClassMaster(ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList)
        {
            // The ClassAndSubjectWiseStaffList alias names the BO type, so the API singleton must
            // be reached through its full namespace. Do not shorten it.
            return BusinessLayer.VALRIVEX.API.ClassAndSubjectWiseStaffList._getInstance.AddUpdateAcademicClassMaster(objClassAndSubjectWiseStaffList);
        }
        /*
           Discription : For Get Assigned Academic Class Master Branch Wise 
        */
        public ResponseClassAndSubjectWiseStaffList getAssignAcademicClassMaster(ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList)
        {
            // The lower-case first letter is part of the contract member name. Renaming it here
            // alone breaks the interface implementation.
            return BusinessLayer.VALRIVEX.API.ClassAndSubjectWiseStaffList._getInstance.getAssignAcademicClassMaster(objClassAndSubjectWiseStaffList);
        }
        /* <summary>
         Description : Get School List By Branch Id
         </summary> */
        public ResponseBranchDetailBO GetSchoolDetailList(BranchDetailBO objBranchDetailBO)
        {
            return BranchDetail._getInstance.GetSchoolDetailList(objBranchDetailBO);
        }
        /*<summary>
        Description : Get Student Regular ReAppear Exam Record To Create Exam
        </summary>*/
        public ResponseClass<scholasticMasterBO> GetStudentRegularReAppearExamRecord(scholasticMasterBO objscholasticMasterBO)
        {
            // This call returns the generic ResponseClass wrapper rather than
            // ResponsescholasticMasterBO.
            return scholasticMaster._getInstance.GetStudentRegularReAppearExamRecord(objscholasticMasterBO);
        }
        /*<summary>
Description : Get Examination Tool List
</summary>*/
        public ResponseReportCardTestTypeBO GetExaminationToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetExaminationToolNew(objReportCardTestTypeBO);
        }
        /*<summary>
Description : Save Subject Wise Tools Info
</summary>*/
        public ResponseReportCardTestTypeBO AssignToolsSubjectWiseNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Tools assigned here are read back with GetAssignedToolsNew and removed with
            // UnAssignToolsNew.
            return ReportCardTestType._getInstance.AssignToolsSubjectWiseNew(objReportCardTestTypeBO);
        }
        /*<summary>
Description : Get Assigned Tools 
</summary>*/
        public ResponseReportCardTestTypeBO GetAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetAssignedToolsNew(objReportCardTestTypeBO);
        }
        /*<summary>
Description : Unassign Tools 
</summary>*/
        public ResponseReportCardTestTypeBO UnAssignToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.UnAssignToolsNew(objReportCardTestTypeBO);
        }
        /* <summary>
        Description : Get Student Detail For Exam By Admin Number
        </summary> */
        public ResponseStudent GetStudentListforExam(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetStudentListforExam(objStudent);
        }
        /*<summary>
Description : Create ReportCard Examination
</summary>*/

        public ResponseReportCardTestTypeBO CreateExaminationNewSchl(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // This is a separate operation from CreateExaminationNew, though both take the same
            // request type.
            return ReportCardTestType._getInstance.CreateExaminationNewSchl(objReportCardTestTypeBO);
        }
        ///<summary>
        ///Description : Copy assigned fee structure
        ///</summary>
        public ResponseAssignFeeStructureBO CopyAssignFeeStructure(AssignFeeStructureBO objCopyAssignFeeStructureBO)
        {
            // Copy and multiple delete of fee structures both go through AssignFeeStructure.
            return AssignFeeStructure._getInstance.CopyAssignFeeStructure(objCopyAssignFeeStructureBO);
        }
        ///<summary>
        ///Description : For save multiple route data
        ///</summary>
        public ResponseRouteMasterBO SaveMultipleRouteMaster(RouteMasterBO objSaveMultipleRouteMasterBO)
        {
            // Multiple routes go through one request object. Saving them as a batch is handled in
            // RouteMaster.
            return RouteMaster._getInstance.SaveMultipleRouteMaster(objSaveMultipleRouteMasterBO);
        }
        ///<summary>
        ///Description : For Save Staff Salary Adjustment
        ///</summary>
        public ResponseStudent SaveStaffSalaryAdjustmentRecord(Student objStudent)
        {
            // Adjustments saved here are read with GetSalaryAdjustment and removed with
            // DeleteSalaryAdjustment.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.SaveStaffSalaryAdjustmentRecord(objStudent);
        }
        ///<summary>
        ///Description : For Get Salary Adjustment Record
        ///</summary>
        public ResponseStudent GetSalaryAdjustment(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetSalaryAdjustment(objStudent);
        }
        /// <summary>
        ///Description : For Save Examination Tools
        ///</summary>
        public ResponseReportCardTestTypeBO AddExamToolNewSchl(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.AddExamToolNewSchl(objReportCardTestTypeBO);
        }

        /*<summary>
Description : Get Assigned semi Tools 
</summary>*/
        public ResponseReportCardTestTypeBO GetAssignedSemiToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetAssignedSemiToolsNew(objReportCardTestTypeBO);
        }
        /*<summary>
Description : Get Assigned Tools For Semi Tool
</summary>*/
        public ResponseReportCardTestTypeBO GetAssignedToolsforsemitoolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetAssignedToolsforsemitoolNew(objReportCardTestTypeBO);
        }

        /*<summary>
Description : Save Subject Wise Semi Tools Info
</summary>*/
        public ResponseReportCardTestTypeBO AssignSemiToolsSubjectWiseNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Semi tools have their own assign, get and list operations, separate from the regular
            // tool calls.
            return ReportCardTestType._getInstance.AssignSemiToolsSubjectWiseNew(objReportCardTestTypeBO);
        }

        /*<summary>
Description : Get Examination Semi Tool List
</summary>*/
        public ResponseReportCardTestTypeBO GetExaminationSemiToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetExaminationSemiToolNew(objReportCardTestTypeBO);
        }

        /*<summary>
Description : Get Examination Co Scholastic List
</summary>*/
        public ResponseReportCardTestTypeBO GetCoScholasticExaminationToolNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetCoScholasticExaminationToolNew(objReportCardTestTypeBO);
        }

        /*<summary>
Description : Get Assigned Co Scholastic Tools 
</summary>*/
        public ResponseReportCardTestTypeBO GetCoScholasticAssignedToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            return ReportCardTestType._getInstance.GetCoScholasticAssignedToolsNew(objReportCardTestTypeBO);
        }
        /*<summary>
Description : Save Subject Wise Tools Info CoScholastic
</summary>*/
        public ResponseReportCardTestTypeBO AssignCoScholasticToolsNew(ReportCardTestTypeBO objReportCardTestTypeBO)
        {
            // Co-scholastic tools are assigned through a different operation from scholastic
            // tools.
            return ReportCardTestType._getInstance.AssignCoScholasticToolsNew(objReportCardTestTypeBO);
        }
        /* <summary>
        Description : Delete salary payment data
        </summary> */
        public ResponseStudent DeleteSalaryPayment(Student objStudent)
        {
            // This delete goes through the same Student API singleton as the salary reads.
            return BusinessLayer.VALRIVEX.API.Student._getInstance.DeleteSalaryPayment(objStudent);
        }
        /// <summary> 
        ///Description : For Get ONLY Staff Pending Salary Details
        ///</summary>  
        public ResponseStudent GetStaffSalaryPaymentStatusdeactivate(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetStaffSalaryPaymentStatusdeactivate(objStudent);
        }
        ///<summary>
        ///Description : For delete multiple assigned fee structures
        ///</summary>
        public ResponseAssignFeeStructureBO MultipleDeleteAssignFeeStructure(AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO)
        {
            // Several structures are deleted in one request. How a partial failure is handled is
            // decided by the business layer.
            return AssignFeeStructure._getInstance.MultipleDeleteAssignFeeStructure(objMultipleDeleteAssignFeeStructureBO);
        }
        /*<summary>
Discription : For Get Registration Payment Detail Multy Mode
</summary>*/
        public ResponseStudentRegistration GetRegistrationPaymentDetailWithMultyMode(StudentRegistration objStudentRegistration)
        {
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.GetRegistrationPaymentDetailWithMultyMode(objStudentRegistration);
        }
        /*<summary>
Discription : For Get Delete Student Registration List Multy Mode
</summary>*/
        public ResponseStudentRegistration GetDeleteStudentRegListForsessionwiseWithMultyMode(StudentRegistration objStudentRegistration, Common objCommon)
        {
            // This takes the Common object as a second argument, like the save registration calls.
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.GetDeleteStudentRegListForsessionwiseWithMultyMode(objStudentRegistration, objCommon);
        }///<summary>
         ///Description : For save multiple terminal data
         ///</summary>
        public ResponseRouteMasterBO SaveGetUpdateMultipleTerminalMaster(RouteMasterBO objSaveGetUpdateMultipleTerminalMasterBO)
        {
            // One call saves, gets and updates terminals. The business layer chooses the action.
            return RouteMaster._getInstance.SaveGetUpdateMultipleTerminalMaster(objSaveGetUpdateMultipleTerminalMasterBO);
        }
        /// <summary>
        /// Description - Get List Of Day In Attendance
        /// </summary>
        public ResponseAttendance GetDayMaster(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetDayMaster(objectAttendanceBo);
        }
        /// <summary> 
        /// Discription - For Attendance Group Master CRUD operation
        /// </summary>
        public ResponseAttendance AttendanceGroupMasterCRUD(AttendanceBo objectAttendanceBo)
        {
            // One call covers create, read, update and delete for attendance groups.
            return Attendance._getInstance.AttendanceGroupMasterCRUD(objectAttendanceBo);
        }

        /// <summary>
        /// Description - Save Student Attendance Group Mapping
        /// </summary>
        public ResponseAttendance SaveStudentAttendanceGroupMapping(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.SaveStudentAttendanceGroupMapping(objectAttendanceBo);
        }

        /// <summary>
        /// Discription - Get Student Attendance Group Mapping
        /// </summary>
        public ResponseAttendance GetStudentAttendanceGroupMapping(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetStudentAttendanceGroupMapping(objectAttendanceBo);
        }

        /// <summary>
        /// Discription -Delete Student Attendance Group Mapping
        /// </summary>
        public ResponseAttendance DeleteStudentAttendanceGroupMapping(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.DeleteStudentAttendanceGroupMapping(objectAttendanceBo);
        }
        /*<summary>
        Discription : For save creaet Student Registration Multy Mode
        </summary>*/
        public ResponseStudentRegistration SaveUpdateStudentRegistrationWithMultyMode(StudentRegistration objStudentRegistration, Common objCommon)
        {
            return BusinessLayer.VALRIVEX.API.StudentRegistration._getInstance.SaveUpdateStudentRegistrationWithMultyMode(objStudentRegistration, objCommon);
        }
        /// <summary>
        /// Description - Save Student Attendance
        /// </summary>
        public ResponseAttendance SaveStudentAttendance(AttendanceBo objectAttendanceBo)
        {
            // The web and app attendance calls are separate operations on the same Attendance
            // singleton.
            return Attendance._getInstance.SaveStudentAttendance(objectAttendanceBo);
        }
        /// <summary>
        /// Description - Get Student Attendance Report
        /// </summary>
        public ResponseAttendance GetStudentAttendanceReport(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetStudentAttendanceReport(objectAttendanceBo);
        }

        ///<summary>
        ///Description : For Save Update Get Month Master (Setting)
        ///</summary>
        public ResponseFeeMonthMasterBO SaveGetUpdateMultipleMonthMaster(FeeMonthMasterBO objSaveGetUpdateMultipleMonthMasterBO)
        {
            return FeeMonthMaster._getInstance.SaveGetUpdateMultipleMonthMaster(objSaveGetUpdateMultipleMonthMasterBO);
        }
        ///<summary>
        ///Description : For Delete Staff Salary Adjustment
        ///</summary>
        public ResponseStudent DeleteSalaryAdjustment(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.DeleteSalaryAdjustment(objStudent);
        }
        ///<summary>
        ///Description : For Get Delete Salary Adjustment
        ///</summary>
        public ResponseStudent GetDeleteSalaryAdjustment(Student objStudent)
        {
            return BusinessLayer.VALRIVEX.API.Student._getInstance.GetDeleteSalaryAdjustment(objStudent);
        }

        /// <summary>
        /// Description - Get Student Attendance Group Mapping For APP
        /// </summary>
        public ResponseAttendance GetStudentAttendanceGroupMappingForApp(AttendanceBo objectAttendanceBo)
        {
            // This is the app-side counterpart of GetStudentAttendanceGroupMapping.
            return Attendance._getInstance.GetStudentAttendanceGroupMappingForApp(objectAttendanceBo);
        }

        /// <summary>
        /// Description - Get Attendance Group Master For APP
        /// </summary>
        public ResponseAttendance GetAttendanceGroupMasterForAPP(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetAttendanceGroupMasterForAPP(objectAttendanceBo);
        }

        /// <summary>
        /// Description - Save Student Attendance For APP
        /// </summary>
        public ResponseAttendance SaveStudentAttendanceForAPP(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.SaveStudentAttendanceForAPP(objectAttendanceBo);
        }
        /// <summary>
        /// Description - Get Student Attendance Report For APP
        /// </summary>
        public ResponseAttendance GetStudentAttendanceReportForApp(AttendanceBo objectAttendanceBo)
        {
            return Attendance._getInstance.GetStudentAttendanceReportForApp(objectAttendanceBo);
        }

        /// <summary>
        /// Description - Get Sibling Profile List For APP
        /// </summary>
        public ResponseSiblingBO GetSiblingProfileListForApp(SiblingBO objSiblingBO)
        {
            return Sibling._getInstance.GetSiblingProfileListForApp(objSiblingBO);
        }

        /// <summary>
        /// Description - Save Parent-Profile Mapping
        /// </summary>
        public ResponseSiblingBO SaveParentProfileMapping(SiblingBO objSiblingBO)
        {
            // Sibling profile listing and parent mapping share the Sibling singleton and request
            // type.
            return Sibling._getInstance.SaveParentProfileMapping(objSiblingBO);
        }

        /// <summary>
        ///Description : Get Discount approver list
        /// </summary>
        public ResponseFeeSaveMasterBO GetDiscountApproverList(FeeSaveMasterBO objFeeSaveMasterBO)
        {
            // Approvers are listed through FeeSaveMaster but maintained through
            // DiscountApproverAddGetUpdate on AssignFeeStructure.
            return FeeSaveMaster._getInstance.GetDiscountApproverList(objFeeSaveMasterBO);
        }

        /// <summary>
        ///Description : Add update call wise topic list
        /// </summary>
        public ResponseTopicListBO AddUpdateGetCallWiseTopicList(TopicListBO objTopicListBO)
        {
            // The follow-up master and assignment calls below all go through the CallWiseRefrance
            // singleton. Each call chooses between add, update and get.
            return CallWiseRefrance._getInstance.AddUpdateGetCallWiseTopicList(objTopicListBO);
        }
        /// <summary>
        ///Description : Add update call wise call status list
        /// </summary>
        public ResponseCallStatusBO AddUpdateGetCallWiseCallStauslist(CallStatusBO objCallStatusBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetCallWiseCallStauslist(objCallStatusBO);
        }
        /// <summary>
        ///Description : Add update call wise call priority list
        /// </summary>
        public ResponsePriorityListBO AddUpdateGetCallWisePriorityList(PriorityListBO objPriorityListBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetCallWisePriorityList(objPriorityListBO);
        }
        /// <summary>
        ///Description : Add Get Update discount approver
        /// </summary>
        public ResponseAssignFeeStructureBO DiscountApproverAddGetUpdate(AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO)
        {
            return AssignFeeStructure._getInstance.DiscountApproverAddGetUpdate(objMultipleDeleteAssignFeeStructureBO);
        }

        /// <summary>
        ///Description : Add Get Update leage stage master
        /// </summary>
        public ResponseLeadStageBO AddUpdateGetLeageStageMaster(LeadStageBO objLeadStageBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetLeageStageMaster(objLeadStageBO);
        }

        /// <summary>
        ///Description : Add Get Update Assign followup for enquiry
        /// </summary>
        public ResponseAssignFollowUpBO AddUpdateGetAssignEnquiryFollowup(AssignFollowUpBO objAssignFollowUpBO)
        {
            // Enquiry and registration follow-ups are separate operations that use the same
            // request type.
            return CallWiseRefrance._getInstance.AddUpdateGetAssignEnquiryFollowup(objAssignFollowUpBO);
        }

        /// <summary>
        ///Description : Add Get Update Assign followup for Registration
        /// </summary>
        public ResponseAssignFollowUpBO AddUpdateGetAssignRegistrationFollowup(AssignFollowUpBO objAssignFollowUpBO)
        {
            return CallWiseRefrance._getInstance.AddUpdateGetAssignRegistrationFollowup(objAssignFollowUpBO);
        }

        /// <summary>
        ///Description : Get Date wise and student wise follow up list
        /// </summary>
        public ResponseAssignFollowUpBO GetDateWiseAndStudentWiseFollowUpList(AssignFollowUpBO objAssignFollowUpBO)
        {
            // The list is filtered by date and by student, using values read from the same
            // follow-up request.
            return CallWiseRefrance._getInstance.GetDateWiseAndStudentWiseFollowUpList(objAssignFollowUpBO);
        }
        /// <summary>
        ///Description : staff wise follow up count
        /// </summary>
        public ResponseAssignFollowUpBO StaffWiseFollowUpCount(AssignFollowUpBO objAssignFollowUpBO)
        {
            return CallWiseRefrance._getInstance.StaffWiseFollowUpCount(objAssignFollowUpBO);
        }
    }
}
