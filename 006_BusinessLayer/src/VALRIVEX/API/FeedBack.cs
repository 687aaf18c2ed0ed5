/*
 * Saves, updates, deletes or runs other actions on feedback records through one stored procedure,
 * AddUpdateGetFeedbackMaster, and returns its outputs and result rows as a ResponseFeedBackBO.
 * SaveUpdateFeedBack picks which field values to send from the lower-cased Action, then adds the
 * caller IP and the @Rcode and @Rmessage outputs. It maps every row of the first result table to a
 * FeedBackBO. Exceptions are caught and reported as code "0" with the message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class FeedBack
    {
        #region Singleton
        /// <summary>
        /// Shared instance, created on the first read of _getInstance and reused by all callers
        /// afterwards.
        /// </summary>
        private static FeedBack feedBack;

        public static FeedBack _getInstance
        {
            get
            {
                if (feedBack == null)
                {
                    feedBack = new FeedBack();
                }
                return feedBack;
            }
        }
        #endregion Singleton

        #region Member variables

        /// <summary>
        /// Held on the shared instance; SaveUpdateFeedBack declares a local list of the same name
        /// and leaves this one untouched.
        /// </summary>
        private List<FeedBackBO> objFeedBackList { get; set; }
       

        #endregion Member variables

        #region Member Functions

       

        public ResponseFeedBackBO SaveUpdateFeedBack(FeedBackBO objFeedBack)
        {
            try
            {
                Hashtable htProcedureParams = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = { "AppAccess" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objFeedBack.Action, ParameterDirection.Input);
                // Action is compared after ToLower, so "Save" and "SAVE" both match "save"; a null
                // Action throws NullReferenceException here and ends in the catch. Every branch
                // adds the same six parameters in the same order, and only their values differ.
                if (objFeedBack.Action.ToLower() == "save" || objFeedBack.Action.ToLower() == "update")
                {
                    if(objFeedBack.Action.ToLower() == "save")
                    {
                        // A new record sends FeedBackId as NULL, while update passes the caller's
                        // id.
                        sp.Add("@FeedBackId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@FeedBackId", DbType.Int32, objFeedBack.FeedBackId, ParameterDirection.Input);
                    }
                    sp.Add("@BranchId", DbType.Int32, objFeedBack.BranchId, ParameterDirection.Input);
                    sp.Add("@FeedBack", DbType.String, objFeedBack.FeedBack, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String,DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String,  objFeedBack.CreatedBy, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String,DBNull.Value, ParameterDirection.Input);
                }
                else if (objFeedBack.Action.ToLower() =="delete")
                {
                    // Delete sends the id, branch and CreatedBy, with the feedback text and the
                    // other fields NULL.
                    sp.Add("@FeedBackId", DbType.Int32, objFeedBack.FeedBackId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objFeedBack.BranchId, ParameterDirection.Input);
                    sp.Add("@FeedBack", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String, objFeedBack.CreatedBy, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action value sends only BranchId, with every other field NULL.
                    sp.Add("@FeedBackId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objFeedBack.BranchId, ParameterDirection.Input);
                    sp.Add("@FeedBack", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.String,DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
              
                
                sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetFeedbackMaster]", ds, tablenames, sp);
                string _IResult = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _IResultMSG = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<FeedBackBO> objFeedBackList = new List<FeedBackBO>();
                // ds.Tables[0] is indexed without checking the table count, so a procedure that
                // returns no result set throws here and the catch answers with code "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // FeedBackId, BranchId and IsActive throw on DBNull through
                        // Convert.ToInt32; the user and date fields are read as text, with DBNull
                        // becoming an empty string.
                        objFeedBackList.Add(new FeedBackBO()
                        {
                            FeedBackId = Convert.ToInt32(dr["FeedBackId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            FeedBack = Convert.ToString(dr["FeedBack"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = Convert.ToString(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])
                        }); 
                    }
                }
               
                // RecordCount is the first table's row count, which matches the length of the list
                // built above.
                return new ResponseFeedBackBO()
                {
                    responseCode = _IResult,
                    responseMessage = _IResultMSG,
                    responseObject = objFeedBackList,
                    RecordCount = ds.Tables[0].Rows.Count
                };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace t = new System.Diagnostics.StackTrace();
                // On any failure responseObject is null and RecordCount is not set.
                return new ResponseFeedBackBO()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

 
        #endregion Member Functions
    }
}
