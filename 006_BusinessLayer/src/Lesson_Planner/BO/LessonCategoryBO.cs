/*
 * Defines plain data carriers for the lesson planner: category, week and chapter records, plus one
 * response wrapper for each. The three records share an Action string, a BranchId, an integer
 * IsActive flag and audit fields kept as strings. Each wrapper pairs a list with a response code,
 * a message and a RecordCount.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.Lesson_Planner.BO
{
    public class LessonCategoryBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int CategoryMasterId { get; set; }
        public string CategoryName { get; set; }
        /// <summary>
        /// IsActive is an int rather than a bool, so any integer value can be stored.
        /// </summary>
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    public class LessonWeekBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int WeekId { get; set; }
        public string WeekName { get; set; }
        /// <summary>
        /// FromDate and ToDate are plain strings, so nothing here checks their format or that
        /// FromDate comes before ToDate.
        /// </summary>
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public int IsActive { get; set; }
        public int IsSelected { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    public class ChapterBO
    {
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int ChapterId { get; set; }
        public string ChapterName { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int IsActive { get; set; }
        public string CreatedBy { get; set; }
        public string CreatedOn { get; set; }
        public string UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    public class ResponseLessonCategoryBO
    {
        public List<LessonCategoryBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        /// <summary>
        /// RecordCount is set separately from responseObject, and nothing here keeps it equal to
        /// the list's length.
        /// </summary>
        public int RecordCount { get; set; }
    }

    public class ResponseLessonWeekBO
    {
        public List<LessonWeekBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ResponseChapterBO
    {
        public List<ChapterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
