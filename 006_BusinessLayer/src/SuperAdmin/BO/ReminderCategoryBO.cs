/*
 * Describes a reminder with category, photo, date, time, title and days-before notice, plus a
 * detail list whose items add StudentId; ResponseReminderCategoryBO returns lists of
 * ReminderCategoryBO.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ReminderCategoryBO
    {
        public string Action { get; set; }

        public int Id { get; set; }

        public int CategoryId { get; set; }

        public int AppAccessId { get; set; }

        public int PhotoId { get; set; }

        public string Date { get; set; }

        public string TimeChoosen { get; set; }

        public string Title { get; set; }

        /// <summary>
        /// An int that defaults to 0 when not set; no range check is applied here.
        /// </summary>
        public int BeforeDaysNotification { get; set; }

        /// <summary>
        /// The property is named the same as its element type and stays null unless set.
        /// </summary>
        public List<ReminderDetailCategoryWiseBO> ReminderDetailCategoryWiseBO { get; set; }
    }

    public class ResponseReminderCategoryBO
    {
        public List<ReminderCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Each detail item repeats the parent's reminder fields and adds StudentId, CreatedOn and
    /// CreatedBy, so its values are stored apart from the parent's and can differ.
    /// </summary>
    public class ReminderDetailCategoryWiseBO
    {
        public int Id { get; set; }

        public int AppAccessId { get; set; }

        public int PhotoId { get; set; }

        public int CategoryId { get; set; }

        public int StudentId { get; set; }

        public string Date { get; set; }

        public string TimeChoosen { get; set; }

        public string Title { get; set; }

        public int BeforeDaysNotification { get; set; }

        public string CreatedOn { get; set; }

        public string CreatedBy { get; set; }
    }
}
