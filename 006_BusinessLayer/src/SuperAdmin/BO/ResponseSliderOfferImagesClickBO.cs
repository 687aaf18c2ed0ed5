/*
 * Response envelope for slider offer image clicks, together with the click record it carries.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseSliderOfferImagesClickBO
    {
        public List<SliderOfferImagesClickBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Same shape as SliderImagesClickBO, except that OfferImageId replaces ImageId; TotalClicks is
    /// again a string.
    /// </summary>
    public class SliderOfferImagesClickBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int SliderId { get; set; }
        public int OfferImageId { get; set; }
        public string TotalClicks { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
    }
}
