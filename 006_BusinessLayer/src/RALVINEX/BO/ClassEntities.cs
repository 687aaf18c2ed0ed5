/*
 * ClassEntities pairs a class name with its ClassId and BranchId. ResponseClassEntities wraps a
 * list of them with a code, a message and a RecordCount that is set separately.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class ClassEntities
    {
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public int BranchId { get; set; }
    }

    public class ResponseClassEntities
    {
        public List<ClassEntities> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }
    }
}
