/*
 * Keeps escort vehicle registrations in the escort_vehicle_details table through the epsEntities1
 * context, and each method opens and disposes its own context, so every query runs before the
 * method returns. Rows are found by permit application number and by vehicle serial.
 * AddEVehicleRegistration inserts one row, and GetEVehicleReg and GetEReg read rows back as
 * EVRegistration lists. DeleteERegistration removes all rows for a permit, and ValidateEscortReg
 * checks whether a vehicle has any row.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
namespace BusinessLayer.BusinessEntities.Transporter
{
    public class EVRegistration
    {

        public int SNO { get; set; }// int IDENTITY(1,1) NOT NULL,
        public long Vehicle_SNO { get; set; }// int NULL,
        public string Permit_App_No { get; set; }// char(15) NULL,
        public string Registration_No { get; set; }//varchar(15) NULL,
        public DateTime Effective_Date { get; set; }// datetime NULL,
        public long AuditBy { get; set; } // user id stored here



        /// <summary>
        /// Only the vehicle serial, permit number and registration number are copied from vr.
        /// effective_date takes the current time, and SNO is left for the identity column to
        /// assign.
        /// </summary>
        public void AddEVehicleRegistration(EVRegistration vr)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                escort_vehicle_details e = new escort_vehicle_details();
             e.vehicle_sno = vr.Vehicle_SNO;
               e.permit_app_no= vr.Permit_App_No;
               e.registration_no =vr.Registration_No;
               e.effective_date =DateTime.Now;

                eps.escort_vehicle_details.AddObject(e);
                eps.SaveChanges();

            }
        }

        /// <summary>
        /// Returns the rows that match both the vehicle serial and the permit. When none match it
        /// returns null rather than an empty list, so callers must test for null.
        /// </summary>
        public List<EVRegistration> GetEVehicleReg(int vno, string permitno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                List<EVRegistration> transBuses;
                var q = from c in eps.escort_vehicle_details
                        where c.vehicle_sno == vno &&
                              c.permit_app_no == permitno
                        select new EVRegistration()
                        {
                            Vehicle_SNO = (int)c.vehicle_sno,
                            Registration_No = c.registration_no,
                            Permit_App_No = c.permit_app_no
                        };

                if (q != null && q.ToList().Count > 0)
                {
                    transBuses = q.ToList();
                }
                else
                {
                    transBuses = null;
                    return transBuses;

                }
                return transBuses;
            }
        }
        /// <summary>
        /// Uses the same mapping as GetEVehicleReg but filters on the permit alone, so it lists
        /// every escort vehicle under one permit, or returns null when there are none.
        /// </summary>
        public List<EVRegistration> GetEReg(string permitno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                List<EVRegistration> transBuses;
                var q = from c in eps.escort_vehicle_details
                        where 
                        c.permit_app_no == permitno
                        select new EVRegistration()
                        {
                            Vehicle_SNO = (int)c.vehicle_sno,
                            Registration_No = c.registration_no,
                            Permit_App_No = c.permit_app_no
                        };

                if (q != null && q.ToList().Count > 0)
                {
                    transBuses = q.ToList();
                }
                else
                {
                    transBuses = null;
                    return transBuses;

                }
                return transBuses;
            }
        }

        /// <summary>
        /// Every row for the permit is marked for deletion first, and the single SaveChanges after
        /// the loop removes them together. A permit with no rows leaves the table unchanged.
        /// </summary>
        public void DeleteERegistration(string permitno)
        {
            using (epsEntities1 eps = new epsEntities1())
            {
                var x = from n in eps.escort_vehicle_details
                        where n.permit_app_no == permitno
                        select n;
                foreach (escort_vehicle_details d in x)
                {
                    eps.escort_vehicle_details.DeleteObject(d);
                }
                eps.SaveChanges();
            }
        }
        /// <summary>
        /// True when any registration exists for vehicle serial did, whatever its permit.
        /// </summary>
        public bool ValidateEscortReg(long did)
        {
            using (epsEntities1 eps = new epsEntities1())
            {

                var q = from c in eps.escort_vehicle_details
                        where
                        c.vehicle_sno == did
                        
                        select new { c };
                if (q.Count() > 0)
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
