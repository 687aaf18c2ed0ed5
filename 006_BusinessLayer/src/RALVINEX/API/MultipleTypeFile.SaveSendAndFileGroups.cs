/*
 * Saves an uploaded file set for a chosen group of students, sends the SMS and app notifications,
 * and lists uploaded files grouped per upload. SaveMultipleTypeFile2 turns the comma-separated
 * class, student and file lists into table-valued parameters. It calls one stored procedure to
 * store the files and get back the affected students, then passes those students to
 * sendSMSandNotification. returndbExecutableColumnOnly cuts the sender's result down to the
 * delivery columns, and a second procedure stores them, returning the detailed student list.
 * GetFileinGroup is a separate read path that filters uploads by scope and date range. Both public
 * methods keep their last result list on the instance in fileStudentList or fileGrupList.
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
using System.Globalization;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Web;
using System.Web.UI.WebControls;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        /// <summary>
        /// Returns a ResponseMultiTypeFileBO in every case and never throws to the caller. Any
        /// exception, including a null list string, a null ActionResult, a missing result table or
        /// a failed sender call, ends in the catch with code "0". The two stored procedure calls
        /// run in sequence. The second runs only when the first returns at least one student row
        /// and the projected delivery table is not empty. If the first call returns rows but no
        /// delivery rows survive, the response keeps its freshly constructed code and message.
        /// </summary>
        public ResponseMultiTypeFileBO SaveMultipleTypeFile2(MultiTypeFileBO objMultiTypeFileBO)
        {
            ResponseMultiTypeFileBO objREsponseBO = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds;
                // Stays column-less unless the first procedure returns student rows; its columns
                // are added inside that branch.
                DataTable messagingStudentList = new DataTable();

                // Each of these three tables becomes a SqlDbType.Structured parameter, so its
                // column order has to match the table type the procedure expects.
                DataTable ClassIds = new DataTable();
                ClassIds.Columns.Add("ClassId");
                DataTable FileDetails = new DataTable();
                FileDetails.Columns.Add("itemNo");
                FileDetails.Columns.Add("FilePath");
                FileDetails.Columns.Add("FileType");
                FileDetails.Columns.Add("FileThumbPath");
                DataTable StudentIdList = new DataTable();
                StudentIdList.Columns.Add("StudentId");

                // Compared only with string.Empty, so a null ClassListId passes the test and Split
                // throws. The exception is reported through the catch. An empty string leaves the
                // table with no rows.
                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    // Entries are not trimmed or filtered. "3, 4," gives the rows "3", " 4" and an
                    // empty string.
                    string[] stringSeparators1 = objMultiTypeFileBO.ClassListId.Split(new[] { ',' });

                    for (int i = 0; i < stringSeparators1.Length; i++)
                    {
                        ClassIds.Rows.Add(stringSeparators1[i]);
                    }
                }

                // Same splitting rule as the class list. Each entry becomes one StudentId row,
                // kept as text.
                if(objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] stringSeparators1 = objMultiTypeFileBO.StudentIdList.Split(new[] { ',' });

                    for (int i = 0; i < stringSeparators1.Length; i++)
                    {
                       StudentIdList.Rows.Add(stringSeparators1[i]);
                    }
                }

                // Each comma-separated path becomes one file row numbered from 1 in list order.
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] stringSeparators2 = objMultiTypeFileBO.filePathList.Split(new[] { ',' });
                    int itemno = 1;
                    for (int i = 0; i < stringSeparators2.Length; i++)
                    {
                        string fileUrl = stringSeparators2[i];
                        // Values fill columns by position: itemNo, then FilePath, then FileType,
                        // with the same URL in both of the last two. FileThumbPath is left unset.
                        // For "a.pdf,b.jpg" the rows are (1, a.pdf, a.pdf) and (2, b.jpg, b.jpg).
                        FileDetails.Rows.Add(itemno, fileUrl, fileUrl);
                        itemno++;
                    }
                }

                Hashtable htable = new Hashtable();
                // The connection string comes from the "Setting" hashtable in application state.
                // Outside a request, HttpContext.Current is null and this line throws into the
                // catch.
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), useStoredProcedure: true);
                string[] source = new string[1] { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // All three lists are always sent, even with no rows, so the procedure receives
                // empty tables rather than missing parameters.
                parameters.AddSQL("@ClassIdList", SqlDbType.Structured, ClassIds, ParameterDirection.Input);
                parameters.AddSQL("@StudentIdList", SqlDbType.Structured, StudentIdList, ParameterDirection.Input);
                parameters.AddSQL("@FileList", SqlDbType.Structured, FileDetails, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult, ParameterDirection.Input);
                parameters.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, ParameterDirection.Input);
                parameters.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, ParameterDirection.Input);
                parameters.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, ParameterDirection.Input);
                parameters.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, ParameterDirection.Input);
                // CategoryCode is a string on the business object but is sent as Int32, so a
                // non-numeric code fails at execution time and goes to the catch.
                parameters.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, ParameterDirection.Input);
                // The caller's IP address is recorded alongside CreatedBy.
                parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@StartDate", DbType.String, objMultiTypeFileBO.StartDate, ParameterDirection.Input);
                parameters.Add("@EndDate", DbType.String, objMultiTypeFileBO.EndDate, ParameterDirection.Input);
                parameters.Add("@StartTime", DbType.String, objMultiTypeFileBO.StartTime, ParameterDirection.Input);
                parameters.Add("@EndTime", DbType.String, objMultiTypeFileBO.EndTime, ParameterDirection.Input);
                // @Rcode and @Rmessage are output slots read back after execution. The values
                // given here are only placeholders.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The lower-cased ActionResult decides which of branch, class and section get real
                // values and which get DBNull. "all school" nulls all three.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {
                    parameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist")
                {
                    // "branch" and "classlist" send only the branch. With "classlist", the class
                    // selection travels through @ClassIdList instead of @ClassId.
                    parameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {
                    // "class" narrows to one class within the branch, with no section.
                    parameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {
                    // "section" sends all three identifiers.
                    parameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                else
                {
                    // Any other action text also sends all three identifiers, the same as
                    // "section".
                    parameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                ds = new DataSet();
                // Fills ds with the procedure's result sets. Table 0 is expected to hold one row
                // per student who received the file.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetails1", ds, source, parameters);
                // These values are overwritten by the second procedure. When that second call is
                // skipped, they never reach the response.
                string queryResponse = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string queryMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Throws into the catch if the procedure returned no result set at all, because
                // Tables[0] does not exist.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Twelve columns are added in a fixed order. Rows.Add below fills them by
                    // position, so the two must stay aligned.
                    messagingStudentList.Columns.Add("studentFileHistoryId");
                    messagingStudentList.Columns.Add("StudentId");
                    messagingStudentList.Columns.Add("Mobile1");
                    messagingStudentList.Columns.Add("SentMessageTemplate");
                    messagingStudentList.Columns.Add("Title");
                    messagingStudentList.Columns.Add("UsedApp");
                    messagingStudentList.Columns.Add("UsedSMS");
                    messagingStudentList.Columns.Add("RALVINEX");
                    messagingStudentList.Columns.Add("SentSMS");
                    messagingStudentList.Columns.Add("SMSResponse");
                    messagingStudentList.Columns.Add("SentNotification");
                    messagingStudentList.Columns.Add("NotificationResponse");

                    foreach (DataRow rowx in ds.Tables[0].Rows)
                    {
                        // Positionally, SentMessageTemplate receives FileTitle and Title receives
                        // FileCategoryName. The last four delivery columns start as empty strings.
                        // MobileNo1 is passed as the raw value, so DBNull stays DBNull.
                        messagingStudentList.Rows.Add(
                          rowx["studentFileHistoryId"].ToString(),
                          rowx["StudentId"].ToString(),
                          rowx["MobileNo1"],
                          objMultiTypeFileBO.FileTitle,
                          objMultiTypeFileBO.FileCategoryName,
                          rowx["UsedApp"].ToString(),
                          rowx["UsedSMS"].ToString(),
                          rowx["RALVINEX"].ToString(),
                          "",
                          "",
                          "",
                          "");

                    }

                    // PageName and PageURL pair the category code with a screen label and route
                    // that are handed to the notification sender. Codes 106, 112, 113 and any
                    // unlisted code leave both empty.
                    string PageName = "";
                    string PageURL = "";
                    // String comparison, so "0101" or " 101" does not match and falls through with
                    // empty page values.
                    if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        PageName = "Homework";
                        PageURL = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "102")
                    {
                        PageName = "Circular/Notice";
                        PageURL = "Circular_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "103")
                    {
                        PageName = "Indiscipline";
                        PageURL = "Indicipline_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "104")
                    {
                        PageName = "Assignments";
                        PageURL = "Assignments";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "105")
                    {
                        PageName = "Video Gallery";
                        PageURL = "Videos";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "106")
                    {
                        PageName = "";
                        PageURL = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "107")
                    {
                        PageName = "Syllabus";
                        PageURL = "syllabys_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "108")
                    {
                        PageName = "Datasheet";
                        PageURL = "DateSheet";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "109")
                    {
                        PageName = "Result";
                        PageURL = "Result";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "110")
                    {
                        PageName = "Image Gallery";
                        PageURL = "Image_Gallery";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "111")
                    {
                        PageName = "Online Study";
                        PageURL = "Online_Study";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "112")
                    {
                        PageName = "";
                        PageURL = "";
                     }
                    else if (objMultiTypeFileBO.CategoryCode == "113")
                    {
                        PageName = "";
                        PageURL = "";

                    }
                    // The private wrapper returns null if sending throws, and then ds.Tables[0] on
                    // the next line throws NullReferenceException into the outer catch.
                    ds = sendSMSandNotification(messagingStudentList, objMultiTypeFileBO.composeSMSOption, objMultiTypeFileBO.pageName, objMultiTypeFileBO.SentType, objMultiTypeFileBO.BranchId, PageName, PageURL);
                    // Keeps only the identifier and the four delivery result columns that the
                    // update procedure stores per history row.
                    DataTable updateStudentList = returndbExecutableColumnOnly(ds.Tables[0]);

                    // An empty projection skips the update, and the response code and message stay
                    // unset.
                    if (updateStudentList.Rows.Count > 0)
                    {
                        htable = new Hashtable();
                        // A new executor and a new parameter set are built because the earlier
                        // parameter set already holds the insert's parameters and outputs.
                        cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), useStoredProcedure: true);
                        source = new string[1] { "Student Master" };
                        parameters = new SpParameters(RdbmsType.SqlServer);
                        // One row per studentFileHistoryId carries the SMS and notification
                        // outcomes back to the database.
                        parameters.AddSQL("@NotificationSentHistory", SqlDbType.Structured, updateStudentList, ParameterDirection.Input);
                        parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                        ds = new DataSet();
                        cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateresponseofMultipleFileUpload", ds, source, parameters);
                        queryResponse = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                        queryMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                        // The response code and message come from this update call, not from the
                        // insert call.
                        objREsponseBO.responseCode = queryResponse;
                        objREsponseBO.responseMessage = queryMessage;
                        // ds was just created with new, so this test is always true. A missing
                        // Tables[0] would still throw into the catch.
                        if (ds != null)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // Replaced on each successful call, so the instance holds only the
                                // latest student list.
                                this.fileStudentList = new List<FileStudentList>();
                                foreach (DataRow row in ds.Tables[0].Rows)
                                {
                                    // Convert.ToInt32 throws on DBNull or non-numeric values in
                                    // studentFileHistoryId, StudentId or RollNo. That sends
                                    // control to the catch, which overwrites the already-set
                                    // success code with "0".
                                    this.fileStudentList.Add(new FileStudentList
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
                                        NotificationResponse = Convert.ToString(row["NotificationResponse"])
                                    });
                                }
                                // The response object is a one-item list whose only entry carries
                                // the full student list. The extra braces below are just a scope
                                // block.
                                List<MultiTypeFileBO> list = new List<MultiTypeFileBO>();
                                {
                                    list.Add(new MultiTypeFileBO
                                    {
                                        studentList = fileStudentList

                                    });

                                    // RecordCount is the number of rows returned by the update
                                    // procedure.
                                    objREsponseBO.RecordCount = ds.Tables[0].Rows.Count;
                                    objREsponseBO.responseObject = list;
                                };

                            }

                        }
                    }

                }
                else
                {
                    // Reached when the insert procedure returns a result table with no rows.
                    // FileCategoryName is appended to the message, so a null name leaves only the
                    // prefix.
                    objREsponseBO.responseCode = "0";
                    objREsponseBO.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                    objREsponseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception resets the code to "0" and the count to 0. responseObject is
                // assigned only after mapping finishes, so a partial list is never returned.
                objREsponseBO.responseCode = "0";
                objREsponseBO.responseMessage = ex.Message;
                objREsponseBO.RecordCount = 0;
            }
            return objREsponseBO;
        }

        /// <summary>
        /// Delegates to CommonSMSFunction.SendSMSAndNotification with all arguments passed straight
        /// through. Both pageName from the business object and the PageName worked out by category
        /// are forwarded as separate arguments.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId, string PageName, string PageURL)
        {
            DataSet dsRecord = new DataSet();

            DataTable SMSResult = new DataTable();
            DataTable dtClassList = studentRecord.Clone();
            try
            {
                CommonSMSFunction objCommon = new CommonSMSFunction();

                // The returned DataSet's first table is what returndbExecutableColumnOnly reads.
                // It must carry studentFileHistoryId and the four delivery columns.
                dsRecord = objCommon.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, PageName, PageURL);
            }
            catch (Exception)
            {
                // Swallows the exception and returns null. The caller then fails on ds.Tables[0]
                // and reports that failure through its own catch.
                dsRecord = null;
            }
            return dsRecord;
        }

        /// <summary>
        /// Builds a new five-column table in the order studentFileHistoryId, SMSResponse, SentSMS,
        /// SentNotification, NotificationResponse. The update procedure's table parameter depends
        /// on that order.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable dt)
        {
            DataTable resultTable = new DataTable();
            resultTable.Columns.Add("studentFileHistoryId");
            resultTable.Columns.Add("SMSResponse");
            resultTable.Columns.Add("SentSMS");
            resultTable.Columns.Add("SentNotification");
            resultTable.Columns.Add("NotificationResponse");

            // An empty input gives an empty result, and the caller then skips the update. A
            // missing column in dt throws ArgumentException.
            foreach (DataRow row in dt.Rows)
            {
                // ToString on a DBNull cell yields an empty string, so null delivery results are
                // stored as "".
                resultTable.Rows.Add(
                    row["studentFileHistoryId"].ToString(),
                    row["SMSResponse"].ToString(),
                    row["SentSMS"].ToString(),
                    row["SentNotification"].ToString(),
                    row["NotificationResponse"].ToString());
            }

            return resultTable;
        }
        /// <summary>
        /// Holds the grouped upload rows from the most recent successful GetFileinGroup call. It is
        /// replaced, not appended to, on each call.
        /// </summary>
        public List<FileGroupList> fileGrupList
        {
            get;
            set;
        }
        public ResponseMultiTypeFileBO GetFileinGroup(MultiTypeFileBO objMTF)
        {
            ResponseMultiTypeFileBO objREsponseBO = new ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), useStoredProcedure: true);
                string[] source = new string[1] { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // The raw ActionResult is sent as @Action, while branching below uses its
                // lower-cased form. The procedure therefore sees the caller's original casing.
                parameters.Add("@Action", DbType.String, objMTF.ActionResult, ParameterDirection.Input);
                // "betweendate" filters by branch and dates only. CategoryCode is forced to 0
                // instead of the caller's value.
                if (objMTF.ActionResult.ToLower() == "betweendate")
                {
                    parameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CategoryCode", DbType.Int32, 0, ParameterDirection.Input);

                    // ParseExact accepts only two-digit day, two-digit month and four-digit year
                    // separated by dashes. Any other shape throws FormatException, and a null date
                    // throws ArgumentNullException; both go to the catch.
                    DateTime fDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime tDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    // Parsed dates are sent as yyyy-MM-dd text, so the procedure receives
                    // year-month-day strings whatever the caller's culture.
                    parameters.Add("@FromDate", DbType.String, fDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, tDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);


                }
                else if (objMTF.ActionResult.ToLower() == "branch")
                {
                    parameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Here the caller's CategoryCode is used. As in the save path, a non-numeric
                    // code fails when sent as Int32.
                    parameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    
                    DateTime fDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime tDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    parameters.Add("@FromDate", DbType.String, fDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, tDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objMTF.ActionResult.ToLower() == "class")
                {
                    // "class" adds the class filter, and "section" below adds both class and
                    // section. Each of them parses the same two dates.
                    parameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);
                    DateTime fDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime tDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    parameters.Add("@FromDate", DbType.String, fDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, tDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }
                else if (objMTF.ActionResult.ToLower() == "section")
                {
                    parameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                    parameters.Add("@CategoryCode", DbType.Int32, objMTF.CategoryCode, ParameterDirection.Input);

                    DateTime fDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime tDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    parameters.Add("@FromDate", DbType.String, fDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, tDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                }
                else
                {
                    // Any other action falls back to branch only, with category 0 and no date
                    // range. FromDate and ToDate are not read, so they may be null here.
                    parameters.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                    parameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CategoryCode", DbType.Int32, 0, ParameterDirection.Input);
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Output parameters are added after the branch-specific inputs, once for every
                // action.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Table 0 of the result is expected to hold one row per upload group with the
                // columns mapped below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_GetUploadedFileDetails", ds, source, parameters);
                // Convert.ToString on the Int16 output gives "1" for a value of 1, which is what
                // the check below compares against.
                string queryResponse = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string queryMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Code and message are copied before the check, so a non-"1" code still reaches
                // the caller with the procedure's message.
                objREsponseBO.responseCode = queryResponse;
                objREsponseBO.responseMessage = queryMessage;

                if (queryResponse == "1")
                {
                    // Always non-null because ds was created above. A code of "1" with no result
                    // table would throw into the catch.
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Replaced only when rows exist. A successful call with zero rows
                            // leaves the previous list on the instance and does not set
                            // RecordCount.
                            this.fileGrupList = new List<FileGroupList>();
                            foreach(DataRow row in ds.Tables[0].Rows)
                            {
                                // Most fields are kept as strings. FileId uses Convert.ToInt32, so
                                // a DBNull FileId throws and the whole call reports code "0".
                                this.fileGrupList.Add(new FileGroupList {
                                    FileCount = Convert.ToString(row["FileCount"]),
                                    CategoryName = Convert.ToString(row["CategoryName"]),
                                    totlaStudent = Convert.ToString(row["totlaStudent"]),
                                    fileCategoryCode = Convert.ToString(row["fileCategoryCode"]),
                                    FilePath = Convert.ToString(row["FilePath"]),
                                    FileTitle = Convert.ToString(row["FileTitle"]),
                                    FileDescription = Convert.ToString(row["FileDescription"]),
                                    UploadDate = Convert.ToString(row["uploadDate"]),
                                    FileId =Convert.ToInt32(row["FileId"]),
                                    SentBy = Convert.ToString(row["SentBy"]),
                                    ClassName = Convert.ToString(row["ClassName"])
                                });
                                
                           }
                            // Same wrapping as the save path: a one-item list whose entry carries
                            // the group list in filegrouplist.
                            List<MultiTypeFileBO> list = new List<MultiTypeFileBO>();
                            {
                                list.Add(new MultiTypeFileBO
                                {
                                    filegrouplist = fileGrupList



                                });
                                // RecordCount counts group rows from the procedure, not individual
                                // files or students.
                                objREsponseBO.RecordCount = ds.Tables[0].Rows.Count;
                                objREsponseBO.responseObject = list;
                            };


                        }

                    }
                }
            }
            catch (Exception ex)
            {
                // Overwrites the procedure's code and message with "0" and the exception text. No
                // partial list is attached because responseObject is set only after the loop
                // finishes.
                objREsponseBO.responseCode = "0";
                objREsponseBO.responseMessage = ex.Message;
                objREsponseBO.RecordCount = 0;
            }
            return objREsponseBO;
        }
    }

}
