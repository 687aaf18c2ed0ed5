using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Non-hostel counterpart of AppAndSMSSettingHostelBO with the same fields.
    /// </summary>
    public class AppAndSMSSettingBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string Action { get; set; }
        public List<StudentSettingList> studentSettingList { get; set; }
        public int AppaccessId { get; set; }
        public List<UserNameList> UserNameList { get; set; }
    }
    public class ResponseAppAndSMSSettingBO
    {
        public List<AppAndSMSSettingBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class UserNameList
    {
        public string UserName { get; set; }
        /// <summary>
        /// BranchId is a string here, unlike the int on AppAndSMSSettingBO.
        /// </summary>
        public string BranchId { get; set; }
    }
    
}
