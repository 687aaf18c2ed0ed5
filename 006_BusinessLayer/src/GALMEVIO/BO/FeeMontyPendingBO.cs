/*
 * Carriers for a pending-fee query. FeePendingBO holds branch, school, class and section plus a
 * month-order range as filters, along with the result rows, and ResponseFeePendingBO wraps a list
 * of it with a code, message and record count. No class has logic.
 */
using System.Collections.Generic;
using System.Web;
using static System.Collections.Specialized.BitVector32;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Serialization;
using System.Security.Cryptography;

namespace BusinessLayer.GALMEVIO.BO
{
    /// DATA CONTRACT CODE
    public class FeePendingBO
    {

        public int BranchId { get; set; }
        public int SchoolId { get; set; }
        /// <summary>
        /// ClassId and SecId are strings while BranchId and SchoolId are ints, so class and section
        /// values pass through as text. MonthOrderFrom and MonthOrderTo are not checked for order.
        /// </summary>
        public string ClassId { get; set; }
        public string SecId { get; set; }
        public int MonthOrderFrom { get; set; }
        public int MonthOrderTo { get; set; }
        public List<FeePendingList> feePendingList { get; set; }

    }
    public class ResponseFeePendingBO

    {

        public List<FeePendingBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }
    public class FeePendingList
    {
        /// <summary>
        /// StudentId is a nullable int, so a row can exist without a student id. StartMonth and
        /// TillMonth are strings, not month numbers.
        /// </summary>
        public int? StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string BranchCode { get; set; }
        public string ConcessionName { get; set; }
        public string AdmissionStatus { get; set; }
        public string StartMonth { get; set; }
        public string TillMonth { get; set; }
    }
}
