using System.Web;

namespace BusinessLayer.Transport.BO
{
    /// <summary>
    /// One vehicle row that combines route, terminal, branch and company ids and names with the
    /// vehicle's identity, type, fuel, registration, ownership and assignment details. Descriptive
    /// values such as fuel type, class of vehicle and transport type each pair an int id with its
    /// display text.
    /// </summary>
    public class TransportListForAdmin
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
        /// <summary>
        /// Purchase, upload, manufacturing and first registration dates are all strings, so no date
        /// parsing or checking happens in this class.
        /// </summary>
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
        /// <summary>
        /// SeatingCapacity and MeterReading are strings, not numbers, and the assignment and status
        /// fields hold display text.
        /// </summary>
        public string SeatingCapacity { get; set; }
        public string AssignedDriver { get; set; }
        public string AssignedRoute { get; set; }
        public string CurrentStatus { get; set; }
    }
}
