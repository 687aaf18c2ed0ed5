/*
 * Carries one staff member's attendance figures: counts for each kind of day as ints, and times,
 * coordinates and the biometric marker as strings, alongside identity and designation fields.
 */
namespace BusinessLayer.VALRIVEX.BO
{
    public class StaffAttendance
    {
        public int BranchId { get; set; }

        public int StaffId { get; set; }

        public string StaffName { get; set; }

        public int StaffCategoryId { get; set; }

        public string StaffCategory { get; set; }

        public int DesignationId { get; set; }

        public string DesignationName { get; set; }

        public string MobileNo1 { get; set; }

        public string ImagePath { get; set; }

        public string UploadDate { get; set; }

        /// <summary>
        /// Present through NotMark are separate ints that start at 0, and nothing here keeps them
        /// consistent with each other or sums them.
        /// </summary>
        public int Present { get; set; }

        public int Absent { get; set; }

        public int Leave { get; set; }

        public string Intime { get; set; }

        public string OutTime { get; set; }

        public int Holiday { get; set; }

        public int GameLeave { get; set; }

        public int CasualLeave { get; set; }

        public int EarnLeave { get; set; }

        public int MedicalLeave { get; set; }

        public int DutyLeave { get; set; }

        public int Pending { get; set; }


        public string LeaveReason { get; set; }

        public string Latitude { get; set; }

        public string Longitude { get; set; }

        public string AttandanceImage { get; set; }

        /// <summary>
        /// This is a string rather than a bool, so any text is accepted and its meaning rests with
        /// the reader.
        /// </summary>
        public string IsBioMetricAttendance { get; set; }

        public int NotMark { get; set; }

    }

}
