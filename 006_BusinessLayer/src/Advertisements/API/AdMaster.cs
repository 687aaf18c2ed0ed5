/*
 * Backs advertisement management, branch assignment of ads, ad and URL click logging, click-count
 * reports, mess attendance saving and quiz winner pop-ups, each through one stored procedure call.
 * Each of the six request methods reads the connection string from the application's "Setting"
 * table and fills an SpParameters list in which @Action picks the inputs sent. It then adds @Rcode
 * and @Rmessage outputs, runs the procedure through CommandExecutor and copies those outputs into
 * a ResponseClass. Rows of the first result table become DTO lists, and the click-count method
 * nests second-table rows under their parent row. Exceptions in these methods are caught and
 * returned as code "0" with the exception text, and every call builds its own command, parameters
 * and DataSet.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.Common;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Net.Http;
using System.Web;
using static BusinessLayer.CommonClass.CommonMethods;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first access creates the object.
        /// </summary>
        static AdMaster admaster;
        List<AdMasterBO> adMasterBOs;
        List<ClickCountOfAdDTO> clickCountofAdsBO;
        List<ClickCountDetail> clickCountDetailBO;
        List<MessAttendanceRecordDTO> messAttendanceRecordDTO;
        List<WinnerPopUp> winnerPopUp;
        /// <summary>
        /// Hands out one shared AdMaster, creating it on first use and returning the same object
        /// afterwards. The request methods keep their data in locals, so callers share the instance
        /// and nothing else.
        /// </summary>
        public static AdMaster _getInstance
        {
            get
            {
                if (admaster == null)
                {
                    admaster = new AdMaster();
                }
                return admaster;
            }
        }

        /// <summary>
        /// Turns day-month-year text into the year-month-day text sent to date parameters. Null,
        /// blank or non-matching input gives DBNull instead of throwing: input already in
        /// yyyy-MM-dd order, or a day 31 in a 30-day month, fails TryParseExact and comes back as
        /// DBNull.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsedDate;
            // InvariantCulture and the exact pattern stop the server's culture from changing how
            // the day and month are read.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                return parsedDate.ToString("yyyy-MM-dd"); // SQL DATE format

            return DBNull.Value;
        }

        /// <summary>
        /// Blank or whitespace-only text is sent as DBNull, so the procedure sees a NULL rather
        /// than an empty string.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// A null int becomes defaultValue (0 unless given), boxed as object to match the other
        /// parameter helpers.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Reads a column that may be absent from the result set: a missing column or a NULL cell
        /// both give an empty string, so callers need no Contains check of their own.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }
        /// <summary>
        /// A missing column or NULL cell gives 0; a present cell holding non-numeric text still
        /// makes Convert.ToInt32 throw.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }

        /// <summary>
        /// Null and DBNull both give 0m; any other value goes through Convert.ToDecimal, which
        /// throws on text that is not a number.
        /// </summary>
        public decimal GetDecimalOrDefault(object value)
        {
            return value != null && value != DBNull.Value ? Convert.ToDecimal(value) : 0m;
        }
        public ResponseClass<AdMasterBO> AddGetUpdateAdForApp(AdMasterBO objAdMasterBO)
        {

            ResponseClass<AdMasterBO> responseClass = new ResponseClass<AdMasterBO>();
            try
            {
                Hashtable _Hash = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // Without a current HttpContext this line throws, and the catch turns that into
                // code "0".
                CommandExecutor _cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Advertisement Master" };
                SpParameters _sp = new SpParameters(DALStrings.RDBMSType);
                _sp.Add("@Action", DbType.String, objAdMasterBO.Action, ParameterDirection.Input);
                // A null Action throws here, inside the try, so the caller gets code "0" with the
                // exception message.
                if (objAdMasterBO.Action.ToLower() == "get" || objAdMasterBO.Action.ToLower() == "deactivate")
                {
                    // get and deactivate never send title, URL or image, so those three are passed
                    // as NULL.
                    _sp.Add("@ImagePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@Url", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@Title", DbType.String, DBNull.Value, ParameterDirection.Input);
                    if (objAdMasterBO.Action.ToLower() == "get")
                    {
                        // get sends both Id and CreatedBy as NULL.
                        _sp.Add("@CreatedBy", DbType.Int64, DBNull.Value, ParameterDirection.Input);
                        _sp.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // deactivate needs the ad's Id and the acting user, taken from the request
                        // object.
                        _sp.Add("@Id", DbType.Int32, objAdMasterBO.Id, ParameterDirection.Input);
                        _sp.Add("@CreatedBy", DbType.Int64, objAdMasterBO.CreatedBy, ParameterDirection.Input);
                    }
                }
                else if (objAdMasterBO.Action.ToLower() == "save" || objAdMasterBO.Action.ToLower() == "update")
                {

                    // save and update send the same five inputs, and Action alone tells the
                    // procedure which one to do.
                    _sp.Add("@Id", DbType.Int32, objAdMasterBO.Id, ParameterDirection.Input);
                    _sp.Add("@Title", DbType.String, objAdMasterBO.Title, ParameterDirection.Input);
                    _sp.Add("@Url", DbType.String, objAdMasterBO.Url, ParameterDirection.Input);
                    _sp.Add("@ImagePath", DbType.String, objAdMasterBO.Image, ParameterDirection.Input);
                    _sp.Add("@CreatedBy", DbType.Int64, objAdMasterBO.CreatedBy, ParameterDirection.Input);
                }
                // Outputs are declared before the call so GetOutputParamValue can read what the
                // procedure set afterwards.
                _sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Adver].[GetSaveUpdateAd]", ds, tableNames, _sp);

                // The code is turned into a string, so success checks elsewhere compare text such
                // as "1", not numbers.
                string rCodeParam = Convert.ToString(_sp.GetOutputParamValue("@Rcode"));
                string rMsgParam = Convert.ToString(_sp.GetOutputParamValue("@Rmessage"));

                // Copied before any row handling: if the procedure returns no result set at all,
                // the response still carries its code and message, with responseObject and
                // recordCount left unset.
                responseClass.responseMessage = rMsgParam;
                responseClass.responseCode = rCodeParam;

                var adMasterBOs = new List<AdMasterBO>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a NULL Id and sends the whole call to the
                            // catch, while Convert.ToString turns a NULL Title, imagepath or Url
                            // into an empty string.
                            adMasterBOs.Add(new AdMasterBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Title = Convert.ToString(dr["Title"]),
                                Image = Convert.ToString(dr["imagepath"]),
                                Url = Convert.ToString(dr["Url"])
                            });
                        }
                        responseClass.responseCode = rCodeParam;
                        // recordCount is the row count of the first table; three ad rows give
                        // recordCount 3.
                        responseClass.recordCount = ds.Tables[0].Rows.Count;
                        responseClass.responseObject = adMasterBOs;
                        responseClass.responseMessage = rMsgParam;
                    }
                    else
                    {
                        // A result table with no rows replaces the procedure's own code and
                        // message with "0" and a fixed text, even when the procedure reported
                        // success.
                        responseClass.responseObject = null;
                        responseClass.responseCode = "0";
                        responseClass.recordCount = 0;
                        responseClass.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                // Any failure ends here, from null Action and bad casts to database errors. The
                // method then returns code "0" and the exception message rather than throwing, so
                // callers must check responseCode.
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }

            return responseClass;
        }

        /// <summary>
        /// Lists, creates, updates or removes branch assignments of an advertisement through
        /// [Adver].[GetAssignedAd]. get selects by AdvId, save takes AdvId, BranchId and a date
        /// range, update takes the assignment Id with new dates, and delete takes only the Id. The
        /// date range must be in dd-MM-yyyy form.
        /// </summary>
        public ResponseClass<AdMasterBO> GetAssignedOrUnassignedAd(AdMasterBO objAdMasterBO)
        {
            ResponseClass<AdMasterBO> responseClass = new ResponseClass<AdMasterBO>();
            try
            {
                Hashtable _Hash = new Hashtable();
                CommandExecutor _cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Advertisement Master" };
                SpParameters _sp = new SpParameters(DALStrings.RDBMSType);
                _sp.Add("@Action", DbType.String, objAdMasterBO.Action, ParameterDirection.Input);
                if (objAdMasterBO.Action.ToLower() == "get")
                {
                    // get filters only by the advertisement, so every other input is NULL.
                    _sp.Add("@AdvId", DbType.Int32, objAdMasterBO.AdvId, ParameterDirection.Input);
                    _sp.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@BranchId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@EndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAdMasterBO.Action.ToLower() == "save")
                {
                    _sp.Add("@AdvId", DbType.Int32, objAdMasterBO.AdvId, ParameterDirection.Input);
                    _sp.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // BranchId travels as a string parameter exactly as the caller supplied it.
                    _sp.Add("@BranchId", DbType.String, (objAdMasterBO.BranchId), ParameterDirection.Input);
                    _sp.Add("@CreatedBy", DbType.Int32, objAdMasterBO.CreatedBy, ParameterDirection.Input);
                    // ParseExact throws on null or wrongly shaped dates, unlike GetSqlDateOrDbNull
                    // which would give DBNull. A bad FromDate or ToDate therefore ends in the
                    // catch with code "0" before the procedure runs.
                    var convertedFromDate = DateTime.ParseExact(objAdMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var convertedToDate = DateTime.ParseExact(objAdMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    // Dates go over as yyyy-MM-dd text with DbType.String, not as DateTime values.
                    _sp.Add("@StartDate", DbType.String, convertedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    _sp.Add("@EndDate", DbType.String, convertedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objAdMasterBO.Action.ToLower() == "update")
                {
                    // update sends the assignment Id alongside AdvId but leaves BranchId NULL, so
                    // it changes dates of an existing row, not its branch.
                    _sp.Add("@AdvId", DbType.Int32, objAdMasterBO.AdvId, ParameterDirection.Input);
                    _sp.Add("@Id", DbType.Int32, objAdMasterBO.Id, ParameterDirection.Input);
                    _sp.Add("@BranchId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@CreatedBy", DbType.Int32, objAdMasterBO.CreatedBy, ParameterDirection.Input);
                    var convertedFromDate = DateTime.ParseExact(objAdMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var convertedToDate = DateTime.ParseExact(objAdMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    _sp.Add("@StartDate", DbType.String, convertedFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    _sp.Add("@EndDate", DbType.String, convertedToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objAdMasterBO.Action.ToLower() == "delete")
                {
                    // delete identifies the row by Id alone; AdvId, BranchId and both dates are
                    // NULL.
                    _sp.Add("@AdvId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@Id", DbType.Int32, objAdMasterBO.Id, ParameterDirection.Input);
                    _sp.Add("@BranchId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@CreatedBy", DbType.Int32, objAdMasterBO.CreatedBy, ParameterDirection.Input);
                    _sp.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _sp.Add("@EndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                _sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Adver].[GetAssignedAd]", ds, tableNames, _sp);

                string rCodeParam = Convert.ToString(_sp.GetOutputParamValue("@Rcode"));
                string rMsgParam = Convert.ToString(_sp.GetOutputParamValue("@Rmessage"));

                // As in AddGetUpdateAdForApp, the procedure's code and message stand if no result
                // table comes back.
                responseClass.responseMessage = rMsgParam;
                responseClass.responseCode = rCodeParam;

                var adMasterBOs = new List<AdMasterBO>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // FromDate and ToDate take the StartDate and EndDate columns through
                            // Convert.ToString. If those are date columns, the text follows the
                            // current culture's format, not the dd-MM-yyyy form the request uses.
                            adMasterBOs.Add(new AdMasterBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToString(dr["BranchMasterId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                FromDate = Convert.ToString(dr["StartDate"]),
                                ToDate = Convert.ToString(dr["EndDate"]),
                                Status = Convert.ToString(dr["Status"]),

                            });
                        }
                        responseClass.responseCode = rCodeParam;
                        responseClass.recordCount = ds.Tables[0].Rows.Count;
                        responseClass.responseObject = adMasterBOs;
                        responseClass.responseMessage = rMsgParam;
                    }
                    else
                    {
                        // Zero rows replace the procedure's result with code "0" and
                        // responseObject null.
                        responseClass.responseObject = null;
                        responseClass.responseCode = "0";
                        responseClass.recordCount = 0;
                        responseClass.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }

            return responseClass;
        }
        public ResponseClass<AdMasterBO> SaveUrlAndAdClicks(AdMasterBO objAdMasterBO)
        {
            ResponseClass<AdMasterBO> responseClass = new ResponseClass<AdMasterBO>();
            try
            {
                Hashtable _Hash = new Hashtable();
                CommandExecutor _cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                SpParameters _sp = new SpParameters(DALStrings.RDBMSType);
                _sp.Add("@Action", DbType.String, objAdMasterBO.Action, ParameterDirection.Input);
                _sp.Add("@AssignAdvId", DbType.Int32, objAdMasterBO.Id, ParameterDirection.Input);
                _sp.Add("@AppId", DbType.Int32, objAdMasterBO.AppId, ParameterDirection.Input);
                _sp.Add("@CreatedBy", DbType.Int32, objAdMasterBO.CreatedBy, ParameterDirection.Input);
                _sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[Adver].[SaveClickCountOfAdandUrl]", _sp);

                responseClass.responseMessage = Convert.ToString(_sp.GetOutputParamValue("@Rmessage"));
                responseClass.responseCode = Convert.ToString(_sp.GetOutputParamValue("@Rcode"));
                // Only the exact text "1" counts as success, and success reports recordCount 1.
                if (responseClass.responseCode =="1")
                {
                    responseClass.responseObject = null;
                    responseClass.responseCode = Convert.ToString(_sp.GetOutputParamValue("@Rcode"));
                    responseClass.recordCount = 1;
                    responseClass.responseMessage = Convert.ToString(_sp.GetOutputParamValue("@Rmessage"));
                }
                else
                {
                    // Any other code, including one the procedure set with its own message,
                    // becomes "0" with a fixed failure text, so the procedure's reason is not
                    // passed on.
                    responseClass.responseObject = null;
                    responseClass.responseCode = "0";
                    responseClass.recordCount = 0;
                    responseClass.responseMessage = "Data Not Save Due Error...";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }

            return responseClass;
        }
        /// <summary>
        /// Builds a click report through [Adver].[GetClickCountOfAd], filtered by the request's
        /// Action, BranchId and AdId. The procedure must return two tables: per-ad totals first and
        /// per-user detail rows second, joined on their Id columns. When the first table has rows
        /// but there is no second table, indexing Tables[1] throws and the catch reports code "0".
        /// </summary>
        public ResponseClass<ClickCountOfAdDTO> GetClickCountOfAdForApp(ClickCountOfAdDTO objClickCountOfAd)
        {
            ResponseClass<ClickCountOfAdDTO> responseClass = new ResponseClass<ClickCountOfAdDTO>();
            try
            {
                Hashtable _Hash = new Hashtable();
                CommandExecutor _cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The two names match the two result sets in the order the procedure returns them.
                string[] tableNames = { "Count Master", "Count Detail" };
                SpParameters _sp = new SpParameters(DALStrings.RDBMSType);
                _sp.Add("@Action", DbType.String, objClickCountOfAd.Action, ParameterDirection.Input);
                _sp.Add("@BranchId", DbType.Int32, objClickCountOfAd.BranchId, ParameterDirection.Input);
                _sp.Add("@AdId", DbType.Int32, objClickCountOfAd.AdId, ParameterDirection.Input);
                _sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Adver].[GetClickCountOfAd]", ds, tableNames, _sp);

                string rCodeParam = Convert.ToString(_sp.GetOutputParamValue("@Rcode"));
                string rMsgParam = Convert.ToString(_sp.GetOutputParamValue("@Rmessage"));

                responseClass.responseMessage = rMsgParam;
                responseClass.responseCode = rCodeParam;

                var clickCountofAdsBO = new List<ClickCountOfAdDTO>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // A fresh list per total row keeps detail rows from leaking between
                            // ads; an ad with no matching details gets an empty list, not null.
                            var clickCountDetailBO = new List<ClickCountDetail>();
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                // Every detail row is scanned for every total row. With totals for
                                // Ids 5 and 7 and detail rows with Ids 5, 5 and 7, ad 5 receives
                                // two details and ad 7 receives one.
                                foreach (DataRow item in ds.Tables[1].Rows)
                                {
                                    if (Convert.ToInt32(dr["Id"]) == Convert.ToInt32(item["Id"]))
                                    {
                                        clickCountDetailBO.Add(new ClickCountDetail
                                        {
                                            Id = Convert.ToInt32(item["Id"]),
                                            AdId = Convert.ToInt32(item["Id"]),
                                            Title = Convert.ToString(item["Title"]),
                                            ImagePath = Convert.ToString(item["ImagePath"]),
                                            StartDate = Convert.ToString(item["StartDate"]),
                                            EndDate = Convert.ToString(item["EndDate"]),
                                            AdClickCount = Convert.ToInt32(item["AdClickCount"]),
                                            UrlClickCount = Convert.ToInt32(item["UrlClickCount"]),
                                            AppAccessId = Convert.ToInt32(item["AppAccessId"]),
                                            UserName = Convert.ToString(item["UserName"])
                                        });
                                    }
                                }
                            }
                            // Each total row becomes one DTO carrying its branch, title, image,
                            // date text, both click counters and the details gathered above.
                            clickCountofAdsBO.Add(new ClickCountOfAdDTO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                AdId = Convert.ToInt32(dr["Id"]),
                                Title = Convert.ToString(dr["Title"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                StartDate = Convert.ToString(dr["StartDate"]),
                                EndDate = Convert.ToString(dr["EndDate"]),
                                AdClickCount = Convert.ToInt32(dr["AdClickCount"]),
                                UrlClickCount = Convert.ToInt32(dr["UrlClickCount"]),
                                ClickCountdetails = clickCountDetailBO
                            });

                        }
                        responseClass.responseCode = rCodeParam;
                        // recordCount counts total rows only, not the nested detail rows.
                        responseClass.recordCount = ds.Tables[0].Rows.Count;
                        responseClass.responseObject = clickCountofAdsBO;
                        responseClass.responseMessage = rMsgParam;
                    }
                    else
                    {
                        responseClass.responseObject = null;
                        responseClass.responseCode = "0";
                        responseClass.recordCount = 0;
                        responseClass.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }

            return responseClass;
        }
        public ResponseClass<MessAttendanceRecordDTO> SaveUpdateMessAttendanceCommon(MessAttendanceRecordDTO objMessAtten)
        {
            ResponseClass<MessAttendanceRecordDTO> responseClass = new ResponseClass<MessAttendanceRecordDTO>();
            try
            {
                // The table is built before the Action check, so a null messAttendanceList makes
                // the foreach throw and returns code "0" whatever the action. An empty list yields
                // an empty table.
                DataTable messAttendanceList = new DataTable();
                // Columns added without a type are string columns, so each UserId, Present and
                // Absent value is stored as its string form. SQL Server binds table-valued
                // parameter columns by position, so these three must stay in the order of the
                // server's table type.
                messAttendanceList.Columns.Add("UserId");
                messAttendanceList.Columns.Add("Present");
                messAttendanceList.Columns.Add("Absent");

                foreach (var item in objMessAtten.messAttendanceList)
                {
                    messAttendanceList.Rows.Add(
                        item.UserId,
                        item.Present,
                        item.Absent);
                }
                Hashtable _Hash = new Hashtable();
                CommandExecutor _cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters _sp = new SpParameters(DALStrings.RDBMSType);
                _sp.Add("@Action", DbType.String, objMessAtten.Action, ParameterDirection.Input);
                if (objMessAtten.Action.ToLower() == "savestudent" || objMessAtten.Action.ToLower() == "savestaff")
                {
                    _sp.Add("@MessId", DbType.Int32, objMessAtten.MessId, ParameterDirection.Input);
                    _sp.Add("@MessSlotId", DbType.Int32, objMessAtten.MessSlotId, ParameterDirection.Input);

                    // Structured is the SqlDbType for a table-valued parameter, which is why this
                    // one uses AddSQL instead of Add.
                    _sp.AddSQL("@UserAttendance", SqlDbType.Structured, messAttendanceList, ParameterDirection.Input);
                    // The attendance date must be dd-MM-yyyy; anything else throws and ends in the
                    // catch before the procedure runs.
                    var converteDate = DateTime.ParseExact(objMessAtten.AttendanceDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    _sp.Add("@AttendanceDate", DbType.String, converteDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    _sp.Add("@CreatedBy", DbType.Int64, objMessAtten.CreatedBy, ParameterDirection.Input);
                }
                _sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[Mess].[AddCommonMessAttendance]", _sp);

                string rCodeParam = Convert.ToString(_sp.GetOutputParamValue("@Rcode"));
                string rMsgParam = Convert.ToString(_sp.GetOutputParamValue("@Rmessage"));

                responseClass.responseMessage = rMsgParam;
                responseClass.responseCode = rCodeParam;
                // Both branches return this empty list rather than null, so callers can iterate
                // responseObject without a null check.
                List<MessAttendanceRecordDTO> messAttendanceRecordDTO = new List<MessAttendanceRecordDTO>();
                // Success is the exact text "1", and recordCount stays 0 because nothing is read
                // back.
                if (responseClass.responseCode == "1")
                {
                    responseClass.responseCode = rCodeParam;
                    responseClass.recordCount =0;
                    responseClass.responseObject = messAttendanceRecordDTO;
                    responseClass.responseMessage = rMsgParam;
                }
                else
                {
                    // Any other code is replaced by "0" and a fixed "No Record Found!!!" text,
                    // dropping the procedure's message.
                    responseClass.responseObject = messAttendanceRecordDTO;
                    responseClass.responseCode = "0";
                    responseClass.recordCount = 0;
                    responseClass.responseMessage = "No Record Found!!!";
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }

            return responseClass;
        }
        /// <summary>
        /// Fetches winner pop-up entries for one student through [Quiz].[GetQuizWinnerPopUp],
        /// passing only StudentId. Each row becomes a WinnerPopUp with names, image paths, title,
        /// message and an integer IsDefault flag.
        /// </summary>
        public ResponseClass<WinnerPopUp> GetWinnerPopUp(WinnerPopUp objWinnerPopUp)
        {
            ResponseClass<WinnerPopUp> responseClass = new ResponseClass<WinnerPopUp>();
            try
            {
                Hashtable _Hash = new Hashtable();
                CommandExecutor _cmd = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Popup Master" };
                SpParameters _sp = new SpParameters(DALStrings.RDBMSType);
                _sp.Add("@StudentId", DbType.Int32, objWinnerPopUp.StudentId, ParameterDirection.Input);
                _sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _cmd.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[GetQuizWinnerPopUp]", ds, tableNames, _sp);

                string rCodeParam = Convert.ToString(_sp.GetOutputParamValue("@Rcode"));
                string rMsgParam = Convert.ToString(_sp.GetOutputParamValue("@Rmessage"));

                responseClass.responseMessage = rMsgParam;
                responseClass.responseCode = rCodeParam;

                var winnerPopUp = new List<WinnerPopUp>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The PopUpMessage column fills Message. A NULL in any of the three
                            // integer columns makes Convert.ToInt32 throw and returns code "0".
                            winnerPopUp.Add(new WinnerPopUp
                            {
                                WinnerId = Convert.ToInt32(dr["WinnerId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                WinnerName = Convert.ToString(dr["WinnerName"]),
                                WinnerImage = Convert.ToString(dr["WinnerImage"]),
                                DefaultImage = Convert.ToString(dr["DefaultImage"]),
                                FrameImage = Convert.ToString(dr["FrameImage"]),
                                Title = Convert.ToString(dr["Title"]),
                                Message = Convert.ToString(dr["PopUpMessage"]),
                                IsDefault = Convert.ToInt32(dr["IsDefault"])
                            });
                        }
                        responseClass.responseCode = rCodeParam;
                        responseClass.recordCount = ds.Tables[0].Rows.Count;
                        responseClass.responseObject = winnerPopUp;
                        responseClass.responseMessage = rMsgParam;
                    }
                    else
                    {
                        // Unlike the ad methods, zero rows give an empty list rather than null,
                        // alongside code "0" and the fixed text.
                        responseClass.responseObject = winnerPopUp;
                        responseClass.responseCode = "0";
                        responseClass.recordCount = 0;
                        responseClass.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures come back as code "0" with the exception message, leaving
                // responseObject unset.
                new StackTrace();
                responseClass.responseCode = "0";
                responseClass.responseMessage = ex.Message;
            }

            return responseClass;
        }
    }
}
