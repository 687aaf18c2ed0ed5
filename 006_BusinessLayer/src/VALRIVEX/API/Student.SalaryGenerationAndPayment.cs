/*
 * Wraps SQL Server stored procedures for staff salary work, one public method per procedure, each
 * taking a BO.Student as its bag of inputs and returning a ResponseStudent. Every method opens a
 * CommandExecutor on the connection string held in ASP.NET application state and adds its inputs
 * plus the @Rcode and @Rmessage output parameters. It then fills a fresh DataSet through
 * ExecuteDataSet. Non-empty result tables are serialized by Json.NET into strings placed on a
 * single BO.Student in the response list. The procedure's code and message become the response's
 * code and message, while any exception instead yields code "0" with the exception text. The
 * methods share no state and the code imposes no call order.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Sends the chosen staff to [dbo].[SaveStaffAttendanceIntoSaleryAttendance] as a
        /// table-valued parameter and returns the procedure's first result table as JSON. A null
        /// selectedStaffList makes the foreach throw, which ends in the catch with code "0". An
        /// empty list sends a table with no rows and leaves the outcome to the procedure.
        /// </summary>
        public ResponseStudent SaveStaffAttendanceForSalary(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                // The connection string comes from a Hashtable stored under "Setting" in
                // application state, so this only works inside an ASP.NET request. If
                // HttpContext.Current or the "Setting" entry is null, the lookup throws a
                // NullReferenceException and the method returns the catch response with code "0".
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Names handed to ExecuteDataSet for the result sets; one name here, matching the
                // single table this method reads.
                var mTable = new[] { "AttendanceResult" };
                // Shape of the structured parameter: a single int column named StaffId.
                var attendancedt = new DataTable();
                attendancedt.Columns.Add("StaffId", typeof(int));
                // One row per selected staff member, in list order; duplicated ids in the list
                // become duplicated rows, since nothing here removes them.
                foreach (var atten in objStudent.selectedStaffList)
                {
                    attendancedt.Rows.Add(atten.StaffId);
                }

                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                // SqlDbType.Structured marks @StaffIdList as a table-valued parameter. SQL Server
                // matches its columns by position, so the one-column table built above must keep
                // the shape of the table type the procedure declares.
                objSpParams.AddSQL("@StaffIdList", SqlDbType.Structured, attendancedt, ParameterDirection.Input);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                // The IP address comes from CommonMethods.GetIPAddress at call time, not from the
                // input object.
                objSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode (16-bit) and @Rmessage are output parameters; the 0 and empty string
                // given here are only initial values, and the real ones are readable only after
                // ExecuteDataSet returns.
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveStaffAttendanceIntoSaleryAttendance]", ds, mTable, objSpParams);
                // Convert.ToString turns a null or DBNull output into an empty string, so Rcode is
                // "" rather than null when the procedure leaves it unset; a returned value of 1
                // becomes "1".
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // This method checks that at least one table came back before reading it; with
                    // no rows, jConfigi stays the empty string rather than a JSON "[]".
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of row objects keyed by column
                        // name; for example, two rows with columns A and B become an array of two
                        // objects, each with keys A and B.
                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                }
                // The response carries a one-element list; clients read the JSON from its
                // dtasstring, which is empty when no rows came back.
                List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                {
                    dtasstring = jConfigi
                });
                // Code and message come straight from the procedure's outputs; RecordCount is the
                // row count of the first result table, 0 when it is empty.
                responseClass.responseCode = Rcode;
                responseClass.RecordCount = ds.Tables[0].Rows.Count;
                responseClass.responseObject = responseobj;
                responseClass.responseMessage = Rmessage;
                return responseClass;
            }
            catch (Exception Ex)
            {
                // Any failure, whether a missing application setting, a database error or a null
                // input list, is reported in the response itself: code "0", the exception message
                // as text and no response object. Callers must therefore check responseCode rather
                // than catch.
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }
        /// <summary>
        /// Passes a staff id string, branch, month, year, creator and IP to
        /// [Salary].[SaveGeneratedSalary_FromStaffList] and returns its first result table as JSON.
        /// </summary>
        public ResponseStudent SaveGeneratedSalary_FromStaffList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                string jConfigsh8 = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                // A new CommandExecutor is built on every call; nothing is cached between calls or
                // shared across methods.
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var mTable = new[] { "StaffList" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // StaffIds is a single string here, not the table-valued list used by
                // SaveStaffAttendanceForSalary; it is forwarded unchanged, so its format is
                // whatever the procedure parses.
                objSpParams.Add("@StaffIds", DbType.String, objStudent.StaffIds, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                objSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Year goes as a string here, while SaveSalaryPayment sends its Year as Int32.
                objSpParams.Add("@Year", DbType.String, objStudent.Year, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[SaveGeneratedSalary_FromStaffList]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Tables[0] is read without checking Tables.Count, so the procedure must
                    // return at least one result set. If it returns none, the indexer throws and
                    // the catch returns code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    else
                    {
                        // This branch's code "0" and "No record exist" do not reach the caller.
                        // The assignments after the if/else overwrite responseCode,
                        // responseMessage and responseObject. An empty result therefore returns
                        // the procedure's own Rcode and Rmessage, RecordCount 0, and a list whose
                        // dtasstring is empty.
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi
                    });
                    // These assignments run after both branches above, so they alone decide the
                    // code, message and object the caller sees.
                    responseClass.responseCode = Rcode;
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }

        /// <summary>
        /// Reads salary rows for one staff member in a branch, month and category from
        /// [Salary].[GetGeneratedAndLockStaffSalary]. No CreatedBy or IP address is sent. Two table
        /// names are given, but only the first result table is serialized into dtasstring.
        /// </summary>
        public ResponseStudent GetGeneratedAndLockStaffSalary(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                string jConfigsh8 = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var mTable = new[] { "StaffList", "Allowance List" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // A single StaffId as Int32, unlike the StaffIds string taken by the generation
                // and unlock calls.
                objSpParams.Add("@StaffId", DbType.Int32, objStudent.StaffId, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetGeneratedAndLockStaffSalary]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    else
                    {
                        // As in the method above, these values are replaced by the assignments
                        // after the if/else, so an empty result still reports the procedure's code
                        // and message.
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi,
                        dtasstring1 = jConfigsh8
                    });
                    responseClass.responseCode = Rcode;
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }

        /// <summary>
        /// Sends the same staff id string, branch, month, creator and IP as the generation call,
        /// without a year, to [Salary].[UnlockStaffSalary], and returns the first result table as
        /// JSON.
        /// </summary>
        public ResponseStudent UnlockStaffSalary(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                string jConfigsh8 = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var mTable = new[] { "StaffList" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParams.Add("@StaffIds", DbType.String, objStudent.StaffIds, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                objSpParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Whatever rows the procedure selects end up in dtasstring, and RecordCount counts
                // them, so the caller gets data back from this call as well as a code.
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[UnlockStaffSalary]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    else
                    {
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi
                    });
                    responseClass.responseCode = Rcode;
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }

        /// <summary>
        /// Lists salaries for a branch, month and category from [Salary].[GetSalaryForPaymentGrid]
        /// and returns the first result table as JSON. The integer PaymentStatus is passed through,
        /// and the values it takes and how it filters are decided by the procedure.
        /// </summary>
        public ResponseStudent GetSalaryForPaymentGrid(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var mTable = new[] { "Salary List" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSpParams.Add("@PaymentStatus", DbType.Int32, objStudent.PaymentStatus, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetSalaryForPaymentGrid]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // The caller does not see an empty grid as an error. responseCode still comes
                    // from @Rcode below, RecordCount is 0 and dtasstring is empty.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    else
                    {
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi
                    });
                    responseClass.responseCode = Rcode;
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }

        /// <summary>
        /// Records one salary payment with [Salary].[SaveSalaryPayment]: identifiers, amount, mode,
        /// bank details, remarks, an upload value and an optional transaction date. The date is the
        /// only input reshaped here; every other field is forwarded as given.
        /// </summary>
        public ResponseStudent SaveSalaryPayment(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var mTable = new[] { "Salary List" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@SalaryId", DbType.Int32, objStudent.SalaryId, ParameterDirection.Input);
                objSpParams.Add("@StaffId", DbType.Int32, objStudent.StaffId, ParameterDirection.Input);
                // Year is sent as Int32 here, unlike SaveGeneratedSalary_FromStaffList, which
                // sends it as a string.
                objSpParams.Add("@Year", DbType.Int32, objStudent.Year, ParameterDirection.Input);
                objSpParams.Add("@PaymentMode", DbType.String, objStudent.PaymentMode, ParameterDirection.Input);
                // TransactionRefNo, BankName, BankAccountNo and IFSC are strings passed unchanged;
                // this method neither validates nor trims them.
                objSpParams.Add("@TransactionRefNo", DbType.String, objStudent.TransactionRefNo, ParameterDirection.Input);
                objSpParams.Add("@BankName", DbType.String, objStudent.BankName, ParameterDirection.Input);
                objSpParams.Add("@AmountPaid", DbType.Int32, objStudent.AmountPaid, ParameterDirection.Input);
                objSpParams.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                objSpParams.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                // UploadFile is forwarded as a string value; this method does not read or write
                // any file itself.
                objSpParams.Add("@UploadFile", DbType.String, objStudent.UploadFile, ParameterDirection.Input);
                objSpParams.Add("@AccountId", DbType.String, objStudent.AccountId, ParameterDirection.Input);
                objSpParams.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                objSpParams.Add("@IFSC", DbType.String, objStudent.IFSC, ParameterDirection.Input);
                // Transactiondate must be day-month-year with dashes (dd-MM-yyyy) and is
                // re-emitted as yyyy-MM-dd, the same numbers reordered. Null or empty sends
                // DBNull. Any other shape, including whitespace or slashes, makes ParseExact throw
                // FormatException, so the procedure is never called and the catch returns code
                // "0".
                if (!string.IsNullOrEmpty(objStudent.Transactiondate))
                {
                    // InvariantCulture keeps the parse independent of the server's regional
                    // settings.
                    DateTime fdate = DateTime.ParseExact(objStudent.Transactiondate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSpParams.Add("@Transactiondate", DbType.String, fdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // The parameter is still added, with DBNull.Value as its value, so the
                    // parameter list has the same members whether or not a date was given.
                    objSpParams.Add("@Transactiondate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[SaveSalaryPayment]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    else
                    {
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi
                    });
                    // After the call the response holds the procedure's code and message plus any
                    // rows it selected, serialized into dtasstring.
                    responseClass.responseCode = Rcode;
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }

        /// <summary>
        /// Fetches records by StaffId alone from [Salary].[GetStaffRecordWithStaffId]; no branch,
        /// month or category is sent. The result table is named "Salary List", as in the payment
        /// methods.
        /// </summary>
        public ResponseStudent GetStaffRecordWithStaffId(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var mTable = new[] { "Salary List" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@StaffId", DbType.Int32, objStudent.StaffId, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffRecordWithStaffId]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // When no row matches the StaffId, the caller sees RecordCount 0 and an empty
                    // dtasstring, since responseCode is replaced by @Rcode below.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    else
                    {
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi
                    });
                    responseClass.responseCode = Rcode;
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }

        /// <summary>
        /// Builds a month's salary sheet for a branch and category from
        /// [Salary].[GetStaffMonthlySalarySheet], which must return five result sets. Each
        /// non-empty table is serialized separately and placed, in order, in dtasstring through
        /// dtasstring4. An empty table leaves its string empty without failing the call.
        /// </summary>
        public ResponseStudent GetStaffMonthlySalarySheet(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                string jConfigsh8 = string.Empty;
                string jConfigsh9 = string.Empty;
                string jConfigsh10 = string.Empty;
                string jConfigsh11 = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The five names are listed in the same order in which the code later reads
                // Tables[0] to Tables[4] and fills dtasstring to dtasstring4.
                var mTable = new[] { "Earning Allowance List","Deduction Allowance List","Attendance List","Staff Header List","Salary List" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffMonthlySalarySheet]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Tables[0] through Tables[4] are indexed without checking Tables.Count. If
                    // the procedure returns fewer than five result sets, the first missing index
                    // throws and the caller gets the catch response with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        jConfigsh8 = JsonConvert.SerializeObject(ds.Tables[1]);

                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {

                        jConfigsh9 = JsonConvert.SerializeObject(ds.Tables[2]);

                    }
                    if (ds.Tables[3].Rows.Count > 0)
                    {

                        jConfigsh10 = JsonConvert.SerializeObject(ds.Tables[3]);

                    }
                    // The else here belongs only to the fifth table's check, and like the other
                    // empty-result branches its values are overwritten below. Empty earlier tables
                    // need no branch because their strings simply stay empty.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                     
                        jConfigsh11 = JsonConvert.SerializeObject(ds.Tables[4]);

                    }
                    else
                    {
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi,
                        dtasstring1 = jConfigsh8,
                        dtasstring2 = jConfigsh9,
                        dtasstring3 = jConfigsh10,
                        dtasstring4 = jConfigsh11
                    });
                    responseClass.responseCode = Rcode;
                    // RecordCount counts the first table, the one named "Earning Allowance List",
                    // not the salary list. A sheet with salary rows but no earning allowance rows
                    // reports 0.
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }

        /// <summary>
        /// Reads payment status rows for a branch, month and category from
        /// [Salary].[GetStaffSalaryPaymentStatus] and returns the first result table as JSON.
        /// Unlike GetSalaryForPaymentGrid, it sends no PaymentStatus filter.
        /// </summary>
        public ResponseStudent GetStaffSalaryPaymentStatus(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent responseClass = new ResponseStudent();
            try
            {
                string jConfigi = string.Empty;
                System.Collections.Hashtable Setting = new System.Collections.Hashtable();
                CommandExecutor Dal = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                var mTable = new[] { "Salary List" };
                DataTable dtConfig = new DataTable();
                SpParameters objSpParams = new SpParameters(RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParams.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpParams.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Dal.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffSalaryPaymentStatus]", ds, mTable, objSpParams);
                string Rcode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        jConfigi = JsonConvert.SerializeObject(ds.Tables[0]);

                    }
                    else
                    {
                        responseClass = new ResponseStudent();
                        responseClass.responseCode = "0";
                        responseClass.responseMessage = "No record exist";
                        responseClass.responseObject = null;

                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> responseobj = new List<BusinessLayer.VALRIVEX.BO.Student>();

                    responseobj.Add(new BusinessLayer.VALRIVEX.BO.Student()
                    {
                        dtasstring = jConfigi
                    });
                    responseClass.responseCode = Rcode;
                    // RecordCount is the number of status rows returned; for example, twelve rows
                    // give RecordCount 12 and a twelve-object JSON array in dtasstring.
                    responseClass.RecordCount = ds.Tables[0].Rows.Count;
                    responseClass.responseObject = responseobj;
                    responseClass.responseMessage = Rmessage;
                }
                return responseClass;
            }
            catch (Exception Ex)
            {
                // The same failure shape as the other methods: code "0", the exception text, a
                // null responseObject and RecordCount left at the new object's default.
                responseClass = new ResponseStudent();
                responseClass.responseCode = "0";
                responseClass.responseMessage = Ex.Message;
                responseClass.responseObject = null;
                return responseClass;
            }

        }
    }   
}
