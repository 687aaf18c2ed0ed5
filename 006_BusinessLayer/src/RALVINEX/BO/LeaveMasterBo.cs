/*
 * Plain data classes that carry leave records, with no behaviour beyond auto-implemented getters
 * and setters. LeaveMasterBO is the main carrier. Its scalar properties describe one request or
 * filter (staff, branch, leave type, dates, status), and its list properties hold result sets
 * built from the detail classes further down. ResponseLeaveMasterBO wraps a list of LeaveMasterBO
 * together with a code, a message and a record count. No property has an initializer, so until a
 * caller assigns them every list and string is null and every int is zero.
 */
using System;
using System.Collections.Generic;


namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Nothing here checks that fields agree with each other, for example that FromDate comes
    /// before ToDate or that LeaveDuration matches the span between them. Any such rule has to be
    /// enforced by the code that fills or reads the object.
    /// </summary>
    public class LeaveMasterBO
    {
        #region Public Properties
        /// <summary>
        /// Leave Properties
        /// </summary>
        #region Leave Properties

        public int Id { get; set; }
        public int DesignationId { get; set; }
        public int StaffCategoryId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int LeaveTypeId { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// LeaveDayType and LeaveSession are free strings with no enum or check behind them, so any
        /// comparison against them must match the exact text and case the producer wrote.
        /// </summary>
        public string LeaveDayType { get; set; }
        public string LeaveSession { get; set; }
        public string LeaveAddress { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, not DateTime, so their format is whatever the producer
        /// wrote. Parse them before comparing or sorting, because text order matches date order
        /// only for formats such as year-month-day.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// LeaveDuration and LeaveBalance are ints here, while ApplyLeaveList and the other detail
        /// classes hold LeaveDuration as a string, so copying it between them needs an explicit
        /// conversion.
        /// </summary>
        public int LeaveDuration { get; set; }
        public string LeaveStatus { get; set; }
        public string Remarks { get; set; }
        public int LeaveBalance { get; set; }
        /// <summary>
        /// UpdatedBy is a string while CreatedBy is an int, so the two cannot be assigned to each
        /// other or compared without conversion.
        /// </summary>
        public string UpdatedBy { get; set; }
        /// <summary>
        /// Every list below is null until set, so check for null before iterating or adding to it.
        /// </summary>
        public List<StaffList1> staffList1 { get; set; }
        public List<LeaveTypeList> LeaveTypeList { get; set; }
        public List<LeaveSettingList> LeaveSettingList { get; set; }
        public List<ApplyLeaveList> ApplyLeaveList { get; set; }
        public List<SchoolCalanderList> SchoolCalanderList { get; set; }
        public List<EmployeeLeaveRecord> EmployeeLeaveRecord { get; set; }
        public List<LeaveRullList> LeaveRullList { get; set; }
        public List<StafftakenLeave> StafftakenLeave { get; set; }
        public List<LeaveDiffrence> LeaveDiffrence { get; set; }
        public List<StaffLeaveList> StaffLeaveList { get; set; }
        public string Action { get; set; }
        public List<LeaveReport> leaveReport { get; set; }//MULTISTAFF
        public List<StaffIdList> StaffIdList { get; set; }//MULTISTAFF
        public string Stafftype { get; set; }//MULTISTAFF

        /// <summary>
        /// C# names are case-sensitive, so StaffCategoryid is a separate property from
        /// StaffCategoryId, and setting one leaves the other at zero.
        /// </summary>
        public int StaffCategoryid { get; set; }
        public string dtasstring { get; set; }
        #endregion

        #endregion
    }
    /// <summary>
    /// responseObject carries the payload, while responseCode and responseMessage are free strings.
    /// RecordCount is a separate int that nothing ties to responseObject.Count, so the two can
    /// differ if only one is set.
    /// </summary>
    public class ResponseLeaveMasterBO
    {
        #region Public Properties
        /// <summary>
        /// required to save response form service
        /// Leave Properties
        /// </summary>
        #region Leave Properties

        public List<LeaveMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
        # endregion

        #endregion
    }
    /// <summary>
    /// Holds a single staff id; several ids travel together as a List&lt;StaffIdList&gt; on
    /// LeaveMasterBO.
    /// </summary>
    public class StaffIdList
    {
        #region Public Properties
        /// <summary>
        /// Leave Properties
        /// </summary>
        #region Leave Properties

        public int StaffId { get; set; }
        # endregion

        #endregion
    }

    /// <summary>
    /// Id is an int here, but LeaveSettingList and LeaveRullList hold LeaveTypeId as a string, so
    /// matching leave types across these classes needs a conversion.
    /// </summary>
    public class LeaveTypeList
    {
        #region Public Properties
        /// <summary>
        /// Leave Properties
        /// </summary>
        #region Leave Properties

        public int Id { get; set; }
        public string LeaveTypeName { get; set; }
        # endregion

        #endregion
    }

    /// <summary>
    /// Every field is a string, including numeric-looking ones such as TotalLeave, FirstHalf,
    /// SecondHalf and YearOfExperience, and the flag IsDevidedInHalfSetting. Parse them before
    /// doing arithmetic or boolean tests, and expect null where a value was never set.
    /// </summary>
    public class LeaveSettingList
    {
        #region Public Properties
        /// <summary>
        /// Leave Properties
        /// </summary>
        #region Leave Properties

        public string LeaveTypeId { get; set; }
        public string LeaveTypeName { get; set; }
        public string TotalLeave { get; set; }
        public string FirstHalf { get; set; }
        public string SecondHalf { get; set; }
        public string StaffType { get; set; }
        public string Grade { get; set; }
        public string IsDevidedInHalfSetting { get; set; }
        public string YearOfExperience { get; set; }

        # endregion

        #endregion
    }
    /// <summary>
    /// All values are strings, so TakeMaxLeaveOnetime and LeaveDaysDiffrence must be parsed before
    /// they are used as numbers.
    /// </summary>
    public class LeaveRullList
    {
        #region Public Properties
        /// <summary>
        /// Leave Properties
        /// </summary>
        #region Leave Properties

        public string TakeMaxLeaveOnetime { get; set; }
        public string LeaveDaysDiffrence { get; set; }
        public string DeductWichLeavetype { get; set; }
        public string Remarks { get; set; }
        public string LeaveTypeName { get; set; }
        public string LeaveTypeId { get; set; }
        # endregion

        #endregion
    }
    /// <summary>
    /// Carries the application fields and the applicant's staff details (name, code, mobile, image)
    /// in one row. Ids are ints, while dates, duration and IsActive are strings.
    /// </summary>
    public class ApplyLeaveList
    {
        public int Id { get; set; }
        public int LeaveTypeId { get; set; }
        public int StaffId { get; set; }
        public string LeaveDayType { get; set; }
        public string LeaveSession { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string UploadDate { get; set; }
        public string LeaveDuration { get; set; }
        public string Remarks { get; set; }

        public string StaffName { get; set; }
        public string StaffCode { get; set; }
        public string MobileNo1 { get; set; }
        public string FatherName { get; set; }
        public string ImagePath { get; set; }
        public string LeaveTypeName { get; set; }
        public string IsActive { get; set; }
        public string LeaveStatus { get; set; }
        public string LeaveStatusRemarks { get; set; }
        public string ApprovedDate { get; set; }
        public string LeaveAddress { get; set; }
    }

    /// <summary>
    /// Date, Date2, Intime and Outtime are all strings with no format enforced here, and nothing in
    /// the class links Date2 to Date.
    /// </summary>
    public class SchoolCalanderList
    {
        public int Id { get; set; }
        public string Date { get; set; }
        public string Day_name { get; set; }
        public string Day_Status { get; set; }
        public string Description { get; set; }
        public string Intime { get; set; }
        public string Outtime { get; set; }
        public string Date2 { get; set; }

    }
    /// <summary>
    /// Every field, including Id and LeaveTypeId, is a string, unlike the int ids on LeaveMasterBO.
    /// The raw dates and their variants (FromDateDisplay, FromDateDisplayLP, FromDateAfterconvert)
    /// are independent properties, so setting one does not update the others.
    /// </summary>
    public class EmployeeLeaveRecord
    {
        public string Id { get; set; }
        public string LeaveTypeId { get; set; }
        public string LeaveTypeName { get; set; }
        public string LeaveSession { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string FromDateDisplay { get; set; }
        public string ToDateDisplay { get; set; }
        public string FromDateDisplayLP { get; set; }
        public string ToDateDisplayLP { get; set; }
        public string LeaveDuration { get; set; }
        public string LeaveDayType { get; set; }
        public string Remarks { get; set; }
        public string LeaveStatus { get; set; }

        public string StaffName { get; set; }
        public string DesignationName { get; set; }
        public string LeaveAddress { get; set; }
        public string UploadDate { get; set; }
        public string FromDateAfterconvert { get; set; }
    }
    /// <summary>
    /// Only LeaveTypeId is numeric. The taken, total and balance values are strings grouped into
    /// full-day, half-day, casual and earned sets, and none of them is computed from another in
    /// this class.
    /// </summary>
    public class StafftakenLeave
    {
        public int LeaveTypeId { get; set; }
        public string LeaveTypeName { get; set; }

        public string FirstHalfTaken { get; set; }
        public string SecontHalfTaken { get; set; }
        public string TotalLeaveTaken { get; set; }

        //Half Day


        public string FirstHalfTakenHalfDay { get; set; }
        public string SecontHalfTakenHalfDay { get; set; }
        public string TotalLeaveTakenHalfDay { get; set; }
        //Working For Casual
        public string CasualFirstHalf { get; set; }
        public string TotalCasualLeaveTaken_First { get; set; }
        public string TotalCasualLeaveTaken_First_Balance { get; set; }

        public string CasualSecondHalf { get; set; }
        public string TotalCasualLeaveTaken_Second { get; set; }
        public string TotalCasualLeaveTaken_Second_Balance { get; set; }
        // Working For EarnedLeave
        public string EarnedTotalLeave { get; set; }
        public string EarnedTotalLeaveTaken { get; set; }
        public string EarnedLeave_Balance { get; set; }

    }

    /// <summary>
    /// All five values are strings, so arithmetic between TotalLeave and totalTakenLeave needs both
    /// to be parsed first.
    /// </summary>
    public class LeaveDiffrence
    {
        public string EarnedLeaveDayDifference { get; set; }
        public string ApplicableLeavedays { get; set; }
        public string HowTakenLeave { get; set; }
        public string totalTakenLeave { get; set; }
        public string TotalLeave { get; set; }

    }
    /// <summary>
    /// LeaveBalance and TotalLeave are ints while TotalTakenLeave and LeaveDuration are strings, so
    /// arithmetic that combines them needs a parse first.
    /// </summary>
    public class StaffLeaveList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int StaffId { get; set; }
        public int LeaveTypeId { get; set; }
        public int LeaveBalance { get; set; }
        public string StaffName { get; set; }
        public string StaffCode { get; set; }
        public string MobileNo1 { get; set; }
        public string LeaveAddress { get; set; }
        public string LeaveDayType { get; set; }
        public string LeaveSession { get; set; }
        public string LeaveStatusRemarks { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string UploadDate { get; set; }
        public string ApprovedDate { get; set; }
        public string LeaveStatus { get; set; }
        public string Remarks { get; set; }
        public string LeaveTypeName { get; set; }


        public string StaffType { get; set; }
        public string StaffCategory { get; set; }
        public string DesignationName { get; set; }
        public string ApprovedBy { get; set; }
        public string LeaveDuration { get; set; }
        public int TotalLeave { get; set; }
        public string TotalTakenLeave { get; set; }
        public string FromDateAfterconvert { get; set; }



    }

    /// <summary>
    /// Every field, including StaffId, is a string, so numeric checks on TotalLeave, RemaingLeave,
    /// FirstHalf or SecondHalf need parsing.
    /// </summary>
    public class LeaveReport
    {
        public string StaffId { get; set; }
        public string LeaveStatus { get; set; }
        public string StaffType { get; set; }
        public string StaffName { get; set; }
        public string LeaveSession { get; set; }
        public string ApplyDate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string LeaveDuration { get; set; }
        public string TotalLeave { get; set; }
        public string LeaveTypeName { get; set; }
        public string EmpId { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchLogo { get; set; }
        public string LeaveDayType { get; set; }
        public string RemaingLeave { get; set; }
        public string FirstHalf { get; set; }
        public string SecondHalf { get; set; }
        public string LeaveStatusRemarks { get; set; }

    }
    /// <summary>
    /// StaffId is a string here but an int on LeaveMasterBO and StaffIdList, so matching staff
    /// across these classes needs a conversion.
    /// </summary>
    public class StaffList1
    {
        public string StaffId { get; set; }
        public string StaffName { get; set; }
        public string EmpId { get; set; }
        public string DisplayBranchName { get; set; }
        public string BranchLogo { get; set; }

    }
}
