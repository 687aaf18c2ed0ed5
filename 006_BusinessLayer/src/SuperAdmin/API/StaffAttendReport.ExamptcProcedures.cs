/*
 * Runs one of two attendance report procedures for a branch and month and returns the first result
 * table as a JSON string. Both methods follow the same steps and differ only in the procedure
 * called. Each builds the parameters, executes the procedure, reads the two outputs, serializes
 * table 0 with Json.NET and wraps the string in a single StaffAttendBO. The shared instance comes
 * from _getInstance. Any exception becomes code 0, count 0 and the exception message.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System.Data;
using System.Collections;
using Newtonsoft.Json;

namespace BusinessLayer.SuperAdmin.API
{
    public class StaffAttendReport
    {
        #region Create Singleton instance variable
        private static StaffAttendReport objStaffAttendReport = null;
        #endregion
        #region Set the instance for the BO
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards.
        /// </summary>
        public static StaffAttendReport _getInstance
        {
            get
            {
                if (objStaffAttendReport == null)
                {
                    objStaffAttendReport = new StaffAttendReport();
                }
                return objStaffAttendReport;
            }
        }
        #endregion
        /// <summary>
        /// Returns the report rows as JSON in responseObject[0].dtasstring. When there are no rows,
        /// that string stays empty, but the procedure's code and message are still passed through.
        /// </summary>
        public ResponseStaffAttendReportBO GetStaffAttendReport(StaffAttendBO objStaffAttendReportBO)
        {
            ResponseStaffAttendReportBO objResponse = new ResponseStaffAttendReportBO();
            string Result = string.Empty;
            try
            {
                DataSet dsAttendance = new DataSet();
                Hashtable SpNames = new Hashtable();
                // Requires a current HTTP request whose application state holds the Setting table;
                // otherwise the exception is caught and reported as code 0.
                var cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tableNames = { "StaffAttendReport" };
                //sp parameter
                var spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@BranchId", System.Data.DbType.Int32, objStaffAttendReportBO.BranchId, ParameterDirection.Input);
                spParams.Add("@Month", System.Data.DbType.Int32, objStaffAttendReportBO.Month, ParameterDirection.Input);
                spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "examptc.StaffAttendReport", dsAttendance, tableNames, spParams);

                // The outputs are read before the table checks, so they are returned even when the
                // table is empty.
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                if (dsAttendance != null)
                {
                    // If the procedure returned no table, Tables[0] throws here and the catch sets
                    // count 0.
                    if (dsAttendance.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name; two rows become [{...},{...}].
                        Result = JsonConvert.SerializeObject(dsAttendance.Tables[0]);
                    }
                    List<StaffAttendBO> obj = new List<StaffAttendBO>();
                    // There is one wrapper item whether or not rows came back, so callers can read
                    // index 0 without checking the count first.
                    obj.Add(new StaffAttendBO() { dtasstring = Result });
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = dsAttendance.Tables[0].Rows.Count;
                    objResponse.responseObject = obj;
                    objResponse.responseMessage = responseMessage;

                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Same flow and inputs as GetStaffAttendReport, but it calls StaffAttendReportWith_Time.
        /// The JSON carries whatever columns that procedure returns.
        /// </summary>
        public ResponseStaffAttendReportBO StaffAttendReportWith_Time(StaffAttendBO objStaffAttendReportBO)
        {
            ResponseStaffAttendReportBO objResponse = new ResponseStaffAttendReportBO();
            string Result = string.Empty;
            try
            {
                DataSet dsAttendance = new DataSet();
                Hashtable SpNames = new Hashtable();
                var cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tableNames = { "StaffAttendReport" };
                //sp parameter
                var spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@BranchId", System.Data.DbType.Int32, objStaffAttendReportBO.BranchId, ParameterDirection.Input);
                spParams.Add("@Month", System.Data.DbType.Int32, objStaffAttendReportBO.Month, ParameterDirection.Input);
                spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "examptc.StaffAttendReportWith_Time", dsAttendance, tableNames, spParams);

                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                if (dsAttendance != null)
                {
                    if (dsAttendance.Tables[0].Rows.Count > 0)
                    {
                        // The result is left as an empty string when the table has no rows, and
                        // RecordCount below then reads 0.
                        Result = JsonConvert.SerializeObject(dsAttendance.Tables[0]);
                    }
                    List<StaffAttendBO> obj = new List<StaffAttendBO>();
                    obj.Add(new StaffAttendBO() { dtasstring = Result });
                    objResponse.responseCode = responseCode;
                    objResponse.RecordCount = dsAttendance.Tables[0].Rows.Count;
                    objResponse.responseObject = obj;
                    objResponse.responseMessage = responseMessage;

                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

    }

}
