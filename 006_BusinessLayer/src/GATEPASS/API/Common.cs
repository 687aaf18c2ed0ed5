/*
 * Fetches lookup lists (countries, states, cities and common master values) and updates an image
 * path by calling SQL Server stored procedures through the dal CommandExecutor. Every method reads
 * the connection string from the "Setting" hashtable in ASP.NET application state. It builds an
 * SpParameters set with its inputs plus the @Rcode and @Rmessage outputs, runs the procedure, and
 * copies those two outputs into a ResponseCommon. The list methods turn each row of a single
 * returned table into a BO.Common with only the fields that list needs. An exception inside a
 * method becomes a response with code "0", the exception message and a null responseObject. Each
 * call builds its own executor, parameters and list, so calls share nothing but the lazily created
 * instance.
 */
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    /// <summary>
    /// Every method starts from HttpContext.Current, so it needs an ASP.NET request context; when
    /// HttpContext.Current is null the first lookup throws and the method answers with code "0".
    /// </summary>
    public class Common
    {
        /// <summary>
        /// Backing field for _getInstance; null until that property is first read.
        /// </summary>
        private static Common common;
        /// <summary>
        /// Creates the object on first access and hands back that same object on every later read.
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
        /// Private; each method builds and returns its own local list instead of this one.
        /// </summary>
        List<BusinessLayer.GATEPASS.BO.Common> objCommonList { get; set; }

        /// <summary>
        /// Returns countries for objCommon.CountryID; how that id narrows the result is up to
        /// SP_GETCountryList. Each item gets only CountryID and CountryName, and its other BO
        /// fields keep their defaults.
        /// </summary>
        public ResponseCommon GetCountryList(BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            try
            {
                // The "Setting" entry must be a Hashtable with a "ConnectionString" string. If the
                // entry is missing, htSetting is null, the indexer call on it throws, and the
                // catch answers with code "0".
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                String[] Tables = { "CountryMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                
                objSpParameters.Add("@CountryId", DbType.String, objCommon.CountryID, ParameterDirection.Input);

                // These two are outputs. The 0 and the empty string are only starting values; the
                // procedure's values are read back from objSpParameters once the call returns.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The Tables array goes along with ds, but the rows below are read by position
                // (Tables[0]), not by that table name.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCountryList", ds, Tables, objSpParameters);

                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode and responseMessage are never null here.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.Common> objCommonList = new List<BusinessLayer.GATEPASS.BO.Common>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one table comes back. If the procedure
                    // returns two result sets, Tables.Count is 2, the list stays empty, and the
                    // procedure's code and message are still returned.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull CountryMasterId, which sends the
                            // whole call to the catch. A DBNull CountryName becomes an empty
                            // string instead.
                            objCommonList.Add(new BusinessLayer.GATEPASS.BO.Common() { CountryID = Convert.ToInt32(dr["CountryMasterId"]), CountryName = Convert.ToString(dr["CountryName"]) });
                        }
                    }
                }
                // On success, responseObject is always a list (possibly empty) and the code and
                // message are the procedure's own values. A null responseObject therefore marks
                // only the failure path.
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = responseCode;
                objResponseBO.responseMessage = responseMessage;
                objResponseBO.responseObject = objCommonList;

                return objResponseBO;
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                
                ResponseCommon objResponseBO = new ResponseCommon();
                // The failure reply is code "0", the exception text as the message, and no list.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                return objResponseBO;
            }
        }
        /// <summary>
        /// Same flow as GetCountryList, but against SP_GETStateList and still filtered by
        /// objCommon.CountryID. A caller passes a chosen state's id on to GetCityList through the
        /// StageId field filled here.
        /// </summary>
        public ResponseCommon GetStateList(BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                // The name differs from the procedure, but only Tables[0] is read, so the name
                // does not affect mapping.
                String[] Tables = { "State Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                
                objSpParameters.Add("@CountryId", DbType.String, objCommon.CountryID, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStateList", ds, Tables, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.Common> objCommonList = new List<BusinessLayer.GATEPASS.BO.Common>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StateMasterId goes to StageId and StateName goes to StatusName;
                            // these are the only two fields set on each item. A DBNull
                            // StateMasterId throws and ends the call in the catch.
                            objCommonList.Add(new BusinessLayer.GATEPASS.BO.Common() { StageId = Convert.ToInt32(dr["StateMasterId"]), StatusName = Convert.ToString(dr["StateName"]) });
                        }
                    }
                }
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = responseCode;
                objResponseBO.responseMessage = responseMessage;
                objResponseBO.responseObject = objCommonList;

                return objResponseBO;
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                return objResponseBO;
            }
        }
        /// <summary>
        /// Lists the cities for the state id held in objCommon.StageId, giving each item CityId,
        /// CityName and Pincode.
        /// </summary>
        public ResponseCommon GetCityList(BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                String[] Tables = { "City Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                
                // The state id travels in StageId, the same field GetStateList fills from
                // StateMasterId. It is sent as a string parameter, as the country id is in the
                // other list methods.
                objSpParameters.Add("@StateId", DbType.String, objCommon.StageId, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCityList", ds, Tables, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.Common> objCommonList = new List<BusinessLayer.GATEPASS.BO.Common>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Pincode is read as text through Convert.ToString, so a DBNull pin
                            // becomes an empty string. A DBNull CityId throws and ends in the
                            // catch.
                            objCommonList.Add(new BusinessLayer.GATEPASS.BO.Common() { CityId = Convert.ToInt32(dr["CityId"]), CityName = Convert.ToString(dr["CityName"]), Pincode = Convert.ToString(dr["PinCode"]) });
                        }
                    }
                }
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = responseCode;
                objResponseBO.responseMessage = responseMessage;
                objResponseBO.responseObject = objCommonList;

                return objResponseBO;
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                return objResponseBO;
            }
        }
        /// <summary>
        /// Sends Action, Path and the caller's CommonId and runs a non-query, so responseObject is
        /// always an empty list on success and null on failure.
        /// </summary>
        public ResponseCommon UpdateImage(BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            // Declared before the try so that both paths can assign it. The success path reaches
            // the return after the try, and the failure path returns from inside the catch.
            ResponseCommon objResponseBO = null;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                String[] Tables = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                objSpParameters.Add("@Path", DbType.String, objCommon.Path, ParameterDirection.Input);
                // @CommonId is typed Int32 here, while the id inputs of the list methods are typed
                // as strings; Action and Path are passed exactly as the caller set them.
                objSpParameters.Add("@CommonId", DbType.Int32, objCommon.CommonId, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                List<BusinessLayer.GATEPASS.BO.Common> objCommonList = new List<BusinessLayer.GATEPASS.BO.Common>();
                // ExecuteDBQuery runs the procedure without filling a DataSet, so the two output
                // parameters are the whole result and the list created above stays empty.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_UpdateImage", objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = responseCode;
                objResponseBO.responseMessage = responseMessage;
                objResponseBO.responseObject = objCommonList;
            }
            catch (Exception ex)
            {
                // Same failure shape as the list methods: code "0", the exception message, and a
                // null responseObject.
                objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                return objResponseBO;
            }
            return objResponseBO;
        }
        public ResponseCommon GetProfileImage(BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                String[] Tables = { "City Master" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@CommonId", DbType.String, "VED", ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCityList", ds, Tables, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.Common> objCommonList = new List<BusinessLayer.GATEPASS.BO.Common>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The mapping is identical to GetCityList, so each item has only
                            // CityId, CityName and Pincode filled.
                            objCommonList.Add(new BusinessLayer.GATEPASS.BO.Common() { CityId = Convert.ToInt32(dr["CityId"]), CityName = Convert.ToString(dr["CityName"]), Pincode = Convert.ToString(dr["PinCode"]) });
                        }
                    }
                }
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = responseCode;
                objResponseBO.responseMessage = responseMessage;
                objResponseBO.responseObject = objCommonList;

                return objResponseBO;
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                return objResponseBO;
            }
        }
        /// <summary>
        /// Returns the code/name pairs that SP_GETCommonDataList yields for the group named by
        /// objCommon.CommonMasterCode.
        /// </summary>
        public ResponseCommon GetCommonMasterList(BusinessLayer.GATEPASS.BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                String[] Tables = { "CountryMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // The code is sent as text. Both returned columns are read with Convert.ToString
                // and no Convert.ToInt32 is applied, so a DBNull value becomes an empty string
                // here instead of an exception.
                objSpParameters.Add("@CommonMasterCode", DbType.String, objCommon.CommonMasterCode, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCommonDataList", ds, Tables, objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.GATEPASS.BO.Common> objCommonList = new List<BusinessLayer.GATEPASS.BO.Common>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Fills only CommonMasterValueCode and CommonMasterValueName on each
                            // item; a result-set column with either name missing makes the row
                            // indexer throw.
                            objCommonList.Add(new BusinessLayer.GATEPASS.BO.Common() { CommonMasterValueCode = Convert.ToString(dr["CommonMasterValueCode"]), CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]) });
                        }
                    }
                }
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = responseCode;
                objResponseBO.responseMessage = responseMessage;
                objResponseBO.responseObject = objCommonList;

                return objResponseBO;
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                
                ResponseCommon objResponseBO = new ResponseCommon();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                return objResponseBO;
            }
        }
    }
}
