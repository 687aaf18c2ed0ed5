/*
 * Reads alumni registrations, changes a registration's status, and gets, saves, updates or changes
 * the status of alumni events, each through one stored procedure call. Every method reads the
 * connection string from the "ConnectionString" entry of the Hashtable stored in the web
 * application's "Setting" slot, so it must run inside a request where HttpContext.Current is set.
 * Each call builds its parameter set, adds the @Rcode and @Rmessage output parameters, executes,
 * then reads both outputs back into a ResponseAlumniRegistrationBO. Any exception is caught and
 * becomes a response with responseCode "0". Callers reach the methods through the lazily created
 * shared instance from _getInstance.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Diagnostics;
using System.Globalization;
using System.Configuration;


namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// The methods keep no state between calls: each one builds its own command, parameters,
    /// DataSet and result list.
    /// </summary>
    public class AlumniRegistration
    {
        /// <summary>
        /// Backing field for the shared instance. It stays null until _getInstance is first read.
        /// </summary>
        private static AlumniRegistration objAlumniRegistration;
        public List<AlumniRegistrationBO> objAlumniRegistrationBOList = new List<AlumniRegistrationBO>();
        /// <summary>
        /// Creates the instance on the first read, and every later read returns that same object.
        /// </summary>
        public static AlumniRegistration _getInstance
        {
            get
            {

                if (objAlumniRegistration == null)
                {
                    objAlumniRegistration = new AlumniRegistration();
                }
                return objAlumniRegistration;

            }
        }


        
        /// <summary>
        /// Lists registrations filtered by Status and BranchId, both sent as strings. Each row of
        /// the single returned table becomes one AlumniRegistrationBO, and Password is always left
        /// empty, so no stored password reaches the caller.
        /// </summary>
        public ResponseAlumniRegistrationBO GetAlumniRegistration(AlumniRegistrationBO objAlumniRegistrationBO)
        {
            ResponseAlumniRegistrationBO objResponseIndentBO = null;
            


            try
            {
                // If Application["Setting"] is missing, the cast yields null and the indexer
                // throws NullReferenceException. The catch block then returns code "0" with that
                // exception's message.
                Hashtable settings = ((Hashtable)HttpContext.Current.Application["Setting"]);

                CommandExecutor cmd = new CommandExecutor(settings["ConnectionString"] as string, true);
                DataSet ds = new DataSet();
                // The table name goes to ExecuteDataSet along with the DataSet that receives the
                // procedure's result set.
                string[] tables = new string[] { "AlumniMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Status", DbType.String, objAlumniRegistrationBO.Status, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.String, objAlumniRegistrationBO.BranchId, ParameterDirection.Input);
                // These output parameters carry the procedure's own status code and message. Their
                // values are read only after the call at the next execution step.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetAlumniRegistration", ds, tables, sp);
                // Convert.ToString turns a null or DBNull output value into an empty string, so
                // responseCode and responseMessage are never null.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // This local list shadows the public field of the same name. Rows are added here,
                // not to the field.
                List<AlumniRegistrationBO> objAlumniRegistrationBOList = new List<AlumniRegistrationBO>();
                if (ds != null)
                {
                    // The DataSet must hold exactly one table. With zero or several tables the
                    // procedure's @Rcode and @Rmessage are dropped, and the caller gets code "0",
                    // message "table not found", RecordCount 0 and a null list.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns are read by name, and a missing column throws
                            // ArgumentException, which the catch block handles. String columns
                            // holding DBNull become "". BranchID goes through Convert.ToInt32,
                            // which throws InvalidCastException on DBNull.
                            objAlumniRegistrationBOList.Add(new AlumniRegistrationBO()
                            {
                                Alumni_Reg_ID = Convert.ToString(dr["Alumni_Reg_ID"]),
                                BranchId = Convert.ToInt32(dr["BranchID"]),
                                AdmNo = Convert.ToString(dr["AdmNo"]),
                                PassoutYear = Convert.ToString(dr["PassoutYear"]),
                                PassoutClass = Convert.ToString(dr["PassoutClass"]),
                                PassoutSection = Convert.ToString(dr["PassoutSection"]),
                                Name = Convert.ToString(dr["Name"]),
                                FName = Convert.ToString(dr["FName"]),
                                MName = Convert.ToString(dr["MName"]),
                                GenderID = Convert.ToString(dr["GenderID"]),
                                GenderName = Convert.ToString(dr["GenderName"]),
								DOB = Convert.ToString(dr["DOB"]),
								Email = Convert.ToString(dr["Email"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                TelResidence = Convert.ToString(dr["TelResidence"]),
                                TelOffice = Convert.ToString(dr["TelOffice"]),
                                PresentOccupation = Convert.ToString(dr["PresentOccupation"]),
                                Designation = Convert.ToString(dr["Designation"]),
                                ResidentialAddress = Convert.ToString(dr["ResidentialAddress"]),
                                OfficialAddress = Convert.ToString(dr["OfficialAddress"]),
                                AcademicAchievements = Convert.ToString(dr["AcademicAchievements"]),
                                OtherAchievements = Convert.ToString(dr["OtherAchievements"]),
                                ProfileImage=Convert.ToString(dr["ProfileImage"]),
                                Username = Convert.ToString(dr["Username"]),
                                Password = string.Empty,
                                Status = Convert.ToString(dr["Status"])
                            }); ;
                        }

                        objResponseIndentBO = new ResponseAlumniRegistrationBO();
                        // RecordCount matches the number of mapped rows. For example, 3 rows give
                        // RecordCount 3 and a list of 3 items.
                        objResponseIndentBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseIndentBO.responseCode = responseCode;
                        objResponseIndentBO.responseMessage = responseMessage;
                        objResponseIndentBO.responseObject = objAlumniRegistrationBOList;
                    }
                    else
                    {
                        objResponseIndentBO = new ResponseAlumniRegistrationBO();
                        objResponseIndentBO.RecordCount = 0;
                        objResponseIndentBO.responseCode = "0";
                        objResponseIndentBO.responseMessage = "table not found";
                        objResponseIndentBO.responseObject = null;
                    }
                }
                
                return objResponseIndentBO;
              
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures from the settings lookup, the database call or row mapping all end
                // here, with code "0" and the exception text as the message.
                objResponseIndentBO = new ResponseAlumniRegistrationBO();
                objResponseIndentBO.responseCode = "0";
                objResponseIndentBO.responseMessage = ex.Message;
                objResponseIndentBO.responseObject = null;

               return objResponseIndentBO;
            }
           
        }

        /// <summary>
        /// Sets the Status of the registration identified by Alumni_Reg_ID. Only responseCode and
        /// responseMessage are filled; responseObject and RecordCount are not assigned.
        /// </summary>
        public ResponseAlumniRegistrationBO UpdateAlumniRegistrationStatus(AlumniRegistrationBO objAlumniRegistrationBO)
        {
            try
            {
                Hashtable settings = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor cmd = new CommandExecutor(settings["ConnectionString"] as string, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Status", DbType.String, objAlumniRegistrationBO.Status, ParameterDirection.Input);
                sp.Add("@Alumni_Reg_ID", DbType.String, objAlumniRegistrationBO.Alumni_Reg_ID, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used here because no rows are read back, only the two output
                // parameters.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "UpdateAlumniRegistrationStatus", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                return new ResponseAlumniRegistrationBO() { responseCode = responseCode, responseMessage = responseMessage };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // An exception returns code "0" with the exception message, the same shape
                // GetAlumniRegistration uses on failure.
                return new ResponseAlumniRegistrationBO() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseAlumniRegistrationBO GetSaveUpdateAlumniEvent(AlumniRegistrationBO objAlumniRegistrationBO)
        {

            // These are declared before the try so that the catch block and the single return at
            // the end can both use them.
            ResponseAlumniRegistrationBO objResponseIndentBO = null;
            DataSet ds = new DataSet();
            string responseMessage = "";
            string responseCode = "";
            string[] tables = new string[] { "EventList" };

            try
            {
                Hashtable settings = ((Hashtable)HttpContext.Current.Application["Setting"]);
                CommandExecutor cmd = new CommandExecutor(settings["ConnectionString"] as string, true);
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // For "get", only Action and BranchId carry values. Every other input is added as
                // DBNull, so the procedure receives its full parameter list whatever the action.
                if (objAlumniRegistrationBO.Action.ToLower() == "get")
                {
                    sp.Add("@Action", DbType.String, objAlumniRegistrationBO.Action, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objAlumniRegistrationBO.BranchId, ParameterDirection.Input);
                    sp.Add("@EventId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@EventYear", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@EventName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Des", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Time", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Fee", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAlumniRegistrationBO.Action.ToLower() == "save")
                {
                    // For "save", EventId and Status go as DBNull, and the event's descriptive
                    // fields carry the caller's values.
                    sp.Add("@Action", DbType.String, objAlumniRegistrationBO.Action, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objAlumniRegistrationBO.BranchId, ParameterDirection.Input);
                    sp.Add("@EventId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@EventYear", DbType.String, objAlumniRegistrationBO.EventYear, ParameterDirection.Input);
                    sp.Add("@EventName", DbType.String, objAlumniRegistrationBO.EventName, ParameterDirection.Input);
                    sp.Add("@Des", DbType.String, objAlumniRegistrationBO.Des, ParameterDirection.Input);
                    sp.Add("@Fee", DbType.String, objAlumniRegistrationBO.Fee, ParameterDirection.Input);
                    // Date arrives as "dd-MM-yyyy" and is sent as "yyyy-MM-dd". For example,
                    // "05-03-2024" parses to 5 March 2024 and is sent as "2024-03-05". Any other
                    // format throws FormatException, which ends in the catch block. A null or
                    // empty Date sends DBNull.
                    if (!string.IsNullOrEmpty(objAlumniRegistrationBO.Date))
                    {
                        DateTime date = DateTime.ParseExact(objAlumniRegistrationBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@Date", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    sp.Add("@Time", DbType.String, objAlumniRegistrationBO.Time, ParameterDirection.Input);
                    sp.Add("@Attachment", DbType.String, objAlumniRegistrationBO.Attachment, ParameterDirection.Input);
                }
                else if (objAlumniRegistrationBO.Action.ToLower() == "update")
                {
                    // "update" sends the same values as "save", except that EventId carries the
                    // caller's value so the procedure can target an existing event.
                    sp.Add("@Action", DbType.String, objAlumniRegistrationBO.Action, ParameterDirection.Input);
                    sp.Add("@EventId", DbType.Int32, objAlumniRegistrationBO.EventId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objAlumniRegistrationBO.BranchId, ParameterDirection.Input);
                    sp.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@EventYear", DbType.String, objAlumniRegistrationBO.EventYear, ParameterDirection.Input);
                    sp.Add("@EventName", DbType.String, objAlumniRegistrationBO.EventName, ParameterDirection.Input);
                    sp.Add("@Des", DbType.String, objAlumniRegistrationBO.Des, ParameterDirection.Input);
                    sp.Add("@Fee", DbType.String, objAlumniRegistrationBO.Fee, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objAlumniRegistrationBO.Date))
                    {
                        // This uses the same "dd-MM-yyyy" to "yyyy-MM-dd" conversion and the same
                        // failure path as the save branch.
                        DateTime date = DateTime.ParseExact(objAlumniRegistrationBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@Date", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    sp.Add("@Time", DbType.String, objAlumniRegistrationBO.Time, ParameterDirection.Input);
                    sp.Add("@Attachment", DbType.String, objAlumniRegistrationBO.Attachment, ParameterDirection.Input);
                }
                else if (objAlumniRegistrationBO.Action.ToLower() == "status")
                {
                    // For "status", only Action, BranchId, EventId and Status carry values, and
                    // everything else is DBNull.
                    sp.Add("@Action", DbType.String, objAlumniRegistrationBO.Action, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objAlumniRegistrationBO.BranchId, ParameterDirection.Input);
                    sp.Add("@EventId", DbType.Int32, objAlumniRegistrationBO.EventId, ParameterDirection.Input);
                    sp.Add("@EventYear", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@EventName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Des", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Time", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Fee", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Attachment", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Status", DbType.String, objAlumniRegistrationBO.Status, ParameterDirection.Input);
                }

                // The output parameters are added after every action's inputs, so each action
                // reads @Rcode and @Rmessage the same way.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetUpdateSaveAlumniEvent", ds, tables, sp);
                responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<AlumniRegistrationBO> objAlumniRegistrationBOList = new List<AlumniRegistrationBO>();
                // Tables[0] needs at least one result set. If the procedure returns none, the
                // indexer throws and the caller gets the catch block's response, whatever the
                // procedure reported.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Each row becomes one event object. Date is turned back into "dd-MM-yyyy"
                        // to match the input format, so 2024-03-05 becomes "05-03-2024". A DBNull
                        // date gives null rather than "".
                        objAlumniRegistrationBOList.Add(new AlumniRegistrationBO()
                        {
                            EventId = Convert.ToInt32(dr["Alumni_Event_ID"]),
                            BranchId = Convert.ToInt32(dr["BranchID"]),
                            EventYear = Convert.ToString(dr["EventYear"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            EventName = Convert.ToString(dr["EventName"]),
                            Des = Convert.ToString(dr["Des"]),
                            Date = dr["Date"] == DBNull.Value || dr["Date"] == null
    ? (string)null
    : Convert.ToDateTime(dr["Date"]).ToString("dd-MM-yyyy"),
                            Time = Convert.ToString(dr["Time"]),
                            Fee = Convert.ToString(dr["Fee"]),
                            Attachment = Convert.ToString(dr["Attachment"]),
                            Status = Convert.ToString(dr["Status"])
                        });
                    }

                }

                // A response is built for every action. RecordCount is the first table's row
                // count, and the list is empty rather than null when there are no rows.
                objResponseIndentBO = new ResponseAlumniRegistrationBO();
                objResponseIndentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseIndentBO.responseCode = responseCode;
                objResponseIndentBO.responseMessage = responseMessage;
                objResponseIndentBO.responseObject = objAlumniRegistrationBOList;
            }
            catch (Exception)
            {
                // Any exception, including a bad date format or a null Action, produces the fixed
                // message "table not found". The exception text is not passed on.
                objResponseIndentBO = new ResponseAlumniRegistrationBO();
                objResponseIndentBO.RecordCount = 0;
                objResponseIndentBO.responseCode = "0";
                objResponseIndentBO.responseMessage = "table not found";
                objResponseIndentBO.responseObject = null;
            }
            // This is the single exit point, reached by both the success path and the catch path.
            return objResponseIndentBO;
        }
    }
}
