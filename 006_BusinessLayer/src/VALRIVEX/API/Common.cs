/*
 * Reads shared reference data (countries, states, cities and common master values for one branch
 * or for a list of branches) and updates an image path, each through one stored procedure. The
 * list methods all follow the same path: take the connection string from the "Setting" Hashtable
 * in application state, and add the inputs plus the @Rcode and @Rmessage outputs to SpParameters.
 * They then execute through CommandExecutor, map each row of the single returned table into a
 * Common object and wrap the list in a ResponseCommon. State items carry their id in StageId,
 * which GetCityList reads back as its state filter. Any exception is returned as code "0" with its
 * message and a null list.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.VALRIVEX.API
{
    public class Common
    {
        private static Common common;
        /// <summary>
        /// Creates the instance on first read and returns the same object afterwards. The methods
        /// keep their data in locals, so nothing carries over between calls.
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
        /// This list lives on the shared instance. Each method fills a local list of its own
        /// instead, and the response holds that local list.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.Common> objCommonList { get; set; }
        /// <summary>
        /// Looks up countries through SP_GETCountryList using objCommon.CountryID. Each row's
        /// CountryMasterId and CountryName are copied into a new Common.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseCommon GetCountryList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable dtsettings = new Hashtable();
                // If HttpContext.Current, the "Setting" entry or the connection string is missing,
                // the lookup throws and the catch returns code "0".
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "CountryMaster" };

                // Add output parameter
                SpParameters param17 = new SpParameters(RdbmsType.SqlServer);
                param17.Add("@CountryId", DbType.String, objCommon.CountryID, ParameterDirection.Input);
                param17.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param17.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCountryList", ds, tableNames, param17);

                string responseCode = Convert.ToString(param17.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param17.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Common> objCommonList = new List<BusinessLayer.VALRIVEX.BO.Common>();
                // Rows are read only when exactly one table came back. No table, or two or more
                // tables, leaves the list empty while still passing on the procedure's code and
                // message.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objCommonList.Add(new BusinessLayer.VALRIVEX.BO.Common
                        {
                            CountryID = Convert.ToInt32(dr["CountryMasterId"])
                            ,
                            CountryName = Convert.ToString(dr["CountryName"])
                        });
                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objCommonList,
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Failure gives a null responseObject, while success with no rows gives an empty
                // list, so callers can tell the two apart.
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }
        public BusinessLayer.VALRIVEX.BO.ResponseCommon GetStateList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable dtsettings = new Hashtable();
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "State Master" };

                // Add output parameter
                SpParameters param17 = new SpParameters(RdbmsType.SqlServer);
                param17.Add("@CountryId", DbType.String, objCommon.CountryID, ParameterDirection.Input);
                param17.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param17.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStateList", ds, tableNames, param17);

                string responseCode = Convert.ToString(param17.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param17.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Common> objCommonList = new List<BusinessLayer.VALRIVEX.BO.Common>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objCommonList.Add(new BusinessLayer.VALRIVEX.BO.Common
                        {
                            StageId = Convert.ToInt32(dr["StateMasterId"])
                            ,
                            StatusName = Convert.ToString(dr["StateName"])
                        });
                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objCommonList,
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }
        /// <summary>
        /// Lists cities for the state held in objCommon.StageId. Each row's CityId, CityName and
        /// PinCode are mapped, with the pin code kept as a string.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseCommon GetCityList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable dtsettings = new Hashtable();
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "City Master" };

                // Add output parameter
                SpParameters param17 = new SpParameters(RdbmsType.SqlServer);
                // StageId is the value GetStateList fills from StateMasterId, so the two calls
                // chain: state list, then the cities of the chosen state.
                param17.Add("@StateId", DbType.String, objCommon.StageId, ParameterDirection.Input);
                param17.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param17.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCityList", ds, tableNames, param17);

                string responseCode = Convert.ToString(param17.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param17.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Common> objCommonList = new List<BusinessLayer.VALRIVEX.BO.Common>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objCommonList.Add(new BusinessLayer.VALRIVEX.BO.Common
                        {
                            CityId = Convert.ToInt32(dr["CityId"])
                            ,
                            CityName = Convert.ToString(dr["CityName"])
                            ,
                            Pincode = Convert.ToString(dr["PinCode"])
                        });
                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objCommonList,
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }
        public BusinessLayer.VALRIVEX.BO.ResponseCommon UpdateImage(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            BusinessLayer.VALRIVEX.BO.ResponseCommon objresponse = null;
            try
            {
                Hashtable dtsettings = new Hashtable();
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "StudentMaster" };

                // Add output parameter
                SpParameters objSpparm = new SpParameters(RdbmsType.SqlServer);
                objSpparm.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                objSpparm.Add("@Path", DbType.String, objCommon.Path, ParameterDirection.Input);
                objSpparm.Add("@CommonId", DbType.Int32, objCommon.CommonId, ParameterDirection.Input);


                objSpparm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpparm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This list is never filled. On success the response therefore carries an empty
                // list, while the catch path still gives null.
                List<BusinessLayer.VALRIVEX.BO.Common> objCommonList = new List<BusinessLayer.VALRIVEX.BO.Common>();

                executor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_UpdateImage", objSpparm);
                string responseCode = Convert.ToString(objSpparm.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpparm.GetOutputParamValue("@Rmessage"));

                objresponse = new ResponseCommon();
                objresponse.responseCode = responseCode;
                objresponse.responseMessage = responseMessage;
                objresponse.responseObject = objCommonList;

            }
            catch (Exception ex)
            {
                objresponse = new ResponseCommon();
                objresponse.responseCode = "0";
                objresponse.responseMessage = ex.Message;
                objresponse.responseObject = null;
                return objresponse;
            }
            return objresponse;
        }
        public BusinessLayer.VALRIVEX.BO.ResponseCommon GetProfileImage(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable dtsettings = new Hashtable();
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "City Master" };

                // Add output parameter
                SpParameters param17 = new SpParameters(RdbmsType.SqlServer);
                param17.Add("@CommonId", DbType.String, "VED", ParameterDirection.Input);
                param17.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param17.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCityList", ds, tableNames, param17);

                string responseCode = Convert.ToString(param17.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param17.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Common> objCommonList = new List<BusinessLayer.VALRIVEX.BO.Common>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objCommonList.Add(new BusinessLayer.VALRIVEX.BO.Common
                        {
                            CityId = Convert.ToInt32(dr["CityId"])
                            ,
                            CityName = Convert.ToString(dr["CityName"])
                            ,
                            Pincode = Convert.ToString(dr["PinCode"])
                        });
                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objCommonList,
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        /// <summary>
        /// Reads code/name pairs from SP_GETCommonDataList for one branch, using CommonBranchId and
        /// the CommonMasterCode that picks the group of values. Each row becomes a Common holding
        /// CommonMasterValueCode and CommonMasterValueName.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseCommon GetCommonMasterList(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable dtsettings = new Hashtable();
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "CountryMaster" };

                // Add output parameter
                SpParameters param17 = new SpParameters(RdbmsType.SqlServer);
                param17.Add("@BranchId", DbType.Int32, objCommon.CommonBranchId, ParameterDirection.Input);
                param17.Add("@CommonMasterCode", DbType.String, objCommon.CommonMasterCode, ParameterDirection.Input);
                param17.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param17.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCommonDataList", ds, tableNames, param17);

                string responseCode = Convert.ToString(param17.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param17.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Common> objCommonList = new List<BusinessLayer.VALRIVEX.BO.Common>();
                // Uses the same one-table rule as the other lists: only a single returned table is
                // read, and any other count gives an empty list.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objCommonList.Add(new BusinessLayer.VALRIVEX.BO.Common
                        {
                            CommonMasterValueCode = Convert.ToString(dr["CommonMasterValueCode"])
                            ,
                            CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"])
                        });
                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objCommonList,
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }
        /// <summary>
        /// Same lookup as GetCommonMasterList, but for many branches at once. The branch ids travel
        /// to SP_GETCommonDataListByBranch as one table-valued parameter instead of a single id.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseCommon GetCommonMasterListByBranch(BusinessLayer.VALRIVEX.BO.Common objCommon)
        {
            try
            {
                Hashtable dtsettings = new Hashtable();
                string cnn_string = (string)(dtsettings = (Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                bool edit = true;
                CommandExecutor executor = new CommandExecutor(cnn_string, edit);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "CountryMaster" };
                // Columns.Add with only a name creates a string column, so branch ids are stored
                // as text (branch 3 becomes "3"). SQL Server matches table-valued parameter
                // columns by position, so this single column maps to the first column of the table
                // type.
                DataTable Branchlist = new DataTable();
                Branchlist.Columns.Add("BranchId");

                // Adds one row per BranchMaster: branches 3 and 7 produce two rows, "3" and "7".
                // An empty list sends an empty table. A null CommonBranchMasterList throws here,
                // before any database call, and ends in the catch with code "0".
                foreach (BranchMaster dr in objCommon.CommonBranchMasterList)
                {
                    Branchlist.Rows.Add(
                     new Object[]
                     {
                            dr.BranchId
                     });
                }

                // Add output parameter
                SpParameters param17 = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used with SqlDbType.Structured because DbType, which Add takes, has no
                // member for a table-valued parameter.
                param17.AddSQL("@BranchList", System.Data.SqlDbType.Structured, Branchlist, ParameterDirection.Input);
                param17.Add("@CommonMasterCode", DbType.String, objCommon.CommonMasterCode, ParameterDirection.Input);
                param17.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param17.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETCommonDataListByBranch", ds, tableNames, param17);

                string responseCode = Convert.ToString(param17.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param17.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Common> objCommonList = new List<BusinessLayer.VALRIVEX.BO.Common>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objCommonList.Add(new BusinessLayer.VALRIVEX.BO.Common
                        {
                            CommonMasterValueCode = Convert.ToString(dr["CommonMasterValueCode"])
                            ,
                            CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"])
                        });
                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objCommonList,
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseCommon
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }
    }
}
