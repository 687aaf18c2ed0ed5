/*
 * Registration and admission data built on top of enquiries. StudentRegistration inherits all of
 * StudentEnquiry and adds registration, admission, payment, branch letterhead and sibling or
 * relative fields. MultyPaymentModeSystem rows let one registration record split payments.
 * ExcelStudentRegistration extends the enquiry import row with registration columns.
 * ResponseStudentRegistration adds a login-info string and a second record count to the usual
 * wrapper.
 */
using System;
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Because it inherits StudentEnquiry, a registration also carries the enquiry fields,
    /// including lstExcel, next to its own lstRegExcel.
    /// </summary>
    public class StudentRegistration : StudentEnquiry
    {
        /// <summary>
        /// RegistrationId and RegistrationID further down are two separate properties whose names
        /// differ only in letter case, and each keeps its own value.
        /// </summary>
        public int RegistrationId { get; set; }
        public string dtasstring1 { get; set; }
        /// <summary>
        /// Payment split into several modes, each row with its own type, amount, bank and cheque.
        /// The list is null until assigned.
        /// </summary>
        public List<MultyPaymentModeSystem> MultyPaymentModeSystem { get; set; }
        public string BusNo { get; set; }
        public int StudentId { get; set; }
        public int StudentStatus { get; set; }

        /// <summary>
        /// FundAmount is an int, while the Amount property below is a string, so the two carry
        /// money in different forms.
        /// </summary>
        public int FundAmount { get; set; }
        public string Action { get; set; }
        public string FundDate { get; set; }
        public string dtasstring { get; set; }
       
        public string AdmBoarder { get; set; }
        public string AdmScholars { get; set; }
        public string FeeGroupName { get; set; }
        public string FeeGroup { get; set; }
        public string AdmStatus { get; set; }
        /// <summary>
        /// IsRegActive is a string, while IsRegistrationActive is an int flag; they are not linked.
        /// </summary>
        public string IsRegActive { get; set; }
        public string BankName { get; set; }
        public string ChequeNo { get; set; }
        public string TransactionType { get; set; }
        public string RegistrationNo { get; set; }
        public string Amount { get; set; }
        public int RegistrationID { get; set; }
        public string RegistrationDate { get; set; }
        public string AdmissionDate { get; set; }
        public int IsRegistrationActive { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNo { get; set; }
        public string SubjectList { get; set; }
        public string SubjectIdList { get; set; }
        /// <summary>
        /// Three int flags for the stage of the record; the class does not stop more than one from
        /// being set at once.
        /// </summary>
        public int IsRegistration { get; set; }
        public int IsEnquiry { get; set; }
        public int IsAdmission { get; set; }
        public int TransactionTypeId { get; set; }
        public List<ExcelStudentRegistration> lstRegExcel { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchMobile1 { get; set; }
        public string BranchMobile2 { get; set; }
        public string AffilatedBy { get; set; }
        public string BranchRegistrationNo { get; set; }
        public string ClassMasterName { get; set; }
        public string PreviousSchoolName { get; set; }
        public string RealBrother_SisterName { get; set; }
        public string RealBrother_SisterAge { get; set; }
        public string SchoolAttended { get; set; }
        public string RealBrother_SisterClass { get; set; }
        /// <summary>
        /// Yes/no answers such as IsHousewife, Transport, Relative_Child_Studied_InSameSchool and
        /// Other_Child_Intersted are stored as ints.
        /// </summary>
        public int IsHousewife { get; set; }
        public string WhatsAppNo { get; set; }
        public int Transport { get; set; }
        public string KnowAboutSchool { get; set; }
        public int Relative_Child_Studied_InSameSchool { get; set; }
        public string R_ChildName { get; set; }
        public int R_ChildClassId { get; set; }
        public string R_Child_JoiningYear { get; set; }
        public string R_Child_Relationship { get; set; }
        public int Other_Child_Intersted { get; set; }
        public string OtherStudentName { get; set; }
        public string OtherStudentMobileNo { get; set; }
    }
    public class ResponseStudentRegistration
    {
        public List<StudentRegistration> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public string responseLoginInfo { get; set; }
        public int RecordCount { get; set; }
        /// <summary>
        /// A second count with no tie to the first or to responseObject; the code that builds the
        /// response sets it.
        /// </summary>
        public int RecordCount1 { get; set; }
    }

    /// <summary>
    /// Inherits every column of ExcelStudentEnquiry. RegistrationID and IsRegistrationActive are
    /// ints, while the other added columns stay strings.
    /// </summary>
    public class ExcelStudentRegistration : ExcelStudentEnquiry
    {
        public string TransactionType { get; set; }
        public string RegistrationAmount { get; set; }
        public string RegistrationRemarks { get; set; }
        public string RegistrationNo { get; set; }
        public string Remarks { get; set; }
        public string Amount { get; set; }
        public int RegistrationID { get; set; }
        public string RegistrationDate { get; set; }
        public int IsRegistrationActive { get; set; }
    }
    
    /// <summary>
    /// Here TransactionType and Amount are ints, whereas StudentRegistration stores its own
    /// TransactionType and Amount as strings.
    /// </summary>
    public class MultyPaymentModeSystem
    {
        public int TransactionType { get; set; }
        public int Amount { get; set; }
        public string BankName { get; set; }
        public string ChequeNo { get; set; }
        public string Remarks { get; set; }
    }
}
