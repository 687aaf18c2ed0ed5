/*
 * Reads and writes rows of the legals table through the epsEntities1 Entity Framework context,
 * mapping them to and from Legal objects that hold dimensions, weight and a vehicle number and
 * name. Each method opens its own context and disposes it before returning, so calls share no
 * state and returned objects are detached from any context. Reads project rows into new Legal
 * instances that set only SNO, the dimensions, weight, the vehicle fields and sometimes
 * Effective_Date. The audit and history properties keep their defaults on read. Updates and
 * deletes find a row by sno, and every write ends with SaveChanges.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using DataLayer;
using System.Data.Objects;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Legal
    {



        public Int64 SNO
        { get; set; }


        public decimal Length
        { get; set; }



        public decimal Width
        { get; set; }




        public  decimal Height
        { get; set; }



        public Int64 Weight
        { get; set; }


        public string VName
        { get; set; }

        public Int64? VNO
        { get; set; }



        public DateTime Submit_Date
        { get; set; }

        public DateTime Effective_Date
        { get; set; }

        public Int64 AuditBy
        { get; set; }

        public DateTime Audit_Date
        { get; set; }

        public string AuditAction
        { get; set; }

        public string AuditDone
        { get; set; }

        public Int64 AuditID
        { get; set; }

        public string History
        { get; set; }

        /// <summary>
        /// Inserts a new row with the size, weight, vehicle and AuditBy values taken from dep. Both
        /// effectivedate and auditdate come from the clock, so dep.Effective_Date and
        /// dep.Audit_Date are not stored.
        /// </summary>
        public void AddLegal(Legal dep)
        {
            using (epsEntities1 db2 = new epsEntities1())
            {


                legal db = new legal { width = dep.Width, length = dep.Length, height = dep.Height, weight = dep.Weight, vehicle_sno = dep.VNO, vehicle_name = dep.VName, effectivedate = System.DateTime.Now, audtitby = dep.AuditBy, auditdate = System.DateTime.Now };
                 db2.legals.AddObject(db);
                db2.SaveChanges();
            }
        }


        /// <summary>
        /// Returns true when at least one row exists for the vehicle number, and false otherwise.
        /// </summary>
        public bool ValidateLegal(long vno)
        {
            epsEntities1 db2 = new epsEntities1();

            try
            {
                var data = db2.legals.Where(c => c.vehicle_sno == vno);
                if (data.Count() > 0)
                {
                    return true;
                }

                else { return false; }
            }

            finally
            {
                if (db2 != null)
                    ((IDisposable)db2).Dispose();
            }
        }


        public List<Legal> GetLegals()
        {
            // The query runs inside the using block, so the list is fully loaded by ToList before
            // the context is disposed.
            using (epsEntities1 db2 = new epsEntities1())
            {
                var lis = db2.legals.Select(c => new Legal { SNO = c.sno, Length = (decimal)c.length, Width = (decimal)c.width, Height = (decimal)c.height, Weight = (long)c.weight, VNO = c.vehicle_sno, VName = c.vehicle_name }).ToList();
                // An empty table gives null here, not an empty list, so callers must check for
                // null.
                if (lis != null && lis.Count > 0)
                {
                    return lis;
                }

                else { return null; }
            }
        }



        public Legal EditLegal(long deptid)
        {
            epsEntities1 db2 = new epsEntities1();

            try
            {
                // Looks up one row by sno. When nothing matches, FirstOrDefault yields null, and
                // so does this method.
                var vno = db2.legals.Where(c => c.sno == deptid).Select(c => new Legal { SNO = c.sno, Length = (decimal)c.length, Width = (decimal)c.width, Height = (decimal)c.height, Weight = (long)c.weight, VNO = c.vehicle_sno, VName = c.vehicle_name }).FirstOrDefault();
                if (vno != null)
                {
                    return vno;
                }
                else { return null; }
            }

            finally
            {
                if (db2 != null)
                    ((IDisposable)db2).Dispose();
            }
        }



        public Legal GLegal(long vno)
        {
            epsEntities1 db2 = new epsEntities1();

            try
            {
                // A vehicle can have several rows. Sorting by effective date descending returns
                // the newest one. For example, rows dated in March and June return the June row.
                var v = db2.legals.Where(c => c.vehicle_sno == vno).Select(c => new Legal { SNO = c.sno, Length = (decimal)c.length, Width = (decimal)c.width, Height = (decimal)c.height, Weight = (long)c.weight, VNO = c.vehicle_sno, VName = c.vehicle_name,Effective_Date = (DateTime)c.effectivedate }).OrderByDescending(x => x.Effective_Date).FirstOrDefault();
                if (v != null)
                {
                    return v;
                }
                else { return null; }
            }

            finally
            {
                if (db2 != null)
                    ((IDisposable)db2).Dispose();
            }
        }




        public Legal GLegal1()
        {
            using (epsEntities1 db2 = new epsEntities1())
            {
                // Same as GLegal but across all vehicles, returning the single row with the latest
                // effective date in the whole table.
                var all = db2.legals.Select(c => new Legal { SNO = c.sno, Length = (decimal)c.length, Width = (decimal)c.width, Height = (decimal)c.height, Weight = (long)c.weight, VNO = c.vehicle_sno, VName = c.vehicle_name,Effective_Date = (DateTime)c.effectivedate }).OrderByDescending(x => x.Effective_Date).FirstOrDefault();
                if (all != null)
                {
                    return all;
                }
                else { return null; }
            }
        }


        public void UpdateLegal(Legal dep)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                legal db2 = (from u in db.legals
                           where u.sno == dep.SNO
                           select u).FirstOrDefault();

                // When no row has dep.SNO, the method returns without writing anything.
                if (db2 != null)
                {
                    db2.width = dep.Width;
                    db2.length = dep.Length;
                    db2.height = dep.Height;
                    db2.weight = dep.Weight;
                    db2.vehicle_sno = dep.VNO;
                    db2.vehicle_name = dep.VName;
                    // Only auditdate is refreshed. The stored effectivedate and audtitby keep
                    // their original values.
                    db2.auditdate = System.DateTime.Now;



                    db.SaveChanges();
                }
            }

            finally
            {
                if (db != null)
                    ((IDisposable)db).Dispose();
            }
        }


        public void DeleteLegal(Int64 no)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                // First throws InvalidOperationException when no row has this sno, so a missing
                // row surfaces as an exception rather than a silent no-op.
                legal db2 = (from n in db.legals
                           where n.sno == no
                           select n).First();

                if (db2 != null)
                {

                    db.DeleteObject(db2);

                    db.SaveChanges();
                }
            }
            finally
            {
                if (db != null)
                    ((IDisposable)db).Dispose();
            }
        }


      }
}
