/*
 * Data carriers for how many books of one issue type a class may take, plus the response envelope
 * returning a list of these limits. ActiveStatus is computed from IsActive, and the name fields
 * sit beside their matching ID fields.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    public class BookIssueLimit: Common
    {
        public long BookIssueLimitID { get; set; }
        public long Class { get; set; }
        public string  ClassName { get; set; }
        public long BookIssueTypeID { get; set; }
        public string  BookIssueType { get; set; }
        public long BooksCount { get; set; }
        public bool? IsActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public long? CreatedBy { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public long? LastModifiedBy { get; set; }
        private string _status = "";
        public string ActiveStatus
        {
            get { return _status; }
            // Ignores the assigned value and stores the LMSStatus description for IsActive (true
            // gives 1, false or null gives 0); set IsActive first or the text reflects the old
            // flag.
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }
    }

    public class ResponseBookIssueLimit
    {
        public List<BookIssueLimit> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }
}
