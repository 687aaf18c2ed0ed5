/*
 * Reads and writes permit_vehicle_details rows, which hold the vehicles registered under a permit
 * application, through the epsEntities1 context. Each method opens and disposes its own context,
 * so calls share no state and can come in any order. Rows are added one at a time, read back as
 * VehicleRegistration objects filtered by permit number (and optionally by vehicle), and deleted
 * all together per permit. The list readers return null instead of an empty list when nothing
 * matches, so callers must check for null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;
namespace BusinessLayer.BusinessEntities.Transporter
{
    /// <summary>
    /// Serves both as the data carrier that the queries return and as the object whose methods run
    /// them; the methods read only their arguments, never the instance's own properties.
    /// </summary>
    public class VehicleRegistration
    {
        public Int64 SNO { get; set; }
        public Int64 Vehicle_SNO { get; set; }
        public string Permit_App_No { get; set; }
        public string Registration_No { get; set; }
        public string Certificate_No { get; set; }
        public DateTime Effective_Date { get; set; }
        public Int64 AuditBy { get; set; }
        public void AddVehicleRegistration(VehicleRegistration vr)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                permit_vehicle_details p = new permit_vehicle_details();
                p.vehicle_sno = vr.Vehicle_SNO;
                p.permit_app_no = vr.Permit_App_No;
                p.registration_no = vr.Registration_No;
                p.certificate_no = vr.Certificate_No;
                // The stored date is the current local time at save, whatever vr.Effective_Date
                // holds.
                p.effective_date = System.DateTime.Now;
                context.permit_vehicle_details.AddObject(p);
                context.SaveChanges();
            }
        }
        public List<VehicleRegistration> GetVehicleReg(Int64 vno, string permitno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Matches vehicle and permit together, so vno 5 with permit "A1" returns only rows
                // for that pair; SNO, Effective_Date and AuditBy stay at their defaults in each
                // result.
                var result = context.permit_vehicle_details.Where(c => c.vehicle_sno == vno && c.permit_app_no == permitno)
                            .Select(c => new VehicleRegistration
                            {
                                Vehicle_SNO = Convert.ToInt64(Convert.ToInt32(c.vehicle_sno)),

                                Registration_No = c.registration_no,
                                Certificate_No = c.certificate_no,
                                Permit_App_No = c.permit_app_no
                            }).ToList();


                // ToList never yields null, so the Count check is the real test; an empty match
                // falls through to return null.
                if (result != null && (result.Count > 0))
                {
                    return result;
                }
            }
            return null;
        }

        public List<VehicleRegistration> GetVehicleReg_Reports(string permitno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Same projection as GetVehicleReg but filtered by permit alone, so every vehicle
                // on the permit is listed.
                var result = context.permit_vehicle_details.Where(c =>  c.permit_app_no == permitno)
                            .Select(c => new VehicleRegistration
                            {
                                Vehicle_SNO = Convert.ToInt64(Convert.ToInt32(c.vehicle_sno)),

                                Registration_No = c.registration_no,
                                Certificate_No = c.certificate_no,
                                Permit_App_No = c.permit_app_no
                            }).ToList();


                if (result != null && (result.Count > 0))
                {
                    return result;
                }
            }
            return null;
        }


        public VehicleRegistration GetDet(string permitno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Picks the matching row with the lowest vehicle_sno: rows with vehicle numbers 12
                // and 7 give the one with 7, and no match gives null.
                var result = context.permit_vehicle_details.Where(c =>  c.permit_app_no == permitno)
                            .Select(c => new VehicleRegistration
                            {
                                Vehicle_SNO =(long) c.vehicle_sno,

                                Registration_No = c.registration_no,
                                Certificate_No = c.certificate_no,
                                Permit_App_No = c.permit_app_no
                            }).OrderBy(x => x.Vehicle_SNO).FirstOrDefault();


                if (result != null )
                {
                    return result;
                }
            }
            return null;
        }
        public List<VehicleRegistration> GetReg(string permitno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Same query and null-on-empty result as GetVehicleReg_Reports.
                var result = context.permit_vehicle_details.Where(c => c.permit_app_no == permitno)
                            .Select(c => new VehicleRegistration
                            {
                                Vehicle_SNO = Convert.ToInt64(Convert.ToInt32(c.vehicle_sno)),

                                Registration_No = c.registration_no,
                                Certificate_No = c.certificate_no,
                                Permit_App_No = c.permit_app_no
                            }).ToList();


                if (result != null && (result.Count > 0))
                {
                    return result;
                }
            }
            return null;
        }
        public void DeleteRegistration(string permitno)
        {

            using (var context = new epsEntities1())
            {
                var itemToRemove = context.permit_vehicle_details.Where(n => n.permit_app_no == permitno);
                // Marks every row of the permit for deletion, and SaveChanges then removes them
                // together; a permit with no rows saves nothing.
                foreach (var item in itemToRemove)
                    context.permit_vehicle_details.DeleteObject(item);
                context.SaveChanges();
            }
        }

        public bool ValidatePermitReg(long did)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // The count runs in the database, so no rows are loaded; the result is true when
                // any row on any permit references vehicle did.
                var result = context.permit_vehicle_details.Where(c => c.vehicle_sno == did);

                if (result.Count() > 0)
                {
                    return true;
                }
            }
            return false;
        }
    }
   
}
