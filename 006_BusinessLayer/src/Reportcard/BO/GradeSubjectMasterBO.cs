/*
 * Holds grade-subject report card data with the same members as the discipline types: a master
 * object with branch, creator, class, section, value code, term and four lists, a response
 * wrapper, and a GradeSubjectList row type. ClassIdList, CoscholasticValueList and
 * StudentsMarksList are the types defined with the co-scholastic objects and are shared across
 * these files.
 */
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class GradeSubjectMasterBO
    {
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public int CommonMasterCode { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }


        public int CommonMasterValueCode { get; set; }

        public string TermName { get; set; }

        public List<ClassIdList> ClassIdList { get; set; }
        public List<CoscholasticValueList> CoscholasticValueList { get; set; }
        public List<GradeSubjectList> GradeSubjectList { get; set; }
        public List<StudentsMarksList> StudentsMarksList { get; set; }
    }
    public class ResponseGradeSubjectMasterBO
    {
        public List<GradeSubjectMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// UploadDate and IsActive stay strings in this row, so any parsing of them belongs to the code
    /// that reads it.
    /// </summary>
    public class GradeSubjectList
    {
        public int Id { get; set; }
        public int CommonMasterCode { get; set; }
        public int CommonMasterValueCode { get; set; }
        public int ClassId { get; set; }
        public string CommonMasterValueName { get; set; }
        public string ClassName { get; set; }
        public string TermName { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
    }
}
