/*
 * Declares a flat User record with identity, contact, address and location fields, and
 * ResponseUser, which returns a list of users with a code, a message and a record count.
 */
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class User
    {
        public string MachineId { get; set; }
        public int UserId { get; set; }
        public string Name { get; set; }
        /// <summary>
        /// Password is a plain string property, and this type does no hashing or checking.
        /// </summary>
        public string Password { get; set; }
        public int GenderId { get; set; }
        /// <summary>
        /// Location values are held twice, as an id and as text (GenderId/Gender, and the same for
        /// country, state and city), and nothing keeps each pair in step.
        /// </summary>
        public string Gender { get; set; }
        public string EmailID { get; set; }
        public int CountryId { get; set; }
        public string Country { get; set; }
        public int StateId { get; set; }
        public string State { get; set; }
        public int CityId { get; set; }
        public string City { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string Pincode { get; set; }
        public string DOB { get; set; }
        /// <summary>
        /// EmailID and Email are two separate properties, so filling one leaves the other null.
        /// </summary>
        public string Email { get; set; }
        public int InsertedUserID { get; set; }
        public int IsActive { get; set; }
        public int HaveAppacces { get; set; }
    }

    public class ResponseUser
    {
        public List<User> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
