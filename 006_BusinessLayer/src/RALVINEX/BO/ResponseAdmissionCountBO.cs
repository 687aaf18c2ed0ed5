/*
 * Data holders for an admission count response. ResponseAdmissionCountBO wraps a list of
 * AdmissionCountBO with a code, message and record count. Each AdmissionCountBO mixes filter
 * fields (Action, school, branch, class, section) with per-student details and an integer Count,
 * so one type serves as both request and result row.
 */
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class ResponseAdmissionCountBO
    {
        public List<AdmissionCountBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class AdmissionCountBO
    {
        public string Action { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string MobileNo1 { get; set; }
        public int Count { get; set; }
    }
}
