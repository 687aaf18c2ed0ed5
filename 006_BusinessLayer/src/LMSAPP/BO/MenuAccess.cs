/*
 * Describes a menu entry and its access assignment for a staff member within a school and branch,
 * including URL, priority, top-menu and assigned flags. ResponseMenuAccess returns a list of these
 * entries with a response code, message and record count.
 */
using System;

namespace BusinessLayer.LMSAPP.BO
{
    public class MenuAccess
    {
        public int MenuID { get; set; }
        public string StaffID { get; set; }
        public int SchoolId { get; set; }
        public int BranchId { get; set; }
        public int CategoryId { get; set; }
        public string MenuName { get; set; }
        public string URL { get; set; }
        public bool IsActive { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string CompanyCode { get; set; }
        private string _status = "";

        public int AppAccessTypeID { get; set; }
        public string Action { get; set; }
        public string AppAccess { get; set; }
        public int Priority { get; set; }
        public bool IsAssigned { get; set; }
        public bool IsTopMenu { get; set; }
        public string IPAddress { get; set; }

        public string ActiveStatus
        {
            get { return _status; }
            // Any assigned value is replaced by the description of LMSStatus 1 or 0 taken from the
            // non-nullable IsActive, so IsActive must be set before ActiveStatus.
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }
        public string CurrentSession { get; set; }
    }
    public class ResponseMenuAccess
    {
        public System.Collections.Generic.List<MenuAccess> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
