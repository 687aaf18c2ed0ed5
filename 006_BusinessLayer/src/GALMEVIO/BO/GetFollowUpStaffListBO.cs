/*
 * GetFollowUpStaffListBO carries an action, agenda and branch together with a list of
 * FollowUpStaffList rows, and ResponseGetFollowUpStaffListBO returns a list of them with a code, a
 * message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetFollowUpStaffListBO
    {
        public string Action { get; set; }
        public int AgendaId { get; set; }
        public int BranchId { get; set; }
        //object list
        public List<FollowUpStaffList> FollowUpStaffList { get; set; }
    }

    public class ResponseGetFollowUpStaffListBO
    {
        public List<GetFollowUpStaffListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    /// <summary>
    /// AssignTo is a staff id, and AssignToStaff is the text shown for that staff member.
    /// </summary>
    public class FollowUpStaffList
    {
        public int AssignTo { get; set; }
        public string AssignToStaff { get; set; }
    }
}
