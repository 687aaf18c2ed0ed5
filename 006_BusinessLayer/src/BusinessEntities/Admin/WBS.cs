/*
 * Moves station records between callers and the wb_stations table, and runs every read, insert,
 * update and delete against it through the Entity Framework context epsEntities1. Each method
 * opens its own context in a using block and disposes it before returning, so calls share no state
 * and WBS instances only carry data. The list readers turn rows into new WBS objects, sort them by
 * Wbs_Name in memory, and return null instead of an empty list. The validation methods return true
 * when at least one matching row exists in wb_stations or wb_details.
 */
using System;
using System.Collections.Generic;
using System.Linq;
namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Serves both as the data carrier the queries return and as the holder of the data-access
    /// methods; those methods read only their arguments, never the instance's own properties.
    /// </summary>
    public class WBS
    {

        public long WbsID { get; set; }

        public string Wbs_Status { get; set; }

        public string Wbs_Name { get; set; }
        public long RegionID { get; set; }
        public string Region_Name { get; set; }
        /// <summary>
        /// GetWStations fills this from posted_date, and only AddWBS_Sch writes it back as
        /// posted_date; the other writers stamp the current time instead.
        /// </summary>
        public DateTime Submit_Date { get; set; }
        /// <summary>
        /// Every insert and update stores this in the posted_by column.
        /// </summary>
        public string AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }

        public long AuditID { get; set; }
        public string History { get; set; }

        public void AddWBS(WBS dep)
        {
            using (DataLayer.EDMX.epsEntities1 db_context = new DataLayer.EDMX.epsEntities1())
            {
                // No wb_station_id is assigned here, unlike AddWBS_Sch, and posted_date takes the
                // local clock, so dep.Submit_Date is ignored.
                DataLayer.EDMX.wb_stations addwbs = new DataLayer.EDMX.wb_stations()
                {
                    wb_station_name = dep.Wbs_Name,
                    region_id = dep.RegionID,
                    region_name = dep.Region_Name,
                    wb_station_staus = dep.Wbs_Status,
                    posted_by = dep.AuditBy,
                    posted_date = System.DateTime.Now
                };
                // AddObject only stages the row; the INSERT runs in SaveChanges, and any database
                // error surfaces as an exception from that call.
                db_context.wb_stations.AddObject(addwbs);
                db_context.SaveChanges();
            }
        }

        public void AddWBS_Sch(WBS dep)
        {
            using (DataLayer.EDMX.epsEntities1 db_context = new DataLayer.EDMX.epsEntities1())
            {
                // Copies the caller's WbsID and Submit_Date, so the stored row keeps the given id
                // and posting time instead of a generated one and the current time.
                DataLayer.EDMX.wb_stations addwbs = new DataLayer.EDMX.wb_stations()
                {
                    wb_station_id = dep.WbsID,
                    wb_station_name = dep.Wbs_Name,
                    region_id = dep.RegionID,
                    region_name = dep.Region_Name,
                    wb_station_staus = dep.Wbs_Status,
                    posted_by = dep.AuditBy,
                    posted_date = dep.Submit_Date
                };
                db_context.wb_stations.AddObject(addwbs);
                db_context.SaveChanges();
            }
        }

        //WBS already in use ?
        public bool ValidateWBS_Others(long wbs)
        {
            using (DataLayer.EDMX.epsEntities1 dc = new DataLayer.EDMX.epsEntities1())
            {

                // Joins wb_details to itself on the station id, so the count is above zero exactly
                // when at least one wb_details row has wb_station_id equal to wbs.
                var query = from c in dc.wb_details
                            join b in dc.wb_details
                            on c.wb_station_id equals b.wb_station_id
                            where c.wb_station_id == wbs
                            select c;
                if (query.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ValidateWBS_Delete(long wbs)
        {
            using (DataLayer.EDMX.epsEntities1 dc = new DataLayer.EDMX.epsEntities1())
            {

                // Only wb_details rows whose wb_status is exactly "Active" count, and the join
                // also requires the station row to exist in wb_stations. For example, a station
                // whose details are all inactive gives false.
                var query = from c in dc.wb_details
                            join b in dc.wb_stations
                            on c.wb_station_id equals b.wb_station_id
                            where (b.wb_station_id == wbs) && (c.wb_status == "Active")
                            select c;
                if (query.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }

        public bool ValidateWBS(string wbs)
        {
            using (DataLayer.EDMX.epsEntities1 db_context = new DataLayer.EDMX.epsEntities1())
            {
                // Matches the exact name among active stations only. If the only "North" row is
                // inactive, ValidateWBS("North") returns false.
                var query = from c in db_context.wb_stations
                            where c.wb_station_name == wbs && c.wb_station_staus == "Active"
                            select c;
                if (query.Count() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }

        public bool ValidateID(long wbs)
        {
            using (DataLayer.EDMX.epsEntities1 db_context = new DataLayer.EDMX.epsEntities1())
            {
                // Checks existence by id alone, whatever the station's status.
                var query = from c in db_context.wb_stations where c.wb_station_id == wbs select c;
                if (query.Count() > 0)
                {
                    return true;
                }
                else
                    return false;
            }
        }


        public List<WBS> GetWStations()
        {
            using (DataLayer.EDMX.epsEntities1 entities = new DataLayer.EDMX.epsEntities1())
            {
                List<WBS> show = (from c in entities.wb_stations
                                  select new WBS
                                  {
                                      // region_id and posted_date are cast to fill the
                                      // non-nullable long and DateTime properties as the rows are
                                      // materialized.
                                      WbsID = c.wb_station_id,
                                      Wbs_Name = c.wb_station_name,
                                      Region_Name = c.region_name,
                                      RegionID =(long)c.region_id,
                                      Wbs_Status = c.wb_station_staus,
                                      AuditBy = c.posted_by,
                                      Submit_Date = (DateTime)c.posted_date
                                  }).ToList();
                // ToList never returns null, so only the count decides the result: an empty table
                // yields null rather than an empty list, and callers must test for null before
                // iterating.
                if (show != null && show.Count > 0)
                {
                    return show.OrderBy(z => z.Wbs_Name).ToList();
                }
                else ;
                return null;
            }
        }


        public List<WBS> GetWStations_Active()
        {
            using (DataLayer.EDMX.epsEntities1 entities = new DataLayer.EDMX.epsEntities1())
            {
                var queryList = (from c in entities.wb_stations
                                 where c.wb_station_staus == "Active"
                                 select c)
                .Select(c => new WBS
                {
                    // Only id, name and region are projected, so Wbs_Status and AuditBy stay null
                    // and Submit_Date stays DateTime.MinValue in the returned objects.
                    WbsID = c.wb_station_id,
                    Wbs_Name = c.wb_station_name,
                    Region_Name = c.region_name,
                    RegionID = (long)c.region_id
                });

                var show = queryList.ToList();

                if (show != null && show.Count > 0)
                {
                    return show.OrderBy(z => z.Wbs_Name).ToList();
                }
                else ;
                return null;
            }
        }
        public List<WBS> GetWStations_Select(long rig)
        {
            using (DataLayer.EDMX.epsEntities1 entities = new DataLayer.EDMX.epsEntities1())
            {
                // Filters by both region id and "Active" status, so a region with only inactive
                // stations returns null, the same as an unknown region.
                var queryList = (from c in entities.wb_stations
                                 where c.region_id == rig && c.wb_station_staus == "Active"
                                 select c)
                .Select(c => new WBS
                {
                    WbsID = c.wb_station_id,
                    Wbs_Name = c.wb_station_name,
                    Region_Name = c.region_name,
                    RegionID = (long)c.region_id
                });

                var show = queryList.ToList();

                if (show != null && show.Count > 0)
                {
                    return show.OrderBy(z => z.Wbs_Name).ToList();
                }
                else ;
                return null;
            }
        }
        public List<WBS> GetWStations_Select_Single(long rig, long wbs)
        {
            using (DataLayer.EDMX.epsEntities1 entities = new DataLayer.EDMX.epsEntities1())
            {
                // Adding the station id to the region filter leaves only rows with that id. The
                // result is still a sorted list, or null when the station is inactive, missing or
                // in another region.
                var queryList = (from c in entities.wb_stations
                                 where c.region_id == rig && c.wb_station_id == wbs && c.wb_station_staus == "Active"
                                 select c)
                .Select(c => new WBS
                {
                    WbsID = c.wb_station_id,
                    Wbs_Name = c.wb_station_name,
                    Region_Name = c.region_name,
                    RegionID = (long)c.region_id
                });

                var show = queryList.ToList();

                if (show != null && show.Count > 0)
                {
                    return show.OrderBy(z => z.Wbs_Name).ToList();
                }
                else ;
                return null;
            }
        }        

        public WBS EditWBS(long webid)
        {
            using (DataLayer.EDMX.epsEntities1 dc = new DataLayer.EDMX.epsEntities1())
            {

                var query = (from c in dc.wb_stations
                             where c.wb_station_id == webid

                             select new WBS
                             {
                                 // Fills Wbs_Status as well as the id, name and region fields, but
                                 // not AuditBy or Submit_Date.
                                 WbsID = c.wb_station_id,
                                 Wbs_Name = c.wb_station_name,
                                 Region_Name = c.region_name,
                                 RegionID = (long)c.region_id,
                                 Wbs_Status = c.wb_station_staus
                             });

                // FirstOrDefault yields null when no row has the id, and that null is passed
                // straight to the caller.
                WBS show = query.FirstOrDefault();
                if (show != null)
                {
                    return show;
                }
                else ;
                return null;
            }
        }
        public void UpdateWBS(WBS dep)
        {
            using (DataLayer.EDMX.epsEntities1 db_context = new DataLayer.EDMX.epsEntities1())
            {
                // Loads the tracked entity so that the property changes below are detected by
                // SaveChanges. If no row has dep.WbsID, the method returns without error and
                // inserts nothing.
                var query = from u in db_context.wb_stations where u.wb_station_id == dep.WbsID select u;
                var compq = query.FirstOrDefault();
                if (compq != null)
                {
                    compq.wb_station_name = dep.Wbs_Name;
                    compq.region_name = dep.Region_Name;
                    compq.region_id = dep.RegionID;
                    compq.wb_station_staus = dep.Wbs_Status;
                    compq.posted_by = dep.AuditBy;
                    // posted_date is reset to the local time on every update, so the row no longer
                    // holds its earlier posting time.
                    compq.posted_date = System.DateTime.Now;
                    db_context.SaveChanges();
                }
            }
        }
        public void DeleteWBS(long wbsid)
        {
            using (DataLayer.EDMX.epsEntities1 dc = new DataLayer.EDMX.epsEntities1())
            {

                // Deletes by id without consulting wb_details or the station's status; a missing
                // id is skipped with no exception.
                var query = from c in dc.wb_stations where c.wb_station_id
                == wbsid select c;
                var compq = query.FirstOrDefault();
                if (compq != null)
                {
                    dc.DeleteObject(compq);
                    dc.SaveChanges();
                }
            }
        }
    }
}
