/*
 * Saves one upload of one or more files addressed to a scope of schools, branches, classes,
 * sections or listed students, and then reports which students got it. The save method splits the
 * comma-separated class, student and file lists into table-valued parameters and calls one stored
 * procedure to record the upload. It then builds a per-student send table from the returned rows,
 * hands it to sendSMSandNotification, and writes the send results back through a second procedure.
 * The student rows that second procedure returns become both the response object and the
 * fileStudentList property of the per-thread instance.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        /// <summary>
        /// One instance per thread is created on first access and reused by every later call
        /// through _getInstance on that thread, so calls running at the same time do not share
        /// its lists.
        /// </summary>
        [ThreadStatic]
        static MultipleTypeFile multipletypefile;
        public static MultipleTypeFile _getInstance
        {
            get
            {
                if (multipletypefile == null)
                {
                    multipletypefile = new MultipleTypeFile();
                }
                return multipletypefile;
            }
        }

        /// <summary>
        /// Assigned only when the second procedure returns student rows, so it keeps the list from
        /// the last such call made through this instance. Through _getInstance that is the last
        /// such call on the current thread.
        /// </summary>
        public List<FileStudentList> fileStudentList { get; set; }

        /// <summary>
        /// Returns a response in every case: failures inside the method, including database errors
        /// and bad row values, are caught and turned into responseCode "0" with the exception
        /// message.
        /// </summary>
        public ResponseMultiTypeFileBO SaveMultipleTypeFileold31may2023(MultiTypeFileBO objMultiTypeFileBO)
        {
            // Fields of this response that no branch assigns keep whatever values a new
            // ResponseMultiTypeFileBO starts with.
            ResponseMultiTypeFileBO objResponseMultiTypeFileBO = new ResponseMultiTypeFileBO();
            try
            {

                DataSet dtNew;
                DataTable dtResult = new DataTable();
                string ActionResult = objMultiTypeFileBO.ActionResult;
                DataTable dt = new DataTable();

                // Single-column table-valued parameter. Each row holds one class id as text, in
                // the order the ids appear in ClassListId.
                dt.Columns.Add("ClassId");

                DataTable FileInfodt = new DataTable();
                FileInfodt.Columns.Add("itemNo");
                FileInfodt.Columns.Add("FilePath");
                FileInfodt.Columns.Add("FileType");
                FileInfodt.Columns.Add("FileThumbPath");

                DataTable dtStudentList = new DataTable();
                dtStudentList.Columns.Add("StudentId");

                // Only an exact empty string skips the split. A null list reaches Split and
                // throws, which the catch below reports. Input such as "5,,7" adds three rows, the
                // middle one empty.
                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    string[] Classes = objMultiTypeFileBO.ClassListId.Split(',');             
                    for (int i = 0; i < Classes.Length; i++)
                    {
                        dt.Rows.Add(Classes[i]);
                    }
                }

                if (objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] Studentlist = objMultiTypeFileBO.StudentIdList.Split(',');
                    for (int i = 0; i < Studentlist.Length; i++)
                    {
                        dtStudentList.Rows.Add(Studentlist[i]);
                    }
                }

                // Files are numbered from 1 in list order: "a.pdf,b.jpg" gives rows (1, a.pdf) and
                // (2, b.jpg).
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] FileNames = objMultiTypeFileBO.filePathList.Split(',');
                    int itemNo = 1;
                    for (int i = 0; i < FileNames.Length; i++)
                    {
                        string Filepath = FileNames[i];
                        // Rows.Add fills the columns by position with the three values given, so
                        // the fourth column, FileThumbPath, stays null in every row.
                        FileInfodt.Rows.Add(itemNo, Filepath, Filepath);
                        itemNo++;
                    }

                }


                Hashtable htTransactionTable = new Hashtable();

                // The connection string comes from the "Setting" hashtable in application state.
                // Outside a web request HttpContext.Current is null, so this throws and the catch
                // reports it.
                CommandExecutor cmdOutletExecuter = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                // Passed to ExecuteDataSet together with the DataSet that receives the procedure's
                // results.
                string[] MasterTableName = new string[] { "Student Master" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.AddSQL("@ClassIdList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSpParameters.AddSQL("@StudentIdList", SqlDbType.Structured, dtStudentList, ParameterDirection.Input);
                objSpParameters.AddSQL("@FileList", SqlDbType.Structured, FileInfodt, ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@MagazinePath", DbType.String, objMultiTypeFileBO.MagazinePath, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, System.Data.ParameterDirection.Input);
                objSpParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);

                // A null or empty SentTo is sent as a database null rather than as an empty
                // string.
                if (string.IsNullOrEmpty(objMultiTypeFileBO.SentTo))
                {
                    objSpParameters.Add("@SentTo", DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@SentTo", DbType.String, objMultiTypeFileBO.SentTo, System.Data.ParameterDirection.Input);
                }


                // Output parameters, read back through GetOutputParamValue after ExecuteDataSet
                // returns.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                // ActionResult picks which scope ids are sent, compared case-insensitively through
                // ToLower, so a null ActionResult throws here. "all school" sends none of the
                // three ids. "branch" and "classlist" send only BranchId, "class" adds ClassId,
                // and "section" adds SectionId. Any other value sends all three plus @SubjectId,
                // the only branch that adds it. For example, "Section" lowers to "section" and
                // sends branch, class and section.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, System.Data.ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, System.Data.ParameterDirection.Input);
                    objSpParameters.Add("@SubjectId", DbType.Int32, objMultiTypeFileBO.SubjectId, System.Data.ParameterDirection.Input);
                }

                dtNew = new DataSet();
                // Runs the save procedure with every parameter built above. Its first result table
                // is read below as one row per student that received the upload.
                cmdOutletExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetailsNew1", dtNew, MasterTableName, objSpParameters);
                // These codes are kept only if the notification update below never runs. Even then
                // they are not copied into the response.
                string ResponseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Reads the first table without checking that one exists. If the procedure returns
                // no table, the exception lands in the catch; zero rows takes the failure branch.
                if (dtNew.Tables[0].Rows.Count > 0)
                {


                    // Column order matters because Rows.Add below fills these columns by position.
                    dtResult.Columns.Add("studentFileHistoryId");
                    dtResult.Columns.Add("StudentId");
                    dtResult.Columns.Add("Mobile1");
                    dtResult.Columns.Add("SentMessageTemplate");
                    dtResult.Columns.Add("Title");
                    dtResult.Columns.Add("UsedApp");
                    dtResult.Columns.Add("UsedSMS");
                    dtResult.Columns.Add("RALVINEX");
                    dtResult.Columns.Add("SentSMS");
                    dtResult.Columns.Add("SMSResponse");
                    dtResult.Columns.Add("SentNotification");
                    dtResult.Columns.Add("NotificationResponse");

                    foreach (DataRow row in dtNew.Tables[0].Rows)
                    {

                        // One send row per returned student. The last four columns start as empty
                        // strings. MobileNo1 is passed as the raw cell value, not through
                        // ToString.
                        dtResult.Rows.Add(row["studentFileHistoryId"].ToString(), row["StudentId"].ToString(), row["MobileNo1"], objMultiTypeFileBO.FileTitle, objMultiTypeFileBO.FileCategoryName, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");


                    }

                    // sText and templateName are derived from CategoryCode and passed to
                    // sendSMSandNotification.
                    string sText;
                    string templateName;


                    sText = "";
                    templateName = "";

                    // CategoryCode is compared as a string. For example, "108" gives sText
                    // "Datasheet" and templateName "DateSheet". Codes 106, 112 and 113, and any
                    // code not listed, leave both empty.
                    if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        sText = "Homework";
                        templateName = "Homework_List";
                    }

                    else if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        sText = "Homework";
                        templateName = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "102")
                    {
                        sText = "Circular/Notice";
                        templateName = "Circular_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "103")
                    {
                        sText = "Indiscipline";
                        templateName = "Indicipline_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "104")
                    {
                        sText = "Assignments";
                        templateName = "Assignments";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "105")
                    {
                        sText = "Video Gallery";
                        templateName = "Videos";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "106")
                    {
                        sText = "";
                        templateName = "";
                    }

                    else if (objMultiTypeFileBO.CategoryCode == "107")
                    {
                        sText = "Syllabus";
                        templateName = "syllabys_List";

                    }
                    else if (objMultiTypeFileBO.CategoryCode == "108")
                    {
                        sText = "Datasheet";
                        templateName = "DateSheet";

                    }
                    else if (objMultiTypeFileBO.CategoryCode == "109")
                    {
                        sText = "Result";
                        templateName = "Result";

                    }
                    else if (objMultiTypeFileBO.CategoryCode == "110")
                    {
                        sText = "Image Gallery";
                        templateName = "Image_Gallery";

                    }
                    else if (objMultiTypeFileBO.CategoryCode == "111")
                    {
                        sText = "Online Study";
                        templateName = "Online_Study";

                    }
                    else if (objMultiTypeFileBO.CategoryCode == "112")
                    {
                        sText = "";
                        templateName = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "113")
                    {
                        sText = "";
                        templateName = "";
                    }

                    // The DataSet returned here replaces dtNew, so the save procedure's results
                    // are no longer reachable after this line.
                    dtNew = sendSMSandNotification(dtResult, objMultiTypeFileBO.composeSMSOption, objMultiTypeFileBO.pageName, objMultiTypeFileBO.SentType, objMultiTypeFileBO.BranchId, sText, templateName);

                    // Only the first table of the send result is used. It goes through
                    // returndbExecutableColumnOnly, and the rows that come back decide whether the
                    // update below runs.
                    DataTable DtresponseNotification = returndbExecutableColumnOnly(dtNew.Tables[0]);


                    // When this table has no rows, the response gets no code, message, record
                    // count or object, even though the upload was saved.
                    if (DtresponseNotification.Rows.Count > 0)
                    {
                        Hashtable htNotificationUpTable = new Hashtable();

                        CommandExecutor cmdNotificationUpExecuter = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                        string[] MasterTableName2 = new string[] { "Student Master" };

                        SpParameters objSpParameters2 = new SpParameters(RdbmsType.SqlServer);

                        // The send outcomes go to the update procedure as a single table-valued
                        // parameter.
                        objSpParameters2.AddSQL("@NotificationSentHistory", SqlDbType.Structured, DtresponseNotification, ParameterDirection.Input);
                        objSpParameters2.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                        objSpParameters2.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);

                        dtNew = new DataSet();
                        // dtNew is replaced again. From here on it holds the update procedure's
                        // results, which supply the student list.
                        cmdNotificationUpExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.UpdateresponseofMultipleFileUpload", dtNew, MasterTableName2, objSpParameters2);
                        // The update procedure's codes are the ones returned to the caller.
                        ResponseCode = Convert.ToString(objSpParameters2.GetOutputParamValue("@Rcode"));
                        ResponseMessage = Convert.ToString(objSpParameters2.GetOutputParamValue("@Rmessage"));

                        objResponseMultiTypeFileBO.responseCode = ResponseCode;
                        objResponseMultiTypeFileBO.responseMessage = ResponseMessage;

                        //GET STUDENT FILES
                        if (dtNew != null && dtNew.Tables[0].Rows.Count > 0)
                        {

                            // Each row maps by column name. Convert.ToString turns a null cell
                            // into "". Convert.ToInt32 throws on a null studentFileHistoryId,
                            // StudentId or RollNo, which makes the whole call report failure.
                            List<FileStudentList> studentList = new List<FileStudentList>();

                            foreach (DataRow row in dtNew.Tables[0].Rows)
                            {
                                studentList.Add(new FileStudentList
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
                                    MagazinePath = Convert.ToString(row["MagazinePath"]),
                                });

                            }


                            // The student list is wrapped in one MultiTypeFileBO inside a one-item
                            // list. The same list is also stored in fileStudentList on this
                            // instance.
                            List<MultiTypeFileBO> FileList;
                            MultiTypeFileBO FileObj = new MultiTypeFileBO();
                            FileObj.studentList = studentList;
                            fileStudentList = studentList;


                            {
                                FileList = new List<MultiTypeFileBO>();
                                FileList.Add(FileObj);

                                // RecordCount is the number of student rows, not the length of
                                // FileList, which here always holds one item.
                                objResponseMultiTypeFileBO.RecordCount = dtNew.Tables[0].Rows.Count;
                                objResponseMultiTypeFileBO.responseObject = FileList;
                            }
                        }

                    }



                }
                else
                {

                    // Failure message used when the save procedure returns no student rows. It
                    // names the category, taken from FileCategoryName.
                    objResponseMultiTypeFileBO.responseCode = "0";
                    objResponseMultiTypeFileBO.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                    objResponseMultiTypeFileBO.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // Every exception, including those from null inputs, missing tables or bad cell
                // values, ends up here.
                objResponseMultiTypeFileBO.responseCode = "0";
                objResponseMultiTypeFileBO.responseMessage = ex.Message;
                objResponseMultiTypeFileBO.RecordCount = 0;
            }
            return objResponseMultiTypeFileBO;
        }
    }
}
