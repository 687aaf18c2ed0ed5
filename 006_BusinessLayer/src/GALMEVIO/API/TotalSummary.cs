/*
 * Builds fee-collection summaries by running the Fee.TotalSummary or Fee.TotalSummaryScholar
 * stored procedure and reading two result sets: per-receipt rows and per-particular counter totals
 * by payment mode. Both public methods follow one path: read the connection string from
 * application state, set branch, school and optional date parameters, execute, read the @Rcode and
 * @Rmessage outputs, then map table 0 into TotalSummaryList and table 1 into
 * TotalSummaryCounterList. The two lists are wrapped in a single TotalSummaryBO inside a
 * ResponseTotalSummaryBO. The scholar variant differs in procedure name and in a few extra
 * columns. Any exception becomes a response with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Globalization;
using System.Web;
using System.Web.UI;

namespace BusinessLayer.GALMEVIO.API
{
    public class TotalSummary
    {
        /// <summary>
        /// Holds the one instance that _getInstance hands out. It is created on first access and
        /// kept for the life of the process.
        /// </summary>
        private static TotalSummary objectTotalSummary;
        public static TotalSummary _getInstance
        {
            get
            {
                if (objectTotalSummary == null)
                {
                    objectTotalSummary = new TotalSummary();
                }

                return objectTotalSummary;
            }
        }
        /// <summary>
        /// These lists live on the instance. GetTotalSummary and GetTotalSummaryScholar build
        /// their results in local lists and do not set these properties.
        /// </summary>
        public List<TotalSummaryList> objTotalSummaryList { get; set; }
        public List<TotalSummaryCounterList> objTotalSummaryCounterList { get; set; }

        /// <summary>
        /// Returns the fee summary for a branch and school from Fee.TotalSummary, with an optional
        /// date range.
        /// </summary>
        public ResponseTotalSummaryBO GetTotalSummary(TotalSummaryBO objTotalSummaryBO)
        {
            ResponseTotalSummaryBO objResponseTotalSummaryBO = new ResponseTotalSummaryBO();
            try
            {

                DataSet Ds = new DataSet();
                Hashtable htcon = new Hashtable();
                // Requires a current HttpContext and a "Setting" Hashtable in application state
                // containing "ConnectionString"; otherwise the exception is reported through the
                // catch.
                string _connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable objCommDate = new DataTable();
                CommandExecutor commandExecuter = new CommandExecutor(_connectionString, true);

                string[] tableNames = { "TotalSummary", "TotalSummaryCounter" };
                SpParameters prmCollection = new SpParameters(RdbmsType.SqlServer);
                prmCollection.Add("@BranchId", System.Data.DbType.Int32, objTotalSummaryBO.BranchId, System.Data.ParameterDirection.Input);

                // BranchId and SchoolId are sent exactly as received, with no check for zero or
                // negative values.
                prmCollection.Add("@SchoolId", System.Data.DbType.Int32, objTotalSummaryBO.SchoolId, System.Data.ParameterDirection.Input);
                
                // A supplied date must be in dd-MM-yyyy form and is re-sent as a yyyy-MM-dd
                // string. An empty or null date is sent as DBNull, leaving that bound to the
                // procedure; this differs from the treatment report, which puts today's date there
                // instead.
                if (!string.IsNullOrEmpty(objTotalSummaryBO.FromDate))
                {
                    // A malformed date throws FormatException here, before the database is called,
                    // and the caller sees the parse message with code "0".
                    DateTime FromDate = DateTime.ParseExact(objTotalSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    prmCollection.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    prmCollection.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTotalSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objTotalSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    prmCollection.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    prmCollection.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                prmCollection.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                prmCollection.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                // The two result sets are given the names in tableNames in order: the first is the
                // receipt rows and the second is the counter totals.
                commandExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Fee.TotalSummary", Ds, tableNames, prmCollection);
                List<TotalSummaryList> objTotalSummaryList = new List<TotalSummaryList>();
                List<TotalSummaryCounterList> objTotalSummaryCounterList = new List<TotalSummaryCounterList>();

                // Output values are available only after execution, so they are read here and not
                // earlier.
                string rCode = Convert.ToString(prmCollection.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(prmCollection.GetOutputParamValue("@Rmessage"));

                if (Ds != null)
                {

                    // The counter loop is nested inside this check, so when table 0 is empty the
                    // counter list stays empty even if table 1 has rows.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow data in Ds.Tables[0].Rows)
                        {


                            // BranchId, Receiptno, StudentId and Balance become null on DBNull,
                            // but the amount columns from GrossPayable to Paid go through plain
                            // Convert.ToInt32, which throws on DBNull and fails the whole call. If
                            // an amount arrives as a decimal, Convert.ToInt32 rounds half to even,
                            // so 10.5 becomes 10 and 11.5 becomes 12.
                            objTotalSummaryList.Add(new TotalSummaryList
                            {
                                BranchId = (data["BranchId"] != DBNull.Value && data["BranchId"] != null) ? Convert.ToInt32(data["BranchId"]) : null as int?,
                                Receiptno = (data["Receiptno"] != DBNull.Value && data["Receiptno"] != null) ? Convert.ToInt32(data["Receiptno"]) : null as int?,
                                StudentId = (data["StudentId"] != DBNull.Value && data["StudentId"] != null) ? Convert.ToInt32(data["StudentId"]) : null as int?,
                                StudentName = Convert.ToString(data["StudentName"]),
                                FatherName = Convert.ToString(data["FatherName"]),
                                MotherName = Convert.ToString(data["MotherName"]),
                                ClassMasterName = Convert.ToString(data["ClassMasterName"]),
                                SectionName = Convert.ToString(data["SectionName"]),
                                PaidDate = Convert.ToString(data["PaidDate"]),
                                PaidStatus = Convert.ToString(data["PaidStatus"]),
                                PaymentMode = Convert.ToString(data["PaymentMode"]),
                                BankName = Convert.ToString(data["BankName"]),
                                ChequeDDCardNo = Convert.ToString(data["ChequeDDCardNo"]),
                                Remarks = Convert.ToString(data["Remarks"]),
                                EnrollmentNo = Convert.ToString(data["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(data["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(data["AdmissionStatus"]),
                                GrossPayable = Convert.ToInt32(data["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(data["BothDiscount"]),
                                NetPayable = Convert.ToInt32(data["NetPayable"]),
                                Cash = Convert.ToInt32(data["Cash"]),
                                Cheque = Convert.ToInt32(data["Cheque"]),
                                Swipe = Convert.ToInt32(data["Swipe"]),
                                Online = Convert.ToInt32(data["Online"]),
                                Paid = Convert.ToInt32(data["Paid"]),
                                Balance = (data["Balance"] != DBNull.Value && data["Balance"] != null) ? Convert.ToInt32(data["Balance"]) : null as int?,
                                BranchCode = Convert.ToString(data["BranchCode"]),
                                Months = Convert.ToString(data["Months"]),
                            });

                        }
                      
                        // Reached only when table 0 had rows; the procedure must then also return
                        // a second result set, or indexing Tables[1] throws and the catch reports
                        // it.
                        foreach (DataRow data in Ds.Tables[1].Rows)
                        {
                            // Every amount here is nullable, so a particular with no cheque
                            // payments keeps Cheque as null rather than 0.
                            objTotalSummaryCounterList.Add(new TotalSummaryCounterList
                            {
                                Particulars = Convert.ToString(data["Particulars"]),
                                Cash = (data["Cash"] != DBNull.Value && data["Cash"] != null) ? Convert.ToInt32(data["Cash"]) : null as int?,
                                Cheque = (data["Cheque"] != DBNull.Value && data["Cheque"] != null) ? Convert.ToInt32(data["Cheque"]) : null as int?,
                                Swipe = (data["Swipe"] != DBNull.Value && data["Swipe"] != null) ? Convert.ToInt32(data["Swipe"]) : null as int?,
                                Online = (data["Online"] != DBNull.Value && data["Online"] != null) ? Convert.ToInt32(data["Online"]) : null as int?,
                                
                            });
                        }
                    }
                   
                    // One TotalSummaryBO always carries both lists, so callers read
                    // responseObject[0] for either of them.
                    List<TotalSummaryBO> totalSummaryBO_list = new List<TotalSummaryBO>();
                    totalSummaryBO_list.Add(new TotalSummaryBO
                    {
                        totalSummaryList = objTotalSummaryList,
                        totalSummaryCounterList = objTotalSummaryCounterList
                    });

                    objResponseTotalSummaryBO.responseCode = rCode;
                    // RecordCount reflects only the receipt rows of table 0; counter rows are not
                    // included.
                    objResponseTotalSummaryBO.RecordCount = Ds.Tables[0].Rows.Count;
                    objResponseTotalSummaryBO.responseObject = totalSummaryBO_list;
                    objResponseTotalSummaryBO.responseMessage = rMessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject stays unset on failure, and RecordCount is forced to 0 whatever
                // was read before the exception.
                objResponseTotalSummaryBO.responseCode = "0";
                objResponseTotalSummaryBO.RecordCount = 0;
                objResponseTotalSummaryBO.responseMessage = ex.Message;
            }
            return objResponseTotalSummaryBO;
        }
        /// <summary>
        /// Same parameters, flow and error handling as GetTotalSummary, but it calls
        /// Fee.TotalSummaryScholar and reads more columns from both result sets.
        /// </summary>
        public ResponseTotalSummaryBO GetTotalSummaryScholar(TotalSummaryBO objTotalSummaryBO)
        {
            ResponseTotalSummaryBO objResponseTotalSummaryBO = new ResponseTotalSummaryBO();
            try
            {

                DataSet Ds = new DataSet();
                Hashtable htcon = new Hashtable();
                string _connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable objCommDate = new DataTable();
                CommandExecutor commandExecuter = new CommandExecutor(_connectionString, true);

                string[] tableNames = { "TotalSummary", "TotalSummaryCounter" };
                SpParameters prmCollection = new SpParameters(RdbmsType.SqlServer);
                prmCollection.Add("@BranchId", System.Data.DbType.Int32, objTotalSummaryBO.BranchId, System.Data.ParameterDirection.Input);

                prmCollection.Add("@SchoolId", System.Data.DbType.Int32, objTotalSummaryBO.SchoolId, System.Data.ParameterDirection.Input);

                // Date handling matches GetTotalSummary: dd-MM-yyyy in, yyyy-MM-dd out, and DBNull
                // when empty.
                if (!string.IsNullOrEmpty(objTotalSummaryBO.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objTotalSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    prmCollection.Add("@FromDate", System.Data.DbType.String, FromDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    prmCollection.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTotalSummaryBO.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objTotalSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    prmCollection.Add("@ToDate", System.Data.DbType.String, ToDate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    prmCollection.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                prmCollection.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                prmCollection.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);

                // The procedure must also return DisplayBranchName in table 0 and UPI,
                // BankTransfer and Paid in table 1; a missing column makes the row lookup throw
                // and the call fail.
                commandExecuter.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Fee.TotalSummaryScholar", Ds, tableNames, prmCollection);
                List<TotalSummaryList> objTotalSummaryList = new List<TotalSummaryList>();
                List<TotalSummaryCounterList> objTotalSummaryCounterList = new List<TotalSummaryCounterList>();

                string rCode = Convert.ToString(prmCollection.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(prmCollection.GetOutputParamValue("@Rmessage"));

                if (Ds != null)
                {

                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow data in Ds.Tables[0].Rows)
                        {


                            // Same mapping as GetTotalSummary plus DisplayBranchName, so the null
                            // rules and the throw on a DBNull amount apply here unchanged.
                            objTotalSummaryList.Add(new TotalSummaryList
                            {
                                BranchId = (data["BranchId"] != DBNull.Value && data["BranchId"] != null) ? Convert.ToInt32(data["BranchId"]) : null as int?,
                                Receiptno = (data["Receiptno"] != DBNull.Value && data["Receiptno"] != null) ? Convert.ToInt32(data["Receiptno"]) : null as int?,
                                StudentId = (data["StudentId"] != DBNull.Value && data["StudentId"] != null) ? Convert.ToInt32(data["StudentId"]) : null as int?,
                                StudentName = Convert.ToString(data["StudentName"]),
                                FatherName = Convert.ToString(data["FatherName"]),
                                MotherName = Convert.ToString(data["MotherName"]),
                                ClassMasterName = Convert.ToString(data["ClassMasterName"]),
                                SectionName = Convert.ToString(data["SectionName"]),
                                PaidDate = Convert.ToString(data["PaidDate"]),
                                PaidStatus = Convert.ToString(data["PaidStatus"]),
                                PaymentMode = Convert.ToString(data["PaymentMode"]),
                                BankName = Convert.ToString(data["BankName"]),
                                ChequeDDCardNo = Convert.ToString(data["ChequeDDCardNo"]),
                                Remarks = Convert.ToString(data["Remarks"]),
                                EnrollmentNo = Convert.ToString(data["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(data["AdmissionNumber"]),
                                AdmissionStatus = Convert.ToString(data["AdmissionStatus"]),
                                DisplayBranchName = Convert.ToString(data["DisplayBranchName"]),
                                GrossPayable = Convert.ToInt32(data["GrossPayable"]),
                                BothDiscount = Convert.ToInt32(data["BothDiscount"]),
                                NetPayable = Convert.ToInt32(data["NetPayable"]),
                                Cash = Convert.ToInt32(data["Cash"]),
                                Cheque = Convert.ToInt32(data["Cheque"]),
                                Swipe = Convert.ToInt32(data["Swipe"]),
                                Online = Convert.ToInt32(data["Online"]),
                                Paid = Convert.ToInt32(data["Paid"]),
                                Balance = (data["Balance"] != DBNull.Value && data["Balance"] != null) ? Convert.ToInt32(data["Balance"]) : null as int?,
                                BranchCode = Convert.ToString(data["BranchCode"]),
                                Months = Convert.ToString(data["Months"]),
                            });

                        }

                        foreach (DataRow data in Ds.Tables[1].Rows)
                        {
                            // UPI and BankTransfer cover the extra payment modes, and Total is
                            // read from the table's Paid column, not from a column named Total;
                            // all of them become null on DBNull.
                            objTotalSummaryCounterList.Add(new TotalSummaryCounterList
                            {
                                Particulars = Convert.ToString(data["Particulars"]),
                                Cash = (data["Cash"] != DBNull.Value && data["Cash"] != null) ? Convert.ToInt32(data["Cash"]) : null as int?,
                                Cheque = (data["Cheque"] != DBNull.Value && data["Cheque"] != null) ? Convert.ToInt32(data["Cheque"]) : null as int?,
                                Swipe = (data["Swipe"] != DBNull.Value && data["Swipe"] != null) ? Convert.ToInt32(data["Swipe"]) : null as int?,
                                Online = (data["Online"] != DBNull.Value && data["Online"] != null) ? Convert.ToInt32(data["Online"]) : null as int?,
                                UPI = (data["UPI"] != DBNull.Value && data["UPI"] != null) ? Convert.ToInt32(data["UPI"]) : null as int?,
                                BankTransfer = (data["BankTransfer"] != DBNull.Value && data["BankTransfer"] != null) ? Convert.ToInt32(data["BankTransfer"]) : null as int?,
                                Total = (data["Paid"] != DBNull.Value && data["Paid"] != null) ? Convert.ToInt32(data["Paid"]) : null as int?,

                            });
                        }
                    }
                    // The wrapper is built even when table 0 is empty, giving one TotalSummaryBO
                    // with two empty lists.
                    List<TotalSummaryBO> totalSummaryBO_list = new List<TotalSummaryBO>();
                    totalSummaryBO_list.Add(new TotalSummaryBO
                    {
                        totalSummaryList = objTotalSummaryList,
                        totalSummaryCounterList = objTotalSummaryCounterList
                    });

                    objResponseTotalSummaryBO.responseCode = rCode;
                    // As in GetTotalSummary, only table 0 rows are counted.
                    objResponseTotalSummaryBO.RecordCount = Ds.Tables[0].Rows.Count;
                    objResponseTotalSummaryBO.responseObject = totalSummaryBO_list;
                    objResponseTotalSummaryBO.responseMessage = rMessage;
                }
            }
            catch (Exception ex)
            {
                // Failure looks the same as in GetTotalSummary: code "0", count 0, and the
                // exception message.
                objResponseTotalSummaryBO.responseCode = "0";
                objResponseTotalSummaryBO.RecordCount = 0;
                objResponseTotalSummaryBO.responseMessage = ex.Message;
            }
            return objResponseTotalSummaryBO;
        }

    }
}
