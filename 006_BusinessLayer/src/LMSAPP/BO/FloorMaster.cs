/*
 * Holds a library floor's id, name, description and status flags, with ResponseFloorMaster
 * wrapping a list of floors for a response.
 */
using System;

namespace BusinessLayer.LMSAPP.BO
{
    public class FloorMaster : Common
    {
        public int FloorID { get; set; }
        public string FloorName { get; set; }
        public string FloorDesc { get; set; }

        public int? Status { get; set; }
        public bool? IsActive { get; set; }

        private string _status = "";
        public string ActiveStatus
        {
            get { return _status; }
            // Status and IsActive are separate, and only IsActive feeds ActiveStatus. Until this
            // setter runs, the getter returns an empty string.
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }
    }
    public class ResponseFloorMaster
    {
        public System.Collections.Generic.List<FloorMaster> responseObject { get; set; }

        public string responseCode { get; set; }

        public string responseMessage { get; set; }

        public int RecordCount { get; set; }
    }
}
