/*
 * Saves a file upload aimed at a set of students, then records how each of those students was
 * notified. Each method turns comma-separated class, student and file lists into table-valued
 * parameters. It runs a stored procedure that stores the upload and returns one row per assigned
 * student. Those rows are copied into a working table with empty SMS and notification columns and
 * handed, with a category label and table name, to sendSMSandNotification. The filtered result of
 * that call goes to a second stored procedure, whose rows become the student list in the response.
 * Any exception inside either method becomes response code "0" carrying the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using dal;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.CommonClass;
using System.Net.Http;
using Newtonsoft.Json;
using BusinessLayer.RALVINEX.API;
using Newtonsoft.Json.Linq;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        /// <summary>
        /// Runs the save-and-notify flow through RALVINEX.AddmultipleFileDetailsNew2, sending
        /// admission status and an optional SentTo value as well. The response gets its code and
        /// message from the second procedure, and its RecordCount and student list when that
        /// procedure returns rows. If the first procedure returns no rows, the response reports
        /// code "0" and a message naming FileCategoryName.
        /// </summary>
        public ResponseMultiTypeFileBO SaveMultipleTypeFile3(MultiTypeFileBO objMultiTypeFileBO)
        {
            // Created before the try so the catch block can fill in the same object and the single
            // return below sends it back.
            ResponseMultiTypeFileBO response = new ResponseMultiTypeFileBO();
            try
            {
                DataSet dsResult;
                // Working table for the notification step; its twelve columns are added only after
                // the first procedure has returned at least one row.
                DataTable dsResultX = new DataTable();
                var actionResult = objMultiTypeFileBO.ActionResult;
                #region "|  D A T A   T A B L E   I N F O  |" 

                // Single-column table bound to @ClassIdList. Each value is stored as the raw
                // string from the split, with no number parsing here.
                DataTable DtClass = new DataTable();
                DtClass.Columns.Add("ClassId");

                // Column order matters because Rows.Add below fills these columns by position:
                // itemNo, FilePath, FileType, FileThumbPath.
                DataTable dtFileDetails = new DataTable();
                dtFileDetails.Columns.Add("itemNo");
                dtFileDetails.Columns.Add("FilePath");
                dtFileDetails.Columns.Add("FileType");
                dtFileDetails.Columns.Add("FileThumbPath");

                DataTable DtStudent = new DataTable();
                DtStudent.Columns.Add("StudentId");
                #endregion

                // An empty string skips the loop and sends an empty table. A null list is not
                // equal to string.Empty, so Split throws NullReferenceException, which the catch
                // turns into code "0". For example, "12,15" gives two rows, "12" and "15".
                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    // Split keeps empty entries, so "12,,15" gives three rows with "" in the
                    // middle, and a trailing comma adds an empty row.
                    string[] ClassId = objMultiTypeFileBO.ClassListId.Split(',');
                    for (int i = 0; i < ClassId.Length; i++)
                    {
                       DtClass.Rows.Add(ClassId[i]);
                  }
                }
                // Same splitting rules as the class list: empty sends an empty table, null ends in
                // the catch, and each comma-separated piece becomes one row.
                if (objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] stuId = objMultiTypeFileBO.StudentIdList.Split(',');
                    for (int i = 0; i < stuId.Length; i++)
                    {
                        DtStudent.Rows.Add(stuId[i]);
                    }
                }
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] filePath = objMultiTypeFileBO.filePathList.Split(',');
                    // j numbers the files from 1 in the order they appear in filePathList.
                    int j = 1;
                    for (int i = 0; i < filePath.Length; i++)
                    {
                        string filetype = filePath[i];
                        // Only three values are given for four columns, so FileThumbPath is left
                        // DBNull, and the same path string goes into both FilePath and FileType.
                        // For "a.jpg,b.pdf" the rows are (1, a.jpg, a.jpg, null) and (2, b.pdf,
                        // b.pdf, null).
                        dtFileDetails.Rows.Add(j, filetype, filetype);
                        j = j + 1;
                    }
                }
                Hashtable param = new Hashtable();
                // The connection string is read from the "Setting" Hashtable in ASP.NET
                // application state. This needs HttpContext.Current, so a call outside a web
                // request fails here and is reported through the catch.
                CommandExecutor cmdEx = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] depTables = { "Student Master" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Structured parameters are sent as SQL Server table-valued parameters, so the
                // column layout of each DataTable has to match the table type the procedure
                // declares.
                spParams.AddSQL("@ClassIdList", SqlDbType.Structured, DtClass, ParameterDirection.Input);
                spParams.AddSQL("@StudentIdList", SqlDbType.Structured, DtStudent, ParameterDirection.Input);
                spParams.AddSQL("@FileList", SqlDbType.Structured, dtFileDetails, ParameterDirection.Input);
                spParams.Add("@AdmissionStatus", DbType.String, objMultiTypeFileBO.AdmissionStatus, ParameterDirection.Input);
                spParams.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult, ParameterDirection.Input);
                spParams.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, ParameterDirection.Input);
                spParams.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, ParameterDirection.Input);
                spParams.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, ParameterDirection.Input);
                spParams.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, ParameterDirection.Input);
                // CategoryCode is a string; it is compared with "101" and similar strings further
                // down but sent here as Int32.
                spParams.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, ParameterDirection.Input);
                spParams.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // A null or empty SentTo is sent as DBNull rather than an empty string.
                if (string.IsNullOrEmpty(objMultiTypeFileBO.SentTo))
                {
                    spParams.Add("@SentTo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@SentTo", DbType.String, objMultiTypeFileBO.SentTo, ParameterDirection.Input);
                }
                // The two output parameters start at 0 and "" and are read back with
                // GetOutputParamValue once the procedure has run.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The scope ids sent depend on ActionResult, compared case-insensitively. "All
                // School" sends all three as DBNull. "Branch" or "classlist" sends only BranchId.
                // "Class" sends BranchId and ClassId. "Section" sends all three. A null
                // ActionResult throws here and ends in the catch.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {
                    spParams.Add("@BranchId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist")
                {
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);

                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                else
                {
                    // Any unrecognised action value sends BranchId, ClassId and SectionId, the
                    // same as "section".
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);

                }
                dsResult = new DataSet();
                // The first result table holds one row per student the file was assigned to. The
                // code below reads studentFileHistoryId, StudentId, MobileNo1, UsedApp, UsedSMS
                // and RALVINEX from it by name.
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetailsNew2", dsResult, depTables, spParams);
                string responseCodeF = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessageF = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                // Tables[0] is indexed without a check, so a procedure that returns no result set
                // throws IndexOutOfRangeException and ends in the catch. Zero rows takes the error
                // branch at the end.
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    // These twelve columns are filled by position in the Rows.Add call below, so
                    // adding or reordering one means changing that call as well.
                    dsResultX.Columns.Add("studentFileHistoryId");
                    dsResultX.Columns.Add("StudentId");
                    dsResultX.Columns.Add("Mobile1");
                    dsResultX.Columns.Add("SentMessageTemplate");
                    dsResultX.Columns.Add("Title");
                    dsResultX.Columns.Add("UsedApp");
                    dsResultX.Columns.Add("UsedSMS");
                    dsResultX.Columns.Add("RALVINEX");
                    dsResultX.Columns.Add("SentSMS");
                    dsResultX.Columns.Add("SMSResponse");
                    dsResultX.Columns.Add("SentNotification");
                    dsResultX.Columns.Add("NotificationResponse");
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // For each student row: the id and student fields are copied as strings,
                        // MobileNo1 goes into Mobile1 unchanged, FileTitle goes into
                        // SentMessageTemplate and FileCategoryName into Title, and the last four
                        // columns start as empty strings.
                        dsResultX.Rows.Add(dr["studentFileHistoryId"].ToString(), dr["StudentId"].ToString(), dr["MobileNo1"], objMultiTypeFileBO.FileTitle , objMultiTypeFileBO.FileCategoryName , dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
                    }
                    // The label and table name are chosen by exact string match on CategoryCode.
                    // For example, "105" gives "Video Gallery" and "Videos". Codes 106, 112 and
                    // 113, and any code not listed, leave both as empty strings.
                    var uploadedFileData = "";
                    var uploadedFileTable = "";
                    if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        uploadedFileData = "Homework";
                        uploadedFileTable = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        uploadedFileData = "Homework";
                        uploadedFileTable = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "102")
                    {
                        uploadedFileData = "Circular/Notice";
                        uploadedFileTable = "Circular_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "103")
                    {
                        uploadedFileData = "Indiscipline";
                        uploadedFileTable = "Indicipline_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "104")
                    {
                        uploadedFileData = "Assignments";
                        uploadedFileTable = "Assignments";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "105")
                    {
                        uploadedFileData = "Video Gallery";
                        uploadedFileTable = "Videos";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "106")
                    {
                        uploadedFileData = "";
                        uploadedFileTable = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "107")
                    {
                        uploadedFileData = "Syllabus";
                        uploadedFileTable = "syllabys_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "108")
                    {
                        uploadedFileData = "Datasheet";
                        uploadedFileTable = "DateSheet";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "109")
                    {
                        uploadedFileData = "Result";
                        uploadedFileTable = "Result";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "110")
                    {
                        uploadedFileData = "Image Gallery";
                        uploadedFileTable = "Image_Gallery";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "111")
                    {
                        uploadedFileData = "Online Study";
                        uploadedFileTable = "Online_Study";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "112")
                    {
                        uploadedFileData = "";
                        uploadedFileTable = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "113")
                    {
                        uploadedFileData = "";
                        uploadedFileTable = "";
                    }

                    // dsResult is replaced by the DataSet that sendSMSandNotification returns;
                    // only its first table is used after this point.
                    dsResult = sendSMSandNotification(dsResultX, objMultiTypeFileBO.composeSMSOption, objMultiTypeFileBO.pageName, objMultiTypeFileBO.SentType, objMultiTypeFileBO.BranchId, uploadedFileData, uploadedFileTable);

                    // The first table is passed through returndbExecutableColumnOnly before going
                    // to the database. When the result has no rows, the second procedure is
                    // skipped, and responseCode, responseMessage and responseObject are not
                    // assigned by this method.
                    DataTable dt = returndbExecutableColumnOnly(dsResult.Tables[0]);
                    if (dt.Rows.Count > 0)
                    {
                        param = new Hashtable();
                        // A new executor and a new SpParameters are built so that the second
                        // procedure receives only @NotificationSentHistory and the two output
                        // parameters, not the parameters of the first call.
                        cmdEx = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                        spParams = new SpParameters(RdbmsType.SqlServer);
                        // The filtered notification table is sent as a table-valued parameter, so
                        // its columns must match the procedure's table type.
                        spParams.AddSQL("@NotificationSentHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                        spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                        dsResult = null;
                        dsResult = new DataSet();
                        cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateresponseofMultipleFileUpload", dsResult, depTables, spParams);
                        responseCodeF = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                        responseMessageF = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                        // The response code and message come from this second call whether or not
                        // it returns rows.
                        response.responseCode = responseCodeF;
                        response.responseMessage = responseMessageF;
                        // dsResult was just created, so the null check always passes. Tables[0] is
                        // still indexed directly and throws if the procedure returns no result
                        // set.
                        if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
                        {
                            // fileStudentList is a member of the class rather than a local, so
                            // each call replaces what an earlier call on the same instance left
                            // there.
                            fileStudentList = new List<FileStudentList>();
                            foreach (DataRow ro in dsResult.Tables[0].Rows)
                            {
                                // Convert.ToString turns DBNull into "". Convert.ToInt32 on a
                                // DBNull studentFileHistoryId, StudentId or RollNo throws
                                // InvalidCastException, which sends the whole call to the catch
                                // with code "0".
                                fileStudentList.Add(new FileStudentList()
                                {
                                    studentFileHistoryId = Convert.ToInt32(ro["studentFileHistoryId"]),
                                    CategoryName = Convert.ToString(ro["CategoryName"]),
                                    StudentId = Convert.ToInt32(ro["StudentId"]),
                                    RollNo = Convert.ToInt32(ro["RollNo"]),
                                    StudentName = Convert.ToString(ro["StudentName"]),
                                    FatherName = Convert.ToString(ro["FatherName"]),
                                    MobileNo1 = Convert.ToString(ro["MobileNo1"]),
                                    EnrollmentNo = Convert.ToString(ro["EnrollmentNo"]),
                                    ImagePath = Convert.ToString(ro["ImagePath"]),
                                    ClassName = Convert.ToString(ro["ClassName"]),
                                    SectionName = Convert.ToString(ro["SectionName"]),
                                    FilePath = Convert.ToString(ro["FilePath"]),
                                    FileType = Convert.ToString(ro["FileType"]),
                                    FileTitle = Convert.ToString(ro["FileTitle"]),
                                    FileDescription = Convert.ToString(ro["FileDescription"]),
                                    uploadDate = Convert.ToString(ro["uploadDate"]),
                                    NotificationResponse = Convert.ToString(ro["NotificationResponse"]),
                                });
                            }
                            // The response object is a list holding exactly one MultiTypeFileBO
                            // whose studentList carries every row. With 3 rows, RecordCount is 3
                            // and responseObject has one element with 3 students.
                            List<MultiTypeFileBO> multiTypeFileLst = new List<MultiTypeFileBO>();
                            {
                                multiTypeFileLst.Add(
                                   new MultiTypeFileBO
                                   {
                                       studentList = fileStudentList,
                                   }
                                );
                                response.RecordCount = Convert.ToInt32(dsResult.Tables[0].Rows.Count);
                                response.responseObject = multiTypeFileLst;
                            }
                        }
                    }
                }
                else
                {
                    // Reached when the first procedure stored nothing for any student. Code and
                    // message are set here and no student list is returned.
                    response.responseCode = "0";
                    response.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                    response.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any exception in the steps above, including failures to split, connect or
                // convert, is reported as code "0" with the exception's message and a zero count.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
        /// <summary>
        /// Same save-and-notify flow as SaveMultipleTypeFile3 but through
        /// RALVINEX.AddmultipleFileDetailsNew. It sends no admission status or SentTo; instead it
        /// sends an optional start and end date and time window. Result handling, error codes and
        /// the response shape are the same.
        /// </summary>
        public ResponseMultiTypeFileBO SaveMultipleTypeFileNew(MultiTypeFileBO objMultiTypeFileBO)
        {
            // Created outside the try so the catch can set code "0" on it and the method still
            // reaches its single return.
            ResponseMultiTypeFileBO response = new ResponseMultiTypeFileBO();
            try
            {
                DataSet dsResult;
                // Filled only after the first procedure returns rows, with the same twelve
                // positional columns as in SaveMultipleTypeFile3.
                DataTable dsResultX = new DataTable();
                var actionResult = objMultiTypeFileBO.ActionResult;
                #region "|  D A T A   T A B L E   I N F O  |" 

                // Single-column table bound to @ClassIdList; values stay as unparsed strings.
                DataTable DtClass = new DataTable();
                DtClass.Columns.Add("ClassId");

                // The four columns are filled by position, so their order must match the Rows.Add
                // call in the file loop.
                DataTable dtFileDetails = new DataTable();
                dtFileDetails.Columns.Add("itemNo");
                dtFileDetails.Columns.Add("FilePath");
                dtFileDetails.Columns.Add("FileType");
                dtFileDetails.Columns.Add("FileThumbPath");

                DataTable DtStudent = new DataTable();
                DtStudent.Columns.Add("StudentId");
                #endregion

                // Empty skips the loop; null throws in Split and ends in the catch. Empty pieces
                // such as the middle of "12,,15" still become rows.
                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    string[] ClassId = objMultiTypeFileBO.ClassListId.Split(',');
                    for (int i = 0; i < ClassId.Length; i++)
                    {
                        DtClass.Rows.Add(ClassId[i]);
                    }
                }
                // Each comma-separated student id becomes one row of @StudentIdList, with the same
                // empty and null behaviour as the class list.
                if (objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] stuId = objMultiTypeFileBO.StudentIdList.Split(',');
                    for (int i = 0; i < stuId.Length; i++)
                    {
                        DtStudent.Rows.Add(stuId[i]);
                    }
                }
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] filePath = objMultiTypeFileBO.filePathList.Split(',');
                    int j = 1;
                    for (int i = 0; i < filePath.Length; i++)
                    {
                        string filetype = filePath[i];
                        // itemNo counts from 1, the path fills both FilePath and FileType, and
                        // FileThumbPath stays DBNull.
                        dtFileDetails.Rows.Add(j, filetype, filetype);
                        j = j + 1;
                    }
                }
                Hashtable param = new Hashtable();
                // Needs HttpContext.Current and the "Setting" Hashtable in application state;
                // without them this throws and the catch reports the message.
                CommandExecutor cmdEx = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] depTables = { "Student Master" };

                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.AddSQL("@ClassIdList", SqlDbType.Structured, DtClass, ParameterDirection.Input);
                spParams.AddSQL("@StudentIdList", SqlDbType.Structured, DtStudent, ParameterDirection.Input);
                spParams.AddSQL("@FileList", SqlDbType.Structured, dtFileDetails, ParameterDirection.Input);
                // Unlike SaveMultipleTypeFile3, no @AdmissionStatus or @SentTo parameter is added
                // here.
                spParams.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult, ParameterDirection.Input);
                spParams.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, ParameterDirection.Input);
                spParams.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, ParameterDirection.Input);
                spParams.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, ParameterDirection.Input);
                // The window is sent only when EndDate or EndTime is not the empty string, and
                // then all four values go through as given. If both are "", all four are sent as
                // DBNull even when StartDate is set. A null EndDate is not equal to "", so it
                // takes the first branch.
                if (objMultiTypeFileBO.EndDate != "" || objMultiTypeFileBO.EndTime != "")
                {
                    spParams.Add("@StartDate", DbType.String, objMultiTypeFileBO.StartDate, ParameterDirection.Input);
                    spParams.Add("@StartTime", DbType.String, objMultiTypeFileBO.StartTime, ParameterDirection.Input);
                    spParams.Add("@EndDate", DbType.String, objMultiTypeFileBO.EndDate, ParameterDirection.Input);
                    spParams.Add("@EndTime", DbType.String, objMultiTypeFileBO.EndTime, ParameterDirection.Input);
                } else
                {
                    // Start and end values are nulled together so the procedure never receives a
                    // partial window.
                    spParams.Add("@StartDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@StartTime", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@EndDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@EndTime", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                spParams.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, ParameterDirection.Input);
                // CategoryCode is sent as Int32 here and matched as a string later when choosing
                // the label and table name.
                spParams.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, ParameterDirection.Input);
                spParams.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, ParameterDirection.Input);
                spParams.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Read back after the first procedure runs; their values are replaced by the
                // second procedure's outputs before they reach the response.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
          
                // Case-insensitive scope choice: "all school" sends no ids, "branch" or
                // "classlist" sends BranchId only, "class" adds ClassId, and "section" sends all
                // three.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {
                    spParams.Add("@BranchId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist") {
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);

                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                else
                {
                    // Any other action value, including a misspelt one, sends all three ids, the
                    // same as "section".
                    spParams.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    spParams.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    spParams.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                   
                }
                dsResult = new DataSet();
                // The first table of this procedure must have the studentFileHistoryId, StudentId,
                // MobileNo1, UsedApp, UsedSMS and RALVINEX columns, because the loop below reads
                // them by name.
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetailsNew", dsResult, depTables, spParams);
                string responseCodeF = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessageF = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                // No result set throws and ends in the catch; an empty first table takes the error
                // branch that names FileCategoryName.
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    dsResultX.Columns.Add("studentFileHistoryId");
                    dsResultX.Columns.Add("StudentId");
                    dsResultX.Columns.Add("Mobile1");
                    dsResultX.Columns.Add("SentMessageTemplate");
                    dsResultX.Columns.Add("Title");
                    dsResultX.Columns.Add("UsedApp");
                    dsResultX.Columns.Add("UsedSMS");
                    dsResultX.Columns.Add("RALVINEX");
                    dsResultX.Columns.Add("SentSMS");
                    dsResultX.Columns.Add("SMSResponse");
                    dsResultX.Columns.Add("SentNotification");
                    dsResultX.Columns.Add("NotificationResponse");
                    foreach (DataRow dr in dsResult.Tables[0].Rows)
                    {
                        // FileTitle goes into SentMessageTemplate and FileCategoryName into Title
                        // for every row; the four SMS and notification columns start empty.
                        dsResultX.Rows.Add(dr["studentFileHistoryId"].ToString(), dr["StudentId"].ToString(), dr["MobileNo1"], objMultiTypeFileBO.FileTitle , objMultiTypeFileBO.FileCategoryName , dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
                    }
                    var uploadedFileData = "";
                    var uploadedFileTable = "";
                    // Only exact strings such as "102" match; a code with spaces or leading zeros
                    // falls through and leaves both values empty.
                    if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        uploadedFileData = "Homework";
                        uploadedFileTable = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        uploadedFileData = "Homework";
                        uploadedFileTable = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "102")
                    {
                        uploadedFileData = "Circular/Notice";
                        uploadedFileTable = "Circular_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "103")
                    {
                        uploadedFileData = "Indiscipline";
                        uploadedFileTable = "Indicipline_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "104")
                    {
                        uploadedFileData = "Assignments";
                        uploadedFileTable = "Assignments";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "105")
                    {
                        uploadedFileData = "Video Gallery";
                        uploadedFileTable = "Videos";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "106")
                    {
                        uploadedFileData = "";
                        uploadedFileTable = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "107")
                    {
                        uploadedFileData = "Syllabus";
                        uploadedFileTable = "syllabys_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "108")
                    {
                        uploadedFileData = "Datasheet";
                        uploadedFileTable = "DateSheet";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "109")
                    {
                        uploadedFileData = "Result";
                        uploadedFileTable = "Result";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "110")
                    {
                        uploadedFileData = "Image Gallery";
                        uploadedFileTable = "Image_Gallery";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "111")
                    {
                        uploadedFileData = "Online Study";
                        uploadedFileTable = "Online_Study";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "112")
                    {
                        uploadedFileData = "";
                        uploadedFileTable = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "113")
                    {
                        uploadedFileData = "";
                        uploadedFileTable = "";
                    }

                    // Replaces dsResult with the notification step's output; its first table is
                    // what gets saved next.
                    dsResult = sendSMSandNotification(dsResultX, objMultiTypeFileBO.composeSMSOption, objMultiTypeFileBO.pageName, objMultiTypeFileBO.SentType, objMultiTypeFileBO.BranchId, uploadedFileData, uploadedFileTable);

                    // With no rows left after filtering, the method returns without a code or
                    // message set for the success path.
                    DataTable dt = returndbExecutableColumnOnly(dsResult.Tables[0]);
                    if (dt.Rows.Count > 0)
                    {
                        param = new Hashtable();
                        // A fresh SpParameters keeps the first call's scope, file and window
                        // parameters out of the second procedure.
                        cmdEx = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                        spParams = new SpParameters(RdbmsType.SqlServer);
                        spParams.AddSQL("@NotificationSentHistory", SqlDbType.Structured, dt, ParameterDirection.Input);
                        spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                        dsResult = null;
                        dsResult = new DataSet();
                        // Stores the per-student notification results and returns the student rows
                        // mapped below.
                        cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateresponseofMultipleFileUpload", dsResult, depTables, spParams);
                        responseCodeF = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                        responseMessageF = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                        // These come from the second procedure whether or not it returns any rows.
                        response.responseCode = responseCodeF;
                        response.responseMessage = responseMessageF;
                        if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
                        {
                            // Overwrites the class member fileStudentList, so later readers see
                            // only the list from the most recent call on this instance.
                            fileStudentList = new List<FileStudentList>();
                            foreach (DataRow ro in dsResult.Tables[0].Rows)
                            {
                                // DBNull in a string column becomes "", while DBNull in
                                // studentFileHistoryId, StudentId or RollNo throws
                                // InvalidCastException and ends in the catch.
                                fileStudentList.Add(new FileStudentList()
                                {
                                    studentFileHistoryId = Convert.ToInt32(ro["studentFileHistoryId"]),
                                    CategoryName = Convert.ToString(ro["CategoryName"]),
                                    StudentId = Convert.ToInt32(ro["StudentId"]),
                                    RollNo = Convert.ToInt32(ro["RollNo"]),
                                    StudentName = Convert.ToString(ro["StudentName"]),
                                    FatherName = Convert.ToString(ro["FatherName"]),
                                    MobileNo1 = Convert.ToString(ro["MobileNo1"]),
                                    EnrollmentNo = Convert.ToString(ro["EnrollmentNo"]),
                                    ImagePath = Convert.ToString(ro["ImagePath"]),
                                    ClassName = Convert.ToString(ro["ClassName"]),
                                    SectionName = Convert.ToString(ro["SectionName"]),
                                    FilePath = Convert.ToString(ro["FilePath"]),
                                    FileType = Convert.ToString(ro["FileType"]),
                                    FileTitle = Convert.ToString(ro["FileTitle"]),
                                    FileDescription = Convert.ToString(ro["FileDescription"]),
                                    uploadDate = Convert.ToString(ro["uploadDate"]),
                                    NotificationResponse = Convert.ToString(ro["NotificationResponse"]),
                                });
                            }
                            // Wraps the whole student list in a single MultiTypeFileBO;
                            // RecordCount is the number of rows the second procedure returned.
                            List<MultiTypeFileBO> multiTypeFileLst = new List<MultiTypeFileBO>();
                            {
                                multiTypeFileLst.Add(
                                   new MultiTypeFileBO
                                   {
                                       studentList = fileStudentList,
                                   }
                                );
                                response.RecordCount = Convert.ToInt32(dsResult.Tables[0].Rows.Count);
                                response.responseObject = multiTypeFileLst;
                            }
                        }
                    }
                }
                else
                {
                    // The first procedure returned no rows, so nothing is sent for notification
                    // and no list is returned.
                    response.responseCode = "0";
                    response.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                    response.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Every failure inside the try ends here with code "0", the exception message and
                // a zero count.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
    }
}
