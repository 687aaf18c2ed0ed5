/*
 * Describes exam datesheet entries. ManageDatesheetBO holds one entry's exam, subject, centre,
 * time and date values plus a list of DatesheetExamList rows. ResponseManageDatesheetBO wraps a
 * list of entries with a code, a message and a count.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Reportcard.BO
{
    public class ManageDatesheetBO
    {

        public int BranchId { get; set; }
        public int Id { get; set; }

        /// <summary>
        /// Class is a string here, but DatesheetExamList.Class is an int, so moving a value between
        /// the two needs a conversion.
        /// </summary>
        public string Class { get; set; }

        public int ExamId { get; set; }
        public string ExaminationName { get; set; }
        public string ExamTime { get; set; }
        public string ExaminationCenter { get; set; }
        public string Subject { get; set; }

        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public string SubjectCode { get; set; }
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string  Date { get; set; }
        public string Action { get; set; }
        public List<DatesheetExamList> DatesheetExamLists { get; set; }
    }
    public class ResponseManageDatesheetBO
    {
        public List<ManageDatesheetBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class DatesheetExamList
    {
        public int BranchId { get; set; }
        public int Class { get; set; }
        public int SubjectId { get; set; }
        public int ExamId { get; set; }
        /// <summary>
        /// The times and the date stay strings, so nothing in this type checks that EndTime falls
        /// after StartTime or that Date is a valid date.
        /// </summary>
        public string StartTime { get; set; }
        public string EndTime { get; set; }
        public string Date { get; set; }
    }
}
