/*
 * Carries medical records for students and staff. StudentMedicalDetailsBO serves both as a request
 * (Action, ids, one set of profile fields, today's disease and medicine) and as a holder for
 * result lists of profile and history rows for each kind of person. Item entries pair a student
 * with an item id and a quantity, and StudentMedicalHistoryListNew2 is a flat row that puts
 * history text beside an asset name and a quantity. Weight and Height are strings, with no unit or
 * range fixed here.
 */
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.BO
{
    public class StudentMedicalDetailsBO
    {
        public string Action { get; set; }
        public int Id { get; set; }
        public int StudentId { get; set; }
        /// <summary>
        /// StudentId and StaffId are both on the request and both default to 0, and nothing here
        /// makes them exclusive.
        /// </summary>
        public int StaffId { get; set; }
        public int BranchId { get; set; }
        public int CreatedBy { get; set; }

        public string BloodGroup { get; set; }
        public string Weight { get; set; }
        public string SufferingAnyDisease  { get; set; }
        public string eyedisease { get; set; }
        public string AnyTypeAllergy { get; set; }
        public string Height { get; set; }
        public string AnyDisability { get; set; }
        public string AnyRemarks { get; set; }
        public List<StudentMedicalDetailList> studentMedicalDetailList { get; set; }
        public List<StaffMedicalDetailList> staffMedicalDetailList { get; set; }


        /// <summary>
        /// TodayDisease and Medician are single-entry versions of the fields carried in the history
        /// list rows.
        /// </summary>
        public string TodayDisease { get; set; }
        public string Medician { get; set; }
        public List<StudentMedicalHistoryList> studentMedicalHistoryList { get; set; }
        public List<StaffMedicalHistoryList> staffMedicalHistoryList { get; set; }

        public List<StudentMedicalHistoryNew> StudentMedicalHistoryNew { get; set; }
        public List<StudentMedicalHistoryListNew2> StudentMedicalHistoryListNew2 { get; set; }

    }

    public class ResponseStudentMedicalDetailsBO
    {
        public List<StudentMedicalDetailsBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }

    }

    public class StudentMedicalDetailList
    {
        public int Id { get; set; }
        public int StudentId { get; set; }
        public int BranchId { get; set; }

        public string BloodGroup { get; set; }
        public string Weight { get; set; }
        public string SufferingAnyDisease { get; set; }
        public string eyedisease { get; set; }
        public string AnyTypeAllergy { get; set; }
        public string Height { get; set; }
        public string AnyDisability { get; set; }
        public string AnyRemarks { get; set; }
        public string UploadDate { get; set; }
        
    }

    public class StudentMedicalHistoryList
    {
        public int Id { get; set; }   
        public string TodayDisease { get; set; }
        public string Medician { get; set; }
        public string UploadDate { get; set; }
    }

    public class StudentMedicalHistoryNew
    {
        public int Studentid { get; set; }
        public int ItemId { get; set; }
        /// <summary>
        /// Qty is a decimal, while Qty2 in StudentMedicalHistoryListNew2 is a double. Moving a
        /// value between them needs an explicit cast, and a decimal such as 0.1 has no exact double
        /// form.
        /// </summary>
        public decimal Qty { get; set; }
    }

    public class StudentMedicalHistoryListNew2
    {
        public int Id { get; set; }
        public int Studentid { get; set; }
        public string CreateOn { get; set; }
        public string StudentName { get; set; }
        public string BranchName { get; set; }
        public string TodayDisease { get; set; }
        public string Medician { get; set; }
        public string AssetName { get; set; }
        /// <summary>
        /// Id2, MedHisId, Studentid2, ItemId2 and Qty2 are separate properties from Id and
        /// Studentid, so setting one does not set its counterpart.
        /// </summary>
        public int Id2 { get; set; }

        public int MedHisId { get; set; }

        public int Studentid2 { get; set; }
        public int ItemId2 { get; set; }
        public double Qty2 { get; set; }
    }

    /// <summary>
    /// This class has the same fields as StudentMedicalDetailList with StaffId in place of
    /// StudentId, but the two share no base type, so code that handles both must treat them
    /// separately.
    /// </summary>
    public class StaffMedicalDetailList
    {
        public int Id { get; set; }
        public int StaffId { get; set; }
        public int BranchId { get; set; }

        public string BloodGroup { get; set; }
        public string Weight { get; set; }
        public string SufferingAnyDisease { get; set; }
        public string eyedisease { get; set; }
        public string AnyTypeAllergy { get; set; }
        public string Height { get; set; }
        public string AnyDisability { get; set; }
        public string AnyRemarks { get; set; }
        public string UploadDate { get; set; }
    }

    public class StaffMedicalHistoryList
    {
        public int Id { get; set; }
        public string TodayDisease { get; set; }
        public string Medician { get; set; }
        public string UploadDate { get; set; }
    }
}
