/*
 * Fetches student leave data for a branch, class and section by calling the
 * [examptc].[StudentLeaveReport] stored procedure, then turns the first result table into one of
 * two record lists chosen by the request's Action. Callers get the shared instance through
 * _getInstance and call GetStudentLeaveReport, which builds parameters, runs the procedure and
 * maps rows. It returns a ResponseStudenLeaveReport holding a single StudentLeaveReportBO that
 * carries both lists. Because the lists live in instance properties that each call resets and
 * refills, every call runs under one static lock. Any exception becomes a response with code "0"
 * and the exception message instead of being thrown.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
using System.Web;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.Reportcard.API;
using System.Data.SqlClient;
using System.Data;
using System.Diagnostics;



namespace BusinessLayer.RALVINEX.API
{
    public class StudentLeaveReport : BusinessLayer.Reportcard.BO.Common
    {
        static StudentLeaveReport stdLeaveReport = null;
        /// <summary>
        /// reportLock is static rather than per instance, so calls stay serialized even if the
        /// unlocked getter creates a second instance.
        /// </summary>
        private static readonly object reportLock = new object();

        /// <summary>
        /// The null check and assignment are not locked, so two first requests at the same moment
        /// can each create an instance. The result lists are instance properties, so
        /// GetStudentLeaveReport runs one call at a time.
        /// </summary>
        public static StudentLeaveReport _getInstance
        {
            get
            {

                if (stdLeaveReport == null)
                {
                    stdLeaveReport = new StudentLeaveReport();
                }
                return stdLeaveReport;
            }
        }
        /// <summary>
        /// These are filled per call and then handed to the response. A list not rebuilt by the
        /// current Action is null.
        /// </summary>
        public List<StudentleaveReportRecord> objstdLeaveReportRecord { get; set; }
        public List<StudentleaveReportRecordStudentWise> objstdLeaveReportRecordStudentWise { get; set; }
        public ResponseStudenLeaveReport GetStudentLeaveReport(StudentLeaveReportBO objStdLeaveReport)
        {
            // The lock also covers the database round trip, so a slow report holds up every other
            // leave report request until it returns.
            lock (reportLock)
            {
            ResponseStudenLeaveReport response = new ResponseStudenLeaveReport();
            // Both lists are cleared first, so a list built by an earlier call with a different
            // Action is not returned with this one.
            objstdLeaveReportRecord = null;
            objstdLeaveReportRecordStudentWise = null;
            try
            {

                Hashtable applicationObject = new Hashtable();
                // The connection string comes from the Setting hashtable in application state.
                // Outside an HTTP request HttpContext.Current is null, so the lookup throws and
                // the catch returns code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as System.Collections.Hashtable)["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                // The first result table is named StudentLeaveMaster in the DataSet, but the code
                // below reads it by index 0.
                string[] tableName = new string[] { "StudentLeaveMaster" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Action, BranchId, ClassId and SectionId are sent on every path. Only the
                // remaining filters depend on the branch below.
                param.Add("@Action", DbType.String, objStdLeaveReport.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStdLeaveReport.BranchId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objStdLeaveReport.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objStdLeaveReport.SectionId, ParameterDirection.Input);
                // This branch is taken whenever either date is given or Status is empty. A date
                // that is not given is sent as a database null.
                if (!string.IsNullOrEmpty(objStdLeaveReport.FromDate) || !string.IsNullOrEmpty(objStdLeaveReport.ToDate) || string.IsNullOrEmpty(objStdLeaveReport.Status))
                {
                    DateTime dateFuture;
                    if (!string.IsNullOrEmpty(objStdLeaveReport.FromDate))
                    {
                        // ParseExact accepts only two-digit day, two-digit month and four-digit
                        // year joined by dashes. Any other shape throws FormatException and ends
                        // in the catch. The parsed value is resent as year-month-day text.
                        dateFuture = DateTime.ParseExact(objStdLeaveReport.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@FromDate", DbType.String, dateFuture.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                        param.Add("@FromDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objStdLeaveReport.ToDate))
                    {
                        dateFuture = DateTime.ParseExact(objStdLeaveReport.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        param.Add("@ToDate", DbType.String, dateFuture.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                        param.Add("@ToDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    // A null Status becomes a database null, but an empty Status is sent as an
                    // empty string, because ?? only replaces null.
                    param.Add("@Status", DbType.String, (object)objStdLeaveReport.Status ?? System.DBNull.Value, ParameterDirection.Input);
                    param.Add("@StaffId", DbType.Int32, objStdLeaveReport.StaffId, ParameterDirection.Input);
                    param.Add("@StudentId", DbType.Int32, objStdLeaveReport.StudentId, ParameterDirection.Input);
                }
                else
                {
                    // This branch is reached only when both dates are empty and Status is
                    // non-empty. Even then Status, StaffId and StudentId are all sent as null, so
                    // the Status given is not passed to the procedure.
                    param.Add("@FromDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    param.Add("@ToDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    param.Add("@Status", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    param.Add("@StaffId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    param.Add("@StudentId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                // Rcode and Rmessage are output parameters filled by the procedure. The 0 and
                // empty string given here are only initial values.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[StudentLeaveReport]", ds, tableName, param);

                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // Action is compared after ToLower, so matching ignores case. A null Action throws
                // here and ends in the catch. An Action not named in either branch leaves both
                // lists null, yet the call still reports success.
                if (objStdLeaveReport.Action.ToLower() == "staff" || objStdLeaveReport.Action.ToLower() == "admin" || objStdLeaveReport.Action.ToLower() == "studentdetailed")
                {
                    objstdLeaveReportRecord = new List<StudentleaveReportRecord>();

                    if (ds != null)
                    {
                        // Indexing Tables[0] assumes the procedure returned at least one result
                        // set. If none comes back, the index throws and the catch handles it.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dt in ds.Tables[0].Rows)
                            {
                                // StaffId, ClassId, SectionId, StudentId and leaveDuration go
                                // through Convert.ToInt32, which throws on a database null, so the
                                // procedure must return values for them. Date columns become an
                                // empty string when null and dd-MM-yyyy text otherwise.
                                // AppliedDate also gets a 12-hour time with an AM/PM marker.
                                objstdLeaveReportRecord.Add(new StudentleaveReportRecord()
                                { 
                                    StaffId=Convert.ToInt32(dt["StaffId"]),
                                    ClassId=Convert.ToInt32(dt["ClassId"]),
                                    SectionId=Convert.ToInt32(dt["SectionId"]),
                                    StudentId=Convert.ToInt32(dt["StudentId"]),
                                    ClassName = Convert.ToString(dt["ClassName"]),
                                    StaffName = Convert.ToString(dt["StaffName"]),
                                    SectionName = Convert.ToString(dt["SectionName"]),
                                    StudentName = Convert.ToString(dt["StudentName"]),
                                    ToDate = (dt["ToDate"] != System.DBNull.Value && dt["ToDate"] != null) ? Convert.ToDateTime(dt["ToDate"]).ToString("dd-MM-yyyy") : "",
                                    FromDate = (dt["FromDate"] != System.DBNull.Value && dt["FromDate"] != null) ? Convert.ToDateTime(dt["FromDate"]).ToString("dd-MM-yyyy") : "",
                                    Approveddate = (dt["Approveddate"] != System.DBNull.Value && dt["Approveddate"] != null) ? Convert.ToDateTime(dt["Approveddate"]).ToString("dd-MM-yyyy") : "", 
                                    ApprovedRemarks = Convert.ToString((dt["ApprovedRemarks"] is DBNull) ? "" : dt["ApprovedRemarks"]),
                                    LeaveStatus = Convert.ToString(dt["LeaveStatus"]),
                                    CancelOn = (dt["CancelOn"] != System.DBNull.Value && dt["CancelOn"] != null) ? Convert.ToDateTime(dt["CancelOn"]).ToString("dd-MM-yyyy") : "",
                                    leaveDuration = Convert.ToInt32(dt["leaveDuration"]),
                                    Remarks = Convert.ToString(dt["Remarks"]),
                               AppliedDate = ((dt["AppliedDate"] != System.DBNull.Value) ? Convert.ToDateTime(dt["AppliedDate"]).ToString("dd-MM-yyyy hh:mm tt") : ""),
                                });
                            }
                        }
                        else
                            response.responseMessage = "Something went wrong!";
                    }
                }
                else if (objStdLeaveReport.Action.ToLower() == "studentwise")
                {
                    objstdLeaveReportRecordStudentWise = new List<StudentleaveReportRecordStudentWise>();

                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dt in ds.Tables[0].Rows)
                            {
                                // Each studentwise row keeps only names, StudentId, leaveDuration
                                // and the Times column. Like the detailed shape, a null in any of
                                // the integer columns throws.
                                objstdLeaveReportRecordStudentWise.Add(new StudentleaveReportRecordStudentWise()
                                {
                                    StudentId = Convert.ToInt32(dt["StudentId"]),
                                    ClassName = Convert.ToString(dt["ClassName"]),
                                    StaffName = Convert.ToString(dt["StaffName"]),
                                    SectionName = Convert.ToString(dt["SectionName"]),
                                    StudentName = Convert.ToString(dt["StudentName"]),
                                    leaveDuration = Convert.ToInt32(dt["leaveDuration"]),
                                    times=Convert.ToInt32(dt["Times"]),
                                });
                            }
                        }
                        else
                            response.responseMessage = "Something went wrong!";
                    }
                }

                // This message is assigned after mapping whenever no exception occurred, including
                // when the first table had no rows.
                response.responseMessage = "Student Leave Report Successfully Fetched";

                List<StudentLeaveReportBO> objList = new List<StudentLeaveReportBO>();
                // Both lists go into a single wrapper object. The list the current Action did not
                // rebuild is null.
                objList.Add(new StudentLeaveReportBO()
                {
                    stdLeaveReportRecord = objstdLeaveReportRecord,
                    stdLeaveReportRecordStudentWise = objstdLeaveReportRecordStudentWise
                });
                response.responseCode = Rcode;
                // RecordCount counts the rows of the first table even when the Action matched
                // neither branch and no list was built.
                response.RecordCount = ds.Tables[0].Rows.Count;
                response.responseObject = objList;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // On failure, responseObject stays null and RecordCount stays 0. The instance
                // lists may still hold partly mapped rows until the next call clears them.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }


            return response;
            }
        }
    }
}
