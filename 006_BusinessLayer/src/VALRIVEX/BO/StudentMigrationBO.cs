/*
 * Holds one student's move between branches: source and target ids, admission numbers, dates, fee,
 * reason and student details, wrapped by the shared response shape. Dates, the fee and ClassId are
 * all strings.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class StudentMigrationBO
    {
        /// <summary>
        /// TobranchName and ToBranchName differ only in letter case, and C# treats them as two
        /// properties, so setting one leaves the other null. ToBranch, FromBranch and BranchName
        /// are further separate strings.
        /// </summary>
        public string TobranchName { get; set; }
        /// <summary>
        /// These ids are ints that default to 0, while ClassId below is a string.
        /// </summary>
        public int MigrationID { get; set; }
        public int FromBranchID { get; set; }
        public int ToBranchID { get; set; }
        public int FromStudentMasterId { get; set; }
        public int ToStudentMasterId { get; set; }
        public int FromOnlineWebId { get; set; }
        public string FromAdmissionNumber { get; set; }
        public string ToAdmissionNumber { get; set; }
        public string MigtrationDate { get; set; }
        public string MigrationVerifiedDate { get; set; }
        public string StudentName { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string RollNo { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string MigrationFee { get; set; }
        public string ReasonShift { get; set; }
        public string BranchName { get; set; }
        public string ToBranchName { get; set; }
        public string AdmissionQuata { get; set; }
        public string SRNNo { get; set; }
        public string DOB { get; set; }
        public string Gender { get; set; }
        public string CategoryName { get; set; }
        public string ClassId { get; set; }
        public string Status { get; set; }
        public string FromBranch { get; set; }
        public string ToBranch { get; set; }
        public string MobileNo1 { get; set; }
    }

    #region
    public class ResponseStudentMigrationBO
    {
        public List<StudentMigrationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    #endregion
}
