/*
 * Data carriers for certificate records. CertificateRecordsBO holds one certificate's details and
 * a list of CertificateRecordsList rows, and ResponseCertificateRecordsBO returns request-shaped
 * objects with a code, a message and a count. There are no methods.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the CertificateRecords Module. 
    /// </summary>
    public class CertificateRecordsBO
    {
        /// <summary>
        /// Action is a free-form string; no set of allowed values is fixed here.
        /// </summary>
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// RefNo is a string with no uniqueness or format enforced in this type.
        /// </summary>
        public string RefNo { get; set; }
        public string CertificateType { get; set; }
        /// <summary>
        /// DateofIssue is a string, so no date check happens here.
        /// </summary>
        public string DateofIssue { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// The row list is null until assigned.
        /// </summary>
        public List<CertificateRecordsList> certificateRecordsList { get; set; }
    }

    /// <summary>
    /// Response object for the CertificateRecords module.
    /// </summary>
    public class ResponseCertificateRecordsBO
    {
        public List<CertificateRecordsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds list of CertificateRecords module.
    /// </summary>

    public class CertificateRecordsList
    {
        /// <summary>
        /// Only the rows carry Id and CreatedOn, so a request cannot name a stored record by Id
        /// through its own fields.
        /// </summary>
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StudentId { get; set; }
        public string RefNo { get; set; }
        public string CertificateType { get; set; }
        public string DateofIssue { get; set; }
        public string CreatedOn { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }

    }
}
