/*
 * Product identifier and name, on top of the shared Common fields.
 */
namespace CommonClass.BO
{
    public class ProductMaster : Common
    {
        public string ProductID { get; set; }
        public string ProductName { get; set; }

    }
}
