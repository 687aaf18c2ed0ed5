/*
 * Builds archive lists of permit applications by joining each application to its cargo name,
 * projecting the rows into NewPermit objects and sorting them by descending Application_No. One
 * method limits rows to a transporter and two statuses; the other returns every application and
 * adds Posted_Date. Each method opens and disposes its own data context and returns null instead
 * of an empty list.
 */
using System.Linq;

namespace BusinessLayer.BusinessEntities.Transporter
{
    public partial class NewPermit
    {
        public System.Collections.Generic.List<NewPermit> GetTPDetailsArc(long tid)
        {
            DataLayer.EDMX.epsEntities1 entities = new DataLayer.EDMX.epsEntities1();
            // The finally block disposes the context even when the query throws, just as the using
            // block in GetTPDetailsArcAdmin does.
            try
            {
                // The inner join leaves out any application whose cargo_name has no matching sno
                // in cargo_names.
                var v = (from d in entities.permit_apply
                         join o in entities.cargo_names on d.cargo_name equals o.sno
                         where d.transporter_id == tid && (d.status == "Issued Permit" || d.status == "Invoice Expired")
                         select new NewPermit
                         {
                             Application_No = d.application_no,
                             Permit_Application_No = d.permit_app_no,
                             Cargo_Type = d.cargo_type,
                             Truck_Type = d.truck_type,
                             Truck_No = d.truck_no,
                             C_Name = o.cargo,
                             Cargo_Details = d.cargo_details,
                             Application_Date = (System.DateTime)d.application_date,
                             Route_From = d.route_from,
                             Route_To = d.route_to,
                             Status = d.status
                         }).OrderByDescending(k => k.Application_No).ToList();

                // ToList never returns null, so this check reduces to Count; zero matches yield
                // null, which callers must handle.
                if (v != null && v.Count > 0)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }
            finally
            {
                entities.Dispose();
            }
        }

        /// <summary>
        /// Same join and ordering as GetTPDetailsArc but with no transporter or status filter.
        /// </summary>
        public System.Collections.Generic.List<NewPermit> GetTPDetailsArcAdmin()
        {
            using (DataLayer.EDMX.epsEntities1 entities = new DataLayer.EDMX.epsEntities1())
            {
                var v = (from d in entities.permit_apply
                         join o in entities.cargo_names on d.cargo_name equals o.sno
                         select new NewPermit
                         {
                             Application_No = d.application_no,
                             Permit_Application_No = d.permit_app_no,
                             Cargo_Type = d.cargo_type,
                             Truck_Type = d.truck_type,
                             Truck_No = d.truck_no,
                             C_Name = o.cargo,
                             Cargo_Details = d.cargo_details,
                             Application_Date = (System.DateTime)d.application_date,
                             Route_From = d.route_from,
                             Route_To = d.route_to,
                             Status = d.status,
                             Posted_Date = (System.DateTime)d.posted_date
                         }).OrderByDescending(k => k.Application_No).ToList();

                if (v != null && v.Count > 0)
                {
                    return v;
                }
                else
                {
                    return null;
                }
            }

        }
    }
}
