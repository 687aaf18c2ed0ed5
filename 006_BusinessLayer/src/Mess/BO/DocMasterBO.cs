/*
 * Plain property bags for document records: DocumentMasterBO holds one record plus an Action
 * string, and ResponseDocumentMasterBO wraps a list of them with a response code, message and
 * record count.
 */
using System;
using System.Collections.Generic;


namespace BusinessLayer.Mess.BO
{
    public class DocumentMasterBO
    {
        public string Action { get; set; }
        public int DocId { get; set; }
        public string DocName { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Kept as text, so no date format is checked in this type.
        /// </summary>
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
        public int BranchId { get; set; }
    }

    public class ResponseDocumentMasterBO
    {
        public List<DocumentMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

}
