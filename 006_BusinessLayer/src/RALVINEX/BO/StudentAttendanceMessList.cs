/*
 * Data holders for mess attendance. AttendanceMessBo has the shape of AttendanceHostelBo except
 * that MessId and MessSlotId replace the building and block filters, its record list is of
 * StudentAttendanceMessRecord, and it has no StaffId. ResponseAttendanceMess wraps a list of them
 * with a code, message and record count.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class AttendanceMessBo
    {
        public int BranchId { get; set; }
        public string SchoolCode { get; set; }
        public int MessId { get; set; }
        public int MessSlotId { get; set; }
        public int ClassId { get; set; }
        /// <summary>
        /// As in the hostel BO, sectionId and SectionId are distinct properties that differ only in
        /// case, and setting one does not set the other.
        /// </summary>
        public int sectionId { get; set; }
        public int SectionId { get; set; }
        public string Action { get; set; }
        public string PageName { get; set; }
        public string IpAddress { get; set; }
        public string CreatedBy { get; set; }
        public string ComposeSMSOption { get; set; }
        public string SentType { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string TodayDate { get; set; }
        public List<StudentAttendanceMessRecord> StudentAttendanceMessList { get; set; }
        public List<SectionMaster> SectionList { get; set; }
        public int PeriodId { get; set; }
        public int SubjectId { get; set; }
        public List<AbsentStudentList> absentStudentList { get; set; }
    }
    public class ResponseAttendanceMess
    {
        public List<AttendanceMessBo> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
   
}
