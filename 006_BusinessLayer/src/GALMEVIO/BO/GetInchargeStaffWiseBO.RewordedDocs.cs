/*
 * Carries a StaffMasterId and a list of staff rows, and ResponseGetInchargeStaffWiseBO wraps a
 * list of these with a code, a message and a record count.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetInchargeStaffWiseBO
    {
        public int StaffMasterId { get; set; }
        public List<GetInchargeStaffWiseList> getInchargeStaffWiseList { get; set; }
    }
    
    public class ResponseGetInchargeStaffWiseBO
    {
        public List<GetInchargeStaffWiseBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// Each row pairs an InchargeStaffId with an UnderStaffId and a StaffName.
    /// </summary>
    public class GetInchargeStaffWiseList
    {
        public int InchargeStaffId { get; set; }
        public int UnderStaffId { get; set; }
        public string StaffName { get; set; }
    }
}
