/*
 * Carries selection fields and two dtasstring values, and ResponseHeadWisePendingBO wraps a list
 * of these with a code, a message and a record count. There is no logic in either type.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class HeadWisePendingBO
    {
        /// <summary>
        /// Each selection exists twice: as a string (BranchIdString, TillMonthString,
        /// ClassIdString, SectionIdString) and as an int (BranchId, TillMonth, ClassId, SectionId).
        /// This type does not convert one form to the other.
        /// </summary>
        public string FeeStructureselectedValues { get; set; }
        public string BranchIdString { get; set; }
        public string TillMonthString { get; set; }
        public string ClassIdString { get; set; }
        public string SectionIdString { get; set; }
        public int BranchId { get; set; }
        public int TillMonth { get; set; }
        public string dtasstring { get; set; }
        public string dtasstring1 { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int StatusId { get; set; }
        public int QuarterId { get; set; }
    }
    
    public class ResponseHeadWisePendingBO
    {
        public List<HeadWisePendingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
