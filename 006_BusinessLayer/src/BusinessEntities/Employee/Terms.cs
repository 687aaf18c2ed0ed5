/*
 * Adds, lists, deletes and checks terms-and-conditions rows keyed by permit application number,
 * using the epsEntities1 Entity Framework context. Each method opens and disposes its own context,
 * so calls share no state. The class's properties serve only as the data carrier passed to
 * AddConditions and returned by ViewConditions.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using DataLayer.EDMX;
using System.Web;

namespace BusinessLayer.BusinessEntities.Employee
{
    public class Terms
    {
        public long SNO { get; set; }
        public string Permit_App_No { get; set; }
        public string Conditions { get; set; }
        public DateTime Creative_Date { get; set; }
        public long AuditBy { get; set; }
        public void AddConditions(Terms ac)
        {
            using(var context=new epsEntities1())
            {
                // SNO and Creative_Date from the argument are not used; both date columns take the
                // current local time.
                var ad = new terms_conditions
                {
                    permit_app_no = ac.Permit_App_No,
                    conditions = ac.Conditions,
                    creative_date = DateTime.Now,
                    auditdate = DateTime.Now,
                    auditby=ac.AuditBy
                };
                context.terms_conditions.AddObject(ad);
                context.SaveChanges();
            }
        }
        public List<Terms> ViewConditions(string appno)
        {
            using (var context = new epsEntities1())
            {
                // Only Conditions and Creative_Date are filled in each result; the cast throws if
                // a stored creative_date is null.
                List<Terms> terms_conditions_data = (from c in context.terms_conditions where c.permit_app_no == appno
                                                        select new Terms()
                                                        {
                                                            Conditions=c.conditions,
                                                            Creative_Date=(DateTime)c.creative_date
                                                        }).ToList();

                // An empty result is turned into null, so callers must check for null rather than
                // for an empty list.
                if (terms_conditions_data != null && terms_conditions_data.Count > 0)
                {
                    return terms_conditions_data;
                }
                return null;
            }
        }

        public void DeleteConditions(string appno)
        {
            using (var context = new epsEntities1())
            {
                var Terms_Conditions_data = context.terms_conditions.Where(n => n.permit_app_no == appno);
                // Each matching row is marked for deletion, then one SaveChanges removes them
                // together; with no match nothing changes.
                foreach (var item in Terms_Conditions_data)
                {
                    context.terms_conditions.DeleteObject(item);
                }
                context.SaveChanges();
            }
        }
        public bool ValidateConditions(string appno)
        {
            using (var context = new epsEntities1())
            {
                var Terms_Conditions_validate = context.terms_conditions.Where(c => c.permit_app_no == appno);
                // True means at least one condition row exists for the application number.
                if (Terms_Conditions_validate.Count()>0)
                {
                    return true;
                }
                return false;
            }
        }
    }
}
