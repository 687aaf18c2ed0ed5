/*
 * Gives the request and response shapes for uploading marks. UploadStudentMarksBO holds the
 * action, class, section and uploader with two views of the marks. The first is a wide
 * per-student, per-subject row with one text field per test column. The second is a narrow
 * per-test list with integer marks.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class UploadStudentMarksBO
    {
        public string Action { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// studentMarksList and testMarksList hold the same kind of data in wide and narrow form.
        /// </summary>
        public List<StudentMarksList> studentMarksList { get; set; }
        public List<TestMarksList> testMarksList { get; set; }
    }

    public class ResponseUploadStudentMarksBO
    {
        /// <summary>
        /// responseObject is a list of requests, so a response can return more than one upload.
        /// </summary>
        public List<UploadStudentMarksBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class StudentMarksList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string SubjectName { get; set; }
        public int SubjectMasterID { get; set; }
        /// <summary>
        /// These eight test columns are strings, so they can hold empty or non-numeric entries.
        /// </summary>
        public string PT1 { get; set; }
        public string SE1 { get; set; }
        public string NB1 { get; set; }
        public string Half_Yearly { get; set; }
        public string PT2 { get; set; }
        public string SE2 { get; set; }
        public string NB2 { get; set; }
        public string Yearly { get; set; }
    }

    public class TestMarksList
    {
        public int StudentId { get; set; }
        public string SubjectName { get; set; }
        /// <summary>
        /// TestType names the column that MarksObtain belongs to. MarksObtain is an int, unlike the
        /// string columns in StudentMarksList, so moving a value between the two shapes needs a
        /// conversion.
        /// </summary>
        public string TestType { get; set; }
        public int MarksObtain { get; set; }
    }
}
