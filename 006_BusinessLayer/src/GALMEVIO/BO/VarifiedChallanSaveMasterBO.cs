/*
 * Describes saving verified challans: action, branch, class, student, quarter, fee, an int Paid,
 * remarks and creator, plus StudentIdList for several students at once. Each StudentIdList element
 * wraps one id, and the response class is the usual envelope.
 */
using System;
using System.Collections.Generic;
 
namespace BusinessLayer.GALMEVIO.BO
{
    public class VerifiedChallanSaveMasterBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int StudentId { get; set; }
        public int QuarterId { get; set; }
        public int FeeId { get; set; }
        public int Paid { get; set; }
        public string Remarks { get; set; }

        public int CreatedBy { get; set; }
        public List<StudentIdList> StudentIdList { get; set; }
    }

    public class ResponseVerifiedChallanSaveMasterBO
    {
        public List<VerifiedChallanSaveMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public Int32 RecordCount { get; set; }

    }

    public class StudentIdList
    {
        public int StudentId { get; set; }

    }

}
