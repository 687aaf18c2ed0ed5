using System.Collections.Generic;

namespace BusinessLayer.SuperAdmin.BO
{
    /// <summary>
    /// Reply envelope for custom greeting cards, shaped like every other reply.
    /// </summary>
    public class ResponseGreetingsCustomCardBO
    {
        public List<GreetingsCustomCardBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
