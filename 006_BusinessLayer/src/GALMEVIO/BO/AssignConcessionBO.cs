/*
 * Plain data carriers for assigning concessions to students, with no methods, so all filling,
 * checking and reading happens in outside code. AssignConcessionBO carries one request's filters
 * and action, plus two per-student lists: display rows (AssignConcessionList) and assignment rows
 * (AssignConcessionListModel). ResponseAssignConcessionBO wraps a list of request-shaped objects
 * with a code, a message and a count.
 */
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Assign Concession module. 
    /// </summary>
    public class AssignConcessionBO
    {
        /// <summary>
        /// The two month orders are independent ints, and nothing here requires From to be less
        /// than or equal to To, so any such check lies outside this class.
        /// </summary>
        public int FromMonthOrder { get; set; }
        public int ToMonthOrder { get; set; }
        public int FeeGroupId { get; set; }
        public int CategoryId { get; set; }
        public string dtasstring { get; set; }
        public int Month { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// These ids are value-type ints, so a request that never sets one carries 0, which a
        /// reader cannot tell apart from an explicit 0.
        /// </summary>
        public int Id { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int CurrentClassId { get; set; }
        public int SectionId { get; set; }
        public int Cid { get; set; }


        /// <summary>
        /// Both lists stay null until assigned, so a consumer must allow for null as well as an
        /// empty list.
        /// </summary>
        public List<AssignConcessionList> assignConcessionList { get; set; }
        public List<AssignConcessionListModel> assignConcessionListModel { get; set; }
    }

    /// <summary>
    /// Response object for the Assign Concession module. 
    /// </summary>
    public class ResponseAssignConcessionBO
    {
        /// <summary>
        /// The response reuses the request type, so each returned row has the same shape as a
        /// request, including its two nested lists.
        /// </summary>
        public List<AssignConcessionBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds all list of Assign Concession module.
    /// </summary>
    public class AssignConcessionList
    {
        public string Remarks { get; set; }
        public string FeeRegPageId { get; set; }
        public string MobileNo1 { get; set; }
        public string Gender { get; set; }
        public string CategoryName { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string AdmissionNumber { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int BranchId { get; set; }
        public int Cid { get; set; }
        public int Caid { get; set; }
        public string IsActive { get; set; }
        public string ConcessionName { get; set; }
    }

    /// <summary>
    /// Holds all list of Assign Concession module.
    /// </summary>
    public class AssignConcessionListModel
    {
        /// <summary>
        /// These rows share StudentId, BranchId, Cid and IsActive with AssignConcessionList, and
        /// add StaffId and CreatedBy.
        /// </summary>
        public int StudentId { get; set; }
        public int BranchId { get; set; }
        public int Cid { get; set; }
        public int StaffId { get; set; }
        public string IsActive { get; set; }
        public int CreatedBy { get; set; }

    }
}
