/*
 * Holds recipe master records and, in the same file, role master records, each with a response
 * wrapper of list, code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    /// <summary>
    /// A recipe is identified by RecipeId together with mess and branch ids; MessName and
    /// BranchName are display text beside those ids.
    /// </summary>
    public class RecipeMasterBO
    {
        public string Action { get; set; }
        public int MessId { get; set; }
        public int RecipeId { get; set; }
        public string MessName { get; set; }
        public string RecipeName { get; set; }
        public int CreatedBy { get; set; }
        public string UploadDate { get; set; }
        public string IsActive { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }

    }
    public class ResponseRecipeMasterBO
    {
        public List<RecipeMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// The role types live in this file but share the BusinessLayer.Mess.BO namespace with the
    /// rest.
    /// </summary>
    public class ResponseRoleMasterBO
    {
        public List<RoleMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// IsActive and UploadDate are strings, matching the other master objects.
    /// </summary>
    public class RoleMasterBO
    {
        public string Action { get; set; }
        public int RoleId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string RoleName { get; set; }
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
    }
}
