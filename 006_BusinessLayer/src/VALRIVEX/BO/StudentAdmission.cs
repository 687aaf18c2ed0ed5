/*
 * Declares the admission data types. StudentAdmission extends StudentEnquiry with promotion source
 * and target, admission fields and several student lists. Small helper records hold a single
 * student id, an id with an admission number, or a full row used during promotion.
 * ResponseStudentAdmission returns admissions with a code, a message and a count.
 * ExcelStudentAdmission extends ExcelStudentEnquiry with registration and transaction fields for
 * an import row.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data.SqlClient;

namespace BusinessLayer.VALRIVEX.BO
{
    public class StudentAdmission : StudentEnquiry
    {

        public string RemarksINS { get; set; }
        /// <summary>
        /// The property has the same name as its element type; C# allows this and resolves the name
        /// to the property or the type by context.
        /// </summary>
        public List<StudentIdList> StudentIdList { get; set; }
        public List<StudentIdList2> StudentIdList2 { get; set; }
        public List<StudentDetailPromote> StudentDetailPromoteList { get; set; }
        /// <summary>
        /// The From and To sides each carry branch, class and section ids as ints, and equal values
        /// on both sides are not rejected here.
        /// </summary>
        public int BranchFrom { get; set; }
        public int ClassFrom { get; set; }
        public string PromotionText { get; set; }
        public int SectionFrom { get; set; }
        public int BranchTo { get; set; }
        public int ClassTo { get; set; }
        public int SectionTo { get; set; }
        public string Action { get; set; }
        public string dtasstring { get; set; }
        public int IsAdmissionActive { get; set; }
        public string AdmissionDate { get; set; }
        public string AdmissionNo { get; set; }
        /// <summary>
        /// lstRegExcel is null until assigned, and each element also carries the members inherited
        /// from ExcelStudentEnquiry.
        /// </summary>
        public List<ExcelStudentAdmission> lstRegExcel { get; set; }
    }

    public class StudentIdList
    {
        public int StudentId { get; set; }
    }

    /// <summary>
    /// Pairs a student id with that student's admission number held as text.
    /// </summary>
    public class StudentIdList2
    {
        public int StudentId { get; set; }
        public string AdmissionNo { get; set; }
    }


    public class StudentDetailPromote
    {
        public int StudentMasterId { get; set; }
        public string StudentName { get; set; }
        public string EnrollmentNo { get; set; }
        public string Gender { get; set; }
        public int GenderId { get; set; }
        public string CurrentClassName { get; set; }
        public int CurrentClassId { get; set; }
        public string SectionName { get; set; }
        public int SectionId { get; set; }
        public string CityName { get; set; }
        public int CityId { get; set; }
        public string MobileNo1 { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string DOB { get; set; }
        public string RollNo { get; set; }
        public string AdmissionDate { get; set; }
        public string AdmissionNo { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
    }

    public class ResponseStudentAdmission
    {
        public List<StudentAdmission> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }

    public class ExcelStudentAdmission : ExcelStudentEnquiry
    {

        public string TransactionType { get; set; }
        public string RegistrationNo { get; set; }
        public string Remarks { get; set; }
        /// <summary>
        /// Amount is text, so a non-numeric value is stored unchanged and must be parsed before any
        /// arithmetic.
        /// </summary>
        public string Amount { get; set; }
        public int RegistrationID { get; set; }
        public string RegistrationDate { get; set; }
        public int IsRegistrationActive { get; set; }
        public string EnrollmentNo { get; set; }
    }
}
