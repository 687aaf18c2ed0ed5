/*
 * Data carriers for candidate registration records. CandidateRegistrationBO holds an action, a
 * status, a single id and a list of full CandidateRegistrationList rows, and
 * ResponseCandidateRegistrationBO returns request-shaped objects with a code, a message and a
 * count. There are no methods, so every rule on these values is kept by outside code.
 */
using System;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Request object for the Candidate Registartion module.
    /// </summary>
    public class CandidateRegistrationBO
    {
        public string Action { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// This id also appears on each row, so a request can name one candidate directly or carry
        /// several rows, each with its own id.
        /// </summary>
        public int Candidate_Reg_ID { get; set; }

        /// <summary>
        /// The row list is null until assigned.
        /// </summary>
        public List<CandidateRegistrationList> candidateRegistrationList { get; set; }
    }

    /// <summary>
    /// Response object for the Candidate Registartion module.
    /// </summary>
    public class ResponseCandidateRegistrationBO
    {
        public List<CandidateRegistrationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    /// <summary>
    /// Holds all list of Candidate Registartion module.
    /// </summary>
    public class CandidateRegistrationList
    {
        public int Candidate_Reg_ID { get; set; }
        public int BranchId { get; set; }
        public string Name { get; set; }
        public string FName { get; set; }
        public string MName { get; set; }
        /// <summary>
        /// Gender is held twice, as an int id and as a display name. Nothing here keeps the two
        /// consistent.
        /// </summary>
        public int GenderID { get; set; }
        public string GenderName { get; set; }
        /// <summary>
        /// DOB is a string, so no date format or range is checked in this type.
        /// </summary>
        public string DOB { get; set; }
        public string Nationality { get; set; }
        public string MaritalStatus { get; set; }
        /// <summary>
        /// Phone and email are strings. A string keeps leading zeros and a plus sign that a numeric
        /// type would drop.
        /// </summary>
        public string MobileNo { get; set; }
        public string Email { get; set; }
        /// <summary>
        /// Spouse details are four optional strings that read as null when unset.
        /// </summary>
        public string SpouseName { get; set; }
        public string SpouseAcademicQual { get; set; }
        public string SpouseProfessionalQul { get; set; }
        public string SpousePresentlyEmployed { get; set; }
        /// <summary>
        /// Children are held in exactly three fixed slots of five strings each, so a fourth child
        /// has no place in this shape, and empty slots stay null.
        /// </summary>
        public string ChildOneName { get; set; }
        public string ChildOneGender { get; set; }
        public string ChildOneAge { get; set; }
        public string ChildOneClass { get; set; }
        public string ChildOneSchoolName { get; set; }
        public string ChildTwoName { get; set; }
        public string ChildTwoGender { get; set; }
        public string ChildTwoAge { get; set; }
        public string ChildTwoClass { get; set; }
        public string ChildTwoSchoolName { get; set; }
        public string ChildThreeName { get; set; }
        public string ChildThreeGender { get; set; }
        public string ChildThreeAge { get; set; }
        public string ChildThreeClass { get; set; }
        public string ChildThreeSchoolName { get; set; }
        /// <summary>
        /// Both addresses are single free-text strings, with no split into parts.
        /// </summary>
        public string CorrespondenceAddress { get; set; }
        public string PermanentAddress { get; set; }
        /// <summary>
        /// Photo and signature are strings. What they hold, whether a path or encoded data, is not
        /// fixed here.
        /// </summary>
        public string CandidatePhoto { get; set; }
        public string CandidateSignature { get; set; }
        /// <summary>
        /// Each qualification block uses the same four strings: year, board, subject and percent
        /// marks. Because the percentage is a string, values such as 72.5 or 72.5% are kept as
        /// typed, unparsed.
        /// </summary>
        public string MatricYear { get; set; }
        public string MatricBoard { get; set; }
        public string MatricSubject { get; set; }
        public string MatricPercentMarks { get; set; }
        /// <summary>
        /// The twelfth-grade block follows the same four-field pattern as the matric block above.
        /// </summary>
        public string AISSCTwelvethYear { get; set; }
        public string AISSCTwelvethBoard { get; set; }
        public string AISSCTwelvethSubject { get; set; }
        public string AISSCTwelvethPercentMarks { get; set; }
        public string GraduateYear { get; set; }
        public string GraduateBoard { get; set; }
        public string GraduateSubject { get; set; }
        public string GraduatePercentMarks { get; set; }
        public string PGYear { get; set; }
        public string PGBoard { get; set; }
        public string PGSubject { get; set; }
        public string PGPercentMarks { get; set; }
        public string BEDYear { get; set; }
        public string BEDBoard { get; set; }
        public string BEDSubject { get; set; }
        public string BEDPercentMarks { get; set; }
        public string MEDYear { get; set; }
        public string MEDBoard { get; set; }
        public string MEDSubject { get; set; }
        public string MEDPercentMarks { get; set; }
        public string PHDYear { get; set; }
        public string PHDBoard { get; set; }
        public string PHDSubject { get; set; }
        public string PHDPercentMarks { get; set; }
        /// <summary>
        /// The block for other qualifications uses the same four fields as the fixed ones, so only
        /// one extra qualification fits.
        /// </summary>
        public string OtherQualYear { get; set; }
        public string OtherQualBoard { get; set; }
        public string OtherQualSubject { get; set; }
        public string OtherQualPercentMarks { get; set; }
        /// <summary>
        /// School or college attended and its duration are single strings, not a list.
        /// </summary>
        public string SchoolCollegeAttended { get; set; }
        public string SchoolCollegeDuration { get; set; }
        /// <summary>
        /// Achievements are split into three free-text strings.
        /// </summary>
        public string AchievementsSports { get; set; }
        public string AchievementsCoCurricular { get; set; }
        public string AchievementsOther { get; set; }
        public string NCCNSS { get; set; }
        /// <summary>
        /// Jobs are held in four fixed slots, each with post, address, duration and reason for
        /// change, so a fifth job has no place.
        /// </summary>
        public string JobFirstPost { get; set; }
        public string JobFirstAddress { get; set; }
        public string JobFirstDuration { get; set; }
        public string JobFirstChangeReason { get; set; }
        public string JobSecondPost { get; set; }
        public string JobSecondAddress { get; set; }
        public string JobSecondDuration { get; set; }
        public string JobSecondChangeReason { get; set; }
        public string JobThirdPost { get; set; }
        public string JobThirdAddress { get; set; }
        public string JobThirdDuration { get; set; }
        public string JobThirdChangeReason { get; set; }
        public string JobFourthPost { get; set; }
        public string JobFourthAddress { get; set; }
        public string JobFourthDuration { get; set; }
        public string JobFourthChangeReason { get; set; }
        /// <summary>
        /// Username and Password are plain string properties on the same row as the profile fields,
        /// so any copy of a row carries them.
        /// </summary>
        public string Username { get; set; }
        public string Password { get; set; }
        /// <summary>
        /// Status appears both here and on the request, and nothing links the two values.
        /// </summary>
        public string Status { get; set; }
    }
}
