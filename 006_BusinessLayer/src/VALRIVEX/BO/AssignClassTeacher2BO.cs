/*
 * Groups class-teacher assignment rows under one Action string, and
 * ResponseAssignClassTeacherTwoBO returns a list of these groups with a response code, a message
 * and a record count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class AssignClassTeacherTwoBO
    {
        public string Action { get; set; }
        /// <summary>
        /// Each AssignClassTwo row carries both ids and display names for branch, class, section
        /// and staff, so names are not looked up from ids here.
        /// </summary>
        public List<AssignClassTwo> ObjectAssignClassTwoList { get; set; }
    }
    public class ResponseAssignClassTeacherTwoBO
    {
        public List<AssignClassTeacherTwoBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class AssignClassTwo
    {
        /// <summary>
        /// ClassTeacherAssignId and ClassSubjectAssignmentId are independent ints, and either may
        /// be 0 when unset.
        /// </summary>
        public int ClassTeacherAssignId { get; set; }
        public int ClassSubjectAssignmentId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string StaffType { get; set; }
        public string SubjectName { get; set; }
    }
}
