/*
 * Reads and writes rows of the lang_cpassword table through the epsEntities1 Entity Framework
 * context, copying its string columns to and from this class's properties. AddUser inserts a row,
 * ValidatePassword reports whether the table holds any row, GetPassword reads the first row, and
 * UpdateContact overwrites that row. Each method opens and disposes its own context, so no state
 * carries between calls. UpdateContact changes nothing on an empty table, so a row has to be
 * inserted with AddUser first.
 */
using System;
 
namespace BusinessLayer.BusinessEntities.Admin
{
    using System;
 
    #region
    using System;
    using System.Web;
    using System.Linq;
    using BusinessLayer.Common;
    using DataLayer.EDMX;
    #endregion
 
    public class Language_Password
    {
        public long SNO { get; set; }
        public string CPass { get; set; }
        public string PExpired { get; set; }
        public string CurPassword { get; set; }
        public string NewPassword { get; set; }
        public string RePassword { get; set; }
        public string Submit { get; set; }
        public string Reset { get; set; }
        public string Acolumn1 { get; set; }
        public string AColumn2 { get; set; }
        public DateTime Created_Date { get; set; }
        public DateTime AuditDate { get; set; }
        public long AuditBY { get; set; }
        public string AuditAction { get; set; }
        public string AuditDone { get; set; }
        public long AuditID { get; set; }
 
        /// <summary>
        /// Writes reg's seven text fields and AuditBY, and stamps both the effective and audit
        /// dates with local time; SNO, Acolumn1, AColumn2, Created_Date and the other audit
        /// properties are not stored.
        /// </summary>
        public void AddUser(Language_Password reg)
        {
            using (epsEntities1 dc = new epsEntities1())
            {
                var s = new lang_cpassword
                {
                    cpass = reg.CPass,
                    pexpired = reg.PExpired,
                    curpassword = reg.CurPassword,
                    newpassword = reg.NewPassword,
                    repassword = reg.RePassword,
                    submit = reg.Submit,
                    reset = reg.Reset,
                    effective_date = DateTime.Now,
                    audit_date = DateTime.Now,
                    auditby = reg.AuditBY
                };
                dc.lang_cpassword.AddObject(s);
                dc.SaveChanges();
            }
        }
 
        /// <summary>
        /// Returns true when the table has one or more rows, whatever they contain; no password
        /// value is compared.
        /// </summary>
        public bool ValidatePassword()
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var user = from u in entities.lang_cpassword select u;
                int q = user.Count();
                if (q > 0)
                {
                    return true;
                }
 
                else
                {
                    return false;
                }
            }
        }
 
        public Language_Password GetPassword()
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                // No ordering is applied, so which row FirstOrDefault picks is left to the store;
                // SNO and the audit properties keep their defaults in the result.
                Language_Password reg = entities.lang_cpassword.Select(c => new Language_Password
                {
                    CPass = c.cpass,
                    PExpired = c.pexpired,
                    CurPassword = c.curpassword,
                    NewPassword = c.newpassword,
                    RePassword = c.repassword,
                    Submit = c.submit,
                    Reset = c.reset
                }).FirstOrDefault();
 
                // Null comes back when the table is empty.
                if (reg != null)
                {
                    return reg;
                }
                else
                {
                    return null;
 
                }
            }
 
 
        }
 
        public void UpdateContact(Language_Password reg)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var Lang = from u in entities.lang_cpassword select u;
 
                var Language = Lang.Select(u => u).FirstOrDefault();
 
                // With an empty table nothing is saved and no error is raised.
                if (Language != null)
                {
                    Language.cpass = reg.CPass;
                    Language.pexpired = reg.PExpired;
                    Language.curpassword = reg.CurPassword;
                    Language.newpassword = reg.NewPassword;
                    Language.repassword = reg.RePassword;
                    Language.submit = reg.Submit;
                    Language.reset = reg.Reset;
                    Language.effective_date = DateTime.Now;
                    Language.audit_date = DateTime.Now;
                    Language.auditby = reg.AuditBY;
                    entities.SaveChanges();
                }
            }
        }
    }
}
