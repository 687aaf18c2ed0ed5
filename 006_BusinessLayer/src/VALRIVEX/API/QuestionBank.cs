/*
 * Wraps four SQL Server stored procedures for a question bank and returns each outcome as a
 * ResponseQuestionBank holding the procedure's @Rcode and @Rmessage output values. Three write
 * calls run through ExecuteDBQuery and return a one-item list whose QuestionBankId is the response
 * code turned into a number. The list call reads one result table into full question objects. Bulk
 * import packs its rows into a DataTable sent as a table-valued parameter. Each method takes its
 * connection string from the current HTTP request's application state and turns any exception into
 * code "0" with the exception message and a null object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public class QuestionBank
    {
        private static QuestionBank questionbank;
        /// <summary>
        /// Lazy singleton with no lock. Two first requests at once can each build an instance. Each
        /// method builds its list in a local, so callers of the single instance share no per-call
        /// state.
        /// </summary>
        public static QuestionBank _getInstance
        {
            get
            {
                if (questionbank == null)
                {
                    questionbank = new QuestionBank();
                }
                return questionbank;
            }
        }
        //Object Creation
        private List<BO.QuestionBank> objQuestionBankList
        {
            get;
            set;
        }
        public ResponseQuestionBank SaveUpdateQuestionBank(BO.QuestionBank objQuestionbank)
        {
            ResponseQuestionBank objResponse = null;
            try
            {
                //Declaration
                Hashtable htSetting = new Hashtable();
                //connection Object
                CommandExecutor DBGetDataSet = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] arrtableName = { "QuestionMaster" };
                //parameters at data access layer
                SpParameters par = new SpParameters(RdbmsType.SqlServer);
                // QuestionBankId is the only input typed Int32 here. The class, subject and user
                // ids go as strings, so SQL Server converts them to the procedure's parameter
                // types.
                par.Add("@QuestionBankId", DbType.Int32, objQuestionbank.QuestionBankId, ParameterDirection.Input);
                par.Add("@Question", DbType.String, objQuestionbank.Question, ParameterDirection.Input);
                par.Add("@ClassId", DbType.String, (objQuestionbank.ClassId), ParameterDirection.Input);
                par.Add("@SubjectId", DbType.String, objQuestionbank.SubjectId, ParameterDirection.Input);
                par.Add("@AnswerOption1", DbType.String, (objQuestionbank.AnswerOption1), ParameterDirection.Input);
                par.Add("@AnswerOption2", DbType.String, (objQuestionbank.AnswerOption2), ParameterDirection.Input);
                par.Add("@AnswerOption3", DbType.String, (objQuestionbank.AnswerOption3), ParameterDirection.Input);
                par.Add("@AnswerOption4", DbType.String, (objQuestionbank.AnswerOption4), ParameterDirection.Input);
                par.Add("@CorrectOption", DbType.String, (objQuestionbank.CorrectOption), ParameterDirection.Input);
                par.Add("@QuestionImage", DbType.String, (objQuestionbank.QuestionImage), ParameterDirection.Input);               
                par.Add("@InsertedUserID", DbType.String, objQuestionbank.InsertedUserID, ParameterDirection.Input);
                par.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                //Query Executioner & return Object
                DBGetDataSet.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateQuestionBank", par);
                string responseCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                List<BO.QuestionBank> objQuestionBankList = new List<BO.QuestionBank>();

                // Example: an @Rcode of 15 gives responseCode "15" and one item with
                // QuestionBankId 15. If the code text is not numeric, Convert.ToInt32 throws and
                // the catch reports "0", even though the procedure has already run.
                objQuestionBankList.Add(new BO.QuestionBank()
                {
                    QuestionBankId = Convert.ToInt32(responseCode),
                });
                objResponse = new ResponseQuestionBank();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMsg;
                objResponse.responseObject = objQuestionBankList;
            }
            catch (Exception ex)
            {
                // Failures carry no list, so callers must test responseObject for null before
                // reading the id.
                objResponse = new ResponseQuestionBank();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


        /// <summary>
        /// Bulk-loads questions from objQuestionbank.lstExcel in one procedure call. A null list
        /// throws in the foreach and is reported through the catch, while an empty list sends an
        /// empty table.
        /// </summary>
        public ResponseQuestionBank ImportQuestionBank(BO.QuestionBank objQuestionbank)
        {
            ResponseQuestionBank objResponse = null;
            try
            {
                //Declaration
                Hashtable htSetting = new Hashtable();
                //connection Object
                CommandExecutor DBGetDataSet = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] arrtableName = { "QuestionBank" };
                // Columns added without a type default to string. SQL Server matches table-valued
                // parameter columns by position, so this order must match the table type the
                // procedure declares. Rows name the class and subject rather than giving their
                // ids.
                DataTable dt = new DataTable();
                dt.Columns.Add("Question");
                dt.Columns.Add("ClassName");
                dt.Columns.Add("SubjectName");
                dt.Columns.Add("AnswerOption1");
                dt.Columns.Add("AnswerOption2");
                dt.Columns.Add("AnswerOption3");
                dt.Columns.Add("AnswerOption4");
                dt.Columns.Add("CorrectOption");

                foreach (var objExcel in objQuestionbank.lstExcel)
                {
                    // Values are added by position, in the same order as the columns above. There
                    // is no image column, so no image value is sent on this path.
                    dt.Rows.Add(objExcel.Question, objExcel.ClassName, objExcel.SubjectName, objExcel.AnswerOption1, 
                        objExcel.AnswerOption2, objExcel.AnswerOption3, objExcel.AnswerOption4, objExcel.CorrectOption);
                }

                //parameters at data access layer
                SpParameters par = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used instead of Add because a table-valued parameter needs
                // SqlDbType.Structured, which has no DbType counterpart.
                par.AddSQL("@lstExcel", SqlDbType.Structured,dt, System.Data.ParameterDirection.Input);               
                par.Add("@InsertedUserID", DbType.String, objQuestionbank.InsertedUserID, ParameterDirection.Input);
                par.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                //Query Executioner & return Object
                DBGetDataSet.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportQuestionBank", par);
                // As in the single save, the response code becomes the only item's QuestionBankId,
                // so an import returns no per-row ids.
                string responseCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                List<BO.QuestionBank> objQuestionBankList = new List<BO.QuestionBank>();

                objQuestionBankList.Add(new BO.QuestionBank()
                {
                    QuestionBankId = Convert.ToInt32(responseCode),
                });
                objResponse = new ResponseQuestionBank();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMsg;
                objResponse.responseObject = objQuestionBankList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseQuestionBank();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs the list procedure chosen by Action and passes the question, class, subject and
        /// module ids as Int32. Rows are mapped only when exactly one table comes back; otherwise
        /// the list is empty.
        /// </summary>
        public ResponseQuestionBank GetDeleteQuestionListofBank(BO.QuestionBank objQuestionbank)
        {
            try
            {
                Hashtable htSetting = new Hashtable();
                CommandExecutor DBGetDataSet = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                String[] arrtableName = { "QuestionMaster" };
                SpParameters par = new SpParameters(RdbmsType.SqlServer);
                par.Add("@Action", DbType.String, objQuestionbank.Action, ParameterDirection.Input);
                par.Add("@QuestionBankId", DbType.Int32, objQuestionbank.QuestionBankId, ParameterDirection.Input);
                par.Add("@ClassId", DbType.Int32, objQuestionbank.ClassId, ParameterDirection.Input);
                par.Add("@SubjectId", DbType.Int32, objQuestionbank.SubjectId, ParameterDirection.Input);
                par.Add("@moduleid", DbType.Int32, objQuestionbank.ModuleId, ParameterDirection.Input);
                par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                DBGetDataSet.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelQuestionListFromBank", ds, arrtableName, par);
                string responseCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                List<BO.QuestionBank> objQuestionBankList = new List<BO.QuestionBank>();

                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // Database column names differ from the object's: SubjectMasterID,
                        // ClassMasterId and ClassMasterName feed SubjectId, ClassId and ClassName.
                        // A DBNull in an Int32 column such as BranchId throws, and the caller gets
                        // the catch response instead of a partial list.
                        objQuestionBankList.Add(new BO.QuestionBank()
                        {
                            QuestionBankId = Convert.ToInt32(dr["QuestionBankId"]),
                            Question = Convert.ToString(dr["Question"]),
                            AnswerOption1 = Convert.ToString(dr["AnswerOption1"]),
                            AnswerOption2 = Convert.ToString(dr["AnswerOption2"]),
                            AnswerOption3 = Convert.ToString(dr["AnswerOption3"]),
                            AnswerOption4 = Convert.ToString(dr["AnswerOption4"]),
                            CorrectOption = Convert.ToString(dr["CorrectOption"]),
                            SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                            ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            QuestionImage = Convert.ToString(dr["QuestionImage"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"])

                        });
                    }

                }
                // Success returns the procedure's code and message as strings together with the
                // list, which may be empty.
                return new ResponseQuestionBank()
                {
                    responseCode = responseCode,
                    responseMessage = responseMsg,
                    responseObject = objQuestionBankList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseQuestionBank()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }


        /// <summary>
        /// Sends a set of bank question ids and a module id to the import procedure, both as
        /// strings. The ids travel as one string value, so the procedure decides how they are
        /// split.
        /// </summary>
        public ResponseQuestionBank ImportFromQuestionBank(BO.QuestionBank objQuestionbank)
        {
            ResponseQuestionBank objResponse = null;
            try
            {
                //Declaration
                Hashtable htSetting = new Hashtable();
                //connection Object
                CommandExecutor DBGetDataSet = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] arrtableName = { "QuestionMaster" };
                //parameters at data access layer
                SpParameters par = new SpParameters(RdbmsType.SqlServer);
                par.Add("@QuestionBankIdList", DbType.String, (objQuestionbank.QuestionBankIdList), ParameterDirection.Input);
                par.Add("@ModuleId", DbType.String, (objQuestionbank.ModuleId), ParameterDirection.Input);                
                par.Add("@InsertedUserID", DbType.String, objQuestionbank.InsertedUserID, ParameterDirection.Input);
                par.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                //Query Executioner & return Object
                DBGetDataSet.ExecuteDBQuery(CommandType.StoredProcedure, "SP_ImportFromQuestionBank", par);
                string responseCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                List<BO.QuestionBank> objQuestionBankList = new List<BO.QuestionBank>();

                // The one-item list again carries only the response code as QuestionBankId.
                // Callers get no ids for the affected questions.
                objQuestionBankList.Add(new BO.QuestionBank()
                {
                    QuestionBankId = Convert.ToInt32(responseCode),
                });
                objResponse = new ResponseQuestionBank();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMsg;
                objResponse.responseObject = objQuestionBankList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseQuestionBank();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
