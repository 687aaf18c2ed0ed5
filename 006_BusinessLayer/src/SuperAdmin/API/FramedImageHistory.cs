/*
 * Records and reads the history of framed images for a school and branch through one stored
 * procedure in the examptc schema. AddUpdateGetFramedImageHistory sends a parameter set chosen by
 * Action ("save", "get" or "changestatus") and reads the status code and message from output
 * parameters. It maps each row of the first result table to a FramedImageHistoryBO and stores that
 * list both in the response and on the shared _getInstance object. Errors become a response with
 * code "0" and the exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Web.Caching;

namespace BusinessLayer.SuperAdmin.API
{
    public class FramedImageHistory
    {
        #region Object Handling

        /// <summary>
        /// Holds the shared FramedImageHistory; null until _getInstance is first read.
        /// </summary>
        static FramedImageHistory framedImageHistory;
        public static FramedImageHistory _getInstance
        {
            get
            {
                if (framedImageHistory == null)
                {
                    framedImageHistory = new FramedImageHistory();
                }
                return framedImageHistory;
            }
        }
        #endregion
        /// <summary>
        /// Replaced near the end of each call that gets past the procedure run, even with an empty
        /// list when no rows came back.
        /// </summary>
        public List<FramedImageHistoryBO> objFramedImageHistoryBOList { get; set; }

        /// <summary>
        /// Returns a response whose responseObject lists one FramedImageHistoryBO per row of the
        /// first result table, and whose RecordCount is that row count.
        /// </summary>
        public ResponseFramedImageHistoryBO AddUpdateGetFramedImageHistory(FramedImageHistoryBO objFramedImageHistoryBO)
        {
            ResponseFramedImageHistoryBO objResponse = new ResponseFramedImageHistoryBO();
            try
            {
                Hashtable keywords = new Hashtable();
                CommandExecutor cmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();

                string[] strTableNames = { "Framed Image" };

                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@Action", DbType.String, objFramedImageHistoryBO.Action, ParameterDirection.Input);

                // Action is compared in lower case, and a null Action throws here. Save sends Id
                // and CategoryId as DBNull, and passes AssignFrameId, ImagePath, IsActive, school,
                // branch, creator and the caller's IP.
                if (objFramedImageHistoryBO.Action.ToLower() == "save")
                {
                    objParam.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@AssignFrameId", DbType.Int32, objFramedImageHistoryBO.AssignFrameId, ParameterDirection.Input);
                    objParam.Add("@ImagePath", DbType.String, objFramedImageHistoryBO.ImagePath, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, objFramedImageHistoryBO.IsActive, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, objFramedImageHistoryBO.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@SchoolId", DbType.Int32, objFramedImageHistoryBO.SchoolId, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objFramedImageHistoryBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFramedImageHistoryBO.Action.ToLower() == "get")
                {
                    // The read filters by SchoolId, BranchId, CreatedBy and CategoryId and sends
                    // the remaining fields as DBNull.
                    objParam.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@SchoolId", DbType.Int32, objFramedImageHistoryBO.SchoolId, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objFramedImageHistoryBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, objFramedImageHistoryBO.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@CategoryId", DbType.Int32, objFramedImageHistoryBO.CategoryId, ParameterDirection.Input);
                    objParam.Add("@AssignFrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ImagePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFramedImageHistoryBO.Action.ToLower() == "changestatus")
                {
                    // A status change targets one row by Id and sends the new IsActive; unlike
                    // save, it sends the IP address as DBNull.
                    objParam.Add("@Id", DbType.Int32, objFramedImageHistoryBO.Id, ParameterDirection.Input);
                    objParam.Add("@SchoolId", DbType.Int32, objFramedImageHistoryBO.SchoolId, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objFramedImageHistoryBO.BranchId, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.Int32, objFramedImageHistoryBO.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@AssignFrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@ImagePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.Int32, objFramedImageHistoryBO.IsActive, ParameterDirection.Input);
                    objParam.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // For an Action outside the three branches, only @Action and these outputs reach
                // the procedure.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The single result table is read below by position 0.
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddGetFramedImageHistory]", dsResult, strTableNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string replyMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                List<FramedImageHistoryBO> objFramedImageHistoryBOList = new List<FramedImageHistoryBO>();

                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Title and CreatedOn are only read back, never sent; CreatedOn is
                            // kept as a string, and IsActive and the ids are converted to int.
                            objFramedImageHistoryBOList.Add(new FramedImageHistoryBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                AssignFrameId = Convert.ToInt32(dr["AssignFrameId"]),
                                Title = Convert.ToString(dr["Title"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }
                        objResponse.responseObject = objFramedImageHistoryBOList;
                        objResponse.responseCode = responseCode;
                        // RecordCount equals the number of mapped items.
                        objResponse.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponse.responseMessage = replyMessage;
                    }
                    else
                    {
                        // On an empty result the code, the message and a zero count are set.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = replyMessage;
                        objResponse.RecordCount = 0;
                    }
                }
                // This runs whether or not rows came back, so after an empty result the property
                // holds an empty list.
                this.objFramedImageHistoryBOList = objFramedImageHistoryBOList;
            }
            catch (Exception ex)
            {
                // Any exception in the try ends here with code "0", a zero count and the exception
                // text, and the property keeps the value from an earlier call.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
