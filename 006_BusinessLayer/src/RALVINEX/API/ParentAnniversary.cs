/*
 * Lists parent anniversary records and stores the history of anniversary SMS and notifications
 * sent, all through the stored procedure RALVINEX.AddParentAnniversaryHistory.
 * SaveGetParentAnniversaryMessage chooses which parameters to send from ActionResult. Only the
 * post action sends messages: it turns the incoming records into a table, hands that table to
 * CommonSMSFunction, and copies the results into the eight-column history table passed as
 * @ParentHistory. For every action, a single result set returned by the procedure is mapped into
 * ParentAnniversaryRecord items and returned with the procedure's code and message. The shared
 * instance comes from _getInstance.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class ParentAnniversary
    {
        private static ParentAnniversary objectParentAnniversary;
        /// <summary>
        /// Creates the instance on first read and returns that same object afterwards, so
        /// AnniversaryParentList is shared by every caller.
        /// </summary>
        public static ParentAnniversary _getInstance
        {
            get
            {
                if (objectParentAnniversary == null)
                {
                    objectParentAnniversary = new ParentAnniversary();
                }
                return objectParentAnniversary;
            }
        }
        /// <summary>
        /// Replaced with a new list on each call, after the procedure runs, and filled with the
        /// same items placed in responseObject.
        /// </summary>
        public List<ParentAnniversaryRecord> AnniversaryParentList { get; set; }
        public ResponseParentAnniversary SaveGetParentAnniversaryMessage(ParentAnniversaryBO objBdSMS)
        {
            ResponseParentAnniversary responseBDSMS = new ResponseParentAnniversary();
            try
            {
                // An empty table in the layout the @ParentHistory table type expects. The non-post
                // actions send it with no rows, and post fills it through
                // returnDatabaseStructureType.
                DataTable AnniversaryHistory = new DataTable();
                AnniversaryHistory.Columns.Add("ParentId");
                AnniversaryHistory.Columns.Add("Title");
                AnniversaryHistory.Columns.Add("message");
                AnniversaryHistory.Columns.Add("SentMessageTemplate");
                AnniversaryHistory.Columns.Add("SMSResponse");
                AnniversaryHistory.Columns.Add("SentSMS");
                AnniversaryHistory.Columns.Add("SentNotification");
                AnniversaryHistory.Columns.Add("NotificationResponse");

                DataTable dtStudent = new DataTable();
                DataSet dsSelectedStudent = new DataSet();
                Hashtable htStudentData = new Hashtable();
                CommandExecutor dbCmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] refTables = new String[] { "Student Master" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@ActionResult", DbType.String, objBdSMS.ActionResult, ParameterDirection.Input);

                // The get, upcoming and parentanniversaryreport actions send identical null inputs
                // and an empty history table, so only @ActionResult tells the procedure which rows
                // to return.
                if (objBdSMS.ActionResult.ToLower() == "get")
                {
                    parameters.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.AddSQL("@ParentHistory", SqlDbType.Structured, AnniversaryHistory, ParameterDirection.Input);
                }
                else if (objBdSMS.ActionResult.ToLower() == "upcoming")
                {
                    parameters.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.AddSQL("@ParentHistory", SqlDbType.Structured, AnniversaryHistory, ParameterDirection.Input);
                }
                else if (objBdSMS.ActionResult.ToLower() == "post")
                {
                    // The post order is: build the outgoing table, send the messages, then copy
                    // the send results into AnniversaryHistory. If sending throws,
                    // sendSMSandNotification returns null, Tables[0] then throws, and the catch
                    // reports code "0" without ever calling the procedure.
                    dtStudent = returnParentAnniversaryPostRecord(objBdSMS);
                    dsSelectedStudent = sendSMSandNotification(dtStudent, objBdSMS.ComposeSMSOption, objBdSMS.PageName, objBdSMS.SentType, objBdSMS.BranchId);
                    dtStudent = returnDatabaseStructureType(dsSelectedStudent.Tables[0], AnniversaryHistory);

                    // Only post passes the creator id and IP address, and the other actions send
                    // nulls.
                    parameters.Add("@createBy", DbType.Int32, objBdSMS.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.AddSQL("@ParentHistory", SqlDbType.Structured, dtStudent, ParameterDirection.Input);
                }
                else if (objBdSMS.ActionResult.ToLower() == "betweendate")
                {
                    parameters.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Dates must arrive as day-month-year separated by dashes, or ParseExact
                    // throws a FormatException that the catch reports. They are re-sent as
                    // year-month-day strings.
                    DateTime dtFromDate = DateTime.ParseExact(objBdSMS.fromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime dtToDate = DateTime.ParseExact(objBdSMS.toDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parameters.Add("@fromDate", DbType.String, dtFromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);//yyyy-MM-dd
                    parameters.Add("@toDate", DbType.String, dtToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameters.AddSQL("@ParentHistory", SqlDbType.Structured, AnniversaryHistory, ParameterDirection.Input);
                }
                else if (objBdSMS.ActionResult.ToLower() == "parentanniversaryreport")
                {
                    parameters.Add("@createBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@fromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.AddSQL("@ParentHistory", SqlDbType.Structured, AnniversaryHistory, ParameterDirection.Input);
                }

                // These outputs are read back after ExecuteDataSet, whichever branch ran.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dbCmd.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddParentAnniversaryHistory", ds, refTables, parameters);
                string result = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string resultMsg = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                responseBDSMS.responseCode = result;
                responseBDSMS.responseMessage = resultMsg;
                // The same list object is stored in the property and filled below, so the property
                // and responseObject end up holding the same mapped rows.
                List<ParentAnniversaryRecord> anniversaryParentList = new List<ParentAnniversaryRecord>();
                AnniversaryParentList = anniversaryParentList;
                if (ds != null)
                {
                    // Rows are mapped only when exactly one result set comes back. With zero or
                    // several, RecordCount is 0 and responseObject stays unset, while the code and
                    // message are still the procedure's.
                    if (ds.Tables.Count == 1)
                    {

                        foreach (DataRow r in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull in parentId, StudentId or
                            // totalStudent, which sends the whole call to the catch.
                            // Convert.ToString turns DBNull in the other fields into empty
                            // strings.
                            anniversaryParentList.Add(new ParentAnniversaryRecord
                            {
                                parentId = Convert.ToInt32(r["parentId"]),
                                StudentId = Convert.ToInt32(r["StudentId"]),
                                totalStudent = Convert.ToInt32(r["totalStudent"]),
                                FatherName = Convert.ToString(r["FatherName"]),
                                anniversaryDate = Convert.ToString(r["anniversaryDate"]),
                                MobileNo1 = Convert.ToString(r["MobileNo1"]),
                                MobileNo2 = Convert.ToString(r["MobileNo2"]),
                                Message = Convert.ToString(r["Message"]),
                                SentMessageTemplate = Convert.ToString(r["SentMessageTemplate"]),
                                SMSResponce = Convert.ToString(r["SMSResponce"]),
                                SentSMS = Convert.ToString(r["SentSMS"]),
                                SentNotification = Convert.ToString(r["SentNotification"]),
                                NotificationResponse = Convert.ToString(r["NotificationResponse"]),
                                uploadDate = Convert.ToString(r["uploadDate"]),
                                Title = Convert.ToString(r["Title"]),
                                UsedApp = Convert.ToString(r["usedApp"]),
                                UsedSMS = Convert.ToString(r["UsedSMS"]),
                                RALVINEX = Convert.ToString(r["RALVINEX"]),
                                Status = Convert.ToString(r["Status"])
                            });
                        }
                        List<ParentAnniversaryBO> rootObjects2 = new List<ParentAnniversaryBO>();
                        rootObjects2.Add(new ParentAnniversaryBO { AnniversaryParentList = anniversaryParentList });
                            responseBDSMS.RecordCount = ds.Tables[0].Rows.Count;
                        responseBDSMS.responseMessage = resultMsg;
                        responseBDSMS.responseCode = result;
                        responseBDSMS.responseObject = rootObjects2;
                    }
                    else
                    {
                        responseBDSMS.RecordCount = 0;
                    }

                }
                else
                {
                    responseBDSMS.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a send or parse error in the post or betweendate
                // branches, ends here with code "0".
                responseBDSMS.RecordCount = 0;
                responseBDSMS.responseMessage = ex.Message;
                responseBDSMS.responseCode = "0";
            }
            return responseBDSMS;
        }
        /// <summary>
        /// Flattens the incoming records into a 15-column table for the sending step. Values are
        /// added by position, so the argument order in Rows.Add must follow the column order.
        /// SentSMS, SMSResponse, SentNotification and NotificationResponse start as empty strings.
        /// A null AnniversaryParentList throws here.
        /// </summary>
        public DataTable returnParentAnniversaryPostRecord(ParentAnniversaryBO objBR)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("StudentId");
            dt.Columns.Add("ParentId");
            dt.Columns.Add("fatherName");
            dt.Columns.Add("MobileNo1");
            dt.Columns.Add("MobileNo2");
            dt.Columns.Add("UsedApp");
            dt.Columns.Add("UsedSMS");
            dt.Columns.Add("RALVINEX");
            dt.Columns.Add("SentSMS");
            dt.Columns.Add("SMSResponse");
            dt.Columns.Add("SentNotification");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("Title");
            foreach (ParentAnniversaryRecord it in objBR.AnniversaryParentList)
            {
                dt.Rows.Add(it.StudentId, it.parentId, it.FatherName, it.MobileNo1, it.MobileNo2, it.UsedApp, it.UsedSMS, it.RALVINEX, "", "", "", "", it.Message, it.SentMessageTemplate, it.Title);
            }
            return dt;
        }

        /// <summary>
        /// Passes the records to CommonSMSFunction with "Anniversary" as both of its last two
        /// arguments and returns its data set. If that call throws, the exception is dropped and
        /// null is returned.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {
            DataSet dsGetSMSandNotificationResults = new DataSet();
            DataTable dtGetSelectedStudent = new DataTable();
            DataTable dt = studentRecord.Clone();
            try
            {
                CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                dsGetSMSandNotificationResults = objCommonSMSFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Anniversary", "Anniversary");
            }
            catch (Exception)
            {
                dsGetSMSandNotificationResults = null;
            }


            return dsGetSMSandNotificationResults;
        }

        /// <summary>
        /// Appends one row per result row to structureDt and returns that same table, not a copy.
        /// Values are added by position in structureDt's column order: ParentId, Title, message,
        /// SentMessageTemplate, SMSResponse, SentSMS, SentNotification, NotificationResponse. Each
        /// named column must exist in the source table or the indexer throws. DBNull values become
        /// empty strings through ToString.
        /// </summary>
        public DataTable returnDatabaseStructureType(DataTable AnniversaryHistory, DataTable structureDt)
        {
            foreach (DataRow objDataRow in AnniversaryHistory.Rows)
            {
                structureDt.Rows.Add(objDataRow["ParentId"].ToString(), objDataRow["Title"].ToString(),
                    objDataRow["message"].ToString(), objDataRow["SentMessageTemplate"].ToString(), objDataRow["SMSResponse"].ToString(), objDataRow["SentSMS"].ToString(), objDataRow["SentNotification"].ToString(),
                    objDataRow["NotificationResponse"].ToString());
            }
            return structureDt;

        }
    }

}
