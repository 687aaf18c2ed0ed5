/*
 * Declares a SectionMaster record and ResponseSectionMaster, which returns two separate lists of
 * sections with a code, a message and a record count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class SectionMaster
    {
        /// <summary>
        /// Class ids appear both as a list in ClassIds and as a single ClassId, and nothing here
        /// keeps them consistent.
        /// </summary>
        public List<int> ClassIds { get; set; }
        public string dtasstring { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int StaffId { get; set; }
        public int SectionMasterId { get; set; }
        public string SectionCode { get; set; }
        public string SectionName { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
        public string SectionIdList { get; set; }
        public int InsertedUserID { get; set; }
    }

    public class ResponseSectionMaster
    {
        public List<SectionMaster> responseObject { get; set; }
        /// <summary>
        /// responseObject2 is a second list of the same type, and RecordCount is tied to neither
        /// list.
        /// </summary>
        public List<SectionMaster> responseObject2 { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
