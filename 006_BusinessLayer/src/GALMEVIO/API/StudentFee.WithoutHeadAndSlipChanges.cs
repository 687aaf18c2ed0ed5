/*
 * Loads and updates student fee data through three SQL Server stored procedures and wraps each
 * result in a ResponseStudentFeeBO. Every method follows the same pattern. It reads the connection
 * string from the application's "Setting" table and builds a parameter list ending in the
 * @Rmessage and @Rcode output parameters. It then fills a DataSet, maps the rows column by column
 * into lists, and places those lists inside a single StudentFeeBO in responseObject. Any exception
 * thrown along the way is caught, and its message is returned with responseCode "0" and
 * RecordCount 0 instead of being rethrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class StudentFee
    {
        #region Particular Student Record without fee head List
        /// <summary>
        /// Builds a full fee picture for one student from the five result sets of
        /// Fee.AddUpdateGetStudentFeeWithoutHead: profile, ledger, fee months, per-fee rows and
        /// payable totals. Callers tell an empty result from an error only by responseMessage,
        /// since both come back with responseCode "0".
        /// </summary>
        public ResponseStudentFeeBO GetParticularStudentRecordWithoutHead(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO res = new ResponseStudentFeeBO();
            try
            {
                DataSet ds = new System.Data.DataSet();
                Hashtable hstInput = new Hashtable();
                // Reads the connection string from application state on each call, so this needs a
                // live HttpContext. Without one, the null access is caught below and its message
                // is returned.
                CommandExecutor cmd = new CommandExecutor((System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                // The order here matters, because each name is paired with a result set, and the
                // mapping below reads the sets by index: 0 is StudentRecord and 4 is PayableList.
                String[] _arrTableName = { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee" ,"PayableList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // The comparison ignores case, so "Get Student Record" also matches. For any other
                // action, only @Action and the two output parameters are sent. A null Action
                // throws at ToLower and ends up as the exception message.
                if (objStudentFeeBO.Action.ToLower() == "get student record")
                {
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                    // @MonthOrderTo is always sent as 0 for this lookup, and the audit fields are
                    // sent as database nulls because nothing is being written.
                    sp.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                // The output parameters are registered last so the procedure can fill them. They
                // are read back only after ExecuteDataSet returns.
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFeeWithoutHead", ds, _arrTableName, sp);

                List<ParticularStudentRecordList> particularStudentRecordList = new List<ParticularStudentRecordList>();
                List<ParticularStudentLedgerList> particularStudentLedgerList = new List<ParticularStudentLedgerList>();
                List<ParticularStudentFeeMonthsList> particularStudentFeeMonthsList = new List<ParticularStudentFeeMonthsList>();
                List<StudentFeeList> studentFeeList = new List<StudentFeeList>();
                List<PayableList> payableList = new List<PayableList>();
                // Rcode and Rmessage are taken from the procedure's output parameters rather than
                // from a result set, and are passed through unchanged when rows exist.
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Only the StudentRecord table decides whether there is a result. If it has rows,
                // all five tables are indexed. Should fewer than five come back, indexing throws
                // and the catch block reports it.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    
                    if(ds.Tables[0].Rows.Count > 0)
                    {
                        
                        // Each column is converted with Convert. String columns turn DBNull into
                        // an empty string, but an integer column such as RouteId or Cid that holds
                        // DBNull throws, and the whole response becomes that exception's message.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            particularStudentRecordList.Add(new ParticularStudentRecordList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                RouteId = Convert.ToInt32(dr["RouteId"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"])

                            });
                        }
                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Ledger amounts are converted to Int32, so any fractional part in the
                            // source values is rounded by Convert.ToInt32. The column and property
                            // name Balalnce must keep that spelling to match the result set and
                            // the BO.
                            particularStudentLedgerList.Add(new ParticularStudentLedgerList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                    Paid = Convert.ToInt32(dr["Paid"]),
                                    Balalnce = Convert.ToInt32(dr["Balalnce"]),
                                    FeeGroup = Convert.ToString(dr["FeeGroup"])
                            });
                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // MonthOrder is kept as a string here, while MonthValue is converted
                            // to an integer.
                            particularStudentFeeMonthsList.Add(new ParticularStudentFeeMonthsList
                            {
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                MonthOrder = Convert.ToString(dr["MonthOrder"])

                            });
                        }
                    }
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            // One row per assigned fee and month. Percentage, FixAmount and
                            // Concession come straight from the procedure, and no amount is
                            // recalculated in this method.
                            studentFeeList.Add(new StudentFeeList
                            {
                                AssignFeeId = Convert.ToInt32(dr["AssignFeeId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                FeeId = Convert.ToInt32(dr["FeeId"]),
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                                Cid = Convert.ToInt32(dr["Cid"]),
                                Percentage = Convert.ToInt32(dr["Percentage"]),
                                FixAmount = Convert.ToInt32(dr["FixAmount"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"])


                            });
                        }
                    }
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[4].Rows)
                        {
                            // Only the payable set is guarded against DBNull: missing text becomes
                            // an empty string and missing numbers become 0. A totals row with a
                            // null FirstMonthOrder therefore maps to 0 instead of throwing.
                            payableList.Add(new PayableList
                            {
                                FirstMonthName = Convert.ToString(dr["FirstMonthName"] is DBNull ? "" : dr["FirstMonthName"]),
                                FirstMonthOrder = Convert.ToInt32(dr["FirstMonthOrder"] is DBNull?0: dr["FirstMonthOrder"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"] is DBNull ? 0 : dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"] is DBNull ? 0 : dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"] is DBNull ? 0 : dr["NetPayable"]),    

                            });
                        }
                    }

                    // All five lists travel inside one StudentFeeBO, so responseObject always
                    // holds exactly one element on this path.
                    List<StudentFeeBO> lstStudentFeeBO = new List<StudentFeeBO>();
                    lstStudentFeeBO.Add(new StudentFeeBO
                    {
                        particularStudentRecordList = particularStudentRecordList,
                        particularStudentLedgerList = particularStudentLedgerList,
                        particularStudentFeeMonthsList = particularStudentFeeMonthsList,
                        studentFeeList = studentFeeList,
                        payableList = payableList

                    });
                    res.responseCode = Rcode;
                    // RecordCount is the total row count across all five tables, not the number of
                    // students. For example, 1 record, 3 ledger rows, 12 months, 20 fee rows and 1
                    // payable row give 37.
                    res.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + ds.Tables[4].Rows.Count;
                    res.responseObject = lstStudentFeeBO;
                    res.responseMessage = Rmessage;
                }
                else
                {
                    // Reached when the procedure returns no StudentRecord rows. responseObject is
                    // left unset here, and the procedure's own Rcode and Rmessage are ignored.
                    res.responseCode = "0";
                    res.RecordCount = 0;
                    res.responseMessage = "No Record Found !";
                }
            }
            catch (Exception ex)
            {
                // Any failure, including database errors, missing columns and conversion errors,
                // is turned into a response carrying the exception text.
                res.responseCode = "0";
                res.RecordCount = 0;
                res.responseMessage = ex.Message;
            }

            return res;
        }
        #endregion

        #region Student Fee Cancel List
        public List<FeeCanceDetail> ObjFeeCancelReport { get; set; }
        /// <summary>
        /// Lists cancelled fee receipts for a branch and school within a date range using
        /// GetFeeCancelReceipt, returning them as FeeCancelReport inside a single StudentFeeBO.
        /// </summary>
        public ResponseStudentFeeBO GetFeeCancelReceipt(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO res = new ResponseStudentFeeBO();
            try
            {

                DataSet ds = new System.Data.DataSet();
                Hashtable hstInput = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                // Only the first result set is read, and it is named StudentRecord even though it
                // holds cancelled receipt rows.
                String[] _arrTableName = { "StudentRecord" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                sp.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                // Action goes through GetStringOrDbNull here, and both dates go through
                // GetSqlDateOrDbNull with the "dd-MM-yyyy" pattern, so the caller supplies dates
                // in that day-month-year text form.
                sp.Add("@Action", DbType.String, GetStringOrDbNull(objStudentFeeBO.Action), ParameterDirection.Input);
                sp.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objStudentFeeBO.FromDate, "dd-MM-yyyy"), ParameterDirection.Input);
                sp.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objStudentFeeBO.ToDate, "dd-MM-yyyy"), ParameterDirection.Input);
                
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetFeeCancelReceipt", ds, _arrTableName, sp);

                List<FeeCanceDetail> lstFeeCanceDetail = new List<FeeCanceDetail>();
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Unlike GetParticularStudentRecordWithoutHead, an empty table is not treated
                    // as "No Record Found". The procedure's Rcode and Rmessage are still returned,
                    // with an empty list and RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The result column AdmissionNumber is stored in the Admno property,
                            // and Balance is spelled correctly in this result set. Integer columns
                            // that hold DBNull throw and are reported through the catch block.
                            lstFeeCanceDetail.Add(new FeeCanceDetail
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Admno = Convert.ToString(dr["AdmissionNumber"]),
                                AdmissionDate = Convert.ToString(dr["AdmissionDate"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                                CancelRemarks = Convert.ToString(dr["CancelRemarks"]),
                                CancelDate = Convert.ToString(dr["CancelDate"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName=Convert.ToString(dr["StaffName"])
                            });
                        }
                    }
                    
                    List<StudentFeeBO> lstStudentFeeBO = new List<StudentFeeBO>();
                    lstStudentFeeBO.Add(new StudentFeeBO
                    {
                        FeeCancelReport = lstFeeCanceDetail
                    });
                    res.responseCode = Rcode;
                    // RecordCount here is the number of cancelled receipt rows only.
                    res.RecordCount = ds.Tables[0].Rows.Count;
                    res.responseObject = lstStudentFeeBO;
                    res.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Same failure shape as the other methods: responseCode "0", RecordCount 0 and the
                // exception message.
                res.responseCode = "0";
                res.RecordCount = 0;
                res.responseMessage = ex.Message;
            }

            return res;
        }
        #endregion

        #region Modify Slip
        /// <summary>
        /// Reads or updates a fee slip by receipt number through Fee.ModifyFeeSlip. The action
        /// "get" returns the slip's payment details, and any other action sends the edited payment
        /// fields and returns only the procedure's code and message.
        /// </summary>
        public ResponseStudentFeeBO ModifySlip(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO res = new ResponseStudentFeeBO();
            try
            {

                Hashtable hstInput = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet ds = new System.Data.DataSet();
                String[] _arrTableName = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // This comparison is case-sensitive, so "Get" falls into the update branch. The
                // same check is repeated after execution to choose how the result is read.
                if (objStudentFeeBO.Action == "get")
                {
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    // On a read, every editable field is sent as a database null, so only
                    // @BranchId and @ReceiptNo identify the slip.
                    sp.Add("@PaidDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Remarks", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PaidStatus", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BankName", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ChequeNo", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    sp.Add("@PaidDate", DbType.String, objStudentFeeBO.PaidDate, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, objStudentFeeBO.PaymentMode, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                    // On an update, the client IP comes from CommonMethods.GetIPAddress instead of
                    // the request object, and @CreatedBy is taken from the incoming BO.
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.Add("@Remarks", DbType.String, objStudentFeeBO.Remarks, ParameterDirection.Input);
                    sp.Add("@PaidStatus", DbType.String, objStudentFeeBO.PaidStatus, ParameterDirection.Input);
                    sp.Add("@BankName", DbType.String, objStudentFeeBO.BankName, ParameterDirection.Input);
                    sp.Add("@ChequeNo", DbType.String, objStudentFeeBO.ChequeNo, ParameterDirection.Input);
                }
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The same procedure serves both branches. A result set is requested in both
                // cases, but it is read only for "get".
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ModifyFeeSlip", ds, _arrTableName, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (objStudentFeeBO.Action == "get")
                {
                    List<FeeCanceDetail> lstFeeCanceDetail = new List<FeeCanceDetail>();
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {
                                // Only the payment-related subset of FeeCanceDetail is filled:
                                // identity, class, amount paid, date, mode, bank, instrument,
                                // remarks and paid status. The remaining properties keep their
                                // defaults.
                                lstFeeCanceDetail.Add(new FeeCanceDetail
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    Paid = Convert.ToInt32(dr["Paid"]),
                                    PaidDate = Convert.ToString(dr["PaidDate"]),
                                    PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                    BankName = Convert.ToString(dr["BankName"]),
                                    ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    PaidStatus = Convert.ToString(dr["PaidStatus"])
                                }) ;
                            }
                        }

                        // The slip rows reuse the FeeCancelReport property of a single
                        // StudentFeeBO, matching the response shape of GetFeeCancelReceipt.
                        List<StudentFeeBO> lstStudentFeeBO = new List<StudentFeeBO>();
                        lstStudentFeeBO.Add(new StudentFeeBO
                        {
                            FeeCancelReport = lstFeeCanceDetail
                        });
                        res.responseCode = Rcode;
                        res.RecordCount = ds.Tables[0].Rows.Count;
                        res.responseObject = lstStudentFeeBO;
                        res.responseMessage = Rmessage;
                    }
                }
                else
                {
                    // For updates, only the procedure's code and message are copied.
                    // responseObject and RecordCount are not set, so callers must judge success
                    // from responseCode.
                    res.responseCode = Rcode;
                    res.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Exceptions from either branch end here, so a failed update reports responseCode
                // "0" together with the exception message.
                res.responseCode = "0";
                res.RecordCount = 0;
                res.responseMessage = ex.Message;
            }

            return res;
        }
        #endregion
    }
}
