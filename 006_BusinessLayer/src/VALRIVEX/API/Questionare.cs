/*
 * Manages exam questions in the business layer. Each public method reads the connection string
 * from the application's "Setting" hashtable, builds a SQL Server parameter set and runs one
 * stored procedure. It then wraps the procedure's @Rcode and @Rmessage output values in a response
 * object. Most methods that call ExecuteDBQuery also echo @Rcode back as the QuestionID of a
 * one-item list, while methods that call ExecuteDataSet map each row of a single expected result
 * table into business objects. ToQuestionDataTable and GetModuleWiseExamQuestionsList form a round
 * trip: one flattens keyed A–D options into a table-valued parameter, the other rebuilds those
 * keyed options from numbered columns 1–4. Exceptions raised inside a public method are caught and
 * reported as responseCode "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Holds no per-instance data; the only state is the two thread-static list fields. The shared
    /// object from _getInstance and an instance built with the default constructor therefore behave
    /// the same way.
    /// </summary>
    public class Questionare
    {
        /// <summary>
        /// Backing field for the lazily created shared instance; it stays null until _getInstance
        /// is first read.
        /// </summary>
        private static Questionare question;
        /// <summary>
        /// Returns the shared instance, creating it on first access; later reads return that same
        /// object for as long as the static field lives in the AppDomain.
        /// </summary>
        public static Questionare _getInstance
        {
            get
            {
                if (question == null)
                {
                    question = new Questionare();
                }
                return question;
            }
        }
        /// <summary>
        /// [ThreadStatic] gives every thread its own copy of this field, and each copy starts as
        /// null. An initialiser added to this declaration would run only once, so other threads
        /// would still see null.
        /// </summary>
        [ThreadStatic]
        private static List<BusinessLayer.VALRIVEX.BO.Questionare> threadQuestionareList;

        /// <summary>
        /// Per-thread list used only by ImportQuestionSubjective; it follows the same per-thread
        /// rule as the multiple-choice list above.
        /// </summary>
        [ThreadStatic]
        private static List<BusinessLayer.VALRIVEX.BO.QuestionareSubjective> threadQuestionareSubjectiveList;

        /// <summary>
        /// Reads and writes go to the calling thread's copy of the list, so two threads sharing one
        /// instance never see each other's list. Every method assigns a new list before adding to
        /// it, so the null starting value on a fresh thread is never dereferenced.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.Questionare> objQuestionareList
        {
            get { return threadQuestionareList; }
            set { threadQuestionareList = value; }

        }
        
        /// <summary>
        /// Same per-thread wrapper as objQuestionareList, but over the subjective list.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.QuestionareSubjective> objQuestionareSubjectiveList
        {
            get { return threadQuestionareSubjectiveList; }
            set { threadQuestionareSubjectiveList = value; }

        }
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare SaveUpdateQuestionare(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;


            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                // The connection string lookup needs a live HttpContext and a "Setting" entry in
                // Application state. Outside a request HttpContext.Current is null, and a missing
                // "Setting" entry casts to a null Hashtable; either way the indexing throws
                // NullReferenceException inside the try, and the caller gets a "0" response.
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "QuestionMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@ModuleID", DbType.Int32, objQuestionare.ModuleID, ParameterDirection.Input);
                // QuestionID travels as DbType.String here, so it reaches the procedure as text.
                // ModuleID on the line above goes as Int32.
                parameters.Add("@QuestionID", DbType.String, objQuestionare.QuestionID, ParameterDirection.Input);
                parameters.Add("@Question", DbType.String, objQuestionare.Question, ParameterDirection.Input);
                parameters.Add("@AnswerOption1", DbType.String, objQuestionare.AnswerOption1, ParameterDirection.Input);
                parameters.Add("@AnswerOption2", DbType.String, objQuestionare.AnswerOption2, ParameterDirection.Input);
                parameters.Add("@AnswerOption3", DbType.String, objQuestionare.AnswerOption3, ParameterDirection.Input);
                parameters.Add("@AnswerOption4", DbType.String, objQuestionare.AnswerOption4, ParameterDirection.Input);
                parameters.Add("@CorrectOption", DbType.String, objQuestionare.CorrectOption, ParameterDirection.Input);
                parameters.Add("@QuestionImage", DbType.String, objQuestionare.QuestionImage, ParameterDirection.Input);

                parameters.Add("@InsertedUserID", DbType.String, objQuestionare.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode is declared Int16, so the code read back lies in the Int16 range. The 0
                // and empty-string values given here are only initial values; the actual results
                // are read from the parameter set after the call returns.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery reads no result set, so the output parameters are the only data
                // that come back from this call.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateQuestion", parameters);


                // Convert.ToString turns the boxed output value into text, so a numeric code of 1
                // reaches the caller as "1" in responseCode.
                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // A fresh list replaces this thread's previous list instead of clearing it, so a
                // response returned earlier on the same thread keeps its own items.
                objQuestionareList = new List<BO.Questionare>();
                // Convert.ToInt32 on the @Rcode text throws FormatException when the text is not a
                // whole number. That happens after the procedure has already run, so the database
                // work is done even though the caller then receives "0".
                objQuestionareList.Add(new BO.Questionare
                {
                    QuestionID = Convert.ToInt32(Rcode)
                });
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = Rcode;
                _ResponseOutput.responseMessage = Rmessage;
                _ResponseOutput.responseObject = objQuestionareList;
            }
            catch (Exception ex)
            {
                // Failures at any step end here, from the connection lookup through parameter
                // building to the @Rcode conversion. "0" marks the failure and the exception
                // message is handed back as responseMessage.
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = "0";
                _ResponseOutput.responseMessage = ex.Message;
                _ResponseOutput.responseObject = null;
                return _ResponseOutput;

            }
            return _ResponseOutput;
        }
        /// <summary>
        /// Sends a whole batch of exam questions for one module to SP_AddExamQuestions as a
        /// table-valued parameter, with Action, ModuleId and QuestionId as scalar inputs. Unlike
        /// SaveUpdateQuestionare it returns no object: responseObject is null on success as well as
        /// on failure, so only responseCode and responseMessage report the outcome.
        /// </summary>
        public ResponseClass<ExamQuestionBO> SaveUpdateExamQuestionByModuleId(ExamQuestionBO questions)
        {
            var responseClass = new ResponseClass<ExamQuestionBO>();
            try
            {
                // Uses the same connection lookup as SaveUpdateQuestionare. A missing HttpContext
                // or "Setting" entry fails inside the try and comes back as responseCode "0".
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                // The table is built before any parameter is added or any database call is made. A
                // null examQuestions list, or a question whose Options list is null, therefore
                // throws here inside the try and returns "0" without reaching SQL Server.
                DataTable dt = ToQuestionDataTable(questions.examQuestions);

                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, questions.Action, ParameterDirection.Input);
                parameters.Add("@ModuleId", DbType.Int32, questions.ModuleId, ParameterDirection.Input);
                parameters.Add("@QuestionId", DbType.Int32, questions.QuestionId, ParameterDirection.Input);
                // SqlDbType.Structured passes the DataTable as a SQL Server table-valued
                // parameter. SQL Server matches its columns to the table type by position, not by
                // name, so the column order in ToQuestionDataTable must stay in step with that
                // type.
                parameters.AddSQL("@QuestionList", System.Data.SqlDbType.Structured, dt, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.String, questions.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddExamQuestions]", parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                responseClass.responseCode = Rcode;
                responseClass.responseMessage = Rmessage;
                responseClass.responseObject = null;
            }
            catch (Exception ex)
            {
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }
            return responseClass;
        }
        /// <summary>
        /// Turns each ExamQuestion into one row of fourteen columns, converting the keyed option
        /// list into fixed A–D text-and-image column pairs. OptionKey is matched by exact,
        /// case-sensitive string comparison; a key with no match leaves both of its columns null,
        /// and a repeated key uses only its first match. For example, options keyed "A", "B" and
        /// "b" fill the A and B columns and leave C and D null, since "b" matches nothing. An empty
        /// list yields a table with columns but no rows.
        /// </summary>
        private DataTable ToQuestionDataTable(List<ExamQuestion> questions)
        {
            var dt = new DataTable();

            // Add columns to the DataTable
            dt.Columns.Add("QuestionMasterId", typeof(int));
            // The column order here is the contract: Rows.Add below fills values by position, so
            // adding or moving a column means changing both places together.
            dt.Columns.Add("QuestionNumber", typeof(int));
            dt.Columns.Add("QuestionText", typeof(string));
            dt.Columns.Add("QuestionImage", typeof(string));
            dt.Columns.Add("AnswerOptionA", typeof(string));
            dt.Columns.Add("AnswerOptionImageA", typeof(string));
            dt.Columns.Add("AnswerOptionB", typeof(string));
            dt.Columns.Add("AnswerOptionImageB", typeof(string));
            dt.Columns.Add("AnswerOptionC", typeof(string));
            dt.Columns.Add("AnswerOptionImageC", typeof(string));
            dt.Columns.Add("AnswerOptionD", typeof(string));
            dt.Columns.Add("AnswerOptionImageD", typeof(string));
            dt.Columns.Add("CorrectAnswerOption", typeof(string));
            dt.Columns.Add("CorrectAnswerOptionText", typeof(string));

            // A null questions list makes foreach throw NullReferenceException. A null element or
            // a null Options list also throws, since FirstOrDefault rejects a null source. The
            // calling method's catch reports all of these as "0".
            foreach (var question in questions)
            {
                // FirstOrDefault returns null when no option carries the key, and the ?. accesses
                // in Rows.Add then yield null text and null image for that letter.
                var optionA = question.Options.FirstOrDefault(o => o.OptionKey == "A");
                var optionB = question.Options.FirstOrDefault(o => o.OptionKey == "B");
                var optionC = question.Options.FirstOrDefault(o => o.OptionKey == "C");
                var optionD = question.Options.FirstOrDefault(o => o.OptionKey == "D");

                // Values map by position onto the fourteen columns. A null assigned to a DataRow
                // column is stored as DBNull, so an absent option reaches SQL Server as NULL
                // rather than as an empty string.
                dt.Rows.Add(
                    question.QuestionMasterId,
                    question.QuestionNumber,
                    question.QuestionText,
                    question.QuestionImage,
                    optionA?.OptionText,
                    optionA?.OptionImage,
                    optionB?.OptionText,
                    optionB?.OptionImage,
                    optionC?.OptionText,
                    optionC?.OptionImage,
                    optionD?.OptionText,
                    optionD?.OptionImage,
                    question.CorrectAnswerOption,
                    question.CorrectAnswerOptionText
                );
            }

            return dt;
        }

        /// <summary>
        /// Deletes one exam question through SP_DeleteExamQuestions, identified by QuestionId, with
        /// Action, CreatedBy and the client IP sent alongside. Here the catch does not return
        /// early; both paths fall through to the single return at the end, with the same effect.
        /// responseObject is null in every case.
        /// </summary>
        public ResponseClass<ExamQuestionBO> DeleteExamQuestionByQuestionId(ExamQuestionBO questions)
        {
            var responseClass = new ResponseClass<ExamQuestionBO>();
            try
            {
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is passed through exactly as given. This method does not check its value,
                // so the procedure alone decides what to do with it.
                parameters.Add("@Action", DbType.String, questions.Action, ParameterDirection.Input);
                parameters.Add("@QuestionId", DbType.Int32, questions.QuestionId, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.String, questions.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_DeleteExamQuestions]", parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                responseClass.responseCode = Rcode;
                responseClass.responseMessage = Rmessage;
                responseClass.responseObject = null;
            }
            catch (Exception ex)
            {
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
                responseClass.responseObject = null;
            }
            return responseClass;
        }
        /// <summary>
        /// Loads one module's exam questions and rebuilds them into the keyed ExamQuestion shape
        /// that ToQuestionDataTable consumes. That lets a caller read, edit and send the same
        /// ExamQuestionBO back to SaveUpdateExamQuestionByModuleId. On success, responseObject is a
        /// one-element list holding an ExamQuestionBO that carries the requested ModuleId, even
        /// when no rows come back.
        /// </summary>
        public ResponseClass<ExamQuestionBO> GetModuleWiseExamQuestionsList(ExamQuestionBO questions)
        {
            var responseClass = new ResponseClass<ExamQuestionBO>();
            try
            {
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "ModuleMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, questions.Action, ParameterDirection.Input);
                parameters.Add("@ModuleId", DbType.Int32, questions.ModuleId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet fills res with the procedure's result tables, and the output
                // parameters are read afterwards. Only a result made of exactly one table is
                // mapped below.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GetModuleWiseExamQuestionsList]", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // The container is created before the row check, so a module with no questions
                // still comes back with a non-null, empty examQuestions list.
                var examQuestionsList = new ExamQuestionBO()
                {
                    ModuleId = questions.ModuleId,
                    examQuestions = new List<ExamQuestion>()
                };

                // Rows are read only when exactly one table came back. With zero or several tables
                // the loop is skipped, and the response still carries the procedure's @Rcode along
                // with an empty question list.
                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        // Numbered columns become keyed options: AnswerOption1 maps to "A", 2 to
                        // "B", 3 to "C" and 4 to "D", matching the A–D columns ToQuestionDataTable
                        // writes. Text fields use ToString, and DBNull.ToString returns an empty
                        // string, so a NULL image arrives as "" rather than null. A NULL SerialNo
                        // becomes 0, but a NULL QuestionID makes Convert.ToInt32 throw
                        // InvalidCastException, and the whole call fails with "0".
                        var examQuestion = new ExamQuestion
                        {
                            QuestionMasterId = Convert.ToInt32(item["QuestionID"]),
                            QuestionNumber = item["SerialNo"] == DBNull.Value? 0:Convert.ToInt32(item["SerialNo"]),
                            QuestionText = item["Question"].ToString(),
                            QuestionImage = item["QuestionImage"].ToString(),
                            Options = new List<ExamQuestionOption>
                            {
                                new ExamQuestionOption { OptionKey = "A", OptionText = item["AnswerOption1"].ToString(), OptionImage = item["AnswerOptionImage1"].ToString() },
                                new ExamQuestionOption { OptionKey = "B", OptionText = item["AnswerOption2"].ToString(), OptionImage = item["AnswerOptionImage2"].ToString() },
                                new ExamQuestionOption { OptionKey = "C", OptionText = item["AnswerOption3"].ToString(), OptionImage = item["AnswerOptionImage3"].ToString() },
                                new ExamQuestionOption { OptionKey = "D", OptionText = item["AnswerOption4"].ToString(), OptionImage = item["AnswerOptionImage4"].ToString() }
                            },
                            CorrectAnswerOption = item["CorrectOption"].ToString(),
                            CorrectAnswerOptionText = item["CorrectOptionText"].ToString()
                        };

                        examQuestionsList.examQuestions.Add(examQuestion);
                    }
                }
                responseClass.responseCode = Rcode;
                responseClass.responseMessage = Rmessage;
                responseClass.responseObject = new List<ExamQuestionBO>() { examQuestionsList };
                return responseClass;

            }
            catch (Exception ex)
            {
                
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
              
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }
        }
        /// <summary>
        /// Runs SP_GETDelQuestionList for one QuestionID and Action and maps each returned row into
        /// a flat Questionare. Each row carries exam and module names, question text, four numbered
        /// answer options and the correct option. String fields use Convert.ToString, which turns
        /// DBNull into an empty string. QuestionID and ModuleID use Convert.ToInt32, which throws
        /// on DBNull and turns the whole call into a "0" response.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetDeleteQuestionList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "QuestionMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objQuestionare.Action, ParameterDirection.Input);
                parameters.Add("@QuestionID", DbType.Int32, objQuestionare.QuestionID, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelQuestionList", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // The list is assigned before the row check, so the response carries an empty list
                // rather than null when there are no rows, or when the result is not exactly one
                // table.
                objQuestionareList = new List<BO.Questionare>();

                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        objQuestionareList.Add(new BO.Questionare
                        {
                            QuestionID = Convert.ToInt32(item["QuestionID"]),
                            ModuleID = Convert.ToInt32(item["ModuleID"]),
                            ExamName = Convert.ToString(item["ExamName"]),
                            ModuleName = Convert.ToString(item["ModuleTitle"]),
                            Question = Convert.ToString(item["Question"]),
                            AnswerOption1 = Convert.ToString(item["AnswerOption1"]),
                            AnswerOption2 = Convert.ToString(item["AnswerOption2"]),
                            AnswerOption3 = Convert.ToString(item["AnswerOption3"]),
                            AnswerOption4 = Convert.ToString(item["AnswerOption4"]),
                            CorrectOption = Convert.ToString(item["CorrectOption"]),
                        });
                    }
                }
                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }
        /// <summary>
        /// Passes the caller's SelectedID string unchanged to SP_DeleteSelectedQuestionList. Like
        /// GetDeleteQuestionList, it maps a single returned table into Questionare rows with the
        /// same ten fields. It uses ExecuteDataSet rather than ExecuteDBQuery, so any rows the
        /// procedure returns reach the caller through responseObject.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare DeleteSelectedQuestionList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "QuestionMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // SelectedID is sent as one string; this method neither parses nor validates its
                // contents, so its format is whatever the procedure accepts.
                parameters.Add("@selectedid", DbType.String, objQuestionare.SelectedID, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_DeleteSelectedQuestionList", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();

                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        objQuestionareList.Add(new BO.Questionare
                        {
                            QuestionID = Convert.ToInt32(item["QuestionID"]),
                            ModuleID = Convert.ToInt32(item["ModuleID"]),
                            ExamName = Convert.ToString(item["ExamName"]),
                            ModuleName = Convert.ToString(item["ModuleTitle"]),
                            Question = Convert.ToString(item["Question"]),
                            AnswerOption1 = Convert.ToString(item["AnswerOption1"]),
                            AnswerOption2 = Convert.ToString(item["AnswerOption2"]),
                            AnswerOption3 = Convert.ToString(item["AnswerOption3"]),
                            AnswerOption4 = Convert.ToString(item["AnswerOption4"]),
                            CorrectOption = Convert.ToString(item["CorrectOption"]),
                        });
                    }
                }
                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }
        /// <summary>
        /// Runs SP_GETDelModuleList with Action, ModuleID and ExamId and returns one Questionare
        /// per row carrying only module data. All other Questionare properties keep their defaults,
        /// so callers should read only ModuleID, ModuleName and ModuleType from this result.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetDeleteModuleList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "ModuleMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objQuestionare.Action, ParameterDirection.Input);
                parameters.Add("@ModuleId", DbType.Int32, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@ExamId", DbType.Int32, objQuestionare.ExamId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelModuleList", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();

                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        // ModuleName is filled from the ModuleTitle column here. GetExamModuleList
                        // fills the separate ModuleTitle property from the same column, so callers
                        // must read the property that matches the method they called.
                        objQuestionareList.Add(new BO.Questionare
                        {
                            ModuleID = Convert.ToInt32(item["ModuleID"]),
                            ModuleName = Convert.ToString(item["ModuleTitle"]),
                            ModuleType = Convert.ToString(item["ModuleType"])
                        });
                    }
                }
                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }
        /// <summary>
        /// Lists every question row that SP_GETQuestionListModuleWise returns for one ModuleID.
        /// Each row includes branch, exam and module names, the four answer options, the correct
        /// option, the image and the marks. BranchId, ModuleID, QuestionID and QuestionMarks go
        /// straight through Convert.ToInt32, so a NULL in any of them makes the whole call return
        /// "0". GetQuestionListNew, by contrast, substitutes defaults for NULL options, image and
        /// marks.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetQuestionListExamModuleWise(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "ModuleMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@ModuleId", DbType.Int32, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETQuestionListModuleWise", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();

                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        objQuestionareList.Add(new BO.Questionare
                        {
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            BranchName = Convert.ToString(item["BranchName"]),
                            ModuleID = Convert.ToInt32(item["ModuleID"]),
                            ExamName = Convert.ToString(item["ExamName"]),
                            ModuleName = Convert.ToString(item["ModuleTitle"]),
                            Question = Convert.ToString(item["Question"]),
                            QuestionID = Convert.ToInt32(item["QuestionID"]),
                            AnswerOption1 = Convert.ToString(item["AnswerOption1"]),
                            AnswerOption2 = Convert.ToString(item["AnswerOption2"]),
                            AnswerOption3 = Convert.ToString(item["AnswerOption3"]),
                            AnswerOption4 = Convert.ToString(item["AnswerOption4"]),
                            CorrectOption = Convert.ToString(item["CorrectOption"]),
                            QuestionImage = Convert.ToString(item["QuestionImage"]),
                            QuestionMark = Convert.ToInt32(item["QuestionMarks"])
                        });
                    }
                }
                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }
        /// <summary>
        /// Calls the same SP_GETQuestionListModuleWise procedure as GetQuestionListExamModuleWise
        /// but maps a different subset. It adds ExamId and leaves out the answer options and
        /// correct option, so each returned Questionare carries question text, image and marks with
        /// empty option fields.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetQuestionListExamModuleWiseSubjective(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "ModuleMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@ModuleId", DbType.Int32, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETQuestionListModuleWise", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();

                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        // Reading ExamId requires that column in the result table. DataRow throws
                        // ArgumentException for an unknown column name, which would turn the call
                        // into a "0" response.
                        objQuestionareList.Add(new BO.Questionare
                        {
                            BranchId = Convert.ToInt32(item["BranchId"]),
                            BranchName = Convert.ToString(item["BranchName"]),
                            ExamId = Convert.ToInt32(item["ExamId"]),
                            ModuleID = Convert.ToInt32(item["ModuleID"]),
                            ExamName = Convert.ToString(item["ExamName"]),
                            ModuleName = Convert.ToString(item["ModuleTitle"]),
                            Question = Convert.ToString(item["Question"]),
                            QuestionID = Convert.ToInt32(item["QuestionID"]),
                            QuestionMark = Convert.ToInt32(item["QuestionMarks"]),
                            QuestionImage= Convert.ToString(item["QuestionImage"]),
                        });
                    }
                }
                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare FinalizeUnfinalizeExam(BusinessLayer.VALRIVEX.BO.Questionare objExam)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "QuestionMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.Input);
                // ExamStatus is passed as free text with no check here; only the procedure
                // constrains which values are accepted.
                parameters.Add("@ExamStatus", DbType.String, objExam.ExamStatus, ParameterDirection.Input);
                parameters.Add("@Reason", DbType.String, objExam.Reason, ParameterDirection.Input);
                parameters.Add("@UserId", DbType.Int32, objExam.UserId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SP_Finalizeunfinalizeexam", parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // @Rcode is parsed into QuestionID after the procedure has run. A non-numeric code
                // therefore returns "0" even though the status change may already have been
                // applied.
                objQuestionareList = new List<BO.Questionare>();
                objQuestionareList.Add(new BO.Questionare
                {
                    QuestionID = Convert.ToInt32(Rcode)
                });

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }

        /// <summary>
        /// Bulk-imports multiple-choice questions for one exam and module. The caller's lstExcel
        /// items are copied into a six-column DataTable and sent to sp_ImportQuestionare in a
        /// single call as a table-valued parameter. An empty lstExcel sends a table with no rows. A
        /// null lstExcel throws in the foreach before any database call, and the caller gets "0".
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare ImportQuestion(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "Question" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                DataTable lstExcel = new DataTable();
                // Columns added without a type default to string, so every value, including
                // CorrectOption, travels as text. SQL Server matches these columns to the table
                // type by position, so the order Question, AnswerOption1–4, CorrectOption must
                // stay in step with it.
                lstExcel.Columns.Add("Question");
                lstExcel.Columns.Add("AnswerOption1");
                lstExcel.Columns.Add("AnswerOption2");
                lstExcel.Columns.Add("AnswerOption3");
                lstExcel.Columns.Add("AnswerOption4");
                lstExcel.Columns.Add("CorrectOption");

                // Each item becomes one row in the column order above, and the DataTable converts
                // each value to the string column type as it is stored.
                foreach (var item in objQuestionare.lstExcel)
                {
                    lstExcel.Rows.Add(item.Question, item.AnswerOption1, item.AnswerOption2, item.AnswerOption3, item.AnswerOption4, item.CorrectOption);
                }

                parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.AddSQL("@lstExcel", SqlDbType.Structured, lstExcel, ParameterDirection.Input);
                // ExamId and ModuleID are declared DbType.String here, so the procedure receives
                // both ids as text.
                parameters.Add("@examid", DbType.String, objQuestionare.ExamId, ParameterDirection.Input);
                parameters.Add("@moduleid", DbType.String, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@InsertedUserID", DbType.String, objQuestionare.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportQuestionare", parameters);


                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();
                objQuestionareList.Add(new BO.Questionare
                {
                    QuestionID = Convert.ToInt32(Rcode)
                });
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = Rcode;
                _ResponseOutput.responseMessage = Rmessage;
                _ResponseOutput.responseObject = objQuestionareList;
            }
            catch (Exception ex)
            {
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = "0";
                _ResponseOutput.responseMessage = ex.Message;
                _ResponseOutput.responseObject = null;
                return _ResponseOutput;

            }
            return _ResponseOutput;
        }

        public BusinessLayer.VALRIVEX.BO.ResponseQuestionareSubjective ImportQuestionSubjective(BusinessLayer.VALRIVEX.BO.QuestionareSubjective objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionareSubjective _ResponseOutput = null;
            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();
                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "Question" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Both columns are untyped and therefore string, so QuestionMarks reaches the
                // table-valued parameter as text; marks of 5 are held in the row as "5". Their
                // order must match the table type's column positions.
                DataTable lstExcel = new DataTable();
                lstExcel.Columns.Add("Question");
                lstExcel.Columns.Add("QuestionMarks");

                foreach (var item in objQuestionare.lstExcel)
                {
                    lstExcel.Rows.Add(item.Question,item.QuestionMarks);
                }

                parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.AddSQL("@lstExcel", SqlDbType.Structured, lstExcel, ParameterDirection.Input);
                parameters.Add("@examid", DbType.String, objQuestionare.ExamId, ParameterDirection.Input);
                parameters.Add("@moduleid", DbType.String, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@InsertedUserID", DbType.String, objQuestionare.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportQuestionareSubjective", parameters);


                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // The result goes into the subjective list because the response type is
                // ResponseQuestionareSubjective, whose responseObject holds QuestionareSubjective
                // items.
                objQuestionareSubjectiveList = new List<BO.QuestionareSubjective>();
                objQuestionareSubjectiveList.Add(new BO.QuestionareSubjective
                {
                    QuestionID = Convert.ToInt32(Rcode)
                });
                _ResponseOutput = new BO.ResponseQuestionareSubjective();
                _ResponseOutput.responseCode = Rcode;
                _ResponseOutput.responseMessage = Rmessage;
                _ResponseOutput.responseObject = objQuestionareSubjectiveList;
            }
            catch (Exception ex)
            {
                _ResponseOutput = new BO.ResponseQuestionareSubjective();
                _ResponseOutput.responseCode = "0";
                _ResponseOutput.responseMessage = ex.Message;
                _ResponseOutput.responseObject = null;
                return _ResponseOutput;

            }
            return _ResponseOutput;
        }

        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare ResetExamStudentwise(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;


            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "QuestionMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // StudentID goes as Int32 while ModuleID goes as a string, so the two ids reach
                // the procedure with different parameter types.
                parameters.Add("@StudentId", DbType.Int32, objQuestionare.StudentID, ParameterDirection.Input);
                parameters.Add("@ModuleId", DbType.String, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@InsertedUserID", DbType.String, objQuestionare.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SP_ResetExamStudentwise", parameters);


                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();
                objQuestionareList.Add(new BO.Questionare
                {
                    QuestionID = Convert.ToInt32(Rcode)
                });
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = Rcode;
                _ResponseOutput.responseMessage = Rmessage;
                _ResponseOutput.responseObject = objQuestionareList;
            }
            catch (Exception ex)
            {
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = "0";
                _ResponseOutput.responseMessage = ex.Message;
                _ResponseOutput.responseObject = null;
                return _ResponseOutput;

            }
            return _ResponseOutput;
        }

        /// <summary>
        /// Subjective counterpart of SaveUpdateQuestionare, sending to
        /// SP_AddUpdateQuestionSubjective. It sends question text, image and marks instead of four
        /// answer options and a correct option. It still takes and returns the multiple-choice
        /// Questionare types, and it writes the multiple-choice thread-static list rather than the
        /// subjective one.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare SaveUpdateQuestionareSubjective(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;


            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "QuestionMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@ModuleID", DbType.Int32, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@QuestionID", DbType.String, objQuestionare.QuestionID, ParameterDirection.Input);
                parameters.Add("@Question", DbType.String, objQuestionare.Question, ParameterDirection.Input);
                parameters.Add("@QuestionImage", DbType.String, objQuestionare.QuestionImage, ParameterDirection.Input);
                // QuestionMark is sent as Int32, whereas the subjective import sends marks inside
                // a string-typed table column.
                parameters.Add("@QuestionMark", DbType.Int32, objQuestionare.QuestionMark, ParameterDirection.Input);
                parameters.Add("@InsertedUserID", DbType.String, objQuestionare.InsertedUserID, ParameterDirection.Input);
                parameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateQuestionSubjective", parameters);


                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // Replaces this thread's multiple-choice list, so a later read of
                // objQuestionareSubjectiveList on this thread is unaffected by this call.
                objQuestionareList = new List<BO.Questionare>();
                objQuestionareList.Add(new BO.Questionare
                {
                    QuestionID = Convert.ToInt32(Rcode)
                });
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = Rcode;
                _ResponseOutput.responseMessage = Rmessage;
                _ResponseOutput.responseObject = objQuestionareList;
            }
            catch (Exception ex)
            {
                _ResponseOutput = new BO.ResponseQuestionare();
                _ResponseOutput.responseCode = "0";
                _ResponseOutput.responseMessage = ex.Message;
                _ResponseOutput.responseObject = null;
                return _ResponseOutput;

            }
            return _ResponseOutput;
        }


        /// <summary>
        /// Lists exams and their modules for one BranchId through SP_GetExamModuleList, with one
        /// Questionare per row. Besides copying columns, it derives a display name for the module
        /// type and a numeric final status that tolerates NULL. A NULL ExamId, ModuleID or
        /// ModuleTypeId still throws in Convert.ToInt32 and makes the call return "0".
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetExamModuleList(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;

            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "QuestionMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objQuestionare.BranchId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetExamModuleList", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();

                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        // ModuleTypeId 2 is labelled "Subjective", and every other value falls
                        // back to "Objective". For example, a row with ModuleTypeId 3 is shown as
                        // Objective while its ModuleTypeId stays 3.
                        string moduleTypeName = "Objective";
                        if(Convert.ToInt32(item["ModuleTypeId"]) == 2)
                        {
                            moduleTypeName = "Subjective";
                        }
                        // ExamFinalStatus treats a NULL column as 0 and otherwise parses the
                        // value's text as an int, so a stored 1 yields 1. ExamStartDate is copied
                        // as text from the NewExamStartDate column, keeping whatever formatting
                        // the procedure applied.
                        objQuestionareList.Add(new BO.Questionare
                        {
                            ExamId = Convert.ToInt32(item["ExamId"]),
                            ExamName = Convert.ToString(item["ExamName"]),
                            SubjectName = Convert.ToString(item["SubjectName"]),
                            ClassName = Convert.ToString(item["ClassName"]),
                            ExamStartDate = Convert.ToString(item["NewExamStartDate"]),
                            ExamFinalStatus = item["ExamFinalStatus"] == DBNull.Value || item["ExamFinalStatus"] == null ? 0 : Convert.ToInt32(item["ExamFinalStatus"].ToString()),
                            ModuleID = Convert.ToInt32(item["ModuleID"]),
                            ModuleTitle = Convert.ToString(item["ModuleTitle"]),
                            QuestionSummery = Convert.ToString(item["QuestionSummery"]),
                            ModuleTypeId = Convert.ToInt32(item["ModuleTypeId"]),
                            ModuleType = moduleTypeName
                        });
                    }
                }
                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }
        /// <summary>
        /// Lists the questions of one module from SP_GetQuestionList, substituting defaults for
        /// NULL values instead of failing. NULL answer options and a NULL correct option become
        /// "-", a NULL image becomes "" and NULL marks become 0. For example, a question stored
        /// with no options comes back with all four options and CorrectOption set to "-". ModuleID
        /// and QuestionID have no default, so a NULL in either still makes the call return "0".
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseQuestionare GetQuestionListNew(BusinessLayer.VALRIVEX.BO.Questionare objQuestionare)
        {
            BusinessLayer.VALRIVEX.BO.ResponseQuestionare _ResponseOutput = null;

            try
            {
                System.Collections.Hashtable ht = new System.Collections.Hashtable();

                dal.CommandExecutor cmd = new dal.CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[("ConnectionString")], true);

                DataSet res = new DataSet();
                string[] tablename = new string[] { "ModuleMaster" };
                dal.SpParameters parameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@ModuleId", DbType.Int32, objQuestionare.ModuleID, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetQuestionList", res, tablename, parameters);

                string Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                objQuestionareList = new List<BO.Questionare>();

                // Only a result made of exactly one table is mapped. Otherwise the response keeps
                // the procedure's code and message with an empty list.
                if (res != null && res.Tables.Count == 1)
                {
                    foreach (DataRow item in res.Tables[0].Rows)
                    {
                        // Marks are parsed from their text form, so they must read as a whole
                        // number such as "5"; text like "2.5" makes Convert.ToInt32 throw
                        // FormatException, and the call returns "0".
                        objQuestionareList.Add(new BO.Questionare
                        {
                            ModuleID = Convert.ToInt32(item["ModuleID"]),
                            Question = Convert.ToString(item["Question"]),
                            QuestionID = Convert.ToInt32(item["QuestionID"]),
                            AnswerOption1 = item["AnswerOption1"] == DBNull.Value || item["AnswerOption1"] == null ? "-" : Convert.ToString(item["AnswerOption1"].ToString()),
                            AnswerOption2 = item["AnswerOption2"] == DBNull.Value || item["AnswerOption2"] == null ? "-" : Convert.ToString(item["AnswerOption2"].ToString()),
                            AnswerOption3 = item["AnswerOption3"] == DBNull.Value || item["AnswerOption3"] == null ? "-" : Convert.ToString(item["AnswerOption3"].ToString()),
                            AnswerOption4 = item["AnswerOption4"] == DBNull.Value || item["AnswerOption4"] == null ? "-" : Convert.ToString(item["AnswerOption4"].ToString()),
                            CorrectOption = item["CorrectOption"] == DBNull.Value || item["CorrectOption"] == null ? "-" : Convert.ToString(item["CorrectOption"].ToString()),
                            QuestionImage = item["QuestionImage"] == DBNull.Value || item["QuestionImage"] == null ? "" : Convert.ToString(item["QuestionImage"].ToString()),
                            QuestionMark = item["QuestionMarks"] == DBNull.Value || item["QuestionMarks"] == null ? 0 : Convert.ToInt32(item["QuestionMarks"].ToString())

                        });
                    }
                }
                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objQuestionareList
                };
                return _ResponseOutput;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();

                _ResponseOutput = new BO.ResponseQuestionare
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
                return _ResponseOutput;
            }
        }
    }
}
