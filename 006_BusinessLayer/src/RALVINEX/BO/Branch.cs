/*
 * BranchMaster carries a branch id and name in camelCase properties. ResponseBranch wraps a list
 * of them with a code, a message and a RecordCount that is set separately from the list length.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class BranchMaster
    {
        public Int32 branchId { get; set; }
        public string branchName { get; set; }

    }

    public class ResponseBranch
    {
        public List<BranchMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
}
