/*
 * A shift request holds an action, a creator id and a list of shift rows, each with ids, branch
 * name, shift name and an IsActive flag kept as text. The response wraps a list of such requests
 * with a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
   public class ShiftMasterBO
    {
        public List<ShiftMasterList> shiftMasterList { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        
    }
   public class ResponseShiftMasterBO
    {
        public List<ShiftMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
   public class ShiftMasterList
    {
      public  int ShiftMasterId { get; set; }
      public int SchoolId { get; set; }
      public int BranchId { get; set; }
      public string  BranchName { get; set; }
      public string  ShiftName { get; set; }
      public string  IsActive { get; set; }
    }
}
