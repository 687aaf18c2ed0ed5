/*
 * Saves files, notices and custom messages for a school audience through stored procedures, and
 * sends the matching app or SMS notifications. SaveScheduleWiseMultipleTypeFile turns
 * comma-separated class, student and file lists into table-valued parameters and stores the
 * upload. It then either sends at once or leaves the rows for CheckAndSendScheduledMessage, which
 * a later caller uses to pick up pending rows. Both send paths build the same twelve-column
 * notification table and pass it to sendSMSandNotification. They then pass the table returned by
 * returndbExecutableColumnOnly to RALVINEX.UpdateResponseOfScheduledMessage to record results.
 * SaveCustomNotificationMultipleTypeFile calls SaveMultipleTypeFile once per listed student. Every
 * database call reads its connection string from HttpContext.Current.Application["Setting"], so
 * these methods need a live ASP.NET request or application context.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        /// <summary>
        /// Saves a file or notice for the chosen audience through
        /// RALVINEX.AddmultipleFileDetailsScheduleWise. When IsScheduleWise is false, it also sends
        /// the notifications right away and records their results. When it is true, it returns only
        /// the save procedure's code and message, and the rows wait for
        /// CheckAndSendScheduledMessage. Any exception is turned into responseCode "0" with the
        /// exception text and RecordCount 0.
        /// </summary>
        public ResponseMultiTypeFileBO SaveScheduleWiseMultipleTypeFile(MultiTypeFileBO objMultiTypeFileBO)
        {
            // Created before the try so the catch block can still fill and return it.
            ResponseMultiTypeFileBO objResponse = new ResponseMultiTypeFileBO();
            try
            {
                CommandExecutor cmd;

                DataSet ds = new DataSet();
                string[] tableNames = { "Student Master" };
                SpParameters spc;

                DataTable ScheduletbltNotificationSend = new DataTable();

                string _Action = objMultiTypeFileBO.ActionResult.ToLower();


                // Each structured parameter below is a DataTable that SQL Server reads as a
                // table-valued parameter, matching columns by position. Adding, removing or
                // reordering columns here must follow the table type that the procedure expects.
                DataTable tblClassList = new DataTable();
                tblClassList.Columns.Add("ClassId");

                // Rows get only three values, so FileThumbPath is left as DBNull on every row.
                DataTable tblFileList = new DataTable();
                tblFileList.Columns.Add("itemNo");
                tblFileList.Columns.Add("FilePath");
                tblFileList.Columns.Add("FileType");
                tblFileList.Columns.Add("FileThumbPath");

                DataTable tblStudentList = new DataTable();
                tblStudentList.Columns.Add("StudentId");

                // Only the empty string skips the split; a null list reaches Split and throws,
                // which the catch turns into responseCode "0". Split keeps empty pieces, so
                // "12,15" gives two rows, "12" and "15", while "12,,15" gives three, one of them
                // empty.
                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    string[] _ClassListId = objMultiTypeFileBO.ClassListId.Split(',');
                    for (int i = 0; i < _ClassListId.Length; i++)
                    {
                        tblClassList.Rows.Add(_ClassListId[i]);
                    }
                }

                // Same splitting rule as the class list: one StudentId row per comma-separated
                // piece, including empty pieces.
                if (objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] StudentIdList = objMultiTypeFileBO.StudentIdList.Split(',');
                    for (int i = 0; i < StudentIdList.Length; i++)
                    {
                        tblStudentList.Rows.Add(StudentIdList[i]);
                    }
                }

                // itemNo numbers the files from 1 in list order. The same path text goes into both
                // FilePath and FileType. For example, "a.pdf,b.jpg" becomes (1, "a.pdf", "a.pdf")
                // and (2, "b.jpg", "b.jpg").
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] _filePathList = objMultiTypeFileBO.filePathList.Split(',');
                    int i = 1;
                    for (int j = 0; j < _filePathList.Length; j++)
                    {
                        string file = _filePathList[j];
                        tblFileList.Rows.Add(i, file, file);
                        i++;
                    }
                }

                Hashtable htGlobalSet = new Hashtable();
                // Reading the connection string throws if there is no current HttpContext or no
                // "Setting" entry, and the catch reports that as responseCode "0".
                cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application[("Setting")])["ConnectionString"], true);


                tableNames = new string[] { "Student Master" };
                spc = new SpParameters(RdbmsType.SqlServer);
                spc.AddSQL("@ClassIdList", SqlDbType.Structured, tblClassList, ParameterDirection.Input);
                spc.AddSQL("@StudentIdList", SqlDbType.Structured, tblStudentList, ParameterDirection.Input);
                spc.AddSQL("@FileList", SqlDbType.Structured, tblFileList, ParameterDirection.Input);
                // The action is sent lowercased, the same form the audience branch below compares
                // against.
                spc.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult.ToLower(), ParameterDirection.Input);
                spc.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, ParameterDirection.Input);
                spc.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, ParameterDirection.Input);
                spc.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, ParameterDirection.Input);
                spc.Add("@MagazinePath", DbType.String, objMultiTypeFileBO.MagazinePath, ParameterDirection.Input);
                spc.Add("@FeeGroupId", DbType.Int32, objMultiTypeFileBO.FeeGroupId, ParameterDirection.Input);
                spc.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, ParameterDirection.Input);
                spc.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, ParameterDirection.Input);
                spc.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, ParameterDirection.Input);
                spc.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // A null or empty SentTo is sent as DBNull rather than as an empty string.
                if (string.IsNullOrEmpty(objMultiTypeFileBO.SentTo))
                {
                    spc.Add("@SentTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@SentTo", DbType.String, objMultiTypeFileBO.SentTo, ParameterDirection.Input);
                }

                // With RoundtripKind, a value ending in Z keeps UTC kind and is formatted
                // unchanged. A value with an offset is converted to server local time first.
                // Seconds are dropped by the "yyyy-MM-dd HH:mm" format. Unparseable text, or a
                // null ScheduleTime, throws here and lands in the catch.
                if (objMultiTypeFileBO.ScheduleTime != string.Empty)
                {
                    DateTime time = DateTime.Parse(objMultiTypeFileBO.ScheduleTime, null, System.Globalization.DateTimeStyles.RoundtripKind);
                    spc.Add("@ScheduleTime", DbType.String, time.ToString("yyyy-MM-dd HH:mm"), ParameterDirection.Input);
                }
                else
                {
                    spc.Add("@ScheduleTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                spc.Add("@IsScheduleWise", DbType.Boolean, objMultiTypeFileBO.IsScheduleWise, ParameterDirection.Input);
                // Both output parameters are read back after the procedure runs; their declared
                // values are only placeholders.
                spc.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spc.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The audience decides how much of the branch, class and section scope is passed.
                // "all school" nulls all three. "branch" and "classlist" pass only BranchId.
                // "class" adds ClassId, and "section" adds SectionId. Any other action, such as
                // "student", passes all three plus @SubjectId, which only this last branch adds.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {

                    spc.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spc.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spc.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist")
                {

                    spc.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spc.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spc.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {

                    spc.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spc.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spc.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {

                    spc.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spc.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spc.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                else
                {

                    spc.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spc.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spc.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                    spc.Add("@SubjectId", DbType.Int32, objMultiTypeFileBO.SubjectId, ParameterDirection.Input);
                }

                ds = new DataSet();
                // The procedure's first result table, named "Student Master" in ds, holds one row
                // per recipient that the notification loop below reads.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetailsScheduleWise", ds, tableNames, spc);
                string Rcode = Convert.ToString((spc.GetOutputParamValue("@Rcode")));
                string Rmessage = Convert.ToString((spc.GetOutputParamValue("@Rmessage")));

                if (!objMultiTypeFileBO.IsScheduleWise)
                {
                    // On the immediate path, an empty recipient table is reported as a failure
                    // naming the category. If the procedure returned no table at all, Tables[0]
                    // throws and the catch reports it instead.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The column order here must match the positional values in every Rows.Add
                        // call below. The last four columns start as empty strings.
                        ScheduletbltNotificationSend.Columns.Add("studentFileHistoryId");
                        ScheduletbltNotificationSend.Columns.Add("StudentId");
                        ScheduletbltNotificationSend.Columns.Add("Mobile1");
                        ScheduletbltNotificationSend.Columns.Add("SentMessageTemplate");
                        ScheduletbltNotificationSend.Columns.Add("Title");
                        ScheduletbltNotificationSend.Columns.Add("UsedApp");
                        ScheduletbltNotificationSend.Columns.Add("UsedSMS");
                        ScheduletbltNotificationSend.Columns.Add("RALVINEX");
                        ScheduletbltNotificationSend.Columns.Add("SentSMS");
                        ScheduletbltNotificationSend.Columns.Add("SMSResponse");
                        ScheduletbltNotificationSend.Columns.Add("SentNotification");
                        ScheduletbltNotificationSend.Columns.Add("NotificationResponse");


                        string MsgTemplate = "";
                        string SectionName = "";
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Codes 101, 104, 107 and 108 build a parent message from the row's
                            // student name, class and section. For example, a student S in class
                            // 5, section B under code 101 gives "Dear Parents/Guardian, Your
                            // ward's S, Class 5-B, Homework has been published. Please check.".
                            // Every other code sends the upload's FileTitle as the message text.
                            switch (objMultiTypeFileBO.CategoryCode)
                            {

                                case "101"://Homework
                                    ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Homework has been published. Please check.",
                                        objMultiTypeFileBO.FileCategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                    break;
                                case "104"://Assignment
                                    ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Assignment has been updated. Please check.",
                                        objMultiTypeFileBO.FileCategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                    break;

                                case "107"://Syllabus
                                    ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Syllabus has been updated. Please check.",
                                        objMultiTypeFileBO.FileCategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                    break;
                                case "108"://DateSheet
                                    ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Datasheet has been updated. Please check.",
                                        objMultiTypeFileBO.FileCategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                    break;
                                default:
                                    ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], objMultiTypeFileBO.FileTitle,
                                        objMultiTypeFileBO.FileCategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                    break;
                            }

                        }

                        // Maps the category to the template and section names handed to
                        // sendSMSandNotification. Codes 106, 112, 113 and any unknown code give
                        // empty strings. These strings are passed unchanged, so editing one
                        // changes what sendSMSandNotification receives. The mapping is duplicated
                        // in CheckAndSendScheduledMessage and both copies must stay in step.
                        switch (objMultiTypeFileBO.CategoryCode)
                        {
                            case "101"://Homework
                                MsgTemplate = "Homework";
                                SectionName = "Homework_List";
                                break;
                            case "102"://Notice
                                MsgTemplate = "Circular/Notice";
                                SectionName = "Circular_List";
                                break;
                            case "103"://Indiscipline
                                MsgTemplate = "Indiscipline";
                                SectionName = "Indicipline_List";
                                break;
                            case "104"://Assignment
                                MsgTemplate = "Assignments";
                                SectionName = "Assignments";
                                break;
                            case "105"://VideoGallery
                                MsgTemplate = "Video Gallery";
                                SectionName = "Videos";
                                break;
                            case "106"://Media
                                MsgTemplate = "";
                                SectionName = "";
                                break;
                            case "107"://Syllabus
                                MsgTemplate = "Syllabus";
                                SectionName = "syllabys_List";
                                break;

                            case "108"://DateSheet
                                MsgTemplate = "Datasheet";
                                SectionName = "DateSheet";
                                break;

                            case "109"://Result
                                MsgTemplate = "Result";
                                SectionName = "Result";
                                break;

                            case "110"://Image
                                MsgTemplate = "Image Gallery";
                                SectionName = "Image_Gallery";
                                break;
                            case "111"://Online Study
                                MsgTemplate = "Online Study";
                                SectionName = "Online_Study";
                                break;

                            case "112":
                                MsgTemplate = "";
                                SectionName = "";
                                break;
                            case "113":
                                MsgTemplate = "";
                                SectionName = "";
                                break;

                            default:
                                MsgTemplate = "";
                                SectionName = "";
                                break;
                        }


                        // Unlike the scheduled path, the compose option, page name, sent type and
                        // branch come from the caller's object. ds is replaced by the send result,
                        // and its first table is reduced by returndbExecutableColumnOnly before
                        // being stored.
                        ds = sendSMSandNotification(ScheduletbltNotificationSend, objMultiTypeFileBO.composeSMSOption, objMultiTypeFileBO.pageName, objMultiTypeFileBO.SentType, objMultiTypeFileBO.BranchId, MsgTemplate, SectionName);
                        DataTable dt = returndbExecutableColumnOnly(ds.Tables[0]);

                        // If nothing is left to record, objResponse stays as constructed, so the
                        // save procedure's Rcode and Rmessage are not returned on this path.
                        if (dt.Rows.Count > 0)
                        {

                            htGlobalSet = new Hashtable();
                            cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                            tableNames = new string[] { "Student Master" };

                            // A new parameter set is needed because the old one still holds the
                            // save procedure's parameters.
                            spc = new SpParameters(RdbmsType.SqlServer);
                            spc.AddSQL("@NotificationSentHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                            spc.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                            spc.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                            ds = new DataSet();
                            cmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateResponseOfScheduledMessage", ds, tableNames, spc);
                            Rcode = Convert.ToString((spc.GetOutputParamValue("@Rcode")));
                            Rmessage = Convert.ToString((spc.GetOutputParamValue("@Rmessage")));


                            // From here, the reported code and message are the update procedure's,
                            // not the save procedure's.
                            objResponse.responseCode = Rcode;
                            objResponse.responseMessage = Rmessage;

                            // Each returned row is mapped into a FileStudentList. Convert.ToInt32
                            // throws on DBNull in studentFileHistoryId, StudentId or RollNo. The
                            // catch then overwrites the update's code with "0", even though the
                            // results were already recorded.
                            if (ds != null && ds.Tables[0].Rows.Count > 0)
                            {

                                // fileStudentList is not declared in this method, so this
                                // assignment replaces state held on the MultipleTypeFile instance,
                                // and any later call on the same instance replaces it again.
                                fileStudentList = new List<FileStudentList>();
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    fileStudentList.Add(new FileStudentList
                                    {
                                        studentFileHistoryId = Convert.ToInt32(row["studentFileHistoryId"]),
                                        CategoryName = Convert.ToString(row["CategoryName"]),
                                        StudentId = Convert.ToInt32(row["StudentId"]),
                                        RollNo = Convert.ToInt32(row["RollNo"]),
                                        StudentName = Convert.ToString(row["StudentName"]),
                                        FatherName = Convert.ToString(row["FatherName"]),
                                        MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                        EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                                        ImagePath = Convert.ToString(row["ImagePath"]),
                                        ClassName = Convert.ToString(row["ClassName"]),
                                        SectionName = Convert.ToString(row["SectionName"]),
                                        FilePath = Convert.ToString(row["FilePath"]),
                                        FileType = Convert.ToString(row["FileType"]),
                                        FileTitle = Convert.ToString(row["FileTitle"]),
                                        FileDescription = Convert.ToString(row["FileDescription"]),
                                        uploadDate = Convert.ToString(row["uploadDate"]),
                                        NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                                        MagazinePath = Convert.ToString(row["MagazinePath"])
                                    });
                                }

                                // The caller gets a one-element list whose single MultiTypeFileBO
                                // carries every recipient in studentList. RecordCount is the
                                // number of rows, not the list's length of one.
                                List<MultiTypeFileBO> filestudentList = new List<MultiTypeFileBO>()
                            {
                                new MultiTypeFileBO
                                {
                                    studentList = fileStudentList,
                                }
                            };
                                objResponse.RecordCount = ds.Tables[0].Rows.Count;
                                objResponse.responseObject = filestudentList;
                            }
                        }
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    // A scheduled save sends nothing now and returns the save procedure's own code
                    // and message unchanged.
                    objResponse.responseMessage = Rmessage;
                    objResponse.responseCode = Rcode;
                }


            }
            catch (Exception ex)
            {
                // Any failure, from parsing, database access or row mapping, yields code "0" with
                // the exception text, and whatever was set earlier is replaced.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.RecordCount = 0;
            }

            return objResponse;
        }

        /// <summary>
        /// Sends the pending scheduled messages returned by RALVINEX.CheckScheduleWisePending that
        /// share the first pending row's branch and category, then records their delivery results;
        /// the other rows stay pending for the next run. The parameter is not read. In the catch, only
        /// responseMessage is set, so responseCode keeps its default on failure.
        /// </summary>
        public ResponseMultiTypeFileBO CheckAndSendScheduledMessage(MultiTypeFileBO objMultiTypeFileBO)
        {
            ResponseMultiTypeFileBO objResponse = new ResponseMultiTypeFileBO();



            try
            {
                DataSet ds = new DataSet();


                DataTable ScheduletbltNotificationSend = new DataTable();

                Hashtable htGlobalSet = new Hashtable();
                // The connection string comes from the same application-state entry as the save
                // method, so this also needs a current HttpContext.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application[("Setting")])["ConnectionString"], true);

                string[] tableNames = { "Student Master" };
                SpParameters spc;


                // The pending-check procedure takes no inputs; it is called only for its output
                // code, message and result rows.
                spc = new SpParameters(RdbmsType.SqlServer);
                spc.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spc.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[CheckScheduleWisePending]", ds, tableNames, spc);
                string Rcode = Convert.ToString((spc.GetOutputParamValue("@Rcode")));
                string Rmessage = Convert.ToString((spc.GetOutputParamValue("@Rmessage")));


                // Work happens only when the procedure reports "1" and returns rows. Otherwise
                // objResponse stays as constructed and this procedure's Rcode and Rmessage are not
                // copied into it.
                if (Rcode == "1" && ds.Tables[0].Rows.Count > 0)
                {

                    // Same twelve-column layout as in SaveScheduleWiseMultipleTypeFile, since both
                    // tables go through sendSMSandNotification and returndbExecutableColumnOnly.
                    ScheduletbltNotificationSend.Columns.Add("studentFileHistoryId");
                    ScheduletbltNotificationSend.Columns.Add("StudentId");
                    ScheduletbltNotificationSend.Columns.Add("Mobile1");
                    ScheduletbltNotificationSend.Columns.Add("SentMessageTemplate");
                    ScheduletbltNotificationSend.Columns.Add("Title");
                    ScheduletbltNotificationSend.Columns.Add("UsedApp");
                    ScheduletbltNotificationSend.Columns.Add("UsedSMS");
                    ScheduletbltNotificationSend.Columns.Add("RALVINEX");
                    ScheduletbltNotificationSend.Columns.Add("SentSMS");
                    ScheduletbltNotificationSend.Columns.Add("SMSResponse");
                    ScheduletbltNotificationSend.Columns.Add("SentNotification");
                    ScheduletbltNotificationSend.Columns.Add("NotificationResponse");

                    string MsgTemplate = "";
                    string SectionName = "";
                    string fileCategoryCode = "";
                    // The first pending row always passes the filter below, so BranchId and
                    // fileCategoryCode are set whenever the loop runs.
                    int BranchId = 0;
                    int RowCount = 0;
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // IndexOf gives the current row's position, so Rows[RowCount] below is the
                        // same row as row. Because IndexOf scans the collection, the loop's cost
                        // grows with the square of the row count. For example, with rows of branch
                        // 3 code 101, branch 3 code 101, branch 4 code 101 and branch 3 code 102,
                        // only the first two rows are sent.
                        RowCount = ds.Tables[0].Rows.IndexOf(row);
                        // A row of another branch or category than the first pending row is left
                        // pending for the next run, as the batch goes with one branch and template.
                        if (Convert.ToInt32(row["BranchId"]) != Convert.ToInt32(ds.Tables[0].Rows[0]["BranchId"]) || row["fileCategoryCode"].ToString() != ds.Tables[0].Rows[0]["fileCategoryCode"].ToString()) continue;
                        fileCategoryCode = ds.Tables[0].Rows[RowCount]["fileCategoryCode"].ToString();
                        // Unlike the save method, the notification title and the fallback message
                        // text come from each pending row's CategoryName and Title columns.
                        string CategoryName = ds.Tables[0].Rows[RowCount]["CategoryName"].ToString();
                        string tblTilte = ds.Tables[0].Rows[RowCount]["Title"].ToString();
                        // fileCategoryCode and BranchId are the same on every row that is sent,
                        // and those values apply to the whole batch.
                        BranchId = Convert.ToInt32(ds.Tables[0].Rows[RowCount]["BranchId"]);

                        // Same message rules as the save method: codes 101, 104, 107 and 108 build
                        // the parent text, and other codes send the row's stored Title.
                        switch (fileCategoryCode)
                        {

                            case "101"://Homework
                                ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Homework has been published. Please check.",
                                        CategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                break;
                            case "104"://Assignment
                                ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Assignment has been updated. Please check.",
                                        CategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                break;

                            case "107"://Syllabus
                                ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Syllabus has been updated. Please check.",
                                        CategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                break;
                            case "108"://DateSheet
                                ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], "Dear Parents/Guardian, Your ward's " + row["StudentName"].ToString() + ", Class " + row["ClassName"].ToString() + "-" + row["SectionName"].ToString() + ", Datasheet has been updated. Please check.",
                                        CategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                break;
                            default:
                                ScheduletbltNotificationSend.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], tblTilte,
                                    CategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
                                break;
                        }

                    }

                    // The template and section come from the batch's one category.
                    switch (fileCategoryCode)
                    {
                        case "101"://Homework
                            MsgTemplate = "Homework";
                            SectionName = "Homework_List";
                            break;
                        case "102"://Notice
                            MsgTemplate = "Circular/Notice";
                            SectionName = "Circular_List";
                            break;
                        case "103"://Indiscipline
                            MsgTemplate = "Indiscipline";
                            SectionName = "Indicipline_List";
                            break;
                        case "104"://Assignment
                            MsgTemplate = "Assignments";
                            SectionName = "Assignments";
                            break;
                        case "105"://VideoGallery
                            MsgTemplate = "Video Gallery";
                            SectionName = "Videos";
                            break;
                        case "106"://Media
                            MsgTemplate = "";
                            SectionName = "";
                            break;
                        case "107"://Syllabus
                            MsgTemplate = "Syllabus";
                            SectionName = "syllabys_List";
                            break;

                        case "108"://DateSheet
                            MsgTemplate = "Datasheet";
                            SectionName = "DateSheet";
                            break;

                        case "109"://Result
                            MsgTemplate = "Result";
                            SectionName = "Result";
                            break;

                        case "110"://Image
                            MsgTemplate = "Image Gallery";
                            SectionName = "Image_Gallery";
                            break;
                        case "111"://Online Study
                            MsgTemplate = "Online Study";
                            SectionName = "Online_Study";
                            break;

                        case "112":
                            MsgTemplate = "";
                            SectionName = "";
                            break;
                        case "113":
                            MsgTemplate = "";
                            SectionName = "";
                            break;

                        default:
                            MsgTemplate = "";
                            SectionName = "";
                            break;
                    }



                    // Pending messages always go with option "Primary", page "Multimedia File" and
                    // type "APP", using the batch's BranchId.
                    ds = sendSMSandNotification(ScheduletbltNotificationSend, "Primary", "Multimedia File", "APP", BranchId, MsgTemplate, SectionName);
                    // The single call sends every collected row at once, which is why the batch is
                    // limited to one branch and category.
                    DataTable dt = returndbExecutableColumnOnly(ds.Tables[0]);


                    // If the reduced table is empty, nothing is recorded, and the response stays
                    // as constructed.
                    if (dt.Rows.Count > 0)
                    {
                        htGlobalSet = new Hashtable();
                        cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                        tableNames = new string[] { "Student Master" };

                        spc = new SpParameters(RdbmsType.SqlServer);
                        spc.AddSQL("@NotificationSentHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                        spc.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        spc.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                        ds = new DataSet();
                        // Records delivery results through the same procedure the immediate path
                        // uses; the rows it handles should no longer come back as pending.
                        cmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateResponseOfScheduledMessage", ds, tableNames, spc);
                        Rcode = Convert.ToString((spc.GetOutputParamValue("@Rcode")));
                        Rmessage = Convert.ToString((spc.GetOutputParamValue("@Rmessage")));


                        objResponse.responseCode = Rcode;
                        objResponse.responseMessage = Rmessage;
                    }


                }
            }
            catch (Exception ex)
            {
                objResponse.responseMessage = ex.Message;
            }


            return objResponse;
        }
        /// <summary>
        /// Sends a text notice to each student in objMultiTypeFileBO.studentList by making one
        /// SaveMultipleTypeFile call per student, with the audience set to a single student. Each
        /// call overwrites objResponse, so only the last student's result is returned, and an empty
        /// list returns a freshly constructed response. An exception stops the loop, so students
        /// already handled stay saved, and the response becomes code "0" with the exception text.
        /// </summary>
        public ResponseMultiTypeFileBO SaveCustomNotificationMultipleTypeFile(MultiTypeFileBO objMultiTypeFileBO)
        {
            ResponseMultiTypeFileBO objResponse = new ResponseMultiTypeFileBO();
            try
            {



                // One object is created and reused, and each pass overwrites the fields set below
                // before the call.
                MultiTypeFileBO _multiTypeFileBO = new MultiTypeFileBO();
                foreach (FileStudentList item in objMultiTypeFileBO.studentList)
                {
                    // The "student" action with ClassId and SectionId of 0 limits the audience to
                    // the single student in StudentIdList.
                    _multiTypeFileBO.ActionResult = "student";
                    _multiTypeFileBO.ClassId = 0;
                    _multiTypeFileBO.CreatedBy = item.CreatedBy;
                    _multiTypeFileBO.BranchId = item.BranchId;
                    _multiTypeFileBO.SectionId = 0;
                    _multiTypeFileBO.ClassListId = "";
                    _multiTypeFileBO.CategoryCode = objMultiTypeFileBO.CategoryCode;
                    _multiTypeFileBO.FileCategoryName = objMultiTypeFileBO.FileCategoryName;
                    // The notice title comes from the request's Title, while the description comes
                    // from each student's own item.
                    _multiTypeFileBO.FileTitle = objMultiTypeFileBO.Title;
                    _multiTypeFileBO.FileType = "Text";
                    _multiTypeFileBO.FileDescription = item.FileDescription;
                    // Uses the server's local clock. In a custom format, "/" becomes the current
                    // culture's date separator, so the text can differ from MM/dd/yyyy under other
                    // cultures.
                    _multiTypeFileBO.UploadDate = DateTime.Now.ToString("MM/dd/yyyy HH:mm:ss");
                    _multiTypeFileBO.filePathList = "";
                    // Exactly one id per call, so the save's student table gets one row.
                    _multiTypeFileBO.StudentIdList = item.StudentId.ToString();
                    _multiTypeFileBO.pageName = "Multimedia File";
                    // Fixed send settings: option "Primary", page "Multimedia File" and type
                    // "APP", the same values the scheduled sender uses.
                    _multiTypeFileBO.composeSMSOption = "Primary";
                    _multiTypeFileBO.SentType = "APP";
                    _multiTypeFileBO.MagazinePath = "All School";

                    // Each call's response replaces the previous one; earlier results are not
                    // kept.
                    objResponse = SaveMultipleTypeFile(_multiTypeFileBO);
                }
            }
            catch (Exception ex)
            {
                // The same failure shape as SaveScheduleWiseMultipleTypeFile: code "0", the
                // exception text and RecordCount 0. A null studentList also ends up here.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.RecordCount = 0;
            }

            return objResponse;
        }

    }
}
