/*
 * Describes one business relation with two contact-person slots, plus ResponseBusinessRelation,
 * which returns a list of them with a code, a message and a record count.
 */
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class BusinessRelation
    {
        public int BRId { get; set; }
        public string BRName { get; set; }
        public int BRTypeId { get; set; }
        public string BRType { get; set; }
        public string CP1Name { get; set; }
        public string CP1No { get; set; }
        public string CP1Email { get; set; }
        public string CP2Name { get; set; }
        public string CP2No { get; set; }
        public string CP2Email { get; set; }
        public string PanNo { get; set; }
        public string AccountNo { get; set; }
        /// <summary>
        /// This is an int rather than a bool, so any integer is accepted, and this type does not
        /// decide which values mean active.
        /// </summary>
        public int IsActive { get; set; }
    }

    public class ResponseBusinessRelation
    {
        public List<BusinessRelation> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// Nothing ties RecordCount to responseObject.Count; the two are set independently.
        /// </summary>
        public int RecordCount { get; set; }
    }
}
