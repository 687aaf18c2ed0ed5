/*
 * Plain property bags for mess records. MessMasterBO describes one mess, while MessMasterSaveBO
 * sends several name and location pairs in MessList under one shared Action, creator, branch and
 * flag; each has a Response wrapper with a list, code, message and count.
 */
using System;
using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
    public class MessMasterBO
    { 
        public string Action { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }
        public string MessLocation { get; set; }

       
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
        public int BranchId { get; set; }
    }
    public class ResponseMessMasterBO
    {
        public List<MessMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class MessMasterSaveBO
    {
        public string Action { get; set; }
        public int MessId { get; set; }
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
        public int BranchId { get; set; }

        /// <summary>
        /// MessList entries carry only name and location; MessId, BranchId, CreatedBy and the flags
        /// come only from the enclosing object, one value for the whole list.
        /// </summary>
        public List<MessList> MessList { get; set; }
    }
    public class ResponseMessMasterSaveBO
    {
        public List<MessMasterSaveBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class MessList
    {
        public string MessName { get; set; }
        public string MessLocation { get; set; }
    }
}
