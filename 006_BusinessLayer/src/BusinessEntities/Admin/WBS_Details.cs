/*
 * Reads and writes weighbridge-style master rows (wb_details) and verification rows (wb_verify),
 * using one flat class both as the data-transfer shape and as the holder of the data-access
 * methods. Each method opens its own epsEntities1 context and disposes it before returning, so no
 * context or tracked entity is shared between calls and no call order is required. Writers copy
 * fields from a passed-in instance into a new entity and save it at once. Readers project matching
 * rows back into new instances, and most list readers return null instead of an empty list when
 * nothing matches. Boolean checks are existence queries that callers can run before an insert or
 * delete.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;
using System.Web;
using Newtonsoft.Json;
using RestSharp;
using System.Transactions;


namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Instances carry data only; the methods never read their own properties, only the parameters
    /// passed in.
    /// </summary>
    public class WBS_Details
    {
        /// <summary>
        /// String key of a row, matched exactly by every lookup, check and delete below.
        /// </summary>
        public string WbID { get; set; }
        
        public string Wb_Name { get; set; }
        /// <summary>
        /// Numeric station key used to filter the station-scoped readers.
        /// </summary>
        public long WbsID { get; set; }
        /// <summary>
        /// Compared against the literal values "Active" and "InActive" in the checks and in the
        /// default reader.
        /// </summary>
        public string Wbs_Status { get; set; }
        public string Wbs_Name { get; set; }
        public long RegionID { get; set; }
        /// <summary>
        /// Filled only by Wb_Report, from the report source's sno column.
        /// </summary>
        public long Sno { get; set; }
        public string Region_Name { get; set; }
        
        public DateTime Submit_Date { get; set; }
        /// <summary>
        /// Written to wb_details.posted_by by both insert methods and read back from it by
        /// GetWNames.
        /// </summary>
        public string AuditBy { get; set; }
        /// <summary>
        /// Numeric poster id written to wb_verify.auditby by AddVerify; the wb_details inserts use
        /// AuditBy instead.
        /// </summary>
        public long PostedBy { get; set; }
        /// <summary>
        /// Filled from posted_date or auditdate on reads; on insert only AddWBS_Details_Sch stores
        /// it.
        /// </summary>
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }
        public string SekretKey { get; set; }
        public long Permit_No { get; set; }
        public string Permit_App_No { get; set; }
        public string Verify_Name { get; set; }
        public string Comminets { get; set; }

        /// <summary>
        /// Inserts one wb_verify row from the argument and stamps auditdate with the server's local
        /// time. It does not check for an existing row, so ValidateWB_Verify has to run first if
        /// duplicates are unwanted.
        /// </summary>
        public void AddVerify(WBS_Details dep)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                DataLayer.EDMX.wb_verify objWB = new DataLayer.EDMX.wb_verify();
                objWB.wb_id = dep.WbID;
                objWB.wb_name = dep.Wb_Name;
                objWB.permit_no = dep.Permit_No;
                objWB.permit_app_no = dep.Permit_App_No;
                objWB.verify_name = dep.Verify_Name;
                objWB.comments = dep.Comminets;
                objWB.auditby = dep.PostedBy;
                objWB.auditdate = DateTime.Now;
                entities.wb_verify.AddObject(objWB);
                entities.SaveChanges();
            }

        }

        /// <summary>
        /// Returns true when at least one verification row matches all three values together; a
        /// match on only one or two of them gives false.
        /// </summary>
        public Boolean ValidateWB_Verify(string wbid, string apno, long pno)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                if (entities.wb_verify.Where(c => c.wb_id == wbid && c.permit_app_no == apno && c.permit_no == pno).Count() > 0)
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
        /// Builds a verification report over wb_verify_details for an audit-date range. A region or
        /// station of 0, or a wb of "All", turns that filter off because the condition then
        /// compares the column with itself.
        /// </summary>
        public List<WBS_Details> Wb_Report(DateTime frm,DateTime to,long reg,long wbs,string wb)
        {
            // Moves the upper bound to midnight of the next day so the whole 'to' day is included;
            // for example, to = 10 Mar 00:00 gives toDate = 11 Mar 00:00, so a row at 10 Mar 15:30
            // is kept.
            DateTime toDate = to.AddDays(1);
            using (epsEntities1 entities = new epsEntities1())
            {
                var query = (from c in entities.wb_verify_details
                             where c.auditdate >= frm && c.auditdate <= toDate && (reg == 0 ? c.region_id == c.region_id : c.region_id == reg) && (wbs == 0 ? c.wb_station_id == c.wb_station_id : c.wb_station_id == wbs) && (wb == "All" ? c.wb_id == c.wb_id : c.wb_id == wb)
                             select new WBS_Details {
                             Sno=c.sno,
                             WbID = c.wb_id,
                             Region_Name = c.region_name,
                             Wbs_Name = c.wb_station_name,
                             Wb_Name = c.wb_name,
                             Permit_No = (long)c.permit_no,
                             Permit_App_No = c.permit_app_no,
                             Verify_Name = c.verify_name,
                             Comminets = c.comments,
                             Audit_Date = (DateTime)c.auditdate
                            
                             }).ToList();
                // ToList gives a list, possibly empty, so this method returns an empty list when
                // no rows match, unlike the GetWNames readers.
                if (query != null)
                {
                    return query;
                }
                else
                {
                    return null;
                }
            }
        
        }
        
        #region WBS
        /// <summary>
        /// Inserts a master row and stamps posted_date with the current local time, ignoring
        /// dep.Audit_Date.
        /// </summary>
        public void AddWBS_Details(WBS_Details dep)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                DataLayer.EDMX.wb_details objWB = new DataLayer.EDMX.wb_details();
                objWB.wb_id = dep.WbID;
                objWB.wb_name = dep.Wb_Name;
                objWB.wb_station_id = dep.WbsID;
                objWB.wb_station_name = dep.Wbs_Name;
                objWB.region_id = dep.RegionID;
                objWB.region_name = dep.Region_Name;
                objWB.wb_status = dep.Wbs_Status;
                objWB.posted_by = dep.AuditBy;
                objWB.posted_date = DateTime.Now;
                
                entities.wb_details.AddObject(objWB);
                entities.SaveChanges();
            }

        }

        /// <summary>
        /// Same insert as AddWBS_Details, except posted_date comes from the caller's Audit_Date.
        /// This lets a caller record a date other than the present one.
        /// </summary>
        public void AddWBS_Details_Sch(WBS_Details dep)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                DataLayer.EDMX.wb_details objWB = new DataLayer.EDMX.wb_details();
                objWB.wb_id = dep.WbID;
                objWB.wb_name = dep.Wb_Name;
                objWB.wb_station_id = dep.WbsID;
                objWB.wb_station_name = dep.Wbs_Name;
                objWB.region_id = dep.RegionID;
                objWB.region_name = dep.Region_Name;
                objWB.wb_status = dep.Wbs_Status;
                objWB.posted_by = dep.AuditBy;
                objWB.posted_date = dep.Audit_Date;

                entities.wb_details.AddObject(objWB);
                entities.SaveChanges();
            }

        }

        /// <summary>
        /// True if any Active row has this id or this name. An id clash and a name clash are
        /// reported the same way, and inactive rows never count.
        /// </summary>
        public Boolean ValidateWBS_Details(string id, string wbs)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                if (entities.wb_details.Where(c => (c.wb_id == id || c.wb_name == wbs) && (c.wb_status=="Active")).Count() > 0)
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
        /// True if any row has this id, whatever its status.
        /// </summary>
        public Boolean ValidateID(string id)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                if (entities.wb_details.Where(c => c.wb_id == id).Count() > 0)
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
        /// True when at least one emp_detail row references this wb_id through the join, so a true
        /// result means the id is in use by employee records.
        /// </summary>
        public Boolean ValidateWBS_Delete(string id)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                if ((from c in entities.emp_detail
                        join a in entities.wb_details
                        on c.wb_id equals a.wb_id
                        where a.wb_id == id
                        select c).Count() > 0)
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
        /// Needs id, name and the "InActive" status to match together on one row.
        /// </summary>
        public Boolean ValidateWBS_InActive(string id, string wbs)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                if (entities.wb_details.Where(c => c.wb_id == id && c.wb_name == wbs && c.wb_status == "InActive").Count() > 0)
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
        /// Returns every master row of all stations and statuses, ordered by name, or null when the
        /// table is empty.
        /// </summary>
        public List<WBS_Details> GetWNames()
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var query = (from c in entities.wb_details


                             select new WBS_Details
                             {

                                 // Unlike the other readers, this projection also carries the
                                 // poster and posting date for listing.
                                 WbID = c.wb_id,
                                 Wb_Name = c.wb_name,
                                 WbsID = (long)c.wb_station_id,
                                 Wbs_Name = c.wb_station_name,
                                 Region_Name = c.region_name,
                                 RegionID = (long)c.region_id,
                                 Wbs_Status = c.wb_status,
                                 AuditBy = c.posted_by,
                                 Audit_Date = (DateTime)c.posted_date
                             }).OrderBy(z=>z.Wb_Name).ToList();

                if (query != null && query.Count>0)
                {
                    return query;
                }
                else
                {
                    return null;
                }


            }
        }
        /// <summary>
        /// All rows of one station in any status, ordered by name; returns null when the station
        /// has none.
        /// </summary>
        public List<WBS_Details> GetWNames_Select(long wbs)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var query = (from c in entities.wb_details
                             where c.wb_station_id==wbs

                             select new WBS_Details
                             {

                                 WbID = c.wb_id,
                                 Wb_Name = c.wb_name,
                                 WbsID = (long)c.wb_station_id,
                                 Wbs_Name = c.wb_station_name,
                                 Region_Name = c.region_name,
                                 RegionID = (long)c.region_id,
                                 Wbs_Status = c.wb_status
                             }).OrderBy(z => z.Wb_Name).ToList();

                if (query != null && query.Count > 0)
                {
                    return query;
                }
                else
                {
                    return null;
                }


            }
        }

        /// <summary>
        /// Filters on both station and id. The result is still a list, with normally one entry, or
        /// null when nothing matches.
        /// </summary>
        public List<WBS_Details> GetWNames_Select_Single(long wbs,string wbid)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var query = (from c in entities.wb_details
                             where c.wb_station_id==wbs && c.wb_id==wbid
                             select new WBS_Details
                             {
                               
                                 WbID = c.wb_id,
                                 Wb_Name = c.wb_name,
                                 WbsID = (long)c.wb_station_id,
                                 Wbs_Name = c.wb_station_name,
                                 Region_Name = c.region_name,
                                 RegionID = (long)c.region_id,
                                 Wbs_Status = c.wb_status
                             }).OrderBy(z => z.Wb_Name).ToList();

                if (query != null && query.Count > 0)
                {
                    return query;
                }
                else
                {
                    return null;
                }


            }
        }

        /// <summary>
        /// Only id and name of the station's Active rows, enough to fill a pick list; the other
        /// fields stay at their defaults.
        /// </summary>
        public List<WBS_Details> GetWNames_Default(long wbs)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var query = (from c in entities.wb_details
                             where c.wb_station_id==wbs && c.wb_status=="Active"

                             select new WBS_Details
                             {

                                 WbID = c.wb_id,
                                 Wb_Name = c.wb_name
                             }).OrderBy(z => z.Wb_Name).ToList();

                if (query != null && query.Count > 0)
                {
                    return query;
                }
                else
                {
                    return null;
                }


            }
        }
        /// <summary>
        /// Returns the first row with this id or null; if several rows share the id, which one
        /// comes first is not fixed because no order is given.
        /// </summary>
        public WBS_Details EditWBS_Details(string wbid)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var query = (from c in entities.wb_details
                             where c.wb_id == wbid


                             select new WBS_Details
                             {

                                 WbID = c.wb_id,
                                 Wb_Name = c.wb_name,
                                 WbsID = (long)c.wb_station_id,
                                 Wbs_Name = c.wb_station_name,
                                 Region_Name = c.region_name,
                                 RegionID = (long)c.region_id,
                                 Wbs_Status = c.wb_status
                             }).FirstOrDefault();

                if (query != null)
                {
                    return query;
                }
                else
                {
                    return null;
                }


            }
        }

        public void UpdateWBS(WBS_Details dep)
        {

            using (epsEntities1 entities = new epsEntities1())
            {
                DataLayer.EDMX.wb_details objWBL = entities.wb_details.Where(u => u.wb_id == dep.WbID).FirstOrDefault();
                if (objWBL != null)
                {

                    entities.SaveChanges();
                }
            }
        }

        /// <summary>
        /// Removes only the first row found with this id and does nothing when none exists; it does
        /// not call ValidateWBS_Delete itself.
        /// </summary>
        public void DeleteWBS_Details(string wbid)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                DataLayer.EDMX.wb_details wb_det = entities.wb_details.Where(n => n.wb_id == wbid).FirstOrDefault();
                if (wb_det != null)
                {
                    entities.DeleteObject(wb_det);
                    entities.SaveChanges();
                }
            }
        }
      

     
        #endregion
    }



}
