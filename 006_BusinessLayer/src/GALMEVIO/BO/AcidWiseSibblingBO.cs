/*
 * Plain data holders with no logic. AcidWiseSibblingBO pairs SchoolId and StudentId with a list of
 * AcidWiseSibblingList rows. ResponseAcidWiseSibblingBO wraps a list of those objects with a
 * string responseCode, a responseMessage and a RecordCount, the same envelope shape that NewJob
 * fills with its own response type.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class AcidWiseSibblingBO
    {
        public int SchoolId { get; set; }
        public int StudentId { get; set; }
        public List<AcidWiseSibblingList> acidWiseSibblingList { get; set; }
    }

    public class ResponseAcidWiseSibblingBO
    {
        public List<AcidWiseSibblingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// One row of the nested list: ACID, StudentId, ParentId and Cid are ints, while names, class,
    /// section, admission number and concession arrive as ready-to-show strings.
    /// </summary>
    public class AcidWiseSibblingList
    {
        public string BranchCode { get; set; }
        public int ACID { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string Admissionnumber { get; set; }
        public string ConcessionName { get; set; }
        public int ParentId { get; set; }
        public int Cid { get; set; }
    }
}
