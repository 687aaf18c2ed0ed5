/*
 * Holds rack placement data for books: a book's rack, row, floor and counts, plus an ActiveStatus
 * text built from IsActive through LMSEnum. ResponseBookRackMaster wraps a list of these with a
 * response code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    public class BookRackMaster : Common
    {
        public long Idnum { get; set; }
        public long BookID { get; set; }
        public long RackID { get; set; }
        public long RowNo { get; set; }
        public string BookName { get; set; }
        public string ISBN { get; set; }
        public string RackNo { get; set; }
        public bool? IsActive { get; set; }
        public DateTime? CreatedOn { get; set; }
        public long? CreatedBy { get; set; }
        public DateTime? LastModifiedOn { get; set; }
        public long? LastModifiedBy { get; set; }
        public string BindType { get; set; }
        public string Class { get; set; }
        public string Subject { get; set; }
        public int FloorID { get; set; }
        public string FloorName { get; set; }
        public string BookIDs { get; set; }
        public int PlacedBooks { get; set; }
        public int NoofBooks { get; set; }
        public int NumberOfRows { get; set; }
        public int NumberOfBooks { get; set; }
        private string _status = "";
        /// <summary>
        /// The assigned value is ignored. IsActive true gives "Active", while false or null gives
        /// "Deactive"; the getter returns "" until this setter has run.
        /// </summary>
        public string ActiveStatus
        {
            get { return _status; }
            set { _status = LMSEnum.GetDescription((LMSEnum.LMSStatus)Convert.ToInt16(IsActive)); }
        }
    }

    public class ResponseBookRackMaster
    {
        public List<BookRackMaster> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
