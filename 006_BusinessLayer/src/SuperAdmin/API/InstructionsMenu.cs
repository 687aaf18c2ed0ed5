/*
 * Fetches menu entries for instructions through the SuperAdmin.GetMenuForInstructions stored
 * procedure and returns them in a ResponseInstructionsMenuBO. Only the "get" action adds a
 * CategoryId filter; the return code and message come back as output parameters. Rows are mapped
 * into InstructionsMenuBO objects, and the same list is also stored on the shared instance's
 * objInstructionsMenuBOList property.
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
    public class InstructionsMenu
    {
        /// <summary>
        /// Shared instance returned by _getInstance, created on first read without locking, so
        /// every caller works against the same object and its list property.
        /// </summary>
        private static InstructionsMenu instructionsMenu;

        public static InstructionsMenu _getInstance
        {
            get
            {
                if (instructionsMenu == null)
                {
                    instructionsMenu = new InstructionsMenu();
                }
                return instructionsMenu;
            }
        }

        public List<InstructionsMenuBO> objInstructionsMenuBOList { get; set; }

        public ResponseInstructionsMenuBO GetInstructionsMenu(InstructionsMenuBO objInstructionsMenuBO)
        {
            ResponseInstructionsMenuBO objResponseInstructionsMenuBO = new ResponseInstructionsMenuBO();
            try
            {
                Hashtable objConnVariables = new Hashtable();
                CommandExecutor objCmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] objTableName = { "Instruction Menu" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objInstructionsMenuBO.Action, ParameterDirection.Input);

                // Any other Action sends no @CategoryId, only @Action and the output parameters.
                if (objInstructionsMenuBO.Action.ToLower() == "get")
                {
                    objSpParameters.Add("@CategoryId", DbType.Int32, objInstructionsMenuBO.CategoryId, ParameterDirection.Input);
                }
                
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GetMenuForInstructions", ds, objTableName, objSpParameters);
                string code = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<InstructionsMenuBO> objMenuList = new List<InstructionsMenuBO>();
                // The property and the local variable point at one list, so rows added below also
                // show through the property. Because the instance is shared, the property holds
                // the list from the most recent call by any caller.
                objInstructionsMenuBOList = objMenuList;

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull MenuId or CategoryId makes Convert.ToInt32 throw, which
                            // ends in the catch block with code "0".
                            objMenuList.Add(new InstructionsMenuBO()
                            {
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                IsActive = Convert.ToString(dr["IsActive"])
                            });
                        }
                        objResponseInstructionsMenuBO.responseObject = objMenuList;
                        objResponseInstructionsMenuBO.responseCode = code;
                        objResponseInstructionsMenuBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseInstructionsMenuBO.responseMessage = message;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message are replaced by a fixed
                        // "0" code and a not-found message.
                        objResponseInstructionsMenuBO.responseMessage = "Record not exist in database";
                        objResponseInstructionsMenuBO.RecordCount = 0;
                        objResponseInstructionsMenuBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseInstructionsMenuBO.responseMessage = message;
                    objResponseInstructionsMenuBO.RecordCount = 0;
                    objResponseInstructionsMenuBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing HttpContext or a null Action, is reported as
                // code "0" with its message.
                objResponseInstructionsMenuBO.responseCode = "0";
                objResponseInstructionsMenuBO.responseMessage = ex.Message;
                objResponseInstructionsMenuBO.RecordCount = 0;
            }
            return objResponseInstructionsMenuBO;
        }
    }
}
