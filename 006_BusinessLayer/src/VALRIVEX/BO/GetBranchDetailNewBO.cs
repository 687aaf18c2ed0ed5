/*
 * Carries a branch detail request (Action, Date, BranchId, Session, Status and two string fields)
 * together with a list of branch records. ResponseBranchDetailBO returns a list of these with a
 * response code, a message and a record count. BranchRecordNew holds contact, address and usage
 * figures for one branch, and keeps all of them as strings.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class BranchDetailBO
    {
        public string Action { get; set; }
        public string Date { get; set; }
        /// <summary>
        /// dtasstring and dtasstring2 are plain strings, and this class imposes no structure on
        /// them.
        /// </summary>
        public string dtasstring { get; set; }
        public string dtasstring2 { get; set; }
        public int BranchId { get; set; }
        public string Session { get; set; }
        /// <summary>
        /// Status is an int and defaults to 0 when it is not set.
        /// </summary>
        public int Status { get; set; }
        /// <summary>
        /// The list stays null until assigned, so callers should check for null before reading it.
        /// </summary>
        public List<BranchRecordNew> BranchRecordNewList { get; set; }
    }


    public class ResponseBranchDetailBO
    {
        public List<BranchDetailBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Every property is a string, including ids such as BranchMasterId and counts such as Strength
    /// or HomeworkCount. Arithmetic or sorting by number therefore needs parsing first, and "10"
    /// sorts before "9" as text.
    /// </summary>
    public class BranchRecordNew
    {
        public string BranchName { get; set; }
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string CityName { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// WebsiteUrl and WebURL are two independent properties, and a value set on one does not
        /// appear on the other.
        /// </summary>
        public string WebsiteUrl { get; set; }
        public string RegistrationNumber { get; set; }
        public string WebURL { get; set; }
        public string BranchLogo { get; set; }
        public string LandlineNo { get; set; }
        public string SchoolImg { get; set; }
        public string Description { get; set; }
        public string Strength { get; set; }
        public string UseReportCard { get; set; }
        /// <summary>
        /// The usage fields from here to FeeLastUse come in count and last-use pairs, all kept as
        /// text with no date or number format enforced.
        /// </summary>
        public string LibraryBoks { get; set; }   
        public string InventoryStock { get; set; }   
        public string IncomeExpense { get; set; }   
        public string Downloads { get; set; }   
        public string OnlineClassCount { get; set; }   
        public string UniqueDonload { get; set; }   
        public string OnlineLastUse { get; set; }   
        public string MultiMediaCount { get; set; }   
        public string MultiLatUse { get; set; }   
        public string CircularCount { get; set; }   
        public string CircularLast { get; set; }   
        public string HomeworkCount { get; set; }   
        public string HomeworkLast { get; set; }   
        public string FeeReceipt { get; set; }   
        public string FeeLastUse { get; set; }
        public string BranchMasterId { get; set; }
    }
}
