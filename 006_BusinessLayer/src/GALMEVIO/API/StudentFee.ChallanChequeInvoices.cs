/*
 * Runs the fee challan, cheque and invoice operations for students by calling SQL Server stored
 * procedures in the Fee schema and turning their results into a ResponseStudentFeeBO. Every method
 * follows the same sequence. It reads the connection string from the application-level "Setting"
 * hashtable, builds an SpParameters list (usually keyed by the request's Action), and adds the
 * @Rmessage and @Rcode output parameters. It then runs the procedure into a DataSet and reads both
 * output values back only after the call. Read actions map each result table row by row into typed
 * lists, wrapped in a one-element StudentFeeBO list. Any exception is caught and reported as
 * responseCode "0" with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Web;
using dal;
using System.Security.Cryptography;
using System.Net;
using BusinessLayer.CommonClass;
using System.Web.UI;
using System.Globalization;
using BusinessLayer.GALMEVIO.BO;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class StudentFee
    {
        public List<AllChallanList> objAllChallanList { get; set; }
        
        /// <summary>
        /// Uses one procedure, Fee.ModifyChallanFee, for several actions chosen by
        /// objStudentFeeBO.Action: "get" reads a challan's payment details, "unpaid" and
        /// "modifylatefee" change it, and any other value records a payment. Only the "get" action
        /// reads rows back. Every other action returns just the procedure's code and message.
        /// </summary>
        public ResponseStudentFeeBO ModifyChallanFee(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO res = new ResponseStudentFeeBO();
            try
            {
                Hashtable hshtbl = new Hashtable();               
                // HttpContext.Current is null outside a web request, so calling this from a
                // background thread throws here and the catch below returns code "0".
                CommandExecutor cmd = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Only one result set is expected from this procedure, so a single table name is
                // passed.
                string[] tablenames = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // The comparisons below are case-sensitive and use ==, so "Get" or a null Action
                // does not match "get" and drops into the final payment branch.
                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                if (objStudentFeeBO.Action == "get")
                {
                    // Lookup by branch, receipt number and fee id. Fields that only matter when
                    // changing data are sent as DBNull, so the procedure still receives the same
                    // fourteen input names as in every other branch.
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@PaidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClearDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ChequeNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FeeId", DbType.Int32, objStudentFeeBO.FeeId, ParameterDirection.Input);
                    sp.Add("@LateFine", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RecvFeeRemarks", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@TransactionId", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudentFeeBO.Action == "unpaid")
                {
                    // For "unpaid", the user id and the address from CommonMethods.GetIPAddress()
                    // are sent so the change is attributed. Payment fields (mode, dates, cheque,
                    // bank, transaction) stay DBNull.
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.Add("@PaidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClearDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ChequeNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FeeId", DbType.Int32, objStudentFeeBO.FeeId, ParameterDirection.Input);
                    sp.Add("@LateFine", DbType.Int32, objStudentFeeBO.LateFine, ParameterDirection.Input);
                    sp.Add("@RecvFeeRemarks", DbType.String, objStudentFeeBO.RecvFeeRemarks, ParameterDirection.Input);
                    sp.Add("@TransactionId", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudentFeeBO.Action == "modifylatefee")
                {
                    // Sends exactly the same inputs as the "unpaid" branch. The procedure tells
                    // the two actions apart only through @Action.
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.Add("@PaidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ClearDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ChequeNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FeeId", DbType.Int32, objStudentFeeBO.FeeId, ParameterDirection.Input);
                    sp.Add("@LateFine", DbType.Int32, objStudentFeeBO.LateFine, ParameterDirection.Input);
                    sp.Add("@RecvFeeRemarks", DbType.String, objStudentFeeBO.RecvFeeRemarks, ParameterDirection.Input);
                    sp.Add("@TransactionId", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Reached for any Action that is not one of the three above, including null.
                    // It records a payment with mode, cheque or card number, bank, dates, late
                    // fine, remarks and transaction id.
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@PaymentMode", DbType.String, objStudentFeeBO.PaymentMode, ParameterDirection.Input);
                    sp.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    sp.Add("@ChequeNo", DbType.String, objStudentFeeBO.ChequeNo, ParameterDirection.Input);
                    sp.Add("@BankName", DbType.String, objStudentFeeBO.BankName, ParameterDirection.Input);
                    // ParseExact accepts only two-digit day, two-digit month and four-digit year
                    // separated by hyphens. A null PaidDate or any other layout throws, and the
                    // catch returns code "0" with the parse error text.
                    DateTime PaidDatePasssed = DateTime.ParseExact(objStudentFeeBO.PaidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The date is re-emitted as year-month-day. The procedure receives a string
                    // whose order does not depend on the server's culture, even though it is typed
                    // DbType.String.
                    sp.Add("@PaidDate", DbType.String, PaidDatePasssed.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // ClearDate is optional. When it is null or empty, DBNull is sent instead of
                    // parsing, so an uncleared cheque can still be saved. A non-empty value must
                    // follow the same exact format as PaidDate.
                    if (!string.IsNullOrEmpty(objStudentFeeBO.ClearDate))
                    {
                        DateTime ClearDatePasssed = DateTime.ParseExact(objStudentFeeBO.ClearDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ClearDate", DbType.String, ClearDatePasssed.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ClearDate", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                    }
                    sp.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    sp.Add("@FeeId", DbType.Int32, objStudentFeeBO.FeeId, ParameterDirection.Input);
                    sp.Add("@LateFine", DbType.Int32, objStudentFeeBO.LateFine, ParameterDirection.Input);
                    sp.Add("@RecvFeeRemarks", DbType.String, objStudentFeeBO.RecvFeeRemarks, ParameterDirection.Input);
                    sp.Add("@TransactionId", DbType.String, objStudentFeeBO.TransactionId, ParameterDirection.Input);
                }
                // Output parameters are seeded with "" and 0 only to declare their types. The
                // procedure overwrites them.
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ModifyChallanFee", ds, tablenames, sp);
                // Output values are available only after ExecuteDataSet returns. Convert.ToString
                // turns a null output into an empty string rather than throwing.
                string RetCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RetMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                if (objStudentFeeBO.Action == "get")
                {
                    List<FeeCanceDetail> FeeCancelReport = new List<FeeCanceDetail>();
                    if (ds != null)
                    {
                        // Tables[0] throws if the procedure returned no result set. The exception
                        // is caught below and reported as code "0".
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            // Convert.ToInt32 throws on DBNull, so a null StudentId, Paid or
                            // LateFine in any row fails the whole call. Convert.ToString maps
                            // DBNull string columns to an empty string.
                            foreach (DataRow dataRow in ds.Tables[0].Rows)
                            {
                                FeeCancelReport.Add(new FeeCanceDetail
                                {

                                    StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                    StudentName = Convert.ToString(dataRow["StudentName"]),
                                    FatherName = Convert.ToString(dataRow["FatherName"]),
                                    ClassName = Convert.ToString(dataRow["ClassName"]),
                                    SectionName = Convert.ToString(dataRow["SectionName"]),
                                    Paid = Convert.ToInt32(dataRow["Paid"]),
                                    PaidDate = Convert.ToString(dataRow["PaidDate"]),
                                    ClearDate = Convert.ToString(dataRow["ClearDate"]),
                                    PaymentMode = Convert.ToString(dataRow["PaymentMode"]),
                                    BankName = Convert.ToString(dataRow["BankName"]),
                                    ChequeDDCardNo = Convert.ToString(dataRow["ChequeDDCardNo"]),
                                    AdmissionNumber = Convert.ToString(dataRow["AdmissionNumber"]),
                                    PaidStatus = Convert.ToString(dataRow["PaidStatus"]),
                                    ChallanDate = Convert.ToString(dataRow["ChallanDate"]),
                                    LateFine = Convert.ToInt32(dataRow["LateFine"]),
                                    TransactionId = Convert.ToString(dataRow["TransactionId"]),
                                    RecvFeeRemarks = Convert.ToString(dataRow["RecvFeeRemarks"])
                                });
                            }
                        }
                        // The list is returned even when it is empty. Unlike the read methods
                        // below, "get" with no matching rows still reports the procedure's own
                        // code with RecordCount 0 rather than "No Record Found !".
                        List<StudentFeeBO> _objStudentFeeBO = new List<StudentFeeBO>();
                        _objStudentFeeBO.Add(new StudentFeeBO
                        {
                            FeeCancelReport = FeeCancelReport,
                        });
                        res.responseCode = RetCode;
                        // RecordCount is the number of challan rows, for example 1 when a single
                        // receipt matches.
                        res.RecordCount = ds.Tables[0].Rows.Count;
                        res.responseObject = _objStudentFeeBO;
                        res.responseMessage = RetMessage;
                    }
                }
                else
                {
                    // Change actions report only the procedure's code and message. RecordCount and
                    // responseObject keep their defaults, and any rows the procedure returned are
                    // ignored.
                    res.responseCode = RetCode;
                    res.responseMessage = RetMessage;
                }
            }
            catch (Exception ex)
            {
                // "0" is the failure code used for every exception, whether it comes from
                // configuration, date parsing, column conversion or the database.
                res.responseCode = "0";
                res.RecordCount = 0;
                res.responseMessage = ex.Message;
            }
            return res;
        }

        /// <summary>
        /// Runs Fee.ModifyChequeFee for one record identified by Id, branch and receipt number,
        /// stamping the user and caller address. It takes no Action, so the procedure always
        /// performs its single operation. Only the code and message are returned.
        /// </summary>
        public ResponseStudentFeeBO ModifyChequeFee(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO res = new ResponseStudentFeeBO();
            try
            {
                Hashtable hshtbl = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tablenames = { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Id is sent alongside ReceiptNo. Both are passed through without validation, so a
                // zero or missing Id reaches the procedure as 0.
                sp.Add("@Id", DbType.Int32, objStudentFeeBO.Id, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                sp.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                sp.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ModifyChequeFee", ds, tablenames, sp);
                string RetCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RetMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // On success RecordCount is not set and keeps its default. Callers should rely on
                // responseCode and responseMessage only.
                res.responseCode = RetCode;
                res.responseMessage = RetMessage;
            }
            catch (Exception ex)
            {
                res.responseCode = "0";
                res.RecordCount = 0;
                res.responseMessage = ex.Message;
            }
            return res;
        }
        
        /// <summary>
        /// Loads everything needed to build a challan for one student from
        /// Fee.AddUpdateGetStudentFeeChallan. It returns five lists: the student's profile,
        /// previous ledger entries, fee months, assigned fee heads with concessions, and a payable
        /// summary. The lists are returned together in one StudentFeeBO.
        /// </summary>
        public ResponseStudentFeeBO GetParticularStudentChallanRecord(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO res = new ResponseStudentFeeBO();
           
            try
            {
                DataSet ds = new DataSet();
                Hashtable hshtbl = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                // The five names correspond positionally to the five result sets read below as
                // Tables[0] to Tables[4].
                string[] tablenames = { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee", "PayableList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // ToLower makes the match case-insensitive, but a null Action throws a
                // NullReferenceException here, which is caught and reported as code "0". For any
                // other action only @Action and the outputs are sent.
                if (objStudentFeeBO.Action.ToLower() == "get student record")
                {
                    sp.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    sp.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                    // MonthOrderTo is fixed at 0 and CreatedBy and IpAddress are DBNull, because
                    // this action only reads data.
                    sp.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, System.DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, System.DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFeeChallan", ds, tablenames, sp);


                List<ParticularStudentRecordList> particularStudentRecordList = new List<ParticularStudentRecordList>();
                List<ParticularStudentLedgerList> particularStudentLedgerList = new List<ParticularStudentLedgerList>();
                List<ParticularStudentFeeMonthsList> particularStudentFeeMonthsList = new List<ParticularStudentFeeMonthsList>();
                List<StudentFeeList> studentFeeList = new List<StudentFeeList>();
                List<PayableList> payableList = new List<PayableList>();
                string RetCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RetMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Only the student record table decides whether anything was found. If it has rows
                // but the procedure returned fewer than five tables, the later Tables[n] access
                // throws and the catch returns code "0".
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[0].Rows)
                        {
                            // All integer columns here, such as RouteId, Cid and FeeGroupId, go
                            // through Convert.ToInt32 without a DBNull check. A student with no
                            // route or concession row value therefore makes the whole call fail.
                            particularStudentRecordList.Add(new ParticularStudentRecordList
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                FatherName = Convert.ToString(dataRow["FatherName"]),
                                MotherName = Convert.ToString(dataRow["MotherName"]),
                                AdmissionStatus = Convert.ToString(dataRow["AdmissionStatus"]),
                                EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                                ClassId = Convert.ToInt32(dataRow["ClassId"]),
                                ClassName = Convert.ToString(dataRow["ClassName"]),
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                BranchName = Convert.ToString(dataRow["BranchName"]),
                                SectionId = Convert.ToInt32(dataRow["SectionId"]),
                                SectionName = Convert.ToString(dataRow["SectionName"]),
                                MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                                RouteId = Convert.ToInt32(dataRow["RouteId"]),
                                RouteName = Convert.ToString(dataRow["RouteName"]),
                                Cid = Convert.ToInt32(dataRow["Cid"]),
                                ConcessionName = Convert.ToString(dataRow["ConcessionName"]),
                                FeeGroupId = Convert.ToInt32(dataRow["FeeGroupId"]),
                                FeeGroup = Convert.ToString(dataRow["FeeGroup"])
                            });
                        }
                    }
                    // Ledger rows hold past challans with gross, concession, direct discount, net,
                    // paid and Balalnce amounts, all converted to Int32. Decimal amounts are
                    // rounded by Convert.ToInt32, and a DBNull amount throws.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[1].Rows)
                        {
                            particularStudentLedgerList.Add(new ParticularStudentLedgerList
                            {
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                Receiptno = Convert.ToInt32(dataRow["Receiptno"]),
                                ChallanDisplayNo = Convert.ToString(dataRow["ChallanDisplayNo"]),
                                PaidDate = Convert.ToString(dataRow["PaidDate"]),
                                GrossPayable = Convert.ToInt32(dataRow["GrossPayable"]),
                                Concession = Convert.ToInt32(dataRow["Concession"]),
                                DirectDiscount = Convert.ToInt32(dataRow["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(dataRow["NetPayable"]),
                                Paid = Convert.ToInt32(dataRow["Paid"]),
                                Balalnce = Convert.ToInt32(dataRow["Balalnce"]),
                                FeeGroup = Convert.ToString(dataRow["FeeGroup"]),
                                PaidStatus = Convert.ToString(dataRow["PaidStatus"])

                            });
                        }
                    }
                    // Fee months carry a numeric MonthValue and a MonthOrder kept as text, exactly
                    // as the procedure returns it.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[2].Rows)
                        {
                            particularStudentFeeMonthsList.Add(new ParticularStudentFeeMonthsList
                            {
                                MonthValue = Convert.ToInt32(dataRow["MonthValue"]),
                                Months = Convert.ToString(dataRow["Months"]),
                                MonthOrder = Convert.ToString(dataRow["MonthOrder"])

                            });
                        }
                    }
                    // One row per assigned fee head and month. Percentage and FixAmount are the
                    // concession inputs, and Concession and NetPayable are the amounts already
                    // worked out by the procedure.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[3].Rows)
                        {
                            studentFeeList.Add(new StudentFeeList
                            {
                                AssignFeeId = Convert.ToInt32(dataRow["AssignFeeId"]),
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                AdmissionStatus = Convert.ToString(dataRow["AdmissionStatus"]),
                                FeeId = Convert.ToInt32(dataRow["FeeId"]),
                                MonthValue = Convert.ToInt32(dataRow["MonthValue"]),
                                Months = Convert.ToString(dataRow["Months"]),
                                FeeName = Convert.ToString(dataRow["FeeName"]),
                                GrossPayable = Convert.ToInt32(dataRow["GrossPayable"]),
                                FeeGroupId = Convert.ToInt32(dataRow["FeeGroupId"]),
                                Cid = Convert.ToInt32(dataRow["Cid"]),
                                Percentage = Convert.ToInt32(dataRow["Percentage"]),
                                FixAmount = Convert.ToInt32(dataRow["FixAmount"]),
                                Concession = Convert.ToInt32(dataRow["Concession"]),
                                NetPayable = Convert.ToInt32(dataRow["NetPayable"])
                            });
                        }
                    }
                    // This is the only table read with DBNull guards. A null month name becomes ""
                    // and null numbers become 0, so a student with nothing payable still yields a
                    // row of zeros instead of an exception.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[4].Rows)
                        {
                            payableList.Add(new PayableList
                            {
                                FirstMonthName = Convert.ToString(dataRow["FirstMonthName"] is DBNull ? "" : dataRow["FirstMonthName"]),
                                FirstMonthOrder = Convert.ToInt32(dataRow["FirstMonthOrder"] is DBNull ? 0 : dataRow["FirstMonthOrder"]),
                                GrossPayable = Convert.ToInt32(dataRow["GrossPayable"] is DBNull ? 0 : dataRow["GrossPayable"]),
                                Concession = Convert.ToInt32(dataRow["Concession"] is DBNull ? 0 : dataRow["Concession"]),
                                NetPayable = Convert.ToInt32(dataRow["NetPayable"] is DBNull ? 0 : dataRow["NetPayable"])
                            });
                        }
                    }
                    // All five lists are returned together, and any of tables 1 to 4 may be empty
                    // while the student record is present.
                    List<StudentFeeBO> _objStudentFeeBO = new List<StudentFeeBO>();
                    _objStudentFeeBO.Add(new StudentFeeBO
                    {
                        particularStudentRecordList = particularStudentRecordList,
                        particularStudentLedgerList = particularStudentLedgerList,
                        particularStudentFeeMonthsList = particularStudentFeeMonthsList,
                        studentFeeList = studentFeeList,
                        payableList = payableList,
                    });
                    res.responseCode = RetCode;
                    // RecordCount adds up the rows of all five tables. For example, 1 student row,
                    // 4 ledger rows, 12 month rows, 9 fee rows and 1 payable row give 27.
                    res.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + ds.Tables[4].Rows.Count;
                    res.responseObject = _objStudentFeeBO;
                    res.responseMessage = RetMessage;
                }
                else
                {
                    // An empty student table is reported as code "0" with a fixed message and no
                    // responseObject, the same code used for exceptions.
                    res.responseCode = "0";
                    res.RecordCount = 0;
                    res.responseMessage = "No Record Found !";
                }
            }

            catch (Exception ex)
            {
                // Any exception, including a missing column name in a row, ends up here with the
                // raw message and RecordCount 0.
                res.responseCode = "0";
                res.RecordCount = 0;
                res.responseMessage = ex.Message;
            }
            return res;
        }
        /// <summary>
        /// Lists the challans for a branch, class, section and month from
        /// Fee.GetAllInvoiceAmerican. Each row carries the student, receipt number, display number,
        /// paid date, status, net payable and paid amount.
        /// </summary>
        public ResponseStudentFeeBO GetAllInvoiceAmerican(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO res = new ResponseStudentFeeBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hshtbl = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] tablenames = { "StudentFees" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // The match ignores case but throws on a null Action, which is caught below. For
                // any other action only @Action and the outputs are sent, leaving the procedure to
                // handle the missing filters.
                if (objStudentFeeBO.Action.ToLower() == "get")
                {
                    sp.Add("@BranchId", DbType.Int32,objStudentFeeBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objStudentFeeBO.ClassId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objStudentFeeBO.SectionId, ParameterDirection.Input);
                    // MonthId is passed straight through. Which values select a month is decided
                    // by the procedure.
                    sp.Add("@MonthId", DbType.Int32, objStudentFeeBO.MonthId, ParameterDirection.Input);
                }
                
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // One result set is expected and named "StudentFees".
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetAllInvoiceAmerican", ds, tablenames, sp);


                List<AllChallanList> allChallanList = new List<AllChallanList>();
                string RetCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RetMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds.Tables[0].Rows.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in ds.Tables[0].Rows)
                        {
                            // Receiptno, NetPayable and Paid must be non-null numbers, because
                            // Convert.ToInt32 throws on DBNull. PaidDate is kept as the string
                            // form the procedure returns.
                            allChallanList.Add(new AllChallanList
                            {
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                Receiptno = Convert.ToInt32(dataRow["Receiptno"]),
                                PaidDate = Convert.ToString(dataRow["PaidDate"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                PaidStatus = Convert.ToString(dataRow["PaidStatus"]),
                                NetPayable = Convert.ToInt32(dataRow["NetPayable"]),
                                Paid = Convert.ToInt32(dataRow["Paid"]),
                                ChallanDisplayNo = Convert.ToString(dataRow["ChallanDisplayNo"])
                            });
                        }
                    }
                    List<StudentFeeBO> _objStudentFeeBO = new List<StudentFeeBO>();
                    _objStudentFeeBO.Add(new StudentFeeBO
                    {
                        allChallanList= allChallanList,
                    });
                    // RecordCount equals the number of challan rows, for example 35 when a section
                    // has 35 challans for the month.
                    res.responseCode = RetCode;
                    res.RecordCount = ds.Tables[0].Rows.Count;
                    res.responseObject = _objStudentFeeBO;
                    res.responseMessage = RetMessage;
                }
                else
                {
                    // No rows is reported as code "0" with "No Record Found !", the same code an
                    // exception produces, so callers must read the message to tell the two apart.
                    res.responseCode = "0";
                    res.RecordCount = 0;
                    res.responseMessage = "No Record Found !";
                }
            }

            catch (Exception ex)
            {
                // Failures return the exception text with code "0" and no responseObject.
                res.responseCode = "0";
                res.RecordCount = 0;
                res.responseMessage = ex.Message;
            }
            return res;
        }
    }
}
