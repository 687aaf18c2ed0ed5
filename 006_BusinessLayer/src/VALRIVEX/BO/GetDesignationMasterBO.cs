/*
 * Groups designation rows under one Action string, and ResponseDesignationMasterBO returns a list
 * of these groups with a response code, a message and a record count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class DesignationMasterBO
    {
        public string Action { get; set; }
        /// <summary>
        /// Each row carries both ids and names for branch, category and designation, so names are
        /// not resolved from ids here.
        /// </summary>
        public List<DesignationMasterList> designationMasterList { get; set; }
    }
    public class DesignationMasterList
    {
        public int BranchId { get; set; }
        public int SchoolId { get; set; }   
        public string BranchName { get; set; }
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int DesignationId { get; set; }
        /// <summary>
        /// DesignationCode is an int, so any leading zeros in a code would be lost.
        /// </summary>
        public int DesignationCode { get; set; }
        public string DesignationName { get; set; }
        /// <summary>
        /// IsActive is a string in this class, unlike the int or bool forms used elsewhere in the
        /// namespace.
        /// </summary>
        public string IsActive { get; set; }
        public int CreatedBy { get; set; }
    }
    public class ResponseDesignationMasterBO
    {
        public List<DesignationMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
