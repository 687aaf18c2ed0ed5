/*
 * Gathers one student's personal, class and exam details together with the branch's name, logo,
 * signature, contact and affiliation fields, so a single row carries both student and branch data.
 */
namespace BusinessLayer.GALMEVIO.BO
{
    public class StudentDetailsList
    {
        /// <summary>
        /// StudentId is a string here, while BranchId and RollNo are ints.
        /// </summary>
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        /// <summary>
        /// DOB and ExamTime are text, so this type does no date or time parsing.
        /// </summary>
        public string DOB { get; set; }
        public string AdmissionNumber { get; set; }
        public string ClassMasterName { get; set; }
        public string SectionName { get; set; }
        public int BranchId { get; set; }
        public string ExaminationName { get; set; }
        public string ExaminationCenter { get; set; }
        public string ExamTime { get; set; }
        public int RollNo { get; set; }
        public string ImagePath { get; set; }
        public string BranchName { get; set; }
        public string BranchLogo { get; set; }
        public string TeacherSignaturePath { get; set; }
        public string EmailId { get; set; }
        public string MobileNo1 { get; set; }
        public string AddressLine1 { get; set; }
        public string StudentAddress { get; set; }
        public string Session { get; set; }
        public string WebsiteUrl { get; set; }
        public string AffiliationNo { get; set; }
    }
}
