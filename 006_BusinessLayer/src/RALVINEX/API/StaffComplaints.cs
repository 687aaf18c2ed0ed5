/*
 * Wraps the staff complaint stored procedures behind one shared instance: saving a complaint,
 * saving a reply with attachments, listing a staff member's complaints, listing a complaint's
 * replies, and listing who in a branch can receive complaints. Every method reads the connection
 * string from the application's "Setting" hashtable, adds the @Rcode/@Rmessage output parameters,
 * runs the procedure and copies those outputs into a ResponseStaffComplaintsBO. The save methods
 * send an app notification only when @Rcode comes back as "1". The list methods map the first
 * result table to typed rows, and any exception becomes responseCode "0" carrying the exception
 * message.
 */
using BusinessLayer.CommonClass;
using System;
using System.Data;
using dal;
using System.Collections;
using System.Collections.Generic;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{
   /// <summary>
   /// Holds no per-request state of its own beyond the two list properties, so callers reach it
   /// through _getInstance and pass each request's data in a StaffComplaintsBO.
   /// </summary>
   public class StaffComplaints
    {

        /// <summary>
        /// Backing field for the lazily created shared instance; it is null until _getInstance is
        /// first read.
        /// </summary>
        private static StaffComplaints objectStaffComplaints;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access.
        /// There is no lock, so two first reads racing each other can each build one, and the last
        /// assignment wins.
        /// </summary>
        public static StaffComplaints _getInstance
        {
            get
            {
                if (objectStaffComplaints == null)
                {
                    objectStaffComplaints = new StaffComplaints();
                }

                return objectStaffComplaints;
            }
        }

        /// <summary>
        /// These lists are overwritten by GetComplaintsListByStaff, GetComplaintsReplyListById and
        /// GetAuthorizeUserListForComplaintBranchWise. Each call builds its response from its own
        /// local list.
        /// </summary>
        public List<StaffComplaintsList> objStaffComplaintsList { get; set; }
        /// <summary>
        /// Assigned only by GetComplaintsReplyListById; objStaffComplaintsList above is assigned by
        /// GetComplaintsListByStaff and GetAuthorizeUserListForComplaintBranchWise.
        /// </summary>
        public List<ComplaintsReplyList> objComplaintsReplyList { get; set; }


        /// <summary>
        /// API For Add Staff Complaints.
        /// </summary>
        /// <param name="objStaffComplaintsBO"></param>
        /// <returns></returns>
        public ResponseStaffComplaintsBO SaveStaffComplaints(StaffComplaintsBO objStaffComplaintsBO)
        {
            // Created before the try so the success path can fill it in; the catch replaces it
            // with a fresh object.
            ResponseStaffComplaintsBO objResponseStaffComplaintsBO = new ResponseStaffComplaintsBO();
            try
            {
                // The second argument is passed as true to CommandExecutor; the connection string
                // must exist under Application["Setting"]["ConnectionString"] or the cast or
                // lookup throws and the catch returns code "0".
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@FilePath", DbType.String, objStaffComplaintsBO.FilePath, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Title", DbType.String, objStaffComplaintsBO.Title, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@AuthorizeUserId", DbType.Int32, objStaffComplaintsBO.AuthorizeUserId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ActionFrom", DbType.String, objStaffComplaintsBO.AuthorizeUserId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@StaffId", DbType.Int32, objStaffComplaintsBO.StaffId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, objStaffComplaintsBO.Description, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffComplaintsBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@CreateBy", DbType.Int32, objStaffComplaintsBO.CreateBy, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                // @Rcode and @Rmessage are outputs the procedure fills in; the seed values 0 and
                // "" only give the parameters a type and initial value.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);              
                // Uses ExecuteDBQuery because AddStaffComplaints returns no rows here; only the
                // output parameters are read back.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AddStaffComplaints]", objSpParameters);
                // Convert.ToString turns the Int16 output into text, so a procedure result of 1
                // becomes "1", which the check below compares against.
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseStaffComplaintsBO.responseCode = responseCode;
                objResponseStaffComplaintsBO.responseMessage = responseMessage;
                objResponseStaffComplaintsBO.responseObject = null;

                // Only a success code of "1" triggers the notification; any other code returns the
                // procedure's own message with no notification sent.
                if (responseCode == "1")
                {
                    DataTable dt = new DataTable();
                    dt.Columns.Add("StaffId");
                    dt.Columns.Add("StaffName");
                    dt.Columns.Add("UsedApp");
                    dt.Columns.Add("SentNotification");
                    dt.Columns.Add("NotificationResponse");
                    dt.Columns.Add("message");
                    dt.Columns.Add("Title");
                    // Builds one recipient row whose seven values line up with the seven columns
                    // above: the authorized user is the recipient, the complaint description is
                    // the message, and "Y", "0", "Not Sent" seed the app and send-status columns.
                    dt.Rows.Add(objStaffComplaintsBO.AuthorizeUserId, "", "Y", "0", "Not Sent", objStaffComplaintsBO.Description,"Staff Complaint");
                    // If sending the notification throws, the catch below overwrites the response
                    // with code "0" even though the complaint was already saved by the procedure.
                    CommonSMSFunction objcommonsmsfunction = new CommonSMSFunction();
                    //Run The Function to send notification start
                    objcommonsmsfunction.SendStaffNotificationOnSchoolAppPro(dt, "Staff_Complaint", "app", objStaffComplaintsBO.BranchId, "Staff_Complaint");
                }

            }
            catch (Exception ex)
            {
                // A new response object is built here, so nothing set on the success path (such as
                // a "1" code) leaks into the error result.
                objResponseStaffComplaintsBO = new ResponseStaffComplaintsBO();
                objResponseStaffComplaintsBO.responseCode = "0";
                objResponseStaffComplaintsBO.responseMessage = ex.Message;
                objResponseStaffComplaintsBO.responseObject = null;
                return objResponseStaffComplaintsBO;
            }

            return objResponseStaffComplaintsBO;
        }

        /// <summary>
        /// API for Save Reply for ComplaintsAdded.
        /// </summary>
        /// <param name="objStaffComplaintsBO"></param>
        /// <returns></returns>
        public ResponseStaffComplaintsBO SaveStaffComplaintsReply(StaffComplaintsBO objStaffComplaintsBO)
        {
            // Starts as null and is created only after the procedure runs; the catch builds its
            // own, so every path returns a non-null response.
            ResponseStaffComplaintsBO objResponseStaffComplaintsBO = null;
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                dt.Columns.Add("Description");
                dt.Columns.Add("FilePath");
                dt.Columns.Add("FileType");
                // ComplaintsReplyFileList must not be null; a null list throws here and the call
                // returns code "0" before the procedure runs. An empty list sends an empty table.
                foreach (var item in objStaffComplaintsBO.ComplaintsReplyFileList)
                {
                    dt.Rows.Add(item.Description, item.FilePath, item.FileType);
                }
                // Names the first result table the procedure may return; this method reads only
                // the output parameters, not the rows.
                string[] TableNames = { "Notification Detail" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@ComplaintId", DbType.Int32, objStaffComplaintsBO.ComplaintId, System.Data.ParameterDirection.Input);
                // Sent as a SQL Server table-valued parameter, whose columns are matched by
                // position, so Description, FilePath, FileType must stay in the order of the table
                // type the procedure expects.
                objSpParameters.AddSQL("@FilePathList", SqlDbType.Structured, dt, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@AuthorizeUserId", DbType.Int32, objStaffComplaintsBO.AuthorizeUserId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@StaffId", DbType.Int32, objStaffComplaintsBO.StaffId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, objStaffComplaintsBO.Description, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs through ExecuteDataSet with the table-valued parameter; the filled DataSet
                // is not read afterwards.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveStaffComplaintsReply]", ds, TableNames, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseStaffComplaintsBO = new ResponseStaffComplaintsBO();
                objResponseStaffComplaintsBO.responseCode = responseCode;
                objResponseStaffComplaintsBO.responseMessage = responseMessage;
                objResponseStaffComplaintsBO.responseObject = null;

                // Same success gate as in SaveStaffComplaints: the notification is sent only when
                // @Rcode is "1".
                if (responseCode == "1")
                {
                    DataTable dt1 = new DataTable();
                    dt1.Columns.Add("StaffId");
                    dt1.Columns.Add("StaffName");
                    dt1.Columns.Add("UsedApp");
                    dt1.Columns.Add("SentNotification");
                    dt1.Columns.Add("NotificationResponse");
                    dt1.Columns.Add("message");
                    dt1.Columns.Add("Title");
                    // Here the recipient is StaffId, not AuthorizeUserId as in
                    // SaveStaffComplaints, so the reply notification goes to the staff member
                    // named in the request.
                    dt1.Rows.Add(objStaffComplaintsBO.StaffId, "", "Y", "0", "Not Sent", objStaffComplaintsBO.Description, "Staff Complaint");
                    CommonSMSFunction objcommonsmsfunction = new CommonSMSFunction();
                    //Run The Function to send notification start
                    objcommonsmsfunction.SendStaffNotificationOnSchoolAppPro(dt1, "Staff_Complaint", "app", objStaffComplaintsBO.BranchId, "Staff_Complaint");
                }

            }
            catch (Exception ex)
            {
                // Any failure, including one while sending the notification after a successful
                // save, is reported as code "0" with the exception text.
                objResponseStaffComplaintsBO = new ResponseStaffComplaintsBO();
                objResponseStaffComplaintsBO.responseCode = "0";
                objResponseStaffComplaintsBO.responseMessage = ex.Message;
                objResponseStaffComplaintsBO.responseObject = null;
                return objResponseStaffComplaintsBO;
            }

            return objResponseStaffComplaintsBO;
        }

        /// <summary>
        /// API for Get List of Staff Complaints by StaffId.
        /// </summary>
        /// <param name="objStaffComplaintsBO"></param>
        /// <returns></returns>
        public ResponseStaffComplaintsBO GetComplaintsListByStaff(StaffComplaintsBO objStaffComplaintsBO)
        {
            // Created once and updated in place; the catch only changes its code and message, so
            // fields set before an exception stay as they were.
            ResponseStaffComplaintsBO objResponseStaffComplaintsBO = new ResponseStaffComplaintsBO();
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] TableNames = { "ComplaintsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);                
                objSpParameters.Add("@AuthorizeUserId", DbType.Int32, objStaffComplaintsBO.AuthorizeUserId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@StaffId", DbType.Int32, objStaffComplaintsBO.StaffId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffComplaintsBO.BranchId, System.Data.ParameterDirection.Input);
                // Date filtering is all-or-nothing: if either FromDate or ToDate is null or empty,
                // both are sent as DBNull. For example, a set FromDate with an empty ToDate still
                // sends two nulls.
                if(string.IsNullOrEmpty(objStaffComplaintsBO.FromDate) || string.IsNullOrEmpty(objStaffComplaintsBO.ToDate))
                {
                    objSpParameters.Add("@FromDate", DbType.String,System.DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String,System.DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.String, objStaffComplaintsBO.FromDate, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, objStaffComplaintsBO.ToDate, System.Data.ParameterDirection.Input);
                }
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetComplaintsListByStaff]", ds, TableNames, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseStaffComplaintsBO.responseMessage = responseMessage;
                objResponseStaffComplaintsBO.responseCode = responseCode;
                // A new list is built on every call and also published through
                // objStaffComplaintsList, so that property always points at the rows of the latest
                // call on the shared instance.
                List<StaffComplaintsList> staffComplaintsList = new List<StaffComplaintsList>();
                objStaffComplaintsList = staffComplaintsList;
                if (ds != null)
                {
                    // Reads the first table only; if the DataSet holds no table, Tables[0] throws
                    // and the catch reports code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull ComplaintId or BranchId, which
                            // sends the call to the catch; Convert.ToString turns a DBNull text
                            // column into an empty string.
                            staffComplaintsList.Add(new StaffComplaintsList
                            {
                                ComplaintId = Convert.ToInt32(dr["ComplaintId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                StaffImage = Convert.ToString(dr["StaffImage"]),
                                SentTo = Convert.ToString(dr["SentTo"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }

                    }
                    else
                    {
                        // Marks the empty result, but the code set here is replaced at the later
                        // assignment of responseCode; only the "Record not exist in database"
                        // message remains from this branch.
                        objResponseStaffComplaintsBO.responseCode = "0";
                        objResponseStaffComplaintsBO.responseMessage = "Record not exist in database";
                    }

                }
                // Wraps the rows in a one-element StaffComplaintsBO list, so callers find the
                // complaints at responseObject[0].StaffComplaintsList, which is an empty list when
                // no rows came back.
                List<StaffComplaintsBO> objgetdetailofcalenderconfig = new List<StaffComplaintsBO>();
                
                objgetdetailofcalenderconfig.Add(new StaffComplaintsBO
                {
                    StaffComplaintsList = staffComplaintsList,
                });
                
                // Writes the procedure's @Rcode again, so the final code is always the procedure's
                // value whenever this point is reached, including the empty-table case.
                objResponseStaffComplaintsBO.responseCode = responseCode;
                // RecordCount is the number of rows in the first table, for example 0 when the
                // procedure returned no complaints.
                objResponseStaffComplaintsBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseStaffComplaintsBO.responseObject = objgetdetailofcalenderconfig;
            }
            catch (Exception ex)
            {
                // responseObject and RecordCount keep whatever was set before the exception; only
                // the code and message change.
                objResponseStaffComplaintsBO.responseCode = "0";
                objResponseStaffComplaintsBO.responseMessage = ex.Message;


            }
            return objResponseStaffComplaintsBO;
        }
        /// <summary>
        /// API for Get List of Complaints Reply By ComplaintsId.
        /// </summary>
        /// <param name="objStaffComplaintsBO"></param>
        /// <returns></returns>

        public ResponseStaffComplaintsBO GetComplaintsReplyListById(StaffComplaintsBO objStaffComplaintsBO)
        {
            // Same flow as GetComplaintsListByStaff, but keyed on ComplaintId and mapping reply
            // rows instead of complaint rows.
            ResponseStaffComplaintsBO objResponseStaffComplaintsBO = new ResponseStaffComplaintsBO();
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] TableNames = { "Complaints Reply" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // ComplaintId is the only filter sent to the procedure.
                objSpParameters.Add("@ComplaintId", DbType.Int32, objStaffComplaintsBO.ComplaintId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffComplaintsReplyByComplaintId]", ds, TableNames, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseStaffComplaintsBO.responseMessage = responseMessage;
                objResponseStaffComplaintsBO.responseCode = responseCode;
                List<ComplaintsReplyList> complaintsReplyList = new List<ComplaintsReplyList>();
                // Published through objComplaintsReplyList on the shared instance, so that
                // property reflects the replies of the latest call.
                objComplaintsReplyList = complaintsReplyList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id and ComplaintId must be non-null integers or Convert.ToInt32
                            // throws; every other column is read as text, with DBNull becoming an
                            // empty string.
                            complaintsReplyList.Add(new ComplaintsReplyList
                            {   Id = Convert.ToInt32(dr["Id"]),
                                ComplaintId = Convert.ToInt32(dr["ComplaintId"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),                              
                                ReplyBy = Convert.ToString(dr["ReplyBy"]),
                                replyerImage = Convert.ToString(dr["replyerImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                AskOrReply = Convert.ToString(dr["AskOrReply"]),
                            });
                        }

                    }
                    else
                    {
                        // As in the complaint list, the "0" code set here is replaced by the
                        // procedure's code a few lines below, while this message is kept.
                        objResponseStaffComplaintsBO.responseCode = "0";
                        objResponseStaffComplaintsBO.responseMessage = "Record not exist in database";
                    }

                }
                List<StaffComplaintsBO> objgetdetailofcalenderconfig = new List<StaffComplaintsBO>();
                objgetdetailofcalenderconfig.Add(new StaffComplaintsBO
                {
                    ComplaintsReplyList = complaintsReplyList
                });

                // Callers read the replies from responseObject[0].ComplaintsReplyList and the row
                // count from RecordCount.
                objResponseStaffComplaintsBO.responseCode = responseCode;
                objResponseStaffComplaintsBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseStaffComplaintsBO.responseObject = objgetdetailofcalenderconfig;
            }
            catch (Exception ex)
            {
                // Reports failures, for example a missing result table or a null Id column, as
                // code "0" with the exception message.
                objResponseStaffComplaintsBO.responseCode = "0";
                objResponseStaffComplaintsBO.responseMessage = ex.Message;
            }
            return objResponseStaffComplaintsBO;
        }

        /// <summary>
        /// Get Authorize User List based On BranchId. 
        /// </summary>
        /// <param name="objStaffComplaintsBO"></param>
        /// <returns></returns>
        public ResponseStaffComplaintsBO GetAuthorizeUserListForComplaintBranchWise(StaffComplaintsBO objStaffComplaintsBO)
        {
            // Lists the staff of one branch who can receive complaints; the rows reuse the
            // StaffComplaintsList type with only the three AuthorizeUser fields filled.
            ResponseStaffComplaintsBO objResponseStaffComplaintsBO = new ResponseStaffComplaintsBO();
            try
            {
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] TableNames = { "Complaint Staff" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input; the procedure decides which staff qualify.
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffComplaintsBO.BranchId, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAuthorizeUserForStaffComplaint]", ds, TableNames, objSpParameters);
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseStaffComplaintsBO.responseMessage = responseMessage;
                objResponseStaffComplaintsBO.responseCode = responseCode;
                List<StaffComplaintsList> staffComplaintsList = new List<StaffComplaintsList>();
                objStaffComplaintsList = staffComplaintsList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Maps the procedure's StaffId, StaffName and DesignationName columns
                            // onto the AuthorizeUser fields; the other StaffComplaintsList fields
                            // stay at their defaults.
                            staffComplaintsList.Add(new StaffComplaintsList
                            {
                                AuthorizeUserId = Convert.ToInt32(dr["StaffId"]),
                                AuthorizeUserName = Convert.ToString(dr["StaffName"]),
                                AuthorizeUserDesignation = Convert.ToString(dr["DesignationName"]),
                            });
                        }

                    }
                    else
                    {
                        // The "0" code here is again replaced by the procedure's code below; only
                        // the message survives from this branch.
                        objResponseStaffComplaintsBO.responseCode = "0";
                        objResponseStaffComplaintsBO.responseMessage = "Record not exist in database";
                    }
                }

                List<StaffComplaintsBO> objgetdetailofcalenderconfig = new List<StaffComplaintsBO>();
                objgetdetailofcalenderconfig.Add(new StaffComplaintsBO
                {
                    StaffComplaintsList = staffComplaintsList,

                });

                // The final code is the procedure's @Rcode whenever the procedure ran and no
                // exception occurred.
                objResponseStaffComplaintsBO.responseCode = responseCode;
                // RecordCount equals the number of users returned, 0 when the branch has none.
                objResponseStaffComplaintsBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseStaffComplaintsBO.responseObject = objgetdetailofcalenderconfig;
            }
            catch (Exception ex)
            {
                objResponseStaffComplaintsBO.responseCode = "0";
                objResponseStaffComplaintsBO.responseMessage = ex.Message;
            }
            return objResponseStaffComplaintsBO;
        }
    }
}
