/*
 * Wraps SQL Server stored procedures for staff leave: listing leave types, counting the leave a
 * date range would use, saving, cancelling, listing and approving leave requests. Every method
 * follows the same path. It reads the connection string from the application-wide "Setting" table,
 * builds an SpParameters list of inputs plus an @Rcode/@Rmessage output pair, runs one procedure
 * through CommandExecutor, then maps rows of the first result table into a list inside a
 * ResponseClass. Dates arrive as dd-MM-yyyy strings and are sent on as yyyy-MM-dd strings. Every
 * exception is caught and returned as code "0" with its message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Leave.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Runtime.Remoting.Channels;
using System.Web;

namespace BusinessLayer.Leave.API
{
    public class LeaveMasterCommon
    {
        /// Singleton Insttance
        static LeaveMasterCommon objLeaveMaster = null;

        /// <summary>
        /// Entry point for callers: it builds the instance on first access and returns that same
        /// object afterwards. The class keeps no state between calls, because each method builds
        /// its own executor and parameters.
        /// </summary>
        public static LeaveMasterCommon _getInstance
        {
            get
            {
                // The null check makes construction happen only on the first read; every later
                // read skips straight to the return.
                if (objLeaveMaster == null)
                {
                    objLeaveMaster = new LeaveMasterCommon();
                }
                return objLeaveMaster;
            }
        }

        /// <summary>
        /// Lists the leave types of one branch as Id/LeaveTypeName pairs. BranchId is the only
        /// property of the business object that it reads.
        /// </summary>
        public ResponseClass<LeaveTypeList> GetLeaveTypeNew(LeaveMasterCommonBO objLeaveMasterBO)
        {
            ResponseClass<LeaveTypeList> outputResponseClass = new ResponseClass<LeaveTypeList>();
            try
            {

                Hashtable _htable = new Hashtable();
                // The connection string is looked up again on every call. If HttpContext.Current
                // or the Application["Setting"] entry is null, the NullReferenceException is
                // raised inside the try and comes back as code "0" with its message.
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // This name labels the first table filled into ds. The code below reads that table
                // by index 0, not by this name.
                String[] TableNames = { "Leave Type List" };

                // The parameter list is built for SQL Server. Each call makes a fresh list, so no
                // parameter values carry over between requests.
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);

                #region Output Parameter
                // Both output parameters must be added before the call so that the procedure can
                // write a status code and text into them. They are read back right after
                // execution.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                // The procedure's first result set lands in ds as table 0.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[Quaretia].[GetLeaveTypeNew]", ds, TableNames, parameters);

                // Convert.ToString turns a null into an empty string, so rCode and rMessage are
                // never null. Codes are compared as strings, so success is "1", not the integer 1.
                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // The list is created before the branches so that every non-exception path returns
                // a list, never null, even when it is empty.
                List<LeaveTypeList> lst = new List<LeaveTypeList>();

                if (ds != null)
                {
                    // Only the row count decides the outcome. With at least one row, the
                    // procedure's own code and message are passed through. With none, the result
                    // is "0" and "Record not found", whatever @Rcode said. ds.Tables[0] throws
                    // IndexOutOfRangeException if the procedure returned no result set, and that
                    // ends in the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull Id makes Convert.ToInt32 throw InvalidCastException, which
                            // abandons the whole list through the catch. A DBNull LeaveTypeName
                            // becomes an empty string.
                            lst.Add(new LeaveTypeList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                LeaveTypeName = Convert.ToString(dr["LeaveTypeName"]),

                            });
                        }
                        outputResponseClass.responseCode = rCode;
                        outputResponseClass.responseMessage = rMessage;
                        // recordCount mirrors the list length, so three returned rows give
                        // recordCount 3.
                        outputResponseClass.recordCount = lst.Count;
                        outputResponseClass.responseObject = lst;
                    }
                    else
                    {
                        // An empty result still returns an empty list rather than null, so callers
                        // can enumerate responseObject without a null check on this path.
                        outputResponseClass.responseCode = "0";
                        outputResponseClass.responseMessage = "Record not found";
                        outputResponseClass.recordCount = 0;
                        outputResponseClass.responseObject = lst;

                    }
                }
                else
                {
                    outputResponseClass.responseCode = "0";
                    outputResponseClass.responseMessage = "Record not found";
                    outputResponseClass.recordCount = 0;
                    outputResponseClass.responseObject = lst;
                }



            }
            catch (Exception ex)
            {
                // On failure responseObject becomes null rather than an empty list, and
                // recordCount keeps whatever the new ResponseClass held. Callers must check
                // responseCode before using the list.
                outputResponseClass.responseCode = "0";
                outputResponseClass.responseMessage = ex.Message;
                outputResponseClass.responseObject = null;
                return outputResponseClass;
            }
            return outputResponseClass;
        }


        /// <summary>
        /// Asks the procedure how much leave a staff member, leave type and date range would count.
        /// The answer comes back as a single number, rounded to one decimal place, inside a
        /// one-element list.
        /// </summary>
        public ResponseClass<LeaveApplyCount> GetCheckLeaveStatusForAppliedDate(LeaveMasterCommonBO objLeaveMasterBO)
        {
            ResponseClass<LeaveApplyCount> outputResponseClass = new ResponseClass<LeaveApplyCount>();
            try
            {

                Hashtable _htable = new Hashtable();
                // Same per-call connection lookup as in GetLeaveTypeNew; a missing HttpContext or
                // Setting entry ends in the catch below.
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] TableNames = { "Leave Count List" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Branch, staff and leave type travel as Int32. Their values are taken from the
                // business object without any range check here.
                parameters.Add("@BranchId", DbType.Int32, objLeaveMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int32, objLeaveMasterBO.StaffId, ParameterDirection.Input);
                parameters.Add("@LeaveTypeId", DbType.Int32, objLeaveMasterBO.LeaveTypeId, ParameterDirection.Input);

                // ParseExact with the invariant culture accepts only the dd-MM-yyyy shape. A null,
                // empty or differently shaped FromDate or ToDate throws here, and the procedure is
                // then never called.
                DateTime FromDate = DateTime.ParseExact(objLeaveMasterBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime ToDate = DateTime.ParseExact(objLeaveMasterBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                // Dates are sent as yyyy-MM-dd text under DbType.String, so an input with day 07
                // and month 11 leaves as yyyy-11-07. FromDateStatus and ToDateStatus are passed
                // through unchanged.
                parameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parameters.Add("@FromDateStatus", DbType.String, objLeaveMasterBO.FromDateStatus, ParameterDirection.Input);
                parameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parameters.Add("@ToDateStatus", DbType.String, objLeaveMasterBO.ToDateStatus, ParameterDirection.Input);


                #region Output Parameter
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                executor.ExecuteDataSet(CommandType.StoredProcedure, "[Quaretia].[GetCheckLeaveStatusForAppliedDate]", ds, TableNames, parameters);

                // Reads the outputs only after ExecuteDataSet returns, since the procedure fills
                // them during that call.
                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<LeaveApplyCount> lst = new List<LeaveApplyCount>();
                // Unlike the list methods, this one checks the procedure's code first. Any code
                // other than "1" gives code "0" with the procedure's own message and an empty
                // list, even if rows came back.
                if(rCode == "1")
                {
                    // Only the first row is read and any further rows are ignored, which is why
                    // recordCount is fixed at 1 below.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Math.Round on a decimal rounds midpoints to the even neighbour, so 1.75
                        // becomes 1.8 but 2.25 becomes 2.2. A DBNull LeaveCount throws and lands
                        // in the catch.
                        lst.Add(new LeaveApplyCount()
                        {
                            LeaveCount = Math.Round(Convert.ToDecimal(ds.Tables[0].Rows[0]["LeaveCount"]), 1),
                        });
                        outputResponseClass.responseCode = rCode;
                        outputResponseClass.responseMessage = rMessage;
                        outputResponseClass.recordCount = 1;
                        outputResponseClass.responseObject = lst;
                    }
                    else
                    {
                        // Code "1" with no rows is reported as code "0" and "Record not found",
                        // replacing the procedure's message.
                        outputResponseClass.responseCode = "0";
                        outputResponseClass.responseMessage = "Record not found";
                        outputResponseClass.recordCount = 0;
                        outputResponseClass.responseObject = lst;

                    }
                }
                else
                {
                    outputResponseClass.responseCode = "0";
                    outputResponseClass.responseMessage = rMessage;
                    outputResponseClass.recordCount = 0;
                    outputResponseClass.responseObject = lst;
                }

            }
            catch (Exception ex)
            {
                // On failure recordCount is left as initialised and responseObject is null.
                outputResponseClass.responseCode = "0";
                outputResponseClass.responseMessage = ex.Message;
                outputResponseClass.responseObject = null;
                return outputResponseClass;
            }
            return outputResponseClass;
        }




        public ResponseClass<StaffCommonLeaveBO> SaveCommonLeave(StaffCommonLeaveBO objStaffCommonLeave)
        {
            ResponseClass<StaffCommonLeaveBO> outputResponseClass = new ResponseClass<StaffCommonLeaveBO>();
            try
            {
                Hashtable _htable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                // All inputs come from the caller's StaffCommonLeaveBO except @IpAddress, which is
                // computed at save time.
                parameters.Add("@LeaveTypeId", DbType.Int32, objStaffCommonLeave.LeaveTypeId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStaffCommonLeave.BranchId, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int32, objStaffCommonLeave.StaffId, ParameterDirection.Input);
                parameters.Add("@Session", DbType.String, objStaffCommonLeave.Session, ParameterDirection.Input);

                // Both dates are parsed before the procedure runs. An unparsable date throws here,
                // so nothing is saved and the caller gets code "0" with the parse error message.
                DateTime FromDate = DateTime.ParseExact(objStaffCommonLeave.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                DateTime ToDate = DateTime.ParseExact(objStaffCommonLeave.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                parameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parameters.Add("@FromDateStatus", DbType.String, objStaffCommonLeave.FromDateStatus, ParameterDirection.Input);
                parameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parameters.Add("@ToDateStatus", DbType.String, objStaffCommonLeave.ToDateStatus, ParameterDirection.Input);
                // Attachment and AttachmentType are passed as plain strings with no check on size
                // or content in this method.
                parameters.Add("@Attachment", DbType.String, objStaffCommonLeave.Attachment, ParameterDirection.Input);
                parameters.Add("@AttachmentType", DbType.String, objStaffCommonLeave.AttachmentType, ParameterDirection.Input);
                parameters.Add("@LeaveDuration", DbType.String, objStaffCommonLeave.LeaveDuration, ParameterDirection.Input);
                parameters.Add("@Reason", DbType.String, objStaffCommonLeave.Reason, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objStaffCommonLeave.CreatedBy, ParameterDirection.Input);
                // The address comes from CommonMethods.GetIPAddress for the current request, not
                // from the business object.
                parameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                #region Output Parameter
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                // ExecuteDBQuery runs the procedure without filling a DataSet, so only the output
                // parameters carry the result.
                executor.ExecuteDBQuery(CommandType.StoredProcedure, "[SchoolApp].[SaveCommonStaffLeave]", parameters);

                String rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                String rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // The procedure's code and message are returned unchanged on every non-exception
                // path. The branch below only decides recordCount: 1 when the code is "1",
                // otherwise 0.
                outputResponseClass.responseMessage = rmessage;
                outputResponseClass.responseCode = rcode;
                List<StaffCommonLeaveBO> lst = new List<StaffCommonLeaveBO>();
                if (rcode == "1")
                {
                    outputResponseClass.responseCode = rcode;
                    outputResponseClass.recordCount = 1;
                    outputResponseClass.responseObject = lst;
                    outputResponseClass.responseMessage = rmessage;
                }
                else
                {
                    outputResponseClass.responseObject = lst;
                    outputResponseClass.responseCode = rcode;
                    outputResponseClass.recordCount = 0;
                    outputResponseClass.responseMessage = rmessage;
                }

            }
            catch (Exception ex)
            {
                // This catch sets only code "0" and the exception message, so responseObject and
                // recordCount keep the values the new ResponseClass started with.
                StackTrace frame = new StackTrace();
                outputResponseClass.responseCode = "0";
                outputResponseClass.responseMessage = ex.Message;
            }
            return outputResponseClass;
        }
        /// <summary>
        /// Lists every leave request of one staff member in one branch, mapping each row of the
        /// first result table into a StaffCommonLeaveList.
        /// </summary>
        public ResponseClass<StaffCommonLeaveList> GetStaffCommonLeaveByStaffId(StaffCommonLeaveBO objStaffCommonLeave)
        {
            ResponseClass<StaffCommonLeaveList> outputResponseClass = new ResponseClass<StaffCommonLeaveList>();
            try
            {

                Hashtable _htable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] TableNames = { "StaffLeaveDetail" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Only StaffId and BranchId filter the query; any other properties of the business
                // object are ignored here.
                parameters.Add("@StaffId", DbType.Int32, objStaffCommonLeave.StaffId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStaffCommonLeave.BranchId, ParameterDirection.Input);

                #region Output Parameter
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                executor.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[GetStaffCommonLeaveByStaffId]", ds, TableNames, parameters);

                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<StaffCommonLeaveList> lst = new List<StaffCommonLeaveList>();

                if (ds != null)
                {
                    // As in GetLeaveTypeNew, the row count alone decides the outcome. Rows bring
                    // back the procedure's code and message; no rows give "0" and "Record not
                    // found".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Some column names differ from the property names: LeaveTypeName
                            // fills LeaveType and Reason fills Remarks. The three id columns go
                            // through Convert.ToInt32 and throw on DBNull, while every other
                            // column becomes a string, with DBNull turning into an empty one. A
                            // missing column throws ArgumentException. Either failure drops the
                            // whole list through the catch.
                            lst.Add(new StaffCommonLeaveList()
                            {
                                LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                Todate = Convert.ToString(dr["Todate"]),
                                FromDateStatus = Convert.ToString(dr["FromDateStatus"]),
                                ToDateStatus = Convert.ToString(dr["ToDateStatus"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                AttachmentType = Convert.ToString(dr["AttachmentType"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                LeaveType = Convert.ToString(dr["LeaveTypeName"]),
                                Remarks = Convert.ToString(dr["Reason"]),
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
                        // For three mapped rows the response carries the procedure's code and
                        // message with recordCount 3.
                        outputResponseClass.responseCode = rCode;
                        outputResponseClass.responseMessage = rMessage;
                        outputResponseClass.recordCount = lst.Count;
                        outputResponseClass.responseObject = lst;
                    }
                    else
                    {
                        outputResponseClass.responseCode = "0";
                        outputResponseClass.responseMessage = "Record not found";
                        outputResponseClass.recordCount = 0;
                        outputResponseClass.responseObject = lst;

                    }
                }
                else
                {
                    outputResponseClass.responseCode = "0";
                    outputResponseClass.responseMessage = "Record not found";
                    outputResponseClass.recordCount = 0;
                    outputResponseClass.responseObject = lst;
                }



            }
            catch (Exception ex)
            {
                // Returns code "0", zero records and a null list with the exception message.
                StackTrace frame = new StackTrace();
                outputResponseClass.responseCode = "0";
                outputResponseClass.recordCount = 0;
                outputResponseClass.responseObject = null;
                outputResponseClass.responseMessage = ex.Message;
            }
            return outputResponseClass;
        }


        /// <summary>
        /// Sends the inputs that identify one leave request (LeaveId, StaffId, BranchId), together
        /// with CancelBy and the current IP address, to the cancel procedure. It then returns
        /// whatever leave rows that procedure sends back.
        /// </summary>
        public ResponseClass<StaffCommonLeaveList> CancelStaffCommonLeaveByStaff(StaffCommonLeaveList objStaffCommonLeaveBO)
        {
            ResponseClass<StaffCommonLeaveList> outputResponseClass = new ResponseClass<StaffCommonLeaveList>();
            try
            {

                DataSet ds = new System.Data.DataSet();
                String[] TableName = { "StaffLeaveDetail" };
                Hashtable _htable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // StaffId is bound here as DbType.String, while LeaveId, BranchId and CancelBy are
                // bound as Int32.
                parameters.Add("@StaffId", DbType.String, objStaffCommonLeaveBO.StaffId, ParameterDirection.Input);
                parameters.Add("@LeaveId", DbType.Int32, objStaffCommonLeaveBO.LeaveId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStaffCommonLeaveBO.BranchId, ParameterDirection.Input);
                parameters.Add("@CancelBy", DbType.Int32, objStaffCommonLeaveBO.CancelBy, ParameterDirection.Input);
                parameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                #region Output Parameter
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                // One call both submits the cancellation inputs and fills ds. The rows mapped
                // below come from that same execution.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[CancelStaffCommonLeaveByStaffId]", ds, TableName, parameters);


                // The outputs are read after execution, as in the other methods; rMessege holds
                // the procedure's message text.
                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessege = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<StaffCommonLeaveList> lst = new List<StaffCommonLeaveList>();

                if (ds != null)
                {
                    // If no rows come back, the response becomes "0" and "Record not found" even
                    // when @Rcode was "1". A caller therefore sees the procedure's own code only
                    // when at least one row was returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The mapping matches GetStaffCommonLeaveByStaffId column for column.
                            // A change to the procedure's column list must be made in both places,
                            // or the indexer throws for the missing column.
                            lst.Add(new StaffCommonLeaveList()
                            {
                                LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                Todate = Convert.ToString(dr["Todate"]),
                                FromDateStatus = Convert.ToString(dr["FromDateStatus"]),
                                ToDateStatus = Convert.ToString(dr["ToDateStatus"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                AttachmentType = Convert.ToString(dr["AttachmentType"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                LeaveType = Convert.ToString(dr["LeaveTypeName"]),
                                Remarks = Convert.ToString(dr["Reason"]),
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
                        // Success returns the mapped rows with the procedure's code and message,
                        // and recordCount equal to the row count.
                        outputResponseClass.responseCode = rCode;
                        outputResponseClass.responseMessage = rMessege;
                        outputResponseClass.recordCount = lst.Count;
                        outputResponseClass.responseObject = lst;

                    }
                    else
                    {
                        outputResponseClass.responseCode = "0";
                        outputResponseClass.responseMessage = "Record not found";
                        outputResponseClass.recordCount = 0;
                        outputResponseClass.responseObject = lst;

                    }
                }
                else
                {
                    outputResponseClass.responseCode = "0";
                    outputResponseClass.responseMessage = "Record not found";
                    outputResponseClass.recordCount = 0;
                    outputResponseClass.responseObject = lst;
                }

            }
            catch (Exception ex)
            {

                // This catch leaves responseObject as the new ResponseClass had it, while the
                // other list methods set it to null.
                outputResponseClass.responseCode = "0";
                outputResponseClass.responseMessage = ex.Message;
                outputResponseClass.recordCount = 0;
            }
            return outputResponseClass;
        }


        /// <summary>
        /// Lists leave requests for an admin view, filtered by staff, branch, LeaveStatus,
        /// AppAccessId and an optional date range.
        /// </summary>
        public ResponseClass<StaffCommonLeaveList> GetStaffCommonLeaveByAdmin(StaffCommonLeaveAdminBO objStaffCommonLeave)
        {
            ResponseClass<StaffCommonLeaveList> outputResponseClass = new ResponseClass<StaffCommonLeaveList>();
            try
            {

                Hashtable _htable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] TableNames = { "StaffLeaveDetail" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@StaffId", DbType.Int32, objStaffCommonLeave.StaffId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStaffCommonLeave.BranchId, ParameterDirection.Input);

                // The date filter is dropped only when both dates are null or empty, and then both
                // parameters go as DBNull. If just one date is given, the else branch still parses
                // the empty one, ParseExact throws, and the catch returns code "0".
                if (string.IsNullOrEmpty(objStaffCommonLeave.FromDate) && string.IsNullOrEmpty(objStaffCommonLeave.ToDate))
                {
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime FromDate = DateTime.ParseExact(objStaffCommonLeave.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objStaffCommonLeave.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                parameters.Add("@LeaveStatus", DbType.String, objStaffCommonLeave.LeaveStatus, ParameterDirection.Input);
                // AppAccessId is bound as a string here and sent together with LeaveStatus.
                parameters.Add("@AppAccessId", DbType.String, objStaffCommonLeave.AppAccessId, ParameterDirection.Input);
                #region Output Parameter
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                // The first result set fills ds table 0, which is read below.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[GetStaffCommonLeaveByAdmin]", ds, TableNames, parameters);

                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<StaffCommonLeaveList> lst = new List<StaffCommonLeaveList>();


                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This mapping differs from the staff-side one. It omits LeaveType,
                            // CancelDate and CancelBy, and it adds ShowBtnApprove and
                            // ShowBtnCancel as integers, which throw on DBNull like the id
                            // columns. Unmapped properties keep their default values.
                            lst.Add(new StaffCommonLeaveList()
                            {
                                LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                Todate = Convert.ToString(dr["Todate"]),
                                FromDateStatus = Convert.ToString(dr["FromDateStatus"]),
                                ToDateStatus = Convert.ToString(dr["ToDateStatus"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                AttachmentType = Convert.ToString(dr["AttachmentType"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                Remarks = Convert.ToString(dr["Reason"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                ApprovedRemarks = Convert.ToString(dr["ApprovedRemarks"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                AdminId = Convert.ToString(dr["AdminId"]),
                                AdminName = Convert.ToString(dr["AdminName"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),
                                ShowBtnApprove = Convert.ToInt32(dr["ShowBtnApprove"]),
                                ShowBtnCancel = Convert.ToInt32(dr["ShowBtnCancel"]),
                            });
                        }
                        // With rows present, the procedure's code and message are passed through
                        // untouched.
                        outputResponseClass.responseCode = rCode;
                        outputResponseClass.responseMessage = rMessage;
                        outputResponseClass.recordCount = lst.Count;
                        outputResponseClass.responseObject = lst;
                    }
                    else
                    {
                        outputResponseClass.responseCode = "0";
                        outputResponseClass.responseMessage = "Record not found";
                        outputResponseClass.recordCount = 0;
                        outputResponseClass.responseObject = lst;

                    }
                }
                else
                {
                    outputResponseClass.responseCode = "0";
                    outputResponseClass.responseMessage = "Record not found";
                    outputResponseClass.recordCount = 0;
                    outputResponseClass.responseObject = lst;
                }



            }
            catch (Exception ex)
            {
                // Returns code "0", zero records and a null list with the exception message.
                StackTrace frame = new StackTrace();
                outputResponseClass.responseCode = "0";
                outputResponseClass.recordCount = 0;
                outputResponseClass.responseObject = null;
                outputResponseClass.responseMessage = ex.Message;
            }
            return outputResponseClass;
        }


        /// <summary>
        /// The same admin listing as GetStaffCommonLeaveByAdmin, but keyed by AdminId in place of
        /// AppAccessId. Each row also carries staff name, father name, first mobile number,
        /// designation and category.
        /// </summary>
        public ResponseClass<StaffCommonLeaveList> GetStaffCommonLeaveByAdminNew(StaffCommonLeaveAdminBO objStaffCommonLeave)
        {
            ResponseClass<StaffCommonLeaveList> outputResponseClass = new ResponseClass<StaffCommonLeaveList>();
            try
            {

                Hashtable _htable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] TableNames = { "StaffLeaveDetail" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@AdminId", DbType.Int32, objStaffCommonLeave.AdminId, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int32, objStaffCommonLeave.StaffId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStaffCommonLeave.BranchId, ParameterDirection.Input);

                // Same date rule as GetStaffCommonLeaveByAdmin: when both dates are empty there is
                // no date filter, and when only one is empty ParseExact still runs and fails into
                // the catch.
                if (string.IsNullOrEmpty(objStaffCommonLeave.FromDate) && string.IsNullOrEmpty(objStaffCommonLeave.ToDate))
                {
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime FromDate = DateTime.ParseExact(objStaffCommonLeave.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objStaffCommonLeave.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                // Only LeaveStatus follows the dates; no access id is sent to this procedure.
                parameters.Add("@LeaveStatus", DbType.String, objStaffCommonLeave.LeaveStatus, ParameterDirection.Input);
                #region Output Parameter
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                executor.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[GetStaffCommonLeaveByAdminNew]", ds, TableNames, parameters);

                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<StaffCommonLeaveList> lst = new List<StaffCommonLeaveList>();


                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This mapping includes LeaveType but not the ShowBtn flags,
                            // CancelDate or CancelBy. The five staff columns at the end must exist
                            // in the result set, or the whole call fails with ArgumentException.
                            lst.Add(new StaffCommonLeaveList()
                            {
                                LeaveId = Convert.ToInt32(dr["LeaveId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                Todate = Convert.ToString(dr["Todate"]),
                                FromDateStatus = Convert.ToString(dr["FromDateStatus"]),
                                ToDateStatus = Convert.ToString(dr["ToDateStatus"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                AttachmentType = Convert.ToString(dr["AttachmentType"]),
                                LeaveDuration = Convert.ToString(dr["LeaveDuration"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                LeaveType = Convert.ToString(dr["LeaveTypeName"]),
                                Remarks = Convert.ToString(dr["Reason"]),
                                ApprovedBy = Convert.ToString(dr["ApprovedBy"]),
                                ApprovedRemarks = Convert.ToString(dr["ApprovedRemarks"]),
                                ApprovedDate = Convert.ToString(dr["ApprovedDate"]),
                                AdminId = Convert.ToString(dr["AdminId"]),
                                AdminName = Convert.ToString(dr["AdminName"]),
                                ApplyDate = Convert.ToString(dr["ApplyDate"]),

                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            });
                        }
                        // For rows present, recordCount equals the number of mapped requests.
                        outputResponseClass.responseCode = rCode;
                        outputResponseClass.responseMessage = rMessage;
                        outputResponseClass.recordCount = lst.Count;
                        outputResponseClass.responseObject = lst;
                    }
                    else
                    {
                        outputResponseClass.responseCode = "0";
                        outputResponseClass.responseMessage = "Record not found";
                        outputResponseClass.recordCount = 0;
                        outputResponseClass.responseObject = lst;

                    }
                }
                else
                {
                    outputResponseClass.responseCode = "0";
                    outputResponseClass.responseMessage = "Record not found";
                    outputResponseClass.recordCount = 0;
                    outputResponseClass.responseObject = lst;
                }



            }
            catch (Exception ex)
            {
                // Returns code "0", zero records and a null list with the exception message.
                StackTrace frame = new StackTrace();
                outputResponseClass.responseCode = "0";
                outputResponseClass.recordCount = 0;
                outputResponseClass.responseObject = null;
                outputResponseClass.responseMessage = ex.Message;
            }
            return outputResponseClass;
        }

        /// <summary>
        /// Sends one leave request's new LeaveStatus and the admin's remarks to the
        /// approve-or-cancel procedure, identified by LeaveId, BranchId and AppAccessId.
        /// </summary>
        public ResponseClass<StaffCommonLeaveList> ApproveStaffCommonLeaveByAdmin(StaffCommonLeaveAdminBO objStaffCommonLeave)
        {
            ResponseClass<StaffCommonLeaveList> outputResponseClass = new ResponseClass<StaffCommonLeaveList>();
            try
            {

                Hashtable _htable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] TableNames = { "StaffLeaveDetail" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // AppAccessId is bound as Int32 here, so a value that cannot convert to an integer
                // fails when the command executes and is caught below.
                parameters.Add("@AppAccessId", DbType.Int32, objStaffCommonLeave.AppAccessId, ParameterDirection.Input);
                parameters.Add("@LeaveId", DbType.Int32, objStaffCommonLeave.LeaveId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStaffCommonLeave.BranchId, ParameterDirection.Input);
                parameters.Add("@Remarks", DbType.String, objStaffCommonLeave.Remarks, ParameterDirection.Input);
                parameters.Add("@LeaveStatus", DbType.String, objStaffCommonLeave.LeaveStatus, ParameterDirection.Input);
                #region Output Parameter
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                #endregion

                // The outcome below is taken only from the output parameters, not from the rows in
                // ds.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "[SchoolApp].[ApproveOrCancelStaffCommonLeave]", ds, TableNames, parameters);

                string rRMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                string rCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                List<StaffCommonLeaveList> lst = new List<StaffCommonLeaveList>();
                // Both branches return the procedure's code and message with an empty list, so
                // recordCount is always 0. Callers tell success from failure by responseCode
                // alone.
                if (rCode == "1")
                {
                    outputResponseClass.responseCode = rCode;
                    outputResponseClass.responseMessage = rRMessage;
                    outputResponseClass.recordCount = lst.Count;
                    outputResponseClass.responseObject = lst;
                }
                else
                {
                    outputResponseClass.responseCode = rCode;
                    outputResponseClass.responseMessage = rRMessage;
                    outputResponseClass.recordCount = lst.Count;
                    outputResponseClass.responseObject = lst;

                }

            }
            catch (Exception ex)
            {
                // Returns code "0", zero records and a null list with the exception message.
                StackTrace frame = new StackTrace();
                outputResponseClass.responseCode = "0";
                outputResponseClass.recordCount = 0;
                outputResponseClass.responseObject = null;
                outputResponseClass.responseMessage = ex.Message;
            }
            return outputResponseClass;
        }
    }
}
