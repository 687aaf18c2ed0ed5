/*
 * Runs the [Greeting].[GreetingsCustomCard] stored procedure for custom greeting cards and turns
 * its first result table into GreetingsCustomCardBO objects. AddUpdateGetGreetingsCustomCard
 * chooses parameter values from the lower-cased Action: save and update send the card fields,
 * delete sends only CustomCardId, and any other action sends CustomCardId with the rest null. The
 * connection string is read from the application-wide "Setting" Hashtable, and the built list is
 * kept on the single instance returned by _getInstance. The procedure's output code and message
 * come back in a ResponseGreetingsCustomCardBO, and any exception gives code "0".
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
    public class GreetingsCustomCard
    {
        /// <summary>
        /// Stays null until _getInstance is first read.
        /// </summary>
        static GreetingsCustomCard greetingsCustomCard;

        /// <summary>
        /// Builds the instance on first access and hands every later caller the same object, so
        /// objGreetingsCustomCardBOList is shared between them.
        /// </summary>
        public static GreetingsCustomCard _getInstance
        {
            get
            {
                if (greetingsCustomCard == null)
                {
                    greetingsCustomCard = new GreetingsCustomCard();

                }
                return greetingsCustomCard;
            }
        }


        /// <summary>
        /// Set to a fresh list on each call, before the rows are read, so it reflects only the
        /// latest call.
        /// </summary>
        public List<GreetingsCustomCardBO> objGreetingsCustomCardBOList { get; set; }

        /// <summary>
        /// Null or blank fields are sent for whatever the action does not use. Unlike the referral
        /// code calls, this hides the exception text.
        /// </summary>
        public ResponseGreetingsCustomCardBO AddUpdateGetGreetingsCustomCard(GreetingsCustomCardBO objGreetingsCustomCardBO)
        {
            ResponseGreetingsCustomCardBO objResponse = new ResponseGreetingsCustomCardBO();
            try
            {
                Hashtable htprop = new Hashtable();
                // Needs a current HTTP request and an Application["Setting"] Hashtable; without
                // them this throws, and the catch replaces the error with a fixed message.
                CommandExecutor cmdEearly = new CommandExecutor(System.Convert.ToString(((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet dsEarly = new DataSet();
                // This name is passed to ExecuteDataSet, but the rows are later read by index 0,
                // not by name.
                string[] TableName = { "Greetings Custom Card" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Action", DbType.String, objGreetingsCustomCardBO.Action, ParameterDirection.Input);
                // Matching uses ToLower, so "Update" and "update" take the same path; a null
                // Action throws here and ends in the catch.
                if (objGreetingsCustomCardBO.Action.ToLower() == "save" || objGreetingsCustomCardBO.Action.ToLower() == "update")
                {
                    if (objGreetingsCustomCardBO.Action.ToLower() == "save")
                    {
                        // A save ignores the caller's CustomCardId and sends null, while an update
                        // passes the caller's id.
                        parameters.Add("@CustomCardId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@CustomCardId", DbType.Int32, objGreetingsCustomCardBO.CustomCardId, ParameterDirection.Input);
                    }
                    
                    parameters.Add("@BranchId", DbType.Int32, objGreetingsCustomCardBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objGreetingsCustomCardBO.SchoolId, ParameterDirection.Input);
                    parameters.Add("@CustomCardName", DbType.String, objGreetingsCustomCardBO.CustomCardName, ParameterDirection.Input);
                    parameters.Add("@CustomCardImage", DbType.String, objGreetingsCustomCardBO.CustomCardImage, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, objGreetingsCustomCardBO.IsActive, ParameterDirection.Input);
                    // CreatedOn and UpdatedOn are never filled from the request; both go out as
                    // null even on save and update.
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, objGreetingsCustomCardBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UpdatedBy", DbType.String, objGreetingsCustomCardBO.UpdatedBy, ParameterDirection.Input);
                }
                else if (objGreetingsCustomCardBO.Action.ToLower() == "delete")
                {
                    // A delete sends only the card id; every other input is null.
                    parameters.Add("@CustomCardId", DbType.Int32, objGreetingsCustomCardBO.CustomCardId, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CustomCardName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CustomCardImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every action other than save, update and delete, such as a get or an unknown
                    // word, lands here and sends only CustomCardId with the rest null.
                    parameters.Add("@CustomCardId", DbType.Int32, objGreetingsCustomCardBO.CustomCardId, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CustomCardName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CustomCardImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@UpdatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Added after the branches, so the IP address goes out for every action.
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdEearly.ExecuteDataSet(CommandType.StoredProcedure, "[Greeting].[GreetingsCustomCard]", dsEarly, TableName, parameters);

                // The Int16 @Rcode is read back as text, so a returned 1 becomes "1". These values
                // are only available after the procedure has run.
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // cardList and the property refer to the same list, so rows added below appear on
                // the shared instance too.
                List<GreetingsCustomCardBO> cardList = new List<GreetingsCustomCardBO>();
                objGreetingsCustomCardBOList = cardList;
                if (dsEarly != null)
                {
                    // Tables[0] is the first result set; if there is none, indexing throws and the
                    // catch takes over.
                    if (dsEarly.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEarly.Tables[0].Rows)
                        {
                            // Each row must have all twelve columns. DBNull in CustomCardId,
                            // BranchId, SchoolId, IsActive or DesignCount makes Convert.ToInt32
                            // throw, while DBNull in the text columns becomes an empty string.
                            cardList.Add(new GreetingsCustomCardBO()
                            {
                                CustomCardId = Convert.ToInt32(dr["CustomCardId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                CustomCardName = Convert.ToString(dr["CustomCardName"]),
                                CustomCardImage = Convert.ToString(dr["CustomCardImage"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                DesignCount = Convert.ToInt32(dr["DesignCount"]),
                            });

                        }
                        objResponse.responseObject = cardList;
                        objResponse.responseCode = responseCode;
                        // RecordCount equals the number of cards built; for example, 4 rows give 4
                        // cards and RecordCount 4.
                        objResponse.RecordCount = dsEarly.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows the procedure's code and message are still passed on, so
                        // a save, update or delete that returns no rows reports its outcome.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception)
            {
                // Code "0" and count 0 mark the failure, and responseObject is not assigned.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = "Message Not Available";

            }
            return objResponse;
        }

    }
}
