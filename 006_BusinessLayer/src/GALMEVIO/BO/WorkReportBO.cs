/*
 * Request and reply shapes for a work report. BranchId is the filter, dtasstring holds one string
 * payload, and the response wraps such objects with code, message and count.
 */
using System;
using System.Collections.Generic;
 
namespace BusinessLayer.GALMEVIO.BO
{
    public class WorkReportBO
    {
        public int BranchId { get; set; }
        public string dtasstring { get; set; }


    }

    public class ResponseWorkReportBO
    {
        public List<WorkReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }

    }

    
}
