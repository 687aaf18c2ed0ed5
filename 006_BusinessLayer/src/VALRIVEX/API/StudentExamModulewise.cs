/*
 * Supports a teacher's checking of module answers with three calls: list the students to check for
 * a module, save marks and comments for a batch of questions, and finalize one student's module.
 * Each method reads the connection string from application state, calls one stored procedure and
 * returns its @Rcode and @Rmessage; only the listing call fills responseObject. The save and
 * finalize calls also send the user id and the value from CommonMethods.GetIPAddress. The save
 * call passes its rows as one table-valued parameter. Every method catches exceptions and returns
 * code "0" with the exception message and a null object.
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
    public class StudentExamModulewise : Common
    {
        #region _getInstance
        /// <summary>
        /// Shared instance, created on the first read of _getInstance and reused afterwards.
        /// </summary>
        static StudentExamModulewise studentexammodulewise;
        public static StudentExamModulewise _getInstance
        {
            get
            {
                if (studentexammodulewise == null)
                {
                    studentexammodulewise = new StudentExamModulewise();
                }
                return studentexammodulewise;
            }
        }
        #endregion

        #region objStudentExamModulewiseDetailList
        /// <summary>
        /// Not used by the listing call, which builds its own list.
        /// </summary>
        List<BusinessLayer.VALRIVEX.BO.StudentExamModulewise> objStudentExamModulewiseDetailList
        {
            get;
            set;
        }
        #endregion

        #region  GetStudentListExamModuleWiseForChecking
        public ResponseStudentExamModulewise GetStudentListExamModuleWiseForChecking(RequestStudentExamModulewise objRequestStudentExamModulewise)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                // Connection string from the "Setting" hashtable in application state; without a
                // current HttpContext the call fails into the catch.
                CommandExecutor cmdExec = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "ModuleMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                // The list is keyed only by module id; no student or teacher filter is sent.
                objSpPara.Add("@ModuleId", DbType.Int32, objRequestStudentExamModulewise.ModuleId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStudentListExamModuleWiseForChecking", dsResult, tablenames, objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                // Full namespace is needed because the business type shares this class's name.
                List<BusinessLayer.VALRIVEX.BO.StudentExamModulewise> objStudentExamModulewiseDetailList = new List<BusinessLayer.VALRIVEX.BO.StudentExamModulewise>();
                // Rows are mapped only when exactly one table comes back; otherwise the list is
                // empty and RecordCount is 0.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (DataRow drModuleList in dsResult.Tables[0].Rows)
                    {
                        // The student id is taken from the StudentMasterId column, and RollNo and
                        // EnrollmentNo are kept as text. A null in any text column becomes an
                        // empty string, while a null StudentMasterId makes Convert.ToInt32 throw.
                        objStudentExamModulewiseDetailList.Add(new BusinessLayer.VALRIVEX.BO.StudentExamModulewise
                        {
                            StudentId = Convert.ToInt32(drModuleList["StudentMasterId"]),
                            StudentName = Convert.ToString(drModuleList["StudentName"]),
                            ClassName = Convert.ToString(drModuleList["ClassName"]),
                            Section = Convert.ToString(drModuleList["Section"]),
                            EnrollmentNo = Convert.ToString(drModuleList["EnrollmentNo"]),
                            RollNo = Convert.ToString(drModuleList["RollNo"])
                        });
                    }
                }
                // RecordCount equals the number of mapped rows.
                var _studentexammodulewise = new ResponseStudentExamModulewise
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objStudentExamModulewiseDetailList,
                    RecordCount = objStudentExamModulewiseDetailList.Count
                };
                return _studentexammodulewise;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseStudentExamModulewise
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        #endregion

        #region FinalizeModuleChecking
        /// <summary>
        /// Records that checking is finished for one student in one module through
        /// SP_FinalizeModuleChecking. The outcome is carried only by the procedure's code and
        /// message.
        /// </summary>
        public ResponseStudentExamModulewise FinalizeModuleChecking(RequestStudentExamModulewise objRequestStudentExamModulewise)
        {
            // Declared before the try so the success path can assign it and fall through to the
            // final return.
            ResponseStudentExamModulewise _ResponseStudentExamModulewise = null;
            try
            {
                Hashtable objHT = new Hashtable();
                CommandExecutor objCmdExe = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]
                    , true);
                DataSet dsResult = new DataSet();
                string[] tablename = { "ModuleCheckingFinalize" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@StudentId", DbType.Int32, objRequestStudentExamModulewise.StudentId, ParameterDirection.Input);
                objSpPara.Add("@ModuleId", DbType.String, objRequestStudentExamModulewise.ModuleId, ParameterDirection.Input);
                objSpPara.Add("@InsertedUserID", DbType.String, objRequestStudentExamModulewise.InsertedUserID, ParameterDirection.Input);
                // The value returned by CommonMethods.GetIPAddress is sent alongside the user id
                // with each finalize.
                objSpPara.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Run through ExecuteDBQuery rather than ExecuteDataSet; only the two output
                // parameters are read afterwards.
                objCmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "SP_FinalizeModuleChecking", objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                _ResponseStudentExamModulewise = new ResponseStudentExamModulewise();
                _ResponseStudentExamModulewise.responseCode = strRCode;
                _ResponseStudentExamModulewise.responseMessage = strRMessage;
                // This action returns no data, so callers read only the code and message.
                _ResponseStudentExamModulewise.responseObject = null;
            }
            catch (Exception ex)
            {
                _ResponseStudentExamModulewise = new ResponseStudentExamModulewise();
                _ResponseStudentExamModulewise.responseCode = "0";
                _ResponseStudentExamModulewise.responseMessage = ex.Message;
                _ResponseStudentExamModulewise.responseObject = null;
                return _ResponseStudentExamModulewise;
            }
            return _ResponseStudentExamModulewise;
        }
        #endregion

        #region CheckModuleQuestion
        /// <summary>
        /// Saves a teacher's marks, comments and answers for many questions in a single procedure
        /// call by sending them to SP_CheckQuestionModuleStudentwise as one structured parameter.
        /// </summary>
        public ResponseStudentExamModulewise CheckModuleQuestion(RequestStudentExamModulewise objRequestStudentExamModulewise)
        {
            ResponseStudentExamModulewise _ResponseStudentExamModulewise = null;
            try
            {
                Hashtable objHT = new Hashtable();
                CommandExecutor objCmdExe = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]
                    , true);
                DataSet dsResult = new DataSet();
                string[] tablename = { "Question" };
                // Columns are added without a type, so each holds strings. SQL Server matches
                // table-valued parameter columns by position, so this order (QuestionId,
                // QuestionMark, StudentId, CheckerComment, CheckerAnswer) must match the table
                // type the procedure declares.
                DataTable dtExcelData = new DataTable();
                dtExcelData.Columns.Add("QuestionId");
                dtExcelData.Columns.Add("QuestionMark");
                dtExcelData.Columns.Add("StudentId");
                dtExcelData.Columns.Add("CheckerComment");
                dtExcelData.Columns.Add("CheckerAnswer");

                // One table row is added per item; for example, three items give a three-row table
                // sent in one call. An empty list sends an empty table, and a null lstExcel throws
                // here, which the catch returns as code "0".
                foreach (ExcelCheckModule dcSubInItem in objRequestStudentExamModulewise.lstExcel)
                {
                    dtExcelData.Rows.Add(dcSubInItem.QuestionId, dcSubInItem.QuestionMark, dcSubInItem.StudentId, dcSubInItem.CheckerComment, dcSubInItem.CheckerAnswer);
                }
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured is used because the DbType enumeration has no
                // table-valued type.
                objSpPara.AddSQL("@lstExcel", SqlDbType.Structured, dtExcelData, ParameterDirection.Input);
                objSpPara.Add("@InsertedUserID", DbType.String, objRequestStudentExamModulewise.InsertedUserID, ParameterDirection.Input);
                objSpPara.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "SP_CheckQuestionModuleStudentwise", objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                _ResponseStudentExamModulewise = new ResponseStudentExamModulewise();
                _ResponseStudentExamModulewise.responseCode = strRCode;
                _ResponseStudentExamModulewise.responseMessage = strRMessage;
                // No data comes back from this save; the code and message alone report the result.
                _ResponseStudentExamModulewise.responseObject = null;
            }
            catch (Exception ex)
            {
                _ResponseStudentExamModulewise = new ResponseStudentExamModulewise();
                _ResponseStudentExamModulewise.responseCode = "0";
                _ResponseStudentExamModulewise.responseMessage = ex.Message;
                _ResponseStudentExamModulewise.responseObject = null;
                return _ResponseStudentExamModulewise;
            }
            return _ResponseStudentExamModulewise;
        }
        #endregion
    }
}
