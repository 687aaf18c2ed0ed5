/*
 * Defines a measurement unit record and the response wrapper that returns a list of them with a
 * code, message and record count; the wrapper comes first in the file.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class ResponseUnitMasterBO
    {
        public List<UnitMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// UnitId is the numeric key; UnitName, UnitDescription and BranchName are free text.
    /// </summary>
    public class UnitMasterBO
    {
        public string Action { get; set; }
        public int UnitId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }
        public string UnitName { get; set; }
        public string UnitDescription { get; set; }
        public string BranchName { get; set; }
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
    }
}
