/*
 * Holds file-category data and its schedule times as plain auto-property classes. FileCategoryBO
 * carries one category and an optional list of ScheduleTimeList rows. ResponseFileCategoryBO wraps
 * a list of FileCategoryBO with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class FileCategoryBO
    {
        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        public int FileId { get; set; }
        public string CategoryName { get; set; }
        public string FileCategoryCode { get; set; }
        /// <summary>
        /// CreatedBy is a string here, whereas several sibling classes declare it as an int.
        /// </summary>
        public string CreatedBy { get; set; }

        public List<ScheduleTimeList> scheduleTimeLists { get; set; }
    }
    public class ResponseFileCategoryBO
    {
        public List<FileCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Each schedule row repeats FileCategoryCode and CategoryName, so a row still names its
    /// category when read apart from its parent. CategoryScheduleTime is an unparsed string.
    /// </summary>
    public class ScheduleTimeList
    {
        public int Id { get; set; }
        public string FileCategoryCode { get; set; }
        public string CategoryName { get; set; }
        public string CategoryScheduleTime { get; set; }

    }

}
