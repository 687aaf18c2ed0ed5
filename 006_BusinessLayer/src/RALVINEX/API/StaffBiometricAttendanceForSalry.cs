/*
 * Fetches a staff member's monthly biometric attendance summary for the salary module from a
 * stored procedure and maps every returned row into a StaffBiometricAttendanceForSalryBO. The rows
 * are returned inside a ResponseStaffBiometricAttendanceForSalryBO. The request object supplies
 * Action, BranchId, StaffId and Month, and overtime hours are always sent as DB null. The
 * procedure's return code and message are copied into the response, and any exception becomes code
 * "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class StaffBiometricAttendanceForSalry
    {
        private static StaffBiometricAttendanceForSalry objStaffBiometricAttendanceForSalry;
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards; callers
        /// reach the method through this property.
        /// </summary>
        public static StaffBiometricAttendanceForSalry _getInstance
        {
            get
            {
                if (objStaffBiometricAttendanceForSalry == null)
                {
                    objStaffBiometricAttendanceForSalry = new StaffBiometricAttendanceForSalry();
                }
                return objStaffBiometricAttendanceForSalry;
            }
        }
        /// <summary>
        /// This list is an instance field on a shared instance; the method builds its rows in a
        /// local list of the same name, so each response holds only the rows read by its own
        /// call.
        /// </summary>
        private List<StaffBiometricAttendanceForSalryBO> objStaffBiometricAttendanceForSalryList { get; set; }

        public ResponseStaffBiometricAttendanceForSalryBO GetStaffBiometricAttendanceForSalry(StaffBiometricAttendanceForSalryBO objStaffBiometricAttendanceForSalryBO)
        {
            // Created outside the try, so the catch can fill it and it is returned on every path.
            ResponseStaffBiometricAttendanceForSalryBO objResponseStaffBiometricAttendanceForSalryBO = new ResponseStaffBiometricAttendanceForSalryBO();
            try
            {
                DataSet dsResultValue = new DataSet();
                Hashtable htParams = new Hashtable();
                // Needs a live HttpContext with an Application "Setting" hashtable holding
                // "ConnectionString"; otherwise this line throws into the catch.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // One named result set is expected, and rows are read from index 0.
                string[] tables = { "Staff Attendance" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objStaffBiometricAttendanceForSalryBO.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStaffBiometricAttendanceForSalryBO.BranchId, ParameterDirection.Input);
                param.Add("@StaffId", DbType.Int32, objStaffBiometricAttendanceForSalryBO.StaffId, ParameterDirection.Input);
                // No year is sent, so any year selection happens inside the procedure; the rows
                // report Month, MonthName and Year back.
                param.Add("@Month", DbType.Int32, objStaffBiometricAttendanceForSalryBO.Month, ParameterDirection.Input);
                // Always DBNull here, so this read path never supplies an overtime figure.
                param.Add("@OvertimeHours", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBiometricAttendanceForSalryModule]", dsResultValue, tables, param);

                string rCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // Set right away so that the empty-result branch, which does not touch
                // responseCode, returns the procedure's own code.
                objResponseStaffBiometricAttendanceForSalryBO.responseCode = rCode;
                objResponseStaffBiometricAttendanceForSalryBO.responseMessage = rMessage;

                List<StaffBiometricAttendanceForSalryBO> objStaffBiometricAttendanceForSalryList = new List<StaffBiometricAttendanceForSalryBO>();
               
                if (dsResultValue != null)
                {
                    // If the procedure returned no result set, indexing Tables[0] throws and the
                    // catch reports code "0".
                    if (dsResultValue.Tables[0].Rows.Count > 0)
                    {
                        // Every row becomes one entry. Each integer column must be non-null or
                        // Convert.ToInt32 throws, and the catch then returns no rows at all.
                        // CreatedOn is kept as text; if the column is a date, Convert.ToString
                        // formats it with the current culture.
                        foreach (DataRow dr in dsResultValue.Tables[0].Rows)
                        {
                            objStaffBiometricAttendanceForSalryList.Add(new StaffBiometricAttendanceForSalryBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                TotalDays = Convert.ToInt32(dr["TotalDays"]),
                                TotalPresent = Convert.ToInt32(dr["TotalPresent"]),
                                TotalAbsent = Convert.ToInt32(dr["TotalAbsent"]),
                                MonthName = Convert.ToString(dr["MonthName"]),
                                Month = Convert.ToInt32(dr["Month"]),
                                Year = Convert.ToInt32(dr["Year"]),
                                CL = Convert.ToInt32(dr["CL"]),
                                EL = Convert.ToInt32(dr["EL"]),
                                ML = Convert.ToInt32(dr["ML"]),
                                DL = Convert.ToInt32(dr["DL"]),
                                TotalLeave = Convert.ToInt32(dr["TotalLeave"]),
                                TotalOvertimeDays = Convert.ToInt32(dr["TotalOvertimeDays"]),
                                TotalOvertimeHours = Convert.ToInt32(dr["TotalOvertimeHours"]),
                                TotalWorkingDays = Convert.ToInt32(dr["TotalWorkingDays"]),
                                TotalHolidays = Convert.ToInt32(dr["TotalHolidays"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])

                            });
                        }                       

                        objResponseStaffBiometricAttendanceForSalryBO.responseObject = objStaffBiometricAttendanceForSalryList;
                        objResponseStaffBiometricAttendanceForSalryBO.responseCode = rCode;
                        // Equals the number of list entries; for example, 12 rows give 12 entries
                        // and RecordCount 12.
                        objResponseStaffBiometricAttendanceForSalryBO.RecordCount = dsResultValue.Tables[0].Rows.Count;
                        objResponseStaffBiometricAttendanceForSalryBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // Unlike the pen-picture readers, responseCode keeps the procedure's value
                        // here. responseObject stays unassigned.
                        objResponseStaffBiometricAttendanceForSalryBO.responseMessage = rMessage;
                        objResponseStaffBiometricAttendanceForSalryBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Replaces the code and message set after execution; any rows mapped before the
                // failure are discarded.
                objResponseStaffBiometricAttendanceForSalryBO.responseCode = "0";
                objResponseStaffBiometricAttendanceForSalryBO.responseMessage = ex.Message;
                objResponseStaffBiometricAttendanceForSalryBO.RecordCount = 0;
            }
            return objResponseStaffBiometricAttendanceForSalryBO;
        }
    }
}
