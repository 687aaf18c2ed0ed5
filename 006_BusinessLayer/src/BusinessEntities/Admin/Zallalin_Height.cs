/*
 * Stores and reads height values in the zallalin_height table and reads its companion audit table,
 * copying each row into and out of this class. Every method opens its own epsEntities1 context in
 * a using block and saves its own changes, so calls share no state and need no set order. Rows
 * whose history is "yes" are left out of the active list and the duplicate check; UpdateHeiHist
 * sets that flag, while DeleteHeight removes the row outright. Read methods return null, not an
 * empty list, when nothing matches.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// The class is both the data carrier passed between layers and the set of database operations
    /// on it.
    /// </summary>
    public class Zallalin_Height
    {

        /// <summary>
        /// Row key that UpdateHeight, UpdateHeiHist, UpdateFees and DeleteHeight match on;
        /// AddHeight does not copy it into the new row.
        /// </summary>
        public long SNO { get; set; }

        public decimal Height { get; set; }

        public System.DateTime Effective_Date { get; set; }

        public long AuditBy { get; set; }

        public System.DateTime Audit_Date { get; set; }

        /// <summary>
        /// The audit fields are filled only by the two audit queries; other reads leave them at
        /// their defaults.
        /// </summary>
        public string AuditAction { get; set; }

        public string AuditDone { get; set; }

        public long AuditID { get; set; }



        /// <summary>
        /// Only Height and AuditBy are taken from th; both dates are set from the local clock at
        /// the time of insert.
        /// </summary>
        public void AddHeight(Zallalin_Height th)
        {
            using (var _context = new epsEntities1())
            {

                zallalin_height cn = new zallalin_height
                {
                    height = th.Height,
                    effective_date = System.DateTime.Now,
                   auditby = th.AuditBy,
                    auditdate = System.DateTime.Now
                };

                _context.zallalin_height.AddObject(cn); _context.SaveChanges();
            }
        }
        /// <summary>
        /// Returns the row with the latest effective_date, with no history filter, so a row flagged
        /// history can still be returned. Only SNO and Height are filled.
        /// </summary>
        public Zallalin_Height GetVHeight()
        {
           
            using (var _context = new epsEntities1())
            {
                var Category = from c in _context.zallalin_height.OrderByDescending(c => c.effective_date)
                               
                               select new Zallalin_Height
                               {
                                   SNO=c.sno,
                                   Height=(decimal)c.height,
                                };
                var result = Category.FirstOrDefault();
                if (result != null)
                {
                    return result;
                }
                return null;
            }

        }

        /// <summary>
        /// True when any row not flagged history has exactly this height; a matching row flagged
        /// "yes" does not count.
        /// </summary>
        public bool ValidateHeight(decimal height)
        {
            using (var _context = new epsEntities1())
            {
                // The null test keeps rows whose history was never set, since a plain != "yes"
                // comparison would drop null values in SQL.
                var query = _context.zallalin_height.Where(c => c.height == height && (c.history == null || c.history != "yes"));
                if (query.Count() > 0)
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
        /// Lists every height not flagged history, without any ordering.
        /// </summary>
        public List<Zallalin_Height> GetHeights()
        {
            using (var _context = new epsEntities1())
            {
                var query = _context.zallalin_height.Where(c => c.history == null || c.history != "yes");
                var Category = from c in query

                               select new Zallalin_Height
                               {
                                   SNO = (int)c.sno,
                                   Height = (decimal)c.height,
                                   Effective_Date=(DateTime)c.effective_date,
                               };
                var list = Category.ToList();
                // ToList never returns null, so only the count decides between the list and null.
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }

        }

        /// <summary>
        /// Looks up one row by its key and fills only SNO and Height, or returns null when no row
        /// has that key.
        /// </summary>
        public Zallalin_Height EditHeight(long sno)
        {

            using (var _context = new epsEntities1())
            {
                var query = _context.zallalin_height.Where(c => c.sno == sno);
                var Category = from c in query

                               select new Zallalin_Height
                               {
                                   SNO = (int)c.sno,
                                   Height = (decimal)c.height,
                               };
                var result = Category.FirstOrDefault();
                if (result != null)
                {
                    return result;
                }
                return null;
            }

        }

        /// <summary>
        /// Overwrites the height and moves effective_date to now, which makes this row the one
        /// GetVHeight returns next. No row with the key means nothing is saved.
        /// </summary>
        public void UpdateHeight(Zallalin_Height dep)
        {
            using (var _context = new epsEntities1())
            {
                var res = _context.zallalin_height.Where(u => u.sno == dep.SNO).FirstOrDefault();
                if (res != null)
                {
                    res.height = dep.Height;
                    res.effective_date = DateTime.Now;
                    res.auditby = dep.AuditBy;
                    res.auditdate = DateTime.Now;
                    _context.SaveChanges();
                }
            }

        }
        /// <summary>
        /// Marks the row as history instead of deleting it, so it drops out of GetHeights and
        /// ValidateHeight while staying in the table; the height itself is not changed.
        /// </summary>
        public void UpdateHeiHist(Zallalin_Height dep)
        {
            using (var _context = new epsEntities1())
            {
                var res = _context.zallalin_height.Where(u => u.sno == dep.SNO).FirstOrDefault();
          
                if (res != null)
                {
                    res.history = "yes";
                    res.auditby = dep.AuditBy;
                    res.auditdate = DateTime.Now;
                    _context.SaveChanges();
                }
            }

        }

        /// <summary>
        /// Removes the row from the table; an unknown key does nothing.
        /// </summary>
        public void DeleteHeight(long no)
        {
            using (var _context = new epsEntities1())
            {
                var res = _context.zallalin_height.Where(n => n.sno == no).FirstOrDefault();
                if (res != null)
                {
                    _context.DeleteObject(res);
                    _context.SaveChanges();
                }
            }

        }

        /// <summary>
        /// Reads every row of the audit table, with AuditDone set to the fixed text "admin" for
        /// each.
        /// </summary>
        public List<Zallalin_Height> GetHeights_Audit()
        {
            using (var _context = new epsEntities1())
            {

                var Category = from c in _context.zallalin_height_audit

                               select new Zallalin_Height
                               {
                                   AuditID=c.auditid,
                                   AuditAction=c.auditaction,
                                   SNO = (int)c.sno,
                                   Height = (decimal)c.height,
                                   Effective_Date = (DateTime)c.effective_date,
                                   Audit_Date = (DateTime)c.auditdate,
                                   AuditDone="admin"
                               };
                var list = Category.ToList();
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }

        }
        public List<Zallalin_Height> GetHeights_Audit_Date(System.DateTime frm, System.DateTime to)
        {
            // One day is added so that a to value at midnight still covers that whole day: a to of
            // midnight on day D gives toa of midnight on day D+1, and the <= test also takes
            // entries stamped exactly at that moment.
            System.DateTime toa = to.AddDays(1);
            using (var _context = new epsEntities1())
            {
                var query = _context.zallalin_height_audit.Where(c => c.auditdate >= frm && c.auditdate <= toa);
                var Category = from c in query

                               select new Zallalin_Height
                               {
                                   AuditID = c.auditid,
                                   AuditAction = c.auditaction,
                                   SNO = (int)c.sno,
                                   Height = (decimal)c.height,
                                   Effective_Date = (DateTime)c.effective_date,
                                   Audit_Date = (DateTime)c.auditdate,
                                   AuditDone="admin"
                               };
                var list = Category.ToList();
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }

        }
        /// <summary>
        /// Same lookup as EditHeight, but the key is taken as an int.
        /// </summary>
        public Zallalin_Height EditHeights(int sno)
        {
            using (var _context = new epsEntities1())
            {
                var query = _context.zallalin_height.Where(c => c.sno == sno);
                var Category = from c in query

                               select new Zallalin_Height
                               {
                                   SNO = (int)c.sno,
                                   Height = (decimal)c.height,
                               };
                var result = Category.FirstOrDefault();
                if (result != null)
                {
                    return result;
                }
                return null;
            }

        }
        /// <summary>
        /// Changes the height and audit fields but keeps effective_date, unlike UpdateHeight, so
        /// the row's place in GetVHeight's ordering stays the same.
        /// </summary>
        public void UpdateFees(Zallalin_Height pd)
        {
            using (var _context = new epsEntities1())
            {
                var res = _context.zallalin_height.Where(u => u.sno == pd.SNO).FirstOrDefault();
                if (res != null)
                {
                    res.height = pd.Height;
                    res.auditby =pd.AuditBy;
                    res.auditdate = DateTime.Now;
                    _context.SaveChanges();
                }
            }

        }

    }
}
