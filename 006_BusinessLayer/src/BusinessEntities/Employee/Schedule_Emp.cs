/*
 * Reads and writes travel schedule rows in the permit_schedule set of the epsEntities1 context,
 * copying them to and from Schedule_Emp objects. Every method opens its own context in a using
 * block and disposes it before returning, so no tracked entity outlives a call. Schedule_Emp is
 * both the data carrier passed into AddSchedule and UpdateSchedule and the receiver of queries,
 * and GetSchedules filters on the receiver's own Application_No, which must be set first. Lookups
 * return null rather than an empty result when nothing matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using DataLayer.EDMX;


namespace BusinessLayer.BusinessEntities.Employee
{
    public class Schedule_Emp
    {
        public long Permit_NO { get; set; }
        public string Application_No { get; set; }
        public DateTime Travel_Date { get; set; }
        public string Travel_From { get; set; }
        public string Travel_To { get; set; }
        public string Travel_Time_From { get; set; }
        public string Travel_Time_To { get; set; }
        public int Distance { get; set; }
        public string Parking_Place { get; set; }
        public long AuditBy { get; set; }

        public void AddSchedule(Schedule_Emp sc)
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                // permit_no is not assigned here, so any Permit_NO on sc is ignored on insert;
                // auditdate is stamped with the server's local time.
                permit_schedule schd = new permit_schedule
                {
                    application_no = sc.Application_No,                  
                    travel_date = sc.Travel_Date,
                    travel_from = sc.Travel_From,
                    travel_to = sc.Travel_To,
                    travel_time_from = sc.Travel_Time_From,
                    travel_time_to = sc.Travel_Time_To,
                    distance = sc.Distance,
                    parking_place = sc.Parking_Place,
                    auditdate = DateTime.Now,
                    auditby = sc.AuditBy, 
                };
                // AddObject only stages the insert; the row is written by SaveChanges on the next
                // line, before the context is disposed.
                cnt.permit_schedule.AddObject(schd);
                cnt.SaveChanges();
            }
        }
        public List<Schedule_Emp> GetSchedules()
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                // The filter uses this instance's Application_No, not a parameter, so a
                // Schedule_Emp with Application_No left null or stale returns that application's
                // rows instead.
                var list = cnt.permit_schedule.Where(c => c.application_no == Application_No).Select(c => new Schedule_Emp()
                {
                    Permit_NO = c.permit_no,
                    Application_No = c.application_no,
                    Travel_Date = (DateTime)c.travel_date,
                    Travel_From = c.travel_from,
                    Travel_To = c.travel_to,
                    Travel_Time_From = c.travel_time_from,
                    Travel_Time_To = c.travel_time_to,
                    Distance = (int)c.distance,
                    Parking_Place = c.parking_place,                  
                }).ToList();
                // ToList gives an empty list on no match, so this turns an empty result into null;
                // callers must test for null, not for Count == 0.
                if (list != null && list.Count > 0)
                {
                    return list;
                }
                return null;
            }
        }
        public Schedule_Emp GetSchedule(string apno)
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                // FirstOrDefault has no OrderBy, so when an application has several schedules,
                // which one comes back is up to the store. Permit_NO is not copied and stays 0 in
                // the result.
                var list = cnt.permit_schedule.Where(c => c.application_no == apno).Select(c => new Schedule_Emp()
                {
                    Application_No = c.application_no,
                    Travel_Date = (DateTime)c.travel_date,
                    Travel_From = c.travel_from,
                    Travel_To = c.travel_to,
                    Travel_Time_From = c.travel_time_from,
                    Travel_Time_To = c.travel_time_to,
                    Distance = (int)c.distance,
                    Parking_Place = c.parking_place,
                }).FirstOrDefault();
                if (list != null)
                {
                    return list;
                }
                return null;
            }
        }
        public Schedule_Emp GetScheduleNo(int sno)//permit_no
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                // Matches on permit_no, so at most the row with that number is returned; as in
                // GetSchedule, Permit_NO is left at 0 in the result.
                var list = cnt.permit_schedule.Where(c => c.permit_no == sno).Select(c => new Schedule_Emp()
                {
                    Application_No = c.application_no,
                    Travel_Date = (DateTime)c.travel_date,
                    Travel_From = c.travel_from,
                    Travel_To = c.travel_to,
                    Travel_Time_From = c.travel_time_from,
                    Travel_Time_To = c.travel_time_to,
                    Distance = (int)c.distance,
                    Parking_Place = c.parking_place,
                }).FirstOrDefault();
                if (list != null)
                {
                    return list;
                }
                return null;
            }
        }

        public Schedule_Emp GetAppNo(int apno)
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                // Reads permit_apply rather than permit_schedule: the numeric application_no is
                // looked up and only Application_No is filled, from permit_app_no; every other
                // field keeps its default.
                var list = cnt.permit_apply.Where(c => c.application_no == apno).Select(c => new Schedule_Emp()
                {                  
                    Application_No = c.permit_app_no,                  
                }).FirstOrDefault();
                if (list != null)
                {
                    return list;
                }
                return null;
            }
        }

        public bool ValidateSchedule(string apno)
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                var user = cnt.permit_schedule.Where(u => u.application_no == apno);
                // Count() is sent as a count query, so no rows are loaded; any schedule for apno
                // yields true.
                if (user.Count() > 0)
                {
                    return true;
                }
                return false;
            }
        }
        public void UpdateSchedule(Schedule_Emp sc)
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                // Both Permit_NO and Application_No must match; if either is wrong nothing is
                // updated and no error is raised.
                var user = cnt.permit_schedule.Where(u => u.permit_no == sc.Permit_NO && u.application_no == sc.Application_No).FirstOrDefault();
                if (user != null)
                {
                    // Every editable field is overwritten, so a caller must pass the full
                    // schedule, not just the changed fields; the two key columns are left as they
                    // were.
                    user.travel_date = sc.Travel_Date;
                    user.travel_from = sc.Travel_From;
                    user.travel_to = sc.Travel_To;
                    user.travel_time_from = sc.Travel_Time_From;
                    user.travel_time_to = sc.Travel_Time_To;
                    user.distance = sc.Distance;
                    user.parking_place = sc.Parking_Place;
                    user.auditby = sc.AuditBy;
                    user.auditdate = DateTime.Now;
                    // The entity is still tracked by this context, so SaveChanges writes the
                    // assignments above along with the fresh auditdate.
                    cnt.SaveChanges();

                }
            }
        }
        public void DeleteSchedule(long sno, string pno)
        {
            using (epsEntities1 cnt = new epsEntities1())
            {
                // Deletion needs both the permit number and the application number to match; an
                // unmatched pair is a silent no-op.
                permit_schedule sch = cnt.permit_schedule.Where(n => n.permit_no == sno && n.application_no == pno ).FirstOrDefault();
                if (sch != null)
                {
                    cnt.DeleteObject(sch);
                    cnt.SaveChanges();
                }
            }
        }
    }
}
