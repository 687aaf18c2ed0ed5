using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Assign Route To Student Module. 
    /// </summary>
    public class AssignRouteToStudentBO
    {
        /// <summary>
        /// All ids are non-nullable ints, so an omitted value arrives as 0.
        /// </summary>
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public int RouteId { get; set; }
        public int CreatedBy { get; set; }        
    }

    /// <summary>
    /// Response object for the AssignRouteToStudent module.
    /// </summary>

    public class ResponseAssignRouteToStudentBO
    {
        /// <summary>
        /// This is null unless populated. RecordCount is set independently.
        /// </summary>
        public List<AssignRouteToStudentBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }


}
