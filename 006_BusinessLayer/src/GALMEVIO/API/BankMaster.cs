/*
 * Reads and writes bank records through two stored procedures, Fee.GetBank and Fee.SaveBankMaster,
 * via the dal executor. Both methods send the request's Action and read @Rcode and @Rmessage. They
 * map the first returned table into BankMasterList items and wrap them in a one-element
 * BankMasterBO list. They also store that list on the shared instance's objBankMasterList.
 * Exceptions become responseCode "0" with the exception text.
 */
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using db = dal;
using BusinessLayer.CommonClass;

namespace BusinessLayer.GALMEVIO.API
{
    public class BankMaster
    {
        /// <summary>
        /// Created on the first read of _getInstance and then shared by every caller that uses that
        /// property.
        /// </summary>
        static BankMaster objectBankMaster = null;
        
        public static BankMaster _getInstance
        {
            get
            {
                #region Getinstance
                if (objectBankMaster == null)
                    objectBankMaster = new BankMaster();
                return objectBankMaster;

                #endregion
            }
        }
        /// <summary>
        /// Overwritten by each successful GetBankMaster or SaveBankMaster call. Through the shared
        /// instance it holds whatever list the most recent call mapped.
        /// </summary>
        public List<BankMasterList> objBankMasterList { get; set; }
        public ResponseBankMasterBO GetBankMaster(BankMasterBO objBankMasterBO)
        {
            ResponseBankMasterBO objResponseBO = new ResponseBankMasterBO();
            try
            {
                DataSet dsBankMaster = new DataSet();
                Hashtable hashtable = new Hashtable();

                // Outside a web request HttpContext.Current is null, so this throws and the catch
                // reports it.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dataUserInformation = new DataTable();

                db.CommandExecutor objCommandExecutor = new db.CommandExecutor(connectionString, true);

                String[] arrTableNames = { "BankMaster" };
                db.SpParameters objSpParameter = new db.SpParameters(db.RdbmsType.SqlServer);

                objSpParameter.Add("@Action", DbType.String, objBankMasterBO.Action, ParameterDirection.Input);
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The mapping below reads Tables[0], so a call that yields no table ends in the
                // catch.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetBank", dsBankMaster, arrTableNames, objSpParameter);
                List<BankMasterList> bankMasterList = new List<BankMasterList>();

                string r_code = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string r_msg = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                if (dsBankMaster != null)
                {
                    // A zero-row table still produces an empty, non-null BankMasterList and
                    // RecordCount 0.
                    if (dsBankMaster.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsBankMaster.Tables[0].Rows)
                        {
                            // Convert.ToString turns a DBNull column into "", so a null name comes
                            // back as an empty string.
                            bankMasterList.Add(new BankMasterList
                            {
                                DisplayBankName = Convert.ToString(item["DisplayBankName"]),
                                BankName = Convert.ToString(item["BankName"]),
                            });
                        }
                    }                   

                    List<BankMasterBO> objBankMasters = new List<BankMasterBO>();
                    objBankMasters.Add(new BankMasterBO
                    {
                        BankMasterList = bankMasterList
                    });
                    objBankMasterList = bankMasterList;

                    objResponseBO.responseCode = r_code;
                    // RecordCount counts the rows in the first table, which equals the number of
                    // mapped items.
                    objResponseBO.RecordCount = dsBankMaster.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objBankMasters;
                    objResponseBO.responseMessage = r_msg;
                }
            }
            catch (Exception ex)
            {
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        public ResponseBankMasterBO SaveBankMaster(BankMasterBO objBankMasterBO)
        {
            ResponseBankMasterBO objResponseBO = new ResponseBankMasterBO();
            try
            {
                DataSet dsBankMaster = new DataSet();
                Hashtable hashtable = new Hashtable();

                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dataUserInformation = new DataTable();

                db.CommandExecutor objCommandExecutor = new db.CommandExecutor(connectionString, true);

                String[] arrTableNames = { "BankMaster" };
                db.SpParameters objSpParameter = new db.SpParameters(db.RdbmsType.SqlServer);

                objSpParameter.Add("@Action", DbType.String, objBankMasterBO.Action, ParameterDirection.Input);
                if (objBankMasterBO.Action.ToLower() == "save")
                {
                    objSpParameter.Add("@BankName", DbType.String, objBankMasterBO.BankName, ParameterDirection.Input);
                    objSpParameter.Add("@DisplayBankName", DbType.String, objBankMasterBO.DisplayBankName, ParameterDirection.Input);
                    objSpParameter.Add("@ID", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objBankMasterBO.Action.ToLower() == "update")
                {
                    objSpParameter.Add("@BankName", DbType.String, objBankMasterBO.BankName, ParameterDirection.Input);
                    objSpParameter.Add("@DisplayBankName", DbType.String, objBankMasterBO.DisplayBankName, ParameterDirection.Input);
                    objSpParameter.Add("@ID", DbType.Int32, objBankMasterBO.ID, ParameterDirection.Input);
                }
                else
                {
                    objSpParameter.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@DisplayBankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@ID", DbType.Int32, objBankMasterBO.ID, ParameterDirection.Input);
                }
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The returned rows are read back with their Id as well as both names.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SaveBankMaster", dsBankMaster, arrTableNames, objSpParameter);
                List<BankMasterList> bankMasterList = new List<BankMasterList>();

                string r_code = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string r_msg = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));
                if (dsBankMaster != null)
                {
                    if (dsBankMaster.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsBankMaster.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull Id. That sends the whole call to
                            // the catch even though the procedure has already run.
                            bankMasterList.Add(new BankMasterList
                            {
                                Id = Convert.ToInt32(item["Id"]),
                                DisplayBankName = Convert.ToString(item["DisplayBankName"]),
                                BankName = Convert.ToString(item["BankName"]),
                            });
                        }
                    }
                    List<BankMasterBO> objBankMasters = new List<BankMasterBO>();
                    objBankMasters.Add(new BankMasterBO
                    {
                        BankMasterList = bankMasterList
                    });
                    // This replaces whatever list an earlier call left on the shared instance.
                    objBankMasterList = bankMasterList;

                    objResponseBO.responseCode = r_code;
                    objResponseBO.RecordCount = dsBankMaster.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objBankMasters;
                    objResponseBO.responseMessage = r_msg;
                }
            }
            catch (Exception ex)
            {
                // The response gets "0" and the exception text, and responseObject stays unset.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
    }
 }
