/*
 * Stores and reads SMS texts, one or more rows per flow id, through a new Entity Framework context
 * opened and disposed inside each method, so no state is shared between calls. A row counts as
 * active while its history value is null or anything other than "yes"; UpdateSTextHist sets "yes"
 * to retire a row, and the validate, list, per-flow read and per-flow update methods then skip it.
 * Changes to the text table are read back from a separate audit table, either whole or filtered by
 * audit date. List methods return null rather than an empty list, and single-row reads return null
 * when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;

using System.Data.Objects;
namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Serves both as the data shape handed to callers and as the gateway holding every query on
    /// sms_text and sms_text_audit.
    /// </summary>
    public class SText
    {

        /// <summary>
        /// Primary key of the sms_text row; the edit, delete and history methods match on it.
        /// </summary>
        public long SNO { get; set; }
        public string Flow_ID { get; set; }
        public string E_Text { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }

        //AUDIT PART
        public string AuditAction { get; set; }
        /// <summary>
        /// Only the audit queries fill these three, and both set this one to the fixed value
        /// "admin" rather than reading it from the table.
        /// </summary>
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }



        //insert SMS text
        public void AddSText(SText sc)
        {

            using (epsEntities1 context = new epsEntities1())
            {
                // Both dates come from the server clock, so any dates set on sc are ignored, and
                // history is left unset, which makes the new row active at once.
                sms_text d = new sms_text
                {
                    flow_id=sc.Flow_ID,
                    text= sc.E_Text,
                    effective_date=DateTime.Now,
                    auditby=sc.AuditBy,
                    auditdate=DateTime.Now
                };
                context.sms_text.AddObject(d);
                context.SaveChanges();
            }
        }

        //check SMS text exists before
        public bool ValidateSMSText(string fid)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // True when at least one active row has this flow id; a history of "no" or any
                // other value still counts as active.
                if (context.sms_text.Where(c => c.flow_id == fid && (c.history == null || c.history != "yes")).Count() > 0)
                    return true;
                else
                    return false;
            }
        }




        //Select All
        public List<SText> GetSTexts()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Only active rows are listed, and AuditBy and Audit_Date stay at their defaults
                // because they are not projected.
                List<SText> depList = context.sms_text.Where(c => c.history == null || c.history != "yes").Select(c => new SText
                {
                    SNO = c.sno,
                    Flow_ID = c.flow_id,
                    E_Text = c.text,
                    Effective_Date = (DateTime)c.effective_date
                   
                }).ToList();

                // ToList never yields null, so this really tests for zero rows; callers get null,
                // not an empty list, when every row is retired or the table is empty.
                if (depList != null && depList.Count > 0)
                {
                    return depList;
                }
                else
                {
                    return null;
                }
            }
        }


        //Edit

        public SText EditSMSText(long sno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Looks up by key with no history filter, so a retired row can be returned too,
                // and Effective_Date is left at its default.
                SText dep = context.sms_text
                     .Where(c => c.sno == sno)
                     .Select(c => new SText
                     {
                         SNO = c.sno,
                         Flow_ID = c.flow_id,
                         E_Text = c.text
                     }).FirstOrDefault();

                if (dep != null)
                {
                    return dep;
                }
                else
                {
                    return null;
                }
            }
        }



        //Get an SMS Text

        public SText GetSMST(string fid)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Only an active row for this flow id comes back; null when none match.
                SText dep = context.sms_text
                     .Where(c => c.flow_id == fid && (c.history == null || c.history != "yes"))
                     .Select(c => new SText
                     {
                         SNO = c.sno,
                         Flow_ID = c.flow_id,
                         E_Text = c.text
                        
                     }).FirstOrDefault();

                if (dep != null)
                {
                    return dep;
                }
                else
                {
                    return null;
                }
            }
        }



        //delete it
        public void DeleteSText(long no)
        {
            // The try and finally give the same disposal as a using block.
            var context = new epsEntities1();

            try
            {
                // This removes the row outright, whatever its history value, unlike
                // UpdateSTextHist, which only hides it.
                var c = context.sms_text.Where(n => n.sno == no).FirstOrDefault();
                if (c != null)
                {
                    context.DeleteObject(c);
                    context.SaveChanges();
                }
            }
            finally
            {
                context.Dispose();
            }
        }




        //Get an SMS Text for update

        public SText getSText()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Takes the row with the latest effective date across the whole table, retired
                // rows included, and ignores the flow id.
                SText dep = context.sms_text.OrderByDescending(c => c.effective_date)
                     .Select(c => new SText
                     {
                         SNO = c.sno,
                         Flow_ID = c.flow_id,
                         E_Text = c.text
                         
                        
                     }).FirstOrDefault();

                if (dep != null)
                {
                    return dep;
                }
                else
                {
                    return null;
                }
            }
        }



        //Update it
        public void UpdateSText(SText dep)
        {
            var context = new epsEntities1();

            try
            {
                // Matches by flow id, not by sno, and only among active rows, so when several
                // active rows share a flow id only the first one the query returns is changed.
                sms_text c = context.sms_text.Where(u => u.flow_id == dep.Flow_ID && (u.history == null || u.history != "yes")).FirstOrDefault();
                if (c != null)
                {
                    //assign the user updated data to the attributes of the table
                   
                    c.text = dep.E_Text;
                    // Both timestamps are reset from the server clock, so an update also moves
                    // this row to the front for getSText.
                    c.effective_date = DateTime.Now;
                    c.auditby = dep.AuditBy;
                    c.auditdate = DateTime.Now;

                    //save the changes in the database
                    context.SaveChanges();
                }
            }
            finally
            {
                context.Dispose();
            }

        }




        //after editing update the record with a chage tho his history
        public void UpdateSTextHist(SText dep)
        {
            var context = new epsEntities1();

            try
            {
                // Keyed by sno, so one specific row is retired even when others share its flow id,
                // and its text and effective date stay as they were.
                sms_text c = context.sms_text.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (c != null)
                {
                    //assign the user updated data to the attributes of the table

                    c.history = "yes";
                    // The retiring user and time overwrite the previous audit values on the same
                    // row.
                    c.auditby = dep.AuditBy;
                    c.auditdate = DateTime.Now;

                    //save the changes in the database
                    context.SaveChanges();
                }
            }
            finally
            {
                context.Dispose();
            }

        }


        //Select All from the archive
        public List<SText> GetSTexts_Audit()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Every audit row is read with no filter; the casts expect auditid and auditdate
                // to hold values.
                List<SText> depList = context.sms_text_audit.Select(c => new SText
                {
                    AuditID = (long)c.auditid,
                    AuditAction = c.auditaction,
                    SNO = c.sno,
                    Flow_ID = c.flow_id,
                    E_Text = c.text,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"
                    
                }).ToList();

                if (depList != null && depList.Count > 0)
                {
                    return depList;
                }
                else
                {
                    return null;
                }
            }
        }




        //Select Archive By Date
        public List<SText> GetSTexts_Audit_Date(DateTime frm, DateTime to)
        {
            // The upper bound is moved one day later so the whole of the day given in "to" is
            // included; if "to" is midnight at the start of a day, f is midnight at the start of
            // the next day, and with the <= test a row logged at exactly that next midnight
            // matches as well.
            DateTime f = to.AddDays(1);
            using (epsEntities1 context = new epsEntities1())
            {
                // The lower bound is used exactly as given, so if frm carries a time of day,
                // earlier rows on that same day are excluded.
                List<SText> depList = context.sms_text_audit.Where(c => c.auditdate >= frm && c.auditdate <= f).Select(c => new SText
                {
                    AuditID = (long)c.auditid,
                    AuditAction = c.auditaction,
                    SNO = c.sno,
                    Flow_ID = c.flow_id,
                    E_Text = c.text,
                    Audit_Date = (DateTime)c.auditdate,
                    AuditDone = "admin"
                   
                }).ToList();

                // As in the other list methods, no matches in the range gives null, not an empty
                // list.
                if (depList != null && depList.Count > 0)
                {
                    return depList;
                }
                else
                {
                    return null;
                }
            }

        }
    }
}
