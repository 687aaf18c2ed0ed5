/*
 * Wraps a list of IcardRecordBO in the shared response shape and defines two flat record types,
 * one for branch details and one for a person's details. StudentRecord mixes student fields
 * (admission, guardians, transport, house) with staff fields (StaffId, StaffName, designation,
 * joining date). Nothing here requires either set to be filled. Every text field is a string,
 * including dates and phone numbers.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class ResponseIcardRecordBO
    {
        public List<IcardRecordBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
     }

    public class BranchRecord
    {
        public string BranchName { get; set;}
        public string BranchCode { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string Pincode { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string SocityName { get; set; }
        public string AffilatedBy { get; set; }
        public string EmailId { get; set; }
        /// <summary>
        /// WebsiteUrl and WebURL are two separate properties, so setting one leaves the other null.
        /// </summary>
        public string WebsiteUrl { get; set; }
        public string RegistrationNumber { get; set; }
        public string WebURL { get; set; }
        public string BranchLogo { get; set; }
        public string LandlineNo { get; set; }
        /// <summary>
        /// TeacherSignaturePath is kept with the branch details rather than on a person record.
        /// </summary>
        public string TeacherSignaturePath { get; set; }
        public string AffiliationNo { get; set; }
        public string Session { get; set; }
        public string SchoolCode { get; set; }

    }
    public class StudentRecord
    {
        public string MedicalConditions { get; set; }
        public string Allergies { get; set; }
        public string Gender { get; set; }
        /// <summary>
        /// StaffId and StudentId are ints that default to 0, so a 0 read from either is also what
        /// an unset id looks like.
        /// </summary>
        public int StaffId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AdmissionNumber { get; set; }
        public string ImagePath { get; set; }
        public string RollNo { get; set; }
        /// <summary>
        /// DOB, like JoiningDate and AdmissionDate below, is a string, so no date format is
        /// enforced here.
        /// </summary>
        public string DOB { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string AadharNumber { get; set; }
        public string BloodGroup { get; set; }
        public string StaffName { get; set; }
        public string StaffCategory { get; set; }
        public string DesignationName { get; set; }
        public string HusbandName { get; set; }
        public string JoiningDate { get; set; }
        public int StudentId { get; set; }
        public string FatherImage { get; set; }
        public string MotherImage { get; set; }
        public string GuardianImage1 { get; set; }
        public string GuardianImage2 { get; set; }
        public string Village { get; set; }
        public string Route { get; set; }
        public string Guardian1Name { get; set; }
        public string Guardian1Mobile { get; set; }
        public string Guardian1Relation { get; set; }
        public string Guardian2Name { get; set; }
        public string Guardian2Mobile { get; set; }
        public string Guardian2Relation { get; set; }
        /// <summary>
        /// TransportId is an int while Route and BusNo are strings, so the id and the display text
        /// are held apart and nothing keeps them in step.
        /// </summary>
        public int TransportId { get; set; }
        public string AdmisionType { get; set; }
        public string AdmissionDate { get; set; }
        public string BusNo { get; set; }
        public string Game { get; set; }
        public string HouseName { get; set; }
        public string HostelNo { get; set; }
        public string ApaarId { get; set; }

        }
}
