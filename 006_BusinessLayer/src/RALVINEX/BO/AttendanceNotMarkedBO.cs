/*
 * Holds attendance and class-incharge data in plain auto-property classes with no logic of their
 * own. AttendanceNotMarkedBO puts filter values (class, section, branch, date range, action) and
 * per-student columns in one type. ResponseAttendanceNotMarkedBO and ResponseClassInchargeBO each
 * pair a result list with a code, a message and a count. Ints start at 0 and strings and lists at
 * null until a caller sets them, and nothing here validates values.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class AttendanceNotMarkedBO
    {
        /// <summary>
        /// A blank line splits the properties into two groups, a filter group ending at Action and
        /// a student-row group from StudentId on. One instance can fill either group and leave the
        /// other at 0 or null.
        /// </summary>
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// Both dates are strings, so this type does not check their format or that FromDate comes
        /// before ToDate.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int BranchId { get; set; }
        public string Action { get; set; }

        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string EnrollmentNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
    }

    public class ResponseAttendanceNotMarkedBO
    {
        public List<AttendanceNotMarkedBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is stored on its own and not derived from responseObject, so the two match
        /// only if the code that fills them makes them match.
        /// </summary>
        public int RecordCount { get; set; }
    } 

    public class ResponseClassInchargeBO
    {
        public List<ClassInchargeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    } 
     
    public class ClassInchargeBO
    {
        public int ClassInchargeId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StaffId { get; set; }
        public string StaffCode { get; set; }
        public string StaffName { get; set; }
        public string FatherName { get; set; }
        public string ImagePath { get; set; }
        public int CreatedBy { get; set; }
    }
}
