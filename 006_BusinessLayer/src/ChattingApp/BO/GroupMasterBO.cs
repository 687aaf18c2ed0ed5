/*
 * Describes chat groups: GroupMasterBO is a request that can also carry a list of group rows,
 * GroupMasterList is one group row, and ResponseGroupMasterBO wraps the code, message, count and
 * results in the same layout as the other response types.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.ChattingApp.BO
{
    public class GroupMasterBO
    {
        public string Action { get; set; }
        public int GroupId { get; set; }
        public string GroupName { get; set; }
        public string GroupImage { get; set; }
        public string GroupDiscription { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Lower-case first letter, unlike CreatedBy; serializers that match names exactly treat it
        /// as a distinct name.
        /// </summary>
        public int updatedBy { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// A bool here, while GroupMasterList.IsActive is an int.
        /// </summary>
        public bool IsActive { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Together with MemberId, lets one request name a member alongside the group fields.
        /// </summary>
        public string MemberType { get; set; }
        public int MemberId { get; set; }
        public List<GroupMasterList> GroupMasterList { get; set; }

    }
    public class GroupMasterList
    {
        public int GroupId { get; set; }
        public int BranchId { get; set; }
        public string GroupName { get; set; }
        public string GroupImage { get; set; }
        public string GroupDiscription { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IPAddress { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// A message text carried with the group row.
        /// </summary>
        public string Message { get; set; }
    }
    public class ResponseGroupMasterBO
    {
        /// <summary>
        /// Holds the GroupMasterBO objects returned to the caller.
        /// </summary>
        public List<GroupMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
