/*
 * OTPVerifyBO is a flat record of a student, class and section, exam, prize, pickup details and
 * taken status. OTP holds a verification code with its school, branch and access id. Both are
 * plain auto-properties with no checks.
 */
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class OTPVerifyBO
    {
        public string studentName { get; set; }
        public string school { get; set; }
        public int studentId { get; set; }
        public string mobile { get; set; }
        public int assignId { get; set; }
        public int distributorId { get; set; }
        public string fatherName { get; set; }
        public string motherName { get; set; }
        public string className { get; set; }
        public int classId { get; set; }
        public string sectioName { get; set; }
        public int sectionId { get; set; }
        public string position { get; set; }
        /// <summary>
        /// prizeOTP is an int, so leading zeros are lost. For example, a code entered as 0123 is
        /// held as 123.
        /// </summary>
        public int prizeOTP { get; set; }
        public string examName { get; set; }
        public string examDate { get; set; }
        public string prizeName { get; set; }
        public string prizePhoto { get; set; }
        public string name { get; set; }
        public string contactPerson { get; set; }
        public string contactNo { get; set; }
        public string pickupAddress { get; set; }
        public string location { get; set; }
        public string prizeDistributionDate { get; set; }
        /// <summary>
        /// prizeTakenStatus and prizeTakenTime are strings, and no fixed values or time format are
        /// enforced here.
        /// </summary>
        public string prizeTakenStatus { get; set; }
        public string prizeTakenTime { get; set; }
        public string prizeTakenPhoto { get; set; }
        public string remarks { get; set; }
        public string WinnerImage { get; set; }
    }

    public class OTP
    {
        /// <summary>
        /// VerifyOTP is also an int, so it loses leading zeros in the same way as prizeOTP.
        /// </summary>
        public int VerifyOTP { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int AppAccessId { get; set; }
    }
}
