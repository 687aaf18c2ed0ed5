/*
 * Property bags that carry dashboard figures, chart rows and link settings between layers. None of
 * the types has logic, validation or constructors, so every value is whatever the code filling
 * them assigns. DashBoardCountRecord gathers counts, money totals and nested chart lists in one
 * flat object, while OperatorDashBoard groups the day's lists for one branch. Each Response type
 * wraps a list of records with a code, a message and a count, and that count is a separate
 * property rather than one derived from the list. Unassigned numbers read as zero, and unassigned
 * strings and lists read as null.
 */
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// One flat record of dashboard figures. For the non-nullable numbers a reader cannot tell a
    /// figure that was never filled from a real zero, since both read 0.
    /// </summary>
    public class DashBoardCountRecord
    {
        public int TotalStudent { get; set; }
        public int TotalActiveStudent { get; set; }
        public int TotalDeActiveStudent { get; set; }
        public int TotalSLCStudent { get; set; }
        public int TotalDropOutStudent { get; set; }
        public int TotalDeRegistredStudent { get; set; }
        public int TotalAbsent { get; set; }
        public int TodayConfimAdmission { get; set; }
        public int TotalConfimAdmission { get; set; }
        public int TodayNewConfimAdmission { get; set; }
        public int TotalNewConfimAdmission { get; set; }
        public int TodayOldConfimAdmission { get; set; }
        public int TotalOldConfimAdmission { get; set; }
        public int TotalPresent { get; set; }
        public int TotalLeave { get; set; }
        public int GameLeave { get; set; }
        public int SummerVacation { get; set; }
        public int Holiday { get; set; }
        public int TotalTeacher { get; set; }
        public int TotalActiveTeacher { get; set; }
        public int TotalDeActiveTeacher { get; set; }
        public int TotalClass { get; set; }
        public int TotalTransport { get; set; }
        /// <summary>
        /// The enquiry, registration, lead and admission figures from here to TodayAdmission are
        /// typed as strings rather than ints. Summing or comparing them needs parsing first, and an
        /// unset one is null rather than 0.
        /// </summary>
        public string TodayEnquiries { get; set; }
        public string TodayRegistration { get; set; }
        public string TodayTotalLeads { get; set; }
        public string TodayPendingLeads { get; set; }
        public string TodayUnderProcessLeads { get; set; }
        public string TodayRejectLeads { get; set; }
        public string TodayAssignLeads { get; set; }
        public string TodayConfirmedLeads { get; set; }
        public string TodayNotAssignLeads { get; set; }
        public string TotalLeads { get; set; }
        public string AllConfirmLeads { get; set; }
        public string TodayAdmission { get; set; }
        /// <summary>
        /// Money amounts are doubles, so they hold fractions but use binary floating point: 0.1
        /// plus 0.2 gives 0.30000000000000004 rather than exactly 0.3. Rounding is left to whoever
        /// displays them.
        /// </summary>
        public double Cash { get; set; }
        public double Cheque { get; set; }
        public double Online { get; set; }
        /// <summary>
        /// TotalFee, ExpenseTotal, TotalNetCashOnline, OtherIncomeTotal and
        /// TotalYesterdayCashOnline are stored on their own and are not computed from their cash,
        /// cheque and online parts. A total left unset stays 0 even when its parts are non-zero.
        /// </summary>
        public double TotalFee { get; set; }
        public int StaffTotalAbsent { get; set; }
        public int StaffTotalPresent { get; set; }
        public int StaffTotalLeave { get; set; }
        public int StaffGameLeave { get; set; }
        public int StaffSummerVacation { get; set; }
        public int StaffHoliday { get; set; }
        public double ExpenseCheque { get; set; }
        public double ExpenseCash { get; set; }
        public double ExpenseOnline { get; set; }
        public double ExpenseTotal { get; set; }
        /// <summary>
        /// The three chart lists start as null, not empty, so a consumer that iterates them must
        /// check for null when no rows were supplied.
        /// </summary>
        public List<CircularList> CircularList { get; set; }
        public List<FeeChart> FeeChart { get; set; }
        public List<SalaryChart> SalaryChart { get; set; }
        public int Transport { get; set; }
        public int Meal { get; set; }
        public double Balance { get; set; }
        public double Concession { get; set; }
        public double TodayConcession { get; set; }
        public int TotalBus { get; set; }
        public int TotalComplain { get; set; }
        public int TotalDriver { get; set; }
        public int TotalBuilding { get; set; }
        public int TotalBlock { get; set; }
        public int TotalFloor { get; set; }
        public int TotalRoom { get; set; }
        public int TotalBed { get; set; }
        public int TotalUnAssignBed { get; set; }
        public int TotalAssignBed { get; set; }
        public int TotalHostelStudent { get; set; }
        public double NetCash { get; set; }
        public double NetCheque { get; set; }
        public double NetOnline { get; set; }
        public double TotalNetCashOnline { get; set; }
        public double OtherIncomeCheque { get; set; }
        public double OtherIncomeCash { get; set; }
        public double OtherIncomeOnline { get; set; }
        public double OtherIncomeTotal { get; set; }
        public int DailyVisitorTotal { get; set; }
        public int DailyVisitorComplete { get; set; }
        public int DailyVisitorIncomplete { get; set; }
        public double YesterdayCash { get; set; }
        public double YesterdayCheque { get; set; }
        public double YesterdayOnline { get; set; }
        public double TotalYesterdayCashOnline { get; set; }

        /// <summary>
        /// From here to the end the figures are nullable, so null can mark a value that was not
        /// supplied, distinct from an actual zero. Reading .Value on one that is null throws
        /// InvalidOperationException.
        /// </summary>
        public int? TotalCount { get; set; }
        public int? SameDateReceipts { get; set; }
        public int? AdvanceDateReceipt { get; set; }
        public int? CanceledReceipt { get; set; }
        public int? BackDateReceipt { get; set; }
        public int? UpdatedReceipt { get; set; }
        /// <summary>
        /// The inventory income figures are int? while the other money fields are double, so they
        /// hold whole amounts only.
        /// </summary>
        public int? TodayCashInventoryIncome { get; set; }
        public int? TotalCashInventoryIncome { get; set; }
        public int? TodayOnlineInventoryIncome { get; set; }
        public int? TotalOnlineInventoryIncome { get; set; }
        public int? TodayCheckInventoryIncome { get; set; }
        public int? TotalCheckInventoryIncome { get; set; }
        public int? TodayTotalInventoryIncome { get; set; }
        public int? TotalInventoryIncome { get; set; }
    }
    /// <summary>
    /// Envelope for dashboard calls. responseObject holds the records and responseCode and
    /// responseMessage describe the outcome. RecordCount is set independently, so it can differ
    /// from responseObject.Count.
    /// </summary>
    public class ResponseDashBoardCountRecord
    {
        public List<DashBoardCountRecord> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One circular entry for the dashboard list. sendDate is a string, so ordering by it sorts
    /// text rather than dates.
    /// </summary>
    public class CircularList
    {
        public string Status { get; set; }
        public string AppAccessDisplayName { get; set; }
        public string Message { get; set; }
        public string sendDate { get; set; }
    }

    /// <summary>
    /// One month of fee chart data. The amounts are ints, unlike the double totals on
    /// DashBoardCountRecord, so any fraction is lost when a value is stored here.
    /// </summary>
    public class FeeChart
    {
        public string Month { get; set; }
        public int Fee { get; set; }
        public int Cash { get; set; }
        public int Online { get; set; }
    }

    /// <summary>
    /// One month of salary chart data, held as whole numbers. The unpaid part is not stored and has
    /// to be worked out as TotalSalary minus TotalSalaryPaid: 50000 minus 42000 gives 8000.
    /// </summary>
    public class SalaryChart
    {
        public string MonthName { get; set; }
        public int TotalSalary { get; set; }
        public int TotalSalaryPaid { get; set; }
    }

    #region Operator Dashboard call
    /// <summary>
    /// Per-branch bundle for the operator view, with one list for each kind of daily status or
    /// birthday. Each list is null until it is assigned.
    /// </summary>
    public class OperatorDashBoard
    {
        public int BranchId { get; set; }
        public List<TodayHomeworkStatus> TodayHomeworkStatus { get; set; }
        public List<TodayCircularStatus> TodayCircularStatus { get; set; }
        public List<TodayAttendanceStatus> TodayAttendanceStatus { get; set; }
        public List<TodayStudentBirthdayList> TodayStudentBirthdayList { get; set; }
        public List<TodayStaffBirthdayList> TodayStaffBirthdayList { get; set; }
    }
    public class ResponseOperatorDashBoard
    {
        public List<OperatorDashBoard> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Homework status row for one class and section, with Date held as a string.
    /// </summary>
    public class TodayHomeworkStatus
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string Section { get; set; }
        public string Status { get; set; }
        public string Date { get; set; }
        public int FileCategoryCode { get; set; }
        public string CategoryName { get; set; }
        public int SubjectId { get; set; }
        public int FileId { get; set; }
    }
    /// <summary>
    /// Circular status row with exactly the same fields as TodayHomeworkStatus. The two are still
    /// distinct types, so one cannot be assigned where the other is expected.
    /// </summary>
    public class TodayCircularStatus
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string Section { get; set; }
        public string Status { get; set; }
        public string Date { get; set; }
        public int FileCategoryCode { get; set; }
        public string CategoryName { get; set; }
        public int SubjectId { get; set; }
        public int FileId { get; set; }
    }
    /// <summary>
    /// Attendance status row per class and section. Unlike the homework and circular rows, it has
    /// no date, file or subject fields.
    /// </summary>
    public class TodayAttendanceStatus
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string Section { get; set; }
        public string Status { get; set; }
    }

    /// <summary>
    /// Birthday row for a student. DOB is a string, so no date parsing happens here.
    /// </summary>
    public class TodayStudentBirthdayList
    {
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string ImagePath { get; set; }
        public string Class { get; set; }
        public string SectionName { get; set; }
        public string DOB { get; set; }
        public string AddressLine1 { get; set; }
        public string MotherJob { get; set; }
        public string Gender { get; set; }
        public string FrameImage { get; set; }

    }
    /// <summary>
    /// Birthday row for a staff member, with the same ImagePath and FrameImage pair as the student
    /// row.
    /// </summary>
    public class TodayStaffBirthdayList
    {
        public string StaffName { get; set; }
        public string DOB { get; set; }
        public string DesignationName { get; set; }
        public string ImagePath { get; set; }
        public string FrameImage { get; set; }
    }
    #endregion
    #region Addvertisement 
    /// <summary>
    /// Advertisement entry with an image path, a target Url and the branch it belongs to.
    /// </summary>
    public class AdvertisementList
    {
        public int Id { get; set; }
        public string ImagePath { get; set; }
        public string Url { get; set; }
        public int BranchId { get; set; }
    }

    /// <summary>
    /// Per-school page links for the dashboard. Each link is a plain string and nothing here checks
    /// it is a well-formed URL.
    /// </summary>
    public class DashboardMoreLinks
    {
        public int SchoolId { get; set; }
        public string EnquiryPageLink { get; set; }
        public string AdmissionPageLink { get; set; }
        public string RegistrationPageLink { get; set; }
        public string VisitorPageLink { get; set; }
    }

    /// <summary>
    /// Envelope for the links. Its count is spelled recordCount with a lowercase r, unlike
    /// RecordCount on the other envelopes, so case-sensitive serialization emits it under that
    /// exact name.
    /// </summary>
    public class ResponseDashboardMoreLinks
    {
        public List<DashboardMoreLinks> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int recordCount { get; set; }
    }

    #endregion
}
