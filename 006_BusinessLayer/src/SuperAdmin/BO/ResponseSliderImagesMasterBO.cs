/*
 * Response envelope pairing a list of SliderImagesMasterBO with a string status code, a message
 * and a record count.
 */
using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    public class ResponseSliderImagesMasterBO
    {
        public List<SliderImagesMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
