/*
 * Sends student security-cheque data and security report filters to SQL Server stored procedures,
 * and wraps each result in a ResponseSlcBO. Both methods follow the same path: read the connection
 * string from the application's "Setting" hashtable, build SpParameters with two output parameters
 * (@Rcode, @Rmessage), run the procedure into a DataSet, then serialize the first result table to
 * JSON inside a single SlcBO. Any exception is caught and turned into a response with code "0" and
 * the exception message, so callers always get an object back and never an exception.
 */
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using dal;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class Slc
    {
        public ResponseSlcBO SaveUpdateSecurityCheckDetails(SlcBO objSlcBO)
        {
            ResponseSlcBO objRBO = new ResponseSlcBO();

            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Hashtable hst = new Hashtable();
                // Needs a live HttpContext with the "Setting" entry loaded. If either is missing,
                // a NullReferenceException is raised here and the catch block below turns it into
                // responseCode "0".
                string constr = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                string str = string.Empty;
                CommandExecutor DL = new CommandExecutor(constr, true);
                DataSet dsRecord = new DataSet();
                // Names the first table the procedure returns. The code below reads that table
                // only by its index 0.
                string[] tblArr = new string[] { "Student Master" };


                SpParameters SpParm = new SpParameters(RdbmsType.SqlServer);

                SpParm.Add("@Action", DbType.String, objSlcBO.Action, ParameterDirection.Input);

                String ChequeIssueDate = "";
                string ChequeDate = "";
                // If Action is null, ToLower throws. @Action has already been added by then, but
                // the catch block returns code "0" with the exception message.
                if (objSlcBO.Action.ToLower() == "save")
                {
                    SpParm.Add("@StudentId", DbType.Int32, objSlcBO.StudentId, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeNo", DbType.String, objSlcBO.SecurityChequeNo, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeIssuedTo", DbType.String, objSlcBO.SecurityChequeIssuedTo, ParameterDirection.Input);
                    // The amount is passed as text, so any check or conversion of the number is
                    // left to the stored procedure.
                    SpParm.Add("@SecurityChequeAmount", DbType.String, objSlcBO.SecurityChequeAmount, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeReceiverName", DbType.String, objSlcBO.SecurityChequeReceiverName, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(ChequeIssueDate))
                    {
                        DateTime SecurityChequeIssueDate = DateTime.ParseExact(ChequeIssueDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        SpParm.Add("@SecurityChequeIssueDate", DbType.String, SecurityChequeIssueDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        SpParm.Add("@SecurityChequeIssueDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(ChequeDate))
                    {
                        DateTime SecurityChequeReceiveDate = DateTime.ParseExact(ChequeDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                        SpParm.Add("@SecurityChequeReceiveDate", DbType.String, SecurityChequeReceiveDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        SpParm.Add("@SecurityChequeReceiveDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }

                }
                else
                {
                    SpParm.Add("@StudentId", DbType.Int32, objSlcBO.StudentId, ParameterDirection.Input);
                    // DBNull.Value is used instead of C# null so each parameter still reaches the
                    // procedure as an explicit SQL NULL.
                    SpParm.Add("@SecurityChequeNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeIssuedTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeReceiverName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeIssueDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    SpParm.Add("@SecurityChequeReceiveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The output parameters must be registered before ExecuteDataSet runs;
                // GetOutputParamValue reads them only after the call.
                SpParm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                DL.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveUpdateSecurityCheckDetails]", dsRecord, tblArr, SpParm);
                // Convert.ToString turns a null output value into an empty string, so the response
                // fields hold "" rather than null.
                string responseCode = Convert.ToString(SpParm.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParm.GetOutputParamValue("@Rmessage"));
                if (dsRecord != null)
                {
                    // If the DataSet holds no table at all, indexing Tables[0] throws, and the
                    // catch reports the exception message with code "0".
                    if (dsRecord.Tables[0].Rows.Count > 0)
                    {

                        if (dsRecord.Tables[0].Rows.Count > 0)
                        {
                            // Newtonsoft writes a DataTable as a JSON array with one object per
                            // row, keyed by column name. For example, a table with two rows
                            // becomes "[{...},{...}]" and RecordCount is set to 2.
                            str = JsonConvert.SerializeObject(dsRecord.Tables[0]);
                        }
                        // The rows are not mapped to SlcBO fields. Instead, one wrapper object
                        // carries the whole JSON text in dtasstring.
                        List<SlcBO> listmodal = new List<SlcBO>();
                        listmodal.Add(new SlcBO()
                        {
                            dtasstring = str
                        });

                        // The procedure's own code and message reach the caller only on this path,
                        // when at least one row came back.
                        objRBO.responseCode = responseCode;
                        objRBO.responseMessage = responseMessage;
                        objRBO.RecordCount = dsRecord.Tables[0].Rows.Count;
                        objRBO.responseObject = listmodal;

                    }
                    else
                    {
                        // An empty result replaces whatever @Rcode and @Rmessage the procedure set
                        // with code "0" and a fixed message. Callers therefore cannot tell an
                        // empty result apart from a failure by its code alone.
                        objRBO.responseMessage = "Record not exist in database";
                        objRBO.RecordCount = 0;
                        objRBO.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure, RecordCount and responseObject keep the defaults set by
                // ResponseSlcBO's constructor.
                objRBO.responseCode = "0";
                objRBO.responseMessage = ex.Message;
            }

            return objRBO;
        }

        /// <summary>
        /// Builds a report query from a branch, a class and a date range, then returns the rows in
        /// the same JSON-in-SlcBO form as the save method. ClassId is passed as a string, not an
        /// integer.
        /// </summary>
        public ResponseSlcBO GetSecuritySlcReportModel(SlcBO objSlcBO)
        {
            ResponseSlcBO objRBO = new ResponseSlcBO();

            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Hashtable hst = new Hashtable();
                string constr = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                string str = string.Empty;
                CommandExecutor DL = new CommandExecutor(constr, true);
                DataSet dsRecord = new DataSet();
                string[] tblArr = new string[] { "Slc" };


                SpParameters SpParm = new SpParameters(RdbmsType.SqlServer);

                SpParm.Add("@BranchId", DbType.Int32, objSlcBO.BranchId, ParameterDirection.Input);
                SpParm.Add("@ClassId", DbType.String, objSlcBO.ClassId, ParameterDirection.Input);

                // Input dates must be day-month-year with dashes (dd-MM-yyyy) and are sent as
                // yyyy-MM-dd text. Any other format makes ParseExact throw a FormatException,
                // which the catch reports.
                if (!string.IsNullOrEmpty(objSlcBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objSlcBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    SpParm.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    SpParm.Add("@ToDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                // When a date is null or empty it defaults to the server's current date. If both
                // dates are missing, FromDate and ToDate are the same day.
                if (!string.IsNullOrEmpty(objSlcBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objSlcBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    SpParm.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    SpParm.Add("@FromDate", DbType.String, DateTime.Now.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                SpParm.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SpParm.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Unlike the save call, the procedure name here is written without brackets.
                DL.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetSecuritySlcReportModel", dsRecord, tblArr, SpParm);
                string responseCode = Convert.ToString(SpParm.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(SpParm.GetOutputParamValue("@Rmessage"));
                if (dsRecord != null)
                {
                    // Same result handling as the save method: JSON plus the procedure's code when
                    // rows exist, otherwise a fixed "0" response.
                    if (dsRecord.Tables[0].Rows.Count > 0)
                    {

                        if (dsRecord.Tables[0].Rows.Count > 0)
                        {
                            str = JsonConvert.SerializeObject(dsRecord.Tables[0]);
                        }
                        List<SlcBO> listmodal = new List<SlcBO>();
                        listmodal.Add(new SlcBO()
                        {
                            dtasstring = str
                        });

                        objRBO.responseCode = responseCode;
                        objRBO.responseMessage = responseMessage;
                        objRBO.RecordCount = dsRecord.Tables[0].Rows.Count;
                        objRBO.responseObject = listmodal;

                    }
                    else
                    {
                        objRBO.responseMessage = "Record not exist in database";
                        objRBO.RecordCount = 0;
                        objRBO.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // As in the save method, every failure collapses to code "0" with the exception
                // message, and no row data is returned.
                objRBO.responseCode = "0";
                objRBO.responseMessage = ex.Message;
            }

            return objRBO;
        }
    }
}
