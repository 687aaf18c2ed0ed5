/*
 * Shapes the request and response for group chat messages. ChattingGroupMsgBO carries the sender,
 * group, text and file path for SaveGetChattingGroupMsg. ChattingGroupMsgList is one returned
 * message row. ResponseChattingGroupMsgBO wraps the code, message, row count and rows.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.ChattingApp.BO
{
    public class ChattingGroupMsgBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        /// <summary>
        /// Not among the parameters SaveGetChattingGroupMsg sends; the same holds for CreatedOn,
        /// IPAddress and ChattingGroupMsgList.
        /// </summary>
        public int MessageId { get; set; }
        public int GroupId { get; set; }
        public int SenderId { get; set; }
        public string FilePath { get; set; }
        public string SenderType { get; set; }
        public string Message { get; set; }
        public string CreatedOn { get; set; }
        public string IPAddress { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// Filled only on responses, where the single wrapper object carries the message rows.
        /// </summary>
        public List<ChattingGroupMsgList> ChattingGroupMsgList { get; set; }
    }
    public class ChattingGroupMsgList
    {
        public string SenderName { get; set; }
        public int BranchId { get; set; }
        public int MessageId { get; set; }
        public int GroupId { get; set; }
        public int SenderId { get; set; }
        public string FilePath { get; set; }
        public string SenderType { get; set; }
        public string Message { get; set; }
        public string CreatedOn { get; set; }
        public string IPAddress { get; set; }
        public int IsActive { get; set; }
        /// <summary>
        /// Read from the FileId column with Convert.ToInt32, so that column must not be NULL.
        /// </summary>
        public int FileId { get; set; }
    }
    public class ResponseChattingGroupMsgBO
    {
        /// <summary>
        /// On success it holds a single ChattingGroupMsgBO; after an exception it is null.
        /// </summary>
        public List<ChattingGroupMsgBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
