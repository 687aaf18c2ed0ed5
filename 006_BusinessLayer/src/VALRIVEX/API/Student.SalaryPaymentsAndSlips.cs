/*
 * Each public method here runs one SQL Server stored procedure and wraps what it returns in a
 * ResponseStudent. The procedures cover salary payments, staff allowances, school bank details,
 * salary slips, report-card links and exam locks. Every call follows the same path: it reads the
 * connection string from the application-level "Setting" hashtable and builds SpParameters from
 * fields of the incoming BO.Student. It then adds the @Rcode and @Rmessage output parameters, runs
 * CommandExecutor.ExecuteDataSet, serializes the result tables into JSON strings and puts them on
 * a one-item list. Each method creates its own executor, DataSet and parameters, so the methods
 * share no state besides the application settings and can be called in any order. Any exception is
 * caught and returned as code "0" with the exception text, so callers must check responseCode
 * rather than rely on exceptions.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using Microsoft.SqlServer.Server;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics.Eventing.Reader;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System.Net.Mail;
using Newtonsoft.Json.Converters;



namespace BusinessLayer.VALRIVEX.API
    {
        public partial class Student : Common
        { 

            /// <summary>
            /// Looks up a single payment by PaymentId. On success, responseObject is a one-item
            /// list whose dtasstring holds the first result table as JSON, RecordCount is that
            /// table's row count, and the code and message come from the procedure's output
            /// parameters.
            /// </summary>
            public ResponseStudent GetSalaryPaymentFullDetails_ByPaymentId(BO.Student objStudent)
            {

                ResponseStudent objRestResponse1 = new ResponseStudent();

                try
                {
                    string strJson = string.Empty;
                    Hashtable hshInput = new Hashtable();
                    // The settings hashtable lives in HttpContext.Current.Application, so this
                    // only works inside an ASP.NET request. Outside one, HttpContext.Current is
                    // null, the dereference throws, and the catch below returns code "0".
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    // This name is given to the first result set inside the DataSet only; it is
                    // not sent to the database, and the code below reads tables by index rather
                    // than by this name.
                    string[] strArrDataTablenames = new string[1]
                    {
                            "Salary List"
                    };
                    DataSet ds = new DataSet();
                    DataTable dtValues = new DataTable();
                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    // PaymentId is the only filter and is sent as a 32-bit integer.
                    objSpPara.Add("@PaymentId", DbType.Int32, objStudent.PaymentId, ParameterDirection.Input);
                    // The 0 and "" given for the output parameters are only starting values; the
                    // procedure's own values are read back after ExecuteDataSet returns.
                    objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Salary].[GetSalaryPaymentFullDetails_ByPaymentId]", ds, strArrDataTablenames, objSpPara);
                    // Convert.ToString turns a null or DBNull output into an empty string instead
                    // of throwing, so a caller can receive "" as responseCode when the procedure
                    // leaves it unset.
                    string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                    string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
             
                if (ds != null)
                {
                   

                    // If the DataSet holds no table at all, Tables[0] throws and the catch turns
                    // that into code "0" with the exception message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of row objects keyed by column
                        // name. For example, two rows with columns StaffId and Amount become
                        // [{"StaffId":..,"Amount":..},{"StaffId":..,"Amount":..}].
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        // The assignments after this if/else run in both branches and replace all
                        // three values. For an empty table the caller therefore gets the
                        // procedure's own code and message, RecordCount 0, and a one-item list
                        // whose dtasstring is the empty string.
                        objRestResponse1.responseCode = "0";
                        objRestResponse1.responseMessage = "No record exist";
                        objRestResponse1.responseObject = null;
                    }
                    // The whole table travels as one JSON string inside a single BO.Student, not
                    // as one BO.Student per row, so callers must deserialize dtasstring
                    // themselves.
                    List<BO.Student> list = new List<BO.Student>();
                    list.Add(new BO.Student { dtasstring = strJson });
                    objRestResponse1.responseCode = responseCode;
                    objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                    objRestResponse1.responseObject = list;
                    objRestResponse1.responseMessage = responseMessage;
            }
            
                }
                catch (Exception ex)
                {
                    // RecordCount is left untouched on failure, so it keeps whatever default
                    // ResponseStudent gives it.
                    objRestResponse1.responseCode = "0";
                    objRestResponse1.responseMessage = ex.Message;
                    objRestResponse1.responseObject = null;

                    return objRestResponse1;
                }

                return objRestResponse1;
            }
            /// <summary>
            /// Lists salary payments for a branch and category, optionally limited to a transaction
            /// date range. The response has the same one-item JSON shape as the lookup by payment
            /// id above.
            /// </summary>
            public ResponseStudent GetSalaryPaymentFullDetails(BO.Student objStudent)
        {

            ResponseStudent objRestResponse1 = new ResponseStudent();

            try
            {
                string strJson = string.Empty;
                   Hashtable hshInput = new Hashtable();
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    string[] strArrDataTablenames = new string[1]
                    {
                            "Salary List"
                    };
                    DataSet ds = new DataSet();
                    DataTable dtValues = new DataTable();
                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    objSpPara.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);


                    // Format dates using the string values
                    if (!string.IsNullOrEmpty(objStudent.FromTransactiondate))
                    {
                        // ParseExact with "dd-MM-yyyy" demands a two-digit day, a two-digit month
                        // and hyphens. A value with a one-digit day or with slashes throws
                        // FormatException before the procedure runs, and the catch reports it as
                        // code "0". The parsed value is re-sent as "yyyy-MM-dd" text, not as a
                        // DateTime.
                        DateTime fromTransaction = DateTime.ParseExact(objStudent.FromTransactiondate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpPara.Add("@FromTransactiondate", DbType.String, fromTransaction.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A null or empty start date is sent as DBNull, so no lower bound is
                        // passed to the procedure.
                        objSpPara.Add("@FromTransactiondate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    // The end date follows the same rules as the start date, independently. Either
                    // bound can be supplied without the other.
                    if (!string.IsNullOrEmpty(objStudent.ToTransactiondate))
                    {
                        DateTime toTransaction = DateTime.ParseExact(objStudent.ToTransactiondate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpPara.Add("@ToTransactiondate", DbType.String, toTransaction.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPara.Add("@ToTransactiondate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                
               
                    // The output parameters are added after the inputs here as in every method;
                    // each value is tied to its parameter name.
                    objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                 objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Salary].[GetSalaryPaymentFullDetails]", ds, strArrDataTablenames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
             
                if (ds != null)
                {
                   

                    // An empty result still reaches the assignments after the else, so the caller
                    // sees the procedure's code and message with an empty dtasstring and
                    // RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objRestResponse1.responseCode = "0";
                        objRestResponse1.responseMessage = "No record exist";
                        objRestResponse1.responseObject = null;
                    }
                    List<BO.Student> list = new List<BO.Student>();
                    list.Add(new BO.Student { dtasstring = strJson });
                    objRestResponse1.responseCode = responseCode;
                    objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                    objRestResponse1.responseObject = list;
                    objRestResponse1.responseMessage = responseMessage;
            }
            
                }
            catch (Exception ex)
            {
                // The exception's own message goes back to the caller unchanged as
                // responseMessage.
                objRestResponse1.responseCode = "0";
                objRestResponse1.responseMessage = ex.Message;
                objRestResponse1.responseObject = null;

                return objRestResponse1;
            }

            return objRestResponse1;
            }


            /// <summary>
            /// Same filters and date handling as GetSalaryPaymentFullDetails, plus a payment-mode
            /// filter, sent to a separate procedure.
            /// </summary>
            public ResponseStudent GetSalaryPaymentFullDetailsWithPaymentMode(BO.Student objStudent)
            {

                ResponseStudent objRestResponse1 = new ResponseStudent();

                try
                {
                    string strJson = string.Empty;
                    Hashtable hshInput = new Hashtable();
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    string[] strArrDataTablenames = new string[1]
                    {
                            "Salary List"
                    };
                    DataSet ds = new DataSet();
                    DataTable dtValues = new DataTable();
                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    objSpPara.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);


                    // Format dates using the string values
                    if (!string.IsNullOrEmpty(objStudent.FromTransactiondate))
                    {
                        // A malformed start date stops the method here, before any database call,
                        // and comes back as code "0" with the FormatException text.
                        DateTime fromTransaction = DateTime.ParseExact(objStudent.FromTransactiondate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpPara.Add("@FromTransactiondate", DbType.String, fromTransaction.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // DBNull here leaves the lower bound open, exactly as in the method above.
                        objSpPara.Add("@FromTransactiondate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    if (!string.IsNullOrEmpty(objStudent.ToTransactiondate))
                    {
                        DateTime toTransaction = DateTime.ParseExact(objStudent.ToTransactiondate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpPara.Add("@ToTransactiondate", DbType.String, toTransaction.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPara.Add("@ToTransactiondate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }




                    // PaymentMode is passed through as text with no check or mapping in this
                    // method.
                    objSpPara.Add("@PaymentMode", DbType.String, objStudent.PaymentMode, ParameterDirection.Input);

                    objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    // The procedure name includes its schema, so the call does not depend on the
                    // login's default schema.
                    cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Salary].[GetSalaryPaymentFullDetailsWithPaymentMode]", ds, strArrDataTablenames, objSpPara);
                    string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                    string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                    if (ds != null)
                    {


                        // If the DataSet is missing its first table, this index throws and the
                        // catch handles it.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                        }
                        else
                        {
                            // These three values are replaced a few lines below, so an empty
                            // result is not reported as code "0" unless the procedure itself
                            // returns 0.
                            objRestResponse1.responseCode = "0";
                            objRestResponse1.responseMessage = "No record exist";
                            objRestResponse1.responseObject = null;
                        }
                        List<BO.Student> list = new List<BO.Student>();
                        list.Add(new BO.Student { dtasstring = strJson });
                        objRestResponse1.responseCode = responseCode;
                        // RecordCount counts rows of the first table only, which is the only one
                        // this method serializes.
                        objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                        objRestResponse1.responseObject = list;
                        objRestResponse1.responseMessage = responseMessage;
                    }

                }
                catch (Exception ex)
                {
                    objRestResponse1.responseCode = "0";
                    objRestResponse1.responseMessage = ex.Message;
                    objRestResponse1.responseObject = null;

                    return objRestResponse1;
                }

                return objRestResponse1;
            }

            /// <summary>
            /// Fetches allowance data for one branch, month and category, limited to the given
            /// allowance ids. The response has the same one-item JSON shape as the other readers.
            /// </summary>
            public ResponseStudent GetStaffAllowancePivot_ByAllowanceIds(BO.Student objStudent)
            {

                ResponseStudent objRestResponse1 = new ResponseStudent();

                try
                {
                    string strJson = string.Empty;
                    Hashtable hshInput = new Hashtable();
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    string[] strArrDataTablenames = new string[1]
                    {
                            "Salary List"
                    };
                    DataSet ds = new DataSet();
                    DataTable dtValues = new DataTable();
                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    objSpPara.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // MonthId goes as a 32-bit integer with no range check in this method.
                objSpPara.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                // AllowanceIds travels as a single string value rather than a list, so the caller
                // must join the ids into one value before calling.
                objSpPara.Add("@AllowanceIds", DbType.String, objStudent.AllowanceIds, ParameterDirection.Input);
                objSpPara.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                    objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the first result set is read below; any further result sets the procedure
                // returns are ignored.
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Salary].[GetStaffAllowancePivot_ByAllowanceIds]", ds, strArrDataTablenames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
             
                if (ds != null)
                {
                   

                    // An empty first table leaves strJson empty; that empty string is what reaches
                    // dtasstring.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objRestResponse1.responseCode = "0";
                        objRestResponse1.responseMessage = "No record exist";
                        objRestResponse1.responseObject = null;
                    }
                    List<BO.Student> list = new List<BO.Student>();
                    list.Add(new BO.Student { dtasstring = strJson });
                    objRestResponse1.responseCode = responseCode;
                    // RecordCount here is the row count of the first result table.
                    objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                    objRestResponse1.responseObject = list;
                    objRestResponse1.responseMessage = responseMessage;
            }
            
                }
                catch (Exception ex)
                {
                    // On any failure the caller gets code "0", the exception text and a null
                    // responseObject.
                    objRestResponse1.responseCode = "0";
                    objRestResponse1.responseMessage = ex.Message;
                    objRestResponse1.responseObject = null;

                    return objRestResponse1;
                }

                return objRestResponse1;
            }


            /// <summary>
            /// Reads school bank details by action, id and branch. The returned rows come back as
            /// one JSON string in the usual one-item list.
            /// </summary>
            public ResponseStudent GetSchoolBankDetails(BO.Student objStudent)
            {

                ResponseStudent objRestResponse1 = new ResponseStudent();

                try
                {
                    string strJson = string.Empty;
                    Hashtable hshInput = new Hashtable();
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    string[] strArrDataTablenames = new string[1]
                    {
                            "Salary List"
                    };
                    DataSet ds = new DataSet();
                    DataTable dtValues = new DataTable();
                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    // Action is plain text passed unchanged; this method does not check its value.
                    objSpPara.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                    // Id and BranchId are both sent as 32-bit integers.
                    objSpPara.Add("@Id", DbType.Int32, objStudent.Id, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                    objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    // The table name "Salary List" is only a DataSet label here, reused from the
                    // salary readers, and does not affect the query.
                    cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Salary].[GetSchoolBankDetails]", ds, strArrDataTablenames, objSpPara);
                    string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                    string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                    if (ds != null)
                    {


                        // As in the other readers, the response fields are assigned after this
                        // branch whether or not rows came back.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                        }
                        else
                        {
                            objRestResponse1.responseCode = "0";
                            objRestResponse1.responseMessage = "No record exist";
                            objRestResponse1.responseObject = null;
                        }
                        List<BO.Student> list = new List<BO.Student>();
                        list.Add(new BO.Student { dtasstring = strJson });
                        objRestResponse1.responseCode = responseCode;
                        objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                        objRestResponse1.responseObject = list;
                        objRestResponse1.responseMessage = responseMessage;
                    }

                }
                catch (Exception ex)
                {
                    // A failure anywhere above, including reading settings or building parameters,
                    // ends up here.
                    objRestResponse1.responseCode = "0";
                    objRestResponse1.responseMessage = ex.Message;
                    objRestResponse1.responseObject = null;

                    return objRestResponse1;
                }

                return objRestResponse1;
            }

            /// <summary>
            /// Builds salary-slip data for the given staff in one branch and month. The procedure
            /// must return six result sets, and each non-empty set is serialized into its own
            /// dtasstring field, from dtasstring through dtasstring5; an empty set leaves its field
            /// as "".
            /// </summary>
            public ResponseStudent sp_GetSalarySlip(BO.Student objStudent)
            {

                ResponseStudent objRestResponse1 = new ResponseStudent();

                try
                {
                    // These six strings start empty so that any table with no rows is sent as ""
                    // rather than null.
                    string strJson = string.Empty;
                    string strJson1 = string.Empty;
                    string strJson2 = string.Empty;
                    string strJson3 = string.Empty;
                    string strJson4 = string.Empty;
                    string strJson5 = string.Empty;
                Hashtable hshInput = new Hashtable();
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    // Names are applied to result sets by position: the first result set becomes
                    // "Staff Monthly Salary", the sixth "Deduction Allowances Details". The code
                    // below reads Tables[0] through Tables[5] by index, so if fewer than six
                    // tables come back, an index throws and the whole call is reported as code
                    // "0".
                    string[] strArrDataTablenames = new string[6]
                    {
                            "Staff Monthly Salary", "School Details",  "Staff Details", "Attendance Details", "Earning Allowances Details","Deduction Allowances Details"
                    };
                    DataSet ds = new DataSet();
                    DataTable dtValues = new DataTable();
                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    objSpPara.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // StaffIds is one string value, so several staff must be joined into it by the
                // caller; BranchId and MonthId are integers.
                objSpPara.Add("@StaffIds", DbType.String, objStudent.StaffIds, ParameterDirection.Input);
                objSpPara.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[Salary].[sp_GetSalarySlip]", ds, strArrDataTablenames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
             
                if (ds != null)
                {
                        

                        // The six checks are independent. For example, a month with salary rows
                        // but no attendance rows fills strJson and leaves strJson3 empty.
                        if (ds.Tables[0].Rows.Count > 0)
                        {
                            strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                        }
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            strJson1 = JsonConvert.SerializeObject(ds.Tables[1]);
                        }
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                        strJson2 = JsonConvert.SerializeObject(ds.Tables[2]);
                        }
                        if (ds.Tables[3].Rows.Count > 0)
                        {
                        strJson3 = JsonConvert.SerializeObject(ds.Tables[3]);
                        }
                        if (ds.Tables[4].Rows.Count > 0)
                        {
                        strJson4 = JsonConvert.SerializeObject(ds.Tables[4]);
                        }
                        // The else below pairs only with this last check, so it runs only when the
                        // sixth table is empty, whatever the other five hold. Its values are then
                        // replaced by the assignments that follow it.
                        if (ds.Tables[5].Rows.Count > 0)
                        {
                        strJson5 = JsonConvert.SerializeObject(ds.Tables[5]);
                    }
                    else
                        {
                            objRestResponse1.responseCode = "0";
                            objRestResponse1.responseMessage = "No record exist";
                            objRestResponse1.responseObject = null;
                        }
                        List<BO.Student> list = new List<BO.Student>();
                        // All six JSON strings ride on a single BO.Student, so a caller reads each
                        // section from its fixed dtasstring field.
                        list.Add(new BO.Student { dtasstring = strJson ,dtasstring1 = strJson1, dtasstring2 = strJson2, dtasstring3 = strJson3, dtasstring4 = strJson4, dtasstring5 = strJson5 });
                        objRestResponse1.responseCode = responseCode;
                        // RecordCount reflects only the first table. For example, 3 salary rows
                        // and 10 earning rows give RecordCount 3.
                        objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                        objRestResponse1.responseObject = list;
                        objRestResponse1.responseMessage = responseMessage;
            }
            
                }
                catch (Exception ex)
                {
                    // Any missing table or bad parameter ends here and drops all six sections, not
                    // just the failing one.
                    objRestResponse1.responseCode = "0";
                    objRestResponse1.responseMessage = ex.Message;
                    objRestResponse1.responseObject = null;

                    return objRestResponse1;
                }

                return objRestResponse1;
            }
            /// <summary>
            /// Saves a batch of staff salary payments in one procedure call. Per-staff rows go in a
            /// table-valued parameter, while payment mode, bank details, remarks and transaction
            /// date are sent once and shared by every row in the batch.
            /// </summary>
            public ResponseStudent SaveStaffSalaryBulk(BO.Student objStudent)
            {

                ResponseStudent objRestResponse1 = new ResponseStudent();

                try
                {
                    string strJson = string.Empty;
                    Hashtable hshInput = new Hashtable();
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    string[] strArrDataTablenames = new string[1]
                    {
                            "Save Salary"
                    };
                    DataSet ds = new DataSet();
                    DataTable dt = new DataTable();
                    // SQL Server matches table-valued parameter columns built from a DataTable by
                    // position. The order and types of these six columns must therefore match the
                    // table type that the procedure declares for @Payments.
                    dt.Columns.Add("SalaryId", typeof(int));
                    dt.Columns.Add("BranchId", typeof(int));
                    dt.Columns.Add("StaffId", typeof(int));
                    dt.Columns.Add("MonthId", typeof(int));
                    dt.Columns.Add("Year", typeof(int));
                    dt.Columns.Add("AmountPaid", typeof(decimal));

                // Loop through each item and add to DataTable
                foreach (var item in objStudent.SaveStaffSalaryRecord)
                    {
                        // Rows.Add takes values positionally in the column order above. If
                        // SaveStaffSalaryRecord is null the foreach throws and the catch reports
                        // it; an empty list sends a table with no rows.
                        dt.Rows.Add(item.SalaryId, item.BranchId, item.StaffId, item.MonthId, item.Year, item.AmountPaid);
                    }

                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    // AddSQL with SqlDbType.Structured is used instead of Add because DbType has
                    // no member for a table-valued parameter.
                    objSpPara.AddSQL("@Payments", SqlDbType.Structured, dt, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                    // These payment fields are single values, so one call cannot mix payment modes
                    // or bank accounts across rows.
                    objSpPara.Add("@PaymentMode", DbType.String, objStudent.PaymentMode, ParameterDirection.Input);
                    objSpPara.Add("@BankName", DbType.String, objStudent.BankName, ParameterDirection.Input);
                    objSpPara.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                    objSpPara.Add("@AccountId", DbType.String, objStudent.AccountId, ParameterDirection.Input);
                    objSpPara.Add("@BankAccountNo", DbType.String, objStudent.BankAccountNo, ParameterDirection.Input);
                    objSpPara.Add("@IFSC", DbType.String, objStudent.IFSC, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objStudent.Transactiondate))
                    {
                        // The transaction date is parsed before the procedure runs. A malformed
                        // value therefore throws before anything is sent to the database, and
                        // nothing in the batch is saved by this call.
                        DateTime Transaction = DateTime.ParseExact(objStudent.Transactiondate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        objSpPara.Add("@Transactiondate", DbType.String, Transaction.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // With no transaction date, DBNull is sent and the procedure decides how
                        // to handle the missing date.
                        objSpPara.Add("@Transactiondate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    // Unlike the other calls, this name is written without brackets, which T-SQL
                    // resolves the same way.
                    cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Salary.SaveSalaryPayment_Bulk", ds, strArrDataTablenames, objSpPara);
                    string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                    string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                // ✅ Convert DataTable to JSON string
                if (ds != null)
                    {
                        // This method checks Tables.Count first. A procedure that returns no
                        // result set therefore yields RecordCount 0 and an empty dtasstring
                        // instead of an exception, and there is no separate "No record exist"
                        // branch.
                        if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                        {
                            strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                        }

                        List<BO.Student> list = new List<BO.Student>();
                        list.Add(new BO.Student { dtasstring = strJson });

                        objRestResponse1.responseCode = responseCode;
                        // The same guard keeps RecordCount at 0 when no table came back.
                        objRestResponse1.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
                        objRestResponse1.responseObject = list;
                        objRestResponse1.responseMessage = responseMessage;
                    }

                }
                catch (Exception ex)
                {
                    // A failure reports code "0" even when part of the work may already have run
                    // inside the procedure; this method has no way to tell.
                    objRestResponse1.responseCode = "0";
                    objRestResponse1.responseMessage = ex.Message;
                    objRestResponse1.responseObject = null;

                    return objRestResponse1;
                }

                return objRestResponse1;
            }
            /// <summary>
            /// Fetches report-card link data for a class, section and exam in a branch, returned as
            /// one JSON string in the usual one-item list.
            /// </summary>
            public ResponseStudent GetCalmeliaDMCLink(BO.Student objStudent)
            {

                ResponseStudent objRestResponse1 = new ResponseStudent();

                try
                {
                    string strJson = string.Empty;
                    Hashtable hshInput = new Hashtable();
                    Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                    string connectionString = (string)hashtable["ConnectionString"];
                    CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                    string[] strArrDataTablenames = new string[1]
                    {
                            "DMC List"
                    };
                    DataSet ds = new DataSet();
                    DataTable dtValues = new DataTable();
                    SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                    // Action is sent as plain text, so its spelling must match what
                    // [ReportCard].[GetCalmeliaDMCLink] compares against.
                    objSpPara.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // ClassId, SectionId and ExamId are all sent as 32-bit integers with no validation
                // in this method.
                objSpPara.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpPara.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpPara.Add("@ExamId", DbType.Int32, objStudent.ExamId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure lives in the ReportCard schema, unlike the Salary calls above.
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[ReportCard].[GetCalmeliaDMCLink]", ds, strArrDataTablenames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));
             
                if (ds != null)
                {
                   

                    // If no rows come back, strJson stays empty and RecordCount ends up 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        // These values are replaced a few lines below, so the final code and
                        // message come from the procedure.
                        objRestResponse1.responseCode = "0";
                        objRestResponse1.responseMessage = "No record exist";
                        objRestResponse1.responseObject = null;
                    }
                    List<BO.Student> list = new List<BO.Student>();
                    list.Add(new BO.Student { dtasstring = strJson });
                    objRestResponse1.responseCode = responseCode;
                    objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                    objRestResponse1.responseObject = list;
                    objRestResponse1.responseMessage = responseMessage;
                }

                }
                catch (Exception ex)
                {
                    // On failure responseObject is null, so callers must check it before reading
                    // dtasstring.
                    objRestResponse1.responseCode = "0";
                    objRestResponse1.responseMessage = ex.Message;
                    objRestResponse1.responseObject = null;

                    return objRestResponse1;
                }

                return objRestResponse1;
            }

        /// <summary>
        /// Sends an exam lock setting for a session, branch, class, section and exam to a
        /// procedure. The response uses the same one-item JSON shape as the readers, built from
        /// whatever first result set the procedure returns.
        /// </summary>
        public ResponseStudent SaveLockTRSheetRecord(BO.Student objStudent)
        {

            ResponseStudent objRestResponse1 = new ResponseStudent();

            try
            {
                string strJson = string.Empty;
                Hashtable hshInput = new Hashtable();
                Hashtable hashtable = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)hashtable["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                string[] strArrDataTablenames = new string[1]
                {
                            "DMC List"
                };
                DataSet ds = new DataSet();
                DataTable dtValues = new DataTable();
                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                // Session is sent as text, while the other ids are integers.
                objSpPara.Add("@Session", DbType.String, objStudent.Session, ParameterDirection.Input);
                objSpPara.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpPara.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpPara.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpPara.Add("@ExamId", DbType.Int32, objStudent.ExamId, ParameterDirection.Input);
                // IsLocked is sent as a 32-bit integer exactly as the caller set it; this method
                // does not limit it to particular values.
                objSpPara.Add("@IsLocked", DbType.Int32, objStudent.IsLocked, ParameterDirection.Input);
                objSpPara.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The name has no schema prefix, so SQL Server looks it up in the caller's default
                // schema first and then in dbo.
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[sp_InsertOrUpdateExamLock]", ds, strArrDataTablenames, objSpPara);
                string responseCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {


                    // If the procedure returns no result set, this index throws and the catch
                    // reports code "0", even if the lock change was already written.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        strJson = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    else
                    {
                        objRestResponse1.responseCode = "0";
                        objRestResponse1.responseMessage = "No record exist";
                        objRestResponse1.responseObject = null;
                    }
                    List<BO.Student> list = new List<BO.Student>();
                    list.Add(new BO.Student { dtasstring = strJson });
                    objRestResponse1.responseCode = responseCode;
                    // RecordCount is the number of rows the procedure sent back, not a count of
                    // records changed.
                    objRestResponse1.RecordCount = ds.Tables[0].Rows.Count;
                    objRestResponse1.responseObject = list;
                    objRestResponse1.responseMessage = responseMessage;
                }

            }
            catch (Exception ex)
            {
                // The exception message is returned to the caller unchanged, as in every other
                // method here.
                objRestResponse1.responseCode = "0";
                objRestResponse1.responseMessage = ex.Message;
                objRestResponse1.responseObject = null;

                return objRestResponse1;
            }

            return objRestResponse1;
        }
    }



}
