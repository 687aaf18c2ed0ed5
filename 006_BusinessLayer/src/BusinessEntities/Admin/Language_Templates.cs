/*
 * Keeps a single template string in the lang_templates table, following the same pattern as the
 * registration data: the class carries the value, and each method opens and disposes its own
 * epsEntities1 context. ValidateTemplates reports whether any row exists, AddUser inserts a row,
 * GetTemplates returns the first row's text, and UpdateContact rewrites that first row.
 */
using System;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Templates
    {

        public long SNO { get; set; }

        public string Templates { get; set; }

        public string Column2 { get; set; }

        public string Column3 { get; set; }

        public string Column4 { get; set; }

        public DateTime Created_Date { get; set; }

        public DateTime AuditDate { get; set; }

        public long AuditBY { get; set; }

        public string AuditAction { get; set; }

        public string AuditDone { get; set; }

        public long AuditID { get; set; }
        /// <summary>
        /// Only Templates and AuditBY are taken from reg. SNO, the Column fields and AuditID are
        /// not written, and both dates are set to DateTime.Now.
        /// </summary>
        public void AddUser(Language_Templates reg)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                lang_templates user = new lang_templates()
                {           
                    templates = reg.Templates,                    
                    effective_date = System.DateTime.Now,
                    audit_date = System.DateTime.Now,
                    auditby = reg.AuditBY,

                };
                context.lang_templates.AddObject(user);
                context.SaveChanges();
            }
        }
        public bool ValidateTemplates()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var v = from u in context.lang_templates select u;

                if (v.Count() > 0)
                    return true;
                else
                    return false;
            }
        }

        public Language_Templates GetTemplates()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Only Templates is filled in the returned object, and the result is null when the
                // table is empty.
                var v = (from c in context.lang_templates
                         select new Language_Templates
                         {
                             Templates = c.templates
                         }).FirstOrDefault();

                if (v != null)
                    return v;
                else
                    return null;
            }
        }
        public void UpdateContact(Language_Templates reg)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // FirstOrDefault has no ordering, so with more than one row the database decides
                // which one is updated. An empty table makes this a no-op.
                var v = (from u in context.lang_templates select u).FirstOrDefault();

                if (v != null)
                {
                    v.templates = reg.Templates;
                    v.effective_date = System.DateTime.Now;
                    v.audit_date = System.DateTime.Now;
                    v.auditby = reg.AuditBY;
                    context.SaveChanges();

                }
            }
        }
    }
}
