/*
 * GetInchargeStaffWiseBO takes a StaffMasterId and carries a list of GetInchargeStaffWiseList
 * rows, and ResponseGetInchargeStaffWiseBO returns a list of those objects with a code, a message
 * and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetInchargeStaffWiseBO
    {

        public int StaffMasterId { get; set; }
        //object list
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
    /// Each row pairs an in-charge staff id with one staff id under it. Several rows can share an
    /// InchargeStaffId.
    /// </summary>
    public class GetInchargeStaffWiseList
    {
        public int InchargeStaffId { get; set; }
        public int UnderStaffId { get; set; }
        public string StaffName { get; set; }
    }
}
