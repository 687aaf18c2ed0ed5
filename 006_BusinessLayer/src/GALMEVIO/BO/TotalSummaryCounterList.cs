/*
 * Holds one row of a payment summary: a Particulars label, a nullable int per payment mode and a
 * Total. null stays distinct from zero.
 */
using System;
 
namespace BusinessLayer.GALMEVIO.BO
{
    public class TotalSummaryCounterList
    {
        public string Particulars { get; set; }
        public Nullable<int> Cash { get; set; }
        public Nullable<int> Cheque { get; set; }
        public Nullable<int> Swipe { get; set; }
        public Nullable<int> Online { get; set; }
        public Nullable<int> UPI { get; set; }
        public Nullable<int> Total { get; set; }
        public Nullable<int> BankTransfer { get; set; }

    }
}
