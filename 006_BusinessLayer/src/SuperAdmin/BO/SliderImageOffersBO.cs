/*
 * Slider offer image entry: SliderId and SliderName, ImagePath and Link, and FromDate and ToDate
 * held as strings. ImageAssignmentId, OrderImage and OfferImageId are integers, alongside Action,
 * CreatedBy and IsActive.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SliderImageOffersBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
        public int SliderId { get; set; }
        public String SliderName { get; set; }
        public String ImagePath { get; set; }
        public String Link { get; set; }
        public String FromDate { get; set; }
        public String ToDate { get; set; }
        public int ImageAssignmentId { get; set; }
        public int OrderImage { get; set; }
        public int OfferImageId { get; set; }
    }
}
