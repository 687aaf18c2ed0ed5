/*
 * Data holders with no logic for per-student settings rows in the hostel context.
 * AppAndSMSSettingHostelBO carries the branch, class and section filter, an Action string, an
 * AppaccessId and two nested lists. ResponseAppAndSMSSettingHostelBO wraps a list of them with a
 * code, message and record count. Field for field the shapes match AppAndSMSSettingBO and
 * StudentSettingList, apart from the names of the two list properties.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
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
        /// BranchId is a string here while the parent BO holds it as an int, so values must be
        /// converted before the two are compared.
        /// </summary>
        public string BranchId { get; set; }
    }
    public class StudentSettingHostelList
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
        /// classId and SectionId are strings in this row, unlike the int ClassId and SectionId
        /// filters on AppAndSMSSettingHostelBO.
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
