/*
 * Groups a list of menu categories and a list of menu descriptions under one Action and MenuName,
 * and ResponseMenuMasterCategoryBO returns lists of these holders.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class MenuMasterCategoryBO
    {
        public string Action { get; set; }

        public List<MenuMasterCategoryList> menuMasterCategoryList { get; set; }

        public string MenuName { get; set; }

        public List<MenuDescription> menuDescription { get; set; }
    }
    public class ResponseMenuMasterCategoryBO
    {
        public List<MenuMasterCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One category row with an icon; its IsActive is a string, not an int.
    /// </summary>
    public class MenuMasterCategoryList
    {
        public int MenuCategoryMasterId { get; set; }

        public string MenuCategoryName { get; set; }

        public string Icon { get; set; }

        public string IsActive { get; set; }
    }

    /// <summary>
    /// MenuDescription carries its own MenuName, separate from the MenuName on the holder.
    /// </summary>
    public class MenuDescription
    {
        public int Id { get; set; }

        public string MenuName { get; set; }

        public string Description { get; set; }
    }
}
