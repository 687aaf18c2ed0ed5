/*
 * Plain property bags for meal slots: MessSlotMasterBO pairs a slot's id, name and time with its
 * mess and branch, and ResponseMessSlotMasterBO wraps a list of them with a code, message and
 * count.
 */
using System;
using System.Collections.Generic;
using System.Web;


namespace BusinessLayer.Mess.BO
{
   public class MessSlotMasterBO
    {
        public string Action { get; set; }
        public int MessId { get; set; }
        public string MessName { get; set; }

        public int MessSlotId { get; set; }
        public string MessSlotName { get; set; }
        /// <summary>
        /// Slot time is free text, so no time format is checked here.
        /// </summary>
        public string MessSlotTime { get; set; }

   
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
        public int BranchId { get; set; }

        public string BranchName { get; set; }
    }
    public class ResponseMessSlotMasterBO
    {
        public List<MessSlotMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
