/*
 * Holds period timetable rows for a class and section, each naming the period, its start and end
 * times and the assigned staff member. ResponseClassSectionWisePeriodList wraps these rows with a
 * response code, a message and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ResponseClassSectionWisePeriodList
    {
        public List<ClassSectionWisePeriodList> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ClassSectionWisePeriodList
    {
        public int BranchId { get; set; }
        public int AppAccessId { get; set; }
        /// <summary>
        /// InsertedUserId is nullable, so null means not given, while the other ids default to 0.
        /// </summary>
        public int? InsertedUserId { get; set; }
        public string Date { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
        /// <summary>
        /// StartTime and EndTime are strings, so nothing here checks their format or that the start
        /// comes before the end.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
    }
}
