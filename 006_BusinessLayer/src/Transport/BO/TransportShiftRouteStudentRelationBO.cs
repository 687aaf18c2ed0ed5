/*
 * Models assigning students to transport shift routes for a branch, terminal, class and section.
 * The main class holds the scalar filters and four nested lists: unassigned students, assigned
 * students, student-id pairs and relation ids. ResponseTransportShiftRouteStudentRelationBO wraps
 * a list of the main class with a code, a message and a count.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.Transport.BO
{
    public class TransportShiftRouteStudentRelationBO
    {
        public int TransportShiftRouteRelationId { get; set; }
        public int BranchId { get; set; }
        public int TerminalId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string Action { get; set; }
        /// <summary>
        /// All four lists start out null until assigned, so readers must check for null before
        /// iterating.
        /// </summary>
        public List<StudentTransportUnAssignList> studentTransportUnAssignList { get; set; }
        public List<StudentTransportAssignList> studentTransportAssignList { get; set; }
        public List<StudentIdList> studentIdList { get; set; }
        public List<StudentTransportrelationIdList> studentTransportrelationIdList { get; set; }
    }
    public class ResponseTransportShiftRouteStudentRelationBO
    {
        public List<TransportShiftRouteStudentRelationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Pairs a student with a session id.
    /// </summary>
    public class StudentIdList
    {
        public int StudentId { get; set; }
        public int SessionId { get; set; }

    }
    /// <summary>
    /// Wraps a single relation Id, so a set of relation ids travels as a list of these objects.
    /// </summary>
    public class StudentTransportrelationIdList
    {
        public int Id { get; set; }


    }
    /// <summary>
    /// A student without transport, with contact and address details; unlike the assigned row it
    /// carries SessionId.
    /// </summary>
    public class StudentTransportUnAssignList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string BranchName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int SessionId { get; set; }
    }
    /// <summary>
    /// A student with transport, adding the relation Id, transport, shift, route, round and a text
    /// IsActive. It has no SessionId.
    /// </summary>
    public class StudentTransportAssignList
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string BranchName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int Id { get; set; }
        public string TransportName { get; set; }
        public string ShiftName { get; set; }
        public string RouteName { get; set; }
        public string IsActive { get; set; }
        public int RoundNo { get; set; }
    }

}
