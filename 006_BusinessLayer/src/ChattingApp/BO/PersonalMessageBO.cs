/*
 * Describes personal (one-to-one) messages. PersonalMessageBO is used as one flat record that
 * mixes request fields (sender, receiver, text, file path) with read-side fields such as class,
 * section, student details and the last message. ResponsePersonalMessageBO wraps a list of such
 * records with a code, message and count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.ChattingApp.BO
{
    public class PersonalMessageBO
    {
        public string Action { get; set; }
        public int MessageId { get; set; }
        public int SenderId { get; set; }
        /// <summary>
        /// Receiver id; ReciverType alongside it gives the receiver's type.
        /// </summary>
        public int ReciverId { get; set; }
        public string FilePath { get; set; }
        public string Message { get; set; }
        public string ReciverType { get; set; }
        public string SenderType { get; set; }
        public bool IsActive { get; set; }
        public string IPAddress { get; set; }
        /// <summary>
        /// Dates are held as strings, so any formatting is done by whatever fills them.
        /// </summary>
        public string SentDate { get; set; }
        public string DeleteDate { get; set; }
        public string SectionName { get; set; }
        public string ClassName { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        /// <summary>
        /// Held as a string, unlike the int ClassId and SectionId.
        /// </summary>
        public string StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string RecivedMessages { get; set; }
        public string lastMessage { get; set; }
    }
    public class ResponsePersonalMessageBO
    {
        /// <summary>
        /// Each entry is a full PersonalMessageBO.
        /// </summary>
        public List<PersonalMessageBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
