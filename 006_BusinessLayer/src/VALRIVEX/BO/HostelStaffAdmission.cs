/*
 * Declares four flat records for hostel staff: an import row with every column held as text, a
 * login-creation entry, a class-and-section assignment, and a holder for a single staff id.
 */
using BusinessLayer;
using System.Data.SqlClient;
using BusinessLayer.VALRIVEX.BO;



namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Every field is a string, including dates, counts and codes, so values are kept as raw text
    /// and any parsing into dates or numbers happens outside this type.
    /// </summary>
    public class ImportHostelStaffExcell
    {
        public string HostelStaffCode { get; set; }
        public string HostelStaffName { get; set; }
        public string JoiningDate { get; set; }
        public string Gender { get; set; }
        public string City { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string AadharNo { get; set; }
        public string PanNo { get; set; }
        public string HostelStaffCategory { get; set; }
        public string EmergencyMobileNo { get; set; }
        /// <summary>
        /// NoOfPeriod is text, so a non-numeric value is stored as it is rather than failing.
        /// </summary>
        public string NoOfPeriod { get; set; }
        public string Designation { get; set; }
        public string DOB { get; set; }
        public string BankDetail { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string HusbandName { get; set; }
        public string FamilyId { get; set; }
        public string OtherDetails { get; set; }
        public string Qualification { get; set; }
        public string EmailId { get; set; }
        public string BranchCode { get; set; }
        public string Message { get; set; }
    }

    public class HostelStaffCreateLoginList
    {
        public int HostelStaffId { get; set; }
        public string HostelStaffName { get; set; }
        public string HostelStaffCode { get; set; }
        public string SchoolCode { get; set; }
        /// <summary>
        /// AppAccessType is a string here but an int in HostelLoginType and StaffAppAccessList, so
        /// callers must convert when moving values between them.
        /// </summary>
        public string AppAccessType { get; set; }
        public string JoiningDate { get; set; }
    }

    public class HostelStaffSectionAssignList
    {
        public int HostelStaffId { get; set; }
        /// <summary>
        /// ClassId and SectionId are strings here, unlike the int ids in the other records, and no
        /// parsing happens in this type.
        /// </summary>
        public string ClassId { get; set; }
        public string SectionId { get; set; }
    }

    /// <summary>
    /// Wraps a single id, so a list of these carries a list of staff ids.
    /// </summary>
    public class HostelStaffIdListTDS
    {
        public int HostelStaffId1 { get; set; }
    }

}
