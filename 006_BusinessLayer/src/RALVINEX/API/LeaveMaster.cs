/*
 * Wraps SQL Server stored procedures for leave management behind one method per operation. Each
 * call reads the connection string from application state, builds a parameter set from a
 * LeaveMasterBO, runs a procedure, and turns the returned rows into typed lists or a JSON string.
 * Every method returns a ResponseLeaveMasterBO; its responseObject, when set, is a one-element
 * list holding a LeaveMasterBO that carries the result lists. Read methods fill instance list
 * properties that they replace on each call, and _getInstance gives one instance per thread. Write
 * methods pass back the procedure's own @Rcode and @Rmessage, and every exception becomes code "0"
 * with the exception text.
 */
#pragma warning disable
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Security.Permissions;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Callers reach the class through _getInstance, though the implicit public constructor still
    /// allows direct creation. No connection or executor is kept between calls, because each method
    /// builds its own CommandExecutor. The only state carried from one call to the next is the set
    /// of public list properties that the read methods overwrite.
    /// </summary>
    public class LeaveMaster
    {
        /// <summary>
        /// ThreadStatic gives each thread its own instance, so requests on different threads never
        /// share the list properties below. Calls made on the same thread, including later requests
        /// that reuse a pooled thread, see the same instance and its last-assigned lists. A
        /// ThreadStatic initializer would run only on the first thread, so the getter creates the
        /// instance lazily instead.
        /// </summary>
        [ThreadStatic]
        private static LeaveMaster objLeaveMaster;
        /// <summary>
        /// Creates this thread's instance on first access and returns the same object afterwards.
        /// No lock is needed because the backing field is thread-local, so the null check and the
        /// assignment cannot race with another thread.
        /// </summary>
        public static LeaveMaster _getInstance
        {
            get
            {
                if (objLeaveMaster == null)
                {
                    objLeaveMaster = new LeaveMaster();
                }
                return objLeaveMaster;
            }
        }
        /// <summary>
        /// Filled by GetLeaveType. Each call assigns a fresh list rather than clearing the old one,
        /// so a response returned earlier keeps its own list even after a later call on the same
        /// thread.
        /// </summary>
        public List<LeaveTypeList> objLeaveTypeList { get; set; }

        /// <summary>
        /// Returns the leave types of one branch as Id/name pairs. It follows the read pattern used
        /// by most methods here: run a procedure into a DataSet, map table 0 row by row, and wrap
        /// the list in a single LeaveMasterBO. It then sets code "1" with the row count when rows
        /// exist, or code "0" with "Record not found" when table 0 is empty.
        /// </summary>
        public ResponseLeaveMasterBO GetLeaveType(LeaveMasterBO objLeaveMasterBO)
        {
            // Starts as null; every path below assigns a new response before returning, so callers
            // never receive null from this method.
            ResponseLeaveMasterBO response = null;
            try
            {
                // The settings Hashtable is stored in application state under "Setting" and must
                // hold a "ConnectionString" entry. The lookup needs an active HTTP request:
                // outside one, HttpContext.Current is null, and the resulting exception is
                // reported by the catch block as code "0".
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                // The name is handed to ExecuteDataSet together with the DataSet. The code below
                // reads the result only by table position, so table 0 must hold the leave-type
                // rows whatever this name says.
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. Their starting values, 0 and an
                // empty string, only fix the parameter types; the procedure overwrites them and
                // they are read back after execution.
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills objDataSet in place; the method keeps using the same
                // DataSet object it created above.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetLeaveType", objDataSet, xmlString, objSP);

                // Output values are read only after the procedure has run. Convert.ToString turns
                // a null or DBNull output into an empty string instead of throwing. In this method
                // the response code is chosen from the row count.
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                // A new list is created before any rows are read. If mapping fails part way, the
                // property keeps the partly filled list while the response reports the exception.
                objLeaveTypeList = new List<LeaveTypeList>();

                // If the procedure returns no result table at all, Tables[0] throws
                // IndexOutOfRangeException, which the catch block turns into code "0".
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Rows are mapped in the order the procedure returns them, and that order
                        // is passed unchanged to the caller.
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Id goes through Convert.ToInt32, so a DBNull Id throws
                            // InvalidCastException and the whole call fails with code "0".
                            // LeaveTypeName uses Convert.ToString, which turns DBNull into an
                            // empty string.
                            objLeaveTypeList.Add(new LeaveTypeList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"])
                            });
                        }
                    }
                    // The caller receives a list with exactly one LeaveMasterBO; only its
                    // LeaveTypeList is set and every other property keeps its default.
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveTypeList = objLeaveTypeList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Example: three rows give code "1", message "Show Record" and RecordCount 3.
                    // Zero rows give code "0", "Record not found" and RecordCount 0, but
                    // responseObject still carries the wrapper with an empty list.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    // On this path responseObject is null, unlike the empty-table path above,
                    // which returns an empty wrapped list.
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the configuration lookup to a bad column, yields code "0" with
                // the exception message and a null responseObject. An empty table also gives code
                // "0", so callers tell the two apart by the message or by whether responseObject
                // is null.
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Shared by GetLeaveSetting and both GetCheckLeaveIsAvailableOrNot methods; whichever of
        /// them ran last on the thread leaves its list here.
        /// </summary>
        public List<LeaveSettingList> objLeaveSettingList { get; set; }

        /// <summary>
        /// Returns the leave quota rows for one leave type. Only three columns are mapped, all as
        /// strings: the total comes from the column named TotalTeave, and FirstHalf and SecondHalf
        /// are copied as they arrive. So a numeric 6 becomes "6" and DBNull becomes an empty
        /// string.
        /// </summary>
        public ResponseLeaveMasterBO GetLeaveSetting(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                // Only @LeaveTypeId is sent; this call passes no branch or staff filter to the
                // procedure.
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetLeaveSetting", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                // Replaces the shared settings list, discarding whatever an earlier availability
                // check on this thread left there.
                objLeaveSettingList = new List<LeaveSettingList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Column names here must match the procedure's result exactly. A
                            // missing column makes the DataRow indexer throw ArgumentException,
                            // which the catch block returns as code "0" with that message.
                            objLeaveSettingList.Add(new LeaveSettingList
                            {
                                TotalLeave = Convert.ToString(dr["TotalTeave"]),
                                FirstHalf = Convert.ToString(dr["FirstHalf"]),
                                SecondHalf = Convert.ToString(dr["SecondHalf"]),

                            }); ;
                        }
                    }
                    // Only LeaveSettingList is set on the wrapper; the other lists on the returned
                    // LeaveMasterBO stay at their defaults.
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveSettingList = objLeaveSettingList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // The code depends only on whether table 0 has rows: for example, two quota
                    // rows give "1" with RecordCount 2.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Errors, including a missing TotalTeave column, end here with code "0" and a null
                // responseObject.
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        public ResponseLeaveMasterBO SaveApplyLeave(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                // Ids and leave details are sent exactly as the caller set them. LeaveDayType,
                // LeaveSession and LeaveAddress are not checked here, so their allowed values are
                // whatever the procedure accepts.
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@LeaveDayType", DbType.String, objLeaveMasterBO.LeaveDayType, ParameterDirection.Input);
                objSP.Add("@LeaveSession", DbType.String, objLeaveMasterBO.LeaveSession, ParameterDirection.Input);
                objSP.Add("@LeaveAddress", DbType.String, objLeaveMasterBO.LeaveAddress, ParameterDirection.Input);
                // ParseExact with the invariant culture accepts only a two-digit day, a two-digit
                // month and a four-digit year separated by hyphens. A null value throws
                // ArgumentNullException and an empty or differently shaped one throws
                // FormatException. Either error is caught and returned as code "0" before the
                // database is reached.
                DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                // The parsed dates are written back as text in year-month-day order, so the day
                // and year fields trade places. The value is still a string, and converting it to
                // a date is left to the procedure.
                objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                objSP.Add("@Remarks", DbType.String, objLeaveMasterBO.Remarks, ParameterDirection.Input);
                objSP.Add("@LeaveDuration", DbType.Int32, objLeaveMasterBO.LeaveDuration, ParameterDirection.Input);
                // The address recorded with the application is whatever CommonMethods.GetIPAddress
                // returns at call time.
                objSP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without reading a result set, so the two
                // output parameters are the only feedback.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveApplyLeaveNew1", objSP);
                // If the procedure leaves an output unset, Convert.ToString turns the null or
                // DBNull into an empty string, and that empty code is passed on to the caller.
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                response = new ResponseLeaveMasterBO();
                // Code and message are copied straight from the procedure, so the meaning of each
                // code is defined there. responseObject is null and RecordCount keeps its default
                // on every path of this method.
                response.responseCode = RCode;
                response.responseMessage = RMessage;
                response.responseObject = null;


            }
            catch (Exception ex)
            {
                // A date that fails to parse also ends here, so the caller sees the parse error
                // text as responseMessage.
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Same procedure and parameters as SaveApplyLeave, but FromDate and ToDate are forwarded
        /// exactly as the caller supplied them. The caller must already send text in the form the
        /// procedure expects; no parsing happens here, so a malformed date is not rejected in this
        /// method.
        /// </summary>
        public ResponseLeaveMasterBO SaveApplyLeave_Web(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@LeaveDayType", DbType.String, objLeaveMasterBO.LeaveDayType, ParameterDirection.Input);
                objSP.Add("@LeaveSession", DbType.String, objLeaveMasterBO.LeaveSession, ParameterDirection.Input);
                objSP.Add("@LeaveAddress", DbType.String, objLeaveMasterBO.LeaveAddress, ParameterDirection.Input);
                // The date strings go to the procedure untouched, so a dd-MM-yyyy value from a
                // form reaches it in that order, not in the year-first order SaveApplyLeave
                // produces.
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);
                objSP.Add("@Remarks", DbType.String, objLeaveMasterBO.Remarks, ParameterDirection.Input);
                objSP.Add("@LeaveDuration", DbType.Int32, objLeaveMasterBO.LeaveDuration, ParameterDirection.Input);
                objSP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Uses the same procedure name as SaveApplyLeave, so both methods share the
                // procedure's rules and codes.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveApplyLeaveNew1", objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                // Responses mirror SaveApplyLeave: code and message come from the procedure and no
                // data object is returned.
                response = new ResponseLeaveMasterBO();
                response.responseCode = RCode;
                response.responseMessage = RMessage;
                response.responseObject = null;


            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Takes the same parameter set as SaveApplyLeave_Web, with dates passed as given, but
        /// calls a different, schema-qualified procedure. Its result handling is identical.
        /// </summary>
        public ResponseLeaveMasterBO SaveApplyLeave_WebForAll(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@LeaveDayType", DbType.String, objLeaveMasterBO.LeaveDayType, ParameterDirection.Input);
                objSP.Add("@LeaveSession", DbType.String, objLeaveMasterBO.LeaveSession, ParameterDirection.Input);
                objSP.Add("@LeaveAddress", DbType.String, objLeaveMasterBO.LeaveAddress, ParameterDirection.Input);
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);
                objSP.Add("@Remarks", DbType.String, objLeaveMasterBO.Remarks, ParameterDirection.Input);
                objSP.Add("@LeaveDuration", DbType.Int32, objLeaveMasterBO.LeaveDuration, ParameterDirection.Input);
                objSP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The bracketed schema and procedure names are passed to SQL Server as written, so
                // the procedure is resolved in that named schema rather than the caller's default
                // schema.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[Quaretia].[SaveApplyLeaveNewForAll]", objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                response = new ResponseLeaveMasterBO();
                response.responseCode = RCode;
                response.responseMessage = RMessage;
                response.responseObject = null;


            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Returns a staff leave count report as JSON text rather than typed objects. Table 0 is
        /// serialized with Json.NET into dtasstring, which stays an empty string when the table has
        /// no rows. Unlike most methods here, the response is created before the try block, and its
        /// code and message come from the procedure's outputs.
        /// </summary>
        public ResponseLeaveMasterBO GetLeaveSummary(LeaveMasterBO objLeaveMasterBO)
        {
            // Created up front so the catch block can fill it in place. On failure responseObject
            // keeps whatever default the constructor gave it instead of being set explicitly.
            ResponseLeaveMasterBO response = new ResponseLeaveMasterBO();
            // Empty until serialization runs; an empty table therefore yields dtasstring equal to
            // an empty string rather than "[]".
            string jsonData = string.Empty;
            try
            {
                DataSet objDataSet = new DataSet();
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);

                string[] xml = { "LeaveReport" };
                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                // This reads the StaffCategoryid property, spelled with a lower-case d, which C#
                // treats as a different member from the StaffCategoryId read by
                // USP_GetStaffLeaveBalanceReport.
                objSP.Add("@StaffCategoryId", DbType.Int32, objLeaveMasterBO.StaffCategoryid, ParameterDirection.Input);
                // Both dates are passed through as the caller's strings, with no parsing or
                // reformatting.
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);
                // The outputs are added in the reverse order from the other methods. They are read
                // back by name afterwards, so the order does not change what is read.
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffLeaveCountReport", objDataSet, xml, objSP);


                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name. For example, two rows of columns A and B become
                        // [{"A":..,"B":..},{"A":..,"B":..}], with column types decided by the
                        // procedure.
                        jsonData = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { dtasstring = jsonData });
                    // Code and message come from the procedure even when the table is empty, and
                    // RecordCount is the raw row count of table 0. An empty report therefore
                    // carries whatever code the procedure set, alongside an empty dtasstring.
                    response.responseCode = RCode;
                    response.RecordCount = objDataSet.Tables[0].Rows.Count;
                    response.responseObject = dynamicobj;
                    response.responseMessage = RMessage;


                }
            }
            catch (Exception ex)
            {
                // On failure the code becomes "0", RecordCount is reset to 0 even if it was
                // already set, and the exception text becomes the message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        public ResponseLeaveMasterBO SaveApplyRestLeave(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@LeaveDayType", DbType.String, objLeaveMasterBO.LeaveDayType, ParameterDirection.Input);
                objSP.Add("@LeaveSession", DbType.String, objLeaveMasterBO.LeaveSession, ParameterDirection.Input);
                objSP.Add("@LeaveAddress", DbType.String, objLeaveMasterBO.LeaveAddress, ParameterDirection.Input);
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);
                objSP.Add("@Remarks", DbType.String, objLeaveMasterBO.Remarks, ParameterDirection.Input);
                objSP.Add("@LeaveDuration", DbType.Int32, objLeaveMasterBO.LeaveDuration, ParameterDirection.Input);
                // As in the other save methods, the request's IP address is added by this class
                // rather than taken from the business object.
                objSP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveApplyRestLeave", objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                response = new ResponseLeaveMasterBO();
                // No rows are read; callers rely entirely on the code and message set by the
                // procedure.
                response.responseCode = RCode;
                response.responseMessage = RMessage;
                response.responseObject = null;


            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Shared by GetApplyLeave and GetApplyLeaveByStaffId, which map identical columns; each
        /// call replaces the list with a new one.
        /// </summary>
        public List<ApplyLeaveList> objApplyLeaveList { get; set; }

        /// <summary>
        /// Lists the leave applications of one branch. Each row maps twenty-one columns into
        /// ApplyLeaveList. The three id columns are converted to integers and throw on DBNull;
        /// every other column, dates and durations included, is copied as text in whatever form the
        /// procedure returns.
        /// </summary>
        public ResponseLeaveMasterBO GetApplyLeave(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                // The branch is the only filter sent; any narrowing by status or staff is up to
                // the procedure.
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetApplyLeave", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                // Recreated per call, so results from GetApplyLeaveByStaffId on the same thread
                // are replaced.
                objApplyLeaveList = new List<ApplyLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // FromDate, ToDate, UploadDate and ApprovedDate go through
                            // Convert.ToString on the raw value. A datetime column is therefore
                            // formatted with the current thread culture, not a fixed pattern, and
                            // a null ApprovedDate becomes an empty string.
                            objApplyLeaveList.Add(new ApplyLeaveList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                LeaveTypeId = Convert.ToInt32(dr["LeaveTypeId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                LeaveStatusRemarks = Convert.ToString(dr["LeaveStatusRemarks"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"])

                            }); ;
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { ApplyLeaveList = objApplyLeaveList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Row count alone decides the code; for example, five applications give "1"
                    // and RecordCount 5.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // A DBNull in Id, LeaveTypeId or StaffId ends here as code "0", with no partial
                // list returned.
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        public ResponseLeaveMasterBO GetApplyLeaveByStaffId(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                // Only the staff id is sent, so rows from any branch the procedure returns for
                // that staff member are included.
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetApplyLeaveByStaffId", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                // Shares objApplyLeaveList with GetApplyLeave, so calling either one replaces the
                // other's list on this thread.
                objApplyLeaveList = new List<ApplyLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // The column list must stay in step with GetApplyLeave's, because both
                            // fill the same ApplyLeaveList type that callers read the same way.
                            objApplyLeaveList.Add(new ApplyLeaveList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                LeaveTypeId = Convert.ToInt32(dr["LeaveTypeId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                LeaveStatusRemarks = Convert.ToString(dr["LeaveStatusRemarks"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"])

                            }); ;
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { ApplyLeaveList = objApplyLeaveList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Empty results still return an empty ApplyLeaveList in the wrapper, with code
                    // "0".
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        public ResponseLeaveMasterBO UpdateLeaveStatusByAdmin(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                // Id selects the one application to change; CreatedBy identifies who made the
                // change.
                objSP.Add("@Id", DbType.Int32, objLeaveMasterBO.Id, ParameterDirection.Input);
                objSP.Add("@LeaveStatusRemarks", DbType.String, objLeaveMasterBO.Remarks, ParameterDirection.Input);
                // LeaveStatus is sent as free text; the accepted status values are defined by the
                // procedure.
                objSP.Add("@LeaveStatus", DbType.String, objLeaveMasterBO.LeaveStatus, ParameterDirection.Input);

                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No rows are read, so a non-existent Id is reported only through the procedure's
                // code and message.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "UpdateLeaveStatusByAdmin", objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                response = new ResponseLeaveMasterBO();
                response.responseCode = RCode;
                response.responseMessage = RMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Filled by GetSchoolCalender with one entry per row returned.
        /// </summary>
        public List<SchoolCalanderList> objSchoolCalanderList { get; set; }

        /// <summary>
        /// Returns calendar days for a staff member in a branch between FromDate and ToDate, which
        /// are passed as given. Each day keeps its raw Date text plus a Date2 copy in fixed
        /// year-month-day form. Clients can therefore compare or sort days without parsing a
        /// culture-dependent string.
        /// </summary>
        public ResponseLeaveMasterBO GetSchoolCalender(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                // The range bounds are not parsed here; they reach the procedure as the caller's
                // text.
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetSchoolCalender", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objSchoolCalanderList = new List<SchoolCalanderList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Date2 converts the Date column with Convert.ToDateTime and formats
                            // it as yyyy-MM-dd; a DBNull date throws there and the whole call
                            // returns code "0". Intime and Outtime are kept as text and are empty
                            // when null.
                            objSchoolCalanderList.Add(new SchoolCalanderList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Date = Convert.ToString(dr["Date"]),
                                Day_name = Convert.ToString(dr["Day_name"]),
                                Day_Status = Convert.ToString(dr["Day_Status"]),
                                Description = Convert.ToString(dr["Description"]),
                                Intime = Convert.ToString(dr["Intime"]),
                                Outtime = Convert.ToString(dr["Outtime"]),
                                Date2 = Convert.ToDateTime(dr["Date"]).ToString("yyyy-MM-dd")
                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { SchoolCalanderList = objSchoolCalanderList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Code "1" with RecordCount equal to the number of days returned, or code "0"
                    // with an empty calendar list.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Filled from result table 2 by both GetCheckLeaveIsAvailableOrNot methods.
        /// </summary>
        public List<EmployeeLeaveRecord> objEmployeeLeaveRecord { get; set; }

        /// <summary>
        /// Filled from result table 1 by both GetCheckLeaveIsAvailableOrNot methods.
        /// </summary>
        public List<LeaveRullList> objLeaveRullList { get; set; }

        /// <summary>
        /// Used by the availability checks for table 3 and by the three GetCasualLeaveEarnedLeave
        /// methods for their balance rows. The two kinds of caller fill different properties of
        /// StafftakenLeave, and each replaces the other's list.
        /// </summary>
        public List<StafftakenLeave> objStafftakenLeave { get; set; }


        /// <summary>
        /// Collects the leave settings, rules, leave records and taken totals for one staff member
        /// and leave type in a single procedure call. The four result tables are read strictly by
        /// position: 0 settings, 1 rules, 2 records, 3 taken totals. All four lists are returned
        /// together in one LeaveMasterBO. With fewer than four tables, Tables[n] throws and the
        /// call reports code "0".
        /// </summary>
        public ResponseLeaveMasterBO GetCheckLeaveIsAvailableOrNot(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                // One name per expected result table, in the same order as the index reads below.
                string[] xmlString = { "LeaveSetting", "LeaveRull", "EmployeeLeave", "StaffTakenLeave"};

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                // The leave type is sent along with branch and staff; whether the tables are
                // narrowed to that type is up to the procedure.
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetCheckLeaveIsAvailableOrNotNew22", objDataSet, xmlString, objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                // All four lists are recreated before any table is read. If a later table fails to
                // map, the instance properties hold a partly filled set from this call while the
                // response carries only the exception message.
                objLeaveSettingList = new List<LeaveSettingList>();
                objEmployeeLeaveRecord = new List<EmployeeLeaveRecord>();
                objLeaveRullList = new List<LeaveRullList>();
                objStafftakenLeave = new List<StafftakenLeave>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Here the total comes from the TotalLeave column, not TotalTeave as
                            // in GetLeaveSetting, and LeaveTypeId is kept as text.
                            // IsDevidedInHalfSetting, StaffType and Grade are also copied as
                            // strings, so their values are interpreted by the client.
                            objLeaveSettingList.Add(new LeaveSettingList
                            {
                                LeaveTypeId = Convert.ToString(dr["LeaveTypeId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),

                                TotalLeave = Convert.ToString(dr["TotalLeave"]),
                                FirstHalf = Convert.ToString(dr["FirstHalf"]),
                                SecondHalf = Convert.ToString(dr["SecondHalf"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                Grade = Convert.ToString(dr["Grade"]),
                                IsDevidedInHalfSetting = Convert.ToString(dr["IsDevidedInHalfSetting"]),
                            });
                        }


                    }

                    // Rule values such as TakeMaxLeaveOnetime, LeaveDaysDiffrence and
                    // DeductWichLeavetype arrive as text; this method enforces none of them.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objLeaveRullList.Add(new LeaveRullList
                            {
                                LeaveTypeId = Convert.ToString(dr["LeaveTypeId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                TakeMaxLeaveOnetime = Convert.ToString(dr["TakeMaxLeaveOnetime"]),
                                LeaveDaysDiffrence = Convert.ToString(dr["LeaveDaysDiffrence"]),
                                DeductWichLeavetype = Convert.ToString(dr["DeductWichLeavetype"]),
                                Remarks = Convert.ToString(dr["Remarks"]),

                            });
                        }


                    }

                    // Table 3 is mapped before table 2; the order has no effect on the result
                    // because each table fills its own list.
                    if (objDataSet.Tables[3].Rows.Count > 0)
                    {
                            foreach (DataRow dr in objDataSet.Tables[3].Rows)
                            {
                            // Each taken-leave count defaults to "0" when the cell is null or
                            // DBNull, so clients can parse the numbers without a null check. Only
                            // LeaveTypeId is converted to int here, and it throws on DBNull.
                            objStafftakenLeave.Add(new StafftakenLeave
                                {
                                    LeaveTypeId = Convert.ToInt32(dr["LeaveTypeId"]),
                                    LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                    FirstHalfTaken = dr["FirstHalfTaken"] == null || dr["FirstHalfTaken"] == DBNull.Value|| dr["FirstHalfTaken"] == "" ? "0" : Convert.ToString(dr["FirstHalfTaken"].ToString()),
                                    SecontHalfTaken = dr["SecontHalfTaken"] == null || dr["SecontHalfTaken"] == DBNull.Value || dr["SecontHalfTaken"] == "" ? "0" : Convert.ToString(dr["SecontHalfTaken"].ToString()),
                                    TotalLeaveTaken = dr["TotalLeaveTaken"] == null || dr["TotalLeaveTaken"] == DBNull.Value|| dr["TotalLeaveTaken"] == "" ? "0" : Convert.ToString(dr["TotalLeaveTaken"].ToString()),
                                    FirstHalfTakenHalfDay = dr["FirstHalfTakenHalfDay"] == null || dr["FirstHalfTakenHalfDay"] == DBNull.Value|| dr["FirstHalfTakenHalfDay"] == "" ? "0" : Convert.ToString(dr["FirstHalfTakenHalfDay"].ToString()),
                                    SecontHalfTakenHalfDay = dr["SecontHalfTakenHalfDay"] == null || dr["SecontHalfTakenHalfDay"] == DBNull.Value ||  dr["SecontHalfTakenHalfDay"] == "" ? "0" : Convert.ToString(dr["SecontHalfTakenHalfDay"].ToString()),
                                    TotalLeaveTakenHalfDay = dr["TotalLeaveTakenHalfDay"] == null || dr["TotalLeaveTakenHalfDay"] == DBNull.Value|| dr["TotalLeaveTakenHalfDay"] == "" ? "0" : Convert.ToString(dr["TotalLeaveTakenHalfDay"].ToString()),

                                });

                        }


                    }

                    if (objDataSet.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[2].Rows)
                        {
                            // FromDateAfterconvert holds only the month number of FromDate with no
                            // leading zero; a FromDate in March gives "3". The conversion throws
                            // on DBNull or unparseable text, failing the whole call.
                            objEmployeeLeaveRecord.Add(new EmployeeLeaveRecord
                            {
                                LeaveTypeId = Convert.ToString(dr["LeaveTypeId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),

                                Id = Convert.ToString(dr["Id"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDateAfterconvert = Convert.ToDateTime(dr["FromDate"]).Month.ToString(),

                            });
                        }


                    }

                    // One wrapper carries all four lists, so a single response gives the client
                    // every input it reads for this check.
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveSettingList = objLeaveSettingList, LeaveRullList = objLeaveRullList, EmployeeLeaveRecord = objEmployeeLeaveRecord ,StafftakenLeave= objStafftakenLeave});

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // This branch runs only after the same non-null check passed, so the code here
                    // is always "1", even when all four tables are empty. RecordCount is the sum
                    // of the four row counts: 2 settings, 1 rule, 5 records and 2 totals give 10.
                    if (objDataSet != null)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count + objDataSet.Tables[1].Rows.Count + objDataSet.Tables[2].Rows.Count + objDataSet.Tables[3].Rows.Count; ;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Same inputs, four-table read and mapping as GetCheckLeaveIsAvailableOrNot, but it calls
        /// a schema-qualified procedure. Both methods map identical columns into the same instance
        /// lists and return the same response shape, so a column change in one procedure's output
        /// needs the matching edit here.
        /// </summary>
        public ResponseLeaveMasterBO GetCheckLeaveIsAvailableOrNotNewForAll(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "LeaveSetting", "LeaveRull", "EmployeeLeave", "StaffTakenLeave" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure must return the same four tables in the same order as the
                // non-schema version; the index reads below assume it.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Quaretia].[GetCheckLeaveIsAvailableOrNotForAllBranch]", objDataSet, xmlString, objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objLeaveSettingList = new List<LeaveSettingList>();
                objEmployeeLeaveRecord = new List<EmployeeLeaveRecord>();
                objLeaveRullList = new List<LeaveRullList>();
                objStafftakenLeave = new List<StafftakenLeave>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Settings rows are mapped exactly as in the other availability check,
                        // including the TotalLeave column name.
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objLeaveSettingList.Add(new LeaveSettingList
                            {
                                LeaveTypeId = Convert.ToString(dr["LeaveTypeId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),

                                TotalLeave = Convert.ToString(dr["TotalLeave"]),
                                FirstHalf = Convert.ToString(dr["FirstHalf"]),
                                SecondHalf = Convert.ToString(dr["SecondHalf"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                Grade = Convert.ToString(dr["Grade"]),
                                IsDevidedInHalfSetting = Convert.ToString(dr["IsDevidedInHalfSetting"]),
                            });
                        }


                    }

                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objLeaveRullList.Add(new LeaveRullList
                            {
                                LeaveTypeId = Convert.ToString(dr["LeaveTypeId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                TakeMaxLeaveOnetime = Convert.ToString(dr["TakeMaxLeaveOnetime"]),
                                LeaveDaysDiffrence = Convert.ToString(dr["LeaveDaysDiffrence"]),
                                DeductWichLeavetype = Convert.ToString(dr["DeductWichLeavetype"]),
                                Remarks = Convert.ToString(dr["Remarks"]),

                            });
                        }


                    }

                    if (objDataSet.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[3].Rows)
                        {
                            // Null or DBNull taken counts again become "0", and a DBNull
                            // LeaveTypeId throws.
                            objStafftakenLeave.Add(new StafftakenLeave
                            {
                                LeaveTypeId = Convert.ToInt32(dr["LeaveTypeId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                FirstHalfTaken = dr["FirstHalfTaken"] == null || dr["FirstHalfTaken"] == DBNull.Value || dr["FirstHalfTaken"] == "" ? "0" : Convert.ToString(dr["FirstHalfTaken"].ToString()),
                                SecontHalfTaken = dr["SecontHalfTaken"] == null || dr["SecontHalfTaken"] == DBNull.Value || dr["SecontHalfTaken"] == "" ? "0" : Convert.ToString(dr["SecontHalfTaken"].ToString()),
                                TotalLeaveTaken = dr["TotalLeaveTaken"] == null || dr["TotalLeaveTaken"] == DBNull.Value || dr["TotalLeaveTaken"] == "" ? "0" : Convert.ToString(dr["TotalLeaveTaken"].ToString()),
                                FirstHalfTakenHalfDay = dr["FirstHalfTakenHalfDay"] == null || dr["FirstHalfTakenHalfDay"] == DBNull.Value || dr["FirstHalfTakenHalfDay"] == "" ? "0" : Convert.ToString(dr["FirstHalfTakenHalfDay"].ToString()),
                                SecontHalfTakenHalfDay = dr["SecontHalfTakenHalfDay"] == null || dr["SecontHalfTakenHalfDay"] == DBNull.Value || dr["SecontHalfTakenHalfDay"] == "" ? "0" : Convert.ToString(dr["SecontHalfTakenHalfDay"].ToString()),
                                TotalLeaveTakenHalfDay = dr["TotalLeaveTakenHalfDay"] == null || dr["TotalLeaveTakenHalfDay"] == DBNull.Value || dr["TotalLeaveTakenHalfDay"] == "" ? "0" : Convert.ToString(dr["TotalLeaveTakenHalfDay"].ToString()),

                            });

                        }


                    }

                    if (objDataSet.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[2].Rows)
                        {
                            // FromDateAfterconvert keeps only the month number of FromDate, as in
                            // the other availability check.
                            objEmployeeLeaveRecord.Add(new EmployeeLeaveRecord
                            {
                                LeaveTypeId = Convert.ToString(dr["LeaveTypeId"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),

                                Id = Convert.ToString(dr["Id"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDateAfterconvert = Convert.ToDateTime(dr["FromDate"]).Month.ToString(),

                            });
                        }


                    }

                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveSettingList = objLeaveSettingList, LeaveRullList = objLeaveRullList, EmployeeLeaveRecord = objEmployeeLeaveRecord, StafftakenLeave = objStafftakenLeave });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // As in the other availability check, reaching here always gives code "1",
                    // with RecordCount summing all four tables.
                    if (objDataSet != null)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count + objDataSet.Tables[1].Rows.Count + objDataSet.Tables[2].Rows.Count + objDataSet.Tables[3].Rows.Count; ;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Returns casual and earned leave balances for one staff member as StafftakenLeave rows.
        /// The nine columns from CasualFirstHalf through EarnedLeave_Balance are each copied as
        /// text, with "0" substituted for a null or DBNull cell. A row with no earned figures
        /// therefore shows "0" rather than an empty string.
        /// </summary>
        public ResponseLeaveMasterBO GetCasualLeaveEarnedLeaveStaffIdWise(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                // One name for the single expected table; only table 0 is read.
                string[] xmlString = {"LeaveDetail" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is chosen by name; its columns must match the nine read below.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetCasualLeaveEarnedLeaveStaffIdWiseNew", objDataSet, xmlString, objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));



                // Reuses objStafftakenLeave, so this call discards any taken-leave totals a
                // preceding availability check left on this thread's instance.
                objStafftakenLeave = new List<StafftakenLeave>();

                if (objDataSet != null)
                {

                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Only the nine balance properties are set on each entry; LeaveTypeId
                            // and the other taken-leave fields keep their defaults.
                            objStafftakenLeave.Add(new StafftakenLeave
                            {
                                CasualFirstHalf = dr["CasualFirstHalf"] == null || dr["CasualFirstHalf"] == DBNull.Value || dr["CasualFirstHalf"] == "" ? "0" : Convert.ToString(dr["CasualFirstHalf"].ToString()),
                                TotalCasualLeaveTaken_First = dr["TotalCasualLeaveTaken_First"] == null || dr["TotalCasualLeaveTaken_First"] == DBNull.Value || dr["TotalCasualLeaveTaken_First"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_First"].ToString()),
                                TotalCasualLeaveTaken_First_Balance = dr["TotalCasualLeaveTaken_First_Balance"] == null || dr["TotalCasualLeaveTaken_First_Balance"] == DBNull.Value || dr["TotalCasualLeaveTaken_First_Balance"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_First_Balance"].ToString()),

                                CasualSecondHalf = dr["CasualSecondHalf"] == null || dr["CasualSecondHalf"] == DBNull.Value || dr["CasualSecondHalf"] == "" ? "0" : Convert.ToString(dr["CasualSecondHalf"].ToString()),
                                TotalCasualLeaveTaken_Second = dr["TotalCasualLeaveTaken_Second"] == null || dr["TotalCasualLeaveTaken_Second"] == DBNull.Value || dr["TotalCasualLeaveTaken_Second"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_Second"].ToString()),
                                TotalCasualLeaveTaken_Second_Balance = dr["TotalCasualLeaveTaken_Second_Balance"] == null || dr["TotalCasualLeaveTaken_Second_Balance"] == DBNull.Value || dr["TotalCasualLeaveTaken_Second_Balance"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_Second_Balance"].ToString()),

                                EarnedTotalLeave = dr["EarnedTotalLeave"] == null || dr["EarnedTotalLeave"] == DBNull.Value || dr["EarnedTotalLeave"] == "" ? "0" : Convert.ToString(dr["EarnedTotalLeave"].ToString()),
                                EarnedTotalLeaveTaken = dr["EarnedTotalLeaveTaken"] == null || dr["EarnedTotalLeaveTaken"] == DBNull.Value || dr["EarnedTotalLeaveTaken"] == "" ? "0" : Convert.ToString(dr["EarnedTotalLeaveTaken"].ToString()),
                                EarnedLeave_Balance = dr["EarnedLeave_Balance"] == null || dr["EarnedLeave_Balance"] == DBNull.Value || dr["EarnedLeave_Balance"] == "" ? "0" : Convert.ToString(dr["EarnedLeave_Balance"].ToString())

                            });

                        }


                    }

                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StafftakenLeave = objStafftakenLeave });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // Inside this branch the dataset is already known to be non-null, so the code
                    // is always "1" and RecordCount is table 0's row count, even when that count
                    // is zero.
                    if (objDataSet != null)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }


        /// <summary>
        /// Same columns and mapping as GetCasualLeaveEarnedLeaveStaffIdWise, with a FromDate/ToDate
        /// range added and passed to the procedure as received.
        /// GetCasualLeaveEarnedLeaveStaffIdWiseSlipDateFormat calls the same procedure after
        /// reformatting the dates.
        /// </summary>
        public ResponseLeaveMasterBO GetCasualLeaveEarnedLeaveStaffIdWiseSlip(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "LeaveDetail" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);

                // The bounds are sent as given, so the caller must supply them in the text form
                // the procedure parses.
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);


                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetCasualLeaveEarnedLeaveStaffIdWiseSlip", objDataSet, xmlString, objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));



                // Replaces the shared taken-leave list with the balances of this call only.
                objStafftakenLeave = new List<StafftakenLeave>();

                if (objDataSet != null)
                {

                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Null balances become "0" exactly as in the undated version; a
                            // missing column throws and returns code "0".
                            objStafftakenLeave.Add(new StafftakenLeave
                            {
                                CasualFirstHalf = dr["CasualFirstHalf"] == null || dr["CasualFirstHalf"] == DBNull.Value || dr["CasualFirstHalf"] == "" ? "0" : Convert.ToString(dr["CasualFirstHalf"].ToString()),
                                TotalCasualLeaveTaken_First = dr["TotalCasualLeaveTaken_First"] == null || dr["TotalCasualLeaveTaken_First"] == DBNull.Value || dr["TotalCasualLeaveTaken_First"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_First"].ToString()),
                                TotalCasualLeaveTaken_First_Balance = dr["TotalCasualLeaveTaken_First_Balance"] == null || dr["TotalCasualLeaveTaken_First_Balance"] == DBNull.Value || dr["TotalCasualLeaveTaken_First_Balance"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_First_Balance"].ToString()),

                                CasualSecondHalf = dr["CasualSecondHalf"] == null || dr["CasualSecondHalf"] == DBNull.Value || dr["CasualSecondHalf"] == "" ? "0" : Convert.ToString(dr["CasualSecondHalf"].ToString()),
                                TotalCasualLeaveTaken_Second = dr["TotalCasualLeaveTaken_Second"] == null || dr["TotalCasualLeaveTaken_Second"] == DBNull.Value || dr["TotalCasualLeaveTaken_Second"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_Second"].ToString()),
                                TotalCasualLeaveTaken_Second_Balance = dr["TotalCasualLeaveTaken_Second_Balance"] == null || dr["TotalCasualLeaveTaken_Second_Balance"] == DBNull.Value || dr["TotalCasualLeaveTaken_Second_Balance"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_Second_Balance"].ToString()),

                                EarnedTotalLeave = dr["EarnedTotalLeave"] == null || dr["EarnedTotalLeave"] == DBNull.Value || dr["EarnedTotalLeave"] == "" ? "0" : Convert.ToString(dr["EarnedTotalLeave"].ToString()),
                                EarnedTotalLeaveTaken = dr["EarnedTotalLeaveTaken"] == null || dr["EarnedTotalLeaveTaken"] == DBNull.Value || dr["EarnedTotalLeaveTaken"] == "" ? "0" : Convert.ToString(dr["EarnedTotalLeaveTaken"].ToString()),
                                EarnedLeave_Balance = dr["EarnedLeave_Balance"] == null || dr["EarnedLeave_Balance"] == DBNull.Value || dr["EarnedLeave_Balance"] == "" ? "0" : Convert.ToString(dr["EarnedLeave_Balance"].ToString())

                            });

                        }


                    }

                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StafftakenLeave = objStafftakenLeave });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // Success is again unconditional once the dataset is read; only the row count
                    // varies.
                    if (objDataSet != null)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }


        //Date Format convertion
        public ResponseLeaveMasterBO GetCasualLeaveEarnedLeaveStaffIdWiseSlipDateFormat(LeaveMasterBO objLeaveMasterBO)
        {
            // Differs from GetCasualLeaveEarnedLeaveStaffIdWiseSlip only in how the dates are
            // prepared; the procedure, row mapping and response rules are the same.
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "LeaveDetail" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                // Each bound is optional. A null or empty value sends DBNull, and a present value
                // must be dd-MM-yyyy and is rewritten year-month-day, so the two outer fields swap
                // places. A present but differently shaped value throws FormatException before the
                // procedure runs.
                if (!string.IsNullOrEmpty(objLeaveMasterBO.FromDate))
                {
                    DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // DBNull.Value is sent instead of an empty string, so the procedure receives
                    // SQL NULL for a missing bound.
                    objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // ToDate is handled independently of FromDate, so an open-ended range with only
                // one bound is allowed.
                if (!string.IsNullOrEmpty(objLeaveMasterBO.ToDate))

                {
                    DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Uses the same procedure as the undated-format slip method, so both methods
                // return the same result columns.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetCasualLeaveEarnedLeaveStaffIdWiseSlip", objDataSet, xmlString, objSP);
                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));



                objStafftakenLeave = new List<StafftakenLeave>();

                if (objDataSet != null)
                {

                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objStafftakenLeave.Add(new StafftakenLeave
                            {
                                CasualFirstHalf = dr["CasualFirstHalf"] == null || dr["CasualFirstHalf"] == DBNull.Value || dr["CasualFirstHalf"] == "" ? "0" : Convert.ToString(dr["CasualFirstHalf"].ToString()),
                                TotalCasualLeaveTaken_First = dr["TotalCasualLeaveTaken_First"] == null || dr["TotalCasualLeaveTaken_First"] == DBNull.Value || dr["TotalCasualLeaveTaken_First"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_First"].ToString()),
                                TotalCasualLeaveTaken_First_Balance = dr["TotalCasualLeaveTaken_First_Balance"] == null || dr["TotalCasualLeaveTaken_First_Balance"] == DBNull.Value || dr["TotalCasualLeaveTaken_First_Balance"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_First_Balance"].ToString()),

                                CasualSecondHalf = dr["CasualSecondHalf"] == null || dr["CasualSecondHalf"] == DBNull.Value || dr["CasualSecondHalf"] == "" ? "0" : Convert.ToString(dr["CasualSecondHalf"].ToString()),
                                TotalCasualLeaveTaken_Second = dr["TotalCasualLeaveTaken_Second"] == null || dr["TotalCasualLeaveTaken_Second"] == DBNull.Value || dr["TotalCasualLeaveTaken_Second"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_Second"].ToString()),
                                TotalCasualLeaveTaken_Second_Balance = dr["TotalCasualLeaveTaken_Second_Balance"] == null || dr["TotalCasualLeaveTaken_Second_Balance"] == DBNull.Value || dr["TotalCasualLeaveTaken_Second_Balance"] == "" ? "0" : Convert.ToString(dr["TotalCasualLeaveTaken_Second_Balance"].ToString()),

                                EarnedTotalLeave = dr["EarnedTotalLeave"] == null || dr["EarnedTotalLeave"] == DBNull.Value || dr["EarnedTotalLeave"] == "" ? "0" : Convert.ToString(dr["EarnedTotalLeave"].ToString()),
                                EarnedTotalLeaveTaken = dr["EarnedTotalLeaveTaken"] == null || dr["EarnedTotalLeaveTaken"] == DBNull.Value || dr["EarnedTotalLeaveTaken"] == "" ? "0" : Convert.ToString(dr["EarnedTotalLeaveTaken"].ToString()),
                                EarnedLeave_Balance = dr["EarnedLeave_Balance"] == null || dr["EarnedLeave_Balance"] == DBNull.Value || dr["EarnedLeave_Balance"] == "" ? "0" : Convert.ToString(dr["EarnedLeave_Balance"].ToString())

                            });

                        }


                    }

                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StafftakenLeave = objStafftakenLeave });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // Code "1" whenever the table was read; an empty slip still succeeds with
                    // RecordCount 0.
                    if (objDataSet != null)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }




        /// <summary>
        /// Shared by the two earned-leave difference methods and the two overlap checks. Each fills
        /// a different subset of LeaveDiffrence properties, so the properties it does not fill stay
        /// at their defaults.
        /// </summary>
        public List<LeaveDiffrence> objLeaveDiffrence { get; set; }

        /// <summary>
        /// Sends a staff member, leave type and FromDate (as given) to the procedure and returns
        /// its figures as text. The Difference column becomes EarnedLeaveDayDifference, and
        /// ApplicableLeavedays is copied alongside; both default to "0" when null or DBNull.
        /// </summary>
        public ResponseLeaveMasterBO GetEarnedLeaveDaysDiffrence(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                // Only a start date is sent; this procedure takes no end date.
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetEarnedLeaveDaysDiffrence1", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objLeaveDiffrence = new List<LeaveDiffrence>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // The property name differs from the column: EarnedLeaveDayDifference
                            // is read from the column named Difference.
                            objLeaveDiffrence.Add(new LeaveDiffrence
                            {
                                EarnedLeaveDayDifference = dr["Difference"] == null || dr["Difference"] == DBNull.Value || dr ["Difference"] == "" ? "0" : Convert.ToString(dr["Difference"].ToString()),
                                ApplicableLeavedays = dr["ApplicableLeavedays"] == null || dr["ApplicableLeavedays"] == DBNull.Value || dr["ApplicableLeavedays"] == "" ? "0" : Convert.ToString(dr["ApplicableLeavedays"].ToString()),



                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveDiffrence = objLeaveDiffrence });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Code "1" with the row count when the procedure returns figures, otherwise
                    // "0" with an empty list.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Calls a second procedure with the same three inputs. ApplicableLeavedays gets the "0"
        /// default, but TotalLeave and totalTakenLeave are copied through ToString and
        /// Convert.ToString without one. A null total therefore arrives as an empty string rather
        /// than "0".
        /// </summary>
        public ResponseLeaveMasterBO GetEarnedLeaveDaysDiffrence2(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                // FromDate is passed through as text, exactly as in GetEarnedLeaveDaysDiffrence.
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetEarnedLeaveDaysDiffrence2", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objLeaveDiffrence = new List<LeaveDiffrence>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Three properties are set here; EarnedLeaveDayDifference and
                            // HowTakenLeave keep their defaults.
                            objLeaveDiffrence.Add(new LeaveDiffrence
                            {
                                ApplicableLeavedays = dr["ApplicableLeavedays"] == null || dr["ApplicableLeavedays"] == DBNull.Value || dr["ApplicableLeavedays"] == "" ? "0" : Convert.ToString(dr["ApplicableLeavedays"].ToString()),
                                TotalLeave = Convert.ToString(dr["TotalLeave"].ToString()),
                                totalTakenLeave = Convert.ToString(dr["totalTakenLeave"] ),


                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveDiffrence = objLeaveDiffrence });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        public ResponseLeaveMasterBO IsLeaveAlreadyApplyBetweenDate(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);
                // CreatedBy is sent as well; what the procedure does with it is defined there.
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "IsLeaveAlreadyApplyBetweenDate", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objLeaveDiffrence = new List<LeaveDiffrence>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Only HowTakenLeave is filled on each LeaveDiffrence entry.
                            objLeaveDiffrence.Add(new LeaveDiffrence
                            {
                                HowTakenLeave = dr["HowTakenLeave"] == null || dr["HowTakenLeave"] == DBNull.Value || dr["HowTakenLeave"] =="" ? "0" : Convert.ToString(dr["HowTakenLeave"].ToString()),                              


                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveDiffrence = objLeaveDiffrence });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // The procedure's code is passed on only when rows exist, so with an empty
                    // table its outputs are replaced by "0" and "Record not found".
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = RCode;
                        response.responseMessage = RMessage;
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // This catch block does not return early, but control falls straight to the final
                // return, so the result matches the other methods.
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
            }
            return response;
        }

        /// <summary>
        /// Same inputs, mapping and response rules as IsLeaveAlreadyApplyBetweenDate, but it calls
        /// a schema-qualified procedure.
        /// </summary>
        public ResponseLeaveMasterBO IsLeaveAlreadyApplyBetweenDateForAll(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@FromDate", DbType.String, objLeaveMasterBO.FromDate, ParameterDirection.Input);
                objSP.Add("@ToDate", DbType.String, objLeaveMasterBO.ToDate, ParameterDirection.Input);
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result columns must include HowTakenLeave, as in the non-schema version.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Quaretia].[IsLeaveAlreadyApplyBetweenDateForAll]", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objLeaveDiffrence = new List<LeaveDiffrence>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objLeaveDiffrence.Add(new LeaveDiffrence
                            {
                                HowTakenLeave = dr["HowTakenLeave"] == null || dr["HowTakenLeave"] == DBNull.Value || dr["HowTakenLeave"] == "" ? "0" : Convert.ToString(dr["HowTakenLeave"].ToString()),


                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { LeaveDiffrence = objLeaveDiffrence });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // When rows exist, the code and message come from the procedure, just as
                        // in the branch-level check.
                        response.responseCode = RCode;
                        response.responseMessage = RMessage;
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Falls through to the final return, like the other overlap check.
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
            }
            return response;
        }
        /// <summary>
        /// Shared by the three staff leave list methods, the staff leave report,
        /// GetUpdateSaveAssignLeave and USP_GetStaffLeaveBalanceReport; each of them replaces it.
        /// </summary>
        public List<StaffLeaveList> objStaffLeaveList { get; set; }

        /// <summary>
        /// Filters leave applications by the Action text. "bystaff" (any letter case) sends
        /// StaffId, "betweendate" sends a parsed date range, and anything else sends nulls for
        /// those parameters. Action must not be null, because ToLower is called on it; a null
        /// Action throws before the database is reached and returns code "0".
        /// </summary>
        public ResponseLeaveMasterBO GetStaffLeaveList(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);

                // The raw Action text is also sent to the procedure, so the procedure can branch
                // on it too.
                objSP.Add("@Action", DbType.String, objLeaveMasterBO.Action, ParameterDirection.Input);
                objSP.Add("@LeaveStatus", DbType.String, objLeaveMasterBO.LeaveStatus, ParameterDirection.Input);
                // Only the word bystaff after lower-casing matches. "ByStaff" works, but "by
                // staff" or a trailing space falls into the null branch.
                if (objLeaveMasterBO.Action.ToLower() == "bystaff")
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                else
                    objSP.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);

                // The range is sent only for "betweendate". There both dates are required in
                // dd-MM-yyyy form, and a missing one throws during parsing.
                if (objLeaveMasterBO.Action.ToLower() == "betweendate")
                {
                    DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);



                }

                else
                {
                    // Outside the betweendate case the range is always NULL, even if the caller
                    // set FromDate or ToDate.
                    objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffLeaveList", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objStaffLeaveList = new List<StaffLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Only Id and StaffId are integers; every other field, LeaveDuration
                            // included, is text taken from the row as it arrives.
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                LeaveStatusRemarks = Convert.ToString(dr["LeaveStatusRemarks"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),

                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StaffLeaveList = objStaffLeaveList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Code "1" and the row count when applications match, otherwise "0" with an
                    // empty StaffLeaveList.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        public ResponseLeaveMasterBO GetStaffLeaveList_AdminPanel(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@Action", DbType.String, objLeaveMasterBO.Action, ParameterDirection.Input);
                objSP.Add("@LeaveStatus", DbType.String, objLeaveMasterBO.LeaveStatus, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                // Action is lower-cased before each comparison, so its letter case does not
                // matter, but a null Action throws.
                if (objLeaveMasterBO.Action.ToLower() == "bystaff")
                {
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    // With bystaff, each date is optional: an empty value sends NULL, and a
                    // present one must be dd-MM-yyyy and is reordered to year-month-day.
                    if (!string.IsNullOrEmpty(objLeaveMasterBO.FromDate))
                    {
                        DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objLeaveMasterBO.ToDate))

                    {
                        DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else if (objLeaveMasterBO.Action.ToLower() == "betweendate")
                {
                    // Here betweendate also sends StaffId, unlike GetStaffLeaveList, where only
                    // bystaff does. Both dates must be present and in dd-MM-yyyy form.
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                else
                {
                    // For any other action, all three filters are NULL, leaving branch, status and
                    // leave type to narrow the list.
                    objSP.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffLeaveList_AdminPanel", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objStaffLeaveList = new List<StaffLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // The row mapping matches GetStaffLeaveList exactly, so both methods
                            // return the same StaffLeaveList fields.
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                LeaveStatusRemarks = Convert.ToString(dr["LeaveStatusRemarks"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),

                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StaffLeaveList = objStaffLeaveList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Code "1" with the row count, or "0" with an empty list; procedure outputs do
                    // not affect the code here.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Parameter building and row mapping are the same as in GetStaffLeaveList_AdminPanel; only
        /// the procedure name differs.
        /// </summary>
        public ResponseLeaveMasterBO GetStaffLeaveList_SecretaryPanel(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@Action", DbType.String, objLeaveMasterBO.Action, ParameterDirection.Input);
                objSP.Add("@LeaveStatus", DbType.String, objLeaveMasterBO.LeaveStatus, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                // The Action branches, and which of them require or allow dates, are the same as
                // in the admin panel list.
                if (objLeaveMasterBO.Action.ToLower() == "bystaff")
                {
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objLeaveMasterBO.FromDate))
                    {
                        DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objLeaveMasterBO.ToDate))

                    {
                        DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else if (objLeaveMasterBO.Action.ToLower() == "betweendate")
                {
                    // betweendate forwards StaffId together with the required date range.
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                else
                {
                    objSP.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name separates this method from the admin panel version, so
                // the procedure must return the same columns.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffLeaveList_SecretaryPanel", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objStaffLeaveList = new List<StaffLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                LeaveStatusRemarks = Convert.ToString(dr["LeaveStatusRemarks"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),

                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StaffLeaveList = objStaffLeaveList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Code "1" and the row count when rows are found, otherwise "0" with an empty
                    // StaffLeaveList.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Uses the same filters as the admin panel list but calls its own procedure, and each row
        /// carries three extra fields. TotalLeave is an int defaulting to 0, TotalTakenLeave is
        /// text defaulting to "0", and FromDateAfterconvert holds the month number of FromDate.
        /// </summary>
        public ResponseLeaveMasterBO GetStaffLeaveReport_AdminUserPanel(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@Action", DbType.String, objLeaveMasterBO.Action, ParameterDirection.Input);
                objSP.Add("@LeaveStatus", DbType.String, objLeaveMasterBO.LeaveStatus, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                // bystaff sends StaffId with optional dates, betweendate sends StaffId with
                // required dates, and anything else sends nulls.
                if (objLeaveMasterBO.Action.ToLower() == "bystaff")
                {
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objLeaveMasterBO.FromDate))
                    {
                        DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objLeaveMasterBO.ToDate))

                    {
                        DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else if (objLeaveMasterBO.Action.ToLower() == "betweendate")
                {
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    DateTime formatFromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime formatToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSP.Add("@FromDate", DbType.String, formatFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, formatToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                else
                {
                    objSP.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure must return the three extra columns read below, in addition to the
                // usual staff leave columns.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffLeaveReport_AdminUserPanelByQuaretia", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objStaffLeaveList = new List<StaffLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // TotalLeave is parsed with Convert.ToInt32 from its string form, so a
                            // fractional value such as 7.5 throws FormatException and fails the
                            // call. FromDateAfterconvert throws if FromDate is DBNull.
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                LeaveAddress = Convert.ToString(dr["LeaveAddress"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                LeaveStatusRemarks = Convert.ToString(dr["LeaveStatusRemarks"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                TotalLeave = dr["TotalLeave"] == null || dr["TotalLeave"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalLeave"].ToString()),
                                TotalTakenLeave = dr["TotalTakenLeave"] == null || dr["TotalTakenLeave"] == DBNull.Value ? "0": Convert.ToString(dr["TotalTakenLeave"].ToString()),
                                FromDateAfterconvert = Convert.ToDateTime(dr["FromDate"]).Month.ToString()
                            }) ;
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StaffLeaveList = objStaffLeaveList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // Code "1" with the row count, otherwise "0" with an empty list.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Applies one status and remark to many leave applications in a single procedure call. The
        /// ids are taken from the Id values in LeaveTypeList, which here carries leave application
        /// ids. They are copied into a one-column DataTable and sent as a table-valued parameter.
        /// </summary>
        public ResponseLeaveMasterBO ApproveorCancelStaffLeave(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();

                // Create table variable 
               DataTable EmployeeInfo = new DataTable();
                // The table's single column must line up with the table type the procedure
                // declares for @lstLeaveId, because table-valued parameters are matched column by
                // column.
                EmployeeInfo.Columns.Add("LeaveId");

                // Move data table from our collection
                // Retrive data from an uppper collection to a datatable collection
                foreach (var faq in objLeaveMasterBO.LeaveTypeList)
                {
                    // One row is added per entry, duplicates included. An empty list sends an
                    // empty table, and a null list throws NullReferenceException before any
                    // database work, returning code "0".
                    EmployeeInfo.Rows.Add(faq.Id);
                }

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured is needed because a DataTable can only go to
                // SQL Server as a table-valued parameter, and the generic DbType enumeration has
                // no member for that.
                objSP.AddSQL("@lstLeaveId", SqlDbType.Structured, EmployeeInfo, ParameterDirection.Input);
                objSP.Add("@CreatedBy", DbType.Int32, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                // Remarks on the business object is sent as the status remark for every id in the
                // table.
                objSP.Add("@LeaveStatusRemarks", DbType.String, objLeaveMasterBO.Remarks, ParameterDirection.Input);
                objSP.Add("@LeaveStatus", DbType.String, objLeaveMasterBO.LeaveStatus, ParameterDirection.Input);

                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The whole batch goes to one procedure call, so whether all ids are updated
                // together or one by one is decided there; the response carries a single code and
                // message.
                objExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ApproveorCancelStaffLeave_BulkApprove", objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                response = new ResponseLeaveMasterBO();
                response.responseCode = RCode;
                response.responseMessage = RMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        public ResponseLeaveMasterBO GetUpdateSaveAssignLeave(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "CategoryList" };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);

                objSP.Add("@Action", DbType.String, objLeaveMasterBO.Action, ParameterDirection.Input);
                // save records StaffId, BranchId, the new LeaveBalance, LeaveTypeId, the creator
                // and the current request's IP address. UpdatedBy, LastIpAddress and Id are null
                // because no existing row is targeted yet.
                if (objLeaveMasterBO.Action.ToLower() == "save")
                {
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                    objSP.Add("@LeaveBalance", DbType.Int32, objLeaveMasterBO.LeaveBalance, ParameterDirection.Input);
                    objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                    objSP.Add("@CreatedBy", DbType.String, objLeaveMasterBO.CreatedBy, ParameterDirection.Input);
                    objSP.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSP.Add("@UpdatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@LastIpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objLeaveMasterBO.Action.ToLower() == "update")
                {
                    // update targets an existing row by Id and records UpdatedBy with the new
                    // balance; the creation fields are null.
                    objSP.Add("@LeaveBalance", DbType.Int32, objLeaveMasterBO.LeaveBalance, ParameterDirection.Input);
                    objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                    objSP.Add("@UpdatedBy", DbType.String, objLeaveMasterBO.UpdatedBy, ParameterDirection.Input);
                    objSP.Add("@Id", DbType.String, objLeaveMasterBO.Id, ParameterDirection.Input);

                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    objSP.Add("@IpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@LastIpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);

                }
                else if (objLeaveMasterBO.Action.ToLower() == "get")
                {
                    // get passes only StaffId, BranchId and LeaveTypeId as filters; every
                    // value-changing parameter is null.
                    objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                    objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                    objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);
                    objSP.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@IpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@LastIpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@LeaveBalance", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSP.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The same procedure returns rows for every action, and the code below maps
                // whatever it returns as assigned balances.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetUpdateSaveAssignLeave", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objStaffLeaveList = new List<StaffLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Rows are mapped the same way whatever the action. LeaveBalance and
                            // the four id columns are integers and throw on DBNull, which fails
                            // the call with code "0".
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                LeaveTypeId = Convert.ToInt32(dr["LeaveTypeId"]),
                                LeaveBalance = Convert.ToInt32(dr["LeaveBalance"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),

                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { StaffLeaveList = objStaffLeaveList });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // With rows, the procedure's own @Rcode and @Rmessage are returned. A save or
                    // update whose procedure returns no rows is reported as "0" and "Record not
                    // found", whatever the output values were.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = RCode;
                        response.responseMessage = RMessage;
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Ledger rows with a computed RemaingLeave, filled by GetStaffLeaveRecord and
        /// GetStaffLeaveEntitlementReport.
        /// </summary>
        public List<LeaveReport> objLeaveReport { get; set; }

        /// <summary>
        /// Staff header rows with name, employee id, branch display name and logo, filled by the
        /// same two report methods.
        /// </summary>
        public List<StaffList1> objStaffList1 { get; set; }

        /// <summary>
        /// Builds a per-staff leave ledger with a running balance. The procedure returns staff
        /// header rows in table 0 and leave rows in table 1. A RemaingLeave text column is added to
        /// table 1 and filled by walking each staff/leave-type group in table order, subtracting
        /// each row's LeaveDuration from the group's starting TotalLeave.
        /// </summary>
        public ResponseLeaveMasterBO GetStaffLeaveRecord(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                // The names list the staff table first and the leave table second, the same order
                // as the index reads below.
                string[] xmlString = { "StaffList", "LeaveList", };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);

                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffLeaveRecord1", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));
                // State for the running balance: Total_Leave is the balance before the current
                // row, Total_Leave_1 the balance after it, and k counts the rows already seen in
                // the current group.
                double Total_Leave = 0;
                double Total_Leave_1 = 0;
                double Total_Taken_Leave = 0;
                int k = 0;
                int No = 0;
                string LeaveTypeName = "";
                objLeaveReport = new List<LeaveReport>();
                objStaffList1 = new List<StaffList1>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {
                        // Adding the column at run time gives every row a DBNull RemaingLeave
                        // until the loop fills it. Every row belongs to its own group, so all rows
                        // receive a value.
                        objDataSet.Tables[1].Columns.Add("RemaingLeave");
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            // The outer row only picks a group by StaffId and LeaveTypeName. The
                            // inner loop then recomputes that whole group from its first row, so a
                            // group of n rows is walked n times and rewritten with the same values
                            // each time.
                            No = Convert.ToInt32(dr["StaffId"]);
                            LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]);
                            k = 0;
                            foreach (DataRow dr12 in objDataSet.Tables[1].Rows)
                            {
                                if (No == Convert.ToInt32(dr12["StaffId"]) && LeaveTypeName == Convert.ToString(dr12["LeaveTypeName"]))
                                {
                                    // Example: a group with TotalLeave 12 and durations 2, 1 and 3
                                    // gets RemaingLeave 10, 9 and 6. Only the group's first
                                    // TotalLeave is used; the TotalLeave on its later rows is
                                    // never read.
                                    if (k == 0)
                                    {
                                        Total_Leave = Convert.ToDouble(dr12["TotalLeave"]);
                                    }
                                    else
                                    {
                                        Total_Leave = Total_Leave_1;
                                    }
                                    // LeaveDuration is read as a double, so half days are
                                    // supported: a duration of 0.5 from 12 leaves 11.5. A DBNull
                                    // duration throws and fails the call.
                                    Total_Taken_Leave = Convert.ToDouble(dr12["LeaveDuration"]);
                                    Total_Leave_1 = Total_Leave - Total_Taken_Leave;
                                    // The balance is stored as text through Convert.ToString on a
                                    // double, using the current culture. Whole numbers appear
                                    // without a decimal point, for example "9".
                                    dr12["RemaingLeave"] = Convert.ToString(Total_Leave_1);
                                    k++;
                                }
                            }
                        }
                        
                        // The ledger rows keep table 1's order, with RemaingLeave now filled on
                        // each one.
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {
                            objLeaveReport.Add(new LeaveReport

                            {

                                
                               
                                StaffId = Convert.ToString(dr["StaffId"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                TotalLeave = Convert.ToString(dr["TotalLeave"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                RemaingLeave = Convert.ToString(dr["RemaingLeave"]),


                            });
                        }


                    }
                    // Staff headers are read from table 0 independently of the ledger and returned
                    // alongside it.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            
                            objStaffList1.Add(new StaffList1
                            {



                                StaffId = Convert.ToString(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                EmpId = Convert.ToString(dr["EmpId"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),


                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { leaveReport = objLeaveReport ,staffList1=objStaffList1});

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // Success depends on table 0, the staff headers, having rows. RecordCount then
                    // adds both tables, so 1 staff row and 4 leave rows give 5. With no staff rows
                    // the code is "0" even though leave rows were mapped and are still in
                    // responseObject.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count + objDataSet.Tables[1].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }


        /// <summary>
        /// Runs the same running-balance ledger as GetStaffLeaveRecord for many staff, with
        /// FirstHalf or SecondHalf as possible starting values. Staff ids from StaffIdList go to
        /// the procedure as a table-valued parameter. Table 0 holds leave rows and table 1 staff
        /// headers, the reverse of GetStaffLeaveRecord. Balances are grouped by StaffId and
        /// ShortLeaveName, and an isChecked marker makes sure each group is computed once.
        /// </summary>
        public ResponseLeaveMasterBO GetStaffLeaveEntitlementReport(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            try
            {

                // Built before the configuration lookup, so a null StaffIdList fails first with
                // NullReferenceException; an empty list sends an empty table.
                DataTable StaffId = new DataTable();
                StaffId.Columns.Add("StaffId");

                foreach (var fqw in objLeaveMasterBO.StaffIdList)
                {
                    StaffId.Rows.Add(fqw.StaffId);
                }

                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);
                DataSet objDataSet = new DataSet();
                string[] xmlString = { "LeaveList", "StaffList", };

                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                // The DataTable becomes a table-valued parameter; its single StaffId column must
                // line up with the procedure's table type.
                objSP.AddSQL("@StaffId", SqlDbType.Structured, StaffId, ParameterDirection.Input);
                // Staff type and category narrow the report together with the staff list; this
                // method reads the StaffCategoryid spelling of the category property.
                objSP.Add("@Stafftype", DbType.String, objLeaveMasterBO.Stafftype, ParameterDirection.Input);
                objSP.Add("@StaffCategory", DbType.Int32, objLeaveMasterBO.StaffCategoryid, ParameterDirection.Input);
                objSP.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);

                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffLeaveEntitlementReport", objDataSet, xmlString, objSP);

                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));
                double Total_Leave = 0;
                double Total_Leave_1 = 0;
                double Total_Taken_Leave = 0;
                int k = 0;
                int No = 0;
                string LeaveTypeName = "";
                objLeaveReport = new List<LeaveReport>();
                objStaffList1 = new List<StaffList1>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Both helper columns start as DBNull, which Convert.ToString turns into
                        // an empty string. So rows not yet processed show isChecked as "", and
                        // processed rows show "y".
                        objDataSet.Tables[0].Columns.Add("RemaingLeave");
                        objDataSet.Tables[0].Columns.Add("isChecked");

                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            No = Convert.ToInt32(dr["StaffId"]);
                            LeaveTypeName = Convert.ToString(dr["ShortLeaveName"]);
                            k = 0;
                            // Rows already stamped "y" by an earlier group walk are skipped. Each
                            // StaffId/ShortLeaveName group is therefore computed exactly once,
                            // starting from its first row in table order.
                            if (Convert.ToString(dr["isChecked"]) !="y")
                            {
                                foreach (DataRow dr12 in objDataSet.Tables[0].Rows)
                                {
                                    if (No == Convert.ToInt32(dr12["StaffId"]) && LeaveTypeName == Convert.ToString(dr12["ShortLeaveName"]) && Convert.ToString(dr12["isChecked"]) == "")
                                    {
                                        if (k == 0)
                                        {
                                            // The starting balance depends on the group's first
                                            // row. For "CL" it is FirstHalf when CurrentHalf is
                                            // "FH" and SecondHalf otherwise; for any other leave
                                            // name it is TotalLeave. The choice reads dr, the
                                            // outer row, which is the group's first row because
                                            // earlier group rows would already be marked.
                                            if (Convert.ToString(dr["ShortLeaveName"]) == "CL")
                                            {
                                                if (Convert.ToString(dr["CurrentHalf"]) == "FH")
                                                {
                                                    Total_Leave = Convert.ToDouble(dr12["FirstHalf"]);
                                                }
                                                else
                                                {
                                                    Total_Leave = Convert.ToDouble(dr12["SecondHalf"]);
                                                }

                                            }
                                            else
                                            {
                                                Total_Leave = Convert.ToDouble(dr12["TotalLeave"]);
                                            }

                                        }
                                        else
                                        {
                                            Total_Leave = Total_Leave_1;
                                        }
                                        // Example: a CL group with CurrentHalf "FH", FirstHalf 6
                                        // and durations 1 and 0.5 gets RemaingLeave 5 and 4.5. A
                                        // DBNull duration or starting value throws and fails the
                                        // call.
                                        Total_Taken_Leave = Convert.ToDouble(dr12["LeaveDuration"]);
                                        Total_Leave_1 = Total_Leave - Total_Taken_Leave;
                                        // For "LWP" the stored balance is always "0", while
                                        // Total_Leave_1 still carries the computed value on to the
                                        // group's next row.
                                        if (Convert.ToString(dr["ShortLeaveName"]) == "LWP")
                                        {
                                            dr12["RemaingLeave"] = 0.ToString();
                                        }
                                        else
                                        {
                                            dr12["RemaingLeave"] = Convert.ToString(Total_Leave_1);
                                        }
                                        // Stamping "y" here keeps later outer rows of the same
                                        // group from starting the walk again.
                                        dr12["isChecked"] = "y";
                                        k++;
                                    }
                                }
                            }

                        }



                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // The report adds LeaveStatusRemarks, FirstHalf and SecondHalf to the
                            // fields GetStaffLeaveRecord returns.
                            objLeaveReport.Add(new LeaveReport

                            {



                                StaffId = Convert.ToString(dr["StaffId"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                LeaveStatusRemarks = Convert.ToString(dr["LeaveStatusRemarks"]),
                                StaffType = Convert.ToString(dr["StaffType"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),
                                LeaveSession = Convert.ToString(dr["LeaveSession"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                TotalLeave = Convert.ToString(dr["TotalLeave"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                RemaingLeave = Convert.ToString(dr["RemaingLeave"]),
                                FirstHalf = Convert.ToString(dr["FirstHalf"]),
                                SecondHalf = Convert.ToString(dr["SecondHalf"]),


                            });
                        }


                    }
                    // Staff headers come from table 1 here and are mapped with the same five
                    // fields as in GetStaffLeaveRecord.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[1].Rows)
                        {

                            objStaffList1.Add(new StaffList1
                            {



                                StaffId = Convert.ToString(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                EmpId = Convert.ToString(dr["EmpId"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),


                            });
                        }
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { leaveReport = objLeaveReport, staffList1 = objStaffList1 });

                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;


                    // Here success depends on the leave rows in table 0, and RecordCount counts
                    // only those rows; the staff headers in table 1 are returned but not counted.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = objDataSet.Tables[0].Rows.Count ;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }
        /// <summary>
        /// Returns a staff leave balance report as JSON text, like GetLeaveSummary, filtered by
        /// StaffId, BranchId, StaffCategoryId and DesignationId. When rows exist, the procedure's
        /// code and message are returned. An empty table yields code "0" with an empty dtasstring
        /// and RecordCount 0.
        /// </summary>
        public ResponseLeaveMasterBO USP_GetStaffLeaveBalanceReport(LeaveMasterBO objLeaveMasterBO)
        {
            ResponseLeaveMasterBO response = null;
            string jsonData = string.Empty;
            try
            {
              

                DataSet objDataSet = new DataSet();
                Hashtable webConfigSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(Convert.ToString(webConfigSetting["ConnectionString"]), true);

                // The single table name contains spaces. It is only handed to ExecuteDataSet; the
                // code reads table 0 by position.
                string[] xml = { "Staff Leave List" };
                SpParameters objSP = new SpParameters(RdbmsType.SqlServer);

                objSP.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                objSP.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                // This reads the StaffCategoryId property with a capital I, which is a different
                // member from the StaffCategoryid used by GetLeaveSummary and
                // GetStaffLeaveEntitlementReport.
                objSP.Add("@StaffCategoryId", DbType.Int32, objLeaveMasterBO.StaffCategoryId, ParameterDirection.Input);
                objSP.Add("@DesignationId", DbType.Int32, objLeaveMasterBO.DesignationId, ParameterDirection.Input);
                objSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStaffLeaveBalanceReport", objDataSet, xml, objSP);


                string RCode = Convert.ToString(objSP.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSP.GetOutputParamValue("@Rmessage"));

                objStaffLeaveList = new List<StaffLeaveList>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes one object per row keyed by column name, so the client
                        // receives every column the procedure returns, without any mapping here.
                        jsonData = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    }
                    List<LeaveMasterBO> dynamicobj = new List<LeaveMasterBO>();
                    dynamicobj.Add(new LeaveMasterBO { dtasstring = jsonData });
                    response = new ResponseLeaveMasterBO();
                    response.responseObject = dynamicobj;

                    // The code and message come from the procedure only when rows exist; otherwise
                    // they are replaced by "0" and "Record not found".
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = RCode;
                        response.responseMessage = RMessage;
                        response.RecordCount = objDataSet.Tables[0].Rows.Count;

                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;

                    }

                }
                else
                {
                    response = new ResponseLeaveMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Failures give code "0", the exception text and a null responseObject, as in the
                // other report methods.
                response = new ResponseLeaveMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }


    }
}
