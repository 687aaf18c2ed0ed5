/*
 * Carries one staff appraisal as settable properties, mixing free-text answers, identity fields
 * and integer scores, and ResponseAppraisalFormBO returns a list of such forms with a response
 * code, a message and a record count. StaffIdListForAppraisal is a small class holding only a
 * StaffId. No member validates or derives anything, so every rule on the values lives with
 * whatever code fills or reads them.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class AppraisalFormBO
    {
        public string PlanningAndPreparation { get; set; }
        public string WorkInterest { get; set; }
        public string HomeworkChecking { get; set; }
        public string AnySpecialTask { get; set; }
        public string SpecialAchievements { get; set; }
        public string CoCurricularActivities { get; set; }
        public string AdviceFromPrincipal { get; set; }
        public string CheckedByPrincipal { get; set; }
        public string ParentsComplaint { get; set; }
        public string WorkshopsAndWebinars { get; set; }
        public string ClassDiscipline { get; set; }
        public string RelationWithStudents { get; set; }
        public string RelationWithColleagues { get; set; }
        public string LearningHabit { get; set; }
        public string SpecifiedDutyAssigned { get; set; }
        public string Results { get; set; }
        public string ClassMasterName { get; set; }
        public string SubjectName { get; set; }       
        /// <summary>
        /// StaffId, BranchId and CreatedBy are non-nullable ints, so an unset value reads as 0 and
        /// cannot be told apart from an explicit 0.
        /// </summary>
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public string Action { get; set; }
        public int CreatedBy { get; set; }
        public string IpAddress { get; set; }
        public string Session { get; set; }
        public string ClassSubTaught { get; set; }
        public string Punctuality { get; set; }
        public string Planning { get; set; }
        public string Effectiveness { get; set; }
        public string Interest { get; set; }
        public string HomeWork { get; set; }
        public string ClassControl { get; set; }
        /// <summary>
        /// RelationWithStudent is a different property from RelationWithStudents, so a value
        /// written to one is not visible through the other.
        /// </summary>
        public string RelationWithStudent { get; set; }
        public string RelationWithStaff { get; set; }
        public string RelationWithHead { get; set; }
        public string Learning { get; set; }
        public string AnyAdditionalDuty { get; set; }
        public string IfYes { get; set; }

        public string Webinar { get; set; }
        public string Frequently { get; set; }
        public string AnyOtherInfo { get; set; }
        public string EmployeeStatus { get; set; }
        /// <summary>
        /// StaffCategoryId is a string here, so it must be parsed before it is used as a number.
        /// </summary>
        public string StaffCategoryId { get; set; }
        public string FromMonth { get; set; }
        public string ToMonth { get; set; }
        public string FatherName { get; set; }
        public string JoiningDate { get; set; }
        public string StaffName { get; set; }
        public string EmergencyMobileNo { get; set; }
        public string DesignationName { get; set; }
        public string Qualification { get; set; }

        /// <summary>
        /// The list holds StaffIdList elements. The StaffIdListForAppraisal class at the end of
        /// this file is a distinct type and is not what this list holds.
        /// </summary>
        public List<StaffIdList> StaffIdListForAppraisal { get; set; }

        /// <summary>
        /// The scores from here to LibraryVist are ints with no range check, so an unset score
        /// reads as 0 and any int value, negative ones included, is accepted.
        /// </summary>
        public int Confidence { get; set; }
        public int BodyLanguage { get; set; }
        public int AcademicResponsibility { get; set; }
        public int ExecutionofDuty { get; set; }
        public int CommunicationSkills { get; set; }
        public int Preparationand { get; set; }
        public int Implementation { get; set; }
        public int ClassroomManagement { get; set; }
        public int StudentFeedback { get; set; }
        public int WithStudents { get; set; }
        public int WithStaffmember { get; set; }
        public int Involvementinschool { get; set; }
        public int Evaluationwork { get; set; }
        public int AssigmentPreparation { get; set; }
        public int LibraryVist { get; set; }
        public string AdditionalDuty { get; set; }
        public string SeminarAttended { get; set; }
        public string ContributioninProject { get; set; }
        public string OtherInfo { get; set; }
        /// <summary>
        /// ClassSubjectTaught and ClassSubTaught are two independent strings, and copying between
        /// them is left to the caller.
        /// </summary>
        public string ClassSubjectTaught { get; set; }
    }
    public class ResponseAppraisalFormBO
    {
        public List<AppraisalFormBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds only a StaffId, which defaults to 0 when it is not set.
    /// </summary>
    public class StaffIdListForAppraisal
    {
        public int StaffId { get; set; }
    }
}
