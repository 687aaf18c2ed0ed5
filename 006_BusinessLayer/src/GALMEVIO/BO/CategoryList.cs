/*
 * Pairs a category id and name with the branch that owns it.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class CategoryList
    {
        public int BranchId { get; set; }
        public string CategoryName { get; set; }
        public int CategoryId { get; set; }
    }
}
