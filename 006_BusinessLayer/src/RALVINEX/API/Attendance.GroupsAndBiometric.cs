/*
 * Runs the attendance-group, student-group-mapping, daily-attendance, report and
 * biometric-notification operations of the Attendance class against SQL Server stored procedures.
 * Every public method reads the connection string from the "Setting" hashtable in ASP.NET
 * application state, fills an SpParameters list, runs a procedure through CommandExecutor and
 * copies the @Rcode and @Rmessage outputs into a ResponseAttendance. Most methods return the first
 * result table as one JSON string inside a single AttendanceBo.
 * GetStudentAttendanceGroupMappingForApp maps the rows into typed records instead. Exceptions
 * inside each method body are caught and returned as responseCode "0" with the exception message,
 * so callers must check responseCode rather than wait for a throw.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using dal;
using Microsoft.SqlServer.Server;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{

    public partial class Attendance
    {
        /// <summary>
        /// Reads the branch's attendance rows that need a biometric notification and hands them to
        /// sendSMSandNotification. It then writes the returned rows back through
        /// UpdateAttendanceSMSandNotificationAutomatically. These are two separate procedure calls,
        /// and the first must finish before the second runs. If the first procedure returns no
        /// rows, nothing else runs, and the response comes back without any field set by this
        /// method.
        /// </summary>
        public ResponseAttendance SendAttendanceNotificationForBioMateric(AttendanceBo objAttendanceBo)
        {

            ResponseAttendance response = new ResponseAttendance();
            try
            {
                System.Data.DataSet DstSendSMSandNotification = new System.Data.DataSet();
                System.Data.DataTable tabletostudentattendance = new System.Data.DataTable();
                Hashtable htSetting = new Hashtable();
                // This cast chain throws if HttpContext.Current is null, as it is off a request
                // thread, or if Application["Setting"] is missing or is not a Hashtable. The catch
                // below turns that into responseCode "0". The same line opens every method in this
                // class part.
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet dsDayId = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                // BranchId is sent as DbType.String in this call, while the other methods send it
                // as Int32.
                objParas.Add("@BranchId", DbType.String, objAttendanceBo.BranchId, ParameterDirection.Input);

                // arrTable names the one table to load, and the procedure's first result set is
                // then read as Tables[0]. If the DataSet holds no table after the call, that index
                // throws and the catch reports it.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentAttendanceForBiometricNotification", dsDayId, arrTable, objParas);
                if (dsDayId.Tables[0].Rows.Count > 0)
                {
                    // Only the first row's BranchId is read, and the whole batch is passed to
                    // sendSMSandNotification with that single branch id. Convert.ToInt32 throws on
                    // a DBNull value there, which ends in the catch.
                    int BranchId = Convert.ToInt32(dsDayId.Tables[0].Rows[0]["BranchId"]);
                    DstSendSMSandNotification = sendSMSandNotification(dsDayId.Tables[0], "Primary", "Attendance_List", "App", BranchId);
                    // Only the first table of the returned DataSet is reduced by
                    // returndbExecutableColumnOnly1 before it becomes the table-valued parameter.
                    // Structured parameters match columns by position, so its column order must
                    // match the @tpMarkAttendanceHistory table type.
                    tabletostudentattendance = returndbExecutableColumnOnly1(DstSendSMSandNotification.Tables[0]);
                    // A fresh executor and a fresh parameter list keep the @BranchId parameter of
                    // the first call out of the second procedure's parameter set.
                    objCE = new CommandExecutor(ConnString, true);
                     
                    objParas = new SpParameters(RdbmsType.SqlServer);
                    // @ToDate is sent explicitly as database NULL, not as an empty string.
                    objParas.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // AddSQL is needed for SqlDbType.Structured because DbType has no member for
                    // table-valued parameters.
                    objParas.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, tabletostudentattendance, ParameterDirection.Input);
                    objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                    objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    objCE.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[UpdateAttendanceSMSandNotificationAutomatically]", objParas);
                    // The outputs can only be read after ExecuteDBQuery has returned.
                    // Convert.ToString turns a null or DBNull output into an empty string.
                    String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                    String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                    // The response code and message come only from the update procedure, because
                    // the first procedure call declared no output parameters.
                    response.responseCode = RCode;
                    response.responseMessage = RMeassage;
                    response.responseObject = null;
                }

             }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                // Failure is reported as code "0", and the exception text itself goes back to the
                // caller as responseMessage.
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;
        }
        /// <summary>
        /// Looks up the day-master rows for DayId through USP_GetDayMaster and returns them as
        /// JSON. The result handling below is the pattern shared by most methods in this class
        /// part.
        /// </summary>
        public ResponseAttendance GetDayMaster(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();
            try
            {

                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                // DayId goes as Int32, so the value on AttendanceBo must convert to an integer or
                // the parameter setup fails inside the try.
                objParas.Add("@DayId", DbType.Int32, objectAttendanceBo.DayId, ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetDayMaster", ds, arrTable, objParas);
                // Output parameters are read right after ExecuteDataSet, so they hold whatever the
                // procedure set before it ended.
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                // Each call replaces the instance's objStudentAttendanceRecord with a new empty
                // list. The methods here do not add to it, so it stays empty after them.
                objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    // Tables[0] throws if the call left the DataSet without a table, and the
                    // failure ends in the catch with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes a DataTable as a JSON array with one object per row
                        // keyed by column name. For example, two rows become [{...},{...}].
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        // On an empty table a new response is built with "0" and "No record
                        // exist". The assignments after this block run in both branches, however,
                        // and replace the code, the message and the object. The caller therefore
                        // gets the procedure's @Rcode and @Rmessage, RecordCount 0, and one
                        // AttendanceBo whose dtasstring is the empty string.
                        response = new ResponseAttendance();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                    response.responseObject = null;
                }
                    // The JSON travels as the dtasstring of a one-element AttendanceBo list.
                    // RecordCount carries the row count separately, so callers that need the rows
                    // must deserialize dtasstring.
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    attlist.Add(new AttendanceBo { dtasstring = JSONString });
                response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                    response.responseMessage = RMeassage;

                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }

        public ResponseAttendance AttendanceGroupMasterCRUD(AttendanceBo objectAttendanceBo)
        { 
            ResponseAttendance response = new ResponseAttendance();
              
            try
            {
                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                objParas.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);
                objParas.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                objParas.Add("@BranchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                // The two Allow flags, CountAttendanceOncePerSession, AttendanceLockDays and
                // IsActive are sent as Int32, so each value on the BO must convert to an integer.
                objParas.Add("@AllowAlternateAttendance", DbType.Int32, objectAttendanceBo.AllowAlternateAttendance, ParameterDirection.Input);
                objParas.Add("@AllowMultipleAttendance", DbType.Int32, objectAttendanceBo.AllowMultipleAttendance, ParameterDirection.Input);
                objParas.Add("@CountAttendanceOncePerSession", DbType.Int32, objectAttendanceBo.CountAttendanceOncePerSession, ParameterDirection.Input);
                objParas.Add("@AttendanceLockDays", DbType.Int32, objectAttendanceBo.AttendanceLockDays, ParameterDirection.Input);
                objParas.Add("@GroupName", DbType.String, objectAttendanceBo.GroupName, ParameterDirection.Input);
                objParas.Add("@Description", DbType.String, objectAttendanceBo.Description, ParameterDirection.Input);
                // DayIds is passed on as one string, exactly as given. It is not split or checked
                // here.
                objParas.Add("@DayIds", DbType.String, objectAttendanceBo.DayIds, ParameterDirection.Input);
                objParas.Add("@CreatedBy", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                objParas.Add("@Remarks", DbType.String, objectAttendanceBo.Remarks, ParameterDirection.Input);
                objParas.Add("@IsActive", DbType.Int32, objectAttendanceBo.IsActive, ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Code, message and rows all come from this single procedure call; there is no
                // second read or follow-up call.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_AttendanceGroupMaster_CRUD", ds, arrTable, objParas);
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseAttendance();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    attlist.Add(new AttendanceBo { dtasstring = JSONString });
                    response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                    response.responseMessage = RMeassage;

                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }

        /// <summary>
        /// Assigns many students to one group in a single call by sending them as a table-valued
        /// parameter. It returns whatever table the procedure sends back, as JSON.
        /// </summary>
        public ResponseAttendance SaveStudentAttendanceGroupMapping(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                // Columns added by name alone are String columns, so StudentId and IsPrimaryGroup
                // are stored as text; a bool, for example, becomes "True" or "False". Structured
                // parameters match columns by position, so this column order must match the
                // procedure's table type.
                DataTable MappingStudent = new DataTable();
                MappingStudent.Columns.Add("StudentId");
                MappingStudent.Columns.Add("IsPrimaryGroup");
                // Each StudentGroupMapping item becomes one row, so three items give three rows.
                // An empty list sends an empty table. A null list throws here, and the catch
                // reports it.
                foreach (StudentGroupMapping CropProduceObj in objectAttendanceBo.StudentGroupMapping)
                {
                    MappingStudent.Rows.Add(new Object[] { CropProduceObj.StudentId, CropProduceObj.IsPrimaryGroup });
                }
                objParas.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                objParas.Add("@CreatedBy", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                // The filled table is attached only after the loop, so the procedure receives
                // every row in one round trip.
                objParas.AddSQL("@StudentMapping", SqlDbType.Structured, MappingStudent, ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_SaveStudentAttendanceGroupMapping", ds, arrTable, objParas);
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseAttendance();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    attlist.Add(new AttendanceBo { dtasstring = JSONString });
                    response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                    response.responseMessage = RMeassage;

                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }
        /// <summary>
        /// Filters group mappings by action, branch, class, section and group, and returns the rows
        /// as JSON. GetStudentAttendanceGroupMappingForApp calls the same procedure with the same
        /// parameters but returns typed records.
        /// </summary>
        public ResponseAttendance GetStudentAttendanceGroupMapping(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                objParas.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);
                objParas.Add("@BranchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                objParas.Add("@ClassId", DbType.Int32, objectAttendanceBo.ClassId, ParameterDirection.Input);
                objParas.Add("@SectionId", DbType.Int32, objectAttendanceBo.SectionId, ParameterDirection.Input);
                objParas.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This call shares its procedure with the app variant, so a change to the
                // procedure's result columns affects both methods. The app variant reads those
                // columns by name.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStudentAttendanceGroupMapping", ds, arrTable, objParas);
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseAttendance();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    attlist.Add(new AttendanceBo { dtasstring = JSONString });
                    response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                    response.responseMessage = RMeassage;

                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }
        /// <summary>
        /// Asks USP_DeleteStudentAttendanceGroupMapping to remove the mapping named by MappingId,
        /// passing Remarks and CreatedBy along. Any table the procedure sends back is returned as
        /// JSON, in the same way as GetDayMaster.
        /// </summary>
        public ResponseAttendance DeleteStudentAttendanceGroupMapping(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                objParas.Add("@MappingId", DbType.Int32, objectAttendanceBo.MappingId, ParameterDirection.Input);
                objParas.Add("@Remarks", DbType.String, objectAttendanceBo.Remarks, ParameterDirection.Input);
                objParas.Add("@CreatedBy", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only @Rcode and @Rmessage tell whether the removal happened; an empty result
                // table on its own does not show a failure.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_DeleteStudentAttendanceGroupMapping", ds, arrTable, objParas);
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseAttendance();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    attlist.Add(new AttendanceBo { dtasstring = JSONString });
                    response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                    response.responseMessage = RMeassage;

                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }
        /// <summary>
        /// Records one day's attendance for a group, with one row per student carrying the status
        /// and remarks. Both the rows and the date go to USP_SaveStudentAttendance in one call.
        /// </summary>
        public ResponseAttendance SaveStudentAttendance(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                // As in the group mapping, these are text columns, and StudentId, AttendanceStatus
                // and Remarks must stay in the table type's column order.
                DataTable AttendanceStudent = new DataTable();
                AttendanceStudent.Columns.Add("StudentId");
                AttendanceStudent.Columns.Add("AttendanceStatus");
                AttendanceStudent.Columns.Add("Remarks");
                // A null StudentAttendanceType list throws here before the date is checked. An
                // empty list sends an empty table.
                foreach (StudentAttendanceType CropProduceObj in objectAttendanceBo.StudentAttendanceType)
                {
                    AttendanceStudent.Rows.Add(new Object[] { CropProduceObj.StudentId, CropProduceObj.AttendanceStatus, CropProduceObj.Remarks });
                }

                // ParseExact accepts only a four-digit year, a two-digit month and a two-digit day
                // joined by dashes. A single-digit month fails with FormatException and a null
                // value with ArgumentNullException, and both are caught. A value that parses
                // formats back to the same text, so the round trip only validates.
                DateTime attendanceDate = DateTime.ParseExact(objectAttendanceBo.AttendanceDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);

                objParas.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                objParas.Add("@CreatedBy", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                objParas.Add("@AttendanceDate", DbType.String, attendanceDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objParas.AddSQL("@AttendanceList", SqlDbType.Structured, AttendanceStudent, ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The date goes to the procedure as a string, not as a date type, so the procedure
                // does its own conversion.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_SaveStudentAttendance", ds, arrTable, objParas);
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseAttendance();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    attlist.Add(new AttendanceBo { dtasstring = JSONString });
                    response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                    response.responseMessage = RMeassage;

                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }

        /// <summary>
        /// Returns attendance rows for a date range, filtered by action, branch, class, section,
        /// group and student, serialized to JSON as in GetDayMaster.
        /// </summary>
        public ResponseAttendance GetStudentAttendanceReport(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                // Both dates must be in exact yyyy-MM-dd form, or the call ends in the catch
                // before any database work. The order of the two dates is passed through exactly
                // as given.
                DateTime fromDate = DateTime.ParseExact(objectAttendanceBo.FromDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                DateTime toDate = DateTime.ParseExact(objectAttendanceBo.ToDate, "yyyy-MM-dd", CultureInfo.InvariantCulture);
                objParas.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);
                objParas.Add("@BranchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                objParas.Add("@ClassId", DbType.Int32, objectAttendanceBo.ClassId, ParameterDirection.Input);
                objParas.Add("@SectionId", DbType.Int32, objectAttendanceBo.SectionId, ParameterDirection.Input);
                objParas.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                objParas.Add("@StudentId",DbType.Int32, objectAttendanceBo.StudentId, ParameterDirection.Input);
                objParas.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objParas.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The range, the filters and the meaning of Action are all applied inside
                // USP_GetStudentAttendanceReport. This method only passes them through.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStudentAttendanceReport", ds, arrTable, objParas);
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                objStudentAttendanceRecord = new List<StudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        JSONString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseAttendance();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    attlist.Add(new AttendanceBo { dtasstring = JSONString });
                    response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                    response.responseMessage = RMeassage;

                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }
        /// <summary>
        /// GetStudentAttendanceGroupMappingForApp fills a local list of its own, not this property.
        /// </summary>
        public List<GroupStudentAttendanceRecord> objGroupStudentAttendanceRecord { get; set; }
        /// <summary>
        /// Runs the same procedure and parameters as GetStudentAttendanceGroupMapping. It converts
        /// each row into a GroupStudentAttendanceRecord so the caller receives typed fields instead
        /// of a JSON string.
        /// </summary>
        public ResponseAttendance GetStudentAttendanceGroupMappingForApp(AttendanceBo objectAttendanceBo)
        {
            ResponseAttendance response = new ResponseAttendance();

            try
            {
                string JSONString = string.Empty;
                Hashtable htSetting = new Hashtable();
                string ConnString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCE = new CommandExecutor(ConnString, true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] arrTable = new string[] { "Student Master" };
                SpParameters objParas = new SpParameters(RdbmsType.SqlServer);
                objParas.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);
                objParas.Add("@BranchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                objParas.Add("@ClassId", DbType.Int32, objectAttendanceBo.ClassId, ParameterDirection.Input);
                objParas.Add("@SectionId", DbType.Int32, objectAttendanceBo.SectionId, ParameterDirection.Input);
                objParas.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                objParas.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParas.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStudentAttendanceGroupMapping", ds, arrTable, objParas);
                String RCode = Convert.ToString(objParas.GetOutputParamValue("@Rcode"));
                String RMeassage = Convert.ToString(objParas.GetOutputParamValue("@Rmessage"));
                List<GroupStudentAttendanceRecord> objGroupStudentAttendanceRecord = new List<GroupStudentAttendanceRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one record. Convert.ToInt32 and Convert.ToBoolean throw
                        // on DBNull in MappingId, StudentId, GroupId, IsPrimaryGroup or IsActive,
                        // which sends the whole call to the catch. Convert.ToString turns DBNull
                        // into an empty string. A column name the result does not contain throws
                        // ArgumentException. If CreatedOn is a datetime column, Convert.ToString
                        // formats it in the current culture.
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            objGroupStudentAttendanceRecord.Add(new GroupStudentAttendanceRecord
                            {
                                MappingId = Convert.ToInt32(dr["MappingId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                GroupId = Convert.ToInt32(dr["GroupId"]),
                                GroupName = Convert.ToString(dr["GroupName"]),
                                IsPrimaryGroup = Convert.ToBoolean(dr["IsPrimaryGroup"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }
                    }
                    else
                    {
                        response.responseMessage = "Student record not exist in database";
                    }

                    // This line replaces the message set for an empty table, so every call that
                    // does not throw reports "Show Student Attendance Record". An empty result
                    // shows only as RecordCount 0 and an empty list.
                    response.responseMessage = "Show Student Attendance Record";
                    List<AttendanceBo> attlist = new List<AttendanceBo>();
                    // The typed list is wrapped in a single AttendanceBo, matching how the other
                    // methods wrap their JSON in dtasstring.
                    attlist.Add(new AttendanceBo { GroupStudentAttendanceRecord = objGroupStudentAttendanceRecord });
                    response.responseCode = RCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = attlist;
                }
            }
            catch (Exception ee)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ee.Message;
            }
            finally
            { }
            return response;

        }
        public List<GroupMasterRecord> objGroupMasterRecord { get; set; }
    }
}
