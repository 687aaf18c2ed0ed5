/*
 * Reads and changes unit records through the stored procedure Mess.AddUpdateGetUnit, choosing the
 * parameter values by Action ("get", "update" or "changestatus"). The rows the procedure returns
 * become UnitMasterBO items in a ResponseUnitMasterBO. The connection string comes from the
 * application's "Setting" table, and any exception is returned as responseCode "0" with its
 * message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using System.Configuration;

namespace BusinessLayer.Mess.API
{
    public class UnitMaster
    {
        private static UnitMaster unitMaster;
        /// <summary>
        /// Creates the UnitMaster on first read and returns that same object to every later caller.
        /// </summary>
        public static UnitMaster _getInstance
        {
            get
            {
                if (unitMaster == null)
                {
                    unitMaster = new UnitMaster();
                }
                return unitMaster;
            }
        }
        /// <summary>
        /// This list is shared across requests through the single instance and is not set by
        /// AddUpdateGetMessUnitMaster.
        /// </summary>
        public List<UnitMasterBO> objUnitMasterBOList { get; set; }

        public ResponseUnitMasterBO AddUpdateGetMessUnitMaster(UnitMasterBO objUnitMasterBO)
        {
            ResponseUnitMasterBO objResponseMessUnitMasterBO = new ResponseUnitMasterBO();
            try
            {
                Hashtable htSetting = new Hashtable();
                // This depends on a live web request; without one, or without "Setting", the
                // exception is caught and reported as code "0".
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet dsMessUnitMaster = new DataSet();
                string[] arrTablesMessUnitMaster = { "Unit Master" };

                SpParameters spMessUnitMaster = new SpParameters(RdbmsType.SqlServer);
                // Branches compare a lowercased copy of Action, while the original text is what
                // the procedure receives. A null Action throws here and ends in the catch block.
                spMessUnitMaster.Add("@Action", DbType.String, objUnitMasterBO.Action, ParameterDirection.Input);

                if (objUnitMasterBO.Action.ToLower() == "get")
                {
                    // For "get", only BranchId carries a value, so the procedure receives the
                    // branch filter alone.
                    spMessUnitMaster.Add("@UnitId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@UnitName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@UnitDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@BranchId", DbType.Int32, objUnitMasterBO.BranchId, ParameterDirection.Input);
                    spMessUnitMaster.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objUnitMasterBO.Action.ToLower() == "update")
                {
                    // In this branch UnitId is typed as a string parameter, while changestatus
                    // sends it as Int32.
                    spMessUnitMaster.Add("@UnitId", DbType.String, objUnitMasterBO.UnitId, ParameterDirection.Input);
                    spMessUnitMaster.Add("@UnitName", DbType.String, objUnitMasterBO.UnitName, ParameterDirection.Input);
                    spMessUnitMaster.Add("@UnitDescription", DbType.String, objUnitMasterBO.UnitDescription, ParameterDirection.Input);
                    spMessUnitMaster.Add("@BranchId", DbType.Int32, objUnitMasterBO.BranchId, ParameterDirection.Input);

                    // The comparison ignores case, so "Active" and "ACTIVE" both give 1, and any
                    // other text gives 0. A null IsActive throws at ToLower.
                    if (objUnitMasterBO.IsActive.ToLower() == "active")
                    {
                        spMessUnitMaster.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spMessUnitMaster.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                    spMessUnitMaster.Add("@CreatedBy", DbType.Int16, objUnitMasterBO.CreatedBy, ParameterDirection.Input);
                    // The client IP comes from CommonMethods.GetIPAddress, not from the business
                    // object.
                    spMessUnitMaster.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                 else if (objUnitMasterBO.Action.ToLower() == "changestatus")
                {
                    // Only UnitId, BranchId and the new status carry values; name, description,
                    // creator and IP go as DBNull.
                    spMessUnitMaster.Add("@UnitId", DbType.Int32, objUnitMasterBO.UnitId, ParameterDirection.Input);
                    spMessUnitMaster.Add("@UnitName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@UnitDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@BranchId", DbType.Int32, objUnitMasterBO.BranchId, ParameterDirection.Input);
                    spMessUnitMaster.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    spMessUnitMaster.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // This comparison is case-sensitive, unlike the update branch, so "active"
                    // gives 0 here. A null IsActive also gives 0 instead of throwing.
                    if (objUnitMasterBO.IsActive == "Active")
                    {
                        spMessUnitMaster.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spMessUnitMaster.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                // An Action other than the three above sends only @Action and these two outputs.
                spMessUnitMaster.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spMessUnitMaster.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetUnit", dsMessUnitMaster, arrTablesMessUnitMaster, spMessUnitMaster);

                string Rcode = Convert.ToString((spMessUnitMaster.GetOutputParamValue("@Rcode")));
                string Rmessage = Convert.ToString((spMessUnitMaster.GetOutputParamValue("@Rmessage")));

                // This local list hides the property of the same name, so the shared property
                // keeps whatever it held before.
                List<UnitMasterBO> objUnitMasterBOList = new List<UnitMasterBO>();
                if (dsMessUnitMaster != null)
                {
                    // With zero rows the response is code "0" with a fixed message, and whatever
                    // @Rcode and @Rmessage returned are ignored.
                    if (dsMessUnitMaster.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsMessUnitMaster.Tables[0].Rows)
                        {
                            // UnitId and BranchId throw on DBNull and fail the whole call into the
                            // catch block. Text columns such as UploadDate become empty strings
                            // instead.
                            objUnitMasterBOList.Add(new UnitMasterBO()
                            {
                                UnitId = Convert.ToInt32(dr["UnitId"]),
                                UnitName = Convert.ToString(dr["UnitName"]),
                                UnitDescription = Convert.ToString(dr["UnitDescription"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                        objResponseMessUnitMasterBO.responseObject = objUnitMasterBOList;
                        objResponseMessUnitMasterBO.responseCode = Rcode;
                        // RecordCount matches the number of UnitMasterBO items built from the
                        // table.
                        objResponseMessUnitMasterBO.RecordCount = dsMessUnitMaster.Tables[0].Rows.Count;
                        objResponseMessUnitMasterBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        objResponseMessUnitMasterBO.responseMessage = "Record not exist in database";
                        objResponseMessUnitMasterBO.RecordCount = 0;
                        objResponseMessUnitMasterBO.responseCode = "0";
                    }
                }
                else
                {
                    // Unlike the zero-row case, this branch passes the procedure's @Rmessage
                    // through while still forcing code "0".
                    objResponseMessUnitMasterBO.responseMessage = Rmessage;
                    objResponseMessUnitMasterBO.RecordCount = 0;
                    objResponseMessUnitMasterBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Any exception leaves responseObject unset and returns code "0" with the
                // exception's message.
                objResponseMessUnitMasterBO.responseCode = "0";
                objResponseMessUnitMasterBO.responseMessage = ex.Message;
                objResponseMessUnitMasterBO.RecordCount = 0;
            }
            return objResponseMessUnitMasterBO;
        }
    }
}
