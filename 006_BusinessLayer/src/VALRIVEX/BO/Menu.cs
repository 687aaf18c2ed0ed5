/*
 * Types for menus, categories and news messages, plus their response wrappers. A Menu holds the
 * request context (staff, student, branch, school, access ids, Action) together with the lists
 * built for it: categories, a main menu, a top menu and top ads. Its MenuList and TopMenuList nest
 * further Menu objects, so the tree can be any depth.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
   /// <summary>
   /// Every date here is a plain string, so this class does no parsing or format checks. BranchId
   /// is a string, while most other types use int.
   /// </summary>
   public class NewsMsgList
    {
        public string Id { get; set; }
        public string isActive { get; set; }
        public string CreatedOn { get; set; }
        public int NewsId { get; set; }
        public string Message { get; set; }
        public string BranchId { get; set; }
        public string UploadDate { get; set; }
        public string UpdateDate { get; set; }
    }
    /// <summary>
    /// RecordCount is a separate int and is not computed from responseObject, so whoever fills this
    /// object must keep the two in step.
    /// </summary>
    public class ResponseDashboard
    {
        public List<Dashboard> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
      
    }

    public class Category
    {
        public int appaccessid { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string CategoryIcon { get; set; }
        public string CategoryWebIcon { get; set; }
    }
    /// <summary>
    /// Unset int members stay 0, so a Menu used as a filter cannot tell "not given" from an id of
    /// 0.
    /// </summary>
    public class Menu
    {
        public int Count { get; set; }
        public int AppaccessTypeId { get; set; }
        public int AppaccessId { get; set; }
        public int StaffId { get; set; }
        public int StudentId { get; set; }
        public int ParentId { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int MenuId { get; set; }
        public string MenuName { get; set; }
        public string MenuURL { get; set; }
        public string MenuAppURL { get; set; }
        public string MenuAppIcon { get; set; }
        public string MenuIcon { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// An int flag rather than bool; the class itself limits it to no range.
        /// </summary>
        public int permissionStudentImage { get; set; }
        public List<Category> CategoryList { get; set; }
        public List<Menu> MenuList { get; set; }
        public List<Menu> TopMenuList { get; set; }
        public List<AdvertisementList> TopAdsList { get; set; }


    }
    public class ResponseMenu
    {
        public List<Menu> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
