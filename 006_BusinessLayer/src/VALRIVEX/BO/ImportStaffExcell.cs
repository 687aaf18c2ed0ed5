/*
 * Holds one staff record in which every field, including dates, identity numbers and counts, is a
 * string, so no parsing, format check or range rule applies here and any value, empty or null, is
 * accepted as given.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class ImportStaffExcell
    {
        public string StaffCode { get; set; }

        public string StaffName { get; set; }

        /// <summary>
        /// JoiningDate is text like DOB, so its date format and order depend wholly on the code
        /// that fills and reads it.
        /// </summary>
        public string JoiningDate { get; set; }

        public string Gender { get; set; }

        public string City { get; set; }
        public string MobileNo1 { get; set; }

        public string MobileNo2 { get; set; }

        public string AddressLine1 { get; set; }

        public string AddressLine2 { get; set; }

        public string AadharNo { get; set; }

        public string PanNo { get; set; }

        public string StaffCategory { get; set; }

        public string EmergencyMobileNo { get; set; }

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
}
