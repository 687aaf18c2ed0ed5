/*
 * Holds app setting records as plain settable properties, and ResponseAppSettingBO wraps a list of
 * them with a response code, a message and a record count. No member has logic, so every value,
 * including dates, flags and version text, is kept exactly as assigned.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class AppSettingBO
    {
        /// <summary>
        /// ReleaseDate and UploadDate are strings, so no date format or range is checked when they
        /// are set.
        /// </summary>
        public string ReleaseDate { get; set; }
        public string Action { get; set; }
        public string AppName { get; set; }
        public string AppSenderId { get; set; }
        public string AppSenderAuthKey { get; set; }
        public string AppVersion { get; set; }
        public int CreatedBy { get; set; }
        public string PlayStoreURL { get; set; }
        /// <summary>
        /// Id and AppSettingId are separate properties, so setting one leaves the other at its
        /// default of 0.
        /// </summary>
        public int Id { get; set; }
        public string IsActive { get; set; }
        public string NormalUpdate { get; set; }
        public string NormalUpdateCode { get; set; }
        public string WebLink { get; set; }
        public string AppUpdateDescription { get; set; }
        public string UploadDate { get; set; }
        public int AppSettingId { get; set; }


    }
    public class ResponseAppSettingBO
    {
        public List<AppSettingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
