/*
 * Holds one set of travel-related text values and copies it to and from the lang_travel table
 * through the epsEntities1 context. Each method opens and disposes its own context, so an instance
 * holds no connection state and the methods can be called in any order. Reads and updates act on
 * whichever row the unfiltered, unordered query returns first, so the table is handled as a single
 * record. ValidateTravel reports whether any row exists, and AddUser inserts a new row regardless
 * of what is already stored.
 */
using System;
using System.Data.Objects;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Travel
    {
        /// <summary>
        /// No method here reads or writes SNO, Created_Date, AuditDate, AuditAction, AuditDone or
        /// AuditID.
        /// </summary>
        public long SNO { get; set; }
        public string AppNo { get; set; }
        public string TDate { get; set; }
        public string TFrom { get; set; }
        public string TTo { get; set; }
        public string TTFrom { get; set; }
        public string TTTo { get; set; }
        public string Distance { get; set; }
        public string Parking { get; set; }
        public string Create { get; set; }
        public string Update { get; set; }
        public string Delete { get; set; }
        public string Cancel { get; set; }
        /// <summary>
        /// Only Other1 reaches the table; Other2 to Other4 are never copied in either direction.
        /// </summary>
        public string Other1 { get; set; }
        public string Other2 { get; set; }
        public string Other3 { get; set; }
        public string Other4 { get; set; }
        public DateTime Created_Date { get; set; }
        public DateTime AuditDate { get; set; }
        public long AuditBY { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        /// <summary>
        /// Inserts a row built from reg rather than from this instance. effective_date and
        /// audit_date are set to the server's local time at the moment of the call. SaveChanges
        /// commits immediately, and any database error propagates to the caller.
        /// </summary>
        public void AddUser(Language_Travel reg)
        {
            using (DataLayer.EDMX.epsEntities1 dt = new DataLayer.EDMX.epsEntities1())
            {
                DataLayer.EDMX.lang_travel entity = new DataLayer.EDMX.lang_travel()
                {
                    appno = reg.AppNo,
                    tdate = reg.TDate,
                    tfrom = reg.TFrom,
                    tto = reg.TTo,
                    ttfrom = reg.TTFrom,
                    ttto = reg.TTTo,
                    distance = reg.Distance,
                    parking = reg.Parking,
                    create = reg.Create,
                    update = reg.Update,
                    delete = reg.Delete,
                    cancel = reg.Cancel,
                    other1 = reg.Other1,
                    effective_date = DateTime.Now,
                    audit_date = DateTime.Now,
                    auditby = reg.AuditBY
                };
                dt.lang_travel.AddObject(entity);
                dt.SaveChanges();
            }
        }
        public bool ValidateTravel()
        {
            using (DataLayer.EDMX.epsEntities1 dt = new DataLayer.EDMX.epsEntities1())
            {
                var router = from u in dt.lang_travel select u;
                // Count() runs a count over the whole table, so this returns true when one or more
                // rows exist and false when the table is empty.
                if (router.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public Language_Travel GetTravelDetails()
        {
            using (DataLayer.EDMX.epsEntities1 dt = new DataLayer.EDMX.epsEntities1())
            {
                // FirstOrDefault has no OrderBy, so when several rows exist the database decides
                // which one comes back. The projection leaves SNO and all audit properties at
                // their defaults.
                var tran = (from c in dt.lang_travel
                            select new Language_Travel
                            {
                                AppNo = c.appno,
                                TDate = c.tdate,
                                TFrom = c.tfrom,
                                TTo = c.tto,
                                TTFrom = c.ttfrom,
                                TTTo = c.ttto,
                                Distance = c.distance,
                                Parking = c.parking,
                                Create = c.create,
                                Update = c.update,
                                Delete = c.delete,
                                Cancel = c.cancel,
                                Other1 = c.other1,
                            }).FirstOrDefault();
                // On an empty table this returns null, so callers must check the result before
                // using it.
                if (tran != null)
                {
                    return tran;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Overwrites every mapped column of the first row with reg's values, including any nulls
        /// in reg. On an empty table nothing is saved and no error is raised, so a row must first
        /// be created through AddUser.
        /// </summary>
        public void UpdateContact(Language_Travel reg)
        {
            using (DataLayer.EDMX.epsEntities1 dt = new DataLayer.EDMX.epsEntities1())
            {
                var router = from u in dt.lang_travel select u;

                DataLayer.EDMX.lang_travel entity = router.FirstOrDefault();
                if (entity != null)
                {
                    entity.appno = reg.AppNo;
                    entity.tdate = reg.TDate;
                    entity.tfrom = reg.TFrom;
                    entity.tto = reg.TTo;
                    entity.ttfrom = reg.TTFrom;
                    entity.ttto = reg.TTTo;
                    entity.distance = reg.Distance;
                    entity.parking = reg.Parking;
                    entity.create = reg.Create;
                    entity.update = reg.Update;
                    entity.delete = reg.Delete;
                    entity.cancel = reg.Cancel;
                    entity.other1 = reg.Other1;
                    // Both timestamps are reset on every update, so effective_date records the
                    // latest save rather than the row's creation.
                    entity.effective_date = DateTime.Now;
                    entity.audit_date = DateTime.Now;
                    entity.auditby = reg.AuditBY;
                    dt.SaveChanges();
                }
            }
        }
    }
}
