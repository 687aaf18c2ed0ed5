/*
 * Handles guest records of a mess by turning one request object into a call to the stored
 * procedure [Mess].[SaveUpdateGetGuest], then turning the rows it returns back into a response.
 * AddUpdateGetMessGuestMaster picks the parameter set from the request's Action text and adds
 * optional date bounds. It runs the procedure through CommandExecutor, using a connection string
 * read from application state, and then reads the @Rcode and @Rmessage outputs. Returned rows
 * become GuestMasterBO items in the response, while no rows or any exception yields code "0" with
 * a message. Callers reach it through the lazily created _getInstance singleton.
 */
using BusinessLayer.Mess.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Net.Http;
using System.Web;
using BusinessLayer.CommonClass;


namespace BusinessLayer.Mess.API
{
    public class GuestMaster
    {
        private static GuestMaster guestMaster;
        /// <summary>
        /// Creates the one shared instance on the first read and returns that same instance on
        /// every later read, so the instance and its objGuestMasterBOList property last as long as
        /// the static field holds them.
        /// </summary>
        public static GuestMaster _getInstance
        {
            get
            {
                if (guestMaster == null)
                {
                    guestMaster = new GuestMaster();
                }
                return guestMaster;
            }
        }
        /// <summary>
        /// Public, instance-level state shared through the single instance; it is not set by
        /// AddUpdateGetMessGuestMaster, which fills a list of its own on each call.
        /// </summary>
        public List<GuestMasterBO> objGuestMasterBOList { get; set; }

        public ResponseGuestMasterBO AddUpdateGetMessGuestMaster(GuestMasterBO objGuestMasterBO)
        {
            ResponseGuestMasterBO objResponseBO = new ResponseGuestMasterBO();
            try
            {
                Hashtable htmlmessage = new Hashtable();
                // The connection string comes from the "Setting" hashtable in application state,
                // so this only works while HttpContext.Current is set; outside a request the
                // dereference throws and the catch below reports it.
                CommandExecutor ie = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = { "Guest Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objGuestMasterBO.Action, ParameterDirection.Input);
                // Dates are sent when either one is non-empty, and then both are parsed. If only
                // one is supplied, ParseExact fails on the other, and the call ends in the catch
                // block with that exception's message.
                if (!string.IsNullOrEmpty(objGuestMasterBO.FromDate) || !string.IsNullOrEmpty(objGuestMasterBO.ToDate))
                {
                    // Input must be two-digit day, two-digit month and four-digit year separated
                    // by dashes. It is rewritten in year-month-day order and sent as a string, so
                    // the procedure receives text rather than a DateTime.
                    DateTime fromdt = DateTime.ParseExact(objGuestMasterBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime todt = DateTime.ParseExact(objGuestMasterBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@FromDate", DbType.String, fromdt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, todt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // With no dates given, both bounds go as database NULL.
                    sp.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // A null Action throws at this ToLower and is reported through the catch block.
                // Save sends @GuestId as NULL and always marks the new guest active with 1, along
                // with the address returned by CommonMethods.GetIPAddress.
                if (objGuestMasterBO.Action.ToLower() == "save")
                {
                    sp.Add("@GuestId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objGuestMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@GuestName", DbType.String, objGuestMasterBO.GuestName, ParameterDirection.Input);
                    sp.Add("@RefBy", DbType.String, objGuestMasterBO.ReferenceBy, ParameterDirection.Input);
                    sp.Add("@Cost", DbType.Decimal, objGuestMasterBO.Cost, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objGuestMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, objGuestMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objGuestMasterBO.Action.ToLower() == "get")
                {
                    // Get and getreport send the same parameters, filtering only by branch and
                    // mess with every other column as NULL, so they differ only in the @Action
                    // text the procedure receives.
                    sp.Add("@BranchId", DbType.Int32, objGuestMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objGuestMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@GuestId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@GuestName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RefBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Cost", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objGuestMasterBO.Action.ToLower() == "getreport")
                {
                    sp.Add("@BranchId", DbType.Int32, objGuestMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objGuestMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@GuestId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@GuestName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RefBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Cost", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objGuestMasterBO.Action.ToLower() == "update")
                {
                    // Update passes the given GuestId and all editable fields, but sends @IsActive
                    // as NULL rather than a status value.
                    sp.Add("@GuestId", DbType.String, objGuestMasterBO.GuestId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objGuestMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@GuestName", DbType.String, objGuestMasterBO.GuestName, ParameterDirection.Input);
                    sp.Add("@RefBy", DbType.String, objGuestMasterBO.ReferenceBy, ParameterDirection.Input);
                    sp.Add("@Cost", DbType.Decimal, objGuestMasterBO.Cost, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objGuestMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, objGuestMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objGuestMasterBO.Action.ToLower() == "changestatus")
                {
                    // Changestatus always sends @IsActive 0, whatever the request holds, and sends
                    // NULL for the descriptive and audit fields.
                    sp.Add("@BranchId", DbType.Int32, objGuestMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@GuestId", DbType.Int32, objGuestMasterBO.GuestId, ParameterDirection.Input);
                    sp.Add("@MessId", DbType.String, objGuestMasterBO.MessId, ParameterDirection.Input);
                    sp.Add("@GuestName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@RefBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Cost", DbType.Decimal, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IPAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                }
                // Output parameters are added last, and their values are read back after the call
                // through GetOutputParamValue.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ie.ExecuteDataSet(CommandType.StoredProcedure, "[Mess].[SaveUpdateGetGuest]", ds, TableName, sp);
                // Both outputs pass through Convert.ToString, so a null or DBNull output becomes
                // an empty string rather than throwing.
                string rCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // This local list hides the objGuestMasterBOList property, so results reach the
                // caller only through responseObject.
                List<GuestMasterBO> objGuestMasterBOList = new List<GuestMasterBO>();
                if (ds != null)
                {
                    // Columns are read by name from the first table. A missing column, or a NULL
                    // in an Int32 or Decimal column, makes the conversion throw, and the whole
                    // call falls to the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objGuestMasterBOList.Add(new GuestMasterBO
                            {
                                GuestId = Convert.ToInt32(dr["GuestId"]),
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                GuestName = Convert.ToString(dr["GuestName"]),
                                ReferenceBy = Convert.ToString(dr["ReferenceBy"]),
                                Cost = Convert.ToDecimal(dr["Cost"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"])
                            });
                        }
                        objResponseBO.responseObject = objGuestMasterBOList;
                        // The procedure's own code and message are passed through only when rows
                        // come back. RecordCount equals the number of rows, so for example 3 rows
                        // give RecordCount 3 and three items in responseObject.
                        objResponseBO.responseCode = rCode;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // An empty first table gets a fixed message and code "0" whatever @Rcode
                        // said, so a save or update whose procedure returns no rows is reported
                        // this way too.
                        objResponseBO.responseMessage = "Record not exist in database";
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseCode = "0";
                    }
                }
                else
                {
                    objResponseBO.responseMessage = rMessage;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                // Any exception, whether from parsing, the database or row mapping, becomes code
                // "0" with the exception message. A list partly built before the exception is not
                // returned.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
    }
}
