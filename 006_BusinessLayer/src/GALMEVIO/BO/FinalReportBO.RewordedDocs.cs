/*
 * Carries a branch, class and section selection plus a dtasstring value. ResponseFinalReportBO
 * wraps a list of these with a code, a message and a record count; neither type has logic.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FinalReportBO
    {
        public int BranchId { get; set; }
        public string dtasstring { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
    }
    
    public class ResponseFinalReportBO
    {
        public List<FinalReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
