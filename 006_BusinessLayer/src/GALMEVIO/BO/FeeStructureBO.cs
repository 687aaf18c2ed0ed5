/*
 * FeeStructureBO carries a request (school, branch, action and a set of text fields such as dates,
 * amount and narration) plus a result list of FeeStructureList rows, and ResponseFeeStructureBO
 * returns a list of FeeStructureBO objects with a code, a message and a count.
 * ResponseFeeSystemDynamic returns FeeSystemDynamicList rows. Each of those rows can nest lists of
 * FeeHeadCombineDetail and FeeCutDynmic entries, while FeeHeadCombineList is a flat row. The
 * classes only hold values; nothing converts, checks or links them.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    public class FeeStructureBO
    {
        public int SchoolId { get; set; }
        public int Id { get; set; }
        public string Action { get; set; }
        public int BranchId { get; set; }
        public string PaidDate { get; set; }
        public string ChallanDate { get; set; }
        public string CreatedBy { get; set; }
        public string Address { get; set; }
        /// <summary>
        /// Amount is a string here, whereas fee amounts elsewhere are ints. Any arithmetic needs a
        /// parse, and nothing checks that the text is numeric.
        /// </summary>
        public string Amount { get; set; }
        public string Contact { get; set; }
        public string Narration { get; set; }
        public string Category { get; set; }
        public string Name { get; set; }
        //object list
        public List<FeeStructureList> feeStructureList { get; set; }
    }


    public class ResponseFeeStructureBO
    {
        public List<FeeStructureBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    public class FeeStructureList
    {

        public int BranchId { get; set; }
        public int FeeId { get; set; }
        public string FeeName { get; set; }
        /// <summary>
        /// Optional and IsActive are strings, not bools, so the accepted text values are decided
        /// outside this class. CreatedBy is an int id, while CreatedByName carries the display
        /// text.
        /// </summary>
        public string Optional { get; set; }
        public int CreatedBy { get; set; }
        public string IsActive { get; set; }
        public string CreatedOn { get; set; }
        public string CreatedByName { get; set; }
        public string CreatedDate { get; set; }
        public string CreatedTime { get; set; }
        public int Id { get; set; }
        public string BranchLogo { get; set; }
        public string BranchName { get; set; }
        public string addressline { get; set; }
        public string AddressLine4 { get; set; }
        public string DisplayChallan { get; set; }
        public string Name { get; set; }
        public string Category { get; set; }
        public string Narration { get; set; }
        public string ChallanDate { get; set; }
        public string PaidDate { get; set; }
        public string Contact { get; set; }
        public string Amount { get; set; }
        public string Address { get; set; }
        public string PaidStatus { get; set; }
        public string ValidUpto { get; set; }
        public string Bank { get; set; }
        public string PaymentMode { get; set; }
        public string ChequeDDNo { get; set; }
        public string TransactionId { get; set; }
        public string LateFine { get; set; }
        public string Remarks { get; set; }
    }

    public class ResponseFeeSystemDynamic
    {
        public List<FeeSystemDynamicList> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    /// <summary>
    /// The three JsonData fields are unparsed text. FeeIds is a string, and Details lists
    /// FeeHeadCombineDetail rows that each hold a FeeId. Nothing here keeps these two forms in
    /// step.
    /// </summary>
    public class FeeSystemDynamicList
    {
        public string JsonData { get; set; }
        public string JsonData2 { get; set; }
        public string JsonData3 { get; set; }
        public int Studentid { get; set; }
        public string FeeIds { get; set; }

        public string MonthName { get; set; }
        public string DisplayName { get; set; }
        public int MonthId { get; set; }
        public int CombineHeadId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string CombineHeadName { get; set; }
        /// <summary>
        /// IsActive is an int here but a string in FeeStructureList, so the two need converting
        /// when values move between them.
        /// </summary>
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public int UpdatedBy { get; set; }
        public string IPAddress { get; set; }
        public string Action { get; set; }
        public List<FeeHeadCombineDetail> Details { get; set; }
        public List<FeeCutDynmic> FeeCutDynmic { get; set; }
    }

    /// <summary>
    /// Discount and Paid are ints, so only whole amounts fit.
    /// </summary>
    public class FeeCutDynmic
    {
        public int Studentid { get; set; }
        public int Discount { get; set; }
        public int Feegroup { get; set; }
        public int Paid { get; set; }
        public string Remarks { get; set; }
    }

    public class FeeHeadCombineDetail
    {
        public int CombineHeadDetailId { get; set; }
        public int CombineHeadId { get; set; }
        public int FeeId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public int UpdatedBy { get; set; }
    }

    /// <summary>
    /// FeeHeadIds and FeeHeadNames are single strings. Nothing here ensures their entries match in
    /// count or order.
    /// </summary>
    public class FeeHeadCombineList
    {
        public int CombineHeadId { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string CombineHeadName { get; set; }
        public int IsActive { get; set; }
        public string BranchName { get; set; }
        public string ClassName { get; set; }
        public string FeeHeadIds { get; set; }
        public string FeeHeadNames { get; set; }
    }
}
