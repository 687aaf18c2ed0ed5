/*
 * Records uploaded files against students and classes, changes the active state of per-student
 * file history, and sends SMS or app notifications for stored files. Each database step calls a
 * SQL Server stored procedure through dal.CommandExecutor, passing table-valued parameters built
 * from comma-separated id and path strings. Every database call reads its connection string from
 * the ASP.NET application state entry "Setting", so the methods only work while
 * HttpContext.Current is available. The save methods return notification records of the same shape
 * that SendMultiFileNotification reads, sends through sendSMSandNotification and writes back with
 * the send results. Results travel in a ResponseMultiTypeFileBO holding a code, a message, a
 * record count and a one-element list wrapping the rows, and the last rows also stay in instance
 * members (objStudentNotificationRecord, fileStudentList).
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Collections;
using BusinessLayer.CommonClass;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        public BO.ResponseMultiTypeFileBO UpdateFileStudentHistoryActiveStatus(BO.MultiTypeFileBO objMTF)
        {
            BO.ResponseMultiTypeFileBO objRBO = new BO.ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable ht = new Hashtable();
                // Application["Setting"] must hold a Hashtable with a ConnectionString entry; if
                // the HTTP context or that table is missing, the exception raised here is caught
                // below and reported as code 0.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dtFilePath = new DataTable();
                // The single column is named StudentId but is filled with file history ids taken
                // from studentFileHistoryIdList.
                dtFilePath.Columns.Add("StudentId");
                if (objMTF.studentFileHistoryIdList != string.Empty)
                {
                    // Pieces are neither trimmed nor validated: "3, 7" yields rows "3" and " 7",
                    // and a trailing comma adds an empty row, leaving any conversion to the
                    // procedure.
                    string[] SelectedStudentHistoryIdList = objMTF.studentFileHistoryIdList.Split(',');
                    for (int id = 0; id < SelectedStudentHistoryIdList.Length; id++)
                    {
                        dtFilePath.Rows.Add(SelectedStudentHistoryIdList[id]);
                    }
                }
                dal.CommandExecutor _ObjCmnExecutor = new dal.CommandExecutor(connectionString, true);
                // DBTables names the first returned table, but the code below reads it back by
                // index 0, not by this name.
                string[] DBTables = new string[] { "Student Master" };
                dal.SpParameters osp1 = new dal.SpParameters(dal.RdbmsType.SqlServer);
                osp1.Add("@FileId", DbType.String, objMTF.FileId, ParameterDirection.Input);
                osp1.Add("@IsActive", DbType.String, objMTF.IsActive, ParameterDirection.Input);
                // AddSQL is used here because a table-valued parameter needs SqlDbType.Structured,
                // which has no DbType equivalent.
                osp1.AddSQL("@StudentFileHistoryIdList", SqlDbType.Structured, dtFilePath, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters; their values are read only after
                // ExecuteDataSet returns.
                osp1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                osp1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _ObjCmnExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.proc_UpdateStudentFIleHistoryStatus", ds, DBTables, osp1);
                string responseCode = Convert.ToString(osp1.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(osp1.GetOutputParamValue("@Rmessage"));
                objRBO.responseCode = responseCode;
                objRBO.responseMessage = responseMessage;
                // Rows are mapped only when the procedure reports code "1" and returns at least
                // one row; otherwise the response keeps the procedure's code and message with no
                // count or object set. If no result set comes back at all, Tables[0] throws and
                // the catch reports code 0.
                if (responseCode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Replaces the class's fileStudentList member, so a list left by an earlier
                    // call on this instance is not extended but swapped for this one.
                    fileStudentList = new List<BO.FileStudentList>();
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Each Convert.ToInt32 throws on DBNull or non-numeric data, aborting the
                        // whole mapping into the catch, so every row needs FileId,
                        // studentFileHistoryId, StudentId and RollNo; Convert.ToString turns
                        // DBNull into an empty string instead.
                        this.fileStudentList.Add(new BO.FileStudentList
                        {
                            FileId = Convert.ToInt32(row["FileId"]),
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
                            StudentFileStatus = Convert.ToString(row["StudentFileStatus"]),
                            NotificationResponse = Convert.ToString(row["NotificationResponse"]),
                        });
                    }

                    // The students go back inside one MultiTypeFileBO under studentList, so
                    // callers find them in the first element of responseObject.
                    List<BO.MultiTypeFileBO> ResponseObj = new List<BO.MultiTypeFileBO>();
                    ResponseObj.Add(new BO.MultiTypeFileBO
                    {
                        studentList = fileStudentList
                    });

                    objRBO.RecordCount = ds.Tables[0].Rows.Count;
                    objRBO.responseObject = ResponseObj;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the configuration lookup to row conversion, becomes code 0
                // with the exception text; responseObject stays unset because it is assigned only
                // after every row converts.
                objRBO.responseCode = "0";
                objRBO.responseMessage = ex.Message;
                objRBO.RecordCount = 0;
            }
            return objRBO;
        }

        /// <summary>
        /// Holds the notification records from the most recent SaveMultipleTypeFile1 or
        /// SaveMultipleTypeFileNew1 call on this instance; each of those calls replaces it with a
        /// new list, even when the procedure returns no rows.
        /// </summary>
        public List<BO.StudentNotificationRecord> objStudentNotificationRecord { get; set; }
        /// <summary>
        /// Saves one set of uploaded files for an audience chosen by ActionResult and returns one
        /// notification record per affected student. Class ids, student ids and file paths arrive
        /// as comma-separated strings and become three table-valued parameters, and the file
        /// details plus branch, class and section ids complete the call to
        /// RALVINEX.AddmultipleFileDetails.
        /// </summary>
        public BO.ResponseMultiTypeFileBO SaveMultipleTypeFile1(BO.MultiTypeFileBO objMultiTypeFileBO)
        {
            BO.ResponseMultiTypeFileBO objRBO = new BO.ResponseMultiTypeFileBO();
            try
            {
                DataTable physicalFiledt = new DataTable();
                string Action = objMultiTypeFileBO.ActionResult;
                DataSet ds = new DataSet();
                DataTable dtUserType = new DataTable();
                dtUserType.Columns.Add("ClassId");

                DataTable dtFileSave = new DataTable();
                // Rows are added positionally as itemNo, FilePath, FileType, FileThumbPath, so the
                // values passed to Rows.Add below must follow this column order.
                dtFileSave.Columns.Add("itemNo");
                dtFileSave.Columns.Add("FilePath");
                dtFileSave.Columns.Add("FileType");
                dtFileSave.Columns.Add("FileThumbPath");


                DataTable dtFilePath = new DataTable();
                dtFilePath.Columns.Add("StudentId");

                // ClassListId and StudentIdList are split on commas without trimming, one table
                // row per piece; an empty string leaves its table empty, and a null one throws at
                // Split and ends in the catch.
                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    string[] ClassIdsList = objMultiTypeFileBO.ClassListId.Split(',');
                    for (int id = 0; id < ClassIdsList.Length; id++)
                    {
                        dtUserType.Rows.Add(ClassIdsList[id]);
                    }
                }
                if (objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] StudentIdsList = objMultiTypeFileBO.StudentIdList.Split(',');
                    for (int id1 = 0; id1 < StudentIdsList.Length; id1++)
                    {
                        dtFilePath.Rows.Add(StudentIdsList[id1]);
                    }
                }
                // Each path gets a 1-based itemNo and the same text fills both FilePath and
                // FileType, while FileThumbPath stays null because only three values are supplied.
                // Example: "a.jpg,b.pdf" gives rows (1, a.jpg, a.jpg) and (2, b.pdf, b.pdf).
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] FilePathsList = objMultiTypeFileBO.filePathList.Split(',');
                    int cnt = 1;
                    for (int id = 0; id < FilePathsList.Length; id++)
                    {
                        string dtFileSaveObj = FilePathsList[id];
                        dtFileSave.Rows.Add(cnt, dtFileSaveObj, dtFileSaveObj);
                        cnt++;
                    }
                }
                Hashtable ht = new Hashtable();
                // The same configuration lookup as in the other methods; it sits inside the try,
                // so a missing setting is reported as code 0.
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor _ObjCmnExecutor = new dal.CommandExecutor(connectionString, true);
                string[] DBTables = new string[] { "Student Master" };
                dal.SpParameters osp1 = new dal.SpParameters(dal.RdbmsType.SqlServer);
                osp1.AddSQL("@ClassIdList", SqlDbType.Structured, dtUserType, ParameterDirection.Input);
                osp1.AddSQL("@StudentIdList", SqlDbType.Structured, dtFilePath, ParameterDirection.Input);
                osp1.AddSQL("@FileList", SqlDbType.Structured, dtFileSave, ParameterDirection.Input);
                // @Action receives ActionResult unchanged and in its original case, while the
                // scope choice below compares a lowercased copy.
                osp1.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult, ParameterDirection.Input);
                osp1.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, ParameterDirection.Input);
                osp1.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, ParameterDirection.Input);
                osp1.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, ParameterDirection.Input);
                osp1.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, ParameterDirection.Input);
                osp1.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, ParameterDirection.Input);
                osp1.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, ParameterDirection.Input);
                // The IP address comes from CommonMethods.GetIPAddress, not from any field of the
                // object passed in.
                osp1.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                osp1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                osp1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ActionResult picks which scope ids carry values, compared case-insensitively
                // through ToLower. "all school" sends all three as DBNull, "branch" and
                // "classlist" send only BranchId, "class" adds ClassId, and "section" sends
                // BranchId, ClassId and SectionId. Every branch adds all three parameters, so only
                // their values differ, and a null ActionResult throws here and ends in the catch.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {
                    osp1.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist")
                {
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                else
                {
                    // Any ActionResult outside the named scopes falls through to the same three
                    // values as "section".
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                ds = new DataSet();
                _ObjCmnExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetails", ds, DBTables, osp1);
                // @Rcode is read, but success here is decided by the returned row count, not by
                // this code.
                string responseCode = Convert.ToString(osp1.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(osp1.GetOutputParamValue("@Rmessage"));
                // The member is reset before the row check, so after a call that returns no rows
                // it holds an empty list.
                objStudentNotificationRecord = new List<BO.StudentNotificationRecord>();
                // With at least one returned row, the procedure's code and message are passed
                // through; with none, the method reports code 0 and a message built from
                // FileCategoryName, whatever @Rcode said.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow single in ds.Tables[0].Rows)
                    {
                        // Every field is read with Convert.ToString, so a DBNull column becomes an
                        // empty string instead of failing, but a missing column name still throws.
                        objStudentNotificationRecord.Add(new BO.StudentNotificationRecord
                        {
                            studentFileHistoryId = Convert.ToString(single["studentFileHistoryId"]),
                            StudentId = Convert.ToString(single["StudentId"]),
                            Mobile1 = Convert.ToString(single["MobileNo1"]),
                            SentMessageTemplate = Convert.ToString(single["SentMessageTemplate"]),
                            Title = Convert.ToString(single["Title"]),
                            UsedApp = Convert.ToString(single["UsedApp"]),
                            UsedSMS = Convert.ToString(single["UsedSMS"]),
                            RALVINEX = Convert.ToString(single["RALVINEX"])
                        });
                    }
                    // Records go back inside one MultiTypeFileBO under StudentNotificationRecord,
                    // the same property SendMultiFileNotification iterates.
                    List<BO.MultiTypeFileBO> ResponseObj = new List<BO.MultiTypeFileBO>();
                    ResponseObj.Add(new BO.MultiTypeFileBO
                    {
                        StudentNotificationRecord = objStudentNotificationRecord
                    });
                    objRBO.responseCode = responseCode;
                    objRBO.RecordCount = ds.Tables[0].Rows.Count;
                    objRBO.responseObject = ResponseObj;
                    objRBO.responseMessage = responseMessage;
                }
                else
                {
                    objRBO.responseCode = "0";
                    objRBO.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                    objRBO.RecordCount = 0;
                    objRBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including those from a null id list or a missing result table, are
                // reported as code 0 with the exception message and no response object.
                objRBO.responseCode = "0";
                objRBO.responseMessage = ex.Message;
                objRBO.RecordCount = 0;
                objRBO.responseObject = null;
            }
            return objRBO;
        }

        public BO.ResponseMultiTypeFileBO SaveMultipleTypeFileNew1(BO.MultiTypeFileBO objMultiTypeFileBO)
        {
            BO.ResponseMultiTypeFileBO objRBO = new BO.ResponseMultiTypeFileBO();
            try
            {
                DataTable physicalFiledt = new DataTable();
                string Action = objMultiTypeFileBO.ActionResult;
                DataSet ds;
                DataTable dtUserType = new DataTable();
                dtUserType.Columns.Add("ClassId");

                DataTable dtFileSave = new DataTable();
                dtFileSave.Columns.Add("itemNo");
                dtFileSave.Columns.Add("FilePath");
                dtFileSave.Columns.Add("FileType");
                dtFileSave.Columns.Add("FileThumbPath");


                DataTable dtFilePath = new DataTable();
                dtFilePath.Columns.Add("StudentId");

                if (objMultiTypeFileBO.ClassListId != string.Empty)
                {
                    string[] ClassIdsList = objMultiTypeFileBO.ClassListId.Split(',');
                    for (int id = 0; id < ClassIdsList.Length; id++)
                    {
                        dtUserType.Rows.Add(ClassIdsList[id]);
                    }
                }
                if (objMultiTypeFileBO.StudentIdList != string.Empty)
                {
                    string[] StudentIdsList = objMultiTypeFileBO.StudentIdList.Split(',');
                    for (int id1 = 0; id1 < StudentIdsList.Length; id1++)
                    {
                        dtFilePath.Rows.Add(StudentIdsList[id1]);
                    }
                }
                // Built the same way as in SaveMultipleTypeFile1: 1-based itemNo, the path
                // repeated in FilePath and FileType, and no thumbnail value.
                if (objMultiTypeFileBO.filePathList != string.Empty)
                {
                    string[] FilePathsList = objMultiTypeFileBO.filePathList.Split(',');
                    int cnt = 1;
                    for (int id = 0; id < FilePathsList.Length; id++)
                    {
                        string dtFileSaveObj = FilePathsList[id];
                        dtFileSave.Rows.Add(cnt, dtFileSaveObj, dtFileSaveObj);
                        cnt++;
                    }
                }
                Hashtable ht = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor _ObjCmnExecutor = new dal.CommandExecutor(connectionString, true);
                string[] DBTables = new string[] { "Student Master" };
                dal.SpParameters osp1 = new dal.SpParameters(dal.RdbmsType.SqlServer);
                osp1.AddSQL("@ClassIdList", SqlDbType.Structured, dtUserType, ParameterDirection.Input);
                osp1.AddSQL("@StudentIdList", SqlDbType.Structured, dtFilePath, ParameterDirection.Input);
                osp1.AddSQL("@FileList", SqlDbType.Structured, dtFileSave, ParameterDirection.Input);
                osp1.Add("@Action", DbType.String, objMultiTypeFileBO.ActionResult, ParameterDirection.Input);
                osp1.Add("@FileTitle", DbType.String, objMultiTypeFileBO.FileTitle, ParameterDirection.Input);
                osp1.Add("@FileType", DbType.String, objMultiTypeFileBO.FileType, ParameterDirection.Input);
                osp1.Add("@FileDescription", DbType.String, objMultiTypeFileBO.FileDescription, ParameterDirection.Input);
                // MagazinePath and SentTo are sent on every call, whatever scope ActionResult
                // selects.
                osp1.Add("@MagazinePath", DbType.String, objMultiTypeFileBO.MagazinePath, ParameterDirection.Input);
                osp1.Add("@UploadDate", DbType.String, objMultiTypeFileBO.UploadDate, ParameterDirection.Input);
                osp1.Add("@FileCategoryCode", DbType.Int32, objMultiTypeFileBO.CategoryCode, ParameterDirection.Input);
                osp1.Add("@CreatedBy", DbType.Int32, objMultiTypeFileBO.CreatedBy, ParameterDirection.Input);
                osp1.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                osp1.Add("@SentTo", DbType.String, objMultiTypeFileBO.SentTo, ParameterDirection.Input);

                osp1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                osp1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The scope selection matches SaveMultipleTypeFile1, except that only the fallback
                // branch sends @SubjectId; "all school", "branch", "classlist", "class" and
                // "section" leave it out.
                if (objMultiTypeFileBO.ActionResult.ToLower() == "all school")
                {
                    osp1.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "branch" || objMultiTypeFileBO.ActionResult.ToLower() == "classlist")
                {
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "class")
                {
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMultiTypeFileBO.ActionResult.ToLower() == "section")
                {
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                }
                else
                {
                    osp1.Add("@BranchId", DbType.Int32, objMultiTypeFileBO.BranchId, ParameterDirection.Input);
                    osp1.Add("@ClassId", DbType.Int32, objMultiTypeFileBO.ClassId, ParameterDirection.Input);
                    osp1.Add("@SectionId", DbType.Int32, objMultiTypeFileBO.SectionId, ParameterDirection.Input);
                    // @SubjectId is added only for ActionResult values outside the named scopes,
                    // so in every other case the procedure receives no such parameter.
                    osp1.Add("@SubjectId", DbType.Int32, objMultiTypeFileBO.SubjectId, ParameterDirection.Input);
                }
                ds = new DataSet();
                _ObjCmnExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddmultipleFileDetailsNew1working", ds, DBTables, osp1);
                string responseCode = Convert.ToString(osp1.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(osp1.GetOutputParamValue("@Rmessage"));
                // Reset before the row check, as in SaveMultipleTypeFile1, so a call with no rows
                // leaves an empty list.
                objStudentNotificationRecord = new List<BO.StudentNotificationRecord>();
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow single in ds.Tables[0].Rows)
                    {
                        // The lowercase subjectname column is read into Subjectname; a result set
                        // without that column makes the mapping throw into the catch.
                        objStudentNotificationRecord.Add(new BO.StudentNotificationRecord
                        {
                            studentFileHistoryId = Convert.ToString(single["studentFileHistoryId"]),
                            StudentId = Convert.ToString(single["StudentId"]),
                            Mobile1 = Convert.ToString(single["MobileNo1"]),
                            SentMessageTemplate = Convert.ToString(single["SentMessageTemplate"]),
                            Title = Convert.ToString(single["Title"]),
                            UsedApp = Convert.ToString(single["UsedApp"]),
                            UsedSMS = Convert.ToString(single["UsedSMS"]),
                            RALVINEX = Convert.ToString(single["RALVINEX"]),
                            Subjectname = Convert.ToString(single["subjectname"])
                        });
                    }
                    List<BO.MultiTypeFileBO> ResponseObj = new List<BO.MultiTypeFileBO>();
                    ResponseObj.Add(new BO.MultiTypeFileBO
                    {
                        StudentNotificationRecord = objStudentNotificationRecord
                    });
                    objRBO.responseCode = responseCode;
                    objRBO.RecordCount = ds.Tables[0].Rows.Count;
                    objRBO.responseObject = ResponseObj;
                    objRBO.responseMessage = responseMessage;
                }
                else
                {
                    // No rows means failure regardless of @Rcode, reported as code 0 with the
                    // category name in the message.
                    objRBO.responseCode = "0";
                    objRBO.responseMessage = "Something bad happend while submitting " + objMultiTypeFileBO.FileCategoryName;
                    objRBO.RecordCount = 0;
                    objRBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                objRBO.responseCode = "0";
                objRBO.responseMessage = ex.Message;
                objRBO.RecordCount = 0;
                objRBO.responseObject = null;
            }
            return objRBO;
        }

        /// <summary>
        /// Sends SMS and app notifications for a set of notification records and stores the send
        /// results. It copies StudentNotificationRecord into a twelve-column table and maps
        /// CategoryCode to a category label and page name. It then hands these to
        /// sendSMSandNotification, keeps the table returndbExecutableColumnOnly produces, and
        /// writes it through RALVINEX.UpdateresponseofMultipleFileUpload, returning the refreshed
        /// student list.
        /// </summary>
        public BO.ResponseMultiTypeFileBO SendMultiFileNotification(BO.MultiTypeFileBO objMultiTypeFileBO)
        {
            BO.ResponseMultiTypeFileBO objRBO = new BO.ResponseMultiTypeFileBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dtUserType = new DataTable();
                // Rows are added positionally below, so this column order must match; the last
                // four columns, SentSMS, SMSResponse, SentNotification and NotificationResponse,
                // start as empty strings.
                dtUserType.Columns.Add("studentFileHistoryId");
                dtUserType.Columns.Add("StudentId");
                dtUserType.Columns.Add("Mobile1");
                dtUserType.Columns.Add("SentMessageTemplate");
                dtUserType.Columns.Add("Title");
                dtUserType.Columns.Add("UsedApp");
                dtUserType.Columns.Add("UsedSMS");
                dtUserType.Columns.Add("RALVINEX");
                dtUserType.Columns.Add("SentSMS");
                dtUserType.Columns.Add("SMSResponse");
                dtUserType.Columns.Add("SentNotification");
                dtUserType.Columns.Add("NotificationResponse");
                // A null StudentNotificationRecord list throws at this foreach and ends in the
                // catch, while an empty list produces an empty table that is still passed on.
                foreach (BO.StudentNotificationRecord objUTBO in objMultiTypeFileBO.StudentNotificationRecord)
                {
                    string CategoryName = "";
                    // The Title column gets the request's FileCategoryName when one is given and
                    // falls back to each record's own Title only when it is an empty string; a
                    // null FileCategoryName is not equal to "", so the null is used as the title
                    // value.
                    if (objMultiTypeFileBO.FileCategoryName == "")
                    {
                        CategoryName = objUTBO.Title;
                    }
                    else
                    {
                        CategoryName = objMultiTypeFileBO.FileCategoryName;
                    }
                    dtUserType.Rows.Add(objUTBO.studentFileHistoryId, objUTBO.StudentId, objUTBO.Mobile1, objUTBO.SentMessageTemplate, CategoryName, objUTBO.UsedApp, objUTBO.UsedSMS, objUTBO.RALVINEX, "", "", "", "");
                }

                string CategoryName1 = "";
                string pageName = "";
                // CategoryCode is compared as a string. Each code from "101" to "111" except "106"
                // sets a fixed category label and page name, while "106", "112", "113" and any
                // unlisted code leave both empty. Example: "102" gives "Circular/Notice" and
                // "Circular_List".
                if (objMultiTypeFileBO.CategoryCode == "101")
                {
                    CategoryName1 = "Homework";
                    pageName = "Homework_List";
                }

                else if (objMultiTypeFileBO.CategoryCode == "102")
                {
                    CategoryName1 = "Circular/Notice";
                    pageName = "Circular_List";
                }

                else if (objMultiTypeFileBO.CategoryCode == "103")
                {
                    CategoryName1 = "Indiscipline";
                    pageName = "Indicipline_List";
                }
                else if (objMultiTypeFileBO.CategoryCode == "104")
                {
                    CategoryName1 = "Assignments";
                    pageName = "Assignments";
                }
                else if (objMultiTypeFileBO.CategoryCode == "105")
                {
                    CategoryName1 = "Video Gallery";
                    pageName = "Videos";
                }
                else if (objMultiTypeFileBO.CategoryCode == "106")
                {
                    CategoryName1 = "";
                    pageName = "";
                }
                else if (objMultiTypeFileBO.CategoryCode == "107")
                {
                    CategoryName1 = "Syllabus";
                    pageName = "syllabys_List";
                }
                else if (objMultiTypeFileBO.CategoryCode == "108")
                {
                    CategoryName1 = "Datasheet";
                    pageName = "DateSheet";
                }
                else if (objMultiTypeFileBO.CategoryCode == "109")
                {
                    CategoryName1 = "Result";
                    pageName = "Result";
                }
                else if (objMultiTypeFileBO.CategoryCode == "110")
                {
                    CategoryName1 = "Image Gallery";
                    pageName = "Image_Gallery";
                }
                else if (objMultiTypeFileBO.CategoryCode == "111")
                {
                    CategoryName1 = "Online Study";
                    pageName = "Online_Study";
                }
                else if (objMultiTypeFileBO.CategoryCode == "112")
                {
                    CategoryName1 = "";
                    pageName = "";
                }
                else if (objMultiTypeFileBO.CategoryCode == "113")
                {
                    CategoryName1 = "";
                    pageName = "";
                }
                // The request's own pageName and the pageName chosen from CategoryCode are passed
                // as separate arguments, and neither replaces the other.
                ds = sendSMSandNotification(dtUserType, objMultiTypeFileBO.composeSMSOption, objMultiTypeFileBO.pageName, objMultiTypeFileBO.SentType, objMultiTypeFileBO.BranchId, CategoryName1, pageName);

                // Only the table returndbExecutableColumnOnly builds from the first returned table
                // reaches the database, and the update runs only if that table has rows.
                DataTable updateSentResponsedt = returndbExecutableColumnOnly(ds.Tables[0]);
                // With no rows, no update is made and the response is returned without a code,
                // message or count set by this method.
                if (updateSentResponsedt.Rows.Count > 0)
                {
                    Hashtable ht = new Hashtable();
                    string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                    dal.CommandExecutor _ObjCmnExecutor = new dal.CommandExecutor(connectionString, true);
                    string[] DBTables = new string[] { "Student Master" };
                    dal.SpParameters osp1 = new dal.SpParameters(dal.RdbmsType.SqlServer);
                    osp1.AddSQL("@NotificationSentHistory", SqlDbType.Structured, updateSentResponsedt, ParameterDirection.Input);
                    osp1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    osp1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    ds = new DataSet();
                    _ObjCmnExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateresponseofMultipleFileUpload", ds, DBTables, osp1);
                    string responseCode = Convert.ToString(osp1.GetOutputParamValue("@Rcode"));
                    string responseMessage = Convert.ToString(osp1.GetOutputParamValue("@Rmessage"));

                    // The code and message come straight from the update procedure; unlike
                    // UpdateFileStudentHistoryActiveStatus, rows are mapped whether or not the
                    // code is "1".
                    objRBO.responseCode = responseCode;
                    objRBO.responseMessage = responseMessage;

                    if (ds != null && ds.Tables[0].Rows.Count > 0)
                    {
                        // Replaces fileStudentList; this mapping sets no FileId or
                        // StudentFileStatus, so those are left unassigned in each entry.
                        fileStudentList = new List<BO.FileStudentList>();
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // studentFileHistoryId, StudentId and RollNo use Convert.ToInt32, so a
                            // DBNull in any of them aborts the method into the catch after the
                            // update has already run.
                            this.fileStudentList.Add(new BO.FileStudentList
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
                            });
                        }

                        List<BO.MultiTypeFileBO> ResponseObj = new List<BO.MultiTypeFileBO>();
                        ResponseObj.Add(new BO.MultiTypeFileBO
                        {
                            studentList = fileStudentList
                        });

                        objRBO.RecordCount = ds.Tables[0].Rows.Count;
                        objRBO.responseObject = ResponseObj;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, including those thrown by sendSMSandNotification or the update
                // procedure, become code 0 with the exception message.
                objRBO.responseCode = "0";
                objRBO.responseMessage = ex.Message;
                objRBO.RecordCount = 0;
            }
            return objRBO;
        }


        private int returnEditHomeworkPermission(int BranchId)
        {
            Hashtable ht = new Hashtable();
            string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
            dal.CommandExecutor _ObjCmnExecutor = new dal.CommandExecutor(connectionString, true);
            DataSet ds = new DataSet();
            string[] DBTables = new string[] { "Quiz Students" };
            dal.SpParameters osp1 = new dal.SpParameters(dal.RdbmsType.SqlServer);
            osp1.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
            osp1.Add("@EditTime", DbType.Int16, 0, ParameterDirection.Output);
            _ObjCmnExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[RALVINEX].[GetHomeworkEditableTime]", osp1);
            // Convert.ToInt16 throws on a DBNull output, so the procedure has to set @EditTime;
            // the value is limited to the Int16 range and then widened to int on return.
            int EditTime = Convert.ToInt16(osp1.GetOutputParamValue("@EditTime"));
            return EditTime;
        }
    }
}
