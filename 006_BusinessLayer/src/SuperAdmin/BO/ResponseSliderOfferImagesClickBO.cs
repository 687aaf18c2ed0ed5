using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Response wrapper for slider offer image click rows.
    /// </summary>
    public class ResponseSliderOfferImagesClickBO
    {
        public List<SliderOfferImagesClickBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
