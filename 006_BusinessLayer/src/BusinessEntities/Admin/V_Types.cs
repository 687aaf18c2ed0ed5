/*
 * Reads and writes rows of the vehicle_types table through the epsEntities1 Entity Framework
 * context, copying them to and from V_Types objects. Each method opens its own context and
 * disposes it before returning, so no tracked entities carry over between calls. A row whose
 * history is "yes" counts as retired: ValidateVehicle and GetVehicles skip it, but lookups by sno,
 * updates and deletion still reach it. UpdateVehHist retires a row by setting that mark, while
 * DeleteVehicle removes the row.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;
using System.Data.Objects;
using System.Web.Security;
using System.Web;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// The data methods read only their parameters and never this instance's properties, so any
    /// V_Types object can call them.
    /// </summary>
    public class V_Types
    {
        public long Vehicle_SNO { get; set; }
        public string Vehicle_Name { get; set; }
        public long NO_Registrations { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }


        public void AddVehicle(V_Types pv)
        {


            using (epsEntities1 db = new epsEntities1())
            {


                // Name and registration count come from pv. Both submit_date and auditdate take
                // the current local time, so pv.Effective_Date and pv.Audit_Date are not stored.
                vehicle_types st = new vehicle_types()
                {
                    vehicle = pv.Vehicle_Name,
                    reg = pv.NO_Registrations,
                    submit_date = DateTime.Now,
                    auditby = pv.AuditBy,
                    auditdate = DateTime.Now
                };
                db.vehicle_types.AddObject(st);
                db.SaveChanges();
            }

        }
        public bool ValidateVehicle(string vehiclename)
        {
            using (epsEntities1 db = new epsEntities1())
            {

                // A row matches when the name is equal and history is null or any value other than
                // "yes". A name found only on retired rows therefore gives false.
                var usercounts = db.vehicle_types.Where(c => c.vehicle == vehiclename && (c.history == null || c.history != "yes")).ToList();

                if (usercounts.Count() > 0)


                    return true;

                else
                    return false;

            }
        }

        public List<V_Types> GetVehicles()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // Only Vehicle_SNO and Vehicle_Name are filled; the other properties keep their
                // defaults.
                var v = (from c in db.vehicle_types where (c.history == null || c.history != "yes") select new V_Types { Vehicle_SNO = c.sno, Vehicle_Name = c.vehicle }).ToList();



                // When no live rows exist the method returns null, not an empty list, so callers
                // must check for null before iterating.
                if (v != null && v.Count() > 0)
                {
                    return v;
                }
                else
                {

                    return null;
                }

            }
        }

        public V_Types EditVehicle(long sno)
        {

            epsEntities1 db = new epsEntities1();

            try
            {


                // There is no history filter here, so a retired row is still returned when its sno
                // is asked for.
                var details = (from c in db.vehicle_types where c.sno == sno select new V_Types() { Vehicle_SNO = c.sno, Vehicle_Name = c.vehicle, NO_Registrations = (long)c.reg }).FirstOrDefault();


                if (details != null)
                {
                    return details;

                }
                else
                {

                    return null;
                }

            }
            finally
            {
                db.Dispose();
            }

        }


        public void DeleteVehicle(long no)

        {




            epsEntities1 db = new epsEntities1();
            try
            {
                // When no row has this sno, nothing is deleted and no error is raised.
                vehicle_types st = db.vehicle_types.Where(n => n.sno == no).FirstOrDefault();

                if (st != null)
                {

                    db.DeleteObject(st);

                    db.SaveChanges();


                }

            }
            finally
            {

                db.Dispose();

            }



        }


        public V_Types GetVehicleName(int sno)
        {
            epsEntities1 db = new epsEntities1();
            try
            {



                // Builds the same projection as EditVehicle, but the key arrives as an int.
                var c = (from d in db.vehicle_types where d.sno == sno select new V_Types() { Vehicle_SNO = d.sno, Vehicle_Name = d.vehicle, NO_Registrations = (long)d.reg }).FirstOrDefault();

                if (c != null)
                {
                    return c;
                }
                else
                {
                    return null;
                }

            }
            finally
            {
                db.Dispose();
            }
        }

        public V_Types RegCount(long configtype)
        {
            epsEntities1 db = new epsEntities1();
            try
            {


                // Only NO_Registrations is filled. Vehicle_SNO stays 0 and Vehicle_Name stays null
                // in the result.
                var c = (from d in db.vehicle_types where d.sno == configtype select new V_Types() { NO_Registrations = (long)(int)d.reg }).FirstOrDefault();

                if (c != null)
                {
                    return c;
                }
                else
                {
                    return null;
                }

            }
            finally
            {
                db.Dispose();
            }
        }


        public void UpdateVehicle(V_Types pv)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                // When no row has this sno, the update is skipped without an error.
                vehicle_types st = db.vehicle_types.Where(u => u.sno == pv.Vehicle_SNO).FirstOrDefault();


                if (st != null)
                {

                    // Only the name and the audit fields change; pv.NO_Registrations is not
                    // written back.
                    st.vehicle = pv.Vehicle_Name;

                    st.auditdate = DateTime.Now;
                    st.auditby = pv.AuditBy;
                    db.SaveChanges();

                }
            }
            finally
            {

                db.Dispose();
            }
        }

        public void UpdateVehHist(V_Types pv)
        {
            epsEntities1 db = new epsEntities1();
            try
            {
                vehicle_types st = db.vehicle_types.Where(u => u.sno == pv.Vehicle_SNO).FirstOrDefault();


                if (st != null)
                {

                    // The row stays in the table, but from now on GetVehicles leaves it out and
                    // ValidateVehicle no longer matches it.
                    st.history = "yes";

                    st.auditdate = DateTime.Now;
                    st.auditby = pv.AuditBy;
                    db.SaveChanges();

                }
            }
            finally
            {

                db.Dispose();
            }
        }
    }
}
