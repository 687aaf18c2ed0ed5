/*
 * Describes class periods in two shapes. PeriodBO pairs a branch and an active flag with a short
 * list of id/name pairs, while PeriodMaster is the full row with times, branch and school.
 * RequestPeriodMaster carries one period plus an Action string and the inserting user for a write.
 * Each Response class wraps a list of one of these shapes with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class PeriodBO
    {

        public int BranchId { get; set; }
        /// <summary>
        /// IsActive is an int, not a bool, so a newly constructed object holds 0 here until it is
        /// set.
        /// </summary>
        public int IsActive { get; set; }
        public List<PeriodBOList> objectPeriodBO { get; set; }
    }
    #region for PeriodBO Response
    public class ResponsePeriodBO
    {
        public List<PeriodBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    #endregion

    #region FOR PteriodMaster Response 
    public class ResponsePeriodMaster
    {
        public List<PeriodMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class PeriodBOList
    {
        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
    }
    #endregion

    public class PeriodMaster
    {
        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
        /// <summary>
        /// StartTime and EndTime are strings, and nothing here checks that the start comes before
        /// the end.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int SchoolId { get; set; }
        public string SchoolName { get; set; }
        public int IsActive { get; set; }
    }

    public class RequestPeriodMaster
    {
        public string Action { get; set; }
        public int PeriodId { get; set; }
        public string PeriodName { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public int BranchId { get; set; }
        public int InsertedUserID { get; set; }
    }
}
