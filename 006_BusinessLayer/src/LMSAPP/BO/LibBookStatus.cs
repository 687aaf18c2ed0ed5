/*
 * Carriers for per-school, per-branch counts of library books in each status, wrapped in the
 * standard response envelope with code, message and record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    /// <summary>
    /// One row of counts; each integer is a separate tally, so the class itself enforces no
    /// relation between them.
    /// </summary>
    public class GetCountBookStatus
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int Available { get; set; }
        public int Lost { get; set; }
        public int Damaged { get; set; }
        public int TeacherIssued { get; set; }
        public int WriteOff { get; set; }
        public int Binding { get; set; }
        public int StudentIssue { get; set; }
        public int Defaulter { get; set; }
    }

    public class ResponseGetCountBookStatus
    {
        public List<GetCountBookStatus> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }
}
