/*
 * Returns how many students registered on each date for a branch and school, optionally bounded by
 * a from date and a to date. Dates arrive as day-month-year text and are reparsed and sent to
 * [dbo].[SP_GETDatewiseStudentRegisterCountList] as year-month-day strings, or as database null
 * when blank. Each result row becomes a registration date and a total, both kept as strings. An
 * empty result gets a fixed "Data Not Found !!!" message. Any exception, including a badly
 * formatted date, is returned as code "0" with the exception message.
 */
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Data;
using System.Globalization;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public class StudentRegistrationCount
    {
        #region _getInstance
        /// <summary>
        /// Shared instance, created on the first read of _getInstance and reused by every later
        /// read.
        /// </summary>
        static StudentRegistrationCount studentRegistrationCount;
        public static StudentRegistrationCount _getInstance
        {
            get
            {
                if (studentRegistrationCount == null)
                {
                    studentRegistrationCount = new StudentRegistrationCount();
                }
                return studentRegistrationCount;
            }
        }
        #endregion

        #region objStudentRegistrationCountList
        /// <summary>
        /// Not used by the listing call, which builds its own list.
        /// </summary>
        List<StudentRegistrationCountBO> objStudentRegistrationCountList
        {
            get;
            set;
        }
        #endregion

        #region GetDateWiseStudentRegCountList
        public ResponseStudentRegistrationCountBO GetDateWiseStudentRegCountList(StudentRegistrationCountBO objStudentRegistrationCount)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                // Connection string from the "Setting" hashtable in application state; without a
                // current HttpContext the call ends in the catch.
                CommandExecutor cmdExec = new CommandExecutor((String)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]
               , true);
                DataSet dsResult = new DataSet();
                string[] tablenames = { "StudentMaster" };
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@BranchId", DbType.Int32, objStudentRegistrationCount.BranchId, ParameterDirection.Input);
                objSpPara.Add("@SchoolId", DbType.Int32, objStudentRegistrationCount.SchoolId, ParameterDirection.Input);
                // A null or empty FromDate sends DBNull instead of a date string.
                if (!string.IsNullOrEmpty(objStudentRegistrationCount.FromDate))
                {
                    // ParseExact with the invariant culture accepts only the hyphenated
                    // day-month-year layout. Any other text throws FormatException, which the
                    // catch returns as the response message.
                    DateTime fromDate = DateTime.ParseExact(objStudentRegistrationCount.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The parsed date goes out as year-month-day text with DbType.String, not as a
                    // DateTime value.
                    objSpPara.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpPara.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // ToDate follows the same rule: blank sends DBNull, otherwise the text is parsed
                // as day-month-year and resent as year-month-day.
                if (!string.IsNullOrEmpty(objStudentRegistrationCount.ToDate))
                {
                    DateTime toDate = DateTime.ParseExact(objStudentRegistrationCount.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpPara.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpPara.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is schema-qualified and bracketed, unlike the other calls in
                // this layer.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDatewiseStudentRegisterCountList]", dsResult, tablenames, objSpPara);
                string strRCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
                List<StudentRegistrationCountBO> objStudentRegistrationCountList = new List<StudentRegistrationCountBO>();

                if (dsResult != null)
                {
                    // If the procedure returns no table, Tables[0] throws and the catch reports
                    // it. A table with zero rows takes the "Data Not Found !!!" branch with code
                    // "0" and an empty list.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            // Both fields are copied as strings, so the date text keeps whatever
                            // form the procedure returns and Total is not parsed as a number.
                            objStudentRegistrationCountList.Add(new StudentRegistrationCountBO
                            {
                                RegistrationDate = Convert.ToString(dr["RegistrationDate"]),
                                Total = Convert.ToString(dr["Total"])
                            });
                        }
                        // RecordCount is the table's row count, which equals the list size here.
                        var objStudentcount = new ResponseStudentRegistrationCountBO
                        {
                            responseCode = strRCode,
                            responseMessage = strRMessage,
                            responseObject = objStudentRegistrationCountList,
                            RecordCount = dsResult.Tables[0].Rows.Count
                        };
                        return objStudentcount;
                    }
                    else
                        return new ResponseStudentRegistrationCountBO
                        {
                            responseCode = "0",
                            responseMessage = "Data Not Found !!!",
                            responseObject = objStudentRegistrationCountList,
                            RecordCount = 0
                        };
                }
                else
                    return new ResponseStudentRegistrationCountBO
                    {
                        responseCode = "0",
                        responseMessage = "Data Not Found !!!",
                        responseObject = objStudentRegistrationCountList,
                        RecordCount = 0
                    };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                // Failure uses code "0", the same code as the no-data case, so callers tell them
                // apart by the message or by responseObject being null rather than empty.
                return new ResponseStudentRegistrationCountBO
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
