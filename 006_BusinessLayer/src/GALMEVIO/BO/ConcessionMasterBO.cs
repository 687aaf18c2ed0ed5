/*
 * Defines the request and result shapes for fee concessions. ConcessionMasterBO carries a
 * category, a student, an Action string and nested lists, and ResponseConcessionMasterBO wraps a
 * list of those with a code, a message and a count. Detail rows pair a fee with a percentage or a
 * fixed amount, and the month-wise type spreads per-fee values across twelve month fields. None of
 * the list properties has an initialiser, so each one is null until a caller assigns it.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class ConcessionMasterBO
    {
        public string CIDS { get; set; }
        public string CategoryName { get; set; }
        public int CategoryId { get; set; }
        public string AdmissionNumber { get; set; }
       
        public int Studentid { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public List<ConcessionMasterListWithMonth> ConcessionMasterListWithMonth { get; set; }

        public string ConcessionName { get; set; }
        public string dtasstring { get; set; }
        public int cidOther { get; set; }
        public int Cid { get; set; }

        public int Cdid { get; set; }
        /// <summary>
        /// Percentage is an int and holds whole numbers only, so a rate such as 12.5 fits only in
        /// the decimal PercentageD.
        /// </summary>
        public int Percentage { get; set; }
        public decimal PercentageD { get; set; }
        public int FixAmount { get; set; }
        public int BranchId { get; set; }
        public List<ConcessionDetailsList> concessionDetailsList { get; set; }
        public List<ConcessionMasterList> concessionMasterList { get; set; }
        public List<ConcessionMasterNewCommonList> objectConcessionMasterNewCommonList { get; set; }
        public List<ConcessionDetailsNewCommonList> objectConcessionDetailsNewCommonList { get; set; }

    }
    public class ResponseConcessionMasterBO
    {
        public List<ConcessionMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is a separate field and is not computed from responseObject, so it reads 0
        /// unless something sets it.
        /// </summary>
        public int RecordCount { get; set; }
    }

    public class ConcessionDetailsList
    {
        /// <summary>
        /// Percentage2 is text and sits beside the int Percentage and the decimal PercentageD, so
        /// one row can hold three forms of a rate, and nothing here keeps them in agreement.
        /// </summary>
        public string Percentage2 { get; set; }
        public int Month { get; set; }
        public int Cdid { get; set; }
        public int Cid { get; set; }
        public int FeeId { get; set; }
        public string FeeName { get; set; }
        public int Percentage { get; set; }
        public int FixAmount { get; set; }
        public decimal PercentageD { get; set; }
    }
    public class ConcessionMasterListWithMonth
    {
        public int cidOther { get; set; }
        public string AdmissionNumber { get; set; }
        public int FeeId { get; set; }
        public int Percentage { get; set; }
        public string FeeName { get; set; }
        public int Adm { get; set; }
        /// <summary>
        /// The twelve month fields are ints that default to 0, so a month that was never set looks
        /// the same as a month set to 0.
        /// </summary>
        public int January { get; set; }
        public int February { get; set; }
        public int March { get; set; }
        public int April { get; set; }
        public int May { get; set; }
        public int June { get; set; }
        public int July { get; set; }
        public int August { get; set; }
        public int September { get; set; }
        public int October { get; set; }
        public int November { get; set; }
        public int December { get; set; }

    }

    public class ConcessionMasterList
    {
        /// <summary>
        /// IsAssigned is an int rather than a bool, so it can also hold values other than 0 and 1.
        /// </summary>
        public int IsAssigned { get; set; }
        public int ConCategoryId { get; set; }
        public int BranchId { get; set; }
        public int Cid { get; set; }
        public string CategoryName { get; set; }
        public string ConcessionName { get; set; }
        public string CreatedOn { get; set; }

        /// <summary>
        /// CreatedDate, CreatedTime and CreatedOn are all strings, and nothing links the split date
        /// and time to the single CreatedOn.
        /// </summary>
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public string CreatedByName { get; set; }
    }

    public class ConcessionMasterNewCommonList
    {
        public int BranchId { get; set; }
        public int Cid { get; set; }
        public string ConcessionName { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public string CreatedByName { get; set; }
    }
    public class ConcessionDetailsNewCommonList
    {
        public int Cid { get; set; }
        public int Cdid { get; set; }
        public int FeeId { get; set; }
        public string FeeName { get; set; }
        public int Percentage { get; set; }
        public decimal PercentageD { get; set; }
        public int FixAmount { get; set; }
    }
}
