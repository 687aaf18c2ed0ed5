/*
 * Looks up and records school fee data through SQL Server stored procedures. It covers challan
 * lists for a class and month, cheque details, cheque-bounce entries by receipt, a student's full
 * fee picture by student id or admission number, and pending-fee remarks. Each public method
 * builds an SpParameters set whose inputs depend on the Action string and runs one procedure
 * through a CommandExecutor opened on the connection string held in application state. It then
 * reads the @Rcode and @Rmessage outputs and copies result rows into typed lists, wrapped in a
 * single StudentFeeBO inside a ResponseStudentFeeBO. The methods do not call each other, and a
 * caught exception becomes responseCode "0" carrying the exception's message.
 */
#region namespace
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Collections.Generic;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;


#endregion
namespace BusinessLayer.GALMEVIO.API
{
    public partial class StudentFee
    {

        #region GetAllChallanModel
        /// <summary>
        /// Returns the challan rows for a branch, class, section and month as AllChallanList items
        /// inside one StudentFeeBO, with RecordCount set to the number of rows. An empty first
        /// table yields code "0" and a fixed no-record message instead of the procedure's own
        /// outputs.
        /// </summary>
        public ResponseStudentFeeBO GetAllChallanModel(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objresponse = new ResponseStudentFeeBO();
            // Everything up to the return sits in this try, so a missing Setting entry, a null
            // Action, a failed procedure call or a bad column value all end up as a code "0"
            // response carrying the exception text.
            try
            {
                DataSet dsala_NumberToWord = new DataSet();
                Hashtable ht = new Hashtable();
                // The connection string is read from the Hashtable stored under "Setting" in
                // application state, which needs a live HttpContext. Outside a request
                // HttpContext.Current is null, and the call throws into the catch below.
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Name handed to ExecuteDataSet for the result table; the code below still reads
                // that table by index 0.
                string[] tblnm = { "StudentFees" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action is always sent. The filters below are added only for the get action, so
                // any other action reaches the procedure with just @Action and the two outputs.
                objSpParameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // ToLower makes this test case-insensitive, so "Get" and "GET" also take this
                // branch; a null Action throws here and is reported by the catch.
                if (objStudentFeeBO.Action.ToLower() == "get")
                {

                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ClassId", DbType.Int32, objStudentFeeBO.ClassId, ParameterDirection.Input);
                    objSpParameters.Add("@SectionId", DbType.Int32, objStudentFeeBO.SectionId, ParameterDirection.Input);
                    objSpParameters.Add("@MonthId", DbType.Int32, objStudentFeeBO.MonthId, ParameterDirection.Input);

                }
                // Output parameters are registered before execution and read back after it; the
                // empty string and zero given here are only initial values.
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // Fills dsala_NumberToWord with the procedure's result set. If no result table
                // comes back, the Tables[0] read below throws and the catch returns the error.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetAllChallanModel", dsala_NumberToWord, tblnm, objSpParameters);

                // Created before the row check so that a data response always carries a list, even
                // one left empty.
                List<AllChallanList> objallchallanmodel = new List<AllChallanList>();

                // Convert.ToString turns the returned smallint into text, e.g. 1 becomes "1", and
                // gives an empty string if the output came back as DBNull.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Only a non-empty first table produces a data response carrying the procedure's
                // own code and message.
                if (dsala_NumberToWord.Tables[0].Rows.Count > 0)
                {
                    if (dsala_NumberToWord.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsala_NumberToWord.Tables[0].Rows)
                        {
                            // Each row becomes one AllChallanList. Convert.ToInt32 throws on a
                            // DBNull in BranchId, StudentId, Receiptno, NetPayable or Paid, while
                            // the string columns turn DBNull into "". A decimal amount is rounded
                            // to even, so 1250.5 becomes 1250 and 1251.5 becomes 1252.
                            objallchallanmodel.Add(new AllChallanList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Receiptno = Convert.ToInt32(dr["Receiptno"]),
                                PaidDate = Convert.ToString(dr["PaidDate"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                PaidStatus = Convert.ToString(dr["PaidStatus"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                ChallanDisplayNo = Convert.ToString(dr["ChallanDisplayNo"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),


                            });
                        }
                    }
                    // The list holds exactly one StudentFeeBO, whose allChallanList carries every
                    // mapped row.
                    List<StudentFeeBO> objstudentFeeAllChallanList = new List<StudentFeeBO>
                            {
                             new StudentFeeBO
                             {
                                 allChallanList = objallchallanmodel
                             }
                            };

                    objresponse.responseCode = responseCode;
                    // RecordCount is the raw row count of the first table, e.g. 35 challans give
                    // 35, matching the length of allChallanList.
                    objresponse.RecordCount = dsala_NumberToWord.Tables[0].Rows.Count;
                    objresponse.responseObject = objstudentFeeAllChallanList;
                    objresponse.responseMessage = responseMsg;
                }
                else
                {
                    // The procedure's @Rcode and @Rmessage are not used on this path; the caller
                    // sees "0" and the fixed message, and responseObject stays unset.
                    objresponse.responseCode = "0";
                    objresponse.RecordCount = 0;
                    objresponse.responseMessage = "No Record Found !";
                }
            }
            catch (Exception ex)
            {
                // Failures share the empty-result code "0", so the caller can tell them apart only
                // by responseMessage.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = ex.Message;
            }
            // Errors reach the caller only through the fields of this object, never as exceptions
            // from inside the try.
            return objresponse;

        }
        #endregion

        #region DisplayChequeDetails
        /// <summary>
        /// When Action is exactly "get", reads cheque details for a branch and cheque number and
        /// returns the rows as one JSON string. Any other Action sends the cheque, bank, receipt
        /// and payment-mode values with the caller's id and IP address to the same procedure and
        /// returns only its code and message.
        /// </summary>
        public ResponseStudentFeeBO DisplayChequeDetails(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objresponse = new ResponseStudentFeeBO();
            // Stays empty unless the get query returns rows, so an empty result reaches the caller
            // as dtasstring "" and not as "[]".
            string FeeCancelDetail = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tblnm = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // This comparison is case-sensitive, unlike the one in GetAllChallanModel, so
                // "Get" takes the else branch.
                if (objStudentFeeBO.Action == "get")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    // Parameters the get action does not use are still sent as DBNull, so the
                    // procedure receives the same parameter names on both branches.
                    objSpParameters.Add("@ReceiptNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@chequeNo", DbType.String, objStudentFeeBO.chequeNo, ParameterDirection.Input);
                    objSpParameters.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@PaymentMode", DbType.String, objStudentFeeBO.PaymentMode, ParameterDirection.Input);
                    objSpParameters.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    objSpParameters.Add("@chequeNo", DbType.String, objStudentFeeBO.chequeNo, ParameterDirection.Input);
                    objSpParameters.Add("@BankName", DbType.String, objStudentFeeBO.BankName, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                    // The client IP comes from CommonMethods.GetIPAddress and is sent with
                    // CreatedBy alongside the cheque values.
                    objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Result rows land in Ds; for actions other than get they are not read.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "Fee.DisplayChequeDetails", Ds, tblnm, objSpParameters);

                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // The same case-sensitive test picks the response shape, so the parameter branch
                // and the result branch always agree.
                if (objStudentFeeBO.Action == "get")
                {
                ObjFeeCancelReport = new List<FeeCanceDetail>();

                if (Ds != null)
                {
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serializes the DataTable as a JSON array of row objects keyed
                        // by column name, e.g. two cheques give a two-element array. The keys are
                        // the column names the procedure returns.
                        FeeCancelDetail = JsonConvert.SerializeObject(Ds.Tables[0]);

                    }

                // The JSON string travels in dtasstring of a single StudentFeeBO, so the rows
                // reach the caller without a typed DTO.
                List<StudentFeeBO> details = new List<StudentFeeBO>
                        {
                           new StudentFeeBO
                           {
                                dtasstring = FeeCancelDetail
                           }
                        };

                objresponse.responseCode = responseCode;
                // RecordCount is the first table's row count even when it is 0, in which case
                // dtasstring is "".
                objresponse.RecordCount = Ds.Tables[0].Rows.Count;
                objresponse.responseObject = details;
                objresponse.responseMessage = responseMsg;
                }

                }
                else
                {
                    // For non-get actions no rows are read; RecordCount keeps its default and
                    // responseObject is not set.
                    objresponse.responseCode = responseCode;
                    objresponse.responseMessage = responseMsg;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a missing Tables[0], lands here with code "0" and the
                // exception message.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = ex.Message;
            }
            return objresponse;
        }
        #endregion

        #region SearchByReceiptNo
        /// <summary>
        /// Handles two actions against Fee.ChequeBouncesch. "get" returns the payments on a receipt
        /// as FeeCanceDetail rows, and "ChequeBounce" sends that receipt with a fine amount,
        /// creator id and IP address and returns only the procedure's code and message.
        /// </summary>
        public ResponseStudentFeeBO SearchByReceiptNo(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objresponse = new ResponseStudentFeeBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] tblnm = { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // Both comparisons are case-sensitive. An Action matching neither sends only
                // @Action and the outputs, then takes the non-get result path.
                if (objStudentFeeBO.Action == "get")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    // FineAmount is sent on the lookup as well as on the bounce action.
                    objSpParameters.Add("@FineAmount", DbType.Int32, objStudentFeeBO.FineAmount, ParameterDirection.Input);
                    objSpParameters.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    objSpParameters.Add("@chequeNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BankName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudentFeeBO.Action == "ChequeBounce")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    // Sent with DbType.Int32; CreatedBy and the client IP from
                    // CommonMethods.GetIPAddress accompany it for the bounce action.
                    objSpParameters.Add("@FineAmount", DbType.Int32, objStudentFeeBO.FineAmount, ParameterDirection.Input);
                    objSpParameters.Add("@PaymentMode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ReceiptNo", DbType.String, objStudentFeeBO.ReceiptNo, ParameterDirection.Input);
                    objSpParameters.Add("@chequeNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BankName",  DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Both actions call the same procedure name, so only @Action and the parameter
                // values differ between them.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ChequeBouncesch", Ds, tblnm, objSpParameters);
   
                // Read after execution for every action, so the non-get path can return them
                // without touching Ds.
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                if (objStudentFeeBO.Action == "get")
                {
                // The list is local to this call, so a lookup only returns this receipt's rows.
                List<FeeCanceDetail> ObjFeeCancelReport = new List<FeeCanceDetail>();

                if (Ds != null)
                {
                        if (Ds.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in Ds.Tables[0].Rows)
                            {
                                // Each row maps to one FeeCanceDetail. StudentId and Paid go
                                // through Convert.ToInt32 and throw on DBNull, while a DBNull
                                // BankName or ChequeDDCardNo becomes an empty string.
                                ObjFeeCancelReport.Add(new FeeCanceDetail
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
                                    ChequeDDCardNo = Convert.ToString(dr["ChequeDDCardNo"])

                                });
                            }
                        }
                        // The typed rows travel in FeeCancelReport of one StudentFeeBO; with no
                        // rows that list is empty, not null.
                        List<StudentFeeBO> details = new List<StudentFeeBO>
    {
        new StudentFeeBO
        {
            FeeCancelReport = ObjFeeCancelReport

        }
    };

                        objresponse.responseCode = responseCode;
                        // RecordCount equals the number of FeeCanceDetail items built, e.g. 2 rows
                        // give 2.
                        objresponse.RecordCount = Ds.Tables[0].Rows.Count;
                        objresponse.responseObject = details;
                        objresponse.responseMessage = responseMsg;
                    
                }
                }
                 else
                 {
                    // Non-get results set responseObject to null and RecordCount to 0 explicitly,
                    // so the caller reads only the code and message.
                    objresponse.responseCode = responseCode;
                    objresponse.RecordCount = 0;
                    objresponse.responseObject = null;
                    objresponse.responseMessage = responseMsg;
                }
            }
            catch (Exception ex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = ex.Message;
            }
            return objresponse;
        }
        #endregion


        #region GetParticularStudentRecordSchool
        public ResponseStudentFeeBO GetParticularStudentRecordScholar(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objresponse = new ResponseStudentFeeBO();
            try
            {
                DataSet dsala_NumberToWord = new DataSet();
                Hashtable ht = new Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                // Five names for the five result tables. The code below reads them by index 0 to 4
                // in this order, so the procedure must return them in the same sequence.
                string[] tblnm = { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee", "PayableList" };
                
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // Action is lower-cased first, so both action strings match in any letter case.
                // Any other value sends only @Action and the three outputs.
                if (objStudentFeeBO.Action.ToLower()=="get student record")
                {

                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                    // MonthOrderTo is sent as 0 for both lookups.
                    objSpParameters.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String,DBNull.Value, ParameterDirection.Input);
                    // Exactly one of @StudentId and @Admno carries a value and the other is
                    // DBNull; this branch looks up by StudentId.
                    objSpParameters.Add("@Admno", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudentFeeBO.Action.ToLower() == "get student record with admno")
                {

                    objSpParameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    // Here the student is identified by Admno, and StudentId is sent as DBNull.
                    objSpParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Admno", DbType.String, objStudentFeeBO.Admno, ParameterDirection.Input);
                }

                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // @cancel is a third output, read back below as CancelCount text, e.g. 2 becomes
                // "2".
                objSpParameters.Add("@cancel", DbType.Int16, 0, ParameterDirection.Output);
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFeeScholar", dsala_NumberToWord, tblnm, objSpParameters);


                // All five lists are created up front, so a table with no rows yields an empty
                // list and never null.
                List<ParticularStudentRecordList> particularStudentRecordModelList = new List<ParticularStudentRecordList>();
                List<ParticularStudentLedgerList> particularStudentLedgerModelList = new List<ParticularStudentLedgerList>();
                List<ParticularStudentFeeMonthsList> particularStudentFeeMonthsModelList = new List<ParticularStudentFeeMonthsList>();
                List<StudentFeeList> studentFeeModelList = new List<StudentFeeList>();
                List<PayableList> payableModelList = new List<PayableList>();


                var CancelCount = Convert.ToString(objSpParameters.GetOutputParamValue("@cancel"));
                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Only the student record table gates the response. If it is empty, the other four
                // tables are ignored and the fixed no-record message is returned.
                if (dsala_NumberToWord.Tables[0].Rows.Count > 0)
                {
                        if (dsala_NumberToWord.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsala_NumberToWord.Tables[0].Rows)
                            {
                                // Each record row needs non-null integer columns (StudentId,
                                // ClassId, BranchId, SectionId, RouteId, Cid, FeeGroupId and both
                                // BalancePopupFlag columns). A DBNull in any of them throws, and
                                // the whole call returns the error. The lower-case isdnd column
                                // fills IsDND.
                                particularStudentRecordModelList.Add(new ParticularStudentRecordList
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
                                    BalancePopupFlag = Convert.ToInt32(dr["BalancePopupFlag"]),
                                    IsDND = Convert.ToString(dr["isdnd"]),
                                    Remarks = Convert.ToString(dr["Remarks"]),
                                    SpecialRemarks = Convert.ToString(dr["SpecialRemarks"]),
                                    BalancePopupFlagAdmno=Convert.ToInt32(dr["BalancePopupFlagAdmno"]),
                                    PendingRemarks=Convert.ToString(dr["PendingRemarks"]),
                                    AdmissionNumber=Convert.ToString(dr["AdmissionNumber"]),

                                });
                            }
                        }

                        // Ledger rows hold one entry per receipt. Column names such as "Balalnce"
                        // must match the returned columns exactly, or the indexer throws.
                        if (dsala_NumberToWord.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsala_NumberToWord.Tables[1].Rows)
                            {
                                particularStudentLedgerModelList.Add(new ParticularStudentLedgerList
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
                        // Fee months keep MonthOrder as text, while MonthValue is converted to an
                        // integer.
                        if (dsala_NumberToWord.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsala_NumberToWord.Tables[2].Rows)
                            {
                                particularStudentFeeMonthsModelList.Add(new ParticularStudentFeeMonthsList
                                {
                                    MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                    Months = Convert.ToString(dr["Months"]),
                                    MonthOrder = Convert.ToString(dr["MonthOrder"])

                                });
                            }
                        }
                        // Per-fee rows for the student. GrossPayable, Concession, NetPayable and
                        // the other amounts are each converted to int, so a decimal amount is
                        // rounded to even.
                        if (dsala_NumberToWord.Tables[3].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsala_NumberToWord.Tables[3].Rows)
                            {
                                studentFeeModelList.Add(new StudentFeeList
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
                                    NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                });
                            }
                        }
                        // Payable summary rows are the only ones guarded against DBNull. A null
                        // month name becomes "" and null numbers become 0, so these rows never
                        // fail on missing values.
                        if (dsala_NumberToWord.Tables[4].Rows.Count > 0)
                        {
                            foreach (DataRow dr in dsala_NumberToWord.Tables[4].Rows)
                            {
                                payableModelList.Add(new PayableList
                                {
                                    FirstMonthName = Convert.ToString(dr["FirstMonthName"] is DBNull ? "" : dr["FirstMonthName"]),
                                    FirstMonthOrder = Convert.ToInt32(dr["FirstMonthOrder"] is DBNull ? 0 : dr["FirstMonthOrder"]),
                                    GrossPayable = Convert.ToInt32(dr["GrossPayable"] is DBNull ? 0 : dr["GrossPayable"]),
                                    Concession = Convert.ToInt32(dr["Concession"] is DBNull ? 0 : dr["Concession"]),
                                    NetPayable = Convert.ToInt32(dr["NetPayable"] is DBNull ? 0 : dr["NetPayable"])

                                });
                            }
                        }

                        // All five lists and CancelCount go into one StudentFeeBO; tables 1 to 4
                        // may be empty, giving empty lists.
                        List<StudentFeeBO> details = new List<StudentFeeBO>
                        {
                           new StudentFeeBO
                           {
                                particularStudentRecordList = particularStudentRecordModelList,
                                particularStudentLedgerList = particularStudentLedgerModelList,
                                particularStudentFeeMonthsList = particularStudentFeeMonthsModelList,
                                studentFeeList = studentFeeModelList,
                                payableList = payableModelList,
                                CancelCount = CancelCount
                           }
                        };

                        objresponse.responseCode = responseCode;
                        // RecordCount sums the rows of all five tables, e.g. 1 record, 3 ledger
                        // rows, 12 months, 20 fee rows and 1 payable row give 37.
                        objresponse.RecordCount = dsala_NumberToWord.Tables[0].Rows.Count + dsala_NumberToWord.Tables[1].Rows.Count + dsala_NumberToWord.Tables[2].Rows.Count + dsala_NumberToWord.Tables[3].Rows.Count + dsala_NumberToWord.Tables[4].Rows.Count;
                        objresponse.responseObject = details;
                        objresponse.responseMessage = responseMsg;
                }
                else
                {
                    // Returned when the student record table is empty, whatever code and message
                    // the procedure set.
                    objresponse.responseCode = "0";
                    objresponse.RecordCount = 0;
                    objresponse.responseMessage = "No Record Found !";
                }

            }
            catch (Exception ex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = ex.Message;
            }
            return objresponse;

        }
        #endregion

        #region
        /// <summary>
        /// Saves a remarks text against a school id and admission number through
        /// dbo.SavePendingFeeRemarks without reading any result set. It returns only the
        /// procedure's code and message.
        /// </summary>
        public ResponseStudentFeeBO SavePendingFeeRemarks(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objresponse = new ResponseStudentFeeBO();

            try
            {

                DataSet dsRes = new DataSet();
                DataTable dtGetrecord = new DataTable();
                Hashtable ht = new Hashtable();
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);


                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Reads Schoolid and AdmissionNo, not the SchoolId and Admno that
                // GetParticularStudentRecordScholar sends.
                objSpParameters.Add("@Schoolid", DbType.Int32, objStudentFeeBO.Schoolid, ParameterDirection.Input);
                objSpParameters.Add("@AdmissionNo", DbType.String, objStudentFeeBO.AdmissionNo, ParameterDirection.Input);
                objSpParameters.Add("@Remarks", DbType.String, objStudentFeeBO.Remarks, ParameterDirection.Input);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet, so RecordCount
                // stays at its default on success.
                objCE.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SavePendingFeeRemarks]", objSpParameters);

                var responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var responseMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                // The outputs are passed through unchanged, so success or failure is whatever
                // @Rcode the procedure set.
                objresponse.responseCode = responseCode;
                objresponse.responseMessage = responseMsg;
            }


            catch (Exception ex)
            {
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = ex.Message;
            }
            return objresponse;
        }
        #endregion

        /// <summary>
        /// Public list of PendingRemarks items held on the StudentFee instance, so it is shared by
        /// every call made through the same object.
        /// </summary>
        public List<PendingRemarks> objPendingRemarks { get; set; }
    }
}
