/*
 * Declares ClassMaster, which inherits all of Common's members and adds school, branch and class
 * fields, a subject list and imported rows. ResponseClassMaster returns a list of ClassMaster, and
 * ExcelClassImport holds one import row's code and name as text.
 */
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ClassMaster : Common
    {
        /// <summary>
        /// decimal holds fractional durations exactly.
        /// </summary>
        public decimal ClassDuration { get; set; }
        public int ClassInception { get; set; }
        public string Pattern { get; set; }
        public int SchoolId { get; set; }
        public int ClassIntake { get; set; }
        public string SchoolName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public string ClassCode { get; set; }
        /// <summary>
        /// StaffId is a string here, while other records in this namespace hold StaffId as an int.
        /// </summary>
        public string StaffId { get; set; }

        /// <summary>
        /// lstExcel and SubjectList are null until assigned.
        /// </summary>
        public List<ExcelClassImport> lstExcel { get; set; }
        public List<Subject> SubjectList { get; set; }
        public int IsActive { get; set; }
    }

    public class ResponseClassMaster
    {
        public List<ClassMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ExcelClassImport
    {
        public string ClassMasterCode { get; set; }
        public string ClassMasterName { get; set; }
    }

}
