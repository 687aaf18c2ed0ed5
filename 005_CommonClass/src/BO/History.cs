/*
 * A history entry with old and new values and a remark; HistoryDetails and HistoryValues hold
 * further History objects, so entries can nest into a tree.
 */
using System.Collections.Generic;

namespace CommonClass.BO
{
    public class History : Common
    {
        public string HistoryID { get; set; }
        public string MainTableID { get; set; }
        public string HistoryName { get; set; }
        public string HistoryType { get; set; }
        public string Remark { get; set; }
        public string OldValue { get; set; }
        public string NewValue { get; set; }
        public List<History> HistoryDetails { get; set; }
        public List<History> HistoryValues { get; set; }
    }
}
