using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Reply envelope for birthday notification screens.
    /// </summary>
    public class ResponseParentAppBirthdayNotificationScreenBO
    {
        public List<ParentAppBirthdayNotificationScreenBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
