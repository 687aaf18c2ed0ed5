/*
 * Puts filter-style fields (branch, class, section, month order, dates, Action) and result-style
 * fields (student, parent, contact and balance columns) on one flat record.
 * ResponseFeeBalanceSMSBO wraps a list of these records with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FeeBalanceSMSBO
    {
        public string RouteName { get; set; }
        public string Ncode { get; set; }
        public int Ncodeid { get; set; }
        public string dtasstring2 { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string HostelName { get; set; }
        public int FeeGroupId { get; set; }
        public int Amount { get; set; }
        public int SchoolId { get; set; }
        public string ClassId { get; set; }
        public string SecId { get; set; }
        public int MonthOrderFrom { get; set; }
        public int MonthOrderTo { get; set; }
        public string dtasstring { get; set; }
        public string Action { get; set; }
        public int? BranchId { get; set; }

        public string MobileNo { get; set; }
        public int? StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public string AdmissionNumber { get; set; }
        public string AdmissionStatus { get; set; }
        public string BranchCode { get; set; }
        public string BalanceMonths { get; set; }
        /// <summary>
        /// BalanceAmt is a nullable int while BalanceAmts is a string, and BalanceMonths sits
        /// beside getBalanceMonths, both strings. Each pair is made of separate members, and
        /// nothing here keeps them in agreement.
        /// </summary>
        public int? BalanceAmt { get; set; }
        public string Class { get; set; }
        public string Section { get; set; }
        public string Adm { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// TotalPaid and LastPaidDate are text, so the sums and dates have no numeric or date type.
        /// </summary>
        public string TotalPaid { get; set; }


        public string getBalanceMonths { get; set; }
        public string LastPaidDate { get; set; }
        public string BalanceAmts { get; set; }

    }
    public class ResponseFeeBalanceSMSBO
    {
        public List<FeeBalanceSMSBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
