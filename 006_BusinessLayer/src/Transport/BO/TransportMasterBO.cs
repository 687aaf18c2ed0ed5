/*
 * Carries vehicle master data: chassis-style numbers, engine details, dates, owner details, type,
 * fuel, capacity and status. The request type serves both as a single vehicle record and as a
 * carrier for route, terminal, round and fee type ids, plus a list of student and month pairs.
 * Display rows use TransportMasterList, which mirrors most vehicle fields and adds branch, company
 * and terminal names and an upload date. The response wrapper lists request objects with a code,
 * message and count.
 */
using System.Collections.Generic;

namespace BusinessLayer.Transport.BO
{
    public class TransportMasterBO
    {
        public List<TransportMasterList> Transportmasterlist { get; set; }
        /// <summary>
        /// Each item pairs a student id with a month id; nothing here prevents duplicate pairs.
        /// </summary>
        public List<StudentIdListnew> StudentIdListnew { get; set; }
        public int RouteMasterId { get; set; }
        public int TerminalId { get; set; }
        public int BranchId { get; set; }
        public int CompanyMasterId { get; set; }
        public int TRSRoundId { get; set; }
        /// <summary>
        /// TransportFeeType is an int code whose values are not defined in this type.
        /// </summary>
        public int TransportFeeType { get; set; }
        public int RouteRoundRelationId { get; set; }
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public string TransportNo { get; set; }
        public string TransportType { get; set; }
        public string TransportCompany { get; set; }
        public string Fueltype { get; set; }
        /// <summary>
        /// Fuel type, vehicle class and transport type each appear twice, as an int id and as a
        /// string name, and nothing here keeps the two in step.
        /// </summary>
        public int FueltypeId { get; set; }
        public string ChesyNo { get; set; }
        public string EngineNo { get; set; }
        public string TierNo { get; set; }
        /// <summary>
        /// All dates are strings with no enforced format.
        /// </summary>
        public string PurchagingDate { get; set; }
        public string Remarks { get; set; }
        public int CreatedBy { get; set; }
        /// <summary>
        /// IsActive is an int here but a string on TransportMasterList rows.
        /// </summary>
        public int IsActive { get; set; }
        public string Action { get; set; }
        public string ManufacturingDate { get; set; }
        public string FirstregistrationDate { get; set; }
        public int ClassOfvehicleId { get; set; }
        public string ClassOfvehicle { get; set; }
        public string Model { get; set; }
        public string MeterReading { get; set; }
        public string LastOwnerName { get; set; }
        public string LastOwnerAddress { get; set; }
        public string OwnerAadharNo { get; set; }
        public string VehicalNeworOld { get; set; }
        public int TransportTypeId { get; set; }
        /// <summary>
        /// SeatingCapacity and MeterReading are strings, so any numeric use needs a conversion.
        /// </summary>
        public string SeatingCapacity { get; set; }
    }
    public class ResponseTransportMasterBO
    {
        public List<TransportMasterBO> responseObject { get; set; }
        public string responseCode { get; set; }
        public string responseMessage { get; set; }
        public int RecordCount { get; set; }
    }
    public class StudentIdListnew
    {
        public int StudentId { get; set; }
        public int MonthId { get; set; }
    }
    /// <summary>
    /// Row form of the vehicle record, with branch, company and terminal names added; it has no
    /// CreatedBy or Action field.
    /// </summary>
    public class TransportMasterList
    {
        public int RouteMasterId { get; set; }
        public int TerminalId { get; set; }
        public string TerminalName { get; set; }
        public int BranchId { get; set; }
        public string BranchName { get; set; }
        public int CompanyMasterId { get; set; }
        public string CompanyName { get; set; }
        public int TransportId { get; set; }
        public string TransportName { get; set; }
        public string TransportNo { get; set; }
        public string TransportType { get; set; }
        public string TransportCompany { get; set; }
        public string Fueltype { get; set; }
        public int FueltypeId { get; set; }
        public string ChesyNo { get; set; }
        public string EngineNo { get; set; }
        public string TierNo { get; set; }
        public string PurchagingDate { get; set; }
        public string Remarks { get; set; }
        public string IsActive { get; set; }
        public string UploadDate { get; set; }
        public string ManufacturingDate { get; set; }
        public string FirstregistrationDate { get; set; }
        public int ClassOfvehicleId { get; set; }
        public string ClassOfvehicle { get; set; }
        public string Model { get; set; }
        public string MeterReading { get; set; }
        public string LastOwnerName { get; set; }
        public string LastOwnerAddress { get; set; }
        public string OwnerAadharNo { get; set; }
        public string VehicalNeworOld { get; set; }
        public int TransportTypeId { get; set; }
        public string SeatingCapacity { get; set; }
    }
}
