/*
 * Loads per-question result details for a student from SQL Server stored procedures. Each row
 * carries the question text, four answer options, the correct and chosen option and answer, an
 * image and a web link. The three public methods differ in procedure and inputs: by module, by
 * exam, or by module and status for quizzes, the last also returning a serial number. Each builds
 * a CommandExecutor from the connection string in application state and fills a DataSet. It copies
 * the one result table into BO.ExamResultDetail objects and returns them with the procedure's
 * output code, message and a record count. Any exception becomes code "0" with the exception
 * message and no list.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Holds no per-call data: every method works only on locals, so calls share nothing through
    /// the instance.
    /// </summary>
    public class ExamResultDetail : Common
    {
        #region Constructors

        public ExamResultDetail()
        {

        }

        #endregion

        #region"     Singleton Instance Creation                                     "
        private static ExamResultDetail examresultdetail;
        /// <summary>
        /// Creates the instance on first read and hands back the same one afterwards; the public
        /// constructor still allows other instances.
        /// </summary>
        public static ExamResultDetail _getInstance
        {
            get
            {
                if (examresultdetail == null)
                {
                    examresultdetail = new ExamResultDetail();
                }
                return examresultdetail;
            }
        }
        #endregion

        #region"     Properties                                                      "
        private List<BO.ExamResultDetail> objExamResultDetailList { get; set; }

        #endregion

        #region"      Methods                                                        "

        public ResponseExamResultDetail GetModuleResultDetail(RequestExamResultDetail objExamResultDetail)
        {
            try
            {
                // Expects a Hashtable under "Setting" in application state; if that entry is
                // absent, indexing it throws and the catch returns code "0".
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htblSetting["ConnectionString"], true);

                DataSet Objds = new DataSet();
                // Name passed for the loaded table; rows are read from Tables[0] by index, so this
                // name does not drive the mapping.
                string[] tableNames = { "ModuleMaster" };

                SpParameters objPara = new SpParameters(RdbmsType.SqlServer);
                objPara.Add("@studentid", DbType.Int32, objExamResultDetail.StudentID, ParameterDirection.Input);
                objPara.Add("@ModuleId", DbType.Int32, objExamResultDetail.ModuleId, ParameterDirection.Input);
                // The output parameters are filled by the procedure and read back only after
                // ExecuteDataSet has run.
                objPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleResultDetailStudentWise", Objds, tableNames, objPara);

                string strresponseCode = Convert.ToString(objPara.GetOutputParamValue("@Rcode"));
                string strresponseMessage = Convert.ToString(objPara.GetOutputParamValue("@Rmessage"));

                List<BO.ExamResultDetail> objExamResultDetailList = new List<BO.ExamResultDetail>();
                // Rows are mapped only when exactly one table was returned. Zero or two tables
                // leave the list empty while still passing on the procedure's code and message.
                if (Objds != null && Objds.Tables.Count == 1)
                {                   

                    foreach (DataRow row in Objds.Tables[0].Rows)
                    {
                        // Every column goes through Convert.ToString, so DBNull cells become empty
                        // strings rather than errors. A column missing from the result still
                        // throws and sends the call to the catch.
                        objExamResultDetailList.Add(new BO.ExamResultDetail
                        {
                            Question = Convert.ToString(row["Question"]),                          
                            Answeroption1 = Convert.ToString(row["AnswerOption1"]),
                            Answeroption2 = Convert.ToString(row["AnswerOption2"]),
                            Answeroption3 = Convert.ToString(row["AnswerOption3"]),
                            Answeroption4 = Convert.ToString(row["AnswerOption4"]),                          
                            CorrectOption = Convert.ToString(row["CorrectOption"]),
                            MySelectedOption = Convert.ToString(row["MySelectedOption"]),
                            CorrectAnswer = Convert.ToString(row["CorrectAnswer"]),
                            MySelectedAnswer = Convert.ToString(row["MySelectedAnswer"]),
                            QuestionImage = Convert.ToString(row["QuestionImage"]),
                            WebURL = Convert.ToString(row["WebURL"])
                        });
                    }
                }
                // RecordCount always equals the number of mapped rows, e.g. 10 returned rows give
                // RecordCount 10 and ten list entries.
                return new ResponseExamResultDetail
                {
                    responseCode = strresponseCode,
                    responseMessage = strresponseMessage,
                    responseObject = objExamResultDetailList,
                    RecordCount = objExamResultDetailList.Count,
                };
            }
            catch (Exception ex)
            {
                StackTrace objstk = new StackTrace();
                // Configuration, database and mapping failures all end here with the same code
                // "0"; RecordCount is left at its default.
                return new ResponseExamResultDetail
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }


        public ResponseExamResultDetail GetExamResultDetail(RequestExamResultDetail objExamResultDetail)
        {
            try
            {
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htblSetting["ConnectionString"], true);

                DataSet Objds = new DataSet();
                string[] tableNames = { "ModuleMaster" };

                SpParameters objPara = new SpParameters(RdbmsType.SqlServer);
                objPara.Add("@studentid", DbType.Int32, objExamResultDetail.StudentID, ParameterDirection.Input);
                objPara.Add("@ExamID", DbType.Int32, objExamResultDetail.ExamID, ParameterDirection.Input);
                objPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetExamResultDetailStudentWise", Objds, tableNames, objPara);

                string strresponseCode = Convert.ToString(objPara.GetOutputParamValue("@Rcode"));
                string strresponseMessage = Convert.ToString(objPara.GetOutputParamValue("@Rmessage"));

                List<BO.ExamResultDetail> objExamResultDetailList = new List<BO.ExamResultDetail>();
                // Same single-table rule as above: any other table count gives an empty list, not
                // an exception.
                if (Objds != null && Objds.Tables.Count == 1)
                {


                    foreach (DataRow row in Objds.Tables[0].Rows)
                    {
                        objExamResultDetailList.Add(new BO.ExamResultDetail
                        {
                            Question = Convert.ToString(row["Question"]),
                            Answeroption1 = Convert.ToString(row["AnswerOption1"]),
                            Answeroption2 = Convert.ToString(row["AnswerOption2"]),
                            Answeroption3 = Convert.ToString(row["AnswerOption3"]),
                            Answeroption4 = Convert.ToString(row["AnswerOption4"]),
                            CorrectOption = Convert.ToString(row["CorrectOption"]),
                            MySelectedOption = Convert.ToString(row["MySelectedOption"]),
                            CorrectAnswer = Convert.ToString(row["CorrectAnswer"]),
                            MySelectedAnswer = Convert.ToString(row["MySelectedAnswer"]),
                            QuestionImage = Convert.ToString(row["QuestionImage"]),
                            WebURL = Convert.ToString(row["WebURL"])
                        });
                    }
                }
                // The list is non-null on this path, so callers can read RecordCount and iterate
                // without a null check.
                return new ResponseExamResultDetail
                {
                    responseCode = strresponseCode,
                    responseMessage = strresponseMessage,
                    responseObject = objExamResultDetailList,
                    RecordCount = objExamResultDetailList.Count,
                };
            }
            catch (Exception ex)
            {
                StackTrace objstk = new StackTrace();
                return new ResponseExamResultDetail
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Quiz variant by module that also sends the request's Status and expects a SerialNo
        /// column in addition to the eleven columns mapped elsewhere.
        /// </summary>
        public ResponseExamResultDetail GetModuleResultDetailForQuiz(RequestExamResultDetail objExamResultDetail)
        {
            try
            {
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htblSetting["ConnectionString"], true);

                DataSet Objds = new DataSet();
                string[] tableNames = { "ModuleMaster" };

                SpParameters objPara = new SpParameters(RdbmsType.SqlServer);
                objPara.Add("@studentid", DbType.Int32, objExamResultDetail.StudentID, ParameterDirection.Input);
                objPara.Add("@ModuleId", DbType.Int32, objExamResultDetail.ModuleId, ParameterDirection.Input);
                // Status is passed to the procedure unchanged as a string; nothing here checks its
                // value.
                objPara.Add("@Status", DbType.String, objExamResultDetail.Status, ParameterDirection.Input);
                objPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleResultDetailStudentWiseForQuiz", Objds, tableNames, objPara);

                string strresponseCode = Convert.ToString(objPara.GetOutputParamValue("@Rcode"));
                string strresponseMessage = Convert.ToString(objPara.GetOutputParamValue("@Rmessage"));

                List<BO.ExamResultDetail> objExamResultDetailList = new List<BO.ExamResultDetail>();
                if (Objds != null && Objds.Tables.Count == 1)
                {

                    foreach (DataRow row in Objds.Tables[0].Rows)
                    {
                        // SerialNo is kept as text like the other fields, so a serial of 3 arrives
                        // as "3". List order follows the row order of the result table, not this
                        // value.
                        objExamResultDetailList.Add(new BO.ExamResultDetail
                        {
                            Question = Convert.ToString(row["Question"]),
                            Answeroption1 = Convert.ToString(row["AnswerOption1"]),
                            Answeroption2 = Convert.ToString(row["AnswerOption2"]),
                            Answeroption3 = Convert.ToString(row["AnswerOption3"]),
                            Answeroption4 = Convert.ToString(row["AnswerOption4"]),
                            CorrectOption = Convert.ToString(row["CorrectOption"]),
                            MySelectedOption = Convert.ToString(row["MySelectedOption"]),
                            CorrectAnswer = Convert.ToString(row["CorrectAnswer"]),
                            MySelectedAnswer = Convert.ToString(row["MySelectedAnswer"]),
                            QuestionImage = Convert.ToString(row["QuestionImage"]),
                            WebURL = Convert.ToString(row["WebURL"]),
                            SerialNo = Convert.ToString(row["SerialNo"])
                        });
                    }
                }
                // RecordCount matches the list length, including SerialNo rows, so it is 0
                // whenever the table count check failed.
                return new ResponseExamResultDetail
                {
                    responseCode = strresponseCode,
                    responseMessage = strresponseMessage,
                    responseObject = objExamResultDetailList,
                    RecordCount = objExamResultDetailList.Count,
                };
            }
            catch (Exception ex)
            {
                StackTrace objstk = new StackTrace();
                // RecordCount is left unset here; responseCode "0" and the null responseObject are
                // what mark the failure.
                return new ResponseExamResultDetail
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        #endregion
    }
}
