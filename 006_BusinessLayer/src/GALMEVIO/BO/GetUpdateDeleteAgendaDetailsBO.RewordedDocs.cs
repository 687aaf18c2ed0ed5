/*
 * Carries an Action with one agenda's Id, text and description, plus a list of AgendaMOMList rows.
 * ResponseGetUpdateDeleteAgendaMOM wraps a list of these with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Id, Agenda and AgendaDescription appear both on this object and in each AgendaMOMList row,
    /// and nothing here keeps them in step.
    /// </summary>
    public class GetUpdateDeleteAgendaDetailsBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public string Agenda { get; set; }
        public string AgendaDescription { get; set; }
        public List<AgendaMOMList> AgendaMOMList { get; set; }
    }
    
    public class ResponseGetUpdateDeleteAgendaMOM
    {
        public List<GetUpdateDeleteAgendaDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    public class AgendaMOMList
    {
        public int Id { get; set; }
        public string Agenda { get; set; }
        public string AgendaDescription { get; set; }
    }
}
