/*
 * GetUpdateDeleteAgendaDetailsBO carries an Action with an agenda id, title and description, plus
 * a list of AgendaMOMList rows. ResponseGetUpdateDeleteAgendaMOM returns a list of those objects
 * with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetUpdateDeleteAgendaDetailsBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public string Agenda { get; set; }
        public string AgendaDescription { get; set; }
        //object list
        public List<AgendaMOMList> AgendaMOMList { get; set; }
    }

    public class ResponseGetUpdateDeleteAgendaMOM
    {
        public List<GetUpdateDeleteAgendaDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    /// <summary>
    /// Each row has the same id, title and description fields as the request object.
    /// </summary>
    public class AgendaMOMList
    {
        public int Id { get; set; }
        public string Agenda { get; set; }
        public string AgendaDescription { get; set; }
    }
}
