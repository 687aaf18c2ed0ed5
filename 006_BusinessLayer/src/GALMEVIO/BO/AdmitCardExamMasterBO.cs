/*
 * Data holders with no logic. AdmitCardExamMasterBO carries an Action string and a BranchId beside
 * a list of exam rows. ResponseAdmitCardExamMasterBO wraps a list of those objects with code,
 * message and record count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class AdmitCardExamMasterBO
    {
        /// <summary>
        /// Action is free text; this class defines no allowed values.
        /// </summary>
        public string Action { get; set; }
        public int BranchId { get; set; }
        public List<AdmitCardExamMaster> admitCardExamMaster { get; set; }
    }
    public class ResponseAdmitCardExamMasterBO
    {
        public List<AdmitCardExamMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class AdmitCardExamMaster
    {
        public int BranchId { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public string ExamTime { get; set; }
        public string ExaminationCenter { get; set; }
    }
}
