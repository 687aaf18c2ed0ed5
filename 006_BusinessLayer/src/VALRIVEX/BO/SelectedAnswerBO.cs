/*
 * Holds plain data carriers: SelectedAnswer records one answer to a question along with the time
 * taken, and ResponseSelectedAnswer wraps a list of them with a code, a message and a count. The
 * other small classes each hold an id, a name or a few fields, so lists of them can be built.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Numeric fields default to 0 and Answer to string.Empty. CreatedOn has no initializer, so it
    /// reads DateTime.MinValue until set.
    /// </summary>
    public class SelectedAnswer : Common
    {
        public int AnswerID { get; set; }
        public int Enrollment { get; set; } = 0;
        public int ModuleID { get; set; } = 0;
        public int QuestionID { get; set; } = 0;
        public string Answer { get; set; } = string.Empty;
        /// <summary>
        /// Stored as whole seconds in an int, so any sub-second part of a duration cannot be kept.
        /// </summary>
        public int TimeConsumedInSeconds { get; set; } = 0;
        public int CreatedBy { get; set; } = 0;
        public DateTime CreatedOn { get; set; }
    }
    public class ResponseSelectedAnswer
    {
        /// <summary>
        /// ResponseObject
        /// </summary>
        public List<SelectedAnswer> responseObject { get; set; }
        /// <summary>
        /// ResponseCode
        /// </summary>
        public string responseCode { get; set; } = string.Empty;

        /// <summary>
        /// responseMessage
        /// </summary>
        public string responseMessage { get; set; } = string.Empty;
        /// <summary>
        /// The count is kept apart from the list, and responseObject stays null until assigned.
        /// </summary>
        public int RecordCount { get; set; }
    }

    public class StaffIdList2
    {
        public int StaffId { get; set; }
        public string Status { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Paid and Balance are ints, so they hold whole amounts only.
        /// </summary>
        public int Paid { get; set; }
        public int Balance { get; set; }
    }

    public class MonthList
    {
        public int MonthId { get; set; }
        public string MonthName { get; set; }
    }

    public class StudentList
    {
        public int StudentId { get; set; }
    }

    public class AdmissionList
    {
        public string AdmissionNumber { get; set; }
    }

    public class selectedStaffList
    {
        public int StaffId { get; set; }
    }

    public class ClassIdList
    {
        public int ClassId { get; set; }
    }
}
