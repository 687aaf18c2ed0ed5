/*
 * Declares a BatchManagement record that links a set of students with a from-class and a to-class,
 * and ResponseBatchManagement, which returns a list of batches with a code, a message and a record
 * count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class BatchManagement
    {
        public int BatchMasterId { get; set; }
        public string BatchNo { get; set; }
        public int FromClassId { get; set; }
        public string FromClass { get; set; }
        /// <summary>
        /// StudentIdList is one string here, whereas in StudentAdmission the same name is a typed
        /// list; this type does not split the text.
        /// </summary>
        public string StudentIdList { get; set; }
        public int ToClassId { get; set; }
        public string ToClass { get; set; }
        public int IsActive { get; set; }
        public int InsertedUserID { get; set; }
        public string Action { get; set; }
    }

    public class ResponseBatchManagement
    {
        public List<BatchManagement> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
