/*
 * Reads and writes staff records through SQL Server stored procedures: login lookup,
 * discount-request notifications, day attendance with in/out time, attendance lists, and branch
 * transfer checks, migration and migration history. Each method follows the same path. It builds a
 * CommandExecutor from the connection string held in the application-level "Setting" Hashtable. It
 * fills an SpParameters set with inputs plus the @Rcode and @Rmessage output parameters, runs
 * ExecuteDataSet, and reads both outputs back as strings. It then maps the first result table into
 * BO objects or into a JSON string, wrapped in a BO.ResponseStaff. Most methods catch every
 * exception and return responseCode "0" with the exception message.
 * GetStaffForStudentdiscountQueueForNotification lets exceptions reach its caller. The attendance
 * save also builds a notification table, which is sent only after the procedure reports success.
 */
namespace BusinessLayer.VALRIVEX.API
{
    using BusinessLayer.VALRIVEX.BO;
    using dal;
    using Newtonsoft.Json;
    using System;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    public partial class Staff : Common
    {

        /// <summary>
        /// Returns the staff rows for a branch, filtered by the active flag, category and school
        /// code that SP_GetStaffLogin receives. Each row becomes a BO.Staff whose Password is
        /// always an empty string, whatever the row holds. When the procedure returns no table, or
        /// a table with no rows, responseObject is an empty list, not null. Any exception,
        /// including a failed column conversion, returns code "0", the exception message and a null
        /// responseObject.
        /// </summary>
        public BO.ResponseStaff GetStaffLoginDetail(BO.Staff objStaff)
        {

            try
            {
                System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
                // Reads System.Web.HttpContext.Current, so this only works inside an HTTP request.
                // Outside one, Current is null and the resulting exception is caught below as a
                // code "0" response.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] SourceTables = { "StaffMaster" };
                SpParameters objSpParameters;
                objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStaff.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@isActive", System.Data.DbType.Int32, objStaff.IsActive1, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Category", System.Data.DbType.Int32, objStaff.Category, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@SchoolCode", System.Data.DbType.String, objStaff.SchoolCode, System.Data.ParameterDirection.Input);
                // The output parameters must be registered before ExecuteDataSet so that
                // GetOutputParamValue can read them afterwards. The Int16 code is later compared
                // and returned as a string, for example "1".
                objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffLogin", objDataSet, SourceTables, objSpParameters);
                // Convert.ToString turns a null value into an empty string, so callers can see ""
                // rather than null when no code comes back.
                string RESPONSECODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string RESPONSEMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                // Checking Tables.Count avoids indexing a missing table. If there is a table but
                // it has no rows, the loop simply adds nothing.
                if (objDataSet != null && objDataSet.Tables.Count > 0)
                {
                    foreach (DataRow DRow in objDataSet.Tables[0].Rows)
                    {
                        // Convert.ToString on a DBNull column gives an empty string.
                        // Convert.ToInt32 on a DBNull StaffId throws InvalidCastException, which
                        // sends the whole call to the catch and loses every row already mapped.
                        objStaffList.Add(new BO.Staff
                        {
                            StaffId = Convert.ToInt32(DRow["StaffId"]),
                            StaffName = Convert.ToString(DRow["StaffName"]),
                            MobileNo1 = Convert.ToString(DRow["MobileNo1"] is DBNull ? "" : DRow["MobileNo1"]),
                            SchoolCode = Convert.ToString(DRow["SchoolCode"]),
                            UserName = Convert.ToString(DRow["UserName"]),
                            Password = string.Empty,
                            StaffCode = Convert.ToString(DRow["StaffCode"]),
                            DesignationName = Convert.ToString(DRow["DesignationName"])
                        });
                    }
                }
                // The procedure's code and message are passed through unchanged. This method does
                // not check the code, so a caller must test responseCode itself.
                return new BO.ResponseStaff { responseCode = RESPONSECODE, responseMessage = RESPONSEMESSAGE, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                return new BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public DataSet GetStaffForStudentdiscountQueueForNotification(int BranchId, int StudentId, object staffid, object InsertedUserID)
        {
            System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
            CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet objDataSet = new DataSet();
            String[] SourceTables = { "StaffMaster" };
            SpParameters objSpParameters;
            objSpParameters = new SpParameters(RdbmsType.SqlServer);

            objSpParameters.Add("@BranchId", System.Data.DbType.Int32, BranchId, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@StudentId", System.Data.DbType.Int32, StudentId, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@StaffId", System.Data.DbType.Int32, staffid, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@InsertedUserID", System.Data.DbType.Int32, InsertedUserID, System.Data.ParameterDirection.Input);
            objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
            objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
            // The schema-qualified name is passed as the command text. The result rows are what
            // SendDiscontNotification forwards as notification recipients.
            objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetStaffForStudentdiscountQueueForNotification]", objDataSet, SourceTables, objSpParameters);
            string RESPONSECODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
            string RESPONSEMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
            return objDataSet;
        }

        /// <summary>
        /// Sends the "discount_request" app notification to the staff rows that the Fee procedure
        /// returns for objStaff.DiscountStudentid. Before the query, staffId and InsertedUserID
        /// pass through GetIntOrDefault with fallbacks 0 and 1. On success the returned
        /// ResponseStaff is freshly constructed and none of its fields are set here. On any
        /// exception, only responseCode "0" and the message are filled in.
        /// </summary>
        public BO.ResponseStaff SendDiscontNotification(BO.Staff objStaff)
        {

            BO.ResponseStaff objResponse = new BO.ResponseStaff();
            try
            {
                DataSet objDataSet = new DataSet();

                // This runs first, and the notification below depends on its first table. If the
                // procedure returns no result set, Tables[0] throws IndexOutOfRangeException and
                // the catch reports code "0".
                objDataSet = GetStaffForStudentdiscountQueueForNotification(objStaff.BranchId, objStaff.DiscountStudentid, GetIntOrDefault(objStaff.staffId, 0), GetIntOrDefault(objStaff.InsertedUserID, 1));

                System.Data.DataSet ds = new System.Data.DataSet();
                System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataset = new DataSet();

                BusinessLayer.RALVINEX.API.CommonSMSFunction objCommonSMSFunction = new BusinessLayer.RALVINEX.API.CommonSMSFunction();

                // The first result table is passed whole to the SMS helper, along with the branch,
                // the "app" channel argument and the "discount_request" key in two argument
                // positions.
                objCommonSMSFunction.SendStaffNotificationOnSchoolAppPro(objDataSet.Tables[0], "discount_request", "app", objStaff.BranchId, "discount_request");

            }

            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }

        /// <summary>
        /// Saves or reads one day's staff attendance, including in/out time, through a single
        /// procedure, with objStaff.Action selecting the mode. "save" sends FromDate, CreatedBy and
        /// the attendance rows. "get" reads one day. "date" reads a FromDate to ToDate range for a
        /// category. The attendance table-valued parameter and the notification table are built
        /// from StaffAttendanceList in every mode. The notification table is sent only for a save
        /// whose procedure code is "1".
        /// </summary>
        public BO.ResponseStaff SaveUpdateStaffAttendance_For_INOutTime(BO.Staff objStaff)
        {

            BO.ResponseStaff objResponse = new BO.ResponseStaff();
            try
            {
                // Columns added without a type are string columns, so each flag value is stored as
                // text. The column order must match the positional values in Rows.Add below. The
                // table goes to SQL Server as a table-valued parameter, which is matched by column
                // position, not by name.
                DataTable dtStaffAttendanceRecord = new DataTable();
                dtStaffAttendanceRecord.Columns.Add("StaffId");
                dtStaffAttendanceRecord.Columns.Add("Present");
                dtStaffAttendanceRecord.Columns.Add("Absent");
                dtStaffAttendanceRecord.Columns.Add("Holiday");
                dtStaffAttendanceRecord.Columns.Add("GameLeave");
                dtStaffAttendanceRecord.Columns.Add("SummerVacation");
                dtStaffAttendanceRecord.Columns.Add("Pending");
                dtStaffAttendanceRecord.Columns.Add("Leave");
                dtStaffAttendanceRecord.Columns.Add("LeaveResion");
                dtStaffAttendanceRecord.Columns.Add("OneThird");

                dtStaffAttendanceRecord.Columns.Add("ThreeFourth");
                dtStaffAttendanceRecord.Columns.Add("OneFourth");
                dtStaffAttendanceRecord.Columns.Add("HalfDay");
                dtStaffAttendanceRecord.Columns.Add("OnDuty");
                dtStaffAttendanceRecord.Columns.Add("CasualLeave");
                dtStaffAttendanceRecord.Columns.Add("EarnLeave");
                dtStaffAttendanceRecord.Columns.Add("MedicalLeave");
                dtStaffAttendanceRecord.Columns.Add("DutyLeave");
                dtStaffAttendanceRecord.Columns.Add("ShortLeave");
                dtStaffAttendanceRecord.Columns.Add("LateCommer");
                dtStaffAttendanceRecord.Columns.Add("InTime");
                dtStaffAttendanceRecord.Columns.Add("OutTime");

                //Save Notification

                DataTable dtNotificationRecord = new DataTable();
                DataSet dsNotification = new DataSet();
                dtNotificationRecord.Columns.Add("StaffId");
                dtNotificationRecord.Columns.Add("StaffName");
                dtNotificationRecord.Columns.Add("UsedApp");
                dtNotificationRecord.Columns.Add("SentNotification");
                dtNotificationRecord.Columns.Add("NotificationResponse");
                dtNotificationRecord.Columns.Add("message");
                dtNotificationRecord.Columns.Add("Title");

                string Title = "Staff Attendance";
                // A null StaffAttendanceList throws here before any database call, in every mode.
                // Callers using "get" or "date" must therefore still pass a list, which may be
                // empty.
                foreach (BO.StaffAttendanceRecord obj in objStaff.StaffAttendanceList)
                {
                    dtStaffAttendanceRecord.Rows.Add(
                         obj.StaffId,
                         obj.Present,
                         obj.Absent,
                         obj.Holiday,
                         obj.GameLeave,
                          obj.SummerVacation,
                          obj.Pending,
                          obj.Leave,
                          obj.LeaveResion,
                          obj.OneThird,
                          obj.ThreeFourth,
                          obj.OneFourth,
                          obj.HalfDay,
                          obj.OnDuty,
                          obj.CasualLeave,
                          obj.EarnLeave,
                          obj.MedicalLeave,
                          obj.DutyLeave,
                          obj.ShortLeave,
                          obj.LateComer,
                          obj.Intime,
                          obj.OutTime

                         );

                    // The first flag equal to 1 wins, in this fixed order. For example, with
                    // HalfDay = 1 and LateComer = 1 but all earlier flags 0, the label is "Half
                    // Day". A record with no flag set gets "". Every branch assigns Title, so the
                    // initial "Staff Attendance" value never reaches a row.
                    if (obj.Present == 1)
                    {
                        Title = "Present";

                    }
                    else if (obj.Absent == 1)
                    {
                        Title = "Absent";
                    }
                    else if (obj.Holiday == 1)
                    {
                        Title = "Holiday";
                    }
                    else if (obj.GameLeave == 1)
                    {
                        Title = "Game Leave";
                    }
                    else if (obj.SummerVacation == 1)
                    {
                        Title = "Summer Vacation";
                    }
                    else if (obj.Pending == 1)
                    {
                        Title = "Pending";
                    }
                    else if (obj.Leave == 1)
                    {
                        Title = "Leave";
                    }
                    else if (obj.OneThird == 1)
                    {
                        Title = "One Third";
                    }
                    else if (obj.ThreeFourth == 1)
                    {
                        Title = "Three Fourth";
                    }
                    else if (obj.OneFourth == 1)
                    {
                        Title = "One Fourth";
                    }
                    else if (obj.HalfDay == 1)
                    {
                        Title = "Half Day";
                    }
                    else if (obj.OnDuty == 1)
                    {
                        Title = "On Duty";
                    }
                    else if (obj.CasualLeave == 1)
                    {
                        Title = "CasualLeave";
                    }
                    else if (obj.EarnLeave == 1)
                    {
                        Title = "EarnLeave";
                    }

                    else if (obj.MedicalLeave == 1)
                    {
                        Title = "MedicalLeave";
                    }
                    else if (obj.DutyLeave == 1)
                    {
                        Title = "DutyLeave";
                    }
                    else if (obj.ShortLeave == 1)
                    {
                        Title = "ShortLeave";
                    }
                    else if (obj.LateComer == 1)
                    {
                        Title = "LateCommer";
                    }
                    else
                    {
                        Title = "";

                    }

                    // One notification row is added per attendance record, even when its label is
                    // empty. The value order follows the seven columns declared above.
                    dtNotificationRecord.Rows.Add(
                         obj.StaffId,
                         "",
                         "Y",
                        "0",
                        "Not Sent",
                        Title,
                        "Staff Attendance"

                         );
                }

                System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] SourceTables = { "Staff Master" };
                SpParameters objSpParameters;
                objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action and @InOut are always sent. Action is compared case-sensitively here, so
                // a value such as "Save" matches no branch, and only these two inputs plus the
                // outputs reach the procedure.
                objSpParameters.Add("@Action", System.Data.DbType.String, objStaff.Action, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@InOut", System.Data.DbType.String, objStaff.InOut, System.Data.ParameterDirection.Input);
                if (objStaff.Action == "save")
                {
                    // FromDate must match dd-MM-yyyy exactly, and is reformatted to yyyy-MM-dd
                    // before being sent as a string. A null string or a different format throws
                    // before the procedure runs, which yields code "0".
                    DateTime _FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", System.Data.DbType.String, _FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStaff.BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, objStaff.CreatedBy, System.Data.ParameterDirection.Input);
                    // For a save, ToDate and Category are sent as DBNull. CreatedBy and the caller
                    // IP address come from the request.
                    objSpParameters.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@Category", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", System.Data.DbType.String, CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);

                    // AddSQL with SqlDbType.Structured carries the DataTable built above as the
                    // table-valued parameter.
                    objSpParameters.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", System.Data.SqlDbType.Structured, dtStaffAttendanceRecord, System.Data.ParameterDirection.Input);
                }
                else if (objStaff.Action == "get")
                {
                    // The "get" mode sends a null CreatedBy and no end date, but still passes the
                    // attendance table, which may be empty.
                    objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStaff.BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    DateTime _FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", System.Data.DbType.String, _FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@Category", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", System.Data.DbType.String, CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                    objSpParameters.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", System.Data.SqlDbType.Structured, dtStaffAttendanceRecord, System.Data.ParameterDirection.Input);

                }
                else if (objStaff.Action == "date")
                {
                    // The "date" mode is the only one that parses ToDate and sends Category. Both
                    // dates must use dd-MM-yyyy, and Category is sent as a string type here.
                    objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStaff.BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    DateTime _FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime _ToDate = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", System.Data.DbType.String, _FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", System.Data.DbType.String, _ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@Category", System.Data.DbType.String, objStaff.Category, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", System.Data.DbType.String, CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                    objSpParameters.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", System.Data.SqlDbType.Structured, dtStaffAttendanceRecord, System.Data.ParameterDirection.Input);
                }
                // Outputs are appended after the mode-specific inputs, so each mode ends with the
                // same two parameters.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                // The procedure runs in the examptc schema. Its first result table is read back as
                // the attendance view, for every mode including "save".
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendance_NewFor_IN_OutTimeNEw]", objDataSet, SourceTables, objSpParameters);
                string RESPONSECODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string RESPONSEMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BO.StaffAttendanceRecord>();

                // Tables[0] is indexed without checking Tables.Count. A procedure that returns no
                // result set throws here, the catch reports code "0", and the notification step
                // below never runs, even if the save was written.
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        // A DBNull in any numeric column, such as Present or DesignationId, makes
                        // Convert.ToInt32 throw and sends the call to the catch. The database
                        // column "LateCommer" fills the LateComer property.
                        foreach (DataRow DRow in objDataSet.Tables[0].Rows)
                        {
                            objStaffAttendanceRecord.Add(new BO.StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(DRow["StaffId"]),
                                StaffName = Convert.ToString(DRow["StaffName"]),
                                ImagePath = Convert.ToString(DRow["ImagePath"] is DBNull ? "" : DRow["ImagePath"]),
                                MobileNo1 = Convert.ToString(DRow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(DRow["MobileNo2"] is DBNull ? "" : DRow["MobileNo2"]),
                                DesignationId = Convert.ToInt32(DRow["DesignationId"]),
                                DesignationName = Convert.ToString(DRow["DesignationName"]),

                                Present = Convert.ToInt32(DRow["Present"]),
                                Absent = Convert.ToInt32(DRow["Absent"]),
                                Holiday = Convert.ToInt32(DRow["Holiday"]),
                                Leave = Convert.ToInt32(DRow["Leave"]),
                                LeaveResion = Convert.ToString(DRow["LeaveResion"]),
                                GameLeave = Convert.ToInt32(DRow["GameLeave"]),
                                SummerVacation = Convert.ToInt32(DRow["SummerVacation"]),
                                OneThird = Convert.ToInt32(DRow["OneThird"]),
                                Pending = Convert.ToInt32(DRow["Pending"]),
                                UploadDate = Convert.ToString(DRow["UploadDate"]),
                                ThreeFourth = Convert.ToInt32(DRow["ThreeFourth"]),
                                OneFourth = Convert.ToInt32(DRow["OneFourth"]),
                                HalfDay = Convert.ToInt32(DRow["HalfDay"]),
                                OnDuty = Convert.ToInt32(DRow["OnDuty"]),
                                CasualLeave = Convert.ToInt32(DRow["CasualLeave"]),
                                EarnLeave = Convert.ToInt32(DRow["EarnLeave"]),
                                MedicalLeave = Convert.ToInt32(DRow["MedicalLeave"]),
                                ShortLeave = Convert.ToInt32(DRow["ShortLeave"]),
                                LateComer = Convert.ToInt32(DRow["LateCommer"]),
                                DutyLeave = Convert.ToInt32(DRow["DutyLeave"]),
                                Intime = Convert.ToString(DRow["InTime"]),
                                OutTime = Convert.ToString(DRow["OutTime"])

                            });
                        }
                        // The attendance list is wrapped in a single BO.Staff inside
                        // responseObject, which is how callers must unpack it.
                        List<BO.Staff> _StaffList = new List<BO.Staff>();
                        _StaffList.Add(new BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                        objResponse = new BO.ResponseStaff { responseCode = RESPONSECODE, responseMessage = RESPONSEMESSAGE, responseObject = _StaffList };
                    }

                    else
                    {
                        // An empty first table gives code "0" with this message. The notification
                        // check below uses the procedure's own code, not this one, so a save that
                        // returns code "1" with no rows still sends notifications.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }

                // Notifications go out only when at least one attendance record was submitted, the
                // action is a save (compared case-insensitively here), and the procedure returned
                // "1". A null Action passes the earlier comparisons but throws on ToLower, so the
                // response becomes code "0" after the procedure has already run.
                if (dtNotificationRecord.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && RESPONSECODE == "1")
                {
                    // The whole notification table is passed with the "Staff_Attendance" key in
                    // two argument positions and the "app" channel. An exception from this call
                    // lands in the catch below.
                    new BusinessLayer.RALVINEX.API.CommonSMSFunction().SendStaffNotificationOnSchoolAppPro(dtNotificationRecord, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");
                }



            }

            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // The catch overwrites only the code and message. If objResponse was already
                // replaced with the mapped attendance list, a failure in the notification step
                // returns code "0" while still carrying that list.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }

        /// <summary>
        /// Returns the attendance list for one day and in/out selector, filtered by school, branch
        /// and category, through SP_GetStaffAttendanceListForInOut. Rows are mapped like the save
        /// response, except that a single AttendanceTime string stands in for InTime and OutTime.
        /// OneThird, LateCommer and UploadDate are not read. Unlike the save path, an empty result
        /// still returns the procedure's code, with an empty list.
        /// </summary>
        public BO.ResponseStaff GetStaffAttendanceListForINOutTime(BO.Staff objStaff)
        {

            try
            {
                System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] SourceTables = { "StaffMaster" };
                SpParameters objSpParameters;
                objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Parsing happens before the parameters are built, so a FromDate that is not
                // exactly dd-MM-yyyy fails here and returns code "0" without touching the
                // database.
                DateTime _FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                objSpParameters.Add("@InOut", System.Data.DbType.String, objStaff.InOut, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FromDate", System.Data.DbType.String, _FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", System.Data.DbType.Int32, objStaff.SchoolId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objStaff.BranchId, System.Data.ParameterDirection.Input);

                objSpParameters.Add("@Category", System.Data.DbType.Int32, objStaff.Category, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffAttendanceListForInOut", objDataSet, SourceTables, objSpParameters);
                string RESPONSECODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string RESPONSEMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BO.StaffAttendanceRecord>();
                // Tables.Count is checked before indexing, so a procedure that returns no result
                // set gives an empty list instead of an exception.
                if (objDataSet != null && objDataSet.Tables.Count > 0)
                {
                    foreach (DataRow DRow in objDataSet.Tables[0].Rows)
                    {
                        objStaffAttendanceRecord.Add(new BO.StaffAttendanceRecord
                        {
                            StaffId = Convert.ToInt32(DRow["StaffId"]),
                            StaffName = Convert.ToString(DRow["StaffName"]),
                            ImagePath = Convert.ToString(DRow["ImagePath"] is DBNull ? "" : DRow["ImagePath"]),
                            MobileNo1 = Convert.ToString(DRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(DRow["MobileNo2"] is DBNull ? "" : DRow["MobileNo2"]),
                            DesignationId = Convert.ToInt32(DRow["DesignationId"]),
                            DesignationName = Convert.ToString(DRow["DesignationName"]),

                            Present = Convert.ToInt32(DRow["Present"]),
                            Absent = Convert.ToInt32(DRow["Absent"]),
                            Holiday = Convert.ToInt32(DRow["Holiday"]),
                            Leave = Convert.ToInt32(DRow["Leave"]),
                            LeaveResion = Convert.ToString(DRow["LeaveResion"]),
                            GameLeave = Convert.ToInt32(DRow["GameLeave"]),
                            SummerVacation = Convert.ToInt32(DRow["SummerVacation"]),
                            Pending = Convert.ToInt32(DRow["Pending"]),
                            ThreeFourth = Convert.ToInt32(DRow["ThreeFourth"]),
                            OneFourth = Convert.ToInt32(DRow["OneFourth"]),
                            HalfDay = Convert.ToInt32(DRow["HalfDay"]),
                            OnDuty = Convert.ToInt32(DRow["OnDuty"]),
                            CasualLeave = Convert.ToInt32(DRow["CasualLeave"]),
                            EarnLeave = Convert.ToInt32(DRow["EarnLeave"]),
                            MedicalLeave = Convert.ToInt32(DRow["MedicalLeave"]),
                            DutyLeave = Convert.ToInt32(DRow["DutyLeave"]),
                            ShortLeave = Convert.ToInt32(DRow["ShortLeave"]),
                            AttendanceTime = Convert.ToString(DRow["AttendanceTime"])

                        });
                    }
                }
                // The list is always wrapped in one BO.Staff, even when empty, so callers can read
                // StaffAttendanceList without a null check on responseObject.
                List<BO.Staff> _StaffList = new List<BO.Staff>();
                _StaffList.Add(new BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                return new BO.ResponseStaff { responseCode = RESPONSECODE, responseMessage = RESPONSEMESSAGE, responseObject = _StaffList };

            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                return new BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Check Staff that Staff is using transfer to other center or not
        /// </summary>
        public BO.ResponseStaff SP_CheckStaffForTransfer(BO.Staff objStaff)
        {
            // dt stays an empty string unless the first result table has rows. In that case it
            // holds the table serialized by Json.NET as a JSON array of row objects keyed by
            // column name.
            string dt = string.Empty;
            try
            {
                System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] SourceTables = { "StaffBranchAssignmentList" };
                SpParameters objSpParameters;
                objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The staff member and the source and target branch ids are the only inputs. The
                // procedure decides whether a transfer is allowed and reports it through its code,
                // message and any rows it returns.
                objSpParameters.Add("@StaffId", System.Data.DbType.Int32, objStaff.StaffId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FromBranchId ", System.Data.DbType.Int32, objStaff.FromBranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ToBranchId ", System.Data.DbType.Int32, objStaff.ToBranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_CheckStaffForTransfer]", objDataSet, SourceTables, objSpParameters);
                string RESPONSECODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string RESPONSEMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                // Tables[0] is indexed without checking Tables.Count. A procedure that returns no
                // result set throws here and gives code "0" with a null responseObject.
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                   dt = JsonConvert.SerializeObject(objDataSet.Tables[0]);

                }
                // The JSON text travels in dtasstring on a single BO.Staff, so the caller gets one
                // list entry whether or not rows came back.
                objStaffList.Add(new BO.Staff
                {
                    dtasstring = dt
                });
                return new BO.ResponseStaff { responseCode = RESPONSECODE, responseMessage = RESPONSEMESSAGE, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                return new BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Use to Migrate Staff
        /// </summary>
        public BO.ResponseStaff SP_MigrateStaff(BO.Staff objStaff)
        {
            // Migrates one staff member from FromBranchId to ToBranchId, sending MigratedBy and
            // Remarks as strings. The procedure's code and message are returned unchanged, and any
            // rows it returns are passed back as JSON in dtasstring.
            string dt = string.Empty;
            try
            {
                System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] SourceTables = { "Migrate Staff List" };
                SpParameters objSpParameters;
                objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StaffId", System.Data.DbType.Int32, objStaff.StaffId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FromBranchId ", System.Data.DbType.Int32, objStaff.FromBranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ToBranchId ", System.Data.DbType.Int32, objStaff.ToBranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@MigratedBy ", System.Data.DbType.String, objStaff.MigratedBy, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Remarks ", System.Data.DbType.String, objStaff.Remarks, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                // Whatever first table the migration procedure returns becomes the JSON payload.
                // The success of the move itself is known only from RESPONSECODE and
                // RESPONSEMESSAGE.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_MigrateStaff]", objDataSet, SourceTables, objSpParameters);
                string RESPONSECODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string RESPONSEMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                // As in the transfer check, a missing result table throws on Tables[0] and ends in
                // the catch with code "0".
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    dt = JsonConvert.SerializeObject(objDataSet.Tables[0]);

                }
                objStaffList.Add(new BO.Staff
                {
                    dtasstring = dt
                });
                return new BO.ResponseStaff { responseCode = RESPONSECODE, responseMessage = RESPONSEMESSAGE, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                return new BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Get Staff MigrationHistory
        /// </summary>
        public BO.ResponseStaff SP_GetStaffMigrationHistory(BO.Staff objStaff)
        {
            // Returns the migration history for the staff and branch ids given, as a JSON string
            // of the first result table. The string is empty when there are no rows, and the same
            // single-entry BO.Staff wrapper is used as in migration.
            string dt = string.Empty;
            try
            {
                System.Collections.Hashtable objparameter = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] SourceTables = { "Migrate Staff List" };
                SpParameters objSpParameters;
                objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StaffId", System.Data.DbType.Int32, objStaff.StaffId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FromBranchId ", System.Data.DbType.Int32, objStaff.FromBranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ToBranchId ", System.Data.DbType.Int32, objStaff.ToBranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                // The same three ids as the transfer check are sent, and the procedure chooses
                // which history rows to return.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GetStaffMigrationHistory]", objDataSet, SourceTables, objSpParameters);
                string RESPONSECODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string RESPONSEMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    dt = JsonConvert.SerializeObject(objDataSet.Tables[0]);

                }
                objStaffList.Add(new BO.Staff
                {
                    dtasstring = dt
                });
                // A success response always carries one BO.Staff, whose dtasstring is empty when
                // the procedure returned no rows.
                return new BO.ResponseStaff { responseCode = RESPONSECODE, responseMessage = RESPONSEMESSAGE, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // On any exception the caller gets code "0", the exception message and a null
                // responseObject, so it must check the code before reading the list.
                return new BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
