/*
 * Pairs company and branch ids with a list of TransportListForAdmin rows.
 */
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.Transport.BO
{
    public class BusRunningStatusBO
    {
        public int CompanyMasterId { get; set; }
        public int BranchId { get; set; }


        public List<TransportListForAdmin> transportListForAdmin { get; set; }

    }
}
