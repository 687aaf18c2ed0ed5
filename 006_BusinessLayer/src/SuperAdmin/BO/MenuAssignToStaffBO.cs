/*
 * Describes assigning dashboard menus to a staff member in a branch with an order number, and
 * carries a batch in DashBoardmenuList, where each row gives a menu id and its order.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class MenuAssignToStaffBO
    {
        public string Action { get; set; }
        public int MenuAssignId { get; set; }
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public string MenuUrl { get; set; }
        public int BranchId { get; set; }
        public int OrderNo { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public int IsActive { get; set; }
        public string IpAddress { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UploadDate { get; set; }
       public List<DashBoardmenuList> DashBoardmenuList { get; set; }

    }
    /// <summary>
    /// One batch row: itemNo numbers the row and OrderNo sets the menu's position.
    /// </summary>
    public class DashBoardmenuList
    {
        public int itemNo { get; set; }
        public int MenuId { get; set; }

        public int OrderNo { get; set; }
    }



}
