/*
 * Saves one comment against an application number as a new permit_comments row, opening a fresh
 * epsEntities1 context per call and committing it before that context is disposed.
 */
using DataLayer.EDMX;
using System;
using System.Web;
using System.Web.UI.WebControls;

namespace BusinessLayer.BusinessEntities.Employee
{
    public class PermitComments
    {
        public int sno { get; set; } 
        public int Application_No { get; set; } 
        public string Comments { get; set; } 
        public DateTime Submit_Date { get; set; } 
        public long AuditBy { get; set; } 

        public void InsertComments(PermitComments ac)
        {
            using (epsEntities1 dbcontext = new epsEntities1())
            {

                // Only Application_No and Comments come from ac; submit_date is the clock time at
                // insert, and ac.Submit_Date, sno and AuditBy are not written.
                permit_comments permc = new permit_comments() 
                { 
                    application_no = ac.Application_No,
                    coments = ac.Comments,
                    submit_date = DateTime.Now
                };

                dbcontext.permit_comments.AddObject(permc);
                dbcontext.SaveChanges();
                
            }
        }
    }
            
}
