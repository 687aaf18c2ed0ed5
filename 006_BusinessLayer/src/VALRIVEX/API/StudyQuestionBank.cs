using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Its operations are reached through one lazily created shared instance exposed by
    /// _getInstance. The shown methods keep all per-call data in local variables, so the shared
    /// object carries nothing from one call into the next.
    /// </summary>
    public class StudyQuestionBank
    {
        /// <summary>
        /// Holds the shared instance. It stays null until _getInstance is read for the first time.
        /// </summary>
        private static StudyQuestionBank studyQuestionBank;

        public static StudyQuestionBank _getInstance
        {
            get {
                // The object is built on the first read only, and every later read returns that
                // same object.
                if (studyQuestionBank == null)
                {
                    studyQuestionBank = new StudyQuestionBank();
                }
                return studyQuestionBank;
            }
        }

        /// <summary>
        /// Instance field on the shared instance; each method builds and returns a list of its own.
        /// </summary>
        private List<BO.StudyQuestionBank> objStudyQuestionBankList { get; set; }

        public ResponseStudyQuestionBank BindStudyQuestionBankList(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                // The connection string is read from application state on every call. Outside an
                // ASP.NET request HttpContext.Current is null, so the call fails at this point and
                // comes back as responseCode "0".
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                // These are the names given to the filled tables, but the rows below are read by
                // position through Tables[0], not by this name.
                string[] TableNames = new string[] { "StudyQuestionBank" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudyQuestionBankId", DbType.Int32, objStudyQuestionBank.StudyQuestionBankId, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, objStudyQuestionBank.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, objStudyQuestionBank.ChapterId, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, objStudyQuestionBank.TopicId, ParameterDirection.Input);
                // Both are output parameters that the procedure sets during the call. Their values
                // are only meaningful after ExecuteDataSet has returned, which is why they are
                // read afterwards.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETDelStudyQuestionBankList", DS, TableNames, sp);
                // @Rcode travels as Int16 but reaches the caller as a string, so a returned 1
                // becomes "1".
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                // When no table comes back, the list stays empty and is still returned with the
                // procedure's code and message. Callers therefore get an empty list rather than
                // null on this path.
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null)
                {
                    foreach (DataRow row in DS.Tables[0].Rows)
                    {

                        // Every column is read by name. Convert.ToString turns a database null
                        // into an empty string, but Convert.ToInt32 throws on one, which sends the
                        // whole call to the catch block. SubjectId is taken from the
                        // SubjectMasterId column, ClassId from ClassMasterId and ClassName from
                        // ClassMasterName.
                        objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                        {
                            StudyQuestionBankId = Convert.ToInt32(row["StudyQuestionBankId"]),
                            QuestionTitle = Convert.ToString(row["QuestionTitle"]),
                            QuestionAnswer = Convert.ToString(row["QuestionAnswer"]),
                            TopicName = Convert.ToString(row["TopicName"]),
                            ChapterId = Convert.ToInt32(row["ChapterId"]),
                            ChapterName = Convert.ToString(row["ChapterName"]),
                            TopicId = Convert.ToInt32(row["TopicId"]),
                            SubjectName = Convert.ToString(row["SubjectName"]),
                            SubjectId = Convert.ToInt32(row["SubjectMasterId"]),
                            ClassName = Convert.ToString(row["ClassMasterName"]),
                            ClassId = Convert.ToInt32(row["ClassMasterId"]),
                            ClassSubjectId = Convert.ToInt32(row["ClassSubjectId"])

                        });
                    }
                }
                // On success there is one entry per row of the first table, in the order the
                // procedure returned them.
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // This is the failure shape every method here uses: code "0", the exception
                // message, and a null responseObject. Callers must test for null before reading
                // the list.
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        /// <summary>
        /// Saves a question title and answer under a topic through SP_AddUpdateStudyQuestionBank
        /// and returns one entry holding the StudyQuestionBankId that the procedure writes back.
        /// The caller's InsertedUserID and the request's IP address are sent along with the
        /// question.
        /// </summary>
        public ResponseStudyQuestionBank SaveUpdateStudyQuestion(BO.StudyQuestionBank objStudyQuestionBank)
        {
            // Both the try path and the catch path assign this before returning.
            ResponseStudyQuestionBank Response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "SubjectMaster" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // This parameter is InputOutput: the caller's id goes in, and whatever the
                // procedure leaves in the same parameter is read back after execution.
                sp.Add("@StudyQuestionBankId", DbType.Int32, objStudyQuestionBank.StudyQuestionBankId, ParameterDirection.InputOutput);
                sp.Add("@QuestionTitle", DbType.String, objStudyQuestionBank.QuestionTitle, ParameterDirection.Input);
                sp.Add("@QuestionAnswer", DbType.String, objStudyQuestionBank.QuestionAnswer, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, objStudyQuestionBank.TopicId, ParameterDirection.Input);
                sp.Add("@InsertedUserID", DbType.Int32, objStudyQuestionBank.InsertedUserID, ParameterDirection.Input);
                // The IP address is taken from CommonMethods.GetIPAddress at call time, not from
                // the business object.
                sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // ExecuteDBQuery runs the procedure without filling a DataSet, so only the output
                // parameters carry results back.
                ce.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "SP_AddUpdateStudyQuestionBank", sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Convert.ToString turns a null or DBNull output into an empty string, and
                // Convert.ToInt32 on an empty string throws FormatException. A procedure that
                // leaves the id unset therefore yields responseCode "0" rather than an id of 0.
                string StudyQuestionBankId = Convert.ToString(sp.GetOutputParamValue("@StudyQuestionBankId"));
                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                // On success the list always holds exactly one element, and only
                // StudyQuestionBankId is set on it.
                objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                {
                    StudyQuestionBankId = Convert.ToInt32(StudyQuestionBankId),

                });
                Response = new ResponseStudyQuestionBank();
                Response.responseCode = ResponseCode;
                Response.responseMessage = ResponseMessage;
                Response.responseObject = objStudyQuestionBankList;

            }
            catch (Exception ex)
            {
                Response = new ResponseStudyQuestionBank();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        public ResponseStudyQuestionBank BindClassSubjectStudentWise(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ClassMaster", "Subject Master" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudyQuestionBank.StudentId, ParameterDirection.Input);
                // The id filters this branch does not use are sent as 0, the same way most other
                // calls to SP_GETStudentStudyDetail in this class send their unused inputs.
                sp.Add("@ClassSubjectId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                List<BO.Subject> objSubjectList = new List<BO.Subject>();
                List<BO.ClassMaster> objClassList = new List<BO.ClassMaster>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null && DS.Tables[1] != null)
                {
                    // Joins the two tables in memory: for each class row, every subject row is
                    // scanned and kept when its ClassMasterId matches, so the work grows with
                    // classes times subjects. For example, class rows 5 and 6 with subject rows
                    // (5, Math), (6, Science), (5, English) give class 5 the list Math, English
                    // and class 6 the list Science, in table order.
                    foreach (DataRow rowClass in DS.Tables[0].Rows)
                    {
                        // A fresh list for each class keeps each ClassMaster's SubjectList
                        // separate; reusing one list would hand every class the same, growing set
                        // of subjects.
                        objSubjectList = new List<BO.Subject>();
                        foreach (DataRow rowSubject in DS.Tables[1].Rows)
                        {
                            if ((Convert.ToInt32(rowClass["ClassMasterId"]) == Convert.ToInt32(rowSubject["ClassMasterId"])))
                            {
                                objSubjectList.Add(new BO.Subject()
                                {
                                    SubjectName = Convert.ToString(rowSubject["SubjectName"]),
                                    SubjectId = Convert.ToInt32(rowSubject["SubjectMasterID"]),
                                    ClassId = Convert.ToInt32(rowSubject["ClassMasterId"]),
                                    ClassSubjectAssignmentId = Convert.ToInt32(rowSubject["ClassSubjectAssignmentId"]),
                                });
                            }
                        }
                        // A class with no matching subject rows is still added, with an empty
                        // SubjectList.
                        objClassList.Add(new BO.ClassMaster()
                        {
                            ClassName = Convert.ToString(rowClass["ClassMasterName"]),
                            ClassId = Convert.ToInt32(rowClass["ClassMasterId"]),
                            SubjectList = objSubjectList,
                        });
                    }

                    // All classes go into a single wrapper entry, so on success the response list
                    // holds one element, or none when no tables came back.
                    objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                    {
                        ClassList = objClassList,
                    });
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        /// <summary>
        /// Returns the chapters of one class-subject, each with its topics, as a tree inside one
        /// wrapper entry's ChapterList. Each topic carries its question count and its IsStudyDone
        /// value. Chapter rows come from Tables[0] and topic rows from Tables[1], joined on
        /// ChapterMasterId.
        /// </summary>
        public ResponseStudyQuestionBank BindChapterTopicBySubjectList(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ClassMaster", "Subject Master" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudyQuestionBank.StudentId, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, objStudyQuestionBank.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                List<BO.Chapter> objChapterList = new List<BO.Chapter>();
                List<BO.Topic> objTopicList = new List<BO.Topic>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null)
                {

                    // This is the same in-memory join as the class and subject tree. A topic goes
                    // under each chapter row whose ChapterMasterId equals its own; topic rows with
                    // chapter ids 3, 3 and 4 put two topics under chapter 3 and one under chapter
                    // 4.
                    foreach (DataRow rowChapter in DS.Tables[0].Rows)
                    {
                        // A new topic list for each chapter keeps the chapters' TopicList values
                        // independent of each other.
                        objTopicList = new List<BO.Topic>();
                        foreach (DataRow rowTopic in DS.Tables[1].Rows)
                        {
                            if (Convert.ToInt32(rowTopic["ChapterMasterId"]) == Convert.ToInt32(rowChapter["ChapterMasterId"]))
                            {
                                // IsStudyDone is kept as the integer the row holds and is not
                                // turned into a bool; QuestionCount is also read as an integer, so
                                // a null in either column ends the call with code "0".
                                objTopicList.Add(new BO.Topic()
                                {
                                    TopicName = Convert.ToString(rowTopic["TopicName"]),
                                    TopicId = Convert.ToInt32(rowTopic["TopicMasterId"]),
                                    ChapterId = Convert.ToInt32(rowTopic["ChapterMasterId"]),
                                    QuestionCount = Convert.ToInt32(rowTopic["QuestionCount"]),
                                    IsStudyDone = Convert.ToInt32(rowTopic["IsStudyDone"]),
                                });
                            }
                        }


                        objChapterList.Add(new BO.Chapter()
                        {
                            ChapterName = Convert.ToString(rowChapter["ChapterName"]),
                            ChapterId = Convert.ToInt32(rowChapter["ChapterMasterId"]),
                            TopicList = objTopicList,
                        });
                    }

                    // The whole chapter tree sits in one wrapper entry, so callers read
                    // ChapterList from the first element of responseObject.
                    objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                    {
                        ChapterList = objChapterList,
                    });
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        public ResponseStudyQuestionBank BindQuestionByTopicList(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ClassMaster" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, objStudyQuestionBank.TopicId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null)
                {
                    // Each row becomes its own entry, and when the topic has no rows the returned
                    // list is empty rather than null.
                    foreach (DataRow row in DS.Tables[0].Rows)
                    {
                        objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                        {
                            QuestionAnswer = Convert.ToString(row["QuestionAnswer"]),
                            QuestionTitle = Convert.ToString(row["QuestionTitle"]),
                            StudyQuestionBankId = Convert.ToInt32(row["StudyQuestionBankId"]),
                            TopicId = Convert.ToInt32(row["TopicId"]),
                        });
                    }
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        public ResponseStudyQuestionBank GetYearForQuestionPaper(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "QuestionPaperYearMaster" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                // As in the other reads, the code and message are taken from the output parameters
                // after the DataSet has been filled.
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null)
                {
                    foreach (DataRow row in DS.Tables[0].Rows)
                    {
                        objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                        {
                            Year = Convert.ToString(row["QuestionAnswer"]),
                            IsActive = Convert.ToInt32(row["IsActive"]),
                            YearId = Convert.ToInt32(row["TopicId"]),
                        });
                    }
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        /// <summary>
        /// Records that a student finished a topic through SP_FinishTopicStudent. It returns one
        /// entry carrying the TopicStudentwiseStudyId that the procedure writes back into the
        /// InputOutput parameter.
        /// </summary>
        public ResponseStudyQuestionBank FinishStudyTopic(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "SubjectMaster" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // The caller's TopicStudentwiseStudyId goes in and is overwritten by the
                // procedure's value, which is read back after the call.
                sp.Add("@TopicStudentwiseStudyId", DbType.Int32, objStudyQuestionBank.TopicStudentwiseStudyId, ParameterDirection.InputOutput);
                sp.Add("@TopicId", DbType.Int32, objStudyQuestionBank.TopicId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudyQuestionBank.StudentId, ParameterDirection.Input);
                sp.Add("@InsertedUserID", DbType.Int32, objStudyQuestionBank.InsertedUserID, ParameterDirection.Input);
                sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // No rows come back; the outcome travels only in @Rcode, @Rmessage and the id
                // output.
                ce.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "SP_FinishTopicStudent", sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // The local named StudyQuestionBankId holds the @TopicStudentwiseStudyId output.
                // An unset output becomes an empty string here and makes Convert.ToInt32 throw, so
                // the call returns code "0".
                string StudyQuestionBankId = Convert.ToString(sp.GetOutputParamValue("@TopicStudentwiseStudyId"));
                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                {
                    TopicStudentwiseStudyId = Convert.ToInt32(StudyQuestionBankId),

                });
                Response = new ResponseStudyQuestionBank();
                Response.responseCode = ResponseCode;
                Response.responseMessage = ResponseMessage;
                Response.responseObject = objStudyQuestionBankList;

            }
            catch (Exception ex)
            {
                Response = new ResponseStudyQuestionBank();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        /// <summary>
        /// Bulk-imports question and answer pairs for one topic. The rows of lstExcel are copied
        /// into a DataTable and sent in a single call to sp_ImportQuestionForStudy as a
        /// table-valued parameter.
        /// </summary>
        public ResponseStudyQuestionBank ImportQuestionForStudy(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = null;
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "Question" };

                //Create DataTable and bind all question
                DataTable dt = new DataTable();
                // Columns added by name only are string-typed. Their order, QuestionTitle then
                // QuestionAnswer, matters because SQL Server matches a table-valued parameter's
                // columns to the table type by position, not by name.
                dt.Columns.Add("QuestionTitle");
                dt.Columns.Add("QuestionAnswer");
                // An empty lstExcel still sends an empty table. A null lstExcel throws here, and
                // the call returns responseCode "0".
                foreach (ExcelQuestionImport row in objStudyQuestionBank.lstExcel)
                {
                    // Each ExcelQuestionImport row puts Question into the first column and Answer
                    // into the second, matching the column order above.
                    dt.Rows.Add(new Object[]
                    {
                        row.Question,
                        row.Answer,
                    });
                }

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured is needed for the DataTable because the DbType
                // enumeration used by Add has no table-valued member.
                sp.AddSQL("@lstExcel", SqlDbType.Structured, dt, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.String, objStudyQuestionBank.TopicId, ParameterDirection.Input);
                sp.Add("@InsertedUserID", DbType.String, objStudyQuestionBank.InsertedUserID, ParameterDirection.Input);
                sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The whole batch goes over in one procedure call, and only @Rcode and @Rmessage
                // report how it went.
                ce.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "sp_ImportQuestionForStudy", sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                {
                    ClassId = Convert.ToInt32(ResponseCode),
                });

                Response = new ResponseStudyQuestionBank();
                Response.responseCode = ResponseCode;
                Response.responseMessage = ResponseMessage;
                Response.responseObject = objStudyQuestionBankList;
            }
            catch (Exception ex)
            {
                Response = new ResponseStudyQuestionBank();
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
                Response.responseObject = null;
                return Response;
            }
            return Response;
        }

        public ResponseStudyQuestionBank GetClassStudentWise(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ClassMaster" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudyQuestionBank.StudentId, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                List<BO.ClassMaster> objClassList = new List<BO.ClassMaster>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null)
                {
                    foreach (DataRow rowClass in DS.Tables[0].Rows)
                    {

                        // Only the name and id are read from each class row; SubjectList is left
                        // unset on these objects.
                        objClassList.Add(new BO.ClassMaster()
                        {
                            ClassName = Convert.ToString(rowClass["ClassMasterName"]),
                            ClassId = Convert.ToInt32(rowClass["ClassMasterId"]),
                        });
                    }

                    objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                    {
                        ClassList = objClassList,
                    });
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        public ResponseStudyQuestionBank GetSubjectClassWiseFS(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ClassMaster", "Subject Master" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudyQuestionBank.ClassId, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                List<BO.Subject> objSubjectList = new List<BO.Subject>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null && DS.Tables[0] != null)
                {
                    foreach (DataRow rowSubject in DS.Tables[0].Rows)
                    {

                        // ClassId is left unset on these subjects; the class they belong to is the
                        // @ClassId the caller passed.
                        objSubjectList.Add(new BO.Subject()
                        {
                            SubjectName = Convert.ToString(rowSubject["SubjectName"]),
                            SubjectId = Convert.ToInt32(rowSubject["SubjectMasterID"]),
                            ClassSubjectAssignmentId = Convert.ToInt32(rowSubject["ClassSubjectAssignmentId"]),
                        });

                    }

                    objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                    {
                        SubjectList = objSubjectList,
                    });
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        public ResponseStudyQuestionBank GetChapterSubjectWise(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ChapterMaster" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, objStudyQuestionBank.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                List<BO.Chapter> objChapterList = new List<BO.Chapter>();
                if (DS != null && DS.Tables.Count > 0)
                {
                    if (DS.Tables[0] != null)
                    {
                        // Chapter entries are built from the rows of Tables[0], matching rows on
                        // ChapterMasterId and reading the name, id and description columns.
                        foreach (DataRow rowChapter in DS.Tables[0].Rows)
                        {
                            foreach (DataRow rowTopic in DS.Tables[0].Rows)
                            {
                                if (Convert.ToInt32(rowTopic["ChapterMasterId"]) == Convert.ToInt32(rowChapter["ChapterMasterId"]))
                                {
                                    objChapterList.Add(new BO.Chapter()
                                    {
                                        ChapterName = Convert.ToString(rowTopic["ChapterName"]),
                                        ChapterId = Convert.ToInt32(rowTopic["ChapterMasterId"]),
                                        ChapterDescription = Convert.ToString(rowTopic["ChapterDescription"]),
                                    });
                                }
                            }
                        }
                    }
                    
                    // Once any table has come back, the wrapper is added even if the chapter list
                    // ends up empty.
                    objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                    {
                        ChapterList = objChapterList,
                    });
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        public ResponseStudyQuestionBank GetTopicChapterWise(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ClassMaster", "Subject Master" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudyQuestionBank.StudentId, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, objStudyQuestionBank.ChapterId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                List<BO.Topic> objTopicList = new List<BO.Topic>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null)
                {
                    foreach (DataRow rowTopic in DS.Tables[0].Rows)
                    {
                       
                        // TopicMasterId becomes TopicId. ChapterId is left unset on these topics,
                        // unlike the chapter and topic tree, so callers relate topics to the
                        // chapter through the @ChapterId they passed.
                        objTopicList.Add(new BO.Topic()
                        {
                            TopicName = Convert.ToString(rowTopic["TopicName"]),
                            TopicId = Convert.ToInt32(rowTopic["TopicMasterId"]),
                            TopicDescription = Convert.ToString(rowTopic["TopicDescription"]),
                            QuestionCount = Convert.ToInt32(rowTopic["QuestionCount"]),
                            IsStudyDone = Convert.ToInt32(rowTopic["IsStudyDone"]),

                        });
                    }

                    // All topics go into one wrapper entry, so the response list holds a single
                    // element on success, or none when no tables came back.
                    objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                    {
                        TopicList = objTopicList,
                    });
                }
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }

        /// <summary>
        /// Returns the questions of one topic as flat entries with title, answer and id. Unlike
        /// BindQuestionByTopicList, it does not copy TopicId from the rows.
        /// </summary>
        public ResponseStudyQuestionBank GetQuestionTopicWise(BO.StudyQuestionBank objStudyQuestionBank)
        {
            ResponseStudyQuestionBank Response = new ResponseStudyQuestionBank();
            try
            {
                Hashtable appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((String)appSettings["ConnectionString"], true);
                DataSet DS = new DataSet();

                string[] TableNames = new string[] { "ClassMaster", "Subject Master" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudyQuestionBank.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@TopicId", DbType.Int32, objStudyQuestionBank.TopicId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@ChapterId", DbType.Int32, 0, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SP_GETStudentStudyDetail", DS, TableNames, sp);
                string ResponseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string ResponseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.StudyQuestionBank> objStudyQuestionBankList = new List<BO.StudyQuestionBank>();
                if (DS != null && DS.Tables.Count > 0 && DS.Tables[0] != null)
                {
                    foreach (DataRow rowQuestion in DS.Tables[0].Rows)
                    {

                        // Each row becomes one entry; StudyQuestionBankId is read as an integer,
                        // so a null id ends the call with code "0".
                        objStudyQuestionBankList.Add(new BO.StudyQuestionBank()
                        {
                            QuestionTitle = Convert.ToString(rowQuestion["QuestionTitle"]),
                            QuestionAnswer = Convert.ToString(rowQuestion["QuestionAnswer"]),
                            StudyQuestionBankId = Convert.ToInt32(rowQuestion["StudyQuestionBankId"])
                        });

                    }
                }
                // On success the list is empty, not null, when Tables[0] has no rows.
                return new ResponseStudyQuestionBank()
                {
                    responseCode = ResponseCode,
                    responseMessage = ResponseMessage,
                    responseObject = objStudyQuestionBankList,
                };

            }
            catch (Exception ex)
            {
                // This uses the same failure shape as every other method: code "0", the exception
                // message, and a null list.
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStudyQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
            }
        }
    }
}
