/*
 * Wraps SQL Server stored procedures that return staff designations and staff attendance data, and
 * one that resets a staff password. Every method follows the same sequence. It reads the
 * connection string from the application-wide "Setting" table, builds a SpParameters set with the
 * inputs plus two output parameters, @Rcode and @Rmessage, and runs the procedure through
 * CommandExecutor. It then copies the procedure's status and the rows of the first returned table
 * into business objects. No method throws: any exception is caught and returned as a ResponseStaff
 * with responseCode "0", the exception message and a null responseObject, so callers must check
 * responseObject for null before using it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using System.Data.Common;
using dal;
using System.Web;
using Newtonsoft.Json;
using System.Globalization;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Returns the designations available for a staff category across a set of branches. The
        /// branch ids are sent to the procedure as one table-valued parameter. If BranchMasterList
        /// is null, the foreach throws, and the caller receives the catch block's "0" response.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffDesignationList(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                // The connection string comes from a Hashtable stored under
                // Application["Setting"]. A missing entry or a value of the wrong type makes the
                // casts throw inside the try, so it surfaces as responseCode "0" rather than as an
                // exception.
                CommandExecutor cmdExecutor = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // This table-name array is passed to ExecuteDataSet together with the DataSet. The
                // mapping below still reads the result positionally, through Tables[0].
                string[] DBTables = new string[] { "StaffMaster" };
                DataTable BranchList = new DataTable();
                // Builds an in-memory table with a single BranchId column, whose shape is sent as
                // the structured @BranchList parameter. Each branch adds one row, so three
                // branches give a three-row table, and an empty list gives a table with no rows.
                BranchList.Columns.Add("BranchId");
                foreach (BusinessLayer.SuperAdmin.BO.BranchMaster dr in objStaff.BranchMasterList)
                {
                    BranchList.Rows.Add(dr.BranchId);
                }

                SpParameters cmdParams = new SpParameters(RdbmsType.SqlServer);
                // SqlDbType.Structured sends the DataTable as a table-valued parameter, which is
                // why AddSQL is used here instead of the DbType-based Add used for the scalar
                // inputs.
                cmdParams.AddSQL("@BranchList", SqlDbType.Structured, BranchList, ParameterDirection.Input);
                cmdParams.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters whose initial values are
                // placeholders. Their real values are read back only after the procedure has run.
                cmdParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStaffDesignationList", ds, DBTables, cmdParams);
                // Convert.ToString turns a null or DBNull output value into an empty string, so
                // Rcode and Rmessage are never null here.
                string Rcode = Convert.ToString(cmdParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(cmdParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // Rows are mapped only when exactly one table comes back. With zero tables or more
                // than one, the list stays empty, but the procedure's Rcode and Rmessage are still
                // returned.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                        {
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                        });
                    }

                }

                // On success, responseObject carries one Staff object per designation row, with
                // only DesignationId and DesignationName filled in.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = Rcode, responseMessage = Rmessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                // All failures, including database errors and conversion errors in the row
                // mapping, collapse to code "0" with the exception text as the message.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        public BusinessLayer.VALRIVEX.BO.ResponseStaff Resetpassword(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            BusinessLayer.VALRIVEX.BO.ResponseStaff objResponsestaff = null;
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] DBTables = new string[] { "AppAccess" };

                SpParameters cmdParams = new SpParameters(RdbmsType.SqlServer);
                // @AppaccessId is InputOutput, so the procedure can overwrite the id passed in,
                // and the value read after execution is the one returned to the caller.
                cmdParams.Add("@AppaccessId", DbType.Int32, objStaff.AppAccessID, ParameterDirection.InputOutput);
                cmdParams.Add("@Password", DbType.String, objStaff.Password, ParameterDirection.Input);
                cmdParams.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                // The IP address is obtained at call time through CommonMethods.GetIPAddress and
                // stored by the procedure along with the reset.
                cmdParams.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                cmdParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The output parameters hold their procedure-set values only after this call
                // returns, so they must be read after it and not before.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_Resetpassword", cmdParams);
                string Rcode = Convert.ToString(cmdParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(cmdParams.GetOutputParamValue("@Rmessage"));
                // If the procedure leaves @AppaccessId null, Convert.ToString yields an empty
                // string. Convert.ToInt32 of that empty string then throws a FormatException,
                // which reaches the catch block, so the response is "0" even though the procedure
                // has already run.
                string AppaccessId = Convert.ToString(cmdParams.GetOutputParamValue("@AppaccessId"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // The response wraps the returned id in a one-element list so that it fits the
                // same ResponseStaff shape as the list-returning methods.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff { AppAccessID = Convert.ToInt32(AppaccessId) });

                objResponsestaff = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objResponsestaff.responseCode = Rcode;
                objResponsestaff.responseMessage = Rmessage;
                objResponsestaff.responseObject = objStaffList;
            }
            catch (Exception ex)
            {
                // The catch block builds the same failure shape as the other methods: code "0",
                // the exception message and a null responseObject. It returns early, so the
                // success return below is reached only when the try block completes.
                objResponsestaff = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objResponsestaff.responseCode = "0";
                objResponsestaff.responseMessage = ex.Message;
                objResponsestaff.responseObject = null;
                return objResponsestaff;
            }
            return objResponsestaff;
        }

        /// <summary>
        /// Returns per-staff attendance counters for one school, branch and category. Unlike the
        /// designation list, it wraps all rows inside a single Staff object's StaffAttendanceList
        /// instead of returning one Staff per row.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffAttendanceList(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] DBTables = new string[] { "StaffMaster" };

                SpParameters cmdParams = new SpParameters(RdbmsType.SqlServer);
                // SchoolId, BranchId and Category are passed as Int32 values exactly as set on
                // objStaff. No range or zero check is made here.
                cmdParams.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                cmdParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                cmdParams.Add("@Category", DbType.Int32, objStaff.Category, ParameterDirection.Input);
                cmdParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStaffAttendanceList", ds, DBTables, cmdParams);
                string Rcode = Convert.ToString(cmdParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(cmdParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                // Here any positive table count is accepted, but only the first table is read, so
                // any further tables the procedure returns are ignored.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // ImagePath and MobileNo2 are explicitly mapped from DBNull to an empty
                        // string. The other string columns get the same empty result from
                        // Convert.ToString. Convert.ToInt32 of a DBNull value throws, however, so
                        // a null in any counter or id column aborts the whole call with code "0".
                        // A missing column also throws, so the procedure's result must contain
                        // every column named in this initializer.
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
                // The attendance records are nested in one Staff object placed in a one-element
                // list. Callers read responseObject[0].StaffAttendanceList, which is empty rather
                // than null when no rows come back.
                List<BusinessLayer.VALRIVEX.BO.Staff> objlstStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objlstStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = Rcode, responseMessage = Rmessage, responseObject = objlstStaff };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }





        /// <summary>
        /// Display all given staff attendance of all school..
        /// </summary>
        /// <param name="objStaff"></param>
        /// <returns></returns>

        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffAttendanceListNewForAllSchool(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Unlike GetStaffAttendanceList, this method also takes a FromDate and maps the
            // additional leave-type counters: casual, earned, medical, duty, WPL, short and
            // half-day WPL.
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] DBTables = new string[] { "StaffMaster" };
                SpParameters cmdParams = new SpParameters(RdbmsType.SqlServer);
                // FromDate must be exactly two-digit day, two-digit month and four-digit year
                // separated by hyphens. A null value, a different separator or a one-digit day
                // throws before the database is contacted, and the caller receives code "0".
                DateTime FromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // The parsed date is re-emitted as year-month-day text. For example, day 07 of
                // month 11 in a given year becomes that year followed by "-11-07". The value is
                // sent as a string parameter, not as a DbType date.
                cmdParams.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                cmdParams.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                cmdParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                cmdParams.Add("@Category", DbType.Int32, objStaff.Category, ParameterDirection.Input);
                cmdParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffAttendanceListNewForAllSchool", ds, DBTables, cmdParams);
                string Rcode = Convert.ToString(cmdParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(cmdParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The mapping follows the same rules as GetStaffAttendanceList, with six
                        // extra integer columns. Each of those columns must also be non-null and
                        // present, or Convert.ToInt32 or the column lookup throws.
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
                            DutyLeave = Convert.ToInt32(dr["DutyLeave"]),
                            WPL = Convert.ToInt32(dr["WPL"]),
                            ShortLeave = Convert.ToInt32(dr["ShortLeave"]),
                            HalfDayWPL = Convert.ToInt32(dr["HalfDayWPL"]),

                        });
                    }
                }
                // As in the other attendance methods, the record list is nested inside a single
                // Staff in a one-element list.
                List<BusinessLayer.VALRIVEX.BO.Staff> objlstStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objlstStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = Rcode, responseMessage = Rmessage, responseObject = objlstStaff };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Returns attendance totals, one row per upload date, for a branch over an optional date
        /// range. It also reports how many rows came back through RecordCount.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffAttendanceTotalCountreport(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] DBTables = new string[] { "StaffMaster" };

                SpParameters cmdParams = new SpParameters(RdbmsType.SqlServer);
                cmdParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // The range is sent as null only when both dates are empty strings. If just one is
                // empty, both strings go to the procedure unchanged, so one is sent as an empty
                // string. Unlike in GetStaffAttendanceSheet, the dates are not parsed or
                // reformatted, so they reach the procedure in whatever text form the caller used.
                if (objStaff.FromDate == "" && objStaff.ToDate == "")
                {
                    cmdParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    cmdParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // A null FromDate or ToDate does not equal an empty string, so null values
                    // take this branch and are passed through as they are.
                    cmdParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    cmdParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                cmdParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffAttendanceTotalCountreport", ds, DBTables, cmdParams);

                string Rcode = Convert.ToString(cmdParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(cmdParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Only the date and the status totals are mapped. Staff identity fields
                        // are left at their defaults, since each row describes a day, not a
                        // person.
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
                            TotalStaff = Convert.ToInt32(dr["TotalStaff"])
                        });
                    }
                }
                List<BusinessLayer.VALRIVEX.BO.Staff> objlstStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objlstStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                // RecordCount is taken from the first table's row count, so it matches the number
                // of records in StaffAttendanceList.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { RecordCount = ds.Tables[0].Rows.Count, responseCode = Rcode, responseMessage = Rmessage, responseObject = objlstStaff };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffAttendanceByAttendanceStatus(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] DBTables = new string[] { "StaffMaster" };

                SpParameters cmdParams = new SpParameters(RdbmsType.SqlServer);
                cmdParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // FromDate is reused as the single attendance date and sent as text without
                // parsing, so its format must already be one the procedure accepts.
                cmdParams.Add("@AttendanceDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                cmdParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                cmdParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffAttendanceByAttendanceStatus", ds, DBTables, cmdParams);

                string Rcode = Convert.ToString(cmdParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(cmdParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The in-time and out-time fields, remarks, statuses, differences and
                        // attendance mode are all kept as strings exactly as the procedure formats
                        // them. A DBNull in any of them becomes an empty string, while the integer
                        // counters still throw on DBNull.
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
                            InTimeCreateOn= Convert.ToString(dr["InTimeCreateOn"]),                            
                            InAttendanceMode= Convert.ToString(dr["InAttendanceMode"]),
                        });
                    }
                }
                List<BusinessLayer.VALRIVEX.BO.Staff> objlstStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objlstStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                // RecordCount equals the number of attendance records mapped from the first table.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { RecordCount = ds.Tables[0].Rows.Count, responseCode = Rcode, responseMessage = Rmessage, responseObject = objlstStaff };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Builds an attendance sheet for a branch, optionally narrowed by staff id and staff
        /// category, over a date range. Each row carries a Calenderdate and a LeaveDayType, so the
        /// sheet can hold one row per staff member per calendar day.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffAttendanceSheet(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            
            try
            {
                Hashtable htParams = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] DBTables = new string[] { "StaffMaster" };

                SpParameters cmdParams = new SpParameters(RdbmsType.SqlServer);
                cmdParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // Here either empty date is enough to send both dates as null. For example, a
                // FromDate with an empty ToDate sends no range at all, whereas
                // GetStaffAttendanceTotalCountreport would pass both strings through.
                if (objStaff.FromDate == "" || objStaff.ToDate == "")
                {
                    cmdParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    cmdParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    cmdParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    cmdParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                // staffId and CategoryId are always sent as integers. What a zero value means is
                // decided by the procedure, not here.
                cmdParams.Add("@staffId", DbType.Int32, objStaff.staffId, ParameterDirection.Input);
                cmdParams.Add("@CategoryId", DbType.Int32, objStaff.CategoryId, ParameterDirection.Input);                
                cmdParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StaffAttendanceSheet", ds, DBTables, cmdParams);

                string Rcode = Convert.ToString(cmdParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(cmdParams.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord>();                
                if (ds != null && ds.Tables.Count > 0)
                {                    
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // StaffCategoryName is read from the column named "StaffCategory", not
                        // "StaffCategoryName", so renaming either side requires changing this
                        // mapping. StaffCategoryId must be non-null like the other integer
                        // columns.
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
                            Calenderdate= Convert.ToString(dr["Calenderdate"]),
                        });
                    }
                }
                List<BusinessLayer.VALRIVEX.BO.Staff> objlstStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objlstStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                // The response has the same shape as the other attendance methods: a single Staff
                // holding all records, with RecordCount equal to the number of rows in the first
                // table.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { RecordCount = ds.Tables[0].Rows.Count, responseCode = Rcode, responseMessage = Rmessage, responseObject = objlstStaff };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace trace = new System.Diagnostics.StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }




    }




}
