/*
 * Describes one popup for an app, school and branch: its type, target screen or URL, image,
 * message, title, date window and remind count, plus audit fields; ResponsePopUpMasterBO returns
 * lists of them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class PopUpMasterBO
    {
        public string Action { get; set; }

        public int AppId { get; set; }

        public int PopUpId { get; set; }

        public int SchoolId { get; set; }

        public int BranchId { get; set; }

        public string CompanyName { get; set; }

        public string BranchName { get; set; }

        /// <summary>
        /// An int that defaults to 0 when not set.
        /// </summary>
        public int PopUpRemindCount { get; set; }

        public string Popuptype { get; set; }

        public string PopUpTypeUrl { get; set; }

        public string PopUpScreen { get; set; }

        public string UrlTarget { get; set; }

        public string PopUpImage { get; set; }

        public int AppAccessId { get; set; }

        public string Message { get; set; }

        public string PopUpTitle { get; set; }

        /// <summary>
        /// DateFrom and DateTo are strings, so this class neither parses them nor checks that
        /// DateFrom comes before DateTo.
        /// </summary>
        public string DateFrom { get; set; }

        public string DateTo { get; set; }

        /// <summary>
        /// PopUpClose is a string, unlike the int IsActive below it.
        /// </summary>
        public string PopUpClose { get; set; }

        public int IsActive { get; set; }

        public int CreatedBy { get; set; }

        public string CreatedOn { get; set; }

        public string IpAddress { get; set; }
    }

    public class ResponsePopUpMasterBO
    {
        public List<PopUpMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
