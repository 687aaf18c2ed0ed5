/*
 * Loads per-student mark summaries for teachers from SQL Server stored procedures, either for a
 * whole exam (keyed by exam id) or for one module (keyed by module id). Both methods follow the
 * same path. They read the connection string from application state, bind one input id plus the
 * @Rcode and @Rmessage output parameters, and fill a DataSet. They then copy each row of its
 * single table into a business object and wrap the list with the procedure's code and message. Any
 * exception becomes a response with code "0", the exception message and no list.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Data;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public class ExamMarksResult : Common
    {
        #region _getInstance
        /// <summary>
        /// Shared instance, created on the first read of _getInstance and then kept in this static
        /// field for the life of the AppDomain.
        /// </summary>
        static ExamMarksResult exammarksresult;
        public static ExamMarksResult _getInstance
        {
            get
            {
                // The first read creates the instance; every later read returns that same object.
                if (exammarksresult == null)
                {
                    exammarksresult = new ExamMarksResult();
                }
                return exammarksresult;
            }
        }
        #endregion

        #region objExamMarksResultList
        /// <summary>
        /// Not used by either method; each call builds and returns its own list.
        /// </summary>
        List<BusinessLayer.VALRIVEX.BO.ExamMarksResult> objExamMarksResultList
        {
            get;
            set;
        }
        #endregion

        #region  GetExamwiseResultForTeacher
        public ResponseExamMarksResult GetExamwiseResultForTeacher(RequestExamMarksResult objRequestExamMarksResult)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                // The connection string comes from the "Setting" hashtable held in HttpContext
                // application state. Outside a web request HttpContext.Current is null, so this
                // line throws and the catch turns that into a code "0" response.
                CommandExecutor cmdExec = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]
                    , true);
                DataSet dsResult = new DataSet();
                // Only one result table is expected, and rows are later read by index from
                // Tables[0] rather than by this name.
                string[] tablenames = { "ModuleMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@ExamID", DbType.Int32, objRequestExamMarksResult.ExamID, ParameterDirection.Input);
                // Both output parameters are read back only after ExecuteDataSet has run the
                // procedure.
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_ExamwiseResultForTeacher", dsResult, tablenames, objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                // The business type shares this class's name, so it is written out in full; the
                // simple name would resolve to this API class.
                List<BusinessLayer.VALRIVEX.BO.ExamMarksResult> objExamMarksResultList = new List<BusinessLayer.VALRIVEX.BO.ExamMarksResult>();
                // If the procedure returns no table or more than one, this block is skipped. The
                // response then still carries the procedure's code and message, with an empty
                // list.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow drModuleList in dsResult.Tables[0].Rows)
                    {
                        // Integer columns go through Convert.ToInt32, which throws on DBNull, so a
                        // single null mark or id sends the whole call into the catch. Text columns
                        // turn DBNull into an empty string.
                        objExamMarksResultList.Add(new BusinessLayer.VALRIVEX.BO.ExamMarksResult
                        {
                            TotalMark = Convert.ToInt32(drModuleList["TotalQuestionMarks"]),
                            ScoreMarks = Convert.ToInt32(drModuleList["Marks"]),
                            StudentId = Convert.ToInt32(drModuleList["StudentId"]),
                            StudentName = Convert.ToString(drModuleList["StudentName"]),
                            Class = Convert.ToString(drModuleList["ClassMasterName"]),
                            Section = Convert.ToString(drModuleList["SectionName"]),
                            EnrollmentNo = Convert.ToString(drModuleList["EnrollmentNo"])
                        });
                    }
                 }
                var _examresult = new ResponseExamMarksResult
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objExamMarksResultList
                };
                return _examresult;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures are returned rather than thrown: code "0", the exception text and a
                // null list, so callers must check responseObject for null before reading it.
                return new ResponseExamMarksResult
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        #endregion

        #region  GetModulewiseResultForTeacher
        /// <summary>
        /// Same flow as GetExamwiseResultForTeacher, but filtered by ModuleId through
        /// SP_ModulewiseResultForTeacher. The row mapping is identical, so both procedures must
        /// return the same column names (TotalQuestionMarks, Marks, StudentId, StudentName,
        /// ClassMasterName, SectionName, EnrollmentNo).
        /// </summary>
        public ResponseExamMarksResult GetModulewiseResultForTeacher(RequestExamMarksResult objRequestExamMarksResult)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]
                    , true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "ModuleMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@ModuleId", DbType.Int32, objRequestExamMarksResult.ModuleId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_ModulewiseResultForTeacher", dsResult, tablenames, objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.ExamMarksResult> objExamMarksResultList = new List<BusinessLayer.VALRIVEX.BO.ExamMarksResult>();
                // Same single-table guard: any other table count leaves the list empty while the
                // procedure's code and message are still returned.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow drModuleList in dsResult.Tables[0].Rows)
                    {
                        objExamMarksResultList.Add(new BusinessLayer.VALRIVEX.BO.ExamMarksResult
                        {
                            TotalMark = Convert.ToInt32(drModuleList["TotalQuestionMarks"]),
                            ScoreMarks = Convert.ToInt32(drModuleList["Marks"]),
                            StudentId = Convert.ToInt32(drModuleList["StudentId"]),
                            StudentName = Convert.ToString(drModuleList["StudentName"]),
                            Class = Convert.ToString(drModuleList["ClassMasterName"]),
                            Section = Convert.ToString(drModuleList["SectionName"]),
                            EnrollmentNo = Convert.ToString(drModuleList["EnrollmentNo"])
                        });
                    }
                }
                var _modulemarksresult = new ResponseExamMarksResult
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objExamMarksResultList
                };
                return _modulemarksresult;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On error the list is null here, not empty, unlike the guarded success path
                // above.
                return new ResponseExamMarksResult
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
