/*
 * Holds one row of wish-sharing history for a branch and member, with a framed image, a total
 * count and audit fields.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ShareWishesHistoryBO
    {
        public int BranchId { get; set; }

        public int MemberId { get; set; }

        public int CreatedBy { get; set; }

        public string Action { get; set; }

        /// <summary>
        /// TotalCount is a string, so numeric use needs a parse.
        /// </summary>
        public string TotalCount { get; set; }

        public string FramedImage { get; set; }

        public int Id { get; set; }

        public int IsActive { get; set; }

        public string CreatedOn { get; set; }
    }
}
