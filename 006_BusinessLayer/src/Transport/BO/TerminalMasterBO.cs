/*
 * Carries terminal data. The request holds branch, relation id, coordinates, pick and drop times,
 * action and creator. The same type returns TerminalMasterList rows with fee, status, batch and
 * time fields, and a response wrapper lists these objects.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
  public class TerminalMasterBO
    {

        public List<TerminalMasterList> terminalMasterList { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// TrasportRelationId keeps this spelling, so code that binds members by name must use it
        /// as written.
        /// </summary>
        public int TrasportRelationId { get; set; }
        public string dtaString { get; set; }
        public string Latitude { get; set; }
        public string LongLatitude { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// Pick and drop times are plain strings; this type enforces no time format.
        /// </summary>
        public string PickTime { get; set; }
        public string DropTime { get; set; }
    }
    public class ResponseTerminalMasterBO
    {
        public List<TerminalMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class TerminalMasterList
    {
        public string Latitude { get; set; }
        public string LongLatitude { get; set; }
        public int Id { get; set; }
        public int Branchid { get; set; }
        public int SessionId { get; set; }
        public string TerminalName { get; set; }
        public double FeeAmount { get; set; }
        public string IsActive { get; set; }
        public string BranchName { get; set; }
        public string BatchNo { get; set; }
        public string PickTime { get; set; }
        public string DropTime { get; set; }
    }
}
