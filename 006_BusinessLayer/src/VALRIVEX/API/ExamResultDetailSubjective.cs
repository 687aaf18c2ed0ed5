/*
 * Fetches one student's per-question results for a subjective module, given the student id and the
 * module id. Each row returned by SP_GetModuleResultDetailStudentWiseSubjective is mapped into the
 * question text, the student's answer, image and web URL strings, the maximum and obtained marks,
 * and the checker's comment. The response carries the procedure's @Rcode and @Rmessage, the list
 * and its count. Any exception yields code "0" with the exception message and no list. The one
 * instance is created lazily through _getInstance.
 */
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Data;
using dal;
using BusinessLayer.CommonClass;

namespace BusinessLayer.VALRIVEX.API
{
    public class ExamResultDetailSubjective : Common
    {
        #region _getInstance
        /// <summary>
        /// Shared instance, created on the first read of _getInstance and reused by every later
        /// read.
        /// </summary>
        static ExamResultDetailSubjective examresultdetailsubjective;
        public static ExamResultDetailSubjective _getInstance
        {

            get
            {

                if (examresultdetailsubjective == null)
                {

                    examresultdetailsubjective = new ExamResultDetailSubjective();
                }

                return examresultdetailsubjective;
            }

        }
        #endregion

        #region objExamResultDetailSubjectiveList
        List<BusinessLayer.VALRIVEX.BO.ExamResultDetailSubjective> objExamResultDetailSubjectiveList
        {
            get;
            set;
        }
        #endregion

        #region  GetModuleResultDetailSubjective
        public ResponseExamResultDetailSubjective GetModuleResultDetailSubjective(RequestExamResultDetailSubjective objRequestExamResultDetailSubjective)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                // The connection string is read from the "Setting" hashtable in application state,
                // so this needs a live HttpContext; without one the call ends in the catch.
                CommandExecutor cmdExec = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "ModuleMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@studentid", DbType.Int32, objRequestExamResultDetailSubjective.StudentID, ParameterDirection.Input);
                objSpPara.Add("@ModuleId", DbType.Int32, objRequestExamResultDetailSubjective.ModuleId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleResultDetailStudentWiseSubjective", dsResult, tablenames, objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                // Written with its full namespace because the business type has the same name as
                // this API class.
                List<BusinessLayer.VALRIVEX.BO.ExamResultDetailSubjective> objExamResultDetailSubjectiveList = new List<BusinessLayer.VALRIVEX.BO.ExamResultDetailSubjective>();
                // Only a result with exactly one table is mapped; otherwise the list stays empty
                // and RecordCount below is 0.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow drModuleList in dsResult.Tables[0].Rows)
                    {
                        // QuestionMark and QuestionObtainMark use Convert.ToInt32, so a row whose
                        // MarksObtained is null throws and turns the whole call into an error
                        // response. Text columns such as an absent QuestionImage become empty
                        // strings.
                        objExamResultDetailSubjectiveList.Add(new BusinessLayer.VALRIVEX.BO.ExamResultDetailSubjective
                        {
                            Question = Convert.ToString(drModuleList["Question"]),
                            MySelectedAnswer = Convert.ToString(drModuleList["MySelectedAnswer"]),
                            QuestionImage = Convert.ToString(drModuleList["QuestionImage"]),
                            WebURL = Convert.ToString(drModuleList["WebURL"]),
                            QuestionMark = Convert.ToInt32(drModuleList["QuestionMarks"]),
                            QuestionObtainMark = Convert.ToInt32(drModuleList["MarksObtained"]),
                            CheckerComment = Convert.ToString(drModuleList["CheckerComment"])
                        });
                    }
                }
                // RecordCount mirrors the list size, so it is 0 both when the procedure returned
                // no rows and when the table guard was not met.
                var _examresultdetailsubjectivemodulewise = new ResponseExamResultDetailSubjective
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objExamResultDetailSubjectiveList,
                    RecordCount = objExamResultDetailSubjectiveList.Count
                };
                return _examresultdetailsubjectivemodulewise;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure RecordCount is not set and responseObject is null, so callers should
                // test the code or the object before using the count.
                return new ResponseExamResultDetailSubjective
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
