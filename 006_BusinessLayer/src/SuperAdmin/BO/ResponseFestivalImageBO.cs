/*
 * Describes one festival image row with festival, file, category, language and upload details,
 * plus the same profile fields as FestivalBO. FestivalBO nests a list of these records. The
 * response class wraps a list with a code, message and count.
 */
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.SuperAdmin.BO
{
    public class FestivalImageBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int FestivalId { get; set; }
        public string FestivalName { get; set; }
        public string FestivalDate { get; set; }
        public string FileType { get; set; }
        public string FestivalImage { get; set; }

        public int CreatedBy { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// filePathList and IdList are single strings, not lists. Any splitting into parts happens
        /// outside this class.
        /// </summary>
        public string filePathList { get; set; }
        public string UploadDate { get; set; }
        public string IpAddress { get; set; }
        public string UploadType { get; set; }
        public int ProfileId { get; set; }
        /// <summary>
        /// CategoryId is a string here but an int in CustomImageMasterBO.
        /// </summary>
        public string CategoryId { get; set; }
        public string CategoryName { get; set; }
        public string ImgLanguage { get; set; }
        public int BranchId { get; set; }
        public int ByDefault { get; set; }

        /// <summary>
        /// These profile fields repeat those on FestivalBO, and nothing keeps the two copies in
        /// step.
        /// </summary>
        public string AppAccessId { get; set; }
        public string Name { get; set; }
        public string Designation { get; set; }
        public string Institution { get; set; }
        public string PhotoPath { get; set; }
        public string IdList { get; set; }
    }

    public class ResponseFestivalImageBO
    {
        public List<FestivalImageBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

}
