/*
 * Plain property bags for assigning staff and students to a mess. MessStaffsBO and MessStudentsBO
 * each carry one Action, creator, branch, mess and flag over a list of people rows, and each has a
 * Response wrapper with a list, code, message and count; StaffsList is the flat row for one staff
 * member.
 */
using System;
using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
    public class MessStaffsBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int MessId { get; set; }

        public string IsActive { get; set; }
        /// <summary>
        /// Rows carry their own BranchId and MessId besides the ones on MessStaffsBO, so the two
        /// can differ; this type does not reconcile them.
        /// </summary>
        public List<StaffsList> StaffsList { get; set; }
    }
    public class ResponseMessStaffsBO
    {
        public List<MessStaffsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StaffsList
    { 
        /// <summary>
        /// Id, StaffId and StaffMessId are three distinct ints; the type holds no rule linking
        /// them.
        /// </summary>
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int StaffId { get; set; }
        public int StaffMessId { get; set; }
        public string StaffName { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public int GenderId { get; set; }
        public string GenderName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }

        /// <summary>
        /// DOB and JoiningDate are strings, so no date parsing or check happens in this type.
        /// </summary>
        public string DOB { get; set; }
        public string Category { get; set; }
        public string AadharNumber { get; set; }
        public string StaffType { get; set; }
        public string FatherAadharNo { get; set; }
        public string MotherAadharNo { get; set; }
        public string FamilyIdNo { get; set; }
        public string HouseName { get; set; }
        public string ImagePath { get; set; }
        /// <summary>
        /// A string rather than a bool, so any text is accepted here.
        /// </summary>
        public string UseTransport { get; set; }
        public string SRNNo { get; set; }
        public string IsActive { get; set; }
        public string JoiningDate { get; set; }

    }
    public class ResponseMessStudentsBO
    {
        public List<MessStudentsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class MessStudentsBO
    {
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int MessId { get; set; }
        public string IsActive { get; set; }
        public List<StudentsList> StudentsList { get; set; }
    }
}
