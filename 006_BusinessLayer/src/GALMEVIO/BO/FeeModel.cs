/*
 * Plain data carriers for fee records, security refunds, Slc rows, staff fees, transport fee
 * settings, collection summaries and tender company registrations. None of the classes holds
 * logic, so callers set and read every value. Most features pair a request object, often with an
 * Action string and one or more row lists, with a Response...BO wrapper. That wrapper puts a list
 * of the request-shaped objects in responseObject, beside responseCode, responseMessage and
 * RecordCount. No class has a constructor or initializer, so every List and string property starts
 * null and every int or decimal starts at 0 until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Response wrapper in the shared shape, carrying OtherFeeSaveBO items. RecordCount is an
    /// independent int: nothing here keeps it equal to responseObject.Count, so it stays 0 unless
    /// it is set explicitly, even when the list has items.
    /// </summary>
    public class ResponseOtherFeeSaveBO
    {
        public List<OtherFeeSaveBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Pairs an Action string with a list of SecurityRefund rows. The class never reads Action
    /// itself, so the consumer of the object decides which operation a given value selects.
    /// </summary>
    public class SecurityRefundBO
    {
        public string Action { get; set; }
        /// <summary>
        /// Starts null. Code that iterates it must assign it or check it first, because an unset
        /// list is null, not empty.
        /// </summary>
        public List<SecurityRefund> ObjectSecurityRefundList { get; set; }
    }
    /// <summary>
    /// Each responseObject item is a full SecurityRefundBO, so a response nests its rows two levels
    /// deep: the wrapper list, then each BO's ObjectSecurityRefundList.
    /// </summary>
    public class ResponseSecurityRefundBO
    {
        public List<SecurityRefundBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One refund row that joins student identity, class placement, hostel numbers and refund data.
    /// Ids are int, while the amount, creation time and date range are strings, so no numeric or
    /// date checks happen at this level.
    /// </summary>
    public class SecurityRefund
    {
        public int SecurityRefundId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int StudentId { get; set; }
        public string AdmissionNumber { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string RollNo { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Kept as text. Any sum or comparison needs a parse step in the caller, and an empty or
        /// non-numeric value is accepted here without error.
        /// </summary>
        public string Amount { get; set; }
        public string Remarks { get; set; }
        public string DeactiveStudent { get; set; }
        public int InsertedUserID { get; set; }
        public string CreatedOn { get; set; }
        public string SecurityStatus { get; set; }
        public string HostelNo { get; set; }
        /// <summary>
        /// A separate string from HostelNo. No code here copies or compares the two, so each must
        /// be filled on its own.
        /// </summary>
        public string HostelNoOldSecurity { get; set; }
        /// <summary>
        /// FromDate and ToDate are free strings. The class neither parses nor orders them, so a
        /// ToDate earlier than FromDate is stored as given.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        
    }
    /// <summary>
    /// Request and result carrier for Slc operations. It holds filter fields (date range, branch,
    /// class, section, student), security cheque details, a challan number and an Action, beside
    /// slcList, which carries full SlcList rows.
    /// </summary>
    public class SlcBO
    {
        /// <summary>
        /// A plain string with no structure enforced here. A property of the same name also appears
        /// on StudentFeeBO and StudentMonthlyLedgerBO.
        /// </summary>
        public string dtasstring { get; set; }
        public string SecurityChequeNo { get; set; }
        public string SecurityChequeIssuedTo { get; set; }
        /// <summary>
        /// The cheque amount is a string, unlike the int ids below, so arithmetic on it needs
        /// parsing by the caller.
        /// </summary>
        public string SecurityChequeAmount { get; set; }
        public string SecurityChequeReceiverName { get; set; }
        public string SecurityChequeReceiveDate { get; set; }
        public string SecurityChequeIssueDate { get; set; }
        public string Action { get; set; }
        public string ChallanNo { get; set; }
        public List<SlcList> slcList { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// SectionId, ClassId, BranchId and StudentId default to 0 when unset. From these
        /// properties alone, a consumer cannot tell an omitted filter from an explicit 0.
        /// </summary>
        public int SectionId { get; set; }
        public int ClassId { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
    }
    /// <summary>
    /// Wrapper whose items are SlcBO objects, each of which may carry its own slcList of rows.
    /// </summary>
    public class ResponseSlcBO
    {
        public List<SlcBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One wide Slc row. It flattens student identifiers, personal and academic details, paired
    /// figure-and-words fields, attendance counts, and branch header data such as name, address,
    /// contact, logo and codes into a single object.
    /// </summary>
    public class SlcList
    {
        public string studentImage { get; set; }
        public string ApaarID { get; set; }
        public string AadharNumber { get; set; }
        public string RegistrationXI { get; set; }
        public string RegistrationNoix { get; set; }
        /// <summary>
        /// Text, like every date on this row. No date type or format is enforced.
        /// </summary>
        public string DeactivateDate { get; set; }
        public int SlcId { get; set; }
        public int BranchId { get; set; }
        public string TCNumber { get; set; }
        public string SRNNumber { get; set; }
        public string HouseName { get; set; }
        public int StudentId { get; set; }
        public string Admissionno { get; set; }
        public string Name { get; set; }
        public string Mname { get; set; }
        public string Fname { get; set; }
        public string Nationality { get; set; }
        public string ScheduleCaste { get; set; }
        public string FirstAdmissiondateWithClass { get; set; }
        /// <summary>
        /// Dob and DobInWords are independent strings. Nothing here derives one from the other, so
        /// a caller that changes one must update the other to keep them consistent.
        /// </summary>
        public string Dob { get; set; }
        public string DobInWords { get; set; }
        /// <summary>
        /// The same pairing rule applies to Lastclass and LastclassInWords, and to
        /// PromotionclassInFigures and PromotionclassInWords below. Each field of a pair is stored
        /// separately.
        /// </summary>
        public string Lastclass { get; set; }
        public string LastclassInWords { get; set; }
        public string Lastschool { get; set; }
        public string Failedclass { get; set; }
        public string Subjects { get; set; }
        public string QualifiedPromotion { get; set; }
        public string PromotionclassInFigures { get; set; }
        public string PromotionclassInWords { get; set; }
        public string MonthUptoPaid { get; set; }
        public string Concessionname { get; set; }
        /// <summary>
        /// Workingdays and Presentdays are strings, so a comparison or attendance ratio needs both
        /// parsed first. A value like 180 versus 200 compares as text unless converted.
        /// </summary>
        public string Workingdays { get; set; }
        public string Presentdays { get; set; }
        public string Nccdetail { get; set; }
        public string Games { get; set; }
        public string Generalconduct { get; set; }
        public string Applicationdate { get; set; }
        public string Issuedate { get; set; }
        public string Reason { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// CreatedBy is an int id, while IsActive is a string, so active status is not a boolean
        /// here.
        /// </summary>
        public int CreatedBy { get; set; }
        public string IsActive { get; set; }
        public string CreatedOn { get; set; }
        public string ModifyDate { get; set; }
        public string BranchName { get; set; }
        public string BranchAddress { get; set; }
        public string BranchPhoneNo { get; set; }
        public string BranchEmail { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string BranchLogo { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string ChallanStatus { get; set; }
        public string ChallanNo { get; set; }
        public string ClassMasterName { get; set; }
        public string Religion { get; set; }
        public string ProofofDOB { get; set; }
        public string IsSchoolUnderGovt { get; set; }
        /// <summary>
        /// PermanentEduNo and PermanentEducationNum are two separate properties. No code here
        /// copies or compares them, so each is filled independently.
        /// </summary>
        public string PermanentEduNo { get; set; }
        public string PermanentEducationNum { get; set; }

    }
    /// <summary>
    /// Staff fee request and result object. The scalar fields describe one payment, while
    /// FeeCancelReport carries detail rows. Despite its name, that list is typed to
    /// StaffFeeDetails, not to FeeCanceDetail as in StudentFeeBO.
    /// </summary>
    public class StaffFeeBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string DisplayChallan { get; set; }
        public int StaffId { get; set; }
        public string PaymentMode { get; set; }
        public string PaidDate { get; set; }
        public string PaidStatus { get; set; }
        /// <summary>
        /// PaidDate and ClearDate are separate strings, so nothing here relates one to the other.
        /// </summary>
        public string ClearDate { get; set; }
        public string ReceiptNo { get; set; }
        public string ChequeNo { get; set; }
        public string BankName { get; set; }
        public List<StaffFeeDetails> FeeCancelReport { get; set; }
        public string TransactionId { get; set; }


    }
    /// <summary>
    /// Wrapper whose items are StaffFeeBO objects, each with its own optional FeeCancelReport list.
    /// </summary>
    public class ResponseStaffFeeBO
    {
        public List<StaffFeeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One staff challan row. Amount is a string while Id and BranchId are ints, and ChallanDate,
    /// PaidDate, ValidUpto and ClearDate are unvalidated text.
    /// </summary>
    public class StaffFeeDetails
    {
        public int Id { get; set; }
        public string ReceiptNo { get; set; }
        public string DisplayChallan { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public string Narration { get; set; }
        public string ChallanDate { get; set; }
        public string PaidDate { get; set; }
        public int BranchId { get; set; }
        public string Contact { get; set; }
        public string Amount { get; set; }
        public string Address { get; set; }
        public string Bank { get; set; }
        public string PaymentMode { get; set; }
        public string ChequeDDNo { get; set; }
        public string TransactionId { get; set; }
        public string ValidUpto { get; set; }
        public string PaidStatus { get; set; }
        public string ClearDate { get; set; }
        public string Remarks { get; set; }

    }
    /// <summary>
    /// Catch-all parameter and result object for student fee work. It mixes fine rule settings
    /// (type, day range, amounts, grace days, cutoff), filters, payment details and many result
    /// lists. Any one operation fills only a subset, and the rest keep their defaults of null or 0.
    /// </summary>
    public class StudentFeeBO
    {
        /// <summary>
        /// ClassIdlist, ClassIds, FeeGroupIds and ConcessionIds hold sets of ids as plain strings,
        /// not lists, so the producer and consumer set the separator format between them.
        /// </summary>
        public string ClassIdlist { get; set; }
        public int ToClassId { get; set; }
        public int IsExempt { get; set; }
        public decimal OverrideAmount { get; set; }
        public int StaffId { get; set; }
        public string ClassIds { get; set; }
        public string FeeGroupIds { get; set; }
        public string ConcessionIds { get; set; }
        public int FineType { get; set; }
        /// <summary>
        /// FromDay and ToDay default to 0, and nothing here checks that FromDay is not greater than
        /// ToDay.
        /// </summary>
        public int FromDay { get; set; }
        public int ToDay { get; set; }
        /// <summary>
        /// Amount, PerDayAmount and MaxFineLimit are decimal, while FineAmount and LateFine below
        /// are int. Moving a value across needs an explicit cast, which drops the fraction:
        /// (int)12.75m gives 12.
        /// </summary>
        public decimal Amount { get; set; }
        public decimal PerDayAmount { get; set; }
        public decimal MaxFineLimit { get; set; }
        public int GraceDays { get; set; }
        public string CutoffDate { get; set; }
        public string Session { get; set; }
        public string FeeRegPageId { get; set; }
        public int FeeGroupId { get; set; }
        /// <summary>
        /// Nullable, unlike StatusId, so an unset null stays distinct from an explicit 0.
        /// </summary>
        public int? IsActive { get; set; }
        public int StatusId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string UpdatedOn { get; set; }
        public int UpdatedBy { get; set; }

        public List<PendingRemarks> PendingRemarks { get; set; }

        public List<PendingStudentList> PendingStudentList { get; set; }
        public List<ModifySlipMulti> ModifySlipMulti { get; set; }
        public string AdmissionNo { get; set; }
        /// <summary>
        /// Schoolid here and SchoolId below differ only in case, and in C# they are two separate
        /// properties. Setting one leaves the other at 0.
        /// </summary>
        public int Schoolid { get; set; }
        /// <summary>
        /// The int Receiptno and the string ReceiptNo further down are distinct members. A value
        /// written to one is not visible through the other.
        /// </summary>
        public int Receiptno { get; set; }
        public int Acid { get; set; }
        public int Check { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Admno is separate from AdmissionNo above. Both are strings, and neither is derived from
        /// the other.
        /// </summary>
        public string Admno { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int MonthId { get; set; }
        public string dtasstring2 { get; set; }
        public string dtasstring { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int StudentId { get; set; }
        public int MonthOrderTo { get; set; }
        public string PaymentMode { get; set; }
        /// <summary>
        /// An int, so only whole amounts fit, unlike the decimal fine-rule fields above.
        /// </summary>
        public int FineAmount { get; set; }
        public string PaidDate { get; set; }
        public string ClearDate { get; set; }
        public string ReceiptNo { get; set; }
        /// <summary>
        /// chequeNo and ChequeNo differ only in case and are independent properties. Each must be
        /// read under the exact name it was written to.
        /// </summary>
        public string chequeNo { get; set; }
        public string ChequeNo { get; set; }
        public string BankName { get; set; }
        public string Remarks { get; set; }
        public string PaidStatus { get; set; }
        /// <summary>
        /// A string rather than a number, so a caller must parse it before counting.
        /// </summary>
        public string CancelCount { get; set; }
        /// <summary>
        /// Every result list from here down starts null. A consumer must check each one before use,
        /// because an operation usually fills only the lists it returns.
        /// </summary>
        public List<AllChallanList> allChallanList { get; set; }
        public List<StudentFeeList> studentFeeList { get; set; }
        public List<ParticularStudentRecordList> particularStudentRecordList { get; set; }
        public List<StaffDiscountQueueList> StaffDiscountQueueList { get; set; }
        public List<ParticularStudentLedgerList> particularStudentLedgerList { get; set; }
        public List<ParticularStudentFeeMonthsList> particularStudentFeeMonthsList { get; set; }
        /// <summary>
        /// Typed to FeeCanceDetail here, whereas StaffFeeBO uses the same property name for
        /// StaffFeeDetails rows.
        /// </summary>
        public List<FeeCanceDetail> FeeCancelReport { get; set; }
        public List<PayableList> payableList { get; set; }
        public int FeeId { get; set; }
        public int LateFine { get; set; }
        public string RecvFeeRemarks { get; set; }

        public string TransactionId { get; set; }


    }
    /// <summary>
    /// Each row carries Message and MobileNo together with the AUTHKEY and InstanceId strings, so
    /// every entry holds all four values on its own, without a shared header.
    /// </summary>
    public class PendingStudentList
    {
        public string Message { get; set; }
        public string MobileNo { get; set; }
        public string AUTHKEY { get; set; }
        public string InstanceId { get; set; }
    }
    /// <summary>
    /// One row per payment to modify, keyed by the int PaymentId and StudentId. ReceiptNo here is a
    /// string, like StudentFeeBO.ReceiptNo, not the int Receiptno.
    /// </summary>
    public class ModifySlipMulti
    {
        public int StudentId { get; set; }
        public string ReceiptNo { get; set; }
        public string BankName { get; set; }
        public string ReffNo { get; set; }
        public string PaymentMode { get; set; }
        public int PaymentId { get; set; }
    }
    /// <summary>
    /// The same wrapper shape, plus responseMessage2, a second message string that only this
    /// response type declares.
    /// </summary>
    public class ResponseStudentFeeBO
    {
        public List<StudentFeeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage2 { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// A remark line keyed by Schoolid and AdmissionNo. StudentFeeBO.PendingRemarks holds a list of
    /// these, while ParticularStudentRecordList has a plain string of the same name.
    /// </summary>
    public class PendingRemarks
    {
        public int Schoolid { get; set; }
        public string AdmissionNo { get; set; }
        public string StudentName { get; set; }
        public string Remarks { get; set; }
    }
    /// <summary>
    /// Queue row that links a student, a fee and a month through the int ids Studentid, Feeid and
    /// Monthid. Months and Date are text, and FeeAmount is a whole-number int.
    /// </summary>
    public class StaffDiscountQueueList
    {
        public int Branchid { get; set; }
        public int Studentid { get; set; }
        public string Studentname { get; set; }
        public string FeeName { get; set; }
        public string Months { get; set; }
        public string Class { get; set; }
        public int Receiptno { get; set; }
        public int FeeAmount { get; set; }
        public string Date { get; set; }
        public string Status { get; set; }
        public int Feeid { get; set; }
        public int Monthid { get; set; }

    }
    /// <summary>
    /// Profile snapshot of one student. It combines identity, class, branch, contact, route,
    /// concession and fee group fields, with int flags that read 0 when unset.
    /// </summary>
    public class ParticularStudentRecordList
    {
        public string StudentStatus { get; set; }
        public string FeeRegisterPageId { get; set; }
        public string Monthname { get; set; }
        public string ImagePath { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionStatus { get; set; }
        public string EnrollmentNo { get; set; }
        public string Admno { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int RouteId { get; set; }
        public string RouteName { get; set; }
        public int Cid { get; set; }
        public string ConcessionName { get; set; }
        public int FeeGroupId { get; set; }
        public string FeeGroup { get; set; }
        public string AdmissionNumber { get; set; }
        /// <summary>
        /// BalancePopupFlag and BalancePopupFlagAdmno are separate ints. Nothing here sets either
        /// from the other or from NetPayable.
        /// </summary>
        public int BalancePopupFlag { get; set; }
        public string IsDND { get; set; }
        public string Remarks { get; set; }
        public string SpecialRemarks { get; set; }
        public int NetPayable { get; set; }
        public int BalancePopupFlagAdmno { get; set; }
        /// <summary>
        /// A string, while StudentFeeBO has a list of PendingRemarks objects under the same name,
        /// so the two cannot be assigned to each other directly.
        /// </summary>
        public string PendingRemarks { get; set; }


    }
    /// <summary>
    /// One ledger line per receipt. The amount columns are ints, and no relation among
    /// GrossPayable, Concession, DirectDiscount, NetPayable, Paid and the balance field is computed
    /// or enforced here.
    /// </summary>
    public class ParticularStudentLedgerList
    {
        public string HouseName { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string PaidDate { get; set; }
        public int Receiptno { get; set; }
        public string ChallanDisplayNo { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balalnce { get; set; }
        public string FeeGroup { get; set; }
        public string FeeSlipFormat { get; set; }
        public string PaidStatus { get; set; }

    }
    /// <summary>
    /// A month entry where MonthValue is an int but MonthOrder is a string, so sorting by
    /// MonthOrder without parsing compares text: "10" sorts before "9".
    /// </summary>
    public class ParticularStudentFeeMonthsList
    {
        public int MonthValue { get; set; }
        public string Months { get; set; }
        public string MonthOrder { get; set; }
    }
    /// <summary>
    /// One fee-per-month row. The Percentage and FixAmount ints sit beside Concession and
    /// NetPayable, but the class computes none of them from the others.
    /// </summary>
    public class StudentFeeList
    {
        public int StudentId { get; set; }
        public int AssignFeeId { get; set; }
        public int BranchId { get; set; }
        public string AdmissionStatus { get; set; }
        public int FeeId { get; set; }
        public int MonthValue { get; set; }
        public string Months { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int FeeGroupId { get; set; }
        public int Cid { get; set; }
        public int Percentage { get; set; }
        public int FixAmount { get; set; }
        public int Concession { get; set; }
        public int NetPayable { get; set; }

    }
    /// <summary>
    /// Payable totals grouped under a first month. FirstMonthOrder is an int here, unlike the
    /// string MonthOrder in ParticularStudentFeeMonthsList.
    /// </summary>
    public class PayableList
    {
        public string FirstMonthName { get; set; }
        public int FirstMonthOrder { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int NetPayable { get; set; }
    }
    /// <summary>
    /// A wide row combining student details with one receipt's amounts, payment details and
    /// cancellation data. Amounts are ints, while every date is a string.
    /// </summary>
    public class FeeCanceDetail
    {
        /// <summary>
        /// StaffName and Staffname differ only in case and are two independent properties. Each is
        /// populated and read separately.
        /// </summary>
        public string StaffName { get; set; }
        public string DeletedDate { get; set; }
        public string Staffname { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionStatus { get; set; }
        public string EnrollmentNo { get; set; }
        public string Admno { get; set; }
        public string AdmissionDate { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string PaidDate { get; set; }
        public string ClearDate { get; set; }
        public int Receiptno { get; set; }
        public int GrossPayable { get; set; }
        public int Concession { get; set; }
        public int DirectDiscount { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public int Balance { get; set; }
        public string CancelRemarks { get; set; }
        public string CancelDate { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ChequeDDCardNo { get; set; }
        public string Remarks { get; set; }
        public string AdmissionNumber { get; set; }
        public string PaidStatus { get; set; }
        public string ChallanDate { get; set; }
        public int LateFine { get; set; }

        public string TransactionId { get; set; }
        public string RecvFeeRemarks { get; set; }
    }
    /// <summary>
    /// Compact challan listing row. NetPayable and Paid are ints, and PaidStatus is free text.
    /// </summary>
    public class AllChallanList
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int Receiptno { get; set; }
        public string PaidDate { get; set; }
        public string StudentName { get; set; }
        public string PaidStatus { get; set; }
        public int NetPayable { get; set; }
        public int Paid { get; set; }
        public string ChallanDisplayNo { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
    }
    /// <summary>
    /// Order record with lower-camel-case names. amount, amountPaid, amountDue and createdAt are
    /// ints, offers and notes are string lists that start null, and nothing here enforces any
    /// relation among the three amount fields.
    /// </summary>
    public class Order
    {
        public string id { get; set; }
        public string entity { get; set; }
        public int amount { get; set; }
        public int amountPaid { get; set; }
        public int amountDue { get; set; }
        public string currency { get; set; }
        public string receipt { get; set; }
        public string offerId { get; set; }
        public List<string> offers { get; set; }
        public string status { get; set; }
        public int attempts { get; set; }
        public List<string> notes { get; set; }
        public int createdAt { get; set; }
        /// <summary>
        /// Typed to Error, which declares no members. It can therefore only show presence, when it
        /// is non-null, or absence, and never carry detail.
        /// </summary>
        public Error _error { get; set; }
    }
    /// <summary>
    /// Small filter object holding branch, class and section ids plus a dtasstring string. Unset
    /// ids read 0.
    /// </summary>
    public class StudentMonthlyLedgerBO
    {
        public int BranchId { get; set; }
        public string dtasstring { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
    }
    public class ResponseStudentMonthlyLedgerBO
    {
        public List<StudentMonthlyLedgerBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// FromMonthId and ToMonthId bound a range next to a single MonthId. Nothing here checks that
    /// MonthId falls inside that range or that FromMonthId does not exceed ToMonthId.
    /// </summary>
    public class StudentTransportFeeSettingList
    {
        public int RouteId { get; set; }
        public int TerminalId { get; set; }
        public int FromMonthId { get; set; }
        public int ToMonthId { get; set; }
        public string Description { get; set; }
        public int StudentId { get; set; }
        public int MonthId { get; set; }
        public string TransportFeeType { get; set; }
    }
    /// <summary>
    /// Wraps StudentTransportFeeSettingBO, which is declared later in the namespace. C# resolves
    /// types regardless of their order in the source.
    /// </summary>
    public class ResponseStudentTransportFeeSettingBO
    {
        public List<StudentTransportFeeSettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Pairs Status, CompanyId and an Action with a list of registration rows. None of these fields
    /// is read by the class itself.
    /// </summary>
    public class TenderCompanyRegistrationBO
    {
        public string Status { get; set; }
        public int CompanyId { get; set; }
        public string Action { get; set; }
        public List<TenderCompanyRegistrationList> tenderCompanyRegistrationList { get; set; }

    }
    public class ResponseTenderCompanyRegistrationBO
    {
        public List<TenderCompanyRegistrationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Date-range and branch filter that also carries two result lists. Both lists start null until
    /// a caller fills them.
    /// </summary>
    public class TotalSummaryBO
    {
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public List<TotalSummaryList> totalSummaryList { get; set; }
        public List<TotalSummaryCounterList> totalSummaryCounterList { get; set; }

    }
    public class ResponseTotalSummaryBO
    {
        public List<TotalSummaryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Summary row in which BranchId, Receiptno, StudentId and Balance are nullable while the other
    /// amounts are plain ints. A missing balance can therefore be told apart from 0, but a missing
    /// Paid cannot.
    /// </summary>
    public class TotalSummaryList
    {
        public string DisplayBranchName { get; set; }
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public int? StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string PaidDate { get; set; }
        public string PaidStatus { get; set; }
        public string PaymentMode { get; set; }
        public string BankName { get; set; }
        public string ChequeDDCardNo { get; set; }
        public string Remarks { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string AdmissionStatus { get; set; }
        public int GrossPayable { get; set; }
        public int BothDiscount { get; set; }
        public int NetPayable { get; set; }
        /// <summary>
        /// Cash, Cheque, Swipe and Online are four separate int amounts. No code here adds them
        /// into Paid or checks them against it.
        /// </summary>
        public int Cash { get; set; }
        public int Cheque { get; set; }
        public int Swipe { get; set; }
        public int Online { get; set; }
        public int Paid { get; set; }
        public int? Balance { get; set; }
        public string BranchCode { get; set; }
        public string Months { get; set; }

    }
    /// <summary>
    /// Transport fee setting request that combines branch, class, section and terminal filters with
    /// two row lists. One list holds setting rows and the other holds per-student month grids.
    /// </summary>
    public class StudentTransportFeeSettingBO
    {
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string AdmissionNo { get; set; }
        public int TerminalId { get; set; }
        public int CreatedBy { get; set; }
        public List<StudentTransportFeeSettingList> StudentTransportFeeSettingList { get; set; }
        public List<TransportFeeSettingStudentList> TransportFeeSettingStudentList { get; set; }
    }
    /// <summary>
    /// Grid row with one string per month, declared from Apr through Mar. Every field, ids
    /// included, is a string, so numeric ids such as StudentId or RouteId must be parsed before use
    /// as numbers.
    /// </summary>
    public class TransportFeeSettingStudentList
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string BranchId { get; set; }
        public string RouteId { get; set; }
        public string RouteName { get; set; }
        public string TerminalId { get; set; }
        public string NewId { get; set; }
        public string Apr { get; set; }
        public string May { get; set; }
        public string Jun { get; set; }
        public string Jul { get; set; }
        public string Aug { get; set; }
        public string Sep { get; set; }
        public string Oct { get; set; }
        public string Nov { get; set; }
        public string Dec { get; set; }
        public string Jan { get; set; }
        public string Feb { get; set; }
        public string Mar { get; set; }
    }
    /// <summary>
    /// Registration row for one company. Only Company_Reg_ID and BranchId are ints, and every
    /// contact, tax and login field is an unvalidated string.
    /// </summary>
    public class TenderCompanyRegistrationList
    {
        public int Company_Reg_ID { get; set; }
        public int BranchId { get; set; }
        public string Company_Name { get; set; }
        public string Company_Type { get; set; }
        public string Owner_Name { get; set; }
        public string Address { get; set; }
        public string HeadOffice { get; set; }
        public string MobilleNo { get; set; }
        public string Email { get; set; }
        public string GST { get; set; }
        public string PAN { get; set; }
        public string TAN { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Status { get; set; }
    }
    /// <summary>
    /// Declares no members, so an instance carries no data. Its only use among these classes is as
    /// the type of Order._error.
    /// </summary>
    public class Error
    {
    }
}
