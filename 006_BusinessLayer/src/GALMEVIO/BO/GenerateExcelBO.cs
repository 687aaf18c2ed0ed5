/*
 * GenerateExcelBO carries an action, branch, fee group, quarter and dtasstring text, and
 * ResponseGenerateExcelBO returns a list of them with a response code, message and record count.
 */
using System.Collections.Generic;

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
