/*
 * Fetches per-student mess attendance counts for a date range through a stored procedure and
 * returns the first result set as one JSON string. The Action chooses between all students ("get")
 * and a single student ("getbystudent"). Dates arrive as dd-MM-yyyy text and are rewritten as
 * yyyy-MM-dd before being sent. The JSON goes into dtasstring on a single MessAttendanceReportBO,
 * next to the procedure's output code and message. An exception becomes code "0" with its message.
 */
using BusinessLayer.Mess.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Mess.API
{
    public class MessAttendanceReport
    {
        /// <summary>
        /// Backing field for the lazily created shared instance.
        /// </summary>
        private static MessAttendanceReport objMessAttendanceReport;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object.
        /// </summary>
        public static MessAttendanceReport _getInstance
        {
            get
            {
                if (objMessAttendanceReport == null)
                {
                    objMessAttendanceReport = new MessAttendanceReport();
                }
                return objMessAttendanceReport;
            }
        }

        public ResponseMessAttendanceReportBO GetStudentWiseMessAttendanceReport(MessAttendanceReportBO objMessAttendanceReportBO)
        {
            ResponseMessAttendanceReportBO objResponseMessAttendanceReportBO = new ResponseMessAttendanceReportBO();
            // This stays empty when the procedure returns no rows, so callers then receive an
            // empty dtasstring rather than an empty JSON array.
            string itemsJson = string.Empty;
            try
            {
                DataSet dsRecords = new DataSet();
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TableName = new string[] { "StudentWise Attendance"};
                SpParameters objParmMessage = new SpParameters(RdbmsType.SqlServer);
                objParmMessage.Add("@Action", DbType.String, objMessAttendanceReportBO.Action, ParameterDirection.Input);
                // The "get" path sends StudentId as DBNull to cover every student of the branch
                // and mess. For actions other than these two, no branch, mess or student parameter
                // is added.
                if (objMessAttendanceReportBO.Action.ToLower() == "get")
                {
                    objParmMessage.Add("@BranchId", DbType.String, objMessAttendanceReportBO.BranchId, ParameterDirection.Input);
                    objParmMessage.Add("@MessId", DbType.String, objMessAttendanceReportBO.MessId, ParameterDirection.Input);
                    objParmMessage.Add("@StudentId", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMessAttendanceReportBO.Action.ToLower() == "getbystudent")
                {
                    objParmMessage.Add("@BranchId", DbType.String, objMessAttendanceReportBO.BranchId, ParameterDirection.Input);
                    objParmMessage.Add("@MessId", DbType.String, objMessAttendanceReportBO.MessId, ParameterDirection.Input);
                    objParmMessage.Add("@StudentId", DbType.String, objMessAttendanceReportBO.StudentId, ParameterDirection.Input);

                }
                // ParseExact accepts only two-digit day, two-digit month and four-digit year
                // separated by hyphens. Any other shape throws FormatException and ends in the
                // catch block with code "0".
                DateTime dFromDate = DateTime.ParseExact(objMessAttendanceReportBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // The date is reformatted to year-month-day and sent as a string, not as a
                // DateTime parameter.
                string FromDate = dFromDate.ToString("yyyy-MM-dd");

                DateTime dToDate = DateTime.ParseExact(objMessAttendanceReportBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                string ToDate = dToDate.ToString("yyyy-MM-dd");

                objParmMessage.Add("@FromDate", DbType.String, FromDate, ParameterDirection.Input);
                objParmMessage.Add("@ToDate", DbType.String, ToDate, ParameterDirection.Input);
                objParmMessage.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParmMessage.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Mess].[GetStudentWiseAttendanceCount]", dsRecords, TableName, objParmMessage);

                string Rcode = Convert.ToString(objParmMessage.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParmMessage.GetOutputParamValue("@Rmessage"));
                if (dsRecords != null)
                {
                    // The rows are serialized only when there are any. Either way, one report
                    // object is added and RecordCount reflects the row count, which is 0 when
                    // empty.
                    if (dsRecords.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as a JSON array with one object per
                        // row, keyed by column name.
                        itemsJson = JsonConvert.SerializeObject(dsRecords.Tables[0]);
                    }
                    var objMessAttendanceReportBOList = new List<MessAttendanceReportBO>();

                    objMessAttendanceReportBOList.Add(new MessAttendanceReportBO()
                    {
                        dtasstring = itemsJson
                    });

                    objResponseMessAttendanceReportBO.responseCode = Rcode;
                    objResponseMessAttendanceReportBO.RecordCount = dsRecords.Tables[0].Rows.Count;
                    objResponseMessAttendanceReportBO.responseObject = objMessAttendanceReportBOList;
                    objResponseMessAttendanceReportBO.responseMessage = Rmessage;
                }
            }
            catch (Exception e)
            {
                // No responseObject is set on this path.
                objResponseMessAttendanceReportBO.responseCode = "0";
                objResponseMessAttendanceReportBO.RecordCount = 0;
                objResponseMessAttendanceReportBO.responseMessage = e.Message;
            }
            return objResponseMessAttendanceReportBO;
        }
    }
}
