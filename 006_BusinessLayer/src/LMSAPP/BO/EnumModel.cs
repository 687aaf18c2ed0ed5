/*
 * A value-and-name pair, with a response wrapper that returns a list of these pairs.
 */
using System.Collections.Generic;

namespace BusinessLayer.LMSAPP.BO
{
    public class EnumModel
    {
        public int Value { get; set; }
        public string Name { get; set; }
    }

    public class ResponseEnumModel
    {
        public List<EnumModel> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
