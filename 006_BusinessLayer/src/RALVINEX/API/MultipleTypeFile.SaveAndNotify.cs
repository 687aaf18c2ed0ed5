/*
 * Saves one file upload aimed at several classes or students, then sends a message to each student
 * it was recorded for. SaveMultipleTypeFile turns the comma-separated class, student and file-path
 * lists into table-valued parameters. It picks which scope ids to pass from the action and runs
 * RALVINEX.AddmultipleFileDetailsNew1. The student rows that come back become one message row
 * each, and these go to sendSMSandNotification with a master and list name chosen by category
 * code. The send results are written back through RALVINEX.UpdateresponseofMultipleFileUpload, and
 * the rows that call returns become the response's student list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using dal;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        /// <summary>
        /// Any exception, or an empty first result, gives responseCode "0". If the first call
        /// returns rows but the send step gives nothing to write back, the response is returned
        /// with no code, message or count set. The code and message a caller sees come from the
        /// write-back procedure, not from the first save.
        /// </summary>
        public ResponseMultiTypeFileBO SaveMultipleTypeFile(MultiTypeFileBO objMultiTypeFileBO)
        {

            ResponseMultiTypeFileBO objResponseMultiTypeFileBO = new ResponseMultiTypeFileBO();
            try
            {
                // dt1 collects the outgoing messages, one row per student. It only gets columns
                // and rows when the first procedure returns students.
                DataSet ds; DataTable dt1 = new DataTable();
                objMultiTypeFileBO.ActionResult.ToLower();
                // The one-column tables below are passed as structured parameters. Their column
                // count and order must match the table types the procedures expect.
                DataTable classId = new DataTable();
                classId.Columns.Add("ClassId");
                DataTable file = new DataTable();
                file.Columns.Add("itemNo");
                file.Columns.Add("FilePath");
                file.Columns.Add("FileType");
                file.Columns.Add("FileThumbPath");
                DataTable student = new DataTable();
                student.Columns.Add("StudentId");

                // An empty string adds no rows. A null list reaches Split, throws, and the catch
                // turns that into a "0" response. Example: "3,7,12" becomes three rows "3", "7"
                // and "12", kept as strings with no trimming, so "3, 7" gives " 7".
                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    string[] s = objMultiTypeFileBO.ClassListId.Split(',');
                    for (int i = 0; i < s.Count(); i++)
                    {
                        classId.Rows.Add(s[i]);
                    }
                }
                if (objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] s = objMultiTypeFileBO.StudentIdList.Split(',');
                    for (int i = 0; i < s.Count(); i++)
                    {
                        student.Rows.Add(s[i]);
                    }
                }

                // Item numbers start at 1 and rise by one per path. Example: "a.pdf,b.jpg" gives
                // (1,"a.pdf","a.pdf") and (2,"b.jpg","b.jpg"). Each path fills both FilePath and
                // FileType, and FileThumbPath stays null.
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] s = objMultiTypeFileBO.filePathList.Split(',');
                    int j = 1;
                    for (int i = 0; i < s.Count(); i++)
                    {
                        string file1 = s[i];
                        file.Rows.Add(j, file1, file1);
                        j = j + 1;
                    }
                }


                Hashtable htSqlParameters = new Hashtable();

                // The connection string is read from the application-level "Setting" hashtable
                // through HttpContext.Current. This method therefore only runs inside a web
                // request.
                CommandExecutor oExecuter =
          new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                string[] arrTableNames = { "Student Master" };
                SpParameters oParameters;
                oParameters = new SpParameters(RdbmsType.SqlServer);
                // The three structured parameters carry the class, student and file tables built
                // above. Any of them may have no rows.
                oParameters.AddSQL("@ClassIdList", SqlDbType.Structured, classId, ParameterDirection.Input);
                oParameters.AddSQL("@StudentIdList", SqlDbType.Structured, student, ParameterDirection.Input);
                oParameters.AddSQL("@FileList", SqlDbType.Structured, file, ParameterDirection.Input);
                // The action is lower-cased both here and in the checks below, so "Section" and
                // "section" are treated the same.
                oParameters.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult.ToLower(), ParameterDirection.Input);
                oParameters.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, ParameterDirection.Input);
                oParameters.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, ParameterDirection.Input);
                oParameters.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, ParameterDirection.Input);
                oParameters.Add("@MagazinePath", DbType.String, objMultiTypeFileBO.MagazinePath, ParameterDirection.Input);
                oParameters.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, ParameterDirection.Input);
                oParameters.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, ParameterDirection.Input);
                oParameters.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, ParameterDirection.Input);
                // The caller's IP address, as found by the shared helper, is saved with the
                // upload.
                oParameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Null or empty SentTo is sent to the database as DBNull rather than as an empty
                // string.
                if (string.IsNullOrEmpty(objMultiTypeFileBO.SentTo))
                {
                    oParameters.Add("@SentTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    oParameters.Add("@SentTo", DbType.String, objMultiTypeFileBO.SentTo, ParameterDirection.Input);
                }

                // @Rcode and @Rmessage are output parameters and can only be read after
                // ExecuteDataSet has run.
                oParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The action sets how far the upload reaches. "all school" passes no ids. "branch"
                // and "classlist" pass the branch only, "class" adds the class, and "section" adds
                // the section. Any other action passes all four, and only that case adds
                // @SubjectId.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {
                    oParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist")
                {
                    oParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    oParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {
                    oParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    oParameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    oParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {
                    oParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    oParameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    oParameters.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                else
                {
                    oParameters.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    oParameters.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    oParameters.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                    oParameters.Add("@SubjectId", DbType.Int32, objMultiTypeFileBO.SubjectId, ParameterDirection.Input);
                }

                // ds is created fresh so that ExecuteDataSet fills it under the "Student Master"
                // table name.
                ds = new DataSet();
                // The first result table holds one row per student the file was recorded for. It
                // must carry studentFileHistoryId, StudentId, MobileNo1, StudentName, ClassName,
                // SectionName, UsedApp, UsedSMS and RALVINEX for the message loop below.
                oExecuter.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetailsNew1", ds, arrTableNames, oParameters);
                // These values from the first call never reach the response. They are only
                // replaced when the write-back step runs.
                string responseCode = Convert.ToString(oParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(oParameters.GetOutputParamValue("@Rmessage"));

                // No rows means no student was recorded, so the else branch reports a failure
                // naming the category.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    // Rows.Add below fills columns by position, so the order of these columns must
                    // match the values passed there. The last four columns start empty, ready for
                    // the send step to fill.
                    dt1.Columns.Add("studentFileHistoryId");
                    dt1.Columns.Add("StudentId");
                    dt1.Columns.Add("Mobile1");
                    dt1.Columns.Add("SentMessageTemplate");
                    dt1.Columns.Add("Title");
                    dt1.Columns.Add("UsedApp");
                    dt1.Columns.Add("UsedSMS");
                    dt1.Columns.Add("RALVINEX");
                    dt1.Columns.Add("SentSMS");
                    dt1.Columns.Add("SMSResponse");
                    dt1.Columns.Add("SentNotification");
                    dt1.Columns.Add("NotificationResponse");

                    string MasterName = "";
                    string ListName = "";

                    // MobileNo1 is passed as the raw column value, while the other fields are
                    // converted to strings.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Codes 101, 104, 107 and 108 get a built parent message naming the
                        // student and class-section. For example, ClassName "5" and SectionName
                        // "A" give "Class 5-A". Every other code uses the file title as the
                        // message text.
                        if (objMultiTypeFileBO.CategoryCode == "101")
                        {
                            dt1.Rows.Add(dr["studentFileHistoryId"].ToString(), dr["StudentId"].ToString(), dr["MobileNo1"], "Dear Parents/Guardian, Your ward's " + dr["StudentName"].ToString() + ", Class " + dr["ClassName"].ToString() + "-" + dr["SectionName"].ToString() + ", Homework has been published. Please check.", objMultiTypeFileBO.FileCategoryName, dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
                        }
                        else if (objMultiTypeFileBO.CategoryCode == "104")
                        {
                            dt1.Rows.Add(dr["studentFileHistoryId"].ToString(), dr["StudentId"].ToString(), dr["MobileNo1"], "Dear Parents/Guardian, Your ward's " + dr["StudentName"].ToString() + ", Class " + dr["ClassName"].ToString() + "-" + dr["SectionName"].ToString() + ", Assignment has been updated. Please check.", objMultiTypeFileBO.FileCategoryName, dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
                        }
                        else if (objMultiTypeFileBO.CategoryCode == "107")
                        {
                            dt1.Rows.Add(dr["studentFileHistoryId"].ToString(), dr["StudentId"].ToString(), dr["MobileNo1"], "Dear Parents/Guardian, Your ward's " + dr["StudentName"].ToString() + ", Class " + dr["ClassName"].ToString() + "-" + dr["SectionName"].ToString() + ", Syllabus has been updated. Please check.", objMultiTypeFileBO.FileCategoryName, dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
                        }
                        else if (objMultiTypeFileBO.CategoryCode == "108")
                        {
                            dt1.Rows.Add(dr["studentFileHistoryId"].ToString(), dr["StudentId"].ToString(), dr["MobileNo1"], "Dear Parents/Guardian, Your ward's " + dr["StudentName"].ToString() + ", Class " + dr["ClassName"].ToString() + "-" + dr["SectionName"].ToString() + ", Datasheet has been updated. Please check.", objMultiTypeFileBO.FileCategoryName, dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
                        }
                        else
                        {
                            dt1.Rows.Add(dr["studentFileHistoryId"].ToString(), dr["StudentId"].ToString(), dr["MobileNo1"], objMultiTypeFileBO.FileTitle, objMultiTypeFileBO.FileCategoryName, dr["UsedApp"].ToString(), dr["UsedSMS"].ToString(), dr["RALVINEX"].ToString(), "", "", "", "");
                        }

                    }
                    // The category code chooses the MasterName and ListName handed to the send
                    // step. Codes 106, 112 and 113, and any code not listed, leave both empty.
                    if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        MasterName = "Homework";
                        ListName = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "101")
                    {
                        MasterName = "Homework";
                        ListName = "Homework_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "102")
                    {
                        MasterName = "Circular/Notice";
                        ListName = "Circular_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "103")
                    {
                        MasterName = "Indiscipline";
                        ListName = "Indicipline_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "104")
                    {
                        MasterName = "Assignments";
                        ListName = "Assignments";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "105")
                    {
                        MasterName = "Video Gallery";
                        ListName = "Videos";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "106")
                    {
                        MasterName = "";
                        ListName = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "107")
                    {
                        MasterName = "Syllabus";
                        ListName = "syllabys_List";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "108")
                    {
                        MasterName = "Datasheet";
                        ListName = "DateSheet";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "109")
                    {
                        MasterName = "Result";
                        ListName = "Result";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "110")
                    {
                        MasterName = "Image Gallery";
                        ListName = "Image_Gallery";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "111")
                    {
                        MasterName = "Online Study";
                        ListName = "Online_Study";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "112")
                    {
                        MasterName = "";
                        ListName = "";
                    }
                    else if (objMultiTypeFileBO.CategoryCode == "113")
                    {
                        MasterName = "";
                        ListName = "";
                    }


                    // ds is replaced by the send result. Its first table is expected to hold one
                    // row per student, with the send and response columns filled.
                    ds = sendSMSandNotification(dt1, objMultiTypeFileBO.composeSMSOption, objMultiTypeFileBO.pageName, objMultiTypeFileBO.SentType, objMultiTypeFileBO.BranchId, MasterName, ListName);

                    // Only the columns the write-back procedure takes are kept, so the table fits
                    // the @NotificationSentHistory parameter.
                    DataTable updatednotifiResponse = returndbExecutableColumnOnly(ds.Tables[0]);
                    // With no rows to write back, the method skips straight to return and leaves
                    // the response fields unset.
                    if (updatednotifiResponse.Rows.Count > 0)
                    {
                        Hashtable htSqlParameters1 = new Hashtable();

                        CommandExecutor oExecuter1 =
                  new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                        string[] arrTableNames1 = { "Student Master" };

                        // oParameters is reused with a new instance, so nothing from the first
                        // call's parameters carries over.
                        oParameters = new SpParameters(RdbmsType.SqlServer);
                        oParameters.AddSQL("@NotificationSentHistory", SqlDbType.Structured, updatednotifiResponse, ParameterDirection.Input);
                        oParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                        oParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                        ds = new DataSet();
                        oExecuter1.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateresponseofMultipleFileUpload", ds, arrTableNames1, oParameters);

                        responseCode = Convert.ToString(oParameters.GetOutputParamValue("@Rcode"));
                        responseMessage = Convert.ToString(oParameters.GetOutputParamValue("@Rmessage"));

                        // These are the code and message the caller receives on the success path.
                        objResponseMultiTypeFileBO.responseCode = responseCode;
                        objResponseMultiTypeFileBO.responseMessage = responseMessage;
                        if (ds != null)
                        {
                            if (ds.Tables[0].Rows.Count > 0)
                            {
                                // fileStudentList belongs to the instance. It is replaced on each
                                // successful call, so it holds only the latest call's students.
                                fileStudentList = new List<FileStudentList>();
                                foreach (DataRow dr in ds.Tables[0].Rows)
                                {
                                    // A null studentFileHistoryId, StudentId or RollNo makes
                                    // Convert.ToInt32 throw. The catch then turns that into a "0"
                                    // response with the exception message.
                                    fileStudentList.Add(new FileStudentList()
                                    {
                                        studentFileHistoryId = Convert.ToInt32(dr["studentFileHistoryId"]),
                                        CategoryName = Convert.ToString(dr["CategoryName"]),
                                        StudentId = Convert.ToInt32(dr["StudentId"]),
                                        RollNo = Convert.ToInt32(dr["RollNo"]),
                                        StudentName = Convert.ToString(dr["StudentName"]),
                                        FatherName = Convert.ToString(dr["FatherName"]),
                                        MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                        EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                        ImagePath = Convert.ToString(dr["ImagePath"]),
                                        ClassName = Convert.ToString(dr["ClassName"]),
                                        SectionName = Convert.ToString(dr["SectionName"]),
                                        FilePath = Convert.ToString(dr["FilePath"]),
                                        FileType = Convert.ToString(dr["FileType"]),
                                        FileTitle = Convert.ToString(dr["FileTitle"]),
                                        FileDescription = Convert.ToString(dr["FileDescription"]),
                                        uploadDate = Convert.ToString(dr["uploadDate"]),
                                        NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                        MagazinePath = Convert.ToString(dr["MagazinePath"]),
                                    });
                                }

                                {

                                    // The student list is wrapped in a single MultiTypeFileBO, so
                                    // responseObject always holds exactly one element here.
                                    List<MultiTypeFileBO> MultiTypeFileBO = new List<MultiTypeFileBO>();
                                    MultiTypeFileBO.Add(new BO.MultiTypeFileBO() { studentList = fileStudentList });
                                    // RecordCount counts the rows returned by the write-back
                                    // procedure, not the rows from the first save.
                                    objResponseMultiTypeFileBO.RecordCount = ds.Tables[0].Rows.Count;
                                    objResponseMultiTypeFileBO.responseObject = MultiTypeFileBO;
                                }
                            }
                        }
                    }

                }
                else
                {
                    objResponseMultiTypeFileBO.responseCode = "0";
                    // The category name is added to the message. For example, FileCategoryName
                    // "Homework" ends the text with "submitting Homework".
                    objResponseMultiTypeFileBO.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                    objResponseMultiTypeFileBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures from list parsing, either database call, the send step or row
                // conversion all end here with responseCode "0".
                objResponseMultiTypeFileBO.responseCode = "0";
                objResponseMultiTypeFileBO.responseMessage = ex.Message;
                objResponseMultiTypeFileBO.RecordCount = 0;
            }
            return objResponseMultiTypeFileBO;
        }
    }
}
