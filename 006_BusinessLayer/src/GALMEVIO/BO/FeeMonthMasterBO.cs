/*
 * Carriers for fee month and cycle data. FeeMonthMasterBO mixes cycle fields (name, type, months,
 * date), location ids, a receipt number, three free strings and four lists, and
 * ResponseFeeMonthMasterBO wraps a list of it with a code, message and record count.
 * MultipleAddUpdateGetMonthMaster and FeeMonthMasterList both describe a month by order, name and
 * value; the first adds an Id and the second a BranchId. No class has logic.
 */
using System;
using System.Collections.Generic;
using System.Web;
using static System.Collections.Specialized.BitVector32;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Serialization;
using System.Security.Cryptography;

namespace BusinessLayer.GALMEVIO.BO
{
    /// DATA CONTRACT CODE
    public class FeeMonthMasterBO
    {
        public string IpAddress { get; set; }
        public List<MultipleAddUpdateGetMonthMaster> OtherDetails { get; set; }

        /// <summary>
        /// dtasstring, dtasstring1 and dtasstring2 are separate free strings, and this class does
        /// not relate them to the lists it also holds.
        /// </summary>
        public string dtasstring1 { get; set; }
        public string dtasstring2 { get; set; }
        public int ReceiptNo { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// StudentIdListBulk carries bare student ids, while selectedList pairs each student id
        /// with a receipt number, so the two lists are not interchangeable.
        /// </summary>
        public List<StudentIdListBulk> StudentIdListBulk { get; set; }
        public List<selectedList> selectedList { get; set; }

        public string Action { get; set; }
        public string Remarks { get; set; }
        public int CycleMasterId { get; set; }
        public string dtasstring { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string FeeCycleName { get; set; }
        public string FeeCycleType { get; set; }
        /// <summary>
        /// Months is a single string here, unlike the structured month rows in OtherDetails and
        /// feeMonthMasterList, and nothing keeps the two forms in step.
        /// </summary>
        public string Months { get; set; }
        public string FeeCycleDate { get; set; }
        public int CreatedBy { get; set; }
        public List<FeeMonthMasterList> feeMonthMasterList { get; set; }

    }

    public class StudentIdListBulk
    {
        public int studentId { get; set; }
    }
    public class selectedList
    {
        public int studentId { get; set; }
        public int receiptNo { get; set; }
    }
    public class MultipleAddUpdateGetMonthMaster
    {
        public int MonthOrder { get; set; }
        public string Months { get; set; }
        public int MonthValue { get; set; }
        public int Id { get; set; }
    }
    public class ResponseFeeMonthMasterBO

    {

        public List<FeeMonthMasterBO> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }

    }
    public class FeeMonthMasterList
    {
        public int BranchId { get; set; }
        public int MonthOrder { get; set; }
        public string Months { get; set; }
        public int MonthValue { get; set; }
    }
}
