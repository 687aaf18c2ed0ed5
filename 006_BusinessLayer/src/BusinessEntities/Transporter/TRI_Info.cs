/*
 * Saves, reads, checks and deletes a transporter's vehicle and owner profile in the tris table,
 * looked up by application number. Each method creates and disposes its own epsEntities1 context,
 * so calls share no state, and AddTRI reads from its argument rather than from the instance.
 * Unlike the status methods, GetPTRIDetails and DeleteTRI each act on only the first matching row.
 */
using DataLayer.EDMX;
using System;
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public class TRI_Info
    {
        public long SNo { get; set; }
        public string App_No { get; set; }
        public string Reg_No { get; set; }
        public string Tin_No { get; set; }
        public string Owner_Name { get; set; }
        public string Owner_Add { get; set; }
        public string Phone { get; set; }
        public string License_Valid { get; set; }
        public string Chasis_No { get; set; }
        public string Eng_Capa { get; set; }
        public string Body_Type { get; set; }
        public string Model { get; set; }
        public string Vehicle_Cat { get; set; }
        public long No_Axles { get; set; }
        public string Tar_Weight { get; set; }
        public string Gross_Weight { get; set; }
        /// <summary>
        /// Set only on insert, where AddTRI uses DateTime.Now instead of this value. GetPTRIDetails
        /// leaves it at DateTime.MinValue.
        /// </summary>
        public DateTime Submit_Date { get; set; }
        //Insert Transporter FORM ONE DETAILS

        //Transporter's profile
        public void AddTRI(TRI_Info py)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                tri db_py = new tri()
                {
                    app_no = py.App_No,
                    reg_no = py.Reg_No,
                    tin_no = py.Tin_No,
                    owner_name = py.Owner_Name,
                    owner_add = py.Owner_Add,
                    phone = py.Phone,
                    license_valid = py.License_Valid,
                    chassis_no = py.Chasis_No,
                    eng_capa = py.Eng_Capa,
                    body_type = py.Body_Type,
                    model = py.Model,
                    vehicle_cat = py.Vehicle_Cat,
                    no_axles = py.No_Axles,
                    tar_weight = py.Tar_Weight,
                    gross_weight = py.Gross_Weight,
                    submit_date = System.DateTime.Now
                };
                //Add Transporter's FORM ONE
                entities.tris.AddObject(db_py);
                // A single SaveChanges writes the queued insert. If it throws, the using block
                // still disposes the context and no row is added.
                entities.SaveChanges();

            }

        }

        //Get Transporter FORM ONE details
        public TRI_Info GetPTRIDetails(string appno)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                // There is no OrderBy, so when an application number has several rows,
                // FirstOrDefault takes whichever row the database returns first. It yields null
                // when there are none.
                var all_py = (from c in entities.tris
                              where c.app_no == appno
                              select new TRI_Info()
                              {
                                  // SNo and Submit_Date are not copied, so callers see 0 and
                                  // DateTime.MinValue for them.
                                  App_No = c.app_no,
                                  Reg_No = c.reg_no,
                                  Tin_No = c.tin_no,
                                  Owner_Name = c.owner_name,
                                  Owner_Add = c.owner_add,
                                  Phone = c.phone,
                                  License_Valid = c.license_valid,
                                  Chasis_No = c.chassis_no,
                                  Eng_Capa = c.eng_capa,
                                  Body_Type = c.body_type,
                                  Model =c.model,
                                  Vehicle_Cat = c.vehicle_cat,
                                  No_Axles = (long)(int)c.no_axles,
                                  Tar_Weight = c.tar_weight,
                                  Gross_Weight =c.gross_weight
                              }).FirstOrDefault();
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

        //Verify correct TRA
        public bool ValidateTRA(string appno)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                var all_py = (from u in entities.tris
                              where u.app_no == appno
                              select u);
                // Counted in the database, so no rows are loaded. Any count of one or more returns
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
        //Delete incorrect TRA
        public void DeleteTRI(string appno)
        {
            using (epsEntities1 entities = new epsEntities1())
            {
                // Only the first matching row is fetched and removed. Several rows for one
                // application number need repeated calls, whereas DeleteTRAStatus removes them all
                // at once.
                var all_py = (from n in entities.tris where n.app_no == appno select n).FirstOrDefault();

                // When no row matches, nothing is deleted and SaveChanges is skipped.
                if (all_py != null)
                {
                    // Deletes through the context rather than the tris set. The object is already
                    // attached because this same context loaded it above.
                    entities.DeleteObject(all_py);
                    entities.SaveChanges();
                }
            }
        }
    }

}
