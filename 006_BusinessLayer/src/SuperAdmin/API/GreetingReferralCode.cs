/*
 * Wraps two SQL Server stored procedures for greeting referral codes. Each method copies fields
 * from a GreetingReferralCodeBO into named procedure parameters and runs the procedure through
 * CommandExecutor, using a connection string read from the application-wide "Setting" Hashtable.
 * It then maps the first result table back into GreetingReferralCodeBO objects inside a
 * ResponseGreetingReferralCodeBO. GetGreetingReferralCode passes the caller's fields straight
 * through, while GetGreetingReferralCode_V1 picks the fields to send by the lower-cased Action and
 * nulls the rest. Both methods store the list they build on the one instance returned by
 * _getInstance, and both turn any exception into code "0" with the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.SuperAdmin.BO;
using static System.Net.Mime.MediaTypeNames;
using BusinessLayer.CommonClass;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class GreetingReferralCode
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the property is first read.
        /// </summary>
        static GreetingReferralCode greetingReferralCode;

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read,
        /// so the list properties below live on one object shared by every caller of _getInstance.
        /// </summary>
        public static GreetingReferralCode _getInstance
        {
            get
            {
                if (greetingReferralCode == null)
                {
                    greetingReferralCode = new GreetingReferralCode();

                }
                return greetingReferralCode;
            }
        }


        /// <summary>
        /// Each call to either method replaces this with a new list before any rows are read. After
        /// a call it holds that call's rows, stays empty when no rows came back, or keeps the rows
        /// added so far if a conversion failed partway through.
        /// </summary>
        public List<GreetingReferralCodeBO> objGreetingReferralCodeBOList { get; set; }
        public List<GreetingReferralCodeBO> objGreetingReferralCodeImagesList { get; set; }

        /// <summary>
        /// Sends every field of the request to [Greeting].[GreetingsTbReffer] whatever the Action
        /// is, so the procedure decides which ones matter; Action is passed exactly as given,
        /// without lower-casing.
        /// </summary>
        public ResponseGreetingReferralCodeBO GetGreetingReferralCode(GreetingReferralCodeBO objGreetingReferralCodeBO)
        {
            ResponseGreetingReferralCodeBO objResponse = new ResponseGreetingReferralCodeBO();
            try
            {
                Hashtable htprop = new Hashtable();
                // The connection string comes from the Hashtable stored under
                // Application["Setting"]. With no current HTTP request, or no "Setting" entry,
                // this line throws and the catch below reports the failure.
                CommandExecutor cmdEearly = new CommandExecutor(System.Convert.ToString(((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet dsEarly = new DataSet();
                // The name goes to ExecuteDataSet along with the data set, but the rows are read
                // later by index 0, not by this name.
                string[] TableName = { "tblGreetingReferralCode" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, objGreetingReferralCodeBO.Action, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.Int32, objGreetingReferralCodeBO.SchoolId, ParameterDirection.Input);
                parameters.Add("@RefferBranchId", DbType.Int32, objGreetingReferralCodeBO.RefferBranchId, ParameterDirection.Input);
                parameters.Add("@RefferId", DbType.Int32, objGreetingReferralCodeBO.RefferId, ParameterDirection.Input);
                parameters.Add("@RefferCode", DbType.String, objGreetingReferralCodeBO.RefferCode, ParameterDirection.Input);
                parameters.Add("@HashTag", DbType.String, objGreetingReferralCodeBO.HashTag, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters, so their values can only be read
                // back after ExecuteDataSet has run.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdEearly.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[GreetingsTbReffer]", dsEarly, TableName, parameters);

                // Rcode is declared Int16, so a returned 1 becomes the string "1" here. These two
                // values are returned whether or not any rows came back.
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // The local list and the property point to the same object, so rows added below
                // also show up in objGreetingReferralCodeBOList.
                List<GreetingReferralCodeBO> objGreetingReferralCodeBOList = new List<GreetingReferralCodeBO>();
                this.objGreetingReferralCodeBOList = objGreetingReferralCodeBOList;
                if (dsEarly != null)
                {
                    // Tables[0] is the first result set; if the procedure produced none, this
                    // indexer throws and the catch takes over.
                    if (dsEarly.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEarly.Tables[0].Rows)
                        {
                            // Every named column must be present in the row. Convert.ToInt32
                            // throws on a DBNull id, while Convert.ToString turns a DBNull code or
                            // hash tag into an empty string.
                            objGreetingReferralCodeBOList.Add(new GreetingReferralCodeBO()
                            {
                                RefferId = Convert.ToInt32(dr["RefferId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                RefferBranchId = Convert.ToInt32(dr["RefferBranchId"]),
                                RefferCode = Convert.ToString(dr["RefferCode"]),
                                HashTag = Convert.ToString(dr["HashTag"]),
                            });

                        }
                        objResponse.responseObject = objGreetingReferralCodeBOList;
                        objResponse.responseCode = responseCode;
                        // RecordCount equals the list length; for example, 3 rows give 3 objects
                        // and RecordCount 3.
                        objResponse.RecordCount = dsEarly.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message still go back, and
                        // responseObject is left unassigned.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Code "0" and RecordCount 0 cover any exception, whether it came from reading
                // settings, running the procedure or converting a row; responseObject is not set
                // here.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }

        /// <summary>
        /// Calls [Greeting].[GreetingsTbReffer_V1]. Unlike GetGreetingReferralCode, it sends each
        /// field only for the actions that use it and DBNull for the rest, and it adds IsActive,
        /// CreatedBy, CreatedOn and the caller's IP address.
        /// </summary>
        public ResponseGreetingReferralCodeBO GetGreetingReferralCode_V1(GreetingReferralCodeBO objGreetingReferralCodeBO)
        {
            ResponseGreetingReferralCodeBO objResponse = new ResponseGreetingReferralCodeBO();
            try
            {
                Hashtable htprop = new Hashtable();
                CommandExecutor cmdEearly = new CommandExecutor(System.Convert.ToString(((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet dsEarly = new DataSet();
                string[] TableName = { "tblGreetingReferralCode" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, objGreetingReferralCodeBO.Action, ParameterDirection.Input);
                // Action is compared after ToLower, so "Save" and "SAVE" both match "save", while
                // @Action still carries the original casing. A null Action throws here and ends in
                // the catch.
                if (objGreetingReferralCodeBO.Action.ToLower() == "save" || objGreetingReferralCodeBO.Action.ToLower() == "update")
                {
                    if (objGreetingReferralCodeBO.Action.ToLower() == "save")
                    {
                        // A save sends a null RefferId, so any RefferId the caller set is ignored;
                        // an update passes the caller's value instead.
                        parameters.Add("@RefferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@RefferId", DbType.Int32, objGreetingReferralCodeBO.RefferId, ParameterDirection.Input);
                    }

                    parameters.Add("@RefferBranchId", DbType.Int32, objGreetingReferralCodeBO.RefferBranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objGreetingReferralCodeBO.SchoolId, ParameterDirection.Input);
                    parameters.Add("@RefferCode", DbType.String, objGreetingReferralCodeBO.RefferCode, ParameterDirection.Input);
                    parameters.Add("@HashTag", DbType.String, objGreetingReferralCodeBO.HashTag, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, objGreetingReferralCodeBO.IsActive, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, objGreetingReferralCodeBO.CreatedBy, ParameterDirection.Input);
                    // No branch of this method passes a date, so CreatedOn always goes to the
                    // procedure as null.
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objGreetingReferralCodeBO.Action.ToLower() == "delete")
                {
                    // A delete passes only the id, the branch id and IsActive from the caller, and
                    // everything else is null.
                    parameters.Add("@RefferId", DbType.Int32, objGreetingReferralCodeBO.RefferId, ParameterDirection.Input);
                    parameters.Add("@RefferBranchId", DbType.Int32, objGreetingReferralCodeBO.RefferBranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@HashTag", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, objGreetingReferralCodeBO.IsActive, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objGreetingReferralCodeBO.Action.ToLower() == "get")
                {
                    // get passes only RefferBranchId from the caller; every other input is null.
                    parameters.Add("@RefferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferBranchId", DbType.Int32, objGreetingReferralCodeBO.RefferBranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@HashTag", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objGreetingReferralCodeBO.Action.ToLower() == "getbyuser")
                {
                    // getbyuser sends the same as get, except that CreatedBy carries the caller's
                    // value.
                    parameters.Add("@RefferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferBranchId", DbType.Int32, objGreetingReferralCodeBO.RefferBranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@HashTag", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, objGreetingReferralCodeBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else {
                    parameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferBranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@RefferCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@HashTag", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // This is added after the branches, so every action sends the caller's IP address.
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);                
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdEearly.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[GreetingsTbReffer_V1]", dsEarly, TableName, parameters);

                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<GreetingReferralCodeBO> objGreetingReferralCodeBOList = new List<GreetingReferralCodeBO>();
                this.objGreetingReferralCodeBOList = objGreetingReferralCodeBOList;
                if (dsEarly != null)
                {
                    if (dsEarly.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEarly.Tables[0].Rows)
                        {
                            // Rows here must also carry BranchName, IsActive, CreatedBy,
                            // CreatedOn, UpdatedBy and UpdatedOn. A DBNull IsActive makes
                            // Convert.ToInt32 throw, while DBNull text or date columns become
                            // empty strings.
                            objGreetingReferralCodeBOList.Add(new GreetingReferralCodeBO()
                            {
                                RefferId = Convert.ToInt32(dr["RefferId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                RefferBranchId = Convert.ToInt32(dr["RefferBranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                RefferCode = Convert.ToString(dr["RefferCode"]),
                                HashTag = Convert.ToString(dr["HashTag"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"])
                            });

                        }
                        objResponse.responseObject = objGreetingReferralCodeBOList;
                        objResponse.responseCode = responseCode;
                        // For example, a get that returns 2 rows for a branch yields 2 objects and
                        // RecordCount 2.
                        objResponse.RecordCount = dsEarly.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures look the same as in GetGreetingReferralCode: code "0", count 0 and the
                // exception's own text.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;

            }
            return objResponse;
        }

    }
}
