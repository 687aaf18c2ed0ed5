/*
 * Reads staff designations, password resets and several staff attendance views from SQL Server
 * stored procedures, and wraps each result in a ResponseStaff envelope. Every method follows the
 * same path: it builds a CommandExecutor from the connection string held in the application-wide
 * "Setting" Hashtable, fills an SpParameters set whose last two entries are the @Rcode and
 * @Rmessage outputs, and runs one procedure. It then maps the first result table row by row into
 * Staff or StaffAttendanceRecord objects. The procedure's own code and message are copied into the
 * response. Any exception, including a failed column cast, is turned into a response with code
 * "0", the exception text and a null responseObject, so callers never see a throw from these
 * methods.
 */
using BusinessLayer.CommonClass;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
using dal;
using ResponseStaff = BusinessLayer.VALRIVEX.BO.ResponseStaff;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Returns the designations for a set of branches and one staff category. On success
        /// responseObject is a flat list of Staff objects that carry only DesignationId and
        /// DesignationName.
        /// </summary>
        public ResponseStaff GetStaffDesignationList(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Everything from reading the connection string to building the response sits inside
            // this try. A missing setting, a null BranchMasterList, a database error or a bad
            // column value all end in the catch below.
            try
            {
                Hashtable hstParams = new Hashtable();
                // HttpContext.Current is only set while a web request is being handled, so calling
                // this from a background thread fails here and returns the error response. The
                // connection string is looked up in the Hashtable stored under the application key
                // "Setting".
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objData = new DataSet();
                // Only this one table name goes to ExecuteDataSet, and the rows are read back
                // below by index, not by name.
                String[] arrTables = new String[] { "StaffMaster" };

                //Prepare Table
                DataTable tblBranches = new DataTable();
                // The column is added without a type, so a DataTable stores it as String, and each
                // BranchId is converted when the row is added. Being a table-valued parameter, its
                // column layout has to match the SQL table type that @BranchList is declared with.
                tblBranches.Columns.Add("BranchId");

                // Each branch adds one row, so a list with three branches sends a three-row table.
                // An empty list sends an empty table, and a null list throws here and is caught.
                foreach (var dr in objStaff.BranchMasterList)
                {
                    tblBranches.Rows.Add(dr.BranchId);
                }


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured passes the whole DataTable as one table-valued
                // argument instead of one parameter per branch.
                spParams.AddSQL("@BranchList", SqlDbType.Structured, tblBranches, ParameterDirection.Input);
                spParams.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                // @Rcode and @Rmessage are outputs that the procedure fills in. Their starting
                // values 0 and "" only set the parameter types.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills objData with the result sets and also makes the output
                // parameters readable through spParams afterwards.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStaffDesignationList", objData, arrTables, spParams);

                // The procedure's return code is passed through as a string and not checked here,
                // so a response can carry the procedure's failure code next to an empty list.
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // Rows are mapped only when exactly one table came back. If the procedure returns
                // two result sets, this test fails and the response holds an empty list, even
                // though the code and message still come from the procedure.
                if (objData != null && objData.Tables.Count == 1)
                {
                    // Convert.ToInt32 throws on a DBNull DesignationId, so one NULL id turns the
                    // whole call into the "0" error response.
                    foreach (DataRow drStaff in objData.Tables[0].Rows)
                    {
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                        {
                            DesignationId = Convert.ToInt32(drStaff["DesignationId"]),
                            DesignationName = Convert.ToString(drStaff["DesignationName"])

                        });
                    }
                }

                // On success responseObject is never null. It is an empty list when the procedure
                // returned no rows or an unexpected number of tables.
                ResponseStaff objResponseStaff = new ResponseStaff()
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStaffList
                };


                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // The error envelope always uses code "0" and the exception message, and leaves
                // responseObject null, so callers can tell it apart from an empty success list.
                return new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Resets a login's password and returns the AppAccess id that the procedure hands back in
        /// the same parameter. Unlike the readers, it runs the procedure as a non-query and builds
        /// no result rows.
        /// </summary>
        public ResponseStaff Resetpassword(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Declared before the try so that both the success path and the catch assign the same
            // variable.
            ResponseStaff objResponseStaff = null;
            try
            {
                Hashtable hstParams = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objData = new DataSet();
                String[] arrTables = new String[] { "AppAccess" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // @AppaccessId is InputOutput: the id from the request goes in, and the value the
                // procedure leaves in it is read back after the call.
                spParams.Add("@AppaccessId", DbType.Int32, objStaff.AppAccessID, ParameterDirection.InputOutput);
                spParams.Add("@Password", DbType.String, objStaff.Password, ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                // The value returned by CommonMethods.GetIPAddress is recorded with the reset,
                // next to the id of the user who made it.
                spParams.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet, so objData and
                // arrTables play no part in this call.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SP_Resetpassword", spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // The id is read as text first and converted below. A value that does not parse as
                // an integer makes Convert.ToInt32 throw, and the catch then replaces the whole
                // result.
                string AppaccessId = Convert.ToString(spParams.GetOutputParamValue("@AppaccessId"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // On success the list always holds exactly one Staff, and only its AppAccessID is
                // set.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                {
                    AppAccessID = Convert.ToInt32(AppaccessId)
                });

                objResponseStaff = new ResponseStaff();
                objResponseStaff.responseCode = Rcode;
                objResponseStaff.responseMessage = Rmessage;
                objResponseStaff.responseObject = objStaffList;
            }
            catch (Exception ex)
            {
                // The failure path builds the same "0"-coded envelope as the readers, with the
                // exception message and no response object, and returns early.
                objResponseStaff = new ResponseStaff();
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;
                return objResponseStaff;
            }
            return objResponseStaff;
        }
        /// <summary>
        /// Returns per-staff attendance counts for one school, branch and category. The records are
        /// wrapped inside a single Staff whose StaffAttendanceList holds them all, so on success
        /// responseObject always has exactly one element, even when no rows came back.
        /// </summary>
        public ResponseStaff GetStaffAttendanceList(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable hstParams = new Hashtable();
                // The connection is set up the same way as in the other methods, so this also
                // needs an active request with the "Setting" Hashtable in application state.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objData = new DataSet();
                String[] arrTables = new String[] { "StaffMaster" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // SchoolId, BranchId and Category are all sent as Int32, with no check here, so a
                // zero or unset id goes to the procedure as it is.
                spParams.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@Category", DbType.Int32, objStaff.Category, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Unlike GetStaffDesignationList, the mapping below accepts any number of result
                // tables greater than zero and reads only the first.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStaffAttendanceList", objData, arrTables, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                // If no table came back, the attendance list stays empty, but the single wrapper
                // Staff is still returned.
                if (objData != null && objData.Tables.Count > 0)
                {
                    foreach (DataRow dr in objData.Tables[0].Rows)
                    {
                        // ImagePath and MobileNo2 are mapped to "" when they are DBNull. Every
                        // counter column goes through Convert.ToInt32, which throws on DBNull, so
                        // a NULL Present in any row fails the whole call with code "0".
                        objStaffAttendanceRecord.Add(new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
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
                            ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                            OneFourth = Convert.ToInt32(dr["OneFourth"]),
                            HalfDay = Convert.ToInt32(dr["HalfDay"]),
                            OnDuty = Convert.ToInt32(dr["OnDuty"])
                        });
                    }
                }

                // This wrapper is how callers reach the records:
                // responseObject[0].StaffAttendanceList.
                List<BusinessLayer.VALRIVEX.BO.Staff> ObjstaffLst = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                ObjstaffLst.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });


                ResponseStaff objResponseStaff = new ResponseStaff()
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = ObjstaffLst
                };

                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Same inputs and envelope as GetStaffAttendanceList, but it calls a different procedure
        /// and also maps four more leave counters: casual, earn, medical and duty leave.
        /// </summary>
        public ResponseStaff GetStaffAttendanceListNewForAllSchool(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable hstParams = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objData = new DataSet();
                String[] arrTables = new String[] { "StaffMaster" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@Category", DbType.Int32, objStaff.Category, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result must include the CasualLeave, EarnLeave, MedicalLeave and DutyLeave
                // columns. The DataRow indexer throws on a missing column name, and that ends in
                // the error response.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffAttendanceListNewForAllSchool", objData, arrTables, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                if (objData != null && objData.Tables.Count > 0)
                {
                    foreach (DataRow dr in objData.Tables[0].Rows)
                    {
                        // The first nineteen fields are read exactly as in GetStaffAttendanceList.
                        // The last four are read the same way and also throw on DBNull.
                        objStaffAttendanceRecord.Add(new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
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
                }

                // Records are wrapped in one Staff, as in the other attendance readers, so a
                // caller can share code across these methods.
                List<BusinessLayer.VALRIVEX.BO.Staff> ObjstaffLst = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                ObjstaffLst.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });


                ResponseStaff objResponseStaff = new ResponseStaff()
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = ObjstaffLst
                };

                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Returns daily totals for one branch, one row per UploadDate with the status counts and
        /// TotalStaff. It also reports the number of rows in RecordCount.
        /// </summary>
        public ResponseStaff GetStaffAttendanceTotalCountreport(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable hstParams = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objData = new DataSet();
                String[] arrTables = new String[] { "StaffMaster" };


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // Both dates are sent as NULL only when both are empty. If just one is empty, both
                // go as strings. For example, FromDate "" and ToDate "x" sends "" and "x", unlike
                // GetStaffAttendanceSheet, which sends NULL when either one is empty.
                if (objStaff.FromDate == "" && objStaff.ToDate == "")
                {
                    // DBNull.Value makes the procedure receive SQL NULL rather than an empty
                    // string for the date range.
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name has no SP_ prefix, unlike the first three reader procedures,
                // so it has to be matched exactly as written.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffAttendanceTotalCountreport", objData, arrTables, spParams);
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                if (objData != null && objData.Tables.Count > 0)
                {
                    foreach (DataRow dr in objData.Tables[0].Rows)
                    {
                        // Only the date and the summary counters are filled. Per-staff fields such
                        // as StaffId and StaffName keep their default values in these records.
                        objStaffAttendanceRecord.Add(new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord()
                        {
                            UploadDate = Convert.ToString(dr["UploadDate"]),
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            Holiday = Convert.ToInt32(dr["Holiday"]),
                            Leave = Convert.ToInt32(dr["Leave"]),
                            GameLeave = Convert.ToInt32(dr["GameLeave"]),
                            SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                            Pending = Convert.ToInt32(dr["Pending"]),
                            TotalStaff = Convert.ToInt32(dr["TotalStaff"]),


                        });
                    }
                }

                List<BusinessLayer.VALRIVEX.BO.Staff> ObjstaffLst = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                ObjstaffLst.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });


                // RecordCount reads Tables[0] directly, outside the Count check above. If the
                // procedure returns no table, this line throws and the caller gets the "0" error
                // response instead of an empty list.
                ResponseStaff objResponseStaff = new ResponseStaff()
                {
                    RecordCount = objData.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = ObjstaffLst
                };

                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // The error response sets neither RecordCount nor a list, so RecordCount keeps
                // whatever default ResponseStaff gives it.
                return new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Returns the staff in one branch on one day, filtered by an action value the procedure
        /// interprets. Each record carries in and out times, their remarks and status, the school's
        /// set times, and the late and early differences.
        /// </summary>
        public ResponseStaff GetStaffAttendanceByAttendanceStatus(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable hstParams = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objData = new DataSet();
                String[] arrTables = new String[] { "StaffMaster" };


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // The request's FromDate is reused as the single @AttendanceDate. It is sent as a
                // string even when empty, with no NULL substitution as in the report methods.
                spParams.Add("@AttendanceDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                // Action is passed through as a string. Which statuses it selects is decided
                // inside the procedure, not here.
                spParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffAttendanceByAttendanceStatus", objData, arrTables, spParams);
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                if (objData != null && objData.Tables.Count > 0)
                {
                    foreach (DataRow dr in objData.Tables[0].Rows)
                    {
                        // All time fields are read with Convert.ToString, so NULL times come back
                        // as empty strings. The counter columns still throw on NULL. FatherName
                        // and InAttendanceMode are read only here and in GetStaffAttendanceSheet,
                        // not in the list methods.
                        objStaffAttendanceRecord.Add(new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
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
                            InTimeCreateOn = Convert.ToString(dr["InTimeCreateOn"]),
                            InAttendanceMode = Convert.ToString(dr["InAttendanceMode"]),
                        });
                    }
                }

                List<BusinessLayer.VALRIVEX.BO.Staff> ObjstaffLst = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                ObjstaffLst.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });
                // As in the total count report, RecordCount equals the rows in the first table,
                // and reading it fails into the catch when no table is returned.
                ResponseStaff objResponseStaff = new ResponseStaff()
                {
                    RecordCount = objData.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = ObjstaffLst
                };

                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Returns one branch's attendance sheet over a date range, optionally narrowed by staff id
        /// and category. Each row carries a Calenderdate and LeaveDayType, so a staff member can
        /// appear once per calendar day.
        /// </summary>
        public ResponseStaff GetStaffAttendanceSheet(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable hstParams = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objData = new DataSet();
                String[] arrTables = new String[] { "StaffMaster" };


                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // If either date is empty, both are sent as NULL. For example, FromDate "x" with
                // ToDate "" sends NULL and NULL, so a half-filled range never reaches the
                // procedure.
                if (objStaff.FromDate == "" || objStaff.ToDate == "")
                {
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                // Note the lower-case staffId property on the request object. Together with
                // CategoryId it is sent as Int32 as it is, and any filtering on these values
                // happens in StaffAttendanceSheet.
                spParams.Add("@staffId", DbType.Int32, objStaff.staffId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objStaff.CategoryId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name here is StaffAttendanceSheet, which matches neither the
                // method name nor the SP_ naming used above.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "StaffAttendanceSheet", objData, arrTables, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                if (objData != null && objData.Tables.Count > 0)
                {
                    foreach (DataRow dr in objData.Tables[0].Rows)
                    {
                        // StaffCategoryName is filled from the result column "StaffCategory", not
                        // from a column of the same name, so renaming either side breaks the
                        // mapping with an exception caught below.
                        objStaffAttendanceRecord.Add(new BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                            StaffCategoryName = Convert.ToString(dr["StaffCategory"]),
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            Holiday = Convert.ToInt32(dr["Holiday"]),
                            Leave = Convert.ToInt32(dr["Leave"]),
                            LeaveResion = Convert.ToString(dr["LeaveResion"]),
                            GameLeave = Convert.ToInt32(dr["GameLeave"]),
                            SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                            Pending = Convert.ToInt32(dr["Pending"]),
                            Intime  = Convert.ToString(dr["Intime"]),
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

                List<BusinessLayer.VALRIVEX.BO.Staff> ObjstaffLst = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                ObjstaffLst.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });

                // Callers get the row count in RecordCount and the rows in
                // responseObject[0].StaffAttendanceList, so they have to read both places.
                ResponseStaff objResponseStaff = new ResponseStaff()
                {
                    RecordCount = objData.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = ObjstaffLst
                };

                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // As in every method here, a failure collapses to code "0" with the exception
                // message, and the procedure's own @Rcode is lost.
                return new ResponseStaff()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

    }
}
