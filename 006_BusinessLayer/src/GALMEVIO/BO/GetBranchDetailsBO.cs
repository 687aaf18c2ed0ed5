/*
 * GetBranchDetailsBO carries filter values (subject, section, week, class, date range, branch,
 * teacher, staff category) along with a list of GetBranchDetailsList result rows.
 * ResponseGetBranchDetailsBO returns a list of those objects with a code, a message and a count.
 * There is no logic here.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class GetBranchDetailsBO
    {
        //object list
        public List<GetBranchDetailsList> getBranchDetailsList { get; set; }
        public int SubjectId { get; set; }
        public int SectionId { get; set; }
        public int WeekId { get; set; }
        public int ClassId { get; set; }
        /// <summary>
        /// Fromdate and Todate are strings. Nothing here parses them or checks that Fromdate comes
        /// before Todate.
        /// </summary>
        public string Fromdate { get; set; }
        public string Todate { get; set; }
        public int BranchId { get; set; }
        public int TeacherId { get; set; }
        public int StaffCategoryId { get; set; }

    }

    public class ResponseGetBranchDetailsBO
    {
        public List<GetBranchDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    /// <summary>
    /// A single row shape holds both lesson fields (week, chapter, lesson, teacher, remarks) and
    /// branch header fields (name, address, logo, contact). Any one row may leave either group
    /// unset.
    /// </summary>
    public class GetBranchDetailsList
    {
        public int Id { get; set; }
        public int WeekId { get; set; }
        public int ChapterId { get; set; }
        public int LessonMasterId { get; set; }
        public string Description { get; set; }
        public string Remarks { get; set; }
        public string ChapterName { get; set; }
        public int TeacherId { get; set; }
        public int BranchMasterId { get; set; }
        public string BranchName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string BranchLogo { get; set; }
        public string AffiliationNo { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string DisplayBranchName { get; set; }
        public string Session { get; set; }
        public string Date { get; set; }
        public string Day_Status { get; set; }
    }
}
