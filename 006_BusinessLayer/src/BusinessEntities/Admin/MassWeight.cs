/*
 * Stores and queries mass-weight bands in the dimensions_weight_master table through the
 * epsEntities1 context. Each band is a decimal range from weight_from to weight_to, with a mass
 * weight label and a doc1 flag. The class is both the data carrier and the service: its methods
 * take or return MassWeight instances, and each opens and disposes its own context, so no tracked
 * state survives between calls. Rows whose history is "yes" count as archived, and the overlap
 * check, the listing and the lookup by weight skip them, while the lookups and edits by sno do
 * not. UpdateCat_Hist sets that mark, and DeleteCategory removes a row outright.
 */
#region Using Directives

using System;
using System.Collections.Generic;
using System.Data.Objects;
using System.Linq;
using DataLayer.EDMX;

#endregion

namespace BusinessLayer.BusinessEntities.Admin
{
    public class MassWeight
    {
        public long SNO { get; set; }
        public decimal Weight_From { get; set; }
        public decimal Weight_To { get; set; }
        public string Doc1_Required { get; set; }
        public string MWeight { get; set; }
        public string Status { get; set; }
        public string Posted_By { get; set; }
        public DateTime Effective_Date { get; set; }
        public long AuditBy { get; set; }
        public DateTime Audit_Date { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
        public string History { get; set; }
        /// <summary>
        /// Inserts a new row from cd, taking effective_date and auditdate from the current clock
        /// rather than from cd. Status, Posted_By, History and the other audit fields of cd are not
        /// written. This method makes no overlap check of its own.
        /// </summary>
        public void AddWeight(MassWeight cd)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var _MassWeight = new dimensions_weight_master()
                                {
                                    mass_weight = cd.MWeight,
                                    weight_from = cd.Weight_From,
                                    weight_to = cd.Weight_To,
                                    doc1_required = cd.Doc1_Required,
                                    effective_date = DateTime.Now,
                                    auditby = cd.AuditBy,
                                    auditdate = DateTime.Now
                                };
                // AddObject only stages the entity, and SaveChanges issues the insert before the
                // context is disposed.
                dc.dimensions_weight_master.AddObject(_MassWeight);
                dc.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true when wf or wt falls inside an active band, or wf..wt encloses one. The
        /// caller treats true as a clash.
        /// </summary>
        public bool ValidateWeight(decimal wf, decimal wt)
        {
            using (epsEntities1 esp = new epsEntities1())
            {
                // The overlap clauses are grouped so the history filter applies to all of them.
                // Archived rows never count.
                var c = (from cd in esp.dimensions_weight_master
                         where ((cd.weight_from <= wf && cd.weight_to >= wf) || (cd.weight_from <= wt && cd.weight_to >= wt) || (cd.weight_from >= wf && cd.weight_to <= wt)) && (cd.history == null || cd.history != "yes")
                        select cd).Count();
                // Bounds are inclusive. With an active band 10–20, wf=15 and wt=25 match the first
                // clause, so c=1 and the result is true. wf=5 and wt=25 match the third clause,
                // and wf=20 touching the band's end also clashes. wf=21 and wt=30 match nothing,
                // so the result is false.
                if (c > 0) return true;
                else return false;
            }
        }
        /// <summary>
        /// Archives the row with this sno by setting history to "yes", which hides it from
        /// ValidateWeight, GetMassWeight and CheckMassWeight but not from EMassWeight or
        /// CheckMassWeightByNo. An unknown sno changes nothing.
        /// </summary>
        public void UpdateCat_Hist(long sno)
        {
            using (var dc = new epsEntities1())
            {
                var c = dc.dimensions_weight_master.Where(u => u.sno == sno).FirstOrDefault();

                if (c != null)
                {
                    c.history = "yes";
                    dc.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Deletes the row physically, unlike UpdateCat_Hist. The int argument is compared with the
        /// sno column, and an unmatched number is ignored.
        /// </summary>
        public void DeleteCategory(int no)
        {
            using (var dc = new epsEntities1())
            {
                var c = dc.dimensions_weight_master.Where(n => n.sno == no).FirstOrDefault();

                if (c != null)
                {
                    dc.DeleteObject(c);
                    dc.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Returns the active bands sorted by Weight_From ascending, or null rather than an empty
        /// list when there are none, so callers must test for null.
        /// </summary>
        public List<MassWeight> GetMassWeight()
        {
            List<MassWeight> lstcat;
            using (epsEntities1 dc = new epsEntities1())
            {
                var c = (from cd in dc.dimensions_weight_master
                         where (cd.history == null || cd.history != "yes")
                     select new MassWeight
                     {
                         SNO = cd.sno,
                         MWeight = cd.mass_weight,
                         Weight_From = (decimal)cd.weight_from,
                         Weight_To = (decimal)cd.weight_to,
                         Doc1_Required = cd.doc1_required

                     }).OrderBy(k => k.Weight_From).ToList();
                // ToList never yields null, so only the Count test decides, and an empty result
                // becomes null.
                if (c != null && c.Count > 0)
                {
                    lstcat = c;
                }
                else
                    lstcat = null;
            }

            return lstcat;
        }
        /// <summary>
        /// Looks a row up by sno whatever its history. SNO is not projected, so it stays 0 in the
        /// result, and null is returned when no row matches.
        /// </summary>
        public MassWeight EMassWeight(long catID)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var c = (from cd in dc.dimensions_weight_master
                          where cd.sno == catID
                     select new MassWeight
                     {
                         MWeight = cd.mass_weight,
                         Weight_From = (decimal)cd.weight_from,
                         Weight_To = (decimal)cd.weight_to,
                         Doc1_Required = cd.doc1_required

                     }).FirstOrDefault();
                if (c != null)
                {
                    return c;
                }
                else
                    return null;
            }

        }
        /// <summary>
        /// Copies the label and both bounds onto the stored row and stamps auditdate with the
        /// current time. Doc1_Required and history stay unchanged, no overlap check is made, and an
        /// unmatched SNO does nothing.
        /// </summary>
        public void UpdateCategory(MassWeight cd)
        {
            using (var dc = new epsEntities1())
            {
                var c = dc.dimensions_weight_master.Where(u => u.sno == cd.SNO).FirstOrDefault();
                if (c != null)
                {
                    c.mass_weight = cd.MWeight;
                    c.weight_from = cd.Weight_From;
                    c.weight_to = cd.Weight_To;
                    c.auditdate = DateTime.Now;
                    c.auditby = cd.AuditBy;
                    dc.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Finds an active band containing the value, bounds inclusive. With bands 0–10 and 10–20,
        /// a value of 10 matches both, and since no ordering is applied FirstOrDefault takes
        /// whichever row the database returns first. The result is null when no active band covers
        /// the value.
        /// </summary>
        public MassWeight CheckMassWeight(decimal width)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var c = (from cd in dc.dimensions_weight_master
                         where (cd.weight_from <= width && cd.weight_to >= width) && (cd.history == null || cd.history != "yes")
                        select new MassWeight
                        {
                            SNO = cd.sno,
                            MWeight = cd.mass_weight,
                            Weight_From = (decimal)cd.weight_from,
                            Weight_To = (decimal)cd.weight_to,
                            Doc1_Required = cd.doc1_required

                        }).FirstOrDefault();
                if (c != null)
                {
                    return c;
                }
                return null;
            }
        }
        /// <summary>
        /// Same projection as CheckMassWeight but selected by sno, so archived rows are included,
        /// and unlike EMassWeight it fills SNO.
        /// </summary>
        public MassWeight CheckMassWeightByNo(long sno)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var c = (from cd in dc.dimensions_weight_master
                         where (cd.sno == sno) 
                         select new MassWeight
                         {
                             SNO = cd.sno,
                             MWeight = cd.mass_weight,
                             Weight_From = (decimal)cd.weight_from,
                             Weight_To = (decimal)cd.weight_to,
                             Doc1_Required = cd.doc1_required
                         }).FirstOrDefault();
                if (c != null)
                {
                    return c;
                }
                return null;
            }
        }
    }

}
