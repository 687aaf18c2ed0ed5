/*
 * Moves over-load permit condition records between this class and the
 * Finedoc_OverLoadPermit_Conditions table through the MISEntities1 context. Each method opens its
 * own context in a using block, so no tracked state is shared between calls. Each write goes
 * through one SaveChanges before the context is disposed. The class is both the data carrier and
 * the gateway that inserts, checks, deletes and lists rows keyed by permit ID.
 */
using System;
using System.Collections.Generic;
using System.Linq;


namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Property values are copied one by one into the entity on insert and out of it on read.
    /// AddOLPConditions never reads ConditionsID or the audit properties.
    /// </summary>
    public class MIS_OLPC
    {

        public long ConditionsID { get; set; }
        public long PermitID { get; set; }
        public string TrafficPolice { get; set; }
        public string Vehicles { get; set; }
        public string VehicleRegNo { get; set; }
        public string RegNo { get; set; }
        public decimal TZS { get; set; }
        public decimal USD { get; set; }
        public int AbnormalPermitNO { get; set; }
        public decimal FeeOfUSD { get; set; }
        public decimal FeeOfTZS { get; set; }
        public int ERVNO { get; set; }
        public DateTime ERVDate { get; set; }
        public DateTime CreaatedDate { get; set; }
        public int CreatedBy { get; set; }
        public string CreatedSystem { get; set; }
        public DateTime ModifiedDate { get; set; }
        public int ModfiedBy { get; set; }
        public string ModifiedSystem { get; set; }


        /// <summary>
        /// Builds the entity from molp, not from this instance. The creation date comes from the
        /// local clock and the creator is stored as 1, whatever CreaatedDate and CreatedBy hold.
        /// One row is added per call, and nothing here prevents a second row for the same permit.
        /// </summary>
        public void AddOLPConditions(MIS_OLPC molp)
        {
            using (DataLayer.EDMX.MISEntities1 dbTax = new DataLayer.EDMX.MISEntities1())
            {
                DataLayer.EDMX.Finedoc_OverLoadPermit_Conditions olpc = new DataLayer.EDMX.Finedoc_OverLoadPermit_Conditions()
                {
                    PermitId = molp.PermitID,
                    TrafficPolice = molp.TrafficPolice,
                    Vehicles = molp.Vehicles,
                    VehicleRegNo = molp.VehicleRegNo,
                    RegNo = molp.RegNo,
                    TZS = molp.TZS,
                    USD = molp.USD,
                    AbnormalPermitNo = molp.AbnormalPermitNO,
                    FeeOfUSD = molp.FeeOfUSD,
                    FeeOfTZS = molp.FeeOfTZS,
                    ERVNo = molp.ERVNO,
                    ERVDate = molp.ERVDate,
                    Created_date = DateTime.Now,
                    Created_by = 1
                };
                dbTax.Finedoc_OverLoadPermit_Conditions.AddObject(olpc);
                dbTax.SaveChanges();

            }
        }

        public bool ValidateOLPC(long pid)
        {
            using (DataLayer.EDMX.MISEntities1 dbTax = new DataLayer.EDMX.MISEntities1())
            {
                // The query is deferred until Count() sends it to the database, which returns true
                // when at least one row carries this permit ID.
                var olpc = dbTax.Finedoc_OverLoadPermit_Conditions.Where(u => u.PermitId == pid);

                if (olpc.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }

        public void DeleteOLPConditions(long pid)
        {
            using (DataLayer.EDMX.MISEntities1 dbTax = new DataLayer.EDMX.MISEntities1())
            {
                // Matching rows are only marked for deletion while the query is enumerated. All of
                // them are sent in the single SaveChanges below, and if none match there is
                // nothing to write.
                var olpc = dbTax.Finedoc_OverLoadPermit_Conditions.Where(n => n.PermitId == pid);

                foreach (var v in olpc)
                {
                    dbTax.Finedoc_OverLoadPermit_Conditions.DeleteObject(v);
                }
                dbTax.SaveChanges();
            }
        }

        public void DeleteOLPConditions_PID()
        {
            using (DataLayer.EDMX.MISEntities1 dbTax = new DataLayer.EDMX.MISEntities1())
            {
                // Matches every row whose permit ID is above zero, so this clears the conditions
                // of all permits rather than one.
                var olpc = dbTax.Finedoc_OverLoadPermit_Conditions.Where(n => n.PermitId > 0);

                foreach (var v in olpc)
                {
                    dbTax.Finedoc_OverLoadPermit_Conditions.DeleteObject(v);
                }
                dbTax.SaveChanges();
            }
        }

        public void DeleteOLPConditions_PID_Count(int cnt)
        {
            using (DataLayer.EDMX.MISEntities1 dbTax = new DataLayer.EDMX.MISEntities1())
            {
                // There is no OrderBy, so the database picks which rows Take keeps. With cnt 3 and
                // ten matching rows, three are deleted, and a cnt of 0 deletes none.
                var olpc = (from data in dbTax.Finedoc_OverLoadPermit_Conditions
                            where (data.PermitId > 0)
                            select data).Take(cnt);

                foreach (var v in olpc)
                {
                    dbTax.Finedoc_OverLoadPermit_Conditions.DeleteObject(v);
                }
                dbTax.SaveChanges();
            }
        }

        public void DeleteSOLPConditions(long pid)
        {
            using (DataLayer.EDMX.MISEntities1 dbTax = new DataLayer.EDMX.MISEntities1())
            {
                // Only the first matching row is removed, so a permit with two rows keeps one
                // after the call. When none match, nothing is saved.
                var olpc = dbTax.Finedoc_OverLoadPermit_Conditions.Where(n => n.PermitId == pid).FirstOrDefault();
                if (olpc != null)
                {
                    dbTax.DeleteObject(olpc);
                    dbTax.SaveChanges();
                }
            }
        }



        public List<MIS_OLPC> GetOLPConditions()
        {
            using (DataLayer.EDMX.MISEntities1 dbTax = new DataLayer.EDMX.MISEntities1())
            {
                // The projection runs in the database, and the casts turn nullable columns into
                // the non-nullable properties. Results are sorted by PermitID descending, so
                // permits 7, 12 and 3 come back as 12, 7, 3. The fee and AbnormalPermitNO
                // properties keep their defaults.
                var list = dbTax.Finedoc_OverLoadPermit_Conditions.Select(molp =>
                         new MIS_OLPC
                         {
                             PermitID = (long)molp.PermitId,
                             TrafficPolice = molp.TrafficPolice,
                             Vehicles=molp.Vehicles,
                             VehicleRegNo=molp.VehicleRegNo,
                             RegNo=molp.RegNo,
                             USD=(decimal)molp.USD,
                             TZS=(decimal)molp.TZS,
                             ERVNO=(int)molp.ERVNo,
                             ERVDate=(DateTime)molp.ERVDate
                         }).OrderByDescending(m => m.PermitID).ToList();
                // ToList never yields null, so only the count matters here. An empty table returns
                // null instead of an empty list, and callers must test for null.
                if (list != null && list.Count > 0)
                    return list;
                else
                    return null;
            }
        }
    }
}
