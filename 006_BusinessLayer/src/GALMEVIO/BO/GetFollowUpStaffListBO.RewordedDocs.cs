/*
 * Carries an Action, an AgendaId and a BranchId with a list of FollowUpStaffList rows, and
 * ResponseGetFollowUpStaffListBO wraps a list of these with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetFollowUpStaffListBO
    {
        public string Action { get; set; }
        public int AgendaId { get; set; }
        public int BranchId { get; set; }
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
    /// Each row pairs the int AssignTo with the string AssignToStaff.
    /// </summary>
    public class FollowUpStaffList
    {
        public int AssignTo { get; set; }
        public string AssignToStaff { get; set; }
    }
}
