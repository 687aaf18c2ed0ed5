/*
 * Declares one wide attendance row for a staff member. It combines identity and contact fields,
 * day counts for each attendance kind, in and out times with remarks and differences, and a
 * separate group of student fields. Members that are not set keep their defaults: 0 for ints and
 * null for strings. A reader therefore cannot tell an unset count from a real zero.
 */
using BusinessLayer;
using System.Collections.Generic;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class HostelStaffAttendanceRecord
    {
        public int SchoolId { get; set; }
        public string SchoolName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int GenderId { get; set; }
        public string Gender { get; set; }
        public int DesignationId { get; set; }
        public string DesignationName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ImagePath { get; set; }
        public string UploadDate { get; set; }


        /// <summary>
        /// The counts are independent ints, and nothing here checks that they add up to a total
        /// such as TotalHostelStaff or Totalday.
        /// </summary>
        public int Present { get; set; }
        public int Absent { get; set; }
        public int Leave { get; set; }
        public int Holiday { get; set; }
        public int GameLeave { get; set; }
        public int SummerVacation { get; set; }
        public int Pending { get; set; }
        public string LeaveResion { get; set; }
        public int LateComer { get; set; }
        public string FatherName { get; set; }

        /// <summary>
        /// Times and their differences are strings, so they stay in whatever format the source
        /// gives and are never compared or subtracted in this type.
        /// </summary>
        public string Intime { get; set; }
        public string InTimeRemarks { get; set; }
        public string InTimeStatus { get; set; }
        public string OutTimeRemarks { get; set; }
        public string OutTime { get; set; }
        public string OutTimeStatus { get; set; }
        public string InSchoolTime { get; set; }
        public string OutSchoolTime { get; set; }
        public string LateInTime { get; set; }
        public string EarlyOutTime { get; set; }
        public int TotalHostelStaff { get; set; }
        public string InTimeDiff { get; set; }
        public string OutTimeDiff { get; set; }
        public string LeaveDayType { get; set; }
        public string Calenderdate { get; set; }
        /// <summary>
        /// ThreeFourth, OneFourth and HalfDay are separate int counts, not fractions, and no
        /// weighting is applied here.
        /// </summary>
        public int ThreeFourth { get; set; }
        public int OneFourth { get; set; }
        public int HalfDay { get; set; }
        public int OnDuty { get; set; }
        public string IpAddress { get; set; }

        //Hostel staff Attendance Student List
        public int Studentmasterid { get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }

        public string SectionName { get; set; }
        public string Attendance { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// Totalday is a string while the day counts above are ints, so a caller comparing them
        /// must convert first.
        /// </summary>
        public string Totalday { get; set; }
    }
}
