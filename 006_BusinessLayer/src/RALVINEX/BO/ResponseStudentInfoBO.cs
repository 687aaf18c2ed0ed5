/*
 * Data holders for per-student check results. ResponseStudentInfoBO wraps a list of StudentInfoBO
 * with a code, message and record count. Each StudentInfoBO pairs class, section and student
 * identity fields with eight integer Check fields.
 */
using Newtonsoft.Json;
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class ResponseStudentInfoBO
    {
        public List<StudentInfoBO> responseObject { get; set; }
        public String responseCode { get; set; }
        public String responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StudentInfoBO
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string AdmissionNumber { get; set; }
        public int RollNo { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        /// <summary>
        /// The Check fields are plain ints; this class does not restrict them to any set of values.
        /// </summary>
        public int CheckAadharCard { get; set; }
        public int CheckBirthCertificate { get; set; }
        public int CheckFamilyId { get; set; }
        public int CheckPENNo { get; set; }
        public int CheckResult { get; set; }
        public int CheckSRNNo { get; set; }
        public int CheckStudentImage { get; set; }
        public int CheckTC { get; set; }
    }
}
