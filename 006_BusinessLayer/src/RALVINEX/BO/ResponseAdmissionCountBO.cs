using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Response envelope for admission counts, with the same code, message and count fields.
    /// </summary>
    public class ResponseAdmissionCountBO
    {
        public List<AdmissionCountBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
