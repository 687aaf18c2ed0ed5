/*
 * Serves staff attendance: three read methods call a stored procedure with a branch, a date range
 * and, for the first two, a staff or student id. They map the returned rows into attendance
 * records and wrap them in a single BO.Staff inside a BO.ResponseStaff. A fourth method turns a
 * posted attendance list into a table-valued parameter and runs one procedure whose branch of
 * parameters is picked by an Action string. It then maps the returned rows back and, after a save
 * that returns code "1", hands a notification table to a messaging service. Every method reads its
 * connection string from the application's "Setting" hashtable and its result code and message
 * from the @Rcode and @Rmessage output parameters. On any exception each method reports code "0"
 * with the exception text instead of throwing.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Returns one staff member's attendance rows for a branch between two dates. It builds the
        /// parameters, runs GetAttendanceListbyStaffIdandBetweendate and reads the output code and
        /// message. It maps every row of the first result table, with all status counters and
        /// in/out timing fields, into the StaffAttendanceList of a single BO.Staff. RecordCount is
        /// the row count of that first table.
        /// </summary>
        public BO.ResponseStaff GetAttendanceListbyStaffIdandBetweendate(BO.Staff objStaff)
        {
            try
            {
                // HttpContext.Current is only set inside a web request, so calling this method
                // outside one throws, and the catch returns code "0".
                Hashtable htCon = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor pdbSQLCmdExecuter = new dal.CommandExecutor((string)htCon["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // Names the table the first result set is loaded into; the mapping below reads it
                // by index 0, not by this name.
                string[] strTable = { "StaffMaster" };
                dal.SpParameters sqlParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sqlParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // If either bound is an empty string, both are sent as DB null. For example,
                // FromDate filled and ToDate "" sends null for both. Non-empty date strings are
                // passed through untouched, in whatever format the caller used.
                if(objStaff.FromDate == "" || objStaff.ToDate == "")
                {
                    sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sqlParam.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                sqlParam.Add("@staffId", DbType.Int32, objStaff.staffId, ParameterDirection.Input);

                // @Rcode comes back as a number and is turned into a string below, so callers
                // compare it against strings such as "1". The initial 0 and "" only seed the
                // output slots.
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pdbSQLCmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "GetAttendanceListbyStaffIdandBetweendate", dsResult, strTable, sqlParam);

                // Output values are read only after ExecuteDataSet has returned.
                string responseCode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                // The list is built for this call only.
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (dsResult != null)
                {
                    if (dsResult.Tables.Count > 0)
                    {
                        // Integer fields go through Convert.ToInt32, which throws on DBNull, so
                        // one null id or count in any row sends the whole call to the catch. Text
                        // fields become an empty string on DBNull through Convert.ToString, which
                        // is also what the explicit checks on ImagePath and MobileNo2 produce.
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull ? "" : dr["ImagePath"])),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"])),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                Intime = Convert.ToString(dr["Intime"]),
                                InTimeRemarks = Convert.ToString(dr["InTimeRemarks"]),
                                InTimeStatus = Convert.ToString(dr["InTimeStatus"]),
                                OutTime = Convert.ToString(dr["OutTime"]),
                                OutTimeRemarks = Convert.ToString(dr["OutTimeRemarks"]),
                                OutTimeStatus = Convert.ToString(dr["OutTimeStatus"]),
                                InSchoolTime = Convert.ToString(dr["InSchoolTime"]),
                                OutSchoolTime = Convert.ToString(dr["OutSchoolTime"]),
                                LateInTime = Convert.ToString(dr["LateInTime"]),
                                EarlyOutTime = Convert.ToString(dr["EarlyOutTime"]),
                                InTimeDiff = Convert.ToString(dr["InTimeDiff"]),
                                OutTimeDiff = Convert.ToString(dr["OutTimeDiff"]),
                                LeaveDayType = Convert.ToString(dr["LeaveDayType"]),
                                Calenderdate = Convert.ToString(dr["Calenderdate"])
                            });
                        }
                    }
                }

                // Callers find the records at the first and only BO.Staff in responseObject, under
                // StaffAttendanceList; no other field of that BO.Staff is filled.
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                objStaffList.Add(new BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });

                // Tables[0] is read here without a count check, so if no result set came back this
                // throws and the catch response is returned instead. For example, 22 attendance
                // rows give RecordCount 22 and 22 records in the list.
                return new BO.ResponseStaff()
                {
                    RecordCount = dsResult.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                // The failure response has code "0", the exception message and no payload;
                // RecordCount keeps its default.
                return new BO.ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        public BO.ResponseStaff GetAttendanceListbyStudentIdandBetweendate(BO.Staff objStaff)
        {
            try
            {
                Hashtable htCon = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor pdbSQLCmdExecuter = new dal.CommandExecutor((string)htCon["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] strTable = { "StaffMaster" };
                dal.SpParameters sqlParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sqlParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // As in the staff version, one empty bound makes both bounds null.
                if (objStaff.FromDate == "" || objStaff.ToDate == "")
                {
                    sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sqlParam.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                // @Studentmasterid takes the place of @staffId; the rest of the parameter set
                // matches the staff version.
                sqlParam.Add("@Studentmasterid", DbType.Int32, objStaff.Studentmasterid, ParameterDirection.Input);

                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pdbSQLCmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "GetAttendanceListbyStudentIdandBetweendate", dsResult, strTable, sqlParam);

                string responseCode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (dsResult != null)
                {
                    if (dsResult.Tables.Count > 0)
                    {
                        // Studentmasterid is the only integer column here, so it is the only field
                        // whose DBNull throws. The text columns turn DBNull into an empty string.
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                                Calenderdate = Convert.ToString(dr["Calenderdate"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                InSchoolTime = Convert.ToString(dr["InSchoolTime"]),
                                OutSchoolTime = Convert.ToString(dr["OutSchoolTime"]),
                                Attendance = Convert.ToString(dr["Attendance"])
                            });
                        }
                    }
                }

                List<BO.Staff> objStaffList = new List<BO.Staff>();
                objStaffList.Add(new BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });

                // This has the same RecordCount rule as the staff version: the row count of table
                // 0, and a throw into the catch if no table exists.
                return new BO.ResponseStaff()
                {
                    RecordCount = dsResult.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                return new BO.ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        public List<StaffHighestAbsent> objStaffHighestAbsent { get; set; }
        /// <summary>
        /// Returns two lists for a whole branch and date range: staff with their present counts
        /// from the first result set, and staff with their absent counts from the second. Both
        /// lists go into one BO.Staff as StaffAttendanceList and StaffHighestAbsent. RecordCount
        /// adds the row counts of both sets.
        /// </summary>
        public BO.ResponseStaff GetHighestAbsentPresentStaff(BO.Staff objStaff)
        {
            try
            {
                Hashtable htCon = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor pdbSQLCmdExecuter = new dal.CommandExecutor((string)htCon["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // There are two table names because two result sets are read back. They are read
                // by position: 0 for the present list and 1 for the absent list.
                string[] strTable = { "PresentMaster", "AbsentMaster" };
                dal.SpParameters sqlParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                sqlParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // Here the bounds become null only when both are empty. With just one empty, for
                // example FromDate set and ToDate "", the empty string is sent as is for ToDate.
                // No staff or student id is sent.
                if (objStaff.FromDate == "" && objStaff.ToDate == "")
                {
                    sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sqlParam.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
      

                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name matches the method name, as in the two read methods above.
                pdbSQLCmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "GetHighestAbsentPresentStaff", dsResult, strTable, sqlParam);

                string responseCode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                List<StaffHighestAbsent> objStaffHighestAbsent = new List<StaffHighestAbsent>();

                if (dsResult != null)
                {
                    if (dsResult.Tables.Count > 0)
                    {
                        // Only the present count is mapped from set 0; the other counters and the
                        // timing fields of each record stay at their defaults.
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull ? "" : dr["ImagePath"])),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"])),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                            });
                        }

                        // Tables[1] is read whenever at least one table exists, so a result with
                        // only the first set throws here, and the whole call returns the catch
                        // response.
                        foreach (DataRow dr in dsResult.Tables[1].Rows)
                        {
                            objStaffHighestAbsent.Add(new StaffHighestAbsent
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull ? "" : dr["ImagePath"])),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"])),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                            });
                        }
                    }
                }

                List<BO.Staff> objStaffList = new List<BO.Staff>();
                objStaffList.Add(new BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord,
                    StaffHighestAbsent = objStaffHighestAbsent
                });


                // For example, 5 rows in the present set and 3 in the absent set give RecordCount
                // 8.
                return new BO.ResponseStaff()
                {
                    RecordCount = dsResult.Tables[0].Rows.Count + dsResult.Tables[1].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                return new BO.ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Serves save, get and date requests through one procedure,
        /// [examptc].[SP_AddStaffAttendance], chosen by objStaff.Action. Before the call it
        /// converts the submitted StaffAttendanceList into a table-valued parameter and a parallel
        /// notification table. After the call it maps the returned rows and, for a save that
        /// returns code "1", passes the notification table on. objResponse is created up front so
        /// the catch can set code and message on whatever response exists at that point.
        /// </summary>
        public BO.ResponseStaff SaveUpdateStaffAttendance(BO.Staff objStaff)
        {
            BO.ResponseStaff objResponse = new BO.ResponseStaff();
            try
            {
                // Columns are added without a type, so they hold strings. A DataTable sent as a
                // structured parameter is matched to its table type by column position, so the
                // order here must match the type behind @tpStaffMarkAttendanceHistory. Adding,
                // removing or reordering a column needs the same change there and in the Rows.Add
                // call below.
                DataTable dtStaff = new DataTable();
                dtStaff.Columns.Add("StaffId");
                dtStaff.Columns.Add("Present");
                dtStaff.Columns.Add("Absent");
                dtStaff.Columns.Add("Holiday");
                dtStaff.Columns.Add("GameLeave");
                dtStaff.Columns.Add("SummerVacation");
                dtStaff.Columns.Add("Pending");
                dtStaff.Columns.Add("Leave");
                dtStaff.Columns.Add("LeaveResion");
                dtStaff.Columns.Add("OneThird");
                dtStaff.Columns.Add("ThreeFourth");
                dtStaff.Columns.Add("OneFourth");
                dtStaff.Columns.Add("HalfDay");
                dtStaff.Columns.Add("OnDuty");

                // Holds one notification row per submitted record, built alongside dtStaff. It is
                // used only by the send step at the end.
                DataTable dtNotification = new DataTable();

                dtNotification.Columns.Add("StaffId");
                dtNotification.Columns.Add("StaffName");
                dtNotification.Columns.Add("UsedApp");
                dtNotification.Columns.Add("SentNotification");
                dtNotification.Columns.Add("NotificationResponse");
                dtNotification.Columns.Add("message");
                dtNotification.Columns.Add("Title");

                string status = "";

                // The list is converted for every action, including get and date, and is sent as
                // the structured parameter in each of the three recognised branches. A null
                // StaffAttendanceList throws here, before any database work, and the catch returns
                // code "0".
                foreach (BO.StaffAttendanceRecord dr in objStaff.StaffAttendanceList)
                {
                    dtStaff.Rows.Add(dr.StaffId,
                                     dr.Present,
                                     dr.Absent,
                                     dr.Holiday,
                                     dr.GameLeave,
                                     dr.SummerVacation,
                                     dr.Pending,
                                     dr.Leave,
                                     dr.LeaveResion,
                                     dr.OneThird,
                                     dr.ThreeFourth,
                                     dr.OneFourth,
                                     dr.HalfDay,
                                     dr.OnDuty
                                     );

                    // The first flag equal to 1, in this fixed order, names the status used as the
                    // notification message. For example, Holiday 1 and Leave 1 together give
                    // "Holiday", and a record with no flag at 1 gives an empty message. Only these
                    // twelve flags are consulted.
                    status = dr.Present == 1 ? "Present" : 
                             dr.Absent == 1 ? "Absent" : 
                             dr.Holiday == 1 ? "Holiday" : 
                             dr.GameLeave == 1 ? "Game Leave" : 
                             dr.SummerVacation == 1 ? "Summer Vacation" : 
                             dr.Pending == 1 ? "Pending" : 
                             dr.Leave == 1 ? "Leave" :
                             dr.OneThird == 1 ? "One Third" :
                             dr.ThreeFourth == 1 ? "Three Fourth" :
                             dr.OneFourth == 1 ? "One Fourth" :
                             dr.HalfDay == 1 ? "Half Day" : 
                             dr.OnDuty == 1 ? "On Duty" : "";

                    // Each row gets fixed values: an empty StaffName, UsedApp "Y",
                    // SentNotification "0", NotificationResponse "Not Sent", the status as message
                    // and "Staff Attendance" as title. They line up with the seven columns
                    // declared above, in that order.
                    dtNotification.Rows.Add(dr.StaffId,
                                           "",
                                            "Y",
                                            "0",
                                            "Not Sent",
                                            status,
                                            "Staff Attendance");
                }

                Hashtable htCon = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor pdbSQLCmdExecuter = new dal.CommandExecutor((string)htCon["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] strTable = { "Staff Master" };
                dal.SpParameters sqlParam = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is matched case-sensitively against "save", "get" and "date". Any other
                // value, including "Save", adds none of the branch parameters, so only @Action and
                // the two outputs are sent.
                sqlParam.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // save is the only branch that sends CreatedBy; the dates and category go as null.
                if (objStaff.Action == "save")
                {
                    sqlParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    sqlParam.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sqlParam.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtStaff, ParameterDirection.Input);
                }
                else if (objStaff.Action == "get")
                {
                    sqlParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    sqlParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@Category", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sqlParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sqlParam.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtStaff, ParameterDirection.Input);
                }
                else if (objStaff.Action == "date")
                {
                    sqlParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    sqlParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Both dates must be in dd-MM-yyyy form and are rewritten as yyyy-MM-dd before
                    // sending. A missing or differently formatted date makes ParseExact throw, and
                    // the catch returns code "0" without calling the database.
                    DateTime frmdate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todate = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sqlParam.Add("@FromDate", DbType.String, frmdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sqlParam.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sqlParam.Add("@Category", DbType.String, objStaff.Category, ParameterDirection.Input);
                    sqlParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sqlParam.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtStaff, ParameterDirection.Input);
                }
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is schema-qualified, unlike the names in the three read
                // methods.
                pdbSQLCmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendance]", dsResult, strTable, sqlParam);

                string responseCode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (dsResult != null)
                {
                    // Tables[0] is read without checking Tables.Count, so no result set at all
                    // ends in the catch. An empty first set gives code "0" with the not-exist
                    // message and no payload, whatever the procedure returned in @Rcode and
                    // @Rmessage.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // A DBNull in any of these integer columns throws and replaces the
                            // whole response with the catch values.
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull ? "" : dr["ImagePath"])),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"])),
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
                                DutyLeave = Convert.ToInt32(dr["OnDuty"])
                            });


                        }

                        List<BO.Staff> objStaffList = new List<BO.Staff>();
                        objStaffList.Add(new BO.Staff()
                        {
                            StaffAttendanceList = objStaffAttendanceRecord
                        });

                        // A fresh response replaces the one created at the top. Only code, message
                        // and payload are set on this path.
                        objResponse = new BO.ResponseStaff();
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.responseObject = objStaffList;
                    }
                    else
                    {
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
                // Notifications go out only when at least one record was submitted, the action is
                // save in any letter case, and the procedure returned code "1". This check sits
                // outside the dsResult block, so it does not depend on rows coming back.
                if (dtNotification.Rows.Count > 0 && objStaff.Action.ToLower() == "save" && responseCode == "1")
                {
                    BusinessLayer.RALVINEX.API.CommonSMSFunction objService = new BusinessLayer.RALVINEX.API.CommonSMSFunction();
                    // The send runs after objResponse is filled. If it throws, the catch
                    // overwrites code and message with "0" and the exception text, while the
                    // mapped list stays in responseObject.
                    objService.SendStaffNotificationOnSchoolAppPro(dtNotification, "Staff_Attendance", "app", objStaff.BranchId, "Staff_Attendance");
                }
            }
            catch (Exception ex)
            {
                // Code and message are set on whatever objResponse holds at the time of the
                // exception; nothing else on it is cleared.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
    }
}
