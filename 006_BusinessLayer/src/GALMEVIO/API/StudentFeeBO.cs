/*
 * Wraps a set of SQL Server stored procedures for fee concessions, fee locking, fine types and
 * late-fine rules, plus an HTTP message sender, and each method returns a ResponseStudentFeeBO.
 * Every database method follows the same path: it builds a CommandExecutor from the connection
 * string in the application-wide "Setting" hashtable and binds inputs from the StudentFeeBO
 * together with the @Rmessage and @Rcode output parameters. It then runs the procedure into a
 * DataSet and copies the output values, plus the first table serialized as JSON into one
 * StudentFeeBO's dtasstring, into the response. Any exception becomes responseCode "0" with the
 * exception message. The sending method instead posts one request per entry in PendingStudentList
 * and reports the outcome of the last reply it read.
 */
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using dal;
using BusinessLayer.GALMEVIO.BO;
using System.Net.Http;
using System.Threading.Tasks;


namespace BusinessLayer.GALMEVIO.API
{
    public partial class StudentFee
    {

        /// <summary>
        /// Runs dbo.GetModelConcessionReport for one branch, class and section. It returns the
        /// first result table as a JSON string wrapped in a one-item list, with the procedure's own
        /// status code and message copied into the response.
        /// </summary>
        public ResponseStudentFeeBO GetModelConcessionReport(StudentFeeBO objStudentFeeBO  )
        {
            // The response is created before the try so the catch can fill the same object and it
            // is always returned, never null.
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                // The connection string is read on every call from the "Setting" hashtable in
                // ASP.NET application state. HttpContext.Current is null outside a request, so a
                // call from a background thread or a test throws here and comes back through the
                // catch as code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                // The single alias names the first table of the DataSet. Only Tables[0] is read
                // below, so any further result sets the procedure returns never reach the caller.
                string[] aliasTableNames = { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objStudentFeeBO.ClassId, ParameterDirection.Input);
                // SectionId is bound as a string while BranchId and ClassId are Int32, so the
                // procedure receives the section as text exactly as the caller supplied it.
                parameters.Add("@SectionId", DbType.String, objStudentFeeBO.SectionId, ParameterDirection.Input);
                // A null IsActive is sent as 2, so the procedure never sees NULL for this
                // parameter. Any non-null value passes through unchanged, e.g. 1 stays 1 and 0
                // stays 0.
                parameters.Add("@IsActive", DbType.Int32, objStudentFeeBO.IsActive ??2, ParameterDirection.Input);

                // The output parameters must be added before execution so their values can be read
                // back afterwards. The initial "" and 0 only fix their type and direction.
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetModelConcessionReport", results, aliasTableNames, parameters);
                // Convert.ToString turns the Int16 status into text, so a procedure code of 1
                // reaches the caller as "1". Both values are read before the table is inspected,
                // so they are set even when no rows come back.
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    // If the procedure returns no result set at all, indexing Tables[0] throws,
                    // and the catch then reports code "0" with the exception text instead of the
                    // procedure's own status.
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes a DataTable as a JSON array with one object per row,
                        // keyed by column name, so three rows give an array of three objects. With
                        // zero rows strJSON stays the empty string rather than "[]".
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    // The response carries exactly one StudentFeeBO whose dtasstring holds the
                    // whole table. Callers must parse that string rather than iterate
                    // responseObject for rows.
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    // RecordCount is the raw row count: 0 when the JSON string is empty, 3 in the
                    // three-row case above.
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
                }

            }
            catch (Exception ex)
            {
                // On failure RecordCount is forced to 0 and responseObject is not assigned here,
                // so a caller should check responseCode before reading the payload.
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }

        /// <summary>
        /// Posts one request per entry in PendingStudentList, one after another, awaiting each
        /// before the next. It reuses a single HttpClient and reports only the outcome of the last
        /// reply it read.
        /// </summary>
        public async Task<ResponseStudentFeeBO> SendPendingFeeWhatsappMessageCustom(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            // responseBody is overwritten by every successful read, so after the loop it holds
            // only the latest reply.
            string responseBody = string.Empty;
            try
            {
                // The client lives for the whole loop and is disposed once, after every entry has
                // been tried.
                using (HttpClient client = new HttpClient())
                {
                    // Set the API endpoint
                    foreach (var Item in objStudentFeeBO.PendingStudentList)
                    {
                        // Only Message is URL-encoded; AUTHKEY, InstanceId and MobileNo are
                        // appended to the query string as they stand. "91" is put in front of the
                        // mobile number, so a ten-digit MobileNo is sent as twelve digits.
                        string apiUrl = "https://wpsms.in/sendMessage.php?AUTH_KEY=" + Item.AUTHKEY + "&instance_id=" + Item.InstanceId + "&message=" + HttpUtility.UrlEncode(Item.Message) + "&phone=91" + Item.MobileNo;


                        // The same four values also go in a JSON body under the names key, sid,
                        // message and receiver. The body carries the mobile number without the 91
                        // that the query string adds.
                        var content = new StringContent(
                            JsonConvert.SerializeObject(new
                            {
                                key = Item.AUTHKEY,
                                sid = Item.InstanceId,
                                message = Item.Message,
                                receiver = Item.MobileNo
                            }),
                            System.Text.Encoding.UTF8,
                            "application/json");

                        // This inner try catches a failed request for one entry, logs it and lets
                        // the loop move on to the next entry.
                        try
                        {
                            // Send the POST request
                            HttpResponseMessage apiResponse = await client.PostAsync(apiUrl, content);

                            // Ensure the response indicates success
                            apiResponse.EnsureSuccessStatusCode();

                            // Read the response content
                            responseBody = await apiResponse.Content.ReadAsStringAsync();

                            // Success is decided only by the reply text containing "Sending
                            // Successful". A 2xx reply without that phrase counts as failed.
                            if (responseBody.Contains("Sending Successful"))
                            {
                                // Each iteration overwrites responseCode and responseMessage. If
                                // entry A succeeds and B then fails, the result is "0"/"Failed";
                                // if A fails and B succeeds, it is "1"/"Success".
                                response.responseCode = "1";
                                response.responseMessage = "Success";
                                Console.WriteLine("Message sent successfully.");
                            }
                            else
                            {
                                response.responseCode = "0";
                                response.responseMessage = "Failed";
                            }

                        }
                        catch (HttpRequestException e)
                        {
                            // An HttpRequestException leaves response as the previous entry set
                            // it. If every request fails this way, or the list is empty, this
                            // method assigns no code or message at all.
                            Console.WriteLine("Request error: " + e.Message);
                        }
                    }


                }
            }
            catch (Exception ex)
            {
                // Any exception that reaches here ends the whole loop, so entries after the
                // failing one are not sent. A null PendingStudentList lands here before any
                // request goes out.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            // This is reached after any exception other than HttpRequestException, with code "0"
            // and the exception text as the message.
            return response;
        }
        /// <summary>
        /// Runs monthwiseconcessionreport with an action, a branch and remarks, and returns its
        /// first table as JSON in the same one-item wrapper the other report methods use.
        /// </summary>
        public ResponseStudentFeeBO monthwiseconcessionreport(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                string[] aliasTableNames = { "StudentMaster" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);
                parameters.Add("@Branchid", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                // Remarks goes through GetStringOrDbNull before binding, while Action and BranchId
                // are bound as they stand.
                parameters.Add("@Remarks", DbType.String, GetStringOrDbNull(objStudentFeeBO.Remarks), ParameterDirection.Input);

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // This procedure name has no schema prefix, so SQL Server resolves it against the
                // connecting user's default schema and then dbo. The other calls in this class
                // name dbo or Fee explicitly.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "monthwiseconcessionreport", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    // As in every database method here, RecordCount and the JSON both come from
                    // Tables[0], so the two always describe the same rows.
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Sends a branch, a status id and the acting user to Fee.usp_InsertUpdateLockFee. It
        /// returns whatever first table the procedure produces, together with its status code and
        /// message.
        /// </summary>
        public ResponseStudentFeeBO InsertUpdateLockFee(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                // The alias only names the in-memory table. Newtonsoft's output for a DataTable
                // holds just the rows, so the name does not reach the caller.
                string[] aliasTableNames = { "Fee Lock" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Branchid", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                // No validation happens before the call. The procedure's @Rcode and @Rmessage are
                // the only report of a rejected value, and they pass to the caller unchanged.
                parameters.Add("@StatusId", DbType.Int32, objStudentFeeBO.StatusId, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.usp_InsertUpdateLockFee", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Reads lock status through Fee.usp_GetLockFeeStatus with only a Session string. No branch
        /// is passed, unlike the branch-keyed lookup that follows.
        /// </summary>
        public ResponseStudentFeeBO GetLockFeeStatus(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                string[] aliasTableNames = { "Fee Lock" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Session is bound as a string exactly as supplied, with no trimming or format
                // check in this method.
                parameters.Add("@Session", DbType.String, objStudentFeeBO.Session, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.usp_GetLockFeeStatus", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Performs the lock-status lookup keyed by BranchId alone, through
        /// dbo.GetLockFeeStatusForParticularBranchId, with no session passed.
        /// </summary>
        public ResponseStudentFeeBO GetLockFeeStatusForParticularBranchId(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                string[] aliasTableNames = { "Fee Lock" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetLockFeeStatusForParticularBranchId", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Lists fine types for one branch from dbo.GetFineTypeMaster. The JSON in dtasstring is
        /// that list, and RecordCount is how many rows it holds.
        /// </summary>
        public ResponseStudentFeeBO GetFineTypeMaster(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                string[] aliasTableNames = { "Fine Type" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetFineTypeMaster", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Binds every late-fine rule field, plus Id and Action, in one call to
        /// dbo.SaveLateFineConfig and returns its first table and status. This method does not
        /// branch on Action itself.
        /// </summary>
        public ResponseStudentFeeBO SaveLateFineConfig(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                string[] aliasTableNames = { "Late Fine Configue" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Id", DbType.Int32, objStudentFeeBO.Id, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@FineType", DbType.Int32, objStudentFeeBO.FineType, ParameterDirection.Input);

                parameters.Add("@MonthId", DbType.Int32, objStudentFeeBO.MonthId, ParameterDirection.Input);

                parameters.Add("@FromDay", DbType.Int32, objStudentFeeBO.FromDay, ParameterDirection.Input);

                parameters.Add("@ToDay", DbType.Int32, objStudentFeeBO.ToDay, ParameterDirection.Input);
                // Amount, PerDayAmount and MaxFineLimit go as Decimal, so fractional amounts keep
                // their digits, while FromDay, ToDay and GraceDays go as Int32.
                parameters.Add("@Amount", DbType.Decimal, objStudentFeeBO.Amount, ParameterDirection.Input);
                parameters.Add("@PerDayAmount", DbType.Decimal, objStudentFeeBO.PerDayAmount, ParameterDirection.Input);
                parameters.Add("@GraceDays", DbType.Int32, objStudentFeeBO.GraceDays, ParameterDirection.Input);
                parameters.Add("@MaxFineLimit", DbType.Decimal, objStudentFeeBO.MaxFineLimit, ParameterDirection.Input);

                // CutoffDate arrives as day-month-year text with hyphens and is rewritten in
                // year-month-day order, still as a string, before it reaches the procedure.
                if (!string.IsNullOrEmpty(objStudentFeeBO.CutoffDate))
                {
                    // ParseExact accepts only this exact shape. Single-digit days or months,
                    // slashes, or a trailing time make it throw FormatException, which the catch
                    // turns into code "0" before the procedure is ever called.
                    DateTime parsedDate = DateTime.ParseExact(objStudentFeeBO.CutoffDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@CutoffDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null or empty CutoffDate becomes DBNull, so the procedure receives SQL
                    // NULL. A string of spaces is not empty, so it goes on to ParseExact and fails
                    // there.
                    parameters.Add("@CutoffDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // CreatedBy and Action are bound after CutoffDate, but SpParameters receives them
                // by name, so the order of these Add calls does not change how the procedure reads
                // them.
                parameters.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objStudentFeeBO.Action, ParameterDirection.Input);

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveLateFineConfig", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Reads late-fine rules from dbo.GetLateFineConfig, filtered by branch, fine type and
        /// month.
        /// </summary>
        public ResponseStudentFeeBO GetLateFineConfig(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                string[] aliasTableNames = { "Late Fine Configue" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);


                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                parameters.Add("@FineType", DbType.Int32, objStudentFeeBO.FineType, ParameterDirection.Input);
                parameters.Add("@MonthId", DbType.Int32, objStudentFeeBO.MonthId, ParameterDirection.Input);

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetLateFineConfig", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // ObjFeeCancelReport is an instance member, not a local, so each call replaces it
                // with a new empty list on this StudentFee object. Nothing in this method fills
                // it.
                ObjFeeCancelReport = new List<FeeCanceDetail>();

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Saves the late-fine exclusion settings for one branch through dbo.SaveLateFineExclusion
        /// and returns its first table and status.
        /// </summary>
        public ResponseStudentFeeBO SaveLateFineExclusion(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                string[] aliasTableNames = { "Late Fine Exclusion" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);


                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);
                // ClassIds, FeeGroupIds and ConcessionIds are each bound as one string parameter
                // exactly as supplied. This method does not check or reshape their content.
                parameters.Add("@ClassIds", DbType.String, objStudentFeeBO.ClassIds, ParameterDirection.Input);
                parameters.Add("@FeeGroupIds", DbType.String, objStudentFeeBO.FeeGroupIds, ParameterDirection.Input);
                parameters.Add("@ConcessionIds", DbType.String, objStudentFeeBO.ConcessionIds, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objStudentFeeBO.CreatedBy, ParameterDirection.Input);

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveLateFineExclusion", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
        /// Reads the saved late-fine exclusions for one branch from dbo.GetLateFineExclusion.
        /// </summary>
        public ResponseStudentFeeBO GetLateFineExclusion(StudentFeeBO objStudentFeeBO)
        {
            ResponseStudentFeeBO response = new ResponseStudentFeeBO();
            string strJSON = string.Empty;
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet results = new DataSet();
                // The alias here is "Fine Type", the same as in GetFineTypeMaster. It only names
                // the in-memory table and does not appear in the JSON the caller receives.
                string[] aliasTableNames = { "Fine Type" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);


                parameters.Add("@BranchId", DbType.Int32, objStudentFeeBO.BranchId, ParameterDirection.Input);

                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetLateFineExclusion", results, aliasTableNames, parameters);
                string strStatusCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string strStatusMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                if (results != null)
                {
                    if (results.Tables[0].Rows.Count > 0)
                    {
                        strJSON = JsonConvert.SerializeObject(results.Tables[0]);

                    }
                    List<StudentFeeBO> feeCanceDetail = new List<StudentFeeBO>();
                    feeCanceDetail.Add(new StudentFeeBO { dtasstring = strJSON });
                    response.responseCode = strStatusCode;
                    response.RecordCount = results.Tables[0].Rows.Count;
                    response.responseObject = feeCanceDetail;
                    response.responseMessage = strStatusMessage;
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
    }
}
