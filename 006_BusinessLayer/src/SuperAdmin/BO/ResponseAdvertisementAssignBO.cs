/*
 * Wraps a list of advertisement assignment records with a response code, a message and a record
 * count for callers.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class ResponseAdvertisementAssignBO
    {
        public List<AdvertisementAssignBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }
}
