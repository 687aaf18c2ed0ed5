/*
 * Describes one framed image kept for a school branch: frame and category ids, image path, title
 * and audit fields. The response class wraps a list of these.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class FramedImageHistoryBO
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// AssignFrameId is stored as given and is not checked against any frame.
        /// </summary>
        public int AssignFrameId { get; set; }
        public int CategoryId { get; set; }
        public string ImagePath { get; set; }
        public string Title { get; set; }
    }

    public class ResponseFramedImageHistoryBO
    {
        public List<FramedImageHistoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
