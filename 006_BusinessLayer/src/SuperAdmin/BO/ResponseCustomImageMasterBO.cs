/*
 * Describes a festival image with category, language, file and upload type. It also carries
 * FrameId, FrameImage and ImageSpace, the same names as in CustomFrameMasterBO, so one record can
 * hold both an image and its frame. The response class wraps a list of these.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class CustomImageMasterBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int FestivalId { get; set; }
        /// <summary>
        /// CategoryId is an int here but a string in FestivalImageBO, so copying between them needs
        /// a conversion.
        /// </summary>
        public int CategoryId { get; set; }
        public string FestivalImage { get; set; }
        public string ImgLanguage { get; set; }
        public string CategoryName { get; set; }
        public string FileType { get; set; }
        public string UploadType { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string IpAddress { get; set; }
        public string UploadDate { get; set; }
        /// <summary>
        /// A FrameId of 0 is simply the default for an int and is not checked against any frame.
        /// </summary>
        public int FrameId { get; set; }
        public string FrameImage { get; set; }
        public string ImageSpace { get; set; }


    }


    public class ResponseCustomImageMasterBO
    {
        public List<CustomImageMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
