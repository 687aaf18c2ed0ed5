/*
 * Wraps GatePass stored procedures for VIP entries, blacklist entries, student exit passes,
 * notifications and appointment saving, and turns each call into a typed response object. Every
 * public method follows one path: it reads the connection string from the "Setting" Hashtable in
 * HttpContext.Current.Application, builds an SpParameters list ending in the @Rcode and @Rmessage
 * output parameters, runs one procedure through CommandExecutor, and copies those two outputs into
 * responseCode and responseMessage. Listing methods map result-set rows into business objects by
 * column name. Any exception is caught and returned as responseCode "0" with the exception text
 * and a null responseObject, so none of these methods throws to its caller.
 * SaveUpdatetblAppointment_v2 also fills objNotificationTable, which is the only data kept beyond
 * a call.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GATEPASS.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Security.Cryptography.X509Certificates;
using System.Web;

namespace BusinessLayer.GATEPASS.API
{
    public partial class Appointment
    {
        /// <summary>
        /// DeleteVIP
        /// </summary>
        /// <param name="objVIP"></param>
        /// <param name="objCommon"></param>
        /// <returns>ResponseVIPListing</returns>
        public BO.ResponseVIPListing GetDeleteVIP(BO.VIPListing objVIP, BO.Common objCommon)
        {
            // Runs GatePass.SP_GETDelVIP with the branch, objCommon.Action and objVIP.VIPID. The
            // procedure decides from @Action what to do, and this method only maps the rows it
            // returns. Rows from the first two result sets are merged into one list in order: all
            // of Tables[0], then all of Tables[1]. For example, 2 rows in the first set and 3 in
            // the second give a 5-item responseObject.
            try
            {
                Hashtable oHashtable = new Hashtable();
                DataSet ds = new DataSet();
                // HttpContext.Current and its Application["Setting"] Hashtable must both exist, so
                // this works only during an HTTP request in a host that has loaded the settings.
                // Otherwise the cast or the lookup throws, and the catch returns responseCode "0".
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                
                #region GETDelVIP

                // The name is handed to ExecuteDataSet along with the DataSet, but the rows below
                // are read by table index, not by this name.
                string[] strTablenames = { "tblVIP" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId,ParameterDirection.Input);
                oSpParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                oSpParameters.Add("@VIPID", DbType.Int32, objVIP.VIPID, ParameterDirection.Input);
                // Both output parameters are seeded with 0 and an empty string. After execution,
                // GetOutputParamValue reads back their values, which become responseCode and
                // responseMessage.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_GETDelVIP", ds, strTablenames, oSpParameters);

                // Convert.ToString turns the Int16 return code into text, so 1 becomes "1". A null
                // or DBNull output value becomes an empty string rather than throwing.
                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // objVIPList is local to this call.
                List<BO.VIPListing> objVIPList = new List<BO.VIPListing>();
               
                if (ds != null)
                {
                    // Tables[0] and Tables[1] are indexed with no check on the table count. A
                    // procedure that returns fewer than two result sets makes this throw, and the
                    // catch returns responseCode "0" with the index error as the message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // VIPVisitorID must be non-null, because Convert.ToInt32 throws on
                            // DBNull. The three text columns become empty strings when null.
                            objVIPList.Add(new BO.VIPListing
                            {
                                VIPID = Convert.ToInt32(dr["VIPVisitorID"]),
                                Name = Convert.ToString(dr["VisitorName"]),
                                Email = Convert.ToString(dr["Email"]),
                                ContactNo = Convert.ToString(dr["ContactNo"]),
                               
                            });
                        }
                    }
                    // Rows from this second result set are appended after the first set's rows
                    // with the same column mapping. A visitor present in both sets therefore
                    // appears twice in the list.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objVIPList.Add(new BO.VIPListing
                            {
                                
                                VIPID = Convert.ToInt32(dr["VIPVisitorID"]),
                                Name = Convert.ToString(dr["VisitorName"]),
                                Email = Convert.ToString(dr["Email"]),
                                ContactNo = Convert.ToString(dr["ContactNo"]),
                                
                            });
                        }
                    }
                }

                #endregion

                // The response carries the procedure's code and message even when no rows came
                // back. In that case responseObject is an empty list, not null.
                BO.ResponseVIPListing objResponseDesignationType = new BO.ResponseVIPListing()
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objVIPList
                };

                return objResponseDesignationType;
            }
            catch (Exception exs)
            {
                var stackStrace = new StackTrace();

                // Failures from the connection lookup, the procedure call and the row mapping all
                // end here. responseObject is null, unlike the empty list on the success path, so
                // callers must check it before use.
                BO.ResponseVIPListing objResponseDesignationType = new BO.ResponseVIPListing()
                {
                    responseCode = "0",
                    responseMessage = exs.Message,
                    responseObject = null
                };

                return objResponseDesignationType;
            }
        }

        /// <summary>
        /// CreateVIP
        /// </summary>
        /// <param name="objVIP"></param>
        /// <param name="objCommon"></param>
        /// <returns>ResponseVIPListing</returns>

        public BO.ResponseVIPListing CreateUpdateVIP(BO.VIPListing objVIP, BO.Common objCommon)
        {
            
            // Sends the branch and objVIP's VIPID, Name, ContactNo and Email to
            // GatePass.SP_AddUpdateVIP. Whether that adds or changes a record is decided by the
            // procedure from these values. The DataSet is filled but its rows are not mapped, so
            // the outcome reaches the caller only through @Rcode and @Rmessage.
            try
            {
                Hashtable oHashtable = new Hashtable();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                #region AddUpdateVIP

                string[] strTablenames = { "tblVIP" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@VIPID", DbType.Int32, objVIP.VIPID, ParameterDirection.Input);
                oSpParameters.Add("@Name", DbType.String, objVIP.Name, ParameterDirection.Input);
                oSpParameters.Add("@ContactNo", DbType.String, objVIP.ContactNo, ParameterDirection.Input);
                // The property and parameter names differ: objVIP.Email travels as @EmailID.
                oSpParameters.Add("@EmailID", DbType.String, objVIP.Email, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_AddUpdateVIP", ds, strTablenames, oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // On success, responseObject is a one-item list whose VIPID is 1, whatever ID the
                // procedure used or created. The stored record's ID cannot be read from this
                // response.
                List<BO.VIPListing> objVIPList = new List<BO.VIPListing>();
                objVIPList.Add(new BO.VIPListing
                {
                    VIPID = 1
                });

                #endregion

                BO.ResponseVIPListing objResponseDesignationType = new BO.ResponseVIPListing()
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objVIPList
                };
                return objResponseDesignationType;
            }
            catch (Exception exs)
            {
                var stackStrace = new StackTrace();

                BO.ResponseVIPListing objResponseDesignationType = new BO.ResponseVIPListing()
                {
                    responseCode = "0",
                    responseMessage = exs.Message,
                    responseObject = null
                };
                return objResponseDesignationType;
            }
        }

        /// <summary>
        /// GetDeleteBlackList
        /// </summary>
        /// <param name="objBlack"></param>
        /// <param name="objCommon"></param>
        /// <returns>ResponseBlackListing</returns>
        public BO.ResponseBlackListing GetDeleteBlackList(BO.BlackListing objBlack, BO.Common objCommon)
        {
            // Runs GatePass.SP_GETDelBlackList with the branch, objCommon.Action and
            // objBlack.BlackListID. Each returned row maps to a BlackListing that carries only
            // BlackListID and ContactNo.
            try
            {
                Hashtable oHashtable = new Hashtable();
                DataSet ds = new DataSet();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                #region GETDelBlackList

                string[] strTablenames = { "tblBlackList" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                oSpParameters.Add("@BlackListID", DbType.Int32, objBlack.BlackListID, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_GETDelBlackList", ds, strTablenames, oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.BlackListing> objBlackList = new List<BO.BlackListing>();
                if (ds != null)
                {
                    // Rows are mapped only when the procedure returns exactly one result set. With
                    // no sets, or with two or more, the list stays empty and no error is raised,
                    // and the response still carries the procedure's code and message.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The MobileNo column fills ContactNo. BlackListID must be non-null,
                            // because Convert.ToInt32 throws on DBNull.
                            objBlackList.Add(new BO.BlackListing
                            {
                                BlackListID = Convert.ToInt32(dr["BlackListID"]),
                                ContactNo = Convert.ToString(dr["MobileNo"])
                            });
                        }
                    }
                }

                #endregion

                BO.ResponseBlackListing objResponseDesignationType = new BO.ResponseBlackListing()
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objBlackList
                };

                return objResponseDesignationType;
            }
            catch (Exception exs)
            {
                var stackStrace = new StackTrace();

                BO.ResponseBlackListing objResponseDesignationType = new BO.ResponseBlackListing()
                {
                    responseCode = "0",
                    responseMessage = exs.Message,
                    responseObject = null
                };

                return objResponseDesignationType;
            }
        }

        /// <summary>
        /// CreateBlackList
        /// </summary>
        /// <param name="objBlack"></param>
        /// <param name="objCommon"></param>
        /// <returns>ResponseBlackListing</returns>

        public BO.ResponseBlackListing CreateUpdateBlackList(BO.BlackListing objBlack, BO.Common objCommon)
        {

            // Passes only the branch, objBlack.BlackListID and objBlack.ContactNo to
            // GatePass.SP_AddUpdateBlackList; no other BlackListing field is sent. Returned rows
            // are not mapped, so success or failure is reported only through @Rcode and @Rmessage.
            try
            {
                Hashtable oHashtable = new Hashtable();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                #region AddUpdateBlackList

                string[] strTablenames = { "tblBlackList" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@BlackListID", DbType.Int32, objBlack.BlackListID, ParameterDirection.Input);
                oSpParameters.Add("@ContactNo", DbType.String, objBlack.ContactNo, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SP_AddUpdateBlackList", ds, strTablenames, oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // On success the list always holds one item with BlackListID 1, not the ID stored
                // by the procedure. On failure the catch replaces it with null.
                List<BO.BlackListing> objBlackList = new List<BO.BlackListing>();
                objBlackList.Add(new BO.BlackListing
                {
                    BlackListID = 1
                });

                #endregion

                BO.ResponseBlackListing objResponseblack = new BO.ResponseBlackListing()
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objBlackList
                };
                return objResponseblack;
            }
            catch (Exception exs)
            {
                var stackStrace = new StackTrace();

                BO.ResponseBlackListing objResponseblack = new BO.ResponseBlackListing()
                {
                    responseCode = "0",
                    responseMessage = exs.Message,
                    responseObject = null
                };
                return objResponseblack;
            }
        }

     

        /// <summary>
        /// BindStudentExitPass
        /// </summary>
        /// <param name="objCommon"></param>
        /// <returns>ResponseAppointment</returns>

        public BO.ResponseAppointment BindStudentExitPass(BO.Common objCommon)
        {
            // Lists exit-pass rows for a branch between objCommon.FromDate and objCommon.ToDate
            // through GatePass.usp_BindStudentExitPass. Both dates are sent as strings, so how
            // they are parsed, and whether the range includes its ends, is decided by the
            // procedure.
            try
            {
                Hashtable oHashtable = new Hashtable();
                DataSet ds = new DataSet();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                #region tblExitPass

                string[] strTablenames = { "tblAppointment" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@FromDate", DbType.String, objCommon.FromDate, ParameterDirection.Input);
                oSpParameters.Add("@ToDate", DbType.String, objCommon.ToDate, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.usp_BindStudentExitPass", ds, strTablenames, oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                if (ds != null)
                {
                    // As in GetDeleteBlackList, rows are mapped only when exactly one result set
                    // comes back. Any other count gives an empty list.
                    if (ds.Tables.Count == 1)
                    {
                        // AppointmentDate is cut to yyyy-MM-dd, and a null column gives "".
                        // GatePassGenerationDate, InTime and OutTime keep the default string form
                        // of the database value. The ClassName and AddressLine1 columns fill
                        // Classname and AddressLine.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only the text columns tolerate nulls here, because Convert.ToString
                            // maps DBNull to an empty string. A null AppointmentID,
                            // IsAdvanceAppointment, IsGatePassGenerated or IsActive makes
                            // Convert.ToInt32 or Convert.ToBoolean throw. A single such row fails
                            // the whole call with code "0".
                            objAppointmentList.Add(new BO.Appointment
                            {
                                AppointmentID = Convert.ToInt32(dr["AppointmentID"]),
                                AppointmentFor = Convert.ToString(dr["AppointmentFor"]),
                                ContactPerson = Convert.ToString(dr["ContactPerson"]),
                                AppointmentDate = string.IsNullOrEmpty(Convert.ToString(dr["AppointmentDate"])) ? ""
                                    : Convert.ToDateTime(dr["AppointmentDate"]).ToString("yyyy-MM-dd"),
                                IsAdvanceAppointment = Convert.ToBoolean(dr["IsAdvanceAppointment"]),
                                AppointmentStatus = Convert.ToString(dr["AppointmentStatus"]),
                                AppointmentBy = Convert.ToString(dr["AppointmentBy"]),
                                ContactNo = Convert.ToString(dr["ContactNo"]),
                                EmailID = Convert.ToString(dr["EmailID"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                IsGatePassGenerated = Convert.ToBoolean(dr["IsGatePassGenerated"]),
                                GatePassGenerationDate = Convert.ToString(dr["GatePassGenerationDate"]),
                                InTime = Convert.ToString(dr["InTime"]),
                                OutTime = Convert.ToString(dr["OutTime"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Classname = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AddressLine = Convert.ToString(dr["AddressLine1"]),
                            });
                        }
                    }
                }

                #endregion

                BO.ResponseAppointment objResponseDesignationType = new BO.ResponseAppointment()
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objAppointmentList
                };

                return objResponseDesignationType;
            }
            catch (Exception exs)
            {
                var stackStrace = new StackTrace();

                BO.ResponseAppointment objResponseDesignationType = new BO.ResponseAppointment()
                {
                    responseCode = "0",
                    responseMessage = exs.Message,
                    responseObject = null
                };

                return objResponseDesignationType;
            }

        }

        /// <summary>
        /// GenerateExitPass
        /// </summary>
        /// <param name="objAppointment"></param>
        /// <param name="objCommon"></param>
        /// <returns>ReponseAppointment</returns>

        public BO.ResponseAppointment GenerateExitPass(BO.Appointment objAppointment, BO.Common objCommon)
        {
            // The response variable is declared outside the try so that the final return after the
            // catch can hand back the success response. The catch builds and returns its own
            // object early.
            BO.ResponseAppointment objResponseDesignationType = null;
            try
            {
                Hashtable oHashtable = new Hashtable();
                DataSet ds = new DataSet();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                #region tblExitPass

                // Only the branch, objAppointment.AppointmentID and objAppointment.Remarks are
                // sent to GatePass.sp_GenerateExitPass; no other Appointment field is used.
                string[] strTablenames = { "Appointment" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@AppointmentID", DbType.Int32,  objAppointment.AppointmentID, ParameterDirection.Input);
                oSpParameters.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading any result set. The outcome
                // comes only from the output parameters read next.
                oCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "GatePass.sp_GenerateExitPass", oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // The success list always holds one Appointment with AppointmentID 1, not the ID
                // that was sent in.
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                objAppointmentList.Add(new BO.Appointment()
                {
                    AppointmentID = 1
                });


                #endregion

                objResponseDesignationType = new BO.ResponseAppointment();
                objResponseDesignationType.responseCode = strRCode;
                objResponseDesignationType.responseMessage = strRMessage;
                objResponseDesignationType.responseObject = objAppointmentList;

            }
            catch (Exception exs)
            {
                objResponseDesignationType = new BO.ResponseAppointment();
                objResponseDesignationType.responseCode = "0";
                objResponseDesignationType.responseMessage = exs.Message;
                objResponseDesignationType.responseObject = null;
                return objResponseDesignationType;
            }
            return objResponseDesignationType;
        }

        /// <summary>
        /// BindNotification
        /// </summary>
        /// <param name="objAppointment"></param>
        /// <param name="objCommon"></param>
        /// <returns>ResponseAppointment</returns>

        public BO.ResponseAppointment BindNotification(BO.Appointment objAppointment, BO.Common objCommon)
        {
            // Fetches notification rows for a branch through GatePass.usp_BindNotification,
            // passing objCommon.Action and objAppointment.Second as @secondsparam; the procedure
            // decides what those select. Unlike BindStudentExitPass, every column read here is
            // tested for DBNull first, so a null value in any mapped column cannot fail the
            // mapping.
            try
            {
                Hashtable oHashtable = new Hashtable();
                DataSet ds = new DataSet();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                #region tblExitPass

                string[] strTablenames = { "tblAppointment" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objCommon.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                oSpParameters.Add("@secondsparam", DbType.Int32, objAppointment.Second, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.usp_BindNotification", ds, strTablenames, oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                if (ds != null)
                {
                    // Exactly one result set is required. With any other count, the list is
                    // returned empty with the procedure's code and message.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Null columns fall back to 0, "" or false, so a row with NULL
                            // AppointmentID and NULL IsActive maps to AppointmentID 0 and IsActive
                            // false. Both date columns are cut to yyyy-MM-dd. The DBNull test runs
                            // before Convert.ToDateTime, so a NULL date gives "" instead of
                            // throwing. UserName, Classname, SectionName and AddressLine are not
                            // mapped here and keep whatever BO.Appointment sets by default.
                            objAppointmentList.Add(new BO.Appointment
                            {
                                AppointmentID = Convert.ToInt32(dr["AppointmentID"] is DBNull ? 0 : dr["AppointmentID"]),
                                AppointmentFor = Convert.ToString(dr["AppointmentFor"] is DBNull ? "" : dr["AppointmentFor"]),
                                ContactPerson = Convert.ToString(dr["ContactPerson"] is DBNull ? "" : dr["ContactPerson"] ),
                                AppointmentDate = dr["AppointmentDate"] is DBNull || string.IsNullOrEmpty(Convert.ToString(dr["AppointmentDate"])) ? ""
                                    : Convert.ToDateTime(dr["AppointmentDate"]).ToString("yyyy-MM-dd"),
                                IsAdvanceAppointment = Convert.ToBoolean(dr["IsAdvanceAppointment"] is DBNull) ? false : Convert.ToBoolean(dr["IsAdvanceAppointment"] ),
                                AppointmentStatus = Convert.ToString(dr["AppointmentStatus"] is DBNull ? "" : dr["AppointmentStatus"] ),
                                AppointmentBy = Convert.ToString(dr["AppointmentBy"] is DBNull ? "" : dr["AppointmentBy"] ),
                                ContactNo = Convert.ToString(dr["ContactNo"] is DBNull ? "" : dr["ContactNo"] ),
                                EmailID = Convert.ToString(dr["EmailID"] is DBNull ? "" : dr["EmailID"] ),
                                StudentName = Convert.ToString(dr["StudentName"] is DBNull ? "" : dr["StudentName"] ),
                                IsGatePassGenerated = Convert.ToBoolean(dr["IsGatePassGenerated"] is DBNull ? false : dr["IsGatePassGenerated"] ),
                                GatePassGenerationDate = dr["GatePassGenerationDate"] is DBNull || string.IsNullOrEmpty(Convert.ToString(dr["GatePassGenerationDate"])) ? ""
                                                         : Convert.ToDateTime(dr["GatePassGenerationDate"]).ToString("yyyy-MM-dd"),
                                InTime = Convert.ToString(dr["InTime"]is DBNull ? "" : dr["InTime"] ),
                                OutTime = Convert.ToString(dr["OutTime"] is DBNull ? "" : dr["OutTime"] ),
                                IsActive = Convert.ToBoolean(dr["IsActive"] is DBNull ? false : dr["IsActive"] ),

                            });
                        }
                    }
                }

                #endregion

                BO.ResponseAppointment objResponseDesignationType = new BO.ResponseAppointment()
                {
                    responseCode = strRCode,
                    responseMessage = strRMessage,
                    responseObject = objAppointmentList
                };

                return objResponseDesignationType;
            }
            catch (Exception exs)
            {
                var stackStrace = new StackTrace();

                BO.ResponseAppointment objResponseDesignationType = new BO.ResponseAppointment()
                {
                    responseCode = "0",
                    responseMessage = exs.Message,
                    responseObject = null
                };

                return objResponseDesignationType;
            }

        }

        /// <summary>
        /// SaveUpdatetblAppointment
        /// </summary>
        /// <param name="objAppointment"></param>
        /// <param name="objCommon"></param>
        /// <returns>ReponseAppointment</returns>

        public BO.ResponseAppointment SaveUpdatetblAppointment(BO.Appointment objAppointment, BO.Common objCommon)
        {
            // Saves one appointment through GatePass.SaveUpdatetblAppointment. AppointmentID is
            // passed as given, and the procedure chooses what to do with it. Unlike the other
            // methods here, no branch comes from objCommon: @BranchID is objAppointment.Branch
            // sent as a string, and only @CreatedBy is taken from objCommon.InsertedUserID.
            BO.ResponseAppointment objResponseDesignationType = null;
            try
            {
                Hashtable oHashtable = new Hashtable();
                DataSet ds = new DataSet();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                #region tblExitPass

                string[] strTablenames = { "Appointment"};
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                
                oSpParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                oSpParameters.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                oSpParameters.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                oSpParameters.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                oSpParameters.Add("@ContactNo", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                oSpParameters.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                oSpParameters.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                oSpParameters.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                oSpParameters.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                oSpParameters.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                oSpParameters.Add("@CompanyName", DbType.String, objAppointment.CompanyName, ParameterDirection.Input);
                oSpParameters.Add("@OutTimeImagePath", DbType.String, objAppointment.OutTimeImagePath, ParameterDirection.Input);
                oSpParameters.Add("@MeetingOutTime", DbType.String, objAppointment.MeetingOutTime, ParameterDirection.Input);
                oSpParameters.Add("@ExpectedTime", DbType.String, objAppointment.ExpectedTime, ParameterDirection.Input);
                // @IpAddress does not come from objAppointment; it is whatever
                // CommonMethods.GetIPAddress() returns while this call runs.
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SaveUpdatetblAppointment", ds, strTablenames, oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                if (ds != null)
                {
                    // Rows are mapped only when exactly one result set comes back, and each gives
                    // an AppointmentID with its OTP. OTP uses ToString, so a NULL OTP becomes an
                    // empty string. A NULL AppointmentID makes Convert.ToInt32 throw, and the call
                    // then returns code "0".
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAppointmentList.Add(new BO.Appointment
                            {
                                AppointmentID = Convert.ToInt32(dr["AppointmentID"]),
                                OTP = dr["OTP"].ToString()

                            });
                        }
                    }
                }

                #endregion

                objResponseDesignationType = new BO.ResponseAppointment();
                objResponseDesignationType.responseCode = strRCode;
                objResponseDesignationType.responseMessage = strRMessage;
                objResponseDesignationType.responseObject = objAppointmentList;

            }
            catch (Exception exs)
            {
                objResponseDesignationType = new BO.ResponseAppointment();
                objResponseDesignationType.responseCode = "0";
                objResponseDesignationType.responseMessage = exs.Message;
                objResponseDesignationType.responseObject = null;
                return objResponseDesignationType;
            }
            return objResponseDesignationType;
        }

        /// <summary>
        /// SaveUpdatetblAppointment_v2
        /// </summary>
        /// <param name="objAppointment"></param>
        /// <param name="objCommon"></param>
        /// <returns>ReponseAppointment</returns>

        public BO.ResponseAppointment SaveUpdatetblAppointment_v2(BO.Appointment objAppointment, BO.Common objCommon)
        {
            // Works like SaveUpdatetblAppointment, but also sends @AppointmentWithId,
            // @VisitorType, @Relation, @ID1Type and @PurposeId. It takes @CreatedBy from
            // objAppointment.CreatedBy instead of objCommon. Two result sets are read: the saved
            // appointment with its OTP, and a list of notification rows. Only the first reaches
            // the response; the second is kept in objNotificationTable.
            BO.ResponseAppointment objResponseDesignationType = null;
            try
            {
                Hashtable oHashtable = new Hashtable();
                DataSet ds = new DataSet();
                CommandExecutor oCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)
                HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                #region tblExitPass

                // Two names are given because two result sets are read below, by index 0 and 1.
                string[] strTablenames = { "Appointment", "Notification Table" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                DataSet dsDataSet = new DataSet();
                oSpParameters.Add("@AppointmentID", DbType.Int32, objAppointment.AppointmentID, ParameterDirection.Input);
                oSpParameters.Add("@AppointmentFor", DbType.String, objAppointment.AppointmentFor, ParameterDirection.Input);
                oSpParameters.Add("@ContactPerson", DbType.String, objAppointment.ContactPerson, ParameterDirection.Input);
                oSpParameters.Add("@AppointmentBy", DbType.String, objAppointment.AppointmentBy, ParameterDirection.Input);
                oSpParameters.Add("@ContactNo", DbType.String, objAppointment.ContactNo, ParameterDirection.Input);
                oSpParameters.Add("@EmailID", DbType.String, objAppointment.EmailID, ParameterDirection.Input);
                oSpParameters.Add("@AppointmentWithId", DbType.Int32, objAppointment.AppointmentWithId, ParameterDirection.Input);
                oSpParameters.Add("@VisitorType", DbType.String, objAppointment.VisitorType, ParameterDirection.Input);
                oSpParameters.Add("@Relation", DbType.String, objAppointment.Relation, ParameterDirection.Input);
                oSpParameters.Add("@Remarks", DbType.String, objAppointment.Remarks, ParameterDirection.Input);
                oSpParameters.Add("@Image", DbType.String, objAppointment.Image, ParameterDirection.Input);
                oSpParameters.Add("@ID1Image", DbType.String, objAppointment.ID1Image, ParameterDirection.Input);
                oSpParameters.Add("@ID1Type", DbType.String, objAppointment.ID1Type, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objAppointment.CreatedBy, ParameterDirection.Input);
                oSpParameters.Add("@BranchID", DbType.String, objAppointment.Branch, ParameterDirection.Input);
                oSpParameters.Add("@CompanyName", DbType.String, objAppointment.CompanyName, ParameterDirection.Input);
                oSpParameters.Add("@OutTimeImagePath", DbType.String, objAppointment.OutTimeImagePath, ParameterDirection.Input);
                oSpParameters.Add("@MeetingOutTime", DbType.String, objAppointment.MeetingOutTime, ParameterDirection.Input);
                oSpParameters.Add("@ExpectedTime", DbType.String, objAppointment.ExpectedTime, ParameterDirection.Input);
                oSpParameters.Add("@PurposeId", DbType.String, objAppointment.PurposeId, ParameterDirection.Input);
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GatePass.SaveUpdatetblAppointment_v2", ds, strTablenames, oSpParameters);

                string strRCode = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Appointment> objAppointmentList = new List<BO.Appointment>();
                // objNotificationTable is not a local: it belongs to the class. A fresh list
                // replaces the previous call's contents here, before any row is read, and the rows
                // filled below stay readable after the method returns. If the call throws before
                // this line, the old list is kept; if it throws after, the list may be only partly
                // filled.
                objNotificationTable = new List<BO.NotificationTable>();

                if (ds != null)
                {
                    // Tables[0] and Tables[1] are indexed without checking the table count. A
                    // procedure that returns only one set throws at the Tables[1] check after the
                    // appointment rows have been read, and the catch then returns code "0" with a
                    // null responseObject, dropping those rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAppointmentList.Add(new BO.Appointment
                            {
                                AppointmentID = Convert.ToInt32(dr["AppointmentID"]),
                                OTP = dr["OTP"].ToString()

                            });
                        }
                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Every notification column is read with Convert.ToString, so NULLs
                            // become empty strings and no row in this set fails on a null value.
                            // ParentId is kept as text.
                            objNotificationTable.Add(new BO.NotificationTable
                            {
                                ParentId = Convert.ToString(dr["ParentId"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                UsedApp = Convert.ToString(dr["UsedApp"]),
                                SentNotification = Convert.ToString(dr["SentNotification"]),
                                NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                message = Convert.ToString(dr["message"]),
                                Title = Convert.ToString(dr["Title"])
                            });
                        }
                    }
                }

                #endregion

                // responseObject holds only the appointment rows. A caller that needs the
                // notification rows must read objNotificationTable after this call returns, before
                // another call to this method replaces it.
                objResponseDesignationType = new BO.ResponseAppointment();
                objResponseDesignationType.responseCode = strRCode;
                objResponseDesignationType.responseMessage = strRMessage;
                objResponseDesignationType.responseObject = objAppointmentList;

            }
            catch (Exception exs)
            {
                objResponseDesignationType = new BO.ResponseAppointment();
                objResponseDesignationType.responseCode = "0";
                objResponseDesignationType.responseMessage = exs.Message;
                objResponseDesignationType.responseObject = null;
                return objResponseDesignationType;
            }
            return objResponseDesignationType;
        }
    }
}
