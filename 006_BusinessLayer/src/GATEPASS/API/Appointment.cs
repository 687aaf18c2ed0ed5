/*
 * Saves visitor appointments and student out-passes through SQL Server stored procedures and, when
 * the database sets the matching flags, sends guardians push notifications and an SMS. Each create
 * method reads the connection string from the application-wide "Setting" hashtable, loads the
 * appointment fields into SpParameters, runs one stored procedure and turns its @Rcode and
 * @Rmessage output parameters into a ResponseAppointment. The two notification variants then read
 * the procedure's first result table, build one DataTable row per recipient, pass it to the
 * notification service and store the rows it returns through a second procedure. An exception
 * inside a create method is caught and returned as responseCode "0" with the exception text. The
 * static GetString and GetInt helpers turn a missing column or a DBNull cell into an empty string
 * or 0.
 */
using BusinessLayer.GATEPASS.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using System.Globalization;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
       
        #region Singleton Instance

        /// <summary>
        /// Holds the one shared instance that _getInstance creates on first access; as a static
        /// field it lasts as long as the AppDomain.
        /// </summary>
        private static Appointment appointment;
        /// <summary>
        /// The lazy check is not locked, so two first requests can each create an instance. The
        /// methods build the lists they return locally, so requests through this shared instance
        /// do not share result rows.
        /// </summary>
        public static Appointment _getInstance
        {
            get
            {
                if (appointment == null)
                {
                    appointment = new Appointment();
                }
                return appointment;
            }
        }
        #endregion Singleton Instance


        /// <summary>
        /// Converts a date string in inputFormat (dd-MM-yyyy by default) into a yyyy-MM-dd string,
        /// or returns DBNull. Null, empty or whitespace input and text that does not match the
        /// pattern exactly both give DBNull instead of throwing, so a bad date becomes a database
        /// NULL rather than an error. With DateTimeStyles.None, leading or trailing spaces also
        /// break the match.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsedDate;
            if (DateTime.TryParseExact(dateStr,
                inputFormat,
                CultureInfo.InvariantCulture,
                DateTimeStyles.None,
                out parsedDate))
            {
                // Return as 'YYYY-MM-DD' string, which works fine for SQL
                return parsedDate.ToString("yyyy-MM-dd");
            }

            // If parsing fails, return DBNull to avoid conversion error
            return DBNull.Value;
        }
        /// <summary>
        /// A whitespace-only string counts as empty, so "   " is sent as DBNull and any other text
        /// goes through unchanged. The cast to object gives both branches of the conditional one
        /// type.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }
        /// <summary>
        /// Returns the value boxed as object, or defaultValue (0 unless one is passed) when the
        /// nullable has no value; for example, null gives 0 and 7 gives 7.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }
        /// <summary>
        /// Gets string value from DataRow by column name
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            // A column the table lacks and a DBNull cell both give the empty string, so a caller
            // cannot tell them apart. Checking Columns.Contains first keeps the DataRow indexer
            // from throwing ArgumentException on an unknown column name.
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return string.Empty;
            }
            return Convert.ToString(dr[columnName]);
        }

        /// <summary>
        /// Gets integer value from DataRow by column name
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            // A missing column and a DBNull cell both give 0. Otherwise Convert.ToInt32 does the
            // work: a numeric string such as "42" gives 42, a non-numeric string throws
            // FormatException, and a value outside the Int32 range throws OverflowException.
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(dr[columnName]);
        }

        /// <summary>
        /// Inside the create methods a local variable named objAppointmentList hides this property,
        /// so the lists those methods build go into their responses and not into this property.
        /// </summary>
        private List<BO.Appointment> objAppointmentList { get; set; }
        public List<Appointment2> objAppointmentList2 { get; set; }
        public List<DashboardVisitorCount> objDashboardVisitorCount { get; set; }
        public List<VisitorCount> objVisitorCount { get; set; }
        public List<DetailedVisitor> objDetailedVisitor { get; set; }
        private List<StudentGuardian> objStudentGuardianList { get; set; }
        private List<AppointmentDashboard> objAppointmentDashboardList { get; set; }
        private List<VIPListing> objVIPList { get; set; }
        private List<BlackListing> objBlackList { get; set; }
        public List<GatePass> objGatePassAppointment { get; set; }
        private List<StaffAppointment> objStaffAppointment { get; set; }
        private List<NotificationTable> objNotificationTable { get; set; }



        #region CreateUpdate 
        public ResponseAppointment CreateUpdateAppointment(BO.Appointment objAppointment, BO.Common objCommon)
        {
            #region Fields
            ResponseAppointment objResponse = null;
            Hashtable hashTable = new Hashtable();
            CommandExecutor objCommand;
            DataSet ds = new DataSet();
            string[] tableNames;
            SpParameters spParameters;
            string responseCode;
            string responseMessage;
            List<BO.Appointment> objAppointmentList = null;
            #endregion Fields
            try
            {
                // HttpContext.Current must be non-null, so this only works on a request thread.
                // With no HTTP context, or no "Setting" entry, this access throws and the catch
                // returns code "0".
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                objCommand = new CommandExecutor((string)hashTable["ConnectionString"], true);
                tableNames = new string[]{"Appointment"
                                            };
                spParameters = new SpParameters(RdbmsType.SqlServer);


                spParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                spParameters.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);           
                spParameters.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                // A null or empty date is sent as DBNull. Any other string is passed unchanged
                // with DbType.DateTime, so the data layer has to convert its text to a date, and
                // GetSqlDateOrDbNull is not used here.
                if (objAppointment.AppointmentDate == "" || string.IsNullOrEmpty(objAppointment.AppointmentDate))
                {
                    spParameters.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@AppointmentDate", DbType.DateTime, objAppointment.AppointmentDate, ParameterDirection.Input);
                }
                spParameters.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                spParameters.Add("@ContactNumber", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                spParameters.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                spParameters.Add("@Profession", DbType.String, objAppointment.Profession, ParameterDirection.Input);
                spParameters.Add("@Address", DbType.String, objAppointment.Address, ParameterDirection.Input);
                spParameters.Add("@Country", DbType.String, objAppointment.Country, ParameterDirection.Input);
                spParameters.Add("@State", DbType.String, objAppointment.State, ParameterDirection.Input);
                spParameters.Add("@City", DbType.String, objAppointment.City, ParameterDirection.Input);
                spParameters.Add("@PinCode", DbType.String, objAppointment.PinCode, ParameterDirection.Input);
                spParameters.Add("@Companion", DbType.String, objAppointment.Companion, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                spParameters.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                spParameters.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
                spParameters.Add("@IsGatePassGenerated", DbType.Boolean, objAppointment.IsGatePassGenerated, ParameterDirection.Input);
                spParameters.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                spParameters.Add("@ID2Image", DbType.String, objAppointment.ID2Image, ParameterDirection.Input);
                spParameters.Add("@ID1Text", DbType.String, objAppointment.ID1Text, ParameterDirection.Input);
                spParameters.Add("@ID2Text", DbType.String, objAppointment.ID2Text, ParameterDirection.Input);
                spParameters.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                spParameters.Add("@ID2Type", DbType.String, objAppointment.ID2Type, ParameterDirection.Input);
                spParameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                spParameters.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                // The initial values 0 and "" only set up the output parameters. Their real values
                // are read back with GetOutputParamValue after the procedure runs.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.SP_AddUpdateAppointment", spParameters);
                // Convert.ToString turns a null or DBNull output into "". So if the procedure
                // leaves @Rcode unset, responseCode is empty rather than "0".
                responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // The response list always holds one item whose AppointmentID is the constant 1,
                // not a value read back from the database.
                objAppointmentList = new List<BO.Appointment>();
                objAppointmentList.Add(new BO.Appointment
                {
                    AppointmentID = 1
                });
                objResponse = new ResponseAppointment();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = objAppointmentList;
            }
            catch (Exception ex)
            {
                // Any failure, whether reading the settings, building the parameters or running
                // the procedure, ends here with code "0", the exception message and a null
                // responseObject.
                objResponse = new ResponseAppointment();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        public ResponseAppointment CreateUpdateAppointmentNewWithNotification(BO.Appointment objAppointment, BO.Common objCommon)
        {
            #region Fields
            ResponseAppointment objResponse = new ResponseAppointment();
            Hashtable hashTable = new Hashtable();
            string GetDbConnectionString;
            CommandExecutor objCommand;
            DataSet ds = new DataSet();
            string[] tableNames;
            SpParameters spParameters;
            string responseCode;
            string responseMessage;
            string NotificationStatus;
            List<BO.Appointment> objAppointmentList = null;
            #endregion Fields
            try
            {
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                // The connection string is kept in a local variable because the notification
                // history step opens a second CommandExecutor on the same database.
                GetDbConnectionString = (string)hashTable["ConnectionString"];
                objCommand = new CommandExecutor(GetDbConnectionString, true);

                tableNames = new string[]{"Appointment"
                                            };
                spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                spParameters.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                // GetStringOrDbNull sends a blank in-time or bus number as NULL. The other string
                // fields are passed as they are, null included.
                spParameters.Add("@InTimeStr", DbType.String, GetStringOrDbNull(objAppointment.InTimeStr), ParameterDirection.Input);
                spParameters.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                if (objAppointment.AppointmentDate == "" || string.IsNullOrEmpty(objAppointment.AppointmentDate))
                {
                    spParameters.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@AppointmentDate", DbType.DateTime, objAppointment.AppointmentDate, ParameterDirection.Input);
                }
                spParameters.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                spParameters.Add("@ContactNumber", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                spParameters.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                spParameters.Add("@Profession", DbType.String, objAppointment.Profession, ParameterDirection.Input);
                spParameters.Add("@Address", DbType.String, objAppointment.Address, ParameterDirection.Input);
                spParameters.Add("@Country", DbType.String, objAppointment.Country, ParameterDirection.Input);
                spParameters.Add("@State", DbType.String, objAppointment.State, ParameterDirection.Input);
                spParameters.Add("@City", DbType.String, objAppointment.City, ParameterDirection.Input);
                spParameters.Add("@PinCode", DbType.String, objAppointment.PinCode, ParameterDirection.Input);
                spParameters.Add("@Companion", DbType.String, objAppointment.Companion, ParameterDirection.Input);
              
                spParameters.Add("@Relation", DbType.String, objAppointment.Relation, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                spParameters.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                spParameters.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
                spParameters.Add("@IsGatePassGenerated", DbType.Boolean, objAppointment.IsGatePassGenerated, ParameterDirection.Input);
                spParameters.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                spParameters.Add("@ID2Image", DbType.String, objAppointment.ID2Image, ParameterDirection.Input);
                spParameters.Add("@ID1Text", DbType.String, objAppointment.ID1Text, ParameterDirection.Input);
                spParameters.Add("@ID2Text", DbType.String, objAppointment.ID2Text, ParameterDirection.Input);
                spParameters.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                spParameters.Add("@ID2Type", DbType.String, objAppointment.ID2Type, ParameterDirection.Input);
                spParameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                spParameters.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                spParameters.Add("@BusNumber", DbType.String, GetStringOrDbNull(objAppointment.OutPassBusNo), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@NotificationStatus", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds using tableNames, so the procedure's first result set
                // becomes ds.Tables[0], which is read below; output parameters are read after it
                // returns.
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_AddUpdateAppointmentNewWithNotification_30Jan2026Testing", ds, tableNames, spParameters);
                responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                NotificationStatus = Convert.ToString(spParameters.GetOutputParamValue("@NotificationStatus"));
                responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objAppointmentList = new List<BO.Appointment>();
                objAppointmentList.Add(new BO.Appointment
                {
                    AppointmentID = 1
                });
                objResponse = new ResponseAppointment();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;

                // Both flags are compared as text. If @NotificationStatus is "0" or empty, the
                // notification step is skipped and the response keeps the procedure's plain
                // message.
                if(responseCode=="1" && NotificationStatus == "1")
                {
                    var dt = new DataTable();
                    var Sendersresponse = new DataSet();
                    #region 
                    // dt.Rows.Add below fills these columns by position, so adding, removing or
                    // reordering a column here changes which value lands in which column.
                    dt.Columns.Add("StudentId");
                    dt.Columns.Add("StudentName");
                    dt.Columns.Add("PageUrl");
                    dt.Columns.Add("SentNotification");
                    dt.Columns.Add("NotificationResponse");
                    dt.Columns.Add("Message");
                    dt.Columns.Add("Title");
                    dt.Columns.Add("ParentId");
                    #endregion
                    var finalDt = new DataTable();
                    // The first result table must hold at least one row with BranchId, PageName,
                    // PageUrl, AppName and Title. These values are read from row 0 only and apply
                    // to every recipient. If there are no rows, or BranchId is not a boxed Int32,
                    // the code throws here, and the outer catch replaces the response with code
                    // "0" although the stored procedure has already run.
                    finalDt = ds.Tables[0];
                    int branchid = (int)finalDt.Rows[0]["BranchId"];
                    string pagename = finalDt.Rows[0]["PageName"].ToString();
                    string url = finalDt.Rows[0]["PageUrl"].ToString();
                    string appname = finalDt.Rows[0]["AppName"].ToString();
                    string Title = finalDt.Rows[0]["Title"].ToString();

                    // Builds one dt row per result row. StudentId, StudentName, Message and
                    // ParentId vary per row, while url and Title come from row 0, and the send
                    // fields start as "0" and "Not Sent". For example, three result rows give
                    // three dt rows that share one url and one title.
                    for (int l = 0; l <= finalDt.Rows.Count - 1; l++)
                    {

                        dt.Rows.Add(finalDt.Rows[l]["StudentId"], finalDt.Rows[l]["StudentName"], url, "0", "Not Sent", finalDt.Rows[l]["Message"], Title, finalDt.Rows[l]["ParentId"]);

                    }
                    // Only a non-empty table goes to CheckNotificationDetails, along with the page
                    // name, app name, branch and url from row 0. The DataSet it returns replaces
                    // the empty Sendersresponse.
                    if (dt.Rows.Count > 0)
                    {
                        #region Send Notification
                        RALVINEX.API.CommonSMSFunction _commonService = new RALVINEX.API.CommonSMSFunction();
                        Sendersresponse = _commonService.CheckNotificationDetails(dt, pagename, appname, branchid, url);
                    }
                    // A history is saved only when the first table of the service's reply has
                    // rows.
                    if (Sendersresponse.Tables[0].Rows.Count > 0)
                    {
                        // A new executor and parameter set are built because the history procedure
                        // takes its own parameter list; reusing spParameters would also carry the
                        // appointment fields added above.
                        objCommand = new CommandExecutor(GetDbConnectionString, true);
                        spParameters = new SpParameters(RdbmsType.SqlServer);
                        spParameters.Add("@Category", DbType.String, "GatePass", ParameterDirection.Input);
                        spParameters.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                        spParameters.Add("@CreateBy", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                        // The caller's IP address is stored with the history, and the reply's
                        // first table is then passed whole as a structured, table-valued
                        // parameter, so its columns must line up with the table type that
                        // dbo.SaveGatePassNotificationMessageHistory declares for @studentHistory.
                        spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                        // TVP parameter
                        spParameters.AddSQL("@studentHistory", SqlDbType.Structured, Sendersresponse.Tables[0], ParameterDirection.Input);

                        // Execute Stored Procedure
                        objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveGatePassNotificationMessageHistory", spParameters);
                        // The " and Notification Sent." suffix is added only after the history
                        // save returns; if that save throws, control goes to the catch instead.
                        objResponse.responseMessage = responseMessage + " and Notification Sent.";
                    }
                    #endregion
                }
                
                // As in CreateUpdateAppointment, the returned item carries the constant
                // AppointmentID 1 rather than the saved record's ID.
                objResponse.responseObject = objAppointmentList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseAppointment();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        public ResponseAppointment CreateUpdateOutPassWithNotificationForIns(BO.Appointment objAppointment, BO.Common objCommon)
        {
            #region Fields
            ResponseAppointment objResponse = new ResponseAppointment();
            Hashtable hashTable = new Hashtable();
            string GetDbConnectionString;
            CommandExecutor objCommand;
            DataSet ds = new DataSet();
            string[] tableNames;
            SpParameters spParameters;
            string responseCode;
            string responseMessage;
            string NotificationStatus;
            string AppointmentID;
            List<BO.Appointment> objAppointmentList = null;
            #endregion Fields
            try
            {
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                GetDbConnectionString = (string)hashTable["ConnectionString"];
                objCommand = new CommandExecutor(GetDbConnectionString, true);

                tableNames = new string[]{"Appointment"
                                            };
                spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                spParameters.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                spParameters.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                if (objAppointment.AppointmentDate == "" || string.IsNullOrEmpty(objAppointment.AppointmentDate))
                {
                    spParameters.Add("@AppointmentDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@AppointmentDate", DbType.DateTime, objAppointment.AppointmentDate, ParameterDirection.Input);
                }
                spParameters.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                spParameters.Add("@ContactNumber", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                spParameters.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                spParameters.Add("@Profession", DbType.String, objAppointment.Profession, ParameterDirection.Input);
                spParameters.Add("@Address", DbType.String, objAppointment.Address, ParameterDirection.Input);
                spParameters.Add("@Country", DbType.String, objAppointment.Country, ParameterDirection.Input);
                spParameters.Add("@State", DbType.String, objAppointment.State, ParameterDirection.Input);
                spParameters.Add("@City", DbType.String, objAppointment.City, ParameterDirection.Input);
                spParameters.Add("@PinCode", DbType.String, objAppointment.PinCode, ParameterDirection.Input);
                spParameters.Add("@Companion", DbType.String, objAppointment.Companion, ParameterDirection.Input);
                spParameters.Add("@Relation", DbType.String, objAppointment.Relation, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                spParameters.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                spParameters.Add("@StudentID", DbType.String, objAppointment.StudentID, ParameterDirection.Input);
                spParameters.Add("@IsGatePassGenerated", DbType.Boolean, objAppointment.IsGatePassGenerated, ParameterDirection.Input);
                spParameters.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                spParameters.Add("@ID2Image", DbType.String, objAppointment.ID2Image, ParameterDirection.Input);
                spParameters.Add("@ID1Text", DbType.String, objAppointment.ID1Text, ParameterDirection.Input);
                spParameters.Add("@ID2Text", DbType.String, objAppointment.ID2Text, ParameterDirection.Input);
                spParameters.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                spParameters.Add("@ID2Type", DbType.String, objAppointment.ID2Type, ParameterDirection.Input);
                spParameters.Add("@OutPassIntime", DbType.String, objAppointment.OutPassIntime, ParameterDirection.Input);
                spParameters.Add("@OutPassOutTime", DbType.String, objAppointment.OutPassOutTime, ParameterDirection.Input);
                // FromDate and ToDate must be exactly in dd-MM-yyyy format. ParseExact throws on
                // null, empty or differently formatted text, and the catch then returns code "0"
                // before the procedure runs. Each date is sent again as a yyyy-MM-dd string typed
                // DbType.String, so the year comes first when it reaches SQL.
                DateTime parsedFromDate = DateTime.ParseExact(objAppointment.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParameters.Add("@FromDate", DbType.String, parsedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                DateTime parsedToDate = DateTime.ParseExact(objAppointment.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParameters.Add("@ToDate", DbType.String, parsedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                spParameters.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@NotificationStatus", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[GatePass].[SP_AddUpdateAppointmentNewWithNotificationforIns]", ds, tableNames, spParameters);
                responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                NotificationStatus = Convert.ToString(spParameters.GetOutputParamValue("@NotificationStatus"));
                responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The saved ID comes from AppointmentID in row 0 of the first result table, or is
                // "0" when no table or row comes back. Convert.ToInt32 then turns it into the ID
                // of the returned item.
                AppointmentID = (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) ? ds.Tables[0].Rows[0]["AppointmentID"].ToString() : "0";

                objAppointmentList = new List<BO.Appointment>();
                objAppointmentList.Add(new BO.Appointment
                {
                    AppointmentID = Convert.ToInt32(AppointmentID)
                });
                // With no result table, finalDt stays an empty DataTable, so the Rows.Count checks
                // below see 0 and both sending blocks are skipped.
                var finalDt = new DataTable();
                finalDt = ds.Tables.Count > 0 ? ds.Tables[0] : finalDt;
                // SMSStatus is read from row 0 only when a row exists; a missing column gives "".
                string smsStatus = finalDt.Rows.Count > 0 ? GetString(finalDt.Rows[0], "SMSStatus") : string.Empty;

                #region Sms
                // The SMS is sent only when the save succeeded, SMSStatus in row 0 is "1" and at
                // least one row exists.
                if (responseCode == "1" && smsStatus == "1" && finalDt.Rows.Count > 0)
                {
                    // This inner try keeps an SMS failure from failing the whole call: the
                    // exception is swallowed, responseMessage is kept and the push notification
                    // block below still runs.
                    try
                    {
                        if (finalDt.Columns.Contains("StudentName") || finalDt.Columns.Contains("AppointmentID") || finalDt.Columns.Contains("ParentContactNumber"))
                        {
                            // The student name, appointment ID and guardian number are read from
                            // row 0 only, so just one SMS is sent even when the table holds
                            // several rows.
                            string StudentName = finalDt.Rows[0]["StudentName"].ToString();
                            string GatePassID = finalDt.Rows[0]["AppointmentID"].ToString();
                            string GuradianMobileNumber = finalDt.Rows[0]["ParentContactNumber"].ToString();

                            // The text is URL-encoded because it goes into the query string of the
                            // GET request built on the next line.
                            String message = HttpUtility.UrlEncode($@"Dear Parents, Greeting ! This is to inform you that your ward {StudentName} request for gate pass to provide permission please click here https://portal.example/permission.aspx?gatepassid={GatePassID} Thank You Regards CYTEVEL");
                            string geturl = $@"http://203.0.113.10/api/v2/SendSMS?SenderId=CYTEVEL&DataCoding=0&Message={message}&MobileNumbers={GuradianMobileNumber}&ApiKey=YOUR_SMS_API_KEY&ClientId=YOUR_SMS_CLIENT_ID";

                            dal.SendSMS sendSMS = new dal.SendSMS();
                            var res = sendSMS.sendMessage3(geturl);
                        }
                    }
                    catch (Exception)
                    {
                        objResponse.responseMessage = responseMessage;
                    }
                }
                #endregion

                #region PushNotification
                // Follows the same push notification flow as
                // CreateUpdateAppointmentNewWithNotification. The extra Rows.Count check means an
                // empty result skips the block instead of reaching the Rows[0] reads.
                if (responseCode == "1" && NotificationStatus == "1" && finalDt.Rows.Count>0)
                {
                    var dt = new DataTable();
                    var Sendersresponse = new DataSet();
                    #region 
                    dt.Columns.Add("StudentId");
                    dt.Columns.Add("StudentName");
                    dt.Columns.Add("PageUrl");
                    dt.Columns.Add("SentNotification");
                    dt.Columns.Add("NotificationResponse");
                    dt.Columns.Add("Message");
                    dt.Columns.Add("Title");
                    dt.Columns.Add("ParentId");
                    #endregion
                    // BranchId must be a boxed Int32 for this cast. Any other type throws, and the
                    // outer catch then returns code "0" although the save has already run.
                    int branchid = (int)finalDt.Rows[0]["BranchId"];
                    string pagename = finalDt.Rows[0]["PageName"].ToString();
                    string url = finalDt.Rows[0]["PageUrl"].ToString();
                    string appname = finalDt.Rows[0]["AppName"].ToString();
                    string Title = finalDt.Rows[0]["Title"].ToString();

                    for (int l = 0; l <= finalDt.Rows.Count - 1; l++)
                    {

                        dt.Rows.Add(finalDt.Rows[l]["StudentId"], finalDt.Rows[l]["StudentName"], url, "0", "Not Sent", finalDt.Rows[l]["Message"], Title, finalDt.Rows[l]["ParentId"]);

                    }
                    if (dt.Rows.Count > 0)
                    {
                        #region Send Notification
                        RALVINEX.API.CommonSMSFunction _commonService = new RALVINEX.API.CommonSMSFunction();
                        Sendersresponse = _commonService.CheckNotificationDetails(dt, pagename, appname, branchid, url);
                    }
                    if (Sendersresponse.Tables[0].Rows.Count > 0)
                    {
                        objCommand = new CommandExecutor(GetDbConnectionString, true);
                        spParameters = new SpParameters(RdbmsType.SqlServer);
                        spParameters.Add("@Category", DbType.String, "GatePass", ParameterDirection.Input);
                        spParameters.Add("@BranchId", DbType.Int32, branchid, ParameterDirection.Input);
                        spParameters.Add("@CreateBy", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                        spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                        // TVP parameter
                        spParameters.AddSQL("@studentHistory", SqlDbType.Structured, Sendersresponse.Tables[0], ParameterDirection.Input);

                        // Execute Stored Procedure
                        objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveGatePassNotificationMessageHistory", spParameters);
                        objResponse.responseMessage = responseMessage;
                    }
                    #endregion
                }
                #endregion

                // These three assignments run last and overwrite anything set above. So a
                // successful call always returns the procedure's own @Rcode and @Rmessage, whether
                // or not the SMS or notifications were sent.
                objResponse.responseObject = objAppointmentList;
                objResponse.responseMessage = responseMessage;
                objResponse.responseCode = responseCode;

            }
            catch (Exception ex)
            {
                objResponse = new ResponseAppointment();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                // Unlike the other create methods, the failure response keeps objAppointmentList.
                // This list is set only once the result table has been read. If the throw happens
                // earlier, it is null.
                objResponse.responseObject = objAppointmentList;
                return objResponse;
            }
            return objResponse;
        }
        #endregion CreateUpdate
    }
}
