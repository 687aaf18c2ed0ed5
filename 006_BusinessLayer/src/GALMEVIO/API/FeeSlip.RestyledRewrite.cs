/*
 * Turns fee-slip and challan requests into stored-procedure calls and reshapes the returned result
 * sets into FeeSlipBO objects. A caller gets the per-thread FeeSlip through _getInstance and calls
 * one method with a FeeSlipBO. Each method reads the connection string from the application's
 * Setting entry and builds its parameters, some of them fixed and some chosen by Action. It then
 * runs the procedure, reads @Rcode and @Rmessage, and walks Tables[0], Tables[1] and so on into
 * new lists. Those list properties are the shared state: each method repoints them on the instance
 * before building its response. GetString and GetInt read columns tolerantly, but most bindings
 * use direct Convert calls and need every named column to be present.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using System.Data;
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Each public method calls one stored procedure and binds its result sets by position into
    /// typed lists, or into JSON. It returns them wrapped in a ResponseFeeSlipBO. Errors raised
    /// inside a method body are caught and returned as responseCode "0" with the exception message,
    /// not thrown to the caller.
    /// </summary>
    public class FeeSlip
    {
        /// <summary>
        /// ThreadStatic gives every thread its own slot for this field, so requests running at the
        /// same time on different threads never share an instance. The instance belongs to a
        /// thread, not to a request: a pooled thread that serves many requests keeps returning the
        /// same object, with the list properties from its last call still attached. The null
        /// initializer matches the default that every thread starts with anyway.
        /// </summary>
        [ThreadStatic]
        private static FeeSlip objectFeeSlip = null;
        /// <summary>
        /// The instance is created lazily on the first read on each thread, and every later read on
        /// that thread returns the same object. That includes the list properties, which each method
        /// below replaces.
        /// </summary>
        public static FeeSlip _getInstance
        {
            get
            {
                // No lock is needed around this check-then-create, because only the owning thread
                // can see this field. On a thread's first read the field is null and one instance
                // is made; every later request on that thread reuses it.
                if (objectFeeSlip == null)
                {
                    objectFeeSlip = new FeeSlip();
                }
                return objectFeeSlip;
            }
        }
        /// <summary>
        /// Returns an empty string both when the column is missing from the result set and when it
        /// holds DBNull, so a caller cannot tell the two apart. This lets one binding serve
        /// procedures that do not return every optional column.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            // The && short-circuits, so the row indexer runs only when the column exists. Reading
            // dr[columnName] directly on a missing column would throw ArgumentException. A
            // present, non-null value is formatted by Convert.ToString, so an int 15 gives "15".
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                   ? Convert.ToString(dr[columnName])
                   : string.Empty;
        }

        /// <summary>
        /// Returns 0 both for a missing column and for DBNull. A present value that is non-numeric
        /// text, or outside the Int32 range, still throws. A decimal value is rounded half to even,
        /// so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            // The same short-circuit guards the indexer here. Convert.ToInt32 parses a string
            // value, so "12" gives 12 but "12.0" throws FormatException. A bool true gives 1.
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                   ? Convert.ToInt32(dr[columnName])
                   : 0;
        }

        /// <summary>
        /// Each method assigns new list instances to these properties, and the FeeSlipBO it returns
        /// holds references to those lists. A later call repoints the properties; it does not
        /// change lists already handed out in an earlier response.
        /// </summary>
        public List<FeeSlipList> objFeeSlipList { get; set; }
        public List<FeeDetailsList> objFeeDetailsList { get; set; }
        /// <summary>
        /// Not every method rebuilds every list. GetFeeSlipZero rebuilds only the slip and detail
        /// lists; ViewFeeSlipTotal rebuilds only the slip list and objStudentFeeList2;
        /// BulkPrintSlips rebuilds none. After a call, some properties can therefore still point at
        /// lists from an earlier call on the same thread. The FeeSlipBO each method returns carries
        /// only the lists that this method rebuilt.
        /// </summary>
        public List<FeeTotalList> objFeeTotalList { get; set; }
        public List<StudentFeeList2> objStudentFeeList2 { get; set; }

        /// <summary>
        /// Loads one slip from Fee.FeeSlip1 and returns it as a single FeeSlipBO inside
        /// responseObject. Besides the header, detail and total lists, it carries the fourth result
        /// set as a JSON string in JsonData.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlip(FeeSlipBO objFeeSlipBO)
        {
            // Stays empty unless the fourth result set is serialized. It is read only when the
            // FeeSlipBO is built on the success path.
            string strJson = string.Empty;
            // Created outside the try so that the catch block fills this same object and returns
            // it.
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;
                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                // The settings table is read from application state on every call. A missing
                // ConnectionString key gives an empty string through Convert.ToString rather than
                // an exception. With no current HTTP context this line throws
                // NullReferenceException, which the catch block reports as code "0".
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // The code below reads the result sets by position. Tables[0] fills the slip
                // header list, Tables[1] the fee lines, Tables[2] the totals, and Tables[3] is
                // passed on as raw JSON. This array lists the names in a different order, and that
                // does not change which index the code reads.
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" , "Paid" };
                // A new parameter set is created per call, so no parameter from an earlier call
                // leaks into this one, even though the FeeSlip instance is shared across calls on
                // the thread.
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is sent exactly as the caller wrote it, in its original case. Only the
                // branch test below compares a lower-cased copy, so the procedure receives
                // "GetFeeSlip" if that is what was sent.
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // Only the getfeeslip action, compared after ToLower, sends branch, receipt and
                // student. Any other action sends just @Action and the two outputs. A null Action
                // throws here and is reported with code "0".
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    Param.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                    
                }
               
                
                // The output parameters must be added before the call, and their values are read
                // only after ExecuteDataSet returns.
                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Because this output is Int32, the code read back later is a whole number turned
                // into text, such as "1". The 0 supplied here is only the parameter's starting
                // value.
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Any exception thrown by this call, such as a SQL error or a timeout, skips every
                // step that follows. The catch then reports code "0" with the provider's message.
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1", ds, sArrGetFeeDetailsTotal, Param);

                // The lists are created only after the procedure returns. If the call above
                // throws, the instance keeps the lists from its previous call on this thread, and
                // none of them go into this response.
                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                objFeeTotalList = new List<FeeTotalList>();
                // @Rcode is an integer output turned into text, so 1 becomes "1" and a NULL output
                // becomes an empty string. The catch block also uses "0". A caller therefore gets
                // the same code when the procedure returns 0 and when an exception occurs, and has
                // to read the message to tell them apart.
                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                // Convert.ToString also turns a NULL @Rmessage into an empty string, so a
                // successful call with no message reads as "".
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // If there are no result sets at all, Tables[0] throws
                    // IndexOutOfRangeException and the call reports code "0". A first set with
                    // zero rows only skips this loop and leaves the header list empty.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Adds one FeeSlipList per row, in the order the procedure returns them.
                        // No de-duplication is done, so two header rows for the same receipt give
                        // two entries.
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns DBNull into an empty string, so any text
                            // column here may be NULL. BranchId, Receiptno and StudentId throw on
                            // DBNull. Every column named here must exist in the result set,
                            // because an unknown name throws ArgumentException. The exceptions are
                            // DueDate, FeeRegPageId and AdmissionDate, which go through GetString
                            // and come back empty when absent. TransectionId is filled from the
                            // column TransactionId, so the two names must stay as they are on each
                            // side. Date columns converted with Convert.ToString are formatted
                            // with the current thread culture unless the procedure already returns
                            // them as text.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),
                                RollNo = Convert.ToString(drmme["RollNo"]),

                                /* ==================== Staff details ==================== */
                                StaffName = Convert.ToString(drmme["StaffName"]),
                                DueDate = GetString(drmme, "DueDate"),
                                FeeRegPageId = GetString(drmme, "FeeRegPageId"),
                                AdmissionDate = GetString(drmme, "AdmissionDate"),
                            });

                        }

                    }

                    // Each result set is checked separately, so a slip with zero fee lines still
                    // goes on to bind its totals. A second set that is missing altogether throws
                    // here, the same way a missing first set does.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // The identifier columns here become null on DBNull, but the amount
                            // columns use plain Convert.ToInt32, which throws on DBNull and fails
                            // the whole call. If an amount column is decimal, Convert.ToInt32
                            // rounds half to even, so 1250.50 becomes 1250 and 1251.50 becomes
                            // 1252. A value beyond the Int32 range throws OverflowException.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }



                    // Total rows in this binding carry no branch, receipt or student id. They
                    // relate to the slip only by being in the same response.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // A NULL FeeName becomes empty text, while every amount throws on
                            // DBNull. A decimal amount is rounded half to even, so 999.50 gives
                            // 1000 and 998.50 gives 998.
                            objFeeTotalList.Add(new FeeTotalList {                              
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }

                    // The fourth result set is serialized as it is into JsonData, with no column
                    // mapping. Json.NET writes a DataTable as an array of row objects keyed by
                    // column name, so a renamed column in the procedure renames the JSON field. If
                    // the procedure returns fewer than four result sets, Tables[3] throws. The
                    // whole call then fails with code "0", even though the first three sets were
                    // already bound.
                    strJson = JsonConvert.SerializeObject(ds.Tables[3]);


                    // responseObject is a one-element list. All header, detail and total rows go
                    // into that single FeeSlipBO, not one object per student or per receipt.
                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList, JsonData = strJson }
                       };
                    // The procedure's own code and message are copied even when every list is
                    // empty. Only an exception replaces them, with "0" and the exception text.
                    response.responseCode = responseCode;
                    // Sums the rows of the first three result sets; the set serialized into
                    // JsonData is not counted. For example, 1 slip row, 6 fee lines and 6 totals
                    // give 13.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    // On this path the message is exactly what @Rmessage held; no exception text
                    // is mixed in.
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                // Every failure ends here, from a missing setting to a column that is absent or
                // DBNull in an integer field. RecordCount is reset to 0, and this method does not
                // assign responseObject on this path.
                response.responseCode = "0";
                response.RecordCount = 0;
                // Only ex.Message is returned; the stack trace and any inner exception are
                // dropped. A wrapped error therefore shows only its outer text, while a
                // column-lookup ArgumentException does name the missing column.
                response.responseMessage = ex.Message;
            }
            // The same response object leaves on both paths, so a caller never gets null back.
            return response;

        }

        
        /// <summary>
        /// Reads Fee.GetFeeSlipZero, which returns two result sets: student header rows, then fee
        /// rows. Unlike most methods here, it sends branch, receipt and student for every action,
        /// not only getfeeslip. No totals are read, and the returned FeeSlipBO carries only the
        /// slip and detail lists.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipZero(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;
                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();

                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // Two names for two result sets. Nothing reads Tables[2] or Tables[3], so a
                // procedure that returns only these two sets succeeds, and any further set it
                // returns is ignored.
                string[] sArrGetFeeDetailsTotal = { "StudentDetails", "FeeDetails"};
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is only passed through here. No branch of this method compares it, so
                // every action gets the same parameter list and the same binding.
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                Param.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                
                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // After this call the result sets are taken by position, with index 0 as the
                // headers and index 1 as the fee rows, whatever the names array lists.
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeSlipZero", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                // Only these two lists are rebuilt, matching the two result sets bound below.
                objFeeDetailsList = new List<FeeDetailsList>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // This header reads fewer columns than GetFeeSlip. There is no
                            // Receiptno, EnrollmentNo, AffilationIdBy, BranchAddressLine3 or 4,
                            // challan, transaction or staff column, and none of the GetString
                            // columns, so those properties stay unset on each FeeSlipList. The
                            // receipt number appears only on the fee rows of the second set.
                            // BranchId and StudentId are the header's only required integers.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                Session = Convert.ToString(drmme["Session"]),

                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                /* ==================== Branch details ==================== */
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                Time = Convert.ToString(drmme["Time"]),
                                RollNo = Convert.ToString(drmme["RollNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drfeedetails in ds.Tables[1].Rows)
                        {
                            // In this method every identifier and amount in the fee rows goes
                            // through plain Convert.ToInt32. A DBNull in BranchId, StudentId or
                            // Receiptno therefore throws, where the other methods map it to null.
                            // Each fee row here also carries its own PaidDate, DirectDiscount and
                            // PaymentMode.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                /* ==================== Branch, Student, Receipt IDs ==================== */
                                BranchId = Convert.ToInt32(drfeedetails["BranchId"]),
                                StudentId = Convert.ToInt32(drfeedetails["StudentId"]),

                                /* ==================== Date ==================== */
                                PaidDate = Convert.ToString(drfeedetails["PaidDate"]),

                                /* ==================== Receipt Info ==================== */
                                Receiptno = Convert.ToInt32(drfeedetails["Receiptno"]),

                                /* ==================== Fee Amounts ==================== */
                                GrossPayable = Convert.ToInt32(drfeedetails["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeedetails["Concession"]),
                                DirectDiscount = Convert.ToInt32(drfeedetails["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(drfeedetails["NetPayable"]),
                                Paid = Convert.ToInt32(drfeedetails["Paid"]),
                                Balance = Convert.ToInt32(drfeedetails["Balance"]),
                                PaymentMode = Convert.ToString(drfeedetails["PaymentMode"]),
                            });
                        }
                    }


                    // This FeeSlipBO gets no totals and no JsonData, so those members keep their
                    // default values for the caller.
                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList =  objFeeDetailsList}
                       };
                    response.responseCode = responseCode;
                    // Only two result sets are counted. For example, 1 header row and 4 fee rows
                    // give 5.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }


        /// <summary>
        /// Uses the same binding as GetFeeSlip against Fee.FeeSlip1AmericanChallan, with three
        /// result sets and no JsonData. The header here does not read RollNo, StaffName or the
        /// three optional columns, so the procedure need not return them.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipAmericanChallan(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;
                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // Three names and three result sets. Tables[3] is never read, so a procedure that
                // returns exactly three sets succeeds, and a fourth set would be ignored.
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // The same culture-sensitive, exact match as in GetFeeSlip decides whether branch,
                // receipt and student are sent. A null Action throws before the procedure runs.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    Param.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);

                }


                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Only the procedure name differs from GetFeeSlip's call. The parameters and the
                // positions of the result sets are the same.
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1AmericanChallan", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                // All three slip lists are rebuilt here. objStudentFeeList2 and objFeeMultiMode
                // keep whatever an earlier call assigned.
                objFeeTotalList = new List<FeeTotalList>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Every column named in this initializer must be in
                            // Fee.FeeSlip1AmericanChallan's first result set, or the whole call
                            // fails with ArgumentException. A column added here therefore has to
                            // be added to the procedure's output first.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // The fee lines bind exactly as in GetFeeSlip: the five id columns
                            // become null on DBNull, and the five amounts must hold numbers. A
                            // change to FeeDetailsList has to be repeated in each method that
                            // fills it.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }


                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // Totals again carry no ids. A total row whose Balance is NULL fails
                            // the whole call, while a NULL FeeName only leaves the name empty.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }


                    // No JsonData is set here, so a caller expecting GetFeeSlip's fourth-set JSON
                    // gets the member's default.
                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList }
                       };
                    response.responseCode = responseCode;
                    // For example, 1 header row, 3 fee lines and 3 totals give 7.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Uses the same shape against Fee.FeeSlip1AmericanReceipt. The header also requires a
        /// ChallanDisplayNoAmerican column, read with Convert.ToString, so it must be present even
        /// when empty.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipAmericanReceipt(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;

                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // Same names as AmericanChallan, and the result sets are still taken by index 0, 1
                // and 2.
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // Branch, receipt and student are sent only when the lower-cased action is exactly
                // getfeeslip. For any other action the procedure gets only @Action and the two
                // outputs.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    Param.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);

                }


                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1AmericanReceipt", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                objFeeTotalList = new List<FeeTotalList>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Compared with AmericanChallan's header, the only extra column read
                            // is ChallanDisplayNoAmerican, next to Receiptno. RollNo, StaffName
                            // and the optional GetString columns are not read here either.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                ChallanDisplayNoAmerican = Convert.ToString(drmme["ChallanDisplayNoAmerican"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // The five ids accept DBNull and become null. A DBNull in any of the
                            // five amounts throws and stops the whole call, not just this row.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }


                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // A NULL FeeName becomes empty text. An amount beyond Int32's range,
                            // such as 3000000000, throws OverflowException and fails the call.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }


                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList }
                       };
                    response.responseCode = responseCode;
                    // For example, 1 header, 5 fee lines and 5 totals give 11.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Uses the same three result sets against Fee.FeeSlipWithoutHead, but its header rows must
        /// also carry the slip-level amount columns and OtherFeeRemarks.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipWithoutHead(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;
                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // Three names again. The header set at index 0 now also carries the slip-level
                // amounts bound below.
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    Param.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);

                }


                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // Only the procedure name changes in the call itself. The parameters match
                // GetFeeSlip's getfeeslip branch.
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlipWithoutHead", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                objFeeTotalList = new List<FeeTotalList>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // A worked case of the rounding described below: a decimal NetPayable of
                        // 4500.50 becomes 4500 and 4501.50 becomes 4502. A NULL PreviousBalance
                        // fails the call instead of giving 0.
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // In this variant the header rows carry slip-level amounts:
                            // GrossPayable, Concession, DirectDiscount, NetPayable, Paid,
                            // CurrentBalance, PreviousBalance and OtherFee. All are plain integer
                            // conversions, so a DBNull in any of them throws. Decimal values are
                            // rounded half to even.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Fee Calculation details ==================== */
                                GrossPayable = Convert.ToInt32(drmme["GrossPayable"]),
                                Concession = Convert.ToInt32(drmme["Concession"]),
                                DirectDiscount = Convert.ToInt32(drmme["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(drmme["NetPayable"]),
                                Paid = Convert.ToInt32(drmme["Paid"]),
                                CurrentBalance = Convert.ToInt32(drmme["CurrentBalance"]),
                                PreviousBalance = Convert.ToInt32(drmme["PreviousBalance"]),
                                OtherFee = Convert.ToInt32(drmme["OtherFee"]),

                                OtherFeeRemarks = Convert.ToString(drmme["OtherFeeRemarks"]),
                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // Fee lines bind as in the other three-set methods. The header amounts
                            // and these row amounts are read separately, and nothing here checks
                            // that they agree.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }


                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // Totals bind without ids, as in the other three-set methods, and each
                            // amount is required.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }


                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList }
                       };
                    response.responseCode = responseCode;
                    // For example, 1 header, 2 fee lines and 2 totals give 5, whatever amounts the
                    // header row carries.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Always sends branch, receipt and student, whatever the action. The header mapping is
        /// narrower than in the other variants: it reads no challan dates, logo, transaction, route
        /// or time columns, so the procedure need not return them.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipScholar(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;

                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is only passed through here. No branch depends on it, so every action
                // sends the same ids.
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);

                Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                Param.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                
                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // @Rcode is declared Int16 here, while every other method uses Int32, so this
                // output is a 16-bit value. It is still turned into text below, so 1 gives "1".
                Param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fee.FeeSlipScholar1 is read with the usual three names, in the usual index
                // order.
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlipScholar1", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                objFeeTotalList = new List<FeeTotalList>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Session is read first, and ConcessionName closes the list. Besides
                            // the columns the method summary lists, BranchAddressLine3,
                            // BranchAddressLine4 and ChallanDisplayNo are not read here. Receiptno
                            // and StudentId are still required integers.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                Session = Convert.ToString(drmme["Session"]),

                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"])

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // Fee lines use the same nullable ids and required amounts as in the
                            // other three-set methods.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }


                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // Totals are as elsewhere: no ids, and every amount is required.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }


                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList}
                       };
                    response.responseCode = responseCode;
                    // For example, 1 header, 7 fee lines and 7 totals give 15.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Prints challans for many students in one call by passing each entry's branch, receipt
        /// and student as a table-valued parameter to Fee.sp_BulkPrintChallan. The rows for all
        /// entries come back mixed in the same three lists inside one FeeSlipBO, each row carrying
        /// its own ids.
        /// </summary>
        public ResponseFeeSlipBO BulkPrintChallan(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                // Creating a Datatable for bulk challan details passing to procedure
                DataTable dt = new DataTable();
                // These columns are added without a type, so each value is held as a string. It is
                // converted to the table type's column type when the parameter is sent, and a
                // value that cannot be converted fails the whole call. Keep the order, since the
                // parameter is matched by position.
                dt.Columns.Add("BranchId");
                dt.Columns.Add("Receiptno");
                dt.Columns.Add("StudentId");

                // A null bulkPrintChallan throws here and is reported through the catch block with
                // code "0". An empty list sends an empty table. Each entry becomes one row,
                // duplicates included, in list order.
                foreach (var p in objFeeSlipBO.bulkPrintChallan)
                { dt.Rows.Add(p.BranchId, p.Receiptno, p.StudentId); }

                // Initialise dataset
                DataSet ds;
                ds = new DataSet();

                // Fetching connection string from application settings
                System.Collections.Hashtable htValues;
                htValues = new System.Collections.Hashtable();
                // Here the settings are read only after the request table has been built. A null
                // bulkPrintChallan therefore fails first, before any connection string is looked
                // up.
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt1;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt1 = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // Three names and three result sets, taken by index as in the single-slip methods.
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action is sent as written. Only the lower-cased copy below decides whether the
                // structured table is attached.
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);

                // Passing values to procedure when action is "getfeeslip"
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    // The structured parameter is matched to the table type by column position,
                    // not by name, so the order BranchId, Receiptno, StudentId set above must
                    // match the type's column order. The table is built for every action but is
                    // sent only when the action is getfeeslip.
                    Param.AddSQL("@BulkChallan", SqlDbType.Structured, dt, ParameterDirection.Input);
                }

                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // For any action other than getfeeslip, no @BulkChallan is sent, so the procedure
                // receives only @Action and the two outputs.
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.sp_BulkPrintChallan", ds, sArrGetFeeDetailsTotal, Param);

                // Initialise fee lists for binding
                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                // The three slip lists are rebuilt; objStudentFeeList2 and objFeeMultiMode are not
                // touched.
                objFeeTotalList = new List<FeeTotalList>();

                // Retrieving out parameter values
                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Binding fee slip rows
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows keep the procedure's order; nothing here reorders them to follow
                        // bulkPrintChallan or groups them by student. The header mapping matches
                        // AmericanChallan's, with no RollNo or StaffName.
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),

                            });

                        }

                    }

                    // Binding fee detail rows
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Each fee line keeps its own BranchId, Receiptno and StudentId, which is
                        // what lets a caller split the mixed rows back into separate challans. A
                        // NULL id on a row comes through as null.
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }

                    // Binding fee total rows
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // Unlike the single-slip methods, the total rows here carry StudentId,
                            // mapped to null on DBNull. This lets the totals of different students
                            // in one batch be told apart.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                StudentId = drfeetotal["StudentId"] != DBNull.Value && drfeetotal["StudentId"] != null
    ? (int?)Convert.ToInt32(drfeetotal["StudentId"])
    : (int?)null,
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }


                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList }
                       };
                    response.responseCode = responseCode;
                    // Counts the rows of every student in the batch. For example, 3 students with
                    // 1 header, 5 fee lines and 5 totals each give 33.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                // A bad row for any one student fails the whole batch: the caller gets code "0",
                // RecordCount 0 and no rows for any student.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Assigned only by GetFeeSlipMultiMode. On a thread where that method has not run, it is
        /// null, and every other method leaves it as it is.
        /// </summary>
        public List<FeeMultiMode> objFeeMultiMode { get; set; }
        /// <summary>
        /// Adds a fourth result set of payment rows, each with mode, bank, reference, amount and
        /// date, bound into FeeMultiMode alongside the usual header, detail and total lists.
        /// </summary>
        public ResponseFeeSlipBO GetFeeSlipMultiMode(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;
                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // Four names for four result sets. All four are read by index, and the fourth set
                // is required.
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal",  "MultiModeFee" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);
                // Same getfeeslip branch as GetFeeSlip: only that exact lower-cased action sends
                // branch, receipt and student.
                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    Param.Add("@StudentId", DbType.Int32, objFeeSlipBO.StudentId, ParameterDirection.Input);
                    
                }
               
                
                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                // The brackets only quote the schema and procedure names; this is the same object
                // as Fee.FeeSlipMultiMode.
                executer.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[FeeSlipMultiMode]", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                objFeeTotalList = new List<FeeTotalList>();
                // The payment list is rebuilt together with the other three. A failure before this
                // point leaves all four properties holding their previous lists.
                objFeeMultiMode = new List<FeeMultiMode>();
                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Same header columns as AmericanChallan, with no RollNo, StaffName or
                            // GetString columns. Every column named here must be present.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // Fee lines bind as in the other slip methods: nullable ids and
                            // required amounts.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }


                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // Totals carry no ids here, unlike the payment rows bound next, which
                            // each carry BranchId, ReceiptNo and StudentId.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }

                    // A procedure that returns only three result sets makes Tables[3] throw here.
                    // The call then fails with code "0", even though the first three lists were
                    // already filled.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        // Each payment row becomes one FeeMultiMode entry. A receipt paid in two
                        // modes returns two rows here, so it gives two entries, both tied to it by
                        // BranchId, ReceiptNo and StudentId.
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            // Every field goes through plain Convert.ToInt32 or Convert.ToString,
                            // so a DBNull in Amount, BranchId, ReceiptNo or StudentId throws and
                            // fails the call. DataRow lookup by name ignores case unless two
                            // columns differ only by case, so "ReceiptNo" also matches a column
                            // named Receiptno. A decimal Amount is rounded half to even.
                            objFeeMultiMode.Add(new FeeMultiMode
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


                    // FeeMultiMode on the returned FeeSlipBO is this call's payment list. JsonData
                    // is not set.
                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList,
                                                  FeeMultiMode = objFeeMultiMode }
                       };
                    response.responseCode = responseCode;
                    // The payment rows are included. For example, 1 header, 4 fee lines, 4 totals
                    // and 2 payment rows give 11.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        public ResponseFeeSlipBO GetFeeSlipReceiptWise(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;

                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);

                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    // No @StudentId follows, so the procedure gets only the branch and receipt to
                    // select its rows. Every header row it returns is bound.
                    Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                }


                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlip1ReceiptWise", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                objFeeTotalList = new List<FeeTotalList>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Each header row must still carry StudentId as a number, even though
                            // no student was sent; a DBNull there fails the call.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),
                                RollNo = Convert.ToString(drmme["RollNo"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // Fee lines are bound in the order the procedure returns them, with
                            // nullable ids and required amounts.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }


                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // Totals carry no ids; every amount is required, and a decimal is
                            // rounded half to even.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }


                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList }
                       };
                    response.responseCode = responseCode;
                    // For example, 2 header rows, 6 fee lines and 6 totals give 14.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        public ResponseFeeSlipBO FeeSlipFamilywise(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;

                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip", "FeeTotal" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);

                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    Param.Add("@Receiptno", DbType.Int32, objFeeSlipBO.Receiptno, ParameterDirection.Input);
                    // Acid goes to the procedure as Int32, exactly as held on the request object;
                    // nothing checks it here.
                    Param.Add("@Acid", DbType.Int32, objFeeSlipBO.Acid, ParameterDirection.Input);
                }

                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlipFamilywise", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                objFeeDetailsList = new List<FeeDetailsList>();
                objFeeTotalList = new List<FeeTotalList>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Acid is read with Convert.ToInt32, so a missing or DBNull Acid
                            // column fails the call. The same applies to the view method below,
                            // which binds the same header shape.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                Acid = Convert.ToInt32(drmme["Acid"]),
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),
                                RollNo = Convert.ToString(drmme["RollNo"]),
                                StaffName = Convert.ToString(drmme["StaffName"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // Fee lines keep their own nullable ids, so rows for different
                            // students in the same response can be told apart.
                            objFeeDetailsList.Add(new FeeDetailsList
                            {
                                BranchId = drudise["BranchId"] != DBNull.Value && drudise["BranchId"] != null
    ? (int?)Convert.ToInt32(drudise["BranchId"])
    : (int?)null,
                                Receiptno = drudise["Receiptno"] != DBNull.Value && drudise["Receiptno"] != null
    ? (int?)Convert.ToInt32(drudise["Receiptno"])
    : (int?)null,
                                StudentId = drudise["StudentId"] != DBNull.Value && drudise["StudentId"] != null
    ? (int?)Convert.ToInt32(drudise["StudentId"])
    : (int?)null,
                                MonthId = drudise["MonthId"] != DBNull.Value && drudise["MonthId"] != null
    ? (int?)Convert.ToInt32(drudise["MonthId"])
    : (int?)null,
                                FeeId = drudise["FeeId"] != DBNull.Value && drudise["FeeId"] != null
    ? (int?)Convert.ToInt32(drudise["FeeId"])
    : (int?)null,
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                Paid = Convert.ToInt32(drudise["Paid"]),
                                Balance = Convert.ToInt32(drudise["Balance"]),
                            });
                        }
                    }


                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow drfeetotal in ds.Tables[2].Rows)
                        {
                            // Totals carry no ids, so across several students they are
                            // distinguished only by FeeName and order.
                            objFeeTotalList.Add(new FeeTotalList
                            {
                                FeeName = Convert.ToString(drfeetotal["FeeName"]),
                                GrossPayable = Convert.ToInt32(drfeetotal["GrossPayable"]),
                                Concession = Convert.ToInt32(drfeetotal["Concession"]),
                                NetPayable = Convert.ToInt32(drfeetotal["NetPayable"]),
                                Paid = Convert.ToInt32(drfeetotal["Paid"]),
                                Balance = Convert.ToInt32(drfeetotal["Balance"]),
                            });

                        }

                    }


                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, feeDetailsList = objFeeDetailsList, feeTotalList = objFeeTotalList }
                       };
                    response.responseCode = responseCode;
                    // For example, 3 header rows, 9 fee lines and 9 totals give 21.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        public ResponseFeeSlipBO ViewFeeSlipTotal(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                DataSet ds;
                System.Collections.Hashtable htValues;

                ds = new DataSet();
                htValues = new System.Collections.Hashtable();
                htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection;
                DataTable dt;
                _connection = Convert.ToString(htValues["ConnectionString"]);
                dt = new DataTable();
                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // Two names for two result sets; Tables[2] is never read.
                string[] sArrGetFeeDetailsTotal = { "FeeDetails", "FeeSlip" };
                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                Param.Add("@Action", DbType.String, objFeeSlipBO.Action, ParameterDirection.Input);

                if (objFeeSlipBO.Action.ToLower() == "getfeeslip")
                {
                    Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                    // FirstMonthOrder is sent as it is, with no range check here.
                    Param.Add("@FirstMonthOrder", DbType.Int32, objFeeSlipBO.FirstMonthOrder, ParameterDirection.Input);
                    Param.Add("@Acid", DbType.Int32, objFeeSlipBO.Acid, ParameterDirection.Input);
                }

                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ViewFeeSlipTotal", ds, sArrGetFeeDetailsTotal, Param);

                objFeeSlipList = new List<FeeSlipList>();
                // objFeeDetailsList and objFeeTotalList are not reset. The FeeSlipBO built below
                // does not carry them, so their old contents never reach this response.
                objStudentFeeList2 = new List<StudentFeeList2>();

                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drmme in ds.Tables[0].Rows)
                        {
                            // Same header columns as FeeSlipFamilywise, Acid included.
                            objFeeSlipList.Add(new FeeSlipList
                            {
                                /* ==================== Branch details ==================== */
                                Acid = Convert.ToInt32(drmme["Acid"]),
                                BranchId = Convert.ToInt32(drmme["BranchId"]),
                                BranchName = Convert.ToString(drmme["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(drmme["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(drmme["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(drmme["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(drmme["BranchMobile2"]),

                                BranchAddressLine3 = Convert.ToString(drmme["BranchAddressLine3"]),
                                BranchAddressLine4 = Convert.ToString(drmme["BranchAddressLine4"]),

                                AffilationIdBy = Convert.ToString(drmme["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(drmme["BranchRegistrationNo"]),

                                /* ==================== Standard and section details ==================== */
                                ClassMasterName = Convert.ToString(drmme["ClassMasterName"]),
                                SectionName = Convert.ToString(drmme["SectionName"]),

                                /* ==================== Student details ==================== */
                                StudentName = Convert.ToString(drmme["StudentName"]),
                                FatherName = Convert.ToString(drmme["FatherName"]),
                                MotherName = Convert.ToString(drmme["MotherName"]),
                                AdmissionNumber = Convert.ToString(drmme["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(drmme["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(drmme["MobileNo1"]),
                                AddressLine1 = Convert.ToString(drmme["AddressLine1"]),
                                AddressLine2 = Convert.ToString(drmme["AddressLine2"]),

                                /* ==================== Final receipt details ==================== */
                                Receiptno = Convert.ToInt32(drmme["Receiptno"]),
                                StudentId = Convert.ToInt32(drmme["StudentId"]),
                                PaidDate = Convert.ToString(drmme["PaidDate"]),

                                /* ==================== Challan details ==================== */
                                ChallanDate = Convert.ToString(drmme["ChallanDate"]),
                                ValidTillDate = Convert.ToString(drmme["ValidTillDate"]),
                                Remarks = Convert.ToString(drmme["Remarks"]),
                                PaymentMode = Convert.ToString(drmme["PaymentMode"]),
                                BankName = Convert.ToString(drmme["BankName"]),
                                ChequeDDCardNo = Convert.ToString(drmme["ChequeDDCardNo"]),
                                Months = Convert.ToString(drmme["Months"]),

                                /* ==================== Additional details ==================== */
                                BranchLogo = Convert.ToString(drmme["BranchLogo"]),
                                AffiliationNo = Convert.ToString(drmme["AffiliationNo"]),
                                ChallanDisplayNo = Convert.ToString(drmme["ChallanDisplayNo"]),

                                /* ==================== Transaction details ==================== */
                                TransectionId = Convert.ToString(drmme["TransactionId"]),
                                PaidStatus = Convert.ToString(drmme["PaidStatus"]),
                                ConcessionName = Convert.ToString(drmme["ConcessionName"]),
                                ChequeDate = Convert.ToString(drmme["ChequeDate"]),
                                DOB = Convert.ToString(drmme["DOB"]),
                                RouteName = Convert.ToString(drmme["RouteName"]),
                                FeeGroup = Convert.ToString(drmme["FeeGroup"]),
                                HostelNo = Convert.ToString(drmme["HostelNo"]),
                                Time = Convert.ToString(drmme["Time"]),
                                Session = Convert.ToString(drmme["Session"]),
                                RollNo = Convert.ToString(drmme["RollNo"]),
                                StaffName = Convert.ToString(drmme["StaffName"]),

                            });

                        }

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Each row becomes one StudentFeeList2 entry and keeps its own StudentId,
                        // so rows for several students in one response stay distinct.
                        foreach (DataRow drudise in ds.Tables[1].Rows)
                        {
                            // Every integer here is required. A DBNull in AssignFeeId, FeeGroupId,
                            // Cid, Percentage, FixAmount or any amount throws and fails the call.
                            // A decimal Percentage is rounded half to even, so 12.5 becomes 12 and
                            // 13.5 becomes 14.
                            objStudentFeeList2.Add(new StudentFeeList2
                            {
                                AssignFeeId = Convert.ToInt32(drudise["AssignFeeId"]),
                                BranchId = Convert.ToInt32(drudise["BranchId"]),
                                AdmissionStatus = Convert.ToString(drudise["AdmissionStatus"]),

                                FeeId = Convert.ToInt32(drudise["FeeId"]),
                                MonthValue = Convert.ToInt32(drudise["MonthValue"]),
                                Months = Convert.ToString(drudise["Months"]),
                                FeeName = Convert.ToString(drudise["FeeName"]),
                                GrossPayable = Convert.ToInt32(drudise["GrossPayable"]),
                                FeeGroupId = Convert.ToInt32(drudise["FeeGroupId"]),
                                Cid = Convert.ToInt32(drudise["Cid"]),
                                Percentage = Convert.ToInt32(drudise["Percentage"]),
                                FixAmount = Convert.ToInt32(drudise["FixAmount"]),
                                Concession = Convert.ToInt32(drudise["Concession"]),
                                NetPayable = Convert.ToInt32(drudise["NetPayable"]),
                                StudentId = Convert.ToInt32(drudise["StudentId"]),
                            });
                        }
                    }

                    // feeDetailsList and feeTotalList are not set on this FeeSlipBO; the fee rows
                    // are only in StudentFeeList2.
                    var result = new List<FeeSlipBO>()
                       {
                           new FeeSlipBO(){feeSlipList = objFeeSlipList, StudentFeeList2 = objStudentFeeList2 }
                       };


                    response.responseCode = responseCode;
                    // Counts header rows plus fee rows. For example, 2 headers and 10 fee rows
                    // give 12.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    response.responseObject = result;
                    response.responseMessage = responseMessage;


                }

            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;

        }

        /// <summary>
        /// Sends a table of student ids plus filter values to Fee.sp_BulkPrintSlip. It returns the
        /// three result sets as one JSON string instead of typed lists and leaves the list
        /// properties of this instance untouched.
        /// </summary>
        public ResponseFeeSlipBO BulkPrintSlips(FeeSlipBO objFeeSlipBO)
        {
            ResponseFeeSlipBO response = new ResponseFeeSlipBO();
            try
            {
                // Prepare table for bulk student id
                DataTable dt = new DataTable();
                // This column is typed as int, so ids are sent as numbers. As with any
                // table-valued parameter, it is matched to the table type by position.
                dt.Columns.Add("StudentId", typeof(int));

                // A null bulkPrintSlip throws and is reported as code "0". An empty list sends an
                // empty table. Duplicate student ids are sent as separate rows.
                foreach (var p in objFeeSlipBO.bulkPrintSlip)
                {
                    // Rows keep list order, so the first id in bulkPrintSlip becomes the first row
                    // of @BulkSlip.
                    dt.Rows.Add(p.StudentId);
                }

                // A local set that is passed to the call below and serialized afterwards. This
                // method binds no lists.
                DataSet ds = new DataSet();
                // With no current HTTP context, or no Setting entry, the NullReferenceException is
                // raised inside the try block and reported as code "0".
                System.Collections.Hashtable htValues = (System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                string _connection = Convert.ToString(htValues["ConnectionString"]);

                dal.CommandExecutor executer = new dal.CommandExecutor(_connection, true);
                // The names are listed with FeeDetails first, but the JSON below takes Tables[0]
                // as FeeSlip, Tables[1] as FeeDetails and Tables[2] as FeeTotal by index. The
                // order of this array does not decide which result set lands under which key.
                string[] tables = { "FeeDetails", "FeeSlip", "FeeTotal" };


                dal.SpParameters Param = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // This method sends no @Action. The amount, branch, class, section and till-month
                // values and the student table always go to the procedure exactly as they are on
                // the request object.
                Param.Add("@Amount", DbType.Int32, objFeeSlipBO.Amount, ParameterDirection.Input);
                Param.Add("@BranchId", DbType.Int32, objFeeSlipBO.BranchId, ParameterDirection.Input);
                Param.Add("@ClassId", DbType.Int32, objFeeSlipBO.ClassId, ParameterDirection.Input);
                Param.Add("@SectionId", DbType.Int32, objFeeSlipBO.SectionId, ParameterDirection.Input);
                Param.Add("@TillMonth", DbType.Int32, objFeeSlipBO.TillMonth, ParameterDirection.Input);
                // The structured parameter is sent on every call here, unlike BulkPrintChallan,
                // where it depends on the action.
                Param.AddSQL("@BulkSlip", SqlDbType.Structured, dt, ParameterDirection.Input);


                Param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Param.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);

                // Execute stored procedure
                executer.ExecuteDataSet(CommandType.StoredProcedure, "Fee.sp_BulkPrintSlip", ds, tables, Param);


                string responseCode = Convert.ToString(Param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(Param.GetOutputParamValue("@Rmessage"));

                if (ds != null && ds.Tables.Count >= 0)
                {
                    // Serialize all 3 tables in a single JSON object
                    string strJson = JsonConvert.SerializeObject(new
                    {
                        FeeSlip = ds.Tables[0],
                        FeeDetails = ds.Tables[1],
                        FeeTotal = ds.Tables[2]
                    });

                    // The JSON built above is one object with keys FeeSlip, FeeDetails and
                    // FeeTotal. Each key holds an array of row objects keyed by column name, for
                    // example {"FeeSlip":[{...}],"FeeDetails":[...],"FeeTotal":[...]}. A NULL cell
                    // is written as JSON null, and date columns use Json.NET's ISO format rather
                    // than the current culture. If any of the three sets is missing, the Tables[n]
                    // indexer throws before this line and the catch answers.
                    response.responseCode = responseCode;
                    // Only header rows are counted. Detail and total rows are in the JSON but not
                    // in RecordCount, so 30 slips with 240 detail rows give 30.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    // The single FeeSlipBO carries only JsonData and its typed lists stay unset,
                    // so a caller has to parse the JSON to read any row.
                    response.responseObject = new List<FeeSlipBO>() { new FeeSlipBO() { JsonData = strJson } };
                    response.responseMessage = responseMessage;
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
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            // As in every method here, one response object is returned on each path, so the caller
            // never receives null.
            return response;
        }
    }
}
