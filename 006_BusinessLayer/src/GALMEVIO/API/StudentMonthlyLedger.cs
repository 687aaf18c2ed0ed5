/*
 * Fetches the monthly fee ledger for one branch, class and section from the StudentMonthlyLedger
 * stored procedure and returns it as JSON inside a ResponseStudentMonthlyLedgerBO. Callers get the
 * lazily created shared instance and then call GetStudentMonthlyLedger. That method builds the
 * parameters, fills a DataSet, reads the @Rcode and @Rmessage outputs and wraps the first result
 * table in a single BO. Errors, including a missing request context, are caught and returned as
 * code "0" with the exception message.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class StudentMonthlyLedger
    {
        /// <summary>
        /// This shared instance is created on the first read of _getInstance and reused after that.
        /// The class holds no other state, so each call works only on its arguments.
        /// </summary>
        private static StudentMonthlyLedger objectStudentMonthlyLedger;

        public static StudentMonthlyLedger _getInstance
        {
            get
            {
                // Creation is lazy: the first reader allocates the instance, and later readers get
                // the same object.
                if (objectStudentMonthlyLedger == null)
                {
                    objectStudentMonthlyLedger = new StudentMonthlyLedger();
                }
                return objectStudentMonthlyLedger;
            }
        }


        /// <summary>
        /// This method is used to GetStudentMonthlyLedger
        /// </summary>
        public ResponseStudentMonthlyLedgerBO GetStudentMonthlyLedger(StudentMonthlyLedgerBO objStudentMonthlyLedgerBO)
        {
            ResponseStudentMonthlyLedgerBO objResponseStudentMonthlyLedgerBO = new ResponseStudentMonthlyLedgerBO();
            string jsonData = string.Empty;
            try
            {

                DataSet dataSet = new DataSet();
                Hashtable objParameter = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                String[] table = { "StudentMonthlyLedger" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // All three ids are sent exactly as given, so a zero id reaches the procedure as 0
                // rather than as NULL.
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentMonthlyLedgerBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudentMonthlyLedgerBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudentMonthlyLedgerBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.StudentMonthlyLedger", dataSet, table, objSpParameters);
                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // With no rows, jsonData stays empty. One wrapper BO with an empty dtasstring
                    // is still returned, and RecordCount is 0.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        jsonData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<StudentMonthlyLedgerBO> StudentMonthlyLedgerProperties = new List<StudentMonthlyLedgerBO>();
                    StudentMonthlyLedgerProperties.Add(new StudentMonthlyLedgerBO()
                    {
                        dtasstring = jsonData,
                    });
                    objResponseStudentMonthlyLedgerBO.responseCode = resCode;
                    objResponseStudentMonthlyLedgerBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseStudentMonthlyLedgerBO.responseObject = StudentMonthlyLedgerProperties;
                    objResponseStudentMonthlyLedgerBO.responseMessage = resMessage;
                }
            }
            catch (Exception objException)
            {
                // Any failure gives code "0", no responseObject and the exception text, so callers
                // check responseCode rather than catching exceptions.
                objResponseStudentMonthlyLedgerBO.responseCode = "0";
                objResponseStudentMonthlyLedgerBO.RecordCount = 0;
                objResponseStudentMonthlyLedgerBO.responseMessage = objException.Message;
            }

            return objResponseStudentMonthlyLedgerBO;
        }
    }
}
