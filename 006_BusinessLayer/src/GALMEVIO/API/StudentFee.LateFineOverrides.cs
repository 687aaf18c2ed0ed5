/*
 * Provides four late-fine operations for student fees, each calling one SQL Server stored
 * procedure through CommandExecutor and packing the result into a ResponseStudentFeeBO. Every
 * method follows the same path. It reads the connection string from the application-wide "Setting"
 * hashtable and builds SpParameters with its inputs plus the @Rmessage and @Rcode outputs. It then
 * fills a DataSet and serializes the first table to JSON inside a single StudentFeeBO wrapper.
 * Only the save method shapes its input, turning the student list into a table-valued parameter
 * and reformatting optional dates. Any exception is caught and returned as a response with code
 * "0" and the exception text as its message.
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
    public partial class StudentFee
    {
        public ResponseStudentFeeBO USP_DeleteLateFineExclusion(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponseStudentFeeBO = new ResponseStudentFeeBO();
            string jsonData = string.Empty;
            try
            {
                Hashtable objParameter = new Hashtable();
                // The connection string comes from HttpContext.Current.Application, so this call
                // needs a live request context. Without one, the null dereference happens inside
                // the try and is reported through the catch rather than escaping.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();

                // This array is the table name passed to ExecuteDataSet for the result set that is
                // read below as Tables[0]. The same label is used by all four methods here.
                String[] table = { "Fine Type" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Id", DbType.Int32, objStudentFeeBO.Id, ParameterDirection.Input);
                objSpParameters.Add("@DeletedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);

                // The output parameters are registered with placeholder values. Their real values
                // are read back only after ExecuteDataSet has run the procedure.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.USP_DeleteLateFineExclusion", dataSet, table, objSpParameters);

                // Both outputs are converted to strings, so responseCode carries the procedure's
                // numeric code as text; for example, an @Rcode of 1 becomes "1".
                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<FeeCanceDetail> List = new List<FeeCanceDetail>();
                if (dataSet != null)
                {
                    // With zero rows, jsonData stays empty. The wrapper below is still added, but
                    // with an empty dtasstring, and RecordCount is 0.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as a JSON array with one object per
                        // row, keyed by column name.
                        jsonData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<StudentFeeBO> FeeProperties = new List<StudentFeeBO>();
                    // The response holds exactly one StudentFeeBO, whose dtasstring carries the
                    // whole table as JSON. Callers must parse that string rather than read typed
                    // fields.
                    FeeProperties.Add(new StudentFeeBO()
                    {
                        dtasstring = jsonData,
                    });
                    objResponseStudentFeeBO.responseCode = resCode;
                    // RecordCount reports the number of rows in the first table, whatever value
                    // @Rcode holds.
                    objResponseStudentFeeBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseStudentFeeBO.responseObject = FeeProperties;
                    objResponseStudentFeeBO.responseMessage = resMessage;
                }
            }
            catch (Exception objException)
            {
                // Failures are reported inside the response: code "0", zero records, no
                // responseObject and the exception message. Callers must therefore check
                // responseCode instead of catching exceptions.
                objResponseStudentFeeBO.responseCode = "0";
                objResponseStudentFeeBO.RecordCount = 0;
                objResponseStudentFeeBO.responseMessage = objException.Message;
            }

            return objResponseStudentFeeBO;
        }

        public ResponseStudentFeeBO GetStudentLateFineOverride(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponseStudentFeeBO = new ResponseStudentFeeBO();
            string jsonData = string.Empty;
            try
            {
                Hashtable objParameter = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();


                String[] table = { "Fine Type" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentLateFineOverride", dataSet, table, objSpParameters);

                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<FeeCanceDetail> List = new List<FeeCanceDetail>();
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        jsonData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<StudentFeeBO> FeeProperties = new List<StudentFeeBO>();
                    FeeProperties.Add(new StudentFeeBO()
                    {
                        dtasstring = jsonData,
                    });
                    objResponseStudentFeeBO.responseCode = resCode;
                    objResponseStudentFeeBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseStudentFeeBO.responseObject = FeeProperties;
                    objResponseStudentFeeBO.responseMessage = resMessage;
                }
            }
            catch (Exception objException)
            {
                objResponseStudentFeeBO.responseCode = "0";
                objResponseStudentFeeBO.RecordCount = 0;
                objResponseStudentFeeBO.responseMessage = objException.Message;
            }

            return objResponseStudentFeeBO;
        }

        /// <summary>
        /// Saves one override setting (exemption flag, override amount and an optional date window)
        /// for a batch of students in a branch, using a single procedure call.
        /// </summary>
        public ResponseStudentFeeBO SaveStudentLateFineOverride(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponseStudentFeeBO = new ResponseStudentFeeBO();
            string jsonData = string.Empty;
            try
            {
                Hashtable objParameter = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();


                String[] table = { "Fine Type" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);



                // This one-column table carries the student ids as a table-valued parameter. The
                // column is given no explicit type, so it becomes a string column and each id is
                // stored as text.
                System.Data.DataTable dt = new System.Data.DataTable();

                dt.Columns.Add("StudentId");


                // Adds one row per selected student, with duplicates kept. An empty
                // ModifySlipMulti sends an empty table; a null one throws, and the catch handles
                // it.
                foreach (ModifySlipMulti item in objStudentFeeBO.ModifySlipMulti)
                {

                    dt.Rows.Add(item.StudentId);

                }



                objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@IsExempt", DbType.Int32, objStudentFeeBO.IsExempt, ParameterDirection.Input);
                objSpParameters.Add("@OverrideAmount", DbType.Decimal, objStudentFeeBO.OverrideAmount, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured is used because a DataTable has no DbType
                // equivalent. The table's columns must line up with the table type the procedure
                // declares for @StudentList.
                objSpParameters.AddSQL("@StudentList", SqlDbType.Structured, dt, ParameterDirection.Input);

                // Dates arrive as dd-MM-yyyy text and are sent on as yyyy-MM-dd text. Any other
                // layout, such as one with slashes, makes ParseExact throw a FormatException,
                // which ends in the catch with code "0". A null or empty value sends DBNull
                // instead of a date.
                if (!string.IsNullOrEmpty(objStudentFeeBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objStudentFeeBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The end of the window gets the same conversion. The two dates are parsed
                // independently, so nothing here checks that FromDate comes before ToDate.
                if (!string.IsNullOrEmpty(objStudentFeeBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objStudentFeeBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objSpParameters.Add("@CreatedBy ", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // One call covers every student in the table. Any per-student outcome can only
                // come back in the result table that is serialized below.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveStudentLateFineOverride", dataSet, table, objSpParameters);

                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<FeeCanceDetail> List = new List<FeeCanceDetail>();
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        jsonData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<StudentFeeBO> FeeProperties = new List<StudentFeeBO>();
                    FeeProperties.Add(new StudentFeeBO()
                    {
                        dtasstring = jsonData,
                    });
                    objResponseStudentFeeBO.responseCode = resCode;
                    objResponseStudentFeeBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseStudentFeeBO.responseObject = FeeProperties;
                    objResponseStudentFeeBO.responseMessage = resMessage;
                }
            }
            catch (Exception objException)
            {
                objResponseStudentFeeBO.responseCode = "0";
                objResponseStudentFeeBO.RecordCount = 0;
                objResponseStudentFeeBO.responseMessage = objException.Message;
            }

            return objResponseStudentFeeBO;
        }

        public ResponseStudentFeeBO USP_DeleteStudentLateFineOverride(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponseStudentFeeBO = new ResponseStudentFeeBO();
            string jsonData = string.Empty;
            try
            {
                Hashtable objParameter = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();


                String[] table = { "Fine Type" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Id", DbType.Int32, objStudentFeeBO.Id, ParameterDirection.Input);
                objSpParameters.Add("@DeletedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.USP_DeleteStudentLateFineOverride", dataSet, table, objSpParameters);

                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<FeeCanceDetail> List = new List<FeeCanceDetail>();
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        jsonData = JsonConvert.SerializeObject(dataSet.Tables[0]);
                    }

                    List<StudentFeeBO> FeeProperties = new List<StudentFeeBO>();
                    FeeProperties.Add(new StudentFeeBO()
                    {
                        dtasstring = jsonData,
                    });
                    objResponseStudentFeeBO.responseCode = resCode;
                    objResponseStudentFeeBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponseStudentFeeBO.responseObject = FeeProperties;
                    objResponseStudentFeeBO.responseMessage = resMessage;
                }
            }
            catch (Exception objException)
            {
                objResponseStudentFeeBO.responseCode = "0";
                objResponseStudentFeeBO.RecordCount = 0;
                objResponseStudentFeeBO.responseMessage = objException.Message;
            }

            return objResponseStudentFeeBO;
        }

    }
}
