/*
 * Groups the homework for one class on one date. ChangeHomeworkStatusBO holds the date and class,
 * a HomeworkList of detail rows and a HomeworkStatusList of id-status pairs. The response class
 * wraps a list of these groups.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ChangeHomeworkStatusBO
    {
        public string HomeworkDate { get; set; }
        public int ClassId { get; set; }
        public List<HomeworkList> homeworkList { get; set; }
        /// <summary>
        /// The two lists can only be matched by HomeworkId, and nothing here links or aligns them.
        /// </summary>
        public List<HomeworkStatusList> homeworkStatusList { get; set; }
    }

    public class ResponseChangeHomeworkStatusBO
    {
        public List<ChangeHomeworkStatusBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class HomeworkList
    {
        public int HomeworkId { get; set; }
        public string HomeworkMessage { get; set; }
        public string SentMessageTemplate { get; set; }
        public string Status { get; set; }
        public string UploadDate { get; set; }
    }

    public class HomeworkStatusList
    {
        public int HomeworkId { get; set; }
        /// <summary>
        /// status is an int here but Status is a string in HomeworkList, so copying between them
        /// needs a conversion.
        /// </summary>
        public int status { get; set; }
    }
}
