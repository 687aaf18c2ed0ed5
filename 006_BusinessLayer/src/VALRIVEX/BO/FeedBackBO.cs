using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Result wrapper for feedback lists.
    /// </summary>
    public class ResponseFeedBackBO
    {
        public List<FeedBackBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// Result wrapper for teacher feedback window lists. In both wrappers RecordCount is set on its
    /// own.
    /// </summary>
    public class ResponseTeacherFeedBackWindow
    {
        public List<TeacherFeedBackWindow> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
