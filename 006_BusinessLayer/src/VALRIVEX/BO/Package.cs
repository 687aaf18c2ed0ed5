/*
 * Declares a Package record that mixes package-level fields with the fields of one detail row, and
 * ResponsePackage, which returns a list of them with a code, a message and a record count.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class Package
    {
        public int PackageId { get; set; }
        public int PackageDetailId { get; set; }
        public string PackageName { get; set; }
        public string PackageCode { get; set; }
        public int ValidityInDays { get; set; }
        /// <summary>
        /// decimal keeps cost values exact in base ten, so sums of prices do not pick up binary
        /// rounding error.
        /// </summary>
        public decimal PackageCost { get; set; }
        public string Description { get; set; }
        public int NoOfExam { get; set; }
        public int NoOfClass { get; set; }
        public string DetailType { get; set; }
        public int DetailTypeId { get; set; }
        /// <summary>
        /// ClassOrExamIdList is a single string holding a list, while ExamId and ClassId hold one
        /// id each; splitting the string into ids is left to callers.
        /// </summary>
        public string ClassOrExamIdList { get; set; }
        public int ExamId { get; set; }
        public string ExamName { get; set; }
        public int ClassId { get; set; }
        /// <summary>
        /// IsFinalize and IsActive are ints, so any integer is accepted and no state rules are
        /// enforced here.
        /// </summary>
        public int IsFinalize { get; set; }
        public string ClassName { get; set; }
        public int IsActive { get; set; }
        public int UserId { get; set; }
        /// <summary>
        /// Dates are strings, so nothing checks that StartDate comes before ExpireDate.
        /// </summary>
        public string StartDate { get; set; }
        public string ExpireDate { get; set; }
        public string Action { get; set; }
        public int InsertedUserID { get; set; }
        public string ExamListName { get; set; }
        public string ClassListName { get; set; }
    }

    public class ResponsePackage
    {
        public List<Package> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
