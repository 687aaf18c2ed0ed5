/*
 * Data holders for per-student settings rows. AppAndSMSSettingBO carries the branch, class and
 * section filter, an Action string, an AppaccessId and two nested lists.
 * ResponseAppAndSMSSettingBO wraps a list of them with a code, message and record count. The
 * hostel variant in AppAndSMSSettingHostelBO.cs has the same members under different list property
 * names.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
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
        /// BranchId is a string here but an int on AppAndSMSSettingBO, so values must be converted
        /// before they are compared.
        /// </summary>
        public string BranchId { get; set; }
    }
    
    public class StudentSettingList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string DOB { get; set; }
        public string Gender { get; set; }
        public string ImagePath { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        /// <summary>
        /// classId and SectionId are strings in this row while the parent BO holds ClassId and
        /// SectionId as ints.
        /// </summary>
        public string classId { get; set; }
        public string ClassName { get; set; }
        public string SectionId { get; set; }
        public string SectionName { get; set; }
        public string BatchId { get; set; }
        public string UsedApp { get; set; }
        public string UsedSMS { get; set; }
        public string RALVINEX { get; set; }
        public string TransportSMS { get; set; }
    }
}
