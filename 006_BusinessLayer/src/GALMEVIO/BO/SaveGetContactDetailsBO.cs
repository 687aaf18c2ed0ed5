/*
 * SaveGetContactDetailsBO carries an Action and one contact's designation, phone and email under a
 * CompanyMasterId, plus a list of ContactDetailsList rows that identify their owner by SchoolId
 * instead. The list is not created here and stays null until assigned.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class SaveGetContactDetailsBO
    {
        public string Action { get; set; }
        public int CompanyMasterId { get; set; }
        public int Id { get; set; }
        public string Designation { get; set; }
        public string PhoneNo { get; set; }
        public string EmailId { get; set; }
        public List<ContactDetailsList> ContactDetailsList { get; set; }
    }
    public class ContactDetailsList
    {
        public int Id { get; set; }
        public int SchoolId { get; set; }
        public string Designation { get; set; }
        public string PhoneNo { get; set; }
        public string EmailId { get; set; }
    }
}
