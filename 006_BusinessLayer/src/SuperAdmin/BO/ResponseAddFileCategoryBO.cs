/*
 * Wraps a list of file category records with a response code, a message and a record count for
 * returning results.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
   public class ResponseAddFileCategoryBO
    {
        public List<AddFileCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }
}
