/*
 * Wraps the staff-leave stored procedures of a school application: saving a leave request, listing
 * leaves for one staff member or for an admin, cancelling, approving one leave or a batch of
 * leaves, and moving a staff member between branches. Every method follows the same path: read the
 * connection string from the "Setting" hashtable kept in ASP.NET application state, fill an
 * SpParameters list with inputs plus the @Rcode and @Rmessage outputs, run the procedure through
 * CommandExecutor, then copy those two outputs into the response. The save call and the
 * single-approve call also turn the returned rows into a notification table and hand it to
 * CommonSMSFunction, but only when the code is "1". No method lets an exception escape; each catch
 * returns a response with code "0" and the exception message. Callers reach the methods through
 * one lazily created shared instance.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.API;
using BusinessLayer.School.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.School.API
{
    /// <summary>
    /// Has no constructor logic and keeps no per-call data in fields, so one instance can serve
    /// every caller; each method builds its own executor, parameters and result lists.
    /// </summary>
    public class StaffLeave
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until the first read of
        /// _getInstance.
        /// </summary>
        private static StaffLeave objStaffLeave;

        /// <summary>
        /// Lazy accessor: the first read finds the field null and creates the instance, and every
        /// later read returns that same object.
        /// </summary>
        public static StaffLeave _getInstance
        {
            get
            {

                if (objStaffLeave == null)
                {
                    objStaffLeave = new StaffLeave();
                }
                return objStaffLeave;
            }
        }
        /// <summary>
        /// The read methods declare a local list with this same name, so their results go into the
        /// returned response and this property is never filled by them.
        /// </summary>
        public List<StaffLeaveList> objStaffLeaveList { get; set; }


        #region SAVESTAFFLEAVE
        /// <summary>
        /// Saves a new leave request from the first entry of StaffLeaveList, with only CreatedBy
        /// taken from the outer object. When the procedure reports code "1", its returned rows name
        /// the staff members to notify, and each of them gets an app notification about the
        /// request.
        /// </summary>
        public ResponseStaffLeaveBO SaveStaffLeave(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO objresponse = new ResponseStaffLeaveBO();
            try
            {
                // A missing "Setting" entry or a non-string "ConnectionString" throws here, and
                // the catch below turns that into code "0".
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);

                DataSet ds = new DataSet();
                // This label names the first result table; the code below reads it by position as
                // ds.Tables[0], not by this name.
                string[] tableNames = { "Leave Notification Record" };

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                // Indexing [0] requires at least one list entry; a null or empty StaffLeaveList
                // throws, and the catch reports code "0" before anything is sent to the database.
                sqlParam.Add("@StaffId", DbType.String, objStaffLeaveBO.StaffLeaveList[0].StaffId, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.StaffLeaveList[0].BranchId, ParameterDirection.Input);
                sqlParam.Add("@CreatedBy", DbType.Int32, objStaffLeaveBO.CreatedBy, ParameterDirection.Input);
                sqlParam.Add("@Session", DbType.String, objStaffLeaveBO.StaffLeaveList[0].Session, ParameterDirection.Input);
                // Input dates must be day-month-year with dashes; ParseExact with InvariantCulture
                // throws FormatException for any other layout, such as slashes or year first, and
                // ArgumentNullException for null.
                DateTime fromdate = DateTime.ParseExact(objStaffLeaveBO.StaffLeaveList[0].FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime todate = DateTime.ParseExact(objStaffLeaveBO.StaffLeaveList[0].Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // Both dates go out as text reordered to year-month-day, so "dd-MM-yyyy" input
                // becomes "yyyy-MM-dd" before the procedure sees it.
                sqlParam.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sqlParam.Add("@Todate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sqlParam.Add("@Daytype", DbType.String, objStaffLeaveBO.StaffLeaveList[0].Daytype, ParameterDirection.Input);
                sqlParam.Add("@Attachment", DbType.String, objStaffLeaveBO.StaffLeaveList[0].Attachment, ParameterDirection.Input);
                sqlParam.Add("@AttachmentType", DbType.String, objStaffLeaveBO.StaffLeaveList[0].AttachmentType, ParameterDirection.Input);
                sqlParam.Add("@LeaveDuration", DbType.Int32, objStaffLeaveBO.StaffLeaveList[0].LeaveDuration, ParameterDirection.Input);
                sqlParam.Add("@Remarks", DbType.String, objStaffLeaveBO.StaffLeaveList[0].Remarks, ParameterDirection.Input);
                sqlParam.Add("@AdminId", DbType.String, objStaffLeaveBO.StaffLeaveList[0].AdminId, ParameterDirection.Input);
                // The caller's IP address comes from CommonMethods and goes to the procedure with
                // every save.
                sqlParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The two output parameters start at 0 and empty text; after execution they hold
                // the code and message that every return path below reports.
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds with the procedure's result rows, which hold the
                // notification recipients read below.
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[SaveStaffLeaveNew]", ds, tableNames, sqlParam);


                // Convert.ToString gives an empty string for null or DBNull, so a missing output
                // reaches the caller as "" and not as an exception.
                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));


                objresponse.responseCode = response_code;
                objresponse.responseMessage = response_msg;
                // RecordCount is set to 1 on this path whatever the procedure returned, so it does
                // not reflect how many rows came back.
                objresponse.RecordCount = 1;




                // Notifications go out only when the code is exactly the string "1"; any other
                // code returns the procedure's message without notifying anyone.
                if (response_code == "1")
                {
                    DataSet ds2 = new DataSet();
                    // Column order matters here: rows below are added by position as recipient id,
                    // name, the flags "Y" and "0", the status "Not Sent", the message text and a
                    // fixed title, and SendStaffNotificationOnSchoolAppPro receives the table in
                    // that layout.
                    DataTable dt2 = new DataTable();
                    dt2.Columns.Add("StaffId");
                    dt2.Columns.Add("StaffName");
                    dt2.Columns.Add("UsedApp");
                    dt2.Columns.Add("SentNotification");
                    dt2.Columns.Add("NotificationResponse");
                    dt2.Columns.Add("message");
                    dt2.Columns.Add("Title");

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each result row is one recipient; the row must carry LeaveUser, StaffId
                        // and StaffName columns, or the indexer throws and the catch reports code
                        // "0".
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // LeaveUser names the applicant, and it goes into every recipient's
                            // message, followed by a line break and a request to review.
                            string Message = dr["LeaveUser"].ToString() + " has applied a Leave." + "\n" + "Kindly Review.";
                            dt2.Rows.Add(dr["StaffId"].ToString(), dr["StaffName"].ToString(), "Y", "0", "Not Sent", Message.ToString(), "SchoolApp Pro");

                        }

                        // A non-empty result always adds one row per result row, so this check
                        // passes whenever the outer row check did.
                        if (dt2.Rows.Count > 0)
                        {

                            CommonSMSFunction ObjCommonFunction = new CommonSMSFunction();
                            // All recipients go in one call. The branch passed here comes from the
                            // first list entry, the same value sent to the procedure as @BranchId.
                            ObjCommonFunction.SendStaffNotificationOnSchoolAppPro(dt2, "StaffLeave", "app", (int)objStaffLeaveBO.StaffLeaveList[0].BranchId, "StaffLeave");

                        }
                    }
                }


                return objresponse;

            }

            catch (Exception e)
            {
                // Any failure, from a bad date to a database or notification error, lands here
                // with code "0", the exception text and a count of 0.
                objresponse.responseCode = "0";
                objresponse.responseMessage = e.Message;
                objresponse.RecordCount = 0;


                return objresponse;
            }
            finally
            {

            }
        }
        #endregion

        #region GET STAFF LEAVE
        /// <summary>
        /// Returns every leave of one staff member in one branch; unlike the save call, StaffId and
        /// BranchId are read from the outer object, and StaffId is sent as an Int32 rather than a
        /// string.
        /// </summary>
        public ResponseStaffLeaveBO getStaffLeaveByStaffId(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO response = new ResponseStaffLeaveBO();
            try
            {

                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);

                DataSet ds = new DataSet();
                // Only a label for the first result table, which is read by position below.
                string[] tableNames = { "StudentMaster" };

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                sqlParam.Add("@StaffId", DbType.Int32, objStaffLeaveBO.StaffId, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[GetStaffLeaveByStaffId]", ds, tableNames, sqlParam);


                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                List<StaffLeaveList> objStaffLeaveList = new List<StaffLeaveList>();
                // ds is created locally and passed by value, so it is non-null at this point and
                // control always takes this branch.
                if (ds != null)
                {
                    // An empty result returns code "0" with a fixed "record not exist in database"
                    // message and a null responseObject, replacing whatever code the procedure
                    // set.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row becomes one StaffLeaveList. Convert.ToInt32 throws on
                            // DBNull, so a null LeaveId, StaffId or BranchId sends the whole call
                            // to the catch, while Convert.ToString turns DBNull text columns into
                            // "". Dates and LeaveDuration come back as whatever text the column
                            // value converts to.
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                Todate = Convert.ToString(dr["Todate"]),
                                Daytype = Convert.ToString(dr["Daytype"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                AttachmentType = Convert.ToString(dr["AttachmentType"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                ApprovedRemarks = Convert.ToString(dr["ApprovedRemarks"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                AdminId = Convert.ToString(dr["AdminId"]),
                                AdminName = Convert.ToString(dr["AdminName"]),
                                CancelDate = Convert.ToString(dr["CancelDate"]),
                                CancelBy = Convert.ToString(dr["CancelBy"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),

                            });
                        }

                        List<StaffLeaveBO> objList1;

                        objList1 = new List<StaffLeaveBO>();
                        // The rows are wrapped in a one-element list of StaffLeaveBO, so
                        // responseObject holds a single object whose StaffLeaveList carries every
                        // row; callers read rows from responseObject[0].StaffLeaveList.
                        objList1.Add(new StaffLeaveBO
                        {

                            StaffLeaveList = objStaffLeaveList,

                        });
                        response.responseCode = response_code;
                        response.responseMessage = response_msg;
                        // RecordCount equals the number of returned rows, for example 3 rows give
                        // a count of 3, while the code and message come straight from the
                        // procedure.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = objList1;
                        return response;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                        response.responseObject = null;

                        return response;
                    }
                }

                else
                {

                }

            }
            catch (Exception e)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.RecordCount = 0;
                // Failures return code "0", a count of 0 and the exception text, and
                // responseObject stays null.
                response.responseMessage = e.Message;

                return response;
            }
            finally
            {

            }
            return response;
        }
        #endregion


        #region CANCEL STAFF LEAVE BY STAFF
        /// <summary>
        /// Cancels a leave through the older SaveStaffLeave procedure. Only Action, StaffId,
        /// LeaveId, BranchId and CancelBy carry caller values, and these are read from the outer
        /// object rather than from StaffLeaveList.
        /// </summary>
        public ResponseStaffLeaveBO CancelStaffLeaveByStaff(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO objresponse = new ResponseStaffLeaveBO();
            try
            {
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);
                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));

                sqlParam.Add("@Action", DbType.String, objStaffLeaveBO.Action, ParameterDirection.Input);
                sqlParam.Add("@StaffId", DbType.String, objStaffLeaveBO.StaffId, ParameterDirection.Input);
                sqlParam.Add("@LeaveId", DbType.Int32, objStaffLeaveBO.LeaveId, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@CancelBy", DbType.Int32, objStaffLeaveBO.CancelBy, ParameterDirection.Input);

                // The leave-detail parameters are supplied explicitly as DBNull so that each one
                // reaches the procedure as SQL NULL.
                sqlParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@Session", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@Todate", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@Daytype", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@LeaveDuration", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@AdminId", DbType.String, DBNull.Value, ParameterDirection.Input);
                sqlParam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();
                // ExecuteDBQuery runs the procedure without reading a result set; the outcome is
                // known only from the two output parameters.
                exec.ExecuteDBQuery(CommandType.StoredProcedure, "[SchoolApp].[SaveStaffLeave]", sqlParam);
                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));

                objresponse.responseCode = response_code;
                objresponse.responseMessage = response_msg;
                // A completed call always reports a count of 1, and the procedure's code tells the
                // caller whether the cancel took effect.
                objresponse.RecordCount = 1;
                return objresponse;


            }

            catch (Exception e)
            {

                // Any exception, including a missing setting, gives code "0" with its message and
                // a count of 0.
                objresponse.responseCode = "0";
                objresponse.responseMessage = e.Message;
                objresponse.RecordCount = 0;


                return objresponse;
            }
            finally
            {

            }



        }

        #endregion

        #region GET STAFF LEAVE LIST FOR SCHOOL ADMIN
        /// <summary>
        /// Lists leaves for an admin, filtered by AdminId, StaffId and BranchId from the outer
        /// object and by date range and LeaveStatus from StaffLeaveList[0]. The caller must
        /// therefore send at least one list entry even when no date filter is wanted.
        /// </summary>
        public ResponseStaffLeaveBO GetStaffLeaveListForSchoolAdmin(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO response = new ResponseStaffLeaveBO();
            try
            {
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);

                DataSet ds = new DataSet();
                string[] tableNames = { "StaffDetail" };

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                sqlParam.Add("@AdminId", DbType.Int32, objStaffLeaveBO.AdminId, ParameterDirection.Input);
                sqlParam.Add("@StaffId", DbType.Int32, objStaffLeaveBO.StaffId, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.BranchId, ParameterDirection.Input);
                // The date filter is dropped only when both dates are empty strings, which sends
                // both as NULL. If just one is empty, ParseExact throws on "" and the call returns
                // code "0"; a null date is not equal to "" and throws ArgumentNullException in the
                // same way.
                if ((objStaffLeaveBO.StaffLeaveList[0].FromDate == "") && (objStaffLeaveBO.StaffLeaveList[0].Todate == ""))
                {
                    sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@Todate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // A filled range is parsed from day-month-year and sent as year-month-day
                    // text, the same conversion SaveStaffLeave uses.
                    DateTime fromdate = DateTime.ParseExact(objStaffLeaveBO.StaffLeaveList[0].FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todate = DateTime.ParseExact(objStaffLeaveBO.StaffLeaveList[0].Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sqlParam.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sqlParam.Add("@Todate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                sqlParam.Add("@LeaveStatus", DbType.String, objStaffLeaveBO.StaffLeaveList[0].LeaveStatus, ParameterDirection.Input);
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[GetStaffLeaveByAdmin]", ds, tableNames, sqlParam);


                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                List<StaffLeaveList> objStaffLeaveList = new List<StaffLeaveList>();
                if (ds != null)
                {
                    // With rows present, the procedure's code and message are returned together
                    // with the mapped list; with none, the else branch still passes on the
                    // procedure's own code and message but returns a null responseObject.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The admin view adds staff details (StaffName, FatherName, MobileNo1,
                            // DesignationName, StaffCategory) and leaves out CancelDate and
                            // CancelBy. Any listed column missing from the result throws and the
                            // call reports code "0".
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                Todate = Convert.ToString(dr["Todate"]),
                                Daytype = Convert.ToString(dr["Daytype"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                AttachmentType = Convert.ToString(dr["AttachmentType"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                ApprovedRemarks = Convert.ToString(dr["ApprovedRemarks"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                AdminId = Convert.ToString(dr["AdminId"]),
                                AdminName = Convert.ToString(dr["AdminName"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),

                            });
                        }

                        List<StaffLeaveBO> objList1;

                        objList1 = new List<StaffLeaveBO>();
                        objList1.Add(new StaffLeaveBO
                        {

                            StaffLeaveList = objStaffLeaveList,

                        });
                        response.responseCode = response_code;
                        response.responseMessage = response_msg;
                        // RecordCount is the row count of the first result table, so it matches
                        // the number of list entries built above.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = objList1;
                        return response;
                    }

                    else
                    {
                        List<StaffLeaveBO> objList1;

                        objList1 = new List<StaffLeaveBO>();
                        objList1.Add(new StaffLeaveBO
                        {

                            StaffLeaveList = objStaffLeaveList,

                        });
                        response.responseCode = response_code;
                        response.responseMessage = response_msg;
                        // An empty result reports a count of 0 and a null responseObject; the list
                        // built just above is not attached to the response.
                        response.RecordCount = 0;
                        response.responseObject = null;


                        return response;
                    }
                }

                else
                {

                }

            }
            catch (Exception e)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.RecordCount = 0;
                // Errors return code "0" and the exception text with a count of 0.
                response.responseMessage = e.Message;

                return response;
            }
            finally
            {

            }
            return response;
        }

        #endregion

        #region APPROVE STAFF LEAVE BY LEAVE ADMIN
        /// <summary>
        /// Sets the status of one leave. The approver id is taken from CreatedBy and the branch
        /// sent to the procedure from the outer object, while the status, leave id and remarks come
        /// from StaffLeaveList[0]. When the code is "1", every staff member in the returned rows is
        /// told that the leave was reviewed.
        /// </summary>
        public ResponseStaffLeaveBO ApproveStaffLeaveByLeaveAdmin(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO objresponse = new ResponseStaffLeaveBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);
                string[] tableNames = { "Leave User Record" };

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                // The outer CreatedBy is sent as @ApprovedBy, so callers must fill CreatedBy with
                // the approving user's id.
                sqlParam.Add("@ApprovedBy", DbType.Int32, objStaffLeaveBO.CreatedBy, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@LeaveStatus", DbType.String, objStaffLeaveBO.StaffLeaveList[0].LeaveStatus, ParameterDirection.Input);
                sqlParam.Add("@LeaveId", DbType.Int32, objStaffLeaveBO.StaffLeaveList[0].LeaveId, ParameterDirection.Input);
                sqlParam.Add("@ApprovedRemarks", DbType.String, objStaffLeaveBO.StaffLeaveList[0].ApprovedRemarks, ParameterDirection.Input);
                sqlParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result rows list the staff to notify and must contain StaffId and StaffName.
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[ApproveStaffLeave]", ds, tableNames, sqlParam);

                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));

                objresponse.responseCode = response_code;
                objresponse.responseMessage = response_msg;
                objresponse.RecordCount = 1;

                // As in the save call, only a code of exactly "1" triggers notifications; other
                // codes return the procedure's message as is.
                if (response_code == "1")
                {
                    DataSet ds2 = new DataSet();
                    DataTable dt2 = new DataTable();
                    dt2.Columns.Add("StaffId");
                    dt2.Columns.Add("StaffName");
                    dt2.Columns.Add("UsedApp");
                    dt2.Columns.Add("SentNotification");
                    dt2.Columns.Add("NotificationResponse");
                    dt2.Columns.Add("message");
                    dt2.Columns.Add("Title");

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // The message is fixed and names no status, so an approved leave and a
                            // rejected one produce the same text.
                            string Message = "Your request for leave has been reviewed by the competent authority." + "\n" + "Please check your leave status.";
                            dt2.Rows.Add(dr["StaffId"].ToString(), dr["StaffName"].ToString(), "Y", "0", "Not Sent", Message, "SchoolApp Pro");

                        }

                        if (dt2.Rows.Count > 0)
                        {
                            CommonSMSFunction ObjCommonFunction = new CommonSMSFunction();
                            // The notification branch comes from StaffLeaveList[0].BranchId, while
                            // the procedure received the outer BranchId, so callers should keep
                            // the two equal.
                            ObjCommonFunction.SendStaffNotificationOnSchoolAppPro(dt2, "StaffLeave", "app", (int)objStaffLeaveBO.StaffLeaveList[0].BranchId, "StaffLeave");

                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch here sets the count to 1, not 0 as in the list and save methods, so
                // callers must check the code rather than the count.
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.RecordCount = 1;

            }

            finally
            {
            }

            // A single return after try and catch serves both the success path and the error path.
            return objresponse;

        }
        #endregion

        #region GET STAFF LEAVE LIST FOR SCHOOL ADMIN FOR WEB
        /// <summary>
        /// Same inputs, date handling, row mapping and empty-result handling as
        /// GetStaffLeaveListForSchoolAdmin; only the procedure name differs, so a change to one
        /// mapping has to be made in both to keep their responses alike.
        /// </summary>
        public ResponseStaffLeaveBO GetStaffLeaveListForSchoolAdminForWeb(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO response = new ResponseStaffLeaveBO();
            try
            {
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);

                DataSet ds = new DataSet();
                string[] tableNames = { "StaffDetail" };

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                sqlParam.Add("@AdminId", DbType.Int32, objStaffLeaveBO.AdminId, ParameterDirection.Input);
                sqlParam.Add("@StaffId", DbType.Int32, objStaffLeaveBO.StaffId, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.BranchId, ParameterDirection.Input);
                // Both dates empty means no date filter; exactly one empty, or either null, throws
                // during parsing and returns code "0".
                if ((objStaffLeaveBO.StaffLeaveList[0].FromDate == "") && (objStaffLeaveBO.StaffLeaveList[0].Todate == ""))
                {
                    sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@Todate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime fromdate = DateTime.ParseExact(objStaffLeaveBO.StaffLeaveList[0].FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todate = DateTime.ParseExact(objStaffLeaveBO.StaffLeaveList[0].Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sqlParam.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sqlParam.Add("@Todate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                sqlParam.Add("@LeaveStatus", DbType.String, objStaffLeaveBO.StaffLeaveList[0].LeaveStatus, ParameterDirection.Input);
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The web variant of the admin procedure fills the first result table read below.
                exec.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[GetStaffLeaveByAdminForWeb]", ds, tableNames, sqlParam);


                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                List<StaffLeaveList> objStaffLeaveList = new List<StaffLeaveList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rows are mapped column by column as in the admin list; a DBNull in
                            // an integer column throws and ends the call in the catch.
                            objStaffLeaveList.Add(new StaffLeaveList
                            {
                                LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                Todate = Convert.ToString(dr["Todate"]),
                                Daytype = Convert.ToString(dr["Daytype"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                AttachmentType = Convert.ToString(dr["AttachmentType"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                ApprovedRemarks = Convert.ToString(dr["ApprovedRemarks"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                AdminId = Convert.ToString(dr["AdminId"]),
                                AdminName = Convert.ToString(dr["AdminName"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),

                            });
                        }

                        List<StaffLeaveBO> objList1;

                        objList1 = new List<StaffLeaveBO>();
                        objList1.Add(new StaffLeaveBO
                        {

                            StaffLeaveList = objStaffLeaveList,

                        });
                        response.responseCode = response_code;
                        response.responseMessage = response_msg;
                        // RecordCount equals the number of mapped rows, and the code and message
                        // come from the procedure.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseObject = objList1;
                        return response;
                    }

                    else
                    {
                        List<StaffLeaveBO> objList1;

                        objList1 = new List<StaffLeaveBO>();
                        objList1.Add(new StaffLeaveBO
                        {

                            StaffLeaveList = objStaffLeaveList,

                        });
                        response.responseCode = response_code;
                        response.responseMessage = response_msg;
                        // An empty result keeps the procedure's code and message, with a count of
                        // 0 and a null responseObject.
                        response.RecordCount = 0;
                        response.responseObject = null;


                        return response;
                    }
                }

                else
                {

                }

            }
            catch (Exception e)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.RecordCount = 0;
                // Errors return code "0" with the exception text and a count of 0.
                response.responseMessage = e.Message;

                return response;
            }
            finally
            {

            }
            return response;
        }
        #endregion

        #region APPROVE OR CANCEL STAFF LEAVE
        /// <summary>
        /// Sets one status on a batch of leaves in one call. Every entry of StaffLeaveList
        /// contributes its LeaveId to a table-valued parameter, and the status and remarks come
        /// from the outer Status and LeaveStatusRemarks rather than from list entries. No
        /// notifications are sent.
        /// </summary>
        public ResponseStaffLeaveBO ApproveOrCancelLeaveOfStaff(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO objresponse = new ResponseStaffLeaveBO();
            try
            {
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);

                DataTable dt = new DataTable();
                // The column is added without a type, so the DataTable holds the ids as strings. A
                // structured parameter maps columns by position, so this single column must line
                // up with the table type the procedure declares.
                dt.Columns.Add("LeaveId");
                // A null StaffLeaveList throws here and returns code "0"; an empty list sends a
                // table with no rows. Duplicate ids are passed on as they are.
                foreach (StaffLeaveList obj in objStaffLeaveBO.StaffLeaveList)
                {


                    dt.Rows.Add(obj.LeaveId);
                }

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                sqlParam.Add("@ApprovedBy", DbType.Int32, objStaffLeaveBO.CreatedBy, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@LeaveStatus", DbType.String, objStaffLeaveBO.Status, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured sends the whole DataTable as one table-valued
                // parameter instead of one call per leave.
                sqlParam.AddSQL("@LeaveId", SqlDbType.Structured, dt, ParameterDirection.Input);
                sqlParam.Add("@ApprovedRemarks", DbType.String, objStaffLeaveBO.LeaveStatusRemarks, ParameterDirection.Input);


                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                DataSet ds = new DataSet();

                // No result set is read; the outcome comes only from @Rcode and @Rmessage.
                exec.ExecuteDBQuery(CommandType.StoredProcedure, "[SchoolApp].[ApproveOrCancelLeaveOfStaff]", sqlParam);

                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));

                objresponse.responseCode = response_code;
                objresponse.responseMessage = response_msg;
                // A count of 1 is reported however many leave ids were sent.
                objresponse.RecordCount = 1;

            }
            catch (Exception e)
            {

                objresponse.responseCode = "0";
                objresponse.responseMessage = e.Message;
                // Failures also report a count of 1, so only the code tells success from failure.
                objresponse.RecordCount = 1;



            }
            finally
            {
            }


            return objresponse;
        }

        #endregion

        #region ApproveOrCancelLeaveOfStaffByAdmin
        /// <summary>
        /// Same batch shape as ApproveOrCancelLeaveOfStaff (ids from every list entry, status and
        /// remarks from the outer object) but run through the admin procedure.
        /// </summary>
        public ResponseStaffLeaveBO ApproveOrCancelLeaveOfStaffByAdmin(StaffLeaveBO objStaffLeaveBO)
        {
            ResponseStaffLeaveBO objresponse = new ResponseStaffLeaveBO();
            try
            {
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);

                DataTable dt = new DataTable();
                // One untyped LeaveId column, filled positionally, forms the rows of the
                // structured parameter below.
                dt.Columns.Add("LeaveId");
                // Every entry contributes a row, so the batch size equals the list length; a null
                // list throws and returns code "0".
                foreach (StaffLeaveList obj in objStaffLeaveBO.StaffLeaveList)
                {


                    dt.Rows.Add(obj.LeaveId);
                }

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                sqlParam.Add("@ApprovedBy", DbType.Int32, objStaffLeaveBO.CreatedBy, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objStaffLeaveBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@LeaveStatus", DbType.String, objStaffLeaveBO.Status, ParameterDirection.Input);
                // The DataTable goes out as one table-valued parameter.
                sqlParam.AddSQL("@LeaveId", SqlDbType.Structured, dt, ParameterDirection.Input);
                sqlParam.Add("@ApprovedRemarks", DbType.String, objStaffLeaveBO.LeaveStatusRemarks, ParameterDirection.Input);


                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                DataSet ds = new DataSet();

                // Executed without reading rows; the code and message are taken from the output
                // parameters.
                exec.ExecuteDBQuery(CommandType.StoredProcedure, "[SchoolApp].[ApproveOrCancelLeaveOfStaffByAdmin]", sqlParam);

                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));

                objresponse.responseCode = response_code;
                objresponse.responseMessage = response_msg;
                // The count stays 1 regardless of how many leaves were in the batch.
                objresponse.RecordCount = 1;

            }
            catch (Exception e)
            {

                objresponse.responseCode = "0";
                objresponse.responseMessage = e.Message;
                // The catch also reports a count of 1, with code "0" and the exception text.
                objresponse.RecordCount = 1;



            }
            finally
            {
            }


            return objresponse;
        }
        #endregion

        #region ModelStaffMigrationFromOneBranchToAnotherBranch
        /// <summary>
        /// Moves a staff member from FromBranchId to ToBranchId through a procedure in the Examptc
        /// schema and returns the generic ResponseClass instead of ResponseStaffLeaveBO.
        /// </summary>
        public CommonClass.ResponseClass<object> ModelStaffMigrationFromOneBranchToAnotherBranch(ModelStaffMigration objStaffBO)
        {
            try
            {
                Hashtable Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor exec = new CommandExecutor(((string)Settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // The label names the first result table, but the filled DataSet is not read after
                // the call.
                string[] tableNames = { "Leave Permissions" };

                SpParameters sqlParam = new SpParameters((RdbmsType.SqlServer));
                // The StaffId on the model is sent as @OldStaffId.
                sqlParam.Add("@OldStaffId", DbType.Int32, objStaffBO.StaffId, ParameterDirection.Input);
                sqlParam.Add("@FromBranchId", DbType.Int32, objStaffBO.FromBranchId, ParameterDirection.Input);
                sqlParam.Add("@ToBranchId", DbType.Int32, objStaffBO.ToBranchId, ParameterDirection.Input);
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exec.ExecuteDataSet(CommandType.StoredProcedure, "Examptc.ModelStaffMigrationFromOneBranchToAnotherBranch", ds, tableNames, sqlParam);
                string response_code = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string response_msg = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                // The constructor arguments are message, code and count, in that order; the count
                // is fixed at 1.
                ResponseClass<object> response = new ResponseClass<object>(response_msg, response_code, 1);
                return response;
            }
            catch (Exception ex)
            {
                // Errors return the exception message with code "0", also with a count of 1, so
                // callers must check the code and not the count.
                ResponseClass<object> response = new ResponseClass<object>(ex.Message, "0", 1);
                return response;
            }
        }
        #endregion
    }
}
