/*
 * Copies route survey records between this plain object and the route_survey table of the
 * epsEntities1 context, opening and disposing a new context in each method, so calls share no
 * state. AddRoute writes a row, GetLastInsertedId reads back the highest sno, GetRDetails loads
 * one survey by its number, and ValidateRouteSurvey reports whether that number exists.
 */
using System;
using System.Linq;
using System.Web;
using DataLayer.EDMX;

namespace BusinessLayer.BusinessEntities.Employee
{
    public class Route
    {
        public long SNo { get; set; }
        public string Route_Survey_No { get; set; }
        public string Route_Details { get; set; }
        public DateTime Route_Survey_Date { get; set; }
        public DateTime Valid_Date { get; set; }
        public string Route_Survey_LInk_Report { get; set; }
        public long AuditBy { get; set; }
        public void AddRoute(Route rt)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // The row's valid_date is always six months after the current local time, so
                // rt.Valid_Date is ignored; AuditBy is not stored either.
                route_survey r_s = new route_survey()
                {
                    sno = (int)rt.SNo,
                    route_survey_no = rt.Route_Survey_No,
                    route_details = rt.Route_Details,
                    route_survey_date = rt.Route_Survey_Date,
                    valid_date = DateTime.Now.AddMonths(6),
                    route_link_survey_report = rt.Route_Survey_LInk_Report,
                };
                // AddObject only stages the row; SaveChanges must run before the context is
                // disposed, or nothing is written.
                context.route_survey.AddObject(r_s);
                context.SaveChanges();
            }
        }

        public long GetLastInsertedId()
        {
            long sno;
            using (epsEntities1 context = new epsEntities1())
            {
                // Sorts by sno descending and takes the first, giving the largest sno; First
                // throws if the table is empty.
                sno = context.route_survey.Select(x => x).OrderByDescending(x => x.sno).First().sno;
            }
            return sno;
        }
        public Route GetRDetails(string rsno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                // FirstOrDefault yields null when no row has this survey number; with duplicates,
                // only one row is returned.
                Route rt = context.route_survey.Where(c => c.route_survey_no == rsno)
                     .Select(c => new Route()
                     {
                         SNo = c.sno,
                         Route_Survey_No = c.route_survey_no,
                         Route_Details = c.route_details,
                         Route_Survey_Date = ((DateTime)c.route_survey_date),
                         Valid_Date = ((DateTime)c.valid_date),
                         Route_Survey_LInk_Report = c.route_link_survey_report,
                     }).FirstOrDefault();
                if (rt != null)
                {
                    return rt;
                }
                else
                {
                    return null;
                }
            }
        }
        public bool ValidateRouteSurvey(string rsno)
        {
            using (epsEntities1 context = new epsEntities1())
            {
                IQueryable<route_survey> rSurvey = context.route_survey.Where(u => u.route_survey_no == rsno);
                // Count runs on the filtered query, so this is true whenever one or more rows
                // share the number.
                if (rSurvey.Count() > 0)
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
