/*
 * Provides two calls to stored procedures with small helpers for procedure parameters and result
 * rows. GetInventoryStudentBalance2 sends branch, class and section to dbo.InventoryStudentBalance
 * and returns the first result table as one JSON string. ModifyBill sends a bill action to
 * [Fee].[ModifyInventoryBill], with blank text and missing numbers turned into NULL or 0 first. It
 * returns the result rows as a JSON string, or "[]" when there are none. Both methods read the
 * connection string from the application-level "Setting" table. Both report exceptions as response
 * code "0" rather than throwing.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.StockInventory.BO;
using Newtonsoft.Json;   // <-- REQUIRED for JSON serialization

namespace BusinessLayer.StockInventory.API
{
    public class InventoryStudentBalance
    {
        /// <summary>
        /// Backing field for _getInstance; holds the single instance once it has been created.
        /// </summary>
        private static InventoryStudentBalance objectInventoryStudentBalance;

        #region SingletonInstance
        /// <summary>
        /// Creates the instance on the first read and returns the same object on every later read.
        /// </summary>
        public static InventoryStudentBalance _getInstance
        {
            get
            {
                if (objectInventoryStudentBalance == null)
                {
                    objectInventoryStudentBalance = new InventoryStudentBalance();
                }
                return objectInventoryStudentBalance;
            }
        }
        #endregion SingletonInstance
        #region SqlParameterHelpers
        // Converts a string date to DB NULL if blank
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // Null, "" and all-whitespace input all give DBNull.
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;
            DateTime dt;
            // Parsing is exact and uses the invariant culture. With the default format, only
            // two-digit day, two-digit month and four-digit year joined by hyphens are accepted. A
            // value such as "5-3-24" fails the parse.
            if (DateTime.TryParseExact(dateStr, inputFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out dt))
            {
                // Only date, no time
                return dt.ToString("yyyy-MM-dd");
            }
            // Text that does not match the format also becomes DBNull, so a bad date reaches the
            // database as NULL rather than raising an error.
            return DBNull.Value;
        }

        // Converts a string to DB NULL if blank
        private object GetStringOrDbNull(string value)
        {
            // Whitespace-only text counts as blank: "  " is sent as DBNull, while " A " is sent
            // unchanged with its spaces.
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        // Converts int? to int (or default), can use 0 as default
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            // A null int? gives defaultValue, 0 unless one is passed. The result is returned boxed
            // as object for the parameter list.
            return value.GetValueOrDefault(defaultValue);
        }
        #endregion SqlParameterHelpers
        #region GetStudentBalanceout
        /// <summary>
        /// Returns "" when the row's table has no such column or the value is DBNull. Otherwise the
        /// value is converted to text.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {

            // The column check comes first, so an absent column returns "" without the indexer
            // throwing.
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return string.Empty;
            return Convert.ToString(dr[columnName]);
        }

        /// <summary>
        /// Returns 0 for an absent column or DBNull. A non-numeric value still makes
        /// Convert.ToInt32 throw.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
                return 0;
            return Convert.ToInt32(dr[columnName]);
        }

        /// <summary>
        /// Null and DBNull both give 0m. Other values go through Convert.ToDecimal, which throws on
        /// text it cannot parse.
        /// </summary>
        public decimal GetDecimalOrDefault(object value)
        {
            if (value == null || value == DBNull.Value)
                return 0m;
            return Convert.ToDecimal(value);
        }      

        /// <summary>
        /// Returns the first result table serialised by Json.NET into one string, placed in
        /// dtasstring of a single InventoryStudentBalanceBO inside responseObject.
        /// </summary>
        public ResponseInventoryStudentBalanceBO GetInventoryStudentBalance2(InventoryStudentBalanceBO objInventoryStudentBalanceBO)
        {
            ResponseInventoryStudentBalanceBO response = new ResponseInventoryStudentBalanceBO();
            string jsonResult = string.Empty;
            try
            {
                DataSet dtout = new DataSet();
                System.Collections.Hashtable appSetting = new System.Collections.Hashtable();
                // A missing "Setting" entry makes this line throw; the catch block then returns
                // code "0".
                string ConnString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor objCmdExecutor = new dal.CommandExecutor(ConnString, true);

                string[] tableNames = { "InventoryStudentBalance" };
                dal.SpParameters objcol = new dal.SpParameters(dal.RdbmsType.SqlServer);

                objcol.Add("@BranchId", DbType.Int32, objInventoryStudentBalanceBO.BranchId, ParameterDirection.Input);
                objcol.Add("@ClassId", DbType.Int32, objInventoryStudentBalanceBO.ClassId, ParameterDirection.Input);
                // The request's SectionId is sent under the parameter name @SecId.
                objcol.Add("@SecId", DbType.Int32, objInventoryStudentBalanceBO.SectionId, ParameterDirection.Input);
                objcol.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objcol.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // Fills dtout with the procedure's result sets under the name
                // "InventoryStudentBalance".
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.InventoryStudentBalance", dtout, tableNames, objcol);

                // Output values are read only after the procedure has run. Convert.ToString gives
                // "" for a null value.
                string RCode = Convert.ToString(objcol.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objcol.GetOutputParamValue("@Rmessage"));

                // dtout is created in this method, so this branch is taken. A procedure that
                // returns no table makes Tables[0] throw, which ends in the catch block.
                if (dtout != null)
                {
                    // With zero rows, jsonResult stays string.Empty, not "[]".
                    if (dtout.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects, one per row, keyed
                        // by column name.
                        jsonResult = JsonConvert.SerializeObject(dtout.Tables[0]);
                    }

                    // The JSON string is wrapped in a one-element list so responseObject keeps its
                    // list shape.
                    List<InventoryStudentBalanceBO> objWrapper = new List<InventoryStudentBalanceBO>();
                    objWrapper.Add(new InventoryStudentBalanceBO
                    {
                        dtasstring = jsonResult
                    });

                    response.responseCode = RCode;
                    // RecordCount matches the row count, so it is 0 exactly when dtasstring is
                    // empty.
                    response.RecordCount = dtout.Tables[0].Rows.Count;
                    response.responseObject = objWrapper;
                    response.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject stays unset on failure, unlike ModifyBill, which sets "[]".
                response.responseCode = "0";
                response.RecordCount = 0;
                response.responseMessage = ex.Message;
            }
            return response;
        }
        #endregion GetStudentBalanceout

        #region ModifyBill
        /// <summary>
        /// Sends one bill action and returns the procedure's codes plus its first result table as a
        /// JSON string in responseObject. When there are no rows, or an exception occurs,
        /// responseObject is "[]".
        /// </summary>
        public ResponseInventoryBillBO ModifyBill(InventoryStudentBalanceBO objInventoryStudentBalanceBO)
        {
            string jsonString = JsonConvert.SerializeObject(objInventoryStudentBalanceBO);
            string jsonResult = string.Empty;
            ResponseInventoryBillBO objResponseInventoryBillBO = new ResponseInventoryBillBO();
            try
            {
                System.Collections.Hashtable appSetting = new System.Collections.Hashtable();
                string ConnString = (string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                dal.CommandExecutor objCmdExecutor = new dal.CommandExecutor(ConnString, true);
                DataSet dtout = new DataSet();
                // The result set is filled under the name "Table1" and read back below by index 0.
                string[] tableNames = { "Table1" };
                dal.SpParameters objcol = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Action and BranchId are passed as given, with no conversion to NULL or a
                // default.
                objcol.Add("@Action", DbType.String, objInventoryStudentBalanceBO.Action, ParameterDirection.Input);
                objcol.Add("@BranchId", DbType.Int32, objInventoryStudentBalanceBO.BranchId, ParameterDirection.Input);
                // A null BillNo is sent as 0 through GetIntOrDefault. For example, a request
                // without a bill number reaches the procedure with @BillNo 0.
                objcol.Add("@BillNo", DbType.Int32, GetIntOrDefault(objInventoryStudentBalanceBO.BillNo), ParameterDirection.Input);
                // BillDate is sent as the caller's text, without the date or NULL conversion that
                // the helpers apply to other fields.
                objcol.Add("@BillDate", DbType.String, objInventoryStudentBalanceBO.BillDate, ParameterDirection.Input);
                // Blank PaymentMode and Remarks reach the procedure as NULL rather than as empty
                // strings.
                objcol.Add("@PaymentMode", DbType.String, GetStringOrDbNull(objInventoryStudentBalanceBO.PaymentMode), ParameterDirection.Input);
                objcol.Add("@Remarks", DbType.String, GetStringOrDbNull(objInventoryStudentBalanceBO.Remarks), ParameterDirection.Input);
                objcol.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objInventoryStudentBalanceBO.CreatedBy), ParameterDirection.Input);
                objcol.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objcol.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objcol.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                // The schema-qualified procedure name is written in square brackets.
                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[ModifyInventoryBill]", dtout, tableNames, objcol);

                // The codes are set before the rows are checked, so they are returned even when
                // there are no rows.
                objResponseInventoryBillBO.responseCode = Convert.ToString(objcol.GetOutputParamValue("@Rcode"));
                objResponseInventoryBillBO.responseMessage = Convert.ToString(objcol.GetOutputParamValue("@Rmessage"));

                // This check covers a missing table as well as an empty one, so neither case
                // throws. Both give RecordCount 0 and "[]".
                if (dtout != null && dtout.Tables.Count > 0 && dtout.Tables[0].Rows.Count > 0)
                {
                    // Formatting.None writes the JSON on a single line with no indentation.
                    jsonResult = JsonConvert.SerializeObject(dtout.Tables[0], Formatting.None);
                    objResponseInventoryBillBO.RecordCount = dtout.Tables[0].Rows.Count;
                    objResponseInventoryBillBO.responseObject = jsonResult;
                }
                else
                {
                    // "[]" gives callers a parseable empty JSON array rather than an empty string.
                    objResponseInventoryBillBO.RecordCount = 0;
                    objResponseInventoryBillBO.responseObject = "[]";
                }
            }
            catch (Exception ex)
            {
                // Every output field is reset, so a failed call returns code "0", the exception
                // text, and "[]" in both dtasstring and responseObject.
                objResponseInventoryBillBO.responseCode = "0";
                objResponseInventoryBillBO.responseMessage = ex.Message;
                objResponseInventoryBillBO.dtasstring = "[]";
                objResponseInventoryBillBO.responseObject = "[]";
                objResponseInventoryBillBO.RecordCount = 0;
            }
            return objResponseInventoryBillBO;
        }
        #endregion ModifyBill
    }
}
