/*
 * Bulk unit save request in which shared action, creator, branch and status apply to each UnitList
 * entry of name and description; a response wrapper returns code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class SaveUnitMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string IsActive { get; set; }
        public List<UnitList> UnitList { get; set; }
    }

    public class ResponseSaveUnitMasterBO
    {
        public List<SaveUnitMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class UnitList
    {
        public string UnitName { get; set; }
        public string UnitDescription { get; set; }
    }
}
