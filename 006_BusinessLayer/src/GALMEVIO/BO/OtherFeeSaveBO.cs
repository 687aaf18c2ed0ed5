/*
 * Carries one other-fee entry for a student together with an Action, plus a list of OtherFeeList
 * rows. Those rows add a fee name, student name, status and creation data. On the entry, only Id
 * and BranchId are ints: OtherFeeId, StudentId, Month and Amount are all text.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class OtherFeeSaveBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string OtherFeeId { get; set; }
        public string StudentId { get; set; }
        public string Month { get; set; }
        public string Amount { get; set; }
        public string Remarks { get; set; }
        public List<OtherFeeList> OtherFeeList { get; set; }
    }
    /// <summary>
    /// Row shape for listed other fees. It has every entry field of OtherFeeSaveBO except Action
    /// and the list.
    /// </summary>
    public class OtherFeeList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string OtherFeeId { get; set; }
        public string FeeName { get; set; }
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string Month { get; set; }
        public string Amount { get; set; }
        public string Remarks { get; set; }
        public string FeeStatus { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }
}
