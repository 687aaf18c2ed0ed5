/*
 * Wraps a list of Profile records with a status code, message and record count, and each Profile
 * may carry a nested list of ProfileTableList rows with much the same fields. The types only hold
 * data: nothing links RecordCount to the list size or checks the status code, so callers set and
 * read each part themselves.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// responseObject stays null until assigned and RecordCount starts at 0, so a fresh envelope
    /// has no list at all rather than an empty one.
    /// </summary>
    public class ResponseProfile
    {
        /// <summary>
        /// Object result. 
        /// </summary>        
        public List<Profile> responseObject { get; set; }

        /// <summary>
        /// Status code.
        /// </summary>  
        public string responseCode { get; set; }
        /// <summary>
        /// Status Message.
        /// </summary>  
        public string responseMessage { get; set; }

        /// <summary>
        /// Rowcount Result
        /// </summary>  
        public int RecordCount { get; set; }

    }

    public class Profile
    {
        public string Action { get; set; }
        public int ProfileId { get; set; }
        public int BranchId { get; set; }
        public int AppAccessId { get; set; }
        public string ProfileType { get; set; }
        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }
        public string Logo { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Website { get; set; }
        public string Address { get; set; }
        public string Detail1 { get; set; }
        public string Detail2 { get; set; }
        public string dtasstring { get; set; }
        /// <summary>
        /// Null until set, so readers must tell a missing list apart from an empty one.
        /// </summary>
        public List<ProfileTableList> ProfileTableList { get; set; }
    }

    public class ProfileTableList
    {
        public int ProfileId { get; set; }
        public int BranchId { get; set; }
        public int AppAccessId { get; set; }
        public string ProfileType { get; set; }
        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }
        public string Logo { get; set; }
        public string Email { get; set; }
        public string Mobile { get; set; }
        public string Website { get; set; }
        public string Address { get; set; }
        public string Detail1 { get; set; }
        public string Detail2 { get; set; }
        public string HashTag { get; set; }
        /// <summary>
        /// ByDefault and IsActive are plain ints, so 0 is both the default and a value a caller may
        /// set, and no flag range is enforced.
        /// </summary>
        public int ByDefault { get; set; }
        public int IsActive { get; set; }
    }
}
