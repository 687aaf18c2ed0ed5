/*
 * Carries a wide set of search inputs with no logic. The inputs are id filters, FromMonth and
 * ToMonth, FromDate and ToDate strings, payment filters, several dtasstring values and four
 * selectedValues strings. There is also a list of MultyBranchMonthClassSec entries. Unset ints
 * read as 0 and unset strings as null.
 */
using System;
using System.Collections.Generic;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.BO
{
    public class HeadWiseSummaryBO
    {
        public List<MultyBranchMonthClassSec> MultyBranchMonthClassSec { get; set; }
        public int StudentId { get; set; }
        public int ReceiptNo { get; set; }
        public string CreatedBy { get; set; }
        public string SearchByChallan { get; set; }
        /// <summary>
        /// FromMonth and ToMonth are plain ints, with no check that FromMonth is at most ToMonth.
        /// </summary>
        public int FromMonth { get; set; }
        public int ToMonth { get; set; }
        /// <summary>
        /// IsActive is an int here, unlike the string IsActive fields in the other types.
        /// </summary>
        public int IsActive { get; set; }
        public string BankName { get; set; }
        public string PaymentMode { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int NCodeId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int QuarterId { get; set; }
        public int SessionId { get; set; }
        public string PaymentType { get; set; }
        public string PaidStatus { get; set; }
        public string SearchBy { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string dtasstring { get; set; }
        public string dtasstring2 { get; set; }
        public string dtasstring1 { get; set; }
        public string dtasstring3 { get; set; }
        public string dtasstring4 { get; set; }
        /// <summary>
        /// The four selectedValues fields are single strings, so a multiple selection must be
        /// encoded into one string. This type fixes no separator.
        /// </summary>
        public string BranchselectedValues { get; set; }
        public string FeeStructureselectedValues { get; set; }
        public string ReceiptModeselectedValues { get; set; }
        public string FeeUserselectedValues { get; set; }
        
    }
}
