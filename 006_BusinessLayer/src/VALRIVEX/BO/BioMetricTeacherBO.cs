/*
 * Holds a request or result row that links a class and a subject to a staff member, along with
 * school, branch, student, rating and window fields. ResponseClassAndSubjectWiseStaffList wraps a
 * list of these rows with a response code, a message and a record count. TVP_AcademicClassMaster
 * rows can travel inside a ClassAndSubjectWiseStaffList through its list property.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ClassAndSubjectWiseStaffList
    {
        /// <summary>
        /// The list stays null until assigned, so callers must check for null before enumerating
        /// it.
        /// </summary>
        public List<TVP_AcademicClassMaster> TVP_AcademicClassMaster { get; set; }
        public int ExecutedBy { get; set; }
        /// <summary>
        /// dtasstring is a plain string, and this class imposes no structure on its content.
        /// </summary>
        public string dtasstring { get; set; }
        public int SchoolId { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// AvgRating is an int, so any fraction would have to be dropped before it is stored here.
        /// </summary>
        public int AvgRating { get; set; }
        public int SubjectMasterId { get; set; }
        public int ClassId { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// staffId starts with a lowercase letter, unlike StaffId on other classes, and mapping
        /// code must use this spelling.
        /// </summary>
        public int staffId { get; set; }
        public string StaffName { get; set; }
        public int StudentId { get; set; }
        public int WindowId { get; set; }
        public string WindowName { get; set; }

    }
    public class ResponseClassAndSubjectWiseStaffList
    {
        public List<ClassAndSubjectWiseStaffList> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Holds one class master row. SecurityAmount, ClassInception and ClassDuration are nullable,
    /// so null can mean no value, while the other numbers default to 0.
    /// </summary>
    public class TVP_AcademicClassMaster
    {
        public int BranchId { get; set; }
        public int ClassMasterId { get; set; }
        public string ClassMasterCode { get; set; }
        public string ClassMasterName { get; set; }
        /// <summary>
        /// IsActive is an int here, with no restriction to 0 or 1.
        /// </summary>
        public int IsActive { get; set; }
        public decimal? SecurityAmount { get; set; }
        public int SchoolId { get; set; }
        public string Level { get; set; }
        public string DisplayClassName { get; set; }
        public int? ClassInception { get; set; }
        public decimal? ClassDuration { get; set; }
        public string Pattern { get; set; }
    }
}
