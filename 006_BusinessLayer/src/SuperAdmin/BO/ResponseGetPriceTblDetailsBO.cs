/*
 * Describes prize data. GetPriceTblDetailsBO is one prize with its details and a PositionList.
 * Each PositionList groups PositionListNested items under one PrizePosition string, so prizes can
 * be listed position by position. ResponsePriceTblBO wraps a list of prizes. PrizeBO is a separate
 * flat record linking a student, branch and access id to a photo, a winner image and a date range.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class GetPriceTblDetailsBO
    {
        /// <summary>
        /// Status is an int here but a string in PositionListNested, so copying between them needs
        /// a conversion.
        /// </summary>
        public int Status { get; set; }
        public int ItemId { get; set; }
        public int PrizeId { get; set; }
        public string Action { get; set; }
        public string PrizeName { get; set; }
        public string PrizeType { get; set; }
        public string PrizeNote { get; set; }
        public string PrizePhoto { get; set; }
        public string PrizeDate { get; set; }
        public string PrizePosition { get; set; }
        public string PrizeDescription { get; set; }
        public int ReferCount { get; set; }
        public List<PositionList> PositionList { get; set; }
    }

    public class PositionList
    {
        public List<PositionListNested> PositionListNested { get; set; }
        /// <summary>
        /// PrizePosition appears on the group and on each nested item, and nothing keeps them
        /// equal.
        /// </summary>
        public string PrizePosition { get; set; }
    }

    public class PositionListNested
    {
        public string Status { get; set; }
        public int ItemId { get; set; }
        public string ItemName { get; set; }
        public int PrizeId { get; set; }
        public string Action { get; set; }
        public string PrizeName { get; set; }
        public string PrizeType { get; set; }
        public string PrizePhoto { get; set; }
        public string PrizeDate { get; set; }
        public string PrizePosition { get; set; }
        public string PrizeDescription { get; set; }
        public string PrizeNote { get; set; }
        /// <summary>
        /// ReferCount is an int, so an unset count reads 0.
        /// </summary>
        public int ReferCount { get; set; }
    }

    public class ResponsePriceTblBO
    {
        public List<GetPriceTblDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class PrizeBO
    {
        public int AssignId { get; set; }
        public int AppAccessId { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string Photo { get; set; }
        public string WinnerImage { get; set; }
        /// <summary>
        /// FromDate and ToDate are strings, so no range check is made. A ToDate earlier than
        /// FromDate is not rejected here.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
    }
}
