/*
 * Reads the change history of one record from SQL Server stored procedures and turns the flat
 * result rows into nested BO.History lists, wrapped in a ResponseClass. Both public read methods
 * work the same way: they pick a connection string from the application-level "Setting" hashtable
 * using the request's Key, decode MainTableID, run a procedure, and copy the rcode and rmessage
 * output parameters into the response. GetHistory groups a single table into three levels.
 * GetHistoryWithType takes a head table and a details table and calls GetHistoryValues to attach
 * the matching detail rows to each head. On an exception they log the request and return a mapped
 * error code with a null responseObject.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Web;
using System.Data;
using System.Net.Mail;
using dal;
using CommonClass.BO;

namespace CommonClass.API
{
    public class History
    {
        private static History history;

        /// <summary>
        /// Creates the instance on first access, and every later read returns that same object.
        /// When callers use this property, the error fields below are shared by all calls.
        /// </summary>
        public static History _getInstance
        {
            get
            {
                if (history == null)
                {
                    history = new History();
                    return history;
                }
                return history;
            }
        }
        List<BO.History> objHistoryList { get; set; }

        /// <summary>
        /// Starts as "0" and is overwritten by ErrorExtract in the catch blocks before being copied
        /// into the response.
        /// </summary>
        private string _ErrorCode = "0";
        private string _ErrorMessage = string.Empty;
        /// <summary>
        /// Captured when the instance is constructed. The catch blocks read frame 1 of this trace
        /// to get the method name written to the error log.
        /// </summary>
        StackTrace stackTrace = new StackTrace();
        /// <summary>
        /// Sends the action, the decoded record ID, the user ID and the client IP to
        /// project_history_manage. It then nests the single returned table: one entry per distinct
        /// HistoryCode/History pair, each holding one entry per row of that code, each of which
        /// holds the old/new value pairs for that code and field.
        /// </summary>
        public ResponseClass<BO.History> GetHistory(BO.History history)
        {
            ResponseClass<BO.History> _response = new ResponseClass<BO.History>();
            try
            {
                // The connection string is looked up in the "Setting" hashtable in application
                // state, keyed by history.Key as a string, so one class can serve several
                // databases.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[Convert.ToString(history.Key)]), true);

                SpParameters pms = new SpParameters(RdbmsType.SqlServer);
                pms.Add("SPAction", DbType.String, history.ActionName, ParameterDirection.InputOutput);
                pms.Add("SPMainTableID", DbType.Int32, CommonMethods.DecodeString(history.MainTableID), ParameterDirection.Input);
                pms.Add("SPUserId", DbType.Int32, history.InsertedUserID, ParameterDirection.Input);
                pms.Add("SPIPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The procedure fills these output parameters. They are read back after execution
                // and passed to the caller unchanged.
                pms.Add("rcode", DbType.Int16, 0, ParameterDirection.Output);
                pms.Add("rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet dsList = new DataSet(); string[] tablaNames = { "GetHistory" };
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "project_history_manage", dsList, tablaNames, pms);
                string responseCode = Convert.ToString(pms.GetOutputParamValue("rcode"));
                string responseMessage = Convert.ToString(pms.GetOutputParamValue("rmessage"));
                DataView dvHistory = new DataView(dsList.Tables[0]);
                // ToTable(true, ...) keeps only distinct HistoryCode/History pairs, so each group
                // appears once at the top level. For example, rows (5,"Edit",f1), (5,"Edit",f2)
                // and (6,"Add",f1) give two top entries.
                DataTable dtHistory = dvHistory.ToTable(true, "HistoryCode", "History");
                List<BO.History> listHistory = new List<BO.History>();
                foreach (DataRow drHistory in dtHistory.Rows)
                {
                    DataView dvHistoryHead = new DataView(dsList.Tables[0]);
                    dvHistoryHead.RowFilter = "HistoryCode = " + Convert.ToInt32(drHistory["HistoryCode"]);
                    List<BO.History> listHistoryHead = new List<BO.History>();
                    // This loop visits every row of the code, not each distinct field. If field f1
                    // appears in two rows of code 5, two head entries are built and each carries
                    // the values of both rows.
                    foreach (DataRowView drvHistoryHead in dvHistoryHead)
                    {
                        DataView dvHistoryFields = new DataView(dsList.Tables[0]);
                        // The HistoryFieldCode value is placed into the filter expression as it
                        // stands, while HistoryCode is first converted to Int32 so that it
                        // compares as a number.
                        dvHistoryFields.RowFilter = "HistoryCode = " + Convert.ToInt32(drHistory["HistoryCode"]) + " AND HistoryFieldCode = " + drvHistoryHead["HistoryFieldCode"];
                        List<BO.History> listHistoryValues = new List<BO.History>();
                        foreach (DataRowView drvHistoryFields in dvHistoryFields)
                        {
                            listHistoryValues.Add(new BO.History
                            {
                                OldValue = Convert.ToString(drvHistoryFields["FieldValue_OLD"]),
                                NewValue = Convert.ToString(drvHistoryFields["FieldValue_NEW"])
                            });
                        }
                        listHistoryHead.Add(new BO.History
                        {
                            HistoryName = Convert.ToString(drvHistoryHead["HistoryName"]),
                            HistoryValues = listHistoryValues
                        });
                    }
                    // The top-level name comes from the "History" column, while the head entries
                    // use "HistoryName".
                    listHistory.Add(new BO.History
                    {
                        HistoryName = Convert.ToString(drHistory["History"]),
                        HistoryDetails = listHistoryHead
                    });
                }
                _response.responseCode = responseCode;
                _response.responseMessage = responseMessage;
                _response.responseObject = listHistory;
            }
            catch (Exception ex)
            {
                // The log fields are joined with '|': request URL, user ID, class name, the method
                // name from stack frame 1, and the exception message.
                CommonMethods.WriteErrLogs("URL|" + HttpContext.Current.Request.Url + "|User:" + Convert.ToString(history.InsertedUserID) + "|" + this.GetType().Name + "|" + stackTrace.GetFrame(1).GetMethod().Name + "|" + ex.Message);
                 // ErrorExtract turns the exception message into a code/message pair, which is
                 // then returned instead of the procedure's rcode and rmessage.
                 ErrorExtract._getInstance.GetErrorCode(ex.Message, out _ErrorCode, out _ErrorMessage);
                _response.responseCode = _ErrorCode;
                _response.responseMessage = _ErrorMessage;
                _response.responseObject = null;
                return _response;
            }
            return _response;
        }
        /// <summary>
        /// Calls pi_proj_get_common_history with the history type and the decoded record ID. It
        /// reads two tables, heads first and then details, and builds one entry per head row with
        /// an encoded HistoryID and that head's detail rows.
        /// </summary>
        public ResponseClass<BO.History> GetHistoryWithType(BO.History history) {
            ResponseClass<BO.History> _response = new ResponseClass<BO.History>();
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])[Convert.ToString(history.Key)]), true);

                SpParameters pms = new SpParameters(RdbmsType.SqlServer);
                pms.Add("SPHistoryType", DbType.String, Convert.ToString(history.HistoryType), ParameterDirection.Input);
                pms.Add("SPMainTableID", DbType.Int32, CommonMethods.DecodeString(history.MainTableID), ParameterDirection.Input);
                pms.Add("rcode", DbType.Int16, 0, ParameterDirection.Output);
                pms.Add("rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet dsList = new DataSet(); string[] tablaNames = { "HistoryType", "HistoryDetails" };
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "pi_proj_get_common_history", dsList, tablaNames, pms);
                string responseCode = Convert.ToString(pms.GetOutputParamValue("rcode"));
                string responseMessage = Convert.ToString(pms.GetOutputParamValue("rmessage"));
                List<BO.History> historyList = new List<BO.History>();
                // Each head row also reads Tables[1], so the procedure must return the details
                // table whenever the first table has rows. If no table comes back, an empty list
                // is returned along with the procedure's code.
                if (dsList.Tables.Count > 0) {
                    foreach (DataRow headRow in dsList.Tables[0].Rows) {
                        List<BO.History> HistoryList = new List<BO.History>();
                        HistoryList = GetHistoryValues(dsList.Tables[1],Convert.ToInt32(headRow["HistoryCode"]));                        
                        BO.History history1 = new BO.History();
                        // The raw HistoryCode is used to filter the details, but the caller only
                        // receives the encoded form.
                        history1.HistoryID = BAL.EncodeDecode.Encode(Convert.ToString(headRow["HistoryCode"]));
                        history1.HistoryName = Convert.ToString(headRow["HistoryName"]);                       
                        history1.HistoryValues = HistoryList;
                        historyList.Add(history1);
                    }
                }
                _response.responseCode = responseCode;
                _response.responseMessage = responseMessage;
                _response.responseObject = historyList;
            }
            catch (Exception ex)
            {
                CommonMethods.WriteErrLogs("URL|" + HttpContext.Current.Request.Url + "|User:" + Convert.ToString(history.InsertedUserID) + "|" + this.GetType().Name + "|" + stackTrace.GetFrame(1).GetMethod().Name + "|" + ex.Message);
                 ErrorExtract._getInstance.GetErrorCode(ex.Message, out _ErrorCode, out _ErrorMessage);
                _response.responseCode = _ErrorCode;
                _response.responseMessage = _ErrorMessage;
                _response.responseObject = null;
                return _response;
            }
            return _response;
        }
        /// <summary>
        /// Filters the given table to the rows whose HistoryCode equals the argument and maps each
        /// one to a flat BO.History with name, old and new value, remark and inserted date, all as
        /// strings. It returns an empty list when no rows match.
        /// </summary>
        public List<BO.History> GetHistoryValues(DataTable dt,int HistoryCode)
        {
            List<BO.History> HistoryList = new List<BO.History>();
            DataView dvHistoryFields = new DataView(dt);
            dvHistoryFields.RowFilter = "HistoryCode = " + Convert.ToInt32(HistoryCode);
            foreach (DataRowView drvHistoryFields in dvHistoryFields)
            {                
                 // The row order follows the DataView's default order, and every column is copied
                 // through Convert.ToString, so a DateTime in InsertedDate is formatted with the
                 // current culture.
                 HistoryList.Add(new BO.History
                {
                    HistoryName = Convert.ToString(drvHistoryFields["HistoryName"]),
                    OldValue = Convert.ToString(drvHistoryFields["FieldValue_OLD"]),
                    NewValue = Convert.ToString(drvHistoryFields["FieldValue_NEW"]),
                    Remark = Convert.ToString(drvHistoryFields["Remark"]),
                    InsertedDateTime = Convert.ToString(drvHistoryFields["InsertedDate"]),
                });
            }
            return HistoryList;
        }
    }
}
