/*
 * Runs SQL Server stored procedures for app-side attendance: reading group settings, saving a
 * batch of student marks, reporting student attendance, and staff biometric notification and
 * automatic absence. Each method reads the connection string from the application-level "Setting"
 * hashtable and builds a fresh CommandExecutor and SpParameters. Every procedure call except the
 * first one in the biometric method declares @Rcode and @Rmessage outputs, which are read back
 * after execution. Result rows are mapped into BO records or a JSON string and wrapped in a
 * BO.ResponseAttendance. Any exception is caught in the same method and returned as responseCode
 * "0" with the exception message, so callers never see a throw.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using dal;
using System.Data;
using System.Configuration;
using System.Globalization;
using Newtonsoft.Json;
namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
        #region Student Attendance For API
        #region Properties
        /// <summary>
        /// Get attendance groups for the app
        /// </summary>
        public BO.ResponseAttendance GetAttendanceGroupMasterForAPP(BO.AttendanceBo objectAttendanceBo)
        {
            // Created before the try so the catch block can fill the same instance, and the method
            // always returns a response object.
            BO.ResponseAttendance objResponse = new BO.ResponseAttendance();
            try
            {
                string strResult = string.Empty;
                Hashtable htSettings;
                // If the "Setting" entry is missing or is not a Hashtable, the cast or the next
                // line throws, and the catch reports it as code "0".
                htSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string strRdbms = Convert.ToString(htSettings["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strRdbms, true);
                DataSet dsAttendance = new DataSet();
                // Only a name for the returned result set; the rows below are read by index 0, not
                // by this name.
                string[] strRsNames = { "Student Master" };
                SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);
                spParameters.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                // Output parameters start at 0 and an empty string; their values after execution
                // come from the procedure.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's action, group and branch filters decide which rows come back;
                // this method adds no filtering of its own.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetAttendanceGroupMasterForAPP", dsAttendance, strRsNames, spParameters);

                // The Int16 output is turned into text because responseCode is a string, so a
                // procedure code of 1 becomes "1".
                string RCODE = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<BO.GroupMasterRecord> objGroupMasterRecord = new List<BO.GroupMasterRecord>();
                if ((dsAttendance != null))
                {
                    // If the procedure returns no result set at all, Tables[0] throws here and the
                    // response carries code "0" and the exception text.
                    if (dsAttendance.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsAttendance.Tables[0].Rows)
                        {
                            // Each column is converted strictly: a NULL in any Int32 or Boolean
                            // column makes Convert throw InvalidCastException, which drops the
                            // whole list and returns code "0" instead of a partial result.
                            objGroupMasterRecord.Add(new BO.GroupMasterRecord
                            {
                                MappingId = Convert.ToInt32(dr["MappingId"])
                                ,
                                GroupId = Convert.ToInt32(dr["GroupId"])
                                ,
                                BranchId = Convert.ToInt32(dr["BranchId"])
                                ,
                                GroupName = Convert.ToString(dr["GroupName"])
                                ,
                                Description = Convert.ToString(dr["Description"])
                                ,
                                AllowAlternateAttendance = Convert.ToBoolean(dr["AllowAlternateAttendance"])
                                ,
                                AllowMultipleAttendance = Convert.ToBoolean(dr["AllowMultipleAttendance"])
                                ,
                                CountAttendanceOncePerSession = Convert.ToBoolean(dr["CountAttendanceOncePerSession"])
                                ,
                                AttendanceLockDays = Convert.ToInt32(dr["AttendanceLockDays"])
                                ,
                                IsActive = Convert.ToBoolean(dr["IsActive"])
                                ,
                                DayId = Convert.ToInt32(dr["DayId"])
                                ,
                                DayCode = Convert.ToString(dr["DayCode"])
                                ,
                                DayName = Convert.ToString(dr["DayName"])

                            });
                        }

                    }
                    else
                    {
                        objResponse.responseMessage = "Student record not exist in database";
                    }
                }
                objResponse.responseMessage = "Show Student Attendance Record";
                List<BO.AttendanceBo> objAttendence = new List<BO.AttendanceBo>();
                // The group list is wrapped in a single AttendanceBo inside a one-element list, so
                // clients read responseObject[0].GroupMasterRecord for all rows.
                objAttendence.Add(new BO.AttendanceBo
                {
                    GroupMasterRecord = objGroupMasterRecord
                });
                objResponse.responseCode = RCODE;
                // Equals the number of mapped records, because every row of table 0 is added to
                // the list above.
                objResponse.RecordCount = dsAttendance.Tables[0].Rows.Count;
                objResponse.responseObject = objAttendence;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace objstactTrace = new System.Diagnostics.StackTrace();
                // Exceptions become data: code "0" plus the message, with no rethrow, so the
                // caller must check responseCode.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }




        #endregion
     
        /// <summary>
        /// Sends the given students' marks to the save procedure as one table-valued parameter and
        /// returns the procedure's first result set as a JSON string.
        /// </summary>
        public BO.ResponseAttendance SaveStudentAttendanceForAPP(BO.AttendanceBo objectAttendanceBo)
        {
            BO.ResponseAttendance objResponse = new BO.ResponseAttendance();
            try
            {
                string strdata = string.Empty;
                Hashtable htSettings;
                htSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string strRdbms = Convert.ToString(htSettings["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strRdbms, true);
                DataSet dsGetStudent = new DataSet();
                string[] strRsNames = { "Student Master" };
                SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                // Columns added by name only default to string type, so every value below is
                // passed as text and the procedure converts it.
                DataTable dtAttList = new DataTable();
                // Order matters: SQL Server matches table-valued parameter columns by position, so
                // these four must match the table type that @AttendanceList expects.
                dtAttList.Columns.Add("StudentId");
                dtAttList.Columns.Add("AdmissionNumber");
                dtAttList.Columns.Add("AttendanceStatus");
                dtAttList.Columns.Add("Remarks");
                // One row per student in the request; an empty list sends an empty table, and a
                // null list throws and returns code "0".
                foreach (var stu in objectAttendanceBo.StudentAttendanceType)
                {
                    dtAttList.Rows.Add(stu.StudentId, stu.AdmissionNumber, stu.AttendanceStatus, stu.Remarks);
                }
                spParameters.Add("@BranchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);
                spParameters.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objectAttendanceBo.CreatedBy, ParameterDirection.Input);
                // AddSQL is used instead of Add because a DataTable needs SqlDbType.Structured,
                // which the DbType overload cannot express.
                spParameters.AddSQL("@AttendanceList", SqlDbType.Structured, dtAttList, ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_SaveStudentAttendanceForApp", dsGetStudent, strRsNames, spParameters);

                string RCODE = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // Resets the class-level objStudentAttendanceRecord to an empty list on each save
                // call; this method puts nothing into it.
                objStudentAttendanceRecord = new List<BO.StudentAttendanceRecord>();
                if ((dsGetStudent != null))
                {
                    if (dsGetStudent.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET serializes a DataTable as an array of objects keyed by column
                        // name, so clients receive the rows unchanged.
                        strdata = JsonConvert.SerializeObject(dsGetStudent.Tables[0]);
                    }
                    else
                    {
                        objResponse = new BO.ResponseAttendance();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }
                    // Built for both the rows and no-rows cases, so the response always carries an
                    // AttendanceBo whose dtasstring holds the JSON when rows were returned.
                    List<BO.AttendanceBo> objAttendance = new List<BO.AttendanceBo>();
                    objAttendance.Add(new BO.AttendanceBo
                    {
                        dtasstring = strdata
                    });
                    // The final code and message come from the procedure's outputs and are written
                    // after the branch above.
                    objResponse.responseCode = RCODE;
                    objResponse.RecordCount = dsGetStudent.Tables[0].Rows.Count;
                    objResponse.responseObject = objAttendance;
                    // Unlike the other read methods, this one returns the procedure's own
                    // @Rmessage text to the client.
                    objResponse.responseMessage = msg;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace objstactTrace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
        /// <summary>
        /// GetStudentAttendanceReportForApp fills a local list of its own, not this property.
        /// </summary>
        public List<BO.StudentAttendanceReport> objStudentAttendanceReport { get; set; }
        /// <summary>
        /// Get student attendance report for the app
        /// </summary>
        public BO.ResponseAttendance GetStudentAttendanceReportForApp(BO.AttendanceBo objectAttendanceBo)
        {
            BO.ResponseAttendance objResponse = new BO.ResponseAttendance();
            try
            {
                string strResult = string.Empty;
                Hashtable htSettings;
                htSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string strRdbms = Convert.ToString(htSettings["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strRdbms, true);
                DataSet dsAttendance = new DataSet();
                string[] strRsNames = { "Student Master" };
                SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                // ParseExact with the invariant culture accepts only four-digit year, two-digit
                // month and two-digit day separated by hyphens; anything else or a null value
                // throws and returns code "0".
                DateTime FromDate = DateTime.ParseExact(objectAttendanceBo.FromDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                DateTime ToDate = DateTime.ParseExact(objectAttendanceBo.ToDate, "yyyy-MM-dd", System.Globalization.CultureInfo.InvariantCulture);
                spParameters.Add("@Action", DbType.String, objectAttendanceBo.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objectAttendanceBo.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objectAttendanceBo.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objectAttendanceBo.SectionId, ParameterDirection.Input);
                spParameters.Add("@GroupId", DbType.Int32, objectAttendanceBo.GroupId, ParameterDirection.Input);
                spParameters.Add("@StudentId", DbType.Int32, objectAttendanceBo.StudentId, ParameterDirection.Input);
                // The parsed date is written back in the same format, so parsing here checks the
                // input rather than changing it before it reaches the procedure.
                spParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Class, section, group and student filters are all passed as given; how zero or
                // other sentinel values are treated is up to the procedure.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStudentAttendanceReport", dsAttendance, strRsNames, spParameters);

                string RCODE = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                // A local list that hides the property of the same name inside this method.
                List<BO.StudentAttendanceReport> objStudentAttendanceReport = new List<BO.StudentAttendanceReport>();
                if ((dsAttendance != null))
                {
                    if (dsAttendance.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsAttendance.Tables[0].Rows)
                        {
                            // AttendanceDate is read with Convert.ToString, so its text depends on
                            // the column's SQL type and the server's current culture.
                            objStudentAttendanceReport.Add(new BO.StudentAttendanceReport
                            {
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"])
                                ,
                                StudentID = Convert.ToInt32(dr["StudentID"])
                                ,
                                StudentName = Convert.ToString(dr["StudentName"])
                                 ,
                                FatherName = Convert.ToString(dr["FatherName"])
                                 ,
                                MotherName = Convert.ToString(dr["MotherName"])
                                ,
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"])
                                ,
                                SectionName = Convert.ToString(dr["SectionName"])
                                ,
                                AssignedGroupName = Convert.ToString(dr["AssignedGroupName"])
                                ,
                                AttendanceMarkedGroupName = Convert.ToString(dr["AttendanceMarkedGroupName"])
                                ,
                                AttendanceDate = Convert.ToString(dr["AttendanceDate"])
                                ,
                                AttendanceStatus = Convert.ToString(dr["AttendanceStatus"])
                                ,
                                AttendanceType = Convert.ToString(dr["AttendanceType"])
                                  ,
                                Remarks = dr["Remarks"] == DBNull.Value ? "" : Convert.ToString(dr["Remarks"])

                            });
                        }

                    }
                    else
                    {
                        objResponse.responseMessage = "Student record not exist in database";
                    }
                }
                objResponse.responseMessage = "Show Student Attendance Record";
                List<BO.AttendanceBo> objAttendence = new List<BO.AttendanceBo>();
                // Same one-element wrapper as the group method: all report rows sit in
                // responseObject[0].StudentAttendanceReport.
                objAttendence.Add(new BO.AttendanceBo
                {
                    StudentAttendanceReport = objStudentAttendanceReport
                });
                objResponse.responseCode = RCODE;
                // Counts raw rows of the report table, which matches the number of mapped entries.
                objResponse.RecordCount = dsAttendance.Tables[0].Rows.Count;
                objResponse.responseObject = objAttendence;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace objstactTrace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
        #endregion
        #region Send Attendance Notification for Staff BioMateric
        /// <summary>
        /// Sent Notification by Biometric attendance
        /// </summary>
        public BO.ResponseAttendance SendAttendanceNotificationForStaffBioMateric(BO.AttendanceBo objAttendanceBo)
        {
            BO.ResponseAttendance objResponse = new BO.ResponseAttendance();
            try
            {


                DataSet dsResult = new DataSet();
                DataSet dsNotificationSetting = new DataSet();
                Hashtable htSettings;
                htSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string strRdbms = Convert.ToString(htSettings["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strRdbms, true);
                DataSet dsStudents = new DataSet();
                string[] strRsNames = { "Staff Master" };
                SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                // BranchId is sent with DbType.String even though it is numeric; the provider
                // converts it to text.
                spParameters.Add("@BranchId", DbType.String, objAttendanceBo.BranchId, ParameterDirection.Input);

                // No output parameters are declared for this first call; only the returned rows
                // are used.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStaffAttendanceForBiometricNotification", dsStudents, strRsNames, spParameters);

                // With no rows, no notification is sent, the second procedure is skipped, and the
                // response keeps its default field values.
                if (dsStudents.Tables[0].Rows.Count > 0)
                {
                    // The branch key is taken from the first returned row's BranchId column, not
                    // from the request, and is applied to the whole batch.
                    int Branchkey = Convert.ToInt32(dsStudents.Tables[0].Rows[0]["BranchId"]);

                    CommonSMSFunction sms = new CommonSMSFunction();
                    // The helper returns a DataSet; only its first table is kept, and it becomes
                    // the table-valued input of the update procedure below.
                    DataTable dtStaffNotificationList = sms.SendStaffNotificationOnSchoolAppPro(dsStudents.Tables[0], "Staff Attendance", "app", Branchkey, "staff_attendance").Tables[0];

                    // A fresh executor and parameter set are created so the @BranchId parameter
                    // from the first call is not sent to the second procedure.
                    cmdExecutor = new CommandExecutor(strRdbms, true);
                    spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                    // @ToDate is sent as an explicit NULL; the procedure decides what a missing
                    // date means.
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.AddSQL("@tpMarkAttendanceHistory", SqlDbType.Structured, dtStaffNotificationList, ParameterDirection.Input);
                    spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                    // ExecuteDBQuery is used because this step returns no rows; only the output
                    // code and message are read afterwards.
                    cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "RALVINEX.[UpdateAttendanceSMSandNotificationAutomaticallyForStaff]", spParameters);

                    string RCODE1 = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                    string msg1 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                    // The response reports the outcome of the update step only, not of the fetch
                    // or the notification helper.
                    objResponse.responseCode = RCODE1;
                    objResponse.responseMessage = msg1;
                    objResponse.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace objstactTrace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }
        #endregion
        #region Send Attendance Notification for Staff Manual if save absent attendance when staff not available
        /// <summary>
        /// Save absent attendance for staff automatically
        /// </summary>
        public BO.ResponseAttendance SaveAbsentAttendanceForStaffAutomatically(BO.AttendanceBo objAttendanceBo)
        {
            BO.ResponseAttendance objResponse = new BO.ResponseAttendance();
            try
            {
                DataSet dsResult = new DataSet();
                DataSet dsNotificationSetting = new DataSet();
                Hashtable htSettings;
                htSettings = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string strRdbms = Convert.ToString(htSettings["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strRdbms, true);
                DataSet dsStudents = new DataSet();
                string[] strRsNames = { "Student Master" };
                SpParameters spParameters = new dal.SpParameters(RdbmsType.SqlServer);
                // BranchId is again sent as DbType.String; the request's AttendanceBo supplies no
                // other input.
                spParameters.Add("@BranchId", DbType.String, objAttendanceBo.BranchId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is read, so responseObject stays null and RecordCount is left
                // unset.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[RALVINEX].[SaveAbsentAttendanceForStaffAutomatically]", spParameters);
                string RCODE1 = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string msg1 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The code and message are passed through as text, exactly as the procedure
                // returned them.
                objResponse.responseCode = RCODE1;
                objResponse.responseMessage = msg1;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace objstactTrace = new System.Diagnostics.StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion
        /// <summary>
        /// Staff notofication Record class object
        /// </summary>
        public List<BO.StaffNotificationRecord> objStaffNotificationRecord = new List<BO.StaffNotificationRecord>();
    }
}
