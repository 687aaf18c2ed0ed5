/*
 * Runs staff attendance report procedures for one branch and month and returns the first result
 * table as JSON text. Both methods on the lazily created shared instance build the same four
 * parameters, run their procedure and read @Rcode and @Rmessage. They then serialize Tables[0]
 * with Json.NET and wrap that string in a single StaffAttendBO inside a
 * ResponseStaffAttendReportBO. Errors, including a missing connection setting or result table,
 * become code "0" with the exception's message.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Web.UI.WebControls;
using dal;
using System.Collections;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using System.Net.Http;
using System.Net.Http.Headers;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.SuperAdmin.API
{
    public class StaffAttendReport
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused afterwards, so callers share one
        /// object.
        /// </summary>
        private static StaffAttendReport objStaffAttendReport;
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
        /// <summary>
        /// Runs valbefen.StaffAttendReport for one BranchId and Month. The whole first result table
        /// is returned as a JSON string inside a one-item list.
        /// </summary>
        public ResponseStaffAttendReportBO GetStaffAttendReport(StaffAttendBO objStaffAttendReportBO)
        {
            ResponseStaffAttendReportBO objresponse = new ResponseStaffAttendReportBO();
            // Stays empty when the table has no rows, so the caller then gets one item whose
            // dtasstring is an empty string, not "[]".
            string strData = string.Empty;

            try
            {
                DataSet objDs = new DataSet();
                Hashtable ht = new Hashtable();
                // The connection string is read from the "Setting" Hashtable in ASP.NET
                // application state; without a current request this throws into the catch block.
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] value = { "StaffAttendReport" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objStaffAttendReportBO.BranchId, ParameterDirection.Input);
                // Only a month number is sent; no year goes to the procedure.
                oSpParameters.Add("@Month", DbType.Int32, objStaffAttendReportBO.Month, ParameterDirection.Input);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.StaffAttendReport", objDs, value, oSpParameters);


                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                if (objDs != null)
                {
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects keyed by column name,
                        // for example two rows with columns A and B become
                        // [{"A":..,"B":..},{"A":..,"B":..}].
                        strData = JsonConvert.SerializeObject(objDs.Tables[0]);
                    }

                    // The list holds exactly one item whatever the row count; RecordCount carries
                    // the number of rows.
                    List<StaffAttendBO> loginDetailBOlst = new List<StaffAttendBO>();
                    loginDetailBOlst.Add(new StaffAttendBO
                    {
                        dtasstring = strData
                    });

                    objresponse.responseCode = strResponseCode;
                    objresponse.RecordCount = objDs.Tables[0].Rows.Count;
                    objresponse.responseObject = loginDetailBOlst;
                    objresponse.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // On error responseObject is not assigned, so callers get only the code "0", a
                // zero count and the exception text.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = ex.Message;
            }

            return objresponse;

        }
        /// <summary>
        /// Same flow and response shape as GetStaffAttendReport, but it runs
        /// valbefen.StaffAttendReportWith_Time. The result table is still named
        /// "StaffAttendReport".
        /// </summary>
        public ResponseStaffAttendReportBO StaffAttendReportWith_Time(StaffAttendBO objStaffAttendReportBO)
        {
            ResponseStaffAttendReportBO objresponse = new ResponseStaffAttendReportBO();
            // Left empty for a zero-row result, which gives the caller an empty dtasstring.
            string strData = string.Empty;

            try
            {
                DataSet objDs = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // The table name does not reach the output, because Json.NET serializes only the
                // rows. The JSON keys therefore follow whatever columns this procedure returns.
                string[] value = { "StaffAttendReport" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objStaffAttendReportBO.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@Month", DbType.Int32, objStaffAttendReportBO.Month, ParameterDirection.Input);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.StaffAttendReportWith_Time", objDs, value, oSpParameters);


                string strResponseCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                if (objDs != null)
                {
                    // With zero rows, strData stays empty and RecordCount is 0, yet responseObject
                    // still holds the one-item list.
                    if (objDs.Tables[0].Rows.Count > 0)
                    {
                        strData = JsonConvert.SerializeObject(objDs.Tables[0]);
                    }

                    List<StaffAttendBO> loginDetailBOlst = new List<StaffAttendBO>();
                    loginDetailBOlst.Add(new StaffAttendBO
                    {
                        dtasstring = strData
                    });

                    objresponse.responseCode = strResponseCode;
                    objresponse.RecordCount = objDs.Tables[0].Rows.Count;
                    objresponse.responseObject = loginDetailBOlst;
                    objresponse.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing Tables[0] or a database error, yields code "0",
                // RecordCount 0 and the exception message.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = ex.Message;
            }

            return objresponse;
        }
    }
}
