/*
 * DailyV is one row of a daily transaction report: its properties carry DisplayName labels for
 * display, and GetPaymentDetails fills a list of them from the daily_transaction table through the
 * epsEntities1 Entity Framework context. The method always filters on a posted-date window. It can
 * also filter on a transporter id, a width range, or both. It then projects each row into a DailyV
 * and sorts by posted date. It returns null rather than an empty list when nothing matches.
 */
namespace BusinessLayer.BusinessEntities.Transporter
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Linq;

    public class DailyV
    {
        /// <summary>
        /// The query always sets SNO to 0, so any row numbering has to be applied to the returned
        /// list afterwards.
        /// </summary>
        [DisplayName("SNo")]
        public long SNO { get; set; }

        [DisplayName("Application No")]
        public string Application_No { get; set; }

        /// <summary>
        /// Application_Date is a string copied from posted_date1, while Posted_Date below holds the
        /// posted_date value as a DateTime used for filtering and sorting.
        /// </summary>
        [DisplayName("Application Date")]
        public string Application_Date { get; set; }

        [DisplayName("Transporter Name")]
        public string Transporter_Name { get; set; }

        [DisplayName("Cargo Type")]
        public string Cargo_Type { get; set; }

        [DisplayName("Cargo Details")]
        public string Cargo_Details { get; set; }

        [DisplayName("Truck Number")]
        public string Truck_Number { get; set; }

        [DisplayName("Axle Config")]
        public string Axle_Config { get; set; }

        [DisplayName("Length")]
        public decimal Length { get; set; }

        [DisplayName("Width")]
        public decimal Width { get; set; }

        [DisplayName("Height")]
        public decimal Height { get; set; }

        [DisplayName("GVM")]
        public long GVM { get; set; }

        [DisplayName("Route From")]
        public string Route_From { get; set; }

        [DisplayName("Route To")]
        public string Route_To { get; set; }

        [DisplayName("Route Via")]
        public string Route_Via { get; set; }

        [DisplayName("Status")]
        public string Status { get; set; }

        [DisplayName("Posted Date")]
        public DateTime Posted_Date { get; set; }

        /// <summary>
        /// Arguments: tid 0 means every transporter, and width "0" means no width filter. Any other
        /// width is read as "from-to", so "2.5-3.5" gives widthFrom 2.5 and widthTo 3.5. A width
        /// with no dash, such as "3", gives 3 for both ends.
        /// </summary>
        public List<DailyV> GetPaymentDetails(DateTime frm, DateTime to, long tid, string width)
        {
            // Widens the upper bound by one day so rows posted later on the `to` day pass the
            // filter. If `to` is a midnight, add is the following midnight, and a row posted
            // exactly at that moment is also included because the test is <=.
            DateTime add = to.AddDays(1);
            // Parsing happens before the branch, so even "0" is converted (to 0 and 0). A null
            // width throws at Split, and a non-numeric part makes Convert.ToDecimal throw a
            // FormatException under the current culture.
            decimal widthFrom = Convert.ToDecimal(width.Split('-').First());
            decimal widthTo = Convert.ToDecimal(width.Split('-').Last());
            // The context is disposed when this block ends, so each branch calls ToList inside it
            // to run the query while the connection is still usable.
            using (DataLayer.EDMX.epsEntities1 entity = new DataLayer.EDMX.epsEntities1())
            {
                // The four branches cover every combination of the two optional filters. They
                // differ only in their Where clause and share the same projection and ordering.
                if (tid == 0 && width == "0")
                {
                    var data = entity.daily_transaction.Where(c => c.posted_date >= frm && c.posted_date <= add).Select(c => new DailyV()
                    {
                        SNO = 0,
                        Application_No = c.permit_app_no,
                        Application_Date = c.posted_date1,
                        Transporter_Name = c.transporter_name,
                        Cargo_Type = c.cargo,
                        Cargo_Details = c.cargo_details,
                        Truck_Number = c.registration_no,
                        Axle_Config = c.axle_configuration,
                        Length = (decimal)c.total_length,
                        Width = (decimal)c.total_width,
                        Height = (decimal)c.total_height,
                        GVM = (long)c.total_weight,
                        Route_From = c.route_from,
                        Route_To = c.route_to,
                        Route_Via = c.route_via,
                        Status = c.status,
                        Posted_Date = (DateTime)c.posted_date
                    }).OrderBy(a => a.Posted_Date);
                    // ToList executes the query, and an empty result is turned into null, so
                    // callers must check for null rather than for Count == 0.
                    var results = data.ToList();
                    return results != null && results.Count > 0 ? results : null;
                }
                else if (tid != 0 && width == "0")
                {
                    // Same date window, narrowed to rows whose transporter_id equals tid.
                    var data = entity.daily_transaction.Where(c => c.posted_date >= frm && c.posted_date <= add && c.transporter_id == tid).Select(c => new DailyV()
                    {
                        SNO = 0,
                        Application_No = c.permit_app_no,
                        Application_Date = c.posted_date1,
                        Transporter_Name = c.transporter_name,
                        Cargo_Type = c.cargo,
                        Cargo_Details = c.cargo_details,
                        Truck_Number = c.registration_no,
                        Axle_Config = c.axle_configuration,
                        Length = (decimal)c.total_length,
                        Width = (decimal)c.total_width,
                        Height = (decimal)c.total_height,
                        GVM = (long)c.total_weight,
                        Route_From = c.route_from,
                        Route_To = c.route_to,
                        Route_Via = c.route_via,
                        Status = c.status,
                        Posted_Date = (DateTime)c.posted_date
                    }).OrderBy(a => a.Posted_Date);
                    var results = data.ToList();
                    return results != null && results.Count > 0 ? results : null;
                }
                else if (tid == 0 && width != "0")
                {
                    // Width filter only: total_width must fall between widthFrom and widthTo, and
                    // both ends count, so "3-3" keeps rows whose width is exactly 3.
                    var data = entity.daily_transaction.Where(c => c.posted_date >= frm && c.posted_date <= add && c.total_width >= widthFrom && c.total_width <= widthTo).Select(c => new DailyV()
                    {
                        SNO = 0,
                        Application_No = c.permit_app_no,
                        Application_Date = c.posted_date1,
                        Transporter_Name = c.transporter_name,
                        Cargo_Type = c.cargo,
                        Cargo_Details = c.cargo_details,
                        Truck_Number = c.registration_no,
                        Axle_Config = c.axle_configuration,
                        Length = (decimal)c.total_length,
                        Width = (decimal)c.total_width,
                        Height = (decimal)c.total_height,
                        GVM = (long)c.total_weight,
                        Route_From = c.route_from,
                        Route_To = c.route_to,
                        Route_Via = c.route_via,
                        Status = c.status,
                        Posted_Date = (DateTime)c.posted_date
                    }).OrderBy(a => a.Posted_Date);
                    var results = data.ToList();
                    return results != null && results.Count > 0 ? results : null;
                }
                else
                {
                    // Both filters apply together: the row must match the transporter id and also
                    // fall within the inclusive width range.
                    var data = entity.daily_transaction.Where(c => c.posted_date >= frm && c.posted_date <= add && c.transporter_id == tid && c.total_width >= widthFrom && c.total_width <= widthTo).Select(c => new DailyV()
                    {
                        SNO = 0,
                        Application_No = c.permit_app_no,
                        Application_Date = c.posted_date1,
                        Transporter_Name = c.transporter_name,
                        Cargo_Type = c.cargo,
                        Cargo_Details = c.cargo_details,
                        Truck_Number = c.registration_no,
                        Axle_Config = c.axle_configuration,
                        Length = (decimal)c.total_length,
                        Width = (decimal)c.total_width,
                        Height = (decimal)c.total_height,
                        GVM = (long)c.total_weight,
                        Route_From = c.route_from,
                        Route_To = c.route_to,
                        Route_Via = c.route_via,
                        Status = c.status,
                        Posted_Date = (DateTime)c.posted_date
                    }).OrderBy(a => a.Posted_Date);
                    var results = data.ToList();
                    return results != null && results.Count > 0 ? results : null;
                }
            }
        }
    }
}
