/*
 * Carries a school's Session and SchoolId with two flat lists, one of branches and one of
 * branch-class-section rows. ResponseSchoolDetailsBO wraps a list of these with a code, a message
 * and a record count.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class SchoolDetailsBO
    {
        public string Session { get; set; }
        public int SchoolId { get; set; }
        public List<SchoolBranchList> SchoolBranchList { get; set; }
        public List<BranchClassSectionList> BranchClassSectionList { get; set; }
    }
    
    public class ResponseSchoolDetailsBO
    {
        public List<SchoolDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    public class SchoolBranchList
    {
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
    }
    
    /// <summary>
    /// Each row carries both the ids and the names of a class and section, tagged with a BranchId.
    /// Because the list is flat, rows can be grouped by BranchId to relate them to SchoolBranchList
    /// entries.
    /// </summary>
    public class BranchClassSectionList
    {
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
    }
}
