using BusinessLayer.DBContext;
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Action plus a list of AssignClassTwo rows, so several class teacher assignments can travel
    /// in one request.
    /// </summary>
    public class AssignClassTeacherTwoBO
    {
        public string Action { get; set; }
        public List<AssignClassTwo> ObjectAssignClassTwoList { get; set; }
    }
    /// <summary>
    /// Wraps the same request type as its result list.
    /// </summary>
    public class ResponseAssignClassTeacherTwoBO
    {
        public List<AssignClassTeacherTwoBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
