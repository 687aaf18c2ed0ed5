/*
 * Carries a branch id and a list of student-to-fee-group rows, and ResponseGetFeeGroupDetailsBO
 * wraps a list of these with a code, a message and a count.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetFeeGroupDetailsBO
    {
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
    /// Each row ties one student, by StudentMasterId and StudentName, to a fee group by both
    /// FeeGroupId and the FeeGroup text.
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
