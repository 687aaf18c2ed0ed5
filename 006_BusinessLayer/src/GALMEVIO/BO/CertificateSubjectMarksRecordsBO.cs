/*
 * Data carriers for certificates that list subject marks. CertificateSubjectMarksRecordsBO holds
 * scope ids, term, session, six fixed subject slots, certificate details and a list of
 * CertificateSubjectMarksRecordsList rows. ResponseCertificateSubjectMarksRecordsBO returns
 * request-shaped objects with a code, a message and a count. There are no methods, so filling and
 * checking the slots is left to callers.
 */
using System.Collections.Generic;


namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the CertificateSubjectMarksRecords Module. 
    /// </summary>
    public class CertificateSubjectMarksRecordsBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public string RefNo { get; set; }
        /// <summary>
        /// Term and Session are free strings with no format fixed here.
        /// </summary>
        public string Term { get; set; }
        public string Session { get; set; }
        /// <summary>
        /// Subjects use six numbered slots, each with serial number, subject and marks, so at most
        /// six subjects fit, and unused slots read null.
        /// </summary>
        public string SrNo1 { get; set; }
        public string Subject1 { get; set; }
        /// <summary>
        /// Marks are strings, so a value such as 78 or AB is kept as typed, and no numeric range is
        /// checked.
        /// </summary>
        public string Marks1 { get; set; }
        public string SrNo2 { get; set; }
        public string Subject2 { get; set; }
        public string Marks2 { get; set; }
        public string SrNo3 { get; set; }
        public string Subject3 { get; set; }
        public string Marks3 { get; set; }
        public string SrNo4 { get; set; }
        public string Subject4 { get; set; }
        public string Marks4 { get; set; }
        public string SrNo5 { get; set; }
        public string Subject5 { get; set; }
        public string Marks5 { get; set; }
        public string SrNo6 { get; set; }
        public string Subject6 { get; set; }
        public string Marks6 { get; set; }
        public string CertificateType { get; set; }
        public string DateofIssue { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }

        /// <summary>
        /// The row list stays null until assigned.
        /// </summary>
        public List<CertificateSubjectMarksRecordsList> certificateSubjectMarksRecordsList { get; set; }
    }

    /// <summary>
    /// Response object for the CertificateSubjectMarksRecords module.
    /// </summary>
    public class ResponseCertificateSubjectMarksRecordsBO
    {
        /// <summary>
        /// The response reuses the request type, so each returned object has the same six subject
        /// slots.
        /// </summary>
        public List<CertificateSubjectMarksRecordsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }


}
