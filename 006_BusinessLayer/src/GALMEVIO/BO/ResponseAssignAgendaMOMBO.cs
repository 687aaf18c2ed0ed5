/*
 * Wraps a list of assign-agenda results with a string response code and message and an int
 * RecordCount.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ResponseAssignAgendaMOMBO
    {
        public List<SaveGetAssignAgendaDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
