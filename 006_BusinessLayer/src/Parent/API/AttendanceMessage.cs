/*
 * Loads student attendance data by running SQL Server stored procedures and reshaping their result
 * tables into attendance objects. Every public method follows one path: it reads the connection
 * string from the application-wide "Setting" table of the current HttpContext, adds input
 * parameters plus the Rcode and Rmessage outputs, fills a DataSet, reads the outputs, and maps
 * each result table by its position into lists of DTOs. Those lists are also stored in the
 * instance's list properties. They are wrapped in a one-element AttendanceBO list and returned in
 * a response with the procedure's code, message and a row count. Any exception is caught and
 * returned as code "0" with the exception text, so callers learn of a failure only through the
 * response.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using BusinessLayer.CommonClass;
using BusinessLayer.Parent.BO;
using System.Data;
using System.Web;

namespace BusinessLayer.Parent.API
{
    /// <summary>
    /// Apart from the five list properties below, the class holds no state. Each public method
    /// builds its own executor and parameters, so the methods can be called in any order. A
    /// successful result always wraps exactly one AttendanceBO, even when every result table is
    /// empty.
    /// </summary>
    public class AttendanceMessage
    {
        /// <summary>
        /// Each access returns a new instance, so calls made through it share no state. The list
        /// properties below are instance state, so each call replaces them with the lists it builds,
        /// and the returned response refers to those same list objects.
        /// </summary>
        public static AttendanceMessage _getInstance
        {
            get
            {
                return new AttendanceMessage();
            }
        }
        /// <summary>
        /// Report rows from the first result table of the two staff-facing methods. Each such call
        /// assigns a new list after the procedure returns, so a response produced earlier keeps the
        /// list it was given.
        /// </summary>
        public List<AttendanceReportlist> ObjAttendanceReportList { get; set; }
        /// <summary>
        /// Every method fills this list, but each one sets only the fields it reads from its own
        /// columns. Fields a method does not map keep their default values, so the same type
        /// carries different data depending on which method produced it.
        /// </summary>
        public List<AttendanceList> objAttendanceList { get; set; }
        /// <summary>
        /// Only GetStudentAttendanceByStaffIdForRange fills this, from its third result table. Its
        /// entries never set UploadDate.
        /// </summary>
        public List<AttendanceList> objAttendanceRecordList { get; set; }

        /// <summary>
        /// Filled by the four rank methods from their first result table.
        /// GetAttendanceRankByClassId leaves StudentId at its default in these entries.
        /// </summary>
        public List<Ranklist> objRankList { get; set; }

        /// <summary>
        /// Filled by the same four rank methods from their second result table.
        /// GetAttendanceRankByClassId fills the text P-suffixed totals instead of the integer
        /// totals.
        /// </summary>
        public List<AttendanceData> objAttendanceData { get; set; }

        /// <summary>
        /// Returns a student's daily status rows, optionally narrowed to a date window. The lowered
        /// Action decides the window. Only when it equals "date" and both FromDate and ToDate are
        /// non-empty are the bounds parsed. In every other case both bounds go to the procedure as
        /// database nulls. The response holds one AttendanceBO carrying the request's StudentId and
        /// the mapped rows.
        /// </summary>
        public ResponseAttendanceBO GetAttendanceByStudentId(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {
                // Reads the application-wide settings table. Outside an ASP.NET request
                // HttpContext.Current is null, so this line throws and the catch below turns the
                // failure into a code "0" response.
                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                // A direct cast: a missing key gives null, and a value that is not a string throws
                // InvalidCastException, which also ends in the catch.
                string conString = (string)appSetting["ConnectionString"];
                DateTime? start;
                DateTime? end;

                start = null;
                end = null;
                // The lowered text is used only for the local comparisons. The procedure still
                // receives Action exactly as the caller sent it. A null Action throws here, before
                // any database work.
                string Action = objAttendanceBO.Action.ToLower();

                string Date = "date";
                // Convert.ToDateTime parses with the server's current culture, so the same text
                // can mean different days under different regional settings. Unparsable text
                // throws FormatException. When Action is "date" but either bound is empty, start
                // and end stay null and are still passed below as the parameter values.
                if (Action == Date && objAttendanceBO.FromDate != "" && objAttendanceBO.ToDate != "")
                {
                    start = Convert.ToDateTime(objAttendanceBO.FromDate);
                    end = Convert.ToDateTime(objAttendanceBO.ToDate);
                }

                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                string[] TableName = { "Student Master" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAttendanceBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                // Both date parameters are always sent; only their values depend on Action.
                if (Action == Date)
                {
                    objSpParameters.Add("@FromDate", DbType.DateTime, start, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.DateTime, end, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                // Output parameters are seeded with placeholder values. Their real values are read
                // only after ExecuteDataSet has run.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills ds with the procedure's result sets. The mapping below reads only the
                // first table.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetAttendanceByStudentId", ds, TableName, objSpParameters);
                // Convert.ToString turns a null into an empty string and a number into its decimal
                // text, so the procedure's code reaches the caller as text, for example 1 becomes
                // "1".
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // A new list is assigned only after the call succeeds. If the procedure throws,
                // the property keeps whatever an earlier call on this instance left in it.
                objAttendanceList = new List<AttendanceList>();

                // Copied from the request so the returned AttendanceBO identifies the student even
                // when no rows come back.
                int id = objAttendanceBO.StudentId;

                if (ds != null)
                {
                    // Indexing Tables[0] throws when the procedure returned no result set, which
                    // ends in the catch. An empty table leaves the list empty, and the response
                    // still carries the procedure's code with RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString maps a database null to an empty string, so missing
                            // text arrives as "" instead of failing. DataRow lookup by column name
                            // falls back to a case-insensitive match, so "uploadDate" finds a
                            // column named UploadDate.
                            objAttendanceList.Add(new AttendanceList
                            {
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                                AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                PeriodName = Convert.ToString(dr["PeriodName"]),
                            });
                        }

                    }
                }
                // The outer list always has one element; with no rows it is an AttendanceBO whose
                // attendancelist is empty, not an empty outer list.
                List<AttendanceBO> attendance = new List<AttendanceBO>();
                attendance.Add(new AttendanceBO
                {
                    attendancelist = objAttendanceList,

                    StudentId = id
                });

             
                // The procedure's own code and message are passed through unchanged. This method
                // does not interpret them, so success or failure at the database level is judged
                // by the caller.
                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = attendance;
                // Counts rows of the first table, which equals the number of entries placed in
                // attendancelist.
                objresponse.RecordCount = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                // Every failure collapses into code "0" with the exception text: missing settings,
                // bad dates, database errors and mapping errors alike. responseObject is not
                // assigned on this path.
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }

        /// <summary>
        /// Builds a student's attendance dashboard from four result sets: rank rows, summary
        /// counts, daily rows and a dashboard access flag. Unlike GetAttendanceByStudentId,
        /// FromDate and ToDate go to the procedure as the raw request strings with no parsing here,
        /// and BranchId and Category are sent as well.
        /// </summary>
        public ResponseAttendanceBO GetAttendanceRankByStudentId(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {

                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                string conString = (string)appSetting["ConnectionString"];
                // A null Action throws here, so the database is never contacted for such a
                // request.
                string Action = objAttendanceBO.Action.ToLower();
                
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // The position of each result set matters: the mapping below reads them by index 0
                // to 3 in exactly this order.
                string[] TableName = { "Student Attendance Rank","Student Attendance Data","Student Attendance List","DashboardAccess" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAttendanceBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Category", DbType.String, objAttendanceBO.Category, ParameterDirection.Input);
                objSpParameters.Add("@FromDate", DbType.String, objAttendanceBO.FromDate, ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, objAttendanceBO.ToDate, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetAttendanceRankByStudentId", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // All three lists are created only after the procedure returns. Each call
                // therefore starts from empty lists instead of appending to results from an
                // earlier call on the same instance.
                objRankList = new List<Ranklist>();
                objAttendanceData = new List<AttendanceData>();
                objAttendanceList = new List<AttendanceList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a database null, so one null in any
                            // numeric column fails the whole call. A percentage that arrives as a
                            // decimal is rounded to the nearest integer with ties to even: 86.5
                            // becomes 86 and 87.5 becomes 88.
                            objRankList.Add(new Ranklist
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                StudentRankSectionWise = Convert.ToInt32(dr["StudentRankSectionWise"]),
                                StudentRankClassWise = Convert.ToInt32(dr["StudentRankClassWise"]),
                                StudentRankSchoolWise = Convert.ToInt32(dr["StudentRankSchoolWise"]),

                            });
                        }

                    }
                    // The second table holds the summary counts. Each count column must be
                    // non-null and convertible to int, or the whole call ends in the catch.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objAttendanceData.Add(new AttendanceData
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                TotalWorkingDays = Convert.ToInt32(dr["TotalWorkingDays"]),
                                TotalPresent = Convert.ToInt32(dr["TotalPresent"]),
                                TotalAbsent = Convert.ToInt32(dr["TotalAbsent"]),
                                TotalLeave = Convert.ToInt32(dr["TotalLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),

                            });
                        }
                    }
                    // Daily rows here carry the Attendance column and the student's id and name in
                    // addition to the date, status and period.
                    if (ds.Tables[2].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objAttendanceList.Add(new AttendanceList
                            {
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                                AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                PeriodName = Convert.ToString(dr["PeriodName"]),

                                Attendance = Convert.ToString(dr["Attendance"]),

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["studentName"])

                            });
                        }

                    }

                }

                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                // DashboardAccess is read from the first row of the fourth table with no check for
                // that row. If the table is missing or empty, the indexer throws and the catch
                // returns code "0". The lists built above then stay on the instance but are not in
                // the response.
                Listrank.Add(new AttendanceBO
                {
                    Ranklist = objRankList,
                    attendanceData = objAttendanceData,
                    attendancelist = objAttendanceList,

                    DashboardAccess = Convert.ToString(ds.Tables[3].Rows[0]["DashboardAccess"]),

                });


                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                if (Action == "")
                {
                    // RecordCount sums the rows of the first three tables and leaves out the
                    // access table. For example, 1 rank row, 1 summary row and 30 daily rows give
                    // 32.
                    objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                }
                else
                {
                    objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                }

          
            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }


        /// <summary>
        /// Returns one entry per day row from the first table. Under each entry it nests the period
        /// rows from the second table that fall on the same calendar day. Dates and filters are
        /// forwarded as strings, and nothing is parsed before the call.
        /// </summary>
        public ResponseAttendanceBO GetAttendanceByStudentIdWithPeriodCount(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {
                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

              
                // The as cast yields null instead of throwing when the setting is absent or is not
                // a string.
                string conString = appSetting["ConnectionString"] as string;


                string Action = objAttendanceBO.Action.ToLower();
               
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // Index 0 holds one row per day and index 1 holds one row per period. The nesting
                // below depends on this order.
                string[] TableName = { "Student Attendance List", "PeriodWise Attendance Detail" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAttendanceBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Category", DbType.String, objAttendanceBO.Category, ParameterDirection.Input);

                objSpParameters.Add("@FromDate", DbType.String, objAttendanceBO.FromDate, ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, objAttendanceBO.ToDate, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Parent].[GetAttendanceByStudentIdWithPeriod]", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

       
                objAttendanceList = new List<AttendanceList>();
                // The variable is declared once, but a new list is created for every day row
                // below. Moving that allocation out of the loop would make all days share one
                // period list.
                List<PeriodList> objperiodlist = null;
                // An empty first table skips both loops and leaves an empty attendance list. The
                // second table is then never read.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow drr in ds.Tables[0].Rows)
                    {
                        objperiodlist = new List<PeriodList>();
                        // Every period row is compared against every day row, so the work grows as
                        // days times periods. A period row lands under more than one entry only if
                        // several day rows share a calendar date.
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            DateTime date1, date2;
                            // DateTime.TryParse uses the current culture, and .Date drops the time
                            // of day. A value that fails to parse, including a database null whose
                            // text is empty, simply matches nothing and does not fail the call.
                            // Example: two day rows with six and five period rows on their dates
                            // give entries holding six and five periods.
                            if (DateTime.TryParse(drr["UploadDate"].ToString(), out date1) &&
                                DateTime.TryParse(dr["UploadDate"].ToString(), out date2) &&
                                date1.Date == date2.Date) // Check if dates are equal
                            {
                                objperiodlist.Add(new PeriodList
                                {
                                    UploadDate = Convert.ToString(dr["UploadDate"]),
                                    AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                    PeriodName = Convert.ToString(dr["PeriodName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"])
                                });
                            }
                        }


                        // UploadDate and LectureAttended are kept as text exactly as the database
                        // rendered them. An entry whose date matched no period rows still gets an
                        // empty, non-null period list.
                        objAttendanceList.Add(new AttendanceList
                        {
                            UploadDate = Convert.ToString(drr["uploadDate"]),
                            AttendanceStatus = Convert.ToString(drr["AttendanceStatus"]),
                            StudentId = Convert.ToInt32(drr["StudentId"]),
                            StudentName = Convert.ToString(drr["studentName"]),
                            LectureAttended = Convert.ToString(drr["LectureAttended"]),
                            periodList = objperiodlist
                        });
                    }
                }


                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                Listrank.Add(new AttendanceBO
                {
                    attendancelist = objAttendanceList,

                });

             
                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                // Counts only day rows, not nested period rows, so the two-day example above
                // reports 2.
                if (Action == "")
                {
                    objresponse.RecordCount = ds.Tables[0].Rows.Count ;
                }
                else
                {
                    objresponse.RecordCount = ds.Tables[0].Rows.Count ;
                }


            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }


        /// <summary>
        /// Has the same shape as GetAttendanceByStudentIdWithPeriodCount but calls a different
        /// procedure. Each nested entry is labelled with BatchName instead of PeriodName.
        /// </summary>
        public ResponseAttendanceBO GetAttendanceByStudentIdWithBatchIdCount(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {
                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

               
                string conString = appSetting["ConnectionString"] as string;


                string Action = objAttendanceBO.Action.ToLower();
               
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // As in the period variant, day rows are at index 0 and batch rows at index 1.
                string[] TableName = { "Student Attendance List", "PeriodWise Attendance Detail" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAttendanceBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Category", DbType.String, objAttendanceBO.Category, ParameterDirection.Input);
               
                objSpParameters.Add("@FromDate", DbType.String, objAttendanceBO.FromDate, ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, objAttendanceBO.ToDate, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Parent].[GetAttendanceByStudentIdWithBatchId]", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objAttendanceList = new List<AttendanceList>();
                List<PeriodList> objperiodlist = null;
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {

                    foreach (DataRow drr in ds.Tables[0].Rows)
                    {
                        // A new list per day row keeps entries from sharing nested lists.
                        objperiodlist = new List<PeriodList>();
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            DateTime date1, date2;
                            // Matching is by calendar day only. Rows whose date text cannot be
                            // parsed are left out instead of failing the call.
                            if (DateTime.TryParse(drr["UploadDate"].ToString(), out date1) &&
                                DateTime.TryParse(dr["UploadDate"].ToString(), out date2) &&
                                date1.Date == date2.Date) // Check if dates are equal
                            {
                                objperiodlist.Add(new PeriodList
                                {
                                    UploadDate = Convert.ToString(dr["UploadDate"]),
                                    AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                    BatchName = Convert.ToString(dr["BatchName"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                   
                                });
                            }
                        }


                        // Each day entry keeps its date text and LectureAttended as returned, with
                        // the batch rows for that day nested under it.
                        objAttendanceList.Add(new AttendanceList
                        {
                            UploadDate = Convert.ToString(drr["uploadDate"]),
                            AttendanceStatus = Convert.ToString(drr["AttendanceStatus"]),
                            StudentId = Convert.ToInt32(drr["StudentId"]),
                            StudentName = Convert.ToString(drr["studentName"]),
                            LectureAttended = Convert.ToString(drr["LectureAttended"]),
                            periodList = objperiodlist
                        });
                    }
                }

                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                Listrank.Add(new AttendanceBO
                {
                    attendancelist = objAttendanceList,

                });

              
                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                // As in the period variant, only day rows are counted.
                if (Action == "")
                {
                    objresponse.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    objresponse.RecordCount = ds.Tables[0].Rows.Count;
                }


            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }

        /// <summary>
        /// Uses the same four-table layout and mapping as GetAttendanceRankByStudentId but runs a
        /// separate procedure. The daily rows here do not read the Attendance column, so that field
        /// stays at its default.
        /// </summary>
        public ResponseAttendanceBO GetMessAttendanceRankByStudentId(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {

                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                string conString = (string)appSetting["ConnectionString"];
                string Action = objAttendanceBO.Action.ToLower();

                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // The order of result sets must match the indices 0 to 3 used below.
                string[] TableName = { "Student Attendance Rank", "Student Attendance Data", "Student Attendance List", "DashboardAccess" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAttendanceBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Category", DbType.String, objAttendanceBO.Category, ParameterDirection.Input);
                objSpParameters.Add("@FromDate", DbType.String, objAttendanceBO.FromDate, ParameterDirection.Input);
              
                objSpParameters.Add("@ToDate", DbType.String, objAttendanceBO.ToDate, ParameterDirection.Input);
                
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetMessAttendanceRankByStudentId", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // New lists are created only after a successful call, as in the other rank
                // methods.
                objRankList = new List<Ranklist>();
                objAttendanceData = new List<AttendanceData>();
                objAttendanceList = new List<AttendanceList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A null in any numeric rank column throws InvalidCastException and
                            // fails the whole call.
                            objRankList.Add(new Ranklist
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                StudentRankSectionWise = Convert.ToInt32(dr["StudentRankSectionWise"]),
                                StudentRankClassWise = Convert.ToInt32(dr["StudentRankClassWise"]),
                                StudentRankSchoolWise = Convert.ToInt32(dr["StudentRankSchoolWise"]),

                            });
                        }

                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objAttendanceData.Add(new AttendanceData
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                TotalWorkingDays = Convert.ToInt32(dr["TotalWorkingDays"]),
                                TotalPresent = Convert.ToInt32(dr["TotalPresent"]),
                                TotalAbsent = Convert.ToInt32(dr["TotalAbsent"]),
                                TotalLeave = Convert.ToInt32(dr["TotalLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),

                            });
                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // StudentId is read as an integer, so a null StudentId in any daily
                            // row fails the call.
                            objAttendanceList.Add(new AttendanceList
                            {
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                                AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                PeriodName = Convert.ToString(dr["PeriodName"]),

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["studentName"])

                            });
                        }

                    }

                }

                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                // Like the other rank methods, this needs at least one row in the fourth table, or
                // the response carries code "0" and no data.
                Listrank.Add(new AttendanceBO
                {
                    Ranklist = objRankList,
                    attendanceData = objAttendanceData,
                    attendancelist = objAttendanceList,

                    DashboardAccess = Convert.ToString(ds.Tables[3].Rows[0]["DashboardAccess"]),

                });


                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                if (Action == "")
                {
                    // Sums rows of the first three tables; the access table is not counted.
                    objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                }
                else
                {
                    objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                }
            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }

        /// <summary>
        /// Staff view for one attendance date. The first table gives summary counts per class and
        /// section, and the second gives per-student rows. Action is never read, so a null Action
        /// does no harm here. AttendanceDate, ClassId and SectionId are passed through as text.
        /// </summary>
        public ResponseAttendanceBO GetStudentAttendanceByStaffId(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {
                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                string conString = (string)appSetting["ConnectionString"];
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                string[] TableName = { "Student Attendance Report", "Student Attendance List" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                // An empty Type is replaced by the integer 1 under a string parameter type. A null
                // Type is not equal to "", so it is passed on unchanged.
                if (objAttendanceBO.Type == "")
                {
                    objSpParameters.Add("@Type", DbType.String, 1, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@Type", DbType.String, objAttendanceBO.Type, ParameterDirection.Input);
                }
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.String, objAttendanceBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.String, objAttendanceBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@StaffId", DbType.Int32, objAttendanceBO.StaffId, ParameterDirection.Input);
                objSpParameters.Add("@AttendanceDate", DbType.String, objAttendanceBO.AttendanceDate, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetStudentAttendanceByStaffId", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Both lists are replaced after the call succeeds, so a later call never appends
                // to an earlier response's lists.
                ObjAttendanceReportList = new List<AttendanceReportlist>();
                objAttendanceList = new List<AttendanceList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The database columns Present, Absent and Leave are mapped onto
                            // TotalPresent, TotalAbsent and TotalLeave. GameLeave and Pending keep
                            // their names. All of them must be non-null integers.
                            ObjAttendanceReportList.Add(new AttendanceReportlist
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TotalPresent = Convert.ToInt32(dr["Present"]),
                                TotalAbsent = Convert.ToInt32(dr["Absent"]),
                                TotalLeave = Convert.ToInt32(dr["Leave"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                            });
                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Per-student rows include parent names and RollNo. A null RollNo or
                            // any null count throws and fails the whole call.
                            objAttendanceList.Add(new AttendanceList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Fathername = Convert.ToString(dr["Fathername"]),
                                Mothername = Convert.ToString(dr["Mothername"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                RollNo= Convert.ToInt32(dr["RollNo"]),
                            });
                        }

                    }

                }
                // One AttendanceBO carries both the per-student list and the summary list.
                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                Listrank.Add(new AttendanceBO
                {
                    attendancelist = objAttendanceList,
                    AttendanceReportList = ObjAttendanceReportList
                });


                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                // For example, 2 summary rows and 40 student rows give 42.
                objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }


        /// <summary>
        /// Range version of GetStudentAttendanceByStaffId. It sends FromDate and ToDate as text in
        /// place of a single date and reads a third result table of per-student records. As before,
        /// an empty Type becomes 1.
        /// </summary>
        public ResponseAttendanceBO GetStudentAttendanceByStaffIdForRange(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {
                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                string conString = (string)appSetting["ConnectionString"];

                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // Index 0 is the summary, index 1 the per-student list and index 2 the per-student
                // record list. The mapping below depends on this order.
                string[] TableName = { "Student Attendance Report", "Student Attendance List","Student Attendance Record List" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                if (objAttendanceBO.Type == "")
                {
                    objSpParameters.Add("@Type", DbType.String, 1, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@Type", DbType.String, objAttendanceBO.Type, ParameterDirection.Input);
                }
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.String, objAttendanceBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.String, objAttendanceBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@StaffId", DbType.Int32, objAttendanceBO.StaffId, ParameterDirection.Input);
                objSpParameters.Add("@FromDate", DbType.String, objAttendanceBO.FromDate, ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, objAttendanceBO.ToDate, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetStudentAttendanceByStaffIdForRange", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                ObjAttendanceReportList = new List<AttendanceReportlist>();
                objAttendanceList = new List<AttendanceList>();
                // The record list exists only in this method.
                objAttendanceRecordList = new List<AttendanceList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This summary also reads NotMark as an integer and keeps TotalStudent
                            // as text, so a non-numeric TotalStudent still passes through.
                            ObjAttendanceReportList.Add(new AttendanceReportlist
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TotalPresent = Convert.ToInt32(dr["Present"]),
                                TotalAbsent = Convert.ToInt32(dr["Absent"]),
                                TotalLeave = Convert.ToInt32(dr["Leave"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                NotMark= Convert.ToInt32(dr["NotMark"]),
                                TotalStudent = Convert.ToString(dr["TotalStudent"]),
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                            });
                        }

                    }

                    // The same per-student mapping as the single-date method plus NotMark, which
                    // must also be a non-null integer.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objAttendanceList.Add(new AttendanceList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Fathername = Convert.ToString(dr["Fathername"]),
                                Mothername = Convert.ToString(dr["Mothername"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                RollNo= Convert.ToInt32(dr["RollNo"]),
                                NotMark = Convert.ToInt32(dr["NotMark"])

                            });
                        }

                    }

                    // Record rows carry no UploadDate, so that field keeps its default in these
                    // entries.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objAttendanceRecordList.Add(new AttendanceList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                Fathername = Convert.ToString(dr["Fathername"]),
                                Mothername = Convert.ToString(dr["Mothername"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                RollNo= Convert.ToInt32(dr["RollNo"]),
                                NotMark = Convert.ToInt32(dr["NotMark"])
                            });
                        }

                    }

                }
                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                Listrank.Add(new AttendanceBO
                {
                    attendancelist = objAttendanceList,
                    AttendanceReportList = ObjAttendanceReportList,
                    attendanceRecordList = objAttendanceRecordList
                });


                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                // Sums all three tables, for example 2 + 40 + 40 = 82.
                objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }


        /// <summary>
        /// Returns totals per class and section over a date range. The dates must be in
        /// day-month-year form with dashes, and they are rewritten year-first before being sent, so
        /// the procedure receives year-month-day text.
        /// </summary>
        public ResponseAttendanceBO GetStudentAttendanceTotal(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {
                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                string conString = (string)appSetting["ConnectionString"];

                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // Only one result set is read here.
                string[] TableName = { "Student Attendance Report"};
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.String, objAttendanceBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.String, objAttendanceBO.SectionId, ParameterDirection.Input);

                // ParseExact with the invariant culture accepts only a two-digit day, a two-digit
                // month and a four-digit year separated by dashes. A slash, a single-digit day or
                // a time part throws FormatException, and a null throws ArgumentNullException,
                // both before the database is called. FromDate is converted first, so when both
                // dates are bad the FromDate error is the one reported.
                DateTime fromDate = DateTime.ParseExact(objAttendanceBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // Only the date part is sent; the time is dropped by the format.
                objSpParameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                DateTime toDate = DateTime.ParseExact(objAttendanceBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                objSpParameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetStudentAttendanceTotal", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objAttendanceList = new List<AttendanceList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Besides the usual counts, this reads PreperatoryLeave as an integer
                            // and TotalStudent as text.
                            objAttendanceList.Add(new AttendanceList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                PreperatoryLeave = Convert.ToInt32(dr["PreperatoryLeave"]),

                                TotalStudent = Convert.ToString(dr["TotalStudent"]),

                                UploadDate = Convert.ToString(dr["uploadDate"]),
                            });
                        }

                    }

                }
                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                Listrank.Add(new AttendanceBO
                {
                    attendancelist = objAttendanceList,
                });


                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                // Counts rows of the single result table.
                objresponse.RecordCount = ds.Tables[0].Rows.Count;
            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }


        /// <summary>
        /// Ranks a class or section. No StudentId is sent; ClassId and SectionId narrow the set,
        /// and the dates are reformatted exactly as in GetStudentAttendanceTotal. Only three tables
        /// are read and no dashboard access table is required, so this method cannot fail on a
        /// missing fourth table.
        /// </summary>
        public ResponseAttendanceBO GetAttendanceRankByClassId(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {

                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                string conString = (string)appSetting["ConnectionString"];
                string Action = objAttendanceBO.Action.ToLower();

                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                string[] TableName = { "Student Attendance Rank", "Student Attendance Data", "Student Attendance List" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAttendanceBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Category", DbType.String, objAttendanceBO.Category, ParameterDirection.Input);
                // Both dates are converted before the procedure runs. A malformed date ends in the
                // catch without a database call.
                DateTime fromDate = DateTime.ParseExact(objAttendanceBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                objSpParameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                DateTime toDate = DateTime.ParseExact(objAttendanceBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                objSpParameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.String, objAttendanceBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.String, objAttendanceBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetAttendanceRankByClassId", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // New lists are created after the call, as in the other rank methods.
                objRankList = new List<Ranklist>();
                objAttendanceData = new List<AttendanceData>();
                objAttendanceList = new List<AttendanceList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rank rows here do not read StudentId, so it stays at its default in
                            // each entry.
                            objRankList.Add(new Ranklist
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                StudentRankSectionWise = Convert.ToInt32(dr["StudentRankSectionWise"]),
                                StudentRankClassWise = Convert.ToInt32(dr["StudentRankClassWise"]),
                                StudentRankSchoolWise = Convert.ToInt32(dr["StudentRankSchoolWise"]),

                            });
                        }

                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Summary rows read the P-suffixed columns as text instead of the
                            // integer totals the student methods use. Their values are forwarded
                            // exactly as the database formats them, and a null becomes "" instead
                            // of failing.
                            objAttendanceData.Add(new AttendanceData
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                TotalWorkingDays = Convert.ToInt32(dr["TotalWorkingDays"]),
                                TotalPresentP = Convert.ToString(dr["TotalPresentP"]),
                                TotalAbsentP = Convert.ToString(dr["TotalAbsentP"]),
                                TotalLeaveP = Convert.ToString(dr["TotalLeaveP"]),
                                PendingP = Convert.ToString(dr["PendingP"]),

                            });
                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // Daily rows carry class and section names but no StudentId.
                            objAttendanceList.Add(new AttendanceList
                            {
                                UploadDate = Convert.ToString(dr["uploadDate"]),
                                AttendanceStatus = Convert.ToString(dr["AttendanceStatus"]),
                                PeriodName = Convert.ToString(dr["PeriodName"]),

                                Attendance = Convert.ToString(dr["Attendance"]),

                                StudentName = Convert.ToString(dr["studentName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                            });
                        }

                    }

                }

                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                Listrank.Add(new AttendanceBO
                {
                    Ranklist = objRankList,
                    attendanceData = objAttendanceData,
                    attendancelist = objAttendanceList,

                });


                objresponse.responseCode = rcode;
                objresponse.responseMessage = rmessage;
                objresponse.responseObject = Listrank;
                if (Action == "")
                {
                    // Sums rows of the three tables.
                    objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                }
                else
                {
                    objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                }
            }
            catch (Exception ex)
            {
                StackTrace e = new StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 0;
            }
            return objresponse;
        }

        /// <summary>
        /// Takes the same inputs and reads the same first two tables as
        /// GetAttendanceRankByStudentId. The daily rows, however, are grouped by calendar day with
        /// that day's periods nested. The result comes back as a ResponseClass&lt;AttendanceBO&gt;
        /// built from message, code, count and list, in that order.
        /// </summary>
        public CommonClass.ResponseClass<AttendanceBO> GetAttendanceRankByStudentIdPeriodWise(AttendanceBO objAttendanceBO)
        {
            ResponseAttendanceBO objresponse = new ResponseAttendanceBO();
            try
            {
                Hashtable appSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                string conString = (string)appSetting["ConnectionString"];
                string Action = objAttendanceBO.Action.ToLower();

                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                // The fourth table is required here too, for DashboardAccess.
                string[] TableName = { "Student Attendance Rank", "Student Attendance Data", "Student Attendance List", "DashboardAccess" };
                dal.SpParameters objSpParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objAttendanceBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objAttendanceBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objAttendanceBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Category", DbType.String, objAttendanceBO.Category, ParameterDirection.Input);
                objSpParameters.Add("@FromDate", DbType.String, objAttendanceBO.FromDate, ParameterDirection.Input);

                objSpParameters.Add("@ToDate", DbType.String, objAttendanceBO.ToDate, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Parent].[GetAttendanceRankByStudentIdPeriodWise]", ds, TableName, objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The lists are reset only after a successful procedure call.
                objRankList = new List<Ranklist>();
                objAttendanceData = new List<AttendanceData>();
                objAttendanceList = new List<AttendanceList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objRankList.Add(new Ranklist
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                StudentRankSectionWise = Convert.ToInt32(dr["StudentRankSectionWise"]),
                                StudentRankClassWise = Convert.ToInt32(dr["StudentRankClassWise"]),
                                StudentRankSchoolWise = Convert.ToInt32(dr["StudentRankSchoolWise"]),

                            });
                        }

                    }

                    // Summary rows use the integer totals, so any null count fails the call.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objAttendanceData.Add(new AttendanceData
                            {
                                AttendancePercentage = Convert.ToInt32(dr["AttendancePercentage"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionMasterId"]),
                                TotalWorkingDays = Convert.ToInt32(dr["TotalWorkingDays"]),
                                TotalPresent = Convert.ToInt32(dr["TotalPresent"]),
                                TotalAbsent = Convert.ToInt32(dr["TotalAbsent"]),
                                TotalLeave = Convert.ToInt32(dr["TotalLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),

                            });
                        }
                    }
                    // Rows are grouped by the text of their day: each date is rendered as a
                    // two-digit day, the month abbreviation in the current culture and a
                    // four-digit year. Distinct keeps days in first-appearance order, and each day
                    // rescans the whole table for its periods and its first row, so work grows as
                    // days times rows. Nested entries get an empty UploadDate because the day is
                    // on the parent. Example: three rows on one day and two on the next give two
                    // entries holding three and two periods. A null UploadDate throws and fails
                    // the call.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // Get unique dates first
                        var uniqueDates = ds.Tables[2].AsEnumerable()
                            .Select(row => Convert.ToDateTime(row["UploadDate"]).ToString("dd MMM yyyy"))
                            .Distinct()
                            .ToArray();

                        // Then iterate through the unique dates
                        foreach (var date in uniqueDates)
                        {
                            // Collect all period data for the current date
                            List<PeriodList> periodList = ds.Tables[2].AsEnumerable()
                                .Where(dr2 => Convert.ToDateTime(dr2["UploadDate"]).ToString("dd MMM yyyy") == date)
                                .Select(dr2 => new PeriodList
                                {
                                    AttendanceStatus = dr2["AttendanceStatus"].ToString(),
                                    PeriodName = dr2["PeriodName"].ToString(),
                                    Attendance = dr2["Attendance"].ToString(),
                                  

                                    UploadDate = ""
                                }).ToList();

                            // Take a representative row from the filtered results for the top-level AttendanceList
                            var firstMatchingRow = ds.Tables[2].AsEnumerable()
                                .First(dr => Convert.ToDateTime(dr["UploadDate"]).ToString("dd MMM yyyy") == date);

                            // Add top-level attendance list with period details
                            objAttendanceList.Add(new AttendanceList
                            {
                                UploadDate = date,
                                AttendanceStatus = firstMatchingRow["AttendanceStatus"].ToString(),
                                PeriodName = firstMatchingRow["PeriodName"].ToString(),
                                Attendance = firstMatchingRow["Attendance"].ToString(),
                                StudentId = Convert.ToInt32(firstMatchingRow["StudentId"]),
                                StudentName = firstMatchingRow["StudentName"].ToString(),
                                periodList = periodList // Populate nested PeriodList here
                            });
                        }
                    }

                }

                List<AttendanceBO> Listrank = new List<AttendanceBO>();
                // With no row in the fourth table this indexer throws, and the catch returns a
                // failure with a null list.
                Listrank.Add(new AttendanceBO
                {
                    Ranklist = objRankList,
                    attendanceData = objAttendanceData,
                    attendancelist = objAttendanceList,

                    DashboardAccess = Convert.ToString(ds.Tables[3].Rows[0]["DashboardAccess"]),

                });

                // The count uses raw table rows, not grouped days. In the example above, table 2
                // contributes 5, not 2.
                var recordCount = objresponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
              
                // On success the procedure's message comes first, then its code, the count and the
                // one-element list.
                return new CommonClass.ResponseClass<AttendanceBO>(rmessage, rcode, recordCount, Listrank);
            }
            catch (Exception ex)
            {
                // On failure the list is null rather than empty, the code is "0" and the count is
                // 0, so callers must check the code before reading the list.
                return new CommonClass.ResponseClass<AttendanceBO>(ex.Message, "0",0,null);

            }
        }
    }
}
