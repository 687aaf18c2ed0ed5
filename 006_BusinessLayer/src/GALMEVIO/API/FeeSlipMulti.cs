/*
 * Runs fee stored procedures on SQL Server and turns their result sets into a
 * ResponseFeeSlipMultiBO for the caller. Each public method reads the connection string from the
 * application's "Setting" hashtable, fills an SpParameters set, calls
 * CommandExecutor.ExecuteDataSet, and then reads the @Rcode and @Rmessage output values. Three
 * methods map the first three tables by position into slip, detail and total lists and wrap them
 * in a single FeeSlipMultiBO, while SaveGetBillGalbeliaNew hands back two tables as JSON strings.
 * Each method keeps its work in locals, so calls do not depend on one another or on their order,
 * and each one turns any exception into a response with code "0" and the exception text.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Groups the fee slip calls; an instance holds no connection or per-call data, so the shared
    /// instance and a freshly constructed one behave the same.
    /// </summary>
    public class FeeSlipMulti
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first read of that property and
        /// is then reused for the life of the AppDomain, since it is static.
        /// </summary>
        private static FeeSlipMulti objectFeeSlip = null;

        /// <summary>
        /// Lazily creates one shared instance. The methods below build their lists in locals and
        /// do not set the three list properties.
        /// </summary>
        public static FeeSlipMulti _getInstance
        {
            get
            {
                // The first read finds null and constructs; later reads skip straight to the
                // return, so the same object comes back each time.
                if (objectFeeSlip == null)
                {
                    objectFeeSlip = new FeeSlipMulti();
                }
                return objectFeeSlip;
            }
        }

        /// <summary>
        /// Auto-property with no initializer, so it reads as null until a caller assigns it.
        /// </summary>
        public List<FeeDetailsListMulti> objFeeDetailsList { get; set; }

        /// <summary>
        /// Auto-property with no initializer; null until assigned.
        /// </summary>
        public List<FeeSlipListMulti> objFeeSlipList { get; set; }

        /// <summary>
        /// Auto-property with no initializer; null until assigned.
        /// </summary>
        public List<FeeTotalListMulti> objFeeTotalList { get; set; }

        /// <summary>
        /// Fetches a fee slip set through Fee.FeeSlipMulti; the caller's Action decides which input
        /// parameters are sent, and RecordCount adds up the rows of all three tables, unlike the
        /// two other typed methods, which count only the first table.
        /// </summary>
        public ResponseFeeSlipMultiBO GetFeeSlipMulti(FeeSlipMultiBO objFeeSlipMultiBO)
        {
            // Created before the try so the catch block can fill in the same object; on success
            // and on failure it is the one value returned.
            ResponseFeeSlipMultiBO responseBO = new ResponseFeeSlipMultiBO();
            try
            {
                DataSet dsStudent = new DataSet();

                // Needs a live HTTP request: HttpContext.Current is null outside one, and
                // Application["Setting"] must hold a Hashtable whose "ConnectionString" entry is a
                // string. A missing context or a value of the wrong type throws here, and the call
                // ends in the catch with code "0".
                string strDBConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ce = new CommandExecutor(strDBConnectionString, true);
                // Names given to the loaded tables. The mapping below reads tables by position
                // (Tables[0], [1], [2]), so the order in which the procedure returns its result
                // sets decides which list each one feeds, not these names.
                string[] tableList = new string[] { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objFeeSlipMultiBO.Action, ParameterDirection.Input);
                // ToLower makes the match case-insensitive, so "GetFeeSlip" and "GETFEESLIP" both
                // send the branch, receipt and student ids; any other Action sends only @Action
                // and the two outputs. A null Action throws NullReferenceException here and the
                // call ends in the catch.
                if (objFeeSlipMultiBO.Action.ToLower() == "getfeeslip")
                {
                    param.Add("@BranchId", DbType.Int32, objFeeSlipMultiBO.BranchId, ParameterDirection.Input);
                    param.Add("@Receiptno", DbType.Int32, objFeeSlipMultiBO.Receiptno, ParameterDirection.Input);
                    param.Add("@StudentId", DbType.Int32, objFeeSlipMultiBO.StudentId, ParameterDirection.Input);
                }
                // Output parameters start at "" and 0; their real values can be read only after
                // ExecuteDataSet has run, which is why the reads come after the call.
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Fills dsStudent with the procedure's result sets. If fewer than three tables
                // come back, the Tables[n] reads below throw and the catch reports the error
                // instead of returning partial lists.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.FeeSlipMulti", dsStudent, tableList, param);

                // Built fresh on each call and handed to the response, so results never mix
                // between calls. These locals hide the instance properties of the same names.
                List<FeeSlipListMulti> objFeeSlipList = new List<FeeSlipListMulti>();
                List<FeeDetailsListMulti> objFeeDetailsList = new List<FeeDetailsListMulti>();
                List<FeeTotalListMulti> objFeeTotalList = new List<FeeTotalListMulti>();

                // Convert.ToString turns an @Rcode of 1 into "1"; a DBNull output becomes an empty
                // string rather than null.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (dsStudent != null)
                {
                    // The count check only skips the loop. An empty table still leaves an empty,
                    // non-null list in the response.
                    if (dsStudent.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[0].Rows)
                        {
                            // BranchId, Receiptno and StudentId use plain Convert.ToInt32, so a
                            // NULL in any of them throws InvalidCastException and fails the whole
                            // call. Text columns that hold NULL become empty strings instead, and
                            // a column absent from the result set throws ArgumentException.
                            objFeeSlipList.Add(new FeeSlipListMulti()
                            {
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                BranchName = Convert.ToString(item["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(item["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(item["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(item["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(item["BranchMobile2"]),
                                AffilationIdBy = Convert.ToString(item["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(item["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(item["ClassMasterName"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                MotherName = Convert.ToString(item["MotherName"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                Receiptno = Convert.ToInt32(item["Receiptno"]),
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                PaidDate = Convert.ToString(item["PaidDate"]),
                                Remarks = Convert.ToString(item["Remarks"]),
                                PaymentMode = Convert.ToString(item["PaymentMode"]),
                                BankName = Convert.ToString(item["BankName"]),
                                ChequeDDCardNo = Convert.ToString(item["ChequeDDCardNo"]),
                                Months = Convert.ToString(item["Months"])
                            });
                        }
                    }

                    if (dsStudent.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[1].Rows)
                        {
                            // Id columns are checked for DBNull and become null ints, but the five
                            // money columns are converted directly, so a NULL amount throws and
                            // ends in the catch. If an amount column holds a decimal,
                            // Convert.ToInt32 rounds to the nearest even whole number: 12.5 gives
                            // 12 and 13.5 gives 14.
                            objFeeDetailsList.Add(new FeeDetailsListMulti()
                            {
                                BranchId = item["BranchId"] == DBNull.Value || item["BranchId"] == null ? (int?)null : Convert.ToInt32(item["BranchId"]),
                                Receiptno = item["Receiptno"] == DBNull.Value || item["Receiptno"] == null ? (int?)null : Convert.ToInt32(item["Receiptno"]),
                                StudentId = item["StudentId"] == DBNull.Value || item["StudentId"] == null ? (int?)null : Convert.ToInt32(item["StudentId"]),
                                MonthId = item["MonthId"] == DBNull.Value || item["MonthId"] == null ? (int?)null : Convert.ToInt32(item["MonthId"]),
                                FeeId = item["FeeId"] == DBNull.Value || item["FeeId"] == null ? (int?)null : Convert.ToInt32(item["FeeId"]),
                                FeeName = Convert.ToString(item["FeeName"]),
                                GrossPayable = Convert.ToInt32(item["GrossPayable"]),
                                Concession = Convert.ToInt32(item["Concession"]),
                                NetPayable = Convert.ToInt32(item["NetPayable"]),
                                Paid = Convert.ToInt32(item["Paid"]),
                                Balance = Convert.ToInt32(item["Balance"])
                            }
                            );
                        }
                    }
                    if (dsStudent.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[2].Rows)
                        {
                            // BranchId and Receiptno may be NULL here, and the amounts may not.
                            // The "InWords" column fills the InWord property, and the column name
                            // must match the result set exactly or the indexer throws.
                            objFeeTotalList.Add(new FeeTotalListMulti()
                            {
                                BranchId = item["BranchId"] == DBNull.Value || item["BranchId"] == null ? (int?)null : Convert.ToInt32(item["BranchId"]),
                                Receiptno = item["Receiptno"] == DBNull.Value || item["Receiptno"] == null ? (int?)null : Convert.ToInt32(item["Receiptno"]),
                                FeeName = Convert.ToString(item["FeeName"]),
                                GrossPayable = Convert.ToInt32(item["GrossPayable"]),
                                Concession = Convert.ToInt32(item["Concession"]),
                                NetPayable = Convert.ToInt32(item["NetPayable"]),
                                Paid = Convert.ToInt32(item["Paid"]),
                                Balance = Convert.ToInt32(item["Balance"]),
                                InWord = Convert.ToString(item["InWords"])
                            }
                            );
                        }
                    }
                    // The response carries a one-element list: a single FeeSlipMultiBO that holds
                    // all three lists, however many slips were returned.
                    List<FeeSlipMultiBO> lstStudents = new List<FeeSlipMultiBO>();
                    lstStudents.Add(
                        new FeeSlipMultiBO
                        {
                            feeSlipList = objFeeSlipList,
                            feeDetailsList = objFeeDetailsList,
                            feeTotalList = objFeeTotalList
                        });

                    responseBO.responseCode = responseCode;
                    // Sum of the rows in all three tables; for example, 1 slip row, 4 detail rows
                    // and 4 total rows give 9.
                    responseBO.RecordCount = (dsStudent.Tables[0].Rows.Count) + (dsStudent.Tables[1].Rows.Count) + (dsStudent.Tables[2].Rows.Count);
                    responseBO.responseObject = lstStudents;
                    responseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // A zero @Rcode also converts to "0", so a caller tells an exception apart from
                // that code by responseMessage. responseObject is not set here and keeps whatever
                // the new ResponseFeeSlipMultiBO held.
                responseBO.responseCode = "0";
                responseBO.RecordCount = 0;
                responseBO.responseMessage = ex.Message;
            }
            // All paths end here with the same response object.
            return responseBO;
        }



        public ResponseFeeSlipMultiBO GetFeeSlipMulti2(FeeSlipMultiBO objFeeSlipMultiBO)
        {
            ResponseFeeSlipMultiBO responseBO = new ResponseFeeSlipMultiBO();
            try
            {
                DataSet dsStudent = new DataSet();

                string strDBConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ce = new CommandExecutor(strDBConnectionString, true);
                string[] tableList = new string[] { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                    // All five filter ids are sent on every call; the BO's Quarter property feeds
                    // @QuarterId.
                    param.Add("@BranchId", DbType.Int32, objFeeSlipMultiBO.BranchId, ParameterDirection.Input);
                    param.Add("@ClassId", DbType.Int32, objFeeSlipMultiBO.ClassId, ParameterDirection.Input);
                    param.Add("@FeeGroupId", DbType.Int32, objFeeSlipMultiBO.FeeGroupId, ParameterDirection.Input);
                    param.Add("@SectionId", DbType.Int32, objFeeSlipMultiBO.SectionId, ParameterDirection.Input);
                   param.Add("@QuarterId", DbType.Int32, objFeeSlipMultiBO.Quarter, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // As in GetFeeSlipMulti, the three tables are read by position below, and a result
                // with fewer tables throws into the catch.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.generatebill2-testing", dsStudent, tableList, param);

                List<FeeSlipListMulti> objFeeSlipList = new List<FeeSlipListMulti>();
                List<FeeDetailsListMulti> objFeeDetailsList = new List<FeeDetailsListMulti>();
                List<FeeTotalListMulti> objFeeTotalList = new List<FeeTotalListMulti>();

                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (dsStudent != null)
                {


                    if (dsStudent.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[0].Rows)
                        {
                            // Same slip mapping as GetFeeSlipMulti plus a Session column, which
                            // the result set must include or the indexer throws.
                            objFeeSlipList.Add(new FeeSlipListMulti()
                            {
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                Session = Convert.ToString(item["Session"]),
                                BranchName = Convert.ToString(item["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(item["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(item["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(item["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(item["BranchMobile2"]),
                                AffilationIdBy = Convert.ToString(item["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(item["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(item["ClassMasterName"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                MotherName = Convert.ToString(item["MotherName"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                Receiptno = Convert.ToInt32(item["Receiptno"]),
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                PaidDate = Convert.ToString(item["PaidDate"]),
                                Remarks = Convert.ToString(item["Remarks"]),
                                PaymentMode = Convert.ToString(item["PaymentMode"]),
                                BankName = Convert.ToString(item["BankName"]),
                                ChequeDDCardNo = Convert.ToString(item["ChequeDDCardNo"]),
                                Months = Convert.ToString(item["Months"])
                            });
                        }
                    }

                    if (dsStudent.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[1].Rows)
                        {
                            // Nullable ids tolerate NULL. A NULL in any amount column throws and
                            // fails the call.
                            objFeeDetailsList.Add(new FeeDetailsListMulti()
                            {
                                BranchId = item["BranchId"] == DBNull.Value || item["BranchId"] == null ? (int?)null : Convert.ToInt32(item["BranchId"]),
                                Receiptno = item["Receiptno"] == DBNull.Value || item["Receiptno"] == null ? (int?)null : Convert.ToInt32(item["Receiptno"]),
                                StudentId = item["StudentId"] == DBNull.Value || item["StudentId"] == null ? (int?)null : Convert.ToInt32(item["StudentId"]),
                                MonthId = item["MonthId"] == DBNull.Value || item["MonthId"] == null ? (int?)null : Convert.ToInt32(item["MonthId"]),
                                FeeId = item["FeeId"] == DBNull.Value || item["FeeId"] == null ? (int?)null : Convert.ToInt32(item["FeeId"]),
                                FeeName = Convert.ToString(item["FeeName"]),
                                GrossPayable = Convert.ToInt32(item["GrossPayable"]),
                                Concession = Convert.ToInt32(item["Concession"]),
                                NetPayable = Convert.ToInt32(item["NetPayable"]),
                                Paid = Convert.ToInt32(item["Paid"]),
                                Balance = Convert.ToInt32(item["Balance"])
                            }
                            );
                        }
                    }
                    if (dsStudent.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[2].Rows)
                        {
                            objFeeTotalList.Add(new FeeTotalListMulti()
                            {
                                BranchId = item["BranchId"] == DBNull.Value || item["BranchId"] == null ? (int?)null : Convert.ToInt32(item["BranchId"]),
                                Receiptno = item["Receiptno"] == DBNull.Value || item["Receiptno"] == null ? (int?)null : Convert.ToInt32(item["Receiptno"]),
                                FeeName = Convert.ToString(item["FeeName"]),
                                GrossPayable = Convert.ToInt32(item["GrossPayable"]),
                                Concession = Convert.ToInt32(item["Concession"]),
                                NetPayable = Convert.ToInt32(item["NetPayable"]),
                                Paid = Convert.ToInt32(item["Paid"]),
                                Balance = Convert.ToInt32(item["Balance"]),
                                InWord = Convert.ToString(item["InWords"])
                            }
                            );
                        }
                    }
                    // One FeeSlipMultiBO wraps every slip, detail and total row from this call.
                    List<FeeSlipMultiBO> lstStudents = new List<FeeSlipMultiBO>();
                    lstStudents.Add(
                        new FeeSlipMultiBO
                        {
                            feeSlipList = objFeeSlipList,
                            feeDetailsList = objFeeDetailsList,
                            feeTotalList = objFeeTotalList
                        });

                    responseBO.responseCode = responseCode;
                    // Counts slip rows only: 3 slips with 12 detail rows and 3 totals give 3, not
                    // 18.
                    responseBO.RecordCount = dsStudent.Tables[0].Rows.Count;
                    responseBO.responseObject = lstStudents;
                    responseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                responseBO.responseCode = "0";
                responseBO.RecordCount = 0;
                responseBO.responseMessage = ex.Message;
            }
            return responseBO;
        }


        public ResponseFeeSlipMultiBO GetFeeSlipMulti2ParticularStudent(FeeSlipMultiBO objFeeSlipMultiBO)
        {
            ResponseFeeSlipMultiBO responseBO = new ResponseFeeSlipMultiBO();
            try
            {
                DataSet dsStudent = new DataSet();

                string strDBConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ce = new CommandExecutor(strDBConnectionString, true);
                string[] tableList = new string[] { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objFeeSlipMultiBO.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objFeeSlipMultiBO.BranchId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objFeeSlipMultiBO.ClassId, ParameterDirection.Input);
                param.Add("@FeeGroupId", DbType.Int32, objFeeSlipMultiBO.FeeGroupId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objFeeSlipMultiBO.SectionId, ParameterDirection.Input);
                param.Add("@QuarterId", DbType.Int32, objFeeSlipMultiBO.Quarter, ParameterDirection.Input);
                // The student id list is sent unchanged as one string; no splitting or checking of
                // its contents happens in this method.
                param.Add("@StudentIdList", DbType.String, objFeeSlipMultiBO.StudentIdList, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.generatebill2ParticularStudent", dsStudent, tableList, param);

                List<FeeSlipListMulti> objFeeSlipList = new List<FeeSlipListMulti>();
                List<FeeDetailsListMulti> objFeeDetailsList = new List<FeeDetailsListMulti>();
                List<FeeTotalListMulti> objFeeTotalList = new List<FeeTotalListMulti>();

                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (dsStudent != null)
                {


                    if (dsStudent.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[0].Rows)
                        {
                            objFeeSlipList.Add(new FeeSlipListMulti()
                            {
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                Session = Convert.ToString(item["Session"]),
                                BranchName = Convert.ToString(item["BranchName"]),
                                BranchAddressLine1 = Convert.ToString(item["BranchAddressLine1"]),
                                BranchAddressLine2 = Convert.ToString(item["BranchAddressLine2"]),
                                BranchMobile1 = Convert.ToString(item["BranchMobile1"]),
                                BranchMobile2 = Convert.ToString(item["BranchMobile2"]),
                                AffilationIdBy = Convert.ToString(item["AffilationIdBy"]),
                                BranchRegistrationNo = Convert.ToString(item["BranchRegistrationNo"]),
                                ClassMasterName = Convert.ToString(item["ClassMasterName"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                FatherName = Convert.ToString(item["FatherName"]),
                                MotherName = Convert.ToString(item["MotherName"]),
                                AdmissionNumber = Convert.ToString(item["AdmissionNumber"]),
                                EnrollmentNo = Convert.ToString(item["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                Receiptno = Convert.ToInt32(item["Receiptno"]),
                                StudentId = Convert.ToInt32(item["StudentId"]),
                                PaidDate = Convert.ToString(item["PaidDate"]),
                                Remarks = Convert.ToString(item["Remarks"]),
                                PaymentMode = Convert.ToString(item["PaymentMode"]),
                                BankName = Convert.ToString(item["BankName"]),
                                ChequeDDCardNo = Convert.ToString(item["ChequeDDCardNo"]),
                                Months = Convert.ToString(item["Months"])
                            });
                        }
                    }

                    if (dsStudent.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[1].Rows)
                        {
                            // srno is converted without a DBNull check, so each detail row must
                            // carry a value there, unlike the nullable ids.
                            objFeeDetailsList.Add(new FeeDetailsListMulti()
                            {
                                BranchId = item["BranchId"] == DBNull.Value || item["BranchId"] == null ? (int?)null : Convert.ToInt32(item["BranchId"]),
                                Receiptno = item["Receiptno"] == DBNull.Value || item["Receiptno"] == null ? (int?)null : Convert.ToInt32(item["Receiptno"]),
                                StudentId = item["StudentId"] == DBNull.Value || item["StudentId"] == null ? (int?)null : Convert.ToInt32(item["StudentId"]),
                                MonthId = item["MonthId"] == DBNull.Value || item["MonthId"] == null ? (int?)null : Convert.ToInt32(item["MonthId"]),
                                FeeId = item["FeeId"] == DBNull.Value || item["FeeId"] == null ? (int?)null : Convert.ToInt32(item["FeeId"]),
                                FeeName = Convert.ToString(item["FeeName"]),
                                srno = Convert.ToInt32(item["srno"]),
                                GrossPayable = Convert.ToInt32(item["GrossPayable"]),
                                Concession = Convert.ToInt32(item["Concession"]),
                                NetPayable = Convert.ToInt32(item["NetPayable"]),
                                Paid = Convert.ToInt32(item["Paid"]),
                                Balance = Convert.ToInt32(item["Balance"])
                            }
                            );
                        }
                    }
                    if (dsStudent.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow item in dsStudent.Tables[2].Rows)
                        {
                            // StudentId is converted directly here, so a total row with a NULL
                            // StudentId fails the call, while BranchId and Receiptno tolerate
                            // NULL.
                            objFeeTotalList.Add(new FeeTotalListMulti()
                            {
                                BranchId = item["BranchId"] == DBNull.Value || item["BranchId"] == null ? (int?)null : Convert.ToInt32(item["BranchId"]),
                                Receiptno = item["Receiptno"] == DBNull.Value || item["Receiptno"] == null ? (int?)null : Convert.ToInt32(item["Receiptno"]),
                                FeeName = Convert.ToString(item["FeeName"]),
                                GrossPayable = Convert.ToInt32(item["GrossPayable"]),
                                Concession = Convert.ToInt32(item["Concession"]),
                                NetPayable = Convert.ToInt32(item["NetPayable"]),
                                Paid = Convert.ToInt32(item["Paid"]),
                                Balance = Convert.ToInt32(item["Balance"]),
                                InWord = Convert.ToString(item["InWords"]),
                                StudentId=Convert.ToInt32(item["StudentId"])
                            }
                            );
                        }
                    }
                    // The response has the same shape as the other bill methods: a single
                    // FeeSlipMultiBO holding the three lists.
                    List<FeeSlipMultiBO> lstStudents = new List<FeeSlipMultiBO>();
                    lstStudents.Add(
                        new FeeSlipMultiBO
                        {
                            feeSlipList = objFeeSlipList,
                            feeDetailsList = objFeeDetailsList,
                            feeTotalList = objFeeTotalList
                        });

                    responseBO.responseCode = responseCode;
                    // Counts slip rows only, so it matches the number of slips returned, not the
                    // number of detail or total lines.
                    responseBO.RecordCount = dsStudent.Tables[0].Rows.Count;
                    responseBO.responseObject = lstStudents;
                    responseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                responseBO.responseCode = "0";
                responseBO.RecordCount = 0;
                responseBO.responseMessage = ex.Message;
            }
            return responseBO;
        }


        /// <summary>
        /// Saves bills through Fee.SaveGetBillGalbeliaNew and returns the first two result sets as
        /// JSON text instead of typed lists. The three local lists are created but left empty.
        /// </summary>
        public ResponseFeeSlipMultiBO SaveGetBillGalbeliaNew(FeeSlipMultiBO objFeeSlipMultiBO)
        {
            // Declared outside the try but filled and used only inside it; on an exception they
            // stay empty and are never returned.
            string dt1json = string.Empty;
            string dt2json = string.Empty;
            ResponseFeeSlipMultiBO responseBO = new ResponseFeeSlipMultiBO();
            try
            {
                DataSet dsStudent = new DataSet();

                string strDBConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor ce = new CommandExecutor(strDBConnectionString, true);
                string[] tableList = new string[] { "FeeDetails", "FeeSlip", "FeeTotal" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // Sends Action, branch, quarter and the student id string. Unlike the bill
                // methods, there is no class, section or fee group filter.
                param.Add("@Action", DbType.String, objFeeSlipMultiBO.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objFeeSlipMultiBO.BranchId, ParameterDirection.Input);
                param.Add("@QuarterId", DbType.Int32, objFeeSlipMultiBO.Quarter, ParameterDirection.Input);
                param.Add("@StudentIdList", DbType.String, objFeeSlipMultiBO.StudentIdList, ParameterDirection.Input);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The three table names are passed here too, but only the first two tables are
                // read back below.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SaveGetBillGalbeliaNew", dsStudent, tableList, param);

                List<FeeSlipListMulti> objFeeSlipList = new List<FeeSlipListMulti>();
                List<FeeDetailsListMulti> objFeeDetailsList = new List<FeeDetailsListMulti>();
                List<FeeTotalListMulti> objFeeTotalList = new List<FeeTotalListMulti>();

                // Read after execution, like the other methods, so the response reflects the
                // procedure's own code and message.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (dsStudent != null)
                {
                    // Newtonsoft serializes a DataTable as a JSON array of row objects keyed by
                    // column name, so two rows give [{...},{...}] and an empty table gives [].
                    // Tables[2] is not serialized, and a result with fewer than two tables throws
                    // here and ends in the catch.
                    dt1json = Newtonsoft.Json.JsonConvert.SerializeObject(dsStudent.Tables[0]);
                    dt2json = Newtonsoft.Json.JsonConvert.SerializeObject(dsStudent.Tables[1]);
                    List<FeeSlipMultiBO> lstStudents = new List<FeeSlipMultiBO>();
                    lstStudents.Add(
                        new FeeSlipMultiBO
                        {
                            dtasstring = dt1json,
                            dtasstring1 = dt2json,
                            
                        });
                    responseBO.responseCode = responseCode;
                    // Counts the rows of the first table only, which is the table carried in
                    // dtasstring.
                    responseBO.RecordCount = dsStudent.Tables[0].Rows.Count;
                    responseBO.responseObject = lstStudents;
                    responseBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // As elsewhere, failure gives code "0", count 0 and the exception message, with no
                // JSON in the response.
                responseBO.responseCode = "0";
                responseBO.RecordCount = 0;
                responseBO.responseMessage = ex.Message;
            }
            return responseBO;
        }

    }
}
