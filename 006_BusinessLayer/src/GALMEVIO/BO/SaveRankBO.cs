/*
 * Groups rank inputs and several result lists for a class and section. ClassId is an int, while
 * ClassId2, BranchId and SectionId are strings.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class SaveRankBO
    {
        public int ClassId { get; set; }
        public string BranchId { get; set; }
        public string SectionId { get; set; }
        public string ClassId2 { get; set; }
        public int CreatedBy { get; set; }
        public string Term { get; set; }
        /// <summary>
        /// Each list stays null until it is set, and iterating an unset one throws a
        /// NullReferenceException.
        /// </summary>
        public List<RankList> RankList { get; set; }
        public List<ReportCardResultDetailsList> ReportCardResultList { get; set; }
        public List<StudentRankList> StudentRankList { get; set; }
        public List<StudentSubjectTotalList> StudentSubjectTotalList { get; set; }
        public List<SchoolMasterList> SchoolMasterList { get; set; }
        public List<SubjectTotalList> SubjectTotalList { get; set; }
    }
}
