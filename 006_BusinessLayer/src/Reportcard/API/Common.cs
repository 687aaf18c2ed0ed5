/*
 * Looks up reference data (countries, states, cities, common master values) and records image
 * paths by calling one SQL Server stored procedure per method through the dal CommandExecutor.
 * Each method reads the connection string from the "Setting" hashtable in ASP.NET application
 * state, so it needs HttpContext.Current and that entry to be present. The read methods fill a
 * DataSet and map the rows of its single table into BO.Common items, while UpdateImage runs a
 * non-query. Every method packs the procedure's @Rcode and @Rmessage output values and the built
 * list into a ResponseCommon. Exceptions never propagate: they become a ResponseCommon with code
 * "0", the exception message and a null object, so callers must check responseCode.
 */
using BusinessLayer.Reportcard.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using dal;

namespace BusinessLayer.Reportcard.API
{
   public class Common
    {
        /// <summary>
        /// Backing field for _getInstance; nothing else in the class assigns it.
        /// </summary>
        private static Common common;
        /// <summary>
        /// Builds the shared instance on the first read and returns that same object on every later
        /// read.
        /// </summary>
        public static Common _getInstance
        {
            get
            {
                if (common == null)
                {
                    common = new Common();
                }
                return common;
            }
        }
        /// <summary>
        /// Each method declares a local list with this same name, so results are built in that
        /// local and this property is not filled by them.
        /// </summary>
        private List<BO.Common> objCommonList { get; set; }
        /// <summary>
        /// Sends CountryID to SP_GETCountryList and returns the rows as items carrying CountryID
        /// and CountryName.
        /// </summary>
        public ResponseCommon GetCountryList(BO.Common objCommon)
        {

            ResponseCommon objResponseCommon = new ResponseCommon();
            try
            {
                Hashtable Hashtable = new Hashtable();
                // If there is no current request, or Application["Setting"] or its key is missing,
                // this line throws and the catch below turns that into code "0".
                String Con = (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmdExec = new CommandExecutor(Con, true);
                DataSet ds = new DataSet();
                String[] Tables = new String[] { "CountryMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The integer CountryID is sent as a string-typed parameter, and the procedure
                // receives it that way.
                spParameters.Add("@CountryId", DbType.String, objCommon.CountryID, ParameterDirection.Input);
                // The output values given here are placeholders; the real values are read back
                // from spParameters after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCountryList", ds, Tables, spParameters);
                // Convert.ToString yields an empty string rather than null when the output value
                // is null, so responseCode and responseMessage are never null on this path.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Common> objCommonList = new List<BO.Common>();
                
                // Rows are mapped only when exactly one table came back; with zero or two result
                // sets the response still carries the procedure's code and message, but with an
                // empty list.
                if (ds != null && ds.Tables.Count == 1)
                {

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws on a DBNull id, which aborts the whole list and
                        // returns code "0" from the catch instead of a partial result.
                        objCommonList.Add(new BO.Common()
                        {
                            CountryID = Convert.ToInt32(row["CountryMasterId"]),
                            CountryName = Convert.ToString(row["CountryName"]),
                           
                        }
                        );
                    }
                }

                objResponseCommon.responseCode = responseCode;
                objResponseCommon.responseMessage = responseMessage;
                objResponseCommon.responseObject = objCommonList;
                return objResponseCommon;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // "0" marks a failure raised in this method, as opposed to a code the procedure
                // itself returned through @Rcode.
                objResponseCommon.responseCode = "0";
                objResponseCommon.responseMessage = ex.Message;
                objResponseCommon.responseObject = null;
                return objResponseCommon;
            }

            
        }
        public ResponseCommon GetStateList(BO.Common objCommon)
        {

            ResponseCommon objResponseCommon = new ResponseCommon();
            try
            {
                Hashtable Hashtable = new Hashtable();
                String Con = (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmdExec = new CommandExecutor(Con, true);
                DataSet ds = new DataSet();
                String[] Tables = new String[] { "State Master" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@CountryId", DbType.String, objCommon.CountryID, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStateList", ds, Tables, spParameters);
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Common> objCommonList = new List<BO.Common>();
                
                if (ds != null && ds.Tables.Count == 1)
                {

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // State ids and names are stored in StageId and StatusName; GetCityList
                        // sends StageId as @StateId, so an item from this list can be passed
                        // straight to it to fetch that state's cities.
                        objCommonList.Add(new BO.Common()
                        {
                           StageId = Convert.ToInt32(row["StateMasterId"]),
                            StatusName = Convert.ToString(row["StateName"])
                        }
                        );
                    }
                }

                objResponseCommon.responseCode = responseCode;
                objResponseCommon.responseMessage = responseMessage;
                objResponseCommon.responseObject = objCommonList;
                return objResponseCommon;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseCommon.responseCode = "0";
                objResponseCommon.responseMessage = ex.Message;
                objResponseCommon.responseObject = null;
                return objResponseCommon;
            }


        }
        /// <summary>
        /// Sends StageId to SP_GETCityList and returns items with CityId, CityName and Pincode.
        /// </summary>
        public ResponseCommon GetCityList(BO.Common objCommon)
        {

            ResponseCommon objResponseCommon = new ResponseCommon();
            try
            {
                Hashtable Hashtable = new Hashtable();
                String Con = (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmdExec = new CommandExecutor(Con, true);
                DataSet ds = new DataSet();
                String[] Tables = new String[] { "City Master" };
                
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // StageId here must be a state id, like the ones GetStateList places in the same
                // field.
                spParameters.Add("@StateId", DbType.String, objCommon.StageId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCityList", ds, Tables, spParameters);
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Common> objCommonList = new List<BO.Common>();
                
                if (ds != null && ds.Tables.Count == 1)
                {

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Each of the three columns must exist in the result table, or the indexer
                        // throws and the catch returns code "0".
                        objCommonList.Add(new BO.Common()
                        {
                            CityId = Convert.ToInt32(row["CityId"]),
                            CityName = Convert.ToString(row["CityName"]),
                            Pincode = Convert.ToString(row["PinCode"])
                        }
                        );
                    }
                }

                objResponseCommon.responseCode = responseCode;
                objResponseCommon.responseMessage = responseMessage;
                objResponseCommon.responseObject = objCommonList;
                return objResponseCommon;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseCommon.responseCode = "0";
                objResponseCommon.responseMessage = ex.Message;
                objResponseCommon.responseObject = null;
                return objResponseCommon;
            }
        }
        /// <summary>
        /// Sends Action, Path and CommonId to SP_UpdateImage and returns the procedure's code and
        /// message.
        /// </summary>
        public ResponseCommon UpdateImage(BO.Common objCommon)
        {
            // Stays null until the procedure has run and both output values have been read, so the
            // response is built only after a full success.
            ResponseCommon objResponseCommon = null;
            try
            {
                Hashtable Hashtable = new Hashtable();
                String Con = (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"];

         
                CommandExecutor cmdExec = new CommandExecutor(Con, true);
                DataSet ds = new DataSet();



                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParameters.Add("@Path", DbType.String, objCommon.Path, ParameterDirection.Input);
                // CommonId is the only input sent as Int32; Action and Path go as strings.
                spParameters.Add("@CommonId", DbType.Int32, objCommon.CommonId, ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Nothing is ever added to this list, so a successful call returns an empty list,
                // not null.
                List<BO.Common> objCommonList = new List<BO.Common>();
                // ExecuteDBQuery is used because this procedure returns no rows to map; only the
                // output parameters matter.
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "SP_UpdateImage", spParameters);
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                objResponseCommon = new ResponseCommon();
                objResponseCommon.responseCode = responseCode;
                objResponseCommon.responseMessage = responseMessage;
                objResponseCommon.responseObject = objCommonList;
            }
            catch (Exception ex)
            {
                // The catch builds its own response because objResponseCommon is still null when
                // the failure comes before the success path.
                objResponseCommon = new ResponseCommon();
                objResponseCommon.responseCode = "0";
                objResponseCommon.responseMessage = ex.Message;
                objResponseCommon.responseObject = null;
                return objResponseCommon;
            }
            // Reached only on success, with the response built in the try block.
            return objResponseCommon;
        }
        public ResponseCommon GetProfileImage(BO.Common objCommon)
        {

            ResponseCommon objResponseCommon = new ResponseCommon();
            try
            {
                Hashtable Hashtable = new Hashtable();
                String Con = (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmdExec = new CommandExecutor(Con, true);
                DataSet ds = new DataSet();
                String[] Tables = new String[] { "City Master" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The value is hard-coded, so every call sends the same input regardless of the
                // caller's object.
                spParameters.Add("@CommonId", DbType.String, "VED", ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCityList", ds, Tables, spParameters);
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Common> objCommonList = new List<BO.Common>();
                if (ds != null && ds.Tables.Count == 1)
                {

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // The mapped fields are the city fields, so callers receive CityId,
                        // CityName and Pincode rather than any image data.
                        objCommonList.Add(new BO.Common()
                        {
                            CityId = Convert.ToInt32(row["CityId"]),
                            CityName = Convert.ToString(row["CityName"]),
                            Pincode = Convert.ToString(row["PinCode"])
                        }
                        );
                    }
                }

                objResponseCommon.responseCode = responseCode;
                objResponseCommon.responseMessage = responseMessage;
                objResponseCommon.responseObject = objCommonList;
                return objResponseCommon;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseCommon.responseCode = "0";
                objResponseCommon.responseMessage = ex.Message;
                objResponseCommon.responseObject = null;
                return objResponseCommon;
            }

           
        }
        /// <summary>
        /// Sends CommonMasterCode to SP_GETCommonDataList and returns its value code and value name
        /// pairs.
        /// </summary>
        public ResponseCommon GetCommonMasterList(BO.Common objCommon )
        {

            ResponseCommon objResponseCommon = new ResponseCommon();
            try
            {
                Hashtable Hashtable = new Hashtable();
                String Con = (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmdExec = new CommandExecutor(Con, true);
                DataSet ds = new DataSet();
                // The same table name as GetCountryList is passed here; mapping below only reads
                // Tables[0], so the name does not affect which columns are read.
                String[] Tables = new String[] { "CountryMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // CommonMasterCode selects which group of master values the procedure returns.
                spParameters.Add("@CommonMasterCode", DbType.String, objCommon.CommonMasterCode, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCommonDataList", ds, Tables, spParameters);
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Common> objCommonList = new List<BO.Common>();
                
                if (ds != null && ds.Tables.Count == 1)
                {

                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Both columns go through Convert.ToString, which turns DBNull into an
                        // empty string, so null values here do not throw the way the integer ids
                        // in the other methods do.
                        objCommonList.Add(new BO.Common()
                        {
                            CommonMasterValueCode = Convert.ToString(row["CommonMasterValueCode"]),
                            CommonMasterValueName = Convert.ToString(row["CommonMasterValueName"]),
                        }
                        );
                    }
                }

                objResponseCommon.responseCode = responseCode;
                objResponseCommon.responseMessage = responseMessage;
                objResponseCommon.responseObject = objCommonList;
                return objResponseCommon;
            }
            catch (Exception ex)
            {
                // Built but not used; the error response carries only ex.Message.
                StackTrace stackTrace = new StackTrace();
                objResponseCommon.responseCode = "0";
                objResponseCommon.responseMessage = ex.Message;
                objResponseCommon.responseObject = null;
                return objResponseCommon;
            }
        }

    }
}
