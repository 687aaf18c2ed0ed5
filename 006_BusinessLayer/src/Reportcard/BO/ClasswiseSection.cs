/*
 * Pairs a class with one of its sections, plus that section's academic id.
 */
namespace BusinessLayer.Reportcard.BO
{
    public class ClasswiseSection
    {

        public int ClassID { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int AcademicSectionId { get; set; }
    }
}
