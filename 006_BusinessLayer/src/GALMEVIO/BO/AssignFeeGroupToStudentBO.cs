/*
 * Data carriers for giving a student a fee group. AssignFeeGroupToStudentBO is the request, and it
 * can carry a list of StudentHoldTypeDetails. ResponseAssignFeeGroupToStudentBO returns
 * request-shaped rows alongside StudentHoldTypeBO rows, a row-change count and a message. No type
 * has behaviour, so every rule on these values is kept by the code that fills and reads them.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Assign Fee Group To Student Module. 
    /// </summary>
    public class AssignFeeGroupToStudentBO
    {
        public string Action { get; set; }
        public string dtasstring { get; set; }
        /// <summary>
        /// IsActive is an int here, and an unset flag reads as 0.
        /// </summary>
        public int IsActive { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int FeeGroupId { get; set; }
        public int CreatedBy { get; set; }

        public List<StudentHoldTypeDetails> StudentHoldTypeDetails { get; set; }
    }

    /// <summary>
    /// Holds Student Hold Type Details for Assign Fee group
    /// </summary>
    public class StudentHoldTypeDetails
    {
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// Each bound is split into an order and a value, both ints. Nothing here ties From to To
        /// or requires the order to match the value.
        /// </summary>
        public int EffectiveFromOrder { get; set; }
        public int EffectiveFromValue { get; set; }
        public int EffectiveToOrder { get; set; }
        public int EffectiveToValue { get; set; }
        public int IsActive { get; set; }
        public string HoldType { get; set; }
        public string Reason { get; set; } 
    }

    /// <summary>
    /// Response object for the AssignFeeGroupToStudent module.
    /// </summary>

    public class ResponseAssignFeeGroupToStudentBO
    {
        public List<AssignFeeGroupToStudentBO> responseObject { get; set; }
        /// <summary>
        /// This list is separate from responseObject, so one response can carry request rows,
        /// hold-type rows, or both. Either list stays null if unset.
        /// </summary>
        public List<StudentHoldTypeBO> StudentHoldTypeBO { get; set; }
        public string responseCode { get; set; }
        /// <summary>
        /// RowsAffected and RecordCount are separate fields with nothing linking them, so one can
        /// be set without the other.
        /// </summary>
        public int RowsAffected { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds Student Hold Hype Name
    /// </summary>
    public class StudentHoldTypeBO
    {
        public string HoldType { get; set; }
        public string Label { get; set; }
        public string GroupType { get; set; }
        public int CommonOrBranchid { get; set; }
        public int IsActive { get; set; }
        public string IPAddress { get; set; }
        public int CreatedBy { get; set; }             
    }
    
}
