/*
 * Carry one student application both ways. Callers fill Action, ids, dates as dd-MM-yyyy text and
 * the IsActive word, while StudentApplication fills branch, student, class and section names from
 * result rows. ResponseStudentApplicationBO wraps the resulting list with a text code, message and
 * RecordCount.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.FAQ.BO
{
    public class StudentApplicationBO
    {
        public string Action { get; set; }
        public string ApplicationId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FilePath { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string ApplicationDate { get; set; }
        public string AdmissionNo { get; set; }
        public string Subject { get; set; }
        public string Remarks { get; set; }
        public string CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }

    public class ResponseStudentApplicationBO
    {
        public List<StudentApplicationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
