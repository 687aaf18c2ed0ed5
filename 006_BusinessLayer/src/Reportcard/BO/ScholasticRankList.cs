/*
 * Plain data holders for rank and topper results, with no logic of their own. GetRankBO groups
 * ClassRankBO rows under a branch, section, class and term filter, and ResponseGetRankBO wraps a
 * list of those groups with a code, a message and a count. GetClassWiseRankBO carries three
 * independent topper lists for one filter. Every list property has no initializer, so it stays
 * null until a caller assigns it, and every numeric property defaults to 0.
 */
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class GetRankBO
    {
        public List<ClassRankBO> StudentRankLists { get; set; }
        /// <summary>
        /// BranchId and SectionId are strings here but ints on ClassRankBO, so copying filter
        /// values between the two types needs an explicit conversion.
        /// </summary>
        public string BranchId { get; set; }
        public string SectionId { get; set; }
        public int ClassId { get; set; }
        public string Term { get; set; }
    }
    public class ResponseGetRankBO
    {
        public List<GetRankBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is set on its own; nothing here keeps it equal to responseObject.Count, so a
        /// response can report 0 while its list holds rows.
        /// </summary>
        public int RecordCount { get; set; }

    }
    public class ClassRankBO
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public string FatherName { get; set; }
        public int RollNo { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public string Term { get; set; }
        public int ExamId { get; set; }
        /// <summary>
        /// MarksObtain and Percentage are text, so sorting on them compares characters and "9"
        /// comes after "10"; parse them before ordering or ranking.
        /// </summary>
        public string MarksObtain { get; set; }
        public int BranchId { get; set; }
        public string Percentage { get; set; }
        /// <summary>
        /// Rank_In_Class and Rank_In_Section are plain ints with no range check, so an unset rank
        /// reads as 0.
        /// </summary>
        public int Rank_In_Class { get; set; }
        public int Rank_In_Section { get; set; }
    }

    public class GetClassWiseRankBO
    {
        public List<ClassWiseTopperList> ClassWiseTopperLists { get; set; }
        public List<SubjectWiseTopperList> SubjectWiseTopperLists { get; set; }
        public List<AttendanceTopperList> AttendanceTopperLists { get; set; }
        public int BranchId { get; set; }
        public int SectionId { get; set; }
        public int ClassId { get; set; }
        public string Term { get; set; }

    }
    public class ClassWiseTopperList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public string ExamId { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Term { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Position { get; set; }
        /// <summary>
        /// Unlike ClassRankBO, GrandTotal and Percentage are decimals here, while Position is text.
        /// </summary>
        public decimal GrandTotal { get; set; }
        public decimal Percentage { get; set; }
        public string RollNo { get; set; }

    }
    public class AttendanceTopperList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public string ExamId { get; set; }
        public string ClassID { get; set; }
        public string SectionID { get; set; }
        public string Term { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string RankNo { get; set; }
        public string Attendance { get; set; }
        /// <summary>
        /// Attendance is text next to a decimal AttendancePercentage; nothing here derives one from
        /// the other.
        /// </summary>
        public decimal AttendancePercentage { get; set; }
        public string RollNo { get; set; }

    }
}
