/*
 * Declares a row with the same staff fields as HostelStaffHighestAbsent but a Leave count in place
 * of Absent, with the student fields placed first.
 */
using BusinessLayer;
using System.Data.SqlClient;
using BusinessLayer.VALRIVEX.BO;



namespace BusinessLayer.VALRIVEX.BO
{
    public class HostelStaffHighestLeave
    {
        public int Studentmasterid { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int BranchId { get; set; }
        public int HostelStaffId { get; set; }
        public string HostelStaffName { get; set; }

        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ImagePath { get; set; }
        public string UploadDate { get; set; }
        /// <summary>
        /// Leave is a plain int defaulting to 0, so an unset value reads as no leave.
        /// </summary>
        public int Leave { get; set; }
        public string FatherName { get; set; }
    }
}
