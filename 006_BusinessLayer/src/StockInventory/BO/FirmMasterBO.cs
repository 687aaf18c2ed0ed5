/*
 * Firm records travel as FirmList rows inside a FirmMasterBO, which adds an Action string and
 * CreatedBy. ResponseFirmMasterBO returns a list of those wrappers with a code, a message and a
 * count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.StockInventory.BO
{
    public class FirmMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<FirmList> FirmList { get; set; }
    }

    public class ResponseFirmMasterBO
    {
        public List<FirmMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// IsActive is a string rather than a bool, so the type places no limit on its values.
    /// BranchName sits beside BranchId and is not derived from it.
    /// </summary>
    public class FirmList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string FirmName { get; set; }
        public string OwnerName { get; set; }
        public string MobileNo { get; set; }
        public string OtherContactNo { get; set; }
        public string State { get; set; }
        public string City { get; set; }
        public string Address { get; set; }
        public string GSTNo { get; set; }
        public string PanNo { get; set; }
        public string RegistrationNo { get; set; }
        public string WebSite { get; set; }
        public string MailId { get; set; }
        public string OtherDetails { get; set; }
        public string IsActive { get; set; }
    }
}
