using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the AssignConcessionToStudent Module. 
    /// </summary>
    public class AssignConcessionToStudentBO
    {
        /// <summary>
        /// All four ids are non-nullable ints, so a missing value deserialises to 0 rather than
        /// null.
        /// </summary>
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int ConcessionId { get; set; }
        public int CreatedBy { get; set; }        
    }

    /// <summary>
    /// Response object for the AssignConcessionToStudent module.
    /// </summary>

    public class ResponseAssignConcessionToStudentBO
    {
        /// <summary>
        /// This is null unless populated. RecordCount is independent of its length.
        /// </summary>
        public List<AssignConcessionToStudentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }


}
