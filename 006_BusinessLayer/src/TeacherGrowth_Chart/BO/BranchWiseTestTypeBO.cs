/*
 * BranchWiseTestTypeBO carries Action and BranchId into the test-type lookup and BranchId plus
 * TestType back for each row. ResponseBranchWiseTestTypeBO wraps those rows with code, message and
 * count.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.BO
{
    public class BranchWiseTestTypeBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string TestType { get; set; }
    }
    public class ResponseBranchWiseTestTypeBO
    {
        public List<BranchWiseTestTypeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
