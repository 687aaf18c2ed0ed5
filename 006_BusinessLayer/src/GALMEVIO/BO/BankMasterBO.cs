using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Bank Master module. 
    /// </summary>
    public class BankMasterBO
    {
        /// <summary>
        /// ID is spelled in capitals here, while BankMasterList uses Id. Under Newtonsoft's default
        /// settings both names still match case-insensitively on read.
        /// </summary>
        public int ID { get; set; }
        public string Action { get; set; }
        public string BankName { get; set; }
        public string DisplayBankName { get; set; }      
        /// <summary>
        /// The list is null unless filled, so check it before iterating.
        /// </summary>
        public List<BankMasterList> BankMasterList { get; set; }
    }

    /// <summary>
    /// Response object for the Bank Master module.
    /// </summary>
    public class ResponseBankMasterBO
    {
        public List<BankMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds all list of Bank Master module.
    /// </summary>
    public class BankMasterList
    {
        public string BankName { get; set; }
        public string DisplayBankName { get; set; }
        public int Id { get; set; }
    }
}
