/*
 * Describes a frame image with its category, upload type, image space and audit fields. The
 * response wraps a list of these. FrameMasterBO derives from this class, so any field added here
 * also appears there.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class CustomFrameMasterBO
    {
        public string Action { get; set; }
        public int FrameId { get; set; }
        public string FrameImage { get; set; }
        /// <summary>
        /// FrameImage and FrameImages are separate strings, and nothing keeps them consistent.
        /// </summary>
        public string FrameImages { get; set; }
        public string ImageSpace { get; set; }
        public int CategoryId { get; set; }
        public string UploadType { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// IsActive is a string here but an int in CustomImageMasterBO.
        /// </summary>
        public string IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public string UpdatedOn { get; set; }
        public string UpdatedBy { get; set; }
    }

    public class ResponseCustomFrameMasterBO
    {
        public List<CustomFrameMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
