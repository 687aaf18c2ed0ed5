/*
 * Data carriers for assigning fee amounts to classes, fee groups and months across branches.
 * AssignFeeStructureBO is a wide request holding scope ids, old/new pairs for moves or copies,
 * month and amount bounds, and five optional lists. Those lists cover student month rows,
 * structure rows, copy details, ids to delete and discount approvers. ResponseAssignFeeStructureBO
 * returns request-shaped rows with a row-change count. None of the types has logic; unset ints
 * read 0, and unset strings, lists and nullable ints read null.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Assign Fee Structure module. 
    /// </summary>
    public class AssignFeeStructureBO
    {

        /// <summary>
        /// The New and Old pairs let one request name both a source and a target for the branch and
        /// the fee group. Which pair is read depends on outside code.
        /// </summary>
        public int NewClassId { get; set; }
        public int FeeAmount { get; set; }
        public int FeeGroupId { get; set; }
        public int OldFeeGroupid { get; set; }
        public int NewBranchId { get; set; }
        public int OldBranchId { get; set; }
        public int CreatedBy { get; set; }

        /// <summary>
        /// Months here are strings, unlike the int month values in the nested row types, so a
        /// consumer has to convert between the two forms.
        /// </summary>
        public string FromMonth { get; set; }
        public string ToMonth { get; set; }
        public string ActionSecond { get; set; }
        public int SchoolId { get; set; }
        /// <summary>
        /// Several branch ids travel in one string, with no separator or format fixed here, unlike
        /// the single int BranchId.
        /// </summary>
        public string MultyBranchid { get; set; }
        public string dtasstring { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// Id is a string on this request, while AssignFeeId in the row types is an int.
        /// </summary>
        public string Id { get; set; }
        public string IsActive { get; set; }
        public int BranchId { get; set; }
        public int FromAmount { get; set; }
        public int ToAmount { get; set; }
        public int StudentId { get; set; }
        public int PrintCount { get; set; }

        public List<SchoolManageMenthUploaddeleteget> SchoolManageMenthUploaddeleteget { get; set; }
        public List<AssignFeeStructureList> assignFeeStructureList { get; set; }
        public List<CopyAssignFeeStructureDetails> otherDetails { get; set; }
        /// <summary>
        /// Each id to delete is wrapped in its own small object, so an empty list and a null list
        /// are both possible and differ.
        /// </summary>
        public List<MultipleDeleteAssignFeeStructureDetails> AssignFeeId { get; set; }
        public List<DiscountApproverList> DiscountAccessList { get; set; }

    }

    public class MultipleDeleteAssignFeeStructureDetails
    {
        public int AssignFeeId { get; set; }

    }

    /// <summary>
    /// Holds list of copy assign fee structure detail module.
    /// </summary>
    public class CopyAssignFeeStructureDetails
    {
        public int BranchId { get; set; }
        public string AdmissionStatus { get; set; }
        /// <summary>
        /// Nullable ints let a copy row hold "no value" apart from 0. For example, a FeeAmount of
        /// null differs from a FeeAmount of 0.
        /// </summary>
        public int? FeeId { get; set; }
        public int? MonthValue { get; set; }
        public int? ClassId { get; set; }
        public int? FeeAmount { get; set; }
        public int? FeeGroupId { get; set; }

    }

    /// <summary>
    /// Holds list of Schoolmanage month.
    /// </summary>
    public class SchoolManageMenthUploaddeleteget
    {
        /// <summary>
        /// Only BranchId is a non-nullable int in this row. Every other id, amount and flag is int?
        /// or string, so a partly filled row stays representable.
        /// </summary>
        public int BranchId { get; set; }
        public int? StudentId { get; set; }
        public int? MonthValue { get; set; }
        public int? MonthId { get; set; }
        public int? FeeId { get; set; }
        public int? Amount { get; set; }
        public int? CreatedBy { get; set; }
        public string FeeStatus { get; set; }
        public int? FeeGroupId { get; set; }
        public int? TransportId { get; set; }
        public string AdmNo { get; set; }
        public string StudentName { get; set; }
        public int? ClassId { get; set; }
        public string FeeGroupName { get; set; }
        public int? IsActive { get; set; }

    }

    /// <summary>
    /// Response object for the Assign Fee Structure module.
    /// </summary>
    public class ResponseAssignFeeStructureBO
    {
        public List<AssignFeeStructureBO> responseObject { get; set; }
        public int RowsAffected { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds list of Assign Fee Structure module.
    /// </summary>
    public class AssignFeeStructureList
    {
        /// <summary>
        /// The three Multy fields are strings that sit beside the single ClassId, MonthValue and
        /// FeeGroupId ints. No format links them here.
        /// </summary>
        public string ClassIdMulty { get; set; }
        public string MonthMulty { get; set; }
        public string FeeGroupMuty { get; set; }      
        public int BranchId { get; set; }
        public int AssignFeeId { get; set; }
        public string AdmissionStatus { get; set; }
        public int FeeId { get; set; }
        public string FeeGroup { get; set; }
        public int ClassId { get; set; }

        /// <summary>
        /// FeeAmount is an int, so it holds whole units only, whereas DiscountApproverList stores
        /// its bounds as decimal.
        /// </summary>
        public int FeeAmount { get; set; }
        public int FeeGroupId { get; set; }
        public string Class { get; set; }
        public string FeeName { get; set; }
        public string Months { get; set; }
        public int MonthValue { get; set; }
        public int MonthOrder { get; set; }
        public string Optional { get; set; }

        public int CreatedBy { get; set; }
        public string IsActive { get; set; }
        /// <summary>
        /// CreatedOn is kept as a string, so no date parsing or time zone handling happens in this
        /// type.
        /// </summary>
        public string CreatedOn { get; set; }

    }

    /// <summary>
    /// Each approver row pairs a staff member and an access id with a decimal amount band. Nothing
    /// here checks that FromAmount does not exceed ToAmount, or that bands do not overlap.
    /// </summary>
    public class DiscountApproverList
    {
        public int StaffId { get; set; }
        public int AppAccessId { get; set; }
        public decimal FromAmount { get; set; }
        public decimal ToAmount { get; set; }

    }
}
