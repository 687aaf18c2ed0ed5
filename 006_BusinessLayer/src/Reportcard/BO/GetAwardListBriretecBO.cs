/*
 * Gives the data shapes for an award list. AwardListBriretecBO holds branch, class, section and
 * student ids with one student's display fields and branch header fields. It can also carry a list
 * of students and a list of branch details. ResponseAwardListBO wraps a list of these with a code,
 * a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class AwardListBriretecBO
    {

        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string StudentName { get; set; }
        /// <summary>
        /// Student master id; settable, so object initializers and a deserialized request can
        /// fill it.
        /// </summary>
        public int StudentMasterId { get; set; }



        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        /// <summary>
        /// BranchName, AddressLine1, MobileNo1 and BranchLogo appear both here and in BranchList,
        /// so branch data can sit on the item itself or in BranchDetails.
        /// </summary>
        public string BranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string MobileNo1 { get; set; }
        public string BranchLogo { get; set; }
        /// <summary>
        /// AllStudentList nests student rows under one item rather than returning one item per
        /// student.
        /// </summary>
        public List<StudentList> AllStudentList { get; set; }
        public List<BranchList> BranchDetails { get; set; }

    }
    /// <summary>
    /// Holds the branch header fields as a separate item for the BranchDetails list.
    /// </summary>
    public class BranchList
    {
        public string BranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string MobileNo1 { get; set; }
        public string BranchLogo { get; set; }
    }

    /// <summary>
    /// Holds a short student row; the class appears here as ClassMasterName, not ClassName.
    /// </summary>
    public class StudentList
    {
        /// <summary>
        /// Student master id; settable, so a row mapping or a deserialized request can fill it.
        /// </summary>
        public int StudentMasterId { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public int RollNo { get; set; }
        public string StudentName { get; set; }
    }

    /// <summary>
    /// Wraps the result with the same four fields as the other response classes.
    /// </summary>
    public class ResponseAwardListBO
    {
        public List<AwardListBriretecBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
