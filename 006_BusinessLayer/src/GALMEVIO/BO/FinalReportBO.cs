/*
 * FinalReportBO holds a branch, class and section together with a dtasstring text value, and
 * ResponseFinalReportBO returns a list of them with a response code, message and record count.
 * Neither class contains logic.
 */
using System.Collections.Generic;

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
