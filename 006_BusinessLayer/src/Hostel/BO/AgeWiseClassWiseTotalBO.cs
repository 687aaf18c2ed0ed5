/*
 * Holds an age-by-class head count report: a branch id with its display details, plus one row per
 * Age value that carries a boy and a girl count for each class column.
 * ResponseAgeWiseClassWiseTotalBO wraps a list of these reports with a code, message and record
 * count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Hostel.BO
{
    public class AgeWiseClassWiseTotalBO
    {
        public int BranchId { get; set; }
        /// <summary>
        /// A list, so a report can hold more than one branch heading even though it has a single
        /// BranchId.
        /// </summary>
        public List<BranchnameList> branchnameList { get; set; }
        public List<AgeList> ageList { get; set; }
    }
    public class BranchnameList
    {
        public string DisplayBranchName { get; set; }
        public int AffiliationNo { get; set; }
        public string AddressLine1 { get; set; }
    }
    public class AgeList
    {
        /// <summary>
        /// Age is text, not a number.
        /// </summary>
        public string Age { get; set; }
        public int I_Boy { get; set; }
        public int I_Girl { get; set; }
        public int II_Boy { get; set; }
        public int II_Girl { get; set; }
        public int III_Boy { get; set; }
        public int III_Girl { get; set; }
        public int IV_Boy { get; set; }
        public int IV_Girl { get; set; }
        public int V_Boy { get; set; }
        public int V_Girl { get; set; }
        public int VI_Boy { get; set; }
        public int VI_Girl { get; set; }
        public int VII_Boy { get; set; }
        public int VII_Girl { get; set; }
        public int VIII_Boy { get; set; }
        public int VIII_Girl { get; set; }
        public int IX_Boy { get; set; }
        public int IX_Girl { get; set; }
        public int X_Boy { get; set; }
        public int X_Girl { get; set; }
        public int XISci_Boy { get; set; }
        /// <summary>
        /// The girl field is spelled XISCI_Girl while the boy field is XISci_Boy, and XII uses the
        /// same pattern, so name-based mapping must use these exact casings.
        /// </summary>
        public int XISCI_Girl { get; set; }
        public int XIComm_Boy { get; set; }
        public int XIComm_Girl { get; set; }
        public int XIArts_Boy { get; set; }
        public int XIArts_Girl { get; set; }
        public int XIISci_Boy { get; set; }
        public int XIISCI_Girl { get; set; }
        public int XIIComm_Boy { get; set; }
        public int XIIComm_Girl { get; set; }
        public int XIIArts_Boy { get; set; }
        public int XIIArts_Girl { get; set; }
        public int TotalBoys { get; set; }
        public int TotalGirls { get; set; }
    }
    public class ResponseAgeWiseClassWiseTotalBO
    {
        public List<AgeWiseClassWiseTotalBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
