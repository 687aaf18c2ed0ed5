/*
 * Shapes the request and response for adding group members. AddGroupMemberBO carries the
 * group-level fields plus the members to send. AddGroupMemberList is one member row, used both for
 * input (only MemberId and MemberType are sent) and for the rows the procedure returns.
 * ResponseAddGroupMemberBO wraps the result.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.ChattingApp.BO
{
    public class AddGroupMemberBO
    {
        public string Action { get; set; }
        public int GroupId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int UpdatedBy { get; set; }
        public int IsActive { get; set; }
        public string UpdatedOn { get; set; }
        public string IpAddress { get; set; }
        /// <summary>
        /// Each entry becomes one row of the table-valued parameter; must not be null when passed
        /// to SaveGetAddGroupMember.
        /// </summary>
        public List<AddGroupMemberList> AddGroupMemberList { get; set; }
    }
    public class AddGroupMemberList
    {
        public int GroupMemberId { get; set; }
        public int GroupId { get; set; }
        /// <summary>
        /// Sent to the procedure together with MemberType; the other fields are only filled when
        /// reading rows back.
        /// </summary>
        public int MemberId { get; set; }
        public string MemberType { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
        public string IPAddress { get; set; }
        public int IsActive { get; set; }
        public string MemberName { get; set; }
    }
    public class ResponseAddGroupMemberBO
    {
        /// <summary>
        /// Holds one AddGroupMemberBO whose AddGroupMemberList carries the returned rows.
        /// </summary>
        public List<AddGroupMemberBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
