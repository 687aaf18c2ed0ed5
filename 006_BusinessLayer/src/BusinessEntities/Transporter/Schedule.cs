/*
 * Stores and reads travel schedule rows for an application, mapping Schedule properties to and
 * from application_request_schedule columns through the epsEntities1 context. Each method opens
 * its own context in a using block and saves at once, so calls share no state beyond the Schedule
 * instance itself. GetSchedules filters on this instance's Application_No, so that property must
 * be set before the call, while the other lookups take their key as an argument. Updates and
 * deletes must match both the serial number and the application number, and they do nothing when
 * no row matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Transactions;
using System.Data.SqlClient;
using DataLayer;
using DataLayer.EDMX;
using BusinessLayer.BusinessEntities.Permit;
using System.Data.Objects.SqlClient;
using BusinessLayer.BusinessEntities.Forest;
using BusinessLayer.BusinessEntities.Common;


namespace BusinessLayer.BusinessEntities.Transporter
{
    public class Schedule
    {
        /// <summary>
        /// Row serial number. GetSchedules is the only reader that fills it, so the other lookups
        /// return it as 0.
        /// </summary>
        public long SNO { get; set; }
        public string Application_No { get; set; }
        public DateTime Travel_Date { get; set; }
        public string Travel_From { get; set; }
        public string Travel_To { get; set; }
        public string Travel_Time_From { get; set; }
        public string Travel_Time_To { get; set; }
        public int Distance { get; set; }
        public string Parking_Place { get; set; }
        /// <summary>
        /// Written to auditby on add and update. No getter reads it back.
        /// </summary>
        public long AuditBy { get; set; }


       
        /// <summary>
        /// Inserts the argument sc, not this instance. sc.SNO is not copied, and auditdate comes
        /// from the local clock at save time.
        /// </summary>
        public void AddSchedule(Schedule sc)
        {
            using (var db = new epsEntities1())
            {
                var r = new application_request_schedule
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
                    auditby = sc.AuditBy
                };
                db.application_request_schedule.AddObject(r);
                db.SaveChanges();
            }
        }

        /// <summary>
        /// Returns null rather than an empty list when the application has no rows, so callers must
        /// check for null before iterating.
        /// </summary>
        public List<Schedule> GetSchedules()
        {
            using (var db = new epsEntities1())
            {
                var schd = db.application_request_schedule.Where(c => c.application_no == this.Application_No).Select(c => new Schedule
                {
                    SNO=c.sno,
                    Application_No = c.application_no,
                    Travel_Date = c.travel_date,
                    Travel_From = c.travel_from,
                    Travel_To = c.travel_to,
                    Travel_Time_From = c.travel_time_from,
                    Travel_Time_To = c.travel_time_to,
                    Distance= (int)c.distance,
                    Parking_Place = c.parking_place

                }).ToList();

                // ToList never yields null, so only the count decides between returning the list
                // and returning null.
                if (schd != null && schd.Count > 0)
                {
                    return schd;
                }
                else
                {
                    return null;
                }
            }
        }


        /// <summary>
        /// Returns the first row for apno. No ordering is applied, so when an application has
        /// several schedules, which one comes back is not fixed. SNO is left at 0, so the result
        /// cannot be passed to UpdateSchedule or DeleteSchedule without setting it first.
        /// </summary>
        public Schedule GetSchedule(string apno)
        {
            using (var db = new epsEntities1())
            {
                var schd = db.application_request_schedule.Where(c => c.application_no == apno).Select(c => new Schedule
                {
                    Application_No = c.application_no,
                    Travel_Date = c.travel_date,
                    Travel_From = c.travel_from,
                    Travel_To = c.travel_to,
                    Travel_Time_From = c.travel_time_from,
                    Travel_Time_To = c.travel_time_to,
                    Distance = (int)c.distance,
                    Parking_Place = c.parking_place
                }).FirstOrDefault();
                if (schd != null)
                {
                    return schd;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// Looks up by serial number alone, taking an int while SNO is a long. As in GetSchedule,
        /// the returned SNO stays 0 and AuditBy is not filled.
        /// </summary>
        public Schedule GetScheduleNo(int sno)
        {
            using (var db = new epsEntities1())
            {
                var schd = db.application_request_schedule.Where(c => c.sno == sno).Select(c => new Schedule
                {
                    Application_No = c.application_no,
                    Travel_Date = c.travel_date,
                    Travel_From = c.travel_from,
                    Travel_To = c.travel_to,
                    Travel_Time_From = c.travel_time_from,
                    Travel_Time_To = c.travel_time_to,
                    Distance = (int)c.distance,
                    Parking_Place = c.parking_place
                }).FirstOrDefault();
                if (schd != null)
                {
                    return schd;
                }
                else
                {
                    return null;
                }
            }
        }

        /// <summary>
        /// Reads permit_apply instead of the schedule table. It matches the numeric application_no
        /// and returns that row's permit_app_no in Application_No, or null when no permit matches.
        /// </summary>
        public Schedule GetAppNo(int apno)
        {
            using (var db = new epsEntities1())
            {
                var schd = db.permit_apply.Where(c => c.application_no == apno).Select(c => new Schedule
                {
                    Application_No = c.permit_app_no,
                }).FirstOrDefault();
                if (schd != null)
                {
                    return schd;
                }
                else
                {
                    return null;
                }
            }
        }
        /// <summary>
        /// True when the application has at least one schedule row. Count() runs as a single count
        /// query.
        /// </summary>
        public bool ValidateSchedule(string apno)
        {
            using (var db = new epsEntities1())
            {
                var doc = (from u in db.application_request_schedule where u.application_no == apno select u);

                if (doc.Count() > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        /// <summary>
        /// Matches on both SNO and Application_No, so sc must carry the serial number, which only
        /// GetSchedules supplies. Application_No itself is never changed. A missing row is skipped
        /// silently.
        /// </summary>
        public void UpdateSchedule(Schedule sc)
        {
            using (var db = new epsEntities1())
            {
                var u = db.application_request_schedule.Where(x => x.sno == sc.SNO && x.application_no == sc.Application_No).FirstOrDefault();
                if (u != null)
                {
                    u.travel_date = sc.Travel_Date;
                    u.travel_from = sc.Travel_From;
                    u.travel_to = sc.Travel_To;
                    u.travel_time_from = sc.Travel_Time_From;
                    u.travel_time_to = sc.Travel_Time_To;
                    u.distance = sc.Distance;
                    u.parking_place = sc.Parking_Place;
                    u.auditby = sc.AuditBy;
                    // The audit date is refreshed on every successful update, replacing the value
                    // set at insert.
                    u.auditdate = DateTime.Now;
                    db.SaveChanges();
                }
            }
        }
        /// <summary>
        /// Both keys must match, so a serial number that belongs to a different application deletes
        /// nothing.
        /// </summary>
        public void DeleteSchedule(long sno,string pno)
        {
            using (var db = new epsEntities1())
            {
                var u = db.application_request_schedule.Where(n => n.sno == sno && n.application_no == pno).FirstOrDefault();

                if (u != null)
                {
                    db.DeleteObject(u);
                    db.SaveChanges();
                }
            }
        }
    }
}
