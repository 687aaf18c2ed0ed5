/*
 * Describes assigning thought categories to a branch with an order number and a visibility flag.
 * It can also carry a batch: ThoughtCategoryList gives each category its position and order, and
 * FestivalImagesList holds festival image entries.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class AssignThoughtCategoryBO
    {
        public string Action { get; set; }
        public int AssignCategoryId { get; set; }
        public int AssignTrendingCategoryId { get; set; }
        public string CategoryId { get; set; }
        public string BranchId { get; set; }
        public string CategoryName { get; set; }
        public string CategoryLogo { get; set; }
        public string FestivalImage { get; set; }
        public int OrderNo { get; set; }
        public string IsShow { get; set; }
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UploadDate { get; set; }
        public List<ThoughtCategoryList> ThoughtCategoryList { get; set; }
        public List<FestivalImageBO> FestivalImagesList { get; set;}
    }

    /// <summary>
    /// One row of a batch assignment. itemNo numbers the row, and CategoryId and OrderNo are
    /// integers, although the parent class keeps CategoryId as a string.
    /// </summary>
    public class ThoughtCategoryList
    {
        public int itemNo { get; set; }
        public int CategoryId { get; set; }
        public int OrderNo { get; set; }
    }
}
