/*
 * Loads fee slip, challan and receipt data for printing by calling SQL Server stored procedures
 * and turning their result sets into business objects. Most methods follow the same path. They
 * read the connection string from the web application's "Setting" table, build an SpParameters
 * list with the inputs plus the @Rmessage and @Rcode outputs, run the procedure into a DataSet,
 * and map each result set by position into FeeSlipList, FeeDetailsList, FeeTotalList or similar
 * rows. The lists are wrapped in a single FeeSlipBO inside a ResponseFeeSlipBO, together with the
 * procedure's code, message and a row count. BulkPrintSlips instead serializes its result sets to
 * JSON. Every call builds its own DataSet and parameters, so calls do not depend on one another's
 * order, and any exception is caught and reported as response code "0".
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

#pragma warning disable
namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// A single instance is handed out through _getInstance. The fetch methods keep nothing on the
    /// object between calls, so any instance gives the same results for the same input.
    /// </summary>
    public class FeeSlip
    {
        public List<FeeDetailsList> objFeeDetailsList{ get; set; }
        /// <summary>
        /// Backing field for _getInstance; it stays null until that property is first read, and
        /// because it is static the instance it holds is shared by every caller in the application
        /// domain.
        /// </summary>
        private static FeeSlip objectFeeSlip;
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static FeeSlip _getInstance
        {
            get
            {
                if (objectFeeSlip == null)
                {
                    objectFeeSlip = new FeeSlip();
                }
                return objectFeeSlip;
            }
        }
        /// <summary>
        /// Reads a column as text but tolerates its absence. It returns an empty string when the
        /// row's table has no such column or the value is DBNull; otherwise it returns
        /// Convert.ToString of the value. GetFeeSlip uses it for DueDate, FeeRegPageId and
        /// AdmissionDate, so the procedure may omit those three columns without breaking the
        /// mapping.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            // Columns.Contains is tested first because indexing a DataRow with an unknown column
            // name throws ArgumentException; the short-circuit || means the DBNull test only runs
            // for a column that exists.
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return string.Empty;
            }
            return Convert.ToString(dr[columnName]);
        }
        /// <summary>
        /// Integer counterpart of GetString: a missing column or DBNull yields 0, which a caller
        /// cannot tell apart from a stored zero. Otherwise it returns Convert.ToInt32, which still
        /// throws FormatException on non-numeric text and rounds a decimal half to even (2.5 gives
        /// 2, 3.5 gives 4).
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return 0;
            }
            return Convert.ToInt32(dr[columnName]);
        }
        public List<FeeSlipList> objFeeSlipList { get; set; }
        public List<FeeTotalList> objFeeTotalList { get; set; }
        public List<StudentFeeList2> objStudentFeeList2 { get; set; }
        /// <summary>
        /// Fetches one standard fee slip through Fee.FeeSlip1 and returns four things: header rows,
        /// per-fee detail rows, per-fee total rows and a fourth result set passed through as a raw
        /// JSON string. The procedure must return at least four result sets in that order, because
        /// each is read by index; with fewer, a Tables[n] lookup throws and the response comes back
        /// with code "0".
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlip(FeeSlipBO objFeeSlipBO)
        {
            // Stays empty until the fourth result set is serialized below; it ends up in
            // FeeSlipBO.JsonData.
            string strFeeDetailsList = string.Empty;
            // Created before the try so the catch block can fill it; the method therefore returns
            // a response on every path instead of letting an exception escape.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                // Needs a live HttpContext and a Hashtable stored under Application["Setting"].
                // Without a request context, or when that entry is absent or not a Hashtable, the
                // lookup raises NullReferenceException, which ends in the catch below with code
                // "0".
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // These names are handed to ExecuteDataSet, but the mapping below reads tables
                // only by position. Tables[0] feeds the header list even though the first name
                // here is FeeDetails, so changing this order alone does not change which list a
                // result set fills.
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal", "Paid" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                
                // @Action is always sent, in whatever letter case the caller supplied.
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // Compared after ToLower, so "GetFeeSlip", "GETFEESLIP" and "getfeeslip" all add
                // the three id parameters. Any other action sends only @Action and the two
                // outputs. A null Action throws here and is reported through the catch.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip") {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    objParameters.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                }
                // @Rmessage and @Rcode start as an empty string and 0 and are read back from this
                // same SpParameters object once the procedure has run.
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Runs Fee.FeeSlip1 and fills Ds with its result sets. Every parameter has to be
                // added before this call, and the output values only become readable after it.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // strResponseCode is never null; an integer code such as 1 becomes "1".
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                // Ds was created with new above, so execution always enters this block. An empty
                // or short DataSet therefore reaches the Tables[n] lookups below, where a missing
                // result set throws IndexOutOfRangeException.
                if (Ds != null)
                {
                    // Result set 0 holds the header rows, one FeeSlipList per row. The Count test
                    // only skips the loop; an empty set still leaves an empty list in the
                    // response.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Each column read through dr["..."] must exist, or ArgumentException
                            // aborts the whole call. Convert.ToString maps DBNull to an empty
                            // string, but Convert.ToInt32 on BranchId, Receiptno or StudentId
                            // throws on DBNull. The TransactionId column feeds the TransectionId
                            // property. If date columns arrive as DateTime, they become text in
                            // the server's current culture.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DueDate = GetString(dr, "DueDate"),
                                FeeRegPageId = GetString(dr, "FeeRegPageId"),
                                AdmissionDate = GetString(dr, "AdmissionDate"),

                            });
                        }
                    }

                    // Result set 1 holds the fee detail lines. The five id columns become null on
                    // DBNull, but the amount columns go through plain Convert.ToInt32, so a DBNull
                    // amount throws and fails the whole request.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            // Amounts are stored as int. If the column is decimal, Convert.ToInt32
                            // rounds half to even, so 1250.5 becomes 1250 and 1251.5 becomes 1252,
                            // and the slip shows whole numbers only.
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the totals: one FeeTotalList per row, with the same five
                    // amount columns as the details but no ids. This method cannot tie a total
                    // back to a student or receipt.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            // Like the details, every amount here must be non-null and numeric, or
                            // the conversion throws and the response becomes code "0".
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // Result set 3 is not mapped to a type. Json.NET writes the DataTable as an
                    // array of objects keyed by column name, such as [{"Col":value}], and the
                    // string travels in JsonData. This line requires a fourth result set even when
                    // the first three are empty.
                    strFeeDetailsList = JsonConvert.SerializeObject(Ds.Tables[3]);
                    // The response always carries exactly one FeeSlipBO holding all the lists;
                    // rows are never split into one object per slip.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList,
                        JsonData = strFeeDetailsList,
                    });
                    // The code and message are whatever the procedure returned; they are set even
                    // when all tables were empty.
                    response.responseCode = strResponseCode;
                    // Counts rows of the first three result sets only; the JSON table is left out.
                    // For example, 1 header row, 6 detail rows and 3 total rows give 10.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here, from a missing HttpContext to an absent column or a null
                // amount. The response gets code "0", count 0 and the exception text as message,
                // and responseObject is not assigned on this path. The same "0" is the starting
                // value of @Rcode, so the message is what tells the cases apart.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Fetches a slip through Fee.GetFeeSlipZero, which returns two result sets: student header
        /// rows and payment rows. Unlike GetFeeSlip, it sends BranchId, Receiptno and StudentId
        /// whatever the action is, and it builds no totals and no JSON.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipZero(FeeSlipBO objFeeSlipBO)
        {
            // Created outside the try so that both the success path and the catch fill the same
            // object.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // Only two names, matching the two result sets read by index below; any further
                // result set from the procedure is never read.
                string[] strtables = { "StudentDetails", "FeeDetails" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                // There is no action check in this method: the three id parameters always follow
                // @Action.
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                objParameters.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // The procedure must return the header set first and the payment set second, since
                // both are read by index.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeSlipZero", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                // Null or DBNull outputs become empty strings here, so a missing code shows up as
                // "" rather than null.
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 is a reduced header with Session, branch, student and Months
                    // columns only; no receipt number, dates or payment details are read from it.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {

                            // BranchId and StudentId go through Convert.ToInt32 and throw on
                            // DBNull. Every other column becomes text, and a null value becomes an
                            // empty string.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                Session = Convert.ToString(dr["Session"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                Time = Convert.ToString(dr["Time"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                Months = Convert.ToString(dr["Months"])
                            });

                        }
                    }

                    // Result set 1 holds one FeeDetailsList per payment row. Unlike the other
                    // methods, BranchId, StudentId and Receiptno are converted without a DBNull
                    // check, so a null id fails the call. Each row also carries PaidDate,
                    // DirectDiscount and PaymentMode instead of the fee name and month.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow ddr in Ds.Tables[1].Rows)
                        {
                            // All six amount columns, including DirectDiscount, are truncated to
                            // int by rounding half to even, so 99.5 becomes 100 and 98.5 becomes
                            // 98.
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = Convert.ToInt32(ddr["BranchId"]),
                                StudentId = Convert.ToInt32(ddr["StudentId"]),
                                PaidDate = Convert.ToString(ddr["PaidDate"]),
                                Receiptno = Convert.ToInt32(ddr["Receiptno"]),
                                GrossPayable = Convert.ToInt32(ddr["GrossPayable"]),
                                Concession = Convert.ToInt32(ddr["Concession"]),
                                DirectDiscount = Convert.ToInt32(ddr["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(ddr["NetPayable"]),
                                Paid = Convert.ToInt32(ddr["Paid"]),
                                Balance = Convert.ToInt32(ddr["Balance"]),
                                PaymentMode = Convert.ToString(ddr["PaymentMode"]),



                            });
                        }
                    }

                    // Both lists are wrapped in one FeeSlipBO; feeTotalList and JsonData are left
                    // unset for this method.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,

                    });
                    response.responseCode = strResponseCode;
                    // This is the sum of both result sets; for example, 1 header row and 4 payment
                    // rows give 5.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Reached on any failure, including a procedure that returns fewer than two result
                // sets; the caller sees code "0" and the exception text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Same flow as GetFeeSlip, but it calls Fee.FeeSlip1AmericanChallan and reads only three
        /// result sets: header, fee details and totals. No JSON pass-through is built, and the
        /// header mapping leaves out RollNo, StaffName and the optional GetString columns.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipAmericanChallan(FeeSlipBO objFeeSlipBO)
        {
            string strFeeDetailsList = string.Empty;
            // Filled either with the procedure's results or, in the catch, with the failure code
            // and message.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // Three names for three positional result sets; the header still comes from
                // Tables[0].
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // The ids are added only for a "getfeeslip" action, in any letter case; for other
                // actions the procedure receives just @Action and the outputs.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    objParameters.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Fee.FeeSlip1AmericanChallan must return the header, detail and total sets in
                // that order.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1AmericanChallan", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                // An integer code comes back as its decimal text, so a procedure code of 1 is
                // returned as "1".
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 becomes one FeeSlipList per header row.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Every listed column must be present in result set 0; a missing one
                            // raises ArgumentException and turns the whole response into code "0".
                            // The TransactionId column feeds TransectionId, and BranchId,
                            // Receiptno and StudentId must be non-null.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"])
                            });

                        }
                    }

                    // Result set 1 has the same detail mapping as GetFeeSlip: nullable ids, and
                    // amounts that must be non-null.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the per-fee totals, with no ids, so they summarize the
                    // one slip requested.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // The three lists are wrapped in one FeeSlipBO; JsonData stays unset because
                    // no fourth set is read.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList
                    });
                    response.responseCode = strResponseCode;
                    // For example, 1 header row, 8 detail rows and 8 total rows give a RecordCount
                    // of 17.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Failures anywhere above, such as a null Action or a missing column, produce code
                // "0" with the exception message and leave responseObject unset.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Same as GetFeeSlipAmericanChallan, but it runs Fee.FeeSlip1AmericanReceipt and also
        /// reads ChallanDisplayNoAmerican into each header, alongside ChallanDisplayNo.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipAmericanReceipt(FeeSlipBO objFeeSlipBO)
        {
            string strFeeDetailsList = string.Empty;
            // Returned on every path; only its fields differ between success and failure.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // Tables are read by position below, so these names do not decide which list a
                // result set fills.
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // As in the other single-slip methods, the three ids go only with the "getfeeslip"
                // action, whatever its letter case.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    objParameters.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Fee.FeeSlip1AmericanReceipt must return header, detail and total sets in that
                // order.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1AmericanReceipt", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 becomes one FeeSlipList per header row.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // The header set must include ChallanDisplayNoAmerican as well as
                            // every column the challan version reads; a missing one throws
                            // ArgumentException, and a DBNull in BranchId, Receiptno or StudentId
                            // throws during conversion.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                ChallanDisplayNoAmerican = Convert.ToString(dr["ChallanDisplayNoAmerican"]),

                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"])
                            });

                        }
                    }

                    // Result set 1 holds the detail lines; the ids tolerate DBNull, and the
                    // amounts must be numeric and non-null.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the totals, one FeeTotalList per row, without ids.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // A single FeeSlipBO with the three lists; JsonData is not set.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList
                    });
                    response.responseCode = strResponseCode;
                    // This is the sum of the three result sets' rows, e.g. 1 + 3 + 3 = 7.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a short DataSet, yields code "0" and the exception
                // text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Runs Fee.FeeSlipWithoutHead. Its header rows carry slip-level amounts (gross,
        /// concession, direct discount, net, paid, current balance, previous balance and other fee)
        /// in addition to the branch and student text. Details and totals are still read from
        /// Tables[1] and Tables[2].
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipWithoutHead(FeeSlipBO objFeeSlipBO)
        {
            string strFeeDetailsList = string.Empty;
            // The response object collects either the mapped lists or the failure details.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // These are positional names only; the three result sets are read by index below.
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // The ids are sent only for a "getfeeslip" action in any letter case.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    objParameters.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Fee.FeeSlipWithoutHead must return three result sets: header-with-amounts,
                // details and totals.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlipWithoutHead", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 holds one row per slip header.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // All eight amount columns use Convert.ToInt32 with no DBNull guard,
                            // so each must be non-null in every header row. OtherFeeRemarks is
                            // text and becomes empty when null. A decimal amount such as 450.5 is
                            // stored as 450 (half to even).
                            feeSlipList.Add(new FeeSlipList()
                            {
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                CurrentBalance = Convert.ToInt32(dr["CurrentBalance"]),
                                PreviousBalance = Convert.ToInt32(dr["PreviousBalance"]),
                                OtherFee = Convert.ToInt32(dr["OtherFee"]),
                                OtherFeeRemarks = Convert.ToString(dr["OtherFeeRemarks"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"]),
                            });

                        }
                    }

                    // Result set 1 holds per-fee details with nullable ids.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds per-fee totals without ids.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // The header amounts travel inside feeSlipList; the three lists share one
                    // FeeSlipBO.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList
                    });
                    response.responseCode = strResponseCode;
                    // The count spans all three sets; for example, 1 header, 5 details and 5
                    // totals give 11.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // On failure the code is "0" and the message is the exception text, for example
                // when a header amount column is null.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Runs Fee.FeeSlipScholar1, always sending all three ids, then maps header, details and
        /// totals by position. The header has no challan, validity, logo, route or transaction
        /// columns.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipScholar(FeeSlipBO objFeeSlipBO)
        {
            string strFeeDetailsList = string.Empty;
            // Filled on both the success and failure paths, so the caller always receives a
            // response.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // These names are positional only; the header is Tables[0].
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // Unlike GetFeeSlip, the ids are sent unconditionally, whatever the action is.
                objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                objParameters.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // @Rcode is declared here as a 16-bit integer rather than Int32, so the code the
                // procedure returns must lie between -32768 and 32767.
                objParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fee.FeeSlipScholar1 must return the header, detail and total sets in that order.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlipScholar1", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 holds the scholar header rows.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {

                            // The columns run from Session through ConcessionName. BranchId,
                            // Receiptno and StudentId must be non-null; text columns become empty
                            // when null.
                            feeSlipList.Add(new FeeSlipList()
                            {

                                Session = Convert.ToString(dr["Session"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),

                            });

                        }
                    }

                    // Result set 1 holds the detail lines, mapped the same way as in GetFeeSlip.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the totals per fee name.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // A single FeeSlipBO holds the three lists.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList
                    });
                    response.responseCode = strResponseCode;
                    // This is the total row count across the three sets, e.g. 1 + 2 + 2 = 5.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception is reported with code "0"; an out-of-range @Rcode value also ends
                // up here if reading it fails.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Prints challans for many receipts in one call. Each entry in bulkPrintChallan becomes a
        /// row of a table-valued parameter for Fee.sp_BulkPrintChallan, and the returned sets are
        /// mapped like the first three in GetFeeSlip. The total rows carry StudentId, so totals for
        /// the several students in one batch can be told apart.
        /// </summary>
        public ResponseFeeSlipBO BulkPrintChallan(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                // The three columns are added without a type, so DataTable stores each value as a
                // string, e.g. 42 becomes "42". Columns of a table-valued parameter are matched by
                // position, so this order must stay BranchId, Receiptno, StudentId.
                DataTable bulkRoutes = new DataTable();
                bulkRoutes.Columns.Add("BranchId");
                bulkRoutes.Columns.Add("Receiptno");
                bulkRoutes.Columns.Add("StudentId");

                // A null bulkPrintChallan throws here and ends in the catch; an empty list yields
                // an empty table. Duplicate entries become duplicate rows.
                foreach (var get in objFeeSlipBO.bulkPrintChallan)
                {
                    bulkRoutes.Rows.Add(get.BranchId, get.Receiptno, get.StudentId);
                }
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                // Same application-level connection string as the single-slip methods; without an
                // HttpContext this line throws and the catch answers.
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // As elsewhere, these names are not used to pick tables; the code reads Tables[0]
                // to Tables[2] by index.
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // The structured parameter is attached only for the "getfeeslip" action. For any
                // other action the table built above is not sent, and the procedure receives only
                // @Action and the outputs.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    // AddSQL with SqlDbType.Structured is needed because DbType has no member for
                    // a table-valued parameter.
                    objParameters.AddSQL("@BulkChallan", SqlDbType.Structured, bulkRoutes, ParameterDirection.Input);
                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Fee.sp_BulkPrintChallan must return header, detail and total sets, each possibly
                // covering several receipts.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.sp_BulkPrintChallan", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 gives one header row per challan in the batch.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Rows are added in the order the procedure returns them; nothing here
                            // groups or sorts them by student or receipt.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"])
                            });

                        }
                    }

                    // Result set 1 holds the detail lines for all challans together. Use the
                    // nullable BranchId, Receiptno and StudentId to match each line to its header.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the totals; with several students in one call, StudentId
                    // is the only field that links a total to its header.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            // Only StudentId is nullable; the amounts still throw on DBNull and
                            // fail the whole batch.
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // The whole batch comes back in one FeeSlipBO rather than one per challan.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList
                    });
                    response.responseCode = strResponseCode;
                    // For example, two challans with 1 header, 5 detail and 5 total rows each give
                    // 2 + 10 + 10 = 22.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // One bad row anywhere in the batch, such as a null amount, fails the entire call
                // with code "0".
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        public List<FeeMultiMode> objFeeMultiMode { get; set; }
        /// <summary>
        /// Like GetFeeSlip, but it runs [Fee].[FeeSlipMultiMode] and maps a fourth result set of
        /// payment splits into FeeMultiMode. Each split row gives a payment mode, bank, reference,
        /// amount and date. All four sets are required and all four are counted.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipMultiMode(FeeSlipBO objFeeSlipBO)
        {
            string strFeeDetailsList = string.Empty;
            // The same response object is returned whether mapping succeeds or an exception is
            // caught.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // Four names for four positional sets; Tables[3] is the one mapped to FeeMultiMode
                // below.
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal", "MultiModeFee" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // Ids are sent only for the "getfeeslip" action, in any letter case.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    objParameters.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // The bracketed name resolves the same way as Fee.FeeSlipMultiMode in SQL Server.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[FeeSlipMultiMode]", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                // A local list for the payment splits; it reaches the caller through
                // FeeSlipBO.FeeMultiMode.
                List<FeeMultiMode> FeeMultiMode = new List<FeeMultiMode>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 holds the header rows, with the same columns as the challan
                    // mapping.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // A missing column throws ArgumentException; BranchId, Receiptno and
                            // StudentId must be non-null.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"])
                            });

                        }
                    }

                    // Result set 1 holds the detail lines with nullable ids.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the totals without ids.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // Result set 3 holds the payment split rows. Amount, BranchId, ReceiptNo and
                    // StudentId use Convert.ToInt32 with no DBNull guard, so every split needs all
                    // four. Date is kept as text, and a decimal Amount of 2999.5 is stored as 3000
                    // (half to even).
                    if (Ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[3].Rows)
                        {
                            // The source column here is ReceiptNo, capitalised differently from
                            // the Receiptno used by the other result sets.
                            FeeMultiMode.Add(new FeeMultiMode()
                            {
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ReffNo = Convert.ToString(dr["ReffNo"]),
                                Amount = Convert.ToInt32(dr["Amount"]),
                                Date = Convert.ToString(dr["Date"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ReceiptNo = Convert.ToInt32(dr["ReceiptNo"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),

                            });
                        }
                    }
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    // The splits go into FeeSlipBO.FeeMultiMode next to the three usual lists.
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList,
                        FeeMultiMode = FeeMultiMode
                    });
                    response.responseCode = strResponseCode;
                    // Counts all four sets, unlike GetFeeSlip, which leaves its fourth out; for
                    // example, 1 + 4 + 4 + 2 gives 11.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count + Ds.Tables[3].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // A missing fourth result set also lands here, since Tables[3] is read
                // unconditionally.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        /// <summary>
        /// Runs Fee.FeeSlip1ReceiptWise, keyed by branch and receipt only. For the "getfeeslip"
        /// action it sends BranchId and Receiptno but no StudentId. The mapping matches
        /// GetFeeSlipAmericanChallan, with RollNo added to the header.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipReceiptWise(FeeSlipBO objFeeSlipBO)
        {
            string strFeeDetailsList = string.Empty;
            // Returned on every path, holding either the mapped lists or the failure details.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // These names are positional only; the code reads tables by index.
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // Only two ids are added here; StudentId is not sent for this procedure.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Fee.FeeSlip1ReceiptWise must return header, detail and total sets in that order.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1ReceiptWise", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 holds the header rows, which may span several students on the
                    // same receipt.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Same header columns as the challan mapping plus RollNo; every column
                            // must exist, and the integer ids must be non-null.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                            });

                        }
                    }

                    // Result set 1 holds the detail lines; the nullable StudentId lets a line be
                    // matched to its student header.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the totals without ids.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // All three lists go into one FeeSlipBO.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList
                    });
                    response.responseCode = strResponseCode;
                    // This is the sum across the three sets, e.g. 2 headers, 6 details and 3
                    // totals give 11.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception yields code "0", count 0 and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        public ResponseFeeSlipBO FeeSlipFamilywise(FeeSlipBO objFeeSlipBO)
        {
            string strFeeDetailsList = string.Empty;
            // Created before the try so the catch can report failures through it.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // These names are positional only; Tables[0] is the header set.
                string[] strtables = { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // The three inputs are added only for a "getfeeslip" action, in any letter case.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    // @Acid takes the place of @StudentId for this procedure.
                    objParameters.Add("@Acid", DbType.Int32, objFeeSlipBO.Acid, ParameterDirection.Input);

                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Fee.FeeSlipFamilywise must return header, detail and total sets in that order.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlipFamilywise", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                List<FeeDetailsList> FeeDetailsList = new List<FeeDetailsList>();
                List<FeeTotalList> FeeTotalList = new List<FeeTotalList>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 holds the header rows, possibly one per student sharing the
                    // same Acid.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Acid is read with Convert.ToInt32, so every header row needs a
                            // non-null Acid. StaffName and RollNo must be present as columns.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                Acid = Convert.ToInt32(dr["Acid"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                StaffName = Convert.ToString(dr["StaffName"])
                            });

                        }
                    }

                    // Result set 1 holds the detail lines with nullable ids; StudentId ties each
                    // line to a header.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            FeeDetailsList.Add(new FeeDetailsList()
                            {
                                BranchId = dr["BranchId"] != DBNull.Value ? Convert.ToInt32(dr["BranchId"]) : (int?)null,
                                Receiptno = dr["Receiptno"] != DBNull.Value ? Convert.ToInt32(dr["Receiptno"]) : (int?)null,
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                MonthId = dr["MonthId"] != DBNull.Value ? Convert.ToInt32(dr["MonthId"]) : (int?)null,
                                FeeId = dr["FeeId"] != DBNull.Value ? Convert.ToInt32(dr["FeeId"]) : (int?)null,
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),

                            });
                        }
                    }
                    // Result set 2 holds the totals, carrying no student id in this method.
                    if (Ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[2].Rows)
                        {
                            FeeTotalList.Add(new FeeTotalList()
                            {
                                FeeName = Convert.ToString(dr["FeeName"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balance = Convert.ToInt32(dr["Balance"]),
                            });
                        }
                    }
                    // A single FeeSlipBO holds the three lists.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {

                        feeSlipList = feeSlipList,
                        feeDetailsList = FeeDetailsList,
                        feeTotalList = FeeTotalList
                    });
                    response.responseCode = strResponseCode;
                    // For example, 3 headers, 9 details and 3 totals give 15.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count + Ds.Tables[2].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // On failure the caller gets code "0" and the exception text, for example when a
                // header row has a null Acid.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        public ResponseFeeSlipBO ViewFeeSlipTotal(FeeSlipBO objFeeSlipBO)
        {
            // The response object is filled on the success path or in the catch.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet Ds = new DataSet();
                Hashtable HtParam = new Hashtable();
                string ConnectionString = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                DataTable dtData = new DataTable();
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionString, true);
                // Two names for two positional sets.
                string[] strtables = { "FeeDetails", "FeeSlip" };
                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                objParameters.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // @FirstMonthOrder and @Acid, like BranchId, are sent only for the "getfeeslip"
                // action.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    objParameters.Add("@FirstMonthOrder", DbType.Int32, objFeeSlipBO.FirstMonthOrder, ParameterDirection.Input);
                    objParameters.Add("@Acid", DbType.Int32, objFeeSlipBO.Acid, ParameterDirection.Input);

                }
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Fee.ViewFeeSlipTotal must return the header set first and the fee set second.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ViewFeeSlipTotal", Ds, strtables, objParameters);
                List<FeeSlipList> feeSlipList = new List<FeeSlipList>();
                // Despite its name, this list holds StudentFeeList2 rows, not FeeDetailsList.
                List<StudentFeeList2> FeeDetailsList = new List<StudentFeeList2>();
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                if (Ds != null)
                {
                    // Result set 0 holds the header rows, with the same columns as
                    // FeeSlipFamilywise.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Acid, BranchId, Receiptno and StudentId are converted with
                            // Convert.ToInt32 and must be non-null.
                            feeSlipList.Add(new FeeSlipList()
                            {
                                Acid = Convert.ToInt32(dr["Acid"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                                BranchAddressLine3 = Convert.ToString(dr["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(dr["BranchAddressLine4"]),
                                AffilationIdBy = Convert.ToString(dr["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                ChallanDate = Convert.ToString(dr["ChallanDate"]),
                                ValidTillDate = Convert.ToString(dr["ValidTillDate"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                PaymentMode = Convert.ToString(dr["PaymentMode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"]),
                                Months = Convert.ToString(dr["Months"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                TransectionId = Convert.ToString(dr["TransactionId"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                ChequeDate = Convert.ToString(dr["ChequeDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                HostelNo = Convert.ToString(dr["HostelNo"]),
                                Time = Convert.ToString(dr["Time"]),
                                Session = Convert.ToString(dr["Session"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                StaffName = Convert.ToString(dr["StaffName"])
                            });
                        }
                    }

                    // Result set 1 holds the assigned fee rows. Every numeric column, including
                    // AssignFeeId, FeeGroupId, Cid, Percentage and FixAmount, goes through
                    // Convert.ToInt32 without a DBNull guard, so a null in any of them fails the
                    // call.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            // Percentage is stored as an int, so a decimal 12.5 becomes 12 and
                            // 13.5 becomes 14 (half to even).
                            FeeDetailsList.Add(new StudentFeeList2()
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
                                Concession =Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),

                            });
                        }
                    }
                    // Only feeSlipList and StudentFeeList2 are set on the returned FeeSlipBO.
                    List<FeeSlipBO> instClass = new List<FeeSlipBO>();
                    instClass.Add(new FeeSlipBO()
                    {
                        feeSlipList = feeSlipList,
                        StudentFeeList2 = FeeDetailsList
                    });
                    response.responseCode = strResponseCode;
                    // For example, 1 header row and 12 fee rows give 13.
                    response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count;
                    response.responseObject = instClass;
                    response.responseMessage = strResponseMessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception, such as a null Percentage, ends here with code "0".
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        public ResponseFeeSlipBO BulkPrintSlips(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                // Step 1: Prepare DataTable for bulk StudentIds
                DataTable bulkSlip = new DataTable();
                // Typed as int, unlike the untyped string columns in BulkPrintChallan, so each
                // StudentId is sent as an integer. This single column lines up by position with
                // the first column of the table type.
                bulkSlip.Columns.Add("StudentId", typeof(int));

                // A null bulkPrintSlip throws here and ends in the catch; an empty list yields an
                // empty table, and duplicate ids are sent twice.
                foreach (var slip in objFeeSlipBO.bulkPrintSlip)
                {
                    bulkSlip.Rows.Add(slip.StudentId);
                }

                // Step 2: Setup Parameters
                DataSet ds = new DataSet();
                // Same application-level lookup as the rest of the class; it needs an HttpContext
                // and a Hashtable under "Setting".
                string connStr = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(connStr, true);
                // The JSON keys below come from the anonymous object's property names, not from
                // these names.
                string[] tableNames = { "FeeDetails", "FeeSlip", "FeeTotal" };

                SpParameters objParameters = new SpParameters(RdbmsType.SqlServer);
                // All five scalar inputs are sent on every call, whatever the student list
                // contains.
                objParameters.Add("@Amount", DbType.Int32, objFeeSlipBO.Amount, ParameterDirection.Input);
                objParameters.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                objParameters.Add("@ClassId", DbType.Int32, objFeeSlipBO.ClassId, ParameterDirection.Input);
                objParameters.Add("@SectionId", DbType.Int32, objFeeSlipBO.SectionId, ParameterDirection.Input);
                objParameters.Add("@TillMonth", DbType.Int32, objFeeSlipBO.TillMonth, ParameterDirection.Input);
                // This is the structured parameter carrying the StudentId table built in step 1.
                objParameters.AddSQL("@BulkSlip", SqlDbType.Structured, bulkSlip, ParameterDirection.Input);
                objParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Step 3: Execute stored procedure
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.sp_BulkPrintSlip", ds, tableNames, objParameters);

                // Null or DBNull outputs become empty strings.
                string strResponseCode = Convert.ToString(objParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameters.GetOutputParamValue("@Rmessage"));
                // Inside this block the three result sets are read by index, so the procedure must
                // return at least three; with fewer, IndexOutOfRangeException is thrown and the
                // catch reports it with code "0".
                if (ds != null && ds.Tables.Count>=0)
                {


                    // Step 5: Convert DataTable to JSON
                    string jsonData = JsonConvert.SerializeObject(new
                    {
                        FeeDetails = ds.Tables[0],
                        FeeSlip = ds.Tables[1],
                        FeeTotal = ds.Tables[2]
                    });

                    // Step 6: Return as object
                    response.responseCode = strResponseCode;
                    // Counts only the rows of the first result set, not the sum used by the other
                    // methods.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    // The JSON has the shape
                    // {"FeeDetails":[...],"FeeSlip":[...],"FeeTotal":[...]}, each array holding
                    // one object per row keyed by column name. DBNull values are written as JSON
                    // null, so nulls do not fail this call the way they do in the typed mappings.
                    response.responseObject = new List<FeeSlipBO>()
            {
                new FeeSlipBO()
                {
                    // Only JsonData is set on this FeeSlipBO; the typed lists stay unset for this
                    // method.
                    JsonData = jsonData
                }
            };
                    response.responseMessage = strResponseMessage;
                }
                else
                {
                    response.responseCode = "0";
                    response.RecordCount = 0;
                    response.responseMessage = "No data returned.";
                }
            }
            catch (Exception ex)
            {
                // Also reached when bulkPrintSlip is null or the connection lookup fails; the
                // response then carries code "0" and the exception text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }
    }
}
