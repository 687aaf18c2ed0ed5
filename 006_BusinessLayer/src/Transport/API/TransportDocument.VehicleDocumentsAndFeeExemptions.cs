/*
 * Three service methods, each of which calls one SQL Server stored procedure through
 * CommandExecutor and returns a ResponseTransportDocumentBO. The connection string comes from the
 * "Setting" hashtable in the application state of the current HTTP context. Each method maps the
 * rows of the first result table into list items and wraps that list in a single
 * TransportDocumentBO inside responseObject. It copies the @Rcode and @Rmessage output parameters
 * into the response. An empty result table or any exception gives code "0" and no responseObject.
 * Each list is also stored on an instance property, so the last call on a TransportDocument object
 * decides what that property holds.
 */
using System;
using System.Web;
using System.Data;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Xml.XPath;

using BusinessLayer.Transport.BO;
using dal;
using BusinessLayer.CommonClass;

namespace BusinessLayer.Transport.API
{
    public partial class TransportDocument
    {


        #region GetTransportNameIdList
        /// <summary>
        /// Holds the list built by the most recent call to GetTransportNameIdList or
        /// SaveTransportNotMonth. Both methods write this property, so it can hold either transport
        /// id/name pairs or month/class rows.
        /// </summary>
        public List<TransportNameIdList> objTransportNameIdList { get; set; }
        /// <summary>
        /// Lists transport ids and names for the branch in BranchId, using
        /// Transport.GetTransportNameAndId. BranchId is the only input the procedure receives.
        /// </summary>
        public ResponseTransportDocumentBO GetTransportNameIdList(TransportDocumentBO objTransportDocumentBO)
        {
            ResponseTransportDocumentBO _ResponseTransportDocumentBO = new ResponseTransportDocumentBO();
            try
            {
                DataSet dsRegExm = new DataSet();
                // HttpContext.Current is null outside a request. Reading the settings there
                // throws, and the catch below returns that exception's message with code "0".
                CommandExecutor cmdExecMyProcedure = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Rows are read back below with Tables[0], by position and not by this name.
                string[] strTableNames = new string[] { "Transport Master" };
                SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);
                Parameters.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);

                // The output parameters need initial values to be added. Their real values can
                // only be read after the procedure has run, which happens further down.
                Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                int rslt = cmdExecMyProcedure.ExecuteDataSet(CommandType.StoredProcedure, "Transport.GetTransportNameAndId", dsRegExm, strTableNames, Parameters);

                List<TransportNameIdList> nameIdList = new List<TransportNameIdList>();
                // The property is given the same list instance before it is filled. After the loop
                // it sees every mapped row. If mapping throws partway through, it keeps only the
                // rows added up to that point.
                objTransportNameIdList = nameIdList;
                string code = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(Parameters.GetOutputParamValue("@Rmessage"));

                if (dsRegExm != null)
                {
                    // When the procedure returns no result set, Tables[0] throws. The catch then
                    // handles it as a failure.
                    if (dsRegExm.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow v in dsRegExm.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a NULL TransportId, which fails the whole
                            // call. A NULL TransportName becomes an empty string.
                            nameIdList.Add(new TransportNameIdList
                            {
                                TransportId = Convert.ToInt32(v["TransportId"]),
                                TransportName = Convert.ToString(v["TransportName"])

                            });
                        }
                        // The list is wrapped in a one-element list of TransportDocumentBO,
                        // because responseObject carries BO objects and not the bare rows.
                        List<TransportDocumentBO> obj = new List<TransportDocumentBO>();
                        obj.Add(new TransportDocumentBO
                        {
                            transportNameIdList = nameIdList
                        });
                        // The code is whatever the procedure put in @Rcode, turned into text. For
                        // example, an @Rcode of 1 becomes "1".
                        _ResponseTransportDocumentBO.responseCode = code;
                        _ResponseTransportDocumentBO.RecordCount = dsRegExm.Tables[0].Rows.Count;
                        _ResponseTransportDocumentBO.responseObject = obj;
                        _ResponseTransportDocumentBO.responseMessage = message;
                    }
                    else
                    {
                        // With no rows, the fixed message and code "0" replace @Rcode and
                        // @Rmessage, and responseObject is not set.
                        _ResponseTransportDocumentBO.responseMessage = "No Record exist";
                        _ResponseTransportDocumentBO.RecordCount = 0;
                        _ResponseTransportDocumentBO.responseCode = "0";
                    }


                }
            }
            catch (Exception ex)
            {

                // Every exception, from the database or from row conversion, ends up here. The
                // caller sees only code "0" and the exception's Message.
                _ResponseTransportDocumentBO.responseCode = "0";
                _ResponseTransportDocumentBO.RecordCount = 0;
                _ResponseTransportDocumentBO.responseMessage = ex.Message;
            }
            return _ResponseTransportDocumentBO;
        }
        #endregion

        #region SaveUpdateGetTransportDocument
        /// <summary>
        /// Holds the document list from the most recent SaveUpdateGetTransportDocument call. Inside
        /// that method a local variable of the same name hides this property, so the property is
        /// reached through this.
        /// </summary>
        public List<TransportDocumnetList> objTransportDocumnetList { get; set; }
        public ResponseTransportDocumentBO SaveUpdateGetTransportDocument(TransportDocumentBO objTransportDocumentBO)
        {
            ResponseTransportDocumentBO _ResponseTransportDocumentBO = new ResponseTransportDocumentBO();
            try
            {
                DataSet dsRegExm = new DataSet();
                CommandExecutor cmdExecMyProcedure = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTableNames = new string[] { "Transport Master" };
                SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);

                // Get sends only TransportId, Action and BranchId. Every other input is sent as
                // DBNull so that the procedure gets its full parameter list.
                if (objTransportDocumentBO.Action.ToLower() == "get")
                {
                    Parameters.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    Parameters.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    Parameters.Add("@CommonMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    Parameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@ExpiryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@PartyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    Parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportDocumentBO.Action.ToLower() == "changestatus")
                {
                    Parameters.Add("@Id", DbType.Int32, objTransportDocumentBO.Id, ParameterDirection.Input);

                    Parameters.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    Parameters.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    Parameters.Add("@CommonMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    Parameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@ExpiryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@PartyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    Parameters.Add("@IsActive", DbType.Int32, objTransportDocumentBO.IsActive, ParameterDirection.Input);
                    Parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTransportDocumentBO.Action.ToLower() == "notificationstatus")
                {
                    Parameters.Add("@Id", DbType.Int32, objTransportDocumentBO.Id, ParameterDirection.Input);

                    Parameters.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    Parameters.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    Parameters.Add("@CommonMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    Parameters.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@ExpiryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@DocumentAmount", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@PartyName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    Parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@NotificationDay", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    Parameters.Add("@NotificationStatus", DbType.Int32, objTransportDocumentBO.NotificationStatus, ParameterDirection.Input);


                       }
                else
                {
                    // Only "update" passes the caller's Id. Every other action in this branch
                    // sends a null Id.
                    if (objTransportDocumentBO.Action.ToLower() == "update")
                    {
                        Parameters.Add("@Id", DbType.Int32, objTransportDocumentBO.Id, ParameterDirection.Input);
                    }
                    else
                    {
                        Parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }

                    Parameters.Add("@TransportId", DbType.Int32, objTransportDocumentBO.TransportId, ParameterDirection.Input);
                    Parameters.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    Parameters.Add("@CommonMasterId", DbType.Int32, objTransportDocumentBO.CommonMasterId, ParameterDirection.Input);

                    Parameters.Add("@FilePath", DbType.String, objTransportDocumentBO.FilePath, ParameterDirection.Input);
                    Parameters.Add("@DocumentNo", DbType.String, objTransportDocumentBO.DocumentNo, ParameterDirection.Input);
                    // When DocumentDate is null or empty, @DocumentDate is not added at all,
                    // instead of being sent as DBNull as in the other branches.
                    if (!string.IsNullOrEmpty(objTransportDocumentBO.DocumentDate))
                    {
                        // Text in dd-MM-yyyy layout is reordered to yyyy-MM-dd before it is sent.
                        // Any other layout makes ParseExact throw FormatException, which the catch
                        // returns as the message.
                        DateTime d = DateTime.ParseExact(objTransportDocumentBO.DocumentDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        Parameters.Add("@DocumentDate", DbType.String, d.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    // ExpiryDate follows the same rule as DocumentDate: it is left out when empty
                    // and converted from dd-MM-yyyy otherwise.
                    if (!string.IsNullOrEmpty(objTransportDocumentBO.ExpiryDate))
                    {
                        DateTime d = DateTime.ParseExact(objTransportDocumentBO.ExpiryDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                        Parameters.Add("@ExpiryDate", DbType.String, d.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    Parameters.Add("@DocumentAmount", DbType.String, objTransportDocumentBO.DocumentAmount, ParameterDirection.Input);
                    Parameters.Add("@PartyName", DbType.String, objTransportDocumentBO.PartyName, ParameterDirection.Input);
                    Parameters.Add("@Remarks", DbType.String, objTransportDocumentBO.Remarks, ParameterDirection.Input);
                    Parameters.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    Parameters.Add("@IsActive", DbType.Int32, objTransportDocumentBO.IsActive, ParameterDirection.Input);
                    Parameters.Add("@CreatedBy", DbType.Int32, objTransportDocumentBO.CreatedBy, ParameterDirection.Input);
                    // The client address is taken at call time from CommonMethods.GetIPAddress and
                    // not from the request object passed in.
                    Parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    Parameters.Add("@NotificationDay", DbType.Int32, objTransportDocumentBO.NotificationDay, ParameterDirection.Input);
                    Parameters.Add("@NotificationStatus", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // The output parameters are added after whichever branch ran, so every action
                // reads @Rcode and @Rmessage the same way.
                Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // Every action, writes included, goes through the same result-table mapping. An
                // action whose procedure returns no rows is reported with code "0" and "No Record
                // exist", and its @Rcode and @Rmessage are dropped.
                int rslt = cmdExecMyProcedure.ExecuteDataSet(CommandType.StoredProcedure, "Transport.AddUpdateGetTransportDocument", dsRegExm, strTableNames, Parameters);

                // This local hides the property of the same name, which is why the next line needs
                // this. to assign the property.
                List<TransportDocumnetList> objTransportDocumnetList = new List<TransportDocumnetList>();
                this.objTransportDocumnetList = objTransportDocumnetList;
                string code = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(Parameters.GetOutputParamValue("@Rmessage"));

                if (dsRegExm != null)
                {
                    if (dsRegExm.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow v in dsRegExm.Tables[0].Rows)
                        {
                            // Convert.ToInt32 and Convert.ToDateTime throw on NULL. So Id,
                            // BranchId, CommonMasterId, TransportId, NotificationDay and both date
                            // columns must be non-NULL in every row. Dates come back in
                            // dd-MM-yyyy, the same layout the save path accepts. IsActive and
                            // NotificationStatus come back as text, although they are sent as
                            // Int32.
                            objTransportDocumnetList.Add(new TransportDocumnetList
                            {
                                Id = Convert.ToInt32(v["Id"]),
                                BranchId = Convert.ToInt32(v["BranchId"]),
                                BranchName = Convert.ToString(v["BranchName"]),

                                DocumentName = Convert.ToString(v["DocumentName"]),
                                CommonMasterId = Convert.ToInt32(v["CommonMasterId"]),
                                FilePath = Convert.ToString(v["FilePath"]),

                                TransportId = Convert.ToInt32(v["TransportId"]),
                                TransportName = Convert.ToString(v["TransportName"]),
                                DocumentNo = Convert.ToString(v["DocumentNo"])
                                , ExpiryDate = Convert.ToDateTime(v["ExpiryDate"]).ToString("dd-MM-yyyy")
                                , DocumentDate = Convert.ToDateTime(v["DocumentDate"]).ToString("dd-MM-yyyy"),
                                DocumentAmount = Convert.ToString(v["DocumentAmount"]),
                                PartyName = Convert.ToString(v["PartyName"]),
                                Remarks = Convert.ToString(v["Remarks"]),
                                IsActive = Convert.ToString(v["IsActive"]),
                                UploadDate = Convert.ToString(v["UploadDate"]),
                                NotificationDay = Convert.ToInt32(v["NotificationDay"]),
                                NotificationStatus = Convert.ToString(v["NotificationStatus"])
                                                                                            });
                        }
                        // This is the same single-wrapper shape used by GetTransportNameIdList,
                        // with the documents placed in transportDocumnetList.
                        List<TransportDocumentBO> obj = new List<TransportDocumentBO>();
                        obj.Add(new TransportDocumentBO
                        {
                            transportDocumnetList = objTransportDocumnetList
                        });
                        // RecordCount is the number of rows in the first table, which equals the
                        // number of items added to the list.
                        _ResponseTransportDocumentBO.responseCode = code;
                        _ResponseTransportDocumentBO.RecordCount = dsRegExm.Tables[0].Rows.Count;
                        _ResponseTransportDocumentBO.responseObject = obj;
                        _ResponseTransportDocumentBO.responseMessage = message;
                    }
                    else
                    {
                        // The empty-result handling matches GetTransportNameIdList: fixed message,
                        // zero count, code "0" and no responseObject.
                        _ResponseTransportDocumentBO.responseMessage = "No Record exist";
                        _ResponseTransportDocumentBO.RecordCount = 0;
                        _ResponseTransportDocumentBO.responseCode = "0";
                    }


                }

            }
            catch (Exception ex)
            {

                // Failures in parsing, in database access or in mapping are all reduced to code
                // "0" and the exception text.
                _ResponseTransportDocumentBO.responseCode = "0";
                _ResponseTransportDocumentBO.RecordCount = 0;
                _ResponseTransportDocumentBO.responseMessage = ex.Message;
            }
            return _ResponseTransportDocumentBO;
        }
        #endregion


    

        #region  SaveTransportNotMonth
        /// <summary>
        /// Sends a set of class ids, together with Action and BranchId, to
        /// [Transport].[TransportNotMonth] and returns rows pairing classes with months. The class
        /// ids go in as a table-valued parameter, so the whole list is sent in one call. A null
        /// ClassIdList throws at Count and comes back through the catch.
        /// </summary>
        public ResponseTransportDocumentBO SaveTransportNotMonth(TransportDocumentBO objTransportDocumentBO)
        {
            ResponseTransportDocumentBO _ResponseTransportDocumentBO = new ResponseTransportDocumentBO();
            try
            {
                // An empty class list returns at once with code "0", without touching the
                // database.
                if (objTransportDocumentBO.ClassIdList.Count < 1)
                {
                    _ResponseTransportDocumentBO.responseMessage = "Please select class first !! ";
                    _ResponseTransportDocumentBO.RecordCount = 0;
                    _ResponseTransportDocumentBO.responseCode = "0";
                }

                else
                {
                    DataSet dsRegExm = new DataSet();
                    string dbcon = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                    // Columns.Add with only a name gives a string column, so each ClassId travels
                    // as text in the table-valued parameter. Duplicate ids are passed through
                    // unchanged.
                    DataTable objclassid = new DataTable();
                    objclassid.Columns.Add("ClassId");
                    foreach (var val in objTransportDocumentBO.ClassIdList)
                    {

                        objclassid.Rows.Add(
                            val.ClassId
                            );
                    }

                    CommandExecutor cmdExecMyProcedure = new CommandExecutor(dbcon, true);
                    // Rows are read back through Tables[0], so this name plays no part in locating
                    // them.
                    string[] strTableNames = new string[] { "[Fee].[TransportMonthNotAllowClasswise]" };
                    SpParameters Parameters = new SpParameters(RdbmsType.SqlServer);
                    Parameters.Add("@Action", DbType.String, objTransportDocumentBO.Action, ParameterDirection.Input);
                    Parameters.Add("@BranchId", DbType.Int32, objTransportDocumentBO.BranchId, ParameterDirection.Input);
                    // SqlDbType.Structured sends the DataTable as a table-valued parameter. SQL
                    // Server matches its columns to the procedure's table type by position, so
                    // this single column must line up with that type.
                    Parameters.AddSQL("@ClassId", SqlDbType.Structured, objclassid, ParameterDirection.Input);
                    Parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    Parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                    int rslt = cmdExecMyProcedure.ExecuteDataSet(CommandType.StoredProcedure, "[Transport].[TransportNotMonth]", dsRegExm, strTableNames, Parameters);
                    // This method writes the same objTransportNameIdList property as
                    // GetTransportNameIdList. Calling it replaces any transport id/name list
                    // stored earlier with month/class rows.
                    List<TransportNameIdList> nameIdList = new List<TransportNameIdList>(); ;
                    objTransportNameIdList = nameIdList;
                    string code = Convert.ToString(Parameters.GetOutputParamValue("@Rcode"));
                    string message = Convert.ToString(Parameters.GetOutputParamValue("@Rmessage"));

                    if (dsRegExm != null)
                    {
                        if (dsRegExm.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow v in dsRegExm.Tables[0].Rows)
                            {
                                // Each row becomes a TransportNameIdList filled with month and
                                // class fields, while TransportId and TransportName are left
                                // unset. A NULL in BranchId, MonthValue or ClassId throws and
                                // fails the whole call.
                                nameIdList.Add(new TransportNameIdList
                                {
                                    MonthName = Convert.ToString(v["MonthName"]),
                                    className = Convert.ToString(v["ClassName"]),
                                    BranchId = Convert.ToInt32(v["BranchId"]),
                                    MonthValue = Convert.ToInt32(v["MonthValue"]),
                                    ClassId = Convert.ToInt32(v["ClassId"])
                                });
                            }
                            List<TransportDocumentBO> obj = new List<TransportDocumentBO>();
                            obj.Add(new TransportDocumentBO
                            {
                                transportNameIdList = nameIdList
                            });
                            // As in the other methods, the procedure's own code and message are
                            // returned only when at least one row came back.
                            _ResponseTransportDocumentBO.responseCode = code;
                            _ResponseTransportDocumentBO.RecordCount = dsRegExm.Tables[0].Rows.Count;
                            _ResponseTransportDocumentBO.responseObject = obj;
                            _ResponseTransportDocumentBO.responseMessage = message;
                        }
                        else
                        {
                            // No rows means code "0" and the fixed message, whatever @Rcode the
                            // procedure set.
                            _ResponseTransportDocumentBO.responseMessage = "No Record exist";
                            _ResponseTransportDocumentBO.RecordCount = 0;
                            _ResponseTransportDocumentBO.responseCode = "0";
                        }


                    }
                }
            }
            catch (Exception ex)
            {
                // This also catches a null ClassIdList or a missing HTTP context and reports them
                // with code "0" and the exception message.
                _ResponseTransportDocumentBO.responseCode = "0";
                _ResponseTransportDocumentBO.RecordCount = 0;
                _ResponseTransportDocumentBO.responseMessage = ex.Message;
            }
            return _ResponseTransportDocumentBO;
        }
        #endregion

    }
}
