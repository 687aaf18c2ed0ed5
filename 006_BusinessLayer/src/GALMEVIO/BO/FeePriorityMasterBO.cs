/*
 * Carries fee priority settings. FeePriorityMasterBO holds an action, a creator, an id and a
 * branch plus a list of per-fee priority rows, and ResponseFeePriorityMasterBO wraps a list of it
 * with a code, message and record count.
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
    public class FeePriorityMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public List<FeePriorityDetailsList> feePriorityDetailsList { get; set; }
    }
    public class FeePriorityDetailsList
    {

        public int Id { get; set; }
        public int BranchId { get; set; }
        public int FeeId { get; set; }
        public string FeeName { get; set; }
        /// <summary>
        /// PriorityOrder is a plain int. Nothing here prevents two fees from sharing the same
        /// order, and an unset order reads as 0.
        /// </summary>
        public int PriorityOrder { get; set; }

    }
    public class ResponseFeePriorityMasterBO

    {

        public List<FeePriorityMasterBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }
}
