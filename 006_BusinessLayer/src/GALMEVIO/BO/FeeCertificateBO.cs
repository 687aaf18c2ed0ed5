/*
 * Defines fee-certificate payloads in families. Each family has a request object, a Response
 * wrapper that holds a list of that object with a code, a message and a count, a header row type
 * and a per-fee detail row type. FeeCertificateBO also carries subject-change, staff, topic and
 * challan fields, plus lists of game-event and admission-number rows. FeeCertificateGDGBO reuses
 * the ZENRATIA row types: the ZENRATIA detail row swaps NetFees for PaidInWords, and the ZENRATIA
 * header drops the hostel, city, session and letter-number fields.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FeeCertificateBO
    {
        public int CreatedFrom { get; set; }
        public string Hours { get; set; }
        public string IssuedDate { get; set; }
        public string Topic { get; set; }
        /// <summary>
        /// StaffList has no initialiser, so it is null until set, and a caller must create it
        /// before adding staff ids.
        /// </summary>
        public List<int> StaffList { get; set; }


        /// <summary>
        /// Action is free text, and nothing in this type limits it to a known set of values.
        /// </summary>
        public string Action { get; set; }
        public string Admno { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// FromMonthValue and ToMonthValue are ints that default to 0, and nothing here checks that
        /// the start is not after the end.
        /// </summary>
        public int FromMonthValue { get; set; }
        public int ToMonthValue { get; set; }

        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string SubjectToChange { get; set; }
        public string ChangedSubject { get; set; }
        /// <summary>
        /// ChallanAmount and Value are strings, so an amount arrives as text with no numeric check
        /// here.
        /// </summary>
        public string ChallanAmount { get; set; }
        public string Value { get; set; }
        /// <summary>
        /// CreatedBy and UpdatedBy are strings here, unlike the int CreatedBy on ConcessionMasterBO
        /// or FeeBalanceBO.
        /// </summary>
        public string CreatedBy { get; set; }
        public string UpdatedBy { get; set; }
        public int Id { get; set; }
        public string dtasstring { get; set; }
        public string BranchDetails { get; set; }

        public List<GameEventList> GameEventList { get; set; }
        public List<FeeCertificateList> feeCertificateList { get; set; }
        public List<FeeCertificateDetailsList> feeDetailsList { get; set; }
        public List<AdmissionNoList> admissionNoList { get; set; }
    }
    /// <summary>
    /// Shares MotherJob and FatherJob with GameEventList by name and type, but identifies the
    /// student through Admno.
    /// </summary>
    public class AdmissionNoList
    {
        public string Admno { get; set; }
        public string MotherJob { get; set; }
        public string FatherJob { get; set; }
    }

    public class ResponseFeeCertificateBO
    {
        public List<FeeCertificateBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is set separately from responseObject and reads 0 until it is assigned.
        /// </summary>
        public int RecordCount { get; set; }
    }
    public class FeeCertificateDetailsList
    {
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public int? StudentId { get; set; }
        public int? MonthId { get; set; }
        public int? FeeId { get; set; }
        public string FeeName { get; set; }
        /// <summary>
        /// GrossPayable, Paid and PerMonthIncome are non-nullable ints that default to 0, while
        /// NetFees is int?, so only NetFees can tell a missing value apart from zero.
        /// </summary>
        public int GrossPayable { get; set; }
        public int Paid { get; set; }

        public int PerMonthIncome { get; set; }
        public int? NetFees { get; set; }
    }
    public class FeeCertificateList
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchMobile1 { get; set; }
        public string BranchMobile2 { get; set; }
        public string BranchAddressLine3 { get; set; }
        public string BranchAddressLine4 { get; set; }
        public string AffilationIdBy { get; set; }
        public string BranchRegistrationNo { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }

        public string HostelNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        /// <summary>
        /// Receiptno and StudentId are plain ints here but int? in FeeCertificateDetailsList, so
        /// matching header rows to detail rows on these fields has to handle null on the detail
        /// side.
        /// </summary>
        public int Receiptno { get; set; }

        public int StudentId { get; set; }
        public string BranchLogo { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string Gender { get; set; }

        public string Date { get; set; }
        public string PaidStatus { get; set; }
        public string CityName { get; set; }
        public string Session { get; set; }

        /// <summary>
        /// LetterNo is an int that defaults to 0. HostelNo, CityName, Session and LetterNo are the
        /// header fields that FeeCertificateZENRATIAList does not have.
        /// </summary>
        public int LetterNo { get; set; }
    }
    /// <summary>
    /// Almost every member is text, including DOB, AdmissionDate, Year, Month and Days, so this
    /// type does no date arithmetic or validation. Only BranchId, LetterNo and FeeGroupId are ints.
    /// </summary>
    public class GameEventList
    {

        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }

        public string AdmissionNumber { get; set; }
        public string AdmissionDate { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public string Days { get; set; }
        public string DOB { get; set; }
        public string AadharNumber { get; set; }
        public string SRNNo { get; set; }
        /// <summary>
        /// CurrentClassId is a string here, while FeeCertificateBO holds ClassId as an int.
        /// </summary>
        public string CurrentClassId { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string DisplayBranchName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string BranchPhoneNo { get; set; }
        public string date { get; set; }
        public string StudentImage { get; set; }
        public string BranchLogo { get; set; }
        public string MotherJob { get; set; }
        public string FatherJob { get; set; }
        public string ClassDate { get; set; }
        public string BranchAddress { get; set; }
        public string BranchMobile { get; set; }
        public string FatherMaxQualification { get; set; }
        public string MotherMaxQualification { get; set; }
        public string Gender { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string BloodGroup { get; set; }
        public string CategoryName { get; set; }
        public string PermanentEducationNum { get; set; }
        /// <summary>
        /// LetterNo and FeeGroupId are ints that default to 0, so an unset value cannot be told
        /// apart from 0.
        /// </summary>
        public int LetterNo { get; set; }
        public int FeeGroupId { get; set; }
    }


    /// <summary>
    /// Its header and detail rows use the ZENRATIA list types rather than FeeCertificateList and
    /// FeeCertificateDetailsList, so those rows have no HostelNo, CityName, Session, LetterNo or
    /// NetFees.
    /// </summary>
    public class FeeCertificateGDGBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int FromMonthValue { get; set; }
        /// <summary>
        /// Both month bounds default to 0, and nothing checks their order.
        /// </summary>
        public int ToMonthValue { get; set; }

        public List<FeeCertificateZENRATIAList> feeCertificateZENRATIAList { get; set; }
        public List<FeeCertificateZENRATIADetailsList> feeDetailsZENRATIAList { get; set; }
    }
    public class ResponseFeeCertificateGDGBO
    {
        public List<FeeCertificateGDGBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Matches FeeCertificateDetailsList without NetFees and with PaidInWords added. PaidInWords is
    /// a string kept beside the int Paid, and nothing here ties the two together.
    /// </summary>
    public class FeeCertificateZENRATIADetailsList
    {
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public int? StudentId { get; set; }
        public int? MonthId { get; set; }
        public int? FeeId { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Paid { get; set; }

        public string PaidInWords { get; set; }
        public int PerMonthIncome { get; set; }
    }
    /// <summary>
    /// Every member here, from the branch address lines to Date, also exists on FeeCertificateList
    /// with the same name and type, so values can be copied across field by field.
    /// </summary>
    public class FeeCertificateZENRATIAList
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchMobile1 { get; set; }
        public string BranchMobile2 { get; set; }
        public string BranchAddressLine3 { get; set; }
        public string BranchAddressLine4 { get; set; }
        public string AffilationIdBy { get; set; }
        public string BranchRegistrationNo { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int Receiptno { get; set; }

        public int StudentId { get; set; }
        public string BranchLogo { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string Gender { get; set; }
        public string PaidStatus { get; set; }
        /// <summary>
        /// Date is text, so its format is whatever the producer writes.
        /// </summary>
        public string Date { get; set; }
    }


    /// <summary>
    /// A second layout variant, shaped like the ZENRATIA types, whose header also carries Session. A
    /// change to shared fields has to be made in all three certificate families.
    /// </summary>
    public class FeeCertificateSouthBO
    {

        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int FromMonthValue { get; set; }
        public int ToMonthValue { get; set; }

        /// <summary>
        /// Both lists start null because neither has an initialiser.
        /// </summary>
        public List<FeeCertificateSouthList> feeCertificateSouthList { get; set; }
        public List<FeeCertificateSouthDetailsList> feeDetailsSouthList { get; set; }
    }
    public class ResponseFeeCertificateSouthBO
    {
        public List<FeeCertificateSouthBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Has the same members and types as FeeCertificateZENRATIADetailsList but is a separate type,
    /// so the two cannot be used in place of each other without copying.
    /// </summary>
    public class FeeCertificateSouthDetailsList
    {
        public int? BranchId { get; set; }
        public int? Receiptno { get; set; }
        public int? StudentId { get; set; }
        public int? MonthId { get; set; }
        public int? FeeId { get; set; }
        public string FeeName { get; set; }
        public int GrossPayable { get; set; }
        public int Paid { get; set; }
        public string PaidInWords { get; set; }
        /// <summary>
        /// PerMonthIncome is an int while PaidInWords is text. A Paid of 0 and an unset Paid both
        /// read 0.
        /// </summary>
        public int PerMonthIncome { get; set; }
    }
    public class FeeCertificateSouthList
    {
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string BranchAddressLine1 { get; set; }
        public string BranchAddressLine2 { get; set; }
        public string BranchMobile1 { get; set; }
        public string BranchMobile2 { get; set; }
        public string BranchAddressLine3 { get; set; }
        public string BranchAddressLine4 { get; set; }
        public string AffilationIdBy { get; set; }
        public string BranchRegistrationNo { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string EnrollmentNo { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int Receiptno { get; set; }

        public int StudentId { get; set; }
        public string BranchLogo { get; set; }
        public string AffiliationNo { get; set; }
        public string SchoolCode { get; set; }
        public string Gender { get; set; }
        public string PaidStatus { get; set; }
        public string Date { get; set; }
        public string Session { get; set; }
    }
}
