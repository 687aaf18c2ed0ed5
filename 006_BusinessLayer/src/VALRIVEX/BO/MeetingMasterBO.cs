/*
 * Holds the data passed around for meetings. MeetingMasterBO is a request or result object with
 * branch, creator, date range and an action string, plus nested lists for meeting rows, staff and
 * agendas. MeetingMasterFollowBO is a separate follow-up record for one agenda item. Each Response
 * class wraps a list of its record type with a code, a message and a count, and nothing here ties
 * RecordCount to the list's length. Dates and times are plain strings, so no format is checked at
 * this level, and the list properties start as null, so a caller must assign a list before adding
 * to it.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class MeetingMasterBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string MeetingStartDate { get; set; }
        public string MeetingEndDate { get; set; }
        public List<MeetingMasterList> MeetingMasterList { get; set; }
        /// <summary>
        /// MeetingStaffIdList is one string while MeetingStaffList is a typed list; they are
        /// independent properties, and setting one does not fill the other.
        /// </summary>
        public string MeetingStaffIdList { get; set; }
        public List<MeetingStaffList> MeetingStaffList { get; set; }
        public List<MeetingAgendaList> MeetingAgendaList { get; set; }
    }

    public class ResponseMeetingMasterBO
    {
        public List<MeetingMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class MeetingMasterList
    {
        public int MeetingMasterId { get; set; }
        public string MeetingDate { get; set; }
        public string MeetingStartTime { get; set; }
        public string MeetingEndTime { get; set; }
        public string MeetingPurpose { get; set; }
        public string MeetingCalledBy { get; set; }
        /// <summary>
        /// MeetingIncharge is an int, while MeetingCalledBy and MeetingMembers are strings, so only
        /// the person in charge is held as a number.
        /// </summary>
        public int MeetingIncharge { get; set; }
        public string MeetingMembers { get; set; }
    }

    public class MeetingStaffList
    {
        public int Id { get; set; }
        public int MeetingMasterId { get; set; }
        public string StaffName { get; set; }
    }

    public class MeetingAgendaList
    {
        public int Id { get; set; }
        public int MeetingMasterId { get; set; }
        public string Agenda { get; set; }
        public string AgendaDescription { get; set; }
        public string Status { get; set; }
        public string TimeFrame { get; set; }
        public string FolowUp { get; set; }
    }
    #region for MeetingMasterFollow
    public class MeetingMasterFollowBO
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// AgendaId is a plain int with no object reference to a MeetingAgendaList, so any link
        /// between a follow-up and its agenda is by value alone.
        /// </summary>
        public int AgendaId { get; set; }
        public string FolowUpDate { get; set; }
        public string WorkingDone { get; set; }
        public string Status { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string Action { get; set; }
    }

    public class ResponseMeetingMasterFollowBO
    {
        public List<MeetingMasterFollowBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    #endregion
}
