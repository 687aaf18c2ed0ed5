/*
 * Stores and edits a single set of registration-screen values in the lang_register table, and the
 * class also serves as the data carrier its methods read from and return. Each method opens its
 * own epsEntities1 context and disposes it before returning, so no entity stays tracked between
 * calls. ValidateReg tells whether any row exists, AddUser inserts one, GetRegDetails reads the
 * first row back into a new Language_Reg, and UpdateContact overwrites that first row. Reading and
 * updating both take whichever row FirstOrDefault yields with no ordering, so they act on one
 * fixed record only while the table holds at most one row.
 */
using System;
using System.Linq;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Admin
{
    public class Language_Reg
    {

        public long Transporter_ID { get; set; }

        public string Transporter_Type { get; set; }

        public string TIN { get; set; }

        public string Company_Name { get; set; }

        public string Zip { get; set; }

        public string Address2 { get; set; }

        public string Pobox { get; set; }

        public string Contact_Person { get; set; }

        public string Title { get; set; }

        public string Land { get; set; }

        public string Mobile { get; set; }

        public string Email_ID { get; set; }

        public DateTime Created_Date { get; set; }

        public DateTime AuditDate { get; set; }

        public string Country { get; set; }

        public string City { get; set; }

        public string Register { get; set; }

        public string Cancel { get; set; }

        public long AuditBY { get; set; }

        public string Captcha { get; set; }

        public string AuditAction { get; set; }

        public string AuditDone { get; set; }


        public string Transporter { get; set; }

        public string Registration { get; set; }

        public string Home { get; set; }

        public long AuditID { get; set; }

        /// <summary>
        /// Copies the fields of reg, not of this instance, into a new row and saves it at once.
        /// Transporter_ID and AuditID are not written, and both dates are stamped with the local
        /// DateTime.Now rather than taken from reg.
        /// </summary>
        public void AddUser(Language_Reg reg)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                lang_register user = new lang_register()
                {
                    t_type=reg.Transporter_Type,
                    c_name=reg.Company_Name,
                    tin=reg.TIN,
                    contact_person = reg.Contact_Person,
                    title=reg.Title,
                    pobox=reg.Pobox,
                    city=reg.City,
                    country=reg.Country,
                    zip=reg.Zip,
                    add2=reg.Address2,
                    mobile=reg.Mobile,
                    land=reg.Land,
                    email=reg.Email_ID,
                    captcha=reg.Captcha,
                    register=reg.Register,
                    cancel=reg.Cancel,
                    transporter=reg.Transporter,
                    registration=reg.Registration,
                    home=reg.Home,
                    effective_date = System.DateTime.Now,
                    audit_date = System.DateTime.Now,
                    auditby=reg.AuditBY,
  
                };
                context.lang_register.AddObject(user);
                context.SaveChanges();
            }
        }
        /// <summary>
        /// Returns true when lang_register holds at least one row. The Count runs as a query in the
        /// database, and an empty table gives false.
        /// </summary>
        public bool ValidateReg()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                var v = from u in context.lang_register select u;

                if (v.Count() > 0)
                    return true;
                else
                    return false;
            }
        }

        public Language_Reg GetRegDetails()
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // The projection fills only the text fields, so Transporter_ID, the two dates,
                // AuditBY and AuditID keep their defaults (0 or DateTime.MinValue) in the result.
                var v = (from c in context.lang_register
                         select new Language_Reg
                         {
                             Transporter_Type=c.t_type,
                             Company_Name=c.c_name,
                             TIN=c.tin,
                             Contact_Person=c.contact_person,
                             Title=c.title,
                             Pobox=c.pobox,
                             City=c.city,
                             Country=c.country,
                             Zip=c.zip,
                             Address2=c.add2,
                             Mobile=c.mobile,
                             Land=c.land,
                             Email_ID=c.email,
                             Captcha=c.captcha,
                             Register=c.register,
                             Cancel=c.cancel,
                             Transporter=c.transporter,
                             Registration=c.registration,
                             Home=c.home 
                         }).FirstOrDefault();

                // FirstOrDefault already yields null for an empty table, so both branches return
                // v.
                if (v != null)
                    return v;
                else
                    return null;
            }
        }
        public void UpdateContact(Language_Reg reg)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // Targets the same unordered first row that GetRegDetails reads. If the table is
                // empty, nothing is saved and no error is raised.
                var v = (from u in context.lang_register select u).FirstOrDefault();

                if (v != null)
                {
                    v.t_type=reg.Transporter_Type;
                    v.c_name = reg.Company_Name;
                    v.tin = reg.TIN;
                    v.contact_person = reg.Contact_Person;
                    v.title = reg.Title;
                    v.pobox = reg.Pobox;
                    v.city = reg.City;
                    v.country = reg.Country;
                    v.zip = reg.Zip;
                    v.add2 = reg.Address2;
                    v.mobile = reg.Mobile;
                    v.land = reg.Land;
                    v.email = reg.Email_ID;
                    v.captcha = reg.Captcha;
                    v.register = reg.Register;
                    v.cancel = reg.Cancel;
                    // effective_date is reset on every update as well, so it records the latest
                    // change rather than the first insert.
                    v.effective_date = System.DateTime.Now;
                    v.audit_date = System.DateTime.Now;
                    v.auditby = reg.AuditBY;
                    v.home = reg.Home;
                    v.transporter = reg.Transporter;
                    v.registration = reg.Registration;
                    // SaveChanges sits inside the null check, so it runs only when a row was found
                    // and its fields were changed.
                    context.SaveChanges();

                }
            }
        }
    }
}
