/*
 * Holds discipline report card data in the same layout as the co-scholastic types: a master object
 * with branch, creator, class, section, value code, term and four lists, a response wrapper, and a
 * DisciplineList row type. It reuses ClassIdList, CoscholasticValueList and StudentsMarksList from
 * the co-scholastic file, so a change to those types changes this shape as well.
 */
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class DisciplineMasterBO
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
        public List<DisciplineList> DisciplineList { get; set; }
        public List<StudentsMarksList> StudentsMarksList { get; set; }
    }
    public class ResponseDisciplineMasterBO
    {
        public List<DisciplineMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// UploadDate and IsActive are kept as text in this row, so no date or flag parsing happens
    /// here.
    /// </summary>
    public class DisciplineList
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
