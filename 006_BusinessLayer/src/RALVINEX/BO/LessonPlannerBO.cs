/*
 * Data holders for lesson planning, with no methods or validation. LessonPlannerBO carries the ids
 * and dates of one request plus eight result lists, and ResponseLessonPlannerBO wraps a list of it
 * with a status code, a message and a record count. The other classes are row shapes for those
 * lists: per-day dates with event and holiday markers, plan rows, wide per-day detail rows, status
 * values, holiday reasons, and progress counts by staff, class and subject. All lists start null
 * and all numbers start at zero.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    /// <summary>
    /// Ids are ints that default to zero, so an unset id and an id of zero look the same to a
    /// reader. FromDate, ToDate and Lessondate2 are strings with no fixed format, and nothing here
    /// derives Totaldays from the date range.
    /// </summary>
    public class LessonPlannerBO
    {
        #region Public Properties
        /// <summary>
        /// Lesson Planner Properties
        /// </summary>
        #region Lesson Planner Properties
        public string Action { get; set; }

        /// <summary>
        /// TeacherResponse is free text; this class defines no set of allowed values for it.
        /// </summary>
        public string TeacherResponse { get; set; }
        public string TeacherRemarks { get; set; }
        public int SchoolId { get; set; }
        public int StaffId { get; set; }
        public int StudentId { get; set; }
        public int LessonMasterId { get; set; }
        public int Id { get; set; }
        public int WeekId { get; set; }
        public int CategoryId { get; set; }
        public int CreateBy { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int SectionId { get; set; }
        public int TeacherId { get; set; }
        public int SubjectId { get; set; }
        public string Subject { get; set; }
        public string LessionName { get; set; }
        public string FromDate { get; set; }
        public string Lessondate2 { get; set; }
        public string ToDate { get; set; }
        public int Totaldays { get; set; }



        /// <summary>
        /// All eight lists are null until assigned, so callers must check before iterating.
        /// </summary>
        public List<LessonPlannerDateList> LessonPlannerDateList { get; set; }
        public List<LessonPlannerList> LessonPlannerList { get; set; }
        public List<LessonPlannerDateList1> LessonPlannerDateList1 { get; set; }
        public List<LessonPlannerStatusList> LessonPlannerStatusList { get; set; }
        public List<LessonPlanStaffCountList> LessonPlanStaffCountList { get; set; }
        public List<LessonPlanClassCountList> LessonPlanClassCountList { get; set; }
        public List<LessonPlanSubjectCountList> LessonPlanSubjectCountList { get; set; }
        public List<HolidayEventDate> HolidayEventDate { get; set; }




        #endregion


        #endregion
    }
    /// <summary>
    /// RecordCount is set independently of responseObject, so it need not equal the list's Count.
    /// </summary>
    public class ResponseLessonPlannerBO
    {
        #region Public Properties
        /// <summary>
        /// required to save response form service
        /// Lesson Planner List
        /// </summary>
        #region ResponseObject
        public List<LessonPlannerBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

        #endregion

        #endregion
    }

    /// <summary>
    /// IsEvent and IsHoliday are ints here but strings on LessonPlannerDateList1, so a flag copied
    /// between the two needs a conversion. Nothing limits them to 0 and 1.
    /// </summary>
    public class LessonPlannerDateList
    {

        public string LessonDate { get; set; }
        public int IsEvent { get; set; }
        public int IsHoliday { get; set; }

    }
    /// <summary>
    /// TotalLessons, TotalDone and TotalNotDone are independent ints and DonePercentage is a
    /// string. Nothing here keeps the counts consistent or recomputes the percentage, so changing
    /// one value leaves the others as they were.
    /// </summary>
    public class LessonPlanClassCountList
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
  
        public string WeekName { get; set; }
        public string CategoryName { get; set; }
        public string ChapterName { get; set; }
        public int TotalLessons { get; set; }
        public int TotalDone { get; set; }
        public int TotalNotDone { get; set; }
        public string DonePercentage { get; set; }

    }
    /// <summary>
    /// Uses the same independent counters and string percentage as the class count row, keyed by
    /// StaffId. Class, section and subject are held only as names, with no ids.
    /// </summary>
    public class LessonPlanStaffCountList
    {
        public int StaffId { get; set; }
        public string StaffName { get; set; }
        public string DesignationName { get; set; }
        public string StaffCategory { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string SubjectName { get; set; }
        public string WeekName { get; set; }
        public string CategoryName { get; set; }
        public string ChapterName { get; set; }
        public int TotalLessons { get; set; }
        public int TotalDone { get; set; }
        public int TotalNotDone { get; set; }
        public string DonePercentage { get; set; }

    }
    /// <summary>
    /// Keyed by class, section and subject ids, with the same independent counters and string
    /// percentage as the other count rows.
    /// </summary>
    public class LessonPlanSubjectCountList
    {
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int SubjectId { get; set; }
        public string SubjectName { get; set; }
        public int TotalLessons { get; set; }
        public int TotalDone { get; set; }
        public int TotalNotDone { get; set; }
        public string DonePercentage { get; set; }

    }
    /// <summary>
    /// Totaldays is a string here but an int on LessonPlannerBO, so copying it between them needs a
    /// conversion.
    /// </summary>
    public class LessonPlannerList
    {
        public int Id { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int WeekId { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int TeacherId { get; set; }
        public string StaffName { get; set; }
        public string MobileNo1 { get; set; }
        public string StaffCode { get; set; }
        public string ImagePath { get; set; }
        public int SubjectId { get; set; }
        public string Subject { get; set; }
        public string LessionName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string UploadDate { get; set; }
        public string LessionStatus { get; set; }
        public string Totaldays { get; set; }


    }
    /// <summary>
    /// IsActive is an int here, while ApplyLeaveList and FileStudentList hold IsActive as a string.
    /// CreatedOn and UpdatedOn are unparsed strings.
    /// </summary>
    public class LessonPlannerStatusList
    {
        public string Status { get; set; }
        public int Id { get; set; }
        public string CreatedOn { get; set; }
        public int SchoolId { get; set; }
        public int IsActive { get; set; }
        public int CreatedBy { get; set; }
        public int UpdatedBy { get; set; }
        public string UpdatedOn { get; set; }
    }

    /// <summary>
    /// A wide row that repeats most fields of LessonPlannerList and adds per-day detail
    /// (LessonDate, ChapterName, Status, teacher response) and progress fields (done, NotDone,
    /// totalworkingdays, Percentage). Percentage is a string and is not computed from done and
    /// NotDone in this class.
    /// </summary>
    public class LessonPlannerDateList1
    {
        public string CategoryName { get; set; }
        public string WeekName { get; set; }
        public string Homework { get; set; }
        public int StaffId { get; set; }
        public int WeekId { get; set; }
        public int ChapterId { get; set; }
        public string DesignationName { get; set; }
        public string Percentage { get; set; }
        public int NotDone { get; set; }
        public int done { get; set; }
        public int totalworkingdays { get; set; }
        public string SubjectName { get; set; }
   
        /// <summary>
        /// Staff is an int separate from StaffId and TeacherId, and none of the three is copied
        /// from another here.
        /// </summary>
        public int Staff { get; set; }
        public int Id { get; set; }
        public int LessonMasterId { get; set; }
        public string LessonDate { get; set; }
        public string ChapterName { get; set; }
        public string Description { get; set; }
        public string Remarks { get; set; }
        public string Status { get; set; }
        public string IsEvent { get; set; }
        public string IsHoliday { get; set; }
        public string TeacherResponse { get; set; }
        public string TeacherResponseDate { get; set; }
        public string TeacherRemarks { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        public int TeacherId { get; set; }
        public string StaffName { get; set; }
        public string MobileNo1 { get; set; }
        public string StaffCode { get; set; }
        public string ImagePath { get; set; }
        public int SubjectId { get; set; }
        public string Subject { get; set; }
        public string LessionName { get; set; }
        public string FromDate { get; set; }
        public string ToDate { get; set; }
        public string UploadDate { get; set; }
        public string LessionStatus { get; set; }



    }

    /// <summary>
    /// Both the date and Resion are strings, and the date is not parsed or checked here.
    /// </summary>
    public class HolidayEventDate
    {

        public string Date { get; set; }
        public string Resion { get; set; }


    }
}
