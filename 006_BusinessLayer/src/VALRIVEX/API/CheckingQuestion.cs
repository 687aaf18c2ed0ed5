/*
 * Fetches the questions of one module for one student, with the student's answer, marks and
 * checker feedback, by calling a stored procedure and mapping its rows into CheckingQuestion
 * business objects. It follows the same steps as the other API classes: connection string from the
 * application's "Setting" hashtable, a CommandExecutor run, @Rcode and @Rmessage copied to the
 * response, and exceptions turned into code "0". The class derives from Common and exposes one
 * shared instance through _getInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System.Web;
using System.Diagnostics;

namespace BusinessLayer.VALRIVEX.API
{
    public class CheckingQuestion : Common
    {
        #region Singelton
        private static CheckingQuestion checkingquestion = null;
        public static CheckingQuestion _getInstance
        {
            get
            {
                if (checkingquestion == null)
                {
                    checkingquestion = new CheckingQuestion();
                }
                return checkingquestion;
            }
        }

        #endregion

        /// <summary>
        /// List stored on the shared singleton; each call builds its results in a local list
        /// instead, so overlapping requests do not share it.
        /// </summary>
        List<VALRIVEX.BO.CheckingQuestion> objCheckingQuestionDetailList
        {
            get;
            set;
        }

        /// <summary>
        /// RecordCount is the size of the mapped list rather than the raw table's row count, so the
        /// two always agree in the returned response.
        /// </summary>
        public ResponseCheckingQuestion GetQuestionListModuleStudentWiseForChecking(RequestCheckingQuestion objRequestCheckingQuestion)
        {
            try
            {
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                string[] tableList = new string[] { "ModuleMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@studentid", DbType.Int32, objRequestCheckingQuestion.StudentID, ParameterDirection.Input);
                spParameters.Add("@ModuleId", DbType.Int32, objRequestCheckingQuestion.ModuleId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetQuestionListModuleStudentWiseForChecking", dsResultList, tableList, spParameters);

                #region Get Output Parameter
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                #endregion
                List<VALRIVEX.BO.CheckingQuestion> objCheckingQuestionDetailList = new List<VALRIVEX.BO.CheckingQuestion>();

                if (dsResultList != null)
                {
                    // Rows are mapped only when exactly one result set comes back; zero tables, or
                    // two or more, give an empty list with RecordCount 0 while the procedure's
                    // code and message still pass through.
                    if (dsResultList.Tables.Count == 1)
                    {
                        foreach (DataRow row in dsResultList.Tables[0].Rows)
                        {
                            // QuestionId, QuestionMarks and MarksObtained go through
                            // Convert.ToInt32, so a DBNull in any of them throws
                            // InvalidCastException and the whole call returns code "0" with no
                            // rows, whereas the string columns turn DBNull into an empty string.
                            // The MarksObtained column fills the ObtainMarks property.
                            objCheckingQuestionDetailList.Add(new VALRIVEX.BO.CheckingQuestion()
                            {
                                QuestionId = Convert.ToInt32(row["QuestionId"]),
                                Question = Convert.ToString(row["Question"]),
                                QuestionImage = Convert.ToString(row["QuestionImage"]),
                                QuestionMarks = Convert.ToInt32(row["QuestionMarks"]),
                                Answer = Convert.ToString(row["Answer"]),
                                ObtainMarks = Convert.ToInt32(row["MarksObtained"]),
                                CheckedAnswer = Convert.ToString(row["CheckedAnswer"]),
                                CheckerComment = Convert.ToString(row["CheckerComment"])
                            });
                        }
                    }
                }

                return new ResponseCheckingQuestion()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objCheckingQuestionDetailList,
                    RecordCount = objCheckingQuestionDetailList.Count
                };

            }
            catch (Exception ex)
            {

                StackTrace trace = new StackTrace();


                // The error response carries a null responseObject and leaves RecordCount unset.
                return new ResponseCheckingQuestion()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

    }
}
