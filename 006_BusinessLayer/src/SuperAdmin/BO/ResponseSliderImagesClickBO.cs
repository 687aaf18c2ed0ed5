/*
 * Response envelope for slider image clicks, together with the click record it carries.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseSliderImagesClickBO
    {
        public List<SliderImagesClickBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// One click record ties a SliderId and ImageId to a TotalClicks value held as a string, with
    /// Action and creation fields.
    /// </summary>
    public class SliderImagesClickBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int SliderId { get; set; }
        public int ImageId { get; set; }
        public string TotalClicks { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }
}
