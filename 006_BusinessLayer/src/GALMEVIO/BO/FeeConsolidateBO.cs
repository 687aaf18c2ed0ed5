/*
 * Two plain data carriers for consolidated fee data: FeeConsolidateList holds one student's
 * challan and payment references plus one string column per fee head, and FeeDetailsRemarksList
 * ties a remark to a student and a challan number. Neither class has logic; every member is a
 * public auto-property, so an unset string stays null and an unset int stays 0.
 */
using System.Web;
using static System.Collections.Specialized.BitVector32;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Serialization;
using System.Security.Cryptography;

namespace BusinessLayer.GALMEVIO.BO
{
    /// <summary>
    /// Only the three location ids are ints. Every other field, including each fee head amount,
    /// Total and TotalDue, is a string, so amounts must be parsed before they can be summed or
    /// compared. A null or empty amount has to be handled by the caller, because nothing here turns
    /// it into zero.
    /// </summary>
    public class FeeConsolidateList
    {
        public int BranchId { get; set; }
        public int Classid { get; set; }
        public int sectionid { get; set; }
        public string StudentId { get; set; }
        public string Months { get; set; }
        public string ChallanType { get; set; }
        public string AdmissionNumber { get; set; }
        public string QuarterId { get; set; }
        public string Challan { get; set; }
        public string PaidDate { get; set; }
        public string ClearDate { get; set; }
        public string TransactionId { get; set; }
        public string ChequeNo { get; set; }
        public string AdmissionFee { get; set; }
        public string Arrear { get; set; }
        public string Bonafide { get; set; }
        public string DiaryandIDcardCharges { get; set; }
        public string LateFine { get; set; }
        public string Migration { get; set; }
        public string MISC { get; set; }
        public string Other { get; set; }
        public string Preliminary { get; set; }
        public string ProspectusFee { get; set; }
        public string RegistrationFee { get; set; }
        public string RunningMaintenanceCharges { get; set; }
        public string Security { get; set; }
        public string StudentActivityFee { get; set; }
        public string TransferCertificate { get; set; }
        public string Transport { get; set; }
        public string TransportFee { get; set; }
        public string TuitionFee { get; set; }
        public string Total { get; set; }
        public string TotalDue { get; set; }
    }
    /// <summary>
    /// Both keys are strings, the same type as StudentId and Challan in FeeConsolidateList, so rows
    /// of the two types can be paired without conversion.
    /// </summary>
    public class FeeDetailsRemarksList
    {
        public string RStudentID { get; set; }
        public string Remarks { get; set; }
        public string ChallanNo { get; set; }

    }
}
