/*
 * Plain property bags for weekly mess menus. MenuMasterBO carries menu headers (MenuHeadList) and
 * their recipe rows (MenuItemLists) under one Action and creator, and MenuUpdateBO carries recipe
 * rows (MenuLists) with a recipe list (RecipeList) the same way; each has a Response wrapper with
 * a list, code, message and count.
 */
using System;
using System.Collections.Generic;


namespace BusinessLayer.Mess.BO
{
    public class MenuMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<MenuItemLists> MenuItemLists { get; set; }
        public List<MenuHeadList> MenuHeadList { get; set; }
    }
    public class ResponseMenuMasterBO
    {
        public List<MenuMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class MenuHeadList
    {
        public int MenuId { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int SlotId { get; set; }
        public string SlotName { get; set; }
        /// <summary>
        /// UploadDate and IsActive are strings, so neither the date format nor the flag's values
        /// are checked here.
        /// </summary>
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
    }

    public class MenuUpdateBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<MenuLists> MenuLists { get; set; }
        public List<RecipeList> RecipeList { get; set; }
    }
    public class ResponseMenuUpdateBO
    {
        public List<MenuUpdateBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class RecipeList
    {
        public int MessId { get; set; }
        public int RecipeId { get; set; }
        public string MessName { get; set; }
        public string RecipeName { get; set; }
        public string IsActive { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
    }
    
    /// <summary>
    /// Has the same members as MenuLists but is a separate type, so moving rows between
    /// MenuMasterBO and MenuUpdateBO needs a member-by-member copy.
    /// </summary>
    public class MenuItemLists
    {
        public int MenuId { get; set; }
        public int RecipeId { get; set; }
        public string RecipeName { get; set; }
        /// <summary>
        /// One int per weekday from Sunday to Saturday; the type sets no range on these values.
        /// </summary>
        public int Sunday { get; set; }
        public int Monday { get; set; }
        public int Tuesday { get; set; }
        public int Wednesday { get; set; }
        public int Thursday { get; set; }
        public int Friday { get; set; }
        public int Saturday { get; set; }
    }
    public class MenuLists
    {
        public int MenuId { get; set; }
        public int RecipeId { get; set; }
        public string RecipeName { get; set; }
        /// <summary>
        /// Same per-weekday int columns as MenuItemLists, with no range set here either.
        /// </summary>
        public int Sunday { get; set; }
        public int Monday { get; set; }
        public int Tuesday { get; set; }
        public int Wednesday { get; set; }
        public int Thursday { get; set; }
        public int Friday { get; set; }
        public int Saturday { get; set; }
    }
}
