/*
 * FrameMasterBO inherits every CustomFrameMasterBO field and adds a FrameIds string.
 * ResponseFrameMasterBO wraps a list of these.
 */
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseFrameMasterBO
    {
        public List<FrameMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class FrameMasterBO : CustomFrameMasterBO
    {
        public string FrameIds { get; set; }
    }
}
