/*
 * Plain data carriers for menu access assignments. ResponseMenuAssignment wraps a list of
 * MenuAssignment rows with a response code and message.
 */
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    public class MenuAssignment
    {
        public int MenuAccessID { get; set; }
        public int AppAccessTypeID { get; set; }
        public int SchoolId { get; set; }
        public int CategoryId { get; set; }
        /// <summary>
        /// MenuIDs and TopMenuIDs are single strings, not lists, so any splitting is left to
        /// whoever reads them.
        /// </summary>
        public string MenuIDs { get; set; }
        public string TopMenuIDs { get; set; }
        public int Priority { get; set; }
        public int CreatedBy { get; set; }
    }

    public class ResponseMenuAssignment
    {
        public List<MenuAssignment> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
    }
}
