/*
 * Reads a student's summary exam results for one module from SQL Server stored procedures and
 * returns them in a ResponseExamResult. Each method builds a CommandExecutor from the connection
 * string kept in application state. It passes the student and module IDs plus two output
 * parameters, fills a DataSet, then copies the single result table row by row into BO.ExamResult
 * objects. The procedure's output code and message become the response code and message, while any
 * exception yields code "0", the exception message and a null list. GetExamResultForQuiz follows
 * the same path but calls its own procedure and maps four more columns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Keeps no data between calls: both methods build their command, parameters and DataSet as
    /// locals, so calls do not share results through the instance.
    /// </summary>
    public class ExamResult : Common
    {
        #region Constructors

        public ExamResult()
        {

        }

        #endregion

        #region"     Singleton Instance Creation                                     "
        private static ExamResult examresult;
        /// <summary>
        /// Creates the instance on first read and returns that same one afterwards; the public
        /// constructor still allows separate instances to be made.
        /// </summary>
        public static ExamResult _getInstance
        {
            get
            {
                if (examresult == null)
                {
                    examresult = new ExamResult();
                }
                return examresult;
            }
        }
        #endregion

        #region"     Properties                                                      "
        private List<BO.ExamResult> objExamResultList { get; set; }

        #endregion

        #region"      Methods                                                        "

        public ResponseExamResult GetExamResult(RequestExamResult objExamResult)
        {
            try
            {
                // If application state has no "Setting" entry, indexing the null Hashtable throws;
                // the catch below then reports it as code "0".
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htblSetting["ConnectionString"], true);

                DataSet Objds = new DataSet();
                // Name passed for the loaded table; the loop below reads the table by index, so
                // the mapping does not depend on this name.
                string[] tableNames = { "ModuleMaster" };

                SpParameters objPara = new SpParameters(RdbmsType.SqlServer);
                objPara.Add("@studentid", DbType.Int32, objExamResult.StudentID, ParameterDirection.Input);
                objPara.Add("@ModuleId", DbType.Int32, objExamResult.ModuleId, ParameterDirection.Input);
                // @Rcode and @Rmessage are filled by the procedure and are read only after
                // ExecuteDataSet returns.
                objPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetExamResult", Objds, tableNames, objPara);

                // The Int16 code is turned into a string, so a procedure result of 1 becomes "1".
                string strresponseCode = Convert.ToString(objPara.GetOutputParamValue("@Rcode"));
                string strresponseMessage = Convert.ToString(objPara.GetOutputParamValue("@Rmessage"));

                List<BO.ExamResult> objExamResultList = new List<BO.ExamResult>();
                // Rows are mapped only when exactly one result table came back. With none or with
                // several, the list stays empty but the procedure's code and message are still
                // returned, so an empty list is not by itself an error.
                if (Objds != null && Objds.Tables.Count == 1)
                {                   


                    foreach (DataRow row in Objds.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws on a DBNull or non-numeric cell, and a missing
                        // column throws too, so one bad row sends the whole call to the catch and
                        // no partial list is returned.
                        objExamResultList.Add(new BO.ExamResult
                        {
                            TotalQuestion = Convert.ToInt32(row["TotalQuestion"]),
                            AttempedQuestion = Convert.ToInt32(row["AttempedQuestion"]),
                            SkippedQuestion = Convert.ToInt32(row["SkippedQuestion"]),
                            RightQuestion = Convert.ToInt32(row["RightQuestion"]),
                            WrongQuestion = Convert.ToInt32(row["WrongQuestion"]),
                            Score = Convert.ToInt32(row["Score"]),
                            ModuleType = Convert.ToInt32(row["ModuleType"])
                        });
                    }
                }
                // On this path responseObject is never null, even when no rows matched.
                return new ResponseExamResult
                {
                    responseCode = strresponseCode,
                    responseMessage = strresponseMessage,
                    responseObject = objExamResultList
                };
            }
            catch (Exception ex)
            {
                StackTrace objstk = new StackTrace();
                // Configuration, database and column-mapping failures all arrive here and share
                // code "0"; only ex.Message tells them apart.
                return new ResponseExamResult
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }


        /// <summary>
        /// Same flow as GetExamResult, but against dbo.SP_GetExamResultForQuiz, whose single result
        /// table must also carry isQualified, description, titleMessage and Image.
        /// </summary>
        public ResponseExamResult GetExamResultForQuiz(RequestExamResult objExamResult)
        {
            try
            {
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor((string)htblSetting["ConnectionString"], true);

                DataSet Objds = new DataSet();
                string[] tableNames = { "ModuleMaster" };

                SpParameters objPara = new SpParameters(RdbmsType.SqlServer);
                objPara.Add("@studentid", DbType.Int32, objExamResult.StudentID, ParameterDirection.Input);
                objPara.Add("@ModuleId", DbType.Int32, objExamResult.ModuleId, ParameterDirection.Input);
                objPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);



                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SP_GetExamResultForQuiz", Objds, tableNames, objPara);

                string strresponseCode = Convert.ToString(objPara.GetOutputParamValue("@Rcode"));
                string strresponseMessage = Convert.ToString(objPara.GetOutputParamValue("@Rmessage"));

                List<BO.ExamResult> objExamResultList = new List<BO.ExamResult>();
                if (Objds != null && Objds.Tables.Count == 1)
                {


                    foreach (DataRow row in Objds.Tables[0].Rows)
                    {
                        // Convert.ToString turns DBNull into an empty string, so null description,
                        // title or image cells do not fail; isQualified is read as Int16 and, like
                        // the numeric columns, throws on DBNull.
                        objExamResultList.Add(new BO.ExamResult
                        {
                            TotalQuestion = Convert.ToInt32(row["TotalQuestion"]),
                            AttempedQuestion = Convert.ToInt32(row["AttempedQuestion"]),
                            SkippedQuestion = Convert.ToInt32(row["SkippedQuestion"]),
                            RightQuestion = Convert.ToInt32(row["RightQuestion"]),
                            WrongQuestion = Convert.ToInt32(row["WrongQuestion"]),
                            Score = Convert.ToInt32(row["Score"]),
                            ModuleType = Convert.ToInt32(row["ModuleType"]),
                            IsQualified = Convert.ToInt16(row["isQualified"]),
                            Description = Convert.ToString(row["description"]),
                            TitleMessage = Convert.ToString(row["titleMessage"]),
                            Image = Convert.ToString(row["Image"])
                        });
                    }
                }
                return new ResponseExamResult
                {
                    responseCode = strresponseCode,
                    responseMessage = strresponseMessage,
                    responseObject = objExamResultList
                };
            }
            catch (Exception ex)
            {
                StackTrace objstk = new StackTrace();
                return new ResponseExamResult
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
