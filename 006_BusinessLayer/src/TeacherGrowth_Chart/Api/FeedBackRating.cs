/*
 * Saves feedback ratings or fetches rating rows through the SaveUpdateFeedBackRating stored
 * procedure, and wraps the result in a ResponseFeedBackRatingBO. _getInstance hands out one shared
 * object, but the method keeps all its working data in locals. It builds a connection from
 * application settings, fills the inputs according to Action, and runs the procedure. It then
 * reads the output code and message and maps the first result table row by row into
 * FeedBackRatingBO items. Any exception is returned as code "0" with the exception text instead of
 * being thrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.TeacherGrowth_Chart.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.Api
{
    public class FeedBackRating
    {
        /// <summary>
        /// Holds the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static FeedBackRating feedBackRating;

        public static FeedBackRating _getInstance
        {
            get
            {
                // Created on the first read; later reads get back the same object.
                if (feedBackRating == null)
                {
                    feedBackRating = new FeedBackRating();
                }
                return feedBackRating;
            }
        }

        //***********************************
        #region Prpoerties

        private List<FeedBackRatingBO> objFeedBackRatingList { get; set; }

        #endregion
        //**********************************************
        #region Save and Update FeedBackRating
        public ResponseFeedBackRatingBO SaveUpdateFeedBackRating(FeedBackRatingBO objFeedBackRatingBO)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" hashtable in application state,
                // so this needs a live HttpContext. Outside a request HttpContext.Current is null,
                // and the exception ends in the catch block with code "0".
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Names the first DataSet table; rows are read back by index through ds.Tables[0].
                string[] tblNames = new string[] { "AppAccess" };

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objFeedBackRatingBO.Action, ParameterDirection.Input);
                // The test ignores case, so "Save" or "SAVE" take this branch and any other text
                // takes the second branch. A null Action throws here and ends in the catch block.
                if (objFeedBackRatingBO.Action.ToLower() == "save")
                {
                    parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@WindowId", DbType.Int32, objFeedBackRatingBO.WindowId, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objFeedBackRatingBO.BranchId, ParameterDirection.Input);
                    // FeedbackIds and Ratings are passed through as text exactly as the BO holds
                    // them.
                    parameters.Add("@FeedbackIds", DbType.String, objFeedBackRatingBO.FeedbackIds, ParameterDirection.Input);
                    parameters.Add("@Ratings", DbType.String, objFeedBackRatingBO.Ratings, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Boolean, true, ParameterDirection.Input);
                    parameters.Add("@SubjectId", DbType.Int32, objFeedBackRatingBO.SubjectId, ParameterDirection.Input);
                    parameters.Add("@StaffId", DbType.Int32, objFeedBackRatingBO.StaffId, ParameterDirection.Input);
                    parameters.Add("@StudentId", DbType.Int32, objFeedBackRatingBO.StudentId, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, objFeedBackRatingBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // Outside save, FeedbackIds, Ratings and CreatedBy go as DBNull, so only
                    // window, branch, subject, staff and student are sent as values. @Id is DBNull
                    // and @IsActive is true in both branches.
                    parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@WindowId", DbType.Int32, objFeedBackRatingBO.WindowId, ParameterDirection.Input);                    
                    parameters.Add("@BranchId", DbType.Int32, objFeedBackRatingBO.BranchId, ParameterDirection.Input);                    
                    parameters.Add("@FeedbackIds", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Boolean, true, ParameterDirection.Input);
                    parameters.Add("@Ratings", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SubjectId", DbType.Int32, objFeedBackRatingBO.SubjectId, ParameterDirection.Input);
                    parameters.Add("@StaffId", DbType.Int32, objFeedBackRatingBO.StaffId, ParameterDirection.Input);
                    parameters.Add("@StudentId", DbType.Int32, objFeedBackRatingBO.StudentId, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);                    
                }
                // The client IP is attached whichever branch ran.
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//0 False ,1 True
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveUpdateFeedBackRating]", ds, tblNames, parameters);

                // getting output parameters value
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                // Outputs are read only after execution, because the procedure sets them.
                // Convert.ToString turns the Int16 code into text, e.g. 1 becomes "1".
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<FeedBackRatingBO> objFeedBackRatingList = new List<FeedBackRatingBO>();
                // No rows skips mapping and returns an empty list with RecordCount 0. If the
                // procedure returned no table at all, ds.Tables[0] throws and the catch returns
                // code "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every listed column must exist in the row. Convert.ToInt32 throws on
                        // DBNull and fails the whole call, while Convert.ToString turns DBNull
                        // into an empty string. IsActive is read as an integer, so a bit value of
                        // true becomes 1.
                        objFeedBackRatingList.Add(new FeedBackRatingBO()
                        {
                            WindowId = Convert.ToInt32(dr["WindowId"]),
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StudentName = Convert.ToString(dr["StudentName"]),

                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FeedbackWindowName = Convert.ToString(dr["FeedbackWindowName"]),
                            Rating = Convert.ToInt32(dr["Rating"]),
                            FeedbackId = Convert.ToInt32(dr["FeedbackId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            Feedback = Convert.ToString(dr["FeedBack"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = Convert.ToString(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"]),
                        });
                    }
                }
                return new ResponseFeedBackRatingBO { responseCode = responseCode, responseMessage = responseMessage, responseObject = objFeedBackRatingList, RecordCount = ds.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // On failure responseObject is null and RecordCount keeps its default, so callers
                // must check responseCode before reading the list.
                return new ResponseFeedBackRatingBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion
    }
}
