/*
 * Collects the inputs and outputs of transport reports. The request type holds filters (branch,
 * class, category, month, route and terminal), three result lists, and a large block of staff
 * profile fields, so one object serves both as a report query and as a staff detail record. The
 * result row types cover student lists and transport totals. The response wrapper lists request
 * objects with a code, message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportReportBO
    {
        public List<StudentTransportNotUseInMonthList> StudentTransportNotUseInMonthList { get; set; }
        public List<StudentRouteTerminalWiseWithPickupandDroptimeList> StudentRouteTerminalWiseWithPickupandDroptimeList { get; set; }
        public List<TotalTransportreportList> TotalTransportreportList { get; set; }
        public int BranchId { get; set; }
        public int ClassId { get; set; }
        public int CategoryId { get; set; }
        public int MonthId { get; set; }
        public int RouteId { get; set; }
        public int TerminalId { get; set; }
        /// <summary>
        /// dtasstring is a free string; nothing here parses it.
        /// </summary>
        public string dtasstring { get; set; }

        /// <summary>
        /// From here on the fields describe one staff member; in this type they have no link to the
        /// report filters above.
        /// </summary>
        public int StaffMasterId { get; set; }
        public string StaffCode { get; set; }
        public string JoiningDate { get; set; }
        public string StaffName { get; set; }
        public string MobileNo1 { get; set; }
        public string MobileNo2 { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        /// <summary>
        /// Identity numbers and document fields are plain strings; nothing here validates them.
        /// </summary>
        public string AadharNo { get; set; }
        public string PanNo { get; set; }
        public string AadharCard { get; set; }
        public string PanCard { get; set; }
        public string OtherDocument { get; set; }
        /// <summary>
        /// OtherDocId is a string, unlike the int StaffMasterId.
        /// </summary>
        public string OtherDocId { get; set; }
        public string OtherDocumentPic { get; set; }
        public string Gender { get; set; }
        public string StaffCategory { get; set; }
        public string AssignedRoute { get; set; }
        public string AssignedBus { get; set; }
        public string DesignationName { get; set; }
        public string EmergencyMobileNo { get; set; }
        public string DOB { get; set; }
        public string FatherName { get; set; }
        public string MotherName { get; set; }
        public string FamilyId { get; set; }
        public string OtherDetails { get; set; }
        public string Qualification { get; set; }
        public string EmailId { get; set; }
        public string StaffType { get; set; }
        public string AppAccessType { get; set; }
    }

    public class ResponseTransportReportBO
    {
        public List<TransportReportBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    /// <summary>
    /// The totals are strings, so adding or comparing them needs a conversion; NoData is a separate
    /// text field beside them.
    /// </summary>
    public class TotalTransportreportList
    {
        public string ActiveTransport { get; set; }
        public string DeActiveTransport { get; set; }
        public string TotalTransport { get; set; }
        public string NoData { get; set; }
    }

    /// <summary>
    /// Student row with contact and class details and a single MobileNo, unlike the two-number row
    /// below.
    /// </summary>
    public class StudentTransportNotUseInMonthList
    {
        public string StudentId { get; set; }
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string AddressLine1 { get; set; }
        public string AddressLine2 { get; set; }
        public string ImagePath { get; set; }
        public string MobileNo { get; set; }
    }

    /// <summary>
    /// Route and terminal fees are separate strings; any combined fee has to be computed by the
    /// reader.
    /// </summary>
    public class StudentRouteTerminalWiseWithPickupandDroptimeList
    {
        public string StudentName { get; set; }
        public string FatherName { get; set; }
        public string RollNo { get; set; }
        public string AdmissionNumber { get; set; }
        public string ClassName { get; set; }
        public string SectionName { get; set; }
        public string RouteName { get; set; }
        public string RouteFeeAmount { get; set; }
        public string TerminalName { get; set; }
        public string TerminalFeeAmount { get; set; }
        public string PickUpTime { get; set; }
        public string DropTime { get; set; }
        /// <summary>
        /// MoibileNo1 and MoibileNo2 keep this spelling, unlike MobileNo elsewhere, so name-based
        /// binding must use them as written.
        /// </summary>
        public string MoibileNo1 { get; set; }
        public string MoibileNo2 { get; set; }
        public string Address { get; set; }
    }
}
