/*
 * Defines the data shapes for co-scholastic report card work. CoscholasticMasterBO carries staff,
 * exam, branch, class, section, subject and term identifiers together with four nested lists, and
 * ResponseCoscholasticMasterBO wraps a list of those objects. Small row types cover class ids,
 * value codes, configured entries, student marks and exam tools. None of the types has logic:
 * every member is an auto-property, so a new instance holds 0 in each int, null in each string and
 * null in each list until code assigns them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    /// <summary>
    /// Filter ids and result lists sit side by side here, and the type requires none of them, so
    /// which members matter depends on the code that reads the object.
    /// </summary>
    public class CoscholasticMasterBO
    {
        public string dtaString { get; set; }
        public string dtaString1 { get; set; }
        public string dtaString2 { get; set; }
        public string Action { get; set; }
        public int StaffId { get; set; }
        public int ExamId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int CommonMasterCode { get; set; }
        public int CommonMasterValueCode { get; set; }
        public int SubjectId { get; set; }
        public int SubSubjectId { get; set; }
        public string TermName { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// The four lists start as null, not empty, so code that enumerates them must check for
        /// null unless a caller has filled them.
        /// </summary>
        public List<ClassIdList> ClassIdList { get; set; }
        public List<CoscholasticValueList> CoscholasticValueList { get; set; }
        public List<CoscholasticList> CoscholasticList { get; set; }
        public List<StudentsMarksList> StudentsMarksList { get; set; }
    }
    /// <summary>
    /// RecordCount is a separate field, and nothing in this type keeps it equal to the number of
    /// items in responseObject.
    /// </summary>
    public class ResponseCoscholasticMasterBO
    {
        public List<CoscholasticMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// This is a single-member row type, so a List&lt;ClassIdList&gt; can carry several class ids
    /// inside one object.
    /// </summary>
    public class ClassIdList
    {
        public int ClassId { get; set; }
    }


    public class CoscholasticValueList
    {
        public int CommonMasterValueCode { get; set; }
    }
    public class CoscholasticList
    {
        public int Id { get; set; }
        public int CommonMasterCode { get; set; }
        public int CommonMasterValueCode { get; set; }
        public int ClassId { get; set; }
        public int SubjectId { get; set; }
        public int SubSubjectId { get; set; }
        public string SubSubject { get; set; }
        public string SubjectName { get; set; }
        public string CommonMasterValueName { get; set; }
        public string ClassName { get; set; }
        public string TermName { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
    }
    /// <summary>
    /// Marks, MarksObtain, GradeTerm1 and GradeTerm2 are all strings, so grade letters and numeric
    /// marks share one type and no range or format check happens here.
    /// </summary>
    public class StudentsMarksList
    {
        public int StaffId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string MobileNo1 { get; set; }
        public string ImagePath { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int CommonMasterCode { get; set; }
        public int CommonMasterValueCode { get; set; }
        public string CommonMasterValueName { get; set; }
        public string ClassName { get; set; }
        public string GradeTerm1 { get; set; }
        public string GradeTerm2 { get; set; }
        public string SectionName { get; set; }
        public string TermName { get; set; }
        public string Marks { get; set; }
        public string UploadDate { get; set; }
        public int ExamId { get; set; }
        public string ExamCategory { get; set; }
        public string ExamToolName { get; set; }
        public int ExamToolId { get; set; }
        public int AssignExamToolId { get; set; }
        public string MarksObtain { get; set; }
        public string ExamName { get; set; }
    }
    public class CoscholasticTools
    {
        public int ExamToolId { get; set; }
        public string ExamToolName { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
    }
}
