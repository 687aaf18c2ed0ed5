/*
 * Runs the WhatsApp message stored procedures and turns the rows they return into response
 * objects. Callers get the shared instance from _getInstance and call one of two methods.
 * SaveUpdateGetWhatsappMessage picks its parameter set from the Action text.
 * GetAdminWhatsappMessage sends only Action and BranchId. Both read the connection string from the
 * application's Setting table, run one procedure, read back @Rcode and @Rmessage, and wrap every
 * returned row in a single WhatsappMessageBO. Any exception on the way is caught and returned as
 * responseCode "0" with the exception text, so callers learn of failures only through the
 * response.
 */
using dal;
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Globalization;
using BusinessLayer.VALRIVEX.BO;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.API
{
    public class WhatsappMessage
    {
        /// <summary>
        /// Holds the one instance handed out by _getInstance; being static, it lives as long as the
        /// application domain once created.
        /// </summary>
        private static WhatsappMessage objectWhatsappMessage;

        /// <summary>
        /// Creates the instance on first read and returns the same object afterwards; the methods
        /// keep their per-call data in locals, so sharing it carries no results from one call to
        /// the next.
        /// </summary>
        public static WhatsappMessage _getInstance
        {
            get
            {
                if (objectWhatsappMessage == null) { objectWhatsappMessage = new WhatsappMessage(); }
                return objectWhatsappMessage;
            }
        }

        /// <summary>
        /// Not used by the methods below: each call fills a local list of its own.
        /// </summary>
        public List<Whatsapp> objWhatsappList = new List<Whatsapp>();

        /// <summary>
        /// Save/Update/GET WhatsappMessage
        /// </summary>
        /// <returns>ResponseWhatsappMessageBO</returns>
        public ResponseWhatsappMessageBO SaveUpdateGetWhatsappMessage(WhatsappMessageBO objWhatsappMessageBO)
        {
            ResponseWhatsappMessageBO objResponseWhatsappMessageBO = null;

            // Everything sits inside this try, including reading the connection string and parsing
            // dates. A missing HTTP context, a missing Setting entry, a null Action, an empty
            // ObjectWhatsappList or a badly formed date therefore all end in the catch block
            // instead of reaching the caller.
            try
            {
                Hashtable htbIdName = new Hashtable();
                // The connection string is taken from the Hashtable stored under
                // Application["Setting"]; this needs HttpContext.Current, so a call made outside
                // an ASP.NET request throws and is reported through the catch.
                CommandExecutor ceObject = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Single table name passed with the DataSet to ExecuteDataSet; the mapping below
                // reads only ds.Tables[0].
                String[] strArrTablesName = new String[] { "WhatsappMessage" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action goes to the procedure exactly as given, while the branches below compare
                // a lower-cased copy, so "Save" and "SAVE" choose the same parameters but the
                // procedure sees the original casing.
                oSpParameters.Add("@Action", DbType.String, objWhatsappMessageBO.Action, ParameterDirection.Input);
                // Every branch reads only element 0 of ObjectWhatsappList and ignores any further
                // items; an empty list throws ArgumentOutOfRangeException and the call returns
                // responseCode "0".
                if (objWhatsappMessageBO.Action.ToLower() == "save")
                {
                    // Save sends no id and no date range, only the branch and message fields of
                    // the first item.
                    oSpParameters.Add("@WhatsappId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objWhatsappMessageBO.ObjectWhatsappList[0].BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@MessageFromPage", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].MessageFromPage, ParameterDirection.Input);
                    oSpParameters.Add("@FromMobile", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].FromMobile, ParameterDirection.Input);
                    oSpParameters.Add("@Message", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].Message, ParameterDirection.Input);
                    oSpParameters.Add("@Status", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].Status, ParameterDirection.Input);
                    oSpParameters.Add("@FromDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                }
                else if (objWhatsappMessageBO.Action.ToLower() == "update")
                {
                    // Update differs from save only in sending the item's WhatsappId instead of
                    // DBNull.
                    oSpParameters.Add("@WhatsappId", DbType.Int32, objWhatsappMessageBO.ObjectWhatsappList[0].WhatsappId, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objWhatsappMessageBO.ObjectWhatsappList[0].BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@MessageFromPage", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].MessageFromPage, ParameterDirection.Input);
                    oSpParameters.Add("@FromMobile", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].FromMobile, ParameterDirection.Input);
                    oSpParameters.Add("@Message", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].Message, ParameterDirection.Input);
                    oSpParameters.Add("@Status", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].Status, ParameterDirection.Input);
                    oSpParameters.Add("@FromDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                }
                else if (objWhatsappMessageBO.Action.ToLower() == "statusupdate")
                {
                    // statusupdate sends just the id and the new Status; every other field goes as
                    // DBNull.
                    oSpParameters.Add("@WhatsappId", DbType.Int32, objWhatsappMessageBO.ObjectWhatsappList[0].WhatsappId, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@MessageFromPage", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@FromMobile", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Message", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Status", DbType.String, objWhatsappMessageBO.ObjectWhatsappList[0].Status, ParameterDirection.Input);
                    oSpParameters.Add("@FromDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action, including a misspelt one, lands here and is sent as a
                    // date-range request for the item's branch, so FromDate and ToDate must be
                    // filled.
                    oSpParameters.Add("@WhatsappId", DbType.Int32, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objWhatsappMessageBO.ObjectWhatsappList[0].BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@MessageFromPage", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@FromMobile", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Message", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Status", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);

                    // Both dates must be strings in the exact dd-MM-yyyy shape, with two-digit day
                    // and month; any other shape, or null, throws FormatException or
                    // ArgumentNullException and the call returns responseCode "0".
                    DateTime FromDate = DateTime.ParseExact(objWhatsappMessageBO.ObjectWhatsappList[0].FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objWhatsappMessageBO.ObjectWhatsappList[0].ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    // The parsed dates are rewritten as yyyy-MM-dd text. Day and month keep their
                    // values; only the order of the parts changes, so a day-first input reaches
                    // the procedure year-first.
                    oSpParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                // Each branch above adds the same eight input names in the same order, so the
                // procedure always gets a full set, with DBNull for fields the action does not
                // use. The outputs are appended after them and read back once ExecuteDataSet
                // returns.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ceObject.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SaveUpdateGetWhatsappMessage", ds, strArrTablesName, oSpParameters);

                // Convert.ToString turns the Int16 code into its decimal text; a DBNull output
                // becomes an empty string.
                string strResponseCode = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                List<Whatsapp> objWhatsappList = new List<Whatsapp>();
                if (ds != null)
                {
                    // Only a result with exactly one table is mapped. With no table or several
                    // tables, the response keeps the code and message but has RecordCount 0 and a
                    // null responseObject.
                    if (ds.Tables.Count == 1)
                    {
                        // Each row becomes one Whatsapp item. A DBNull WhatsappId or BranchId
                        // makes Convert.ToInt32 throw, which discards the whole result and returns
                        // responseCode "0". DBNull text columns become empty strings.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objWhatsappList.Add(new Whatsapp()
                            {
                                WhatsappId = Convert.ToInt32(dr["WhatsappId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                MessageFromPage = Convert.ToString(dr["MessageFromPage"]),
                                FromMobile = Convert.ToString(dr["FromMobile"]),
                                Message = Convert.ToString(dr["Message"]),
                                Status = Convert.ToString(dr["Status"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }

                        // All rows go into one WhatsappMessageBO, so responseObject is a
                        // one-element list here. For example, three rows give one BO holding three
                        // items and RecordCount 3; an empty table gives the same single BO with an
                        // empty list and RecordCount 0.
                        objResponseWhatsappMessageBO = new ResponseWhatsappMessageBO();
                        List<WhatsappMessageBO> lstWhatsappMessageBO = new List<WhatsappMessageBO>();
                        lstWhatsappMessageBO.Add(new WhatsappMessageBO()
                        {
                            ObjectWhatsappList = objWhatsappList
                        });

                        objResponseWhatsappMessageBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageBO.responseMessage = strResponseMessage;
                        objResponseWhatsappMessageBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseWhatsappMessageBO.responseObject = lstWhatsappMessageBO;
                    }
                    else
                    {
                        objResponseWhatsappMessageBO = new ResponseWhatsappMessageBO();
                        objResponseWhatsappMessageBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageBO.responseMessage = strResponseMessage;
                        objResponseWhatsappMessageBO.RecordCount = 0;
                        objResponseWhatsappMessageBO.responseObject = null;
                    }
                }
                return objResponseWhatsappMessageBO;
            }
            catch (Exception ex)
            {
                // Failures are reported, not thrown: the code is "0", the message is the exception
                // text, and RecordCount is left unset.
                objResponseWhatsappMessageBO = new ResponseWhatsappMessageBO();
                objResponseWhatsappMessageBO.responseCode = "0";
                objResponseWhatsappMessageBO.responseMessage = ex.Message;
                objResponseWhatsappMessageBO.responseObject = null;
                return objResponseWhatsappMessageBO;
            }
        }

        /// <summary>
        /// GET AdminWhatsappMessage
        /// </summary>
        /// <returns>ResponseWhatsappMessageBO</returns>
        public ResponseWhatsappMessageBO GetAdminWhatsappMessage(WhatsappMessageBO objWhatsappMessageBO)
        {
            ResponseWhatsappMessageBO objResponseWhatsappMessageBO = null;

            try
            {
                Hashtable htbIdName = new Hashtable();
                CommandExecutor ceObject = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] strArrTablesName = new String[] { "WhatsappMessage" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Only Action and the first item's BranchId are sent, so no status, message or
                // date fields are needed here; an empty ObjectWhatsappList still throws and ends
                // in the catch.
                oSpParameters.Add("@Action", DbType.String, objWhatsappMessageBO.Action, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objWhatsappMessageBO.ObjectWhatsappList[0].BranchId, ParameterDirection.Input);

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // A different procedure from SaveUpdateGetWhatsappMessage, but its single result
                // table is read with the same column names.
                ceObject.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "GetAdminWhatsappMessage", ds, strArrTablesName, oSpParameters);

                string strResponseCode = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                List<Whatsapp> objWhatsappList = new List<Whatsapp>();
                if (ds != null)
                {
                    // The mapping repeats SaveUpdateGetWhatsappMessage. If one of the eight
                    // columns read below is missing from the result, the DataRow indexer throws
                    // ArgumentException and the call returns responseCode "0".
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objWhatsappList.Add(new Whatsapp()
                            {
                                WhatsappId = Convert.ToInt32(dr["WhatsappId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                MessageFromPage = Convert.ToString(dr["MessageFromPage"]),
                                FromMobile = Convert.ToString(dr["FromMobile"]),
                                Message = Convert.ToString(dr["Message"]),
                                Status = Convert.ToString(dr["Status"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }

                        objResponseWhatsappMessageBO = new ResponseWhatsappMessageBO();
                        List<WhatsappMessageBO> lstWhatsappMessageBO = new List<WhatsappMessageBO>();
                        lstWhatsappMessageBO.Add(new WhatsappMessageBO()
                        {
                            ObjectWhatsappList = objWhatsappList
                        });

                        objResponseWhatsappMessageBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageBO.responseMessage = strResponseMessage;
                        // RecordCount equals the number of rows mapped into the single wrapped
                        // list.
                        objResponseWhatsappMessageBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseWhatsappMessageBO.responseObject = lstWhatsappMessageBO;
                    }
                    else
                    {
                        objResponseWhatsappMessageBO = new ResponseWhatsappMessageBO();
                        objResponseWhatsappMessageBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageBO.responseMessage = strResponseMessage;
                        objResponseWhatsappMessageBO.RecordCount = 0;
                        objResponseWhatsappMessageBO.responseObject = null;
                    }
                }
                return objResponseWhatsappMessageBO;
            }
            catch (Exception ex)
            {
                // Same failure shape as the other method: code "0", the exception text, no
                // responseObject.
                objResponseWhatsappMessageBO = new ResponseWhatsappMessageBO();
                objResponseWhatsappMessageBO.responseCode = "0";
                objResponseWhatsappMessageBO.responseMessage = ex.Message;
                objResponseWhatsappMessageBO.responseObject = null;
                return objResponseWhatsappMessageBO;
            }
        }
    }
}
