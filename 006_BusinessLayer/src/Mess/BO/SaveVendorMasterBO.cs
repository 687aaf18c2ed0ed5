/*
 * Vendor save request carrying a list of vendor profiles and a list of documents, with a response
 * wrapper of list, code, message and count. VendorMasterBO builds on VendorsList and DocumentList
 * by inheritance.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    /// <summary>
    /// Unlike the other save requests, this one has no request-level BranchId or IsActive; each
    /// vendor carries its own.
    /// </summary>
    public class SaveVendorMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<VendorsList> VendorsList { get; set; }
        public List<DocumentList> DocumentList { get; set; }
    }

    public class ResponseSaveVendorMasterBO
    {
        public List<SaveVendorMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Vendor profile whose contact, tax and registration details are all strings; BranchName is
    /// display text beside BranchId.
    /// </summary>
    public class VendorsList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public string VendorName { get; set; }
        public string OwnerName { get; set; }
        public string ProfilePic { get; set; }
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

    /// <summary>
    /// A document reference by id, name and path; it holds no vendor id, which MessDocumentList
    /// adds.
    /// </summary>
    public class DocumentList
    {
        public int DocId { get; set; }
        public string DocName { get; set; }
        public string DocPath { get; set; }
    }
}
