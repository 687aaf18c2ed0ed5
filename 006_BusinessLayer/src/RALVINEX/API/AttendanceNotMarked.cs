/*
 * Loads the students reported as not having attendance marked for a branch, class and section
 * within a date range, by calling a stored procedure and mapping its first result table into
 * business objects. One lazily created shared instance is exposed through _getInstance; each call
 * to GetAttendanceNotMarked builds its own command and parameters and replaces the shared list
 * property with that call's results. Failures never propagate: any exception is turned into a
 * response with code "0" and the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public  class AttendanceNotMarked
    {
        /// <summary>
        /// Backing field for the single shared instance; it stays null until _getInstance is first
        /// read.
        /// </summary>
        private static AttendanceNotMarked attendanceNotMarked;

        public static AttendanceNotMarked _getInstance
        {
            get
            {
                // Created on first access and then reused, so every caller shares
                // objAttendanceNotMarkedBOList.
                if (attendanceNotMarked == null)
                    attendanceNotMarked = new AttendanceNotMarked();
                return attendanceNotMarked;
            }
        }
        /// <summary>
        /// Holds the rows from the most recent GetAttendanceNotMarked call on this instance;
        /// because the instance is shared, a later call replaces it.
        /// </summary>
        public List<AttendanceNotMarkedBO> objAttendanceNotMarkedBOList { get; set; }

        /// <summary>
        /// Get Attendance Not Marked
        /// </summary>
        /// <param name="objAttendanceNotMarkedBO"></param>
        public ResponseAttendanceNotMarkedBO GetAttendanceNotMarked(AttendanceNotMarkedBO objAttendanceNotMarkedBO)
        {
            // Returned in every path; callers check responseCode and RecordCount rather than
            // catching exceptions.
            ResponseAttendanceNotMarkedBO objResponseAttendanceNotMarkedBO = new ResponseAttendanceNotMarkedBO();
            try
            {
                CommandExecutor dataExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] DBTableName = new string[] { "Category Master" };
               DataSet dsResult = new DataSet();
               SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objAttendanceNotMarkedBO.Action, ParameterDirection.Input);
                // The date and filter parameters are sent only for the "notmark" action, compared
                // case-insensitively; any other action reaches the procedure with just @Action and
                // the outputs. A null Action throws here and ends in the catch block with code
                // "0".
                if (objAttendanceNotMarkedBO.Action.ToLower() == "notmark")
                {
                    // Input must be exactly two-digit day, month and four-digit year separated by
                    // dashes; any other shape throws FormatException, which the catch block turns
                    // into the error response.
                    DateTime FromDate = DateTime.ParseExact(objAttendanceNotMarkedBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime Todate = DateTime.ParseExact(objAttendanceNotMarkedBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                   
                    // The parsed dates are re-sent as year-month-day strings, not as
                    // DbType.DateTime, so the procedure receives text.
                    parms.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, Todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@BranchId", DbType.Int32, objAttendanceNotMarkedBO.BranchId, ParameterDirection.Input);
                    parms.Add("@ClassId", DbType.Int32, objAttendanceNotMarkedBO.ClassId, ParameterDirection.Input);
                    parms.Add("@SectionId", DbType.Int32, objAttendanceNotMarkedBO.SectionId, ParameterDirection.Input);
                }
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);
                dataExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.notmarkStudenAtendence2", dsResult, DBTableName, parms);
                // Read only after execution, when the procedure has filled the output parameters.
                string responseCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<AttendanceNotMarkedBO> objList = new List<AttendanceNotMarkedBO>();
                // The property points at the same list that is filled below, so it ends up holding
                // every mapped row.
                objAttendanceNotMarkedBOList = objList;
                if (dsResult != null)
                {
                    // Only the first result table is used; Convert.ToInt32 on a NULL StudentId,
                    // ClassId or SectionId throws and lands in the catch block, while NULL text
                    // columns become empty strings.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objList.Add(new AttendanceNotMarkedBO()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                ClassId =Convert.ToInt32(dr["ClassId"]),
                                ClassName=Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName=Convert.ToString(dr["SectionName"])
                            });
                        }
                        objResponseAttendanceNotMarkedBO.responseObject = objList;
                        objResponseAttendanceNotMarkedBO.responseCode = responseCode;
                        objResponseAttendanceNotMarkedBO.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponseAttendanceNotMarkedBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, responseCode and responseObject keep their defaults and
                        // only the procedure's message is passed on.
                        objResponseAttendanceNotMarkedBO.responseMessage = responseMessage;
                        objResponseAttendanceNotMarkedBO.RecordCount = 0;
                    }
                    
                }

            }
            catch (Exception ex)
            {
                // The procedure's own code and message are discarded here.
                objResponseAttendanceNotMarkedBO.responseCode = "0";
                objResponseAttendanceNotMarkedBO.RecordCount = 0;
                objResponseAttendanceNotMarkedBO.responseMessage = ex.Message;
            }

            return objResponseAttendanceNotMarkedBO;
        }
    }
}
