/*
 * Runs three SQL Server stored procedures behind three classes, each reached through a shared
 * `_getInstance` object, and turns their results into response objects. Each method takes the
 * connection string from the application's "Setting" hashtable and builds input and output
 * parameters. It runs the procedure through `CommandExecutor`, reads `@Rcode` and `@Rmessage`, and
 * maps each row of the first result table into list items. Those items go inside a single wrapper
 * BO. Any exception, including a missing `HttpContext.Current`, is caught and returned as
 * `responseCode` "0" with the exception message, so callers get a response object rather than an
 * exception.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Security.Cryptography;
using System.Web;
using dal;
using System.Data;
using Newtonsoft.Json;
using BusinessLayer.GALMEVIO.BO;
using System.Net.Http;
using System.Globalization;

namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Loads the school calendar rows for a branch, staff category and start date.
    /// </summary>
    public class GetSchoolCalender
    {
        private static GetSchoolCalender getSchoolCalender;
        public static GetSchoolCalender _getInstance
        {
            get
            {
                // The instance is created on the first read of `_getInstance` and the same object
                // is returned on every later read.
                if (getSchoolCalender == null)
                {
                    getSchoolCalender = new GetSchoolCalender();
                }
                return getSchoolCalender;
            }
        }
        public List<GetSchoolCalenderList> objGetSchoolCalenderList { get; set; }

        /// <summary>
        /// Returns one response whose `responseObject` holds one `GetSchoolCalenderBO`, which
        /// echoes the request's `BranchId` and carries one list item per calendar row.
        /// </summary>
        public ResponseGetSchoolCalenderBO GetSchoolCalenderNew(GetSchoolCalenderBO objGetSchoolCalenderBO)
        {
            ResponseGetSchoolCalenderBO objResponseGetSchoolCalenderBO = new ResponseGetSchoolCalenderBO();

            try
            {
                // Take Connection string
                String connectionString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                // The connection string comes from the "Setting" hashtable in application state,
                // so this only works inside a web request; without one, the cast chain throws and
                // the catch block answers with code "0".
                CommandExecutor cmdExecuter = new CommandExecutor(connectionString, true);

                // Build the SpParameter collection.

                DataSet ds = new DataSet();


                // Rows are read below from `Tables[0]` by position, so this name does not change
                // which table is mapped.
                string[] TableNames = { "BranchMaster" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                param.Add("@BranchId", DbType.Int32, objGetSchoolCalenderBO.BranchId, ParameterDirection.Input);
                param.Add("@StaffCategoryId", DbType.Int32, objGetSchoolCalenderBO.StaffCategoryId, ParameterDirection.Input);
                // `FromDate` is passed on as the caller's text, with no parsing or reformatting
                // here.
                param.Add("@FromDate", DbType.String, objGetSchoolCalenderBO.FromDate, ParameterDirection.Input);
                // These two outputs are only readable after `ExecuteDataSet` returns; the initial
                // 0 and "" just give the parameters a value and type.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetSchoolCalenderNew", ds, TableNames, param);

                // `Convert.ToString` turns a null or `DBNull` value into an empty string, so
                // `Rcode` is "" rather than null when the procedure sets nothing.
                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // Built per call in a local list, so concurrent callers each keep their own rows.
                List<GetSchoolCalenderList> objGetSchoolCalenderList = new List<GetSchoolCalenderList>();
                // `ds` is assigned above, so this check always passes; if the procedure returns no
                // result set at all, `Tables[0]` throws and the catch block handles it.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Every column goes through `Convert.ToString`, so NULL columns become
                            // "" and a date-typed column becomes text formatted by the current
                            // culture.
                            objGetSchoolCalenderList.Add(new GetSchoolCalenderList()
                            {
                                Day_Status = Convert.ToString(row["Day_Status"]),
                                Date = Convert.ToString(row["Date"]),
                                AbsentMinHours = Convert.ToString(row["AbsentMinHours"]),
                                halfDayMinHours = Convert.ToString(row["halfDayMinHours"]),
                                PresentMinHours = Convert.ToString(row["PresentMinHours"]),
                                TotalWorkingHours = Convert.ToString(row["TotalWorkingHours"]),
                                Intime = Convert.ToString(row["Intime"]),
                                Outtime = Convert.ToString(row["Outtime"]),
                                description = Convert.ToString(row["description"]),
                            });
                        }

                        // The wrapper list always holds exactly one element; its fields other than
                        // `BranchId` and the list keep their defaults.
                        List<GetSchoolCalenderBO> objGetSchoolCalenderBOList = new List<GetSchoolCalenderBO>();
                        objGetSchoolCalenderBOList.Add(new GetSchoolCalenderBO()
                        {
                            BranchId = objGetSchoolCalenderBO.BranchId,
                            getSchoolCalenderList = objGetSchoolCalenderList

                        });

                        // Example: three calendar rows give `RecordCount` 3 and a `responseObject`
                        // with one element holding three items, with code and message taken from
                        // the procedure's outputs.
                        objResponseGetSchoolCalenderBO.responseCode = Rcode;
                        objResponseGetSchoolCalenderBO.responseMessage = Rmessage;
                        objResponseGetSchoolCalenderBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseGetSchoolCalenderBO.responseObject = objGetSchoolCalenderBOList;
                    }
                    else
                    {
                        // With zero rows the procedure's own `Rcode` and `Rmessage` are discarded,
                        // and `responseObject` is left unset.
                        objResponseGetSchoolCalenderBO.responseMessage = "Record not exist in database";
                        objResponseGetSchoolCalenderBO.RecordCount = 0;
                        objResponseGetSchoolCalenderBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // `RecordCount` is not touched here, so it keeps its initial value.
                objResponseGetSchoolCalenderBO.responseCode = "0";
                objResponseGetSchoolCalenderBO.responseMessage = ex.Message;
            }
            return objResponseGetSchoolCalenderBO;
        }
    }

    /// <summary>
    /// Reads, updates or deletes follow-up entries of a meeting agenda item through one stored
    /// procedure selected by `Action`.
    /// </summary>
    public class AgendaFollowUpMOM
    {
        private static AgendaFollowUpMOM objectGetUpdateDeleteAgendaFollowUp;
        public static AgendaFollowUpMOM _getInstance
        {
            get
            {
                // Same lazy pattern as the calendar class: created on first access, then reused.
                if (objectGetUpdateDeleteAgendaFollowUp == null)
                {
                    objectGetUpdateDeleteAgendaFollowUp = new AgendaFollowUpMOM();
                }
                return objectGetUpdateDeleteAgendaFollowUp;
            }
        }
        public List<AgendaFollowUpList> objAgendaFollowUpList { get; set; }

        /// <summary>
        /// Sends `Id` and `Action` plus action-specific fields, then returns the rows the procedure
        /// yields, wrapped in a single BO.
        /// </summary>
        public ResponseGetUpdateDeleteFollowUpMOM GetUpdateDeleteFollowUpMOM(GetUpdateDeleteFollowUpDetailsBO objGetUpdateDeleteFollowUpBO)
        {
            ResponseGetUpdateDeleteFollowUpMOM objResponseGetUpdateDeleteFollowUpBO = new ResponseGetUpdateDeleteFollowUpMOM();
            try
            {
                // Take Connection string
                String connectionString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmdExecuter = new CommandExecutor(connectionString, true);

                // Build the SpParameter collection.

                DataSet objDataSet = new DataSet();


                string[] TableNames = { "AgendaFollowUp" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Id", DbType.Int32, objGetUpdateDeleteFollowUpBO.Id, ParameterDirection.Input);
                // `Action` is sent exactly as given but matched below in lower case, so "Get" and
                // "GET" take the get branch; a null `Action` throws on `ToLower` and ends in the
                // catch block.
                param.Add("@Action", DbType.String, objGetUpdateDeleteFollowUpBO.Action, ParameterDirection.Input);
                
                if (objGetUpdateDeleteFollowUpBO.Action.ToLower() == "get")
                {
                    // A read needs only `Id`, so the three data fields are sent as NULL.
                    param.Add("@FolowUpDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@WorkingDone", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objGetUpdateDeleteFollowUpBO.Action.ToLower() == "update")
                {
                    // The date must be exactly day-month-year with dashes and two-digit day and
                    // month; a null or differently shaped value throws before the procedure runs,
                    // and the caller gets code "0" with the parse error text.
                    DateTime folowUpDate = DateTime.ParseExact(objGetUpdateDeleteFollowUpBO.FolowUpDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The parsed date is re-sent as year-month-day text, so the procedure always
                    // receives one fixed order whatever the caller's culture.
                    param.Add("@FolowUpDate", DbType.String, folowUpDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    param.Add("@WorkingDone", DbType.String, objGetUpdateDeleteFollowUpBO.WorkingDone, ParameterDirection.Input);
                    param.Add("@Status", DbType.String, objGetUpdateDeleteFollowUpBO.Status, ParameterDirection.Input);
                }
                else if (objGetUpdateDeleteFollowUpBO.Action.ToLower() == "delete")
                {
                    // Delete sends the same fields as update, but needs only the Id: a FolowUpDate
                    // is parsed as dd-MM-yyyy when given and sent as NULL when not.
                    object folowUpDate = string.IsNullOrEmpty(objGetUpdateDeleteFollowUpBO.FolowUpDate) ? (object)DBNull.Value : DateTime.ParseExact(objGetUpdateDeleteFollowUpBO.FolowUpDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                    param.Add("@FolowUpDate", DbType.String, folowUpDate, ParameterDirection.Input);
                    // `WorkingDone` and `Status` are passed through unchanged for delete, the same
                    // as for update.
                    param.Add("@WorkingDone", DbType.String, objGetUpdateDeleteFollowUpBO.WorkingDone, ParameterDirection.Input);
                    param.Add("@Status", DbType.String, objGetUpdateDeleteFollowUpBO.Status, ParameterDirection.Input);
                }
                // For an `Action` other than get, update or delete, none of the three data fields
                // are added and the procedure is called with only `Id`, `Action` and the outputs.
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetUpdateDeleteAgendaFollowUpMOM", objDataSet, TableNames, param);

                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // These values are set before the rows are examined, so with zero rows the else
                // branch below overwrites them.
                objResponseGetUpdateDeleteFollowUpBO.responseCode = Rcode;
                objResponseGetUpdateDeleteFollowUpBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                objResponseGetUpdateDeleteFollowUpBO.responseMessage = Rmessage;
                // The list is rebuilt on each call in a local variable, so concurrent requests do
                // not share it; the response holds its own reference to the list it built.
                List<AgendaFollowUpList> objAgendaFollowUpList = new List<AgendaFollowUpList>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                        {
                            // `Convert.ToInt32` throws on a NULL `Id` column, which sends the
                            // whole call to the catch block, even after an update or delete has
                            // already run.
                            objAgendaFollowUpList.Add(new AgendaFollowUpList()
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                FolowUpDate = Convert.ToString(row["FolowUpDate"]),
                                WorkingDone = Convert.ToString(row["WorkingDone"]),
                                Status = Convert.ToString(row["Status"]),

                            });
                        }

                        // Only `AgendaFollowUpList` is filled; `Id`, `Action` and the other
                        // request fields stay at their defaults in the returned wrapper.
                        List<GetUpdateDeleteFollowUpDetailsBO> objGetUpdateDeleteFollowUpBOList = new List<GetUpdateDeleteFollowUpDetailsBO>();
                        objGetUpdateDeleteFollowUpBOList.Add(new GetUpdateDeleteFollowUpDetailsBO()
                        {
                            AgendaFollowUpList = objAgendaFollowUpList

                        });

                        // Repeats the assignments made above; the values are the same procedure
                        // outputs.
                        objResponseGetUpdateDeleteFollowUpBO.responseCode = Rcode;
                        objResponseGetUpdateDeleteFollowUpBO.responseMessage = Rmessage;
                        objResponseGetUpdateDeleteFollowUpBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseGetUpdateDeleteFollowUpBO.responseObject = objGetUpdateDeleteFollowUpBOList;
                    }
                    else
                    {
                        // If the procedure returns no rows after an update or delete, the caller
                        // sees code "0" and this message whatever `Rcode` the procedure set.
                        objResponseGetUpdateDeleteFollowUpBO.responseMessage = "Record not exist in database";
                        objResponseGetUpdateDeleteFollowUpBO.RecordCount = 0;
                        objResponseGetUpdateDeleteFollowUpBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // `RecordCount` is reset to 0 because the code above may already have set it from
                // the result table.
                objResponseGetUpdateDeleteFollowUpBO.responseCode = "0";
                objResponseGetUpdateDeleteFollowUpBO.RecordCount = 0;
                objResponseGetUpdateDeleteFollowUpBO.responseMessage = ex.Message;
            }
            return objResponseGetUpdateDeleteFollowUpBO;
        }
    }
    /// <summary>
    /// Reads, updates or deletes agenda items of a meeting through one stored procedure selected by
    /// `Action`.
    /// </summary>
    public class AgendaMOM
    {
        private static AgendaMOM objectGetUpdateDeleteAgenda;
        public static AgendaMOM _getInstance
        {
            get
            {
                // Created on first access of `_getInstance`, then the same object is returned.
                if (objectGetUpdateDeleteAgenda == null)
                {
                    objectGetUpdateDeleteAgenda = new AgendaMOM();
                }
                return objectGetUpdateDeleteAgenda;
            }
        }

        public List<AgendaMOMList> objAgendaMOMList { get; set; }

        /// <summary>
        /// Follows the same flow as the follow-up method, with `Agenda` and `AgendaDescription` as
        /// the data fields and no date handling.
        /// </summary>
        public ResponseGetUpdateDeleteAgendaMOM GetUpdateDeleteAgendaMOM(GetUpdateDeleteAgendaDetailsBO objGetUpdateDeleteAgendaBO)
        {
            ResponseGetUpdateDeleteAgendaMOM objResponseGetUpdateDeleteAgendaBO = new ResponseGetUpdateDeleteAgendaMOM();
            try
            {
                // Take Connection string
                String connectionString = (String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor cmdExecuter = new CommandExecutor(connectionString, true);

                // Build the SpParameter collection.

                DataSet objDataSet = new DataSet();


                string[] TableNames = { "MeetingAgenda" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Id", DbType.Int32, objGetUpdateDeleteAgendaBO.Id, ParameterDirection.Input);
                param.Add("@Action", DbType.String, objGetUpdateDeleteAgendaBO.Action, ParameterDirection.Input);

                // The comparison is case-insensitive; a null `Action` throws here and is reported
                // through the catch block.
                if (objGetUpdateDeleteAgendaBO.Action.ToLower() == "get")
                {
                    param.Add("@Agenda", DbType.String, DBNull.Value, ParameterDirection.Input);
                    param.Add("@AgendaDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objGetUpdateDeleteAgendaBO.Action.ToLower() == "update")
                {
                    param.Add("@Agenda", DbType.String, objGetUpdateDeleteAgendaBO.Agenda, ParameterDirection.Input);
                    param.Add("@AgendaDescription", DbType.String, objGetUpdateDeleteAgendaBO.AgendaDescription, ParameterDirection.Input);
                }
                else if (objGetUpdateDeleteAgendaBO.Action.ToLower() == "delete")
                {
                    // Delete sends `Agenda` and `AgendaDescription` exactly as update does; both
                    // are taken from the request without checks or conversion.
                    param.Add("@Agenda", DbType.String, objGetUpdateDeleteAgendaBO.Agenda, ParameterDirection.Input);
                    param.Add("@AgendaDescription", DbType.String, objGetUpdateDeleteAgendaBO.AgendaDescription, ParameterDirection.Input);
                }
                // An unrecognised `Action` reaches the procedure with neither agenda field added.
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetUpdateDeleteAgendaMOM", objDataSet, TableNames, param);

                string Rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                objResponseGetUpdateDeleteAgendaBO.responseCode = Rcode;
                // `Tables[0]` throws if the procedure produced no result set, and the catch block
                // then answers with code "0".
                objResponseGetUpdateDeleteAgendaBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                objResponseGetUpdateDeleteAgendaBO.responseMessage = Rmessage;
                // The list is local to each call, so overlapping requests do not share it.
                List<AgendaMOMList> objAgendaMOMList = new List<AgendaMOMList>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in objDataSet.Tables[0].Rows)
                        {
                            // Each row needs a non-NULL `Id`, or `Convert.ToInt32` throws; the
                            // text columns become "" when NULL.
                            objAgendaMOMList.Add(new AgendaMOMList()
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                Agenda = Convert.ToString(row["Agenda"]),
                                AgendaDescription = Convert.ToString(row["AgendaDescription"]),

                            });
                        }

                        // The response always wraps the rows in a one-element list whose only
                        // filled field is `AgendaMOMList`.
                        List<GetUpdateDeleteAgendaDetailsBO> objGetUpdateAgendaBOList = new List<GetUpdateDeleteAgendaDetailsBO>();
                        objGetUpdateAgendaBOList.Add(new GetUpdateDeleteAgendaDetailsBO()
                        {
                            AgendaMOMList = objAgendaMOMList

                        });

                        objResponseGetUpdateDeleteAgendaBO.responseCode = Rcode;
                        objResponseGetUpdateDeleteAgendaBO.responseMessage = Rmessage;
                        objResponseGetUpdateDeleteAgendaBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                        objResponseGetUpdateDeleteAgendaBO.responseObject = objGetUpdateAgendaBOList;
                    }
                    else
                    {
                        // Zero rows replace the procedure's code and message with "0" and this
                        // fixed text, and `responseObject` stays unset.
                        objResponseGetUpdateDeleteAgendaBO.responseMessage = "Record not exist in database";
                        objResponseGetUpdateDeleteAgendaBO.RecordCount = 0;
                        objResponseGetUpdateDeleteAgendaBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception text becomes the message, and `RecordCount` is cleared because it
                // may have been set before the failure.
                objResponseGetUpdateDeleteAgendaBO.responseCode = "0";
                objResponseGetUpdateDeleteAgendaBO.RecordCount = 0;
                objResponseGetUpdateDeleteAgendaBO.responseMessage = ex.Message;
            }
            return objResponseGetUpdateDeleteAgendaBO;
        }
    }
}
