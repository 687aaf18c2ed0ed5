/*
 * Holds the inputs for a staff or student card lookup (ids for staff, student, branch, category,
 * class and section) together with lists of branch and student records.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class IcardRecordBO
    {
        /// <summary>
        /// dtasstring and dtasstring2 are plain strings with no enforced structure. Both lists stay
        /// null until assigned.
        /// </summary>
        public string dtasstring { get; set; }
        public string dtasstring2 { get; set; }
        public int StaffId { get; set; }
        public int studentId { get; set; }
        public int BranchId { get; set; }
        public int StaffCategoryId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public List<BranchRecord> BranchRecordList { get; set; }
        public List<StudentRecord> StudentRecordList { get; set; }
    }
}
