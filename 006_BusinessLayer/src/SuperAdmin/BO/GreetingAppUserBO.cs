/*
 * Holds one staff member's name, company code, mobile number and app access id, plus an Action
 * string, as one flat record with no lists.
 */
namespace BusinessLayer.SuperAdmin.BO
{
    public class GreetingAppUserBO
    {
        public string Action { get; set; }
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string CompanyCode { get; set; }
        public string MobileNo { get; set; }
        /// <summary>
        /// AppAccessId is a string here but an int in AppPromoteBO and AppPromoteList, so moving
        /// the value between them needs a conversion.
        /// </summary>
        public string AppAccessId { get; set; }
    }
}
