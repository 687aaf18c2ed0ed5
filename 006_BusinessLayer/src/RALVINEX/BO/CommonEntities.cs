/*
 * CommonEntities holds a branch list plus camelCase branch, class and section ids.
 * ResponseCommonEntities wraps a list of these with a code, a message and an independently set
 * RecordCount.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class CommonEntities
    {
        public List<BranchMaster> objectBranchNameandId { get; set; }
        public int branchId { get; set; }
        public int classId { get; set; }
        public int sectionId { get; set; }
    }

    public class ResponseCommonEntities
    {
        public List<CommonEntities> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
}
