/*
 * Creates, updates, fetches or otherwise acts on menu category records through the stored
 * procedure examptc.AddUpdateCreateNewModule, choosing the input parameters by the request's
 * Action. Callers reach one lazily created instance through _getInstance. Rows from the first
 * result table become WorkNewModule items, wrapped in a single CreateNewModuleBO so that
 * responseObject is a one-element list. The procedure's Rcode and Rmessage become the response
 * code and message; on an exception the response carries code "0" and the exception's own message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.SuperAdmin.API
{
    public class CreateNewModule
    {
        /// <summary>
        /// Backing field for the shared instance, created on the first read of _getInstance and
        /// reused afterwards.
        /// </summary>
        private static CreateNewModule createNewModule;
        public static CreateNewModule _getInstance
        {
            get
            {
                if (createNewModule == null)
                {
                    createNewModule = new CreateNewModule();
                }

                return createNewModule;
            }
        }
        /// <summary>
        /// Set on each call to the list of rows mapped by that call.
        /// </summary>
        public List<WorkNewModule> objNewModulelist { get; set; }

        /// <summary>
        /// Unlike the compulsory-field calls, no IP address is sent, and the response code and
        /// message are copied before the rows are checked.
        /// </summary>
        public ResponseNewModuleBO AddUpdateDeactivateNewModule(CreateNewModuleBO objNewModule)
        {
            ResponseNewModuleBO responseobj;
            DataSet dsNewModuleInfo;
            responseobj = new ResponseNewModuleBO();
            try
            {
                Hashtable Tb = new Hashtable();
                Tb = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.ICommandExecutor objCommand = new CommandExecutor((string)Tb["ConnectionString"], true);
                dsNewModuleInfo = new DataSet();
                // Names the first result table, which the mapping below reads as Tables[0].
                String[] Tables = { "MenuCategoryMaster" };
                dal.SpParameters objParam = new SpParameters(RdbmsType.SqlServer);
                objParam.Add("@Action", DbType.String, objNewModule.Action, ParameterDirection.Input);
                // Only "new", "update" and "get" add the detail parameters; any other action sends
                // Action, MenuCategoryMasterId and the outputs, so the procedure has to accept missing inputs.
                if(objNewModule.Action.ToLower() == "new")
                {
                    objParam.Add("@MenuCategoryName", DbType.String, objNewModule.MenuCategoryName, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objNewModule.BranchId, ParameterDirection.Input);
                    // "new" sends a null MenuCategoryMasterId, while "update" sends the request's
                    // id together with the same other fields.
                    objParam.Add("@MenuCategoryMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Icon", DbType.String, objNewModule.Icon, ParameterDirection.Input);
                    objParam.Add("@Priority", DbType.Int32, objNewModule.Priority, ParameterDirection.Input);

                }
                else if(objNewModule.Action.ToLower() == "update")
                {
                    objParam.Add("@MenuCategoryName", DbType.String, objNewModule.MenuCategoryName, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objNewModule.BranchId, ParameterDirection.Input);
                    objParam.Add("@MenuCategoryMasterId", DbType.Int32, objNewModule.MenuCategoryMasterId, ParameterDirection.Input);
                    objParam.Add("@Icon", DbType.String, objNewModule.Icon, ParameterDirection.Input);
                    objParam.Add("@Priority", DbType.Int32, objNewModule.Priority, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objNewModule.Action.ToLower() == "get")
                {
                    // "get" sends MenuCategoryMasterId as its only value; name, branch, icon,
                    // priority and IsActive go as null.
                    objParam.Add("@MenuCategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@MenuCategoryMasterId", DbType.Int32, objNewModule.MenuCategoryMasterId, ParameterDirection.Input);
                    objParam.Add("@Icon", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@Priority", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objParam.Add("@MenuCategoryMasterId", DbType.Int32, objNewModule.MenuCategoryMasterId, ParameterDirection.Input);
                }
                // Output parameters for every action; 0 and "" are starting values read back after
                // the call.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                int retVal;
                retVal = objCommand.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AddUpdateCreateNewModule", dsNewModuleInfo, Tables, objParam);
                String ResCode;
                String ResMessage;
                ResCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                ResMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                // Set right after the call, so every path that finishes without an exception
                // carries the procedure's code and message.
                responseobj.responseMessage = ResMessage;
                responseobj.responseCode = ResCode;
                List<WorkNewModule> newModulelist = new List<WorkNewModule>();
                objNewModulelist = newModulelist;
                if (dsNewModuleInfo != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch
                    // reports code "0" with the exception's message.
                    if (dsNewModuleInfo.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsNewModuleInfo.Tables[0].Rows)
                        {
                            newModulelist.Add(new WorkNewModule
                            {
                                MenuCategoryMasterId = dr["MenuCategoryMasterId"] == null || dr["MenuCategoryMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["MenuCategoryMasterId"].ToString()),
                                BranchId = Convert.ToInt32(dr["Branchid"]),
                                MenuCategoryName = Convert.ToString(dr["MenuCategoryName"]),
                                Priority = dr["Priority"] == null || dr["Priority"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Priority"].ToString()),
                                Icon = Convert.ToString(dr["Icon"]),
                            });
                        }
                        // The rows are wrapped in one CreateNewModuleBO. For example, four rows
                        // give a list with one entry whose NewModulelist holds four items, and
                        // RecordCount 4.
                        List<CreateNewModuleBO> objList = new List<CreateNewModuleBO>();
                        objList.Add(new CreateNewModuleBO
                        {
                            NewModulelist = newModulelist,
                            

                        });
                        responseobj.responseCode = ResCode;
                        responseobj.RecordCount = dsNewModuleInfo.Tables[0].Rows.Count;
                        responseobj.responseObject = objList;
                    }
                    else
                    {
                        // With no rows, responseObject is null rather than an empty list, while
                        // objNewModulelist still holds an empty list.
                        responseobj.responseObject = null;
                        responseobj.responseCode = ResCode;
                        responseobj.RecordCount = 0;
                        responseobj.responseMessage = ResMessage;
                    }
                }
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // Unlike the compulsory-field calls, the exception's own message is passed back to
                // the caller instead of a fixed text.
                responseobj.responseCode = "0";
                responseobj.responseMessage = ex.Message;
            }
            return responseobj;

        }
    }
}
