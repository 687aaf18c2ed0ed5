/*
 * Data holder with no logic for an Action, a BranchId and a dtasstring value.
 * ResponseHostelStudentDailyAttendanceBO wraps a list of them with code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class HostelStudentDailyAttendanceBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string dtasstring { get; set; }
    }

    public class ResponseHostelStudentDailyAttendanceBO
    {
        public List<HostelStudentDailyAttendanceBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
