/*
 * Runs report queries: each public method takes a FeeCounterReportBO request, passes its Action
 * and filter values as input parameters to one SQL Server stored procedure through
 * CommandExecutor, and converts the returned rows into typed lists. The lists are wrapped in a
 * single FeeCounterReportBO inside a ResponseFeeCounterReportBO, along with the procedure's @Rcode
 * and @Rmessage output values and a RecordCount taken from the first result table. Callers reach
 * the methods through the shared instance returned by _getInstance. The methods keep nothing
 * between calls, because every connection, parameter set and list is a local. Exceptions raised
 * inside a method's try block come back as responseCode "0" with the exception message, not as
 * thrown exceptions.
 */
using System;
using System.Collections.Generic;
using System.Web;
using dal;
using System.Collections;
using System.Data;
using System.Configuration;
using System.Diagnostics;
using System.Net.Mail;
using System.Security.Cryptography;
using Newtonsoft.Json;
using System.Globalization;
using BusinessLayer.GALMEVIO.BO;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Holds no instance fields, so one shared object can serve every caller. Each method builds
    /// its own executor, parameters and result lists on every call.
    /// </summary>
    public class FeeCounterReport
    {
        /// <summary>
        /// Backing field for _getInstance. It stays null until the getter first runs and then keeps
        /// that single object for the rest of the application's lifetime.
        /// </summary>
        private static FeeCounterReport feeCounterReport;
        /// <summary>
        /// Lazily created shared instance. The first access constructs the object and later
        /// accesses return the same one. Because the class has no per-call fields, sharing it does
        /// not mix data between requests.
        /// </summary>
        public static FeeCounterReport _getInstance
        {
            get
            {
                // The object is created only when the field is still null, so repeated reads reuse
                // the first instance instead of allocating a new one.
                if (feeCounterReport == null)
                {
                    feeCounterReport = new FeeCounterReport();
                }
                return feeCounterReport;
            }
        }

		/// <summary>
		/// Produces the fee, income, expense, attendance, homework, circular, receipt and inventory
		/// reports from one procedure. Action picks which branch reads the result rows. The chosen
		/// branch fills one or two lists, and all the other lists in the response stay empty. For
		/// example, with Action "receipt" only receiptReportList holds rows, and
		/// feeCounterReportList and the rest are returned as empty lists, not null.
		/// </summary>
		public ResponseFeeCounterReportBO GetFeeCounterReport(FeeCounterReportBO objFeeCounterReportBO)
		{
			ResponseFeeCounterReportBO responseFeeCounterReportBO = new ResponseFeeCounterReportBO();
			try
			{
				DataSet dataSet = new DataSet();
				DataTable dataTable = new DataTable();
				Hashtable hashtable = new Hashtable();
				// The connection string is looked up in the application-state Hashtable stored
				// under "Setting", at key "ConnectionString". This needs HttpContext.Current, so
				// the method only works inside an ASP.NET request. Without a current context, the
				// lookup throws before the procedure runs, and the catch block reports code "0".
				CommandExecutor commandExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
				DataSet dataSet2 = new DataSet();
				// The two names line up with the result sets that the Action branches read by
				// position: index 0 holds the detail rows and index 1 holds the total rows.
				string[] tables = new string[]
				{
					"Fee Counter Report",
					"Extra Total"
				};
				// Parameter names below must match those declared by the stored procedure. Type
				// and direction are given for each parameter, so the procedure receives strings
				// for the dates and integers for the branch.
				SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
				spParameters.Add("@Action", DbType.String, objFeeCounterReportBO.Action, ParameterDirection.Input);
				spParameters.Add("@PaymentMode", DbType.String, objFeeCounterReportBO.PaymentMode, ParameterDirection.Input);
				spParameters.Add("@Status", DbType.String, objFeeCounterReportBO.Status, ParameterDirection.Input);
				// BranchId is sent as Int32 in every method of this class, so the branch filter
				// always reaches the database as a whole number.
				spParameters.Add("@BranchId", DbType.Int32, objFeeCounterReportBO.BranchId, ParameterDirection.Input);

				// A null or empty FromDate means no lower date bound. A value made only of spaces
				// still passes this check, reaches ParseExact, and fails there.
				if (!string.IsNullOrEmpty(objFeeCounterReportBO.FromDate))
				{
					// ParseExact accepts only the day-month-year pattern with hyphens and
					// two-digit day and month. A value using slashes or a single-digit day raises
					// FormatException, which the catch block turns into responseCode "0" with the
					// parser's message.
					DateTime fromdate = DateTime.ParseExact(objFeeCounterReportBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
					// The parsed date is sent back out as a string, reordered from DD-MM-YYYY to
					// YYYY-MM-DD, so the procedure receives year first regardless of how the
					// client wrote it. The parameter type stays String rather than Date.
					spParameters.Add("@FromDate", DbType.String, fromdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					// An absent start date is sent as a database NULL, not as an empty string.
					// This differs from BirthdayAPI below, which sends "" for missing dates.
					spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}
				// Same rules as FromDate: empty or null gives NULL, anything else must match the
				// hyphenated day-month-year pattern or the whole call fails.
				if (!string.IsNullOrEmpty(objFeeCounterReportBO.ToDate))
				{
					DateTime todate = DateTime.ParseExact(objFeeCounterReportBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
					spParameters.Add("@ToDate", DbType.String, todate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}
				// The output parameters are registered with placeholder values. The procedure
				// overwrites them, and they are read back only after ExecuteDataSet returns.
				spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

				// Runs the procedure and fills dataSet2 with its result sets in the order the
				// procedure returns them. A database error or timeout raised here skips all the
				// mapping code and goes straight to the catch block.
				commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.[GetFeeCounterReport]", dataSet2, tables, spParameters);
				// Convert.ToString yields an empty string for a null or DBNull output value, so
				// responseCode and responseMessage are never null on the success path even if the
				// procedure leaves them unset.
				string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
				string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
				// Every report list is created before any branch runs. That way each property of
				// the returned FeeCounterReportBO holds a list, and a client can read the report
				// it asked for without null checks on the others.
				List<FeeCounterReportList> feeCounterReportList = new List<FeeCounterReportList>();
				List<TotalFeeCounterReportList> tFeeCounterReportList = new List<TotalFeeCounterReportList>();
				List<FeeDetailReportList> feeDetailReportList = new List<FeeDetailReportList>();
                List<IncomeExpenseDetailReportList> incomeExpenseDetailReportList = new List<IncomeExpenseDetailReportList>();
                List<StudentAttendanceReportList> studentAttendanceReportList = new List<StudentAttendanceReportList>();
                List<StaffAttendanceReportList> staffAttendanceReportList = new List<StaffAttendanceReportList>();
                List<AttendanceMarkStatusReportList> attendanceMarkStatusReportList = new List<AttendanceMarkStatusReportList>();
                List<AttendanceMarkStatusDetailReportList> attendanceMarkStatusDetailReportList = new List<AttendanceMarkStatusDetailReportList>();
                List<HomeworkSendStatusReportList> homeworkSendStatusReportList = new List<HomeworkSendStatusReportList>();
                List<HomeworkSendStatusDetailReportList> homeworkSendStatusDetailReportList = new List<HomeworkSendStatusDetailReportList>();
                List<CircularSendStatusReportList> circularSendStatusReportList = new List<CircularSendStatusReportList>();
                List<CircularSendStatusDetailReportList> circularSendStatusDetailReportList = new List<CircularSendStatusDetailReportList>();
                List<ReceiptReportList> receiptReportList = new List<ReceiptReportList>();
                List<InventoryReportlist> inventoryreportlist = new List<InventoryReportlist>();
                List<StudentWiseInventoryDetails> studentwiseinventorydetails = new List<StudentWiseInventoryDetails>();
                if (dataSet2 != null)
				{
					// Action is lowercased before each comparison, so "FEE", "Fee" and "fee" all
					// choose this branch. Fee, expense, income and netcash rows share one shape of
					// per-day cash, cheque and online totals. A null Action throws at ToLower and
					// is reported through the catch block. An Action that matches no branch leaves
					// every list empty but still returns the status and row count.
					if (objFeeCounterReportBO.Action.ToLower() == "fee" || objFeeCounterReportBO.Action.ToLower() == "expense" || objFeeCounterReportBO.Action.ToLower() == "income" || objFeeCounterReportBO.Action.ToLower() == "netcash")
					{
						// Each row of the first result set becomes one FeeCounterReportList entry.
						// If a numeric column holds a decimal, Convert.ToInt32 rounds to the
						// nearest integer with ties to even, so 12.5 becomes 12 and 13.5 becomes
						// 14. A DBNull in any of these numeric columns throws InvalidCastException
						// and fails the whole call.
						foreach (DataRow row in dataSet2.Tables[0].Rows)
						{
							feeCounterReportList.Add(new FeeCounterReportList
							{
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                PaidDate = Convert.ToString(row["PaidDate"]),
								Cash = Convert.ToInt32(row["Cash"]),
								Cheque = Convert.ToInt32(row["Cheque"]),
								Online = Convert.ToInt32(row["Online"]),
								Total = Convert.ToInt32(row["Total"])
							});
						}
						// The second result set carries the grand total. If the procedure returns
						// only one table for this Action, indexing Tables[1] throws and the call
						// ends in the catch block with code "0".
						foreach (DataRow row2 in dataSet2.Tables[1].Rows)
						{
							tFeeCounterReportList.Add(new TotalFeeCounterReportList
							{
								Total = Convert.ToInt32(row2["Total"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "feedetails")
					{
						// Per-receipt rows: each payment line lists the student, class, receipt
						// number, amount and mode. ReceiptNo and Amount are converted to Int32, so
						// a value beyond the Int32 range raises OverflowException and fails the
						// call.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							feeDetailReportList.Add(new FeeDetailReportList
							{
                                BranchId = Convert.ToInt32(row3["BranchId"]),
                                StudentName = Convert.ToString(row3["StudentName"]),
								AdmissionNumber = Convert.ToString(row3["AdmissionNumber"]),
								Class = Convert.ToString(row3["Class"]),
								Section = Convert.ToString(row3["Section"]),
								PaidDate = Convert.ToString(row3["PaidDate"]),
								ReceiptNo = Convert.ToInt32(row3["ReceiptNo"]),
								Amount = Convert.ToInt32(row3["Amount"]),
								PaymentMode = Convert.ToString(row3["PaymentMode"])
							});
						}
						// The feedetails branch also reads a total table into the same
						// TotalFeeCounterReportList used by the summary actions, so clients find
						// the total in one place for both the summary and detail fee views.
						foreach (DataRow row4 in dataSet2.Tables[1].Rows)
						{
							tFeeCounterReportList.Add(new TotalFeeCounterReportList
							{
								Total = Convert.ToInt32(row4["Total"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "incomedetails" || objFeeCounterReportBO.Action.ToLower() == "expensedetails")
					{
						// Income and expense details share one row shape, including branch address
						// lines, head, narration and bank details. Only the first table is read,
						// so TotalFeeCounterReportList stays empty for these two actions even if
						// the procedure returns a second table.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							incomeExpenseDetailReportList.Add(new IncomeExpenseDetailReportList
							{
                                BranchId = Convert.ToInt32(row3["BranchId"]),
                                BranchName = Convert.ToString(row3["BranchName"]),
								Session = Convert.ToString(row3["Session"]),
								AddressLine1 = Convert.ToString(row3["AddressLine1"]),
								AddressLine2 = Convert.ToString(row3["AddressLine2"]),
								AddressLine3 = Convert.ToString(row3["AddressLine3"]),
								AddressLine4 = Convert.ToString(row3["AddressLine4"]),
								MobileNo1 = Convert.ToString(row3["MobileNo1"]),
								MobileNo2 = Convert.ToString(row3["MobileNo2"]),
								HeadName = Convert.ToString(row3["HeadName"]),
								Narration = Convert.ToString(row3["Narration"]),								
								TransactionDate = Convert.ToString(row3["TransactionDate"]),
								TransactionId = Convert.ToInt32(row3["TransactionId"]),
								Amount = Convert.ToInt32(row3["Amount"]),
								PaymentMode = Convert.ToString(row3["PaymentMode"]),
                                ModeName = Convert.ToString(row3["ModeName"]),
                                BillNo = Convert.ToString(row3["BillNo"]),
                                BankName = Convert.ToString(row3["BankName"]),
                                ChequeTransNo = Convert.ToString(row3["ChequeTransNo"])
							});
						}						
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "studentattendance")
					{
						// Student attendance rows take their Date from the UploadDate column. A
						// row reporting Total 40, Present 35, Absent 3 and Leave 2 is copied
						// unchanged, with no sums checked here.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							studentAttendanceReportList.Add(new StudentAttendanceReportList
							{
								Date = Convert.ToString(row3["UploadDate"]),
                                BranchId = Convert.ToInt32(row3["BranchId"]),
								Total = Convert.ToInt32(row3["Total"]),
								Present = Convert.ToInt32(row3["Present"]),
								Absent = Convert.ToInt32(row3["Absent"]),
								Leave = Convert.ToInt32(row3["Leave"]),
								Holiday = Convert.ToInt32(row3["Holiday"]),
								NotMark = Convert.ToInt32(row3["NotMark"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "staffattendance")
					{
						// Same column layout as student attendance but stored in
						// staffAttendanceReportList, so a client tells the two apart by which list
						// is populated.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							staffAttendanceReportList.Add(new StaffAttendanceReportList
							{
								Date = Convert.ToString(row3["UploadDate"]),
                                BranchId = Convert.ToInt32(row3["BranchId"]),
								Total = Convert.ToInt32(row3["Total"]),
								Present = Convert.ToInt32(row3["Present"]),
								Absent = Convert.ToInt32(row3["Absent"]),
								Leave = Convert.ToInt32(row3["Leave"]),
								Holiday = Convert.ToInt32(row3["Holiday"]),
								NotMark = Convert.ToInt32(row3["NotMark"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "attendancemarkstatus")
					{
						// Per-date counts of how many attendance registers were marked versus not
						// marked. Branch is not mapped for this shape.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							attendanceMarkStatusReportList.Add(new AttendanceMarkStatusReportList
							{
								Date = Convert.ToString(row3["Date"]),
								Total = Convert.ToInt32(row3["Total"]),
								Mark = Convert.ToInt32(row3["Mark"]),
								NotMark = Convert.ToInt32(row3["NotMark"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "attendancemarkstatusdetails")
					{
						// Detail rows list each class and section with a textual Status for the
						// date. Status is passed through as whatever string the procedure returns.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							attendanceMarkStatusDetailReportList.Add(new AttendanceMarkStatusDetailReportList
							{
								Date = Convert.ToString(row3["Date"]),
								Class = Convert.ToString(row3["Class"]),
								Section = Convert.ToString(row3["Section"]),
								Status = Convert.ToString(row3["Status"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "homeworksendstatus")
					{
						// Homework summary per date: Total, Send and NotSend counts are copied
						// directly from the row.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							homeworkSendStatusReportList.Add(new HomeworkSendStatusReportList
							{
								Date = Convert.ToString(row3["Date"]),
								Total = Convert.ToInt32(row3["Total"]),
								Send = Convert.ToInt32(row3["Send"]),
								NotSend = Convert.ToInt32(row3["NotSend"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "homeworksendstatusdetails")
					{
						// Homework details add ClassId, SectionId, SubjectId and FileCategoryCode
						// as integers besides the display names. A DBNull in any of those
						// identifier columns aborts the whole report through the catch block.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							homeworkSendStatusDetailReportList.Add(new HomeworkSendStatusDetailReportList
							{
								Date = Convert.ToString(row3["Date"]),
								Class = Convert.ToString(row3["Class"]),
								Section = Convert.ToString(row3["Section"]),
								Status = Convert.ToString(row3["Status"]),
                                ClassId = Convert.ToInt32(row3["ClassId"]),
                                SectionId = Convert.ToInt32(row3["SectionId"]),
                                SubjectId = Convert.ToInt32(row3["SubjectId"]),
                                FileCategoryCode = Convert.ToInt32(row3["FileCategoryCode"]),
                                CategoryName = Convert.ToString(row3["CategoryName"])
                            });
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "circularsendstatus")
					{
						// Circular summary uses the same Total/Send/NotSend layout as homework but
						// fills circularSendStatusReportList.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							circularSendStatusReportList.Add(new CircularSendStatusReportList
							{
								Date = Convert.ToString(row3["Date"]),
								Total = Convert.ToInt32(row3["Total"]),
								Send = Convert.ToInt32(row3["Send"]),
								NotSend = Convert.ToInt32(row3["NotSend"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "circularsendstatusdetails")
					{
						// Circular details mirror the homework detail mapping column for column,
						// including SubjectId and FileCategoryCode.
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							circularSendStatusDetailReportList.Add(new CircularSendStatusDetailReportList
							{
								Date = Convert.ToString(row3["Date"]),
								Class = Convert.ToString(row3["Class"]),
								Section = Convert.ToString(row3["Section"]),
								Status = Convert.ToString(row3["Status"]),
                                ClassId = Convert.ToInt32(row3["ClassId"]),
                                SectionId = Convert.ToInt32(row3["SectionId"]),
                                SubjectId = Convert.ToInt32(row3["SubjectId"]),
                                FileCategoryCode = Convert.ToInt32(row3["FileCategoryCode"]),
                                CategoryName = Convert.ToString(row3["CategoryName"])
                            });
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "receipt")
					{
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							// Column names differ from property names here. TotalCount maps to
							// Total, SameDateReceipt to CurrentDate, BackDateReceipt to BackDate,
							// AdvanceDateReceipt to AdvanceDate, UpdatedReceipt to Updated and
							// CancelledReceipt to Cancelled. Renaming either side needs the
							// mapping changed here.
							receiptReportList.Add(new ReceiptReportList
							{
								Date = Convert.ToString(row3["ReceiptDate"]),
								Total = Convert.ToInt32(row3["TotalCount"]),
								CurrentDate = Convert.ToInt32(row3["SameDateReceipt"]),
								BackDate = Convert.ToInt32(row3["BackDateReceipt"]),
								AdvanceDate = Convert.ToInt32(row3["AdvanceDateReceipt"]),
								Updated = Convert.ToInt32(row3["UpdatedReceipt"]),
								Cancelled = Convert.ToInt32(row3["CancelledReceipt"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "inventoryreport")
					{
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							// Inventory sales summary per bill date, split into cash, online and
							// cheque amounts plus their total, each converted to Int32.
							inventoryreportlist.Add(new InventoryReportlist
							{
								BillDate = Convert.ToString(row3["BillDate"]),
								CashAmount = Convert.ToInt32(row3["CashAmount"]),
								OnlineAmount = Convert.ToInt32(row3["OnlineAmount"]),
								ChequeAmount = Convert.ToInt32(row3["ChequeAmount"]),
								TotalAmount = Convert.ToInt32(row3["TotalAmount"])
							});
						}
					}
					else if (objFeeCounterReportBO.Action.ToLower() == "inventorydetails")
					{
						foreach (DataRow row3 in dataSet2.Tables[0].Rows)
						{
							// Student-wise inventory bills. Most money fields are kept as strings
							// exactly as returned. ItemSaleMasterId and BillNo are the only
							// columns in this method tested for DBNull or null first; such values
							// become a null int? instead of throwing, so rows without a sale or
							// bill number still load.
							studentwiseinventorydetails.Add(new StudentWiseInventoryDetails
							{
								StudentId = Convert.ToString(row3["StudentId"]),
								StudentName = Convert.ToString(row3["StudentName"]),
                                FatherName = Convert.ToString(row3["FatherName"]),
                                StudentMobileNo = Convert.ToString(row3["StudentMobileNo"]),
                                Class = Convert.ToString(row3["Class"]),
                                Section = Convert.ToString(row3["Section"]),
                                RollNo = Convert.ToString(row3["RollNo"]),
                                StaffName = Convert.ToString(row3["StaffName"]),
                                StaffMobileNo = Convert.ToString(row3["StaffMobileNo"]),
                                StaffId = Convert.ToString(row3["StaffId"]),
                                ItemSaleMasterId = row3["ItemSaleMasterId"] != DBNull.Value && row3["ItemSaleMasterId"] != null ? Convert.ToInt32(row3["ItemSaleMasterId"]) : (int?)null,
                                BillNo = row3["BillNo"] != DBNull.Value && row3["BillNo"] != null ? Convert.ToInt32(row3["BillNo"]) : (int?)null,
                                TotalItem = Convert.ToString(row3["TotalItem"]),
                                TotalAmount = Convert.ToString(row3["TotalAmount"]),
                                Discount = Convert.ToString(row3["Discount"]),
                                TotalPaidAmount = Convert.ToString(row3["TotalPaidAmount"]),
                                RecievedAmount = Convert.ToString(row3["RecievedAmount"]),
                                Balance = Convert.ToString(row3["Balance"]),
                                PaymentMode = Convert.ToString(row3["PaymentMode"]),
                                BillDate = Convert.ToString(row3["BillDate"]),
                                BranchName = Convert.ToString(row3["BranchName"]),
                                Address = Convert.ToString(row3["Address"]),
                                Mobile = Convert.ToString(row3["Mobile"]),
                                BankName = Convert.ToString(row3["BankName"]),
                                TransactionNo = Convert.ToString(row3["TransactionNo"]),
                                Remarks = Convert.ToString(row3["Remarks"]),
                                PreviousBalance = Convert.ToString(row3["PreviousBalance"]),
                                ItemName = Convert.ToString(row3["ItemName"])
                            });
						}
					}
					// The response wraps the results in a one-element list. All report lists hang
					// off that single FeeCounterReportBO, including the empty ones.
					List<FeeCounterReportBO> list = new List<FeeCounterReportBO>();
					list.Add(new FeeCounterReportBO
					{
						feeCounterReportList = feeCounterReportList,
						TotalFeeCounterReportList = tFeeCounterReportList,
						feeDetailReportList = feeDetailReportList,
						incomeExpenseDetailReportList = incomeExpenseDetailReportList,
						studentAttendanceReportList = studentAttendanceReportList,
						staffAttendanceReportList = staffAttendanceReportList,
						attendanceMarkStatusReportList = attendanceMarkStatusReportList,
						attendanceMarkStatusDetailReportList = attendanceMarkStatusDetailReportList,
						homeworkSendStatusReportList = homeworkSendStatusReportList,
						homeworkSendStatusDetailReportList = homeworkSendStatusDetailReportList,
						circularSendStatusReportList = circularSendStatusReportList,
						circularSendStatusDetailReportList = circularSendStatusDetailReportList,
						receiptReportList = receiptReportList,
						inventoryreportlist=inventoryreportlist,
	                    studentwiseinventorydetails = studentwiseinventorydetails
	                });
					responseFeeCounterReportBO.responseCode = rcode;
					responseFeeCounterReportBO.responseMessage = rmessage;
					// RecordCount counts only rows of the first result table. For "fee" with three
					// daily rows and one total row, it is 3, and the total row is not counted.
					responseFeeCounterReportBO.RecordCount = dataSet2.Tables[0].Rows.Count;
					responseFeeCounterReportBO.responseObject = list;
				}
				else
				{
					responseFeeCounterReportBO.responseMessage = "Record not exist in database";
					responseFeeCounterReportBO.RecordCount = 0;
					responseFeeCounterReportBO.responseCode = "0";
				}
			}
			catch (Exception ex)
			{
				new StackTrace();
				// Every exception raised inside the try block ends up here, whether from date
				// parsing, a missing column, a null or out-of-range value, or the database call.
				// The response then carries code "0" and the exception message, and responseObject
				// is left unassigned.
				responseFeeCounterReportBO.responseCode = "0";
				responseFeeCounterReportBO.responseMessage = ex.Message;
			}
			// Callers receive this response object instead of an exception for any failure inside
			// the try block, so they must check responseCode to tell success from failure.
			return responseFeeCounterReportBO;
		}

        /// <summary>
        /// Lists students for a branch by category. Action "transport", "meal" or "concession"
        /// chooses which extra columns are read from the single result table. Every branch fills
        /// the same CounterDetails list, returned as CounterDetails on the response object.
        /// </summary>
        public ResponseFeeCounterReportBO CounterDetails(FeeCounterReportBO objFeeCounterReportBO)
        {
            ResponseFeeCounterReportBO responseFeeCounterReportBO = new ResponseFeeCounterReportBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                Hashtable hashtable = new Hashtable();
                // Same application-state connection lookup as the other methods, so this call also
                // needs a live HttpContext.
                CommandExecutor commandExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dataSet2 = new DataSet();
                string[] tables = new string[]
                {
                    "Fee Counter Report"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // Only Action and BranchId are sent. No class, section or date filter reaches the
                // procedure from this method.
                spParameters.Add("@Action", DbType.String, objFeeCounterReportBO.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objFeeCounterReportBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The schema and procedure name are given in lowercase here. Whether that matches
                // depends on the database collation.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "fee.CounterDetails", dataSet2, tables, spParameters);
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // One list serves all three actions, and each branch sets only the fields present
                // in its rows. Fields a branch does not read, such as RouteName for "meal", keep
                // their default values.
                List<CounterDetails> CounterDetailsList = new List<CounterDetails>();
                if (dataSet2 != null)
                {
                    // "transport" rows include RouteName in addition to the shared student
                    // columns. RollNo is converted to Int32, so a non-numeric roll number throws
                    // and fails the call.
                    if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "transport")
                    {
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                RouteName = Convert.ToString(row["RouteName"])
                            });
                        }
                    }
                    else if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "meal")
                    {
                        // "meal" rows carry only the shared student and parent columns, with no
                        // route or concession data.
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"])
                            });
                        }
                    }
                    else if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "concession")
                    {
                        // "concession" rows add ConcessionName and ConcessionAmount. The amount is
                        // read with Convert.ToInt64, so large totals fit without overflow.
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                ConcessionName = Convert.ToString(row["ConcessionName"]),
                                ConcessionAmount = Convert.ToInt64(row["ConcessionAmount"])
                            });
                        }
                    }
                    // The single FeeCounterReportBO carries only the CounterDetails list. Its
                    // other list properties are whatever the BO's own initialisation leaves them
                    // as.
                    List<FeeCounterReportBO> list = new List<FeeCounterReportBO>();
                    list.Add(new FeeCounterReportBO
                    {
                        CounterDetails = CounterDetailsList
                    });
                    responseFeeCounterReportBO.responseCode = rcode;
                    responseFeeCounterReportBO.responseMessage = rmessage;
                    // An unrecognised Action still returns the first table's row count while
                    // CounterDetails stays empty. For example, 25 rows with Action "hostel" give
                    // RecordCount 25 and an empty list.
                    responseFeeCounterReportBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                    responseFeeCounterReportBO.responseObject = list;
                }
                else
                {
                    responseFeeCounterReportBO.responseMessage = "Record not exist in database";
                    responseFeeCounterReportBO.RecordCount = 0;
                    responseFeeCounterReportBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                // Any failure in this method ends here, including an unrecognised schema, a
                // missing column or a null Action, and is reported as code "0" with the message.
                responseFeeCounterReportBO.responseCode = "0";
                responseFeeCounterReportBO.responseMessage = ex.Message;
            }
            return responseFeeCounterReportBO;
        }

        /// <summary>
        /// Builds three views of a branch's students from one procedure call: a full student list,
        /// a class-wise list and a section-wise list. The lists come from the first, second and
        /// third result tables. ClassId and SectionId narrow the query alongside Action and
        /// BranchId.
        /// </summary>
        public ResponseFeeCounterReportBO CounterReport(FeeCounterReportBO objFeeCounterReportBO)
        {
            ResponseFeeCounterReportBO responseFeeCounterReportBO = new ResponseFeeCounterReportBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dataSet2 = new DataSet();
                // Names for the three result sets, which are read back by position as Tables[0],
                // Tables[1] and Tables[2].
                string[] tables = new string[]
                {
                    "Total Student",
                    "ClassWise",
                    "SectionWise"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objFeeCounterReportBO.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objFeeCounterReportBO.BranchId, ParameterDirection.Input);
                // ClassId and SectionId are always sent as given, so a caller must supply whatever
                // values the procedure treats as "no filter".
                spParameters.Add("@ClassId", DbType.Int32, objFeeCounterReportBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objFeeCounterReportBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.CounterReport", dataSet2, tables, spParameters);
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<CounterDetails> totalStudentList = new List<CounterDetails>();
                List<CounterDetails> classWiseList = new List<CounterDetails>();
                List<CounterDetails> sectionWiseList = new List<CounterDetails>();
                if (dataSet2 != null)
                {
                    // Each result table is mapped only when it has rows. An empty table leaves its
                    // list empty without attempting to read any column.
                    if (dataSet2.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            // Student rows here also read RouteName, ConcessionName and
                            // ConcessionAmt, so the procedure must return those columns in the
                            // first table for every Action. RollNo uses Convert.ToInt64 in this
                            // method.
                            totalStudentList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt64(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                RouteName = Convert.ToString(row["RouteName"]),
                                ConcessionAmount = Convert.ToInt32(row["ConcessionAmt"]),
                                ConcessionName = Convert.ToString(row["ConcessionName"]),
                            });
                        }
                    }
                    // The class-wise table adds a Count column per row. If the procedure returns
                    // fewer than two tables, indexing Tables[1] throws and the call reports code
                    // "0".
                    if (dataSet2.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataSet2.Tables[1].Rows)
                        {
                            classWiseList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt64(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                Count = Convert.ToInt32(row["Count"]),
                                ConcessionName = Convert.ToString(row["ConcessionName"]),
                                ConcessionAmount = Convert.ToInt32(row["ConcessionAmt"])
                            });
                        }
                    }
                    // The section-wise table has the same layout as the class-wise one and needs a
                    // third result set to exist.
                    if (dataSet2.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataSet2.Tables[2].Rows)
                        {
                            sectionWiseList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt64(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                Count = Convert.ToInt32(row["Count"]),
                                ConcessionName = Convert.ToString(row["ConcessionName"]),
                                ConcessionAmount = Convert.ToInt32(row["ConcessionAmt"])
                            });
                        }
                    }
                    // The three lists go into TotalStudentList, ClassWiseList and SectionWiseList
                    // on one FeeCounterReportBO.
                    List<FeeCounterReportBO> list = new List<FeeCounterReportBO>();
                    list.Add(new FeeCounterReportBO
                    {
                        TotalStudentList = totalStudentList,
                        ClassWiseList = classWiseList,
                        SectionWiseList = sectionWiseList
                    });
                    responseFeeCounterReportBO.responseCode = rcode;
                    responseFeeCounterReportBO.responseMessage = rmessage;
                    // RecordCount reflects only the full student list. Class-wise and section-wise
                    // rows are not added in, so a branch with 120 students and 8 class rows
                    // reports 120.
                    responseFeeCounterReportBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                    responseFeeCounterReportBO.responseObject = list;
                }
                else
                {
                    responseFeeCounterReportBO.responseMessage = "Record not exist in database";
                    responseFeeCounterReportBO.RecordCount = 0;
                    responseFeeCounterReportBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseFeeCounterReportBO.responseCode = "0";
                responseFeeCounterReportBO.responseMessage = ex.Message;
            }
            return responseFeeCounterReportBO;
        }

        /// <summary>
        /// Returns fee balance figures for the app at student, class or section level. It sends
        /// school, branch, class, section and a month-order range to the procedure and maps the
        /// first table according to Action into feeBalanceList.
        /// </summary>
        public ResponseFeeCounterReportBO GetFeeBalanceForApp(FeeCounterReportBO objFeeCounterReportBO)
        {
            ResponseFeeCounterReportBO responseFeeCounterReportBO = new ResponseFeeCounterReportBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dataSet2 = new DataSet();
                string[] tables = new string[]
                {
                    "Fee Counter Report"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objFeeCounterReportBO.Action, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objFeeCounterReportBO.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objFeeCounterReportBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objFeeCounterReportBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objFeeCounterReportBO.SectionId, ParameterDirection.Input);
                // MonthOrderFrom and MonthOrderTo are passed as integers without any range or
                // order check here, so a From value greater than To reaches the procedure
                // unchanged.
                spParameters.Add("@MonthOrderFrom", DbType.Int32, objFeeCounterReportBO.MonthOrderFrom, ParameterDirection.Input);
                spParameters.Add("@MonthOrderTo", DbType.Int32, objFeeCounterReportBO.MonthOrderTo, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The bracketed schema and procedure name are sent as given to CommandExecutor
                // along with the parameter set built above.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[GetFeeBalanceForApp]", dataSet2, tables, spParameters);
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<CounterDetails> CounterDetailsList = new List<CounterDetails>();
                if (dataSet2 != null)
                {
                    // "studentwise" rows carry BalanceAmt and TotalPaid as Int32 and BalanceMonths
                    // as text exactly as the procedure formats it.
                    if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "studentwise")
                    {
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                BalanceAmt = Convert.ToInt32(row["BalanceAmt"]),
                                BalanceMonths = Convert.ToString(row["BalanceMonths"]),
                                TotalPaid = Convert.ToInt32(row["TotalPaid"])
                            });
                        }
                    }
                    else if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "classwise")
                    {
                        // "classwise" rows read Total as Int64 and TotalPaid as Int32. The two
                        // amounts are copied separately, with no subtraction done here to derive a
                        // balance.
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                Total = Convert.ToInt64(row["Total"]),
                                TotalPaid = Convert.ToInt32(row["TotalPaid"])
                            });
                        }
                    }
                    else if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "sectionwise")
                    {
                        // "sectionwise" uses the same columns and conversions as "classwise". Only
                        // the procedure's grouping differs.
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                Total = Convert.ToInt64(row["Total"]),
                                TotalPaid = Convert.ToInt32(row["TotalPaid"])
                            });
                        }
                    }
                    // Results are exposed through feeBalanceList on a single FeeCounterReportBO.
                    List<FeeCounterReportBO> list = new List<FeeCounterReportBO>();
                    list.Add(new FeeCounterReportBO
                    {
                        feeBalanceList = CounterDetailsList
                    });
                    responseFeeCounterReportBO.responseCode = rcode;
                    responseFeeCounterReportBO.responseMessage = rmessage;
                    responseFeeCounterReportBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                    responseFeeCounterReportBO.responseObject = list;
                }
                else
                {
                    responseFeeCounterReportBO.responseMessage = "Record not exist in database";
                    responseFeeCounterReportBO.RecordCount = 0;
                    responseFeeCounterReportBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                // Any error is reported as code "0" with the exception message, and no partial
                // list is returned.
                responseFeeCounterReportBO.responseCode = "0";
                responseFeeCounterReportBO.responseMessage = ex.Message;
            }
            return responseFeeCounterReportBO;
        }

        /// <summary>
        /// Lists birthdays for students or staff of a branch within an optional date range. Action
        /// "studentwise" or "staffwise" decides which columns are read, and both fill the same
        /// BirthdayList.
        /// </summary>
        public ResponseFeeCounterReportBO BirthdayAPI(FeeCounterReportBO objFeeCounterReportBO)
        {
            ResponseFeeCounterReportBO responseFeeCounterReportBO = new ResponseFeeCounterReportBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dataSet2 = new DataSet();
                string[] tables = new string[]
                {
                    "Fee Counter Report"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objFeeCounterReportBO.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objFeeCounterReportBO.BranchId, ParameterDirection.Input);
                // Both dates are blanked together when either one is an empty string, so a range
                // with only one end is never sent. A null date is not equal to "", so it takes the
                // else branch and is passed as given.
                if (objFeeCounterReportBO.FromDate == "" || objFeeCounterReportBO.ToDate == "")
                {
                    spParameters.Add("@FromDate", DbType.String, "", ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, "", ParameterDirection.Input);
                }
                else
                {
                    // Unlike GetFeeCounterReport, the dates are forwarded exactly as the client
                    // wrote them, with no parsing or reformatting. The procedure must accept
                    // whatever format the client uses.
                    spParameters.Add("@FromDate", DbType.String, objFeeCounterReportBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, objFeeCounterReportBO.ToDate, ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "fee.Sp_BirthdayAPI", dataSet2, tables, spParameters);
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<BirthdayList> birthdayList = new List<BirthdayList>();

                if (dataSet2 != null)
                {
                    // Student birthday rows include class, section, parents, contact numbers and
                    // two image paths. StaffName and designation fields keep their default values.
                    if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "studentwise")
                    {
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            birthdayList.Add(new BirthdayList
                            {
                                DOB = Convert.ToString(row["DOB"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                Frameimage = Convert.ToString(row["Frameimage"])
                            });
                        }
                    }
                    // This is a separate if, not an else-if. Since Action can equal only one of
                    // the two values, at most one of the two mappings runs.
                    if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "staffwise")
                    {
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            // Staff birthday rows fill StaffName, StaffId, DesignationId,
                            // DesignationName and StaffCategory, leaving the student-only fields
                            // unset.
                            birthdayList.Add(new BirthdayList
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                StaffId = Convert.ToInt32(row["StaffId"]),
                                DOB = Convert.ToString(row["DOB"]),
                                DesignationId = Convert.ToInt32(row["DesignationId"]),
                                DesignationName = Convert.ToString(row["DesignationName"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                StaffCategory = Convert.ToString(row["StaffCategory"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                Frameimage = Convert.ToString(row["Frameimage"])
                            });
                        }
                    }
                    List<FeeCounterReportBO> list = new List<FeeCounterReportBO>();
                    list.Add(new FeeCounterReportBO
                    {
                        BirthdayList = birthdayList
                    });
                    responseFeeCounterReportBO.responseCode = rcode;
                    responseFeeCounterReportBO.responseMessage = rmessage;
                    // For staff or student requests alike, RecordCount is the row count of the
                    // single result table.
                    responseFeeCounterReportBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                    responseFeeCounterReportBO.responseObject = list;
                }
                else
                {
                    responseFeeCounterReportBO.responseMessage = "Record not exist in database";
                    responseFeeCounterReportBO.RecordCount = 0;
                    responseFeeCounterReportBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseFeeCounterReportBO.responseCode = "0";
                responseFeeCounterReportBO.responseMessage = ex.Message;
            }
            return responseFeeCounterReportBO;
        }

        /// <summary>
        /// Reports fee concessions either per class and section ("pageload") or per student by
        /// month ("monthwise"). Action decides which filter parameters are sent and which columns
        /// are mapped into the ConcessionReport list.
        /// </summary>
        public ResponseFeeCounterReportBO ConcessionReport(FeeCounterReportBO objFeeCounterReportBO)
        {
            ResponseFeeCounterReportBO responseFeeCounterReportBO = new ResponseFeeCounterReportBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dataSet2 = new DataSet();
                string[] tables = new string[]
                {
                    "Fee Counter Report"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objFeeCounterReportBO.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objFeeCounterReportBO.BranchId, ParameterDirection.Input);
                // For "pageload", ClassId and SectionId filter the query and StudentId is sent as
                // NULL.
                if (objFeeCounterReportBO.Action.ToLower() == "pageload")
                {
                    spParameters.Add("@ClassId", DbType.Int32, objFeeCounterReportBO.ClassId, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, objFeeCounterReportBO.SectionId, ParameterDirection.Input);
                    spParameters.Add("@StudentId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objFeeCounterReportBO.Action.ToLower() == "monthwise")
                {
                    // For "monthwise", the class and section filters are NULL and only the student
                    // is used. An Action other than these two adds no ClassId, SectionId or
                    // StudentId parameter at all.
                    spParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@StudentId", DbType.Int32, objFeeCounterReportBO.StudentId, ParameterDirection.Input);
                } 
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[ConcessionReport]", dataSet2, tables, spParameters);
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<CounterDetails> CounterDetailsList = new List<CounterDetails>();

                if (dataSet2 != null)
                {
                    // ConcessionAmt is read with Convert.ToInt64. A DBNull amount throws and fails
                    // the whole report.
                    if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "pageload")
                    {
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                ConcessionName = Convert.ToString(row["ConcessionName"]),
                                ConcessionAmount = Convert.ToInt64(row["ConcessionAmt"]),
                            });
                        }
                    }
                    else if (dataSet2 != null && objFeeCounterReportBO.Action.ToLower() == "monthwise")
                    {
                        // Monthwise rows add MonthName, read from the Months column, so each
                        // concession line is tied to the month it applies to.
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            CounterDetailsList.Add(new CounterDetails
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToInt32(row["RollNo"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                MonthName = Convert.ToString(row["Months"]),
                                ConcessionName = Convert.ToString(row["ConcessionName"]),
                                ConcessionAmount = Convert.ToInt64(row["ConcessionAmt"]),
                            });
                        }
                    }

                    // The list is published as ConcessionReport on the single response BO.
                    List<FeeCounterReportBO> list = new List<FeeCounterReportBO>();
                    list.Add(new FeeCounterReportBO
                    {
                        ConcessionReport = CounterDetailsList
                    });
                    responseFeeCounterReportBO.responseCode = rcode;
                    responseFeeCounterReportBO.responseMessage = rmessage;
                    // With an Action outside pageload and monthwise, the list stays empty while
                    // RecordCount still reports the rows of the first table.
                    responseFeeCounterReportBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                    responseFeeCounterReportBO.responseObject = list;
                }
                else
                {
                    responseFeeCounterReportBO.responseMessage = "Record not exist in database";
                    responseFeeCounterReportBO.RecordCount = 0;
                    responseFeeCounterReportBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseFeeCounterReportBO.responseCode = "0";
                responseFeeCounterReportBO.responseMessage = ex.Message;
            }
            return responseFeeCounterReportBO;
        }
        /// <summary>
        /// Lists today's concession entries for one branch. Only BranchId is sent, with no Action,
        /// and each row is mapped into TotalStudentList with its receipt number and concession
        /// amount.
        /// </summary>
        public ResponseFeeCounterReportBO TodayConcessionRecord(FeeCounterReportBO objFeeCounterReportBO)
        {
            ResponseFeeCounterReportBO responseFeeCounterReportBO = new ResponseFeeCounterReportBO();
            try
            {
                DataSet dataSet = new DataSet();
                DataTable dataTable = new DataTable();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"] as string, true);
                DataSet dataSet2 = new DataSet();
                string[] tables = new string[]
                {
                    "Total Student"
                };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objFeeCounterReportBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This procedure sits in the dbo schema, unlike the Fee-schema procedures used by
                // the other methods.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[TodayConcessionRecord]", dataSet2, tables, spParameters);
                string rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<CounterDetails> totalStudentList = new List<CounterDetails>();
                if (dataSet2 != null)
                {
                    // An empty result table skips the mapping and returns an empty
                    // TotalStudentList with RecordCount 0.
                    if (dataSet2.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataSet2.Tables[0].Rows)
                        {
                            // Receiptno is kept as a string and ConcessionAmount as Int64. Branch,
                            // roll number and parent fields are not read for this report.
                            totalStudentList.Add(new CounterDetails
                            {
                                ClassName = Convert.ToString(row["ClassName"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                Receiptno = Convert.ToString(row["Receiptno"]),
                                ConcessionAmount = Convert.ToInt64(row["ConcessionAmt"]),
                            });
                        }
                    }
                    List<FeeCounterReportBO> list = new List<FeeCounterReportBO>();
                    list.Add(new FeeCounterReportBO
                    {
                        TotalStudentList = totalStudentList,
                    });
                    responseFeeCounterReportBO.responseCode = rcode;
                    responseFeeCounterReportBO.responseMessage = rmessage;
                    // RecordCount equals the number of concession rows mapped above, because both
                    // come from the single first table.
                    responseFeeCounterReportBO.RecordCount = dataSet2.Tables[0].Rows.Count;
                    responseFeeCounterReportBO.responseObject = list;
                }
                else
                {
                    responseFeeCounterReportBO.responseMessage = "Record not exist in database";
                    responseFeeCounterReportBO.RecordCount = 0;
                    responseFeeCounterReportBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                // Failures such as a missing column or a database error return code "0" with the
                // exception text, and responseObject is left unassigned.
                responseFeeCounterReportBO.responseCode = "0";
                responseFeeCounterReportBO.responseMessage = ex.Message;
            }
            return responseFeeCounterReportBO;
        }


    }
}
