using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Result wrapper for class and section period lists. RecordCount is separate from the list
    /// length.
    /// </summary>
    public class ResponseClassSectionWisePeriodList
    {
        public List<ClassSectionWisePeriodList> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
