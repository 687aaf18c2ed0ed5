/*
 * Summarises a subject's results for a class, section, term and session: the total number of
 * students and counts per score band. Every field is a string, including the band counts from
 * Above90 down to below33.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class SubjectTotalList
    {
        public string Branchid { get; set; }
        public string SubjectName { get; set; }
        public string TotalStudent { get; set; }
        public string Above90 { get; set; }
        public string Above80 { get; set; }
        public string Above70 { get; set; }
        public string Above60 { get; set; }
        public string Above50 { get; set; }
        public string Above40 { get; set; }
        public string Above33 { get; set; }
        public string below33 { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string Term { get; set; }
        public string Session { get; set; }
    }
}
