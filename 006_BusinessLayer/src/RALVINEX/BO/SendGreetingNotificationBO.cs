/*
 * Carries a greeting notification request along with a list of per-student rows. A response
 * wrapper holds the results with a code, a message and a count. None of the classes has logic, and
 * the list stays null until assigned.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class SendGreetingNotificationBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ExamId { get; set; }
        /// <summary>
        /// CreatedBy is a string here but an int on each StudentAppNotificationList element, so
        /// copying it down requires parsing.
        /// </summary>
        public string CreatedBy { get; set; }
        public string AppName { get; set; }
        public string Message { get; set; }

        public string Title { get; set; }
        public string PageUrl { get; set; }
        public List<StudentAppNotificationList> StudentAppNotificationList { get; set; }
    }
    public class StudentAppNotificationList
    {
        /// <summary>
        /// Each element has its own Message, so per-student text can differ from the top-level
        /// Message. The field names studentId and Branchid are used exactly as spelled.
        /// </summary>
        public int studentId { get; set; }
        public int Branchid { get; set; }
        public int CreatedBy { get; set; }
        public string Message { get; set; }
    }

    public class ResponseSendGreetingNotificationBO
    {
        public List<SendGreetingNotificationBO> responseObject { get; set; }
        /// <summary>
        /// Unlike the sibling response wrappers, this one spells the count property recordCount in
        /// lower camel case.
        /// </summary>
        public int recordCount { get; set; }
        public string responseMessage { get; set; }
        public string responseCode { get; set; }
    }
}
