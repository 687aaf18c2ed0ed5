/*
 * Holds one class record with its issue limits and security amount, and ResponseClassMaster wraps
 * a list of these records with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
using System.Data.SqlTypes;

namespace BusinessLayer.LMSAPP.BO
{
    public class ClassMaster : Common
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string ClassCode { get; set; }
        public string StaffId { get; set; }
        public bool? IsActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public long? CreatedBy { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public long? LastModifiedBy { get; set; }
        public int NormalIssueLimit { get; set; }
        public int BookBankIssueLimit { get; set; }
        public decimal SecurityAmount { get; set; }


        private string _status = "";
        /// <summary>
        /// The text comes from IsActive: true gives "Active", and false or null gives "Deactive".
        /// It stays "" until assigned, and IsActive must be set first.
        /// </summary>
        public string ActiveStatus
        {
            get { return _status; }
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }
    }

    public class ResponseClassMaster
    {
        public List<ClassMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
