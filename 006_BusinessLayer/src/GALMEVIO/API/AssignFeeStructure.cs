/*
 * Wraps several SQL Server stored procedures for fee-structure assignment, school session or month
 * lookup, student fee uploads, certificate print counts, fee-structure copying, bulk deletes and
 * discount approvers. Each public method reads the connection string from the application-level
 * "Setting" hashtable, builds an SpParameters set, runs one procedure through
 * CommandExecutor.ExecuteDataSet, then reads the @Rcode and @Rmessage output parameters. Methods
 * that send a list first pack it into a DataTable and pass it as a structured, table-valued
 * parameter. The first method maps result rows into typed objects. The others serialize the first
 * result table to a JSON string in dtasstring. Every method catches exceptions and reports
 * responseCode "0" with the exception message, and callers reached through _getInstance share one
 * instance and its objAssignFeeStructureList property.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;


namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Each public method is a self-contained request handler that creates its own executor,
    /// DataSet and parameters per call. Only objAssignFeeStructureList keeps data on the instance
    /// between calls.
    /// </summary>
    public class AssignFeeStructure
    {
        #region Singletone

        /// <summary>
        /// Backing field for the shared instance; stays null until _getInstance is first read.
        /// </summary>
        private static AssignFeeStructure assignFeeStructure;

        public static AssignFeeStructure _getInstance
        {
            get
            {
                // The instance is built on the first read and the same object is returned on every
                // later read.
                if (assignFeeStructure == null)
                {
                    assignFeeStructure = new AssignFeeStructure();
                }
                return assignFeeStructure;
            }
        }

        #endregion

        /// <summary>
        /// Parses with TryParseExact and the invariant culture, so only text that matches
        /// inputFormat exactly is accepted. Blank input and text that fails to parse both give
        /// DBNull.Value.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            if (DateTime.TryParseExact(dateStr, inputFormat,
                    CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed))
            {
                // Returns the date as "yyyy-MM-dd" text, not a DateTime, so day-month-year input
                // is reordered to year-month-day.
                return parsed.ToString("yyyy-MM-dd");
            }

            return DBNull.Value;
        }

        // Convert blank string to DBNull
        private object GetStringOrDbNull(string value)
        {
            // Whitespace-only text also counts as blank, and non-blank text is passed on
            // untrimmed. The (object) cast gives both ternary branches one type, so DBNull.Value
            // and a string can be returned from the same expression.
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        // Convert null int? to default value
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            // Plain int arguments convert implicitly to int?, so they come back unchanged,
            // including 0. Only a real null is replaced, and the result is boxed for use as a
            // parameter value or DataRow cell.
            return value.GetValueOrDefault(defaultValue);
        }
        /// <summary>
        /// Returns an empty string when the column is absent from the row's table or holds DBNull,
        /// so a missing column does not throw.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToString(dr[columnName]);
            return string.Empty;
        }
        /// <summary>
        /// Returns 0 for an absent column or DBNull. Convert.ToInt32 still throws on non-numeric
        /// text and rounds fractional values to the nearest even integer, so 2.5 becomes 2.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToInt32(dr[columnName]);
            return 0;
        }
        /// <summary>
        /// Null and DBNull.Value both become 0m. Any other value goes through Convert.ToDecimal,
        /// which throws for text that is not a number.
        /// </summary>
        public decimal GetDecimalOrDefault(object value)
        {
            return value == null || value == DBNull.Value
                ? 0m
                : Convert.ToDecimal(value);
        }
        /// <summary>
        /// Replaced with a new list by the methods below. Only SaveUpdateGetAssignFeeStructure
        /// fills it, with the rows it reads, and on the shared instance the list left by the most
        /// recent call is what every caller sees.
        /// </summary>
        public List<AssignFeeStructureList> objAssignFeeStructureList { get; set; }
        public ResponseAssignFeeStructureBO SaveUpdateGetAssignFeeStructure(AssignFeeStructureBO objAssignFeeStructureBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet dsAssignFeeStructureBO = new DataSet();
                DataTable dtbl;
                // HttpContext.Current must be set, so this only works on a request thread. Without
                // a context, or without a "Setting" entry, a NullReferenceException is thrown and
                // the catch block turns it into responseCode "0".
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                // The single name given to the result table that ExecuteDataSet fills.
                string[] tblname = { "Assign Fee Structure" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);

                // A null Action is still added here, but the ToLower call just below then throws,
                // and the catch reports it.
                sparam.Add("@Action", DbType.String, objAssignFeeStructureBO.Action, ParameterDirection.Input);

                string AdmissionStatus = "";
                string IsActive = "";
                // These defaults are what gets sent when the input list is empty; for example, on
                // save every id would be 0 and IsActive would map to 0.
                int AssignFeeId = 0, BranchId = 0, FeeId = 0, MonthValue = 0, ClassId = 0,
                    FeeAmount = 0, FeeGroupId = 0, CreatedBy = 0;

                if (objAssignFeeStructureBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the locals, so only the last list item reaches the
                    // procedure. With items for branch 3 then branch 7, @BranchId is 7. A null
                    // list throws and is caught.
                    foreach (AssignFeeStructureList obj in objAssignFeeStructureBO.assignFeeStructureList)
                    {
                        AssignFeeId = obj.AssignFeeId;
                        BranchId = obj.BranchId;
                        AdmissionStatus = obj.AdmissionStatus;
                        FeeId = obj.FeeId;
                        MonthValue = obj.MonthValue;
                        ClassId = obj.ClassId;
                        FeeAmount = obj.FeeAmount;
                        FeeGroupId = obj.FeeGroupId;
                        IsActive = obj.IsActive;
                        CreatedBy = obj.CreatedBy;
                    }

                    // On save, @AssignFeeId is always DBNull even when the item carries an id.
                    sparam.Add("@AssignFeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    sparam.Add("@AdmissionStatus", DbType.String, AdmissionStatus, ParameterDirection.Input);
                    sparam.Add("@FeeId", DbType.Int32, FeeId, ParameterDirection.Input);
                    sparam.Add("@MonthValue", DbType.Int32, MonthValue, ParameterDirection.Input);
                    sparam.Add("@ClassId", DbType.Int32, ClassId, ParameterDirection.Input);
                    sparam.Add("@FeeAmount", DbType.Int32, FeeAmount, ParameterDirection.Input);
                    sparam.Add("@FeeGroupId", DbType.Int32, FeeGroupId, ParameterDirection.Input);
                    sparam.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // Only "active", in any letter case, maps to 1; "inactive", an empty string or
                    // any other text maps to 0. A null IsActive on the item throws at ToLower.
                    sparam.Add("@IsActive", DbType.Int32, IsActive.ToLower() == "active" ? 1 : 0, ParameterDirection.Input);
                    sparam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objAssignFeeStructureBO.Action.ToLower() == "get")
                {
                    // The get branch takes only BranchId, FeeId and FeeGroupId from the last item
                    // as filters and nulls everything else.
                    foreach (AssignFeeStructureList obj in objAssignFeeStructureBO.assignFeeStructureList)
                    {
                        BranchId = obj.BranchId;
                        FeeId = obj.FeeId;
                        FeeGroupId = obj.FeeGroupId;
                    }
                    sparam.Add("@AssignFeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    sparam.Add("@AdmissionStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@FeeId", DbType.Int32, FeeId, ParameterDirection.Input);
                    sparam.Add("@MonthValue", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@FeeAmount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@FeeGroupId", DbType.Int32, FeeGroupId, ParameterDirection.Input);
                    sparam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objAssignFeeStructureBO.Action.ToLower() == "delete")
                {
                    // Delete identifies the row by the last item's AssignFeeId together with its
                    // BranchId.
                    foreach (AssignFeeStructureList obj in objAssignFeeStructureBO.assignFeeStructureList)
                    {
                        BranchId = obj.BranchId;
                        AssignFeeId = obj.AssignFeeId;
                    }
                    sparam.Add("@AssignFeeId", DbType.Int32, AssignFeeId, ParameterDirection.Input);
                    sparam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    sparam.Add("@AdmissionStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@FeeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@MonthValue", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@FeeAmount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@FeeGroupId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparam.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // Output parameters are added after the branch, so every action, including an
                // unmatched one, sends them.
                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills ds1 with the procedure's result sets; the output parameters can only be
                // read after this call.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetAssignFeeStructure", ds1, tblname, sparam);

                // Convert.ToString turns DBNull into an empty string, so a missing code shows up
                // as "" rather than null.
                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));

                // The property is pointed at the same list that the loop below fills, so the
                // property and the response share one list object.
                List<AssignFeeStructureList> objAssignFeeStructureList = new List<AssignFeeStructureList>();
                this.objAssignFeeStructureList = objAssignFeeStructureList;

                // ds1 was created above, so this check always passes. Tables[0] throws when the
                // procedure returned no result set, and the catch block then reports responseCode
                // "0".
                if (ds1 != null)
                {
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drow1 in ds1.Tables[0].Rows)
                        {
                            // Every column named here must exist in the result. Convert.ToInt32
                            // throws on DBNull, while Convert.ToString gives "". A NULL id or
                            // amount therefore fails the whole call, unlike the GetString and
                            // GetInt helpers.
                            objAssignFeeStructureList.Add(new AssignFeeStructureList
                            {
                                AssignFeeId = Convert.ToInt32(drow1["AssignFeeId"]),
                                BranchId = Convert.ToInt32(drow1["BranchId"]),
                                AdmissionStatus = Convert.ToString(drow1["AdmissionStatus"]),
                                FeeId = Convert.ToInt32(drow1["FeeId"]),
                                ClassId = Convert.ToInt32(drow1["ClassId"]),
                                Months = Convert.ToString(drow1["Months"]),
                                MonthValue = Convert.ToInt32(drow1["MonthValue"]),
                                MonthOrder = Convert.ToInt32(drow1["MonthOrder"]),
                                FeeName = Convert.ToString(drow1["FeeName"]),
                                Optional = Convert.ToString(drow1["Optional"]),
                                FeeGroup = Convert.ToString(drow1["FeeGroup"]),
                                FeeGroupId = Convert.ToInt32(drow1["FeeGroupId"]),
                                FeeAmount = Convert.ToInt32(drow1["FeeAmount"]),
                                Class = Convert.ToString(drow1["Class"]),
                                CreatedBy = Convert.ToInt32(drow1["CreatedBy"]),
                                IsActive = Convert.ToString(drow1["IsActive"]),
                                CreatedOn = Convert.ToString(drow1["CreatedOn"])
                            });
                        }

                        // All mapped rows travel inside one AssignFeeStructureBO wrapped in a
                        // one-element list.
                        List<AssignFeeStructureBO> lstAssignFeeStructureBO = new List<AssignFeeStructureBO>
                        {
                            new AssignFeeStructureBO
                            {
                                assignFeeStructureList = objAssignFeeStructureList
                            }
                        };

                        // The procedure's own code and message are passed through unchanged only
                        // when rows came back.
                        response.responseCode = Rcode1;
                        response.responseMessage = Rmessage1;
                        response.RecordCount = ds1.Tables[0].Rows.Count;
                        response.responseObject = lstAssignFeeStructureBO;
                    }
                    else
                    {
                        // With no rows, the procedure's @Rcode and @Rmessage are ignored and this
                        // fixed message with code "0" is returned, even for a save or delete that
                        // may have succeeded.
                        response.responseMessage = "Record not exist in database";
                        response.RecordCount = 0;
                        response.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only responseCode and responseMessage are set here; RecordCount and
                // responseObject keep their defaults.
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }
      

        /// <summary>
        /// Unlike the method above, this one does not branch on Action. The same full parameter set
        /// goes to the procedure every time, and the procedure decides what Action means.
        /// Multi-value fields are sent as text, blank text becomes NULL, and the first result table
        /// comes back as JSON.
        /// </summary>
        public ResponseAssignFeeStructureBO SaveUpdateGetAssignFeeStructureLatest(AssignFeeStructureBO objAssignFeeStructureBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet dsAssignFeeStructureBO = new DataSet();
                DataTable dtbl;
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                string[] tblname = { "Assign Fee Structure" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);

                string AdmissionStatus = "";
                string IsActive = "";
                string MonthMulty = "";
                string FeeGroupMuty = "";
                string ClassIdMulty = "";
                int AssignFeeId = 0, BranchId = 0, FeeId = 0, 
                    FeeAmount = 0, CreatedBy = 0;
                // Values are taken from the last list item only; an empty list leaves the zero and
                // empty defaults declared above.
                foreach (AssignFeeStructureList obj in objAssignFeeStructureBO.assignFeeStructureList)
                {
                    AssignFeeId = obj.AssignFeeId;
                    BranchId = obj.BranchId;
                    AdmissionStatus = obj.AdmissionStatus;
                    FeeId = obj.FeeId;
                    MonthMulty = obj.MonthMulty;
                    ClassIdMulty = obj.ClassIdMulty;
                    FeeAmount = obj.FeeAmount;
                    FeeGroupMuty = obj.FeeGroupMuty;
                    IsActive = obj.IsActive;
                    CreatedBy = obj.CreatedBy;
                }

                sparam.Add("@Action", DbType.String, objAssignFeeStructureBO.Action, ParameterDirection.Input);
                // These fields are plain ints, so GetIntOrDefault passes them through and 0 is
                // sent as 0, not NULL.
                sparam.Add("@AssignFeeId", DbType.Int32, GetIntOrDefault(AssignFeeId), ParameterDirection.Input);
                sparam.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                sparam.Add("@AdmissionStatus", DbType.String, GetStringOrDbNull(AdmissionStatus), ParameterDirection.Input);
                sparam.Add("@FeeId", DbType.Int32, GetIntOrDefault(FeeId), ParameterDirection.Input);
                // Here @MonthValue, @ClassId and @FeeGroupId are sent as strings built from the
                // multi-value fields, whereas the previous method sends them as Int32.
                sparam.Add("@MonthValue", DbType.String, GetStringOrDbNull(MonthMulty), ParameterDirection.Input);
                sparam.Add("@ClassId", DbType.String, GetStringOrDbNull(ClassIdMulty), ParameterDirection.Input);
                sparam.Add("@FeeAmount", DbType.Int32, GetIntOrDefault(FeeAmount), ParameterDirection.Input);
                sparam.Add("@FeeGroupId", DbType.String, GetStringOrDbNull(FeeGroupMuty), ParameterDirection.Input);
                // IsActive text is forwarded as-is under @IsActiveInput instead of being mapped to
                // 1 or 0.
                sparam.Add("@IsActiveInput", DbType.String, GetStringOrDbNull(IsActive), ParameterDirection.Input);
                sparam.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(CreatedBy), ParameterDirection.Input);
                sparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetAssignFeeStructureLatest", ds1, tblname, sparam);

                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));

                // Resets the shared property to an empty list; this method never fills it.
                objAssignFeeStructureList = new List<AssignFeeStructureList>();
                //convert dataset to json string
                string json = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;
                response.responseCode = Rcode1;
                response.responseMessage = Rmessage1;
                // Row count of the first table, or 0 when the procedure returned no result set.
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;
                // Callers read the result from dtasstring of the single wrapped object, not from a
                // typed list.
                response.responseObject = new List<AssignFeeStructureBO>
                {
                    new AssignFeeStructureBO { dtasstring = json }
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }

        /// <summary>
        /// Sends Action, a SchoolId (null becomes 0) and the MultyBranchid text (blank becomes
        /// NULL), then returns the first result table as JSON with the procedure's code and
        /// message.
        /// </summary>
        public ResponseAssignFeeStructureBO SchoolWiseSessionOrMonth(AssignFeeStructureBO objAssignFeeStructureBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet dsAssignFeeStructureBO = new DataSet();
                DataTable dtbl;
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                string[] tblname = { "Assign Fee Structure" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);
                
              
                sparam.Add("@Action", DbType.String, objAssignFeeStructureBO.Action, ParameterDirection.Input);
                sparam.Add("@SchoolId", DbType.Int32, GetIntOrDefault(objAssignFeeStructureBO.SchoolId), ParameterDirection.Input);
                // The branch ids go as one string parameter, not as a table-valued parameter.
                sparam.Add("@Branchid", DbType.String, GetStringOrDbNull(objAssignFeeStructureBO.MultyBranchid), ParameterDirection.Input);

                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.SchoolWiseSessionOrMonth", ds1, tblname, sparam);

                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));

                // Resets the shared property; nothing in this method adds to it.
                objAssignFeeStructureList = new List<AssignFeeStructureList>();
                //convert dataset to json string
                string json = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;
                response.responseCode = Rcode1;
                response.responseMessage = Rmessage1;
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;
                response.responseObject = new List<AssignFeeStructureBO>
                {
                    new AssignFeeStructureBO { dtasstring = json }
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }
        public ResponseAssignFeeStructureBO NewSchoolManageMentUploadGetDelete(AssignFeeStructureBO objAssignFeeStructureBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet dsAssignFeeStructureBO = new DataSet();
                DataTable dtbl;
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                string[] tblname = { "Assign Fee Structure" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);

                
                // Prepare datatable for table type
                DataTable dt = new DataTable();
                // Rows.Add fills columns by position, so the argument order at the Rows.Add call
                // below must stay in step with the order and types of these columns.
                dt.Columns.Add("BranchId", typeof(int));
                dt.Columns.Add("StudentId", typeof(int));
                dt.Columns.Add("MonthValue", typeof(int));
                dt.Columns.Add("MonthId", typeof(int));
                dt.Columns.Add("FeeId", typeof(int));
                dt.Columns.Add("Amount", typeof(int));
                dt.Columns.Add("CreatedBy", typeof(int));
                dt.Columns.Add("FeeStatus", typeof(string));
                dt.Columns.Add("FeeGroupId", typeof(int));
                dt.Columns.Add("TransportId", typeof(int));
                dt.Columns.Add("AdmNo", typeof(string));
                dt.Columns.Add("StudentName", typeof(string));
                dt.Columns.Add("ClassId", typeof(int));
                dt.Columns.Add("FeeGroupName", typeof(string));
                dt.Columns.Add("IsActive", typeof(int));

                // Add rows
                foreach (SchoolManageMenthUploaddeleteget obj in objAssignFeeStructureBO.SchoolManageMenthUploaddeleteget)
                {
                    // BranchId is passed as given. Null numeric fields become 0, and blank text
                    // becomes DBNull, so it arrives as SQL NULL. The per-row IsActive here is an
                    // int, separate from the string IsActive below.
                    dt.Rows.Add(obj.BranchId, GetIntOrDefault(obj.StudentId,0),GetIntOrDefault(obj.MonthValue,0), GetIntOrDefault(obj.MonthId, 0), GetIntOrDefault(obj.FeeId, 0), GetIntOrDefault(obj.Amount, 0), GetIntOrDefault(obj.CreatedBy,0), GetStringOrDbNull(obj.FeeStatus), GetIntOrDefault(obj.FeeGroupId, 0), GetIntOrDefault(obj.TransportId, 0), GetStringOrDbNull(obj.AdmNo), GetStringOrDbNull(obj.StudentName), GetIntOrDefault(obj.ClassId, 0), GetStringOrDbNull(obj.FeeGroupName), GetIntOrDefault(obj.IsActive,0));

                }
                // Defaults used if assignFeeStructureList is empty; a null list throws and is
                // caught.
                int CreatedBy = 0;
                string IsActive = "";
                // Add input parameters
                foreach (AssignFeeStructureList obj in objAssignFeeStructureBO.assignFeeStructureList)
                {
                    // As elsewhere, the last list item wins.
                    CreatedBy = obj.CreatedBy;
                    IsActive = obj.IsActive;
                }

                // AddSQL with SqlDbType.Structured passes the whole DataTable as one table-valued
                // parameter.
                sparam.AddSQL("@OtherDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                sparam.Add("@Action", DbType.String, objAssignFeeStructureBO.Action, ParameterDirection.Input);

                sparam.Add("@ActionSecond", DbType.String, objAssignFeeStructureBO.ActionSecond, ParameterDirection.Input);
                // Sent as text, with no blank-to-NULL conversion and no mapping to 1 or 0.
                sparam.Add("@IsActive", DbType.String, IsActive, ParameterDirection.Input);
                sparam.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(CreatedBy), ParameterDirection.Input);
                sparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Third output parameter, read after execution together with the code and message.
                sparam.Add("@RowsAffected", DbType.Int32, 0, ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SchoolManageMentSystem", ds1, tblname, sparam);

                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));
                // If the output comes back as DBNull, Convert.ToInt32 throws and the catch reports
                // code "0" with RowsAffected 0.
                int RowsAffectedOut = Convert.ToInt32(sparam.GetOutputParamValue("@RowsAffected"));

                objAssignFeeStructureList = new List<AssignFeeStructureList>();
                // Convert returned DataTable to JSON
                string json = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;

                response.responseCode = Rcode1;
                response.responseMessage = Rmessage1;
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;
                response.RowsAffected = RowsAffectedOut;
                response.responseObject = new List<AssignFeeStructureBO>
                {
                    new AssignFeeStructureBO { dtasstring = json }
                };
                // Optional override success message if rows affected
                if (Rcode1 == "1" && RowsAffectedOut > 0)
                {
                    response.responseMessage = $"{Rmessage1} ({RowsAffectedOut} records affected)";
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                // Also clears RowsAffected, so a failed call never reports a count.
                response.RowsAffected = 0;
            }

            return response;
        }
        /// <summary>
        /// Scalar-only call: the student, creator and branch ids (null becomes 0) and FromMonth and
        /// ToMonth text (blank becomes NULL) go to SP_CertificatePrintCount, and the first result
        /// table returns as JSON.
        /// </summary>
        public ResponseAssignFeeStructureBO SaveGetCertificatePrint(AssignFeeStructureBO objCertificatePrintCountBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet ds = new DataSet();
                DataTable dt;
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                // The result table gets its own name here; it has no effect on the JSON output.
                string[] tblname = { "CERTIFICATE PRINT COUNT" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);


                sparam.Add("@Action", DbType.String, objCertificatePrintCountBO.Action, ParameterDirection.Input);
                sparam.Add("@StudentId", DbType.Int32, GetIntOrDefault(objCertificatePrintCountBO.StudentId), ParameterDirection.Input);
                sparam.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objCertificatePrintCountBO.CreatedBy), ParameterDirection.Input);
                sparam.Add("@Branchid", DbType.Int32, GetIntOrDefault(objCertificatePrintCountBO.BranchId), ParameterDirection.Input);
                sparam.Add("@FromMonth", DbType.String, GetStringOrDbNull(objCertificatePrintCountBO.FromMonth), ParameterDirection.Input);
                sparam.Add("@ToMonth", DbType.String, GetStringOrDbNull(objCertificatePrintCountBO.ToMonth), ParameterDirection.Input);

                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_CertificatePrintCount", ds1, tblname, sparam);

                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));

      
                //convert dataset to json string
                string json = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;
                response.responseCode = Rcode1;
                response.responseMessage = Rmessage1;
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;
                response.responseObject = new List<AssignFeeStructureBO>
                {
                    new AssignFeeStructureBO { dtasstring = json }
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }
        public ResponseAssignFeeStructureBO CopyAssignFeeStructure(AssignFeeStructureBO objCopyAssignFeeStructureBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet dsAssignFeeStructureBO = new DataSet();
                DataTable dtbl;
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                string[] tblname = { "COPY ASSIGN FEE STRUCTURE" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);

                // Prepare datatable for table type
                DataTable dt = new DataTable();
                // Positional column order; the Rows.Add call below must list values in exactly
                // this order.
                dt.Columns.Add("BranchId", typeof(int));
                dt.Columns.Add("AdmissionStatus", typeof(string));
                dt.Columns.Add("FeeId", typeof(int));
                dt.Columns.Add("MonthValue", typeof(int));
                dt.Columns.Add("ClassId", typeof(int));
                dt.Columns.Add("FeeAmount", typeof(int));
                dt.Columns.Add("FeeGroupId", typeof(int));

                // Add rows
                foreach (CopyAssignFeeStructureDetails obj in objCopyAssignFeeStructureBO.otherDetails)
                {
                    // BranchId goes in as given; other null numbers become 0, and a blank
                    // AdmissionStatus becomes DBNull.
                    dt.Rows.Add(obj.BranchId, GetStringOrDbNull(obj.AdmissionStatus), GetIntOrDefault(obj.FeeId, 0), GetIntOrDefault(obj.MonthValue, 0), GetIntOrDefault(obj.ClassId, 0), GetIntOrDefault(obj.FeeAmount, 0), GetIntOrDefault(obj.FeeGroupId, 0));

                }
                

                // Add input parameters
                sparam.AddSQL("@OtherDetails", SqlDbType.Structured, dt, ParameterDirection.Input);
                sparam.Add("@Action", DbType.String, objCopyAssignFeeStructureBO.Action, ParameterDirection.Input);

                sparam.Add("@OldBranchId", DbType.Int32, GetIntOrDefault(objCopyAssignFeeStructureBO.OldBranchId), ParameterDirection.Input);
                sparam.Add("@NewBranchId", DbType.Int32, GetIntOrDefault(objCopyAssignFeeStructureBO.NewBranchId), ParameterDirection.Input);
                sparam.Add("@OldFeeGroupid", DbType.Int32, GetIntOrDefault(objCopyAssignFeeStructureBO.OldFeeGroupid), ParameterDirection.Input);
                sparam.Add("@FeeGroupId", DbType.Int32, GetIntOrDefault(objCopyAssignFeeStructureBO.FeeGroupId), ParameterDirection.Input);
                sparam.Add("@NewClassId", DbType.Int32, GetIntOrDefault(objCopyAssignFeeStructureBO.NewClassId), ParameterDirection.Input);
                // This comparison is case-sensitive, unlike the first method. Only the exact text
                // "Save" adds @CreatedBy; "save" or "SAVE" sends no @CreatedBy parameter at all.
                if(objCopyAssignFeeStructureBO.Action == "Save")
                {
                    sparam.Add("@CreatedBy", DbType.Int32, objCopyAssignFeeStructureBO.CreatedBy, ParameterDirection.Input);
                }
                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[CopyAssignFeeStructure]", ds1, tblname, sparam);

                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));


                //convert dataset to json string
                string json = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;
                response.responseCode = Rcode1;
                response.responseMessage = Rmessage1;
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;
                response.responseObject = new List<AssignFeeStructureBO>
                {
                    new AssignFeeStructureBO { dtasstring = json }
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }

        public ResponseAssignFeeStructureBO MultipleDeleteAssignFeeStructure(AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet dsAssignFeeStructureBO = new DataSet();
                DataTable dtbl;
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                string[] tblname = { "Multiple Delete FEE STRUCTURE" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);

                // Prepare datatable for table type
                DataTable dt = new DataTable();
                // The only column, so each list item becomes one single-value row.
                dt.Columns.Add("AssignFeeId", typeof(int));
                

                // Add rows
                foreach (MultipleDeleteAssignFeeStructureDetails obj in objMultipleDeleteAssignFeeStructureBO.AssignFeeId)
                {
                    // A null id becomes a row holding 0, and duplicate ids are sent as separate
                    // rows; nothing here filters them.
                    dt.Rows.Add(GetIntOrDefault(obj.AssignFeeId, 0));

                }


                // Add input parameters
                sparam.AddSQL("@AssignFeeId", SqlDbType.Structured, dt, ParameterDirection.Input);
                sparam.Add("@Action", DbType.String, objMultipleDeleteAssignFeeStructureBO.Action, ParameterDirection.Input);

                // BranchId is passed directly, without the null-to-0 conversion used elsewhere.
                sparam.Add("@BranchId", DbType.Int32, objMultipleDeleteAssignFeeStructureBO.BranchId, ParameterDirection.Input);


                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "MultipleDeleteAssignFeeStructure", ds1, tblname, sparam);

                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));


                //convert dataset to json string
                string json = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;
                response.responseCode = Rcode1;
                response.responseMessage = Rmessage1;
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;
                response.responseObject = new List<AssignFeeStructureBO>
                {
                    new AssignFeeStructureBO { dtasstring = json }
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }

        public ResponseAssignFeeStructureBO DiscountApproverAddGetUpdate(AssignFeeStructureBO objMultipleDeleteAssignFeeStructureBO)
        {
            ResponseAssignFeeStructureBO response = new ResponseAssignFeeStructureBO();

            try
            {
                DataSet dsAssignFeeStructureBO = new DataSet();
                DataTable dtbl;
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds1 = new DataSet();
                // Reuses the same table label as the bulk-delete method; the label only names the
                // result table.
                string[] tblname = { "Multiple Delete FEE STRUCTURE" };
                SpParameters sparam = new SpParameters(RdbmsType.SqlServer);

                // Prepare datatable for table type
                DataTable dt = new DataTable();
                dt.Columns.Add("StaffId", typeof(int));
                dt.Columns.Add("AppAccessId", typeof(int));
                // Amount columns are decimal, so the values below keep their fractional part
                // instead of being cast to int.
                dt.Columns.Add("FromAmount", typeof(decimal));
                dt.Columns.Add("ToAmount", typeof(decimal));
                // Add rows
                foreach (DiscountApproverList obj in objMultipleDeleteAssignFeeStructureBO.DiscountAccessList)
                {
                    // GetDecimalOrDefault turns a null amount into 0m, and a value such as 1500.50
                    // goes in as 1500.50. Null staff or access ids become 0.
                    dt.Rows.Add(GetIntOrDefault(obj.StaffId, 0), GetIntOrDefault(obj.AppAccessId, 0), GetDecimalOrDefault(obj.FromAmount), GetDecimalOrDefault(obj.ToAmount)
                    );
                }


                // Add input parameters
                sparam.AddSQL("@DiscountAccessList", SqlDbType.Structured, dt, ParameterDirection.Input);
                sparam.Add("@ACTION", DbType.String, objMultipleDeleteAssignFeeStructureBO.Action, ParameterDirection.Input);

                sparam.Add("@BranchID", DbType.Int32, objMultipleDeleteAssignFeeStructureBO.BranchId, ParameterDirection.Input);
                sparam.Add("@CreatedBy", DbType.Int32, objMultipleDeleteAssignFeeStructureBO.CreatedBy, ParameterDirection.Input);
                sparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sparam.Add("@Id", DbType.Int32, objMultipleDeleteAssignFeeStructureBO.Id, ParameterDirection.Input);
                // The CreatedBy value is sent again as @ModifiedBy, so the same user is recorded
                // for both.
                sparam.Add("@ModifiedBy", DbType.Int32, objMultipleDeleteAssignFeeStructureBO.CreatedBy, ParameterDirection.Input);
                // The scalar range is passed as given, separate from the per-row amounts in the
                // table.
                sparam.Add("@FromAmount", DbType.Decimal, objMultipleDeleteAssignFeeStructureBO.FromAmount, ParameterDirection.Input);
                sparam.Add("@ToAmount", DbType.Decimal, objMultipleDeleteAssignFeeStructureBO.ToAmount, ParameterDirection.Input);


                sparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result table and output codes are handled the same way as in the other
                // JSON-returning methods.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_DiscountApprovalManage]", ds1, tblname, sparam);

                string Rcode1 = Convert.ToString(sparam.GetOutputParamValue("@Rcode"));
                string Rmessage1 = Convert.ToString(sparam.GetOutputParamValue("@Rmessage"));


                //convert dataset to json string
                string json = ds1.Tables.Count > 0 && ds1.Tables[0].Rows.Count > 0
                    ? JsonConvert.SerializeObject(ds1.Tables[0])
                    : string.Empty;
                response.responseCode = Rcode1;
                response.responseMessage = Rmessage1;
                response.RecordCount = ds1.Tables.Count > 0 ? ds1.Tables[0].Rows.Count : 0;
                response.responseObject = new List<AssignFeeStructureBO>
                {
                    new AssignFeeStructureBO { dtasstring = json }
                };
            }
            catch (Exception ex)
            {
                // On failure only the code and message are set, and responseObject stays at its
                // default.
                StackTrace stackTrace = new StackTrace();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }

            return response;
        }
    }
}
