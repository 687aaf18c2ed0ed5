/*
 * Maps rows of the permit_details table, joined in places with permit_apply, to and from Permit
 * objects. Permit serves both as the data carrier and as the holder of the data-access methods.
 * Each method opens its own epsEntities1 context in a using block, runs one query or save, and
 * disposes the context, so results come back as new Permit instances rather than tracked entities.
 * A row's status column holds the string "true" or "false": the two add methods set it at insert,
 * UpdatePStatus resets every row of an application to "false", and the listing and validation
 * methods filter on "true". Some methods read their input from the instance they are called on
 * rather than from a parameter.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    /// <summary>
    /// Each instance either carries one permit row's values, filled by the query methods below, or
    /// is the receiver these methods are called on; GetPermitFees and UpdatePermitStatus read
    /// Permit_Application_No or Status from that receiver.
    /// </summary>
    public class Permit
    {
        /// <summary>
        /// Filled from permit_apply.application_no in GetPermitDetails, which is separate from the
        /// string Permit_Application_No used as the join key.
        /// </summary>
        public long Application_No { get; set; }
        /// <summary>
        /// Cast to int when written to the permit_no column by the two add methods.
        /// </summary>
        public long Permit_No { get; set; }
        public long Invoice_Amount { get; set; }
        public long T_Amount { get; set; }
        public string Rec_No { get; set; }
        /// <summary>
        /// Matches permit_details.application_no and, in the joins, permit_apply.permit_app_no;
        /// most lookups and updates below use it as their key.
        /// </summary>
        public string Permit_Application_No { get; set; }
        public string Transporter_Name { get; set; }
        public DateTime Permit_Date { get; set; }
        public DateTime Permit_Fee_Date { get; set; }
        public string Cargo_Type { get; set; }
        public string Truck_Type { get; set; }
        public string Truck_No { get; set; }

        public string Designation { get; set; }
        public string Trailer_No { get; set; }
        public string Axel_Configuration { get; set; }

        public decimal Total_Width { get; set; }
        public decimal Total_Height { get; set; }
        public decimal Total_Length { get; set; }
        public int Total_Weight { get; set; }

        public string Cargo_Details { get; set; }
        public string Route_From { get; set; }
        public string Route_To { get; set; }
        public string Route_Via { get; set; }
        public string Zallalin_Required { get; set; }
        public string Weight_Ticket { get; set; }

        public int No_Of_Escor_Veh { get; set; }
        public string Escort_Veh_Type1 { get; set; }
        public string Escort_Veh_No1 { get; set; }
        public string Escort_Veh_Type2 { get; set; }
        public string Escort_Veh_No2 { get; set; }
        public string Letter_Trafic_Police { get; set; }
        public string Survey_Route_Report { get; set; }

        public string Advertisement { get; set; }
        public string Cargo_Drawings { get; set; }
        /// <summary>
        /// Compared with the strings "true" and "false"; UpdatePermitStatus copies this value into
        /// the latest row of an application.
        /// </summary>
        public string Status { get; set; }
        public string Posted_By { get; set; }
        public DateTime Posted_Date { get; set; }
        public long Permit_Fee { get; set; }
        public decimal Surcharge_Fee { get; set; }
        public string Examined { get; set; }
        public string Authorized { get; set; }
        public long AuditBy { get; set; }
        public long Invoice_No { get; set; }
        public long Receipt_No { get; set; }
        public string CargoLoad { get; set; }
        public long? CargoLoadNo { get; set; }
        public string LoadCat { get; set; }
        public long? LoadNo { get; set; }
        public string VType { get; set; }
        public long? VTypeNo { get; set; }
        public string OwnHire { get; set; }

        public long? Mass_Weight { get; set; }

        public string Applicant_Name { get; set; }


        /// <summary>
        /// Inserts one permit_details row with status "false", so the row is left out of
        /// GetPDetails_RFB, GetPDetails_EPA, ValidatePermitNumber and ValidatePermit_Sta until its
        /// status changes. permit_fee_date and posted_date come from the current local time, not
        /// from np.
        /// </summary>
        public void AddPermitDetails(Permit np)
        {
            using(epsEntities1 _context = new epsEntities1())
            {
                permit_details pd = new permit_details() { permit_no = (int)np.Permit_No, application_no = np.Permit_Application_No, transporter_name = np.Transporter_Name, permit_date = np.Permit_Date,examined=np.Examined, authorized=np.Authorized,permit_fee_date = DateTime.Now,  permit_fee = np.Permit_Fee, surcharge_fee = np.Surcharge_Fee, posted_date = DateTime.Now, invoice_no = np.Invoice_No, receipt_no = np.Receipt_No , status="false" };
                _context.permit_details.AddObject(pd);
                _context.SaveChanges();
            }
        }
        /// <summary>
        /// Same insert as AddPermitDetails except that status starts as "true", so the row appears
        /// at once in the queries that filter on "true".
        /// </summary>
        public void AddPermitDetails_Direct(Permit np)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                permit_details pd = new permit_details() { permit_no = (int)np.Permit_No, application_no = np.Permit_Application_No, transporter_name = np.Transporter_Name, permit_date = np.Permit_Date, examined = np.Examined, authorized = np.Authorized, permit_fee_date = DateTime.Now, permit_fee = np.Permit_Fee, surcharge_fee = np.Surcharge_Fee, posted_date = DateTime.Now, invoice_no = np.Invoice_No, receipt_no = np.Receipt_No, status = "true" };
                _context.permit_details.AddObject(pd);
                _context.SaveChanges();
            }
        }

        /// <summary>
        /// Takes the row for pm's application number that has the highest permit_no and gives it
        /// this instance's Status, not pm's. When no row matches, nothing is saved.
        /// </summary>
        public void UpdatePermitStatus(Permit pm)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                permit_details pdt = _context.permit_details.Where(u => u.application_no == pm.Permit_Application_No)
                        .OrderByDescending(k => k.permit_no).FirstOrDefault();

                if(pdt!=null)
                {
                    pdt.status = this.Status;
                    _context.SaveChanges();
                }

            }
        }

        public void UpdatePStatus(Permit pm)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // The query runs when the loop enumerates it. Every matching row gets status
                // "false", and all the changes are written by the single SaveChanges. With no
                // matching rows there is nothing to write.
                IQueryable<permit_details> pdt = _context.permit_details.Where(n => n.application_no == pm.Permit_Application_No);
                foreach (var item in pdt)
                {
                    item.status = "false";
                }
                _context.SaveChanges();

            }
        }

        public void UpdateAuthorize(Permit pm)
        {
            using(epsEntities1 _context = new epsEntities1())
            {
                // Takes the first matching row with no ordering, unlike UpdatePermitStatus, and
                // copies only authorized and truck_no into it.
                permit_details p = _context.permit_details.Where(n => n.application_no == pm.Permit_Application_No).FirstOrDefault();
                if(p!=null)
                {
                    p.authorized = pm.Authorized;
                    p.truck_no = pm.Truck_No;
                    _context.SaveChanges();
                }
            }
        }

        public List<Permit> GetPermitDetails()
        {
            List<Permit> pd;
            using (epsEntities1 _context = new epsEntities1())
            {
                // Inner join on the application number, so a details row with no matching
                // permit_apply row is dropped. ToList runs the query while the context is still
                // open.
                pd = _context.permit_details.Join(_context.permit_apply, c=>c.application_no,a=>a.permit_app_no, (c,a)=> new Permit()
                {
                   Permit_No = c.permit_no,
                   Application_No = a.application_no,
                   Permit_Application_No = c.application_no,
                   Cargo_Type = a.cargo_type,
                   Truck_Type = a.truck_type,
                   Truck_No = a.truck_no,
                   Cargo_Details = a.cargo_details,
                   Permit_Date=(DateTime)c.permit_date,
                   Permit_Fee_Date = (DateTime)c.permit_fee_date,
                   Route_From = a.route_from,
                   Route_To = a.route_to
                   
                }).ToList();

                // An empty result is returned as null, not as an empty list, so callers must check
                // for null. The same holds for the other list methods below.
                if (pd != null && pd.Count > 0)
                    return pd;
                else
                    return null;
            }
        }
        public List<Permit> GetPermitFees()
        {
            List<Permit> pe;
            using (epsEntities1 _context = new epsEntities1())
            {
                // Filters on this instance's Permit_Application_No, so that property must be set
                // before the call; the method returns fee, surcharge, invoice and receipt values
                // for every matching row.
                var p = _context.permit_details.Where(c => c.application_no == this.Permit_Application_No);

                pe = p.Select(c => new Permit()
                {
                    Permit_Fee = (long)c.permit_fee,
                    Surcharge_Fee = (decimal)c.surcharge_fee,
                    Invoice_No = (long)c.invoice_no,
                    Receipt_No = (long)c.receipt_no

                }).ToList();

                if (pe != null && pe.Count > 0)
                    return pe;
                else
                    return null;
            }
        }

        public List<Permit> GetPDetails_RFB()
        {
            List<Permit> pe;
            using (epsEntities1 _context = new epsEntities1())
            {
                // Same join as GetPermitDetails, restricted to status "true". Only permit_details
                // columns are projected, so the permit_apply side serves to require a matching
                // application.
                pe = _context.permit_details.Join(_context.permit_apply, c => c.application_no, a => a.permit_app_no, (c, a) => new
                {
                    c,
                    a
                }).Where(q => q.c.status == "true").Select(n => new Permit()
                {
                    Permit_No = n.c.permit_no,
                    Permit_Application_No = n.c.application_no,
                    Permit_Date = (DateTime)n.c.permit_date,
                    Transporter_Name = n.c.transporter_name,
                    Permit_Fee = (long)n.c.permit_fee,
                    Surcharge_Fee = (decimal)n.c.surcharge_fee,
                    Permit_Fee_Date = (DateTime)n.c.permit_fee_date,
                    Invoice_No = (long)n.c.invoice_no,
                    Receipt_No = (long)n.c.receipt_no
                }).ToList();

                if (pe != null && pe.Count > 0)
                    return pe;
                else
                    return null;
            }
        }
        /// <summary>
        /// Same as GetPDetails_RFB, with an extra rule that the permit must have been posted after
        /// a fixed cutoff. The cutoff string is parsed with the invariant culture, so it always
        /// reads month-first (1 November 2018) whatever the machine's settings.
        /// </summary>
        public List<Permit> GetPDetails_EPA()
        {
            // posted_date is compared as a nullable DateTime, so rows whose posted_date is null
            // fail the comparison in the query and are excluded.
            DateTime add = DateTime.Parse("11-01-2018", CultureInfo.InvariantCulture);
            using (epsEntities1 _context = new epsEntities1())
            {
                var pe = _context.permit_details.Join(_context.permit_apply, c => c.application_no, a => a.permit_app_no, (c, a) => new
                {
                    c,
                    a
                }).Where( q => q.c.status == "true" && q.c.posted_date > (DateTime?)add).Select(n => new Permit()
                {
                    Permit_No = n.c.permit_no,
                    Permit_Application_No = n.c.application_no,
                    Permit_Date = (DateTime)n.c.permit_date,
                    Transporter_Name = n.c.transporter_name,
                    Permit_Fee = (long)n.c.permit_fee,
                    Surcharge_Fee = (decimal)n.c.surcharge_fee,
                    Permit_Fee_Date = (DateTime)n.c.permit_fee_date,
                    Invoice_No = (long)n.c.invoice_no,
                    Receipt_No = (long)n.c.receipt_no
                }).ToList();

                if (pe != null && pe.Count > 0)
                    return pe;
                else
                    return null;
            }
        }

        public Permit GetPDetails(string apno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {

                // Sorting is applied after projection, on Permit_No. For example, permit numbers
                // 12 and 15 on one application return the row with 15. The method returns null
                // when nothing matches.
                var pd = _context.permit_details.Where(c => c.application_no == apno).Select(c => new Permit()
                {
                    Permit_No = c.permit_no,
                    Permit_Application_No = c.application_no,
                    Permit_Date = (DateTime)c.permit_date,
                    Transporter_Name = c.transporter_name,
                    Permit_Fee = (long)c.permit_fee,
                    Surcharge_Fee = (decimal)c.surcharge_fee,
                    Permit_Fee_Date = (DateTime)c.permit_fee_date,
                    Invoice_No = (long)c.invoice_no,
                    Receipt_No = (long)c.receipt_no,
                    Authorized = c.authorized,
                    Examined = c.examined,
                    Truck_No = c.truck_no
                }).OrderByDescending(k => k.Permit_No).FirstOrDefault();

                if (pd != null)
                    return pd;
                else
                    return null;


            }
        }

        public Permit GetApplication(long pno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // Returns a Permit holding only the permit number and its application number, or
                // null when no row has that number.
                var pa = _context.permit_details.Where(c => c.permit_no == pno).Select(c => new Permit() {
                    Permit_No=c.permit_no,
                    Permit_Application_No = c.application_no
                }).OrderByDescending(k => k.Permit_No).FirstOrDefault();
                if (pa != null)
                    return pa;
                else
                    return null;

            }
        }

        public bool ValidatePermitNumber(long permitno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // True when at least one row with this permit number has status "true"; Count is
                // evaluated by the database.
                var pd = _context.permit_details.Where(u => u.permit_no == permitno && u.status == "true");
                if (pd.Count() > 0)
                    return true;
                else
                    return false;
                    
                    

            }
        }

        /// <summary>
        /// Same check as ValidatePermitNumber, but the status to match is supplied by the caller
        /// and the permit number is passed as an int.
        /// </summary>
        public bool ValidatePermitNumberStatus(int permitno, string status)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                var pd = _context.permit_details.Where(u => u.permit_no == permitno && u.status == status);
                if (pd.Count() > 0)
                    return true;
                else
                    return false;



            }
        }

        public bool ValidatePermit(string apno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // True when any row exists for the application, whatever its status.
                var pd = _context.permit_details.Where(u => u.application_no == apno );
                if (pd.Count() > 0)
                    return true;
                else
                    return false;

            }
        }

        public bool ValidatePermit_Sta(string apno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // True only when the application has a row with status "true"; a row inserted by
                // AddPermitDetails does not count until its status is set to "true".
                var pd = _context.permit_details.Where(u => u.application_no == apno && u.status == "true");
                if (pd.Count() > 0)
                    return true;
                else
                    return false;

            }
        }

        public long GetLastInsertedId()
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // Returns the highest permit_no in the table. First throws
                // InvalidOperationException when the table has no rows.
                return _context.permit_details.Select(x => x).OrderByDescending(x => x.permit_no).First().permit_no;
            }
        }          
    }
}
