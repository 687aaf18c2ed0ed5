/*
 * Carries the ids of messages to delete and the reply shape for DeleteMessageofGroupOrPersonal.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.ChattingApp.BO
{
    public class DeleteMessageBo
    {
        public string Action { get; set; }
        public List<MessageList> MessageList { get; set; }
    }
    public class MessageList
    {
        /// <summary>
        /// Kept as a string and sent as text in the table-valued parameter.
        /// </summary>
        public string MessageId { get; set; }
    }
    public class ResponseDeleteMessageBo
    {
        /// <summary>
        /// DeleteMessageofGroupOrPersonal always leaves this null.
        /// </summary>
        public List<DeleteMessageBo> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
