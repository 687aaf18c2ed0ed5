/*
 * Carries a treatment report request and reply. TreatmentReportListBO holds branch, student and
 * date-range filters plus the row list. ResponseTreatmentReportBO wraps such objects with code,
 * message and record count, and TreatmentReportList is one row.
 */
using System;
using System.Collections.Generic;
 
namespace BusinessLayer.GALMEVIO.BO
{
    public class TreatmentReportListBO
    {
        public int BranchId { get; set; }
        public List<TreatmentReportList> TreatmentReportList { get; set; }
        /// <summary>
        /// Dates are kept as strings and nothing here parses them, so their format is whatever the
        /// caller and the data layer agree on.
        /// </summary>
        public string Fromdate { get; set; }
        public string Todate { get; set; }
        public int StudentId { get; set; }
    }

    public class ResponseTreatmentReportBO
    {
        public List<TreatmentReportListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }

    }

    public class TreatmentReportList
    {
        public int Id { get; set; }
        public string TodayDisease { get; set; }
        public string Medician { get; set; }
        public string UploadDate { get; set; }
        public string StudentName { get; set; }

        public string ClassName { get; set; }
        public string Section { get; set; }
        public string RollNo { get; set; }
        public string BloodGroup { get; set; }
        public int StudentId { get; set; }
    }

}
