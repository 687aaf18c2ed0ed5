/*
 * Reads and writes staff attendance through five stored procedures. One call saves or lists season
 * masters, two calls read attendance rows for a branch, staff category and date, and two calls
 * save attendance in bulk by sending the rows as a table-valued parameter. Each method takes its
 * connection string from the web application's "Setting" table, adds @Rcode and @Rmessage output
 * parameters, runs the procedure through CommandExecutor and copies those outputs into a
 * ResponseBioMetricAttendanceBO. Read methods also keep their mapped list on an instance property.
 * Any exception becomes a response with code "0" and the exception message.
 */
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Every caller that goes through _getInstance gets the same object, so each public list
    /// property below holds whatever the most recent matching call produced for any caller.
    /// </summary>
    public class BioMetricAttendance
    {
        #region Get Singleton Instance       
        //Declare a private static reference variable for Singleton class.       
        private static BioMetricAttendance objectBioMetricAttendance;
        //Add a static property here which will check for null condition and gives us the static instance.       
        public static BioMetricAttendance _getInstance
        {
            get
            {
                // The first access creates the instance, and every later access returns that same
                // object for the rest of the application's lifetime.
                if (objectBioMetricAttendance == null)
                {
                    objectBioMetricAttendance = new BioMetricAttendance();
                }
                return objectBioMetricAttendance;
            }
        }
        #endregion

        #region Season Master
        /// <summary>
        /// SaveUpdateGetSeasonMaster replaces this with a new list on every call, and the response
        /// carries the same list object. It stays null until that method first runs past the
        /// procedure call.
        /// </summary>
        public List<SeasonMaster> objSeasonMasterList { get; set; }
        /// <summary>
        /// This method is for Season Master SaveUpdate
        /// </summary>
        /// <param name="objBioMetricAttendance"></param>
        /// <returns>ResponseBioMetricAttendanceBO</returns>
        public ResponseBioMetricAttendanceBO SaveUpdateGetSeasonMaster(BioMetricAttendanceBO objBioMetricAttendance)
        {
            // Every path below assigns a new response before returning, so callers never receive
            // null from this method.
            ResponseBioMetricAttendanceBO objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string is read from the Hashtable stored under
                // Application["Setting"]. Outside an HTTP request HttpContext.Current is null, so
                // this line throws and the catch turns the failure into a code "0" response.
                var execute = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // This gives the first filled result table the name SeasonList; the mapping below
                // still reads it by index 0.
                String[] tablename ={ "SeasonList" };
                var parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objBioMetricAttendance.BranchId, ParameterDirection.Input);

                // When SeasonMaster is present, only its first element is sent, so extra items in
                // the list are ignored, and an empty list makes the [0] index throw into the
                // catch. When it is null, every season field and CreatedBy go as DBNull, so only
                // BranchId and the IP address carry values.
                if (objBioMetricAttendance.SeasonMaster != null)
                {
                    // A missing nullable id is sent as 0 rather than DBNull; for example, a null
                    // Id gives @Id = 0.
                    parameters.Add("@StaffcategoryId", DbType.Int32, (!(objBioMetricAttendance.SeasonMaster[0].StaffcategoryId.HasValue)) ? 0 : objBioMetricAttendance.SeasonMaster[0].StaffcategoryId, ParameterDirection.Input);
                    parameters.Add("@Id", DbType.Int32, (!(objBioMetricAttendance.SeasonMaster[0].Id.HasValue)) ? 0 : objBioMetricAttendance.SeasonMaster[0].Id, ParameterDirection.Input);
                    // The text fields pass through as given, so an empty string is sent as empty
                    // and a null stays null.
                    parameters.Add("@SeasonName", DbType.String, (objBioMetricAttendance.SeasonMaster[0].SeasonName == "") ? "" : objBioMetricAttendance.SeasonMaster[0].SeasonName, ParameterDirection.Input);
                    parameters.Add("@StartDate", DbType.String, (objBioMetricAttendance.SeasonMaster[0].StartDate == "") ? "" : objBioMetricAttendance.SeasonMaster[0].StartDate, ParameterDirection.Input);
                    parameters.Add("@EndDate", DbType.String, (objBioMetricAttendance.SeasonMaster[0].EndDate == "") ? "" : objBioMetricAttendance.SeasonMaster[0].EndDate, ParameterDirection.Input);
                    parameters.Add("@SchoolInTime", DbType.String, (objBioMetricAttendance.SeasonMaster[0].SchoolInTime == "") ? "" : objBioMetricAttendance.SeasonMaster[0].SchoolInTime, ParameterDirection.Input);
                    parameters.Add("@SchoolOutTime", DbType.String, (objBioMetricAttendance.SeasonMaster[0].SchoolOutTime == "") ? "" : objBioMetricAttendance.SeasonMaster[0].SchoolOutTime, ParameterDirection.Input);
                    parameters.Add("@LateIntime", DbType.Int32, (!(objBioMetricAttendance.SeasonMaster[0].LateIntime.HasValue)) ? 0 : objBioMetricAttendance.SeasonMaster[0].LateIntime, ParameterDirection.Input);
                    parameters.Add("@EarlyOutTime", DbType.String, (!(objBioMetricAttendance.SeasonMaster[0].EarlyOutTime.HasValue)) ? 0 : objBioMetricAttendance.SeasonMaster[0].EarlyOutTime, ParameterDirection.Input);
                    // CreatedBy comes from the outer request object, not from the season item, and
                    // is filled in only on this branch.
                    parameters.Add("@CreatedBy", DbType.Int32, (!(objBioMetricAttendance.CreatedBy.HasValue)) ? 0 : objBioMetricAttendance.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@StaffcategoryId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Id", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SeasonName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@StartDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@EndDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SchoolInTime", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SchoolOutTime", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@LateIntime", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@EarlyOutTime", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                // The caller's IP address from CommonMethods is added on both branches.
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters start at 0 and "", and their procedure-set values can be read
                // with GetOutputParamValue only after the execute call below.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This fills dsResult with the procedure's result sets and names them from
                // tablename.
                execute.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetSeasonMaster", dsResult, tablename, parameters);

                // Convert.ToString turns a null or DBNull output into an empty string, so retCode
                // and retMessage are never null.
                var retCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var retMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<SeasonMaster> seasonList = new List<SeasonMaster>();
                // The property points at the list before any rows are added, so it ends up holding
                // the same rows that go into the response.
                objSeasonMasterList = seasonList;

                if (dsResult != null)
                {
                    // If the procedure returned no result set, Tables[0] throws here and the catch
                    // answers with code "0".
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drList in dsResult.Tables[0].Rows)
                        {
                            // The ids and IsActive are converted without a DBNull check, so a null
                            // in those columns throws. LateIntime and EarlyOutTime map DBNull to
                            // 0, and the text columns turn DBNull into an empty string.
                            seasonList.Add(new SeasonMaster()
                            {
                                Id = Convert.ToInt32(drList["Id"]),
                                StaffcategoryId = Convert.ToInt32(drList["StaffcategoryId"]),
                                StaffCategory = Convert.ToString(drList["StaffCategory"]),
                                SeasonName = Convert.ToString(drList["SeasonName"]),
                                StartDate = Convert.ToString(drList["StartDate"]),
                                EndDate = Convert.ToString(drList["EndDate"]),
                                SchoolInTime = Convert.ToString(drList["SchoolInTime"]),
                                SchoolOutTime = Convert.ToString(drList["SchoolOutTime"]),
                                LateIntime = Convert.ToInt32((drList["LateIntime"] is DBNull) ? 0 : drList["LateIntime"]),
                                EarlyOutTime = Convert.ToInt32((drList["EarlyOutTime"] is DBNull) ? 0 : drList["EarlyOutTime"]),
                                IsActive = Convert.ToBoolean(drList["IsActive"]),
                                Uploaddate = Convert.ToString(drList["Uploaddate"])
                            });
                        }
                    }

                    // The list is wrapped in a single BioMetricAttendanceBO, so responseObject has
                    // the same one-element shape as in the other read methods.
                    List<BioMetricAttendanceBO> lstbiometricattendance = new List<BioMetricAttendanceBO>();
                    lstbiometricattendance.Add(new BioMetricAttendanceBO()
                    {
                        SeasonMaster = seasonList
                    });

                    objResponse = new ResponseBioMetricAttendanceBO();
                    objResponse.responseCode = retCode;
                    objResponse.responseMessage = retMessage;
                    objResponse.responseObject = lstbiometricattendance;
                    // Both branches give RecordCount the row count of the first table; for
                    // example, three season rows give RecordCount = 3.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseBioMetricAttendanceBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Code "0" with the exception text is the failure reply used throughout this
                // class, and responseObject is null in that case.
                objResponse = new ResponseBioMetricAttendanceBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            // The normal end of the method: the response built in the success branch is returned
            // here.
            return objResponse;
        }
        #endregion
        #region Get Staff InOut Attendance List
        /// <summary>
        /// GetStaffInOutAttendanceList replaces this with a fresh list on each call; it is the same
        /// list object that goes into the response.
        /// </summary>
        public List<StaffInOutAttendanceRecord> objStaffInOutAttendanceRecord { get; set; }
        public ResponseBioMetricAttendanceBO GetStaffInOutAttendanceList(BioMetricAttendanceBO objBioMetricAttendance)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the application settings exactly as in the
                // season method, so this also needs an HTTP request context.
                var execute = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                String[] tablename ={"StaffMaster"};
                var parameters = new SpParameters(RdbmsType.SqlServer);

                // A missing StaffcategoryId is sent as 0. AttendanceDate is passed as the caller's
                // string with no parsing or format check here.
                parameters.Add("@StaffcategoryId", DbType.Int32, (!(objBioMetricAttendance.StaffcategoryId.HasValue)) ? 0 : objBioMetricAttendance.StaffcategoryId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objBioMetricAttendance.BranchId, ParameterDirection.Input);
                parameters.Add("@AttendanceDate", DbType.String, objBioMetricAttendance.AttendanceDate, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The read is done by SP_GetStaffAttendanceInOutTimeList, and its first result set
                // is named StaffMaster.
                execute.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffAttendanceInOutTimeList", dsResult, tablename, parameters);

                var retCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var retMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<StaffInOutAttendanceRecord> inOutList = new List<StaffInOutAttendanceRecord>();
                objStaffInOutAttendanceRecord = inOutList;
                // With no result table the loop is skipped. RecordCount below reads Tables[0]
                // without this check, however, so that case ends in the catch with code "0".
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    foreach (DataRow drList in dsResult.Tables[0].Rows)
                    {
                        // Only ImagePath and MobileNo2 are guarded against DBNull. The numeric
                        // columns throw on DBNull, and the other text columns, including every
                        // time and difference value, become strings as returned (empty for
                        // DBNull).
                        inOutList.Add(new StaffInOutAttendanceRecord()
                        {
                            StaffId = Convert.ToInt32(drList["StaffId"]),
                            StaffName = Convert.ToString(drList["StaffName"]),
                            ImagePath = Convert.ToString((drList["ImagePath"] is DBNull) ? "" : drList["ImagePath"]),
                            MobileNo1 = Convert.ToString(drList["MobileNo1"]),
                            MobileNo2 = Convert.ToString((drList["MobileNo2"] is DBNull) ? "" : drList["MobileNo2"]),
                            DesignationId = Convert.ToInt32(drList["DesignationId"]),
                            DesignationName = Convert.ToString(drList["DesignationName"]),
                            Present = Convert.ToInt32(drList["Present"]),
                            Absent = Convert.ToInt32(drList["Absent"]),
                            Holiday = Convert.ToInt32(drList["Holiday"]),
                            Leave = Convert.ToInt32(drList["Leave"]),
                            LeaveResion = Convert.ToString(drList["LeaveResion"]),
                            GameLeave = Convert.ToInt32(drList["GameLeave"]),
                            SummerVacation = Convert.ToInt32(drList["SummerVacation"]),
                            Pending = Convert.ToInt32(drList["Pending"]),
                            StaffCategory = Convert.ToString(drList["StaffCategory"]),

                            Intime = Convert.ToString(drList["Intime"]),
                            InTimeRemarks = Convert.ToString(drList["InTimeRemarks"]),
                            InTimeStatus = Convert.ToString(drList["InTimeStatus"]),

                            OutTime = Convert.ToString(drList["OutTime"]),
                            OutTimeRemarks = Convert.ToString(drList["OutTimeRemarks"]),
                            OutTimeStatus = Convert.ToString(drList["OutTimeStatus"]),

                            InSchoolTime = Convert.ToString(drList["InSchoolTime"]),
                            OutSchoolTime = Convert.ToString(drList["OutSchoolTime"]),

                            LateInTime = Convert.ToString(drList["LateInTime"]),
                            EarlyOutTime = Convert.ToString(drList["EarlyOutTime"]),
                            InTimeDiff = Convert.ToString(drList["InTimeDiff"]),
                            OutTimeDiff = Convert.ToString(drList["OutTimeDiff"])

                        });
                    }

                }
                // The single wrapper object carries only StaffInOutAttendanceRecord; the other
                // list fields of BioMetricAttendanceBO are left unset.
                List<BioMetricAttendanceBO> lstbiometricattendance = new List<BioMetricAttendanceBO>();
                lstbiometricattendance.Add(new BioMetricAttendanceBO()
                {
                    StaffInOutAttendanceRecord = inOutList
                });


                ResponseBioMetricAttendanceBO objResponse = new ResponseBioMetricAttendanceBO();
                // The count is read from the DataSet, not from inOutList, although both hold the
                // same number of rows when mapping succeeds.
                objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                objResponse.responseCode = retCode;
                objResponse.responseMessage = retMessage;
                objResponse.responseObject = lstbiometricattendance;
                return objResponse;
            }
            catch (Exception ex)
            {
                var trace = new System.Diagnostics.StackTrace();
                // Any failure in the parameter setup, the query or the row mapping ends here, with
                // no partial list in the response.
                ResponseBioMetricAttendanceBO objResponse = new ResponseBioMetricAttendanceBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;

            }

        }
        #endregion

        #region Save Update Staff BioMetric InOut Attendance
        public ResponseBioMetricAttendanceBO SaveUpdateStaffBioMetricInOutAttendance(BioMetricAttendanceBO objBioMetricAttendance)
        {
            // The response is created only after the procedure call or inside the catch, so
            // callers always receive a non-null object.
            ResponseBioMetricAttendanceBO objResponse = null;
            try
            {
                // The column names and their order define the rows sent as the structured
                // parameter. SqlClient matches a table-valued parameter by column position, so any
                // change here must match the procedure's table type. The columns are untyped, so
                // every value is stored as a string.
                DataTable dtStaffAttendance = new DataTable();
                dtStaffAttendance.Columns.Add("RowNo");
                dtStaffAttendance.Columns.Add("StaffId");
                dtStaffAttendance.Columns.Add("Present");
                dtStaffAttendance.Columns.Add("Absent");
                dtStaffAttendance.Columns.Add("Holiday");
                dtStaffAttendance.Columns.Add("GameLeave");
                dtStaffAttendance.Columns.Add("SummerVacation");
                dtStaffAttendance.Columns.Add("Pending");
                dtStaffAttendance.Columns.Add("Leave");
                dtStaffAttendance.Columns.Add("LeaveResion");
                dtStaffAttendance.Columns.Add("AttendanceDate");
                dtStaffAttendance.Columns.Add("inTime");
                dtStaffAttendance.Columns.Add("InTimeRemarks");
                dtStaffAttendance.Columns.Add("OutTime");
                dtStaffAttendance.Columns.Add("OutTimeRemarks");
                // RowNo starts at 1 and goes up by one per item, giving each row its position in
                // the request; for example, three items get 1, 2 and 3.
                int RowNo = 1;
                // A null AttendanceItemList throws here and ends in the catch, while an empty list
                // sends an empty table to the procedure.
                foreach (var obj in objBioMetricAttendance.AttendanceItemList)
                {
                    // The values follow the column order above. The InTime and OutTime ternaries
                    // give back the same value either way, so empty strings stay empty.
                    dtStaffAttendance.Rows.Add(
                    RowNo, obj.StaffId, obj.Present, obj.Absent, obj.Holiday, obj.GameLeave, obj.SummerVacation, obj.Pending, obj.Leave, obj.LeaveResion, obj.AttendanceDate, (obj.InTime == "") ? "" : obj.InTime, obj.InTimeRemarks, (obj.OutTime == "") ? "" : obj.OutTime, obj.OutTimeRemarks);
                    RowNo++;
                }


                Hashtable ht = new Hashtable();
                // The connection string is read only after the table is built, so a bad item list
                // fails before any database work starts.
                var execute = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                var parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objBioMetricAttendance.BranchId, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is how the DataTable reaches the procedure as a
                // table-valued parameter, which DbType cannot express.
                parameters.AddSQL("@StaffAttendanceList", SqlDbType.Structured, dtStaffAttendance, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, (!(objBioMetricAttendance.CreatedBy.HasValue)) ? 0 : objBioMetricAttendance.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery reads no result set; the only results used are the two output
                // parameters.
                execute.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStaffAttendanceInOutTimeMannualorBioMetric", parameters);

                var retCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var retMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // A successful save returns only the procedure's code and message. responseObject
                // is null, so callers must reload lists if they need them.
                objResponse = new ResponseBioMetricAttendanceBO();
                objResponse.responseCode = retCode;
                objResponse.responseMessage = retMessage;
                objResponse.responseObject = null;
                return objResponse;
            }
            catch (Exception ex)
            {
                // Failures such as a null item list or a missing request context return code "0"
                // with the exception message.
                objResponse = new ResponseBioMetricAttendanceBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        #endregion
        #region Get Staff BioMetric Attendance List
        /// <summary>
        /// GetStaffBiometricAttendanceList replaces this with a fresh list on each call, shared
        /// with the response it returns.
        /// </summary>
        public List<StaffBiometricAttendanceRecordList> objStaffBiometricAttendanceRecordList { get; set; }
        public ResponseBioMetricAttendanceBO GetStaffBiometricAttendanceList(BioMetricAttendanceBO objBioMetricAttendance)
        {
            try
            {
                Hashtable ht = new Hashtable();
                var execute = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                String[] tablename ={ "StaffBiometricList" };
                var parameters = new SpParameters(RdbmsType.SqlServer);

                // These are the same inputs as GetStaffInOutAttendanceList, but they go to
                // GetStaffBiometricAttendanceList, whose rows have a different set of columns.
                parameters.Add("@StaffcategoryId", DbType.Int32, (!(objBioMetricAttendance.StaffcategoryId.HasValue)) ? 0 : objBioMetricAttendance.StaffcategoryId, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objBioMetricAttendance.BranchId, ParameterDirection.Input);
                parameters.Add("@AttendanceDate", DbType.String, objBioMetricAttendance.AttendanceDate, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                execute.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffBiometricAttendanceList", dsResult, tablename, parameters);

                var retCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var retMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<StaffBiometricAttendanceRecordList> biometricList = new List<StaffBiometricAttendanceRecordList>();
                objStaffBiometricAttendanceRecordList = biometricList;
                // An empty DataSet skips the mapping, but the RecordCount line below then throws
                // into the catch.
                if (dsResult != null && dsResult.Tables.Count > 0)
                {
                    foreach (DataRow drList in dsResult.Tables[0].Rows)
                    {
                        // Unlike the in/out records, these rows carry no remarks, status, late or
                        // early columns, and they add UploadDate and BiometricStatus; any of these
                        // columns missing from the result throws.
                        biometricList.Add(new StaffBiometricAttendanceRecordList()
                        {
                            StaffId = Convert.ToInt32(drList["StaffId"]),
                            StaffName = Convert.ToString(drList["StaffName"]),
                            ImagePath = Convert.ToString((drList["ImagePath"] is DBNull) ? "" : drList["ImagePath"]),
                            MobileNo1 = Convert.ToString(drList["MobileNo1"]),
                            MobileNo2 = Convert.ToString((drList["MobileNo2"] is DBNull) ? "" : drList["MobileNo2"]),
                            DesignationId = Convert.ToInt32(drList["DesignationId"]),
                            DesignationName = Convert.ToString(drList["DesignationName"]),
                            Present = Convert.ToInt32(drList["Present"]),
                            Absent = Convert.ToInt32(drList["Absent"]),
                            Holiday = Convert.ToInt32(drList["Holiday"]),
                            Leave = Convert.ToInt32(drList["Leave"]),
                            LeaveResion = Convert.ToString(drList["LeaveResion"]),
                            GameLeave = Convert.ToInt32(drList["GameLeave"]),
                            SummerVacation = Convert.ToInt32(drList["SummerVacation"]),
                            Pending = Convert.ToInt32(drList["Pending"]),
                            StaffCategory = Convert.ToString(drList["StaffCategory"]),

                            Intime = Convert.ToString(drList["Intime"]),
                            OutTime = Convert.ToString(drList["OutTime"]),

                            InSchoolTime = Convert.ToString(drList["InSchoolTime"]),
                            OutSchoolTime = Convert.ToString(drList["OutSchoolTime"]),

                            InTimeDiff = Convert.ToString(drList["InTimeDiff"]),
                            OutTimeDiff = Convert.ToString(drList["OutTimeDiff"]),
                            UploadDate = Convert.ToString(drList["UploadDate"]),
                            BiometricStatus = Convert.ToString(drList["BiometricStatus"])
                        });
                    }

                }
                List<BioMetricAttendanceBO> lstbiometricattendance = new List<BioMetricAttendanceBO>();
                // The wrapper is filled only in StaffBiometricAttendanceRecordList, which is where
                // the caller looks for these rows.
                lstbiometricattendance.Add(new BioMetricAttendanceBO()
                {
                    StaffBiometricAttendanceRecordList = biometricList
                });


                ResponseBioMetricAttendanceBO objResponse = new ResponseBioMetricAttendanceBO();
                // This is the row count of the first result table, which matches
                // biometricList.Count when mapping succeeds.
                objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                objResponse.responseCode = retCode;
                objResponse.responseMessage = retMessage;
                objResponse.responseObject = lstbiometricattendance;
                return objResponse;
            }
            catch (Exception ex)
            {
                var trace = new System.Diagnostics.StackTrace();
                // The catch gives the same code "0" reply as the other methods, with no list
                // attached.
                ResponseBioMetricAttendanceBO objResponse = new ResponseBioMetricAttendanceBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;

            }

        }
        #endregion

        #region Save Update Staff BioMetric Attendance
        public ResponseBioMetricAttendanceBO SaveUpdateStaffBioMetricAttendance(BioMetricAttendanceBO objBioMetricAttendance)
        {
            // As in the in/out save, every path assigns a response before returning.
            ResponseBioMetricAttendanceBO objResponse = null;
            try
            {
                // This table drops LeaveResion, InTimeRemarks and OutTimeRemarks and adds
                // IsBiometricStatus, so it is sent to a different procedure whose table type must
                // match this column order.
                DataTable dtStaffAttendance = new DataTable();
                dtStaffAttendance.Columns.Add("RowNo");
                dtStaffAttendance.Columns.Add("StaffId");
                dtStaffAttendance.Columns.Add("Present");
                dtStaffAttendance.Columns.Add("Absent");
                dtStaffAttendance.Columns.Add("Holiday");
                dtStaffAttendance.Columns.Add("GameLeave");
                dtStaffAttendance.Columns.Add("SummerVacation");
                dtStaffAttendance.Columns.Add("Pending");
                dtStaffAttendance.Columns.Add("Leave");
                dtStaffAttendance.Columns.Add("AttendanceDate");
                dtStaffAttendance.Columns.Add("inTime");
                dtStaffAttendance.Columns.Add("OutTime");
                dtStaffAttendance.Columns.Add("IsBiometricStatus");
                // RowNo starts at 0 but is incremented before each add, so rows are numbered from
                // 1, the same as in the in/out save.
                int RowNo = 0;

                // A null AttendanceItemList throws here and is reported through the catch as code
                // "0".
                foreach (var obj in objBioMetricAttendance.AttendanceItemList)
                {
                    RowNo++;
                    // The values are listed in column order; IsBiometricStatus goes last, matching
                    // the final column added above.
                    dtStaffAttendance.Rows.Add(RowNo, obj.StaffId, obj.Present, obj.Absent, obj.Holiday, obj.GameLeave, obj.SummerVacation, obj.Pending, obj.Leave, obj.AttendanceDate, (obj.InTime == "") ? "" : obj.InTime, (obj.OutTime == "") ? "" : obj.OutTime, obj.IsBiometricStatus);

                }

                Hashtable ht = new Hashtable();
                var execute = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                var parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objBioMetricAttendance.BranchId, ParameterDirection.Input);
                // The structured parameter carries the whole attendance batch in one call instead
                // of one call per staff member.
                parameters.AddSQL("@StaffAttendanceList", SqlDbType.Structured, dtStaffAttendance, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, (!(objBioMetricAttendance.CreatedBy.HasValue)) ? 0 : objBioMetricAttendance.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This procedure name differs from the in/out save only by its trailing "2", so
                // keep the two straight when changing either table layout.
                execute.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStaffAttendanceInOutTimeMannualorBioMetric2", parameters);

                var retCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var retMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // The procedure's own code and message are passed through unchanged, and no data
                // comes back.
                objResponse = new ResponseBioMetricAttendanceBO();
                objResponse.responseCode = retCode;
                objResponse.responseMessage = retMessage;
                objResponse.responseObject = null;
                return objResponse;
            }
            catch (Exception ex)
            {
                // Code "0" here cannot be told apart from a procedure that itself returned 0,
                // except by its message.
                objResponse = new ResponseBioMetricAttendanceBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        #endregion
    }
}
