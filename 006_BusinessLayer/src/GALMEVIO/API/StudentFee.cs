/*
 * Fetches student fee data from SQL Server stored procedures and maps each returned result set
 * into typed lists wrapped in a ResponseStudentFeeBO. The four fee-fetching methods share one
 * path. Each reads the connection string from the application-level "Setting" Hashtable, builds
 * SpParameters with inputs plus @Rmessage/@Rcode outputs, and runs ExecuteDataSet. It then reads
 * the outputs, converts rows by result-set position and places the lists in a single StudentFeeBO.
 * Any exception inside them is caught and returned as a response with code "0", zero records and
 * the exception message, so callers get a response object instead of an exception. A lazily
 * created shared instance is exposed through _getInstance, and small helpers convert between
 * DataRow values, DBNull and parameter-ready values.
 */
using System;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.GALMEVIO.BO;
using dal;
using System.Web;
using System.Linq;
using System.Collections;
using Newtonsoft.Json;
using System.Data.SqlClient;
using System.Globalization;

namespace BusinessLayer.GALMEVIO.API
{
    public partial class StudentFee
    {
        #region GetInstance
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read,
        /// and because it is static the one instance is shared by every caller in the application
        /// domain.
        /// </summary>
        static StudentFee objectStudentFee;
        public static StudentFee _getInstance
        {
            get
            {
                // The instance is created on the first read only; every later read returns that
                // same object.
                if (objectStudentFee == null)
                {
                    objectStudentFee = new StudentFee();
                }
                return objectStudentFee;
            }
        }
        #endregion

        /// <summary>
        /// Turns null, empty or whitespace-only text into DBNull.Value so the parameter reaches SQL
        /// as NULL rather than as an empty string; any other text is returned unchanged,
        /// surrounding spaces included.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }
        /// <summary>
        /// Returns the value boxed as object, or defaultValue when the nullable is empty; for
        /// example null gives 0, null with defaultValue 5 gives 5, and 7 gives 7.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value.GetValueOrDefault(defaultValue);
        }
        /// <summary>
        /// Reparses a day-month-year string written in inputFormat (dash-separated by default) and
        /// returns it as year-month-day text; blank input or text that does not match the format
        /// yields DBNull.Value instead of an exception.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsedDate;
            // TryParseExact with the invariant culture and DateTimeStyles.None accepts only the
            // exact layout, with no extra leading or trailing spaces, so any other shape falls
            // through to DBNull below.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                return parsedDate.ToString("yyyy-MM-dd");

            return DBNull.Value;
        }
        /// <summary>
        /// Returns an empty string both when the row's table has no such column and when the value
        /// is DBNull, so callers can read optional columns without checking the schema first.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }

        /// <summary>
        /// Same rule for integers: a missing column or DBNull gives 0. Otherwise Convert.ToInt32
        /// applies, so numeric strings parse, decimals round to the nearest integer with halves
        /// going to the even neighbour (2.5 becomes 2), and non-numeric text throws
        /// FormatException.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }

        public List<StudentFeeList> objStudentFeeList { get; set; }
        public List<PayableList> objPayableList { get; set; }
        /// <summary>
        /// Runs Fee.AddUpdateGetStudentFee and returns the fee lines, the payable totals and a
        /// month-wise concession table serialized as JSON text, all inside one StudentFeeBO.
        /// </summary>
        public ResponseStudentFeeBO AddUpdateGetStudentFee(StudentFeeBO objStudentFeeBO)
        {
            string strMonthWiseConcession = string.Empty;
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();

            try
            {
                DataSet ds = new DataSet();
                Hashtable htable = new Hashtable();
                // The Hashtable under "Setting" in HttpContext.Current.Application must exist and
                // hold a "ConnectionString" entry; outside a web request, or without that entry, a
                // NullReferenceException is raised here and reported through the catch block.
                CommandExecutor Cmd = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // These names are passed to ExecuteDataSet, but the code below reads ds.Tables by
                // position, so the procedure must return fee lines, then payable totals, then
                // month-wise concessions, in that order.
                string[] tables = { "StudentFee", "PayableFee", "MOnthWiseConcession" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);

                // Compared after ToLower, so "Get Student Fee" also matches; for any other action
                // only @Action and the two outputs are sent, and a null Action throws here and is
                // reported through the catch block.
                if (objStudentFeeBO.Action.ToLower() == "get student fee")
                {
                    spParam.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                    spParam.Add("@MonthOrderTo", DbType.Int32, objStudentFeeBO.MonthOrderTo, ParameterDirection.Input);
                    // CreatedBy and IpAddress are passed as NULL for this read action.
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                

                // Output parameters are declared before execution and read back only after
                // ExecuteDataSet has run.
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                int rows = Cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFee", ds, tables, spParam);

                List<StudentFeeList> studentFeeList = new List<StudentFeeList>();
                List<PayableList> payableList = new List<PayableList>();

                // Convert.ToString turns a null or DBNull output into an empty string, so rCode
                // and rMessage are never null.
                string rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Load StudentFee
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Columns are read without DBNull checks, so a NULL in any numeric column
                        // makes Convert.ToInt32 throw InvalidCastException and the whole call
                        // returns code "0" with that message.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Amounts are stored as int; if a column holds a decimal,
                            // Convert.ToInt32 rounds it, so 1250.5 becomes 1250 and 1251.5 becomes
                            // 1252.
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
                    // Each row of the second result set becomes a PayableList carrying only gross,
                    // concession and net amounts.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            payableList.Add(new PayableList
                            {
                               
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"])
                            });
                        }
                    }

                    // Load MonthWiseConcession returning as a string
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // Newtonsoft writes the DataTable as a JSON array with one object per row,
                        // keyed by column name, so the client gets the concession grid without a
                        // typed class; when the table is empty, dtasstring stays an empty string.
                        strMonthWiseConcession = JsonConvert.SerializeObject(ds.Tables[2]);
                    }

                    // The lists travel in a single StudentFeeBO inside a one-element list, the
                    // same responseObject shape the other methods return.
                    List<StudentFeeBO> objlist = new List<StudentFeeBO>();
                    objlist.Add(new StudentFeeBO
                    {
                        studentFeeList = studentFeeList,
                        payableList = payableList,
                        
                        dtasstring= strMonthWiseConcession,
                    });

                    response.responseCode = rCode;
                    // Counts fee lines and payable rows only; for example 12 fee lines and 1
                    // payable row give 13, while month-wise concession rows are never counted.
                    response.RecordCount = (ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count);
                    response.responseObject = objlist;
                    response.responseMessage = rMessage;
                }
            }
            catch (Exception ex)
            {
                // Any failure ends here, whether a missing setting, a database error, a missing
                // result set or a bad column value; responseObject is not assigned, so no partly
                // mapped lists are returned.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Follows the same flow as AddUpdateGetStudentFee but calls
        /// Fee.AddUpdateGetStudentFeeWithoutHead and expects only two result sets, so no month-wise
        /// concession JSON is built and dtasstring is not set.
        /// </summary>
        public ResponseStudentFeeBO AddUpdateGetStudentFeeWithoutHead(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htable = new Hashtable();
                CommandExecutor Cmd = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // Only two result sets are read, by position: fee lines first, payable totals
                // second.
                string[] tables = { "StudentFee", "PayableFee" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);

                // Same case-insensitive action check; for other actions only @Action and the
                // outputs are sent.
                if (objStudentFeeBO.Action.ToLower() == "get student fee")
                {
                    spParam.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    spParam.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                    spParam.Add("@MonthOrderTo", DbType.Int32, objStudentFeeBO.MonthOrderTo, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                int rows = Cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFeeWithoutHead", ds, tables, spParam);

                List<StudentFeeList> studentFeeList = new List<StudentFeeList>();
                List<PayableList> payableList = new List<PayableList>();

                string rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Same unchecked column reads as the headed variant: a NULL numeric column
                    // throws and the call returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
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



                    // Payable rows map only the three amount columns.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            payableList.Add(new PayableList
                            {
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"])
                            });
                        }
                    }

                    List<StudentFeeBO> objlist = new List<StudentFeeBO>();
                    objlist.Add(new StudentFeeBO
                    {
                        studentFeeList = studentFeeList,
                        payableList = payableList
                    });

                    response.responseCode = rCode;
                    // For example 10 fee lines and 1 payable row give a RecordCount of 11.
                    response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    response.responseObject = objlist;
                    response.responseMessage = rMessage;
                }
            }
            catch (Exception ex)
            {
                // Failures return code "0", zero records and the exception message, with
                // responseObject left unassigned.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }


        public List<ParticularStudentRecordList> objParticularStudentRecordList { get; set; }
        public List<ParticularStudentLedgerList> objParticularStudentLedgerList { get; set; }
        public List<ParticularStudentFeeMonthsList> objParticularStudentFeeMonthsList { get; set; }

        /// <summary>
        /// Sends the "get student record" action to Fee.AddUpdateGetStudentFee to fetch a student's
        /// profile, ledger, fee months, assigned fees and payable summary in one call; five result
        /// sets are read by position in the order of the tables array.
        /// </summary>
        public ResponseStudentFeeBO GetParticularStudentRecord(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htable = new Hashtable();
                CommandExecutor Cmd = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // Position matters here too: index 0 is the student record, 1 the ledger, 2 the
                // fee months, 3 the assigned fees and 4 the payable summary.
                string[] tables = { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee", "PayableList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);

                if (objStudentFeeBO.Action.ToLower() == "get student record")
                {
                    spParam.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@SchoolId", DbType.Int32, objStudentFeeBO.SchoolId, ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
                    // MonthOrderTo is fixed at 0 for this action; the caller's MonthOrderTo is not
                    // sent.
                    spParam.Add("@MonthOrderTo", DbType.Int32, 0, ParameterDirection.Input);
                    spParam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParam.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // A second message output, passed back to the caller as responseMessage2.
                spParam.Add("@Rmessage2", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                int Rows = Cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetStudentFee", ds, tables, spParam);

                List<ParticularStudentRecordList> objParticularStudentRecordList = new List<ParticularStudentRecordList>();
                List<ParticularStudentLedgerList> objParticularStudentLedgerList = new List<ParticularStudentLedgerList>();
                List<ParticularStudentFeeMonthsList> objParticularStudentFeeMonthsList = new List<ParticularStudentFeeMonthsList>();
                List<StudentFeeList> objStudentFeeList = new List<StudentFeeList>();
                List<PayableList> objPayableList = new List<PayableList>();

                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                string RMessage2 = Convert.ToString(spParam.GetOutputParamValue("@Rmessage2"));

                // The student-detail set decides the outcome. If it has no rows, the method
                // reports "No Record Found !" with code "0" and ignores the other four sets, even
                // when they contain rows.
                if (ds.Tables[0].Rows.Count > 0) // student detail
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objParticularStudentRecordList.Add(new ParticularStudentRecordList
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
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                ImagePath = Convert.ToString(dr["ImagePath"])
                            });
                        }
                    }
                    // Ledger rows map column for column; PaidDate is kept as text, so its format
                    // is whatever Convert.ToString produces for the stored value under the current
                    // culture.
                    if (ds.Tables[1].Rows.Count > 0) // ledger
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objParticularStudentLedgerList.Add(new ParticularStudentLedgerList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Receiptno= Convert.ToInt32(dr["Receiptno"]),
                                PaidDate= Convert.ToString(dr["PaidDate"]),
                                 GrossPayable = Convert.ToInt32(dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"]),
                                DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"]),
                                Paid = Convert.ToInt32(dr["Paid"]),
                                Balalnce = Convert.ToInt32(dr["Balalnce"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),

                            });
                        }
                    }
                    // MonthOrder is kept as a string while MonthValue is converted to int.
                    if (ds.Tables[2].Rows.Count > 0) // fee months
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objParticularStudentFeeMonthsList.Add(new ParticularStudentFeeMonthsList
                            {
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                Months = Convert.ToString(dr["Months"]),
                                MonthOrder = Convert.ToString(dr["MonthOrder"]),
                            });
                        }
                    }
                    // Assigned fee rows use the same mapping as the fee lines in
                    // AddUpdateGetStudentFee, so a NULL numeric column here also aborts the call.
                    if (ds.Tables[3].Rows.Count > 0) // assignfee
                    {
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            objStudentFeeList.Add(new StudentFeeList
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
                    // Unlike the other sets, every column here is DBNull-checked: a missing month
                    // name becomes "" and missing numbers become 0, so a payable row with NULL
                    // totals does not abort the call.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[4].Rows)
                        {
                            objPayableList.Add(new PayableList
                            {
                                FirstMonthName = Convert.ToString(dr["FirstMonthName"] is DBNull ? "" : dr["FirstMonthName"]),
                                FirstMonthOrder = Convert.ToInt32(dr["FirstMonthOrder"] is DBNull ? 0 : dr["FirstMonthOrder"]),
                                GrossPayable = Convert.ToInt32(dr["GrossPayable"] is DBNull ? 0 : dr["GrossPayable"]),
                                Concession = Convert.ToInt32(dr["Concession"] is DBNull ? 0 : dr["Concession"]),
                                NetPayable = Convert.ToInt32(dr["NetPayable"] is DBNull ? 0 : dr["NetPayable"])
                            });
                        }
                    }

                    // All five lists are returned together in one StudentFeeBO.
                    List<StudentFeeBO> objlist = new List<StudentFeeBO>();
                    objlist.Add(new StudentFeeBO
                    {
                        particularStudentRecordList = objParticularStudentRecordList,
                        particularStudentLedgerList = objParticularStudentLedgerList,
                        particularStudentFeeMonthsList = objParticularStudentFeeMonthsList,
                        studentFeeList = objStudentFeeList,
                        payableList= objPayableList,
                        
                    });
                    response.responseCode = Rcode;
                    // Sums the rows of all five sets; for example 1 record, 4 ledger rows, 12
                    // months, 12 fee lines and 1 payable row give 30.
                    response.RecordCount = (ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count+ ds.Tables[3].Rows.Count + ds.Tables[4].Rows.Count);
                    response.responseObject = objlist;
                    response.responseMessage = RMessage;
                    response.responseMessage2 = RMessage2;
                }
                else
                {
                    // Reached only when the student-detail set is empty, which is reported with
                    // the same code "0" as a failure.
                    response.responseCode = "0";
                    response.RecordCount = 0;
                    response.responseMessage = "No Record Found !";
                }
            }
            catch (Exception ex)
            {
                // Exceptions, including a missing result set index, return code "0" with the
                // exception text.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        public ResponseStudentFeeBO GetParticularStudentDetail(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htable = new Hashtable();
                CommandExecutor Cmd = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // Five names are passed to ExecuteDataSet, but only ds.Tables[0] is read below.
                string[] tables = { "StudentRecord", "StudentLedger", "FeeMonths", "StudentFee", "PayableList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                
                    spParam.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                    spParam.Add("@StudentId", DbType.Int32, objStudentFeeBO.StudentId, ParameterDirection.Input);
               

                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                int Rows = Cmd.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetParticularStudentDetail", ds, tables, spParam);

                List<ParticularStudentLedgerList> objParticularStudentLedgerList = new List<ParticularStudentLedgerList>();
                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // An empty first set returns "No Record Found !" with code "0" instead of an empty
                // list.
                if (ds.Tables[0].Rows.Count > 0) // student detail
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only HouseName and DirectDiscount are filled; a NULL DirectDiscount
                            // makes Convert.ToInt32 throw and the call returns code "0".
                            objParticularStudentLedgerList.Add(new ParticularStudentLedgerList
                            {
                                HouseName = Convert.ToString(dr["HouseName"]),
                                DirectDiscount = Convert.ToInt32(dr["DirectDiscount"]),
                            });
                        }
                    }


                    List<StudentFeeBO> objlist = new List<StudentFeeBO>();
                    objlist.Add(new StudentFeeBO
                    {
                        particularStudentLedgerList = objParticularStudentLedgerList,
                    });
                    response.responseCode = Rcode;
                    // RecordCount is the number of rows in the first set only.
                    response.RecordCount = (ds.Tables[0].Rows.Count);
                    response.responseObject = objlist;
                    response.responseMessage = RMessage;
                }
                else
                {
                    response.responseCode = "0";
                    response.RecordCount = 0;
                    response.responseMessage = "No Record Found !";
                }
            }
            catch (Exception ex)
            {
                // Failures return code "0", zero records and the exception message.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
    }
}
