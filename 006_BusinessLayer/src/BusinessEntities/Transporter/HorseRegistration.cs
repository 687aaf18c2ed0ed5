/*
 * Maps rows of the horse_details table to and from HorseRegistration objects, keyed by permit
 * application number and vehicle serial number. Each method opens its own epsEntities1 context in
 * a using block, so no tracked entity is shared between calls and each write is committed by its
 * own SaveChanges. Reads build new HorseRegistration instances from the columns instead of
 * returning entities, and the list queries return null rather than an empty list when nothing
 * matches. The class is both the data carrier and the operations object; no method reads the
 * fields of its own instance.
 */
using BusinessLayer.BusinessEntities;
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public class HorseRegistration
    {
        public  long SNO { get; set; }
        public  long Vehicle_SNO { get; set; }
        public  string Permit_App_No { get; set; }
        public  string Horse_CT { get; set; }
        public  string Horse_FileName { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }

        /// <summary>
        /// Inserts one row from vr. The SNO and Effective_Date of vr are ignored, and
        /// effective_date and auditdate both take the current local time. There is no duplicate
        /// check, so two calls with the same vehicle and permit store two rows.
        /// </summary>
        public void AddHorseRegistration(HorseRegistration vr)
        {

            using (epsEntities1 dc = new epsEntities1())
            {
                horse_details veh = new horse_details()
                {
                    vehicle_sno = vr.Vehicle_SNO,
                    permit_app_no = vr.Permit_App_No,
                    horse_ct = vr.Horse_CT,
                    horse_filename = vr.Horse_FileName,
                    effective_date = DateTime.Now,
                    auditby = vr.AuditBy,
                    auditdate = DateTime.Now
                };
                dc.horse_details.AddObject(veh);
                dc.SaveChanges();
            }

        }

        /// <summary>
        /// Lists the horse rows for one vehicle on one permit. SNO, Effective_Date and AuditBy are
        /// left at their defaults in the results.
        /// </summary>
        public List<HorseRegistration> GetHorseReg(long vno, string permitno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                List<HorseRegistration> hm = (from c in dc.horse_details
                                              where c.vehicle_sno == vno && c.permit_app_no == permitno
                                              select new HorseRegistration
                                              {
                                                  Vehicle_SNO = (long)(Int64)c.vehicle_sno,
                                                  Permit_App_No = c.permit_app_no,
                                                  Horse_CT = c.horse_ct,
                Horse_FileName = c.horse_filename,
                                              }).ToList();
                // Zero matching rows give null, not an empty list, so callers must test for null
                // before iterating.
                if (hm != null && hm.Count > 0)
                    return hm;
                else return null;
            }
        }
        /// <summary>
        /// Uses the same projection as GetHorseReg but filters by permit only, so it returns horses
        /// for every vehicle on the permit.
        /// </summary>
        public List<HorseRegistration> GetHorseReg_Reports(string permitno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                List<HorseRegistration> hm = (from c in dc.horse_details
                                              where c.permit_app_no == permitno
                                              select new HorseRegistration
                                              {
                                                  Vehicle_SNO = (long)(Int64)c.vehicle_sno,
                                                  Permit_App_No = c.permit_app_no,
                                                  Horse_CT = c.horse_ct,
                                                  Horse_FileName = c.horse_filename,
                                              }).ToList();
                if (hm != null && hm.Count > 0)
                    return hm;
                else return null;
            }
        }
        

        /// <summary>
        /// Runs the same filter and projection as GetHorseReg_Reports, so both return the same rows
        /// for the same permit number.
        /// </summary>
        public List<HorseRegistration> GetHorse(string permitno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                List<HorseRegistration> hm = (from c in dc.horse_details
                                             where c.permit_app_no == permitno
                                             select new HorseRegistration
                                             {
                                                 Vehicle_SNO = (long)(Int64)c.vehicle_sno,
                                                 Permit_App_No = c.permit_app_no,
                                                 Horse_CT = c.horse_ct,
                                                 Horse_FileName = c.horse_filename,
                                             }).ToList();
                if (hm != null && hm.Count > 0)
                    return hm;
                else return null;
            }
        }
        /// <summary>
        /// Removes every row with this permit number across all vehicles in one SaveChanges call. A
        /// permit with no rows leaves the table unchanged.
        /// </summary>
        public void DeleteHorse(string permitno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var k = dc.horse_details.Where(n => n.permit_app_no == permitno);
                foreach (var b in k)
                {
                    // DeleteObject only marks each entity for deletion; the rows are removed
                    // together when SaveChanges runs.
                    dc.horse_details.DeleteObject(b);
                }
                dc.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the first row matching both vehicle and permit, or null when there is none. Only
        /// Vehicle_SNO and Permit_App_No are filled in the result.
        /// </summary>
        public HorseRegistration GetSNO(string permino, long vno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                HorseRegistration vr = (from c in dc.horse_details
                                        where c.vehicle_sno == vno && c.permit_app_no == permino
                                        select new HorseRegistration
                                        {
                                            Vehicle_SNO = (long)c.vehicle_sno,
                                            Permit_App_No = c.permit_app_no
                                        }).FirstOrDefault();
                if (vr != null)
                    return vr;
                else return null;
            }
        }

        public void UpdateHorse_Name(HorseRegistration hr, string permitno, string filename)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                // Finds the row by permit and its current file name. If several rows share both
                // values, only the first one found is changed. With no match, nothing is saved and
                // no error is raised.
                var vr = (from n in dc.horse_details where (n.permit_app_no == permitno && n.horse_filename == filename) select n).FirstOrDefault();
                if (vr != null)
                {
                    // permit_app_no, auditby and auditdate keep their stored values, while
                    // effective_date is reset to the current time.
                    vr.vehicle_sno = hr.Vehicle_SNO;
                    vr.horse_ct = hr.Horse_CT;
                    vr.horse_filename = hr.Horse_FileName;
                    vr.effective_date = DateTime.Now;
                    dc.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Returns true when any horse row references vehicle did, whatever its permit.
        /// </summary>
        public bool ValidateHorse(long did)
        {

            using (epsEntities1 dc = new epsEntities1())
            {
                var k = dc.horse_details.Where(c => c.vehicle_sno == did);
                if (k.Count() > 0)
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
