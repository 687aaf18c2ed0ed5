/*
 * Reads transport and class summary data for a branch from SQL Server stored procedures and
 * returns it in response objects. Every method follows the same path. It builds a CommandExecutor
 * from the connection string kept in the application-level "Setting" table, adds input parameters
 * from the AnySummaryBO plus the @Rmessage and @Rcode outputs, runs one procedure into a DataSet,
 * then copies the outputs and the first result table into the response. Four methods return the
 * first table as a single JSON string, while getBusDetailsWithBranchId maps rows to BusList items.
 * Any exception becomes response code "0" with the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Holds no instance state, so the one shared instance from _getInstance can serve every
    /// caller. Each call builds its own executor and parameter list.
    /// </summary>
    public class AnySummary
    {
        #region Object Creation
        /// <summary>
        /// Backing field for _getInstance; it is null until that property is first read.
        /// </summary>
        private static AnySummary objectAnySummary;
        #endregion

        #region Create Instance
        /// <summary>
        /// Hands out one shared AnySummary, created on the first read and returned unchanged on
        /// every later read.
        /// </summary>
        public static AnySummary _getInstance
        {
            get
            {
                if (objectAnySummary == null)
                {
                    objectAnySummary = new AnySummary();
                }
                return objectAnySummary;
            }
        }
        #endregion
        public ResponseAnySummaryBO GetAnySummary(AnySummaryBO objAnySummaryBO)
        {
            ResponseAnySummaryBO objResponseAnySummaryBO = new ResponseAnySummaryBO();
            string result1 = string.Empty;
            try
            {
                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                // Looks up the connection string in the Hashtable stored under
                // Application["Setting"]. This needs HttpContext.Current, so outside a web request
                // the lookup throws and the catch below returns code "0".
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Name given to the first table the procedure returns in the DataSet. The code
                // below still reads that table by index 0.
                string[] tableName = { "AnySummary" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // The BO values are passed as given and are not checked here, so a zero or empty
                // value reaches the procedure unchanged.
                parameters.Add("@BranchId", DbType.Int32, objAnySummaryBO.BranchId, ParameterDirection.Input);
                parameters.Add("@CurrentClassId", DbType.Int32, objAnySummaryBO.CurrentClassId, ParameterDirection.Input);
                parameters.Add("@TransportId", DbType.Int32, objAnySummaryBO.TransportId, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objAnySummaryBO.Action, ParameterDirection.Input);
                // @Rmessage and @Rcode are output parameters that are read back after the call.
                // The procedure sets their values.
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fills resultSet from the procedure's result sets. A failure here, such as a
                // missing procedure or a lost connection, lands in the catch block.
                exe.ExecuteDataSet(CommandType.StoredProcedure,"Fee.GetRouteWiseClassWiseDetails", resultSet, tableName, parameters);
                // The variable named message holds the @Rcode value and response holds @Rmessage.
                // They are assigned to responseCode and responseMessage below, so an @Rcode of 1
                // becomes the string "1".
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (resultSet != null)
                {
                    // Only a non-empty first table is serialised; with zero rows result1 stays an
                    // empty string. If the procedure returned no table at all, Tables[0] throws
                    // and the catch takes over.
                    if (resultSet.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of row objects keyed by column
                        // name, so three rows give a three-element JSON array.
                        result1 = Newtonsoft.Json.JsonConvert.SerializeObject(resultSet.Tables[0]);

                    }
                    // The response always carries exactly one AnySummaryBO, whose dtasstring is
                    // the JSON, or "" when no rows came back. The list length is therefore 1 even
                    // for zero rows, and RecordCount tells how many rows there were.
                    List<AnySummaryBO> anySummaryBO = new List<AnySummaryBO>();
                    anySummaryBO.Add(new AnySummaryBO() { dtasstring = result1 });
                    objResponseAnySummaryBO.responseCode = message;
                    // RecordCount is the row count of the first table, for example 3 for three
                    // rows, and 0 exactly when result1 is empty.
                    objResponseAnySummaryBO.RecordCount = resultSet.Tables[0].Rows.Count;
                    objResponseAnySummaryBO.responseObject = anySummaryBO;
                    objResponseAnySummaryBO.responseMessage = response;

                }
            }
            catch (Exception ex)
            {
                // On any exception the code is set to "0", the count to 0 and the message to the
                // exception text. responseObject is left unset.
                objResponseAnySummaryBO.responseCode = "0";
                objResponseAnySummaryBO.RecordCount = 0;
                objResponseAnySummaryBO.responseMessage = ex.Message;
            }
            return objResponseAnySummaryBO;
        }
        public ResponseAnySummaryBO GetAnySummaryWithBusNo(AnySummaryBO objAnySummaryBO)
        {
            ResponseAnySummaryBO objResponseAnySummaryBO = new ResponseAnySummaryBO();
            string result1 = string.Empty;
            try
            {
                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tableName = { "AnySummary" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objAnySummaryBO.BranchId, ParameterDirection.Input);
                parameters.Add("@CurrentClassId", DbType.Int32, objAnySummaryBO.CurrentClassId, ParameterDirection.Input);
                parameters.Add("@TransportId", DbType.Int32, objAnySummaryBO.TransportId, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objAnySummaryBO.Action, ParameterDirection.Input);
                parameters.Add("@BusNo", DbType.String, objAnySummaryBO.BusNo, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Result handling after this call matches GetAnySummary: one JSON string in a
                // single-item list, with the row count in RecordCount.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetRouteWiseClassWiseDetailsWithBusNo", resultSet, tableName, parameters);
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (resultSet != null)
                {
                    if (resultSet.Tables[0].Rows.Count > 0)
                    {
                        result1 = Newtonsoft.Json.JsonConvert.SerializeObject(resultSet.Tables[0]);

                    }
                    List<AnySummaryBO> anySummaryBO = new List<AnySummaryBO>();
                    anySummaryBO.Add(new AnySummaryBO() { dtasstring = result1 });
                    objResponseAnySummaryBO.responseCode = message;
                    objResponseAnySummaryBO.RecordCount = resultSet.Tables[0].Rows.Count;
                    objResponseAnySummaryBO.responseObject = anySummaryBO;
                    objResponseAnySummaryBO.responseMessage = response;

                }
            }
            catch (Exception ex)
            {
                objResponseAnySummaryBO.responseCode = "0";
                objResponseAnySummaryBO.RecordCount = 0;
                objResponseAnySummaryBO.responseMessage = ex.Message;
            }
            return objResponseAnySummaryBO;
        }
        public ResponseAnySummaryBO GetTransportWithAdmissionStatus(AnySummaryBO objAnySummaryBO)
        {
            ResponseAnySummaryBO objResponseAnySummaryBO = new ResponseAnySummaryBO();
            string result1 = string.Empty;
            try
            {
                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The first table is named "TableDetail" here, but it is still read by index 0, so
                // the name does not change the result.
                String[] tableName = { "TableDetail" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objAnySummaryBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objAnySummaryBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetTransportWithAdmissionStatus", resultSet, tableName, parameters);
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (resultSet != null)
                {
                    if (resultSet.Tables[0].Rows.Count > 0)
                    {
                        result1 = Newtonsoft.Json.JsonConvert.SerializeObject(resultSet.Tables[0]);
                    }
                    List<AnySummaryBO> anySummaryBO = new List<AnySummaryBO>();
                    anySummaryBO.Add(new AnySummaryBO() { dtasstring = result1 });
                    objResponseAnySummaryBO.responseCode = message;
                    objResponseAnySummaryBO.RecordCount = resultSet.Tables[0].Rows.Count;
                    objResponseAnySummaryBO.responseObject = anySummaryBO;
                    objResponseAnySummaryBO.responseMessage = response;
                }
            }
            catch (Exception ex)
            {
                objResponseAnySummaryBO.responseCode = "0";
                objResponseAnySummaryBO.RecordCount = 0;
                objResponseAnySummaryBO.responseMessage = ex.Message;
            }
            return objResponseAnySummaryBO;
        }
        /// <summary>
        /// Unlike the JSON methods, this one turns each row of the first table into a BusList item,
        /// mapping TransportId to BusId and TransportNo to BusNo.
        /// </summary>
        public ResponseClass<BusList> getBusDetailsWithBranchId(AnySummaryBO objAnySummaryBO)
        {
            ResponseClass<BusList> obj = new ResponseClass<BusList>();

            try
            {

                var resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] tableName = { "TransportDetails" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@BranchId", DbType.Int32, objAnySummaryBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The bracketed schema and procedure names are SQL Server quoting and resolve the
                // same as unbracketed names.
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[Transport].[getBusDetailsWithBranchId]", resultSet, tableName, parameters);
                // Here response holds @Rcode and message holds @Rmessage, the reverse of the
                // naming in the other methods. The response fields they feed are the same.
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<BusList> lst = new List<BusList>();
                // All response fields are set only inside this block. With zero rows the caller
                // receives the ResponseClass with whatever values a new instance starts with.
                if (resultSet != null && resultSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow rdr in resultSet.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws on a DBNull TransportId, which sends the whole
                        // call to the catch block. Convert.ToString turns a DBNull TransportNo
                        // into an empty string.
                        lst.Add(new BusList()
                        {
                            BusId = Convert.ToInt32(rdr["TransportId"]),
                            BusNo = Convert.ToString(rdr["TransportNo"])
                        });
                    }

                    obj.responseCode = response;
                    obj.responseMessage = message;
                    // recordCount equals lst.Count, since every row adds exactly one item.
                    obj.recordCount = resultSet.Tables[0].Rows.Count;
                    obj.responseObject = lst;
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // On failure only the code and message are set; recordCount and responseObject
                // keep their initial values.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;

        }

        public ResponseAnySummaryBO GetBuswiseStudentDetails(AnySummaryBO objAnySummaryBO)
        {
            ResponseAnySummaryBO objResponseAnySummaryBO = new ResponseAnySummaryBO();
            string result1 = string.Empty;
            try
            {
                DataSet resultSet = new DataSet();
                Hashtable memberHashTable = new Hashtable();
                CommandExecutor exe = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] tableName = { "TableDetail" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objAnySummaryBO.BranchId, ParameterDirection.Input);
                // @BusId is declared as DbType.String, unlike the Int32 @BranchId.
                parameters.Add("@BusId", DbType.String, objAnySummaryBO.BusId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "[Transport].[GetBuswiseStudentDetails]", resultSet, tableName, parameters);
                string message = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string response = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                if (resultSet != null)
                {
                    if (resultSet.Tables[0].Rows.Count > 0)
                    {
                        result1 = Newtonsoft.Json.JsonConvert.SerializeObject(resultSet.Tables[0]);
                    }
                    List<AnySummaryBO> anySummaryBO = new List<AnySummaryBO>();
                    anySummaryBO.Add(new AnySummaryBO() { dtasstring = result1 });
                    objResponseAnySummaryBO.responseCode = message;
                    objResponseAnySummaryBO.RecordCount = resultSet.Tables[0].Rows.Count;
                    objResponseAnySummaryBO.responseObject = anySummaryBO;
                    objResponseAnySummaryBO.responseMessage = response;
                }
            }
            catch (Exception ex)
            {
                // Uses the same failure shape as the other methods: code "0", count 0, the
                // exception text, and no responseObject.
                objResponseAnySummaryBO.responseCode = "0";
                objResponseAnySummaryBO.RecordCount = 0;
                objResponseAnySummaryBO.responseMessage = ex.Message;
            }
            return objResponseAnySummaryBO;
        }
    }
}
