/*
 * Carries an Action with one follow-up's Id, FolowUpDate, WorkingDone and Status, plus a list of
 * AgendaFollowUpList rows. ResponseGetUpdateDeleteFollowUpMOM wraps a list of these with a code, a
 * message and a count.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetUpdateDeleteFollowUpDetailsBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public string FolowUpDate { get; set; }
        public string WorkingDone { get; set; }
        public string Status { get; set; }
        public List<AgendaFollowUpList> AgendaFollowUpList { get; set; }
    }
    
    public class ResponseGetUpdateDeleteFollowUpMOM
    {
        public List<GetUpdateDeleteFollowUpDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    /// <summary>
    /// FolowUpDate and Status are strings, so no date format or status values are enforced. These
    /// fields repeat those on the parent object.
    /// </summary>
    public class AgendaFollowUpList
    {
        public int Id { get; set; }
        public string FolowUpDate { get; set; }
        public string WorkingDone { get; set; }
        public string Status { get; set; }
    }
}
