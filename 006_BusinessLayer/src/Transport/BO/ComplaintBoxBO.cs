/*
 * Complaint request data: an action name, creator and replier ids, a branch id, a date range kept
 * as text, and complaint rows.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class ComplaintBoxBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int ReplyBy { get; set; }
        public int BranchId { get; set; }
        public string Fromdate { get; set; }
        public string ToDate { get; set; }
        public List<ComplaintBoxList> complaintBoxList { get; set; }
    }
}
