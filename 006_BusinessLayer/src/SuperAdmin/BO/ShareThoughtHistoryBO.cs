/*
 * Records one share of a thought or festival image with share time, audit fields and sharer
 * details; ResponseShareThoughtHistoyBO returns lists of them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ShareThoughtHistoyBO
    {
        public string Action { get; set; } 
        public int ShareId { get; set; }
        /// <summary>
        /// ThoughtId, ProfileId, Id and AppAccessId are strings, while ShareId, CreatedBy and
        /// IsActive are ints.
        /// </summary>
        public string ThoughtId { get; set; } 
        public string ShareTime { get; set; } 
        public string ProfileId { get; set; } 
        public string Id { get; set; } 
        public int CreatedBy { get; set; } 
        public int IsActive { get; set; } 
        public string AppAccessId { get; set; } 
        public string CreatedOn { get; set; }
        public string UploadDate { get; set; } 
        public string IpAddress { get; set; }
        /// <summary>
        /// ThoughtImage and FestivalImage are separate properties, and nothing here requires
        /// exactly one of them to be set.
        /// </summary>
        public string ThoughtImage { get; set; } 
        public string FestivalImage { get; set; } 

        /// <summary>
        /// These four sharer fields match those in the frame and custom card share-history types.
        /// </summary>
        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }

    }

    public class ResponseShareThoughtHistoyBO
    {
        public List<ShareThoughtHistoyBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
