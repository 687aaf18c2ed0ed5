/*
 * Runs the homework features of the RALVINEX API against SQL Server stored procedures: listing the
 * sections of a class, sending homework to students with SMS and notifications, reading homework
 * history, and reading or saving per-student incomplete-homework records. Each public method
 * follows the same pattern. It reads the connection string from the application-state "Setting"
 * table, fills an SpParameters list, and runs one procedure through
 * CommandExecutor.ExecuteDataSet. It then reads the @Rcode and @Rmessage outputs where it declares
 * them, maps the first result table into business objects, and wraps them in a one-element list
 * inside a response object. SaveUploadHomework is the only multi-step path: it fetches the target
 * students, stamps each section's message onto them, sends SMS and notifications, and then saves
 * both the homework and the send results. Errors are not thrown to callers; each public method
 * catches them and returns responseCode "0" with the exception message.
 */
namespace BusinessLayer.RALVINEX.API
{
    using BusinessLayer.CommonClass;
    using BusinessLayer.RALVINEX.BO;
    using dal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Globalization;
    using System.Web;

    /// <summary>
    /// Holds no connection or database state between calls. The public list properties are
    /// overwritten by the method that fills them, so after a call on the shared per-thread instance
    /// they hold that call's mapped rows until the next call replaces them.
    /// </summary>
    public class Homework
    {
        // Singleton, one per thread
        [ThreadStatic]
        private static Homework objectHomework = null;
        /// <summary>
        /// Creates the instance on first access from each thread, because the backing field is
        /// [ThreadStatic]. Two threads therefore never share the list properties below, but
        /// consecutive calls on one thread do.
        /// </summary>
        public static Homework _getInstance
        {
            get
            {
                if (objectHomework == null)
                {
                    objectHomework = new Homework();
                }
                return objectHomework;
            }
        }

        /// <summary>
        /// Filled by returnHomeworkSection with one entry per section row. It is also the list that
        /// is wrapped in the response, so the response and this property refer to the same list
        /// object.
        /// </summary>
        public List<HomeworkList> objHomeworkList { get; set; }
        public ResponseSectionHomework returnHomeworkSection(SectionHomework objSH)
        {
            ResponseSectionHomework ResponseSectionHomeworkResult = new ResponseSectionHomework();
            try
            {
                Hashtable Setting = new Hashtable();
                // The cast expects the application-state entry "Setting" to be a Hashtable holding
                // a "ConnectionString" key. If that entry or key is absent, or there is no current
                // HTTP context, the next line throws and the catch returns code "0".
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();

                string[] tableNames = { "Section Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);
                spmm.Add("@ClassId", DbType.Int32, objSH.ClassId, ParameterDirection.Input);
                spmm.Add("@BranchId", DbType.Int32, objSH.BranchId, ParameterDirection.Input);
                // Output parameters are read back after execution. Their initial values of 0 and
                // "" only describe the parameter type and are overwritten by whatever the
                // procedure assigns.
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.prGetSectionByClassIdForSendHomework", ds, tableNames, spmm);

                // Output Parameter Reading [starts]
                string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                // Set before any rows are read, so the code and message reflect the procedure's
                // own verdict even when zero rows come back.
                ResponseSectionHomeworkResult.responseCode = rcode;
                ResponseSectionHomeworkResult.responseMessage = rmessage;
                // Recreated on every call so sections from an earlier call on this thread's
                // instance never leak into this response.
                objHomeworkList = new List<HomeworkList>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0] != null)
                        {
                            // Convert.ToInt32 throws on a DBNull SectionId. A single such row
                            // sends the whole call to the catch, and no partial list is returned
                            // in the response.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {

                                objHomeworkList.Add(new HomeworkList()
                                {
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"])
                                });
                            }
                        }
                        // Counts the raw rows of the first table. With three sections returned,
                        // RecordCount is 3 and the wrapped list also has three entries.
                        ResponseSectionHomeworkResult.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                        ResponseSectionHomeworkResult.RecordCount = 0;
                    List<SectionHomework> ListResult = new List<SectionHomework>();
                    // Wraps the section list in a one-element list because responseObject is a
                    // list of SectionHomework, not a list of sections.
                    ListResult.Add(new SectionHomework() { objHomeworkList = objHomeworkList });
                    ResponseSectionHomeworkResult.responseObject = ListResult;
                }
            }
            catch (Exception ex)
            {
                // Overwrites the code and message that may already have been copied from the
                // output parameters, so a mapping failure after a successful procedure call still
                // reports code "0".
                ResponseSectionHomeworkResult.RecordCount = 0;
                ResponseSectionHomeworkResult.responseMessage = ex.Message;
                ResponseSectionHomeworkResult.responseCode = "0";
            }
            return ResponseSectionHomeworkResult;
        }


        List<SectionMaster> objsectionList { get; set; }
        List<HomeworkEntities> objHomeworkEntitiesList { get; set; }
        /// <summary>
        /// Filled by GetHomeworkSection, one HomeworkSection per row of the section procedure's
        /// result.
        /// </summary>
        public List<HomeworkSection> objHomeworkSectionList { get; set; }

        public ResponseHomework GetHomeworkSection(HomeworkEntities objHE)
        {
            ResponseHomework responsestudentresult = new ResponseHomework();
            try
            {
                Hashtable Setting = new Hashtable();
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();

                string[] tableNames = { "Section Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);
                // No @BranchId is supplied here, unlike returnHomeworkSection. Which sections come
                // back therefore depends on how the procedure treats an absent branch.
                spmm.Add("@ClassId", DbType.Int32, objHE.ClassId, ParameterDirection.Input);
                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.prGetSectionByClassIdForSendHomework", ds, tableNames, spmm);

                objHomeworkSectionList = new List<HomeworkSection>();
                objHomeworkEntitiesList = new List<HomeworkEntities>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {

                                objHomeworkSectionList.Add(new HomeworkSection()
                                {
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"])
                                });
                            }
                        }
                        // The entity wrapper is added even when the table has no rows. An empty
                        // class still yields code "1", "Success", RecordCount 0 and one wrapper
                        // holding an empty section list.
                        objHomeworkEntitiesList.Add(new HomeworkEntities() { HomeworkSectionList = objHomeworkSectionList });
                        responsestudentresult.RecordCount = ds.Tables[0].Rows.Count;
                        responsestudentresult.responseCode = "1";
                        responsestudentresult.responseMessage = "Success";
                        responsestudentresult.responseObject = objHomeworkEntitiesList;
                    }
                    else
                    {
                        // Reached only when the procedure returns no result set at all. This is
                        // distinct from a result set with zero rows, which goes through the
                        // success branch above.
                        responsestudentresult.RecordCount = 0;
                        responsestudentresult.responseCode = "1";
                        responsestudentresult.responseMessage = "Record Not Found";
                    }
                }
            }
            catch (Exception ex)
            {
                // Replaces the whole response with a new object, so nothing set before the
                // failure, including a partly built responseObject, is returned.
                responsestudentresult = new ResponseHomework();
                responsestudentresult.RecordCount = 0;
                responsestudentresult.responseCode = "0";
                responsestudentresult.responseMessage = ex.Message;
            }
            return responsestudentresult;
        }


        /// <summary>
        /// Filled by SaveUploadHomework and ShowHomeworkHistory with one entry per student row
        /// returned by their save or history procedure.
        /// </summary>
        public List<HomeworkMessageStudentList1> objectMessageResponseStudentList { get; set; }

        /// <summary>
        /// Sends homework for one class and branch. Each HomeworkList entry carries one section's
        /// message, title and media paths. The steps must run in this order: find the students of
        /// the listed sections, copy each section's text onto its students, send SMS and
        /// notifications, then save both the homework and the per-student send results. If sending
        /// fails, nothing is saved. If no students are found, nothing is sent.
        /// </summary>
        public ResponseHomework1BO SaveUploadHomework(Homework1BO objHomework1BO)
        {
            ResponseHomework1BO responseHomeworkResult = new ResponseHomework1BO();
            // Holds RowNo and SectionId pairs and is passed as the structured @SectionIdList
            // parameter of the student lookup. It is declared before the try block, but only the
            // try block uses it.
            DataTable SectionDt = new DataTable();
            SectionDt.Columns.Add("RowNo");
            SectionDt.Columns.Add("SectionId");
            try
            {
                // One row per homework entry, passed later as the structured
                // @TpSectionWiseHomework parameter. Column order matters because the DataTable is
                // sent to a SQL Server table-valued parameter.
                DataTable TpSectionWiseHomework = new DataTable();
                TpSectionWiseHomework.Columns.Add("SectionId");
                TpSectionWiseHomework.Columns.Add("Message");
                TpSectionWiseHomework.Columns.Add("SentMessageTemplate");
                TpSectionWiseHomework.Columns.Add("HomeworkImage");
                TpSectionWiseHomework.Columns.Add("audioPath");
                TpSectionWiseHomework.Columns.Add("videoPath");
                TpSectionWiseHomework.Columns.Add("HomeworkTitle");
                int rowCount = 0;
                // A null objHomeworkList throws here, and the catch reports code "0" before any
                // student lookup or sending happens.
                foreach (HomeworkList Li in objHomework1BO.objHomeworkList)
                {
                    // Message is written into both the Message and SentMessageTemplate columns, so
                    // the stored template is always the raw message text as entered.
                    TpSectionWiseHomework.Rows.Add(Li.SectionId, Li.Message, Li.Message, Li.HomeworkImage, Li.audioPath, Li.videoPath, Li.Title);
                    rowCount++;
                    // RowNo is 1-based and follows input order. Three entries for sections 4, 5
                    // and 4 give rows (1,4), (2,5) and (3,4), so a repeated section is sent twice
                    // rather than merged.
                    SectionDt.Rows.Add(rowCount, Li.SectionId);
                }
                DataTable StudenListToSendHomeworkDt = new DataTable();
                // getStudenttoSendHomework returns an empty table on any failure. A database error
                // here therefore surfaces as "Student Record Not Exist" rather than as an
                // exception message.
                StudenListToSendHomeworkDt = getStudenttoSendHomework(objHomework1BO.BranchId, objHomework1BO.ClassId, SectionDt);

                if (StudenListToSendHomeworkDt.Rows.Count > 0)
                {
                    DataTable StudentRecord = new DataTable();
                    // Points at the same table as the lookup result rather than copying it, so the
                    // message columns below are written into the fetched student rows themselves.
                    StudentRecord = StudenListToSendHomeworkDt;
                    foreach (DataRow dr in TpSectionWiseHomework.Rows)
                    {
                        foreach (DataRow dr1 in StudentRecord.Rows)
                        {
                            // Each homework row is matched against every student row, comparing
                            // SectionId as text. When the same section appears twice in the input,
                            // the later entry's message and title overwrite the earlier one on
                            // those students, because the outer loop follows input order.
                            if (dr["SectionId"].ToString() == dr1["SectionId"].ToString())
                            {
                                // The student table must already have Message, SentMessageTemplate
                                // and Title columns from the lookup procedure. A missing column
                                // throws and ends the call with code "0".
                                dr1["Message"] = dr["Message"].ToString();
                                dr1["SentMessageTemplate"] = dr["Message"].ToString();
                                dr1["Title"] = dr["HomeworkTitle"].ToString();
                            }
                        }
                    }

                    DataSet result = new DataSet();
                    // The branch id is passed through so the sending helper can act per branch.
                    // The page name, compose option and sent type are forwarded from the request
                    // unchanged.
                    result = sendSMSandNotification(StudentRecord, objHomework1BO.ComposeSMSOption, objHomework1BO.PageName, objHomework1BO.SentType, objHomework1BO.BranchId);
                    // Null is how sendSMSandNotification reports that the helper threw. In that
                    // case no homework is saved and the caller gets code "0" with a fixed message
                    // instead of the exception text.
                    if (result == null)
                    {
                        responseHomeworkResult.responseCode = "0";
                        responseHomeworkResult.responseMessage = "Exception while sending SMS or Notification";
                    }
                    else
                    {
                        DataTable HomeworkHistoryRecord = new DataTable();
                        // Reduces the send result's first table to the seven history columns the
                        // save procedure takes as @TpHomeworkHistory.
                        HomeworkHistoryRecord = returnHomeworkHistoryRecord(result.Tables[0]);
                        Hashtable Setting = new Hashtable();
                        Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                        CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                        DataSet ds = new DataSet();
                        string[] tableNames = { "Student Master" };

                        SpParameters spmm = new SpParameters(RdbmsType.SqlServer);
                        spmm.Add("@ClassId", DbType.Int32, objHomework1BO.ClassId, ParameterDirection.Input);
                        // The section-wise homework table built at the start is passed here
                        // unchanged. The per-student copies made above travel only through the
                        // send result and the history table.
                        spmm.AddSQL("@TpSectionWiseHomework", SqlDbType.Structured, TpSectionWiseHomework, ParameterDirection.Input);
                        spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                        spmm.Add("@createdBy", DbType.Int32, objHomework1BO.CreatedBy, ParameterDirection.Input);
                        // The request's client IP address is recorded with the save through
                        // CommonMethods.GetIPAddress.
                        spmm.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                        spmm.AddSQL("@TpHomeworkHistory", SqlDbType.Structured, HomeworkHistoryRecord, ParameterDirection.Input);
                        spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                        cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.prSaveUpdateHomework", ds, tableNames, spmm);

                        // Output Parameter Reading [starts]
                        string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                        string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                        // Taken from the save procedure's outputs first, then possibly refined
                        // below when the expected single result table comes back.
                        responseHomeworkResult.responseCode = rcode;
                        responseHomeworkResult.responseMessage = rmessage;

                        objectMessageResponseStudentList = new List<HomeworkMessageStudentList1>();
                        if (ds != null)
                        {
                            // Exactly one result table is expected. With none, or more than one,
                            // the response keeps the procedure's code and message, RecordCount
                            // becomes 0, and no student list is attached even though messages were
                            // already sent.
                            if (ds.Tables.Count == 1)
                            {
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    // Any NULL in StudentId or RollNo makes Convert.ToInt32 throw.
                                    // The catch then reports code "0" although the SMS and
                                    // notifications have already gone out.
                                    objectMessageResponseStudentList.Add(new HomeworkMessageStudentList1()
                                    {
                                        StudentId = Convert.ToInt32(dr["StudentId"]),
                                        StudentName = Convert.ToString(dr["StudentName"]),
                                        ImagePath = Convert.ToString(dr["ImagePath"]),
                                        fatherName = Convert.ToString(dr["FatherName"]),
                                        ClassName = Convert.ToString(dr["ClassName"]),
                                        SectionName = Convert.ToString(dr["SectionName"]),
                                        RollNo = Convert.ToInt32(dr["RollNo"]),
                                        EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                        MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                        message = Convert.ToString(dr["Message"]),
                                        SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                        SMSResponse = Convert.ToString(dr["SMSResponse"]),
                                        SentSMS = Convert.ToString(dr["SentSMS"]),
                                        SentNotification = Convert.ToString(dr["SentNotification"]),
                                        NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                        uploadDate = Convert.ToString(dr["uploadDate"]),
                                        Title = Convert.ToString(dr["Title"]),
                                        HomeworkImage = Convert.ToString(dr["HomeworkImage"]),
                                        audioPath = Convert.ToString(dr["audioPath"]),
                                        videoPath = Convert.ToString(dr["videoPath"])
                                    });
                                }

                                List<Homework1BO> responseHomeworklList = new List<Homework1BO>();
                                responseHomeworklList.Add(new Homework1BO() { HomeworkMessageStudentList = objectMessageResponseStudentList });
                                // Counts the rows of the send result, not the rows returned by the
                                // save procedure. If 30 students were messaged but the save
                                // returns 28 rows, RecordCount is 30 while the attached list has
                                // 28 entries.
                                responseHomeworkResult.RecordCount = result.Tables[0].Rows.Count;
                                // Convert.ToString turns a null or DBNull output into an empty
                                // string, so an unset @Rmessage normally arrives here as "" and is
                                // replaced by the success text.
                                if (rmessage == "" || rmessage == null)
                                {
                                    responseHomeworkResult.responseMessage = "Homework Send Successfully";
                                }
                                else
                                {
                                    responseHomeworkResult.responseMessage = rmessage;
                                }
                                responseHomeworkResult.responseCode = rcode;
                                responseHomeworkResult.responseObject = responseHomeworklList;
                            }
                            else
                                responseHomeworkResult.RecordCount = 0;
                        }
                        else
                            responseHomeworkResult.RecordCount = 0;
                    }
                }
                else
                {
                    // Reached when the lookup returned no rows, either because the sections have
                    // no students or because the lookup itself failed.
                    responseHomeworkResult.responseCode = "0";
                    responseHomeworkResult.responseMessage = "Student Record Not Exist";
                }
            }
            catch (Exception ex)
            {
                // Also catches failures thrown after sending, so a code "0" response does not
                // prove that no messages were sent.
                responseHomeworkResult.RecordCount = 0;
                responseHomeworkResult.responseMessage = ex.Message;
                responseHomeworkResult.responseCode = "0";
            }
            return responseHomeworkResult;
        }
        /// <summary>
        /// Converts any exception from the sending helper into a null result. SaveUploadHomework
        /// relies on that null to skip saving. The module name "Homework" and list name
        /// "Homework_List" are fixed here for every send.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            DataSet dsresult = new DataSet();
            try
            {
                CommonSMSFunction commonSMSFunction = new CommonSMSFunction();
                // The student table passed in already carries the per-student Message,
                // SentMessageTemplate and Title values that SaveUploadHomework stamped onto it.
                dsresult = commonSMSFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Homework", "Homework_List");
            }
            catch (Exception)
            {
                // The exception itself is discarded, so the caller sees only a generic failure
                // message.
                dsresult = null;
            }
            return dsresult;
        }

        /// <summary>
        /// Returns the students of the given class and branch for the sections listed in SectionDt.
        /// It never throws: failures, a missing result set and an empty result all produce a table,
        /// the first two an empty one.
        /// </summary>
        private DataTable getStudenttoSendHomework(int branchId, int classId, DataTable SectionDt)
        {
            Hashtable Setting = new Hashtable();
            DataTable dt = new DataTable();
            try
            {
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Student Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);
                spmm.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
                // The branch id is passed with DbType.String even though it is an int. This call
                // sends the number as-is, and the procedure receives it as a string-typed
                // parameter.
                spmm.Add("@branchId", DbType.String, branchId, ParameterDirection.Input);
                // SectionDt goes in as a table-valued parameter, so the RowNo and SectionId column
                // order built by SaveUploadHomework must match what the procedure expects.
                spmm.AddSQL("@SectionIdList", SqlDbType.Structured, SectionDt, ParameterDirection.Input);

                // These outputs are declared but never read here. The caller decides success only
                // from whether any rows came back.
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.SPGetStudentForSendHomework", ds, tableNames, spmm);

                // Returns the procedure's own table object. Its columns, including SectionId and
                // MobileNo1, are later read by name in SaveUploadHomework and
                // returnHomeworkHistoryRecord.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
                {
                    dt = ds.Tables[0];
                }
            }
            catch (Exception)
            {
                // A fresh empty table, so the caller's Rows.Count check reports zero students
                // instead of failing.
                dt = new DataTable();
            }
            return dt;
        }

        private DataTable returnHomeworkHistoryRecord(DataTable dt)
        {
            DataTable dtnew = new DataTable();
            dtnew.Columns.Add("StudentId");
            dtnew.Columns.Add("SMSResponse");
            dtnew.Columns.Add("SentSMS");
            dtnew.Columns.Add("SentNotification");
            dtnew.Columns.Add("NotificationResponse");
            dtnew.Columns.Add("SectionId");
            dtnew.Columns.Add("MobileNo");
            foreach (DataRow dr in dt.Rows)
            {
                // Values are added by position, so they must stay in the same order as the columns
                // declared above. A missing input column throws an ArgumentException, which
                // reaches the catch in SaveUploadHomework.
                dtnew.Rows.Add(dr["StudentId"].ToString(), dr["SMSResponse"].ToString(), dr["SentSMS"].ToString(), dr["SentNotification"].ToString(), dr["NotificationResponse"].ToString(), dr["SectionId"].ToString(), dr["MobileNo1"].ToString());
            }
            return dtnew;
        }

        /// <summary>
        /// Reads sent-homework history. ActionResult, compared case-insensitively, selects a
        /// filter: "pageload" sends all filters as NULL; "datewithallclass" filters by branch and
        /// dates; "datewithclass" adds the class; "datewithsection" adds the section. Any other
        /// value passes no filter parameters at all and only declares the outputs.
        /// </summary>
        public ResponseHomework1BO ShowHomeworkHistory(Homework1BO objHomework1BO)
        {
            ResponseHomework1BO responseHomeworkResult = new ResponseHomework1BO();
            DataSet dsData = new DataSet();
            try
            {
                Hashtable Setting = new Hashtable();
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);

                string[] tableNames = { "Student Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);

                // ToLower on a null ActionResult throws, which the catch turns into code "0" with
                // the exception message.
                if (objHomework1BO.ActionResult.ToLower() == "pageload")
                {
                    spmm.Add("@Action", DbType.String, "PageLoad", ParameterDirection.Input);
                    // DBNull.Value sends SQL NULL, which lets the procedure tell "no filter" apart
                    // from an id of 0.
                    spmm.Add("@classId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spmm.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spmm.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spmm.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spmm.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objHomework1BO.ActionResult.ToLower() == "datewithallclass")
                {
                    spmm.Add("@Action", DbType.String, "DateWithAllClass", ParameterDirection.Input);
                    spmm.Add("@classId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                    spmm.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Dates must arrive as day-month-year with dashes and two-digit day and month.
                    // They are re-emitted as year-month-day strings, so "dd-MM-yyyy" input becomes
                    // "yyyy-MM-dd" for the procedure. Any other shape throws a FormatException and
                    // the call returns code "0".
                    DateTime convertedFromDate = DateTime.ParseExact(objHomework1BO.fromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime convertedToDate = DateTime.ParseExact(objHomework1BO.toDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spmm.Add("@fromDate", DbType.String, convertedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spmm.Add("@toDate", DbType.String, convertedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objHomework1BO.ActionResult.ToLower() == "datewithclass")
                {
                    spmm.Add("@Action", DbType.String, "DateWithClass", ParameterDirection.Input);
                    spmm.Add("@classId", DbType.Int32, objHomework1BO.ClassId, ParameterDirection.Input);
                    spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                    spmm.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Same conversion as the branch above. Only the class filter differs: here the
                    // class id is sent instead of NULL.
                    DateTime convertedFromDate = DateTime.ParseExact(objHomework1BO.fromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime convertedToDate = DateTime.ParseExact(objHomework1BO.toDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spmm.Add("@fromDate", DbType.String, convertedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spmm.Add("@toDate", DbType.String, convertedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objHomework1BO.ActionResult.ToLower() == "datewithsection")
                {
                    spmm.Add("@Action", DbType.String, "DateWithSection", ParameterDirection.Input);
                    spmm.Add("@classId", DbType.Int32, objHomework1BO.ClassId, ParameterDirection.Input);
                    spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                    spmm.Add("@SectionId", DbType.Int32, objHomework1BO.SectionId, ParameterDirection.Input);
                    // Same date handling, now narrowed to a single section as well as class and
                    // branch.
                    DateTime convertedFromDate = DateTime.ParseExact(objHomework1BO.fromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime convertedToDate = DateTime.ParseExact(objHomework1BO.toDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spmm.Add("@fromDate", DbType.String, convertedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spmm.Add("@toDate", DbType.String, convertedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                // Declared after the branch-specific inputs so they are present whichever action
                // was chosen.
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetHomework", dsData, tableNames, spmm);

                string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                responseHomeworkResult.responseCode = rcode;
                responseHomeworkResult.responseMessage = rmessage;
                objectMessageResponseStudentList = new List<HomeworkMessageStudentList1>();
                if (dsData != null)
                {
                    // Only a single result table is mapped. With zero or several tables, the
                    // response keeps the procedure's code and message but no list or count.
                    if (dsData.Tables.Count == 1)
                    {
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            // Builds the same per-student shape as SaveUploadHomework, so callers
                            // can read history and fresh send results the same way.
                            objectMessageResponseStudentList.Add(new HomeworkMessageStudentList1()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                fatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                message = Convert.ToString(dr["Message"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                SMSResponse = Convert.ToString(dr["SMSResponse"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                SentNotification = Convert.ToString(dr["SentNotification"]),
                                NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                uploadDate = Convert.ToString(dr["uploadDate"]),
                                Title = Convert.ToString(dr["Title"]),
                                HomeworkImage = Convert.ToString(dr["HomeworkImage"]),
                                audioPath = Convert.ToString(dr["audioPath"]),
                                videoPath = Convert.ToString(dr["videoPath"])
                            });
                        }
                        List<Homework1BO> responseHomeworklList = new List<Homework1BO>();
                        responseHomeworklList.Add(new Homework1BO() { HomeworkMessageStudentList = objectMessageResponseStudentList });
                        responseHomeworkResult.RecordCount = dsData.Tables[0].Rows.Count;
                        responseHomeworkResult.responseMessage = rmessage;
                        responseHomeworkResult.responseCode = rcode;
                        responseHomeworkResult.responseObject = responseHomeworklList;
                    }
                }
                else
                {
                    // Unreachable in practice, because dsData is created above and is never
                    // reassigned to null.
                    responseHomeworkResult.responseCode = "0";
                    responseHomeworkResult.responseMessage = "Record Not Exist";
                    responseHomeworkResult.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseHomeworkResult.RecordCount = 0;
                responseHomeworkResult.responseMessage = ex.Message;
                responseHomeworkResult.responseCode = "0";
            }
            return responseHomeworkResult;
        }



        /// <summary>
        /// Shared by HomeworkIncompleteCounter, SubjectNameByStaffId and both StudentSubjectList
        /// methods. Each call replaces it with a new list holding only the columns that procedure
        /// returns.
        /// </summary>
        public List<StudentSubjectListForHomeworkIncomplete> objectStudentSubjectList { get; set; }


        /// <summary>
        /// Counts, per student, school working days, days homework was received, days checked, and
        /// completed versus not completed days, for a branch and date range. Action "all" gives one
        /// row per student, and "subjectwise" adds the subject name and id. Two result sets are
        /// expected: the counts, and a second table whose first row holds DashboardAccess.
        /// </summary>
        public ResponseHomework2BO HomeworkIncompleteCounter(Homework2BO objHomework1BO)
        {
            ResponseHomework2BO responseHomework2BO = new ResponseHomework2BO();
            try
            {
                DataSet dsData = new DataSet();
                Hashtable Setting = new Hashtable();
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);

                string action = objHomework1BO.Action;
                // Two names are given because this procedure is expected to return two tables. The
                // code below reads table 1 directly.
                string[] tableNames = { "Student Master", "DashboardAccess" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);

                spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                spmm.Add("@Action", DbType.String, objHomework1BO.Action, ParameterDirection.Input);
                spmm.Add("@StudentId", DbType.Int32, objHomework1BO.StudentId, ParameterDirection.Input);
                // FromDate and ToDate are passed as the caller supplied them, with no
                // reformatting, unlike ShowHomeworkHistory.
                spmm.Add("@FromDate", DbType.String, objHomework1BO.FromDate, ParameterDirection.Input);
                spmm.Add("@ToDate", DbType.String, objHomework1BO.ToDate, ParameterDirection.Input);
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "examptc.HomeworkIncompleteCounter", dsData, tableNames, spmm);

                string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                responseHomework2BO.responseCode = rcode;
                responseHomework2BO.responseMessage = rmessage;
                objectStudentSubjectList = new List<StudentSubjectListForHomeworkIncomplete>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count > 0)
                    {
                        // Compared case-insensitively. An action that is neither "all" nor
                        // "subjectwise" leaves the list empty but still sets RecordCount to the
                        // row count of table 0.
                        if (action.ToLower() == "all")
                        {
                            foreach (DataRow dr in dsData.Tables[0].Rows)
                            {
                                objectStudentSubjectList.Add(new StudentSubjectListForHomeworkIncomplete()
                                {
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    WorkingDaysOfSchool = Convert.ToInt32(dr["WorkingDaysOfSchool"]),
                                    HomeworkReceivedDays = Convert.ToInt32(dr["HomeworkReceivedDays"]),
                                    TotalCheckDays = Convert.ToInt32(dr["TotalCheckDays"]),
                                    CompletedDays = Convert.ToInt32(dr["CompletedDays"]),
                                    NotCompletedDays = Convert.ToInt32(dr["NotCompletedDays"]),

                                });
                            }
                        }
                        // Maps the same counters as the "all" branch plus SubjectName and
                        // SubjectId, so each student appears once per subject row.
                        if (action.ToLower() == "subjectwise")
                        {
                            foreach (DataRow dr in dsData.Tables[0].Rows)
                            {
                                objectStudentSubjectList.Add(new StudentSubjectListForHomeworkIncomplete()
                                {
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    WorkingDaysOfSchool = Convert.ToInt32(dr["WorkingDaysOfSchool"]),
                                    HomeworkReceivedDays = Convert.ToInt32(dr["HomeworkReceivedDays"]),
                                    TotalCheckDays = Convert.ToInt32(dr["TotalCheckDays"]),
                                    CompletedDays = Convert.ToInt32(dr["CompletedDays"]),
                                    NotCompletedDays = Convert.ToInt32(dr["NotCompletedDays"])
                                });
                            }
                        }
                        List<Homework2BO> responseStudentSubjectList = new List<Homework2BO>();
                        responseStudentSubjectList.Add(new Homework2BO()
                        {
                            StudentSubjectListHomework = objectStudentSubjectList,
                            DashboardAccess = Convert.ToString(dsData.Tables[1].Rows[0]["DashboardAccess"])
                        });
                        responseHomework2BO.RecordCount = dsData.Tables[0].Rows.Count;
                        responseHomework2BO.responseMessage = rmessage;
                        responseHomework2BO.responseCode = rcode;
                        responseHomework2BO.responseObject = responseStudentSubjectList;
                    }
                }
                else
                {
                    // Unreachable in practice, since dsData is never null here.
                    responseHomework2BO.responseCode = "0";
                    responseHomework2BO.responseMessage = "Record Not Exist";
                    responseHomework2BO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // A null Action also ends here, because ToLower is called on it after the
                // procedure has already run.
                responseHomework2BO.RecordCount = 0;
                responseHomework2BO.responseMessage = ex.Message;
                responseHomework2BO.responseCode = "0";
            }
            return responseHomework2BO;
        }

        /// <summary>
        /// Lists the class, section and subject combinations tied to a staff member in a branch,
        /// one entry per row. The response code and message come from the procedure's outputs.
        /// </summary>
        public ResponseHomework2BO SubjectNameByStaffId(Homework2BO objHomework1BO)
        {
            ResponseHomework2BO responseHomework2BO = new ResponseHomework2BO();
            try
            {
                DataSet dsData = new DataSet();
                Hashtable Setting = new Hashtable();
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);

                string[] tableNames = { "Student Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);

                spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                spmm.Add("@StaffId", DbType.Int32, objHomework1BO.StaffId, ParameterDirection.Input);
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SubjectNameByStaffId]", dsData, tableNames, spmm);

                string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                responseHomework2BO.responseCode = rcode;
                responseHomework2BO.responseMessage = rmessage;
                objectStudentSubjectList = new List<StudentSubjectListForHomeworkIncomplete>();

                if (dsData != null)
                {
                    // Only a single result table is mapped. Otherwise the response carries just
                    // the procedure's code and message, and RecordCount keeps its default.
                    if (dsData.Tables.Count == 1)
                    {
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objectStudentSubjectList.Add(new StudentSubjectListForHomeworkIncomplete()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"])
                            });
                        }
                        List<Homework2BO> responseStudentSubjectList = new List<Homework2BO>();
                        responseStudentSubjectList.Add(new Homework2BO() { StudentSubjectListHomework = objectStudentSubjectList });
                        responseHomework2BO.RecordCount = dsData.Tables[0].Rows.Count;
                        responseHomework2BO.responseMessage = rmessage;
                        responseHomework2BO.responseCode = rcode;
                        responseHomework2BO.responseObject = responseStudentSubjectList;
                    }
                }
                else
                {
                    responseHomework2BO.responseCode = "0";
                    responseHomework2BO.responseMessage = "Record Not Exist";
                    responseHomework2BO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseHomework2BO.RecordCount = 0;
                responseHomework2BO.responseMessage = ex.Message;
                responseHomework2BO.responseCode = "0";
            }
            return responseHomework2BO;
        }





        public List<HomeworkStatusList> HomeworkStatusList { get; set; }

        public List<HomeworkStatusList> objectHomeworkStatusList { get; set; }

        /// <summary>
        /// Returns the students who take one subject with one staff member in a branch. Each row
        /// carries roll number, parents' names, class, section, and the IsCompulsory, IsAdditional
        /// and IsOptional flags as integers.
        /// </summary>
        public ResponseHomework2BO StudentSubjectListForHomeworkIncompleteSubjectWise(Homework2BO objHomework1BO)
        {
            ResponseHomework2BO responseHomework2BO = new ResponseHomework2BO();
            try
            {

                DataSet dsData = new DataSet();
                Hashtable Setting = new Hashtable();
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);

                string[] tableNames = { "Student Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);
                spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                spmm.Add("@SubjectId", DbType.Int32, objHomework1BO.SubjectId, ParameterDirection.Input);
                spmm.Add("@StaffId", DbType.Int32, objHomework1BO.StaffId, ParameterDirection.Input);
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[StudentSubjectListForHomeworkIncompleteSubjectWise]", dsData, tableNames, spmm);

                // Output Parameter Reading [starts]
                string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                responseHomework2BO.responseCode = rcode;
                responseHomework2BO.responseMessage = rmessage;
                // Recreated here so a list left by an earlier call on this thread's instance is
                // not returned.
                objectStudentSubjectList = new List<StudentSubjectListForHomeworkIncomplete>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count == 1)
                    {
                        // Any NULL in the integer columns, such as RollNo or the three subject
                        // flags, throws and turns the whole response into code "0".
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objectStudentSubjectList.Add(new StudentSubjectListForHomeworkIncomplete()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Fathername = Convert.ToString(dr["Fathername"]),
                                Mothername = Convert.ToString(dr["Mothername"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                IsCompulsory = Convert.ToInt32(dr["IsCompulsory"]),
                                IsAdditional = Convert.ToInt32(dr["IsAdditional"]),
                                IsOptional = Convert.ToInt32(dr["IsOptional"])
                            });
                        }
                        List<Homework2BO> responseStudentSubjectList = new List<Homework2BO>();

                        responseStudentSubjectList.Add(new Homework2BO() { StudentSubjectListHomework = objectStudentSubjectList });
                        responseHomework2BO.RecordCount = dsData.Tables[0].Rows.Count;
                        responseHomework2BO.responseMessage = rmessage;
                        responseHomework2BO.responseCode = rcode;
                        responseHomework2BO.responseObject = responseStudentSubjectList;
                    }
                }
                else
                {
                    responseHomework2BO.responseCode = "0";
                    responseHomework2BO.responseMessage = "Record Not Exist";
                    responseHomework2BO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseHomework2BO.RecordCount = 0;
                responseHomework2BO.responseMessage = ex.Message;
                responseHomework2BO.responseCode = "0";
            }
            return responseHomework2BO;
        }


        /// <summary>
        /// Same result shape as the subject-wise method, but selected by class and section instead
        /// of subject. It is filtered by branch and staff member and runs a different procedure.
        /// </summary>
        public ResponseHomework2BO StudentSubjectListForHomeworkIncomplete(Homework2BO objHomework1BO)
        {
            ResponseHomework2BO responseHomework2BO = new ResponseHomework2BO();
            try
            {

                DataSet dsData = new DataSet();
                Hashtable Setting = new Hashtable();
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);

                string[] tableNames = { "Student Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);
                spmm.Add("@BranchId", DbType.Int32, objHomework1BO.BranchId, ParameterDirection.Input);
                spmm.Add("@ClassId", DbType.Int32, objHomework1BO.ClassId, ParameterDirection.Input);
                spmm.Add("@SectionId", DbType.Int32, objHomework1BO.SectionId, ParameterDirection.Input);
                spmm.Add("@StaffId", DbType.Int32, objHomework1BO.StaffId, ParameterDirection.Input);
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[StudentSubjectListForHomeworkIncomplete]", dsData, tableNames, spmm);

                // Output Parameter Reading [starts]
                string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                responseHomework2BO.responseCode = rcode;
                responseHomework2BO.responseMessage = rmessage;
                objectStudentSubjectList = new List<StudentSubjectListForHomeworkIncomplete>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count == 1)
                    {
                        // The mapped fields match the subject-wise method, so both responses can
                        // be shown by the same caller code.
                        foreach (DataRow dr in dsData.Tables[0].Rows)
                        {
                            objectStudentSubjectList.Add(new StudentSubjectListForHomeworkIncomplete()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Fathername = Convert.ToString(dr["Fathername"]),
                                Mothername = Convert.ToString(dr["Mothername"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                IsCompulsory = Convert.ToInt32(dr["IsCompulsory"]),
                                IsAdditional = Convert.ToInt32(dr["IsAdditional"]),
                                IsOptional = Convert.ToInt32(dr["IsOptional"])
                            });
                        }
                        List<Homework2BO> responseStudentSubjectList = new List<Homework2BO>();
                        responseStudentSubjectList.Add(new Homework2BO() { StudentSubjectListHomework = objectStudentSubjectList });
                        responseHomework2BO.RecordCount = dsData.Tables[0].Rows.Count;
                        responseHomework2BO.responseMessage = rmessage;
                        responseHomework2BO.responseCode = rcode;
                        responseHomework2BO.responseObject = responseStudentSubjectList;
                    }
                }
                else
                {
                    responseHomework2BO.responseCode = "0";
                    responseHomework2BO.responseMessage = "Record Not Exist";
                    responseHomework2BO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                responseHomework2BO.RecordCount = 0;
                responseHomework2BO.responseMessage = ex.Message;
                responseHomework2BO.responseCode = "0";
            }
            return responseHomework2BO;
        }

        public ResponseHomework1BO HomeworkIncomplete(Homework1BO objHomework1BO)
        {
            ResponseHomework1BO responseHomework2BO = new ResponseHomework1BO();
            try
            {

                DataSet dsData = new DataSet();
                Hashtable Setting = new Hashtable();
                Setting = (Hashtable)(HttpContext.Current.Application["Setting"]);

                CommandExecutor cmdManager = new CommandExecutor(Setting["ConnectionString"].ToString(), true);

                string[] tableNames = { "Student Master" };

                SpParameters spmm = new SpParameters(RdbmsType.SqlServer);


                // Column order forms the table-valued @Homework parameter, so it must match the
                // procedure's table type. All values go in as text, including the date.
                DataTable Homework = new DataTable();
                Homework.Columns.Add("BranchId");
                Homework.Columns.Add("SubjectId");
                Homework.Columns.Add("StudentId");
                Homework.Columns.Add("HomeworkStatus");
                Homework.Columns.Add("Date");
                Homework.Columns.Add("StaffId");
                // Built before the action is checked, so even "Get" sends the supplied rows, which
                // act as the lookup input. A null HomeworkStatusList throws and the call returns
                // code "0".
                foreach (HomeworkStatusList emali in objHomework1BO.HomeworkStatusList)
                {
                    Homework.Rows.Add(emali.BranchId, emali.SubjectId, emali.StudentId, emali.HomeworkStatus, emali.Date, emali.StaffId);
                }

                if (objHomework1BO.ActionResult.ToLower() == "new")
                {
                    // The caller's original casing is passed through for "new", whereas "update"
                    // is always sent in lower case.
                    spmm.Add("@Action", DbType.String, objHomework1BO.ActionResult, ParameterDirection.Input);
                    spmm.AddSQL("@Homework", SqlDbType.Structured, Homework, ParameterDirection.Input);
                }
                else if (objHomework1BO.ActionResult == "Get")
                {
                    // Unlike the other two branches, this check does not lower-case ActionResult.
                    // "get" or "GET" falls through to no @Action at all.
                    spmm.Add("@Action", DbType.String, objHomework1BO.ActionResult, ParameterDirection.Input);
                    spmm.AddSQL("@Homework", SqlDbType.Structured, Homework, ParameterDirection.Input);
                }
                else if (objHomework1BO.ActionResult.ToLower() == "update")
                {
                    spmm.Add("@Action", DbType.String, "update", ParameterDirection.Input);
                    spmm.AddSQL("@Homework", SqlDbType.Structured, Homework, ParameterDirection.Input);
                }


                // Added for every action, including when no branch above matched.
                spmm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdManager.ExecuteDataSet(CommandType.StoredProcedure, "examptc.HomeworkIncomplete", dsData, tableNames, spmm);

                // Output Parameter Reading [starts]
                string rcode = Convert.ToString(spmm.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spmm.GetOutputParamValue("@Rmessage"));

                responseHomework2BO.responseCode = rcode;
                responseHomework2BO.responseMessage = rmessage;
                objectHomeworkStatusList = new List<HomeworkStatusList>();

                if (dsData != null)
                {
                    if (dsData.Tables.Count == 1)
                    {
                        // The same exact-case "Get" check picks the richer mapping that also reads
                        // ClassId and SectionId. Those columns must exist in the procedure's
                        // result for reads.
                        if (objHomework1BO.ActionResult == "Get")
                        {
                            foreach (DataRow dr in dsData.Tables[0].Rows)
                            {
                                objectHomeworkStatusList.Add(new HomeworkStatusList()
                                {
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    HomeworkStatus = Convert.ToInt32(dr["HomeworkStatus"]),
                                    Date = Convert.ToString(dr["Date"]),
                                    CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                    UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                    UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"])
                                });
                            }
                        }
                        else
                        {
                            // Used for "new", "update" and any other action. It reads only the
                            // status and audit columns, so ClassId and SectionId keep their
                            // defaults in these entries.
                            foreach (DataRow dr in dsData.Tables[0].Rows)
                            {
                                objectHomeworkStatusList.Add(new HomeworkStatusList()
                                {
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                    HomeworkStatus = Convert.ToInt32(dr["HomeworkStatus"]),
                                    Date = Convert.ToString(dr["Date"]),
                                    CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                    UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                    UpdatedOn = Convert.ToString(dr["UpdatedOn"])
                                });
                            }
                        }
                    }
                    // Unlike the other methods, the wrapper is built even when the table count is
                    // not one. In that case the status list is empty.
                    List<Homework1BO> responseStudentSubjectList = new List<Homework1BO>();

                    responseStudentSubjectList.Add(new Homework1BO() { HomeworkStatusList = objectHomeworkStatusList });
                    // If the procedure returned no table, reading Tables[0] throws and the catch
                    // reports code "0". With two or more tables, the count comes from the first
                    // table while the list stays empty.
                    responseHomework2BO.RecordCount = dsData.Tables[0].Rows.Count;
                    responseHomework2BO.responseMessage = rmessage;
                    responseHomework2BO.responseCode = rcode;
                    responseHomework2BO.responseObject = responseStudentSubjectList;
                }
                else
                {
                    responseHomework2BO.responseCode = "0";
                    responseHomework2BO.responseMessage = "Record Not Exist";
                    responseHomework2BO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Also reached when ActionResult is null, since ToLower is called on it before any
                // parameter is added.
                responseHomework2BO.RecordCount = 0;
                responseHomework2BO.responseMessage = ex.Message;
                responseHomework2BO.responseCode = "0";
            }
            return responseHomework2BO;
        }
    }
}
