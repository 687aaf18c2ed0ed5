/*
 * Carries transport document records: number, dates, amount, party, file path and notification
 * settings. One request type holds both the fields of a single document and the lists that come
 * back, which are class ids, transport name rows with class and month, and stored document rows.
 * The response wrapper lists these request objects with a code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportDocumentBO
    {
        public int BranchId { get; set; }
        /// <summary>
        /// NewBranchId sits beside BranchId as a second branch value; both are plain ints with no
        /// link between them here.
        /// </summary>
        public int NewBranchId { get; set; }
        public int CompanyMasterId { get; set; }
        public string dtasstring { get; set; }
        public int ClassId { get; set; }
        public int MonthValue { get; set; }
        public int Rid { get; set; }
        public List<ClassIdList> ClassIdList { get; set; }
        public List<TransportNameIdList> transportNameIdList { get; set; }
        public int TransportId { get; set; }
        public int CommonMasterId { get; set; }
        public int Id { get; set; }
        public string FilePath { get; set; }
        public string DocumentNo { get; set; }
        /// <summary>
        /// Document date, expiry date and amount are strings; this type parses no date or number.
        /// </summary>
        public string DocumentDate { get; set; }
        public string ExpiryDate { get; set; }
        public string DocumentAmount { get; set; }
        public string PartyName { get; set; }
        public string Remarks { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// IsActive and NotificationStatus are ints on the request but strings on
        /// TransportDocumnetList rows.
        /// </summary>
        public int IsActive { get; set; }
        public int NotificationStatus { get; set; }
        public string Action { get; set; }
        public int NotificationDay { get; set; }
        public List<TransportDocumnetList> transportDocumnetList { get; set; }
    }
    public class ResponseTransportDocumentBO
    {
        public List<TransportDocumentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Wraps a single ClassId, so a list of classes travels as a list of objects.
    /// </summary>
    public class ClassIdList
    {
        public int ClassId { get; set; }
    }
    public class TransportNameIdList
    {
        public int TransportId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int MonthValue { get; set; }
        public string className { get; set; }
        public string MonthName { get; set; }

        public int Rid { get; set; }
        public string TransportName { get; set; }
    }
    /// <summary>
    /// The type name keeps its spelling. Rows add branch, transport and document names and an
    /// upload date to the request's document fields.
    /// </summary>
    public class TransportDocumnetList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public int CommonMasterId { get; set; }
        public string DocumentName { get; set; }
        public string FilePath { get; set; }
        public string DocumentNo { get; set; }
        public string DocumentDate { get; set; }
        public string ExpiryDate { get; set; }
        public string DocumentAmount { get; set; }
        public string PartyName { get; set; }
        public string Remarks { get; set; }
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
        public int NotificationDay { get; set; }
        public string NotificationStatus { get; set; }
    }
}
