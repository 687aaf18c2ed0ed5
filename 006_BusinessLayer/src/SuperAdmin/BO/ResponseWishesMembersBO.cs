/*
 * Response envelope for wishes members, together with the member record it carries.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseWishesMembersBO
    {
        public List<WishesMembersBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Member record with group, category and frame ids as integers. MemberDate, FromDate, ToDate
    /// and CreatedOn are all strings, so their format depends on whoever fills them.
    /// </summary>
    public class WishesMembersBO
    {
        public string Action { get; set; }
        public int MemberId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int GroupId { get; set; }
        public int CategoryId { get; set; }
        public int FrameId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string MemberName { get; set; }
        public string MemberImage { get; set; }
        public string MemberDate { get; set; }
        public string MemberStatus { get; set; }
        public string GroupName { get; set; }
        public string CategoryName { get; set; }
        public string FrameImage { get; set; }
        public string FramedImage { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string CreatedOn { get; set; }
        /// <summary>
        /// Nested list of WishesMemberList items, each holding only a name, date, image and framed
        /// image; the property has the same name as its item type.
        /// </summary>
        public List<WishesMemberList> WishesMemberList { get; set; }
    }
}
