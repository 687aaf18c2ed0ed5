/*
 * Vendor request and response types built on the classes from SaveVendorMasterBO. VendorList adds
 * state and city display names to VendorsList, and MessDocumentList ties a DocumentList to a
 * vendor through VendorId.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class VendorMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<VendorList> VendorList { get; set; }
        public List<MessDocumentList> MessDocumentList { get; set; }
    }

    public class ResponseVendorMasterBO
    {
        public List<VendorMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class VendorList : VendorsList
    {
        public string StateName { get; set; }
        public string CityName { get; set; }
    }
    public class MessDocumentList : DocumentList
    {
        public int VendorId { get; set; }
    }
}
