/*
 * Groups a branch's transaction rows and category list with a Fromdate and Todate pair held as
 * strings. Both lists stay null until they are assigned.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class BSStationaryListBO
    {
        public string dtasstring { get; set; }
        public int BranchId{ get; set; }
        public List<BSStationaryList> BSStationaryList { get; set; }
        public string Fromdate { get; set; }
        public string Todate { get; set; }
        public List<CategoryList> CategoryList { get; set; }
    }
}
