/*
 * GetUpdateDeleteFollowUpDetailsBO carries an Action with a follow-up id, date, work done and
 * status, plus a list of AgendaFollowUpList rows. ResponseGetUpdateDeleteFollowUpMOM returns a
 * list of those objects with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetUpdateDeleteFollowUpDetailsBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        /// <summary>
        /// FolowUpDate is kept as text with no enforced format, and Status is a free string.
        /// </summary>
        public string FolowUpDate { get; set; }
        public string WorkingDone { get; set; }
        public string Status { get; set; }
        //object list
        public List<AgendaFollowUpList> AgendaFollowUpList { get; set; }
    }

    public class ResponseGetUpdateDeleteFollowUpMOM
    {
        public List<GetUpdateDeleteFollowUpDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    public class AgendaFollowUpList
    {
        public int Id { get; set; }
        public string FolowUpDate { get; set; }
        public string WorkingDone { get; set; }
        public string Status { get; set; }

    }
}
