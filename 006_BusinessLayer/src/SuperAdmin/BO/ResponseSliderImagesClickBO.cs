using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Response wrapper for slider image click rows.
    /// </summary>
    public class ResponseSliderImagesClickBO
    {
        public List<SliderImagesClickBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
