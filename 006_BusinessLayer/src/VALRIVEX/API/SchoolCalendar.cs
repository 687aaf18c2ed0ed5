/*
 * Saves and reads school calendar days for a branch through stored procedures and wraps the result
 * in ResponseSchoolCalendarBO. Callers reach the class through the shared _getInstance.
 * SaveUpdateSchoolCalender copies the request's Calendarlist entries into a DataTable and sends it
 * as a table-valued parameter, together with branch and creator, then returns only the procedure's
 * code and message. GetSchoolCalander sends branch, staff category and an optional date range,
 * then maps a single result table back into Calendarlist entries inside one SchoolCalendarBO. Both
 * methods read the connection string from the application's "Setting" hashtable and return code
 * "0" with the exception message on any failure.
 */
namespace BusinessLayer.VALRIVEX.API
{

    using dal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Diagnostics;
    using System.Web;
    using BusinessLayer.VALRIVEX.BO;

    public class SchoolCalendar
    {
        private static SchoolCalendar objSchoolCalendar;
        /// <summary>
        /// Public and shared through the single instance; GetSchoolCalander builds its own list
        /// per call and does not fill it.
        /// </summary>
        public List<Calendarlist> objCalendarlist = new List<Calendarlist>();

        public static SchoolCalendar _getInstance
        {
            get
            {
                if (objSchoolCalendar == null)
                {
                    objSchoolCalendar = new SchoolCalendar();
                }
                return objSchoolCalendar;
            }
        }

        public ResponseSchoolCalendarBO SaveUpdateSchoolCalender(SchoolCalendarBO objSchoolCalendarBO)
        {
            ResponseSchoolCalendarBO objResponseSchoolCalender = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = new string[] { "Question" };
                // Rows are added by position below, so the column order here must match the order
                // of values in dt.Rows.Add. Columns added by name alone take the DataTable default
                // type, string.
                DataTable dt = new DataTable();
                dt.Columns.Add("Id");
                // nameof ties these column names to the Calendarlist property names, so renaming a
                // property also renames the column sent to the procedure.
                dt.Columns.Add(nameof(Calendarlist.StaffCategoryId));
                dt.Columns.Add(nameof(Calendarlist.Date));
                dt.Columns.Add(nameof(Calendarlist.Day_Status));
                dt.Columns.Add(nameof(Calendarlist.description));
                dt.Columns.Add(nameof(Calendarlist.TotalWorkingHours));
                dt.Columns.Add(nameof(Calendarlist.PresentMinHours));
                dt.Columns.Add(nameof(Calendarlist.halfDayMinHours));
                dt.Columns.Add(nameof(Calendarlist.AbsentMinHours));
                dt.Columns.Add(nameof(Calendarlist.Intime));
                dt.Columns.Add(nameof(Calendarlist.Outtime));
                // Id numbers the rows within this table only, starting at 1. For example, three
                // entries get 1, 2 and 3.
                int Id = 1;
                // An empty Calendarlist sends an empty table. A null Calendarlist throws here and
                // ends in the catch with code "0".
                foreach (Calendarlist dr in objSchoolCalendarBO.Calendarlist)
                {
                    // The value order mirrors the column order above: Id, then StaffCategoryId
                    // through Outtime.
                    dt.Rows.Add(Id, dr.StaffCategoryId, dr.Date, dr.Day_Status, dr.description, dr.TotalWorkingHours, dr.PresentMinHours, dr.halfDayMinHours, dr.AbsentMinHours, dr.Intime, dr.Outtime);
                    Id++;
                }
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured carries the DataTable as a table-valued
                // parameter, which the DbType-based Add calls do not do.
                objSpPara.AddSQL("@tpSchoolCalender", SqlDbType.Structured, dt, ParameterDirection.Input);
                // BranchId and CreatedBy go as DbType.String here, while GetSchoolCalander sends
                // BranchId as Int32.
                objSpPara.Add("@BranchId", DbType.String, objSchoolCalendarBO.BranchId, ParameterDirection.Input);
                objSpPara.Add("@CreatedBy", DbType.String, objSchoolCalendarBO.CreatedBy, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateSchoolCalender", objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                // A successful save sets only the code and message. responseObject and RecordCount
                // keep their defaults.
                objResponseSchoolCalender = new ResponseSchoolCalendarBO();
                objResponseSchoolCalender.responseCode = responseCode;
                objResponseSchoolCalender.responseMessage = responseMessage;
            }
            catch (Exception e)
            {
                objResponseSchoolCalender = new ResponseSchoolCalendarBO();
                objResponseSchoolCalender.responseCode = "0";
                objResponseSchoolCalender.responseMessage = e.Message;
                objResponseSchoolCalender.responseObject = null;
                return objResponseSchoolCalender;
            }

            return objResponseSchoolCalender;
        }

        public ResponseSchoolCalendarBO GetSchoolCalander(SchoolCalendarBO objSchoolCalendarBO)
        {
            ResponseSchoolCalendarBO objResponseSchoolCalender = null;

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)(HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = new string[] { "CalendarMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);

                objSpPara.Add("@Branchid", DbType.Int32, objSchoolCalendarBO.BranchId, ParameterDirection.Input);
                objSpPara.Add("@StaffCategoryId", DbType.Int32, objSchoolCalendarBO.StaffcategoryId, ParameterDirection.Input);
                // If either bound is null or empty, both are sent as DBNull, so one bound is never
                // sent alone. For example, a FromDate with an empty ToDate sends neither.
                if (string.IsNullOrEmpty(objSchoolCalendarBO.FromDate) || string.IsNullOrEmpty(objSchoolCalendarBO.ToDate))
                {
                    objSpPara.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objSpPara.Add("@FromDate", DbType.String, objSchoolCalendarBO.FromDate, ParameterDirection.Input);
                    objSpPara.Add("@ToDate", DbType.String, objSchoolCalendarBO.ToDate, ParameterDirection.Input);
                }
        
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetSchoolCalander", ds, TableName, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                // A local list is used, so the public objCalendarlist field on the shared instance
                // is left untouched.
                List<Calendarlist> objCalendarlist = new List<Calendarlist>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one table comes back. With zero tables or
                    // two or more, the else branch reports RecordCount 0 and a null
                    // responseObject, but still passes on the procedure's code and message.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow objInDrs in ds.Tables[0].Rows)
                        {
                            // Every field goes through Convert.ToString, so DBNull becomes an
                            // empty string and no value conversion can fail. A column missing from
                            // the result still throws and ends in the catch.
                            objCalendarlist.Add(new Calendarlist()
                            {
                                StaffCategoryId = Convert.ToString(objInDrs[nameof(Calendarlist.StaffCategoryId)]),
                                StaffCategory = Convert.ToString(objInDrs[nameof(Calendarlist.StaffCategory)]),
                                BranchId = Convert.ToString(objInDrs[nameof(Calendarlist.BranchId)]),
                                WeekDayName = Convert.ToString(objInDrs[nameof(Calendarlist.WeekDayName)]),
                                Date = Convert.ToString(objInDrs[nameof(Calendarlist.Date)]),
                                Day_Status = Convert.ToString(objInDrs[nameof(Calendarlist.Day_Status)]),
                                description = Convert.ToString(objInDrs[nameof(Calendarlist.description)]),
                                TotalWorkingHours = Convert.ToString(objInDrs[nameof(Calendarlist.TotalWorkingHours)]),
                                PresentMinHours = Convert.ToString(objInDrs[nameof(Calendarlist.PresentMinHours)]),
                                halfDayMinHours = Convert.ToString(objInDrs[nameof(Calendarlist.halfDayMinHours)]),
                                AbsentMinHours = Convert.ToString(objInDrs[nameof(Calendarlist.AbsentMinHours)]),
                                Intime = Convert.ToString(objInDrs[nameof(Calendarlist.Intime)]),
                                Outtime = Convert.ToString(objInDrs[nameof(Calendarlist.Outtime)]),
                                CreateOn = Convert.ToString(objInDrs[nameof(Calendarlist.CreateOn)]),
                                UpdatedOn = Convert.ToString(objInDrs[nameof(Calendarlist.UpdatedOn)]),
                                UpdateCount = Convert.ToString(objInDrs[nameof(Calendarlist.UpdateCount)]),
                            });
                        }
                        // All rows go into one SchoolCalendarBO. For example, 30 rows give
                        // RecordCount 30 and a responseObject list of length 1.
                        objResponseSchoolCalender = new ResponseSchoolCalendarBO();
                        List<SchoolCalendarBO> objSchoolCalendarBO1 = new List<SchoolCalendarBO>();
                        objSchoolCalendarBO1.Add(new SchoolCalendarBO
                        {
                            Calendarlist = objCalendarlist
                        });
                        objResponseSchoolCalender.responseCode = responseCode;
                        objResponseSchoolCalender.responseMessage = responseMessage;
                        objResponseSchoolCalender.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseSchoolCalender.responseObject = objSchoolCalendarBO1;
                    }
                    else
                    {
                        objResponseSchoolCalender = new ResponseSchoolCalendarBO();
                        objResponseSchoolCalender.responseCode = responseCode;
                        objResponseSchoolCalender.responseMessage = responseMessage;                      
                        objResponseSchoolCalender.RecordCount = 0;
                        objResponseSchoolCalender.responseObject = null;

                    }
                }
                // If ds were null, this would return null, because objResponseSchoolCalender is
                // only assigned inside the ds branch.
                return objResponseSchoolCalender;
            }
            catch (Exception e)
            {
                StackTrace stackTrace = new StackTrace();
                // The error response also leaves RecordCount at its default and sets
                // responseObject to null.
                objResponseSchoolCalender = new ResponseSchoolCalendarBO();
                objResponseSchoolCalender.responseCode = "0";
                objResponseSchoolCalender.responseMessage = e.Message;
                objResponseSchoolCalender.responseObject = null;
                return objResponseSchoolCalender;
            }
        }
    }
}
