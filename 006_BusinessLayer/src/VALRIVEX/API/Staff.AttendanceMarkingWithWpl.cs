/*
 * Records and reads staff attendance for a branch through SQL Server stored procedures, and
 * returns per-staff attendance totals. The three marking methods share one pattern. Each builds a
 * DataTable of per-staff status flags and sends it as a table-valued parameter, along with a
 * parallel notification table whose message is the first flag set to 1. Each then calls one
 * procedure and maps its first result table into StaffAttendanceRecord objects, wrapped in a
 * single Staff inside ResponseStaff. Only after a save with @Rcode "1" is the notification table
 * passed to CommonSMSFunction. Every method reads the connection string from the application-wide
 * "Setting" hashtable and turns any exception into responseCode "0" with the exception text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using dal;
using Newtonsoft.Json.Linq;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.RALVINEX.API;
namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        public ResponseStaff SaveUpdateStaffAttendance_NewForAllSchool(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {

            ResponseStaff objResponse = new ResponseStaff();
            try
            {


                // The rows of this table reach the procedure as a table-valued parameter, and SQL
                // Server matches a DataTable to its table type by column position, not by name.
                // These 21 columns must therefore keep this order and count. Columns added without
                // a type are string columns, so each integer flag is stored as its text, for
                // example 1 becomes "1".
                DataTable dtb_StaffAttendance = new DataTable();
                dtb_StaffAttendance.Columns.Add("StaffId");
                dtb_StaffAttendance.Columns.Add("Present");
                dtb_StaffAttendance.Columns.Add("Absent");
                dtb_StaffAttendance.Columns.Add("Holiday");
                dtb_StaffAttendance.Columns.Add("GameLeave");
                dtb_StaffAttendance.Columns.Add("SummerVacation");
                dtb_StaffAttendance.Columns.Add("Pending");
                dtb_StaffAttendance.Columns.Add("Leave");
                dtb_StaffAttendance.Columns.Add("LeaveResion");
                dtb_StaffAttendance.Columns.Add("OneThird");
                dtb_StaffAttendance.Columns.Add("ThreeFourth");
                dtb_StaffAttendance.Columns.Add("OneFourth");
                dtb_StaffAttendance.Columns.Add("HalfDay");
                dtb_StaffAttendance.Columns.Add("OnDuty");
                dtb_StaffAttendance.Columns.Add("CasualLeave");
                dtb_StaffAttendance.Columns.Add("EarnLeave");
                dtb_StaffAttendance.Columns.Add("MedicalLeave");
                dtb_StaffAttendance.Columns.Add("DutyLeave");
                dtb_StaffAttendance.Columns.Add("WPL");
                dtb_StaffAttendance.Columns.Add("ShortLeave");
                dtb_StaffAttendance.Columns.Add("HalfDayWPL");


                // This table is built for every action but is handed to the notification sender
                // only after a successful save. Its column order matches the seven values passed
                // to each Rows.Add in the loop below.
                DataTable dtb_Notification = new DataTable();
                DataSet dsSendNotification = new DataSet();
                dtb_Notification.Columns.Add("StaffId");
                dtb_Notification.Columns.Add("StaffName");
                dtb_Notification.Columns.Add("UsedApp");
                dtb_Notification.Columns.Add("SentNotification");
                dtb_Notification.Columns.Add("NotificationResponse");
                dtb_Notification.Columns.Add("message");
                dtb_Notification.Columns.Add("Title");

                String Status = "";
                // A null StaffAttendanceList throws here, and the catch returns code "0". An empty
                // list still calls the procedure with an empty table, but sends no notification
                // because the row-count check below fails.
                foreach (var item in objStaff.StaffAttendanceList)
                {
                    // Values follow the column order above, with the LeaveResion text sitting
                    // between the Leave and OneThird flags; adding a field means adding a column
                    // in the same position.
                    dtb_StaffAttendance.Rows.Add(item.StaffId, item.Present, item.Absent, item.Holiday, item.GameLeave, item.SummerVacation, item.Pending, item.Leave, item.LeaveResion, item.OneThird, 
                        item.ThreeFourth, item.OneFourth, item.HalfDay, item.OnDuty,item.CasualLeave,item.EarnLeave,item.MedicalLeave,item.DutyLeave,item.WPL,item.ShortLeave,item.HalfDayWPL);
                    // The first flag equal to 1, in this fixed order, names the status. A row with
                    // Absent = 1 and Leave = 1 reads "Absent". A flag set to 2 counts as not set,
                    // and a row with no flag at 1 gets an empty message.
                    Status = item.Present == 1 ? "Present" : item.Absent == 1 ? "Absent" : item.Holiday == 1 ? "Holiday" : item.GameLeave == 1 ? "Game Leave" : item.SummerVacation == 1 ? "Summer Vacation" : item.Pending == 1 ? "Pending" : item.Leave == 1 ? "Leave" : item.OneThird == 1 ? "One Third" : item.ThreeFourth == 1 ? "Three Fourth" : item.OneFourth == 1 ? "One Fourth" : item.HalfDay == 1 ? "Half Day" : item.OnDuty == 1 ? "On Duty" : item.CasualLeave == 1 ? "CasualLeave" : item.EarnLeave == 1 ? "EarnLeave" : item.MedicalLeave == 1 ? "MedicalLeave" : item.DutyLeave==1? "DutyLeave": item.WPL==1? "WPL" : item.ShortLeave==1? "ShortLeave" : item.HalfDayWPL==1? "HalfDayWPL":"" ;
                    // One notification row per posted staff member: name left empty, UsedApp "Y",
                    // SentNotification "0", NotificationResponse "Not Sent", the status text as
                    // the message, and a fixed title.
                    dtb_Notification.Rows.Add(item.StaffId, "", "Y", "0", "Not Sent", Status, "Staff Attendance");
                }
                Hashtable ht = new Hashtable();

                // HttpContext.Current is null outside a web request, so calling this method from
                // elsewhere throws here and returns code "0".
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] SPTables = { "Staff Master" };
                SpParameters SP_List = new SpParameters(RdbmsType.SqlServer);

                // @Action is always sent; the branches below add the rest. Because their
                // comparisons are case-sensitive, a value such as "Save" adds none of them.
                SP_List.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                if (objStaff.Action == "save")
                {
                    // FromDate must be exactly two-digit day, two-digit month and four-digit year
                    // separated by dashes, or ParseExact throws FormatException, which the catch
                    // turns into code "0". The value is resent as a year-month-day string, so the
                    // procedure never sees the caller's order.
                    DateTime FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    SP_List.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    SP_List.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    SP_List.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    // A save covers a single day, so ToDate and Category go to the procedure as
                    // database NULL.
                    SP_List.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP_List.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP_List.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // On save this table is the only input that carries the rows to be written.
                    SP_List.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", SqlDbType.Structured, dtb_StaffAttendance, ParameterDirection.Input);
                }
                else if (objStaff.Action == "get")
                {
                    // A get reads one day. CreatedBy, ToDate and Category are NULL, and the
                    // attendance table is still sent, empty unless the caller posted rows.
                    SP_List.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    SP_List.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    DateTime FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    SP_List.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    SP_List.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP_List.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP_List.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    SP_List.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", SqlDbType.Structured, dtb_StaffAttendance, ParameterDirection.Input);

                }
                else if (objStaff.Action == "date")
                {
                    // A date read needs both dates in the same day-month-year form. Category is
                    // passed through exactly as received.
                    SP_List.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    SP_List.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    DateTime FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    SP_List.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    SP_List.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    SP_List.Add("@Category", DbType.String, objStaff.Category, ParameterDirection.Input);
                    SP_List.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    SP_List.AddSQL("@tpStaffMarkAttendanceHistory_NewForschool", SqlDbType.Structured, dtb_StaffAttendance, ParameterDirection.Input);

                }
                // The procedure fills these outputs. @Rcode is later turned into a string, so a
                // returned 1 becomes "1", the value the notification gate tests.
                SP_List.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SP_List.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ds is filled with the procedure's result sets. The output parameters can only be
                // read after this call.
                cmdEx.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendance_NewForAllSchool]", ds, SPTables, SP_List);




                // Both values are read before the result table is inspected, so every branch below
                // can use them.
                string resultCode = Convert.ToString(SP_List.GetOutputParamValue("@Rcode"));
                string resultMsg = Convert.ToString(SP_List.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                if (ds != null)
                {
                    // Tables[0] assumes the procedure returned at least one result set. With none,
                    // this throws IndexOutOfRangeException and the catch returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Every row must carry each column named below. A missing column throws
                        // ArgumentException, and a database NULL in any column passed to
                        // Convert.ToInt32 throws InvalidCastException, so one bad row fails the
                        // whole call.
                        foreach (DataRow dm in ds.Tables[0].Rows)
                        {

                            BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord objrecord = new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord();
                            objrecord.StaffId = Convert.ToInt32(dm["StaffId"]);
                            objrecord.StaffName = Convert.ToString(dm["StaffName"]);
                            // A NULL image path, like a NULL second mobile number, becomes an
                            // empty string instead of throwing.
                            objrecord.ImagePath = Convert.ToString((dm["ImagePath"] is DBNull) ? "" : dm["ImagePath"]);
                            objrecord.MobileNo1 = Convert.ToString(dm["MobileNo1"]);
                            objrecord.MobileNo2 = Convert.ToString((dm["MobileNo2"] is DBNull) ? "" : dm["MobileNo2"]);
                            objrecord.DesignationId = Convert.ToInt32(dm["DesignationId"]);
                            objrecord.DesignationName = Convert.ToString(dm["DesignationName"]);
                            objrecord.Present = Convert.ToInt32(dm["Present"]);
                            objrecord.Absent = Convert.ToInt32(dm["Absent"]);
                            objrecord.Holiday = Convert.ToInt32(dm["Holiday"]);
                            objrecord.Leave = Convert.ToInt32(dm["Leave"]);
                            objrecord.LeaveResion = Convert.ToString(dm["LeaveResion"]);
                            objrecord.GameLeave = Convert.ToInt32(dm["GameLeave"]);
                            objrecord.SummerVacation = Convert.ToInt32(dm["SummerVacation"]);
                            objrecord.OneThird = Convert.ToInt32(dm["OneThird"]);
                            objrecord.Pending = Convert.ToInt32(dm["Pending"]);
                            objrecord.UploadDate = Convert.ToString(dm["UploadDate"]);
                            objrecord.ThreeFourth = Convert.ToInt32(dm["ThreeFourth"]);
                            objrecord.OneFourth = Convert.ToInt32(dm["OneFourth"]);
                            objrecord.HalfDay = Convert.ToInt32(dm["HalfDay"]);
                            objrecord.OnDuty = Convert.ToInt32(dm["OnDuty"]);
                            objrecord.CasualLeave = Convert.ToInt32(dm["CasualLeave"]);
                            objrecord.EarnLeave = Convert.ToInt32(dm["EarnLeave"]);
                            objrecord.MedicalLeave = Convert.ToInt32(dm["MedicalLeave"]);
                            objrecord.DutyLeave = Convert.ToInt32(dm["DutyLeave"]);
                            objrecord.WPL = Convert.ToInt32(dm["WPL"]);
                            objrecord.ShortLeave = Convert.ToInt32(dm["ShortLeave"]);
                            objrecord.HalfDayWPL = Convert.ToInt32(dm["HalfDayWPL"]);
                            objStaffAttendanceRecord.Add(objrecord);
                        }

                        // All records go into a single Staff object, so responseObject holds
                        // exactly one element whose StaffAttendanceList carries every row.
                        List<BusinessLayer.VALRIVEX.BO.Staff> listStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        listStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff() { StaffAttendanceList = objStaffAttendanceRecord });

                        // A fresh response replaces the initial one, and RecordCount is left unset
                        // on this path.
                        objResponse = new ResponseStaff();
                        objResponse.responseCode = resultCode;
                        objResponse.responseMessage = resultMsg;
                        objResponse.responseObject = listStaff;

                    }
                    else
                    {
                        // When the result table is empty, the code becomes "0" whatever @Rcode
                        // said, and no records are returned.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                //send notification
                if (dtb_Notification.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && resultCode == "1")
                {
                    // Runs only when rows were posted, Action lowercases to "save", and @Rcode was
                    // "1". The gate tests the procedure's own code rather than
                    // objResponse.responseCode, so it still runs when an empty result table set
                    // the response to "0". Because Action is lowercased here, "SAVE" with @Rcode
                    // "1" also sends, even though it added no save parameters above.
                    CommonSMSFunction objCommonSMSEngine = new CommonSMSFunction();
                    // Each row's message is the status text chosen in the loop above. The
                    // remaining string arguments are passed as literals.
                    objCommonSMSEngine.SendStaffNotificationOnSchoolAppPro(dtb_Notification, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");
                }
            }
            catch (Exception ex)
            {
                StackTrace NewTrace = new StackTrace();
                // Any exception ends here, including parse, database, mapping and notification
                // failures. If the notification call throws after the response was filled, the
                // mapped records remain in responseObject but the code becomes "0" and the message
                // is the exception text.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }


        /// <summary>
        /// Records attendance through a QR code procedure. Only the exact Action "save" adds
        /// parameters: branch, the QRCode string, creator, IP address and the rows. It uses a
        /// shorter 14-column table and status chain that stop at OnDuty, so leave kinds after
        /// OnDuty are neither sent nor read back. No date parameter is passed on this path.
        /// </summary>
        public ResponseStaff SaveUpdateStaffAttendanceByQRCode(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {

            ResponseStaff objResponse = new ResponseStaff();
            try
            {

                // These 14 columns must stay in the order the procedure's table type receives them
                // by position. Unlike the all-school method, no columns follow OnDuty.
                DataTable dtb_StaffAttendance = new DataTable();
                dtb_StaffAttendance.Columns.Add("StaffId");
                dtb_StaffAttendance.Columns.Add("Present");
                dtb_StaffAttendance.Columns.Add("Absent");
                dtb_StaffAttendance.Columns.Add("Holiday");
                dtb_StaffAttendance.Columns.Add("GameLeave");
                dtb_StaffAttendance.Columns.Add("SummerVacation");
                dtb_StaffAttendance.Columns.Add("Pending");
                dtb_StaffAttendance.Columns.Add("Leave");
                dtb_StaffAttendance.Columns.Add("LeaveResion");
                dtb_StaffAttendance.Columns.Add("OneThird");
                dtb_StaffAttendance.Columns.Add("ThreeFourth");
                dtb_StaffAttendance.Columns.Add("OneFourth");
                dtb_StaffAttendance.Columns.Add("HalfDay");
                dtb_StaffAttendance.Columns.Add("OnDuty");

                DataTable dtb_Notification = new DataTable();
                DataSet dsSendNotification = new DataSet();
                dtb_Notification.Columns.Add("StaffId");
                dtb_Notification.Columns.Add("StaffName");
                dtb_Notification.Columns.Add("UsedApp");
                dtb_Notification.Columns.Add("SentNotification");
                dtb_Notification.Columns.Add("NotificationResponse");
                dtb_Notification.Columns.Add("message");
                dtb_Notification.Columns.Add("Title");

                String Status = "";
                foreach (var item in objStaff.StaffAttendanceList)
                {
                    // The values follow the 14 columns above in order. Flags such as CasualLeave
                    // or WPL on the item are not copied.
                    dtb_StaffAttendance.Rows.Add(item.StaffId, item.Present, item.Absent, item.Holiday, item.GameLeave, item.SummerVacation, item.Pending, item.Leave, item.LeaveResion, item.OneThird, item.ThreeFourth, item.OneFourth, item.HalfDay, item.OnDuty);
                    // Same first-flag rule as the all-school method, but the chain ends at OnDuty.
                    // A row whose only flag at 1 is, say, CasualLeave gets an empty message.
                    Status = item.Present == 1 ? "Present" : item.Absent == 1 ? "Absent" : item.Holiday == 1 ? "Holiday" : item.GameLeave == 1 ? "Game Leave" : item.SummerVacation == 1 ? "Summer Vacation" : item.Pending == 1 ? "Pending" : item.Leave == 1 ? "Leave" : item.OneThird == 1 ? "One Third" : item.ThreeFourth == 1 ? "Three Fourth" : item.OneFourth == 1 ? "One Fourth" : item.HalfDay == 1 ? "Half Day" : item.OnDuty == 1 ? "On Duty" : "";
                    dtb_Notification.Rows.Add(item.StaffId, "", "Y", "0", "Not Sent", Status, "Staff Attendance");
                }
                Hashtable ht = new Hashtable();

                // Uses the same application-wide connection lookup, which throws outside a web
                // request.
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] SPTables = { "Staff Master" };
                SpParameters SP_List = new SpParameters(RdbmsType.SqlServer);

                SP_List.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // Any Action other than the exact "save" sends only @Action and the two output
                // parameters to the procedure.
                if (objStaff.Action == "save")
                {
                    SP_List.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    // The scanned code string is passed unchanged, without any parsing or trimming
                    // here.
                    SP_List.Add("@QRCode", DbType.String, objStaff.QRCode, ParameterDirection.Input);
                    SP_List.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    SP_List.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // This table-valued parameter name differs from the one in the all-school
                    // method and must match this procedure's parameter name.
                    SP_List.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtb_StaffAttendance, ParameterDirection.Input);
                }
                SP_List.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SP_List.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Schema-qualified procedure call; ds receives its result sets, and the output
                // parameters are readable only afterwards.
                cmdEx.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendanceByQRCode]", ds, SPTables, SP_List);




                string resultCode = Convert.ToString(SP_List.GetOutputParamValue("@Rcode"));
                string resultMsg = Convert.ToString(SP_List.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                if (ds != null)
                {
                    // Same assumption that a first result table exists; without one, the catch
                    // returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dm in ds.Tables[0].Rows)
                        {

                            // Maps identity, contact and the 14 status columns. Any other columns
                            // the procedure returns are ignored, and a NULL in an integer column
                            // throws.
                            BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord objrecord = new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord();
                            objrecord.StaffId = Convert.ToInt32(dm["StaffId"]);
                            objrecord.StaffName = Convert.ToString(dm["StaffName"]);
                            objrecord.ImagePath = Convert.ToString((dm["ImagePath"] is DBNull) ? "" : dm["ImagePath"]);
                            objrecord.MobileNo1 = Convert.ToString(dm["MobileNo1"]);
                            objrecord.MobileNo2 = Convert.ToString((dm["MobileNo2"] is DBNull) ? "" : dm["MobileNo2"]);
                            objrecord.DesignationId = Convert.ToInt32(dm["DesignationId"]);
                            objrecord.DesignationName = Convert.ToString(dm["DesignationName"]);
                            objrecord.Present = Convert.ToInt32(dm["Present"]);
                            objrecord.Absent = Convert.ToInt32(dm["Absent"]);
                            objrecord.Holiday = Convert.ToInt32(dm["Holiday"]);
                            objrecord.Leave = Convert.ToInt32(dm["Leave"]);
                            objrecord.LeaveResion = Convert.ToString(dm["LeaveResion"]);
                            objrecord.GameLeave = Convert.ToInt32(dm["GameLeave"]);
                            objrecord.SummerVacation = Convert.ToInt32(dm["SummerVacation"]);
                            objrecord.OneThird = Convert.ToInt32(dm["OneThird"]);
                            objrecord.Pending = Convert.ToInt32(dm["Pending"]);
                            objrecord.UploadDate = Convert.ToString(dm["UploadDate"]);
                            objrecord.ThreeFourth = Convert.ToInt32(dm["ThreeFourth"]);
                            objrecord.OneFourth = Convert.ToInt32(dm["OneFourth"]);
                            objrecord.HalfDay = Convert.ToInt32(dm["HalfDay"]);
                            objrecord.OnDuty = Convert.ToInt32(dm["OnDuty"]);
                            objStaffAttendanceRecord.Add(objrecord);
                        }

                        // As in the all-school method, one Staff wrapper carries every mapped
                        // record.
                        List<BusinessLayer.VALRIVEX.BO.Staff> listStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        listStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff() { StaffAttendanceList = objStaffAttendanceRecord });

                        objResponse = new ResponseStaff();
                        objResponse.responseCode = resultCode;
                        objResponse.responseMessage = resultMsg;
                        objResponse.responseObject = listStaff;

                    }
                    else
                    {
                        // An empty result gives code "0" with a fixed message, regardless of
                        // @Rcode.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    objResponse.responseMessage = resultMsg;
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = resultCode;

                }
                //send notification
                if (dtb_Notification.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && resultCode == "1")
                {
                    // Same gate: rows posted, Action lowercases to "save", and @Rcode is "1". It
                    // is checked independently of the response code set above.
                    CommonSMSFunction objCommonSMSEngine = new CommonSMSFunction();
                    objCommonSMSEngine.SendStaffNotificationOnSchoolAppPro(dtb_Notification, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");
                }
            }
            catch (Exception ex)
            {
                StackTrace NewTrace = new StackTrace();
                // Any exception yields code "0" with the exception text. Records already placed in
                // the response stay there if the failure came later.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }


        /// <summary>
        /// Records attendance with location and an image. On the exact Action "save" it adds
        /// branch, latitude, longitude, the attendance image string and creator to the same
        /// 14-column rows the QR method uses. Each record read back also carries Latitude and
        /// Longitude.
        /// </summary>
        public ResponseStaff SaveUpdateStaffAttendanceByFaceScan(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {

            ResponseStaff objResponse = new ResponseStaff();
            try
            {

                // Column set and order are identical to the QR method, since both pass this table
                // by position under the same parameter name.
                DataTable dtb_StaffAttendance = new DataTable();
                dtb_StaffAttendance.Columns.Add("StaffId");
                dtb_StaffAttendance.Columns.Add("Present");
                dtb_StaffAttendance.Columns.Add("Absent");
                dtb_StaffAttendance.Columns.Add("Holiday");
                dtb_StaffAttendance.Columns.Add("GameLeave");
                dtb_StaffAttendance.Columns.Add("SummerVacation");
                dtb_StaffAttendance.Columns.Add("Pending");
                dtb_StaffAttendance.Columns.Add("Leave");
                dtb_StaffAttendance.Columns.Add("LeaveResion");
                dtb_StaffAttendance.Columns.Add("OneThird");
                dtb_StaffAttendance.Columns.Add("ThreeFourth");
                dtb_StaffAttendance.Columns.Add("OneFourth");
                dtb_StaffAttendance.Columns.Add("HalfDay");
                dtb_StaffAttendance.Columns.Add("OnDuty");

                DataTable dtb_Notification = new DataTable();
                DataSet dsSendNotification = new DataSet();

                dtb_Notification.Columns.Add("StaffId");
                dtb_Notification.Columns.Add("StaffName");
                dtb_Notification.Columns.Add("UsedApp");
                dtb_Notification.Columns.Add("SentNotification");
                dtb_Notification.Columns.Add("NotificationResponse");
                dtb_Notification.Columns.Add("message");
                dtb_Notification.Columns.Add("Title");

                String Status = "";
                foreach (var item in objStaff.StaffAttendanceList)
                {
                    dtb_StaffAttendance.Rows.Add(item.StaffId, item.Present, item.Absent, item.Holiday, item.GameLeave, item.SummerVacation, item.Pending, item.Leave, item.LeaveResion, item.OneThird, item.ThreeFourth, item.OneFourth, item.HalfDay, item.OnDuty);
                    // Same first-flag rule ending at OnDuty; a row with no listed flag at 1 gets
                    // an empty message.
                    Status = item.Present == 1 ? "Present" : item.Absent == 1 ? "Absent" : item.Holiday == 1 ? "Holiday" : item.GameLeave == 1 ? "Game Leave" : item.SummerVacation == 1 ? "Summer Vacation" : item.Pending == 1 ? "Pending" : item.Leave == 1 ? "Leave" : item.OneThird == 1 ? "One Third" : item.ThreeFourth == 1 ? "Three Fourth" : item.OneFourth == 1 ? "One Fourth" : item.HalfDay == 1 ? "Half Day" : item.OnDuty == 1 ? "On Duty" : "";
                    dtb_Notification.Rows.Add(item.StaffId, "", "Y", "0", "Not Sent", Status, "Staff Attendance");
                }
                Hashtable ht = new Hashtable();

                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] SPTables = { "Staff Master" };
                SpParameters SP_List = new SpParameters(RdbmsType.SqlServer);

                SP_List.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // Any Action other than the exact "save" sends only @Action and the two output
                // parameters.
                if (objStaff.Action == "save")
                {
                    SP_List.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    // Coordinates are passed as strings exactly as received, with no parsing or
                    // range check in this method.
                    SP_List.Add("@Latitude", DbType.String, objStaff.Latitude, ParameterDirection.Input);
                    SP_List.Add("@Longitude", DbType.String, objStaff.Longitude, ParameterDirection.Input);
                    // The image goes to the procedure as one string parameter, in whatever
                    // encoding the caller supplied.
                    SP_List.Add("@AttandanceImage", DbType.String, objStaff.AttandanceImage, ParameterDirection.Input);
                    SP_List.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    SP_List.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    SP_List.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtb_StaffAttendance, ParameterDirection.Input);


                }
                SP_List.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SP_List.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Schema-qualified procedure; the output parameters are read only after this call
                // returns.
                cmdEx.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendanceByFaceScan]", ds, SPTables, SP_List);




                string resultCode = Convert.ToString(SP_List.GetOutputParamValue("@Rcode"));
                string resultMsg = Convert.ToString(SP_List.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                if (ds != null)
                {
                    // Tables[0] must exist; an empty DataSet throws here and the catch returns
                    // code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dm in ds.Tables[0].Rows)
                        {

                            BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord objrecord = new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord();
                            objrecord.StaffId = Convert.ToInt32(dm["StaffId"]);
                            objrecord.StaffName = Convert.ToString(dm["StaffName"]);
                            objrecord.ImagePath = Convert.ToString((dm["ImagePath"] is DBNull) ? "" : dm["ImagePath"]);
                            objrecord.MobileNo1 = Convert.ToString(dm["MobileNo1"]);
                            objrecord.MobileNo2 = Convert.ToString((dm["MobileNo2"] is DBNull) ? "" : dm["MobileNo2"]);
                            objrecord.DesignationId = Convert.ToInt32(dm["DesignationId"]);
                            objrecord.DesignationName = Convert.ToString(dm["DesignationName"]);
                            objrecord.Present = Convert.ToInt32(dm["Present"]);
                            objrecord.Absent = Convert.ToInt32(dm["Absent"]);
                            objrecord.Holiday = Convert.ToInt32(dm["Holiday"]);
                            objrecord.Leave = Convert.ToInt32(dm["Leave"]);
                            objrecord.LeaveResion = Convert.ToString(dm["LeaveResion"]);
                            objrecord.GameLeave = Convert.ToInt32(dm["GameLeave"]);
                            objrecord.SummerVacation = Convert.ToInt32(dm["SummerVacation"]);
                            objrecord.OneThird = Convert.ToInt32(dm["OneThird"]);
                            objrecord.Pending = Convert.ToInt32(dm["Pending"]);
                            objrecord.UploadDate = Convert.ToString(dm["UploadDate"]);
                            objrecord.ThreeFourth = Convert.ToInt32(dm["ThreeFourth"]);
                            objrecord.OneFourth = Convert.ToInt32(dm["OneFourth"]);
                            objrecord.HalfDay = Convert.ToInt32(dm["HalfDay"]);
                            objrecord.OnDuty = Convert.ToInt32(dm["OnDuty"]);
                            // Both location columns must be present in the result.
                            // Convert.ToString turns a NULL into an empty string rather than
                            // throwing.
                            objrecord.Latitude = Convert.ToString(dm["Latitude"]);
                            objrecord.Longitude = Convert.ToString(dm["Longitude"]);
                            objStaffAttendanceRecord.Add(objrecord);
                        }

                        List<BusinessLayer.VALRIVEX.BO.Staff> listStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        listStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff() { StaffAttendanceList = objStaffAttendanceRecord });

                        objResponse = new ResponseStaff();
                        objResponse.responseCode = resultCode;
                        objResponse.responseMessage = resultMsg;
                        objResponse.responseObject = listStaff;

                    }
                    else
                    {
                        // An empty result gives code "0" with a fixed message, whatever @Rcode
                        // was.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                else
                {
                    objResponse.responseMessage = resultMsg;
                    objResponse.RecordCount = 0;
                    objResponse.responseCode = resultCode;

                }

                //send notification
                if (dtb_Notification.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && resultCode == "1")
                {
                    // Sends only after a save whose @Rcode is "1" and when at least one row was
                    // posted; Action is lowercased for this test only.
                    CommonSMSFunction objCommonSMSEngine = new CommonSMSFunction();
                    objCommonSMSEngine.SendStaffNotificationOnSchoolAppPro(dtb_Notification, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");
                }
            }
            catch (Exception ex)
            {
                StackTrace NewTrace = new StackTrace();
                // Any failure yields code "0" with the exception message, overwriting any code set
                // earlier.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }

        /// <summary>
        /// Returns per-staff totals for a branch, optionally limited to a date range. It builds no
        /// attendance rows or notifications, and its dates are passed as raw strings without
        /// parsing. Unlike the marking methods, it returns the procedure's code even when no rows
        /// come back.
        /// </summary>
        public ResponseStaff GetStaffWiseTotalCount(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {

            try
            {


                Hashtable ht = new Hashtable();

                // Same application-wide connection lookup; outside a web request this throws and
                // the catch returns code "0".
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] SPTables = { "StaffMaster" };
                SpParameters SP_List = new SpParameters(RdbmsType.SqlServer);
                SP_List.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // Both dates are sent as NULL only when both are empty strings. If just one is
                // empty, both go through the else branch, so the empty one reaches the procedure
                // as an empty string. A null date fails this equality check and also takes the
                // else branch.
                if (objStaff.FromDate == "" && objStaff.ToDate == "")
                {
                    SP_List.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SP_List.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // No format conversion happens here, unlike the marking methods, so the
                    // strings must already be in a form the procedure accepts.
                    SP_List.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    SP_List.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                SP_List.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SP_List.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is not schema-qualified, so SQL Server resolves it through
                // the caller's default schema and then dbo.
                cmdEx.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetStaffWiseTotalCount", ds, SPTables, SP_List);



                string resultCode = Convert.ToString(SP_List.GetOutputParamValue("@Rcode"));
                string resultMsg = Convert.ToString(SP_List.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                // The Tables.Count check protects only this loop. The return below reads Tables[0]
                // unconditionally, so a DataSet with no tables still throws there and returns code
                // "0".
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dm in ds.Tables[0].Rows)
                    {

                        BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord objrecord = new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord();
                        objrecord.StaffId = Convert.ToInt32(dm["StaffId"]);
                        objrecord.StaffName = Convert.ToString(dm["StaffName"]);
                        // Totalday is kept as text. The count columns must not be NULL, or
                        // Convert.ToInt32 throws and the whole call fails.
                        objrecord.Totalday = Convert.ToString((dm["Totalday"]));
                        objrecord.Present = Convert.ToInt32(dm["Present"]);
                        objrecord.Absent = Convert.ToInt32(dm["Absent"]);
                        objrecord.Holiday = Convert.ToInt32(dm["Holiday"]);
                        objrecord.Leave = Convert.ToInt32(dm["Leave"]);
                        objrecord.GameLeave = Convert.ToInt32(dm["GameLeave"]);
                        objrecord.SummerVacation = Convert.ToInt32(dm["SummerVacation"]);
                        objrecord.Pending = Convert.ToInt32(dm["Pending"]);
                        objStaffAttendanceRecord.Add(objrecord);
                    }
                }
                // One Staff wrapper holds all records, and it is created even when the list is
                // empty.
                List<BusinessLayer.VALRIVEX.BO.Staff> listStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                listStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff() { StaffAttendanceList = objStaffAttendanceRecord });
                // RecordCount is the number of result rows. Code and message come straight from
                // @Rcode and @Rmessage, so a zero-row result still carries whatever code the
                // procedure returned.
                return new ResponseStaff() { RecordCount = ds.Tables[0].Rows.Count, responseCode = resultCode, responseMessage = resultMsg, responseObject = listStaff };
            }
            catch (Exception ex)
            {
                StackTrace NewTrace = new StackTrace();
                // Failure returns a new response with code "0", the exception text and a null
                // responseObject; no partial records are returned.
                return new ResponseStaff() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }

}
