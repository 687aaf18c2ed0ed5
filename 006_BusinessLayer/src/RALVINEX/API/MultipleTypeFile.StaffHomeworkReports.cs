/*
 * Four report methods run one SQL Server stored procedure each and return its first result table
 * as JSON inside a ResponseMultiTypeFileBO. Each call reads the connection string from the
 * application-level "Setting" hashtable and builds its own parameters from the incoming
 * MultiTypeFileBO. It rewrites the dd-MM-yyyy dates as yyyy-MM-dd text and reads back the @Rcode
 * and @Rmessage output values. The methods share no fields and depend on no call order; they
 * differ only in the procedure name and the filter parameters sent. Any exception inside a method
 * becomes response code "0" carrying the exception message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Data;
using System.Configuration;
using System.Globalization;
using BusinessLayer.RALVINEX.BO;
using System.Collections;
using dal;
using Newtonsoft.Json;

namespace BusinessLayer.RALVINEX.API
{
    public partial class MultipleTypeFile
    {
        #region Homework Status Sent by Staff
        /// <summary>
        /// Runs RALVINEX.StaffHomeworkStatus for one branch, class and section over a date range. The
        /// result table goes back as a single JSON string, not as typed rows.
        /// </summary>
        public ResponseMultiTypeFileBO GetStaffHomeworksent(MultiTypeFileBO objMTF)
        {
            // The response is created before the try so that the catch block can still fill in and
            // return the same object.
            ResponseMultiTypeFileBO response = new ResponseMultiTypeFileBO();
            try
            {
                string StaffHomeworksent = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htResults = new Hashtable();
                // The connection string is looked up on every call through HttpContext.Current.
                // Without a current request context, or without a "Setting" entry, this line
                // throws and the catch returns code "0".
                CommandExecutor ceStudentMaster = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // This single-name array is handed to ExecuteDataSet together with the empty
                // DataSet that receives the procedure's results.
                string[] strStudentMaster = new string[] { "Student Master" };
                SpParameters spStudentMaster = new SpParameters(RdbmsType.SqlServer);
                spStudentMaster.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                spStudentMaster.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                spStudentMaster.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                // ParseExact accepts only two-digit day, two-digit month and four-digit year
                // separated by hyphens. Any other shape, or an impossible day, throws
                // FormatException, which surfaces as code "0" with the parse message. A null date
                // string throws ArgumentNullException in the same way.
                DateTime fromDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // Dates go to the procedure as invariant yyyy-MM-dd text, not as DbType.Date. For
                // example, an input of day 05, month 03 is sent with the year first, then 03, then
                // 05. Nothing here checks that FromDate is on or before ToDate.
                spStudentMaster.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spStudentMaster.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters; the values given here are only
                // initial values, and the procedure sets the real ones.
                spStudentMaster.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudentMaster.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceStudentMaster.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.StaffHomeworkStatus", ds, strStudentMaster, spStudentMaster);
                // The output values are turned into strings, so the success test below is a string
                // comparison against "1".
                string Rcode = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rmessage"));
                // The procedure's code and message are copied onto the response before the row
                // check, so a non-"1" code and its message reach the caller even when no data is
                // attached.
                response.responseCode = Rcode;
                response.responseMessage = Rmessage;
                // Data is attached only when the procedure reports "1" and the first table has at
                // least one row. Otherwise RecordCount and responseObject keep whatever values the
                // new response had.
                if (Rcode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // Newtonsoft serializes a DataTable as a JSON array with one object per row,
                    // keyed by column name, so the caller receives the column layout the procedure
                    // chose.
                    StaffHomeworksent = JsonConvert.SerializeObject(ds.Tables[0]); ;
                    List<MultiTypeFileBO> MAF = new List<MultiTypeFileBO>();
                    // The whole table travels as one string in the dtasstring property of a single
                    // list element. The list therefore has one entry no matter how many rows came
                    // back.
                    MAF.Add(new MultiTypeFileBO { dtasstring = StaffHomeworksent });
                    // RecordCount is the table's row count, not the list length. For example, 12
                    // returned rows give RecordCount 12 and a one-element responseObject.
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = MAF;
                }
            }
            catch(Exception ex)
            {
                // Code "0" marks any exception, from date parsing through execution.
                // responseObject was never assigned on this path because its assignment is the
                // last statement in the try.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            // The method returns a response object in every path, either with procedure results or
            // with the exception details.
            return response;
        }
        #endregion
        #region Homework Status of Gardatix Staff
        /// <summary>
        /// Same flow as GetStaffHomeworksent, but filtered by staff instead of class and section,
        /// through RALVINEX.StaffHomeworkStatusForjiet.
        /// </summary>
        public ResponseMultiTypeFileBO GetStaffHomeworksentStausForGardatix(MultiTypeFileBO objMTF)
        {
            // The flow matches the first method step for step; only the parameter list and the
            // procedure name differ.
            ResponseMultiTypeFileBO response = new ResponseMultiTypeFileBO();
            try
            {
                string StaffHomeworksentForGardatix = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htResults = new Hashtable();
                CommandExecutor ceStudentMaster = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strStudentMaster = new string[] { "Student Master" };
                SpParameters spStudentMaster = new SpParameters(RdbmsType.SqlServer);
                spStudentMaster.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                // StaffId takes the place of the ClassId and SectionId filters, so this procedure
                // receives four input values and two output values.
                spStudentMaster.Add("@StaffId", DbType.Int32, objMTF.StaffId, ParameterDirection.Input);
                // The same dd-MM-yyyy parse applies, and a malformed date fails before the
                // procedure is ever executed.
                DateTime fromDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spStudentMaster.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spStudentMaster.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spStudentMaster.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudentMaster.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Results land in the same single-table DataSet, and only Tables[0] is read
                // afterwards.
                ceStudentMaster.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.StaffHomeworkStatusForjiet", ds, strStudentMaster, spStudentMaster);
                string Rcode = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rmessage"));
                response.responseCode = Rcode;
                response.responseMessage = Rmessage;
                // The same gate applies here: only the code "1" together with at least one row
                // fills in the data.
                if (Rcode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    StaffHomeworksentForGardatix = JsonConvert.SerializeObject(ds.Tables[0]); ;
                    List<MultiTypeFileBO> MAF = new List<MultiTypeFileBO>();
                    MAF.Add(new MultiTypeFileBO { dtasstring = StaffHomeworksentForGardatix });
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = MAF;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing StaffId value or parse errors, is reported the
                // same way as in the other methods.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
        #endregion
        #region Branch wise Homework Status Sent by Staff
        /// <summary>
        /// Takes the same inputs as GetStaffHomeworksent, including ClassId and SectionId. It calls
        /// RALVINEX.BranchwiseStaffHomeworkStatusforjiet instead.
        /// </summary>
        public ResponseMultiTypeFileBO GetBrancWiseStaffHomeworksentStatus(MultiTypeFileBO objMTF)
        {
            // The flow and parameter list are identical to GetStaffHomeworksent; only the
            // procedure name passed to ExecuteDataSet differs.
            ResponseMultiTypeFileBO response = new ResponseMultiTypeFileBO();
            try
            {
                string StaffHomeworksentStatusForGardatix = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htResults = new Hashtable();
                CommandExecutor ceStudentMaster = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strStudentMaster = new string[] { "Student Master" };
                SpParameters spStudentMaster = new SpParameters(RdbmsType.SqlServer);
                // BranchId, ClassId and SectionId are sent as Int32 exactly as in the first
                // method.
                spStudentMaster.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                spStudentMaster.Add("@ClassId", DbType.Int32, objMTF.ClassId, ParameterDirection.Input);
                spStudentMaster.Add("@SectionId", DbType.Int32, objMTF.SectionId, ParameterDirection.Input);
                DateTime fromDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spStudentMaster.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spStudentMaster.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spStudentMaster.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudentMaster.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name differs from the first method, so any change to its
                // parameters must match this procedure's signature.
                ceStudentMaster.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.BranchwiseStaffHomeworkStatusforjiet", ds, strStudentMaster, spStudentMaster);
                string Rcode = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rmessage"));
                response.responseCode = Rcode;
                response.responseMessage = Rmessage;
                // Only the first result table is serialized; any further tables the procedure
                // returns are ignored.
                if (Rcode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    StaffHomeworksentStatusForGardatix = JsonConvert.SerializeObject(ds.Tables[0]); ;
                    List<MultiTypeFileBO> MAF = new List<MultiTypeFileBO>();
                    MAF.Add(new MultiTypeFileBO { dtasstring = StaffHomeworksentStatusForGardatix });
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = MAF;
                }
            }
            catch (Exception ex)
            {
                // The exception message is passed through unchanged as responseMessage.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
        #endregion
        #region Staff Monthly report for Gardatix
        /// <summary>
        /// Calls examptc.GetStaffMonthlyReportForGardatix, in a different schema from the other
        /// three reports. It also takes an Action string.
        /// </summary>
        public ResponseMultiTypeFileBO GetStaffMonthlyReportForGardatix(MultiTypeFileBO objMTF)
        {
            // The flow matches the other three methods apart from the extra @Action input and the
            // schema of the procedure it calls.
            ResponseMultiTypeFileBO response = new ResponseMultiTypeFileBO();
            try
            {
                string StaffMonthlyAttendanceDatewise = string.Empty;
                DataSet ds = new DataSet();
                Hashtable htResults = new Hashtable();
                CommandExecutor ceStudentMaster = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strStudentMaster = new string[] { "Student Master" };
                SpParameters spStudentMaster = new SpParameters(RdbmsType.SqlServer);
                // @Action is added first and passed as a string exactly as received; how each
                // Action value changes the result is decided inside the procedure.
                spStudentMaster.Add("@Action", DbType.String, objMTF.Action, ParameterDirection.Input);
                spStudentMaster.Add("@BranchId", DbType.Int32, objMTF.BranchId, ParameterDirection.Input);
                // Like the Gardatix status report, this one filters by StaffId rather than by
                // class and section.
                spStudentMaster.Add("@StaffId", DbType.Int32, objMTF.StaffId, ParameterDirection.Input);
                DateTime fromDate = DateTime.ParseExact(objMTF.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = DateTime.ParseExact(objMTF.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spStudentMaster.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spStudentMaster.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spStudentMaster.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spStudentMaster.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure belongs to the examptc schema, while the other three methods call
                // RALVINEX procedures, on the same connection string.
                ceStudentMaster.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetStaffMonthlyReportForGardatix", ds, strStudentMaster, spStudentMaster);
                string Rcode = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spStudentMaster.GetOutputParamValue("@Rmessage"));
                response.responseCode = Rcode;
                response.responseMessage = Rmessage;
                // The success test and the single-string JSON packaging are the same as in the
                // other reports.
                if (Rcode == "1" && ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    StaffMonthlyAttendanceDatewise = JsonConvert.SerializeObject(ds.Tables[0]); ;
                    List<MultiTypeFileBO> MAF = new List<MultiTypeFileBO>();
                    MAF.Add(new MultiTypeFileBO { dtasstring = StaffMonthlyAttendanceDatewise });
                    response.RecordCount = ds.Tables[0].Rows.Count;
                    response.responseObject = MAF;
                }
            }
            catch (Exception ex)
            {
                // Code "0" plus the exception message is the only signal a caller gets when
                // parsing or execution throws here.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
        #endregion
    }
}
