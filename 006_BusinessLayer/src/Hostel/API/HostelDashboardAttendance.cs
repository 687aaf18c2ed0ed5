/*
 * Fetches hostel dashboard attendance counts for a branch and school by running
 * dbo.HostelDashboard, and turns each row of the first result table into a
 * HostelDashboardAttendanceBO held in a ResponseHostelDashboardAttendanceBO. It reads the
 * connection string from the application's "Setting" hashtable, sends BranchId and SchoolId with
 * @Rcode and @Rmessage as outputs, then copies those outputs and the mapped rows into the
 * response. Because callers share the lazily created static _getInstance,
 * objHostelDashboardAttendanceBOList reflects the last call that reached the mapping step.
 * Exceptions become a response with code "0" and the exception message.
 */
using BusinessLayer.Hostel.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using dal;

namespace BusinessLayer.Hostel.API
{
   public class HostelDashboardAttendance
    {
        private static HostelDashboardAttendance hostelDashboardAttendance;
        /// <summary>
        /// Creates the single instance on the first read and returns that same object afterwards.
        /// </summary>
        public static HostelDashboardAttendance _getInstance
        {
            get
            {
                if (hostelDashboardAttendance == null)
                {
                   hostelDashboardAttendance = new HostelDashboardAttendance();
                }

                return hostelDashboardAttendance;
            }
        }

        /// <summary>
        /// Points to the same list that becomes responseObject, so it holds the mapped rows once
        /// the loop below has run.
        /// </summary>
        public List<HostelDashboardAttendanceBO> objHostelDashboardAttendanceBOList { get; set; }

        public ResponseHostelDashboardAttendanceBO GetHostelDashboardAttendance(HostelDashboardAttendanceBO objHostelDashboardAttendanceBO)
        {

            ResponseHostelDashboardAttendanceBO objResponseHostelDashboardAttendanceBO = new ResponseHostelDashboardAttendanceBO();
            try
            {

                Hashtable htLogParameters = new Hashtable();
                // Requires a live HttpContext with the "Setting" hashtable; without it, the
                // exception is reported through the catch.
                CommandExecutor objCommandExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dtGetHostelDashboard = new DataSet();
                string[] aryTables = new string[] { "GetHostelDashboardAttendance" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objHostelDashboardAttendanceBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objHostelDashboardAttendanceBO.SchoolId, ParameterDirection.Input);
              
                // Output values are read back only after the procedure has run, and
                // Convert.ToString turns a null output into an empty string.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.HostelDashboard", dtGetHostelDashboard, aryTables, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<HostelDashboardAttendanceBO> lstHostelDashboardAttendanceBO = new List<HostelDashboardAttendanceBO>();
                objHostelDashboardAttendanceBOList = lstHostelDashboardAttendanceBO;

                if (dtGetHostelDashboard != null)
                {
                    if (dtGetHostelDashboard.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dtGetHostelDashboard.Tables[0].Rows)
                        {
                            // Each count becomes 0 when the column is DBNull or null; otherwise
                            // its text is parsed with Convert.ToInt32, so "12" gives 12, while
                            // text with a decimal point such as "12.5" throws FormatException and
                            // ends the call in the catch. Student counts come first, followed by
                            // the staff counts.
                            lstHostelDashboardAttendanceBO.Add(new HostelDashboardAttendanceBO()
                            {
                                TotalStudent = dr["TotalStudent"] == DBNull.Value || dr["TotalStudent"] == null ? 0 : Convert.ToInt32(dr["TotalStudent"].ToString()),
                                TotalAbsent = dr["TotalAbsent"] == DBNull.Value || dr["TotalAbsent"] == null ? 0 : Convert.ToInt32(dr["TotalAbsent"].ToString()),
                                TotalPresent = dr["TotalPresent"] == DBNull.Value || dr["TotalPresent"] == null ? 0 : Convert.ToInt32(dr["TotalPresent"].ToString()),
                                TotalLeave = dr["TotalLeave"] == DBNull.Value || dr["TotalLeave"] == null ? 0 : Convert.ToInt32(dr["TotalLeave"].ToString()),
                                GameLeave = dr["GameLeave"] == DBNull.Value || dr["GameLeave"] == null ? 0 : Convert.ToInt32(dr["GameLeave"].ToString()),
                                TotalStudentNotMark = dr["TotalStudentNotMark"] == DBNull.Value || dr["TotalStudentNotMark"] == null ? 0 : Convert.ToInt32(dr["TotalStudentNotMark"].ToString()),
                  
                                TotalTeacher = dr["TotalTeacher"] == DBNull.Value || dr["TotalTeacher"] == null ? 0 : Convert.ToInt32(dr["TotalTeacher"].ToString()),
                                StaffTotalAbsent = dr["StaffTotalAbsent"] == DBNull.Value || dr["StaffTotalAbsent"] == null ? 0 : Convert.ToInt32(dr["StaffTotalAbsent"].ToString()),
                                StaffTotalPresent = dr["StaffTotalPresent"] == DBNull.Value || dr["StaffTotalPresent"] == null ? 0 : Convert.ToInt32(dr["StaffTotalPresent"].ToString()),
                                StaffTotalLeave = dr["StaffTotalLeave"] == DBNull.Value || dr["StaffTotalLeave"] == null ? 0 : Convert.ToInt32(dr["StaffTotalLeave"].ToString()),
                                StaffGameLeave = dr["StaffGameLeave"] == DBNull.Value || dr["StaffGameLeave"] == null ? 0 : Convert.ToInt32(dr["StaffGameLeave"].ToString()),
                                StaffSummerVacation = dr["StaffSummerVacation"] == DBNull.Value || dr["StaffSummerVacation"] == null ? 0 : Convert.ToInt32(dr["StaffSummerVacation"].ToString()),
                                StaffHoliday = dr["StaffHoliday"] == DBNull.Value || dr["StaffHoliday"] == null ? 0 : Convert.ToInt32(dr["StaffHoliday"].ToString()),
                                StaffNotMark = dr["StaffNotMark"] == DBNull.Value || dr["StaffNotMark"] == null ? 0 : Convert.ToInt32(dr["StaffNotMark"].ToString())

                            });

                        }
                        objResponseHostelDashboardAttendanceBO.responseObject = lstHostelDashboardAttendanceBO;
                        objResponseHostelDashboardAttendanceBO.responseCode = responseCode;
                        // Every returned row is mapped and counted, so RecordCount matches the
                        // length of responseObject.
                        objResponseHostelDashboardAttendanceBO.RecordCount = dtGetHostelDashboard.Tables[0].Rows.Count;
                        objResponseHostelDashboardAttendanceBO.responseMessage = responseMessage;


                    }
                    else
                    {
                        // No rows leaves responseObject unset while still passing on the
                        // procedure's code and message, with RecordCount 0.
                        objResponseHostelDashboardAttendanceBO.responseCode = responseCode;
                        objResponseHostelDashboardAttendanceBO.responseMessage = responseMessage;
                        objResponseHostelDashboardAttendanceBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Also reached when the DataSet holds no tables, since Tables[0] throws;
                // responseObject stays unset.
                objResponseHostelDashboardAttendanceBO.responseCode = "0";
                objResponseHostelDashboardAttendanceBO.RecordCount = 0;
                objResponseHostelDashboardAttendanceBO.responseMessage = ex.Message;
            }
            return objResponseHostelDashboardAttendanceBO;
        }
    }
}
