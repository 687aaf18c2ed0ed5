/*
 * Carries a set of filter fields and a list of result rows, and ResponseGetBranchDetailsBO wraps a
 * list of these with a code, a message and a record count. The types hold data only, so every
 * filtering or filling step happens in code that uses them.
 */
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// The int filters default to 0 when not set. Fromdate and Todate are strings with no parsing
    /// and no check that one precedes the other.
    /// </summary>
    public class GetBranchDetailsBO
    {
        public List<GetBranchDetailsList> getBranchDetailsList { get; set; }
        public int SubjectId { get; set; }
        public int SectionId { get; set; }
        public int WeekId { get; set; }
        public int ClassId { get; set; }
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
    /// Each row mixes lesson fields (WeekId, ChapterId, LessonMasterId) with branch header fields
    /// and a Date with Day_Status, so one list can carry both kinds of data. Fields a row does not
    /// use stay null or 0.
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
