/*
 * Declares a row that pairs a staff member's identity, designation, contact and photo fields with
 * an Absent count, plus the same student fields as the attendance record.
 */
using BusinessLayer;
using System.Collections.Generic;
using System.Data.SqlClient;
using BusinessLayer.VALRIVEX.BO;



namespace BusinessLayer.VALRIVEX.BO
{
    public class HostelStaffHighestAbsent
    {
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
        /// Absent is a single int with no range check, and 0 is both its default and a real count.
        /// </summary>
        public int Absent { get; set; }
        public string FatherName { get; set; }


        //Hostel staff Attendance Student List
        public int Studentmasterid { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Attendance { get; set; }
    }
}
