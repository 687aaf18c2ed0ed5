/*
 * GetFeeGroupDetailsBO takes a BranchId and carries a list of GetFeeGroupDetailsList rows, and
 * ResponseGetFeeGroupDetailsBO returns a list of those objects with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetFeeGroupDetailsBO
    {
        //object list
        public List<GetFeeGroupDetailsList> getFeeGroupDetailsList { get; set; }
        public int BranchId { get; set; }
    }

    public class ResponseGetFeeGroupDetailsBO
    {
        public List<GetFeeGroupDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    /// <summary>
    /// Each row links one student to one fee group, giving both ids and display names.
    /// </summary>
    public class GetFeeGroupDetailsList
    {
        public string FeeGroup { get; set; }
        public int BranchId { get; set; }
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public int FeeGroupId { get; set; }
    }
}
