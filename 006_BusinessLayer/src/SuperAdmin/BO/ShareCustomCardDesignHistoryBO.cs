/*
 * Records one share of a custom card design: the card and design ids, share time, merged and
 * design images, language, form index, and the sharer's name, designation, institution and photo;
 * ResponseShareCustomCardDesignHistoyBO returns lists of them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ShareCustomCardDesignHistoyBO
    {
        public string Action { get; set; }

        /// <summary>
        /// The ids in this type are ints, while the frame and thought share-history types hold most
        /// ids as strings.
        /// </summary>
        public int DesignShareId { get; set; }

        public int CustomCardId { get; set; }

        public int DesignId { get; set; }

        public string Sharetime { get; set; }

        public string MergedImage { get; set; }

        public int ProfileId { get; set; }

        public string ImageType { get; set; }

        /// <summary>
        /// ImageType, CardDesignLanguge and FormIndex are free strings with no allowed-value check
        /// here.
        /// </summary>
        public string CardDesignLanguge { get; set; }

        public string FormIndex { get; set; }

        public string DesignImage { get; set; }

        public int AppAccessId { get; set; }

        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }

        public int IsActive { get; set; }

        public string CreatedBy { get; set; }

        public string IpAddress { get; set; }
    }

    public class ResponseShareCustomCardDesignHistoyBO
    {
        public List<ShareCustomCardDesignHistoyBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
