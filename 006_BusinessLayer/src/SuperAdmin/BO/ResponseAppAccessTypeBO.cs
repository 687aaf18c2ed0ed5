/*
 * Wraps app access type results with a response code, a message and a count. It also defines
 * AppAccessTypeList, which ties an app access id and type id to a branch id, an access name and a
 * dashboard URL.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class ResponseAppAccessTypeBO
    {
        public List<AppAccessTypeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }

    public class AppAccessTypeList
    {
        public int AppAccessId { get; set; }
        public int BrId { get; set; }
        public int AppAccessTypeId { get; set; }
        public string AppAccess { get; set; }
        public string DashboardURL { get; set; }
    }
}
