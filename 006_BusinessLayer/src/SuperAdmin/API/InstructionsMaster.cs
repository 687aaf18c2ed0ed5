/*
 * Sends one instruction-master request to the SuperAdmin.SaveUpdateGetInstructions stored
 * procedure and maps the single result set it returns into InstructionsMasterBO objects. Action,
 * compared in lower case, decides which of nine parameters carry values and which are sent as
 * DBNull; each recognised branch sends all nine. The return code and message always follow as
 * output parameters. The procedure's rows, code and message are copied into a
 * ResponseInstructionsMasterBO, and any exception becomes code "0" with its message instead of
 * reaching the caller.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using BusinessLayer.SuperAdmin.BO;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class InstructionsMaster
    {
        /// <summary>
        /// Shared instance returned by _getInstance, created on first access and kept afterwards.
        /// </summary>
        private static InstructionsMaster instructionsMaster;

        /// <summary>
        /// This is a lazy singleton with no lock. Each call builds its own result list rather than
        /// filling the shared list property.
        /// </summary>
        public static InstructionsMaster _getInstance
        {
            get
            {
                if (instructionsMaster == null)
                {
                    instructionsMaster = new InstructionsMaster();
                }
                return instructionsMaster;
            }
        }

        /// <summary>
        /// SaveUpdateGetInstructionsMaster neither reads nor writes this property; results travel
        /// only in the returned response.
        /// </summary>
        public List<InstructionsMasterBO> objInstructionsMasterBOList { get; set; }

        public ResponseInstructionsMasterBO SaveUpdateGetInstructionsMaster(InstructionsMasterBO objInstructionsMasterBO)
        {
            ResponseInstructionsMasterBO objResponseInstructionsMasterBO = new ResponseInstructionsMasterBO();
            try
            {
                Hashtable objConnVariables = new Hashtable();
                // The connection string is read from the application-level settings Hashtable on
                // every call, which needs a live HttpContext.
                CommandExecutor objCmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // One name for the single result set read below.
                string[] objTableName = { "Instruction Master"};

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objInstructionsMasterBO.Action, ParameterDirection.Input);

                if (objInstructionsMasterBO.Action.ToLower() == "save")
                {
                    // Save sends a null id so the procedure has no existing record to target. The
                    // update branch below sends the caller's id instead; apart from that, the two
                    // branches send the same values.
                    objSpParameters.Add("@InstructionsMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, objInstructionsMasterBO.Instructions, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, objInstructionsMasterBO.FilePath, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, objInstructionsMasterBO.InstructionType, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsMasterBO.CategoryId, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, objInstructionsMasterBO.MenuId, ParameterDirection.Input);

                    // Because the value is lower-cased first, "Active", "active" and "ACTIVE" all
                    // map to 1. Anything else, including an empty string, maps to 0.
                    if (objInstructionsMasterBO.IsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                    objSpParameters.Add("@CreatedBy", DbType.String, objInstructionsMasterBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objInstructionsMasterBO.Action.ToLower() == "get")
                {
                    // Get sends only CategoryId and MenuId, the values the procedure can filter
                    // on; every write field is sent as null.
                    objSpParameters.Add("@InstructionsMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsMasterBO.CategoryId, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, objInstructionsMasterBO.MenuId, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objInstructionsMasterBO.Action.ToLower() == "update")
                {
                    objSpParameters.Add("@InstructionsMasterId", DbType.Int32, objInstructionsMasterBO.InstructionsMasterId, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, objInstructionsMasterBO.Instructions, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, objInstructionsMasterBO.FilePath, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, objInstructionsMasterBO.InstructionType, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsMasterBO.CategoryId, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, objInstructionsMasterBO.MenuId, ParameterDirection.Input);

                    if (objInstructionsMasterBO.IsActive.ToLower() == "active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                    objSpParameters.Add("@CreatedBy", DbType.String, objInstructionsMasterBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objInstructionsMasterBO.Action.ToLower() == "changestatus")
                {
                    // changestatus sends only the id and the new flag. Unlike get, it sends
                    // CategoryId and MenuId as null.
                    objSpParameters.Add("@InstructionsMasterId", DbType.Int32, objInstructionsMasterBO.InstructionsMasterId, ParameterDirection.Input);
                    objSpParameters.Add("@Instructions", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@InstructionType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@MenuId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // This comparison is case-sensitive, so only exactly "Active" sends 1 and
                    // "active" sends 0. A null IsActive also sends 0 rather than throwing.
                    if (objInstructionsMasterBO.IsActive == "Active")
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // These are added after every branch, so the code and message come back whatever
                // the Action.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetInstructions", ds, objTableName, objSpParameters);
                // The Int16 code comes back as text, so 1 becomes "1"; a null output becomes an
                // empty string.
                string code = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<InstructionsMasterBO> objInstructionsMasterBOList = new List<InstructionsMasterBO>();

                if (ds != null)
                {
                    // An empty first result set keeps the procedure's own code and message, so a
                    // successful write that returns no rows still reports its outcome.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull in any of the three integer columns makes Convert.ToInt32
                            // throw, and the whole call then reports code "0". DBNull text columns
                            // become empty strings, and IsActive and UploadDate are kept as text.
                            objInstructionsMasterBOList.Add(new InstructionsMasterBO()
                            {
                                InstructionsMasterId = Convert.ToInt32(dr["InstructionsMasterId"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                InstructionType = Convert.ToString(dr["InstructionType"]),
                                Instructions = Convert.ToString(dr["Instructions"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                        objResponseInstructionsMasterBO.responseObject = objInstructionsMasterBOList;
                        objResponseInstructionsMasterBO.responseCode = code;
                        // RecordCount equals the number of rows mapped; for example, four rows
                        // give four objects and a count of 4.
                        objResponseInstructionsMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseInstructionsMasterBO.responseMessage = message;
                    }
                    else
                    {
                        objResponseInstructionsMasterBO.responseMessage = message;
                        objResponseInstructionsMasterBO.RecordCount = 0;
                        objResponseInstructionsMasterBO.responseCode = code;
                    }
                }
                else
                {
                    objResponseInstructionsMasterBO.responseMessage = message;
                    objResponseInstructionsMasterBO.RecordCount = 0;
                    objResponseInstructionsMasterBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Every failure uses code "0". responseObject stays unset, because it is only
                // assigned after all rows map successfully.
                objResponseInstructionsMasterBO.responseCode = "0";
                objResponseInstructionsMasterBO.responseMessage = ex.Message;
                objResponseInstructionsMasterBO.RecordCount = 0;
            }
            return objResponseInstructionsMasterBO;
        }
    }
}
