/*
 * Records one share of an assigned frame image with its share time, image path, audit fields and
 * the sharer's name, designation, institution and photo; ResponseShareFrameImageHistoryBO returns
 * lists of them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ShareFrameImageHistoryBO
    {
        public string Action { get; set; }

        /// <summary>
        /// AssignFrameShareId is an int, but AssignFrameId, AppAccessId, ProfileId and Id are
        /// strings, so comparing them with int ids elsewhere needs a parse.
        /// </summary>
        public int AssignFrameShareId { get; set; }

        public string AssignFrameId { get; set; }

        public string AppAccessId { get; set; }

        public string ShareTime { get; set; }

        public string ProfileId { get; set; }

        public string Id { get; set; }

        public string ImagePath { get; set; }

        public int IsActive { get; set; }

        public int CreatedBy { get; set; }

        public string CreatedOn { get; set; }

        public string IpAddress { get; set; }

        public string UploadDate { get; set; }

        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }

    }

    public class ResponseShareFrameImageHistoryBO
    {
        public List<ShareFrameImageHistoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
