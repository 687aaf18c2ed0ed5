/*
 * Stores, lists, deletes and checks status rows in the tra_reg_status table, all keyed by
 * application number. Each method opens its own epsEntities1 context in a using block and disposes
 * it before returning, so calls share no tracked entities. Methods read their parameters, not the
 * instance's own properties.
 */
using DataLayer.EDMX;
using System;
using System.Collections.Generic;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public class TRA_Reg_Sta
    {
        public long SNo { get; set; }
        public string App_No { get; set; }
        public string Reg_No { get; set; }
        public string Status { get; set; }
        public string Reason { get; set; }
        /// <summary>
        /// AddTRA_Sta ignores this value and stamps the local time instead, and GetTRAStaList never
        /// fills it.
        /// </summary>
        public DateTime Submit_Date { get; set; }


        //Add TRA status
        public void AddTRA_Sta(TRA_Reg_Sta py)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                tra_reg_status db_py = new tra_reg_status()
                {
                    app_no = py.App_No,
                    reg_no = py.Reg_No,
                    status = py.Status,
                    reason = py.Reason,
                    submit_date = System.DateTime.Now
                };

                // AddObject only queues the insert; the SaveChanges call below writes it, and
                // nothing is stored if the context is disposed first.
                entities.tra_reg_status.AddObject(db_py);
                entities.SaveChanges();
            }
        }

        //Get TRA status
        public List<TRA_Reg_Sta> GetTRAStaList(string appno)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                // Yields an empty list when no row has this application number.
                var all_py = (from c in entities.tra_reg_status
                              where c.app_no == appno
                              select new TRA_Reg_Sta()
                              {
                                  // Only four columns are copied, so SNo and Submit_Date stay at 0
                                  // and DateTime.MinValue.
                                  App_No = c.app_no,
                                  Reg_No = c.reg_no,
                                  Status = c.status,
                                  Reason = c.reason,
                              }).ToList();
                if (all_py != null)
                {
                    return all_py;
                }
                else
                {
                    return null;
                }

            }
        }

        //Delete TRA status
        public void DeleteTRAStatus(string appno)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var all_py = (from n in entities.tra_reg_status
                              where n.app_no == appno
                              select n);
                // Every matching row is marked for deletion, and the single SaveChanges after the
                // loop removes them all together. With no matches nothing is deleted.
                foreach (var item in all_py)
                {
                    entities.tra_reg_status.DeleteObject(item);
                }
                entities.SaveChanges();
            }
        }

        //Validate TRA status
        public bool ValidateRegStatus(string appno)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var all_py = (from u in entities.tra_reg_status
                              where u.app_no == appno
                              select u);
                // Count runs as a database count, so no rows are loaded; one or more rows gives
                // true.
                int count_py = (all_py.Count());
                if (count_py > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }

        }

    }


}
