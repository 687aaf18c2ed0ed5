/*
 * Serves the Doutes and complaint features. Each public method reads the connection string from
 * the application's "Setting" table and calls one SQL Server stored procedure through
 * CommandExecutor, using values from a DoutesMasterBO. It returns a ResponseDoutesMasterBO
 * carrying the procedure's @Rcode and @Rmessage outputs. Read methods map the first result table
 * into list items, wrapped in a one-element DoutesMasterBO list. When a save returns code "1", the
 * method goes on to send notifications through CommonSMSFunction or a JSON post. Instances are
 * kept per thread, and every method turns exceptions into code "0" with the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Net;
using System.Text;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Every method builds its own executor and parameter set on each call. The only state kept
    /// between calls is the three list properties, which read methods overwrite with fresh lists.
    /// </summary>
    public class DoutesMaster
    {
        /// <summary>
        /// ThreadStatic gives each thread its own copy of this field. That is why the lazy null
        /// check in _getInstance needs no lock. A later call on the same thread gets back the same
        /// object.
        /// </summary>
        [ThreadStatic]
        private static DoutesMaster objectDoutesMaster;

        /// <summary>
        /// Returns this thread's instance and creates it on the first access from that thread. Two
        /// threads never receive the same object from this property.
        /// </summary>
        public static DoutesMaster _getInstance
        {
            get
            {
                if (objectDoutesMaster == null)
                {

                    objectDoutesMaster = new DoutesMaster();
                }
                return objectDoutesMaster;

            }

        }
        /// <summary>
        /// Inserts one Doutes record through AddDoutes. When the procedure returns code "1", it
        /// posts a notification through sendCustomNotification. The response carries the
        /// procedure's code and message and no object. An exception before or during the database
        /// call yields code "0" with the exception message.
        /// </summary>
        public ResponseDoutesMasterBO SaveDoutes(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = null;
            try
            {
                // HttpContext.Current is only set while a request is being handled. If this method
                // is called elsewhere, this line throws and the catch returns code "0". The
                // "Setting" entry must be a Hashtable whose "ConnectionString" key holds a string;
                // the cast gives null when the key is absent.
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet dsCorrelation_ID = new DataSet();

                // Each Add names a procedure parameter with its DbType, value and direction. The
                // names must match those declared by AddDoutes, because the call is made by name
                // as a stored procedure.
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@FilePath", DbType.String, objDoutesMasterBO.FilePath, ParameterDirection.Input);
                objSpParameters.Add("@Title", DbType.String, objDoutesMasterBO.Title, ParameterDirection.Input);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@ActionFrom", DbType.String, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, objDoutesMasterBO.Description, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CreateBy", DbType.Int32, objDoutesMasterBO.CreateBy, ParameterDirection.Input);
                // The value from CommonMethods.GetIPAddress is stored with the record under
                // @IpAddress.
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters that the procedure sets. The initial
                // 0 and empty string are what is sent in. Both are read back after the call
                // returns.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No DataSet is passed, so after this call only the two output parameters report
                // the outcome.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "AddDoutes", objSpParameters);
                // Convert.ToString turns the Int16 output into text such as "1", which is what the
                // success test compares against. A null or DBNull output becomes an empty string,
                // which never equals "1".
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = rcode;
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseObject = null;
                // This is the base address handed to sendCustomNotification, which appends the
                // service path to it.
                var URL = "https://api.notify.example";
                // Only code "1" counts as success. Any other code, including an empty one, skips
                // the notification, and the caller still receives the procedure's own code and
                // message.
                if(rcode =="1")
                {
                    try
                    {
                        // The numeric ids are turned into decimal text here because
                        // sendCustomNotification splices them into the JSON body as bare numbers.
                        sendCustomNotification(URL, objDoutesMasterBO.BranchId.ToString(), "Doubts", objDoutesMasterBO.TeacherId.ToString(), "Student Doubts", "Student Doubts Received");
                    }
                    catch (Exception)
                    {
                        // The doubt is already saved; a notification failure does not change the result.
                    }
                }

            }

            catch (Exception ex)
            {
                // The catch builds a fresh response, so any fields set inside the try block are
                // dropped. Code "0" marks the failure and the message is the exception text.
                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = ex.Message;
                objResponseBo.responseObject = null;
                return objResponseBo;
            }
            return objResponseBo;
        }

        /// <summary>
        /// Posts a JSON notification to the service path under ApiHostUrl and reads the reply to
        /// its end. It catches nothing itself: WebRequest.Create rejects a malformed address, and
        /// GetResponse throws WebException on connection failures and on error status codes. Each
        /// caller therefore wraps the call in its own try.
        /// </summary>
        private void sendCustomNotification(string ApiHostUrl, string BranchId, string PageUrl,
            string StudentId, string Title, string Message)
        {
            // For an http or https address, WebRequest.Create returns an HttpWebRequest, which the
            // cast relies on to set ContentType and ContentLength.
            var httpWebRequest = (HttpWebRequest)WebRequest.Create(ApiHostUrl + "/Quamerio/BridaDex.svc/SendStaffNotification");
            httpWebRequest.Method = "post";
            httpWebRequest.ContentType = "application/json";

            // The body is assembled by string concatenation. BranchId and StudentId go in as bare
            // JSON numbers, so they must be numeric text; PageUrl, Message and Title go inside
            // quotes unchanged. For example, BranchId "5" and StudentId "12" produce "BranchId":5
            // and "StudentId":12 within the objNotificationMessageBO object.
            var data = "{\"objNotificationMessageBO\":{\"BranchId\":" + BranchId + ",\"PageUrl\":\"" + PageUrl + "\",\"StudentNotificationDetails\":[{\"Message\":\"" + Message + "\",\"StudentId\":" + StudentId + ",\"Title\":\"" + Title + "\"}]}}";
            // The body is encoded as UTF-8 bytes so that ContentLength below counts bytes rather
            // than characters. A Title or Message with multi-byte characters is therefore still
            // sent in full.
            byte[] btoPost = System.Text.Encoding.UTF8.GetBytes(data);
            // HttpWebRequest needs ContentLength set before GetRequestStream is called; setting it
            // afterwards throws.
            httpWebRequest.ContentLength = btoPost.Length;
            // The body is written completely before GetResponse is called, so the server receives
            // the whole payload before the reply is awaited.
            using (Stream str = httpWebRequest.GetRequestStream())
            {
                str.Write(btoPost, 0, btoPost.Length);
                using (var webResponse = httpWebRequest.GetResponse())
                {
                    using (var stream = webResponse.GetResponseStream())
                    {
                        // GetResponseStream is checked for null before a reader is built. Reading
                        // to the end drains the response before the using blocks close it.
                        if (stream != null)
                        {
                            using (var reader = new StreamReader(stream))
                            {

                                var objText = reader.ReadToEnd();
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Each call to GetDoutesMasterList_New, the teacher and staff lists, GetComplaintsList,
        /// GetComplaintsListByStudent and GetStudentComplaintsListByStaff replaces this property
        /// with a new list. Because the instance is per thread, it holds the last such result
        /// produced on this thread.
        /// </summary>
        public List<DoutesMasterList> objDoutesMasterList { get; set; }

        /// <summary>
        /// Lists Doutes records filtered by teacher, student, branch and an optional date range
        /// through dbo.GetDoutes. The rows become DoutesMasterList items inside a single
        /// DoutesMasterBO placed in responseObject. RecordCount is set to the number of rows.
        /// </summary>
        public ResponseDoutesMasterBO GetDoutesMasterList(DoutesMasterBO objDoutesMasterBO)
        {

            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                // This method has the same request-only dependency on HttpContext.Current and the
                // "Setting" table as the save methods. Outside a request it ends in the catch with
                // code "0".
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "DoutesMaster" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                // Each date is handled on its own. A null or empty FromDate or ToDate is sent as
                // DBNull, and a non-empty one as its raw string, unparsed. For example, an empty
                // FromDate with a ToDate set sends NULL and the ToDate text, leaving only an upper
                // bound.
                if (!string.IsNullOrEmpty(objDoutesMasterBO.FromDate))
                    objSpParameters.Add("@FromDate", DbType.String, objDoutesMasterBO.FromDate, ParameterDirection.Input);
                else
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objDoutesMasterBO.ToDate))
                    objSpParameters.Add("@ToDate", DbType.String, objDoutesMasterBO.ToDate, ParameterDirection.Input);
                else
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills ds with the procedure's result. Only Tables[0] is read below, and the
                // output parameters are available once this returns.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetDoutes", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                // A local list is declared here, so this method leaves the objDoutesMasterList
                // property unchanged, unlike GetDoutesMasterList_New.
                List<DoutesMasterList> objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    // Tables[0] throws IndexOutOfRangeException when the procedure returns no
                    // result set, which the catch turns into code "0" with that message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns are read by name, so each must exist in the result. A DBNull
                            // in DoutesMasterId or BranchId makes Convert.ToInt32 throw and the
                            // whole call reports code "0". A DBNull in a text column becomes an
                            // empty string.
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                DoutesMasterId = Convert.ToInt32(dr["DoutesMasterId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                StudentImage = Convert.ToString(dr["StudentImage"]),
                                SentTo = Convert.ToString(dr["SentTo"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }

                    }
                    else
                    {
                        // An empty first table replaces the procedure's message with a fixed
                        // not-found text. The empty list is still wrapped and returned below.
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                // responseObject is a one-element list whose single DoutesMasterBO carries the
                // rows. Callers find the rows in that element's DoutesMasterList, which may be
                // empty.
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                // RecordCount is the row count of the first table, for example 3 when three rows
                // were mapped into the list above.
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                // Any exception, whether a missing column, a bad cast or a failed connection,
                // leaves code "0" and the exception message. responseObject is not set on this
                // path.
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        public ResponseDoutesMasterBO GetDoutesMasterList_New(DoutesMasterBO objDoutesMasterBO)
        {

            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "DoutesMaster" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                // Action is sent as given. Which rows it selects is decided inside GetDoutes_New,
                // not here.
                objSpParameters.Add("@Action", DbType.String, objDoutesMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetDoutes_New", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    // As in the other list readers, a missing result set makes Tables[0] throw and
                    // the call ends with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The mapped columns and their null rules match GetDoutesMasterList:
                            // the two integer columns must not be DBNull.
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                DoutesMasterId = Convert.ToInt32(dr["DoutesMasterId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                StudentImage = Convert.ToString(dr["StudentImage"]),
                                SentTo = Convert.ToString(dr["SentTo"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }

                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Lists staff linked to one student through GetTeacherList_StudentIdWise. Each row fills
        /// only StaffId and StaffName of a DoutesMasterList, leaving its other fields at their
        /// defaults.
        /// </summary>
        public ResponseDoutesMasterBO GetTeacherList_StudentIdWise(DoutesMasterBO objDoutesMasterBO)
        {

            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "DoutesMaster" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                // StudentId is the only input filter; the procedure decides which staff it
                // returns.
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetTeacherList_StudentIdWise", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StaffId must be non-null in every row. Convert.ToInt32 throws on
                            // DBNull, and the whole call then reports code "0" with no list.
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"])
                            });
                        }

                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                // The result is wrapped like the Doutes lists, so callers read the staff items
                // from the same DoutesMasterList property.
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Stores a complaint through dbo.AddComplaints with the same inputs as SaveDoutes. On code
        /// "1" it sends one staff notification through CommonSMSFunction addressed to the
        /// TeacherId.
        /// </summary>
        public ResponseDoutesMasterBO SaveComplaints(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                // The connection string comes from the same per-application "Setting" table, so
                // this method also depends on a live request.
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet dsCorrelation_ID = new DataSet();

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@FilePath", DbType.String, objDoutesMasterBO.FilePath, ParameterDirection.Input);
                objSpParameters.Add("@Title", DbType.String, objDoutesMasterBO.Title, ParameterDirection.Input);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@ActionFrom", DbType.String, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, objDoutesMasterBO.Description, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CreateBy", DbType.Int32, objDoutesMasterBO.CreateBy, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Output-only call, as in SaveDoutes: the outcome is read from @Rcode and
                // @Rmessage alone.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AddComplaints]", objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseCode = rcode;
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseObject = null;

                // The notification is built only after the complaint is stored with code "1". Any
                // other code returns the procedure's code and message without sending.
                if (rcode == "1")
                {
                    CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                    DataSet dsSendSMSandNotification = new DataSet();
                    DataTable dtNotificationRecord = new DataTable();
                    // Rows.Add below fills these columns by position. A new column must therefore
                    // be added in the same place in both the column list and the row values.
                    dtNotificationRecord.Columns.Add("StaffId");
                    dtNotificationRecord.Columns.Add("StaffName");
                    dtNotificationRecord.Columns.Add("UsedApp");
                    dtNotificationRecord.Columns.Add("SentNotification");
                    dtNotificationRecord.Columns.Add("NotificationResponse");
                    dtNotificationRecord.Columns.Add("message");
                    dtNotificationRecord.Columns.Add("Title");
                    string SMSMessage = "Student has registered a Complaint.\nKindly Review.";

                    // Columns added by name alone are string-typed, so the integer TeacherId is
                    // stored as its text. The other values mark the row as app-only and not yet
                    // sent.
                    dtNotificationRecord.Rows.Add(objDoutesMasterBO.TeacherId, "",
                        "Y", "0", "Not Sent", SMSMessage, "Complaint");

                    if (dtNotificationRecord.Rows.Count > 0)
                    {
                        // This send has no try of its own. An exception from it reaches the outer
                        // catch, which replaces the response with code "0" even though the
                        // procedure already returned "1".
                        objCommonSMSFunction.SendStaffNotificationOnSchoolAppPro(dtNotificationRecord, "CheckComplaints", "app", objDoutesMasterBO.BranchId, "CheckComplaints");
                    }
                }

            }

            catch (Exception ex)
            {
                // The catch replaces the whole response, so the procedure's code and message are
                // lost whenever any step, including the notification, throws.
                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = ex.Message;
                objResponseBo.responseObject = null;
                return objResponseBo;
            }
            return objResponseBo;
        }

        /// <summary>
        /// Performs the same save and the same success check as SaveComplaints. The only
        /// differences are the notification title and the CommonSMSFunction sender called on
        /// success; the stored data and the response shape are identical.
        /// </summary>
        public ResponseDoutesMasterBO SaveComplaintsForCalmeliaApp(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet dsCorrelation_ID = new DataSet();

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@FilePath", DbType.String, objDoutesMasterBO.FilePath, ParameterDirection.Input);
                objSpParameters.Add("@Title", DbType.String, objDoutesMasterBO.Title, ParameterDirection.Input);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@ActionFrom", DbType.String, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, objDoutesMasterBO.Description, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CreateBy", DbType.Int32, objDoutesMasterBO.CreateBy, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The same dbo.AddComplaints procedure is used, so complaints saved here and in
                // SaveComplaints end up in one place.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AddComplaints]", objSpParameters);
                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseCode = rcode;
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseObject = null;

                if (rcode == "1")
                {
                    CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                    DataSet dsSendSMSandNotification = new DataSet();
                    DataTable dtNotificationRecord = new DataTable();
                    dtNotificationRecord.Columns.Add("StaffId");
                    dtNotificationRecord.Columns.Add("StaffName");
                    dtNotificationRecord.Columns.Add("UsedApp");
                    dtNotificationRecord.Columns.Add("SentNotification");
                    dtNotificationRecord.Columns.Add("NotificationResponse");
                    dtNotificationRecord.Columns.Add("message");
                    dtNotificationRecord.Columns.Add("Title");
                    string SMSMessage = "Student has registered a Complaint.\nKindly Review.";

                    // The row layout matches SaveComplaints; only the title value differs.
                    dtNotificationRecord.Rows.Add(objDoutesMasterBO.TeacherId, "",
                        "Y", "0", "Not Sent", SMSMessage, "Renravelapp");

                    if (dtNotificationRecord.Rows.Count > 0)
                    {
                        // As in SaveComplaints, an exception from this sender turns the response
                        // into code "0" after the complaint has been stored.
                        objCommonSMSFunction.SendStaffNotificationOnSanskarmApp(dtNotificationRecord, "CheckComplaints", "app", objDoutesMasterBO.BranchId, "CheckComplaints");
                    }
                }

            }

            catch (Exception ex)
            {
                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = ex.Message;
                objResponseBo.responseObject = null;
                return objResponseBo;
            }
            return objResponseBo;
        }

        /// <summary>
        /// Stores a reply to the complaint identified by DoutesMasterId, with any attached files,
        /// through dbo.SaveComplaintsReply. On code "1" it notifies every student and parent listed
        /// in the procedure's first result table through CheckNotificationDetails.
        /// </summary>
        public ResponseDoutesMasterBO SaveComplaintsReply(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = null;
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet dsCorrelation_ID = new DataSet();
                // These three columns are sent as a table-valued parameter, and SqlClient matches
                // its columns by position. The order must stay Description, FilePath, FileType to
                // line up with the table type the procedure declares.
                DataTable dtb = new DataTable();
                dtb.Columns.Add("Description");
                dtb.Columns.Add("FilePath");
                dtb.Columns.Add("FileType");
                // A null DouteReplyFileList makes this foreach throw before the database is
                // called, which returns code "0". An empty list sends an empty table, so a reply
                // without files is still stored.
                foreach (var student in objDoutesMasterBO.DouteReplyFileList)
                {
                    dtb.Rows.Add(student.Description, student.FilePath, student.FileType);
                }
                string[] tableName = { "Complaint Detail" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The input's DoutesMasterId carries the complaint id and is sent under the name
                // @ComplaintMasterId.
                objSpParameters.Add("@ComplaintMasterId", DbType.Int32, objDoutesMasterBO.DoutesMasterId, ParameterDirection.Input);
                // SqlDbType.Structured marks dtb as a table-valued parameter. AddSQL is needed
                // because the DbType enum has no table type.
                objSpParameters.AddSQL("@FilePathList", SqlDbType.Structured, dtb, ParameterDirection.Input);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, objDoutesMasterBO.Description, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet is used rather than ExecuteDBQuery because the notification
                // recipients come back as a result set in dsCorrelation_ID.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveComplaintsReply]", dsCorrelation_ID, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = rcode;
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseObject = null;

                // Recipients are collected only after a successful save. A failed save returns the
                // procedure's code without touching dsCorrelation_ID.
                if (rcode == "1")
                {
                    DataTable dtNotificationRecord = new DataTable();
                    DataSet dsSendSMSandNotification = new DataSet();
                    dtNotificationRecord.Columns.Add("StudentId");
                    dtNotificationRecord.Columns.Add("StudentName");
                    dtNotificationRecord.Columns.Add("PageUrl");
                    dtNotificationRecord.Columns.Add("SentNotification");
                    dtNotificationRecord.Columns.Add("NotificationResponse");
                    dtNotificationRecord.Columns.Add("message");
                    dtNotificationRecord.Columns.Add("Title");
                    dtNotificationRecord.Columns.Add("ParentId");
                    // Each row must supply StudentId, StudentName and ParentId and becomes one
                    // notification row with page "Complaints" and a fixed reply text. If the
                    // procedure returned no result set, Tables[0] throws and the response becomes
                    // code "0" although the reply is stored.
                    if (dsCorrelation_ID.Tables[0].Rows.Count > 0)
                    {
                        DataTable dt = new DataTable();
                        dt = dsCorrelation_ID.Tables[0];
                        for (int i = 0; i < dt.Rows.Count; i++)
                        {
                            dtNotificationRecord.Rows.Add(dt.Rows[i]["StudentId"], dt.Rows[i]["StudentName"], "Complaints", "0",
                               "Not Sent", "Your complaint has been reviewed by the concern.\nPlease check.",
                                "ParentsApp Pro", dt.Rows[i]["ParentId"]);
                        }
                    }
                    // With no recipient rows nothing is sent. An exception from
                    // CheckNotificationDetails reaches the outer catch and turns the response into
                    // code "0".
                    if (dtNotificationRecord.Rows.Count > 0)
                    {
                        CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                        objCommonSMSFunction.CheckNotificationDetails(dtNotificationRecord, "Parents App",
                               "ParentApp", objDoutesMasterBO.BranchId, "Complaints");
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = ex.Message;
                objResponseBo.responseObject = null;
                return objResponseBo;
            }
            return objResponseBo;
        }

        /// <summary>
        /// Lists the staff a student can address a complaint to through
        /// dbo.GetStaffListForComplaint. It maps StaffMasterId, StaffName and DesignationName into
        /// DoutesMasterList items.
        /// </summary>
        public ResponseDoutesMasterBO GetStaffListForComplaint(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "StaffList" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table is named StaffList through tableName, but only its position,
                // Tables[0], is used below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffListForComplaint]", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"])
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Lists complaints through dbo.GetComplaintsList for the given teacher, student and
        /// branch, with an optional date range. The rows go into the objDoutesMasterList property
        /// and the response.
        /// </summary>
        public ResponseDoutesMasterBO GetComplaintsList(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "ComplaintsList" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                // The date pair is normalised before the call. An empty FromDate with ToDate set
                // sends "" and ToDate. Any other case with an empty side sends "" for both, and
                // only when both are set are both passed. For example, FromDate set with ToDate
                // empty falls to the second branch and drops FromDate too. Empty strings, not
                // DBNull, are used here.
                if (string.IsNullOrEmpty(objDoutesMasterBO.FromDate) && !string.IsNullOrEmpty(objDoutesMasterBO.ToDate))
                {
                    objSpParameters.Add("@FromDate", DbType.String, "", ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, objDoutesMasterBO.ToDate, ParameterDirection.Input);

                }
                else if (string.IsNullOrEmpty(objDoutesMasterBO.FromDate) || string.IsNullOrEmpty(objDoutesMasterBO.ToDate))
                {
                    objSpParameters.Add("@FromDate", DbType.String, "", ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, "", ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.String, objDoutesMasterBO.FromDate, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, objDoutesMasterBO.ToDate, ParameterDirection.Input);
                }
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the first result table is mapped. Its columns must carry the same names as
                // the Doutes list, including DoutesMasterId.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetComplaintsList]", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The complaint id is read from a column named DoutesMasterId, so
                            // complaints and Doutes records share one item type and field names.
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                DoutesMasterId = Convert.ToInt32(dr["DoutesMasterId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                StudentImage = Convert.ToString(dr["StudentImage"]),
                                SentTo = Convert.ToString(dr["SentTo"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Lists complaints through dbo.GetComplaintsListByStudent with the same filters as
        /// GetComplaintsList. The difference is that a missing FromDate or ToDate sends DBNull for
        /// both dates.
        /// </summary>
        public ResponseDoutesMasterBO GetComplaintsListByStudent(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "ComplaintsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                // If either date is null or empty, both go as DBNull, so a range is applied only
                // when both ends are given. For example, FromDate set and ToDate empty sends NULL
                // and NULL.
                if (string.IsNullOrEmpty(objDoutesMasterBO.FromDate) || string.IsNullOrEmpty(objDoutesMasterBO.ToDate))
                {
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.String, objDoutesMasterBO.FromDate, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, objDoutesMasterBO.ToDate, ParameterDirection.Input);
                }
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetComplaintsListByStudent]",
                    ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The same column rules apply: DoutesMasterId and BranchId must be
                            // non-null, and text columns may be DBNull.
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                DoutesMasterId = Convert.ToInt32(dr["DoutesMasterId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                StudentImage = Convert.ToString(dr["StudentImage"]),
                                SentTo = Convert.ToString(dr["SentTo"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        public ResponseDoutesMasterBO GetStudentComplaintsListByStaff(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "ComplaintsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                // Both dates are sent only when both are non-empty; otherwise both are sent as
                // DBNull, as in GetComplaintsListByStudent.
                if (string.IsNullOrEmpty(objDoutesMasterBO.FromDate) || string.IsNullOrEmpty(objDoutesMasterBO.ToDate))
                {
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.String, objDoutesMasterBO.FromDate, ParameterDirection.Input);
                    objSpParameters.Add("@ToDate", DbType.String, objDoutesMasterBO.ToDate, ParameterDirection.Input);
                }
                // The DTO's CreateBy value travels under the parameter name @AppAccessId.
                objSpParameters.Add("@AppAccessId", DbType.Int32, objDoutesMasterBO.CreateBy, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentComplaintsListByStaff]",
                    ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToBoolean accepts a bit column or the strings "True" and
                            // "False". A DBNull in IsCanReply throws and turns the whole response
                            // into code "0".
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                DoutesMasterId = Convert.ToInt32(dr["DoutesMasterId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                StudentImage = Convert.ToString(dr["StudentImage"]),
                                SentTo = Convert.ToString(dr["SentTo"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                IsCanReply = Convert.ToBoolean(dr["IsCanReply"])
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Lists the replies of one complaint through dbo.GetComplaintsReplyByComplaintId. They are
        /// stored in the objDoutesReplyList property and in the response's DoutesReplyList.
        /// </summary>
        public ResponseDoutesMasterBO GetComplaintsReplyList(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = { "DouteReply" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                // The input's DoutesMasterId is the complaint id, sent as @ComplaintMasterId,
                // which mirrors SaveComplaintsReply.
                objSpParameters.Add("@ComplaintMasterId", DbType.Int32, objDoutesMasterBO.DoutesMasterId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetComplaintsReplyByComplaintId]", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesReplyList = new List<DoutesReplyList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ComplaintMasterId from the result fills DoutesMasterId, so complaint
                            // replies and Doutes replies share the DoutesReplyList shape. Id and
                            // ComplaintMasterId must be non-null.
                            objDoutesReplyList.Add(new DoutesReplyList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                DoutesMasterId = Convert.ToInt32(dr["ComplaintMasterId"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                ReplyBy = Convert.ToString(dr["ReplyBy"]),
                                replyerImage = Convert.ToString(dr["replyerImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                AskOrReply = Convert.ToString(dr["AskOrReply"])
                            });
                        }

                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                // The replies are placed in DoutesReplyList rather than DoutesMasterList, so
                // callers look in a different field than for the list methods above.
                objMaster.Add(new DoutesMasterBO { DoutesReplyList = objDoutesReplyList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Lists all complaint staff of one branch through dbo.GetBranchStaffForComplaint. Unlike
        /// GetStaffListForComplaint, it reads the id from a column named StaffId.
        /// </summary>
        public ResponseDoutesMasterBO GetStaffListForComplaintBranchWise(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "Complaint Staff" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                // BranchId is the only filter, so the result does not depend on any student.
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBranchStaffForComplaint]", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"])
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Has the same shape as GetTeacherList_StudentIdWise but calls
        /// GetClassTeacherList_StudentIdWise. Each item holds only StaffId and StaffName.
        /// </summary>
        public ResponseDoutesMasterBO GetClassTeacherList_StudentIdWise(DoutesMasterBO objDoutesMasterBO)
        {

            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableName = { "DoutesMaster" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetClassTeacherList_StudentIdWise", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull StaffId throws here, ending the call with code "0" and no
                            // list.
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"])
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }
        /// <summary>
        /// Lists staff of a branch through GetDouteTeacherList, mapping StaffId, StaffName and
        /// DesignationName into the shared DoutesMasterList items.
        /// </summary>
        public ResponseDoutesMasterBO GetTeacherList_InDoutewithBranchIdWise(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = { "DoutesMasterStaff" };
                SpParameters objSpParameters = new SpParameters((RdbmsType.SqlServer));
                objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetDouteTeacherList", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesMasterList = new List<DoutesMasterList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objDoutesMasterList.Add(new DoutesMasterList
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"])
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesMasterList = objDoutesMasterList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Stores a Doutes reply with attached files through dbo.SaveDoutesReply. On code "1" it
        /// chooses a notification route by StudentId. A positive StudentId posts through
        /// sendCustomNotification; otherwise the students and parents in the first result table are
        /// notified through CheckNotificationDetails.
        /// </summary>
        public ResponseDoutesMasterBO SaveDoutesReply(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = null;
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet dsCorrelation_ID = new DataSet();
                // The table-valued parameter columns are matched by position, so the order
                // Description, FilePath, FileType must match the procedure's table type, as in
                // SaveComplaintsReply.
                DataTable dtb = new DataTable();
                dtb.Columns.Add("Description");
                dtb.Columns.Add("FilePath");
                dtb.Columns.Add("FileType");
                // A null DouteReplyFileList throws here before any database call and yields code
                // "0". An empty list stores a reply without files.
                foreach (var student in objDoutesMasterBO.DouteReplyFileList)
                {
                    dtb.Rows.Add(student.Description, student.FilePath, student.FileType);
                }
                string[] tableName = { "Doubt Detail" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@DoutesMasterId", DbType.Int32, objDoutesMasterBO.DoutesMasterId, ParameterDirection.Input);
                objSpParameters.AddSQL("@FilePathList", SqlDbType.Structured, dtb, ParameterDirection.Input);
                objSpParameters.Add("@TeacherId", DbType.Int32, objDoutesMasterBO.TeacherId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objDoutesMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Description", DbType.String, objDoutesMasterBO.Description, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result set is needed only by the non-student notification route below, which
                // reads its recipients from dsCorrelation_ID.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveDoutesReply]", dsCorrelation_ID, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = rcode;
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseObject = null;
                // This is the base address handed to sendCustomNotification, which appends the
                // service path.
                var URL = "http://api.notify.example";
                if (rcode == "1")
                {
                    // StudentId decides the route. For example, StudentId 12 takes the HTTP post,
                    // while 0 or a negative value builds parent notifications from
                    // dsCorrelation_ID.
                    if(objDoutesMasterBO.StudentId>0)
                    {
                        try
                        {
                            sendCustomNotification(URL, objDoutesMasterBO.BranchId.ToString(), "Doubts", objDoutesMasterBO.TeacherId.ToString(), "Doubts", "Reply On Doubts");
                        }
                        catch (Exception)
                        {
                            // The reply is already saved; a notification failure does not change the result.
                        }
                        
                    }
                    else
                    {
                        DataTable dtNotificationRecord = new DataTable();
                        DataSet dsSendSMSandNotification = new DataSet();
                        dtNotificationRecord.Columns.Add("StudentId");
                        dtNotificationRecord.Columns.Add("StudentName");
                        dtNotificationRecord.Columns.Add("PageUrl");
                        dtNotificationRecord.Columns.Add("SentNotification");
                        dtNotificationRecord.Columns.Add("NotificationResponse");
                        dtNotificationRecord.Columns.Add("message");
                        dtNotificationRecord.Columns.Add("Title");
                        dtNotificationRecord.Columns.Add("ParentId");
                        // Tables[0] is read only on this route. On the other route, a procedure
                        // that returns no result set does not fail here.
                        if (dsCorrelation_ID.Tables[0].Rows.Count > 0)
                        {
                            DataTable dt = new DataTable();
                            dt = dsCorrelation_ID.Tables[0];
                            for (int i = 0; i < dt.Rows.Count; i++)
                            {
                                // Each returned row becomes one notification with page "Doubts"
                                // and a fixed "Reply On Doubts" message. StudentId, StudentName
                                // and ParentId must exist as columns.
                                dtNotificationRecord.Rows.Add(dt.Rows[i]["StudentId"], dt.Rows[i]["StudentName"], "Doubts", "0",
                                   "Not Sent", "Reply On Doubts",
                                    "Doubts", dt.Rows[i]["ParentId"]);
                            }
                        }
                        // An empty first table leaves dtNotificationRecord empty, and nothing is
                        // sent. An exception from CheckNotificationDetails reaches the outer catch
                        // and turns the response into code "0".
                        if (dtNotificationRecord.Rows.Count > 0)
                        {
                            CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                            objCommonSMSFunction.CheckNotificationDetails(dtNotificationRecord, "Parents App",
                                   "ParentApp", objDoutesMasterBO.BranchId, "Doubts");
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseBo = new ResponseDoutesMasterBO();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = ex.Message;
                objResponseBo.responseObject = null;
                return objResponseBo;
            }
            return objResponseBo;
        }
        /// <summary>
        /// Filled with a new list by GetComplaintsReplyList and GetDoutesReplyList. It keeps the
        /// last reply list produced on this thread's instance.
        /// </summary>
        public List<DoutesReplyList> objDoutesReplyList { get; set; }
        /// <summary>
        /// Lists the replies of one Doutes record through GetDoutesReplyByDoutesId. The mapping
        /// matches GetComplaintsReplyList except that the id is read from a DoutesMasterId column.
        /// </summary>
        public ResponseDoutesMasterBO GetDoutesReplyList(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                CommandExecutor cmdExecutor = new CommandExecutor((string)_SettingHashTable["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = { "DouteReply" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@DoutesMasterId", DbType.Int32, objDoutesMasterBO.DoutesMasterId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetDoutesReplyByDoutesId", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDoutesReplyList = new List<DoutesReplyList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id and DoutesMasterId must be non-null, because Convert.ToInt32
                            // throws on DBNull. The text fields, including AskOrReply, become
                            // empty strings when null.
                            objDoutesReplyList.Add(new DoutesReplyList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                DoutesMasterId = Convert.ToInt32(dr["DoutesMasterId"]),
                                Description = Convert.ToString(dr["Description"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                ReplyBy = Convert.ToString(dr["ReplyBy"]),
                                replyerImage = Convert.ToString(dr["replyerImage"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                AskOrReply = Convert.ToString(dr["AskOrReply"])
                            });
                        }

                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DoutesReplyList = objDoutesReplyList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }

            return objResponseBo;
        }

        /// <summary>
        /// Set by SaveGetShareDoutes to the share rows returned by its last call on this instance.
        /// </summary>
        public List<DouteShareList> objDouteShareList { get; set; }
        /// <summary>
        /// Saves or reads the share list of one Doutes record through SaveGetShareDoutes, with the
        /// mode chosen by Action. Both modes return the procedure's share rows as DouteShareList
        /// items.
        /// </summary>
        public ResponseDoutesMasterBO SaveGetShareDoutes(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            try
            {
                Hashtable _SettingHashTable = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string ConnectionString = (string)_SettingHashTable["ConnectionString"];
                DataTable dtb = new DataTable();
                // The two columns form the structured @DouteShareList parameter and are matched by
                // position as StudentId, TeacherId.
                dtb.Columns.Add("StudentId");
                dtb.Columns.Add("TeacherId");
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                DataSet ds = new DataSet();
                string[] tableName = { "ShareDouteList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objDoutesMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@DoutesMasterId", DbType.Int32, objDoutesMasterBO.DoutesMasterId, ParameterDirection.Input);
                // The comparison lower-cases Action, so "Save" and "SAVE" also save. A null Action
                // throws here, and the catch returns code "0".
                if (objDoutesMasterBO.Action.ToLower() == "save")
                {
                    // Each StudentId and TeacherId pair becomes one row. A null
                    // StudentTeacherIdList throws on Count, while an empty one sends an empty
                    // table.
                    if (objDoutesMasterBO.StudentTeacherIdList.Count > 0)
                    {
                        foreach (var student in objDoutesMasterBO.StudentTeacherIdList)
                        {
                            dtb.Rows.Add(student.StudentId, student.TeacherId);
                        }
                    }
                    objSpParameters.AddSQL("@DouteShareList", SqlDbType.Structured, dtb, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objDoutesMasterBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objDoutesMasterBO.CreateBy, ParameterDirection.Input);
                }
                else
                {
                    // Every other action sends the empty two-column table with a DBNull branch and
                    // creator. The procedure therefore receives the same parameter names in both
                    // modes.
                    objSpParameters.AddSQL("@DouteShareList", SqlDbType.Structured, dtb, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveGetShareDoutes", ds, tableName, objSpParameters);

                string rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string rmsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBo.responseMessage = rmsg;
                objResponseBo.responseCode = rcode;
                objDouteShareList = new List<DouteShareList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id and SharedPersonId must be non-null. Text columns such as
                            // FatherName, RollNo or MobileNo1 tolerate DBNull and become empty
                            // strings.
                            objDouteShareList.Add(new DouteShareList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                SharedPersonId = Convert.ToInt32(dr["SharedPersonId"]),
                                SharedPersonName = Convert.ToString(dr["SharedPersonName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                UserType = Convert.ToString(dr["UserType"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }
                    }
                    else
                    {
                        objResponseBo.responseCode = "0";
                        objResponseBo.responseMessage = "Record not exist in database";
                    }
                }
                List<DoutesMasterBO> objMaster = new List<DoutesMasterBO>();
                objMaster.Add(new DoutesMasterBO { DouteShareList = objDouteShareList });
                objResponseBo.responseCode = rcode;
                objResponseBo.RecordCount = ds.Tables[0].Rows.Count;
                objResponseBo.responseObject = objMaster;
            }
            catch (Exception e)
            {
                StackTrace st = new StackTrace();
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = e.Message;
            }
            return objResponseBo;
        }

        /// <summary>
        /// Builds one row per studentNotificationList1 entry and passes the table to
        /// sendSMSandNotification, together with the DTO's compose option, page name, sent type and
        /// branch. No stored procedure is called here.
        /// </summary>
        public ResponseDoutesMasterBO SendDoutesNotificationToStudent(DoutesMasterBO objDoutesMasterBO)
        {
            ResponseDoutesMasterBO objResponseBo = new ResponseDoutesMasterBO();
            // Rows.Add below fills these eleven columns by position, so any change to the column
            // list must be matched in the row values.
            DataTable dtStudentRecord = new DataTable();
            dtStudentRecord.Columns.Add("StudentId");
            dtStudentRecord.Columns.Add("MobileNo1");
            dtStudentRecord.Columns.Add("SentMessageTemplate");
            dtStudentRecord.Columns.Add("Title");
            dtStudentRecord.Columns.Add("UsedApp");
            dtStudentRecord.Columns.Add("UsedSMS");
            dtStudentRecord.Columns.Add("RALVINEX");
            dtStudentRecord.Columns.Add("SentSMS");
            dtStudentRecord.Columns.Add("SMSResponse");
            dtStudentRecord.Columns.Add("SentNotification");
            dtStudentRecord.Columns.Add("NotificationResponse");
            try
            {
                // A null studentNotificationList1 throws at the foreach, and the catch returns
                // code "0". An empty list passes an empty table on.
                foreach (StudentNotificationList1 objStudent in objDoutesMasterBO.studentNotificationList1)
                {
                    // Each row carries the student id, mobile number "0", the entry's template and
                    // title, UsedApp "Y", UsedSMS "N", the next column "N", and empty send and
                    // response fields.
                    dtStudentRecord.Rows.Add(objStudent.StudentId, "0", objStudent.SentMessageTemplate, objStudent.Title, "Y",
                        "N", "N", "", "", "", "");
                }
                DataSet sendResult = new DataSet();
                sendResult = sendSMSandNotification(dtStudentRecord, objDoutesMasterBO.ComposeSMSOption,
                    objDoutesMasterBO.PageName, objDoutesMasterBO.SentType, objDoutesMasterBO.BranchId);
                // Code "1" with the fixed success message is set once sendSMSandNotification
                // returns.
                objResponseBo.responseCode = "1";
                objResponseBo.RecordCount = 0;
                objResponseBo.responseObject = null;
                objResponseBo.responseMessage = "Notification Sent Successfully";
            }
            catch (Exception ex)
            {
                objResponseBo.responseCode = "0";
                objResponseBo.responseMessage = ex.Message;
                objResponseBo.RecordCount = 0;
            }
            return objResponseBo;
        }

        /// <summary>
        /// Forwards the table to CommonSMSFunction.SendSMSAndNotification with two fixed "Ask
        /// Doubts" strings and returns that DataSet. An exception inside is caught here and yields
        /// null instead of propagating to the caller.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable dtStudentRecordList, string composeSMSOption,
            string pageName, string SentType, int BranchId)
        {
            DataSet dtResult = new DataSet();
            DataTable dtResult1 = new DataTable();
            DataTable dtSendrecord = dtStudentRecordList.Clone();
            try
            {
                CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                dtSendrecord = dtStudentRecordList;

                // The same table reference received from the caller is passed on, so any changes
                // the sender makes to its rows are visible to the caller's table.
                dtResult = objCommonSMSFunction.SendSMSAndNotification(dtSendrecord, composeSMSOption,
                    pageName, SentType, BranchId, "Ask Doubts", "Ask Doubts");
            }
            catch (Exception ex)
            {
                dtResult = null;
            }
            return dtResult;
        }
    }
}
