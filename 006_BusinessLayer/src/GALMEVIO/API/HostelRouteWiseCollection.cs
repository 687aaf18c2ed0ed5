/*
 * Runs three report stored procedures and hands each result back as one JSON string rather than as
 * typed rows. Every method reads the connection string from the application's Setting table and
 * sends filter inputs plus the @Rmessage and @Rcode outputs. It fills a DataSet, serializes the
 * first table with Newtonsoft.Json and stores the text in dtasstring of a single
 * HostelRouteWiseCollectionBO inside the response. The class holds no state besides the lazily
 * created instance from _getInstance. Exceptions are caught and returned as code "0" with the
 * exception message.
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
    public class HostelRouteWiseCollection
    {
        private static HostelRouteWiseCollection objectHostelRouteWiseCollection = null;
        /// <summary>
        /// Created on first access without a lock. The instance has no fields, so calls share
        /// nothing through it.
        /// </summary>
        public static HostelRouteWiseCollection _getInstance
        {
            get
            {
                if (objectHostelRouteWiseCollection == null)
                {
                    objectHostelRouteWiseCollection = new HostelRouteWiseCollection();
                }
                return objectHostelRouteWiseCollection;
            }
        }

        /// <summary>
        /// Runs RALVINEX.HostelAttendanceReport for branch, class, section, building, block and
        /// month, and returns the first result table as a single JSON string.
        /// </summary>
        public ResponseHostelRouteWiseCollectionBO GetAttendanceDayHostelReport(HostelRouteWiseCollectionBO objHostelRouteWiseCollectionBO)
        {
            ResponseHostelRouteWiseCollectionBO response = new ResponseHostelRouteWiseCollectionBO();
            string jsonString = String.Empty;
            try
            {
                DataSet ds = new DataSet();
                // Needs HttpContext.Current, so this works only during an ASP.NET request.
                // Otherwise the NullReferenceException is handled by the catch.
                string strCit = Convert.ToString(((Hashtable)ws.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strCit, true);
                // Names the DataSet table only, since each method reads it back by index 0. The
                // same label is reused for all three procedures.
                string[] tablenames = { "RouteWiseCollection" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objHostelRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objHostelRouteWiseCollectionBO.ClassId, ParameterDirection.Input);
                // The BO property SectionId goes out as @SecId. The parameter names, not the
                // property names, must match the procedure.
                spParam.Add("@SecId", DbType.Int32, objHostelRouteWiseCollectionBO.SectionId, ParameterDirection.Input);
                spParam.Add("@BuildingId", DbType.Int32, objHostelRouteWiseCollectionBO.BuildingId, ParameterDirection.Input);
                spParam.Add("@BlockId", DbType.Int32, objHostelRouteWiseCollectionBO.BlockId, ParameterDirection.Input);
                spParam.Add("@Month", DbType.Int32, objHostelRouteWiseCollectionBO.Month, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.HostelAttendanceReport", ds, tablenames, spParam);
                // Read after ExecuteDataSet. Convert.ToString yields an empty string for a null or
                // DBNull output value.
                string @responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string @responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (@ds != null)
                {
                    // With zero rows jsonString stays String.Empty rather than becoming an empty
                    // JSON array, so callers have to treat "" as no data.
                    if (@ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes a DataTable as a JSON array with one object per row,
                        // keyed by column name. Two rows give "[{...},{...}]" and RecordCount 2.
                        // Columns are not checked, so whatever the procedure returns passes
                        // straight through.
                        jsonString = JsonConvert.SerializeObject(@ds.Tables[0]);
                    }

                    var objHostelRouteWiseCollectionList = new List<HostelRouteWiseCollectionBO>();
                    // Only dtasstring is set on the wrapper; the filter values from the request
                    // are not copied back.
                    objHostelRouteWiseCollectionList.Add(new HostelRouteWiseCollectionBO { dtasstring = jsonString });

                    response.responseCode = @responseCode;
                    // If the DataSet holds no table, Tables[0] throws and the catch turns that
                    // into code "0".
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = objHostelRouteWiseCollectionList;
                    response.responseMessage = @responseMessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject stays unassigned on this path, and any JSON already built is
                // discarded.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;

            }
            return response;
        }


        /// <summary>
        /// Same shape as the day report, but it runs RALVINEX.HostelStaffAttendanceReport and sends
        /// only branch and month.
        /// </summary>
        public ResponseHostelRouteWiseCollectionBO GetAttendanceDayHostelStaffReport(HostelRouteWiseCollectionBO objHostelRouteWiseCollectionBO)
        {
            ResponseHostelRouteWiseCollectionBO response = new ResponseHostelRouteWiseCollectionBO();
            string jsonString = String.Empty;
            try
            {
                DataSet ds = new DataSet();
                string strCit = Convert.ToString(((Hashtable)ws.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strCit, true);
                string[] tablenames = { "RouteWiseCollection" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objHostelRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                spParam.Add("@Month", DbType.Int32, objHostelRouteWiseCollectionBO.Month, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.HostelStaffAttendanceReport", ds, tablenames, spParam);
                string @responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string @responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (@ds != null)
                {
                    if (@ds.Tables[0].Rows.Count > 0)
                    {
                        // The staff table's columns are passed on unchanged, so a column added in
                        // the procedure shows up in the JSON with no code change here.
                        jsonString = JsonConvert.SerializeObject(@ds.Tables[0]);
                    }

                    var objHostelRouteWiseCollectionList = new List<HostelRouteWiseCollectionBO>();
                    objHostelRouteWiseCollectionList.Add(new HostelRouteWiseCollectionBO { dtasstring = jsonString });

                    response.responseCode = @responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = objHostelRouteWiseCollectionList;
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
        /// Runs InventoryStudentBalance with branch, class and section, with the same JSON wrapping
        /// and error handling as the attendance reports. The procedure name has no schema prefix,
        /// so SQL Server resolves it through the login's default schema and then dbo.
        /// </summary>
        public ResponseHostelRouteWiseCollectionBO GetInventoryStudentBalance(HostelRouteWiseCollectionBO objHostelRouteWiseCollectionBO)
        {
            ResponseHostelRouteWiseCollectionBO response = new ResponseHostelRouteWiseCollectionBO();
            string jsonString = String.Empty;
            try
            {
                DataSet ds = new DataSet();
                string strCit = Convert.ToString(((Hashtable)ws.Current.Application["Setting"])["ConnectionString"]);
                CommandExecutor cmdExecutor = new CommandExecutor(strCit, true);
                string[] tablenames = { "RouteWiseCollection" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objHostelRouteWiseCollectionBO.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objHostelRouteWiseCollectionBO.ClassId, ParameterDirection.Input);
                // SectionId again goes out as @SecId.
                spParam.Add("@SecId", DbType.Int32, objHostelRouteWiseCollectionBO.SectionId, ParameterDirection.Input);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "InventoryStudentBalance", ds, tablenames, spParam);
                string @responseCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string @responseMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (@ds != null)
                {
                    if (@ds.Tables[0].Rows.Count > 0)
                    {
                        jsonString = JsonConvert.SerializeObject(@ds.Tables[0]);
                    }

                    var objHostelRouteWiseCollectionList = new List<HostelRouteWiseCollectionBO>();
                    objHostelRouteWiseCollectionList.Add(new HostelRouteWiseCollectionBO { dtasstring = jsonString });

                    response.responseCode = @responseCode;
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = objHostelRouteWiseCollectionList;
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

    }
}
