/*
 * Data carriers for assigning optional fees per student and month. AssignOptionalFeeBO holds the
 * request filters and a list of AssignOptionalFeeList rows, and ResponseAssignOptionalFeeBO wraps
 * request-shaped rows with a code, a message and a count. There are no methods, so all rules sit
 * with the callers.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Assign Optional Fee module. 
    /// </summary>
    public class AssignOptionalFeeBO
    {
        public string AdmissionNo { get; set; }
        /// <summary>
        /// ToMonth and MonthValue are both ints, with no order or range enforced here.
        /// </summary>
        public int ToMonth { get; set; }
        public int MonthValue { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int CurrentClassId { get; set; }
        public int SectionId { get; set; }
        public int FeeId { get; set; }
        /// <summary>
        /// The status is a string on the request, but AssignStatus on each row is an int, so a
        /// value passed between them has to be converted.
        /// </summary>
        public string optionalAssignStatus { get; set; }
        

        /// <summary>
        /// The row list is null until assigned.
        /// </summary>
        public List<AssignOptionalFeeList> assignOptionalFeeList { get; set; }

        
    }

    /// <summary>
    /// Response object for the Assign Optional Fee module.
    /// </summary>
    public class ResponseAssignOptionalFeeBO
    {
        public List<AssignOptionalFeeBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds list of Assign Optional Fee module.
    /// </summary>
    public class AssignOptionalFeeList
    {
        public int MonthValue { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public int BranchId { get; set; }
        public int FeeId { get; set; }
        public int Oaid { get; set; }
        public string Months { get; set; }
        public int AssignStatus { get; set; }
        /// <summary>
        /// IsActive is a string on these rows, not a bool, so its allowed values are not fixed
        /// here.
        /// </summary>
        public string IsActive { get; set; }

    }
}
