/*
 * Describes one income/expense head, linked to its branch, mode and category by int ids.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class IncomeExpenseHeadList
    {
        public int BranchId { get; set; }
        public int ModeId { get; set; }
        public int CategoryId { get; set; }
        public int HeadId { get; set; }
        public string HeadName { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// IsActive and CreatedOn are held as strings, not as typed values.
        /// </summary>
        public string IsActive { get; set; }
        public string CreatedOn { get; set; }
    }
}
