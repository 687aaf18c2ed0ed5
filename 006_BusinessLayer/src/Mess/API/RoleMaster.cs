/*
 * Saves, updates, lists and toggles roles per branch through the stored procedure
 * Mess.AddUpdateGetRole. AddUpdateGetRoleMaster chooses parameters from the lower-cased Action,
 * maps IsActive text to 1 or 0, runs the procedure, and turns returned rows into RoleMasterBO
 * items carried in responseObject. Roles are filtered by branch only, with no mess parameter.
 * Errors are folded into responseCode "0" instead of being thrown, and callers reach the class
 * through the lazily created _getInstance.
 */
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Web;
using BusinessLayer.CommonClass;


namespace BusinessLayer.Mess.API
{
    public class RoleMaster
    {
        private static RoleMaster roleMaster;
        /// <summary>
        /// Builds the single instance the first time it is read; later reads return the same
        /// object.
        /// </summary>
        public static RoleMaster _getInstance
        {
            get
            {
                if (roleMaster == null)
                {
                    roleMaster = new RoleMaster();
                }
                return roleMaster;
            }
        }
        public List<RoleMasterBO> objRoleMasterBOList { get; set; }

        public ResponseRoleMasterBO AddUpdateGetRoleMaster(RoleMasterBO objRoleMasterBO)
        {
            ResponseRoleMasterBO objResponseBO = new ResponseRoleMasterBO();
            try
            {
                Hashtable htmlmessage = new Hashtable();
                CommandExecutor ie = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "Role Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objRoleMasterBO.Action, ParameterDirection.Input);
                // A null Action throws here and is reported through the catch block.
                if (objRoleMasterBO.Action.ToLower() == "save")
                {
                    sp.Add("@RoleId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RoleName", DbType.String, objRoleMasterBO.RoleName, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRoleMasterBO.BranchId, ParameterDirection.Input);
                    // Any casing of "active" sends 1 and any other text sends 0; a null IsActive
                    // throws.
                    if (objRoleMasterBO.IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@CreatedBy", DbType.Int16, objRoleMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objRoleMasterBO.Action.ToLower() == "get")
                {
                    // Get lists roles for one branch, with every other column sent as NULL.
                    sp.Add("@RoleId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RoleName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRoleMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objRoleMasterBO.Action.ToLower() == "update")
                {
                    // Update keys on RoleId and resends name, branch and status, along with the
                    // address taken at this call.
                    sp.Add("@RoleId", DbType.String, objRoleMasterBO.RoleId, ParameterDirection.Input);
                    sp.Add("@RoleName", DbType.String, objRoleMasterBO.RoleName, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRoleMasterBO.BranchId, ParameterDirection.Input); 
                    if (objRoleMasterBO.IsActive.ToLower() == "active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    sp.Add("@CreatedBy", DbType.Int16, objRoleMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objRoleMasterBO.Action.ToLower() == "changestatus")
                {
                    // Changestatus sends RoleId and branch with the new status, and sends name and
                    // audit fields as NULL.
                    sp.Add("@RoleId", DbType.Int32, objRoleMasterBO.RoleId, ParameterDirection.Input);
                    sp.Add("@RoleName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objRoleMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // This check is case-sensitive: only exactly "Active" gives 1, so lower-case
                    // "active" turns into 0 here, and a null value also gives 0.
                    if (objRoleMasterBO.IsActive == "Active")
                    {
                        sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ie.ExecuteDataSet(CommandType.StoredProcedure, "Mess.AddUpdateGetRole", ds, TableName, sp);
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // This is a local list, not the objRoleMasterBOList property, which this method
                // leaves untouched.
                List<RoleMasterBO> objRoleMasterBOList = new List<RoleMasterBO>();
                if (ds != null)
                {
                    // Mapping reads RoleId, RoleName, BranchId, IsActive and UploadDate by name. A
                    // NULL RoleId or BranchId makes Convert.ToInt32 throw, which ends in the catch
                    // block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objRoleMasterBOList.Add(new RoleMasterBO { 
                                RoleId = Convert.ToInt32(dr["RoleId"]),
                                RoleName = Convert.ToString(dr["RoleName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                        objResponseBO.responseObject = objRoleMasterBOList;
                        // With rows, the procedure's code and message pass through and RecordCount
                        // matches the row count. An empty first table gives code "0" and a fixed
                        // message instead.
                        objResponseBO.responseCode = rCode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseMessage = rMessage;
                    }
                    else
                    {
                        objResponseBO.responseMessage = "Record not exist in database";
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseMessage = rMessage;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Exceptions come back as code "0" with their message.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
    }
}
