/*
 * Stores and reads status rows in the application_status table, keyed by application number,
 * through an Entity Framework context that each method creates and disposes itself, so calls share
 * no state. AddStatus inserts a row with flag "false". UpdateComments overwrites the status and
 * comments of the first matching row and sets flag back to "false". EmployeeUpdateComments only
 * sets that row's flag to "true". ViewStatus, ViewStatusCount and ViewStatusCountE read status
 * data back: for one application, for every row, or as a count per status id.
 */
using DataLayer;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Admin
{
    /// <summary>
    /// Instances serve both as input to the write methods and as results of the reads. Reads fill
    /// only Status, Status_ID and sometimes Application_No.
    /// </summary>
    public class ApplicationStatus
    {
        public long SNo { get; set; }

        public long Application_No { get; set; }

        public long Status_ID { get; set; }

        public String Status { get; set; }

        public String Comments_From { get; set; }

        public String Comments_Forward { get; set; }

        public String Comments_Return { get; set; }

        public String Flag { get; set; }

        public DateTime Update_Date { get; set; }

        public long AuditBy { get; set; }

        public void AddStatus(ApplicationStatus aps)
        {
            using (var epsEntity = new DataLayer.EDMX.epsEntities1())
            {
                // SNo, Update_Date, Flag and AuditBy from aps are not copied. Both dates take the
                // current local time, and flag always starts as "false".
                var entry = new DataLayer.EDMX.application_status
                {
                    application_no = aps.Application_No,
                    status_id = aps.Status_ID,
                    status = aps.Status,
                    comments_from = aps.Comments_From,
                    comments_forward = aps.Comments_Forward,
                    comments_return = aps.Comments_Return,
                    update_date = DateTime.Now,
                    flag = "false",
                    auditdate = DateTime.Now
                };
                epsEntity.application_status.AddObject(entry);
                // Nothing reaches the database until this call commits the insert.
                epsEntity.SaveChanges();
            }
        }

        /// <summary>
        /// Returns the first row whose application_no equals pid, with only Status and Status_ID
        /// set. The query has no ordering, so if several rows match, the database decides which one
        /// is first.
        /// </summary>
        public ApplicationStatus ViewStatus(int pid)
        {
            DataLayer.EDMX.epsEntities1 epsEntity = new DataLayer.EDMX.epsEntities1();
            try
            {
                
                var result = (from c in epsEntity.application_status

                              where c.application_no == pid

                              select new ApplicationStatus()
                              {
                                  Status = c.status,
                                  Status_ID = (int)c.status_id
                              }).FirstOrDefault();
                if(result!=null)
                   return  result;

            }

            finally
            {
                // The context is disposed whether the query returns normally or throws.
                if (epsEntity != null)
                {
                    epsEntity.Dispose();
                }

            }
            // Reached only when no row matches pid.
            return null;
        }

        public List<ApplicationStatus> ViewStatusCount()
        {
            using (var epsEntity = new DataLayer.EDMX.epsEntities1())
            {
                var result1 = epsEntity.application_status;

                // Loads every row with no filter. ToList returns an empty list, not null, when the
                // table is empty.
                List<ApplicationStatus> result = (from c in result1

                              select new ApplicationStatus()
                              {
                                  Status = c.status,
                                  Application_No =  c.application_no,
                                  Status_ID = (int)c.status_id
                              }).ToList();

                if (result != null)
                    return result;

            }
            return null;
        }

        /// <summary>
        /// The count runs in the database and returns 0 when no row has this status id.
        /// </summary>
        public long ViewStatusCountE(long status)
        {
            DataLayer.EDMX.epsEntities1 epsEntity = new DataLayer.EDMX.epsEntities1();
            try
            {
                var result = epsEntity.application_status.Count(p => p.status_id == status);

                return result;

            }

            finally
            {
                if (epsEntity != null)
                {
                    epsEntity.Dispose();
                }

            }

        }
       
        /// <summary>
        /// Only the first row matching aps.Application_No is changed. If no row matches, nothing is
        /// saved and no error is raised.
        /// </summary>
        public void UpdateComments(ApplicationStatus aps)
        {
            DataLayer.EDMX.epsEntities1 epsEntity = new DataLayer.EDMX.epsEntities1();
            try
            {
                var result = (from u in epsEntity.application_status
                              where u.application_no == aps.Application_No
                              select u).FirstOrDefault();
                if (result != null)
                {
                    // All five fields are overwritten with whatever aps holds, nulls included.
                    result.status = aps.Status;
                    result.status_id = aps.Status_ID;
                    result.comments_from = aps.Comments_From;
                    result.comments_forward = aps.Comments_Forward;
                    result.comments_return = aps.Comments_Return;
                    result.update_date = DateTime.Now;
                    result.flag = "false";
                    result.auditdate = DateTime.Now;
                    // Sits inside the null check, so it commits only when a row was found and
                    // modified.
                    epsEntity.SaveChanges();
                }
            }
            finally
            {
                if (epsEntity != null)
                {
                    epsEntity.Dispose();
                }
            }
        }

        /// <summary>
        /// Uses only aps.Application_No from the input; the status and comment values in aps are
        /// ignored.
        /// </summary>
        public void EmployeeUpdateComments(ApplicationStatus aps)
        {
            DataLayer.EDMX.epsEntities1 epsEntity = new DataLayer.EDMX.epsEntities1();
            try
            {
                var result = (from u in epsEntity.application_status
                              where u.application_no == aps.Application_No
                              select u).FirstOrDefault();
                if (result != null)
                {
                    // Sets flag to "true", whereas AddStatus and UpdateComments set it to "false".
                    result.flag = "true";
                    epsEntity.SaveChanges();
                }
            }
            finally
            {
                if (epsEntity != null)
                {
                    epsEntity.Dispose();
                }
            }
        }
    }
}
