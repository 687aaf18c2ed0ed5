/*
 * Bulk slot save request in which shared action, creator, branch and status apply to each
 * Slot_List entry, and each entry names its own mess; a response wrapper returns code, message and
 * count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Mess.BO
{
    public class SaveMessSlotMasterBO
    {
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public int BranchId { get; set; }
        public string IsActive { get; set; }
        public List<Slot_List> Slot_List { get; set; }
    }

    public class ResponseSaveMessSlotMasterBO
    {
        public List<SaveMessSlotMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class Slot_List
    {
        public int MessId { get; set; }
        public string SlotName { get; set; }
    }
}
