using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Response envelope wrapping a list of student info objects.
    /// </summary>
    public class ResponseStudentInfoBO
    {
        public List<StudentInfoBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
