/*
 * Serves as both the request and the row for the birthday lookup. Callers set only BranchId, and
 * GetBirthdayDetail fills the other fields per row and returns them inside ResponseGetBirthdayBO.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.BO
{
    public class GetBirthdayBO
    {
        public int BranchId { get; set; }
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// Filled as day-month text such as "07-03" with no year, so sorting it as a string orders
        /// by day first.
        /// </summary>
        public string DOB { get; set; }
        /// <summary>
        /// Set from a Convert.ToUInt16 result, so only values from 0 to 65535 ever reach it through
        /// the lookup.
        /// </summary>
        public int IsActive { get; set; }
        public int SectionMasterId { get; set; }
        public string SectionName { get; set; }
        public string ClassMasterCode { get; set; }
        public int ClassMasterId { get; set; }
        public string ClassMasterName { get; set; }

    }
    public class ResponseGetBirthdayBO
    {
        public List<GetBirthdayBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
