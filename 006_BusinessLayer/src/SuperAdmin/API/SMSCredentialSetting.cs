/*
 * Saves, updates, switches the active flag of, or lists SMS credential records through one stored
 * procedure, SuperAdmin.prSaveUpdateGetSMSAPICredential, chosen by the request's Action.
 * SaveUpdateGetSMSSetting builds a parameter set whose contents depend on the action and runs the
 * procedure into a DataSet. It then reads back the @Rcode and @Rmessage output values and maps the
 * first result table into SMSCredentialSettingList items. Callers reach the method through a
 * lazily created shared instance. Exceptions are not thrown to the caller; they become a response
 * with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    public class SMSCredentialSetting
    {
        private static SMSCredentialSetting sMSCredentialSetting;
        /// <summary>
        /// Created on first access and reused after that, so every caller shares one
        /// SMSCredentialSetting object.
        /// </summary>
        public static SMSCredentialSetting _getInstance
        {
            get
            {
                if (sMSCredentialSetting == null)
                {
                    sMSCredentialSetting = new SMSCredentialSetting();
                }
                return sMSCredentialSetting;
            }
        }
        public List<SMSCredentialSettingList> objSMSCredentialSettingList { get; set; }
        public ResponseSMSCredentialSettingBO SaveUpdateGetSMSSetting(SMSCredentialSettingBO objSMSCredentialSettingBO)
        {
            ResponseSMSCredentialSettingBO response = new ResponseSMSCredentialSettingBO();
            DataSet dataSet = new DataSet();
            try
            {
                System.Collections.Hashtable hst = new System.Collections.Hashtable();
                // The connection string comes from the application-level "Setting" hashtable.
                // Outside an ASP.NET request HttpContext.Current is null, so this line throws and
                // the catch returns code "0".
                CommandExecutor cmdExecuter = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet StudentData = new DataSet();
                string[] TableName = { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objSMSCredentialSettingBO.Action, ParameterDirection.Input);
                // @IpAddress is the value from CommonMethods.GetIPAddress(). It is added for every
                // action, before the action-specific parameters.
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                string tokenKey = "";
                string senderId = "";
                string userName = "";
                string Password = "";
                int BranchId = 0;
                string IsActive = "";
                int SchoolId = 0;
                int Id = 0;
                // A null Action throws at ToLower and the call ends in the catch block with code
                // "0".
                if ((objSMSCredentialSettingBO.Action.ToLower()) == "save")
                {
                    // Each item overwrites the locals, so only the last item in the list is sent.
                    // An empty list leaves the defaults: empty strings, zero ids, and IsActive ""
                    // which maps to 0. A null list throws into the catch.
                    foreach (SMSCredentialSettingList data in objSMSCredentialSettingBO.sMSCredentialSettingList)
                    {
                        tokenKey = data.tokenKey;
                        senderId = data.senderId;
                        userName = data.userName;
                        Password = data.Password;
                        BranchId = data.BranchId;
                        IsActive = data.IsActive;
                        SchoolId = data.SchoolId;
                    }
                    // Save passes a null @Id. Only the update and changestatus branches send the
                    // item's Id.
                    parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@TokenKey", DbType.String, tokenKey, ParameterDirection.Input);
                    parameters.Add("@Password", DbType.String, Password, ParameterDirection.Input);
                    parameters.Add("@SenderId", DbType.String, senderId, ParameterDirection.Input);
                    parameters.Add("@UserName", DbType.String, userName, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, SchoolId, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    parameters.Add("@CreateBy", DbType.Int32, objSMSCredentialSettingBO.createdBy, ParameterDirection.Input);
                    // Status text becomes an integer flag. "Active" in any letter case gives 1.
                    // Anything else gives 0, including "Inactive" or the empty default.
                    if (IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if ((objSMSCredentialSettingBO.Action.ToLower()) == "update")
                {
                    // Uses the same last-item-wins copy as save, and also copies the record Id.
                    // With an empty list, @Id is sent as 0.
                    foreach (SMSCredentialSettingList data in objSMSCredentialSettingBO.sMSCredentialSettingList)
                    {
                        tokenKey = data.tokenKey;
                        senderId = data.senderId;
                        userName = data.userName;
                        Password = data.Password;
                        BranchId = data.BranchId;
                        IsActive = data.IsActive;
                        SchoolId = data.SchoolId;
                        Id = data.Id;
                    }
                    parameters.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    parameters.Add("@tokenKey", DbType.String, tokenKey, ParameterDirection.Input);
                    parameters.Add("@senderId", DbType.String, senderId, ParameterDirection.Input);
                    parameters.Add("@userName", DbType.String, userName, ParameterDirection.Input);
                    parameters.Add("@Password", DbType.String, Password, ParameterDirection.Input);
                    parameters.Add("@schoolId", DbType.Int32, SchoolId, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    parameters.Add("@CreateBy", DbType.Int32, objSMSCredentialSettingBO.createdBy, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if ((objSMSCredentialSettingBO.Action.ToLower()) == "changestatus")
                {
                    // Only IsActive and Id are read from the items. Every other value parameter
                    // below is sent as database null, so the procedure receives just the id and
                    // the new flag.
                    foreach (SMSCredentialSettingList data in objSMSCredentialSettingBO.sMSCredentialSettingList)
                    {
                        IsActive = data.IsActive;
                        Id = data.Id;
                    }
                    parameters.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    parameters.Add("@tokenKey", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@senderId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@userName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Password", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@schoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        parameters.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);

                    }
                    else
                    {
                        parameters.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }

                }
                else if ((objSMSCredentialSettingBO.Action.ToLower()) == "get")
                {
                    // Get sends every record field as database null. The only real values passed
                    // are @Action, @IpAddress, @ClientId and @ApiKey.
                    parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@tokenKey", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@senderId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UserName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Password", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreateBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    
                }
                // @ClientId and @ApiKey come from the request object itself, not from its list,
                // and are sent whatever the action.
                parameters.Add("@ClientId", DbType.String, objSMSCredentialSettingBO.ClientId, ParameterDirection.Input);
                parameters.Add("@ApiKey", DbType.String, objSMSCredentialSettingBO.ApiKey, ParameterDirection.Input);
                // The outputs are declared last. Their values can only be read after
                // ExecuteDataSet has run the procedure.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.prSaveUpdateGetSMSAPICredential", dataSet, TableName, parameters);
                // The Int16 code is turned into text, e.g. an output of 1 becomes "1".
                var responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<SMSCredentialSettingList> objSMSCredentialSettingList = new List<SMSCredentialSettingList>();
                if (dataSet != null)
                {
                    // If the procedure returns no result table, indexing Tables[0] throws and the
                    // catch reports code "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Text columns holding database null become empty strings through
                            // Convert.ToString. A null BranchId, SchoolId or Id, however, makes
                            // Convert.ToInt32 throw and fails the whole call into the catch block.
                            objSMSCredentialSettingList.Add(new SMSCredentialSettingList()
                            {
                                tokenKey = Convert.ToString(dr["tokenKey"]),
                                senderId= Convert.ToString(dr["senderId"]),
                                ApiKey= Convert.ToString(dr["ApiKey"]),
                                ClientId= Convert.ToString(dr["ClientId"]),
                                userName= Convert.ToString(dr["userName"]),
                                Password= Convert.ToString(dr["Password"]),
                                IsActive= Convert.ToString(dr["IsActive"]),
                                BranchId= Convert.ToInt32(dr["BranchId"]),
                                SchoolId= Convert.ToInt32(dr["SchoolId"]),
                                Id= Convert.ToInt32(dr["Id"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                SchoolName = Convert.ToString(dr["SchoolName"]),

                            });
                        }
                        // In this branch, all mapped rows are wrapped in a single
                        // SMSCredentialSettingBO, so responseObject has exactly one element whose
                        // list holds every row.
                        var r = new List<SMSCredentialSettingBO>();
                        r.Add(new SMSCredentialSettingBO()
                        {
                            sMSCredentialSettingList = objSMSCredentialSettingList,
                            
                        });
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        // RecordCount is the first table's row count, e.g. three credential rows
                        // give 3.
                        response.RecordCount = dataSet.Tables[0].Rows.Count;
                        response.responseObject = r;
                    }
                    else
                    {
                        // When the first table is empty, the response gets code "0" and a fixed
                        // message instead of the procedure's own code and message.
                        response.responseMessage = "Recorc not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }

            }
            catch (Exception exp)
            {
                StackTrace st = new StackTrace();
                // Nothing is rethrown. The caller gets code "0" and the exception message, while
                // RecordCount keeps its default.
                response.responseCode = "0";
                response.responseMessage = exp.Message;
            }
            return response;
        }
    }
}
