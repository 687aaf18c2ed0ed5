/*
 * Carries filters for a route-wise collection report: session, school, branch, route, class,
 * section, student, subject and fee ids, and a FromMonthId to ToMonthId span.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class RouteWiseCollectionBO
    {
        public string Session { get; set; }
        public int SubjectId { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int FromMonthId { get; set; }
        public int ToMonthId { get; set; }
        public int RouteId { get; set; }
        public string dtasstring { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// Month is a string kept alongside the int month ids.
        /// </summary>
        public string Month { get; set; }
        public int StudentId { get; set; }
        public int FeeId { get; set; }
    }
}
