/*
 * Data holder with no logic for a branch, an AgendaId and a dtasstring value.
 * ResponseAgendaWiseReportBO wraps a list of them with a string code, a message and a record
 * count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class AgendaWiseReportBO
    {
        public int BranchId { get; set; }
        public string dtasstring { get; set; }
        public int AgendaId { get; set; }

    }
    public class ResponseAgendaWiseReportBO
    {
        public List<AgendaWiseReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
