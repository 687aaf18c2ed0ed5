/*
 * Connects the event API to SQL Server stored procedures. Each response-returning method takes an
 * EventMasterBO and builds an SpParameters set from scalar inputs, DataTable table-valued inputs
 * and the @Rcode/@Rmessage outputs. It runs one procedure through a CommandExecutor opened from
 * the connection string in the application-level "Setting" hashtable, then maps the result rows
 * into a response object. The rows that SaveUpdateDeleteEventMaster builds carry the same fields
 * that SaveEventSentToStudentNotification reads back, and that method sends SMS and app
 * notifications through CommonSMSFunction before recording each student's outcome. Exceptions
 * inside these methods become responseCode "0" with the exception message, and the per-thread
 * instance's public list fields are the only state kept between calls.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Holds no connection or command state of its own: every database call builds a fresh
    /// CommandExecutor and SpParameters. Only the public list fields carry data from one call to
    /// the next on the same instance.
    /// </summary>
    public class EventMaster
    {
        /// <summary>
        /// SaveUpdateDeleteEventMaster replaces this list with the notification rows its procedure
        /// returns, and UpdateEventMaster replaces it with an empty list. The response from
        /// SaveUpdateDeleteEventMaster holds a reference to this same list object, so a caller can
        /// read it from either place.
        /// </summary>
        public List<StudentEventNotificationList> objStudentNotificationList = new List<StudentEventNotificationList>();

        public List<EventMasterBO> objEventMasterList = new List<EventMasterBO>();
        /// <summary>
        /// Replaced with a new list on each GetEventFileByEventId call. That list is also placed
        /// inside the response, so a later call on the same thread leaves an earlier response's
        /// list untouched.
        /// </summary>
        public List<EventFilePathList> objEventFilePathList = new List<EventFilePathList>();
        /// <summary>
        /// Shared by three readers: GetStudentRecordSentEvent, ViewEventsforStudentId and
        /// GetStudentRecordSentEventByBranchId each assign a fresh list here. The field therefore
        /// reflects only the last of them run on this instance, while each response keeps its own
        /// list reference.
        /// </summary>
        public List<EventStudentList> objEventStudentList = new List<EventStudentList>();
        /// <summary>
        /// One instance per thread is shared by the callers of _getInstance on that thread. Each
        /// method reassigns one of the public list fields on it, so those lists hold whatever the
        /// most recent call on that thread put there.
        /// </summary>
        [ThreadStatic]
        private static EventMaster objectEventMaster;
        /// <summary>
        /// The instance is created on first access in each thread and then reused there.
        /// </summary>
        public static EventMaster _getInstance
        {
            get
            {
                // The check and assignment touch only the current thread's static slot, so two
                // threads never receive the same instance through this property.
                if (objectEventMaster == null)
                {
                    objectEventMaster = new EventMaster();
                }
                return objectEventMaster;
            }
        }
        /// <summary>
        /// Saves, updates or deletes an event in one call to SaveUpdateDeleteEventMaster, choosing
        /// the scalar parameters by a case-insensitive match on Action. The file, class, student
        /// and house lists always go as table-valued parameters whatever the Action is. When the
        /// procedure returns exactly one result table, its rows come back as
        /// StudentEventNotificationList items for the caller to hand to
        /// SaveEventSentToStudentNotification.
        /// </summary>
        public ResponseEventMasterBO SaveUpdateDeleteEventMaster(EventMasterBO objEventMasterBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            try
            {
                // Each DataTable is sent as a SQL Server table-valued parameter, and such
                // parameters are matched to the table type by column position. The column order
                // added here must therefore follow the order of the values in each Rows.Add call
                // below.
                DataTable dtMediaList = new DataTable();
                dtMediaList.Columns.Add("FilePath");
                dtMediaList.Columns.Add("FileType");

                DataTable dtClassIdList = new DataTable();
                dtClassIdList.Columns.Add("ClassId");
                DataTable dtHouseNameList = new DataTable();
                dtHouseNameList.Columns.Add("IndexNo");
                dtHouseNameList.Columns.Add("HouseName");

                DataTable dtStudentIdList = new DataTable();
                dtStudentIdList.Columns.Add("StudentId");
                Hashtable htParamlist = new Hashtable();
                // HttpContext.Current must be present and its Application state must hold a
                // "Setting" hashtable with a "ConnectionString" entry. If either is missing, the
                // cast or lookup throws and the catch returns code "0".
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Name given to the single result table the procedure may return. The mapping
                // below reads it only by index, as Tables[0].
                string[] tableName = new string[1] { "StudentMaster" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);

                // Enumerating a null EventFilePathList, HouseNameList, ClassIdList or
                // StudentIdList throws, which ends the call through the catch with code "0". An
                // empty list simply sends an empty table.
                foreach (var m in objEventMasterBO.EventFilePathList)
                {
                    dtMediaList.Rows.Add(m.FilePath, m.FileType);
                }
                // Numbers the houses in list order starting at 1. For example, HouseNameList of
                // "Red" then "Blue" produces rows (1, Red) and (2, Blue), so the procedure
                // receives each house's position along with its name.
                int houseindex = 1;
                foreach (var m in objEventMasterBO.HouseNameList)
                {
                    dtHouseNameList.Rows.Add(houseindex, m.HouseName);
                    houseindex++;
                }
                foreach (var m in objEventMasterBO.ClassIdList)
                {
                    dtClassIdList.Rows.Add(m.ClassId);
                }
                foreach (var m in objEventMasterBO.StudentIdList)
                {
                    dtStudentIdList.Rows.Add(m.StudentId);
                }

                // Action is sent exactly as supplied. The lower-casing below is only for choosing
                // the branch, so an Action of "Save" takes the save branch while the procedure
                // still receives "Save".
                spparam.Add("@Action", DbType.String, objEventMasterBO.Action, ParameterDirection.Input);
                spparam.AddSQL("@EventFilePath", SqlDbType.Structured, dtMediaList, ParameterDirection.Input);
                spparam.AddSQL("@ClassIdList", SqlDbType.Structured, dtClassIdList, ParameterDirection.Input);
                spparam.AddSQL("@StudentIdList", SqlDbType.Structured, dtStudentIdList, ParameterDirection.Input);
                spparam.AddSQL("@HouseNameList", SqlDbType.Structured, dtHouseNameList, ParameterDirection.Input);
                // A null Action throws here, before the procedure runs. An Action matching none of
                // the three words adds none of the event fields, and the call goes out with only
                // Action, the four tables, the IP address and the outputs.
                if (objEventMasterBO.Action.ToLower() == "save")
                {
                    spparam.Add("@Location", DbType.String, objEventMasterBO.Location, ParameterDirection.Input);
                    // Save sends @Id as DBNull because there is no event id yet. Update and delete
                    // pass objEventMasterBO.Id instead.
                    spparam.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@BranchId", DbType.Int32, objEventMasterBO.BranchId, ParameterDirection.Input);
                    spparam.Add("@CreatedBy", DbType.Int32, objEventMasterBO.CreatedBy, ParameterDirection.Input);
                    spparam.Add("@EventCategoryId", DbType.Int32, objEventMasterBO.EventCategoryId, ParameterDirection.Input);
                    spparam.Add("@EventName", DbType.String, objEventMasterBO.EventName, ParameterDirection.Input);
                    spparam.Add("@Description", DbType.String, objEventMasterBO.Description, ParameterDirection.Input);
                    spparam.Add("@SentTo", DbType.String, objEventMasterBO.SentTo, ParameterDirection.Input);
                    spparam.Add("@FromDate", DbType.String, objEventMasterBO.FromDate, ParameterDirection.Input);
                    spparam.Add("@ToDate", DbType.String, objEventMasterBO.ToDate, ParameterDirection.Input);
                    spparam.Add("@StartTime", DbType.String, objEventMasterBO.StartTime, ParameterDirection.Input);
                    spparam.Add("@EndTime", DbType.String, objEventMasterBO.EndTime, ParameterDirection.Input);
                    spparam.Add("@CommonMasterValueCode", DbType.String, objEventMasterBO.CommonMasterValueCode, ParameterDirection.Input);
                }
                else if (objEventMasterBO.Action.ToLower() == "update")
                {
                    spparam.Add("@Location", DbType.String, objEventMasterBO.Location, ParameterDirection.Input);
                    spparam.Add("@Id", DbType.Int32, objEventMasterBO.Id, ParameterDirection.Input);
                    spparam.Add("@BranchId", DbType.Int32, objEventMasterBO.BranchId, ParameterDirection.Input);
                    spparam.Add("@CreatedBy", DbType.Int32, objEventMasterBO.CreatedBy, ParameterDirection.Input);
                    spparam.Add("@EventCategoryId", DbType.Int32, objEventMasterBO.EventCategoryId, ParameterDirection.Input);
                    spparam.Add("@EventName", DbType.String, objEventMasterBO.EventName, ParameterDirection.Input);
                    spparam.Add("@Description", DbType.String, objEventMasterBO.Description, ParameterDirection.Input);
                    spparam.Add("@SentTo", DbType.String, objEventMasterBO.SentTo, ParameterDirection.Input);
                    spparam.Add("@FromDate", DbType.String, objEventMasterBO.FromDate, ParameterDirection.Input);
                    spparam.Add("@ToDate", DbType.String, objEventMasterBO.ToDate, ParameterDirection.Input);
                    spparam.Add("@StartTime", DbType.String, objEventMasterBO.StartTime, ParameterDirection.Input);
                    spparam.Add("@EndTime", DbType.String, objEventMasterBO.EndTime, ParameterDirection.Input);
                    spparam.Add("@CommonMasterValueCode", DbType.String, objEventMasterBO.CommonMasterValueCode, ParameterDirection.Input);
                }
                else if (objEventMasterBO.Action.ToLower() == "delete")
                {
                    // Delete needs only @Id, so every other event field goes as DBNull. This
                    // branch adds no @SentTo parameter at all, unlike save and update.
                    spparam.Add("@Location", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@Id", DbType.Int32, objEventMasterBO.Id, ParameterDirection.Input);
                    spparam.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@EventCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@EventName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@Description", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@StartTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@EndTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spparam.Add("@CommonMasterValueCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The caller's IP address is added for every Action, after the branch-specific
                // parameters.
                spparam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters whose values exist only after
                // ExecuteDataSet returns, so they are read immediately after the call.
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateDeleteEventMaster", ds, tableName, spparam);
                // Convert.ToString turns a null or DBNull output into an empty string, so Rcode
                // and Rmessage are never null.
                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                // Reset before mapping, so notification rows from an earlier call on this thread's
                // shared instance never mix into this result.
                objStudentNotificationList = new List<StudentEventNotificationList>();
                if (ds != null)
                {
                    // Only a single result table is treated as notification rows. Zero tables, or
                    // more than one, goes to the else branch, which keeps the procedure's code and
                    // message but returns no object.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow drdata in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull EventId or StudentId, so one bad
                            // row fails the whole call into the catch. The string columns turn
                            // DBNull into an empty string.
                            objStudentNotificationList.Add(new StudentEventNotificationList
                            {
                                EventId = Convert.ToInt32(drdata["EventId"]),
                                StudentId = Convert.ToInt32(drdata["StudentId"]),
                                MobileNo1 = Convert.ToString(drdata["MobileNo1"]),
                                SentMessageTemplate = Convert.ToString(drdata["SentMessageTemplate"]),
                                Title = Convert.ToString(drdata["Title"]),
                                UsedApp = Convert.ToString(drdata["UsedApp"]),
                                UsedSMS = Convert.ToString(drdata["UsedSMS"]),
                                RALVINEX = Convert.ToString(drdata["RALVINEX"]),
                                SentSMS = Convert.ToString(drdata["SentSMS"]),
                                SMSResponse = Convert.ToString(drdata["SMSResponse"]),
                                SentNotification = Convert.ToString(drdata["SentNotification"]),
                                NotificationResponse = Convert.ToString(drdata["NotificationResponse"])
                            });
                        }

                        // The notification list is wrapped in a one-item EventMasterBO list
                        // because responseObject holds a list of EventMasterBO. Callers find the
                        // rows under responseObject[0].StudentEventNotificationList.
                        objresponsedata = new ResponseEventMasterBO();
                        List<EventMasterBO> objEventMastttterList = new List<EventMasterBO>();
                        objEventMastttterList.Add(new EventMasterBO()
                        {
                            StudentEventNotificationList = objStudentNotificationList,
                        });

                        objresponsedata.responseCode = Rcode;
                        objresponsedata.responseMessage = Rmessage;
                        // RecordCount equals the number of notification rows. For example, a table
                        // of 25 rows yields RecordCount 25 and a wrapped list of 25 items.
                        objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                        objresponsedata.responseObject = objEventMastttterList;
                    }
                    else
                    {
                        objresponsedata = new ResponseEventMasterBO();
                        objresponsedata.responseCode = Rcode;
                        objresponsedata.responseMessage = Rmessage;
                        objresponsedata.RecordCount = 0;
                        objresponsedata.responseObject = null;
                    }
                }
                return objresponsedata;
            }
            catch (Exception ex)
            {
                // RecordCount is not set on this path and keeps whatever value a new
                // ResponseEventMasterBO starts with.
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
        }
        /// <summary>
        /// Lists events for a branch, filtered by category, from/to dates (sent as strings) and
        /// Action, through GetEventMaster. The response code and message are set here from the row
        /// count: "1" with "Show Record" when rows exist, otherwise "0" with "Record not found".
        /// </summary>
        public ResponseEventMasterBO GetEventMaster(EventMasterBO objEventMasterBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[1] { "CategoryList" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);
                spparam.Add("@BranchId", DbType.Int32, objEventMasterBO.BranchId, ParameterDirection.Input);
                spparam.Add("@EventCategoryId", DbType.Int32, objEventMasterBO.EventCategoryId, ParameterDirection.Input);
                spparam.Add("@FromDate", DbType.String, objEventMasterBO.FromDate, ParameterDirection.Input);
                spparam.Add("@ToDate", DbType.String, objEventMasterBO.ToDate, ParameterDirection.Input);
                spparam.Add("@Action", DbType.String, objEventMasterBO.Action, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "GetEventMaster", ds, tableName, spparam);
                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                // This local list shares the field's name, so this method builds its result
                // without touching the instance field objEventMasterList.
                List<EventMasterBO> objEventMasterList = new List<EventMasterBO>();
                if (ds != null)
                {
                    // If the procedure returns no result set, Tables[0] throws, and the catch
                    // reports the exception message with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drdata in ds.Tables[0].Rows)
                        {
                            // Id, BranchId, EventCategoryId and CommonMasterValueCode are
                            // converted with Convert.ToInt32 and throw on DBNull or non-numeric
                            // text. Every other column becomes a string, with DBNull as empty.
                            objEventMasterList.Add(new EventMasterBO()
                            {
                                Id = Convert.ToInt32(drdata["Id"]),
                                BranchId = Convert.ToInt32(drdata["BranchId"]),
                                CategoryName = Convert.ToString(drdata["CategoryName"]),
                                UploadDate = Convert.ToString(drdata["UploadDate"]),
                                EventCategoryId = Convert.ToInt32(drdata["EventCategoryId"]),
                                EventName = Convert.ToString(drdata["EventName"]),
                                Description = Convert.ToString(drdata["Description"]),
                                FromDate = Convert.ToString(drdata["FromDate"]),
                                ToDate = Convert.ToString(drdata["ToDate"]),
                                StartTime = Convert.ToString(drdata["StartTime"]),
                                EndTime = Convert.ToString(drdata["EndTime"]),
                                SentTo = Convert.ToString(drdata["SentTo"]),
                                FileCount = Convert.ToString(drdata["FileCount"]),
                                StudentCount = Convert.ToString(drdata["StudentCount"]),
                                CommonMasterValueCode = Convert.ToInt32(drdata["CommonMasterValueCode"]),
                                EventType = Convert.ToString(drdata["EventType"]),
                                EventLocation = Convert.ToString(drdata["EventLocation"])
                            });
                        }
                    }

                    // responseObject is set before the row-count test, so a "Record not found"
                    // response still carries an empty list rather than null.
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseObject = objEventMasterList;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objresponsedata.responseCode = "1";
                        objresponsedata.responseMessage = "Show Record";
                        objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objresponsedata.responseCode = "0";
                        objresponsedata.responseMessage = "Record not found";
                        objresponsedata.RecordCount = 0;
                    }
                }
                else
                {
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseCode = "0";
                    objresponsedata.responseMessage = "Returning value is null";
                    objresponsedata.responseObject = null;
                    return objresponsedata;
                }
            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;
        }

        /// <summary>
        /// Sends the event message to each student, then records the outcome. It first builds a
        /// twelve-column table from StudentEventNotificationList and hands it to
        /// sendSMSandNotification. It then keeps six result columns and writes them through
        /// SaveEventSentToStudentNotification. The sending happens before the database write, so if
        /// the write fails, messages already went out and the response reports the write's error.
        /// </summary>
        public ResponseEventMasterBO SaveEventSentToStudentNotification(EventMasterBO objEventMasterBO)
        {
            ResponseEventMasterBO objresponsedata = new ResponseEventMasterBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dtStudentMaster = new DataTable();
                // The first column is named studentFileHistoryId but is filled with each item's
                // EventId. Later steps read it back by this name, so the name and position must
                // stay together.
                dtStudentMaster.Columns.Add("studentFileHistoryId");
                dtStudentMaster.Columns.Add("StudentId");
                dtStudentMaster.Columns.Add("Mobile1");
                dtStudentMaster.Columns.Add("SentMessageTemplate");
                dtStudentMaster.Columns.Add("Title");
                dtStudentMaster.Columns.Add("UsedApp");
                dtStudentMaster.Columns.Add("UsedSMS");
                dtStudentMaster.Columns.Add("RALVINEX");
                dtStudentMaster.Columns.Add("SentSMS");
                dtStudentMaster.Columns.Add("SMSResponse");
                dtStudentMaster.Columns.Add("SentNotification");
                dtStudentMaster.Columns.Add("NotificationResponse");

                foreach (var s in objEventMasterBO.StudentEventNotificationList)
                {
                    // Values are added by position to match the twelve columns above. The last
                    // four columns start as empty strings for the sending step to fill with the
                    // SMS and notification results.
                    dtStudentMaster.Rows.Add(s.EventId, s.StudentId, s.MobileNo1, s.SentMessageTemplate, s.Title, s.UsedApp, s.UsedSMS, s.RALVINEX, "", "", "", "");
                }
                // PageName and PageURL are fixed to "Event" and "Event_List". The caller's own
                // pageName is passed separately, so the sender receives both.
                string PageName = "";
                string PageURL = "";
                PageName = "Event";
                PageURL = "Event_List";

                // sendSMSandNotification returns null when sending throws. In that case ds.Tables
                // on the next line throws, and the catch reports code "0" without any database
                // write.
                ds = sendSMSandNotification(dtStudentMaster, objEventMasterBO.composeSMSOption, objEventMasterBO.pageName, objEventMasterBO.SentType, objEventMasterBO.BranchId, PageName, PageURL);
                // Keeps only the six columns the procedure's table type needs, taken from the
                // first table of the sender's result.
                DataTable dboutput = returndbExecutableColumnOnly(ds.Tables[0]);

                // When no rows come back from sending, no procedure runs. The response keeps the
                // values a new ResponseEventMasterBO starts with, with no code or message set.
                if (dboutput.Rows.Count > 0)
                {
                    Hashtable htParamlist = new Hashtable();
                    CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                    string[] tableName = new string[1] { "Student Master" };
                    SpParameters spparam = new SpParameters(RdbmsType.SqlServer);
                    // The column order of dboutput is the order set in
                    // returndbExecutableColumnOnly. SQL Server matches a table-valued parameter by
                    // position, so that order is what the procedure sees.
                    spparam.AddSQL("@EventStudentList", SqlDbType.Structured, dboutput, ParameterDirection.Input);
                    spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                    ds = new DataSet();
                    // ExecuteDBQuery returns no result set here, so only the output parameters
                    // report what the procedure did.
                    cmdex.ExecuteDBQuery(CommandType.StoredProcedure, "SaveEventSentToStudentNotification", spparam);

                    string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                    string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                    objresponsedata.responseCode = Rcode;
                    objresponsedata.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // responseObject is not set here, so it stays at whatever a new
                // ResponseEventMasterBO holds.
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.RecordCount = 0;
            }
            return objresponsedata;
        }

        /// <summary>
        /// Passes the student table and the page and branch values through to
        /// CommonSMSFunction.SendSMSAndNotification unchanged. Any exception from the send becomes
        /// a null return, so the caller must treat null as a failed send.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId, string PageName, string PageURL)
        {
            DataSet dsSMSResponse = new DataSet();
            DataTable dtSMS = new DataTable();
            DataTable dtEmpty = studentRecord.Clone();
            try
            {
                CommonSMSFunction objCommonSMSFunction = new CommonSMSFunction();
                dsSMSResponse = objCommonSMSFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, PageName, PageURL);
            }
            catch (Exception)
            {
                dsSMSResponse = null;
            }
            return dsSMSResponse;

        }

        /// <summary>
        /// Copies six named columns from every row of dt into a new table, converting each value
        /// with ToString, so DBNull becomes an empty string. The output order puts SMSResponse
        /// before SentSMS, which differs from the order in the sending table. If dt lacks any of
        /// the six columns, the indexer throws ArgumentException. An empty dt gives an empty table
        /// with the six columns.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable dt)
        {
            DataTable dbOutPutColumns = new DataTable();
            dbOutPutColumns.Columns.Add("studentFileHistoryId");
            dbOutPutColumns.Columns.Add("StudentId");
            dbOutPutColumns.Columns.Add("SMSResponse");
            dbOutPutColumns.Columns.Add("SentSMS");
            dbOutPutColumns.Columns.Add("SentNotification");
            dbOutPutColumns.Columns.Add("NotificationResponse");

            foreach (DataRow row in dt.Rows)
            {
                dbOutPutColumns.Rows.Add(
                        row["studentFileHistoryId"].ToString(),
                        row["StudentId"].ToString(),
                        row["SMSResponse"].ToString(),
                        row["SentSMS"].ToString(),
                        row["SentNotification"].ToString(),
                        row["NotificationResponse"].ToString()
                    );
            }

            return dbOutPutColumns;
        }

        public ResponseEventMasterBO GetEventFileByEventId(EventMasterBO objEventMasterBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[1] { "FileList" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);
                spparam.Add("@EventId", DbType.Int32, objEventMasterBO.Id, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "GetEventFileByEventId", ds, tableName, spparam);
                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                // Reset before mapping, so an earlier call's files on this shared instance never
                // appear in this response.
                objEventFilePathList = new List<EventFilePathList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drdata in ds.Tables[0].Rows)
                        {
                            // Id and EventMasterId must be numeric and non-null, or
                            // Convert.ToInt32 throws and the whole call returns code "0".
                            objEventFilePathList.Add(new EventFilePathList()
                            {
                                Id = Convert.ToInt32(drdata["Id"]),
                                EventMasterId = Convert.ToInt32(drdata["EventMasterId"]),
                                FilePath = Convert.ToString(drdata["FilePath"]),
                                FileType = Convert.ToString(drdata["FileType"])
                            });
                        }
                    }

                    List<EventMasterBO> objEventFileList = new List<EventMasterBO>();
                    // A wrapper is always created, even with no rows. On "Record not found",
                    // responseObject[0].EventFilePathList is therefore an empty list rather than
                    // missing.
                    objEventFileList.Add(new EventMasterBO()
                    {
                        EventFilePathList = objEventFilePathList,
                    });
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseObject = objEventFileList;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objresponsedata.responseCode = "1";
                        objresponsedata.responseMessage = "Show Record";
                        objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objresponsedata.responseCode = "0";
                        objresponsedata.responseMessage = "Record not found";
                        objresponsedata.RecordCount = 0;
                    }
                }
                else
                {
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseCode = "0";
                    objresponsedata.responseMessage = "Returning value is null";
                    objresponsedata.responseObject = null;
                    return objresponsedata;
                }
            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;
        }

        public ResponseEventMasterBO GetStudentRecordSentEvent(EventMasterBO objEventMasterBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[1] { "StudentList" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);
                spparam.Add("@EventId", DbType.Int32, objEventMasterBO.Id, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentRecordSentEvent", ds, tableName, spparam);
                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                // Reassigns the shared student list field, so it holds this call's rows until
                // another student-list method runs on the same instance.
                objEventStudentList = new List<EventStudentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drdata in ds.Tables[0].Rows)
                        {
                            // Only Id is converted to an integer. StudentId and every other column
                            // are read as strings, so a DBNull there becomes empty instead of
                            // failing.
                            objEventStudentList.Add(new EventStudentList()
                            {
                                Id = Convert.ToInt32(drdata["Id"]),
                                StudentId = Convert.ToString(drdata["StudentId"]),
                                StudentName = Convert.ToString(drdata["StudentName"]),
                                FatherName = Convert.ToString(drdata["FatherName"]),
                                AdmissionNumber = Convert.ToString(drdata["AdmissionNumber"]),
                                RollNo = Convert.ToString(drdata["RollNo"]),
                                MobileNo1 = Convert.ToString(drdata["MobileNo1"]),
                                ClassName = Convert.ToString(drdata["ClassName"]),
                                SectionName = Convert.ToString(drdata["SectionName"]),
                                HouseName = Convert.ToString(drdata["HouseName"]),

                                StudentResult = Convert.ToString(drdata["StudentResult"]),
                                OverAllResult = Convert.ToString(drdata["OverAllResult"])
                            });
                        }
                    }
                    // One EventMasterBO wraps the student list, so callers read it at
                    // responseObject[0].EventStudentList, which is empty when no rows were found.
                    List<EventMasterBO> objEventMasterrLlist = new List<EventMasterBO>();
                    objEventMasterrLlist.Add(new EventMasterBO()
                    {
                        EventStudentList = objEventStudentList
                    });
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseObject = objEventMasterrLlist;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objresponsedata.responseCode = "1";
                        objresponsedata.responseMessage = "Show Record";
                        objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objresponsedata.responseCode = "0";
                        objresponsedata.responseMessage = "Record not found";
                        objresponsedata.RecordCount = 0;
                    }
                }
                else
                {
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseCode = "0";
                    objresponsedata.responseMessage = "Returning value is null";
                    objresponsedata.responseObject = null;
                    return objresponsedata;
                }
            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;
        }

        /// <summary>
        /// Lists the events sent to one student in a branch, with Action passed through, using the
        /// schema-qualified procedure [examptc].[ViewEventsforStudentId]. Each row combines event
        /// details with that student's message title, text and SMS outcome.
        /// </summary>
        public ResponseEventMasterBO ViewEventsforStudentId(EventMasterBO objEventMasterBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[1] { "StudentList" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);
                spparam.Add("@BranchId", DbType.Int32, objEventMasterBO.BranchId, ParameterDirection.Input);
                spparam.Add("@StudentId", DbType.Int32, objEventMasterBO.StudentId, ParameterDirection.Input);
                spparam.Add("@Action", DbType.String, objEventMasterBO.Action, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[ViewEventsforStudentId]", ds, tableName, spparam);
                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                objEventStudentList = new List<EventStudentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drdata in ds.Tables[0].Rows)
                        {
                            // BranchId and EventCategoryId are stored as strings on
                            // EventStudentList, while the same values are integers on
                            // EventMasterBO in GetEventMaster. Only Id is converted with
                            // Convert.ToInt32 here.
                            objEventStudentList.Add(new EventStudentList()
                            {
                                Id = Convert.ToInt32(drdata["Id"]),
                                BranchId = Convert.ToString(drdata["BranchId"]),
                                CategoryName = Convert.ToString(drdata["CategoryName"]),
                                EventCategoryId = Convert.ToString(drdata["EventCategoryId"]),
                                EventName = Convert.ToString(drdata["EventName"]),
                                Description = Convert.ToString(drdata["Description"]),
                                FromDate = Convert.ToString(drdata["FromDate"]),
                                ToDate = Convert.ToString(drdata["ToDate"]),
                                StartTime = Convert.ToString(drdata["StartTime"]),
                                EndTime = Convert.ToString(drdata["EndTime"]),
                                EventLocation = Convert.ToString(drdata["EventLocation"]),
                                SentTo = Convert.ToString(drdata["SentTo"]),
                                StudentId = Convert.ToString(drdata["StudentId"]),
                                StudentName = Convert.ToString(drdata["StudentName"]),
                                Title = Convert.ToString(drdata["Title"]),
                                MessageDetail = Convert.ToString(drdata["MessageDetail"]),
                                SentSMS = Convert.ToString(drdata["SentSMS"]),
                                SMSResponse = Convert.ToString(drdata["SMSResponse"]),

                                StudentResult = Convert.ToString(drdata["StudentResult"]),
                                OverAllResult = Convert.ToString(drdata["OverAllResult"])
                            });
                        }
                    }
                    List<EventMasterBO> objEventMasterrLlist = new List<EventMasterBO>();
                    objEventMasterrLlist.Add(new EventMasterBO()
                    {
                        EventStudentList = objEventStudentList
                    });
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseObject = objEventMasterrLlist;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objresponsedata.responseCode = "1";
                        objresponsedata.responseMessage = "Show Record";
                        objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objresponsedata.responseCode = "0";
                        objresponsedata.responseMessage = "Record not found";
                        objresponsedata.RecordCount = 0;
                    }
                }
                else
                {
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseCode = "0";
                    objresponsedata.responseMessage = "Returning value is null";
                    objresponsedata.responseObject = null;
                    return objresponsedata;
                }
            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;
        }



        public ResponseClass<EventStudentList> GetStudentRecordSentEventByBranchId(EventMasterBO objEventMasterBO)
        {
            // One response object serves every path, including the catch, which overwrites code,
            // message and object on failure.
            var objResponse = new ResponseClass<EventStudentList>();
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[1] { "StudentList" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);
                spparam.Add("@BranchId", DbType.Int32, objEventMasterBO.BranchId, ParameterDirection.Input);
                spparam.Add("@EventId", DbType.Int32, objEventMasterBO.Id, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentRecordSentEvent", ds, tableName, spparam);
                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                objEventStudentList = new List<EventStudentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow drdata in ds.Tables[0].Rows)
                        {
                            objEventStudentList.Add(new EventStudentList()
                            {
                                Id = Convert.ToInt32(drdata["Id"]),
                                EventName = Convert.ToString(drdata["EventName"]),
                                Date = Convert.ToString(drdata["Date"]),
                                StudentId = Convert.ToString(drdata["StudentId"]),
                                StudentName = Convert.ToString(drdata["StudentName"]),
                                FatherName = Convert.ToString(drdata["FatherName"]),
                                AdmissionNumber = Convert.ToString(drdata["AdmissionNumber"]),
                                RollNo = Convert.ToString(drdata["RollNo"]),
                                MobileNo1 = Convert.ToString(drdata["MobileNo1"]),
                                ClassName = Convert.ToString(drdata["ClassName"]),
                                SectionName = Convert.ToString(drdata["SectionName"]),
                                HouseName = Convert.ToString(drdata["HouseName"]),

                                StudentResult = Convert.ToString(drdata["StudentResult"]),
                                OverAllResult = Convert.ToString(drdata["OverAllResult"])
                            });
                        }
                    }
                    // The list is set before the row-count test, so "Record not found" carries an
                    // empty list rather than null.
                    objResponse.responseObject = objEventStudentList;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.recordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.recordCount = 0;
                    }
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


        public ResponseEventMasterBO UpdateEventMaster(EventMasterBO objEventMasterBO)
        {
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[1] { "StudentMaster" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);

                spparam.Add("@Action", DbType.String, objEventMasterBO.Action, ParameterDirection.Input);
                if (objEventMasterBO.Action.ToLower() == "update")
                {
                    spparam.Add("@Id", DbType.Int32, objEventMasterBO.Id, ParameterDirection.Input);
                    spparam.Add("@EventName", DbType.String, objEventMasterBO.EventName, ParameterDirection.Input);
                    spparam.Add("@FromDate", DbType.String, objEventMasterBO.FromDate, ParameterDirection.Input);
                    spparam.Add("@ToDate", DbType.String, objEventMasterBO.ToDate, ParameterDirection.Input);
                    spparam.Add("@Location", DbType.String, objEventMasterBO.Location, ParameterDirection.Input);
                    spparam.Add("@StartTime", DbType.String, objEventMasterBO.StartTime, ParameterDirection.Input);
                    spparam.Add("@EndTime", DbType.String, objEventMasterBO.EndTime, ParameterDirection.Input);
                    spparam.Add("@Description", DbType.String, objEventMasterBO.Description, ParameterDirection.Input);
                    spparam.Add("@BranchId", DbType.Int32, objEventMasterBO.BranchId, ParameterDirection.Input);
                    spparam.Add("@UpdatedBy", DbType.Int32, objEventMasterBO.UpdatedBy, ParameterDirection.Input);
                    spparam.Add("@EventCategoryId", DbType.Int32, objEventMasterBO.EventCategoryId, ParameterDirection.Input);
                }
                spparam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery reads no rows, so the outcome comes only from @Rcode and
                // @Rmessage.
                cmdex.ExecuteDBQuery(CommandType.StoredProcedure, "Dbo.UpdateEventMaster", spparam);
                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                // This clears the notification list on the instance, even though the update
                // produces no notifications.
                objStudentNotificationList = new List<StudentEventNotificationList>();

                // A fresh response always reports the procedure's own code and message, with
                // RecordCount 0 and no object.
                return new ResponseEventMasterBO()
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    RecordCount = 0,
                    responseObject = null
                };
            }
            catch (Exception ex)
            {
                return new ResponseEventMasterBO() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseEventMasterBO SaveEventDPS(EventMasterBO objEventMasterDPSBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            string cmdresultList1 = string.Empty;
            string cmdresultList2 = string.Empty;
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[2] { "StudentMaster", "StudentMaster2" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);

                spparam.Add("@Action", DbType.String, objEventMasterDPSBO.Action, ParameterDirection.Input);
                spparam.Add("@Id", DbType.Int32, objEventMasterDPSBO.Id, ParameterDirection.Input);

                spparam.Add("@BranchId", DbType.Int32, objEventMasterDPSBO.BranchId, ParameterDirection.Input);
                spparam.Add("@CategoryId", DbType.Int32, objEventMasterDPSBO.Category, ParameterDirection.Input);
                spparam.Add("@EventName", DbType.String, objEventMasterDPSBO.EventName, ParameterDirection.Input);
                spparam.Add("@StudentList", DbType.String, objEventMasterDPSBO.StudentList, ParameterDirection.Input);
                spparam.Add("@Position", DbType.String, objEventMasterDPSBO.Position, ParameterDirection.Input);
                spparam.Add("@Remarks", DbType.String, objEventMasterDPSBO.Remarks, ParameterDirection.Input);

                // A non-empty Date is reordered from day-month-year to yyyy-MM-dd text before
                // sending. A null or empty Date sends DBNull instead.
                if (!string.IsNullOrEmpty(objEventMasterDPSBO.Date))
                {
                    DateTime parsedDate = DateTime.ParseExact(objEventMasterDPSBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spparam.Add("@Date", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spparam.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                spparam.Add("@CreatedBy", DbType.Int32, objEventMasterDPSBO.CreatedBy, ParameterDirection.Input);
                spparam.Add("@isActive", DbType.Int32, objEventMasterDPSBO.isActive, ParameterDirection.Input);



                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "examptc.ProEventMasterDPS", ds, tableName, spparam);

                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                // Both result tables are read, so a procedure returning only one table makes
                // Tables[1] throw into the catch. A table with no rows leaves its JSON string
                // empty rather than "[]".
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // JsonConvert serializes a DataTable as an array of objects keyed by
                        // column name, so callers get the rows as text in JsonData.
                        cmdresultList1 = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        cmdresultList2 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    List<EventMasterBO> objEventrList = new List<EventMasterBO>();
                    objEventrList.Add(new EventMasterBO()
                    {
                        JsonData = cmdresultList1,
                        JsonData2 = cmdresultList2,
                    });
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseCode = Rcode;
                    // RecordCount counts only the first table's rows. The second table's size
                    // shows only through JsonData2.
                    objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                    objresponsedata.responseObject = objEventrList;
                    objresponsedata.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;
        }

        public ResponseEventMasterBO SaveEventDPS2(EventMasterBO objEventMasterDPSBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            string cmdresultList1 = string.Empty;
            string cmdresultList2 = string.Empty;

            DataTable studenteventlists = new DataTable();
            // Column order must match the procedure's table type, since table-valued parameters
            // bind by position. Each row is added as (StudentId, Position) below.
            studenteventlists.Columns.Add("StudentId");
            studenteventlists.Columns.Add("Position");
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[2] { "StudentMaster", "StudentMaster2" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);




                // A null Studenteventlist throws here inside the try, so the call returns code
                // "0". An empty list sends an empty table.
                foreach (var m in objEventMasterDPSBO.Studenteventlist)
                {
                    studenteventlists.Rows.Add(m.StudentId, m.Position);
                }



                spparam.Add("@Action", DbType.String, objEventMasterDPSBO.Action, ParameterDirection.Input);
                spparam.Add("@Id", DbType.Int32, objEventMasterDPSBO.Id, ParameterDirection.Input);

                spparam.Add("@BranchId", DbType.Int32, objEventMasterDPSBO.BranchId, ParameterDirection.Input);
                spparam.Add("@CategoryId", DbType.Int32, objEventMasterDPSBO.CategoryId, ParameterDirection.Input);
                spparam.Add("@EventName", DbType.String, objEventMasterDPSBO.EventName, ParameterDirection.Input);
                spparam.Add("@Months", DbType.String, objEventMasterDPSBO.Months, ParameterDirection.Input);
                spparam.AddSQL("@StudentList", SqlDbType.Structured, studenteventlists, ParameterDirection.Input);
                spparam.Add("@Position", DbType.String, objEventMasterDPSBO.Position, ParameterDirection.Input);
                spparam.Add("@Remarks", DbType.String, objEventMasterDPSBO.Remarks, ParameterDirection.Input);

                // Same conversion as SaveEventDPS: non-empty text must be dd-MM-yyyy or ParseExact
                // throws, while empty or null sends DBNull.
                if (!string.IsNullOrEmpty(objEventMasterDPSBO.Date))
                {
                    DateTime parsedDate = DateTime.ParseExact(objEventMasterDPSBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spparam.Add("@Date", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spparam.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                spparam.Add("@CreatedBy", DbType.Int32, objEventMasterDPSBO.CreatedBy, ParameterDirection.Input);
                spparam.Add("@isActive", DbType.Int32, objEventMasterDPSBO.isActive, ParameterDirection.Input);



                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "examptc.ProEventMasterDPS_Testing", ds, tableName, spparam);

                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        cmdresultList1 = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        cmdresultList2 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    List<EventMasterBO> objEventrList = new List<EventMasterBO>();
                    objEventrList.Add(new EventMasterBO()
                    {
                        JsonData = cmdresultList1,
                        JsonData2 = cmdresultList2,
                    });
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseCode = Rcode;
                    // RecordCount reflects only the first result table. The second table reaches
                    // the caller only as JsonData2.
                    objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                    objresponsedata.responseObject = objEventrList;
                    objresponsedata.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;
        }

        /// <summary>
        /// Converts optional date text for SQL without throwing, unlike the ParseExact calls in the
        /// DPS methods. Null, empty or whitespace text gives DBNull. Text that does not match
        /// inputFormat exactly also gives DBNull: with DateTimeStyles.None, surrounding spaces fail
        /// the match, and a value already in year-first form fails the default dd-MM-yyyy pattern.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out DateTime parsed))
                return parsed.ToString("yyyy-MM-dd"); // SQL-compatible
            return DBNull.Value;
        }

        /// <summary>
        /// Builds the event report by running dbo.EventMasterReport with branch, section, event Id,
        /// class, optional date range and isActive. The first result table comes back as a JSON
        /// string. Bad or missing dates do not fail the call, because GetSqlDateOrDbNull sends them
        /// as DBNull.
        /// </summary>
        public ResponseEventMasterBO EventReport(EventMasterBO objEventMasterDPSBO)
        {
            ResponseEventMasterBO objresponsedata = null;
            string cmdresultList1 = string.Empty;
            try
            {
                Hashtable htParamlist = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Two table names are passed, but only the first table is read below, so a second
                // result set, if any, is ignored.
                string[] tableName = new string[2] { "StudentMaster", "StudentMaster2" };
                SpParameters spparam = new SpParameters(RdbmsType.SqlServer);

                spparam.Add("@BranchId", DbType.Int32, objEventMasterDPSBO.BranchId, ParameterDirection.Input);
                spparam.Add("@Section", DbType.Int32, objEventMasterDPSBO.Section, ParameterDirection.Input);
                spparam.Add("@Id", DbType.Int32, objEventMasterDPSBO.Id, ParameterDirection.Input);
                spparam.Add("@ClassId", DbType.Int32, objEventMasterDPSBO.ClassId, ParameterDirection.Input);
                // The date range goes through GetSqlDateOrDbNull, so an unparseable FromDate or
                // ToDate is sent as DBNull rather than raising an error.
                spparam.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objEventMasterDPSBO.FromDate), ParameterDirection.Input);
                spparam.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objEventMasterDPSBO.ToDate), ParameterDirection.Input);


                spparam.Add("@isActive", DbType.Int32, objEventMasterDPSBO.isActive, ParameterDirection.Input);

                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "dbo.EventMasterReport", ds, tableName, spparam);

                string Rcode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                if (ds != null)
                {
                    // An empty first table leaves JsonData as an empty string. Callers should
                    // therefore check RecordCount before parsing the JSON.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        cmdresultList1 = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    
                    List<EventMasterBO> objEventrList = new List<EventMasterBO>();
                    objEventrList.Add(new EventMasterBO()
                    {
                        JsonData = cmdresultList1,
                    });
                    objresponsedata = new ResponseEventMasterBO();
                    objresponsedata.responseCode = Rcode;
                    // RecordCount equals the number of report rows in the first table, and 0 when
                    // it is empty.
                    objresponsedata.RecordCount = ds.Tables[0].Rows.Count;
                    objresponsedata.responseObject = objEventrList;
                    objresponsedata.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseEventMasterBO();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;
        }

    }
}
