using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Request and result shape for message templates.
    /// </summary>
    public class TemplateMasterBO
    {
        public string Action { get; set; }
        public List<TemplateMasterList> templateMasterList { get; set; }
    }
}
