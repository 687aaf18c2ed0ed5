/*
 * Slider image entry with the same members as SliderImageOffersBO apart from SliderName and
 * OfferImageId. FromDate and ToDate are strings.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SliderImagesMasterBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
        public int SliderId { get; set; }
        public String ImagePath { get; set; }
        public String Link { get; set; }
        public String FromDate { get; set; }
        public String ToDate { get; set; }
        public int ImageAssignmentId { get; set; }
        public int OrderImage { get; set; }
    }
}
