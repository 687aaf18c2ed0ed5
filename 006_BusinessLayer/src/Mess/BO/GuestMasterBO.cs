/*
 * Describes a mess guest entry with its reference, cost, status and date range, plus a response
 * wrapper that returns such entries with a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class GuestMasterBO
    {
        public string Action { get; set; }
        public int MessId { get; set; }
        public int GuestId { get; set; }
        public string MessName { get; set; }
        public string GuestName { get; set; }
        public string ReferenceBy { get; set; }
        public decimal Cost { get; set; }
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        /// <summary>
        /// IsActive is held as text, not a bool, like the other master objects here.
        /// </summary>
        public string IsActive { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }

    }
    public class ResponseGuestMasterBO
    {
        public List<GuestMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
