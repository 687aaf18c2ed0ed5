/*
 * Loads staff and student attendance, staff login and pay listings, and imports staff rows and
 * creates staff logins, all through SQL Server stored procedures. Each method reads the connection
 * string from the application-level "Setting" hashtable and builds an SpParameters set with the
 * inputs plus the @Rcode and @Rmessage outputs. It runs the procedure through
 * CommandExecutor.ExecuteDataSet, maps rows of the first result table into business objects, and
 * returns them in a ResponseStaff with the procedure's code and message. The import and
 * login-creation methods first copy the caller's list into a DataTable that goes to the procedure
 * as a table-valued parameter. Any exception is returned as a response with code "0" and the
 * exception message, so none escapes to the caller.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.UI;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Returns per-student attendance totals for a branch, optionally limited to a date range.
        /// All rows are placed in the StaffAttendanceList of a single Staff object, and that
        /// one-item list becomes the responseObject. RecordCount is set to the number of rows read.
        /// </summary>
        public ResponseStaff GetStudentWiseTotalCount(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                // Settings are read again on every call and nothing is cached. The method needs a
                // request context whose Application holds a Hashtable under "Setting" with a
                // "ConnectionString" entry; otherwise an exception is thrown and the catch below
                // returns code "0".
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cExec = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsData = new DataSet();

                // The single name labels the first table the procedure returns; only Tables[0] is
                // read afterwards.
                string[] arrTableNames = new string[1];
                arrTableNames[0] = "StaffMaster";

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // Both dates go as DBNull only when both are empty strings. For example, FromDate
                // "" and ToDate "" send two NULLs, but FromDate "" with ToDate "10-05-2023" sends
                // both strings as given, including the empty one. The dates stay strings, so their
                // format is whatever the caller supplied.
                if ((objStaff.FromDate == "") && (objStaff.ToDate == ""))
                {
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                // The output parameters must be registered before ExecuteDataSet runs, because
                // their values are read back from spParams afterwards.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExec.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentWiseTotalCount", dsData, arrTableNames, spParams);

                // The Int16 code is turned into text, for example 1 becomes "1". Callers therefore
                // compare codes as strings, and "0" is also the value the catch block uses for an
                // exception.
                string responseCode = System.Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = System.Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count > 0)
                    {
                        // Each row becomes one record. Convert.ToInt32 throws InvalidCastException
                        // on DBNull, so the integer columns must never be NULL; if one is, the
                        // whole call falls into the catch and returns no rows. Totalday is kept as
                        // a string while the other counts are converted to integers.
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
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
                }

                // The rows are nested inside one Staff object rather than returned directly, so
                // callers read responseObject[0].StaffAttendanceList.
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaff1 = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objStaff1.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });
                // RecordCount equals the length of StaffAttendanceList, because both come from the
                // rows of the same table.
                return new ResponseStaff
                {
                    RecordCount = dsData.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaff1
                };
            }
            catch (Exception ex)
            {
                // On failure responseObject is null and RecordCount keeps its default. The message
                // comes straight from the exception text.
                StackTrace st = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Returns day-level attendance details for one staff member in a branch, filtered by an
        /// optional date range and by Action. The rows are wrapped in the same single-Staff shape
        /// as the student totals method.
        /// </summary>
        public ResponseStaff GetStaffAttendanceByAttendanceStatusByStaffId(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cExec = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsData = new DataSet();

                string[] arrTableNames = new string[1];
                arrTableNames[0] = "StaffMaster";

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Same date rule as the other attendance queries: DBNull is sent only when both
                // dates are empty strings.
                if ((objStaff.FromDate == "") && (objStaff.ToDate == ""))
                {
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // Action is passed on unchanged and not checked here. The columns read below are
                // the same whatever its value, so the procedure must return all of them for every
                // Action.
                spParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExec.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffAttendanceByAttendanceStatusByStaffId", dsData, arrTableNames, spParams);

                string responseCode = System.Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = System.Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count > 0)
                    {
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            // Convert.ToString already turns DBNull into an empty string, so the
                            // explicit checks on ImagePath and MobileNo2 give the same result as
                            // the unguarded string columns. The integer columns, such as StaffId,
                            // DesignationId and the status counts, have no guard and need non-null
                            // values. All time, remark and date fields are kept as the strings the
                            // database formats.
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ImagePath = Convert.ToString((dr["ImagePath"] is DBNull ? string.Empty : dr["ImagePath"])),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull ? string.Empty : dr["MobileNo2"])),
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
                                InTimeRemarks=Convert.ToString(dr["InTimeRemarks"]),
                                InTimeStatus=Convert.ToString(dr["InTimeStatus"]),
                                OutTime = Convert.ToString(dr["OutTime"]),
                                OutTimeRemarks=Convert.ToString(dr["OutTimeRemarks"]),
                                OutTimeStatus=Convert.ToString(dr["OutTimeStatus"]),
                                InSchoolTime=Convert.ToString(dr["InSchoolTime"]),
                                OutSchoolTime=Convert.ToString(dr["OutSchoolTime"]),
                                LateInTime=Convert.ToString(dr["LateInTime"]),
                                EarlyOutTime=Convert.ToString(dr["EarlyOutTime"]),
                                InTimeDiff=Convert.ToString(dr["InTimeDiff"]),
                                OutTimeDiff=Convert.ToString(dr["OutTimeDiff"]),
                                Calenderdate=Convert.ToString(dr["Calenderdate"]),
                                Reason=Convert.ToString(dr["Reason"]),
                                Attendance=Convert.ToString(dr["Attendance"]),
                                InTimeCreateOn= Convert.ToString(dr["InTimeCreateOn"]),
                                InAttendanceMode=Convert.ToString(dr["InAttendanceMode"])
                            });

                        }
                    }
                }

                // Same wrapping as above: callers read responseObject[0].StaffAttendanceList.
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaff1 = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objStaff1.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });
                // RecordCount is the row count of the table that was mapped.
                return new ResponseStaff
                {
                    RecordCount = dsData.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaff1
                };
            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0", the exception message and a null
                // responseObject.
                StackTrace st = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Returns day-level attendance for one student, using Studentmasterid from the Staff input
        /// object, with the same optional date range and Action filter. The result is labelled
        /// "studentmaster" and wrapped like the staff queries.
        /// </summary>
        public ResponseStaff GetStudentAttendanceByAttendanceStatusByStudentId(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cExec = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsData = new DataSet();

                string[] arrTableNames = new string[1];
                arrTableNames[0] = "studentmaster";

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                if ((objStaff.FromDate == "") && (objStaff.ToDate == ""))
                {
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    spParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // The student id travels on the Staff business object. A student query therefore
                // needs Studentmasterid set on that object, and StaffId is not sent.
                spParams.Add("@Studentmasterid", DbType.Int32, objStaff.Studentmasterid, ParameterDirection.Input);
                spParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExec.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentAttendanceByAttendanceStatusByStudentId", dsData, arrTableNames, spParams);

                string responseCode = System.Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = System.Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count > 0)
                    {
                        // Only Studentmasterid is converted to an integer, so it is the only
                        // column here that must not be NULL. IsBioMetricAttendance and CreateOn
                        // are kept as strings, in whatever form the database returns them.
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                                Calenderdate = Convert.ToString(dr["Calenderdate"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                Reason = Convert.ToString(dr["Reason"]),
                                Attendance = Convert.ToString(dr["Attendance"]),
                                IsBioMetricAttendance = Convert.ToString(dr["IsBioMetricAttendance"]),
                                CreateOn = Convert.ToString(dr["CreateOn"]),
                            });

                        }
                    }
                }

                // The records share the StaffAttendanceRecord type with the staff queries, but
                // only the student fields listed above are filled.
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaff1 = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                objStaff1.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    StaffAttendanceList = objStaffAttendanceRecord
                });
                // The response has the same shape as the other attendance queries, so callers can
                // handle them alike.
                return new ResponseStaff
                {
                    RecordCount = dsData.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaff1
                };
            }
            catch (Exception ex)
            {
                // On failure responseObject is null, so callers must check responseCode before
                // reading rows.
                StackTrace st = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Sends every row of objStaff.ImportStaffExcell to Sp_ImportStaff as one table-valued
        /// parameter. It then reads back the rows the procedure returns, each with a Message
        /// column, and returns them in a single Staff wrapper.
        /// </summary>
        public ResponseStaff ImportStaffExcel(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // The response is declared outside the try so that the final return after the try
            // block can hand back the one built on success.
            DataSet dsData = new DataSet();
            ResponseStaff objResponse = null;
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cExec = new CommandExecutor((string)htSetting["ConnectionString"], true);

                string[] arrTableNames = new string[1];
                arrTableNames[0] = "StaffMaster";

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                // All columns are untyped strings. Rows.Add below fills them by position, and SQL
                // Server matches table-valued parameter columns by ordinal, so this order and
                // count must match the table type the procedure expects.
                DataTable dsSheetData = new DataTable();
                dsSheetData.Columns.Add("IndexNo");
                dsSheetData.Columns.Add("StaffCode");
                dsSheetData.Columns.Add("StaffName");
                dsSheetData.Columns.Add("JoiningDate");
                dsSheetData.Columns.Add("Gender");
                dsSheetData.Columns.Add("City");
                dsSheetData.Columns.Add("MobileNo1");
                dsSheetData.Columns.Add("MobileNo2");
                dsSheetData.Columns.Add("AddressLine1");
                dsSheetData.Columns.Add("AddressLine2");
                dsSheetData.Columns.Add("AadharNo");
                dsSheetData.Columns.Add("PanNo");
                dsSheetData.Columns.Add("StaffCategory");
                dsSheetData.Columns.Add("EmergencyMobileNo");
                dsSheetData.Columns.Add("Designation");
                dsSheetData.Columns.Add("DOB");
                dsSheetData.Columns.Add("BankDetail");
                dsSheetData.Columns.Add("FatherName");
                dsSheetData.Columns.Add("MotherName");
                dsSheetData.Columns.Add("HusbandName");
                dsSheetData.Columns.Add("FamilyId");
                dsSheetData.Columns.Add("OtherDetails");
                dsSheetData.Columns.Add("Qualification");
                dsSheetData.Columns.Add("EmailId");
                // IndexNo numbers the rows from 1 in list order. For example, three items get 1, 2
                // and 3. An empty list sends an empty table.
                int i = 1;
                // A null ImportStaffExcell makes foreach throw NullReferenceException, which the
                // catch returns as code "0".
                foreach (var item in objStaff.ImportStaffExcell)
                {
                    dsSheetData.Rows.Add(
                        i,
                        item.StaffCode,
                        item.StaffName,
                        item.JoiningDate,
                        item.Gender,
                        item.City,
                        item.MobileNo1,
                        item.MobileNo2,
                        item.AddressLine1,
                        item.AddressLine2,
                        item.AadharNo,
                        item.PanNo,
                        item.StaffCategory,
                        item.EmergencyMobileNo,
                        item.Designation,
                        item.DOB,
                        item.BankDetail,
                        item.FatherName,
                        item.MotherName,
                        item.HusbandName,
                        item.FamilyId,
                        item.OtherDetails,
                        item.Qualification,
                        item.EmailId);
                    i++;
                }


                // AddSQL with SqlDbType.Structured is needed because DbType has no table-valued
                // member. The DataTable itself is the parameter value.
                spParams.AddSQL("@StaffList", SqlDbType.Structured, dsSheetData, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                // The value returned by GetIPAddress is passed through unchanged, alongside
                // CreatedBy.
                spParams.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExec.ExecuteDataSet(CommandType.StoredProcedure, "Sp_ImportStaff", dsData, arrTableNames, spParams);

                String responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));


                // Code and message are set before any rows are read, so they reach the caller even
                // when no rows come back.
                objResponse = new ResponseStaff();
                List<ImportStaffExcell> objImportStaffExcell = new List<ImportStaffExcell>();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;

                if (dsData != null)
                {
                    // The rows returned echo the imported fields plus a per-row Message.
                    // Qualification and EmailId are sent in but are not read back.
                    if (dsData.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objImportStaffExcell.Add(new ImportStaffExcell
                            {
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                City = Convert.ToString(dr["City"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AadharNo = Convert.ToString(dr["AadharNo"]),
                                PanNo = Convert.ToString(dr["PanNo"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                BankDetail = Convert.ToString(dr["BankDetail"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                FamilyId = Convert.ToString(dr["FamilyId"]),
                                OtherDetails = Convert.ToString(dr["OtherDetails"]),
                                Message = Convert.ToString(dr["Message"])
                            });

                        }

                    }
                    // The wrapper is attached whenever dsData exists, even when it holds no rows.
                    // In that case callers get one Staff with an empty ImportStaffExcell list.
                    List<BusinessLayer.VALRIVEX.BO.Staff> lstStaff = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                    lstStaff.Add(new BusinessLayer.VALRIVEX.BO.Staff
                    {
                        ImportStaffExcell = objImportStaffExcell
                    });
                    objResponse.responseObject = lstStaff;
                }

            }
            catch (Exception ex)
            {
                // A new response replaces any partial one, so a failure during row mapping
                // discards the code and message already read.
                objResponse = new ResponseStaff();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;

            }
            return objResponse;
        }
        public List<ImportStaffExcell> objImportStaffExcell { get; set; }
        /// <summary>
        /// Lists staff login details for a branch and school code. Unlike the attendance methods,
        /// each row becomes its own Staff object placed directly in responseObject, and RecordCount
        /// is not set.
        /// </summary>
        public ResponseStaff GetStaffLoginDetailList(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cExec = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsData = new DataSet();

                string[] arrTableNames = new string[1];
                arrTableNames[0] = "StaffMaster";

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // SchoolCode goes to the procedure as a string, with no check for null or empty
                // here.
                spParams.Add("@SchoolCode", DbType.String, objStaff.SchoolCode, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffLoginDetail", dsData, arrTableNames, spParams);

                string responseCode = System.Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = System.Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count > 0)
                    {
                        // StaffId must not be NULL because of the integer conversion. MobileNo1 is
                        // guarded like ImagePath above. Password is always set to an empty string
                        // instead of being read from the row, so no password value is returned.
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"] is DBNull ? string.Empty : dr["MobileNo1"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Password = string.Empty,
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                            });

                        }
                    }
                }
                
                // Callers have to count responseObject, since RecordCount keeps its default here.
                return new ResponseStaff
                {
                    
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0", the exception message and a null list.
                StackTrace st = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Lists a branch's staff without a login, together with pay details, one Staff object per
        /// row placed directly in responseObject.
        /// </summary>
        public ResponseStaff GetStaffWithOutLogin(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cExec = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsData = new DataSet();

                string[] arrTableNames = new string[1];
                arrTableNames[0] = "StaffMaster";

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only @BranchId is sent; the procedure selects which staff count as having no
                // login.
                cExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffWithOutLogin", dsData, arrTableNames, spParams);

                string responseCode = System.Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = System.Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count > 0)
                    {
                        // Some column names differ from the property names: PF fills
                        // ProvidentFund, Total fills TotalDeduction and adv fills Adv. JoiningDate
                        // is parsed and reformatted as dd-MM-yyyy, so 2021-04-05 becomes
                        // "05-04-2021". A NULL in it or in any integer column throws, and the call
                        // returns code "0". If the pay columns hold decimals, Convert.ToInt32
                        // rounds half to even, so 1234.5 becomes 1234 and 1235.5 becomes 1236.
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                JoiningDate = Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy"),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                ProvidentFund = Convert.ToInt32(dr["PF"]),
                                UAN = Convert.ToString(dr["UAN"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                PAN = Convert.ToString(dr["PAN"]),
                                EmpId = Convert.ToString(dr["EmpId"]),
                                Rate = Convert.ToInt32(dr["Rate"]),
                                Period = Convert.ToInt32(dr["Period"]),
                                BasicConsolePay = Convert.ToInt32(dr["BasicConsolePay"]),
                                GradePay = Convert.ToInt32(dr["GradePay"]),
                                DA = Convert.ToInt32(dr["DA"]),
                                HRA = Convert.ToInt32(dr["HRA"]),
                                MedicalAll = Convert.ToInt32(dr["MedicalAll"]),
                                TotalDeduction = Convert.ToInt32(dr["Total"]),
                                IncomeTax = Convert.ToInt32(dr["IncomeTax"]),
                                GrossSalary = Convert.ToInt32(dr["GrossSalary"]),
                                ESI = Convert.ToInt32(dr["ESI"]),
                                ContToCoronaFund = Convert.ToInt32(dr["ContToCoronaFund"]),
                                NetSalary = Convert.ToInt32(dr["NetSalary"]),
                                PFNo = Convert.ToString(dr["PFNo"]),
                                Adv = Convert.ToInt32(dr["adv"])
                            });

                        }
                    }
                }

                // RecordCount is left at its default, as in the login detail list.
                return new ResponseStaff
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0", the exception message and a null list.
                StackTrace st = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Sends objStaff.StaffLoginList to SP_CreateStaffLoginNew as one table-valued parameter,
        /// together with CreatedBy and the IP address, and returns only the procedure's code and
        /// message.
        /// </summary>
        public ResponseStaff CreateStaffLogin(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Created before the try so that the catch can fill in the failure fields on an
            // existing object.
            ResponseStaff objResponse = new ResponseStaff();
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cExec = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsData = new DataSet();

                string[] arrTableNames = new string[1];

                // Labels the result table, though the response built below never reads dsData.
                arrTableNames[0] = "Staff Login";

                // Columns are filled by position, so their order must match the table type behind
                // @tpStaffCreateStaffLogin. JoiningDate is passed as supplied, without the
                // dd-MM-yyyy formatting used in GetStaffWithOutLogin.
                DataTable dsSheetData = new DataTable();

                dsSheetData.Columns.Add("IndexNo");
                dsSheetData.Columns.Add("StaffId");
                dsSheetData.Columns.Add("StaffName");
                dsSheetData.Columns.Add("StaffCode");
                dsSheetData.Columns.Add("SchoolCode");
                dsSheetData.Columns.Add("AppAccessType");
                dsSheetData.Columns.Add("JoiningDate");


                // Same numbering as the import: IndexNo runs 1, 2, 3… in list order. A null
                // StaffLoginList throws in the foreach and is returned as code "0".
                int i = 1;
                foreach (var item in objStaff.StaffLoginList)
                {
                    dsSheetData.Rows.Add(
                        i,
                        item.StaffId,
                        item.StaffName,
                        item.StaffCode,
                        item.SchoolCode,
                        item.AppAccessType,
                        item.JoiningDate);
                    i++;
                }

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                spParams.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Structured must go through AddSQL, as in the import, because DbType has no
                // table-valued member.
                spParams.AddSQL("@tpStaffCreateStaffLogin", SqlDbType.Structured, dsSheetData, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_CreateStaffLoginNew", dsData, arrTableNames, spParams);

                String responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // A fresh response replaces the one created at the start. On success only the code
                // and message are set, and responseObject keeps its default.
                objResponse = new ResponseStaff();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                

            }
            catch (Exception ex)
            {
                // Only code and message are set, on the object created before the try.
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
