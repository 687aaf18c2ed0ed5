/*
 * Carries session data into and out of SaveSessionMaster; ResponseSessionMaster wraps the mapped
 * rows, the procedure's code and message, and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class SessionMaster
    {
        public string Action { get; set; }
        public int SessionMasterId { get; set; }
        public string SessionName { get; set; }

        /// <summary>
        /// As input, SaveSessionMaster expects dd-MM-yyyy here; as output, it holds the result
        /// column's text as returned.
        /// </summary>
        public string SessionYearStart { get; set; }

        public string SessionYearEnd { get; set; }

        public int Priority { get; set; }

        public int IsActive { get; set; }

        public int CreatedBy { get; set; }

        public string CreatedOn { get; set; }

        public string UpdatedOn { get; set; }

        public string IpAddress { get; set; }
        public int UpdatedBY { get; set; }

        public string LastIpAdress { get; set; }

    }

    public class ResponseSessionMaster
    {
        /// <summary>
        /// Null when no rows come back or when the call fails.
        /// </summary>
        public List<SessionMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }


    }

}
