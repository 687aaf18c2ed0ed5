/*
 * Data holders for alumni registration: one type carries a person's registration details together
 * with event fields, and a response wrapper returns a list of them with a code, a message and a
 * count.
 */
using BusinessLayer.CommonClass;
using System.Collections.Generic;
namespace BusinessLayer.VALRIVEX.BO
{
    /// <summary>
    /// Every field except BranchId and EventId is a string, including DOB, GenderID, Date and Time,
    /// so callers parse or format those values themselves.
    /// </summary>
    public class AlumniRegistrationBO
    {
        public int BranchId { get; set; }
        public string Alumni_Reg_ID { get; set; }
        public string BranchName { get; set; }
        public string AdmNo { get; set; }
        public string PassoutYear { get; set; }
        public string PassoutClass { get; set; }
        public string PassoutSection { get; set; }
        public string Name { get; set; }
        public string FName { get; set; }
        public string MName { get; set; }
        public string GenderID { get; set; }
        public string GenderName { get; set; }
        public string DOB { get; set; }
        public string Email { get; set; }
        public string MobileNo { get; set; }
        public string TelResidence { get; set; }
        public string TelOffice { get; set; }
        public string PresentOccupation { get; set; }
        public string Designation { get; set; }
        public string ResidentialAddress { get; set; }
        public string OfficialAddress { get; set; }
        public string AcademicAchievements { get; set; }
        public string OtherAchievements { get; set; }
        public string ProfileImage { get; set; }
        public string Username { get; set; }
        public string Password { get; set; }
        public string Status { get; set; }
        /// <summary>
        /// Action is carried with the data, matching the Action-driven request objects elsewhere in
        /// this layer.
        /// </summary>
        public string Action { get; set; }
     
        public string EventYear  { get; set; }
        public string EventName { get; set; }
        public string Des { get; set; }
        public string Fee{ get; set; }
        public string Date { get; set; }
        public string Time { get; set; }
        public string Attachment { get; set; }
        public int EventId { get; set; }
    }

    //  Respons Object for Response Master.
    public class ResponseAlumniRegistrationBO
    {
        /// <summary>
        /// Not initialised, so it stays null unless the code that builds the response assigns it;
        /// RecordCount is set separately.
        /// </summary>
        public List<AlumniRegistrationBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
}
