/*
 * Carries event-category data as plain auto-property classes. EventCategoryBO holds one category,
 * result strings, a list of category rows and a list of staff ids. ResponseEventCategoryBO wraps a
 * list of EventCategoryBO with a code, a message and a count. The lists stay null until assigned.
 */
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class EventCategoryBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string CategoryName { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// Results and OverAllResult are free strings, so no scale or format is fixed here.
        /// </summary>
        public string Results { get; set; }
        public int EventId { get; set; }
        public string OverAllResult { get; set; }
        public List<EventCategoryList> EventCategoryList { get; set; }

        public List<StaffIdListEvent> StaffIdListEvent { get; set; }
    }
    /// <summary>
    /// Wraps a single int so that staff ids can be carried as a list of objects rather than bare
    /// numbers.
    /// </summary>
    public class StaffIdListEvent
    {
        public int StaffId { get; set; }
    }

    public class ResponseEventCategoryBO
    {
        public List<EventCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class EventCategoryList
    {
        public int BranchId { get; set; }
        public int Id { get; set; }
        public string CategoryName { get; set; }

        public string UploadDate { get; set; }
    }

}
