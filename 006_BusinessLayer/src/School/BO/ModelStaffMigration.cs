/*
 * Carries one staff id together with a from-branch and a to-branch id.
 */
namespace BusinessLayer.School.BO
{
    public class ModelStaffMigration
    {
        public int FromBranchId { get; set; }
        public int ToBranchId { get; set; }
        public int StaffId { get; set; }
    }
}
