/*
 * Saves, lists, updates and toggles wish-sharing history through the
 * [examptc].[AddUpdateGetShareWishesHistory] stored procedure, and wraps the first result table in
 * a ResponseShareWishesHistoryBO. Callers get the lazily created instance from _getInstance and
 * pass a BO whose Action is one of "save", "get", "update" or "changestatus", and each action
 * sends its own set of inputs. After execution, @Rcode and @Rmessage give the reply's code and
 * message, and each row becomes a ShareWishesHistoryBO. The list is also stored on
 * objShareWishesHistoryBOList of the shared instance, and each call replaces it. An exception
 * becomes code "0" with its message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.SuperAdmin.API
{
    public class ShareWishesHistory
    {
        private static ShareWishesHistory shareWishesHistory;
        /// <summary>
        /// Creates the object on the first read and returns the same one afterwards, so
        /// objShareWishesHistoryBOList is shared by all callers.
        /// </summary>
        public static ShareWishesHistory _getInstance
        {
            get
            {
                if (shareWishesHistory == null)
                {
                    shareWishesHistory = new ShareWishesHistory();
                }
                return shareWishesHistory;
            }
        }


        #region Objects
        /// <summary>
        /// Replaced at each call before rows are mapped; it keeps the older list if an exception
        /// happens before that point.
        /// </summary>
        public List<ShareWishesHistoryBO> objShareWishesHistoryBOList { get; set; }
        #endregion


        #region ShareWishesHistory
        /// <summary>
        /// Example: "get" for a branch with four rows returns RecordCount 4 and four BOs. A null
        /// Action throws at ToLower and ends in the catch with code "0".
        /// </summary>
        public ResponseShareWishesHistoryBO AddUpdateGetShareWishesHistory(ShareWishesHistoryBO objShareWishesHistoryBO)
        {
            ResponseShareWishesHistoryBO objResponseShareWishesHistoryBO = new ResponseShareWishesHistoryBO();

            try
            {
                Hashtable htParam = new Hashtable();

                // The connection string is read from the "Setting" Hashtable in application state;
                // a missing context or entry throws into the catch.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] sTables =
                 {
                    "Share Wishes"
                };
                SpParameters objSpParameter = new SpParameters(RdbmsType.SqlServer);
                objSpParameter.Add("@Action", DbType.String, objShareWishesHistoryBO.Action, ParameterDirection.Input);

                // An Action outside the four compared values adds none of these inputs, so the
                // procedure gets only @Action and the two outputs, without even the IP address.
                if (objShareWishesHistoryBO.Action.ToLower() == "save")
                {

                    // "save" sends null for @Id and @IsActive, so the BO's Id and IsActive are
                    // ignored for it.
                    objSpParameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@BranchId", DbType.Int32, objShareWishesHistoryBO.BranchId, ParameterDirection.Input);
                    objSpParameter.Add("@MemberId", DbType.Int32, objShareWishesHistoryBO.MemberId, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, objShareWishesHistoryBO.CreatedBy, ParameterDirection.Input);
                    objSpParameter.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objShareWishesHistoryBO.Action.ToLower() == "get")
                {
                    // "get" sends BranchId and CreatedBy, with MemberId, Id and IsActive as null.
                    objSpParameter.Add("@BranchId", DbType.Int32, objShareWishesHistoryBO.BranchId, ParameterDirection.Input);
                    objSpParameter.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, objShareWishesHistoryBO.CreatedBy, ParameterDirection.Input);
                    objSpParameter.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objShareWishesHistoryBO.Action.ToLower() == "update")
                {
                    objSpParameter.Add("@BranchId", DbType.Int32, objShareWishesHistoryBO.BranchId, ParameterDirection.Input);
                    objSpParameter.Add("@MemberId", DbType.Int32, objShareWishesHistoryBO.MemberId, ParameterDirection.Input);
                    // "update" is the only action besides "changestatus" that sends the caller's
                    // Id.
                    objSpParameter.Add("@Id", DbType.Int32, objShareWishesHistoryBO.Id, ParameterDirection.Input);
                    objSpParameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, objShareWishesHistoryBO.CreatedBy, ParameterDirection.Input);
                    objSpParameter.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objShareWishesHistoryBO.Action.ToLower() == "changestatus")
                {
                    objSpParameter.Add("@BranchId", DbType.Int32, objShareWishesHistoryBO.BranchId, ParameterDirection.Input);
                    objSpParameter.Add("@MemberId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameter.Add("@Id", DbType.Int32, objShareWishesHistoryBO.Id, ParameterDirection.Input);
                    // "changestatus" is the only action that passes the BO's IsActive value.
                    objSpParameter.Add("@IsActive", DbType.Int32, objShareWishesHistoryBO.IsActive, ParameterDirection.Input);
                    objSpParameter.Add("@CreatedBy", DbType.Int32, objShareWishesHistoryBO.CreatedBy, ParameterDirection.Input);
                    objSpParameter.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                objSpParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Like @Rcode, this is added after the branch, so it is sent for any Action.
                objSpParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result sets are loaded into ds under the name in sTables, and only Tables[0]
                // is read below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddUpdateGetShareWishesHistory]", ds, sTables, objSpParameter);

                // Output values are turned into text, and a null gives an empty string.
                string sCode = Convert.ToString(objSpParameter.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(objSpParameter.GetOutputParamValue("@Rmessage"));

                List<ShareWishesHistoryBO> objShareWishesHistoryBOList = new List<ShareWishesHistoryBO>();
                // Assigned before filling, so the shared instance exposes the rows added below.
                this.objShareWishesHistoryBOList = objShareWishesHistoryBOList;
                if (ds != null)
                {
                    // If no result set came back, Tables[0] throws and the catch builds the reply.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns are read by name, so a missing column throws
                            // ArgumentException. A database null in Id, BranchId, MemberId,
                            // IsActive or CreatedBy throws InvalidCastException and fails the
                            // whole call. TotalCount and CreatedOn are kept as strings, and a null
                            // in them becomes an empty string.
                            objShareWishesHistoryBOList.Add(new ShareWishesHistoryBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                MemberId = Convert.ToInt32(dr["MemberId"]),
                                FramedImage = Convert.ToString(dr["FramedImage"]),
                                TotalCount = Convert.ToString(dr["TotalCount"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"])
                            });

                        }

                        objResponseShareWishesHistoryBO.responseObject = objShareWishesHistoryBOList;
                        objResponseShareWishesHistoryBO.responseCode = sCode;
                        objResponseShareWishesHistoryBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseShareWishesHistoryBO.responseMessage = sMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message are kept.
                        objResponseShareWishesHistoryBO.responseCode = sCode;
                        objResponseShareWishesHistoryBO.responseMessage = sMessage;
                        objResponseShareWishesHistoryBO.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // The reply carries code "0" and the exception's message in place of the
                // procedure's outputs.
                objResponseShareWishesHistoryBO.responseCode = "0";
                objResponseShareWishesHistoryBO.RecordCount = 0;
                objResponseShareWishesHistoryBO.responseMessage = ex.Message;
            }

            return objResponseShareWishesHistoryBO;
        }
        #endregion




    }



}
