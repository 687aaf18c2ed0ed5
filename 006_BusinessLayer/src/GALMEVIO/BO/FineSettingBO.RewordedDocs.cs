/*
 * Carries fine settings as plain data. FineSettingBO pairs an Action string with FineSettingList
 * rows, and ResponseFineSettingBO wraps a list of those with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FineSettingBO
    {
        public string Action { get; set; }
        public List<FineSettingList> fineSettingList { get; set; }
    }
    
    public class ResponseFineSettingBO
    {
        public List<FineSettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// FineMode, ApplyFor and IsActive are free strings, so this type enforces no fixed set of
    /// values. IsActive is not a bool.
    /// </summary>
    public class FineSettingList
    {
        public int BranchId { get; set; }
        public int FineSettingId { get; set; }
        public string FineMode { get; set; }
        public string ApplyFor { get; set; }
        public string IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }
}
