/*
 * Wraps two SQL Server stored procedures for exam modules behind one shared instance, and returns
 * each outcome as a ResponseModule holding the procedure's @Rcode and @Rmessage output values.
 * GetDelModuleList runs a procedure chosen by an action string and maps its single result table
 * into module objects, turning the numeric time type into display text. SaveUpdateModule sends the
 * module's fields and returns no object. Both methods read the connection string from the
 * "Setting" hashtable in the current request's application state, and both turn any exception into
 * code "0" with the exception message.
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
    /// <summary>
    /// Exam module service with the same singleton and error-to-response pattern as QuestionBank.
    /// Its only state, objModuleList, is left unused; each call builds its own list.
    /// </summary>
    public class Module : Common
    {
        private static Module module;
        /// <summary>
        /// Returns the shared instance and creates it on first access; the null check and the
        /// assignment run without a lock.
        /// </summary>
        public static Module _getInstance
        {
            get
            {
                if (module == null)
                {
                    module = new Module();
                }
                return module;
            }
        }
        //Object Creation
        private List<BO.Module> objModuleList
        {
            get;
            set;
        }
        public ResponseModule GetDelModuleList(BO.Module objModule)
        {
            try
            {
                Hashtable htSetting = new Hashtable();
                // Outside a web request HttpContext.Current is null, so this line throws inside
                // the try and the caller gets the code "0" response.
                CommandExecutor DBGetDataSet = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                String[] arrtableName = { "ModuleMaster" };
                SpParameters par = new SpParameters(RdbmsType.SqlServer);
                // @Action is passed through unchecked. The procedure decides what it selects, and
                // this method maps whatever single table comes back.
                par.Add("@Action", DbType.String, objModule.Action, ParameterDirection.Input);
                par.Add("@ModuleId", DbType.Int32, objModule.ModuleId, ParameterDirection.Input);
                par.Add("@ExamId", DbType.Int32, objModule.ExamID, ParameterDirection.Input);
                par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                DBGetDataSet.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelExamwiseModuleListNew", ds, arrtableName, par);
                string responseCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                List<BO.Module> objModuleList = new List<BO.Module>();

                // Rows are read only when the procedure returns exactly one table. With no table
                // or several, the caller still gets the procedure's code and message, but with an
                // empty list.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // A TimeType of 2 becomes "Question Wise Time", and any other value, such
                        // as 1, falls back to "Module Wise Time". The raw number is kept in
                        // TimeTypeId so callers can still compare on it.
                        String TimeType = "Module Wise Time";
                        if (Convert.ToInt32(dr["TimeType"]) == 2)
                        {
                            TimeType = "Question Wise Time";
                        }
                        // Convert.ToInt32 and Convert.ToInt16 throw on a DBNull cell, and
                        // QuestionMark throws above 32767. One such row sends the whole call to
                        // the catch, so no partial list is returned.
                        objModuleList.Add(new BO.Module()
                        {
                            ModuleId = Convert.ToInt32(dr["ModuleID"]),
                            ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                            TimeType = TimeType,
                            NoOfQuestion = Convert.ToInt32(dr["NoOfQuestion"]),
                            QuestionWiseTime = Convert.ToInt32(dr["QuestionWiseTime"]),
                            ModuleWiseTime = Convert.ToInt32(dr["ModuleWiseTime"]),
                            IsNegativeMarking = Convert.ToInt32(dr["IsNegativeMarking"]),
                            NegativeMarkingPercentage = Convert.ToInt32(dr["NegativeMarkingPercentage"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ModuleType = Convert.ToInt32(dr["ModuleType"]),
                            ModuleTypeName = Convert.ToString(dr["ModuleTypeName"]),
                            QuestionMark = Convert.ToInt16(dr["QuestionMark"]),
                            TimeTypeId = Convert.ToInt32(dr["TimeType"])
                        });
                    }

                }
                return new ResponseModule()
                {
                    responseCode = responseCode,
                    responseMessage = responseMsg,
                    responseObject = objModuleList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures return a null responseObject, so callers must check for null before
                // they read the list.
                return new ResponseModule()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Runs the save procedure through ExecuteDBQuery, so no rows are read back. Success and
        /// failure both leave responseObject null and differ only in code and message.
        /// </summary>
        public ResponseModule SaveUpdateModule(BO.Module objModule)
        {
            ResponseModule objResponse = null;
            try
            {
                //Declaration
                Hashtable htSetting = new Hashtable();
                //connection Object
                CommandExecutor DBGetDataSet = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] arrtableName = { "ExamMaster" };
                //parameters at data access layer
                SpParameters par = new SpParameters(RdbmsType.SqlServer);
                par.Add("@ModuleId", DbType.Int32, objModule.ModuleId, ParameterDirection.Input);
                par.Add("@ModuleTitle", DbType.String, objModule.ModuleTitle, ParameterDirection.Input);
                par.Add("@ExamID", DbType.Int32, objModule.ExamID, ParameterDirection.Input);
                par.Add("@NoOfQuestion", DbType.Int32, objModule.NoOfQuestion, ParameterDirection.Input);
                par.Add("@QuestionMark", DbType.Int32, objModule.QuestionMark, ParameterDirection.Input);
                // TimeType is sent as Int32, so it must hold a numeric value such as "2". The
                // display text that GetDelModuleList stores in TimeType cannot be converted, and
                // it ends in the catch.
                par.Add("@TimeType", DbType.Int32, objModule.TimeType, ParameterDirection.Input);
                par.Add("@QuestionWiseTime", DbType.Int32, objModule.QuestionWiseTime, ParameterDirection.Input);
                par.Add("@ModuleWiseTime", DbType.Int32, objModule.ModuleWiseTime, ParameterDirection.Input);
                par.Add("@IsNegativeMarking", DbType.Int32, objModule.IsNegativeMarking, ParameterDirection.Input);
                par.Add("@NegativeMarkingPercentage", DbType.Int32, objModule.NegativeMarkingPercentage, ParameterDirection.Input);
                par.Add("@ModuleType", DbType.Int32, objModule.ModuleType, ParameterDirection.Input);
                par.Add("@InsertedUserID", DbType.Int32, objModule.InsertedUserID, ParameterDirection.Input);
                // The IP address is taken from CommonMethods.GetIPAddress at call time, not from
                // the module object.
                par.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                par.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                par.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                //Query Executioner & return Object
                DBGetDataSet.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateModuleNew", par);
                string responseCode = Convert.ToString(par.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(par.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseModule();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMsg;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseModule();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
