/*
 * Serves fee-balance and notification data by running SQL Server stored procedures and packing
 * each result into a ResponseFeeBalanceSMSBO. Every method follows the same path: it reads the
 * connection string from the application-level Setting table, builds an SpParameters set from the
 * request object, and runs the procedure through CommandExecutor into a DataSet. It then reads the
 * @Rcode and @Rmessage output values. The first two methods map each row of the first result table
 * into a FeeBalanceSMSBO, while the two report methods serialize whole tables to JSON strings
 * carried in a single FeeBalanceSMSBO. No exception escapes: any failure becomes a response with
 * code "0", zero records and the exception message.
 */
using System;
using System.Collections.Generic;
using dal;
using System.Data;
using System.Web.UI;
using System.Configuration;
using System.Web.UI.WebControls;
using System.Web;
using BusinessLayer.GALMEVIO.BO;
using System.Globalization;
using System.Data.SqlClient;
using System.Collections;
using Newtonsoft.Json;
using BusinessLayer.GALMEVIO.API;
using System.Net.Http;
using System.Net.Http.Headers;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Each method builds its own command, parameters and dataset, so the methods need no call
    /// order and share no data apart from objFeeBalanceSMSBOList.
    /// </summary>
    public class FeeBalanceSMS
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the getter first runs.
        /// </summary>
        private static FeeBalanceSMS feeBalanceSMS;
        public static FeeBalanceSMS _getInstance
        {
            get
            {
                // Creates the object on first access and returns that same object on every later
                // access, so objFeeBalanceSMSBOList belongs to every caller that goes through this
                // property.
                if (feeBalanceSMS == null)
                {
                    feeBalanceSMS = new FeeBalanceSMS();
                }
                return feeBalanceSMS;
            }
        }
        /// <summary>
        /// Only the two report methods write this property, and each just replaces it with an empty
        /// list; the first two methods keep their row lists in locals of the same name.
        /// </summary>
        public List<FeeBalanceSMSBO> objFeeBalanceSMSBOList { get; set; }
        /// <summary>
        /// Runs [Fee].[FeeBalance_30nov] with the branch, school, class, section, month-order range
        /// and action from the request and returns one FeeBalanceSMSBO per row of the first result
        /// table. RecordCount equals the number of rows mapped.
        /// </summary>
        public ResponseFeeBalanceSMSBO GetFeeBalanceSMS(FeeBalanceSMSBO objFeeBalanceSMSBO)
        {
            ResponseFeeBalanceSMSBO objResponseFeeBalanceSMSBO = new ResponseFeeBalanceSMSBO();
            try
            {
                Hashtable hschool = new Hashtable();
                // The connection string is read from a Hashtable stored under "Setting" in the
                // ASP.NET application state. Outside a web request HttpContext.Current is null, so
                // this throws, and the catch block turns that into a code "0" response.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The single name is handed to ExecuteDataSet with the dataset; the code below
                // reads the result only by index, as Tables[0].
                string[] TableName = { "Appraisal Form" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Each request value is passed as given, with no range or null check here; the
                // stored procedure decides what a zero or out-of-order month range means.
                parameters.Add("@BranchId", DbType.Int32, objFeeBalanceSMSBO.BranchId, ParameterDirection.Input);

                parameters.Add("@SchoolId", DbType.Int32, objFeeBalanceSMSBO.SchoolId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objFeeBalanceSMSBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SecId", DbType.Int32, objFeeBalanceSMSBO.SecId, ParameterDirection.Input);
                parameters.Add("@MonthOrderFrom", DbType.Int32, objFeeBalanceSMSBO.MonthOrderFrom, ParameterDirection.Input);
                parameters.Add("@MonthOrderTo", DbType.Int32, objFeeBalanceSMSBO.MonthOrderTo, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objFeeBalanceSMSBO.Action, ParameterDirection.Input);
                // The two output parameters are seeded with 0 and an empty string and read back
                // only after the procedure has run.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[FeeBalance_30nov]", ds, TableName, parameters);
                // Convert.ToString turns the boxed output value into text, so a code of 1 comes
                // back as "1" and a null value as an empty string.
                string ReturnCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // The list is built fresh on every call and kept in a local variable, so calls
                // sharing the _getInstance object each fill and return their own list.
                List<FeeBalanceSMSBO> objFeeBalanceSMSBOList = new List<FeeBalanceSMSBO>();
                if (ds != null)
                {
                    // A dataset with an empty first table takes the else branch, so the caller
                    // gets the procedure's message but no list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString returns an empty string for a DBNull column, but
                            // Convert.ToInt32 throws on DBNull, so a row with a null StudentId or
                            // BranchId sends the whole call to the catch block and no rows are
                            // returned.
                            objFeeBalanceSMSBOList.Add(new FeeBalanceSMSBO
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Adm = Convert.ToString(dr["Adm"]),
                                BalanceMonths = Convert.ToString(dr["BalanceMonths"]),
                                BalanceAmts = Convert.ToString(dr["BalanceAmts"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                TotalPaid = Convert.ToString(dr["TotalPaid"]),
                                LastPaidDate = Convert.ToString(dr["LastPaidDate"]),


                            });
                        }
                        // The procedure's return code is copied only on this branch; RecordCount
                        // is the row count of the first table, which equals the list length.
                        objResponseFeeBalanceSMSBO.responseObject = objFeeBalanceSMSBOList;
                        objResponseFeeBalanceSMSBO.responseCode = ReturnCode;
                        objResponseFeeBalanceSMSBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;

                    }
                    else
                    {
                        // On no rows, responseObject and responseCode are not assigned here, so
                        // the caller sees only the message and a zero count.
                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;
                        objResponseFeeBalanceSMSBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure during connection, parameter building, execution or row mapping
                // lands here, and "0" as the code plus the exception text is how callers tell it
                // apart from a procedure result.
                objResponseFeeBalanceSMSBO.responseCode = "0";
                objResponseFeeBalanceSMSBO.RecordCount = 0;
                objResponseFeeBalanceSMSBO.responseMessage = ex.Message;
            }
            return objResponseFeeBalanceSMSBO;
        }
        /// <summary>
        /// Same flow as GetFeeBalanceSMS, but it calls [Fee].[FeeBalanceNotification], sends three
        /// extra inputs, and maps five more columns per row.
        /// </summary>
        public ResponseFeeBalanceSMSBO GetFeeBalanceNotification(FeeBalanceSMSBO objFeeBalanceSMSBO)
        {
            ResponseFeeBalanceSMSBO objResponseFeeBalanceSMSBO = new ResponseFeeBalanceSMSBO();
            try
            {
                Hashtable hschool = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "Appraisal Form" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objFeeBalanceSMSBO.BranchId, ParameterDirection.Input);

                parameters.Add("@SchoolId", DbType.Int32, objFeeBalanceSMSBO.SchoolId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objFeeBalanceSMSBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SecId", DbType.Int32, objFeeBalanceSMSBO.SecId, ParameterDirection.Input);
                parameters.Add("@MonthOrderFrom", DbType.Int32, objFeeBalanceSMSBO.MonthOrderFrom, ParameterDirection.Input);
                parameters.Add("@MonthOrderTo", DbType.Int32, objFeeBalanceSMSBO.MonthOrderTo, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objFeeBalanceSMSBO.Action, ParameterDirection.Input);
                // MobileNo, FeeGroupId and Amount are the inputs this procedure takes on top of
                // those sent by GetFeeBalanceSMS; Amount is sent as a 32-bit integer.
                parameters.Add("@MobileNo", DbType.String, objFeeBalanceSMSBO.MobileNo, ParameterDirection.Input);
                parameters.Add("@FeeGroupId", DbType.Int32, objFeeBalanceSMSBO.FeeGroupId, ParameterDirection.Input);
                parameters.Add("@Amount", DbType.Int32, objFeeBalanceSMSBO.Amount, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[FeeBalanceNotification]", ds, TableName, parameters);
                string ReturnCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<FeeBalanceSMSBO> objFeeBalanceSMSBOList = new List<FeeBalanceSMSBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Beyond the GetFeeBalanceSMS columns, each row must carry Address,
                            // HostelName, Ncodeid, Ncode and RouteName. A missing column throws,
                            // and a null Ncodeid throws in Convert.ToInt32, either way ending in
                            // the catch block.
                            objFeeBalanceSMSBOList.Add(new FeeBalanceSMSBO
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                Class = Convert.ToString(dr["Class"]),
                                Section = Convert.ToString(dr["Section"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Adm = Convert.ToString(dr["Adm"]),
                                BalanceMonths = Convert.ToString(dr["BalanceMonths"]),
                                BalanceAmts = Convert.ToString(dr["BalanceAmts"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                TotalPaid = Convert.ToString(dr["TotalPaid"]),
                                LastPaidDate = Convert.ToString(dr["LastPaidDate"]),
                                Address = Convert.ToString(dr["Address"]),
                                HostelName = Convert.ToString(dr["HostelName"]),
                                Ncodeid = Convert.ToInt32(dr["Ncodeid"]),
                                Ncode = Convert.ToString(dr["Ncode"]),
                                RouteName = Convert.ToString(dr["RouteName"]),
                            });
                        }

                        // responseObject, code, count and message are set together only when at
                        // least one row came back.
                        objResponseFeeBalanceSMSBO.responseObject = objFeeBalanceSMSBOList;
                        objResponseFeeBalanceSMSBO.responseCode = ReturnCode;
                        objResponseFeeBalanceSMSBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;

                    }
                    else
                    {

                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;
                        objResponseFeeBalanceSMSBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in GetFeeBalanceSMS, a failure yields code "0", zero records and the
                // exception message, and responseObject is left unset.
                objResponseFeeBalanceSMSBO.responseCode = "0";
                objResponseFeeBalanceSMSBO.RecordCount = 0;
                objResponseFeeBalanceSMSBO.responseMessage = ex.Message;
            }
            return objResponseFeeBalanceSMSBO;
        }

        /// <summary>
        /// Runs [dbo].[GetNotificationReport] and returns the whole first result table as one JSON
        /// string instead of typed rows, so its columns can vary without changes here.
        /// </summary>
        public ResponseFeeBalanceSMSBO GetNotificationReport(FeeBalanceSMSBO objFeeBalanceSMSBO)
        {
            // Stays empty unless the first table has rows.
            string dtasstring = string.Empty;
            ResponseFeeBalanceSMSBO objResponseFeeBalanceSMSBO = new ResponseFeeBalanceSMSBO();
            try
            {
                Hashtable hschool = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "Appraisal Form" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objFeeBalanceSMSBO.BranchId, ParameterDirection.Input);

                parameters.Add("@ClassId", DbType.Int32, objFeeBalanceSMSBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SecId", DbType.Int32, objFeeBalanceSMSBO.SecId, ParameterDirection.Input);
                // A date given as dd-MM-yyyy text is reordered to yyyy-MM-dd before it is sent, so
                // day 07, month 11 comes out with the year first, then 11, then 07. Text in any
                // other shape, including an empty string, makes ParseExact throw, which ends in
                // the catch block.
                if (objFeeBalanceSMSBO.FromDate != null)
                {
                    DateTime startDate = DateTime.ParseExact(objFeeBalanceSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@FromDate", DbType.String, startDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null FromDate is sent as DBNull, leaving the procedure to treat the lower
                    // bound as open.
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objFeeBalanceSMSBO.ToDate != null)
                {
                    DateTime endDate = DateTime.ParseExact(objFeeBalanceSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@ToDate", DbType.String, endDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // Same rule as FromDate: null becomes DBNull, and any other text must parse as
                    // dd-MM-yyyy.
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                parameters.Add("@Action", DbType.String, objFeeBalanceSMSBO.Action, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure takes no SchoolId here, unlike the two fee-balance procedures.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetNotificationReport]", ds, TableName, parameters);
                string ReturnCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // Replaces the shared instance property with a new empty list; nothing is added to
                // it, and this method's result travels through objsiblingconcdtls instead.
                objFeeBalanceSMSBOList = new List<FeeBalanceSMSBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as a JSON array with one object per
                        // row, keyed by column name.
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);

                        List<FeeBalanceSMSBO> objsiblingconcdtls = new List<FeeBalanceSMSBO>();
                        // The response always holds exactly one FeeBalanceSMSBO whose dtasstring
                        // carries the JSON, while RecordCount still reports the table's row count.
                        objsiblingconcdtls.Add(new FeeBalanceSMSBO
                        {
                            dtasstring = dtasstring
                        });
                        objResponseFeeBalanceSMSBO.responseObject = objsiblingconcdtls;
                        objResponseFeeBalanceSMSBO.responseCode = ReturnCode;
                        objResponseFeeBalanceSMSBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;

                    }
                    else
                    {

                        // On no rows, the caller gets the message and a zero count but no JSON and
                        // no response code.
                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;
                        objResponseFeeBalanceSMSBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseFeeBalanceSMSBO.responseCode = "0";
                objResponseFeeBalanceSMSBO.RecordCount = 0;
                objResponseFeeBalanceSMSBO.responseMessage = ex.Message;
            }
            return objResponseFeeBalanceSMSBO;
        }

        /// <summary>
        /// Works like GetNotificationReport but expects two result tables and returns both as JSON,
        /// the first in dtasstring and the second in dtasstring2.
        /// </summary>
        public ResponseFeeBalanceSMSBO GetNotificatioStatusnReport(FeeBalanceSMSBO objFeeBalanceSMSBO)
        {
            string dtasstring = string.Empty;
            string listasstring = string.Empty;
            ResponseFeeBalanceSMSBO objResponseFeeBalanceSMSBO = new ResponseFeeBalanceSMSBO();
            try
            {
                Hashtable hschool = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Two names are given because this procedure's result is read as two tables,
                // Tables[0] and Tables[1].
                string[] TableName = { "Count", "CountDetails" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objFeeBalanceSMSBO.BranchId, ParameterDirection.Input);

                parameters.Add("@ClassId", DbType.Int32, objFeeBalanceSMSBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SecId", DbType.Int32, objFeeBalanceSMSBO.SecId, ParameterDirection.Input);
                // Same date handling as GetNotificationReport: dd-MM-yyyy text is reordered to
                // yyyy-MM-dd, and null is sent as DBNull.
                if (objFeeBalanceSMSBO.FromDate != null)
                {
                    DateTime startDate = DateTime.ParseExact(objFeeBalanceSMSBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@FromDate", DbType.String, startDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objFeeBalanceSMSBO.ToDate != null)
                {
                    DateTime endDate = DateTime.ParseExact(objFeeBalanceSMSBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@ToDate", DbType.String, endDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                parameters.Add("@Action", DbType.String, objFeeBalanceSMSBO.Action, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetNotificationStatusReport]", ds, TableName, parameters);
                string ReturnCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // As in GetNotificationReport, the shared property is reset to an empty list that
                // nothing fills.
                objFeeBalanceSMSBOList = new List<FeeBalanceSMSBO>();
                if (ds != null)
                {
                    // Only the first table decides whether there is a result; when it is empty,
                    // the second table is not read at all.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        dtasstring = JsonConvert.SerializeObject(ds.Tables[0]);
                        // An empty second table leaves listasstring as an empty string, so
                        // dtasstring2 is "" instead of "[]".
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            listasstring = JsonConvert.SerializeObject(ds.Tables[1]);
                        }
                        List<FeeBalanceSMSBO> objsiblingconcdtls = new List<FeeBalanceSMSBO>();
                        objsiblingconcdtls.Add(new FeeBalanceSMSBO
                        {
                            dtasstring = dtasstring,
                            dtasstring2 = listasstring
                        });
                        objResponseFeeBalanceSMSBO.responseObject = objsiblingconcdtls;
                        objResponseFeeBalanceSMSBO.responseCode = ReturnCode;
                        // The count adds the rows of both tables, so 3 summary rows and 10 detail
                        // rows report 13, which is not the number of items in responseObject
                        // (always one).
                        objResponseFeeBalanceSMSBO.RecordCount = ds.Tables[0].Rows.Count+ds.Tables[1].Rows.Count;
                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;

                    }
                    else
                    {

                        // As in the other methods, an empty first table yields only the message
                        // and a zero count.
                        objResponseFeeBalanceSMSBO.responseMessage = ReturnMessage;
                        objResponseFeeBalanceSMSBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors from the date inputs also end here, so a badly formatted date comes
                // back as code "0" with the FormatException message.
                objResponseFeeBalanceSMSBO.responseCode = "0";
                objResponseFeeBalanceSMSBO.RecordCount = 0;
                objResponseFeeBalanceSMSBO.responseMessage = ex.Message;
            }
            return objResponseFeeBalanceSMSBO;
        }
    }
}
