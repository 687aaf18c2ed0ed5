/*
 * Declares the sibling-mapping data shapes as plain auto-property classes. SiblingBO holds mapping
 * identifiers, several parent ids, CreatedBy, BranchId, Action and dtasstring, plus a list of
 * StudentBO. ResponseSiblingBO wraps a list of SiblingBO with a code, a message and a separately
 * set RecordCount.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.Parent.BO
{
    /// <summary>
    /// ParentId1, ParentId2 and ParentId are three unrelated ints here; each defaults to 0 and none
    /// is derived from another.
    /// </summary>
    public class SiblingBO
    {
        public int MappingId { get; set; }
        public string Action { get; set; }
        public string dtasstring { get; set; }
        public int ParentId1 { get; set; }
        public int ParentId2 { get; set; }
        public int CreatedBy { get; set; }
        public int ParentId { get; set; }
        public int BranchId { get; set; }

        /// <summary>
        /// StudentList is null until assigned, so callers must check before enumerating.
        /// </summary>
        public List<StudentBO> StudentList { get; set; }



       
    }
    public class ResponseSiblingBO
    {
        public List<SiblingBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StudentBO
    {

        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DOB { get; set; }
        public string EnrollmentNo { get; set; }
        /// <summary>
        /// RollNo is Int64 here but int in the other row types, so copying it into those types
        /// needs an explicit cast.
        /// </summary>
        public Int64 RollNo { get; set; }
        public int ClassId { get; set; }
        public int BranchId { get; set; }
        public int SectionId { get; set; }
        public string ImagePath { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int BatchId { get; set; }
        public string BatchNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string SrnNo { get; set; }
        public string SchoolCode { get; set; }
        public string WebsiteUrl { get; set; }

    }
    }
