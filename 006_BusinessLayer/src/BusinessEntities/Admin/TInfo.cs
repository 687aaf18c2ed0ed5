/*
 * Stores and reads rows of the tran_info table through the epsEntities1 Entity Framework context,
 * with TInfo acting both as the data carrier and as the service that reads and writes it. Each
 * method opens its own context in a using block, so calls share no state and every write is saved
 * before the context is disposed. Rows are retired by setting history to "yes". ValidateVehicle
 * and GetVehicles skip retired rows, while the lookups by sno or application number still return
 * them. List and single lookups give null instead of an empty result.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
   public class TInfo
    {
       public long SNO { get; set; }
       public string Type { get; set; }
       public string Application_No { get; set; }
       public string Unladen { get; set; }
       public string Load { get; set; }
       public string Laden { get; set; }
       public DateTime Effective_Date { get; set; } 



       /// <summary>
       /// Caller-supplied user id, written to auditby when a row is added, updated or retired.
       /// </summary>
       public long AuditBy { get; set; }
       public DateTime Audit_Date { get; set; }
       public string AuditAction { get; set; }
       public string AuditDone { get; set; }
       public long AuditID { get; set; }
       public string History { get; set; }
       


       /// <summary>
       /// Inserts a new row from pv, stamping submit_date and auditdate with local server time;
       /// pv.SNO and pv.History are not copied.
       /// </summary>
       public void AddVehicle(TInfo pv)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               Conn.tran_info.AddObject(new tran_info
               {
                   type = pv.Type,
                   application_no = pv.Application_No,
                   unladen = pv.Unladen,
                   load = pv.Load,
                   laden = pv.Laden,
                   submit_date = DateTime.Now,
                   auditby = pv.AuditBy,
                   auditdate = DateTime.Now
               });
               // Commits the insert; without this the added row would be dropped when the context
               // is disposed.
               Conn.SaveChanges();

           }
       }
       public bool ValidateVehicle(string typename)
       {
           using (var Conn = new epsEntities1())
           {
               // A row counts as active unless history is exactly "yes". The explicit null test
               // keeps rows with no history value, so null and "no" are kept and "yes" is
               // excluded.
               var result = (from c in Conn.tran_info
                             where c.type == typename &&(c.history==null||c.history!="yes")
                             select c);
                               
               // Count() runs as a database count. The result is true when at least one active row
               // has this type, such as one active "Truck" row.
               if(result.Count()>0)
               {
                   return true;
               }
               else
               {
                   return false;
               }
           }
       }
       public List<TInfo> GetVehicles()
       {
           using (var Conn = new epsEntities1())//using blck
           {
               // Builds TInfo objects inside the query, so only the listed columns are filled.
               // Effective_Date and the audit fields keep their defaults.
               var lst = (from c in Conn.tran_info
                           where c.history == null || c.history != "yes"
                          select new TInfo()
                              {
                                  SNO = c.sno,
                                  Type = c.type,
                                  Unladen = c.unladen,
                                  Load = c.load,
                                  Laden = c.laden,
                                  Application_No = c.application_no
                              }
                             ).ToList();
               // An empty result becomes null, so callers must test for null rather than for an
               // empty list.
               if (lst != null && lst.Count > 0)
               {
                   return lst;
               }
               return null;

               
           }
       }
       public TInfo EditVehicle(long sno)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               // No history filter is applied, so a retired row can still be loaded by its sno.
               var lst = (from c in Conn.tran_info
                          where c.sno == sno
                          select new TInfo()
                              {
                                  SNO = c.sno,
                                  Type = c.type,
                                  Unladen = c.unladen,
                                  Load = c.load,
                                  Laden = c.laden,
                                  Application_No = c.application_no,
                              }

                             ).FirstOrDefault();
               if (lst != null)
               {
                   return lst;
               }
               return null;
           }
       }

       /// <summary>
       /// Removes every row with this application number, retired or not. All deletions go to the
       /// database in the single SaveChanges that follows.
       /// </summary>
       public void DeleteVehicle(string no)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               var lst = (from n in Conn.tran_info
                          where n.application_no == no
                          select n);
               foreach (var li in lst)
               {
                   Conn.tran_info.DeleteObject(li);
               }
               Conn.SaveChanges();
           }
       }

        /// <summary>
        /// Deletes at most one row, chosen by sno. Does nothing when no row matches.
        /// </summary>
        public void DeleteVehicle1(long no)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               var lst = (from n in Conn.tran_info
                          where n.sno == no
                          select n).FirstOrDefault();
               if (lst != null)
               {
                   Conn.DeleteObject(lst);
                   Conn.SaveChanges();
               }
           }
       }
     
     
       /// <summary>
       /// The sno argument is compared with application_no. Matches come back in ascending SNO
       /// order, so rows 7 and 3 return as 3, 7. Retired rows are included.
       /// </summary>
       public List<TInfo> GetVehicleName(string sno)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               var lst = (from c in Conn.tran_info
                          where c.application_no == sno
                          select new TInfo()
                          {
                              SNO = c.sno,
                              Type = c.type,
                              Unladen = c.unladen,
                              Load = c.load,
                              Laden = c.laden,
                              Application_No = c.application_no
                          }).OrderBy(x => x.SNO).ToList();
               if (lst != null && lst.Count > 0)
               {
                   return lst;
               }
               return null;
           }
       }

       /// <summary>
       /// The configtype argument is matched against sno. Only the weight fields and the
       /// application number are filled, so SNO and Type keep their defaults.
       /// </summary>
       public TInfo RegCount(long configtype)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               var lst = (from c in Conn.tran_info
                          where c.sno == configtype
                          select new TInfo()
                          {

                              Unladen = c.unladen,
                              Load = c.load,
                              Laden = c.laden,
                              Application_No = c.application_no
                          }).FirstOrDefault();
               if (lst != null)
               {
                   return lst;
               }
               return null;
           }
       }


       /// <summary>
       /// Updates only the first row found with pv's application number. If several rows share that
       /// number, the query gives no order that decides which one is changed. submit_date and
       /// history are left as they were.
       /// </summary>
       public void UpdateVehicle(TInfo pv)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               var lst = (from u in Conn.tran_info
                          where u.application_no == pv.Application_No
                          select u).FirstOrDefault();
               if (lst != null)
               {
                   lst.type = pv.Type;
                   // Writes back the same application number that was used to find the row.
                   lst.application_no = pv.Application_No;
                   lst.unladen = pv.Unladen;
                   lst.load = pv.Load;
                   lst.laden = pv.Laden;
                   lst.auditdate = DateTime.Now;
                   lst.auditby = pv.AuditBy;
                   Conn.SaveChanges();
               }
           }

       }
       /// <summary>
       /// Retires the row with pv.SNO by setting history to "yes" and stamping the audit fields.
       /// The row then drops out of ValidateVehicle and GetVehicles but remains in the other
       /// lookups and deletes.
       /// </summary>
       public void UpdateVehHist(TInfo pv)
       {
           using (epsEntities1 Conn = new epsEntities1())
           {
               var lst = (from u in Conn.tran_info
                          where u.sno == pv.SNO
                          select u).FirstOrDefault();
               if (lst != null)
               {
                   lst.history = "yes";
                   lst.auditdate = DateTime.Now;
                   lst.auditby = pv.AuditBy;
                   Conn.SaveChanges();
               }
           }

       }

   }
}
