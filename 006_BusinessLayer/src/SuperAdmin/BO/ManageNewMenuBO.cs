/*
 * Describes a menu entry with web and app URLs, icons, a category and a priority, plus a nested
 * list of WorkNewMenu items; ResponseNewMenuBO returns lists of ManageNewMenuBO.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// This class used for to get and set values of NewMenu table
    /// </summary>
    public class ManageNewMenuBO
    {
        public string Action { get; set; }
        public string MenuName { get; set; }
        public string URL { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int CategoryId { get; set; }
        public string MenuIcon { get; set; }
        /// <summary>
        /// Priority is an int that defaults to 0 when not set, so an unset entry cannot be told
        /// apart from one set to 0 on purpose.
        /// </summary>
        public int Priority { get; set; }
        public string AppURL { get; set; }
        public string MenuAppIcon { get; set; }
        /// <summary>
        /// MenuAppIcon and MenuAppIconNew are separate strings, and nothing here copies one into
        /// the other.
        /// </summary>
        public string MenuAppIconNew { get; set; }
        public int MenuID { get; set; }
        public List<WorkNewMenu> NewMenulist { get; set; }
    }
    /// <summary>
    /// This class used for to get and set return values of NewMenu Response
    /// </summary>
    public class ResponseNewMenuBO
    {
        public List<ManageNewMenuBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// WorkNewMenu has exactly the same properties as ManageNewMenuBO except NewMenulist, with no
    /// shared base, so the two classes must be changed together.
    /// </summary>
    public class WorkNewMenu
    {
        public string Action { get; set; }
        public string MenuName { get; set; }
        public string URL { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public int CategoryId { get; set; }
        public string MenuIcon { get; set; }
        public int Priority { get; set; }
        public string AppURL { get; set; }
        public string MenuAppIcon { get; set; }
        public string MenuAppIconNew { get; set; }
        public int MenuID { get; set; }
    }
}
