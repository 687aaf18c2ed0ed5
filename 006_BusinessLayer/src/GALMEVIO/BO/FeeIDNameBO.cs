/*
 * Carriers for fee and staff lookups. FeeIDNameBO takes branch, student and school ids and holds a
 * list of fee id-name pairs and a list of staff id-name pairs, and ResponseFeeIDNameBO wraps a
 * list of these with a code, message and record count.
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
    public class FeeIDNameBO
    {

        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int SchoolId { get; set; }
        public List<FeeIDNameList> FeeIDNameListObject { get; set; }
        /// <summary>
        /// Both lists start as null, so code reading them has to check for null before iterating.
        /// </summary>
        public List<FeeAssignNameList> FeeAssignNameList { get; set; }

    }
    public class FeeAssignNameList
    {

        public int StaffId { get; set; }
        public string StaffName { get; set; }

    }
    public class ResponseFeeIDNameBO

    {

        public List<FeeIDNameBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }
    /// <summary>
    /// This is a bare id-name pair with no link back to a branch or student.
    /// </summary>
    public class FeeIDNameList
    {

        public int FeeId { get; set; }
        public string FeeName { get; set; }

    }
}
