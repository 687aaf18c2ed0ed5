/*
 * Fetches thought images for a date, branch and school from one of two stored procedures and
 * returns them in a ResponseNotificationThoughtBO. GetNotificationThoughtImage and
 * GetNotificationThoughtImageV2 build identical parameter sets and the same row mapping. They
 * differ only in calling dbo.GetNotificationThoughtImage or dbo.GetNotificationThoughtImageV2.
 * Both read the connection string from the application's "Setting" hashtable, so they need a
 * current HttpContext, and both point the shared instance's objNotificationThoughtBOList at the
 * list they fill. Errors never escape either method; they come back as responseCode "0",
 * RecordCount 0 and the exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using dal;
using System.Web;
using System.Configuration;

namespace BusinessLayer.SuperAdmin.API
{
    public class NotificationThought
    {
        static NotificationThought thoughtImage;
        /// <summary>
        /// Creates the instance on first read and returns that same object afterwards, so
        /// objNotificationThoughtBOList is shared by every caller.
        /// </summary>
        public static NotificationThought _getInstance
        {
            get
            {
                if (thoughtImage == null)
                {
                    thoughtImage = new NotificationThought();
                }
                return thoughtImage;
            }
        }

        /// <summary>
        /// Reassigned by each call of either method below, so it reflects whichever call ran most
        /// recently.
        /// </summary>
        public List<NotificationThoughtBO> objNotificationThoughtBOList { get; set; }
        /// <summary>
        /// All five inputs come from the request and are sent as strings, including Action. No
        /// branch is taken on Action here, so whatever value the caller gives is forwarded
        /// unchanged.
        /// </summary>
        public ResponseNotificationThoughtBO GetNotificationThoughtImage(NotificationThoughtBO objNotificationThoughtBO)
        {
            ResponseNotificationThoughtBO responseGetIncomeVoucher = new ResponseNotificationThoughtBO();
            try
            {
                Hashtable mySettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)mySettings["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "TodayThoughts" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objNotificationThoughtBO.Action, ParameterDirection.Input);
                parameters.Add("@ThoughtDate", DbType.String, objNotificationThoughtBO.ThoughtDate, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.String, objNotificationThoughtBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.String, objNotificationThoughtBO.BranchId, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.String, objNotificationThoughtBO.SchoolId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetNotificationThoughtImage]", ds, tableNames, parameters);
                string respCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // The chained assignment makes the local list and the shared property the same
                // object, so each row added below is at once visible through
                // objNotificationThoughtBOList.
                List<NotificationThoughtBO> thoughtList = objNotificationThoughtBOList = new List<NotificationThoughtBO>();
                if (ds != null)
                {
                    // Tables[0] throws if the procedure returned no result set, ending in the
                    // catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // ThoughtId is the only field converted to a number. A DBNull
                            // ThoughtId throws InvalidCastException and the call returns code "0",
                            // while DBNull in the text columns becomes an empty string.
                            thoughtList.Add(new NotificationThoughtBO()
                            {
                                ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                ThoughtDate = Convert.ToString(dr["ThoughtDate"])

                            });
                        }

                        // The list returned here is the same object the shared property holds.
                        responseGetIncomeVoucher.responseObject = thoughtList;
                        responseGetIncomeVoucher.responseCode = respCode;
                        responseGetIncomeVoucher.RecordCount = ds.Tables[0].Rows.Count;
                        responseGetIncomeVoucher.responseMessage = respMessage;
                    }
                    else
                    {
                        // The caller's ThoughtDate text is appended exactly as it was sent, while
                        // the code still comes from the procedure; responseObject stays unset and
                        // RecordCount is 0.
                        responseGetIncomeVoucher.responseMessage = "You don't have thought of " + objNotificationThoughtBO.ThoughtDate;
                        responseGetIncomeVoucher.responseCode = respCode;
                        responseGetIncomeVoucher.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // RecordCount is forced to 0 along with code "0", so callers see no records on
                // failure.
                responseGetIncomeVoucher.responseCode = "0";
                responseGetIncomeVoucher.RecordCount = 0;
                responseGetIncomeVoucher.responseMessage = ex.Message;
            }
            return responseGetIncomeVoucher;
        }


        /// <summary>
        /// Same parameters, mapping and empty-result message as GetNotificationThoughtImage; only
        /// the procedure name differs, so a change to the mapping in one method is not reflected in
        /// the other.
        /// </summary>
        public ResponseNotificationThoughtBO GetNotificationThoughtImageV2(NotificationThoughtBO objNotificationThoughtBO)
        {
            ResponseNotificationThoughtBO responseGetIncomeVoucher = new ResponseNotificationThoughtBO();
            try
            {
                Hashtable mySettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)mySettings["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "TodayThoughts" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objNotificationThoughtBO.Action, ParameterDirection.Input);
                parameters.Add("@ThoughtDate", DbType.String, objNotificationThoughtBO.ThoughtDate, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.String, objNotificationThoughtBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.String, objNotificationThoughtBO.BranchId, ParameterDirection.Input);
                parameters.Add("@SchoolId", DbType.String, objNotificationThoughtBO.SchoolId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is the one line that differs from
                // GetNotificationThoughtImage.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetNotificationThoughtImageV2]", ds, tableNames, parameters);
                string respCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string respMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // As in the first method, the local list and the shared property are one object.
                List<NotificationThoughtBO> thoughtList = objNotificationThoughtBOList = new List<NotificationThoughtBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            thoughtList.Add(new NotificationThoughtBO()
                            {
                                ThoughtId = Convert.ToInt32(dr["ThoughtId"]),
                                ThoughtImage = Convert.ToString(dr["ThoughtImage"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ImgLanguage = Convert.ToString(dr["ImgLanguage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                ThoughtDate = Convert.ToString(dr["ThoughtDate"])

                            });
                        }

                        responseGetIncomeVoucher.responseObject = thoughtList;
                        responseGetIncomeVoucher.responseCode = respCode;
                        responseGetIncomeVoucher.RecordCount = ds.Tables[0].Rows.Count;
                        responseGetIncomeVoucher.responseMessage = respMessage;
                    }
                    else
                    {
                        // Same fixed message as the first method, built from the request's
                        // ThoughtDate text.
                        responseGetIncomeVoucher.responseMessage = "You don't have thought of " + objNotificationThoughtBO.ThoughtDate;
                        responseGetIncomeVoucher.responseCode = respCode;
                        responseGetIncomeVoucher.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                responseGetIncomeVoucher.responseCode = "0";
                responseGetIncomeVoucher.RecordCount = 0;
                responseGetIncomeVoucher.responseMessage = ex.Message;
            }
            return responseGetIncomeVoucher;
        }
    }
}
