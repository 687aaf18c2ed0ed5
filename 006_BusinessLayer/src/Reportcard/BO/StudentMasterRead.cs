/*
 * Describes students and the subjects they reappear in. StudentDetailsBO carries a student's
 * class, section, exam, fees, contact and application fields, along with two subject lists.
 * ReAppearSubjecBO marks one failed subject by id, attempt number and a selection flag.
 * ReAppearSubjectListBO is a fuller subject row with names, exam and marks, and
 * ResponseStudentReappearSubjectBO wraps a list of students with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    /// <summary>
    /// Both subject lists start as null, and nothing here keeps them in step with each other or
    /// with FailedExamId.
    /// </summary>
    public class StudentDetailsBO
    {
        public string  Action { get; set; }
        public int StudentMasterId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int ExamId { get; set; }
        public string  ApplicationType { get; set; }

        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// TotalFees and RollNo are ints, so a roll number containing letters or a fractional fee
        /// cannot be held in this type.
        /// </summary>
        public int TotalFees { get; set; }
        public int RollNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public int AcademicClassId { get; set; }
        public string AcademicClassName { get; set; }
        public string Status { get; set; }
        public int FailedExamId { get; set; }
        public string AcademicSection { get; set; }
        public int CreatedBy { get; set; }
        public int ApplicationId { get; set; }
        public string Remarks { get; set; }
        public List<ReAppearSubjectListBO> ReAppearSubjectListBOList { get; set; }
        public List<ReAppearSubjecBO> ReAppearSubjecBOList { get; set; }

    }
    public class ReAppearSubjecBO
    {
        public int FailedExamSubjectId { get; set; }
        public int FailedSubjectId { get; set; }
        public int AcadmicSubjectId { get; set; }
        public int AttemptNo { get; set; }
        /// <summary>
        /// IsSelected is an int, so it can store any value, not only 0 and 1.
        /// </summary>
        public int IsSelected { get; set; }
    }
    public class ReAppearSubjectListBO
    {
        public int FailedExamSubjectId { get; set; }
        public int StudentMasterId { get; set; }
        public int BranchId { get; set; }
        public int ClassId{ get; set; }
        public string StudentName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        public int SubjectId { get; set; }
        public string  SubjectName { get; set; }
        public int AcademicClassId { get; set; }
        public string  AcademicClassName { get; set; }
        public int AcademicSectionId { get; set; }
        public string AcademicSectionName { get; set; }
        public int ExamSchoMarksId { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public int AcademicSubjectID { get; set; }
        public string AcademicSubjectName { get; set; }
        /// <summary>
        /// Marks is an int in this row, unlike the string marks in StudentsMarksList, so only whole
        /// numbers fit here.
        /// </summary>
        public int Marks { get; set; }
    }
    public class ResponseStudentReappearSubjectBO
    {
        public List<StudentDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }
}
