/*
 * Region serves as both the data holder for a region and the code that reads and writes
 * region_master rows. Each method opens its own epsEntities1 context in a using block and disposes
 * it before returning, so calls share no state. Values map between properties and columns as
 * follows: Region_Name to region_name, Region_Status to region_status, AuditBy to posted_by and
 * Audit_Date to posted_date. The read methods return null rather than an empty list when nothing
 * matches, and each write method saves at once.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Region
    {
        #region Properties
        public long RegionID { get; set; }
        public string Region_Status { get; set; }
        public string Region_Name { get; set; }
        
        public DateTime Submit_Date { get; set; }
        public string AuditBy { get; set; }
        /// <summary>
        /// Audit_Date maps to posted_date. GetRegions fills it and AddRegion_Sch stores it, but
        /// AddRegion and UpdateRegion ignore it and stamp the current time instead.
        /// </summary>
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }

        #endregion

        #region Methods
        /// <summary>
        /// The new row gets dep's name, status and AuditBy. region_id is left unset here, and
        /// posted_date takes the local clock time at the moment of the call.
        /// </summary>
        public void AddRegion(Region dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                region_master dm = new region_master()
                {
                    region_name = dep.Region_Name,
                    region_status = dep.Region_Status,
                    posted_by = dep.AuditBy,
                    posted_date = System.DateTime.Now
                };

                db.region_master.AddObject(dm);
                db.SaveChanges();
            }

        }

        /// <summary>
        /// Unlike AddRegion, this copies dep.RegionID and dep.Audit_Date, so the caller chooses
        /// both the key and the timestamp. ValidateID can tell beforehand whether that ID already
        /// exists.
        /// </summary>
        public void AddRegion_Sch(Region dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                region_master dm = new region_master()
                {
                    region_id = dep.RegionID,
                    region_name = dep.Region_Name,
                    region_status = dep.Region_Status,
                    posted_by = dep.AuditBy,
                    posted_date = dep.Audit_Date
                };

                db.region_master.AddObject(dm);
                db.SaveChanges();
            }

        }

        public bool ValidateRegion(string region)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // A match needs both the exact name and the status "Active". For example, a region
                // named North with status Inactive makes this return false. The comparison runs in
                // the database query.
                var chkDR = db.region_master.Where(c => c.region_name == region && c.region_status == "Active");

                if (chkDR.Count() > 0)
                    return true;
                else
                    return false;
            }
        }
        /// <summary>
        /// BY ID
        /// </summary>
        /// <param name="rid"></param>
        /// <returns></returns>
        public bool ValidateID(long rid)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // Any status counts here, unlike ValidateRegion.
                var chkDR = db.region_master.Where(c => c.region_id == rid);

                if (chkDR.Count() > 0)
                    return true;
                else
                    return false;
            }
        }

        /// <summary>
        /// True means at least one wb_stations row carries this region's region_id. A region with
        /// no stations, or an ID absent from region_master, gives false.
        /// </summary>
        public bool ValidateRegion_Others(long rid)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var chkDR = from c in db.region_master
                            join a in db.wb_stations on c.region_id equals a.region_id
                            select new
                            {
                                c, a
                            };

                // The filter is added to the joined query before it runs, so the join, the filter
                // and the count all execute as one database query.
                chkDR = chkDR.Where(h => h.c.region_id == rid);

                if (chkDR.Count() > 0)
                    return true;
                else
                    return false;
            }
        }

        public List<Region> GetRegions()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                // Sorting by name happens before ToList, so the returned list is already in name
                // order.
                List<Region> chkDR = db.region_master.Select(c => new Region
                {
                    RegionID = (long)c.region_id,
                    Region_Name = c.region_name,
                    Region_Status = c.region_status,
                    AuditBy = c.posted_by,
                    Audit_Date = (DateTime)c.posted_date,
                })
                .OrderBy(x=>x.Region_Name)
                .ToList();

                // ToList never yields null, so in practice an empty table is what turns into a
                // null return.
                if (chkDR != null && chkDR.Count > 0)
                    return chkDR;
                else
                    return null;
            }
        }

        public List<Region> GetRegions_Single(long rid)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var chkDR = db.region_master.Where(c => c.region_id == rid);

                // Only ID, name and status are filled, so the audit properties keep their default
                // values.
                List<Region> result = chkDR.Select(c => new Region
                {
                    RegionID = (long)c.region_id,
                    Region_Name = c.region_name,
                    Region_Status = c.region_status,
                })
                .OrderBy(x => x.Region_Name)
                .ToList();

                if (result != null && result.Count > 0)
                    return result;
                else
                    return null;
            }
        }

        public List<Region> GetRegions_Active()
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var chkDR = db.region_master.Where(c => c.region_status == "Active");

                // Only RegionID and Region_Name are filled, which is enough for a list that shows
                // names and keeps IDs.
                List<Region> result = chkDR.Select(c => new Region
                {
                    RegionID = (long)c.region_id,
                    Region_Name = c.region_name,
                })
                .OrderBy(x => x.Region_Name)
                .ToList();

                if (result != null && result.Count > 0)
                    return result;
                else
                    return null;
            }
        }

        public Region EditRegion(long regid)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var chkDR = db.region_master.Where(c => c.region_id == regid);

                // The returned object has no RegionID, so a caller must set RegionID before
                // passing it to UpdateRegion, or the update will match nothing.
                var result = chkDR.Select(c => new Region
                {
                    Region_Name = c.region_name,
                    Region_Status = c.region_status,
                })
                .FirstOrDefault();

                if (result != null)
                    return result;
                else
                    return null;
            }
        }

        public void UpdateRegion(Region dep)
        {
            using (epsEntities1 db = new epsEntities1())
            {
                var chkDR = db.region_master.Where(u => u.region_id == dep.RegionID).FirstOrDefault();
                // An unknown RegionID makes the update do nothing, with no error raised.
                if (chkDR != null)
                {
                    chkDR.region_name = dep.Region_Name;
                    chkDR.region_status = dep.Region_Status;
                    chkDR.posted_by = dep.AuditBy;
                    // Every update overwrites posted_by and posted_date, so the row keeps only the
                    // latest editor and time.
                    chkDR.posted_date = System.DateTime.Now;
                    db.SaveChanges();
                }

            }
        }

        public void DeleteRegion(long regid) {
            using (epsEntities1 db = new epsEntities1())
            {
                var chkDR = db.region_master.Where(n => n.region_id == regid).FirstOrDefault();
                // A missing ID is ignored. Otherwise DeleteObject marks the row for removal, and
                // SaveChanges deletes it in the database.
                if (chkDR != null)
                {
                    db.DeleteObject(chkDR);
                    db.SaveChanges();
                }

            }
        }
        #endregion
    } 
}
