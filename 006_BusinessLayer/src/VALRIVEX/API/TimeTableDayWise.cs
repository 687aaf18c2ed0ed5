/*
 * Two thin gateways to SQL Server stored procedures for timetables, each reached through its own
 * lazily created shared instance. TimeTableDayWise reads one branch's timetable for a day code and
 * returns the first result table as a single JSON string. TimetableSave packs staff-to-period
 * assignments into a table-valued parameter and passes them to SP_AssignPeriodToStaff. Both take
 * their connection string from the application "Setting" hashtable of the current HTTP request.
 * Both report failures as responseCode "0" with the exception message rather than throwing.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Security.Policy;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class TimeTableDayWise
    {
        static TimeTableDayWise objectTimeTableDayWise;
        public static TimeTableDayWise _getInstance
        {
            get
            {
                if (objectTimeTableDayWise == null)
                    objectTimeTableDayWise = new TimeTableDayWise();
                return objectTimeTableDayWise;
            }
        }

        /// <summary>
        /// Returns the rows unparsed: the caller receives a list holding one TimeTableDayWiseBO
        /// whose dtasstring is the JSON text of the first table, while RecordCount gives that
        /// table's row count.
        /// </summary>
        public ResponseTimeTableDayWiseBO GetTimeTableDayWise(TimeTableDayWiseBO objTimeTableDayWiseBO)
        {
            ResponseTimeTableDayWiseBO response = new ResponseTimeTableDayWiseBO();
            string data = string.Empty;
            try
            {
                DataSet dsInfo = new DataSet();
                Hashtable Setting = new Hashtable();
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                string[] tableNames = { "TimeTableDayWise" };
                SpParameters pCollection = new SpParameters(RdbmsType.SqlServer);
                pCollection.Add("@BranchId", DbType.Int32, objTimeTableDayWiseBO.BranchId, ParameterDirection.Input);
                pCollection.Add("@DayCode", DbType.Int32, objTimeTableDayWiseBO.DayCode, ParameterDirection.Input);
                pCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                Executor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.TimeTableDayWise", dsInfo, tableNames, pCollection);
                var Rcode = Convert.ToString(pCollection.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(pCollection.GetOutputParamValue("@Rmessage"));
                if (dsInfo != null)
                {
                    if (dsInfo.Tables.Count > 0)
                    {
                        // With no rows, data stays empty, so the response still carries one item
                        // whose dtasstring is an empty string, with RecordCount 0 and the
                        // procedure's own code and message.
                        if (dsInfo.Tables[0].Rows.Count > 0)
                        {
                            // Json.NET writes a DataTable as an array holding one object per row,
                            // keyed by column name.
                            data = JsonConvert.SerializeObject(dsInfo.Tables[0]);
                        }
                        List<TimeTableDayWiseBO> lst = new List<TimeTableDayWiseBO>();
                        lst.Add(new TimeTableDayWiseBO
                        {
                            dtasstring = data
                        });
                        response.responseCode = Rcode;
                        response.RecordCount = dsInfo.Tables[0].Rows.Count;
                        response.responseObject = lst;
                        response.responseMessage = Rmessage;
                    }
                    else
                    {
                        // Reached only when the procedure returns no result set at all. This fixed
                        // text replaces the procedure's Rmessage.
                        response.responseCode = "0";
                        response.RecordCount = 0;
                        response.responseObject = null;
                        response.responseMessage = "Time table not created till !";
                    }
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
    }
    public class TimetableSave
	{
        static TimetableSave objectTimetableSave;
        public static TimetableSave _getInstance
        {
            get
            {
                if (objectTimetableSave == null)
                    objectTimetableSave = new TimetableSave();
                return objectTimetableSave;
            }
        }
        /// <summary>
        /// Sends every entry of PeriodDayIdList in one call, together with TeacherTimeTableId, the
        /// inserting user and the caller's IP address. Only the procedure's code and message come
        /// back.
        /// </summary>
        public ResponseTimetableSaveBO SavePeriodToStaffAPI(TimetableSaveBO objAddperiod)
        {
            ResponseTimetableSaveBO objresponse = new ResponseTimetableSaveBO();
            try
            {
                Hashtable Setting = new Hashtable();
                CommandExecutor Executor = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet dsInfo = new DataSet();
                string[] tableNames = { "TeacherTimeTable" };

                DataTable dtPeriodDayIdList = new DataTable();

                // Columns added by name alone are string columns. Their order must match the table
                // type behind @TeacherDayIdList, because rows are passed by position.
                dtPeriodDayIdList.Columns.Add("StaffId");
                dtPeriodDayIdList.Columns.Add("ClassSectionId");
                dtPeriodDayIdList.Columns.Add("ClassSubjectId");
                dtPeriodDayIdList.Columns.Add("PeriodId");
                dtPeriodDayIdList.Columns.Add("DayCode");

                // A null PeriodDayIdList throws here and ends in the catch response. An empty list
                // sends an empty table to the procedure.
                foreach (var message in objAddperiod.PeriodDayIdList)
                {
                    // Arguments follow the column order StaffId, ClassSectionId, ClassSubjectId,
                    // PeriodId, DayCode. Swapping two of them stores values under the wrong fields
                    // without any error.
                    dtPeriodDayIdList.Rows.Add(message.StaffId, message.ClassSectionId, message.ClassSubjectId, message.PeriodId, message.DayCode);
                }
                SpParameters pCollection = new SpParameters(RdbmsType.SqlServer);
                pCollection.AddSQL("@TeacherDayIdList", SqlDbType.Structured, dtPeriodDayIdList, ParameterDirection.Input);
                pCollection.Add("@TeacherTimeTableId", DbType.Int32, objAddperiod.TeacherTimeTableId, ParameterDirection.Input);
                pCollection.Add("@InsertedUserID", DbType.Int32, objAddperiod.InsertedUserID, ParameterDirection.Input);
                pCollection.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                pCollection.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pCollection.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is enough here, because no result set is read, only the two
                // output parameters.
                Executor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignPeriodToStaff", pCollection);
                string Rcode = Convert.ToString(pCollection.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(pCollection.GetOutputParamValue("@Rmessage"));
                objresponse.responseCode = Rcode;
                objresponse.responseMessage = Rmessage;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
            }
            return objresponse;
        }

    }
}
