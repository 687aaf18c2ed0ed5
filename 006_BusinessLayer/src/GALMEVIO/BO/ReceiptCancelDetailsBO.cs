/*
 * Pairs an Action string with a list of receipt rows for cancellation details.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ReceiptCancelDetailsBO
    {
        public string Action { get; set; }
        public List<ReceiptCancelDetailsList> recieptcanceldetailsList { get; set; }
    }
}
