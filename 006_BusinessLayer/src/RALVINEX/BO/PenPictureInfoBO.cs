/*
 * Data holders for a per-student profile record. PenPictureInfoBO carries identifiers, names,
 * session, remarks and text sections, plus four nested lists for medical details, sub-category
 * statuses, status entries and aptitude rows. ResponsePenPictureInfoBO wraps a list of them with a
 * code, message and record count. None of the classes has behaviour, so any agreement between the
 * scalar fields and the lists is up to the code that fills them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.RALVINEX.BO
{
    public class PenPictureInfoBO
    {
       
        public string Action { get; set; }
        public int BranchId { get; set; }
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int ClassId { get; set; }
        public int StatusId { get; set; }
        
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        /// <summary>
        /// RollNo is an int here, whereas the settings row classes keep RollNo as a string.
        /// </summary>
        public int RollNo { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string SiblingName { get; set; }
        public string SiblingClass { get; set; }
        public string Session { get; set; }
        public int CategoryId { get; set; }
        public string TeacherRemark { get; set; }
        public string Scholastic { get; set; }
        public string CoScholastic { get; set; }
        public string COUNSELLORRECORD { get; set; }
        public string CreatedBy { get; set; }
        /// <summary>
        /// CreatedBy and CreatedOn are plain strings, so this class does no date parsing or format
        /// checking.
        /// </summary>
        public string CreatedOn { get; set; }

        public List<penPictureMedicalDeatils> penPictureMedicalDeatilsList { get; set; }
        public List<penPictureSubcategoryStatus> penPictureSubcategoryStatusList { get; set; }
        public List<StatusList> StatusListList { get; set; }
        public List<AptitudeAchievements> aptitudeAchievementsList { get; set; }
    }
    /// <summary>
    /// StatusList and penPictureSubcategoryStatus both hold proficient and developing integers per
    /// sub-category but spell developing with different case, so mapping code must name each
    /// property exactly as written.
    /// </summary>
    public class StatusList
    {
        public int SubCategoryId { get; set; }
        public int Proficient { get; set; }
        public int developing { get; set; }

    }
    public class ResponsePenPictureInfoBO
    {
        public List<PenPictureInfoBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class AptitudeAchievements
    {
        public int StudentId { get; set; }
        public string StudentName { get; set; }
        public int ClassId { get; set; }
        public string ClassName { get; set; }
        public int SectionId { get; set; }
        public string SectionName { get; set; }
        /// <summary>
        /// Evaluation holds a number and Evaluation_Parm a separate string; nothing here ties the
        /// two together.
        /// </summary>
        public int Evaluation { get; set; }
        public string Evaluation_Parm { get; set; }
        public string Sports { get; set; }
        public string Swimming { get; set; }
        public string Dramatics { get; set; }
        public string Debate_Recitation { get; set; }
        public string Others { get; set; }
    }
    public class penPictureMedicalDeatils
    {
        public int Id { get; set; }
        public string BloodGroup { get; set; }
        public string TodayDisease { get; set; }
        public string Medician { get; set; }
    }
    public class penPictureSubcategoryStatus
    {
        public int CategoryId { get; set; }
        public string CategoryName { get; set; }
        public int SubCategoryId { get; set; }
        public string SubCategoryName { get; set; }
        public int StatusId { get; set; }
        public int Developing { get; set; }
        public int Proficient { get; set; }
    }
}
