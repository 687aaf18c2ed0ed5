/*
 * Data holders with no logic. FinalReport2BO carries an Action, branch, class, section and creator
 * id, together with a list of per-student report rows. ResponseFinalReport2BO wraps a list of
 * FinalReport2BO objects with a string code, a message and a record count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FinalReport2BO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int CreatedBy { get; set; }

        /// <summary>
        /// Nested rows travel with the filter fields in the same object, so one instance can carry
        /// both the request and its data.
        /// </summary>
        public List<AddFinalReportList> AddFinalReportList { get; set; }


    }
    /// <summary>
    /// One student's row. Apart from the two ids, every field is a string, including the three Ptm
    /// values, Attendance and Academic.
    /// </summary>
    public class AddFinalReportList
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string Ptm1 { get; set; }
        public string Ptm2 { get; set; }
        public string Ptm3 { get; set; }
        public string FeeProblem { get; set; }
        public string Transport { get; set; }
        public string Descriptions { get; set; }
        public string Academic { get; set; }
        public string Attendance { get; set; }
        public string Remarks { get; set; }

    }
    public class ResponseFinalReport2BO
    {
        public List<FinalReport2BO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
