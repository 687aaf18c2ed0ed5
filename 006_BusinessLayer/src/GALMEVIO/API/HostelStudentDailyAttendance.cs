/*
 * Fetches two hostel reports from stored procedures and returns each first result table as a
 * single JSON string. Both methods read the connection string from the application's Setting table
 * and send a branch filter with the @Rmessage and @Rcode outputs. They serialize the first DataSet
 * table with Newtonsoft.Json into dtasstring of one HostelStudentDailyAttendanceBO and copy the
 * procedure's code and message into the response. Nothing is shared apart from the instance from
 * _getInstance, and exceptions become code "0" with the exception message.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using ws = System.Web.HttpContext;
using System.Data;
using Newtonsoft.Json;
using System.Collections.Generic;

namespace BusinessLayer.GALMEVIO.API
{
    public class HostelStudentDailyAttendance
    {
        private static HostelStudentDailyAttendance objectHostelStudentDailyAttendance = null;
        public static HostelStudentDailyAttendance _getInstance
        {
            get
            {
                if (objectHostelStudentDailyAttendance == null)
                {
                    objectHostelStudentDailyAttendance = new HostelStudentDailyAttendance();
                }
                return objectHostelStudentDailyAttendance;
            }
        }

        /// <summary>
        /// Sends only BranchId to examptc.GetStudentHostelDailyAttendance. Zero rows leave
        /// dtasstring as an empty string while RecordCount reports 0.
        /// </summary>
        public ResponseHostelStudentDailyAttendanceBO GetHostelStudentDailyAttendanceReport(HostelStudentDailyAttendanceBO objHostelStudentDailyAttendanceBO)
        {
            ResponseHostelStudentDailyAttendanceBO response = new ResponseHostelStudentDailyAttendanceBO();
            string jsonString = String.Empty;
            try
            {
                DataSet ds = new DataSet();
                // Requires HttpContext.Current, so this runs only during an ASP.NET request;
                // outside one the exception falls to the catch.
                string strCit = Convert.ToString(((Hashtable)ws.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strCit, true);
                string[] tablenames = { "RouteWiseCollection" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objHostelStudentDailyAttendanceBO.BranchId, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetStudentHostelDailyAttendance", ds, tablenames, spParam);
                string @responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string @responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (@ds != null)
                {
                    if (@ds.Tables[0].Rows.Count > 0)
                    {
                        // Produces a JSON array with one object per row, keyed by column name,
                        // with no check on which columns come back.
                        jsonString = JsonConvert.SerializeObject(@ds.Tables[0]);
                    }

                    var objHostelStudentDailyAttendanceList = new List<HostelStudentDailyAttendanceBO>();
                    objHostelStudentDailyAttendanceList.Add(new HostelStudentDailyAttendanceBO { dtasstring = jsonString });

                    response.responseCode = @responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = objHostelStudentDailyAttendanceList;
                    response.responseMessage = @responseMessage;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;

            }
            return response;
        }



        /// <summary>
        /// Sends the Action string and BranchId to [dbo].[StrengthDalhousie], where the brackets
        /// are SQL Server name quoting. Which Action values do anything is decided by the
        /// procedure, not checked here.
        /// </summary>
        public ResponseHostelStudentDailyAttendanceBO GetHostelStudentHostelAndHousewiseCount(HostelStudentDailyAttendanceBO objHostelStudentDailyAttendanceBO)
        {
            ResponseHostelStudentDailyAttendanceBO response = new ResponseHostelStudentDailyAttendanceBO();
            string jsonString = String.Empty;
            try
            {
                DataSet ds = new DataSet();
                string strCit = Convert.ToString(((Hashtable)ws.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strCit, true);
                string[] tablenames = { "RouteWiseCollection" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objHostelStudentDailyAttendanceBO.Action, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objHostelStudentDailyAttendanceBO.BranchId, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StrengthDalhousie]", ds, tablenames, spParam);
                string @responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string @responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (@ds != null)
                {
                    if (@ds.Tables[0].Rows.Count > 0)
                    {
                        jsonString = JsonConvert.SerializeObject(@ds.Tables[0]);
                    }

                    var objHostelStudentDailyAttendanceList = new List<HostelStudentDailyAttendanceBO>();
                    objHostelStudentDailyAttendanceList.Add(new HostelStudentDailyAttendanceBO { dtasstring = jsonString });

                    response.responseCode = @responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = objHostelStudentDailyAttendanceList;
                    response.responseMessage = @responseMessage;
                }
            }
            catch (Exception ex)
            {
                // On failure responseObject is left unassigned and RecordCount is 0, even if the
                // procedure had already returned rows.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;

            }
            return response;
        }


    }
}
