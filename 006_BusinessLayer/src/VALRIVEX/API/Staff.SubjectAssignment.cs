/*
 * Staff-facing database operations: marking and reading staff attendance, inserting or updating a
 * staff record, and saving or reading the classes, sections and subjects assigned to a staff
 * member. Every method follows the same path. It reads the connection string from the
 * application-level "Setting" hashtable, builds a SQL Server SpParameters set (table-valued
 * parameters are built as DataTables), runs one stored procedure through CommandExecutor, and
 * copies the @Rcode and @Rmessage outputs into a ResponseStaff. Any result data goes into a
 * one-element list of BO.Staff. The methods share no state and can be called in any order. Every
 * exception is caught and turned into a response with code "0" and the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Runs the attendance procedure in one of three modes chosen by objStaff.Action ("save",
        /// "get" or "date"), always sending the attendance rows as a table-valued parameter. It
        /// then maps the first result table back into StaffAttendanceRecord objects. The response
        /// holds a single BO.Staff whose StaffAttendanceList carries those rows. If no rows come
        /// back, it returns a fixed "not exist" message with code "0" instead of the procedure's
        /// outputs.
        /// </summary>
        public ResponseStaff SaveUpdateStaffAttendanceByDate(global::BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Created up front so the empty-result branch and the catch block have an object to
            // fill; the success path replaces it at the end.
            global::BusinessLayer.VALRIVEX.BO.ResponseStaff objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();

            try
            {
                // SQL Server matches table-valued parameter columns by position, not by name, so
                // the order of these columns must match the table type behind
                // @tpStaffMarkAttendanceHistory. The columns are added without a type, so each
                // defaults to string, and SQL Server converts the values to the table type's
                // column types.
                DataTable dtStaffAttendanceList = new DataTable();
                dtStaffAttendanceList.Columns.Add("StaffId");
                dtStaffAttendanceList.Columns.Add("Present");
                dtStaffAttendanceList.Columns.Add("Absent");
                dtStaffAttendanceList.Columns.Add("Holiday");
                dtStaffAttendanceList.Columns.Add("GameLeave");
                dtStaffAttendanceList.Columns.Add("SummerVacation");
                dtStaffAttendanceList.Columns.Add("Pending");
                dtStaffAttendanceList.Columns.Add("Leave");
                dtStaffAttendanceList.Columns.Add("LeaveResion");
                dtStaffAttendanceList.Columns.Add("ThreeFourth");
                dtStaffAttendanceList.Columns.Add("OneFourth");
                dtStaffAttendanceList.Columns.Add("HalfDay");
                dtStaffAttendanceList.Columns.Add("OnDuty");
                dtStaffAttendanceList.Columns.Add("ShortLeave");
                dtStaffAttendanceList.Columns.Add("CasualLeave");
                dtStaffAttendanceList.Columns.Add("EarnLeave");
                dtStaffAttendanceList.Columns.Add("MedicalLeave");
                dtStaffAttendanceList.Columns.Add("DutyLeave");

                // Every mode needs StaffAttendanceList to be non-null, even "get" and "date",
                // because the table is always built. A null list makes foreach throw, and the
                // catch returns code "0". An empty list sends an empty table.
                foreach (StaffAttendanceRecord staffAttendance in objStaff.StaffAttendanceList)
                {
                    // The argument order must follow the column order above; a value given out of
                    // place lands silently in the wrong column.
                    dtStaffAttendanceList.Rows.Add(staffAttendance.StaffId,
                     staffAttendance.Present,
                     staffAttendance.Absent,
                     staffAttendance.Holiday,
                     staffAttendance.GameLeave,
                     staffAttendance.SummerVacation,
                     staffAttendance.Pending,
                     staffAttendance.Leave,
                     staffAttendance.LeaveResion,
                     staffAttendance.ThreeFourth,
                     staffAttendance.OneFourth,
                     staffAttendance.HalfDay,
                     staffAttendance.OnDuty,
                     staffAttendance.ShortLeave,
                     staffAttendance.CasualLeave,
                     staffAttendance.EarnLeave,
                     staffAttendance.MedicalLeave,
                     staffAttendance.DutyLeave);
                }
                var ht = new Hashtable();
                // HttpContext.Current is only set inside an ASP.NET request; called elsewhere,
                // this line throws and the method returns code "0".
                var objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var tableNamesList = new string[] { "Staff Master" };
                var objSpParameter = new SpParameters(RdbmsType.SqlServer);
                // The Action comparisons below are case-sensitive ordinal string equality, so
                // "Save" or "GET" match none of the branches. In that case only @Action, @Date and
                // the two outputs are sent.
                objSpParameter.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // "save" is the only mode that sends CreatedBy; "get" and "date" pass DBNull for
                // it. Only "date" sends a real range.
                if (objStaff.Action == "save")
                {
                    objSpParameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    // The range is only meaningful when reading by dates, so saving sends DBNull
                    // for both ends.
                    objSpParameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSpParameter.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtStaffAttendanceList, ParameterDirection.Input);
                }
                else if (objStaff.Action == "get")
                {
                    objSpParameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    // A read does not record an author, so CreatedBy goes as DBNull while the
                    // branch still scopes the query.
                    objSpParameter.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSpParameter.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtStaffAttendanceList, ParameterDirection.Input);
                }
                else if (objStaff.Action == "date")
                {
                    objSpParameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // ParseExact requires exactly two-digit day, two-digit month and four-digit
                    // year separated by dashes. Anything else, including a null FromDate or
                    // ToDate, throws and ends in the catch block with code "0".
                    DateTime FromDate = System.DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime ToDate = System.DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    // Dates are sent as strings in year-month-day order. A value parsed from
                    // day-month-year is rewritten with its day and year fields swapping places,
                    // which SQL Server reads the same way under any language setting.
                    objSpParameter.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSpParameter.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSpParameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSpParameter.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dtStaffAttendanceList, ParameterDirection.Input);
                }
                // @Date is independent of Action and is sent in every mode: parsed and reordered
                // when present, DBNull when null or empty.
                if (!string.IsNullOrEmpty(objStaff.Date))
                {
                    DateTime Date = System.DateTime.ParseExact(objStaff.Date, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameter.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }
                else
                {
                    objSpParameter.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Both outputs are declared with placeholder values; the procedure fills them and
                // they are read back after the call.
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The first result set is expected to carry one row per staff member with every
                // column mapped below.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddStaffAttendanceForPastAttendance_New]", ds, tableNamesList, objSpParameter);
                // Convert.ToString turns the numeric return code into text, so a procedure code of
                // 1 becomes the string "1" in the response.
                string jsonResponse_1 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string jsonResponse_2 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                if (ds != null)
                {
                    // If the DataSet holds no table at all, indexing Tables[0] throws and the
                    // catch block handles it.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // The numeric columns have no DBNull guard. Convert.ToInt32 throws on
                            // a DBNull value, so one null count in any row fails the whole call
                            // into the catch block. ImagePath and MobileNo2 are the only columns
                            // explicitly mapped from DBNull to an empty string.
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord()
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]==DBNull.Value?"": dr["ImagePath"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"] == DBNull.Value ? "" : dr["MobileNo2"]),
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
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                                OneFourth = Convert.ToInt32(dr["OneFourth"]),
                                HalfDay = Convert.ToInt32(dr["HalfDay"]),
                                OnDuty = Convert.ToInt32(dr["OnDuty"]),
                                ShortLeave = Convert.ToInt32(dr["ShortLeave"]),
                                CasualLeave = Convert.ToInt32(dr["CasualLeave"]),
                                EarnLeave = Convert.ToInt32(dr["EarnLeave"]),
                                MedicalLeave = Convert.ToInt32(dr["MedicalLeave"]),
                                DutyLeave = Convert.ToInt32(dr["DutyLeave"]),
                            });
                        }
                        // The whole attendance list is wrapped in a single BO.Staff, so callers
                        // read responseObject[0].StaffAttendanceList rather than one Staff per
                        // row.
                        List<global::BusinessLayer.VALRIVEX.BO.Staff> objStaffResponse = new List<global::BusinessLayer.VALRIVEX.BO.Staff>();
                        objStaffResponse.Add(new global::BusinessLayer.VALRIVEX.BO.Staff()
                        {
                            StaffAttendanceList = objStaffAttendanceRecord,
                        });

                        // This fresh instance replaces the one made at the start, so RecordCount
                        // keeps its default here and is set only in the empty branch.
                        objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                        objBaseClassResponse.responseCode = jsonResponse_1;
                        objBaseClassResponse.responseMessage = jsonResponse_2;
                        objBaseClassResponse.responseObject = objStaffResponse;
                    }
                    else
                    {
                        // In this branch the procedure's own @Rcode and @Rmessage are dropped in
                        // favour of this fixed message and code "0".
                        objBaseClassResponse.responseMessage = "Staff record not exist in database";
                        objBaseClassResponse.RecordCount = 0;
                        objBaseClassResponse.responseCode = "0";

                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // The catch fills the object created at the start rather than a new one, so
                // responseObject is left at whatever it already held.
                objBaseClassResponse.responseCode = "0";
                objBaseClassResponse.responseMessage = ex.Message;

            }
            return objBaseClassResponse;
        }
        public ResponseStaff InsertUpdateStaffNew(global::BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            global::BusinessLayer.VALRIVEX.BO.ResponseStaff objBaseClassResponse = null;
            try
            {
                var ht = new Hashtable();
                var objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var tableNamesList = new string[] { "StaffMaster" };

                // Single-column table for the @BranchList table-valued parameter. A null
                // BranchMasterList makes this foreach throw, which ends in the catch block with
                // code "0".
                DataTable dtBranchMaster = new DataTable();
                dtBranchMaster.Columns.Add("BranchId");
                foreach (global::BusinessLayer.SuperAdmin.BO.BranchMaster objBranchMaster in objStaff.BranchMasterList)
                {
                    dtBranchMaster.Rows.Add(objBranchMaster.BranchId);
                }

                // Column order BrId, AppAccessType, StaffCode, SchoolCode must match the table
                // type of @AppAccessList, since SQL Server maps these columns by position.
                DataTable dtLoginTypeList = new DataTable();
                dtLoginTypeList.Columns.Add("BrId");
                dtLoginTypeList.Columns.Add("AppAccessType");
                dtLoginTypeList.Columns.Add("StaffCode");
                dtLoginTypeList.Columns.Add("SchoolCode");
                // The Count check still dereferences LoginTypeList, so the list must not be null.
                // An empty list leaves the table with columns but no rows, and that empty table is
                // still sent.
                if (objStaff.LoginTypeList.Count != 0)
                {
                    foreach (LoginType objLoginTypeList in objStaff.LoginTypeList)
                    {
                        dtLoginTypeList.Rows.Add(objLoginTypeList.BrId, objLoginTypeList.AppAccessType,objLoginTypeList.StaffCode,objLoginTypeList.SchoolCode);
                    }
                }

                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);

                // Both table parameters are sent on every call, even when they contain no rows.
                objSpParameter.AddSQL("@BranchList", SqlDbType.Structured, dtBranchMaster, ParameterDirection.Input);
                objSpParameter.AddSQL("@AppAccessList", SqlDbType.Structured, dtLoginTypeList, ParameterDirection.Input);
                // InputOutput lets the procedure write the affected staff id back into this
                // parameter, where it is read after the call.
                objSpParameter.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.InputOutput);
                objSpParameter.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                objSpParameter.Add("@StaffCode", DbType.String, objStaff.StaffCode, ParameterDirection.Input);
                objSpParameter.Add("@GenderId", DbType.Int32, objStaff.GenderId, ParameterDirection.Input);
                objSpParameter.Add("@CityId", DbType.Int32, objStaff.CityId, ParameterDirection.Input);
                objSpParameter.Add("@MobileNo1", DbType.String, objStaff.MobileNo1, ParameterDirection.Input);
                objSpParameter.Add("@MobileNo2", DbType.String, objStaff.MobileNo2, ParameterDirection.Input);
                objSpParameter.Add("@AddressLine1", DbType.String, objStaff.AddressLine1, ParameterDirection.Input);
                objSpParameter.Add("@AddressLine2", DbType.String, objStaff.AddressLine2, ParameterDirection.Input);
                objSpParameter.Add("@ProfilePic", DbType.String, objStaff.ProfilePic, ParameterDirection.Input);
                objSpParameter.Add("@AadharNo", DbType.String, objStaff.AadharNo, ParameterDirection.Input);
                objSpParameter.Add("@PanNo", DbType.String, objStaff.PanNo, ParameterDirection.Input);
                // The document id parameters read the AadharNoId, PanNoId and OtherDocumentId
                // properties, whose names differ from the parameter names.
                objSpParameter.Add("@AadharId", DbType.String, objStaff.AadharNoId, ParameterDirection.Input);
                objSpParameter.Add("@PanId", DbType.String, objStaff.PanNoId, ParameterDirection.Input);
                objSpParameter.Add("@OtherId", DbType.String, objStaff.OtherDocumentId, ParameterDirection.Input);
                objSpParameter.Add("@AadharPath", DbType.String, objStaff.AadharPath, ParameterDirection.Input);
                objSpParameter.Add("@PanPath", DbType.String, objStaff.PanPath, ParameterDirection.Input);
                objSpParameter.Add("@OtherDocPath", DbType.String, objStaff.OtherDocPath, ParameterDirection.Input);
                objSpParameter.Add("@OtherDocumentName", DbType.String, objStaff.OtherDocumentName, ParameterDirection.Input);
                objSpParameter.Add("@BankAcNo", DbType.String, objStaff.BankAcNo, ParameterDirection.Input);
                objSpParameter.Add("@IFSCCode", DbType.String, objStaff.IFSCCode, ParameterDirection.Input);
                objSpParameter.Add("@BankName", DbType.String, objStaff.BankName, ParameterDirection.Input);
                objSpParameter.Add("@PFNo", DbType.String, objStaff.PFNo, ParameterDirection.Input);
                objSpParameter.Add("@ESINo", DbType.String, objStaff.ESINo, ParameterDirection.Input);
                objSpParameter.Add("@TDSNo", DbType.String, objStaff.TDSNo, ParameterDirection.Input);
                objSpParameter.Add("@DrivingLic", DbType.String, objStaff.DrivingLic, ParameterDirection.Input);
                objSpParameter.Add("@OasisId", DbType.String, objStaff.OasisId, ParameterDirection.Input);
                // Only these two free-text fields go through GetStringOrDbNull; every other string
                // property is sent as it stands.
                objSpParameter.Add("@StaffMedicalConditions", DbType.String, GetStringOrDbNull(objStaff.StaffMedicalConditions), ParameterDirection.Input);
                objSpParameter.Add("@StaffAllergies", DbType.String, GetStringOrDbNull(objStaff.StaffAllergies), ParameterDirection.Input);
                // Each optional date is handled the same way: null or empty becomes DBNull.
                // Otherwise it must match the dashed day-month-year pattern exactly, or ParseExact
                // throws and the method returns code "0" with the parse error as its message.
                if (!string.IsNullOrEmpty(objStaff.ConfirmationDate))
                {
                    DateTime ConfirmationDate = System.DateTime.ParseExact(objStaff.ConfirmationDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameter.Add("@ConfirmationDate", DbType.String, ConfirmationDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameter.Add("@ConfirmationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStaff.JoiningDate))
                {
                    DateTime JoiningDate = System.DateTime.ParseExact(objStaff.JoiningDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameter.Add("@JoiningDate", DbType.String, JoiningDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameter.Add("@JoiningDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStaff.DOB))
                {
                    DateTime DOB = System.DateTime.ParseExact(objStaff.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameter.Add("@DOB", DbType.String, DOB.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameter.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStaff.RelieveDate))
                {
                    DateTime RelieveDate = System.DateTime.ParseExact(objStaff.RelieveDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameter.Add("@RelieveDate", DbType.String, RelieveDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameter.Add("@RelieveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Sent in addition to the separate BankAcNo, IFSCCode and BankName fields above.
                objSpParameter.Add("@BankDetail", DbType.String, objStaff.BankDetail, ParameterDirection.Input);
                objSpParameter.Add("@EmergencyMobileNo", DbType.String, objStaff.EmergencyMobileNo, ParameterDirection.Input);
                objSpParameter.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                objSpParameter.Add("@DesignationId", DbType.Int32, objStaff.DesignationId, ParameterDirection.Input);
                objSpParameter.Add("@StaffType", DbType.String, objStaff.StaffType, ParameterDirection.Input);
                objSpParameter.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                objSpParameter.Add("@FatherName", DbType.String, objStaff.FatherName, ParameterDirection.Input);
                objSpParameter.Add("@MotherName", DbType.String, objStaff.MotherName, ParameterDirection.Input);
                objSpParameter.Add("@HusbandName", DbType.String, objStaff.HusbandName, ParameterDirection.Input);
                objSpParameter.Add("@FamilyId", DbType.String, objStaff.FamilyId, ParameterDirection.Input);
                objSpParameter.Add("@Qualification", DbType.String, objStaff.Qualification, ParameterDirection.Input);
                objSpParameter.Add("@EmailId", DbType.String, objStaff.EmailId, ParameterDirection.Input);
                objSpParameter.Add("@OtherDetails", DbType.String, objStaff.OtherDetails, ParameterDirection.Input);
                objSpParameter.Add("@BloodGroup", DbType.String, objStaff.BloodGroup, ParameterDirection.Input);
                objSpParameter.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used instead of ExecuteDataSet because this call reads only
                // output parameters, not result rows.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[InsertUpdateStaffNew]", objSpParameter);

                string jsonResponse_1 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string jsonResponse_2 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                // The staff id comes from the output value rather than the input, so the caller
                // receives the id the procedure settled on.
                string jsonResponse_3 = Convert.ToString(objSpParameter.GetOutputParamValue("@StaffId"));

                List<global::BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<global::BusinessLayer.VALRIVEX.BO.Staff>();
                objStaffList.Add(new global::BusinessLayer.VALRIVEX.BO.Staff()
                {
                    // If the output converts to an empty string, Convert.ToInt32 throws a
                    // FormatException. The catch block then replaces the whole response, even
                    // though the procedure has already run.
                    StaffId = Convert.ToInt32(jsonResponse_3),
                });

                objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objBaseClassResponse.responseCode = jsonResponse_1;
                objBaseClassResponse.responseMessage = jsonResponse_2;
                objBaseClassResponse.responseObject = objStaffList;
            }
            catch (Exception ex)
            {
                // Returns straight from the catch with a new object, so nothing built on the
                // success path survives.
                objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objBaseClassResponse.responseCode = "0";
                objBaseClassResponse.responseMessage = ex.Message;
                objBaseClassResponse.responseObject = null;
                return objBaseClassResponse;
            }
            return objBaseClassResponse;
        }
        /// <summary>
        /// Sends a staff member's class, subject and section assignments to the database as a
        /// table-valued parameter, together with an Action value and a class id list string. It
        /// returns the procedure's first result table serialized as JSON in the ClassIDListArray
        /// property of a one-element Staff list.
        /// </summary>
        public ResponseStaff AssignClassSectionSubjectToStaff(global::BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            global::BusinessLayer.VALRIVEX.BO.ResponseStaff objBaseClassResponse = null;
            try
            {
                string jsonString = string.Empty;

                var ht = new Hashtable();
                var objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var tableNamesList = new string[] { "StaffClassSubjectAssignment" };


                // Three columns in ClassId, SubjectArray, SectionIdList order, matching the table
                // type of @StaffSubjectClassList by position. SubjectArray and SectionIdList are
                // placed into the cells as they are given.
                DataTable dtStaffSubjectClassList = new DataTable();
                dtStaffSubjectClassList.Columns.Add("ClassId");
                dtStaffSubjectClassList.Columns.Add("SubjectArray");
                dtStaffSubjectClassList.Columns.Add("SectionIdList");
                // ClassSecSubArray must not be null or the foreach throws into the catch block; an
                // empty collection sends an empty table.
                foreach (ClassSecSubArray objSubjectClassSection in objStaff.ClassSecSubArray)
                {
                    dtStaffSubjectClassList.Rows.Add(objSubjectClassSection.ClassId, 
                                                     objSubjectClassSection.SubjectArray,
                                                     objSubjectClassSection.SectionIdList);
                }

                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);

                // The Action value is passed through unchecked; it is up to the procedure to
                // interpret it.
                objSpParameter.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objSpParameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // Sent as one string parameter alongside the table parameter, so the class ids
                // reach the procedure twice in different forms.
                objSpParameter.Add("@ClassIDListArray", DbType.String, objStaff.ClassIDListArray, ParameterDirection.Input);
                objSpParameter.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objSpParameter.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                objSpParameter.AddSQL("@StaffSubjectClassList", SqlDbType.Structured, dtStaffSubjectClassList, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The procedure name is given without a schema prefix, unlike the attendance and
                // insert procedures above.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "AssignClassSectionSubjectToStaff-5-June-2024", ds, tableNamesList, objSpParameter);
                string jsonResponse_1 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string jsonResponse_2 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                List<global::BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<global::BusinessLayer.VALRIVEX.BO.Staff>();

                // There is no row-count check here. Newtonsoft serializes a DataTable as a JSON
                // array with one object per row, keyed by column name, so an empty table yields
                // "[]". If no table comes back at all, Tables[0] throws into the catch block.
                jsonString = JsonConvert.SerializeObject(ds.Tables[0]);

                objStaffList.Add(new global::BusinessLayer.VALRIVEX.BO.Staff()
                {
                    // The JSON result is returned through ClassIDListArray, the same property that
                    // carried the input class list, so callers must read it as JSON rows on the
                    // way back.
                    ClassIDListArray = jsonString,
                });

                objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objBaseClassResponse.responseCode = jsonResponse_1;
                objBaseClassResponse.responseMessage = jsonResponse_2;
                objBaseClassResponse.responseObject = objStaffList;
                return objBaseClassResponse;

            }
            catch (Exception ex)
            {
                objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objBaseClassResponse.responseCode = "0";
                objBaseClassResponse.responseMessage = ex.Message;
                objBaseClassResponse.responseObject = null;
                return objBaseClassResponse;
            }
        }
        /// <summary>
        /// Reads a staff member's assignments for a branch and returns two result tables as JSON
        /// strings. The first goes into dtasstring and the second into dtasstring2, both inside a
        /// one-element Staff list.
        /// </summary>
        public ResponseStaff GetAssignClassSectionSubjectToStaff(global::BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            global::BusinessLayer.VALRIVEX.BO.ResponseStaff objBaseClassResponse = null;
            try
            {
                string jsonString = string.Empty;
                string jsonStringClasses = string.Empty;
                var ht = new Hashtable();
                var objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The procedure must return at least two result sets, because Tables[1] is read
                // below; with only one, the indexer throws and the catch returns code "0".
                var tableNamesList = new string[] { "StaffCLassSubjectList", "StaffCLassSectionList" };


                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);

                objSpParameter.Add("@StaffId", DbType.Int32,objStaff.StaffId, ParameterDirection.Input);
                objSpParameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "getClassSectionSubjectToStaff", ds, tableNamesList, objSpParameter);
                string jsonResponse_1 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string jsonResponse_2 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // An empty table leaves its string as string.Empty rather than "[]". Callers
                    // must treat an empty string as "no rows", which differs from
                    // AssignClassSectionSubjectToStaff, where an empty table still serializes.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsonString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // The same rule applies to the second table: no rows means dtasstring2 stays
                    // empty.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        jsonStringClasses = JsonConvert.SerializeObject(ds.Tables[1]);
                    }

                    // The list is built even when both tables were empty, so a successful call
                    // always returns one Staff object, possibly with two empty strings.
                    List<global::BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<global::BusinessLayer.VALRIVEX.BO.Staff>();
                    objStaffList.Add(new global::BusinessLayer.VALRIVEX.BO.Staff()
                    {
                        dtasstring = jsonString,
                        dtasstring2=jsonStringClasses
                    });
                    objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                    objBaseClassResponse.responseCode = jsonResponse_1;
                    objBaseClassResponse.responseMessage = jsonResponse_2;
                    objBaseClassResponse.responseObject = objStaffList;
                    return objBaseClassResponse;
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objBaseClassResponse.responseCode = "0";
                objBaseClassResponse.responseMessage = ex.Message;
                objBaseClassResponse.responseObject = null;
                return objBaseClassResponse;
            }
            return objBaseClassResponse;
        }

        /// <summary>
        /// Reads assignment detail for one staff member, class and school within a branch. The
        /// single result table is returned as JSON in dtasstring of a one-element Staff list, along
        /// with the procedure's return code and message.
        /// </summary>
        public ResponseStaff GetAssignDetailClassSectionSubjectToStaff(global::BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            global::BusinessLayer.VALRIVEX.BO.ResponseStaff objBaseClassResponse = null;
            try
            {
                string jsonString = string.Empty;

                var ht = new Hashtable();
                var objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Only the first result set is named and read; this method ignores any further
                // result sets.
                var tableNamesList = new string[] { "StaffCLassSectionSubjectDetailList" };


                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);

                // ClassId and SchoolId are sent as they are on the Staff object, so unset values
                // go as that property's default rather than DBNull.
                objSpParameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objSpParameter.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objSpParameter.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                objSpParameter.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetAssignDetailClassSectionSubjectToStaff", ds, tableNamesList, objSpParameter);
                string jsonResponse_1 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string jsonResponse_2 = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // As in GetAssignClassSectionSubjectToStaff, no rows leaves dtasstring as
                    // string.Empty instead of an empty JSON array.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsonString = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<global::BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<global::BusinessLayer.VALRIVEX.BO.Staff>();
                    objStaffList.Add(new global::BusinessLayer.VALRIVEX.BO.Staff()
                    {
                        dtasstring = jsonString,
                   
                    });
                    // The procedure's code and message are passed through unchanged whether or not
                    // rows were found, so callers must check dtasstring to tell an empty result
                    // from a populated one.
                    objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                    objBaseClassResponse.responseCode = jsonResponse_1;
                    objBaseClassResponse.responseMessage = jsonResponse_2;
                    objBaseClassResponse.responseObject = objStaffList;
                    return objBaseClassResponse;

                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objBaseClassResponse = new global::BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objBaseClassResponse.responseCode = "0";
                objBaseClassResponse.responseMessage = ex.Message;
                objBaseClassResponse.responseObject = null;
                return objBaseClassResponse;
            }
            return objBaseClassResponse;
        }

    }
}
