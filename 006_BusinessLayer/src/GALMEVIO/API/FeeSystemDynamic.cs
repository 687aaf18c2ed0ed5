/*
 * Wraps SQL Server stored procedures for fee setup and fee reporting behind one lazily created
 * shared instance. Each public operation follows the same path. It reads the connection string
 * from the application's "Setting" hashtable and fills an SpParameters set, using the small
 * null-to-default helpers for optional values. It then runs the procedure through CommandExecutor
 * into a DataSet and copies the @Rcode and @Rmessage output values onto a
 * ResponseFeeSystemDynamic. Result tables come back as JSON text in the JsonData fields, not as
 * typed objects. Any exception becomes a response with code "0" and the exception message, so
 * callers check the code instead of catching.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Data;
using System.Data.SqlClient;
using dal;
using Newtonsoft.Json;
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;



namespace BusinessLayer.GALMEVIO.API
{
    public class FeeSystemDynamic
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until that property is first read, and
        /// every later caller gets the same object.
        /// </summary>
        private static FeeSystemDynamic feeSystemDynamic;
        #region Instance

        #region   Instance of FeeSystemDynamic

        public static FeeSystemDynamic _getInstance
        {
            get
            {
                // The instance is built on first access and reused afterwards; the class has no
                // instance fields, so each method works only from its argument and its locals.
                if (feeSystemDynamic == null)
                {
                    feeSystemDynamic = new FeeSystemDynamic();
                }
                return feeSystemDynamic;
            }
        }

        #endregion
        #endregion
        /// <summary>
        /// Turns user-entered date text into a yyyy-MM-dd string for SQL, or DBNull when the text
        /// is blank or fits none of the accepted formats. All patterns use the invariant culture,
        /// so month abbreviations such as "Jan" parse the same on any server. Example: text in
        /// dd/MM/yyyy form comes back reordered as year-month-day, while text like "tomorrow"
        /// yields DBNull.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            // TryParseExact accepts the text if it fits any one of these patterns; the caller's
            // inputFormat is placed first, and the fixed list covers dash, slash, ISO-style and
            // month-name layouts.
            string[] formats = new string[]
            {
        inputFormat,                 // 👈 USER GIVEN FORMAT
        "dd-MM-yyyy",
        "dd/MM/yyyy",
        "yyyy-MM-dd",
        "yyyy/MM/dd",
        "dd MMM yyyy",
        "d MMM yyyy",
        "dd-MMM-yyyy",
        "d-MMM-yyyy"
            };

            DateTime parsedDate;

            // Trim plus AllowWhiteSpaces lets stray spaces pass; TryParseExact never throws on bad
            // text, it just returns false and the method falls through to DBNull.
            if (DateTime.TryParseExact(
                    dateStr.Trim(),
                    formats,
                    System.Globalization.CultureInfo.InvariantCulture,
                    System.Globalization.DateTimeStyles.AllowWhiteSpaces,
                    out parsedDate))
            {
                // The result is returned as a string, not a DateTime, so the caller passes text in
                // year-month-day order.
                return parsedDate.ToString("yyyy-MM-dd"); // SQL SAFE FORMAT
            }

            return DBNull.Value; // ❌ invalid → store NULL
        }
        /// <summary>
        /// Blank or whitespace-only text becomes DBNull so the procedure receives NULL instead of
        /// an empty string; any other text is passed unchanged, including surrounding spaces.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }
        /// <summary>
        /// Supplies 0, or the given default, for a missing nullable int, so optional ids reach the
        /// procedure as 0 rather than NULL. Example: ClassId null is sent as 0, ClassId 12 as 12.
        /// </summary>
        private  object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }
        /// <summary>
        /// Reads a column as text without throwing when the column is absent from the row's table
        /// or holds DBNull; both cases give an empty string. Being static, it needs no instance.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) ||
                dr[columnName] == DBNull.Value)
                return string.Empty;

            return Convert.ToString(dr[columnName]);
        }
        /// <summary>
        /// Same guards as GetString but yields 0 for a missing column or DBNull; any other value
        /// goes through Convert.ToInt32, so a stored "12" gives 12.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) ||
                dr[columnName] == DBNull.Value)
                return 0;

            return Convert.ToInt32(dr[columnName]);
        }
        /// <summary>
        /// Maps null and DBNull to 0m; anything else goes through Convert.ToDecimal.
        /// </summary>
        public decimal GetDecimalOrDefault(object value)
        {
            if (value == null || value == DBNull.Value)
                return decimal.Zero;

            return Convert.ToDecimal(value);
        }
        #region FeeHeadCombine
        /// <summary>
        /// Runs [Fee].[GetInsertUpdateFeeHeadCombin] for whatever operation Action names; the same
        /// parameter set is sent for every action, and the procedure uses the fields it needs.
        /// FeeIds travels as a single string, so the caller must join any list of fee ids in the
        /// form the procedure expects.
        /// </summary>
        public ResponseFeeSystemDynamic GetInsertUpdateFeeHeadCombin(FeeSystemDynamicList objFeeHeadCombine)
        {
            ResponseFeeSystemDynamic response = new ResponseFeeSystemDynamic();
            try
            {
                DataSet ds = new DataSet();
                // The connection string comes from the "Setting" hashtable in Application state,
                // so this needs a live ASP.NET request where HttpContext.Current is set; without
                // one, the access throws and the catch reports it.
                CommandExecutor cmdExecutor = new CommandExecutor(
                    (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"],
                    true);

                // Name given to the first result table in the DataSet.
                string[] sTable = new string[1] { "FeeHeadCombine" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@Action", DbType.String, objFeeHeadCombine.Action, ParameterDirection.Input);
                spParam.Add("@CombineHeadId", DbType.Int32, GetIntOrDefault(objFeeHeadCombine.CombineHeadId), ParameterDirection.Input);
                // BranchId is passed as is, unlike the nullable ids wrapped by GetIntOrDefault.
                spParam.Add("@BranchId", DbType.Int32, objFeeHeadCombine.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, GetIntOrDefault(objFeeHeadCombine.ClassId), ParameterDirection.Input);

                spParam.Add("@CombineHeadName", DbType.String, GetStringOrDbNull(objFeeHeadCombine.CombineHeadName), ParameterDirection.Input);

                spParam.Add("@FeeIds", DbType.String, GetStringOrDbNull(objFeeHeadCombine.FeeIds), ParameterDirection.Input);

                spParam.Add("@IsActive", DbType.Int32, GetIntOrDefault(objFeeHeadCombine.IsActive), ParameterDirection.Input);
                // The procedure's @UserId is filled from CreatedBy on the request object.
                spParam.Add("@UserId", DbType.Int32, GetIntOrDefault(objFeeHeadCombine.CreatedBy), ParameterDirection.Input);
                spParam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Output parameters; their values are read back only after ExecuteDataSet returns.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(
                    CommandType.StoredProcedure,
                    "[Fee].[GetInsertUpdateFeeHeadCombin]",
                    ds,
                    sTable,
                    spParam);

                // Convert.ToString turns a null or DBNull output into an empty string, so a
                // procedure that never sets @Rcode yields "" here, not "0".
                string rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                string jsonData = string.Empty;
                // JsonData stays an empty string when the procedure returns no table or no rows;
                // with rows, Json.NET serializes the whole table as an array of objects keyed by
                // column name.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    jsonData = JsonConvert.SerializeObject(ds.Tables[0]);
                }

                response.responseCode = rCode;
                response.responseMessage = rMessage;
                // RecordCount is the row count of the first table only, or 0 when no table came
                // back.
                response.RecordCount = ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null ? ds.Tables[0].Rows.Count : 0;

                // A successful call always carries one wrapper item whose only payload is the JSON
                // string.
                response.responseObject = new List<FeeSystemDynamicList>
        {
            new FeeSystemDynamicList
            {
                JsonData = jsonData
            }
        };
            }
            catch (Exception ex)
            {
                // On any exception the code is "0" and responseObject is null, so callers must
                // check for null before reading JsonData.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                response.RecordCount = 0;
            }
            return response;
        }
        #endregion

        #region FENSALIOInstallmentMapping
        /// <summary>
        /// Same flow as GetInsertUpdateFeeHeadCombin, run against
        /// [Fee].[GetInsertUpdateFENSALIOInstallmentMapping]; it adds month id, month name and
        /// display name, and sends CreatedBy and UpdatedBy separately.
        /// </summary>
        public ResponseFeeSystemDynamic GetInsertUpdateFENSALIOInstallmentMapping(FeeSystemDynamicList objFENSALIOInstallmentMapping)
        {
            ResponseFeeSystemDynamic response = new ResponseFeeSystemDynamic();
            try
            {
                DataSet ds = new DataSet();
                CommandExecutor cmdExecutor = new CommandExecutor(
                    (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"],
                    true);

                string[] sTable = new string[1] { "FENSALIOInstallmentMapping" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objFENSALIOInstallmentMapping.Action, ParameterDirection.Input);
                // @Id is filled from the request's CombineHeadId property.
                spParam.Add("@Id", DbType.Int32, GetIntOrDefault(objFENSALIOInstallmentMapping.CombineHeadId), ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objFENSALIOInstallmentMapping.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, GetIntOrDefault(objFENSALIOInstallmentMapping.ClassId), ParameterDirection.Input);
                spParam.Add("@MonthId", DbType.Int32, GetIntOrDefault(objFENSALIOInstallmentMapping.MonthId), ParameterDirection.Input);
                spParam.Add("@MonthName", DbType.String, GetStringOrDbNull(objFENSALIOInstallmentMapping.MonthName), ParameterDirection.Input);
                // The procedure's @InstallmentDisplayName comes from DisplayName.
                spParam.Add("@InstallmentDisplayName", DbType.String, GetStringOrDbNull(objFENSALIOInstallmentMapping.DisplayName), ParameterDirection.Input);
                spParam.Add("@IsActive", DbType.Int32, GetIntOrDefault(objFENSALIOInstallmentMapping.IsActive), ParameterDirection.Input);
                spParam.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objFENSALIOInstallmentMapping.CreatedBy), ParameterDirection.Input);

                spParam.Add("@UpdatedBy", DbType.Int32, GetIntOrDefault(objFENSALIOInstallmentMapping.UpdatedBy), ParameterDirection.Input);

                spParam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(
                    CommandType.StoredProcedure,
                    "[Fee].[GetInsertUpdateFENSALIOInstallmentMapping]",
                    ds,
                    sTable,
                    spParam);

                string rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                string jsonData = string.Empty;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    jsonData = JsonConvert.SerializeObject(ds.Tables[0]);
                }

                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.RecordCount = ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null ? ds.Tables[0].Rows.Count : 0;

                response.responseObject = new List<FeeSystemDynamicList>
        {
            new FeeSystemDynamicList
            {
                JsonData = jsonData
            }
        };
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                response.RecordCount = 0;
            }
            return response;
        }
        #endregion

        #region GetStudentPaymentStatusDetails
       
        /// <summary>
        /// Fetches payment and fee data for one student from dbo.GetStudentPaymentStatusDetails.
        /// Its result sets are serialized separately into JsonData, JsonData2 and JsonData3 of a
        /// single wrapper item. A null Studentid is sent as 0.
        /// </summary>
        public ResponseFeeSystemDynamic GetStudentPaymentGetwayReport(FeeSystemDynamicList responseObjData)
        {
            ResponseFeeSystemDynamic response = new ResponseFeeSystemDynamic();
            try
            {
                DataSet ds = new DataSet();
                CommandExecutor cmdExecutor = new CommandExecutor(
                    (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"],
                    true);

                // These names are applied in order to the procedure's result sets, so their
                // positions must match the order in which the procedure returns them.
                string[] sTable = new string[3] { "PaymentGetwayReport", "Studentfees", "Studentfeesdetails" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@StudentId", DbType.String, GetIntOrDefault(responseObjData.Studentid), ParameterDirection.Input);

                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(
                    CommandType.StoredProcedure,
                    "dbo.GetStudentPaymentStatusDetails",
                    ds,
                    sTable,
                    spParam);

                string rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                string jsonData = string.Empty;
                string jsonData2 = string.Empty;
                string jsonData3 = string.Empty;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    jsonData = JsonConvert.SerializeObject(ds.Tables[0]);
                }
                // Tables 1 and 2 feed JsonData2 and JsonData3 by the same rule as table 0: an
                // empty string when the table has no rows.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[1] != null && ds.Tables[1].Rows.Count > 0)
                {
                    jsonData2 = JsonConvert.SerializeObject(ds.Tables[1]);
                }

                if (ds != null && ds.Tables.Count > 0 && ds.Tables[2] != null && ds.Tables[2].Rows.Count > 0)
                {
                    jsonData3 = JsonConvert.SerializeObject(ds.Tables[2]);
                }

                response.responseCode = rCode;
                response.responseMessage = rMessage;
                // RecordCount reflects only the first table; the row counts of the other two are
                // not reported.
                response.RecordCount = ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null ? ds.Tables[0].Rows.Count : 0;

                response.responseObject = new List<FeeSystemDynamicList>
        {
            new FeeSystemDynamicList
            {
                JsonData = jsonData,
                 JsonData2 = jsonData2,
                  JsonData3 = jsonData3
            }
        };
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                response.RecordCount = 0;
            }
            return response;
        }
        #endregion

        #region FeeSaveWithPaidAmount_BulkExcel 
        /// <summary>
        /// Saves fee payments for many students in one call. Each FeeCutDynmic entry becomes a row
        /// of a DataTable, which is passed to fee.FeeSaveWithPaidAmount_BulkExcel as a table-valued
        /// parameter together with the branch id. The procedure's first result set is returned as
        /// JSON.
        /// </summary>
        public ResponseFeeSystemDynamic FeeSaveWithPaidAmount_BulkExcel(FeeSystemDynamicList responseObjData)
        {
            ResponseFeeSystemDynamic response = new ResponseFeeSystemDynamic();
            try
            {
                DataSet ds = new DataSet();
                CommandExecutor cmdExecutor = new CommandExecutor(
                    (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"],
                    true);

                string[] sTable = new string[1] { "StudentStatus" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                DataTable StudentData = new DataTable();

                // Column types and order must line up with the table type the procedure declares
                // for @StudentData, since table-valued rows are matched by position; Rows.Add
                // below also fills columns by position.
                StudentData.Columns.Add("Studentid", typeof(int));
                StudentData.Columns.Add("Discount", typeof(int));
                StudentData.Columns.Add("Feegroup", typeof(int));
                StudentData.Columns.Add("Paid", typeof(int));
                StudentData.Columns.Add("Remarks", typeof(string));


                // A null FeeCutDynmic list makes foreach throw, which ends in the catch with code
                // "0"; an empty list sends a table with no rows.
                foreach (FeeCutDynmic d in responseObjData.FeeCutDynmic)
                {
                    int studentid = d.Studentid;

                    // Missing Discount, Feegroup and Paid become 0 rather than NULL. Example: an
                    // entry with Studentid 15 and everything else null is added as (15, 0, 0, 0,
                    // DBNull).
                    object Discount = GetIntOrDefault(d.Discount);
                    object feegroup = GetIntOrDefault(d.Feegroup);

                    // Blank remarks go in as DBNull, which the string column accepts.
                    object remarks = GetStringOrDbNull(d.Remarks);

                    object paid = GetIntOrDefault(d.Paid);


                    // Argument order matches the column order above: Studentid, Discount,
                    // Feegroup, Paid, Remarks.
                    StudentData.Rows.Add(studentid, Discount, feegroup, paid, remarks);
                }


                // DbType has no table-valued type, so this parameter goes through AddSQL with
                // SqlDbType.Structured instead of Add.
                spParam.AddSQL("@StudentData", SqlDbType.Structured, StudentData, ParameterDirection.Input);
                spParam.Add("@Branchid", DbType.Int32, responseObjData.BranchId, ParameterDirection.Input);


                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(
                    CommandType.StoredProcedure,
                    "fee.FeeSaveWithPaidAmount_BulkExcel",
                    ds,
                    sTable,
                    spParam);

                string rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                string jsonData = string.Empty;
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null && ds.Tables[0].Rows.Count > 0)
                {
                    jsonData = JsonConvert.SerializeObject(ds.Tables[0]);
                }

                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.RecordCount = ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null ? ds.Tables[0].Rows.Count : 0;

                response.responseObject = new List<FeeSystemDynamicList>
        {
            new FeeSystemDynamicList
            {
                JsonData = jsonData
            }
        };
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                response.RecordCount = 0;
            }
            return response;
        }
        #endregion
    }
}
