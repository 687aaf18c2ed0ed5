/*
 * Reports_Daily_Monthly serves both as the report row type and as the class that runs the report
 * queries. Each method opens its own epsEntities1 context, fills only the properties its report
 * needs, and disposes the context before returning. The list methods run their queries with ToList
 * inside the using block, so callers receive objects already in memory. They return null instead
 * of an empty list, and no state is shared between calls.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer;
using DataLayer.EDMX;
using System.Data;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Reports_Daily_Monthly
    {
        /// <summary>
        /// Filled only by GetCategoryDetails, together with Width_From and Width_To; the other
        /// queries leave it at zero.
        /// </summary>
        public long Dim_Cat_Sno { get; set; }
        public decimal Width_From { get; set; }
        public decimal Width_To { get; set; }
        public long Application_No { get; set; }
        public long Permit_No { get; set; }
        public string Permit_Application_No { get; set; }
        public string Transporter_Name { get; set; }
        public string Transporter_Address { get; set; }
        public string Transporter_Contact { get; set; }
        /// <summary>
        /// Filled only by GetTransporterDetails, which also sorts its rows by this value.
        /// </summary>
        public long Transporter_ID { get; set; }
        public DateTime Application_Submit_Date { get; set; }
        public DateTime Permit_Issue { get; set; }
        public int Validity_Days { get; set; }
        public string Contact_Person { get; set; }
        public long Permit_Fee { get; set; }
        public long Surcharge_Fee { get; set; }
        public long VTotal { get; set; }
        public long HTotal { get; set; }
        public long GVM_Actual_Weight { get; set; }
        public string Cargo_Type { get; set; }
        public string Cargo_Details { get; set; }
        public string Axel_Configuration { get; set; }
        public string Truck_No { get; set; }
        public string Trailer_No { get; set; }
        public string Route_From { get; set; }
        public string Route_To { get; set; }
        public string Route_Via { get; set; }
        public decimal Total_Width { get; set; }
        public decimal Total_Height { get; set; }
        public decimal Total_Length { get; set; }
        public string Examined { get; set; }
        public string Status { get; set; }
        public string Authorized { get; set; }
        public string Year { get; set; }
        public string Month { get; set; }
        public long T_Permits { get; set; }
        public DateTime Posted_Date { get; set; }

        public List<Reports_Daily_Monthly> GetCategoryDetails()
        {
            using (var ctx = new epsEntities1())
            {
                // The null test keeps categories that have no history value, while rows marked
                // "yes" are dropped. The results are sorted by the lower width bound in ascending
                // order.
                var list = ctx.dimensions_category_master.Where(c => c.history == null || c.history != "yes").Select
                    (c => new Reports_Daily_Monthly
                    {
                        Dim_Cat_Sno = c.dim_cat_sno,
                        Width_From = (decimal)c.width_from,
                        Width_To = (decimal)c.width_to

                    }).OrderBy(k => k.Width_From).ToList();

                // ToList never yields null, so this branch only turns an empty result into null;
                // callers must check for null before iterating.
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                else
                {
                    return null;
                }
                
            }
        }
        public List<Reports_Daily_Monthly> GetTransporterDetails()
        {
            using (var ctx = new epsEntities1())
            {
                // No filter is applied, so every transporter registration is returned, sorted by
                // id.
                var list = ctx.transporter_reg.Select
                    (c => new Reports_Daily_Monthly
                    {
                        Transporter_ID = c.transporter_id,
                        Transporter_Name = c.transporter_name,
                        Contact_Person = c.contact_person,

                    }).OrderBy(k => k.Transporter_ID).ToList();

                if (list != null && list.Count > 0)
                {
                    return list;
                }
                else
                {
                    return null;
                }

            }
        }


        public List<Reports_Daily_Monthly> DReport()
        {
            using (var ctx = new epsEntities1())
            {
                // These are inner joins on the application number, so an application appears only
                // if it has both a weight ticket and a permit details row. One application with
                // two weight tickets and one details row therefore gives two report rows.
                var results = (from p in ctx.permit_apply
                               join w in ctx.weight_ticket_master on p.permit_app_no equals w.application_no
                               join d in ctx.permit_details on p.permit_app_no equals d.application_no

                               select new Reports_Daily_Monthly
                               {
                                   
                                   // Of all the properties, only these seven are set for the daily
                                   // report.
                                   Application_Submit_Date = (DateTime)p.posted_date,
                                   Transporter_Name = d.transporter_name,
                                   Permit_Application_No = p.permit_app_no,
                                   Permit_No = d.permit_no,
                                   Permit_Fee = (long)(int)d.permit_fee,
                                   Surcharge_Fee = (long)(int)d.surcharge_fee,
                                   Permit_Issue = (DateTime)d.permit_fee_date


                               }).ToList();

                // The same convention applies here: no matches returns null, never an empty list.
                if (results != null && results.Count > 0)
                {
                    return results;
                }
                else
                {
                    return null;
                }
                
            }
        }

        public int DailyAnnualReport(int month)
        {
         

            using (var ctx=new epsEntities1())
            {
                // Only the month is compared, not the year, so passing 3 counts posted March rows
                // from every year. Values outside 1 to 12 match nothing and give 0. The count is
                // returned directly and is never null.
                int result = ctx.permit_details.Where(a => a.posted_date.Value.Month == month).Count();
                return result;
            }
        }
        
      
    }
}
