using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Wraps a section list with the requested action.
    /// </summary>
    public class SectionMasterBO
    {
        public string Action { get; set; }

        public List<SectionMasterList> sectionMasterList { get; set; }
    }

    public class ResponseSectionMasterBO
    {
        public List<SectionMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
