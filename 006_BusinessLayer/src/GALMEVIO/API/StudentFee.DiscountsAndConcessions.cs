/*
 * Loads and saves student fee, discount and concession data by calling SQL Server stored
 * procedures through CommandExecutor, and sends pending-fee messages over HTTP. Each database
 * method follows the same sequence: build an executor from the connection string in the
 * application's "Setting" hashtable, add the input parameters, then the @Rmessage and @Rcode
 * outputs, execute, and read the outputs only after the call returns. Results go back in a
 * ResponseStudentFeeBO whose responseObject, when set, is a one-element list of StudentFeeBO
 * holding either typed lists or the first result table as a JSON string. Every method catches
 * exceptions and turns them into a response with code "0", count 0 and the exception message, so
 * callers get a response rather than an exception. No state is shared between calls apart from the
 * application settings, because each method builds its own executor and parameter set.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Text;
using System.Threading.Tasks;
using System.Web;
namespace BusinessLayer.GALMEVIO.API
{
    public partial class StudentFee
    {
        /// <summary>
        /// Runs one procedure that returns up to five result sets and copies each into its own
        /// typed list. The student record set decides whether any of the other data reaches the
        /// caller. Only the "get student record" action sends the caller's BranchId, SchoolId,
        /// Admno and Check values.
        /// </summary>
        public ResponseStudentFeeBO GetParticularStudentRecordWithAdmissionandcheckingbutton(StudentFeeBO objStudentFeeBO)
        {
            // The response is created before the try, so the normal path and the catch path fill
            // and return the same instance; on failure its responseObject is left as the
            // constructor set it.
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable hashtable = new Hashtable();
                // The connection string comes from the "Setting" hashtable in
                // HttpContext.Current.Application, so the method needs a live request context.
                // Without one, HttpContext.Current is null, the lookup throws, and the catch
                // returns a failed response.
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The five table names map by position to the result sets the procedure returns.
                // Tables[0] through Tables[4] below are read in this order, so a change to the
                // procedure's result order must be matched here.
                string[] strArray = new string[] { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee", "PayableList" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Action must not be null. The ToLower call below would throw
                // NullReferenceException, and the catch would turn that into a response carrying
                // the exception message.
                parameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                // Action is matched case-insensitively here but sent to the procedure exactly as
                // received. Any other action gets only @Action plus the two output parameters, so
                // the procedure must accept a call with the remaining parameters absent.
                if (objStudentFeeBO.Action.ToLower() == "get student record")
                {
                    parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    parameters.Add("@Admno", DbType.String, objStudentFeeBO.Admno, ParameterDirection.Input);
                    parameters.Add("@Check", DbType.String, objStudentFeeBO.Check, ParameterDirection.Input);
                    // MonthOrderTo is always sent as 0 from this path; the month range is not
                    // chosen by the caller when loading a student record.
                    parameters.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    // @CreatedBy and @IpAddress are added explicitly as DBNull, so on this path
                    // the parameters exist in the call but carry no value.
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Output parameters are read only after ExecuteDataSet returns. @Rcode is Int16
                // and is passed back to the caller as a string without interpretation.
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The executor fills ds from the procedure. The code below reads the tables by
                // index, not by the names in strArray, so position is what matters.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFeewithAdmissionandcheckingbutton", ds, strArray, parameters);
                // All five lists are created empty before the record check, so a result set with
                // no rows gives an empty list in the response rather than null.
                List<ParticularStudentRecordList> particularStudentRecordList = new List<ParticularStudentRecordList>();
                List<ParticularStudentLedgerList> list2 = new List<ParticularStudentLedgerList>();
                List<ParticularStudentFeeMonthsList> particularStudentFeeMonthsList = new List<ParticularStudentFeeMonthsList>();
                List<StudentFeeList> list4 = new List<StudentFeeList>();
                List<PayableList> payableList = new List<PayableList>();

                // Convert.ToString turns a DBNull or null output into an empty string. For
                // example, an @Rcode of 1 becomes "1", and an unset @Rcode becomes "".
                string str = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // Tables[0] holds the student record and gates everything else. When it is empty,
                // the other four tables are never read and the response carries "No Record Found
                // !" with code "0", whatever @Rcode was.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    List<StudentFeeBO> objStudentFeeDSBO;

                    // Every row of Tables[0] becomes one ParticularStudentRecordList entry, kept
                    // in row order. If the procedure returns more than one row, all of them are
                    // kept.
                    foreach (DataRow row in ds.Tables[0].Rows)
                    {
                        // Every column here is converted without a DBNull check. Convert.ToInt32
                        // throws on DBNull, so a null RouteId, Cid or SectionId fails the whole
                        // call and the exception message becomes the response message.
                        particularStudentRecordList.Add(new ParticularStudentRecordList {
                             StudentId = Convert.ToInt32(row["StudentId"]),
                            StudentName = Convert.ToString(row["StudentName"]),
                            FatherName = Convert.ToString(row["FatherName"]),
                            MotherName = Convert.ToString(row["MotherName"]),
                            AdmissionStatus = Convert.ToString(row["AdmissionStatus"]),
                            EnrollmentNo = Convert.ToString(row["EnrollmentNo"]),
                            ClassId = Convert.ToInt32(row["ClassId"]),
                            ClassName = Convert.ToString(row["ClassName"]),
                            BranchId = Convert.ToInt32(row["BranchId"]),
                            BranchName = Convert.ToString(row["BranchName"]),
                            SectionId = Convert.ToInt32(row["SectionId"]),
                            SectionName = Convert.ToString(row["SectionName"]),
                            MobileNo1 = Convert.ToString(row["MobileNo1"]),
                            AddressLine1 = Convert.ToString(row["AddressLine1"]),
                            AddressLine2 = Convert.ToString(row["AddressLine2"]),
                            RouteId = Convert.ToInt32(row["RouteId"]),
                            RouteName = Convert.ToString(row["RouteName"]),
                            Cid = Convert.ToInt32(row["Cid"]),
                            ConcessionName = Convert.ToString(row["ConcessionName"]),
                            FeeGroupId = Convert.ToInt32(row["FeeGroupId"]),
                            FeeGroup = Convert.ToString(row["FeeGroup"]),
                            ImagePath = Convert.ToString(row["ImagePath"]),
                            AdmissionNumber = Convert.ToString(row["AdmissionNumber"])
                        });
                    }

                    // Tables[1] to [4] are indexed directly. If the procedure returns fewer than
                    // five result sets, an IndexOutOfRangeException is raised and caught below as
                    // a failed response.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // If an amount column arrives as decimal, Convert.ToInt32 rounds half to
                        // even. For example, a Paid of 1250.50 becomes 1250 and 1250.75 becomes
                        // 1251.
                        foreach (DataRow row2 in ds.Tables[1].Rows)
                        {
                            // Balalnce is the column and property name as returned by the
                            // procedure; renaming either side breaks the mapping.
                            list2.Add(new ParticularStudentLedgerList { 
                                BranchId = Convert.ToInt32(row2["BranchId"]),
                                StudentId = Convert.ToInt32(row2["StudentId"]),
                                Receiptno = Convert.ToInt32(row2["Receiptno"]),
                                PaidDate = Convert.ToString(row2["PaidDate"]),
                                GrossPayable = Convert.ToInt32(row2["GrossPayable"]),
                                Concession = Convert.ToInt32(row2["Concession"]),
                                DirectDiscount = Convert.ToInt32(row2["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(row2["NetPayable"]),
                                Paid = Convert.ToInt32(row2["Paid"]),
                                Balalnce = Convert.ToInt32(row2["Balalnce"]),
                                FeeGroup = Convert.ToString(row2["FeeGroup"])
                            });
                        }
                    }
                    // MonthOrder is kept as a string while MonthValue is an int, so any ordering
                    // on MonthOrder compares text. For example, "10" comes before "9".
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow row3 in ds.Tables[2].Rows)
                        {
                            particularStudentFeeMonthsList.Add(new ParticularStudentFeeMonthsList { 
                                MonthValue = Convert.ToInt32(row3["MonthValue"]),
                                Months = Convert.ToString(row3["Months"]),
                                MonthOrder = Convert.ToString(row3["MonthOrder"])
                            });
                        }
                    }
                    // Tables[3] holds one row per assigned fee. Percentage goes through
                    // Convert.ToInt32, so a fractional value such as 12.5 arrives as 12 and 13.5
                    // as 14.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow row4 in ds.Tables[3].Rows)
                        {
                            list4.Add(new StudentFeeList { 
                                AssignFeeId = Convert.ToInt32(row4["AssignFeeId"]),
                                BranchId = Convert.ToInt32(row4["BranchId"]),
                                AdmissionStatus = Convert.ToString(row4["AdmissionStatus"]),
                                FeeId = Convert.ToInt32(row4["FeeId"]),
                                MonthValue = Convert.ToInt32(row4["MonthValue"]),
                                Months = Convert.ToString(row4["Months"]),
                                FeeName = Convert.ToString(row4["FeeName"]),
                                GrossPayable = Convert.ToInt32(row4["GrossPayable"]),
                                FeeGroupId = Convert.ToInt32(row4["FeeGroupId"]),
                                Cid = Convert.ToInt32(row4["Cid"]),
                                Percentage = Convert.ToInt32(row4["Percentage"]),
                                FixAmount = Convert.ToInt32(row4["FixAmount"]),
                                Concession = Convert.ToInt32(row4["Concession"]),
                                NetPayable = Convert.ToInt32(row4["NetPayable"])
                            });
                        }
                    }
                    // This is the only table whose columns are checked for DBNull. A null
                    // FirstMonthName becomes "" and a null order or amount becomes 0, so a row
                    // with all columns null yields "", 0, 0, 0, 0.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow row5 in ds.Tables[4].Rows)
                        {
                            payableList.Add(new PayableList { 
                                FirstMonthName = Convert.ToString((row5["FirstMonthName"] is DBNull) ? "" : row5["FirstMonthName"]),
                                FirstMonthOrder = Convert.ToInt32((row5["FirstMonthOrder"] is DBNull) ? 0 : row5["FirstMonthOrder"]),
                                GrossPayable = Convert.ToInt32((row5["GrossPayable"] is DBNull) ? 0 : row5["GrossPayable"]),
                                Concession = Convert.ToInt32((row5["Concession"] is DBNull) ? 0 : row5["Concession"]),
                                NetPayable = Convert.ToInt32((row5["NetPayable"] is DBNull) ? 0 : row5["NetPayable"])
                            });
                        }
                    }
                     // The five lists are wrapped in a single StudentFeeBO inside a one-element
                     // list; callers read responseObject[0].
                     objStudentFeeDSBO = new List<StudentFeeBO>{new StudentFeeBO
                    {
                        particularStudentRecordList = particularStudentRecordList,
                        particularStudentLedgerList = list2,
                        particularStudentFeeMonthsList = particularStudentFeeMonthsList,
                        studentFeeList = list4,
                        payableList = payableList
                    }
                 };


                    // The procedure's @Rcode reaches the caller only on this branch. The
                    // empty-record branch and the catch both replace it with "0".
                    objResponse.responseCode = str;
                    // RecordCount is the sum of rows across all five tables, not the number of
                    // students. For example, 1 record, 3 ledger rows, 12 months, 20 fee rows and 1
                    // payable row give 37.
                    objResponse.RecordCount = ((ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count) + ds.Tables[2].Rows.Count) + ds.Tables[3].Rows.Count + ds.Tables[4].Rows.Count;
                    objResponse.responseObject = objStudentFeeDSBO;
                    // The message here is the procedure's own @Rmessage. It can be an empty string
                    // if the procedure leaves the output unset.
                    objResponse.responseMessage = responseMessage;
                }
                else
                {
                    // The catch block uses the same code "0", so the message "No Record Found !"
                    // is what tells this case apart from an exception.
                    objResponse.responseCode = "0";
                    objResponse.RecordCount = 0;
                    objResponse.responseMessage = "No Record Found !";
                }
            }
            catch (Exception exception2)
            {
                // The exception's Message text becomes the whole response message, and RecordCount
                // is reset to 0 even if some tables had already been read.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage =exception2.Message ;
            }
            return objResponse;
        }




        /// <summary>
        /// Returns the branch discount report as a JSON string in dtasstring rather than as typed
        /// objects, so the columns are whatever the procedure returns.
        /// </summary>
        public ResponseStudentFeeBO StudentDiscountReport(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            // responseMessage holds the serialized rows, which go into dtasstring. The message
            // returned to the caller comes from @Rmessage instead.
            string responseMessage = string.Empty;
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray = new string[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input, so the rows returned depend only on the branch and
                // on what the procedure selects for it.
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // ExecuteDataSet is used because both the result rows and the two output
                // parameters are needed from the same call.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.StudentDiscountReport", ds, strArray, parameters);
                string str3 = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string str4 = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<FeeCanceDetail> list = new List<FeeCanceDetail>();
                if (ds != null)
                {
                    // With no rows, dtasstring stays an empty string rather than "[]", so a client
                    // parsing it as JSON must allow for an empty value.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // JsonConvert writes a DataTable as a JSON array with one object per row
                        // and the column names as keys. For example, two rows with columns
                        // StudentId and Discount give
                        // [{"StudentId":1,"Discount":500},{"StudentId":2,"Discount":250}].
                        responseMessage = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    
                    List<StudentFeeBO> objStudentFeeDSBO = new List<StudentFeeBO>();
                    // The JSON goes into dtasstring on the only StudentFeeBO in the list, so
                    // callers read responseObject[0].dtasstring and parse it themselves.
                    objStudentFeeDSBO.Add(new StudentFeeBO { dtasstring = responseMessage });
                    objResponse.responseCode = str3;
                    // RecordCount is read after the ds null check, but Tables[0] must still exist;
                    // a procedure returning no result set throws and falls into the catch.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentFeeDSBO;
                    objResponse.responseMessage = str4;
                }
            }
            catch (Exception exception2)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = exception2.Message ;
            }
            return objResponse;
        }


        public ResponseStudentFeeBO checkTransactionid(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            string Action = string.Empty;
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray = new string[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                // The BO's ChequeNo property is bound to @ChequeDDCardNo, so the parameter name
                // and the property name differ.
                parameters.Add("@ChequeDDCardNo", DbType.String, objStudentFeeBO.ChequeNo, ParameterDirection.Input);
                // A null Action or BankName is sent as DBNull via GetStringOrDbNull, but ChequeNo
                // is passed as received.
                parameters.Add("@Action", DbType.String,GetStringOrDbNull(objStudentFeeBO.Action), ParameterDirection.Input);
                parameters.Add("@BankName", DbType.String, GetStringOrDbNull(objStudentFeeBO.BankName), ParameterDirection.Input);
                                // The inner try covers execution and the reading of the outputs.
                                // The outer try covers building the executor and the input
                                // parameters. Both produce the same failure shape: code "0", count
                                // 0 and the exception message.
                                try
                {
                    parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    // ExecuteDBQuery is used because no result set is read here. The two output
                    // parameters are the only result.
                    executor.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.checkTransactionid", parameters);
                    string str3 = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                    string str4 = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                    
                    // The procedure's code is returned as text without interpretation, so the
                    // caller decides what each code value means.
                    objResponse.responseCode = str3;
                    objResponse.RecordCount = 0;
                    objResponse.responseObject = null;
                    objResponse.responseMessage = str4;
                }
                catch (Exception exception)
                {
                    objResponse.responseCode = "0";
                    objResponse.RecordCount = 0;
                    objResponse.responseMessage = exception.Message ;
                }
            }
            catch (Exception exception2)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = exception2.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// This property is never assigned by GetStudentDirectDiscount, whose local list of the
        /// same name shadows it; results go out only through the response object.
        /// </summary>
        public List<StaffDiscountQueueList> objStaffDiscountQueueList { get; set; }
        /// <summary>
        /// Loads the staff direct-discount queue. StaffId falls back to 0 when not set.
        /// </summary>
        public ResponseStudentFeeBO GetStudentDirectDiscount(StudentFeeBO objStudentFeeBO)
        {
            // This method and the others use the same response shape. On success, responseObject
            // is a one-element list whose StaffDiscountQueueList holds the rows.
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            string Action = string.Empty;
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray = new string[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Action, BranchId, StudentId and Receiptno are passed as received. Only StaffId
                // goes through GetIntOrDefault with a default of 0.
                parameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                parameters.Add("@Receiptno", DbType.Int32, objStudentFeeBO.Receiptno, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int32,GetIntOrDefault(objStudentFeeBO.StaffId,0), ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure name is passed exactly as written, Fee.GetStudentDireectDiscount,
                // and must match the database name character for character.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetStudentDireectDiscount", ds, strArray, parameters);
                string str3 = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string str4 = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // The list is built fresh on every call, so rows from one call never carry over
                // into the next.
                List<StaffDiscountQueueList> objStaffDiscountQueueList = new List<StaffDiscountQueueList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Column names such as Branchid and Studentid differ in case from
                            // other queries. A DataRow lookup by name falls back to a
                            // case-insensitive match, so a column returned as BranchId still
                            // resolves as long as no two columns differ only by case.
                            objStaffDiscountQueueList.Add(new StaffDiscountQueueList { 
                                Branchid = Convert.ToInt32(row["Branchid"]),
                                Studentid = Convert.ToInt32(row["Studentid"]),
                                Studentname = Convert.ToString(row["Studentname"]),
                                FeeName = Convert.ToString(row["FeeName"]),
                                Months = Convert.ToString(row["Months"]),
                                Class = Convert.ToString(row["Class"]),
                                Receiptno = Convert.ToInt32(row["Receiptno"]),
                                FeeAmount = Convert.ToInt32(row["FeeAmount"]),
                                Date = Convert.ToString(row["Date"]),
                                Status = Convert.ToString(row["Status"]),
                                Feeid = Convert.ToInt32(row["Feeid"]),
                                Monthid = Convert.ToInt32(row["Monthid"])
                            });
                        }
                    }

                    List<StudentFeeBO> objStudentFeeDSBO = new List<StudentFeeBO>();
                    // The queue rows go into the StaffDiscountQueueList property of the single
                    // StudentFeeBO. An empty queue gives an empty list, not null.
                    objStudentFeeDSBO.Add(new StudentFeeBO { StaffDiscountQueueList = objStaffDiscountQueueList });
                    objResponse.responseCode = str3;
                    // RecordCount equals the number of queue rows, which is also the length of
                    // StaffDiscountQueueList.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentFeeDSBO;
                    objResponse.responseMessage = str4;
                }
            }
            catch (Exception exception2)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = exception2.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Sends one direct-discount update, identified by branch, student, receipt, fee and month
        /// and recorded against UpdatedBy, to a procedure that returns no rows. Action is passed
        /// through unchanged for the procedure to act on.
        /// </summary>
        public ResponseStudentFeeBO UpdateStudentDireectDiscountRequest(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            string Action = string.Empty;
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray = new string[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                parameters.Add("@Receiptno", DbType.Int32, objStudentFeeBO.Receiptno, ParameterDirection.Input);
                // FeeId is bound as DbType.String here but as Int32 in
                // GetAssignedFeeStructureCrossCheck.
                parameters.Add("@FeeId", DbType.String, objStudentFeeBO.FeeId, ParameterDirection.Input);
                parameters.Add("@MonthId", DbType.Int32, objStudentFeeBO.MonthId, ParameterDirection.Input);
                parameters.Add("@UpdatedBy", DbType.Int32, objStudentFeeBO.UpdatedBy, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading rows, so only the output
                // parameters report what happened.
                executor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.UpdateStudentDireectDiscountRequest", parameters);
                string str3 = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string str4 = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                // On success RecordCount is 0 and responseObject is null, so callers judge the
                // outcome by responseCode and responseMessage alone.
                objResponse.responseCode = str3;
                objResponse.RecordCount = 0;
                objResponse.responseObject = null;
                objResponse.responseMessage = str4;
            }
            catch (Exception exception2)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = exception2.Message;
            }
            return objResponse;
        }

        // *******/ Send Whatsapp
        public async Task<ResponseStudentFeeBO> SendPendingFeeWhatsappMessage(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            string Action = string.Empty;
            try
            {
                // One HttpClient is shared across the loop, and its sends run one after another
                // because each PostAsync is awaited before the next item.
                using (var httpClient = new HttpClient())
                {

                    // An empty PendingStudentList sends nothing, and the method returns the
                    // untouched response at once.
                    foreach (var item in objStudentFeeBO.PendingStudentList)
                    {

                        // The message is URL-escaped and the phone number is prefixed with the 91
                        // country code. MobileNo is appended as given, so it must hold the digits
                        // without a country code.
                        var requestUri = "https://wpsms.in/sendMessage.php?AUTH_KEY=YOUR_AUTH_KEY&instance_id=YOUR_INSTANCE_ID&message=" + Uri.EscapeDataString(item.Message ?? "") + "&phone=91" + item.MobileNo;
                        // JsonConvert uses the anonymous type's property names as keys: AUTH_KEY,
                        // instance_id, message and phone. The body's phone has no 91 prefix,
                        // unlike the query string. For example, MobileNo 9000000000 gives
                        // phone=919000000000 in the URL but "phone":"9000000000" in the body.
                        var data = new
                        {
                            AUTH_KEY = "YOUR_AUTH_KEY",
                            instance_id = "YOUR_INSTANCE_ID",
                            message = item.Message,
                            phone = item.MobileNo
                        };
                        var jsonContent = JsonConvert.SerializeObject(data);
                        // The same fields are also posted as a JSON body alongside the query
                        // string.
                        HttpContent httpContent = new StringContent(jsonContent, Encoding.UTF8, "application/json");

                        try
                        {
                            // Each POST is awaited before the next item starts. A slow endpoint
                            // therefore delays every later message, and messages go out in list
                            // order.
                            HttpResponseMessage response = await httpClient.PostAsync(requestUri, httpContent);
                            // EnsureSuccessStatusCode throws HttpRequestException for a
                            // non-success status. That is caught below, written out, and the loop
                            // moves on to the next student. A timeout surfaces as
                            // TaskCanceledException instead, which this catch does not handle. It
                            // reaches the outer catch and ends the loop for all remaining
                            // students.
                            response.EnsureSuccessStatusCode();
                            string responseBody = await response.Content.ReadAsStringAsync();
                        }
                        catch (HttpRequestException e)
                        {
                            // Failures are written only to the console. The returned response does
                            // not record which students' sends failed.
                            Console.WriteLine("Request error: " + e.Message);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }




        public ResponseStudentFeeBO CheckPendingDiscountQueueofParticularStudent(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            string Action = string.Empty;
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray = new string[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                // The inner try covers execution and output reads; the outer one covers setup.
                // Either failure gives code "0" with the exception message.
                try
                {
                    parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    // ExecuteDBQuery is enough here because the procedure's answer comes back only
                    // through the two output parameters.
                    executor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.CheckPendingDiscountQueueofParticularStudent", parameters);
                    string str3 = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                    string str4 = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                    objResponse.responseCode = str3;
                    objResponse.RecordCount = 0;
                    objResponse.responseObject = null;
                    objResponse.responseMessage = str4;
                }
                catch (Exception exception)
                {
                    objResponse.responseCode = "0";
                    objResponse.RecordCount = 0;
                    objResponse.responseMessage = exception.Message;
                }
            }
            catch (Exception exception2)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = exception2.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Calls GetAssignedFeeStructureCrossCheck1 without a schema prefix, so the procedure
        /// resolves through the connection user's default schema.
        /// </summary>
        public ResponseStudentFeeBO GetAssignedFeeStructureCrossCheck(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            string responseMessage = string.Empty;
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray = new string[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                // FeeId and FeeGroupId fall back to 0 when not set. A null class list is sent as
                // DBNull, so the procedure sees the difference between a missing list and an empty
                // one.
                parameters.Add("@FeeId", DbType.Int32, GetIntOrDefault(objStudentFeeBO.FeeId,0), ParameterDirection.Input);
                parameters.Add("@FeeGroupId", DbType.Int32, GetIntOrDefault(objStudentFeeBO.FeeGroupId, 0), ParameterDirection.Input);
                parameters.Add("@ClassIdList", DbType.String,GetStringOrDbNull(objStudentFeeBO.ClassIdlist), ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // The procedure runs with the branch, the two ids after defaulting, and the class
                // list as given to GetStringOrDbNull. Its first result set becomes the JSON below.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "GetAssignedFeeStructureCrossCheck1", ds, strArray, parameters);
                string str3 = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string str4 = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<FeeCanceDetail> list = new List<FeeCanceDetail>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The rows are serialized as a JSON array with one object per row. If
                        // there are no rows, dtasstring stays an empty string rather than "[]".
                        responseMessage = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<StudentFeeBO> objStudentFeeDSBO = new List<StudentFeeBO>();
                    objStudentFeeDSBO.Add(new StudentFeeBO { dtasstring = responseMessage });
                    objResponse.responseCode = str3;
                    // RecordCount equals the number of rows in the first table, which is also the
                    // length of the JSON array. For example, 4 rows give RecordCount 4 and a
                    // four-element array.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentFeeDSBO;
                    objResponse.responseMessage = str4;
                }
            }
            catch (Exception exception2)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = exception2.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// dtasstring2 carries the sibling student ids as a single string in whatever format the
        /// procedure parses. The rows returned come back as JSON in dtasstring.
        /// </summary>
        public ResponseStudentFeeBO SaveSiblingConcessionList(StudentFeeBO objStudentFeeBO)
        {
            // Sends one student, the sibling id string and an Action to the procedure in a single
            // call. Whatever rows it returns reach the caller as JSON, with its @Rcode and
            // @Rmessage beside them.
            ResponseStudentFeeBO objResponse = new ResponseStudentFeeBO();
            string responseMessage = string.Empty;
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor executor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] strArray = new string[] { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                // StudentIds is passed without a null-to-DBNull conversion, unlike the Get*
                // helpers used elsewhere.
                parameters.Add("@StudentIds", DbType.String, objStudentFeeBO.dtasstring2, ParameterDirection.Input);
                // Action is passed through unchanged, so the procedure alone decides what a given
                // Action value does with the sibling ids.
                parameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // ExecuteDataSet is used so that the rows the procedure returns after acting can
                // be passed back along with the output parameters.
                executor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveSiblingConcessionList", ds, strArray, parameters);
                string str3 = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string str4 = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<FeeCanceDetail> list = new List<FeeCanceDetail>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The returned rows become a JSON array string. No rows leaves dtasstring
                        // as an empty string, which a client parsing it as JSON must allow for.
                        responseMessage = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<StudentFeeBO> objStudentFeeDSBO = new List<StudentFeeBO>();
                    objStudentFeeDSBO.Add(new StudentFeeBO { dtasstring = responseMessage });
                    objResponse.responseCode = str3;
                    // RecordCount is the number of rows in the first result set, so 0 means the
                    // procedure returned an empty table.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentFeeDSBO;
                    objResponse.responseMessage = str4;
                }
            }
            catch (Exception exception2)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = exception2.Message;
            }
            return objResponse;
        }
    }
}
