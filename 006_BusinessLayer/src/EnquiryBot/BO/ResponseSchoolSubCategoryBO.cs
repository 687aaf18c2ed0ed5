/*
 * Wraps SchoolSubCategoryBO records with a response code and message; RecordCount is an
 * independent value, not derived from the list.
 */
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.EnquiryBot.BO
{
    public class ResponseSchoolSubCategoryBO
    {
        public List<SchoolSubCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
