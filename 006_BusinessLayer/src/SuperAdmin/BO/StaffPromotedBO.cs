/*
 * Staff promotion record: StaffIdList carries the staff ids in one string, paired with OldBranchId
 * and NewBranchId. It also holds a PromoteId, Action, creation fields and a separate BranchId.
 */
using System;

namespace BusinessLayer.SuperAdmin.BO
{
    public class StaffPromotedBO
    {
        public int OldBranchId { get; set; }
        public int NewBranchId { get; set; }
        public string StaffIdList { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int PromoteId { get; set; }
        public int IsActive { get; set; }
        public string CreatedOn { get; set; }
        public int BranchId { get; set; }
    }
}
