/*
 * Gives the request and response shapes for uploading co-scholastic marks.
 * UploadCoScholasticMarksBO carries the action, class, section and uploader, together with
 * per-student rows and flat mark entries. The response wraps a list of such requests with a code,
 * a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class UploadCoScholasticMarksBO
    {
        public string Action { get; set; }
        /// <summary>
        /// ClassId and SectionId are strings here, unlike the int ids on UploadStudentMarksBO.
        /// </summary>
        public string ClassId { get; set; }
        public string SectionId { get; set; }
        public int CreatedBy { get; set; }
        public List<StudentCoScholasticMarksList> studentCoScholasticMarksList { get; set; }
        public List<MarksList> marksList { get; set; }
    }

    public class ResponseUploadCoScholasticMarksBO
    {
        public List<UploadCoScholasticMarksBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class MarksList
    {
        public string Subject { get; set; }
        /// <summary>
        /// Marks is text, so any entry is kept as given without numeric parsing.
        /// </summary>
        public string Marks { get; set; }
        /// <summary>
        /// Each entry carries StudentId, Subject and Marks, the same values a
        /// StudentCoScholasticMarksList row holds alongside the student's details.
        /// </summary>
        public int StudentId { get; set; }
    }

    public class StudentCoScholasticMarksList
    {
        
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string Subject { get; set; }
        public string Marks { get; set; }
    }
}
