/*
 * Reads or updates the app access type for a school and branch through the
 * examptc.ManageAppAccessType stored procedure. "update" sends the new type along with the
 * updating user, branch, school and staff values, while "get" sends only school and branch and
 * leaves the rest null. The procedure's output code and message are copied to the response before
 * any row is read. Its rows become WorkAppAccess objects, wrapped in a single ManageAppAccessBO
 * inside the ResponseAppAccess.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class ManageAppAccess
    {
        /// <summary>
        /// Shared instance handed out by _getInstance, built on first read.
        /// </summary>
        private static ManageAppAccess manageAppAccess;
        /// <summary>
        /// This is a lazy singleton with no lock. ManageAppAccessType builds its list in a local
        /// variable, so concurrent requests do not share it.
        /// </summary>
        public static ManageAppAccess _getInstance
        {

            get
            {
                if (manageAppAccess == null)
                {
                    manageAppAccess = new ManageAppAccess();
                }
                return manageAppAccess;
            }

        }

        public List<WorkAppAccess> objNewAppAccessList { get; set; }

        public ResponseAppAccess ManageAppAccessType(ManageAppAccessBO objNewAppAccess)
        {
            ResponseAppAccess objResponseAppAccess = new ResponseAppAccess();
            try
            {
                Hashtable objConnVariables = new Hashtable();
                CommandExecutor objCmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] objTableName = { "AppAccess" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objNewAppAccess.Action, ParameterDirection.Input);

                if (objNewAppAccess.Action.ToLower() == "update")
                {
                    // All ids here are sent as integers except StaffId, which goes as a string.
                    objSpParameters.Add("@AppAccessType", DbType.Int32, objNewAppAccess.AppAccessType, ParameterDirection.Input);
                    objSpParameters.Add("@UpdatedBy", DbType.Int32, objNewAppAccess.UpdatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objNewAppAccess.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@SchoolId", DbType.Int32, objNewAppAccess.SchoolId, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.String, objNewAppAccess.StaffId, ParameterDirection.Input);
                }
                
                else if (objNewAppAccess.Action.ToLower() == "get")
                {
                    objSpParameters.Add("@SchoolId", DbType.Int32, objNewAppAccess.SchoolId, ParameterDirection.Input);
                    objSpParameters.Add("@AppAccessType", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@UpdatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objNewAppAccess.BranchId, ParameterDirection.Input);
                    // Get sends SchoolId and BranchId as its filters and still passes the client
                    // address; AppAccessType, UpdatedBy and StaffId are sent as null.
                    objSpParameters.Add("@IPAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    objSpParameters.Add("@StaffId", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExec.ExecuteDataSet(CommandType.StoredProcedure, "examptc.ManageAppAccessType", ds, objTableName, objSpParameters);
                string code = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Code and message are set straight after the call, so the response already has
                // them on every later path, including an empty result.
                objResponseAppAccess.responseMessage = message;
                objResponseAppAccess.responseCode = code;

                List<WorkAppAccess> objNewAppAccessList = new List<WorkAppAccess>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objNewAppAccessList.Add(new WorkAppAccess()
                            {
                                AppAccessID = Convert.ToInt32(dr["AppAccessID"]),
                                AppAccessType = Convert.ToInt32(dr["AppAccessType"]),
                                AppAccessDisplayName = Convert.ToString(dr["AppAccessDisplayName"]),
                                BRId = Convert.ToInt32(dr["BRId"]),
                                CompanyCode = Convert.ToString(dr["CompanyCode"])
                            });
                        }

                        // All rows go into one ManageAppAccessBO, so responseObject is a
                        // one-element list while RecordCount gives the row count. For example,
                        // three rows give a list of one item holding three WorkAppAccess entries,
                        // with a count of 3.
                        List<ManageAppAccessBO> list = new List<ManageAppAccessBO>();

                        list.Add(new ManageAppAccessBO()
                        {
                            NewAppAccessList = objNewAppAccessList
                        });

                        objResponseAppAccess.responseCode = code;
                        objResponseAppAccess.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseAppAccess.responseObject = list;
                    }
                    else
                    {
                        // An empty result sets responseObject to null, not an empty list, and
                        // RecordCount to 0.
                        objResponseAppAccess.responseObject = null;
                        objResponseAppAccess.responseCode = code;
                        objResponseAppAccess.RecordCount = 0;
                        objResponseAppAccess.responseMessage = message;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // The catch sets only code and message; RecordCount and responseObject keep
                // whatever they held when the exception was thrown.
                objResponseAppAccess.responseCode = "0";
                objResponseAppAccess.responseMessage = ex.Message;
            }
            return objResponseAppAccess;
        }
    }
}
