/*
 * Holds filters for listing students on a route, by branch, route and shift route relation id. The
 * student rows that come back sit in the same object, and a response with a code, message and
 * count wraps the list.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class StudentListBO
    {
        public List<TransportStudentList> TransportStudentList { get; set; }
        public int BranchId { get; set; }
        public int RouteId { get; set; }
        public int TransportShiftRouteRelationId { get; set; }
    }
    public class ResponseStudentListBO
    {
        public List<StudentListBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    
    public class TransportStudentList
    {
        /// <summary>
        /// Every field of a student row is a string, ids included, so StudentId and RouteId do not
        /// match the int RouteId on the request without conversion.
        /// </summary>
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AdmissionNumber { get; set; }
        public string RollNo { get; set; }
        public string ImagePath { get; set; }
        public string AddressLine1 { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string RouteId { get; set; }
        public string RouteName { get; set; }
    }
}
