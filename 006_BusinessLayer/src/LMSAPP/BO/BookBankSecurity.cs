/*
 * Data carriers for a student's book bank security deposit and the response envelope that returns
 * a list of them. The ActiveStatus text is derived from IsActive rather than stored, and
 * responseObject, responseCode, responseMessage and RecordCount form the reply.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    public class BookBankSecurity: Common
    {   
        public long BookBankSecurityID { get; set; }
        public long StudentID { get; set; }
        public string StudentName { get; set; }
        public decimal SecurityAmount { get; set; }
        public bool IsReturned { get; set; }
        public DateTime ReturnDate { get; set; }
        public DateTime IssueDate { get; set; }
        public bool? IsActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public long? CreatedBy { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public long? LastModifiedBy { get; set; }
        private string _status = "";
        public string ActiveStatus
        {
            get { return _status; }
            // The assigned value is ignored: IsActive is converted to 0 or 1 (null counts as 0)
            // and its LMSStatus description is stored, so IsActive must be set before ActiveStatus
            // is assigned.
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }
    }

    public class ResponseBookBankSecurity
    {
        public List<BookBankSecurity> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        /// <summary>
        /// Row count the caller reports, kept separate from the list so it can be set even when
        /// responseObject is empty or null.
        /// </summary>
        public int RecordCount { get; set; }
    }
}
