using BusinessLayer.CommonClass;
using BusinessLayer.Transport.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Transport.API
{
    /// <summary>
    /// Transport office data access. Each public method builds parameters for one stored procedure,
    /// runs it and wraps the rows in ResponseTransportDocumentBO. Exceptions are not rethrown; they
    /// come back as responseCode "0" with the exception message.
    /// </summary>
    public class TransportDocument
    {
        #region###################### Singleton ####################
        static TransportDocument objectTransportDocument;
        /// <summary>
        /// Creates one shared instance on first access. The list properties on that instance are
        /// replaced by every call that fills them.
        /// </summary>
        public static TransportDocument _getInstance
        {
            get
            {
                if (objectTransportDocument == null)
                {
                    objectTransportDocument = new TransportDocument();
                }
                return TransportDocument.objectTransportDocument;
            }
        }
        #endregion

        #region ######################## Handle DBNull Object ########################
        /// <summary>
        /// Null, empty and whitespace-only strings all become DBNull, so the procedure sees no
        /// value rather than blank text.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Returns the value or the default, boxed for use as a parameter value. For example, null
        /// becomes 0 and 7 stays 7.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value.GetValueOrDefault(defaultValue);
        }
        #endregion

        /// <summary>
        /// A missing column and DBNull both give an empty string, which callers cannot tell apart
        /// from a stored empty string.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            return (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }
        /// <summary>
        /// A missing column and DBNull both give 0. A non-numeric value still throws from
        /// Convert.ToInt32.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            return (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }




        /// <summary>
        /// Prefers the first entry of X-Forwarded-For, a comma-separated chain with the client
        /// first; a header "A,B" yields "A". Falls back to REMOTE_ADDR when the header is absent or
        /// empty. Requires HttpContext.Current.
        /// </summary>
        public static string GetIPAddress()
        {
            HttpContext Context = System.Web.HttpContext.Current;
            string ipAddress = Context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];
            if (!string.IsNullOrEmpty(ipAddress))
            {
                string[] addresses = ipAddress.Split(',');
                if (addresses.Length != 0)
                {
                    return addresses[0];
                }
            }
            return Context.Request.ServerVariables["REMOTE_ADDR"];
        }

        public List<TransportNameIdList> objTransportNameIdList { get; set; }
        /// <summary>
        /// Lists vehicle ids and names for one branch. On success, responseObject holds a single
        /// TransportDocumentBO whose transportNameIdList carries every row.
        /// </summary>
        public ResponseTransportDocumentBO GetTransportNameIdList(TransportDocumentBO objTransportDocumentBO)
        {
            ResponseTransportDocumentBO Response = new ResponseTransportDocumentBO();
            try
            {
                DataSet dscheckduplicate = new DataSet();
                // The connection string comes from the "Setting" Hashtable in application state.
                // This only works inside a request where HttpContext.Current is set; otherwise the
                // lookup throws and the catch response is returned.
                CommandExecutor ceCommonMasteradd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TblNames = new string[] { "Transport Master" };
                SpParameters spcheckduplicate = new SpParameters(RdbmsType.SqlServer);
                spcheckduplicate.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                // Output parameters are declared before the call and read back after
                // ExecuteDataSet. Rcode is passed to the caller in its string form.
                spcheckduplicate.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spcheckduplicate.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ceCommonMasteradd.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTransportNameAndId", dscheckduplicate, TblNames, spcheckduplicate);
                objTransportNameIdList = new List<TransportNameIdList>();
                string rcode = Convert.ToString(spcheckduplicate.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spcheckduplicate.GetOutputParamValue("@Rmessage"));
                if (dscheckduplicate != null)
                {
                    if (dscheckduplicate.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dscheckduplicate.Tables[0].Rows)
                        {
                            objTransportNameIdList.Add(new TransportNameIdList()
                            {
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                            });
                        }

                        List<TransportDocumentBO> data = new List<TransportDocumentBO>();
                        data.Add(new TransportDocumentBO()
                        {
                            transportNameIdList = objTransportNameIdList
                        });
                        Response.responseCode = rcode;
                        Response.RecordCount = dscheckduplicate.Tables[0].Rows.Count;
                        Response.responseObject = data;
                        Response.responseMessage = Rmessage;
                    }
                    else
                    {
                        Response.responseMessage = "No Record exist";
                        Response.RecordCount = 0;
                        Response.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                // responseCode "0" is also used for an empty result. Only responseMessage, which
                // carries the exception text here, tells the two cases apart.
                Response.responseCode = "0";
                Response.RecordCount = 0;
                Response.responseMessage = ex.Message;
            }
            return Response;
        }

        public List<TransportDocumnetList> objTransportDocumnetList { get; set; }
        /// <summary>
        /// Single entry point for reading, adding, updating, status change and notification change
        /// of vehicle documents, all through Transport.AddUpdateGetTransportDocument and chosen by
        /// Action. Every action returns the document rows the procedure sends back.
        /// </summary>
        public ResponseTransportDocumentBO SaveUpdateGetTransportDocument(TransportDocumentBO objTransportDocumentBO)
        {
            ResponseTransportDocumentBO Response = new ResponseTransportDocumentBO();
            try
            {
                DataSet dscheckduplicate = new DataSet();
                CommandExecutor ceCommonMasteradd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] TblNames = new string[] { "Transport Master" };
                SpParameters spcheckduplicate = new SpParameters(RdbmsType.SqlServer);
                // Action is compared lower-cased, so "GET" and "get" both match. Only "get",
                // "changestatus" and "notificationstatus" have their own branches. Every other
                // value, including "update", falls through to the full branch. A null Action
                // throws here, and the caller receives the catch response with responseCode "0".
                if (objTransportDocumentBO.Action.ToLower() == "get")
                {
                    // Inputs this action does not use are still sent, as DBNull, so the procedure
                    // receives the full parameter list whichever action is chosen.
                    spcheckduplicate.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    spcheckduplicate.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    spcheckduplicate.Add("@CommonMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@ExpiryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@PartyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    spcheckduplicate.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportDocumentBO.Action.ToLower() == "changestatus")
                {
                    spcheckduplicate.Add("@Id", DbType.Int32, objTransportDocumentBO.Id, ParameterDirection.Input);
                    spcheckduplicate.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    spcheckduplicate.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    spcheckduplicate.Add("@CommonMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@ExpiryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@PartyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    spcheckduplicate.Add("@IsActive", DbType.Int32, objTransportDocumentBO.IsActive, ParameterDirection.Input);
                    spcheckduplicate.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportDocumentBO.Action.ToLower() == "notificationstatus")
                {
                    spcheckduplicate.Add("@Id", DbType.Int32, objTransportDocumentBO.Id, ParameterDirection.Input);
                    spcheckduplicate.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    spcheckduplicate.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    spcheckduplicate.Add("@CommonMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@ExpiryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@PartyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    spcheckduplicate.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationStatus", DbType.Int32, objTransportDocumentBO.NotificationStatus, ParameterDirection.Input);
                }
                else
                {
                    // Only "update" sends the record Id. For any other action that reaches this
                    // branch, Id goes out as DBNull.
                    if (objTransportDocumentBO.Action.ToLower() == "update")
                    {
                        spcheckduplicate.Add("@Id", DbType.Int32, objTransportDocumentBO.Id, ParameterDirection.Input);
                    }
                    else
                    {
                        spcheckduplicate.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    spcheckduplicate.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    spcheckduplicate.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    spcheckduplicate.Add("@CommonMasterId", DbType.Int32, objTransportDocumentBO.CommonMasterId, ParameterDirection.Input);
                    spcheckduplicate.Add("@FilePath", DbType.String, objTransportDocumentBO.FilePath, ParameterDirection.Input);
                    spcheckduplicate.Add("@DocumentNo", DbType.String, objTransportDocumentBO.DocumentNo, ParameterDirection.Input);
                    // The date is parsed strictly as day-month-year with dashes and is sent on as
                    // year-month-day text. An empty value leaves the parameter out entirely
                    // instead of sending DBNull as the other branches do. A value in any other
                    // format throws FormatException and ends in the catch block.
                    if (!string.IsNullOrEmpty(objTransportDocumentBO.DocumentDate))
                    {
                        DateTime dts = DateTime.ParseExact(objTransportDocumentBO.DocumentDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spcheckduplicate.Add("@DocumentDate", DbType.String, dts.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objTransportDocumentBO.ExpiryDate))
                    {
                        DateTime dt = DateTime.ParseExact(objTransportDocumentBO.ExpiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spcheckduplicate.Add("@ExpiryDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    spcheckduplicate.Add("@DocumentAmount", DbType.String, objTransportDocumentBO.DocumentAmount, ParameterDirection.Input);
                    spcheckduplicate.Add("@PartyName", DbType.String, objTransportDocumentBO.PartyName, ParameterDirection.Input);
                    spcheckduplicate.Add("@Remarks", DbType.String, objTransportDocumentBO.Remarks, ParameterDirection.Input);
                    spcheckduplicate.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    spcheckduplicate.Add("@IsActive", DbType.Int32, objTransportDocumentBO.IsActive, ParameterDirection.Input);
                    spcheckduplicate.Add("@CreatedBy", DbType.Int32, objTransportDocumentBO.CreatedBy, ParameterDirection.Input);
                    // Here the address comes from CommonMethods.GetIPAddress, not from the local
                    // GetIPAddress used by SaveGetPromoteTransport.
                    spcheckduplicate.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationDay", DbType.Int32, objTransportDocumentBO.NotificationDay, ParameterDirection.Input);
                    spcheckduplicate.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                spcheckduplicate.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spcheckduplicate.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ceCommonMasteradd.ExecuteDataSet(CommandType.StoredProcedure, "Transport.AddUpdateGetTransportDocument", dscheckduplicate, TblNames, spcheckduplicate);
                objTransportDocumnetList = new List<TransportDocumnetList>();
                string rcode = Convert.ToString(spcheckduplicate.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spcheckduplicate.GetOutputParamValue("@Rmessage"));
                if (dscheckduplicate != null)
                {
                    // With no rows, the procedure's own Rcode and Rmessage are discarded and
                    // replaced by "0" and "No Record exist". An add or update that returns no rows
                    // is therefore reported the same way as an empty read.
                    if (dscheckduplicate.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dscheckduplicate.Tables[0].Rows)
                        {
                            objTransportDocumnetList.Add(new TransportDocumnetList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                DocumentName = Convert.ToString(dr["DocumentName"]),
                                CommonMasterId = Convert.ToInt32(dr["CommonMasterId"]),
                                FilePath = Convert.ToString(dr["FilePath"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                DocumentNo = Convert.ToString(dr["DocumentNo"]),
                                ExpiryDate = Convert.ToDateTime(dr["ExpiryDate"]).ToString("dd-MM-yyyy"),
                                DocumentDate = Convert.ToDateTime(dr["DocumentDate"]).ToString("dd-MM-yyyy"),
                                DocumentAmount = Convert.ToString(dr["DocumentAmount"]),
                                PartyName = Convert.ToString(dr["PartyName"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                NotificationDay = Convert.ToInt32(dr["NotificationDay"]),
                                NotificationStatus = Convert.ToString(dr["NotificationStatus"]),
                            });
                        }

                        List<TransportDocumentBO> data = new List<TransportDocumentBO>();
                        data.Add(new TransportDocumentBO()
                        {
                            transportDocumnetList = objTransportDocumnetList
                        });
                        Response.responseCode = rcode;
                        Response.RecordCount = dscheckduplicate.Tables[0].Rows.Count;
                        Response.responseObject = data;
                        Response.responseMessage = Rmessage;
                    }
                    else
                    {
                        Response.responseMessage = "No Record exist";
                        Response.RecordCount = 0;
                        Response.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                Response.responseCode = "0";
                Response.RecordCount = 0;
                Response.responseMessage = ex.Message;
            }
            return Response;
        }

        /// <summary>
        /// Sends the class and month pairs on which a branch charges no transport fee. Returns the
        /// rows the procedure gives back, one per class and month, in transportNameIdList.
        /// </summary>
        public ResponseTransportDocumentBO SaveTransportNotMonth(TransportDocumentBO objTransportDocumentBO)
        {
            ResponseTransportDocumentBO Response = new ResponseTransportDocumentBO();
            try
            {
                DataSet dscheckduplicate = new DataSet();
                string strcon = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DataTable dt = new DataTable();
                // Column order ClassId then MonthValue matters, because SQL Server matches
                // table-valued parameter columns by position, not by name. A null ClassId or
                // MonthValue is sent as 0 rather than skipped. An empty ClassIdList sends an empty
                // table, and a null list throws before the procedure runs.
                dt.Columns.Add("ClassId", typeof(int));
                dt.Columns.Add("MonthValue", typeof(int));
                foreach (ClassIdList cId in objTransportDocumentBO.ClassIdList)
                {
                    dt.Rows.Add(
                        GetIntOrDefault(cId.ClassId, 0),
                        GetIntOrDefault(cId.MonthValue, 0)
                    );
                }
                CommandExecutor ceCommonMasteradd = new CommandExecutor(strcon, true);
                string[] TblNames = new string[] { "[Fee].[TransportMonthNotAllowClasswise]" };
                SpParameters spcheckduplicate = new SpParameters(RdbmsType.SqlServer);
                spcheckduplicate.Add("@Action",DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                spcheckduplicate.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                spcheckduplicate.AddSQL("@ClassId", SqlDbType.Structured, dt, ParameterDirection.Input);
                spcheckduplicate.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spcheckduplicate.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ceCommonMasteradd.ExecuteDataSet(CommandType.StoredProcedure, "[Transport].[TransportNotMonth_Testing]", dscheckduplicate, TblNames, spcheckduplicate);
                // Month rows reuse TransportNameIdList and overwrite any list left in
                // objTransportNameIdList by GetTransportNameIdList.
                objTransportNameIdList = new List<TransportNameIdList>();
                string rcode = Convert.ToString(spcheckduplicate.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spcheckduplicate.GetOutputParamValue("@Rmessage"));
                if (dscheckduplicate != null)
                {
                    if (dscheckduplicate.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dscheckduplicate.Tables[0].Rows)
                        {
                            objTransportNameIdList.Add(new TransportNameIdList()
                            {
                                MonthName = Convert.ToString(dr["MonthName"]),
                                className = Convert.ToString(dr["ClassName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                MonthValue = Convert.ToInt32(dr["MonthValue"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                            });
                        }

                        List<TransportDocumentBO> data = new List<TransportDocumentBO>();
                        data.Add(new TransportDocumentBO()
                        {
                            transportNameIdList = objTransportNameIdList
                        });
                        Response.responseCode = rcode;
                        Response.RecordCount = dscheckduplicate.Tables[0].Rows.Count;
                        Response.responseObject = data;
                        Response.responseMessage = Rmessage;
                    }
                    else
                    {
                        Response.responseMessage = "No Record exist";
                        Response.RecordCount = 0;
                        Response.responseCode = "0";
                    }
                }

            }
            catch (Exception ex)
            {
                Response.responseCode = "0";
                Response.RecordCount = 0;
                Response.responseMessage = ex.Message;
            }
            return Response;
        }
        /// <summary>
        /// Copies the selected vehicles from BranchId to NewBranchId. Unlike the other methods,
        /// null numbers are sent as 0 and an empty Action as DBNull. The result rows come back as a
        /// JSON string instead of typed lists.
        /// </summary>
        public ResponseTransportDocumentBO SaveGetPromoteTransport(TransportDocumentBO objSaveGetPromoteTransport)
        {
            ResponseTransportDocumentBO Response = new ResponseTransportDocumentBO();
            try
            {
                CommandExecutor ceAssignedCourseToBranch = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsResponse = new DataSet();
                string[] TblNames = new string[] { "Transport Promote" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                DataTable dtIds = new DataTable();
                // This is a single-column table of the selected vehicle ids for the table-valued
                // parameter. A null TransportId becomes a row holding 0, and duplicate ids are
                // passed through unchanged.
                dtIds.Columns.Add("TransportId", typeof(int));
                foreach (TransportNameIdList cId in objSaveGetPromoteTransport.transportNameIdList)
                {
                    dtIds.Rows.Add(GetIntOrDefault(cId.TransportId, 0));
                }
                spParameters.AddSQL("@SelectedIds", SqlDbType.Structured, dtIds, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, GetStringOrDbNull(objSaveGetPromoteTransport.Action), ParameterDirection.Input);
                spParameters.Add("@OldBranchId", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.BranchId, 0), ParameterDirection.Input);
                spParameters.Add("@NewBranchId", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.NewBranchId, 0), ParameterDirection.Input);
                spParameters.Add("@CompanyMasterId", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.CompanyMasterId, 0), ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objSaveGetPromoteTransport.CreatedBy, 0), ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, GetIPAddress(), ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceAssignedCourseToBranch.ExecuteDataSet(CommandType.StoredProcedure, "PromoteTransport", dsResponse, TblNames, spParameters);
                string rCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Rows go back as one JSON string, since Newtonsoft writes a DataTable as an array
                // of row objects. When no table or no rows come back the string is empty, not
                // "[]", so callers have to check for an empty string before deserializing.
                string dataRowsAsString = dsResponse.Tables.Count > 0 && dsResponse.Tables[0].Rows.Count > 0
                    ? Newtonsoft.Json.JsonConvert.SerializeObject(dsResponse.Tables[0])
                    : string.Empty;
                Response.responseCode = rCode;
                Response.responseMessage = rMessage;
                // RecordCount is 0 when no table comes back, which matches the empty string set
                // above.
                Response.RecordCount = dsResponse.Tables.Count > 0 ? dsResponse.Tables[0].Rows.Count : 0;
                Response.responseObject = new List<TransportDocumentBO>()
                {
                    new TransportDocumentBO()
                    {
                        dtasstring = dataRowsAsString
                    }
                };
            }

            catch (Exception ex)
            {
                // RecordCount is not reset here and keeps whatever value the response was
                // constructed with.
                Response.responseCode = "0";
                Response.responseMessage = ex.Message;
            }
            return Response;
        }
    }
}
