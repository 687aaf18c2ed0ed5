/*
 * Carries route master data both ways. The request type holds lists of new routes and terminals to
 * save, plus branch, session, action and creator fields, and it also carries RouteMasterList
 * display rows. The response wrapper has three separate result lists, each with its own count.
 */
using System;
using System.Collections.Generic;
namespace BusinessLayer.Transport.BO {
    public class RouteMasterBO {
        public List<RouteMasterList> routeMasterList { get; set; }
        public List<MultipleSaveRouteMaster> Routes { get; set; }
        /// <summary>
        /// These three fields are raw strings; this type neither parses nor checks them.
        /// </summary>
        public string dtasstring { get; set; }
        public string dtasstring1 { get; set; }
        public string dtasstring2 { get; set; }
        public List<MultipleSaveTerminalMaster> Terminals { get; set; }
        public int Branchid { get; set; }
        public int SessionId { get; set; }
        // Common
        public string IpAddress { get; set; }
        public string MultiBranchId { get; set; }
        public string JsonData { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
    }
    public class MultipleSaveTerminalMaster {
        public string TerminalName { get; set; }
        public string FeeAmount { get; set; }
        public string Latitude { get; set; }
        public string LongLatitude { get; set; }
    }
    public class MultipleSaveRouteMaster
    {
        public string RouteName { get; set; }
        /// <summary>
        /// FeeAmount is a string on these save items but a double on RouteMasterList rows, so a
        /// value cannot move from one to the other without conversion.
        /// </summary>
        public string FeeAmount { get; set; }
    }
    public class ResponseRouteMasterBO {
        public List<RouteMasterBO> responseObject { get; set; }
        /// <summary>
        /// The numbered lists and numbered counts are independent properties; nothing here ties a
        /// count to the length of any list.
        /// </summary>
        public List<RouteMasterBO> responseObject1 { get; set; }
        public List<RouteMasterBO> responseObject2 { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
        public int RecordCount1 { get; set; }
        public int RecordCount2 { get; set; }
    }
    public class RouteMasterList {
        public int Id { get; set; }
        public int Branchid { get; set; }
        public int SessionId { get; set; }
        public int RouteCategoryId { get; set; }
        public string RouteCategoryName { get; set; }
        public string RouteName { get; set; }
        public double  FeeAmount { get; set; }
        public string  IsActive { get; set; }
        public string  BranchName { get; set; }
        public string BatchNo { get; set; }
    }
}
