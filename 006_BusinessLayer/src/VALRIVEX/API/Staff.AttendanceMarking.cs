/*
 * Staff attendance is saved and read through stored procedures in four entry points of this part
 * of the Staff class. They are a school-wide bulk save or lookup, a QR-code save, a face-scan save
 * and a per-staff total count. The three save methods share one path: they turn
 * objStaff.StaffAttendanceList into a table-valued parameter and a parallel notification table,
 * then run a procedure with @Action-driven inputs and @Rcode/@Rmessage outputs. Each then maps the
 * first result table back into StaffAttendanceRecord objects wrapped in a single Staff, and after
 * a save that reports code "1" passes the notification table to CommonSMSFunction. Every method
 * reads its connection string from HttpContext.Current.Application["Setting"], so it needs a live
 * web request with that setting loaded. Failures are caught and returned as responseCode "0" with
 * the exception message, not thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using System.Web.UI;
using System.Web.Configuration;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.CommonClass;
using System.Security.Cryptography;
using System.Net.Mail;
using System.Net.NetworkInformation;
using System.Security.Cryptography.X509Certificates;
using BusinessLayer.RALVINEX.API;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff :Common
    {

        public BusinessLayer.VALRIVEX.BO.ResponseStaff SaveUpdateStaffAttendance_NewForAllSchool(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // The response starts with default values. The no-rows path writes into it, the
            // success path replaces it, and the catch writes into whichever instance is current at
            // the time.
            ResponseStaff objResponse = new ResponseStaff();
            try
            {
                #region
                // Columns are added by name only, so each one is a string column. An integer flag
                // such as Present 1 is stored as "1", and the database converts it to the table
                // type's column type when the parameter is sent.
                DataTable dataTableNew = new DataTable();
                dataTableNew.Columns.Add("StaffId");
                dataTableNew.Columns.Add("Present");
                dataTableNew.Columns.Add("Absent");
                dataTableNew.Columns.Add("Holiday");
                dataTableNew.Columns.Add("GameLeave");
                dataTableNew.Columns.Add("SummerVacation");
                dataTableNew.Columns.Add("Pending");
                dataTableNew.Columns.Add("Leave");
                dataTableNew.Columns.Add("LeaveResion");
                dataTableNew.Columns.Add("OneThird");
                dataTableNew.Columns.Add("ThreeFourth");
                dataTableNew.Columns.Add("OneFourth");
                dataTableNew.Columns.Add("HalfDay");
                dataTableNew.Columns.Add("OnDuty");
                dataTableNew.Columns.Add("CasualLeave");
                dataTableNew.Columns.Add("EarnLeave");
                dataTableNew.Columns.Add("MedicalLeave");
                dataTableNew.Columns.Add("DutyLeave");
                #endregion
                #region "NotificationData"
                // One notification row is built per posted record whatever the action, but the
                // table is only used in the final block after a save reported as code "1".
                DataTable dataTableSendNotification = new DataTable();
                DataSet ds = new DataSet();
                dataTableSendNotification.Columns.Add("StaffId");
                dataTableSendNotification.Columns.Add("StaffName");
                dataTableSendNotification.Columns.Add("UsedApp");
                dataTableSendNotification.Columns.Add("SentNotification");
                dataTableSendNotification.Columns.Add("NotificationResponse");
                dataTableSendNotification.Columns.Add("message");
                dataTableSendNotification.Columns.Add("Title");
                String AttandanceStatus = "";
                #endregion

                // StaffAttendanceList is enumerated without a null check. A null list throws and
                // comes back as responseCode "0". An empty list sends an empty table and queues no
                // notifications.
                foreach (StaffAttendanceRecord obj in objStaff.StaffAttendanceList)
                {
                    // The values go in by position and must match the column order declared above:
                    // StaffId first and DutyLeave last, 18 in all.
                    dataTableNew.Rows.Add(obj.StaffId, obj.Present, obj.Absent, obj.Holiday, obj.GameLeave, obj.SummerVacation, obj.Pending, obj.Leave, obj.LeaveResion, obj.OneThird, obj.ThreeFourth, obj.OneFourth,obj.HalfDay,obj.OnDuty, obj.CasualLeave, obj.EarnLeave, obj.MedicalLeave, obj.DutyLeave);

                    #region "For Notification"
                    // The first flag equal to exactly 1 decides the label, in this fixed order.
                    // For example, Present 0, Absent 1 and Leave 1 gives "Absent". A record with
                    // every flag at 0, or with flags such as 2, gives the empty string and still
                    // gets a notification row. The last four labels have no space, unlike the
                    // others.
                    AttandanceStatus = obj.Present == 1 ? "Present" :
                                       obj.Absent == 1 ? "Absent" :
                                       obj.Holiday == 1 ? "Holiday" :
                                       obj.GameLeave == 1 ? "Game Leave" :
                                       obj.SummerVacation == 1 ? "Summer Vacation" :
                                       obj.Pending == 1 ? "Pending" :
                                       obj.Leave == 1 ? "Leave" :
                                       obj.OneThird == 1 ? "One Third" :
                                       obj.ThreeFourth == 1 ? "Three Fourth" :
                                       obj.OneFourth == 1 ? "One Fourth" :
                                       obj.HalfDay == 1 ? "Half Day" :
                                       obj.OnDuty == 1 ? "On Duty" :
                                       obj.CasualLeave == 1 ? "CasualLeave" :
                                       obj.EarnLeave == 1 ? "EarnLeave" :
                                       obj.MedicalLeave == 1 ? "MedicalLeave" :
                                       obj.DutyLeave == 1 ? "DutyLeave" : "";

                    // Each notification row starts unsent: StaffName is empty, UsedApp is "Y",
                    // SentNotification is "0" and the response is "Not Sent". The sender fills in
                    // the rest.
                    dataTableSendNotification.Rows.Add(obj.StaffId, "", "Y", "0", "Not Sent", AttandanceStatus, "Staff Attendance");
                    #endregion


                }


                Hashtable hshIn = new Hashtable();

                // If there is no current HttpContext or no "Setting" entry, this chain throws
                // NullReferenceException. A "Setting" value that is not a Hashtable throws
                // InvalidCastException. Either way the catch returns code "0" before any database
                // call.
                CommandExecutor cmdExecFill = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] strTableName = { "Staff Master" };
                SpParameters obSpParameters = new SpParameters(RdbmsType.SqlServer);

                // @Action is always sent first and unchanged, including when it matches none of
                // the branches below. An unknown action therefore reaches the procedure with no
                // branch, user or table.
                obSpParameters.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                if (objStaff.Action == "save")
                {
                    obSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    obSpParameters.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    // A save sends no date range or category. The procedure gets DBNull for these
                    // three, and @CreatedBy carries the user.
                    obSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // The same table-valued parameter is sent for every action. Its 18 columns
                    // must stay in the order and count of the table type, because rows are added
                    // by position above.
                    obSpParameters.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", SqlDbType.Structured, dataTableNew, ParameterDirection.Input);

                }

                else if (objStaff.Action == "get")
                {
                    obSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    // A "get" passes only the branch. @CreatedBy, the dates and the category go as
                    // DBNull.
                    obSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    obSpParameters.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", SqlDbType.Structured, dataTableNew, ParameterDirection.Input);

                }
                else if (objStaff.Action == "date")
                {
                    // "date" is the only action here that sends a real date range and a category.
                    // @CreatedBy still goes as DBNull, as it does for "get".
                    obSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    obSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Both dates must be exactly "dd-MM-yyyy", for example "05-03-2024". The
                    // procedure then receives "2024-03-05". Any other shape throws
                    // FormatException, which the catch turns into responseCode "0".
                    DateTime fromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todate = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    obSpParameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    obSpParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    obSpParameters.Add("@Category", DbType.String, objStaff.Category, ParameterDirection.Input);
                    obSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    obSpParameters.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", SqlDbType.Structured, dataTableNew, ParameterDirection.Input);

                }
                // Both outputs are registered after the branch-specific inputs, so they are
                // present for every action, including one that matched no branch.
                obSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                obSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure reports its outcome through @Rcode and @Rmessage. These are read
                // after execution and passed to the caller as strings.
                cmdExecFill.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendance_NewForAllSchool]", objDataSet, strTableName, obSpParameters);
                // The output values are only available after execution. Convert.ToString returns
                // "" for a null or DBNull value, so a procedure that never sets @Rcode yields ""
                // and never matches the "1" test below. An @Rcode of 1 becomes "1".
                String rcode = Convert.ToString(obSpParameters.GetOutputParamValue("@Rcode"));
                String rmessage = Convert.ToString(obSpParameters.GetOutputParamValue("@Rmessage"));

                // Filled only from the first result table. It stays empty, and is not returned, on
                // the no-rows path.
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (objDataSet != null)
                {
                    // Tables[0] is read without checking Tables.Count. If the procedure returns no
                    // result set, this throws, and the catch reports the exception message with
                    // code "0".
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Each result row must carry every column named here. A missing column
                            // throws ArgumentException, and a DBNull in any column read with
                            // Convert.ToInt32 throws InvalidCastException. Either one sends the
                            // whole call to the catch after the procedure has already run, and the
                            // notification block is skipped. Text columns read with
                            // Convert.ToString come back as "" for DBNull.
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull) ? "" : dr["ImagePath"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull) ? "" : dr["MobileNo2"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                                OneThird = Convert.ToInt32(dr["OneThird"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                                OneFourth = Convert.ToInt32(dr["OneFourth"]),
                                HalfDay = Convert.ToInt32(dr["HalfDay"]),
                                OnDuty = Convert.ToInt32(dr["OnDuty"]),
                                CasualLeave = Convert.ToInt32(dr["CasualLeave"]),
                                EarnLeave = Convert.ToInt32(dr["EarnLeave"]),
                                MedicalLeave = Convert.ToInt32(dr["MedicalLeave"]),
                                DutyLeave = Convert.ToInt32(dr["DutyLeave"])
                            });
                        }
                        // responseObject is a list with exactly one Staff, whose
                        // StaffAttendanceList carries every mapped row.
                        List<BusinessLayer.VALRIVEX.BO.Staff> lstSch = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        lstSch.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffAttendanceList = objStaffAttendanceRecord
                        });
                        // A fresh response replaces the one created at the top, so on this path
                        // RecordCount keeps its default and only code, message and the list are
                        // set.
                        objResponse = new ResponseStaff();
                        // The procedure's own code and message pass through as strings. A result
                        // set with rows can therefore still come back with a code other than "1".
                        objResponse.responseCode = rcode;
                        objResponse.responseMessage = rmessage;
                        objResponse.responseObject = lstSch;
                    }
                    else
                    {
                        // The row count is zero here, so the @Rcode and @Rmessage from the
                        // procedure are discarded and "0" is returned even if the procedure
                        // succeeded.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                #region "Notification"
                // Notifications go out only when the action is "save" and the procedure reports
                // @Rcode 1. This runs after the result set is read, so a save that returns no rows
                // still notifies. Here the action is compared case-insensitively, but the
                // parameter branches above compare it exactly, so "Save" reaches the procedure
                // with only @Action, @Rcode and @Rmessage.
                if (dataTableSendNotification.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && rcode == "1")
                {
                    CommonSMSFunction objFunction = new CommonSMSFunction();
                    // An exception thrown by this call lands in the catch, which sets the response
                    // code to "0" although the procedure has already run.
                    objFunction.SendStaffNotificationOnSchoolAppPro(dataTableSendNotification, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");

                }
                #endregion

            }

            catch (Exception ex)
            {
                // The stack trace is built but not used. Only the exception message reaches the
                // caller.
                StackTrace trace = new StackTrace();
                // The catch writes into the current response object. If the exception came after
                // the success path replaced it, the list stored in responseObject stays there
                // alongside code "0".
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            // Every path ends here with a response object, so no exception leaves this method.
            return objResponse;

        }

        public BusinessLayer.VALRIVEX.BO.ResponseStaff SaveUpdateStaffAttendanceByQRCode(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            ResponseStaff objResponse = new ResponseStaff();
            try
            {
                #region
                // These 14 columns match the shorter @tpStaffMarkAttendanceHistory type. The
                // casual, earn, medical and duty leave columns used by the school-wide method are
                // not sent.
                DataTable dataTableNew = new DataTable();
                dataTableNew.Columns.Add("StaffId");
                dataTableNew.Columns.Add("Present");
                dataTableNew.Columns.Add("Absent");
                dataTableNew.Columns.Add("Holiday");
                dataTableNew.Columns.Add("GameLeave");
                dataTableNew.Columns.Add("SummerVacation");
                dataTableNew.Columns.Add("Pending");
                dataTableNew.Columns.Add("Leave");
                dataTableNew.Columns.Add("LeaveResion");
                dataTableNew.Columns.Add("OneThird");
                dataTableNew.Columns.Add("ThreeFourth");
                dataTableNew.Columns.Add("OneFourth");
                dataTableNew.Columns.Add("HalfDay");
                dataTableNew.Columns.Add("OnDuty");
                #endregion
                #region "NotificationData"
                DataTable dataTableSendNotification = new DataTable();
                DataSet ds = new DataSet();
                dataTableSendNotification.Columns.Add("StaffId");
                dataTableSendNotification.Columns.Add("StaffName");
                dataTableSendNotification.Columns.Add("UsedApp");
                dataTableSendNotification.Columns.Add("SentNotification");
                dataTableSendNotification.Columns.Add("NotificationResponse");
                dataTableSendNotification.Columns.Add("message");
                dataTableSendNotification.Columns.Add("Title");
                String AttandanceStatus = "";
                #endregion

                // StaffAttendanceList is enumerated without a null check. A null list throws here
                // and returns code "0" before the database is touched. An empty list still calls
                // the procedure with an empty table.
                foreach (StaffAttendanceRecord obj in objStaff.StaffAttendanceList)
                {
                    // These 14 values go in by position and must match the columns above, in the
                    // order of the @tpStaffMarkAttendanceHistory table type.
                    dataTableNew.Rows.Add(obj.StaffId, obj.Present, obj.Absent, obj.Holiday, obj.GameLeave, obj.SummerVacation, obj.Pending, obj.Leave, obj.LeaveResion, obj.OneThird, obj.ThreeFourth, obj.OneFourth, obj.HalfDay, obj.OnDuty);

                    #region "For Notification"
                    // Uses the same first-match order as the school-wide method but stops at
                    // OnDuty. A record whose only flag is casual, earn, medical or duty leave
                    // therefore gets the empty label here.
                    AttandanceStatus = obj.Present == 1 ? "Present" :
                                       obj.Absent == 1 ? "Absent" :
                                       obj.Holiday == 1 ? "Holiday" :
                                       obj.GameLeave == 1 ? "Game Leave" :
                                       obj.SummerVacation == 1 ? "Summer Vacation" :
                                       obj.Pending == 1 ? "Pending" :
                                       obj.Leave == 1 ? "Leave" :
                                       obj.OneThird == 1 ? "One Third" :
                                       obj.ThreeFourth == 1 ? "Three Fourth" :
                                       obj.OneFourth == 1 ? "One Fourth" :
                                       obj.HalfDay == 1 ? "Half Day" :
                                       obj.OnDuty == 1 ? "On Duty" : "";

                    dataTableSendNotification.Rows.Add(obj.StaffId, "", "Y", "0", "Not Sent", AttandanceStatus, "Staff Attendance");
                    #endregion
                }


                Hashtable hshIn = new Hashtable();

                CommandExecutor cmdExecFill = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] strTableName = { "Staff Master" };
                SpParameters obSpParameters = new SpParameters(RdbmsType.SqlServer);

                obSpParameters.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                if (objStaff.Action == "save")
                {
                    obSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    // The QR code is passed exactly as received. This method applies no format or
                    // emptiness test to it.
                    obSpParameters.Add("@QRCode", DbType.String, objStaff.QRCode, ParameterDirection.Input);
                    obSpParameters.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    // The IP comes from CommonMethods.GetIPAddress at call time, and that single
                    // value goes with every row in the table.
                    obSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // This sends a different table type from the school-wide method, with four
                    // fewer columns, so the two tables cannot be swapped.
                    obSpParameters.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dataTableNew, ParameterDirection.Input);

                }

                obSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                obSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecFill.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendanceByQRCode]", objDataSet, strTableName, obSpParameters);
                String rcode = Convert.ToString(obSpParameters.GetOutputParamValue("@Rcode"));
                String rmessage = Convert.ToString(obSpParameters.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Maps the same fields as the school-wide method, without the four
                            // extra leave counts. The procedure's result must still include every
                            // column read here, or the mapping throws.
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull) ? "" : dr["ImagePath"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull) ? "" : dr["MobileNo2"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                                OneThird = Convert.ToInt32(dr["OneThird"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                                OneFourth = Convert.ToInt32(dr["OneFourth"]),
                                HalfDay = Convert.ToInt32(dr["HalfDay"]),
                                OnDuty = Convert.ToInt32(dr["OnDuty"])
                            });
                        }
                        List<BusinessLayer.VALRIVEX.BO.Staff> lstSch = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        lstSch.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffAttendanceList = objStaffAttendanceRecord
                        });
                        objResponse = new ResponseStaff();
                        objResponse.responseCode = rcode;
                        objResponse.responseMessage = rmessage;
                        objResponse.responseObject = lstSch;
                    }
                    else
                    {
                        // When the save ran but returned no rows, this replaces the procedure's
                        // code with "0". The notification test below still uses the procedure's
                        // own rcode, so the caller can see "0" while notifications go out.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    // An ExecuteDataSet that leaves objDataSet null passes the procedure's own
                    // code and message through unchanged.
                    objResponse.responseMessage = rmessage;
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = rcode;
                }
                #region "Notification"
                // The exact-case test above means an Action of "Save" sends no QR code or table,
                // yet it can still notify if the procedure answers 1. With a null Action and at
                // least one record, ToLower throws after the procedure has run, so the caller gets
                // code "0".
                if (dataTableSendNotification.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && rcode == "1")
                {
                    CommonSMSFunction objFunction = new CommonSMSFunction();
                    objFunction.SendStaffNotificationOnSchoolAppPro(dataTableSendNotification, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");

                }
                #endregion

            }

            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;

        }

        /// <summary>
        /// Records attendance from a face scan, taking latitude, longitude and the attendance image
        /// from objStaff. The coordinates and image go to the procedure as strings, with no checks
        /// here.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff SaveUpdateStaffAttendanceByFaceScan(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            ResponseStaff objResponse = new ResponseStaff();
            try
            {
        #region
        // Uses the same 14-column layout as the QR method because both send
        // @tpStaffMarkAttendanceHistory. The order must match that table type, since rows are
        // added by position below.
        DataTable dataTableNew = new DataTable();
        dataTableNew.Columns.Add("StaffId");
        dataTableNew.Columns.Add("Present");
        dataTableNew.Columns.Add("Absent");
        dataTableNew.Columns.Add("Holiday");
        dataTableNew.Columns.Add("GameLeave");
        dataTableNew.Columns.Add("SummerVacation");
        dataTableNew.Columns.Add("Pending");
        dataTableNew.Columns.Add("Leave");
        dataTableNew.Columns.Add("LeaveResion");
        dataTableNew.Columns.Add("OneThird");
        dataTableNew.Columns.Add("ThreeFourth");
        dataTableNew.Columns.Add("OneFourth");
        dataTableNew.Columns.Add("HalfDay");
        dataTableNew.Columns.Add("OnDuty");
        #endregion
        #region "NotificationData"
        DataTable dataTableSendNotification = new DataTable();
        DataSet ds = new DataSet();
        dataTableSendNotification.Columns.Add("StaffId");
        dataTableSendNotification.Columns.Add("StaffName");
        dataTableSendNotification.Columns.Add("UsedApp");
        dataTableSendNotification.Columns.Add("SentNotification");
        dataTableSendNotification.Columns.Add("NotificationResponse");
        dataTableSendNotification.Columns.Add("message");
        dataTableSendNotification.Columns.Add("Title");
        String AttandanceStatus = "";
        #endregion

            // A null list throws here before the database is touched. An empty list still calls
            // the procedure with an empty table and queues no notifications.
            foreach (StaffAttendanceRecord obj in objStaff.StaffAttendanceList)
            {
            dataTableNew.Rows.Add(obj.StaffId, obj.Present, obj.Absent, obj.Holiday, obj.GameLeave, obj.SummerVacation, obj.Pending, obj.Leave, obj.LeaveResion, obj.OneThird, obj.ThreeFourth, obj.OneFourth, obj.HalfDay, obj.OnDuty);


                #region "For Notification"
                AttandanceStatus = obj.Present == 1 ? "Present" :
                                   obj.Absent == 1 ? "Absent" :
                                   obj.Holiday == 1 ? "Holiday" :
                                   obj.GameLeave == 1 ? "Game Leave" :
                                   obj.SummerVacation == 1 ? "Summer Vacation" :
                                   obj.Pending == 1 ? "Pending" :
                                   obj.Leave == 1 ? "Leave" :
                                   obj.OneThird == 1 ? "One Third" :
                                   obj.ThreeFourth == 1 ? "Three Fourth" :
                                   obj.OneFourth == 1 ? "One Fourth" :
                                   obj.HalfDay == 1 ? "Half Day" :
                                   obj.OnDuty == 1 ? "On Duty" : "";

                // The title and message layout match the other two save methods, so the
                // notification sender gets one format from all three.
                dataTableSendNotification.Rows.Add(obj.StaffId, "", "Y", "0", "Not Sent", AttandanceStatus, "Staff Attendance");
                #endregion
            }

                Hashtable hshIn = new Hashtable();

                CommandExecutor cmdExecFill = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] strTableName = { "Staff Master" };
                SpParameters obSpParameters = new SpParameters(RdbmsType.SqlServer);

                obSpParameters.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // Only "save" supplies the branch, location and image. Other actions reach the
                // procedure without them and without the attendance table.
                if (objStaff.Action == "save")
                {
                    obSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    obSpParameters.Add("@Latitude", DbType.String, objStaff.Latitude, ParameterDirection.Input);
                    obSpParameters.Add("@Longitude", DbType.String, objStaff.Longitude, ParameterDirection.Input);
                    // The image travels as one string value. No size or format limit is applied to
                    // it here.
                    obSpParameters.Add("@AttandanceImage", DbType.String, objStaff.AttandanceImage, ParameterDirection.Input);
                    obSpParameters.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    obSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    obSpParameters.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dataTableNew, ParameterDirection.Input);

                }

                obSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                obSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecFill.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendanceByFaceScan]", objDataSet, strTableName, obSpParameters);
                String rcode = Convert.ToString(obSpParameters.GetOutputParamValue("@Rcode"));
                String rmessage = Convert.ToString(obSpParameters.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Besides the common fields, each row must also contain Latitude and
                            // Longitude. They are read as strings, so DBNull there becomes "".
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull) ? "" : dr["ImagePath"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull) ? "" : dr["MobileNo2"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                                OneThird = Convert.ToInt32(dr["OneThird"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                                OneFourth = Convert.ToInt32(dr["OneFourth"]),
                                HalfDay = Convert.ToInt32(dr["HalfDay"]),
                                OnDuty = Convert.ToInt32(dr["OnDuty"]),
                                Latitude = Convert.ToString(dr["Latitude"]),
                                Longitude = Convert.ToString(dr["Longitude"])
                            });
                        }
                        List<BusinessLayer.VALRIVEX.BO.Staff> lstSch = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        lstSch.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffAttendanceList = objStaffAttendanceRecord
                        });
                        objResponse = new ResponseStaff();
                        objResponse.responseCode = rcode;
                        objResponse.responseMessage = rmessage;
                        objResponse.responseObject = lstSch;
                    }
                    else
                    {
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    objResponse.responseMessage = rmessage;
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = rcode;
                }
                #region "Notification"
                // Notifications are sent only after a successful save (@Rcode "1"). A failed scan
                // notifies no one.
                if (dataTableSendNotification.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && rcode == "1")
                {
                    CommonSMSFunction objFunction = new CommonSMSFunction();
                    // The QR and face-scan saves use the same notification arguments as the
                    // school-wide save, so these arguments do not tell the sender how attendance
                    // was taken.
                    objFunction.SendStaffNotificationOnSchoolAppPro(dataTableSendNotification, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");

                }
                #endregion

            }

            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;

        }

        /// <summary>
        /// Returns, for each staff member, the count of each attendance type for a branch. The
        /// dates are only treated as absent when both are empty strings.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffWiseTotalCount(BusinessLayer.VALRIVEX.BO.Staff objStaff)

        {
            // Unlike the save methods, this one builds no attendance table and sends no
            // notifications. It only reads counts.
            try
            {
                Hashtable hshIn = new Hashtable();
                CommandExecutor cmdExecFill = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] strTableName = { "StaffMaster" };
                SpParameters obSpParameters = new SpParameters(RdbmsType.SqlServer);
                obSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // When both dates are empty, the procedure gets NULL, presumably to cover every
                // date. If only one is empty, both are passed through as given, including the
                // empty one. A null FromDate fails this test and is passed on as null.
                if (objStaff.FromDate == "" && objStaff.ToDate == "")
                {
                    obSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    obSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // The dates are not parsed or reformatted here, unlike the "date" action
                    // above. The procedure gets the caller's strings exactly as sent.
                    obSpParameters.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    obSpParameters.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                obSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                obSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called without a schema prefix, unlike the [examptc] procedures
                // above. SQL Server therefore resolves it through the connection user's default
                // schema.
                cmdExecFill.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffWiseTotalCount", objDataSet, strTableName, obSpParameters);
                // As in the save methods, a missing @Rcode becomes "" here. The value is passed to
                // the caller without being tested.
                String rcode = Convert.ToString(obSpParameters.GetOutputParamValue("@Rcode"));
                String rmessage = Convert.ToString(obSpParameters.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                // This guard prevents a missing result set from throwing in the loop. An empty
                // table simply gives an empty list.
                if (objDataSet != null && objDataSet.Tables.Count > 0)
                {
                    // Only the first result table is read. Any further result sets are ignored.
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // Only these ten fields are filled, and the leave types beyond Pending
                        // keep their defaults. Totalday is read as a string while the counts must
                        // be integers. A DBNull count throws InvalidCastException, and the catch
                        // then answers instead.
                        objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Totalday = Convert.ToString(dr["Totalday"]),
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            Holiday = Convert.ToInt32(dr["Holiday"]),
                            Leave = Convert.ToInt32(dr["Leave"]),
                            GameLeave = Convert.ToInt32(dr["GameLeave"]),
                            SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                            Pending = Convert.ToInt32(dr["Pending"])
                        });
                    }
                }
                // Even with no rows, the response carries one Staff with an empty list, not a null
                // list.
                List<BusinessLayer.VALRIVEX.BO.Staff> lstSch = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                lstSch.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });
                // RecordCount is the row count of the first table, so 12 staff rows give 12. This
                // indexes Tables[0] outside the guard above. With no result set the indexing
                // throws, and the catch builds the reply instead.
                return new ResponseStaff
                {
                    RecordCount = objDataSet.Tables[0].Rows.Count,
                    responseCode = rcode,
                    responseMessage = rmessage,
                    responseObject = lstSch
                };
            }

            catch (Exception ex)
            {
                // The trace is unused. The caller gets only the exception message and a null
                // responseObject.
                StackTrace trace = new StackTrace();

                // A fresh response is returned from the catch, so RecordCount keeps its default
                // value.
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message.ToString(),
                    responseObject = null
                };
            }



        }
   
   }
}
