/*
 * Loads, sends and records student birthday greetings for a branch through stored procedures,
 * reshaping DataTables between the form the SMS sender takes and the form the history table-valued
 * parameter takes. SaveGetBirthDayMessage branches on ActionResult: most actions only read, while
 * "post" copies the caller's student list into a table, sends it through the shared SMS and
 * notification sender, reshapes the send results into the eight-column history table and passes
 * that to RALVINEX.AddBirthdayHistory. SaveGetTodayBirthDayMessageAutomatically follows the same
 * post path, but takes its students from GetTodayBirthdayStudentList instead of from the caller.
 * Each of the three database methods reads the connection string from the "Setting" hashtable in
 * the current HttpContext application state, so it needs a live web request. Each call replaces
 * BirthDayStudentList or objBirthDaytemplate on the instance it runs on.
 */
using dal;
using BusinessLayer.RALVINEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Globalization;
using BusinessLayer.CommonClass;
using System.Configuration;
namespace BusinessLayer.RALVINEX.API
{
    public class BirthDaySMS
    {
        /// <summary>
        /// Backing field for the shared instance, created on the first read of _getInstance and
        /// handed back on every later read.
        /// </summary>
        private static BirthDaySMS objectBirthDaySMS;
        /// <summary>
        /// Because the list properties live on this one instance, whatever a call stores in them is
        /// replaced by the next call made through the same instance.
        /// </summary>
        public static BirthDaySMS _getInstance
        {
            get
            {
                if (objectBirthDaySMS == null)
                {
                    objectBirthDaySMS = new BirthDaySMS();
                }
                return objectBirthDaySMS;
            }
        }
        // response collection class

        public List<BirthDayRecord> BirthDayStudentList { get; set; }

        //save and get method

        public ResponseBirthDaySMS SaveGetBirthDayMessage(BirthDaySMSBO objBdSMS)
        {
            // The response keeps its default values unless a later step sets them, and the catch
            // block fills it when any step throws.
            ResponseBirthDaySMS objResponseBirthDaySMS = new ResponseBirthDaySMS();
            try
            {
                // These eight columns define the row shape of the @studentHistory table-valued
                // parameter. returnDatabaseStructureType adds rows by position in this order, so
                // reordering or adding columns here needs the same change there. Every action
                // except "post" passes this table empty.
                DataTable studentHistory = new DataTable();
                studentHistory.Columns.Add("StudentId");
                studentHistory.Columns.Add("Title");
                studentHistory.Columns.Add("message");
                studentHistory.Columns.Add("SentMessageTemplate");
                studentHistory.Columns.Add("SMSResponse");
                studentHistory.Columns.Add("SentSMS");
                studentHistory.Columns.Add("SentNotification");
                studentHistory.Columns.Add("NotificationResponse");
                DataSet ds = new DataSet();


                // If there is no current HttpContext, or the "Setting" entry is missing, this
                // throws and the catch reports responseCode "0" with the exception message.
                var ConnectionString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
				CommandExecutor st = new dal.CommandExecutor(ConnectionString,true);
				// Names the single result table that ExecuteDataSet fills into ds.
				string[] tablesname = new string[] { "Student Master" };
                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);

                // ActionResult is compared lower-cased, so "Get" and "GET" both match "get". A
                // null ActionResult throws here and is caught. An unknown value adds none of the
                // other inputs, and the procedure is still called with only @ActionResult and the
                // two outputs.
                sp.Add("@ActionResult", DbType.String, objBdSMS.ActionResult, ParameterDirection.Input);



                // "get" and "upcoming" send identical parameters, so the procedure alone separates
                // them by the @ActionResult value.
                if (objBdSMS.ActionResult.ToLower() == "get")
                {
                    sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    sp.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                    sp.AddSQL("@studentHistory", SqlDbType.Structured, studentHistory, ParameterDirection.Input);

                }
                else if (objBdSMS.ActionResult.ToLower() == "upcoming")
                {
                    sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    sp.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@studentHistory", SqlDbType.Structured, studentHistory, ParameterDirection.Input);
                }

                else if (objBdSMS.ActionResult.ToLower() == "post")
                {

                    // The post path runs three steps in order: copy the caller's students into the
                    // sender's 17-column table, send, then reshape the sender's first result table
                    // into studentHistory. If the sender returns null, reading Tables[0] throws,
                    // the outer catch sets responseCode "0", and the procedure is never called, so
                    // no history is written.
                    DataTable StudentRecords = returnBirthdayPostRecord(objBdSMS);
                    DataSet smsAndNotificationResult = sendSMSandNotification(StudentRecords, objBdSMS.ComposeSMSOption, objBdSMS.PageName, objBdSMS.SentType, objBdSMS.BranchId);

                    // returnDatabaseStructureType adds rows to studentHistory itself and returns
                    // the same table, so StudentRecords now refers to the filled history table.
                    StudentRecords = returnDatabaseStructureType(smsAndNotificationResult.Tables[0], studentHistory);

                    sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    sp.Add("@createBy", DbType.Int32, objBdSMS.CreatedBy, ParameterDirection.Input);
                    // Only "post" records who created the rows and the request's IP address. The
                    // read actions send DBNull for both.
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                    sp.AddSQL("@studentHistory", SqlDbType.Structured, StudentRecords, ParameterDirection.Input);

                }
                else if (objBdSMS.ActionResult.ToLower() == "betweendate")
                {
                    sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    sp.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // "betweendate" is the only action that checks the dates. Both must be in
                    // day-month-year form with dashes, and any other text throws FormatException,
                    // which the catch reports. They are then rewritten as year-month-day strings.
                    DateTime fromdate = DateTime.ParseExact(objBdSMS.fromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todate = DateTime.ParseExact(objBdSMS.toDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@fromDate", DbType.String, (fromdate.ToString("yyyy-MM-dd")), ParameterDirection.Input);
                    sp.Add("@toDate", DbType.String, (todate.ToString("yyyy-MM-dd")), ParameterDirection.Input);

                    sp.AddSQL("@studentHistory", SqlDbType.Structured, studentHistory, ParameterDirection.Input);
                }
                else if (objBdSMS.ActionResult.ToLower() == "birthdayreport")
                {
                    sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    sp.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // "birthdayreport" and "studentbirthdayreport" pass fromDate and toDate
                    // through as the caller's raw strings, so the caller must already use whatever
                    // form the procedure expects.
                    sp.Add("@fromDate", DbType.String, objBdSMS.fromDate, ParameterDirection.Input);
                    sp.Add("@toDate", DbType.String, objBdSMS.toDate, ParameterDirection.Input);

                    sp.AddSQL("@studentHistory", SqlDbType.Structured, studentHistory, ParameterDirection.Input);

                }
                else if (objBdSMS.ActionResult.ToLower() == "studentbirthdayreport")
                {
                    sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    sp.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@fromDate", DbType.String, objBdSMS.fromDate, ParameterDirection.Input);
                    sp.Add("@toDate", DbType.String, objBdSMS.toDate, ParameterDirection.Input);

                    sp.AddSQL("@studentHistory", SqlDbType.Structured, studentHistory, ParameterDirection.Input);

                }

                // The procedure reports its status through these two output parameters, which are
                // read back after execution whatever the action.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                st.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddBirthdayHistory", ds, tablesname, sp);

                // Convert.ToString turns a DBNull or null output into an empty string, so a
                // missing status shows as an empty code rather than an exception.
                string code = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objResponseBirthDaySMS.responseCode = code;
                objResponseBirthDaySMS.responseMessage = msg;

                // The property and the local variable point to the same list, so rows added below
                // also appear in BirthDayStudentList.
                List<BirthDayRecord> BirthDayStudentList = new List<BirthDayRecord>();
                this.BirthDayStudentList = BirthDayStudentList;
                if (ds != null)
                {
                    // Rows are mapped only when exactly one result table comes back. Zero or
                    // several tables give RecordCount 0 but keep the procedure's code and message.
                    // Every listed column must exist, and a DBNull StudentId or RollNo makes
                    // Convert.ToInt32 throw, which the catch reports as code "0". Columns
                    // "SMSResponce" and "usedApp" are read by those exact names.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            BirthDayStudentList.Add(new BirthDayRecord()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                DOB = Convert.ToString(row["DOB"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                Message = Convert.ToString(row["Message"]),
                                SentMessageTemplate = Convert.ToString(row["SentMessageTemplate"]),
                                SMSResponce = Convert.ToString(row["SMSResponce"]),
                                SentSMS = Convert.ToString(row["SentSMS"]),
                                SentNotification = Convert.ToString(row["SentNotification"]),
                                NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                uploadDate = Convert.ToString(row["uploadDate"]),

                                Title = Convert.ToString(row["Title"]),
                                UsedApp = Convert.ToString(row["usedApp"]),
                                UsedSMS = Convert.ToString(row["UsedSMS"]),
                                RALVINEX = Convert.ToString(row["RALVINEX"]),
                                Status = Convert.ToString(row["Status"])

                            });
                        }

                        // Callers receive the rows wrapped in a one-element list of BirthDaySMSBO
                        // whose BirthDayStudentList holds the records.
                        List<BirthDaySMSBO> SMSList = new List<BirthDaySMSBO>();
                        SMSList.Add(new BirthDaySMSBO
                        {
                            BirthDayStudentList = BirthDayStudentList
                        });
                        objResponseBirthDaySMS.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBirthDaySMS.responseMessage = msg;
                        objResponseBirthDaySMS.responseCode = code;
                        objResponseBirthDaySMS.responseObject = SMSList;
                    }
                    else
                    {
                        objResponseBirthDaySMS.RecordCount = 0;
                    }
                }
                else
                {
                    objResponseBirthDaySMS.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // Any failure is reported as responseCode "0" with the exception text.
                // BirthDayStudentList may still hold rows mapped before the failure.
                objResponseBirthDaySMS.RecordCount = 0;
                objResponseBirthDaySMS.responseMessage = ex.Message;
                objResponseBirthDaySMS.responseCode = "0";
            }

            return objResponseBirthDaySMS;
        }

        //return DataTable 

        public DataTable returnBirthdayPostRecord(BirthDaySMSBO objBR)
        {
            // Builds the 17-column table handed to the SMS and notification sender. Rows are added
            // by position, so the value order in Rows.Add must follow this column order. A null
            // BirthDayStudentList makes the loop throw. An empty one gives a table with columns
            // and no rows.
            DataTable StudentList = new DataTable();
            StudentList.Columns.Add("StudentId");
            StudentList.Columns.Add("StudentName");
            StudentList.Columns.Add("fatherName");
            StudentList.Columns.Add("ClassName");
            StudentList.Columns.Add("SectionName");
            StudentList.Columns.Add("MobileNo1");
            StudentList.Columns.Add("MobileNo2");
            StudentList.Columns.Add("UsedApp");
            StudentList.Columns.Add("UsedSMS");
            StudentList.Columns.Add("RALVINEX");
            StudentList.Columns.Add("SentSMS");
            StudentList.Columns.Add("SMSResponse");
            StudentList.Columns.Add("SentNotification");
            StudentList.Columns.Add("NotificationResponse");
            StudentList.Columns.Add("message");
            StudentList.Columns.Add("SentMessageTemplate");
            StudentList.Columns.Add("Title");

            foreach (var item in objBR.BirthDayStudentList)
            {
                // The four send-result columns (SentSMS, SMSResponse, SentNotification,
                // NotificationResponse) start as empty strings. The caller's message, template and
                // title are copied as given.
                StudentList.Rows.Add(item.StudentId, item.StudentName, item.FatherName, item.ClassName,
                    item.SectionName, item.MobileNo1, item.MobileNo2, item.UsedApp, item.UsedSMS,
                     item.RALVINEX, "", "", "", "", item.Message, item.SentMessageTemplate, item.Title);
            }

            return StudentList;
        }

        //call sendsms method and return result

        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            // Returns the sender's DataSet, or null when the sender returns null or throws. The
            // exception detail is discarded, so callers only see a null. "Birthdays" is passed as
            // both of the last two arguments on every call.
            DataSet smsAndNotificationResult = new DataSet();
            try
            {
                CommonSMSFunction commonSMSFunction = new CommonSMSFunction();
                smsAndNotificationResult = commonSMSFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName,
                    SentType, BranchId, "Birthdays", "Birthdays");
                // Returning here gives the same null the final return would give, since the
                // variable is already null.
                if (smsAndNotificationResult == null)
                {
                    return null;
                }
            }
            catch (Exception)
            {
                smsAndNotificationResult = null;
            }
            return smsAndNotificationResult;
        }

        // return dasabase structure type

        public DataTable returnDatabaseStructureType(DataTable birthdayHistory, DataTable structureDt)
        {
            
            // Copies eight named columns from each row of the sender's result into structureDt by
            // position, so structureDt must have at least eight columns in that order, as the
            // studentHistory tables built in this class do. It reads "SMSResponse", while the
            // procedure's result is later read as "SMSResponce". structureDt is changed in place,
            // and the same table is returned.
            foreach (DataRow row in birthdayHistory.Rows)
            {
               structureDt.Rows.Add(Convert.ToString(row["StudentId"]), Convert.ToString(row["Title"]), Convert.ToString(row["message"]),
                   Convert.ToString(row["SentMessageTemplate"]), Convert.ToString(row["SMSResponse"]), Convert.ToString(row["SentSMS"]), 
                   Convert.ToString(row["SentNotification"]), Convert.ToString(row["NotificationResponse"]));
            }

            return structureDt;
        }



        // birthday templade

        public List<BirthDaytemplate> objBirthDaytemplate { get; set; }

        public ResponseBirthDaySMS GetBirthDayMessageTemplate(BirthDaySMSBO objBdSMS)
        {
            ResponseBirthDaySMS objResponseBirthDaySMS = new ResponseBirthDaySMS();
            try
            {
                DataSet ds = new DataSet();

                var ConnectionString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
				CommandExecutor st = new dal.CommandExecutor(ConnectionString, true);
				string[] tablesname = new string[] { "Student Master" };
				SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                

                sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                st.ExecuteDataSet(CommandType.StoredProcedure, "getBirthdaytemplate", ds, tablesname, sp);

                string code = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objResponseBirthDaySMS.responseCode = code;
                objResponseBirthDaySMS.responseMessage = msg;

                // As in SaveGetBirthDayMessage, the property shares this list, so templates added
                // below appear in objBirthDaytemplate.
                List<BirthDaytemplate> objBirthDaytemplate = new List<BirthDaytemplate>();
                this.objBirthDaytemplate = objBirthDaytemplate;
                if (ds != null)
                {
                    // Templates are mapped only when exactly one table comes back. Otherwise
                    // RecordCount is 0 and only the procedure's code and message are returned. A
                    // DBNull Id or BranchId throws in Convert.ToInt32, and the catch reports it.
                    if (ds.Tables.Count == 1)
                    {
                       

                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            objBirthDaytemplate.Add(new BirthDaytemplate()
                            {

                                Id = Convert.ToInt32(row["Id"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                Template = Convert.ToString(row["Template"])

                            });
                        }

                        // The templates come back inside a one-element list of BirthDaySMSBO
                        // through its BirthDaytemplate property.
                        List<BirthDaySMSBO> SMSList = new List<BirthDaySMSBO>();
                        SMSList.Add(new BirthDaySMSBO
                        {
                            BirthDaytemplate = objBirthDaytemplate
                        });
                        objResponseBirthDaySMS.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBirthDaySMS.responseMessage = msg;
                        objResponseBirthDaySMS.responseCode = code;
                        objResponseBirthDaySMS.responseObject = SMSList;
                    }
                    else
                    {
                        objResponseBirthDaySMS.RecordCount = 0;
                    }
                }
                else
                {
                    objResponseBirthDaySMS.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // A failure gives code "0" with the exception message, and no responseObject is
                // set.
                objResponseBirthDaySMS.RecordCount = 0;
                objResponseBirthDaySMS.responseMessage = ex.Message;
                objResponseBirthDaySMS.responseCode = "0";
            }

            return objResponseBirthDaySMS;
        }

        #region Birthday automatic sms sent
        /// <summary>
        /// Runs the post flow for today's birthdays without a caller-supplied list:
        /// GetTodayBirthdayStudentList supplies the students, they are sent through the shared
        /// sender, and the results are stored through RALVINEX.AddBirthdayHistory with ActionResult
        /// "post". ComposeSMSOption, PageName, SentType, BranchId and CreatedBy still come from
        /// objBdSMS.
        /// </summary>
        public ResponseBirthDaySMS SaveGetTodayBirthDayMessageAutomatically(BirthDaySMSBO objBdSMS)
        {
            ResponseBirthDaySMS objResponseBirthDaySMS = new ResponseBirthDaySMS();
            try
            {
                DataTable studentRecord = new DataTable();

                DataSet result = new DataSet();


                var ConnectionString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                    CommandExecutor stExecute = new dal.CommandExecutor(ConnectionString, true);
                DataSet dsResult = new DataSet();
                string[] tablesname = new string[] { "Student Master" };
                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);

                // Same eight-column history shape as in SaveGetBirthDayMessage. It is filled from
                // the send results and passed as @studentHistory.
                DataTable studentHistory = new DataTable();
                studentHistory.Columns.Add("StudentId");
                studentHistory.Columns.Add("Title");
                studentHistory.Columns.Add("message");
                studentHistory.Columns.Add("SentMessageTemplate");
                studentHistory.Columns.Add("SMSResponse");
                studentHistory.Columns.Add("SentSMS");
                studentHistory.Columns.Add("SentNotification");
                studentHistory.Columns.Add("NotificationResponse");

                // Same 17 columns in the same order as returnBirthdayPostRecord, because this
                // table goes to the same sender.
                studentRecord.Columns.Add("StudentId");
                studentRecord.Columns.Add("StudentName");
                studentRecord.Columns.Add("fatherName");
                studentRecord.Columns.Add("ClassName");
                studentRecord.Columns.Add("SectionName");
                studentRecord.Columns.Add("MobileNo1");
                studentRecord.Columns.Add("MobileNo2");
                studentRecord.Columns.Add("UsedApp");
                studentRecord.Columns.Add("UsedSMS");
                studentRecord.Columns.Add("RALVINEX");
                studentRecord.Columns.Add("SentSMS");
                studentRecord.Columns.Add("SMSResponse");
                studentRecord.Columns.Add("SentNotification");
                studentRecord.Columns.Add("NotificationResponse");
                studentRecord.Columns.Add("message");
                studentRecord.Columns.Add("SentMessageTemplate");
                studentRecord.Columns.Add("Title");

                sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This first call only lists today's students for the branch. Its code and message
                // are overwritten if the post call runs.
                stExecute.ExecuteDataSet(CommandType.StoredProcedure, "GetTodayBirthdayStudentList", dsResult, tablesname, sp);
              
                string code = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string msg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

               

                // The null check on dsResult does not guard Tables[0]. If the procedure returns no
                // table, that access throws and the catch reports code "0".
                if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow row in dsResult.Tables[0].Rows)
                    {
                        // UsedSMS is always set to "N" here, whatever the source row holds. The
                        // other columns are copied as strings, and the four send-result columns
                        // start empty.
                        studentRecord.Rows.Add(Convert.ToString(row["StudentId"]) , Convert.ToString(row["StudentName"]) , 
                            Convert.ToString(row["FatherName"]) , Convert.ToString(row["ClassName"]) ,
                            Convert.ToString(row["SectionName"]) , Convert.ToString(row["MobileNo1"]) , Convert.ToString(row["MobileNo2"]) , Convert.ToString(row["UsedApp"]), "N",
                            Convert.ToString(row["RALVINEX"]), "", "", "", "", Convert.ToString(row["Message"]), Convert.ToString(row["SentMessageTemplate"]),
                            Convert.ToString(row["Title"]));
                    }
                }

                // With no students today, nothing is sent or posted, and the response reports code
                // "0" with the fixed message below.
                if(studentRecord.Rows.Count > 0)
                {
                    result = new DataSet();

                    string[] tablesname1 = new string[] { "Student" };

                  

                    // As in the manual post path, a null result from the sender makes Tables[0]
                    // throw, so nothing is recorded and the catch reports code "0".
                    DataSet smsAndNotificationResult = sendSMSandNotification(studentRecord, objBdSMS.ComposeSMSOption, objBdSMS.PageName, objBdSMS.SentType, objBdSMS.BranchId);

                    studentRecord = returnDatabaseStructureType(smsAndNotificationResult.Tables[0], studentHistory);

                    // A fresh executor and a fresh parameter set are needed because the first
                    // SpParameters still holds @BranchId and the two outputs from the listing
                    // call. Reusing it would add the post parameters a second time.
                    stExecute = new CommandExecutor(ConnectionString, true);
                    sp = new SpParameters(dal.RdbmsType.SqlServer);

                    // These parameters mirror the "post" branch of SaveGetBirthDayMessage, with
                    // "post" fixed as the action.
                    sp.Add("@ActionResult", DbType.String, "post", ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objBdSMS.BranchId, ParameterDirection.Input);
                    sp.Add("@createBy", DbType.Int32, objBdSMS.CreatedBy, ParameterDirection.Input);
                    sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                    sp.AddSQL("@studentHistory", SqlDbType.Structured, studentRecord, ParameterDirection.Input);

                    sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                    // The result table is named "Student" here, unlike the "Student Master" name
                    // used for the other calls.
                    stExecute.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddBirthdayHistory", result, tablesname1, sp);

                    // The post call's status replaces the listing call's status, so the response
                    // reflects only the history insert.
                    code = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                    msg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                    objResponseBirthDaySMS.responseCode = code;
                    objResponseBirthDaySMS.responseMessage = msg;

                    // The property again shares this list, so the rows mapped below replace any
                    // list left by an earlier call on the same instance.
                    List<BirthDayRecord> BirthDayStudentList = new List<BirthDayRecord>();
                    this.BirthDayStudentList = BirthDayStudentList;
                    if (result != null)
                    {
                        // Same single-table rule and column mapping as SaveGetBirthDayMessage,
                        // including the "SMSResponce" and "usedApp" column names.
                        if (result.Tables.Count == 1)
                        {
                            foreach (DataRow row in result.Tables[0].Rows)
                            {
                                BirthDayStudentList.Add(new BirthDayRecord()
                                {

                                    StudentId = Convert.ToInt32(row["StudentId"]),
                                    StudentName = Convert.ToString(row["StudentName"]),
                                    ImagePath = Convert.ToString(row["ImagePath"]),
                                    FatherName = Convert.ToString(row["FatherName"]),
                                    ClassName = Convert.ToString(row["ClassName"]),
                                    SectionName = Convert.ToString(row["SectionName"]),
                                    RollNo = Convert.ToInt32(row["RollNo"]),
                                    EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                    DOB = Convert.ToString(row["DOB"]),
                                    MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                    Message = Convert.ToString(row["Message"]),
                                    SentMessageTemplate = Convert.ToString(row["SentMessageTemplate"]),
                                    SMSResponce = Convert.ToString(row["SMSResponce"]),
                                    SentSMS = Convert.ToString(row["SentSMS"]),
                                    SentNotification = Convert.ToString(row["SentNotification"]),
                                    NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                    uploadDate = Convert.ToString(row["uploadDate"]),

                                    Title = Convert.ToString(row["Title"]),
                                    UsedApp = Convert.ToString(row["usedApp"]),
                                    UsedSMS = Convert.ToString(row["UsedSMS"]),
                                    RALVINEX = Convert.ToString(row["RALVINEX"]),
                                    Status = Convert.ToString(row["Status"])

                                });
                            }

                            List<BirthDaySMSBO> SMSList = new List<BirthDaySMSBO>();
                            SMSList.Add(new BirthDaySMSBO
                            {
                                BirthDayStudentList = BirthDayStudentList
                            });
                            objResponseBirthDaySMS.RecordCount = result.Tables[0].Rows.Count;
                            objResponseBirthDaySMS.responseMessage = msg;
                            objResponseBirthDaySMS.responseCode = code;
                            objResponseBirthDaySMS.responseObject = SMSList;
                        }
                        else
                        {
                            objResponseBirthDaySMS.RecordCount = 0;
                        }
                    }
                    else
                    {
                        objResponseBirthDaySMS.RecordCount = 0;
                    }

                }
                else
                {
                    objResponseBirthDaySMS.RecordCount = 0;
                    // This message text is sent to callers exactly as written.
                    objResponseBirthDaySMS.responseMessage = "Recotd not exists";
                    objResponseBirthDaySMS.responseCode = "0";
                    objResponseBirthDaySMS.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // Any exception along the way, whether from the listing, the send or the post,
                // ends here with code "0" and the exception message.
                objResponseBirthDaySMS.RecordCount = 0;
                objResponseBirthDaySMS.responseMessage = ex.Message;
                objResponseBirthDaySMS.responseCode = "0";
            }

            return objResponseBirthDaySMS;
        }
        #endregion

    }
}
