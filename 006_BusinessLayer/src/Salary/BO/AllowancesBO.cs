/*
 * Plain data holders for a salary and staff tax module. They carry allowance definitions,
 * month-wise and per-staff salary figures, and several kinds of yearly tax declaration.
 * AllowancesBO is the container: it has flat single-value fields for one entry of each declaration
 * kind, plus List properties typed by the other classes here, so one instance can carry both one
 * edited record and many listed records. No member has logic, defaults or validation. Strings and
 * lists start as null and ints as 0 until a caller sets them. Most amounts and dates are kept as
 * strings, so any arithmetic or date comparison must parse them first.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Salary.BO
{
    /// <summary>
    /// Request and result container for allowance, salary and declaration operations. The flat
    /// fields describe a single record, and the List properties hold rows of the typed classes
    /// below. The flat field names do not always match the list classes' names, for example
    /// InstitutionName here and InstituteName in Section80E, or LanderName here and LenderName in
    /// Section24. Copying between the two shapes has to pair each field explicitly.
    /// </summary>
    public class AllowancesBO
    {
        public string Priority { get; set; }
        public string IsCalculated { get; set; }
        public string CalculatedOn { get; set; }
        /// <summary>
        /// ClassId, SectionId and FeeId are plain ints, so an unset value reads as 0 and cannot be
        /// told apart from an explicit 0.
        /// </summary>
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int FeeId { get; set; }
        public string dtasstring2 { get; set; }
        /// <summary>
        /// Free-text selector with no fixed set of values declared here. Whatever reads this object
        /// decides which values it accepts.
        /// </summary>
        public string Action { get; set; }
        public string dtasstring { get; set; }
        public string StaffType { get; set; }
        /// <summary>
        /// BranchId and StaffId are ints here, but MonthWiseList and StaffDetailList carry StaffId
        /// as a string. Matching rows across these types needs a conversion.
        /// </summary>
        public int BranchId { get; set; }
        public string SessionId { get; set; }
        public int StaffId { get; set; }
        public int Id { get; set; }
        public int CreatedBy { get; set; }
        public string AllowancesName { get; set; }
        /// <summary>
        /// An int here, while AllowancesList.IsActive is a string. Moving the flag between the two
        /// types needs a conversion.
        /// </summary>
        public int IsActive { get; set; }
        /// <summary>
        /// Every List property starts as null, not empty, so code must check for null before it
        /// enumerates or adds to one.
        /// </summary>
        public List<AllowancesList> AllowancesList { get; set; }
        public List<EarningAllowancesList1> EarningAllowancesList1 { get; set; }
        public List<DeductionAllowancesList1> DeductionAllowancesList1 { get; set; }
        public List<AllDetails> AllDetails { get; set; }
        public List<StaffSalaryDetails> StaffSalaryDetail { get; set; }
        public List<MonthWiseList> MonthWiseList { get; set; }
        public List<StaffDetailList> StaffDetailList { get; set; }
        public string EmployeeStatus { get; set; }
        public string EmployeeType { get; set; }
        /// <summary>
        /// Two year fields coexist: Year is text and Year1 is an int, and neither is derived from
        /// the other. The declaration classes use their own lowercase year, except Section24, which
        /// uses Year.
        /// </summary>
        public string Year { get; set; }
        /// <summary>
        /// MonthId and Year1 default to 0, which no calendar month or year uses, so 0 effectively
        /// means unset.
        /// </summary>
        public int MonthId { get; set; }
        public int Year1 { get; set; }
        public int StaffCategoryId { get; set; }
        public List<StaffIdList> StaffIdList { get; set; }
        public List<StaffForm16Report> StaffForm16Report { get; set; }
        /// <summary>
        /// LivingArea through HRACopy are the flat counterpart of one HRAList row. The names match
        /// HRAList field for field, but HRAList also adds Id, StaffId and year.
        /// </summary>
        public string LivingArea { get; set; }
        public string MonthlyRent { get; set; }
        public string Address { get; set; }
        public string OwnerName { get; set; }
        public string OwnerAddress { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, so their format is whatever the caller supplies.
        /// Nothing here orders or validates the range.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string OwnerPan { get; set; }
        public string OwnerPanCard { get; set; }
        public string RentReciept { get; set; }
        public string HRACopy { get; set; }
        public List<HRAList> HRAList { get; set; }
        /// <summary>
        /// CourseType through UploadProof correspond to one Section80E row. Here it is
        /// InstitutionName and UploadProof; in Section80E it is InstituteName and
        /// UploadProofFile80E.
        /// </summary>
        public string CourseType { get; set; }
        public string InstitutionName { get; set; }
        public string CourseName { get; set; }
        /// <summary>
        /// A single LoanAmount serves the Section24, Section80E and Section80EE shapes alike. One
        /// instance therefore holds the loan amount of only one of them at a time.
        /// </summary>
        public string LoanAmount { get; set; }
        public string InterestPaid { get; set; }
        public string LoanDate { get; set; }
        public string UploadProof { get; set; }
        public string LenderAddress { get; set; }
        /// <summary>
        /// LanderName, LoanCategory, LenderAddress and LenderPan pair with LenderName,
        /// LoanProviderCategory, LenderAddress and LenderPan in both Section24 and Section80EE.
        /// </summary>
        public string LanderName { get; set; }
        public string LoanCategory { get; set; }
        /// <summary>
        /// PropertyValue, OtherProperty, InterestAmount and LoanSanctionDate map to Section80EE.
        /// There the date is named LoanSanctionedDate.
        /// </summary>
        public string PropertyValue { get; set; }
        public string LenderPan { get; set; }
        public string OtherProperty { get; set; }
        public string InterestAmount { get; set; }
        public string LoanSanctionDate { get; set; }
        public string PropertyAddress { get; set; }
        /// <summary>
        /// PossesionTaken, PossessionDate, LoanAvailedDate, LoanPurpose, InterestHBLoan and
        /// PropertyStatus map to Section24. There they are PossessionTaken and HBLoanInterest.
        /// </summary>
        public string PossesionTaken { get; set; }
        public string LoanAvailedDate { get; set; }
        public string PossessionDate { get; set; }
        public string LoanPurpose { get; set; }
        public string InterestHBLoan { get; set; }
        public string PropertyStatus { get; set; }
        public List<Section24> Section24 { get; set; }
        public List<Section80E> Section80E { get; set; }
        public List<Section80EE> Section80EE { get; set; }
        public List<Section80TTA> Section80TTA { get; set; }
        /// <summary>
        /// NoOfSchool is the only numeric field in the ChildrenLTA group. LTADeclaration, LTAProof
        /// and ProofFile are text.
        /// </summary>
        public int NoOfSchool { get; set; }
        public string LTADeclaration { get; set; }
        public string LTAProof { get; set; }
        public string ProofFile { get; set; }
        public List<ChildrenLTA> ChildrenLTA { get; set; }
        public List<Section10> Section10 { get; set; }
        /// <summary>
        /// EarnedLeave, Gratuity, LessAllowance and Other mirror Section10. Other is also a column
        /// of OtherIncome, so one flat value serves both shapes.
        /// </summary>
        public string EarnedLeave { get; set; }
        public string Gratuity { get; set; }
        public string LessAllowance { get; set; }
        public string Other { get; set; }
        /// <summary>
        /// SavingACInterest appears in both Section80TTA and OtherIncome, and TDSDeductOnOtherInc
        /// belongs only to Section80TTA.
        /// </summary>
        public string SavingACInterest { get; set; }
        public List<OtherIncome> OtherIncome { get; set; }
        /// <summary>
        /// IncomeFromCBSE and FDRInterest, with SavingACInterest and Other, make up an OtherIncome
        /// row.
        /// </summary>
        public string IncomeFromCBSE { get; set; }
        public string FDRInterest { get; set; }
        public string TDSDeductOnOtherInc { get; set; }
        /// <summary>
        /// DeclarationList, UploadList and ProofList each carry an id plus 29 numbered text slots.
        /// Section80C combines all three sets with their ids into one row.
        /// </summary>
        public List<DeclarationList> DeclarationList { get; set; }
        public List<UploadList> UploadList { get; set; }
        public List<ProofList> ProofList { get; set; }
        /// <summary>
        /// DeclarationId, UploadId and ProofId are the flat counterparts of the ids in
        /// DeclarationList, UploadList and ProofList. At 0 they carry no id.
        /// </summary>
        public int DeclarationId { get; set; }
        public int UploadId { get; set; }
        public int ProofId { get; set; }
        public List<Section80C> Section80C { get; set; }
    }
    /// <summary>
    /// One yearly other-income record for a staff member, keyed by Id, StaffId and year. All
    /// amounts are strings.
    /// </summary>
    public class OtherIncome
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string year { get; set; }
        public string IncomeFromCBSE { get; set; }
        public string SavingACInterest { get; set; }
        public string FDRInterest { get; set; }
        public string Other { get; set; }
    }
    /// <summary>
    /// One yearly Section10 record. Its four amount columns match the flat EarnedLeave, Gratuity,
    /// LessAllowance and Other on AllowancesBO.
    /// </summary>
    public class Section10
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string year { get; set; }
        public string EarnedLeave { get; set; }
        public string Gratuity { get; set; }
        public string LessAllowance { get; set; }
        public string Other { get; set; }
    }
    /// <summary>
    /// One yearly ChildrenLTA record. NoOfSchool is an int, so a missing count reads as 0.
    /// </summary>
    public class ChildrenLTA
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string year { get; set; }
        public int NoOfSchool { get; set; }
        public string LTADeclaration { get; set; }
        public string LTAProof { get; set; }
        public string ProofFile { get; set; }
    }
    /// <summary>
    /// One yearly Section80EE loan record. The proof is kept as a string in UploadProofFile80EE.
    /// </summary>
    public class Section80EE
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string year { get; set; }
        public string LoanSanctionedDate { get; set; }
        public string LoanAmount { get; set; }
        public string PropertyValue { get; set; }
        public string PropertyAddress { get; set; }
        public string LoanProviderCategory { get; set; }
        public string LenderName { get; set; }
        public string LenderAddress { get; set; }
        public string LenderPan { get; set; }
        public string InterestAmount { get; set; }
        public string UploadProofFile80EE { get; set; }
        public string OtherProperty { get; set; }

    }
    /// <summary>
    /// One yearly Section80TTA record with two text amounts.
    /// </summary>
    public class Section80TTA
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string year { get; set; }
        public string SavingACInterest { get; set; }
        public string TDSDeductOnOtherInc { get; set; }
    }
    /// <summary>
    /// One row of month-wise salary data for a staff member. Every field, StaffId and all amounts
    /// included, is a string. The Total and Round fields are stored values, not computed from the
    /// other columns here, so nothing keeps them in step with the per-month figures.
    /// </summary>
    public class MonthWiseList
    {
        public string StaffId { get; set; }
        public string NetSalary { get; set; }
        public string Months { get; set; }
        public string ProvidentFund { get; set; }
        public string PensionFund { get; set; }
        public string EpfDifference { get; set; }
        public string StaffName { get; set; }
        public string PFNo { get; set; }
        public string TotalPensionFund { get; set; }
        public string TotalEpfDifference { get; set; }
        public string FatherName { get; set; }
        public string TotalNetSalary { get; set; }
        public string TotalPF { get; set; }
        public string AddingNetSandPf { get; set; }
        public string PanNo { get; set; }
        public string DesignationName { get; set; }
        public string BasicConsolePay { get; set; }
        public string JoiningDate { get; set; }
        public string DA { get; set; }
        public string GradePay { get; set; }
        public string HRA { get; set; }
        public string MedicalAll { get; set; }
        public string GrossSalary { get; set; }
        public string TaxableSalary { get; set; }
        public string PF { get; set; }
        public string TotalInvestment { get; set; }
        public string InvestmentActualBenifit { get; set; }
        public string TotalSalary { get; set; }
        public string IncomeTaxLiability { get; set; }
        public string Educationcess { get; set; }
        public string TotalTaxPayable { get; set; }
        public string TaxDeductedLastMonth { get; set; }
        public string TaxToBeDeducted { get; set; }
        public string RoundTotalSalary { get; set; }
        public string RoundNetTax { get; set; }
    }
    /// <summary>
    /// Per-staff totals. They sit beside MonthWiseList's own Total fields, and nothing here ties
    /// the two together.
    /// </summary>
    public class StaffDetailList
    {
        public string TotalNetSalary { get; set; }
        public string TotalProvidentFund { get; set; }
        public string StaffId { get; set; }
        public string TotalPensionFund { get; set; }
        public string TotalEpfDifference { get; set; }
    }
    /// <summary>
    /// Result envelope for AllowancesBO queries: the records, a code and a message. RecordCount is
    /// set on its own, so it need not equal responseObject.Count.
    /// </summary>
    public class ResponseAllowancesBO
    {
        public List<AllowancesBO> responseObject { set; get; }
        public string responseCode { set; get; }
        public string responseMessage { set; get; }
        public int RecordCount { set; get; }
    }
    /// <summary>
    /// Wraps one int StaffId so a list of staff can be passed as List&lt;StaffIdList&gt;.
    /// </summary>
    public class StaffIdList
    {
        public int StaffId { get; set; }
    }
    /// <summary>
    /// One staff row for a yearly tax report: identity and address lines, pay components, tax split
    /// figures and contact details. All of it is text.
    /// </summary>
    public class StaffForm16Report
    {
        public string StaffId { get; set; }
        public string StaffName { get; set; }
        public string DisplayBranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AddressLine3 { get; set; }
        public string AddressLine4 { get; set; }
        public string DesignationName { get; set; }
        /// <summary>
        /// Both PanNo and PAN exist as separate fields. Setting one does not fill the other.
        /// </summary>
        public string PanNo { get; set; }
        public string BasicConsolePay { get; set; }
        public string GradePay { get; set; }
        public string DA { get; set; }
        public string HRA { get; set; }
        public string MedicalAll { get; set; }
        public string Allowance { get; set; }
        public string Spl_Allowanance { get; set; }
        public string Gross_Salary { get; set; }
        public string Standard_Deduction { get; set; }
        public string Balance { get; set; }
        /// <summary>
        /// FivePerTax, TwentyPerTax and ThirtyPerTax are stored strings, not derived here from
        /// Balance or Total_Payable_Tax.
        /// </summary>
        public string Total_Payable_Tax { get; set; }
        public string FivePerTax { get; set; }
        public string TwentyPerTax { get; set; }
        public string ThirtyPerTax { get; set; }
        public string DOB { get; set; }
        public string FatherName { get; set; }
        public string HusbandName { get; set; }
        public string Gender { get; set; }
        public string MobileNo1 { get; set; }
        public string EmailId { get; set; }
        public string UAN { get; set; }
        public string PAN { get; set; }
        public string Qualification { get; set; }
        public string ProvidentFund { get; set; }
        public string Months { get; set; }
        public string PFNo { get; set; }
        public string NetSalary { get; set; }




    }
    /// <summary>
    /// One allowance definition as listed. IsActive is a string here, unlike the int on
    /// AllowancesBO.
    /// </summary>
    public class AllowancesList
    {
        public string CalculatedOn { get; set; }
        public string Priority { get; set; }
        public string IsCalculated { get; set; }
        public int BranchId { get; set; }
        public int Id { get; set; }
        public string IsActive { get; set; }
        public string AllowancesName { get; set; }
        public string UploadDate { get; set; }
    }
    /// <summary>
    /// Id and name pair for an earning allowance.
    /// </summary>
    public class EarningAllowancesList1
    {
        public int EarningAllowanceId { get; set; }
        public string EarningAllowanceName { get; set; }
    }
    /// <summary>
    /// Id and name pair for a deduction allowance.
    /// </summary>
    public class DeductionAllowancesList1
    {
        public int DeductionAllowanceId { get; set; }
        public string DeductionAllowanceName { get; set; }
    }
    /// <summary>
    /// One staff salary record for a period. It mixes int amounts, which default to 0, with string
    /// amounts, which default to null. A missing value therefore looks different depending on the
    /// field's type.
    /// </summary>
    public class StaffSalaryDetails
    {
        /// <summary>
        /// These four numbered other-deduction and other-allowance slots are ints. The named pay
        /// components further down, such as BasicConsolePay, DA and HRA, are strings.
        /// </summary>
        public int txtOtherdeduction2 { get; set; }
        public int txtOtherdeduction1 { get; set; }
        public int txtOtherAllowance1 { get; set; }
        public int txtOtherAllowance2 { get; set; }
        public int SecurityPerMonth { get; set; }
        public int BasicSalary { get; set; }
        public int HMAll { get; set; }
        public int BoardingAll { get; set; }
        public int TDSPerMonth { get; set; }
        public int TotalAdvance { get; set; }
        public int AdvancePerMonth { get; set; }
        public int TotalSecurity { get; set; }
        public int StaffId { get; set; }
        /// <summary>
        /// NetSalary, GrossSalary, TotalDeduction and the other text totals are stored as given.
        /// Nothing here recomputes them from the int components above.
        /// </summary>
        public string NetSalary { get; set; }
        public string GrossSalary { get; set; }
        public string Months { get; set; }
        public string StaffName { get; set; }
        public string TDeduction { get; set; }
        public string Adv { get; set; }
        public string Rate { get; set; }
        public string Period { get; set; }
        public string BasicConsolePay { get; set; }
        public string GradePay { get; set; }
        public string DA { get; set; }
        public string HRA { get; set; }
        public string MedicalAll { get; set; }
        public string PFNo { get; set; }
        public string UAN { get; set; }
        public string PAN { get; set; }
        /// <summary>
        /// EmpId is text and EmpId1 is an int. They are independent fields.
        /// </summary>
        public string EmpId { get; set; }
        public string ProvidentFund { get; set; }
        public string ESI { get; set; }
        public string ContToCoronaFund { get; set; }
        public string IncomeTax { get; set; }
        public string TotalDeduction { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string NameofEmployee { get; set; }
        public string Designation { get; set; }
        public string StaffType { get; set; }
        public string LWOP { get; set; }
        public int EmpId1 { get; set; }
        /// <summary>
        /// OLDDA is a string and OldPF is an int, so the two old values need different handling.
        /// </summary>
        public string OLDDA { get; set; }
        public int OldPF { get; set; }
    }
    /// <summary>
    /// Staff identity plus branch header details, such as logo, contact and affiliation, carried
    /// together in one row.
    /// </summary>
    public class AllDetails
    {
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string PFNo { get; set; }
        public string UAN { get; set; }
        public string PAN { get; set; }
        public string Designation { get; set; }


        public string BranchLogo { get; set; }
        public string EmailId { get; set; }
        public string AddressLine1 { get; set; }
        public string MobileNo1 { get; set; }
        public string BranchName { get; set; }
        public string AffiliationNo { get; set; }
    }
    /// <summary>
    /// One HRA declaration row for a staff member and year. It has the same field names as the flat
    /// HRA group on AllowancesBO.
    /// </summary>
    public class HRAList
    {
        public int StaffId { get; set; }
        public int Id { get; set; }
        public string LivingArea { get; set; }
        public string MonthlyRent { get; set; }
        public string Address { get; set; }
        public string OwnerName { get; set; }
        public string OwnerAddress { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string OwnerPan { get; set; }
        public string OwnerPanCard { get; set; }
        public string RentReciept { get; set; }
        public string HRACopy { get; set; }
        public string year { get; set; }
    }
    /// <summary>
    /// One Section24 housing-loan row. It uses Year with a capital Y, where the other declaration
    /// classes use year. In C# these are different member names.
    /// </summary>
    public class Section24
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string Year { get; set; }
        public string PossessionTaken { get; set; }
        public string PossessionDate { get; set; }
        public string PropertyAddress { get; set; }
        public string LoanAvailedDate { get; set; }
        public string LoanAmount { get; set; }
        public string LoanProviderCategory { get; set; }
        public string LenderName { get; set; }
        public string LenderAddress { get; set; }
        public string LenderPan { get; set; }
        public string LoanPurpose { get; set; }
        public string PropertyStatus { get; set; }
        public string UploadProofFile24b { get; set; }
        public string HBLoanInterest { get; set; }
    }
    /// <summary>
    /// One Section80E education-loan row. Its names differ from the flat AllowancesBO fields in
    /// InstituteName and UploadProofFile80E.
    /// </summary>
    public class Section80E
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string year { get; set; }
        public string CourseType { get; set; }
        public string InstituteName { get; set; }
        public string LoanDate { get; set; }
        public string CourseName { get; set; }
        public string LoanAmount { get; set; }
        public string InterestPaid { get; set; }
        public string UploadProofFile80E { get; set; }
    }
    /// <summary>
    /// One full Section80C row: the ids of its declaration, upload and proof sets, then 29 numbered
    /// slots of each kind. Slot n of Proof, UploadFile80C and Declaration line up with slot n in
    /// ProofList, UploadList and DeclarationList respectively.
    /// </summary>
    public class Section80C
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public string year { get; set; }
        public int DeclarationId { get; set; }
        public int UploadId { get; set; }
        public int ProofId { get; set; }
        /// <summary>
        /// Proof1 to Proof29 have the same names as the ProofList slots.
        /// </summary>
        public string Proof1 { get; set; }
        public string Proof2 { get; set; }
        public string Proof3 { get; set; }
        public string Proof4 { get; set; }
        public string Proof5 { get; set; }
        public string Proof6 { get; set; }
        public string Proof7 { get; set; }
        public string Proof8 { get; set; }
        public string Proof9 { get; set; }
        public string Proof10 { get; set; }
        public string Proof11 { get; set; }
        public string Proof12 { get; set; }
        public string Proof13 { get; set; }
        public string Proof14 { get; set; }
        public string Proof15 { get; set; }
        public string Proof16 { get; set; }
        public string Proof17 { get; set; }
        public string Proof18 { get; set; }
        public string Proof19 { get; set; }
        public string Proof20 { get; set; }
        public string Proof21 { get; set; }
        public string Proof22 { get; set; }
        public string Proof23 { get; set; }
        public string Proof24 { get; set; }
        public string Proof25 { get; set; }
        public string Proof26 { get; set; }
        public string Proof27 { get; set; }
        public string Proof28 { get; set; }
        public string Proof29 { get; set; }
        /// <summary>
        /// UploadFile80C1 to UploadFile80C29 have the same names as the UploadList slots.
        /// </summary>
        public string UploadFile80C1 { get; set; }
        public string UploadFile80C2 { get; set; }
        public string UploadFile80C3 { get; set; }
        public string UploadFile80C4 { get; set; }
        public string UploadFile80C5 { get; set; }
        public string UploadFile80C6 { get; set; }
        public string UploadFile80C7 { get; set; }
        public string UploadFile80C8 { get; set; }
        public string UploadFile80C9 { get; set; }
        public string UploadFile80C10 { get; set; }
        public string UploadFile80C11 { get; set; }
        public string UploadFile80C12 { get; set; }
        public string UploadFile80C13 { get; set; }
        public string UploadFile80C14 { get; set; }
        public string UploadFile80C15 { get; set; }
        public string UploadFile80C16 { get; set; }
        public string UploadFile80C17 { get; set; }
        public string UploadFile80C18 { get; set; }
        public string UploadFile80C19 { get; set; }
        public string UploadFile80C20 { get; set; }
        public string UploadFile80C21 { get; set; }
        public string UploadFile80C22 { get; set; }
        public string UploadFile80C23 { get; set; }
        public string UploadFile80C24 { get; set; }
        public string UploadFile80C25 { get; set; }
        public string UploadFile80C26 { get; set; }
        public string UploadFile80C27 { get; set; }
        public string UploadFile80C28 { get; set; }
        public string UploadFile80C29 { get; set; }

        /// <summary>
        /// Declaration1 to Declaration29 have the same names as the DeclarationList slots.
        /// </summary>
        public string Declaration1 { get; set; }
        public string Declaration2 { get; set; }
        public string Declaration3 { get; set; }
        public string Declaration4 { get; set; }
        public string Declaration5 { get; set; }
        public string Declaration6 { get; set; }
        public string Declaration7 { get; set; }
        public string Declaration8 { get; set; }
        public string Declaration9 { get; set; }
        public string Declaration10 { get; set; }
        public string Declaration11 { get; set; }
        public string Declaration12 { get; set; }
        public string Declaration13 { get; set; }
        public string Declaration14 { get; set; }
        public string Declaration15 { get; set; }
        public string Declaration16 { get; set; }
        public string Declaration17 { get; set; }
        public string Declaration18 { get; set; }
        public string Declaration19 { get; set; }
        public string Declaration20 { get; set; }
        public string Declaration21 { get; set; }
        public string Declaration22 { get; set; }
        public string Declaration23 { get; set; }
        public string Declaration24 { get; set; }
        public string Declaration25 { get; set; }
        public string Declaration26 { get; set; }
        public string Declaration27 { get; set; }
        public string Declaration28 { get; set; }
        public string Declaration29 { get; set; }
    }
    /// <summary>
    /// The proof set for Section80C: ProofId plus 29 text slots, Proof1 to Proof29.
    /// </summary>
    public class ProofList
    {
        public int ProofId { get; set; }
        public string Proof1 { get; set; }
        public string Proof2 { get; set; }
        public string Proof3 { get; set; }
        public string Proof4 { get; set; }
        public string Proof5 { get; set; }
        public string Proof6 { get; set; }
        public string Proof7 { get; set; }
        public string Proof8 { get; set; }
        public string Proof9 { get; set; }
        public string Proof10 { get; set; }
        public string Proof11 { get; set; }
        public string Proof12 { get; set; }
        public string Proof13 { get; set; }
        public string Proof14 { get; set; }
        public string Proof15 { get; set; }
        public string Proof16 { get; set; }
        public string Proof17 { get; set; }
        public string Proof18 { get; set; }
        public string Proof19 { get; set; }
        public string Proof20 { get; set; }
        public string Proof21 { get; set; }
        public string Proof22 { get; set; }
        public string Proof23 { get; set; }
        public string Proof24 { get; set; }
        public string Proof25 { get; set; }
        public string Proof26 { get; set; }
        public string Proof27 { get; set; }
        public string Proof28 { get; set; }
        public string Proof29 { get; set; }
    }
    /// <summary>
    /// The upload set for Section80C: UploadId plus 29 text slots, UploadFile80C1 to
    /// UploadFile80C29.
    /// </summary>
    public class UploadList
    {
        public int UploadId { get; set; }
        public string UploadFile80C1 { get; set; }
        public string UploadFile80C2 { get; set; }
        public string UploadFile80C3 { get; set; }
        public string UploadFile80C4 { get; set; }
        public string UploadFile80C5 { get; set; }
        public string UploadFile80C6 { get; set; }
        public string UploadFile80C7 { get; set; }
        public string UploadFile80C8 { get; set; }
        public string UploadFile80C9 { get; set; }
        public string UploadFile80C10 { get; set; }
        public string UploadFile80C11 { get; set; }
        public string UploadFile80C12 { get; set; }
        public string UploadFile80C13 { get; set; }
        public string UploadFile80C14 { get; set; }
        public string UploadFile80C15 { get; set; }
        public string UploadFile80C16 { get; set; }
        public string UploadFile80C17 { get; set; }
        public string UploadFile80C18 { get; set; }
        public string UploadFile80C19 { get; set; }
        public string UploadFile80C20 { get; set; }
        public string UploadFile80C21 { get; set; }
        public string UploadFile80C22 { get; set; }
        public string UploadFile80C23 { get; set; }
        public string UploadFile80C24 { get; set; }
        public string UploadFile80C25 { get; set; }
        public string UploadFile80C26 { get; set; }
        public string UploadFile80C27 { get; set; }
        public string UploadFile80C28 { get; set; }
        public string UploadFile80C29 { get; set; }
    }
    /// <summary>
    /// The declaration set for Section80C: DeclarationId plus 29 text slots, Declaration1 to
    /// Declaration29.
    /// </summary>
    public class DeclarationList
    {
        public int DeclarationId { get; set; }
        public string Declaration1 { get; set; }
        public string Declaration2 { get; set; }
        public string Declaration3 { get; set; }
        public string Declaration4 { get; set; }
        public string Declaration5 { get; set; }
        public string Declaration6 { get; set; }
        public string Declaration7 { get; set; }
        public string Declaration8 { get; set; }
        public string Declaration9 { get; set; }
        public string Declaration10 { get; set; }
        public string Declaration11 { get; set; }
        public string Declaration12 { get; set; }
        public string Declaration13 { get; set; }
        public string Declaration14 { get; set; }
        public string Declaration15 { get; set; }
        public string Declaration16 { get; set; }
        public string Declaration17 { get; set; }
        public string Declaration18 { get; set; }
        public string Declaration19 { get; set; }
        public string Declaration20 { get; set; }
        public string Declaration21 { get; set; }
        public string Declaration22 { get; set; }
        public string Declaration23 { get; set; }
        public string Declaration24 { get; set; }
        public string Declaration25 { get; set; }
        public string Declaration26 { get; set; }
        public string Declaration27 { get; set; }
        public string Declaration28 { get; set; }
        public string Declaration29 { get; set; }
    }
}
