/*
 * Holds one permit application record as a plain data carrier with no behaviour. Every member is
 * an auto-property, so nothing checks ranges, formats or whether related fields agree.
 */
using System;

namespace BusinessLayer.BusinessEntities.Audit
{
    /// <summary>
    /// There is no access modifier, so the class is internal and visible only inside its own
    /// assembly.
    /// </summary>
    class Audit_Permit
    {
        public long Application_No { get; set; }
        public string Permit_Application_No { get; set; }
        /// <summary>
        /// Non-nullable DateTime fields default to DateTime.MinValue when unset. A reader cannot
        /// tell a missing date from that value.
        /// </summary>
        public DateTime Application_Date { get; set; }
        public string Cargo_Type { get; set; }
        public string Truck_Type { get; set; }
        public string Truck_No { get; set; }
        public string Designation { get; set; }
        public string Trailer_No { get; set; }
        public string Axel_Configuration { get; set; }
        /// <summary>
        /// The three dimensions are decimals with no enforced unit and default to 0.
        /// </summary>
        public decimal Total_Width { get; set; }
        public decimal Total_Height { get; set; }
        public decimal Total_Length { get; set; }
        /// <summary>
        /// Total_Weight is a long while the axle weights below are ints. Nothing in the class ties
        /// the total to their sum.
        /// </summary>
        public long Total_Weight { get; set; }
        public string Cargo_Details { get; set; }
        public string Route_From { get; set; }
        public string Route_To { get; set; }
        public string Route_Via { get; set; }
        /// <summary>
        /// Each document field is paired with a content-type field further down. Zallalin_Required
        /// goes with Zallalin_CT and Weight_Ticket goes with Weight_CT.
        /// </summary>
        public string Zallalin_Required { get; set; }
        public string Weight_Ticket { get; set; }
        /// <summary>
        /// This count is not linked to how many of the two escort type and number pairs below are
        /// filled.
        /// </summary>
        public long No_Of_Escor_Veh { get; set; }
        public string Escort_Veh_Type1 { get; set; }
        public string Escort_Veh_No1 { get; set; }
        public string Escort_Veh_Type2 { get; set; }
        public string Escort_Veh_No2 { get; set; }
        public string Letter_Trafic_Police { get; set; }
        public string Survey_Route_Report { get; set; }
        public string Advertisement { get; set; }
        public string Cargo_Drawings { get; set; }
        public string Status { get; set; }
        public string Posted_By { get; set; }
        public long Transporter_ID { get; set; }
        public DateTime Posted_Date { get; set; }
        public DateTime Amendment_Date { get; set; }
        public int Axel_Weight { get; set; }
        public int Axel_Weight1 { get; set; }
        public int Axel_Weight2 { get; set; }
        public int Axel_Weight3 { get; set; }
        public int Axel_Weight4 { get; set; }
        public long Escort1 { get; set; }
        public long Escort2 { get; set; }

        public long AuditBy { get; set; }
        public long No_Polices { get; set; }
        public long No_Vehicles { get; set; }

        /// <summary>
        /// The content-type strings default to null, just like their paired document fields.
        /// </summary>
        public string Zallalin_CT { get; set; }
        public string Weight_CT { get; set; }
        public string Police_CT { get; set; }
        public string Survey_CT { get; set; }
        public string Advg_CT { get; set; }
        public string Drawings_CT { get; set; }
    }
}
