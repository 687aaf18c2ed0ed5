/*
 * Holds the input for moving a student to another branch (student, target branch, class, section,
 * route, fee group and remarks), plus a separate registration-count record with its own response
 * wrapper. The numeric ids default to 0 when not set.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class StudentBranchShiftBO
    {
        public int RouteId { get; set; }
        public int StudentID { get; set; }
        public int ClassID { get; set; }
        public int ToBranchID { get; set; }
        public int SectionID { get; set; }
        public int FeeGroup { get; set; }
        public string Remarks { get; set; }
    }
    #region 
    public class ResponseStudentBranchShiftBO
    {
        public List<StudentBranchShiftBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }



    public class ResponseStudentRegistrationCountBO
    {
        public List<StudentRegistrationCountBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
     }

    #endregion

    public class StudentRegistrationCountBO
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// RegistrationDate and Total are strings, so a count such as "12" must be parsed before
        /// any arithmetic, and FromDate and ToDate are not checked here.
        /// </summary>
        public string RegistrationDate { get; set; }
        public string Total { get; set; }
    }
}
