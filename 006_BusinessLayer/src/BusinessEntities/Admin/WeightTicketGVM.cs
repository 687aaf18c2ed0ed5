/*
 * Moves weight-ticket records between callers and the weight_ticket_master, weight_ticket_details
 * and permit_fee tables through the epsEntities1 Entity Framework context. WeightTicketGVM is both
 * the data carrier and the service: callers fill its properties and pass an instance to
 * AddWeightGVM or an Update method, and the query methods return new instances holding only the
 * columns each one projects. Every method opens and disposes its own context, so no tracked
 * entities or connections are shared between calls. The only state kept between calls is
 * lastInsertedId, written by AddWeightGVM and read by GetLastInsertedId on the same instance. Most
 * lookups match on application_no, and the Validate methods test whether any row holds a given
 * value in one column.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data.SqlClient;
using System.Data;
using System.Data.Objects;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class WeightTicketGVM
    {
        /// <summary>
        /// Only GetWeightNo's projection sets this; AddWeightGVM returns the new key rather than
        /// storing it here.
        /// </summary>
        public long Weight_Ticket_SNo { set; get; }
        public string Permit_Application_No { set; get; }
        /// <summary>
        /// AddWeightGVM does not copy Ticekt_Date, Ticket_Time or Posted_Date, because it stamps
        /// DateTime.Now instead, and none of the queries in this class fill them.
        /// </summary>
        public DateTime Ticekt_Date { set; get; }
        public DateTime Ticket_Time { set; get; }
        public string Cargo_Type { set; get; }
        public string Truck_Type { set; get; }
        public string Truck_No { set; get; }
        public string Trailer_No { set; get; }
        public string Axel_Configuration { set; get; }
        public string Cargo_Details { set; get; }

        public string Route_From { set; get; }
        public string Route_To { set; get; }
        public string Route_Via { set; get; }
        public string Transporter_Name { set; get; }
        public string Driver { set; get; }
        public long GVM_Allowed_Weight { set; get; }
        public long GVM_Actual_Weight { set; get; }
        public long Overload_GVM_Weight { set; get; }
        public decimal Overload_GVM_Fee { set; get; }
        public long GVM_Surcharge_Amount { set; get; }
        public string Posted_By { set; get; }
        public DateTime Posted_Date { set; get; }
        public int Permit_Fee { set; get; }
        public long AuditBy { set; get; }
        public long ZALLALIN { set; get; }
        public long PDays { set; get; }
        public long PSurcharge { set; get; }
        public long PFee { set; get; }
        public long EText { set; get; }
        public long SText { set; get; }
        public long SMTP { set; get; }
        public long IEDays { set; get; }
        /// <summary>
        /// The entry and exit points and Justification are filled only by GetExit; no method in
        /// this class writes them to the database.
        /// </summary>
        public string ExitPoint1 { set; get; }
        public string EntryPoint2 { set; get; }
        public string ExitPoint2 { set; get; }
        public string EntryPoint3 { set; get; }
        public string ExitPoint3 { set; get; }
        public string Justification { set; get; }
        /// <summary>
        /// The axle fields are filled only by GetGVM_DMine, from weight_ticket_details, with one
        /// instance for each detail row.
        /// </summary>
        public string Axel_No { set; get; }
        public long Axel_Allowed_Weight { set; get; }
        public long Axel_Actual_Weight { set; get; }
        public long Adjusted_Weight { set; get; }
        public long Overload_Weight { set; get; }
        public decimal Fees { set; get; }
        public long Axel_Surcharge_Amount { set; get; }
        public decimal Surcharge { set; get; }
        /// <summary>
        /// Null until AddWeightGVM succeeds on this instance. The key is stored on the instance
        /// AddWeightGVM is called on, not on its wtg argument, so GetLastInsertedId called on any
        /// other instance falls back to the highest key in the table.
        /// </summary>
        private long? lastInsertedId;


        /// <summary>
        /// Copies wtg's fields into a new weight_ticket_master row and returns the key the store
        /// generates. Values come from wtg, not from this, so the caller may pass this instance or
        /// another one. ticket_date, ticket_time, posted_date and auditdate each take a separate
        /// DateTime.Now, so they can differ by a few ticks. The insert leaves iedays, the entry and
        /// exit points and justification unset.
        /// </summary>
        public long AddWeightGVM(WeightTicketGVM wtg)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                weight_ticket_master weightticket = new weight_ticket_master
                {
                    application_no = wtg.Permit_Application_No,
                    ticket_date = DateTime.Now,
                    ticket_time = DateTime.Now,
                    truck_no = wtg.Truck_No,
                    trailer_no = wtg.Trailer_No,
                    axle_configuration = wtg.Axel_Configuration,
                    cargo_details = wtg.Cargo_Details,
                    route_from = wtg.Route_From,
                    route_to = wtg.Route_To,
                    route_via = wtg.Route_Via,
                    transporter_name = wtg.Transporter_Name,
                    driver = wtg.Driver,
                    gvm_allowed_weight = wtg.GVM_Allowed_Weight,
                    gvm_actual_weight = wtg.GVM_Actual_Weight,
                    overload_gvm_weight = wtg.Overload_GVM_Weight,
                    overload_gvm_fee = wtg.Overload_GVM_Fee,
                    gvm_surcharge_amount = wtg.GVM_Surcharge_Amount,
                    posted_by = wtg.Posted_By,
                    posted_date = DateTime.Now,
                    auditby = wtg.AuditBy,
                    auditdate = DateTime.Now,
                    zallalin = wtg.ZALLALIN,
                    pdays = wtg.PDays,
                    psurcharge = wtg.PSurcharge,
                    pfee = wtg.PFee,
                    etext = wtg.EText,
                    stext = wtg.SText,
                    smtp = wtg.SMTP

                };
                // AddObject only queues the insert, and nothing reaches the database until
                // SaveChanges. If SaveChanges throws, lastInsertedId keeps its previous value.
                _context.weight_ticket_master.AddObject(weightticket);
                _context.SaveChanges();
                // The key is read back after SaveChanges, because the store generates
                // weight_ticket_sno on insert; it is kept for GetLastInsertedId.
                lastInsertedId = weightticket.weight_ticket_sno;
                return weightticket.weight_ticket_sno;
            }
        }
        /// <summary>
        /// Returns true when at least one master row has gvm_surcharge_amount equal to sno. The
        /// other Validate methods follow the same pattern, each against a single column.
        /// </summary>
        public bool ValidateGVMOverload(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.gvm_surcharge_amount == sno
                             select c;
                // Entity Framework sends Count() to the server as a SQL COUNT, so no rows are
                // loaded just to test whether one exists.
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public Int64 GetLastInsertedId()
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // Returns the key saved by this instance's AddWeightGVM; without one it takes the
                // highest weight_ticket_sno. On an empty table First throws.
                if (lastInsertedId.HasValue)
                {
                    return lastInsertedId.Value;
                }
                Int64 sno = _context.weight_ticket_master.Select(x => x).OrderByDescending(x => x.weight_ticket_sno).First().weight_ticket_sno;
                return sno;
            }
        }
        /// <summary>
        /// Returns the key and GVM weights of the first row for appno, or null when no row matches.
        /// FirstOrDefault runs with no OrderBy, so when several rows share appno the database
        /// decides which one comes back.
        /// </summary>
        public WeightTicketGVM GetWeightNo(string appno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                var details = _context.weight_ticket_master.Where(c => c.application_no == appno).Select(c => new WeightTicketGVM()
                {
                    Weight_Ticket_SNo = c.weight_ticket_sno,
                    GVM_Actual_Weight = (long)c.gvm_actual_weight,
                    GVM_Allowed_Weight = (long)c.gvm_allowed_weight
                }).FirstOrDefault();
                if (details != null)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Reads the permit_fee row with the latest effective_date. No filter compares that date
        /// with the current date, so a row with a later effective date is chosen as soon as it
        /// exists. Returns null when the table is empty, and the database breaks ties on
        /// effective_date.
        /// </summary>
        public WeightTicketGVM GetPFee()
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                var details = _context.permit_fee.OrderByDescending(c => c.effective_date).Select(c => new WeightTicketGVM()
                {
                    Permit_Fee = (int)c.permit_fee1
                }).FirstOrDefault();
                if (details != null)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Returns the first row for appno with the four values that UpdateFeeSur and UpdateDays
        /// write, or null when no row matches.
        /// </summary>
        public WeightTicketGVM GetDFHS(string appno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                // Any null among zallalin, pdays, psurcharge or pfee makes the long cast throw
                // during materialization.
                var details = _context.weight_ticket_master.Where(c => c.application_no == appno).Select(c => new WeightTicketGVM()
                {
                    ZALLALIN = (long)c.zallalin,
                    PDays = (long)c.pdays,
                    PSurcharge = (long)c.psurcharge,
                    PFee = (long)c.pfee
                }).FirstOrDefault();
                if (details != null)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Lists every axle line of the tickets posted in a date window, one item per
        /// weight_ticket_details row, with the master row's fields repeated on each item. The inner
        /// join drops master rows that have no detail rows.
        /// </summary>
        public List<WeightTicketGVM> GetGVM_DMine(DateTime frm, DateTime to)
        {
            // te is to plus one day, and the filter below includes both ends. With to at midnight,
            // the window covers all of that day and also a posting made exactly at the next
            // midnight. If to carries a time of day, the end of the window moves forward by the
            // same amount.
            DateTime te = to.AddDays(1);
            using (epsEntities1 _context = new epsEntities1())
            {
                var details = from c in _context.weight_ticket_master
                              join a in _context.weight_ticket_details on c.weight_ticket_sno equals a.weight_ticket_no
                              select new { c, a } into h
                              where h.c.posted_date >= frm && h.c.posted_date <= te
                              select new WeightTicketGVM()
                              {
                                  Permit_Application_No = h.c.application_no,
                                  Axel_Configuration = h.c.axle_configuration,
                                  Cargo_Details = h.c.cargo_details,
                                  Route_From = h.c.route_from,
                                  Route_To = h.c.route_to,
                                  Route_Via = h.c.route_via,
                                  Truck_No = h.c.truck_no,
                                  GVM_Actual_Weight = (int)h.c.gvm_actual_weight,
                                  GVM_Allowed_Weight = (int)h.c.gvm_allowed_weight,
                                  Overload_GVM_Weight = (int)h.c.overload_gvm_weight,
                                  Overload_GVM_Fee = (decimal)h.c.overload_gvm_fee,
                                  GVM_Surcharge_Amount = (int)h.c.gvm_surcharge_amount,
                                  Axel_No = h.a.axel_no,
                                  Axel_Actual_Weight = (int)h.a.axel_actual_weight,
                                  Axel_Allowed_Weight = (int)h.a.axel_allowed_weight,
                                  Overload_Weight = (int)h.a.overload_weight,
                                  Fees = (decimal)h.a.fees,
                                  Axel_Surcharge_Amount = (int)h.a.axel_surcharge_amount
                              };

                // ToList runs the query while the context is still open. It has to stay inside the
                // using block, because enumerating after the context is disposed would throw.
                if (details != null)
                {
                    return details.ToList();
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Unlike the other lookups, this one puts iedays != null in the Where. It therefore picks
        /// the first row that has a value, so the long cast never meets null. It returns null when
        /// no row for appno has iedays set.
        /// </summary>
        public WeightTicketGVM GetIEDays(string appno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                var details = _context.weight_ticket_master.Where(c => c.application_no == appno && c.iedays != null).Select(c => new WeightTicketGVM()
                {
                    IEDays = (long)c.iedays
                }).FirstOrDefault();
                if (details != null)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Returns the entry and exit points and the justification from the first row for appno, or
        /// null when no row matches. This query has no casts, so null columns arrive as null
        /// strings.
        /// </summary>
        public WeightTicketGVM GetExit(string appno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                var details = _context.weight_ticket_master.Where(c => c.application_no == appno).Select(c => new WeightTicketGVM()
                {
                    ExitPoint1 = c.exitpoint1,
                    EntryPoint2 = c.entrypoint2,
                    ExitPoint2 = c.exitpoint2,
                    EntryPoint3 = c.entrypoint3,
                    ExitPoint3 = c.exitpoint3,
                    Justification = c.justification
                }).FirstOrDefault();
                if (details != null)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Writes PSurcharge and PFee from dep into the first row whose application_no equals
        /// dep.Permit_Application_No, and stamps auditdate. When no row matches, nothing is saved
        /// and no error is raised. Only the first match changes, even if several rows share the
        /// number.
        /// </summary>
        public void UpdateFeeSur(WeightTicketGVM dep)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                weight_ticket_master department = _context.weight_ticket_master.Where(u => u.application_no == dep.Permit_Application_No).FirstOrDefault();
                if (department != null)
                {
                    // The loaded entity is tracked by this context, so setting its properties is
                    // enough for SaveChanges to issue the UPDATE.
                    department.psurcharge = dep.PSurcharge;
                    department.pfee = dep.PFee;
                    department.auditdate = DateTime.Now;
                    _context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Uses the same lookup as UpdateFeeSur but changes only pdays and auditdate. It does
        /// nothing when no row matches.
        /// </summary>
        public void UpdateDays(WeightTicketGVM dep)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                weight_ticket_master department = _context.weight_ticket_master.Where(u => u.application_no == dep.Permit_Application_No).FirstOrDefault();
                if (department != null)
                {
                    department.pdays = dep.PDays;
                    department.auditdate = DateTime.Now;
                    _context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Uses the same lookup and writes iedays, the value that GetIEDays and ValidateIEDays
        /// later read.
        /// </summary>
        public void UpdateInvoiceDays(WeightTicketGVM dep)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                weight_ticket_master department = _context.weight_ticket_master.Where(u => u.application_no == dep.Permit_Application_No).FirstOrDefault();
                if (department != null)
                {
                    department.iedays = dep.IEDays;
                    department.auditdate = DateTime.Now;
                    _context.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Looks up a fee by its permit_fee_sno key rather than by the latest effective_date as
        /// GetPFee does. Returns null when no row has that key.
        /// </summary>
        public WeightTicketGVM GetPFeeID(Int64 sno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                var details = _context.permit_fee.Where(c => c.permit_fee_sno == sno).Select(c => new WeightTicketGVM()
                {
                    Permit_Fee = (int)c.permit_fee1
                }).FirstOrDefault();
                if (details != null)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Projects the GVM columns of every row for appno. ToList gives an empty list, not null,
        /// when nothing matches.
        /// </summary>
        public List<WeightTicketGVM> GetGVM(string appno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                var details = _context.weight_ticket_master.Where(c => c.application_no == appno).Select(c => new WeightTicketGVM()
                {
                    Axel_Configuration = c.axle_configuration,
                    GVM_Actual_Weight = (int)c.gvm_actual_weight,
                    GVM_Allowed_Weight = (int)c.gvm_allowed_weight,
                    Overload_GVM_Weight = (int)c.overload_gvm_weight,
                    Overload_GVM_Fee = (decimal)c.overload_gvm_fee,
                    GVM_Surcharge_Amount = (int)c.gvm_surcharge_amount,
                }).ToList();
                if (details != null)
                {
                    return details;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Single throws when no row or more than one row has appno, so the delete happens only
        /// when exactly one row matches. DeleteObject marks that row, and SaveChanges removes it.
        /// </summary>
        public void DeleteGVM(string appno)
        {
            using (epsEntities1 _context = new epsEntities1())
            {
                weight_ticket_master employee = _context.weight_ticket_master.Where(n => n.application_no == appno).Single();
                if (employee != null)
                {
                    _context.DeleteObject(employee);
                    _context.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Returns true when any row's psurcharge equals sno.
        /// </summary>
        public bool ValidateSurcharge(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.psurcharge == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool ValidateZallalin(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                // The same existence check as the others, run against the zallalin column.
                var result = from c in _Context.weight_ticket_master
                             where c.zallalin == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns true when any row's pdays equals sno.
        /// </summary>
        public bool ValidatePDays(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.pdays == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns true when any row's pfee equals sno.
        /// </summary>
        public bool ValidatePFee(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.pfee == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// ValidateEText, ValidateSText and ValidateSMTP repeat the same existence check against
        /// the etext, stext and smtp columns.
        /// </summary>
        public bool ValidateEText(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.etext == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool ValidateSText(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.stext == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool ValidateSMTP(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.smtp == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Returns true when any row's iedays equals sno. A row whose iedays is null never matches,
        /// so before UpdateInvoiceDays sets it the row is not counted.
        /// </summary>
        public bool ValidateIEDays(Int64 sno)
        {
            using (var _Context = new epsEntities1())
            {
                var result = from c in _Context.weight_ticket_master
                             where c.iedays == sno
                             select c;
                if (result.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
    }
}
