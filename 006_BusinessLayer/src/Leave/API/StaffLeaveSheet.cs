/*
 * Fetches a branch's staff leave attendance sheet for one month through a stored procedure. The
 * first result table is returned as a JSON string inside a one-item list. A lazily created shared
 * instance serves all callers. The connection string comes from the application "Setting"
 * hashtable in the current HTTP context. The procedure's output code and message are copied into
 * the response. Any exception instead sets code "0", a record count of 0 and the exception
 * message, and leaves responseObject null.
 */
using BusinessLayer.Leave.BO;
using dal;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
namespace BusinessLayer.Leave.API
{
    public class StaffLeaveSheet
    {
      
        private static StaffLeaveSheet objectStaffLeaveSheet;
        /// <summary>
        /// Creates the shared instance on first access and returns it on every later access.
        /// </summary>
        public static StaffLeaveSheet _getInstance
        {
            get
            {

                if (objectStaffLeaveSheet == null)
                {
                    objectStaffLeaveSheet = new StaffLeaveSheet();
                }
                return objectStaffLeaveSheet;
            }
        }

        public ResponseStaffLeaveSheetBO GetAttendanceDayStaffLeaveReport(StaffLeaveSheetBO objStaffLeaveSheetBO)
        {
            ResponseStaffLeaveSheetBO objResp = new ResponseStaffLeaveSheetBO();
            String dtasstring = string.Empty;
            try
            {
                DataSet ds = new DataSet();

                Hashtable htResult = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The single table name passed to ExecuteDataSet for the result set.
                string[] TableNames = new string[] { "Leave Sheet"};

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffLeaveSheetBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Month", DbType.Int32, objStaffLeaveSheetBO.Month, ParameterDirection.Input);               
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.StaffLeaveAttendanceSheetReport", ds, TableNames, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // If the procedure returns no table, Tables[0] throws and the catch block
                    // runs. If the table has no rows, dtasstring stays empty but the list below
                    // still gets one item.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // Newtonsoft writes a DataTable as a JSON array with one object per row,
                        // keyed by column name; for example, 3 rows give a 3-element array.
                        dtasstring = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<StaffLeaveSheetBO> itemsList = new List<StaffLeaveSheetBO>();
                    itemsList.Add(new StaffLeaveSheetBO { dtasstring = dtasstring });

                    objResp.responseCode = responseCode;
                    // RecordCount is the row count of the first table, so it matches the number of
                    // objects in the JSON array.
                    objResp.RecordCount = ds.Tables[0].Rows.Count;
                    objResp.responseObject = itemsList;
                    objResp.responseMessage = responseMessage;

                }
            }
            catch (Exception ex)
            {
                // The response list is not set here, so callers see responseObject as null on
                // failure.
                objResp.responseCode = "0";
                objResp.RecordCount = 0;
                objResp.responseMessage = ex.Message;
            }
            return objResp;
        }


    }
}
