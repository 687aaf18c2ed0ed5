/*
 * Request and response shapes for fee groups. FeeGroupBO carries an action, a branch, a string
 * field and a list of FeeGroupList rows, and FeeGroupDetailBO adds class and fee group ids. Each
 * has a response wrapper holding a list of itself with a code, message and record count, and no
 * class has logic.
 */
using System;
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
    public class FeeGroupBO
    {

        public string Action { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// dtasstring is a free string; this class neither builds nor checks its content.
        /// </summary>
        public string dtasstring { get; set; }
        public List<FeeGroupList> feeGroupList { get; set; }

    }
    public class ResponseFeeGroupBO

    {

        public List<FeeGroupBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }

    /// DATA CONTRACT CODE
    public class FeeGroupDetailBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CurrentClassId { get; set; }
        public int FeeGroupId { get; set; }
        /// <summary>
        /// As in FeeGroupBO, this dtasstring is an unchecked string, and the ids above are plain
        /// ints where an unset value reads as 0.
        /// </summary>
        public string dtasstring { get; set; }

    }
    public class ResponseFeeGroupDetailBO

    {

        public List<FeeGroupDetailBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }
    /// <summary>
    /// IsActive is a string rather than a bool. CreatedOn, CreatedDate and CreatedTime are three
    /// separate strings, and nothing here keeps them consistent with one another.
    /// </summary>
    public class FeeGroupList
    {
        public int FeeGroupId { get; set; }
        public int BranchId { get; set; }
        public string FeeGroup { get; set; }
        public string IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedByName { get; set; }
        public string CreatedOn { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
    }
}
