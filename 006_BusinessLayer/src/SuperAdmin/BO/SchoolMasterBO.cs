/*
 * Wraps a list of school rows under one Action, and ResponseSchoolMasterBO returns lists of these
 * holders. Each SchoolMasterList item carries company identity, contact, image, login and
 * assignment fields.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class SchoolMasterBO
    {
        public string Action { get; set; }

        public List<SchoolMasterList> schoolMasterList { get; set; }
    }
    public class ResponseSchoolMasterBO
    {
        public List<SchoolMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// IsActive and LoginStatus are strings while IsAssigned is an int, so flag values differ in
    /// type within one row.
    /// </summary>
    public class SchoolMasterList
    {
        public int CompanyMasterId { get; set; }

        public string CompanyCode { get; set; }

        public string CompanyName { get; set; }

        public string MobileNo { get; set; }

        public int CreatedBy { get; set; }

        public string AdminImage { get; set; }

        public string CompanyLogo { get; set; }

        public string Location { get; set; }

        public string PermanentAddress { get; set; }

        public string SchoolImg { get; set; }

        public string Description { get; set; }

        public string IsActive { get; set; }            

        public string CreatedOn { get; set; }

        public string AppAccessDisplayName { get; set; }

        public string LoginStatus { get; set; }

        /// <summary>
        /// Password and UserName are plain string properties with no transformation in this class.
        /// </summary>
        public string Password { get; set; }

        public string UserName { get; set; }

        /// <summary>
        /// IsAssigned and AdvAssignId default to 0 when unset.
        /// </summary>
        public int IsAssigned { get; set; }

        public int AdvAssignId { get; set; }
    }
}
