/*
 * Stores and reads staff file-sharing records and sends app notifications to staff, all through
 * stored procedures reached from one shared StaffSharing instance. Each public method takes a
 * StaffSharingBO and builds its input, either turning its lists into DataTables sent as
 * table-valued parameters or reading returned result sets into typed lists. Each method returns a
 * ResponseStaffSharingBO whose code and message come from the procedure's @Rcode and @Rmessage
 * output parameters; any exception gives code "0" with the exception text instead. Every call
 * reads its connection string from the "Setting" hashtable in HttpContext.Current.Application, so
 * these methods need a current HTTP request. The school-app save, the newer forward method and
 * SendAnyNotificationApp push notifications to staff before they run their own database write.
 */
using dal;
using System;
using System.Data;
using System.Collections;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
using System.Collections.Generic;
using System.Data.SqlClient;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.API;
namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Groups the staff-sharing operations. Apart from the public list properties, the methods keep
    /// no state between calls, so the single shared instance only saves the cost of creating one
    /// per call.
    /// </summary>
    public class StaffSharing
    {
        /// <summary>
        /// Backing field for _getInstance. It is null until the first read of that property.
        /// </summary>
        static StaffSharing objStaffSharing;

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read,
        /// so callers going through this property share one object for the life of the application
        /// domain.
        /// </summary>
        public static StaffSharing _getInstance
        {
            get
            {
                if (objStaffSharing == null)
                {
                    objStaffSharing = new StaffSharing();
                }
                return objStaffSharing;
            }
        }
        /// <summary>
        /// Saves a new sharing record with its files and recipients through SaveStaffSharing.
        /// Unlike SaveStaffSharingFileForSchoolApp, it sends no notification, so recipients learn
        /// of the record only when they next load their received list.
        /// </summary>
        public ResponseStaffSharingBO SaveStaffSharingFile(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                // Rows are added by position, and a DataTable passed as a structured parameter is
                // matched to the server table type by column order. Adding, removing or reordering
                // columns here therefore changes what the procedure reads into each field.
                DataTable FileList = new DataTable();
                FileList.Columns.Add("FilePath");
                FileList.Columns.Add("FileType");

                DataTable StaffList = new DataTable();
                StaffList.Columns.Add("StaffId");
                // A null FileList or StaffList makes foreach throw, and the catch below turns that
                // into code "0" with the exception message. An empty list sends an empty table.
                // Example: files [("a.pdf","pdf"),("b.jpg","jpg")] give two rows, and staff [12,
                // 15] give two single-column rows.
                foreach (var filedata in objStaffSharingBO.FileList)
                {
                    FileList.Rows.Add(filedata.FilePath, filedata.FileType);
                }

                foreach (var staffdata in objStaffSharingBO.StaffList)
                {
                    StaffList.Rows.Add(staffdata.StaffId);
                }

                Hashtable htconstant = new Hashtable();
                // The cast chain throws if there is no current HttpContext or no "Setting" entry.
                // Inside the try block, that failure also comes back as code "0".
                CommandExecutor cmdStudent = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters spStudent = new SpParameters(RdbmsType.SqlServer);
                spStudent.Add("@CreatedBy", DbType.Int32, objStaffSharingBO.CreatedBy, ParameterDirection.Input);
                spStudent.Add("@BranchId", DbType.Int32, objStaffSharingBO.BranchId, ParameterDirection.Input);
                spStudent.Add("@StaffId", DbType.Int32, objStaffSharingBO.StaffId, ParameterDirection.Input);
                spStudent.Add("@FileTitle", DbType.String, objStaffSharingBO.FileTitle, ParameterDirection.Input);
                spStudent.Add("@FileTypeName", DbType.String, objStaffSharingBO.FileTypeName, ParameterDirection.Input);
                spStudent.Add("@FileDescription", DbType.String, objStaffSharingBO.FileDescription, ParameterDirection.Input);
                // The two lists go through AddSQL with SqlDbType.Structured, because the DbType
                // enumeration used by Add has no table-valued member.
                spStudent.AddSQL("@FileList", SqlDbType.Structured, FileList, ParameterDirection.Input);
                spStudent.AddSQL("@StaffList", SqlDbType.Structured, StaffList, ParameterDirection.Input);
                // The caller's IP address, taken from CommonMethods, is stored with the record by
                // the procedure.
                spStudent.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The output parameters are seeded with 0 and an empty string. Whatever the
                // procedure writes into them becomes the response code and message.
                spStudent.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudent.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdStudent.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStaffSharing", spStudent);
                // Convert.ToString returns an empty string for null or DBNull, so a procedure that
                // leaves an output unset yields "" rather than an exception.
                string RCode = Convert.ToString(spStudent.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudent.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // Any failure, from a null list to a database error, is reported the same way:
                // code "0" and the raw exception message.
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }

        /// <summary>
        /// Does the same as SaveStaffSharingFile, but first sends app notifications to the listed
        /// staff and then saves through SaveStaffSharingForSchoolAPP instead of SaveStaffSharing.
        /// Both procedures receive the same parameters and tables.
        /// </summary>
        public ResponseStaffSharingBO SaveStaffSharingFileForSchoolApp(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                DataTable FileList = new DataTable();
                FileList.Columns.Add("FilePath");
                FileList.Columns.Add("FileType");

                DataTable StaffList = new DataTable();
                StaffList.Columns.Add("StaffId");
                foreach (var filedata in objStaffSharingBO.FileList)
                {
                    FileList.Rows.Add(filedata.FilePath, filedata.FileType);
                }

                foreach (var staffdata in objStaffSharingBO.StaffList)
                {
                    StaffList.Rows.Add(staffdata.StaffId);
                }
                // The notification is sent and logged before the sharing record is saved. If the
                // save then fails, notifications already delivered are not withdrawn. An exception
                // thrown here skips the save entirely and reaches the catch block. The "1"/"0"
                // string this call returns is not consulted.
                SaveStaffSharingNotification(objStaffSharingBO.BranchId, "staffsharinglist", objStaffSharingBO.FileDescription, objStaffSharingBO.FileTitle, objStaffSharingBO.CreatedBy, objStaffSharingBO.StaffList);
                Hashtable htconstant = new Hashtable();
                CommandExecutor cmdStudent = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters spStudent = new SpParameters(RdbmsType.SqlServer);
                spStudent.Add("@CreatedBy", DbType.Int32, objStaffSharingBO.CreatedBy, ParameterDirection.Input);
                spStudent.Add("@BranchId", DbType.Int32, objStaffSharingBO.BranchId, ParameterDirection.Input);
                spStudent.Add("@StaffId", DbType.Int32, objStaffSharingBO.StaffId, ParameterDirection.Input);
                spStudent.Add("@FileTitle", DbType.String, objStaffSharingBO.FileTitle, ParameterDirection.Input);
                spStudent.Add("@FileTypeName", DbType.String, objStaffSharingBO.FileTypeName, ParameterDirection.Input);
                spStudent.Add("@FileDescription", DbType.String, objStaffSharingBO.FileDescription, ParameterDirection.Input);
                spStudent.AddSQL("@FileList", SqlDbType.Structured, FileList, ParameterDirection.Input);
                spStudent.AddSQL("@StaffList", SqlDbType.Structured, StaffList, ParameterDirection.Input);
                spStudent.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spStudent.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudent.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdStudent.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStaffSharingForSchoolAPP", spStudent);
                string RCode = Convert.ToString(spStudent.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudent.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }
        /// <summary>
        /// Sends an app notification to each staff id in the list and then logs one row per
        /// recipient through SaveNotificationsForStaff. The same tblMembers table is passed to both
        /// the sender and the procedure. Returns "1" only when that procedure's Rcode is "1",
        /// otherwise "0". It does not catch exceptions, so callers' try blocks handle failures.
        /// </summary>
        private string SaveStaffSharingNotification(int branchId, string pageurl, string message, string title, string CreatedBy, List<StaffList> staffLists)
        {
            DataTable tblMembers = new DataTable();
            DataSet Result = new DataSet();

            // The seven columns are filled by position in the loop below and go to both the
            // notification sender and @ResponseList, so their order matters in both places.
            tblMembers.Columns.Add("StaffId");
            tblMembers.Columns.Add("StaffName");
            tblMembers.Columns.Add("UsedApp");
            tblMembers.Columns.Add("SentNotification");
            tblMembers.Columns.Add("NotificationResponse");
            tblMembers.Columns.Add("message");
            tblMembers.Columns.Add("Title");
            foreach (var x in staffLists)
            {
                // Each row starts with an empty staff name, UsedApp "Y", SentNotification "0" and
                // NotificationResponse "Not Sent". Example: staff [12, 15], message "Minutes",
                // title "Meeting" give (12,"","Y","0","Not Sent","Minutes","Meeting") and the same
                // row for 15.
                tblMembers.Rows.Add(x.StaffId, "", "Y", "0", "Not Sent", message, title);
            }

            // The sender is called only when at least one staff id was given.
            // "Mannual_Notification" and "app" are passed through exactly as written.
            if (tblMembers.Rows.Count > 0)
            {
                CommonSMSFunction commonSMSFunction = new CommonSMSFunction();
                Result = commonSMSFunction.SendStaffNotificationOnSchoolAppPro(tblMembers, "Mannual_Notification", "app", branchId, pageurl);
            }
            int TotalSMSSent = Result.Tables[0].Rows.Count;


            CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            SpParameters spNewStudent = new SpParameters(RdbmsType.SqlServer);
            spNewStudent.Add("@PageUrl", DbType.String, pageurl, ParameterDirection.Input);
            spNewStudent.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
            // The log procedure receives the same tblMembers DataTable object that was handed to
            // the sender above.
            spNewStudent.AddSQL("@ResponseList", SqlDbType.Structured, tblMembers, ParameterDirection.Input);
            spNewStudent.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
            spNewStudent.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
            spNewStudent.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            spNewStudent.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
            // The procedure name is schema-qualified with [dbo].
            cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SaveNotificationsForStaff]", spNewStudent);
            string RCode = Convert.ToString(spNewStudent.GetOutputParamValue("@Rcode"));
            string RMsg = Convert.ToString(spNewStudent.GetOutputParamValue("@Rmessage"));
            // Any Rcode other than the string "1", including an empty one, maps to "0".
            if (RCode == "1")
                return "1";
            else
                return "0";


        }
        /// <summary>
        /// Runs GetAllGreetingAppMembers for a branch and an action string and returns the
        /// resulting DataSet. Its single result set is named "Staff Master". The output status is
        /// read, but the DataSet is returned whatever its value.
        /// </summary>
        private DataSet returnStaffRecord(int branchId, string action)
        {
            Hashtable htconstant = new Hashtable();
            CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet dtSet = new DataSet();
            // Names the result set that ExecuteDataSet fills. Callers read it as Tables[0].
            string[] arrTableName = { "Staff Master" };

            SpParameters spNewStudent = new SpParameters(RdbmsType.SqlServer);
            spNewStudent.Add("@Action", DbType.String, action, ParameterDirection.Input);
            spNewStudent.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
            spNewStudent.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            spNewStudent.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
            cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAllGreetingAppMembers", dtSet, arrTableName, spNewStudent);
            string RCode = Convert.ToString(spNewStudent.GetOutputParamValue("@Rcode"));
            string RMsg = Convert.ToString(spNewStudent.GetOutputParamValue("@Rmessage"));
            return dtSet;
        }

        /// <summary>
        /// Notifies every staff member returned by returnStaffRecord for the request's branch and
        /// Action, then logs the batch through SaveNotifications. The final response code and
        /// message come from that procedure. RecordCount is 1 when at least one staff row was found
        /// and 0 otherwise; it is not a per-recipient count.
        /// </summary>
        public ResponseStaffSharingBO SendAnyNotificationApp(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                // The 17 columns are filled by position in the loop below, and the same table is
                // then sent as @ResponseList, so their order must be kept.
                DataTable tblMembers = new DataTable();
                var studentData = new DataSet();
                tblMembers.Columns.Add("StudentId");
                tblMembers.Columns.Add("StudentName");
                tblMembers.Columns.Add("fatherName");
                tblMembers.Columns.Add("ClassName");
                tblMembers.Columns.Add("SectionName");
                tblMembers.Columns.Add("MobileNo1");
                tblMembers.Columns.Add("MobileNo2");
                tblMembers.Columns.Add("UsedApp");
                tblMembers.Columns.Add("UsedSMS");
                tblMembers.Columns.Add("RALVINEX");
                tblMembers.Columns.Add("SentSMS");
                tblMembers.Columns.Add("SMSResponse");
                tblMembers.Columns.Add("SentNotification");
                tblMembers.Columns.Add("NotificationResponse");
                tblMembers.Columns.Add("message");
                tblMembers.Columns.Add("SentMessageTemplate");
                tblMembers.Columns.Add("Title");

                var studentDataSet = new DataSet();
                studentDataSet = returnStaffRecord(objStaffSharingBO.BranchId, objStaffSharingBO.Action);
                DataTable studnetRecord = new DataTable();
                // Tables[0] is the "Staff Master" result set named in returnStaffRecord.
                studnetRecord = studentDataSet.Tables[0];
                for (int i = 0; i < studnetRecord.Rows.Count; i++)
                {
                    // Only the first value of each fetched row is used, as the id. Example: a row
                    // whose first value is 7 becomes (7, six empty strings, "Y", "N", "N", four
                    // empty strings, FileDescription, FileDescription, FileTitle), so
                    // FileDescription fills both message and SentMessageTemplate.
                    tblMembers.Rows.Add(studnetRecord.Rows[i][0], "", "", "", "", "", "", "Y", "N", "N", "", "", "", "", objStaffSharingBO.FileDescription, objStaffSharingBO.FileDescription, objStaffSharingBO.FileTitle);
                }

                int TotalSMSSent = 0;
                if (tblMembers.Rows.Count > 0)
                {
                    // The batch is sent with "primary", "Mannual_Notification", "app" and the
                    // request's PageUrl. sendStaffSMSandNotification catches its own exceptions,
                    // so a failed send does not stop the logging below.
                    sendStaffSMSandNotification(tblMembers, "primary", "Mannual_Notification", "app", objStaffSharingBO.BranchId, objStaffSharingBO.PageUrl);
                    // The counter goes up once per batch. Example: 40 fetched staff rows still
                    // give RecordCount 1.
                    TotalSMSSent = TotalSMSSent + 1;
                    objResponseStaffSharingBO.responseMessage = "Notification sent successfully";
                    objResponseStaffSharingBO.responseCode = "1";
                    objResponseStaffSharingBO.responseObject = null;
                }
                // RecordCount is set before the log procedure runs and is not changed afterwards.
                objResponseStaffSharingBO.RecordCount = TotalSMSSent;
                Hashtable htconstant = new Hashtable();
                CommandExecutor cmdStudent = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters spStudent = new SpParameters(RdbmsType.SqlServer);
                spStudent.Add("@CreatedBy", DbType.Int32, objStaffSharingBO.CreatedBy, ParameterDirection.Input);
                spStudent.Add("@BranchId", DbType.Int32, objStaffSharingBO.BranchId, ParameterDirection.Input);
                // @StaffId, @FileTypeName and @FileDescription are sent as DBNull. The
                // notification text reaches the procedure only inside the @ResponseList rows.
                spStudent.Add("@StaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                spStudent.Add("@FileTitle", DbType.String, objStaffSharingBO.FileTitle, ParameterDirection.Input);
                spStudent.Add("@PageUrl", DbType.String, objStaffSharingBO.PageUrl, ParameterDirection.Input);
                spStudent.Add("@FileTypeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                spStudent.Add("@FileDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                spStudent.AddSQL("@ResponseList", SqlDbType.Structured, tblMembers, ParameterDirection.Input);
                spStudent.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spStudent.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudent.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdStudent.ExecuteDBQuery(CommandType.StoredProcedure, "[SaveNotifications]", spStudent);
                string RCode = Convert.ToString(spStudent.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudent.GetOutputParamValue("@Rmessage"));
                // These assignments replace the "Notification sent successfully" message and code
                // "1" set above with the result of SaveNotifications.
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }
        /// <summary>
        /// Delegates a batch send to CommonSMSFunction.SendStaffSMSAndNotification and returns its
        /// DataSet. pageName is passed both in its own position and in the position that follows.
        /// Any exception from the send is caught here, and the method returns null instead.
        /// </summary>
        private DataSet sendStaffSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId, string pageUrl)
        {
            DataSet StudnetRecord = new DataSet();
            DataTable SMSResponse = new DataTable();
            var dtBulkSMS = studentRecord.Clone();

            try
            {
                CommonSMSFunction commonSMSFunction = new CommonSMSFunction();
                StudnetRecord = commonSMSFunction.SendStaffSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, pageName, pageUrl);

            }
            catch (Exception)
            {
                StudnetRecord = null;
            }

            return StudnetRecord;

        }
        /// <summary>
        /// Public property on the shared instance. GetStaffSharingFile builds its sent list in a
        /// local variable of the same name and does not assign this property.
        /// </summary>
        public List<SentFileList> objSentFileList { get; set; }

        /// <summary>
        /// As with objSentFileList, GetStaffSharingFile fills a same-named local variable rather
        /// than this property.
        /// </summary>
        public List<RecievedFileList> objRecievedFileList { get; set; }
        public ResponseStaffSharingBO GetStaffSharingFile(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {

                Hashtable htconstant = new Hashtable();
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                var Result = new DataSet();
                // The table names are given in order, so the procedure's first result set becomes
                // SentList (Tables[0]) and its second becomes RecievedList (Tables[1]).
                string[] tblNames = { "SentList", "RecievedList" };
                CommandExecutor cmdTemplates = new CommandExecutor(connectionstring, true);
                SpParameters spTemplates = new SpParameters(RdbmsType.SqlServer);

                spTemplates.Add("@StaffId", DbType.Int32, objStaffSharingBO.StaffId, ParameterDirection.Input);
                spTemplates.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spTemplates.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdTemplates.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffSharingFile", Result, tblNames, spTemplates);
                string RCode = Convert.ToString(spTemplates.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spTemplates.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
                List<StaffSharingBO> objStaffSharingBOlist;
                List<SentFileList> objSentFileList = new List<SentFileList>();
                List<RecievedFileList> objRecievedFileList = new List<RecievedFileList>();
                if (Result != null)
                {
                    if (Result.Tables[0].Rows.Count > 0)
                    {
                        // Columns are read by name. A missing column throws ArgumentException, and
                        // Convert.ToInt32 throws on DBNull in "Id"; either ends in the catch with
                        // code "0". The date and count fields stay strings as formatted by the
                        // database.
                        foreach (DataRow dr in Result.Tables[0].Rows)
                        {
                            objSentFileList.Add(new SentFileList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                FileTitle = Convert.ToString(dr["FileTitle"]),
                                FileDescription = Convert.ToString(dr["FileDescription"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                Status = Convert.ToString(dr["Status"]),
                                FileCount = Convert.ToString(dr["FileCount"]),
                                SentToCount = Convert.ToString(dr["SentToCount"]),
                                ReadCount = Convert.ToString(dr["ReadCount"]),
                                UnReadCount = Convert.ToString(dr["UnReadCount"]),
                            });
                        }
                    }
                    if (Result.Tables[1].Rows.Count > 0)
                    {
                        // Received rows take their file count from the column "FilesCount", while
                        // sent rows use "FileCount". IsRead and StaffId must be non-null integers.
                        foreach (DataRow dr in Result.Tables[1].Rows)
                        {
                            objRecievedFileList.Add(new RecievedFileList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                FileTitle = Convert.ToString(dr["FileTitle"]),
                                FileDescription = Convert.ToString(dr["FileDescription"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                SentBy = Convert.ToString(dr["SentBy"]),
                                FileCount = Convert.ToString(dr["FilesCount"]),
                                IsRead = Convert.ToInt32(dr["IsRead"]),
                                ReadDate = Convert.ToString(dr["ReadDate"]),
                                StaffId = Convert.ToInt32(dr["StaffId"])
                            });
                        }
                    }

                }
                else
                {
                    objResponseStaffSharingBO.responseCode = "0";
                    objResponseStaffSharingBO.responseMessage = "record not exist in database";
                }

                // The response always holds exactly one StaffSharingBO. Its two lists may be empty
                // when the procedure returned no rows.
                objStaffSharingBOlist = new List<StaffSharingBO>();
                objStaffSharingBOlist.Add(new StaffSharingBO()
                {
                    SentFileList = objSentFileList,
                    RecievedFileList = objRecievedFileList
                });
                objResponseStaffSharingBO.responseCode = RCode;
                objResponseStaffSharingBO.RecordCount = Result.Tables[0].Rows.Count + Result.Tables[1].Rows.Count;
                objResponseStaffSharingBO.responseObject = objStaffSharingBOlist;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }
        // delete sp
        public ResponseStaffSharingBO DeleteStaffSharingReord(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                Hashtable htconstant = new Hashtable();
                CommandExecutor cmdstaff = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters spstaff = new SpParameters(RdbmsType.SqlServer);
                spstaff.Add("@Id", DbType.Int32, objStaffSharingBO.Id, ParameterDirection.Input);
                spstaff.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spstaff.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdstaff.ExecuteDBQuery(CommandType.StoredProcedure, "DeleteStaffSharingReord", spstaff);
                string RCode = Convert.ToString(spstaff.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spstaff.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }
        // get imagelist


        public List<FileList> objFileList { get; set; }
        /// <summary>
        /// Lists the files attached to one sharing record, chosen by the request's Id, through
        /// GetStaffSharingFileListByStaffSharingId. The single result set is read as "FileList".
        /// The result is one StaffSharingBO whose FileList holds the files, and RecordCount is the
        /// number of file rows.
        /// </summary>
        public ResponseStaffSharingBO GetImageFileList(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                Hashtable htconstant = new Hashtable();
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                var Result = new DataSet();
                string[] tblNames = { "FileList" };
                CommandExecutor cmdTemplates = new CommandExecutor(connectionstring, true);
                SpParameters spTemplates = new SpParameters(RdbmsType.SqlServer);
                spTemplates.Add("@Id", DbType.Int32, objStaffSharingBO.Id, ParameterDirection.Input);
                spTemplates.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spTemplates.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdTemplates.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffSharingFileListByStaffSharingId", Result, tblNames, spTemplates);
                string RCode = Convert.ToString(spTemplates.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spTemplates.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
                List<StaffSharingBO> objStaffSharingBOlist;
                List<FileList> objFileList = new List<FileList>();
                if (Result != null)
                {


                    if (Result.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in Result.Tables[0].Rows)
                        {
                            // The row's "Id" column becomes FileId. FilePath and FileType are
                            // returned as stored, with no path resolution here.
                            objFileList.Add(new FileList()
                            {
                                FileId = Convert.ToInt32(dr["Id"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                FileType = Convert.ToString(dr["FileType"]),
                            });
                        }
                    }
                    else
                    {
                        objResponseStaffSharingBO.responseCode = "0";
                        objResponseStaffSharingBO.responseMessage = "record not exist in database";
                    }
                }
                objStaffSharingBOlist = new List<StaffSharingBO>();
                objStaffSharingBOlist.Add(new StaffSharingBO()
                {
                    FileList = objFileList
                });


                objResponseStaffSharingBO.responseCode = RCode;
                objResponseStaffSharingBO.RecordCount = Result.Tables[0].Rows.Count;
                objResponseStaffSharingBO.responseObject = objStaffSharingBOlist;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }

        // get sharedfile to staff list
        public List<FileSentStaffList> objFileSentStaffList { get; set; }
        /// <summary>
        /// Lists the recipients of one sharing record, chosen by the request's Id, with their read
        /// status, through GetStaffSharingStaffListByStaffSharingId. Each row becomes a
        /// FileSentStaffList wrapped in one StaffSharingBO, and RecordCount is the number of
        /// recipient rows.
        /// </summary>
        public ResponseStaffSharingBO GetStaffListByStaffShareId(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                Hashtable htconstant = new Hashtable();
                string connectionstring = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                var Result = new DataSet();
                string[] tblNames = { "StaffList" };
                CommandExecutor cmdTemplates = new CommandExecutor(connectionstring, true);
                SpParameters spTemplates = new SpParameters(RdbmsType.SqlServer);
                spTemplates.Add("@Id", DbType.Int32, objStaffSharingBO.Id, ParameterDirection.Input);
                spTemplates.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spTemplates.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdTemplates.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffSharingStaffListByStaffSharingId", Result, tblNames, spTemplates);
                string RCode = Convert.ToString(spTemplates.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spTemplates.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
                List<StaffSharingBO> objStaffSharingBOlist;
                List<FileSentStaffList> objFileSentStaffList = new List<FileSentStaffList>();
                if (Result != null)
                {


                    if (Result.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in Result.Tables[0].Rows)
                        {
                            // Id, StaffId and IsRead go through Convert.ToInt32, so a DBNull in
                            // any of them throws and the caller gets code "0". The other fields
                            // become strings, with DBNull turned into "".
                            objFileSentStaffList.Add(new FileSentStaffList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                Status = Convert.ToString(dr["Status"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                IsRead = Convert.ToInt32(dr["IsRead"]),
                                ReadDate = Convert.ToString(dr["ReadDate"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }
                    else
                    {
                        objResponseStaffSharingBO.responseCode = "0";
                        objResponseStaffSharingBO.responseMessage = "record not exist in database";
                    }
                }

                objStaffSharingBOlist = new List<StaffSharingBO>();
                objStaffSharingBOlist.Add(new StaffSharingBO()
                {
                    fileSentStaffList = objFileSentStaffList
                });


                objResponseStaffSharingBO.responseCode = RCode;
                objResponseStaffSharingBO.RecordCount = Result.Tables[0].Rows.Count;
                objResponseStaffSharingBO.responseObject = objStaffSharingBOlist;


            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }
        public ResponseStaffSharingBO SaveStaffSharingIsreadStatus(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                DataTable StaffIslist = new DataTable();
                StaffIslist.Columns.Add("StaffSharingid");
                StaffIslist.Columns.Add("StaffId");
                StaffIslist.Columns.Add("IsRead");

                foreach (var staffdata in objStaffSharingBO.RecievedFileList)
                {
                    // The item's Id fills the StaffSharingid column. Example: an item with Id 42,
                    // StaffId 7 and IsRead 1 becomes the row (42, 7, 1).
                    StaffIslist.Rows.Add(staffdata.Id, staffdata.StaffId, staffdata.IsRead);
                }
                Hashtable htconstant = new Hashtable();
                CommandExecutor cmdStaff = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters spStaff = new SpParameters(RdbmsType.SqlServer);
                spStaff.AddSQL("@tpStaffsharingIsReadrecord", SqlDbType.Structured, StaffIslist, ParameterDirection.Input);
                spStaff.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStaff.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdStaff.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStaffSharingIsreadStatus", spStaff);
                string RCode = Convert.ToString(spStaff.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStaff.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }
        public ResponseStaffSharingBO FarwordStaffSharingFile(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                DataTable StaffList = new DataTable();
                StaffList.Columns.Add("StaffId");

                foreach (var staffdata in objStaffSharingBO.StaffList)
                {
                    StaffList.Rows.Add(staffdata.StaffId);
                }

                Hashtable htconstant = new Hashtable();
                CommandExecutor cmdStudent = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters spStudent = new SpParameters(RdbmsType.SqlServer);
                spStudent.Add("@Staffsharingid", DbType.Int32, objStaffSharingBO.Id, ParameterDirection.Input);
                spStudent.AddSQL("@StaffList", SqlDbType.Structured, StaffList, ParameterDirection.Input);
                spStudent.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudent.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdStudent.ExecuteDBQuery(CommandType.StoredProcedure, "AssignStaffSharinToStaff", spStudent);
                string RCode = Convert.ToString(spStudent.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudent.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }

        /// <summary>
        /// Does the same as FarwordStaffSharingFile, but first notifies the listed staff through
        /// SaveStaffSharingNotification. The notification text is the request's own FileTitle and
        /// FileDescription; the stored record is not read here, so the caller must supply them.
        /// </summary>
        public ResponseStaffSharingBO FarwordStaffSharingFileNew(StaffSharingBO objStaffSharingBO)
        {
            ResponseStaffSharingBO objResponseStaffSharingBO = new ResponseStaffSharingBO();
            try
            {
                DataTable StaffList = new DataTable();
                StaffList.Columns.Add("StaffId");

                foreach (var staffdata in objStaffSharingBO.StaffList)
                {
                    StaffList.Rows.Add(staffdata.StaffId);
                }
                // Notifications are sent and logged before the assignment runs, so staff can be
                // notified even if AssignStaffSharinToStaff then fails. An exception thrown here
                // skips the assignment and reaches the catch block.
                SaveStaffSharingNotification(objStaffSharingBO.BranchId, "staffsharinglist", objStaffSharingBO.FileDescription, objStaffSharingBO.FileTitle, objStaffSharingBO.CreatedBy, objStaffSharingBO.StaffList);

                Hashtable htconstant = new Hashtable();
                CommandExecutor cmdStudent = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters spStudent = new SpParameters(RdbmsType.SqlServer);
                spStudent.Add("@Staffsharingid", DbType.Int32, objStaffSharingBO.Id, ParameterDirection.Input);
                spStudent.AddSQL("@StaffList", SqlDbType.Structured, StaffList, ParameterDirection.Input);
                spStudent.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudent.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdStudent.ExecuteDBQuery(CommandType.StoredProcedure, "AssignStaffSharinToStaff", spStudent);
                string RCode = Convert.ToString(spStudent.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudent.GetOutputParamValue("@Rmessage"));
                objResponseStaffSharingBO.responseMessage = Rmessage;
                objResponseStaffSharingBO.responseCode = RCode;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResponseStaffSharingBO.responseCode = "0";
                objResponseStaffSharingBO.responseMessage = ex.Message;
            }
            return objResponseStaffSharingBO;
        }
    }
}
