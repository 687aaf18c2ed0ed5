/*
 * Carries a branch, a fee group, a quarter id and a dtasstring value, plus an Action string.
 * ResponseGenerateExcelBO wraps a list of these with a code, a message and a record count.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GenerateExcelBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int FeegroupId { get; set; }
        public int QuaterId { get; set; }
        public string dtasstring { get; set; }
    }
    
    public class ResponseGenerateExcelBO
    {
        public List<GenerateExcelBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
