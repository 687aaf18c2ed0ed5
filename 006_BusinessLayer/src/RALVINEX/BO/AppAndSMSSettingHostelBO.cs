using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Request and response shape for hostel app and SMS settings for a branch, class and section.
    /// </summary>
    public class AppAndSMSSettingHostelBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string Action { get; set; }
        public List<StudentSettingHostelList> StudentSettingHostelList { get; set; }
        public int AppaccessId { get; set; }
        public List<UserNameHostelList> UserNameHostelList { get; set; }
    }
    public class ResponseAppAndSMSSettingHostelBO
    {
        public List<AppAndSMSSettingHostelBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class UserNameHostelList
    {
        public string UserName { get; set; }
        /// <summary>
        /// BranchId is a string here, while the parent object holds it as an int.
        /// </summary>
        public string BranchId { get; set; }
    }



}
