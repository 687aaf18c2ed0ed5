/*
 * Saves, updates or otherwise queries session records through one stored procedure and returns the
 * rows it yields. SaveSessionMaster lowercases Action to pick the parameter set. Save and update
 * send the session fields, with dates reformatted from day-month-year to year-month-day, while any
 * other action sends DBNull for every field. After execution it copies the @Rcode and @Rmessage
 * outputs and maps the first result table into RALVINEX.BO.SessionMaster objects wrapped in a
 * ResponseSessionMaster. Any exception, including a null Action or a date in the wrong format,
 * ends in a fresh response with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.RALVINEX.API;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class SessionMaster

    {


        public List<BO.SessionMaster> objSessionMasterBOList { get; set; }
        private static SessionMaster objectSessionMaster;
        /// <summary>
        /// Lazy shared instance with no locking; concurrent first calls can each create one.
        /// SaveSessionMaster builds its own list and does not write objSessionMasterBOList.
        /// </summary>
        public static SessionMaster _getInstance
        {
            get
            {
                if (objectSessionMaster == null)
                {
                    objectSessionMaster = new SessionMaster();

                }
                return objectSessionMaster;
            }


        }


        public ResponseSessionMaster SaveSessionMaster(BO.SessionMaster objSessionMaster)
        {
            ResponseSessionMaster objResponse = new ResponseSessionMaster();

            try
            {
                // This casts the entry to string, so a missing ConnectionString reaches the
                // CommandExecutor constructor as null instead of throwing here; a missing
                // "Setting" entry still throws.
                CommandExecutor objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tablename = { "Session Master" };



                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Action is sent as given, but the branch below compares it lowercased, so "Save"
                // and "SAVE" both take the save path; a null Action throws at ToLower.
                sp.Add("@Action", DbType.String, objSessionMaster.Action, ParameterDirection.Input);
               
                if (objSessionMaster.Action.ToLower() == "save" || objSessionMaster.Action.ToLower() == "update")
                {
                    if (objSessionMaster.Action.ToLower() == "save")
                    {
                       
                        // Save sends a null id, while update sends the caller's SessionMasterId.
                        sp.Add("@SessionMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                       
                    }
                    else
                    {
                      
                        sp.Add("@SessionMasterId", DbType.Int32, objSessionMaster.SessionMasterId, ParameterDirection.Input);
                    }

                    sp.Add("@SessionName", DbType.String, objSessionMaster.SessionName, ParameterDirection.Input);

                    // A null or empty date is sent as DBNull. Any other text must match dd-MM-yyyy
                    // exactly, or ParseExact throws a FormatException that the catch reports with
                    // code "0".
                    if (!String.IsNullOrEmpty(objSessionMaster.SessionYearStart))
                    {
                        DateTime SessionYearStart1 = DateTime.ParseExact(objSessionMaster.SessionYearStart, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        // The parsed date is sent as a yyyy-MM-dd string rather than a DateTime
                        // value, so day and year swap places relative to the input.
                        sp.Add("@SessionYearStart", DbType.String, SessionYearStart1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@SessionYearStart", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!String.IsNullOrEmpty(objSessionMaster.SessionYearEnd))
                    {
                        DateTime SessionYearEnd1 = DateTime.ParseExact(objSessionMaster.SessionYearEnd, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@SessionYearEnd", DbType.String, SessionYearEnd1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@SessionYearEnd", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // Priority and CreatedBy are ints, so unset values go to the procedure as 0,
                    // not as DBNull.
                    sp.Add("@Priority", DbType.Int32, objSessionMaster.Priority, ParameterDirection.Input);
                    sp.Add("@CreatedBY", DbType.Int32, objSessionMaster.CreatedBy, ParameterDirection.Input);



                }
                else
                {
                    // For any action other than save or update every field is DBNull, which leaves
                    // only Action, the IP and the outputs for the procedure to use.
                    sp.Add("@SessionMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SessionName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SessionYearStart", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SessionYearEnd", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Priority", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBY", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    
                }

             

              


                // The IP comes from CommonMethods.GetIPAddress, not from
                // objSessionMaster.IpAddress.
                sp.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateSessionMaster]", ds, tablename, sp);

                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));


                List<BO.SessionMaster> objSessionMasterBOList = new List<BO.SessionMaster>();

                if (ds != null)
                {
                    // Rows are converted without DBNull checks. Convert.ToInt32 throws on a null
                    // SessionMasterId or Priority and sends the whole call to the catch, while
                    // null text columns become empty strings.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objSessionMasterBOList.Add(
                                new RALVINEX.BO.SessionMaster()
                                {
                                    SessionMasterId = Convert.ToInt32(dr["SessionMasterId"]),
                                    SessionName = Convert.ToString(dr["SessionName"]),
                                    SessionYearStart = Convert.ToString(dr["SessionYearStart"]),
                                    SessionYearEnd = Convert.ToString(dr["SessionYearEnd"]),
                                    Priority = Convert.ToInt32(dr["Priority"])
                                });
                        }
                        objResponse.responseObject = objSessionMasterBOList;
                        objResponse.responseCode = Rcode;
                        // RecordCount is the row count, which equals the length of the list.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        // With no rows, responseObject is unset; only the code and message are
                        // copied.
                        objResponse.responseCode = Rcode;
                        objResponse.responseMessage = Rmessage;
                        objResponse.RecordCount = 0;
                    }

                }


            }
            catch (Exception ex)
            {

                // A new object is built, so nothing set before the failure survives, and
                // RecordCount is left at 0.
                objResponse = new ResponseSessionMaster();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }



    }

   
}
