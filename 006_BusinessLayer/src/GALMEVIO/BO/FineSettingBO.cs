/*
 * FineSettingBO pairs an Action string with a list of FineSettingList rows, and
 * ResponseFineSettingBO returns a list of those objects with a code, a message and a count. There
 * is no logic in either class.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FineSettingBO
    {
        public string Action { get; set; }
        //object list
        public List<FineSettingList> fineSettingList { get; set; }
    }

    public class ResponseFineSettingBO
    {
        public List<FineSettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    public class FineSettingList
    {
        public int BranchId { get; set; }
        public int FineSettingId { get; set; }
        /// <summary>
        /// FineMode, ApplyFor and IsActive are free strings, so their allowed values are set
        /// outside this class.
        /// </summary>
        public string FineMode { get; set; }
        public string ApplyFor { get; set; }
        public string IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }
}
