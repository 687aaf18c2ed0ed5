/*
 * Slider definition: a SliderId and SliderName for a branch, with Action, CreatedBy, IsActive as
 * an integer and CreatedOn as a string.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SliderMasterBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        public string Action { get; set; }
        public int SliderId { get; set; }
        public String SliderName { get; set; }
        public String CreatedOn { get; set; }
    }
}
