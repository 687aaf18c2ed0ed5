/*
 * Reads and changes library rack records through stored procedures, wrapping each result in a
 * ResponseBookRackMaster that holds the procedure's output code and message. Every method takes
 * its connection string from the application-level "Setting" Hashtable of the current HttpContext,
 * so it only works while a web request is being served. Callers share one instance through
 * _getInstance, while the working rack list sits in a thread-static field, so each thread fills
 * its own list. Exceptions are never rethrown: each method catches them and returns a response
 * carrying the exception text instead.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public class RackStore
    {
        private static RackStore rackstore;

        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards; the
        /// instance keeps no request data itself, because the list lives in the thread-static
        /// field.
        /// </summary>
        public static RackStore _getInstance
        {
            get
            {
                if (rackstore == null)
                {
                    rackstore = new RackStore();
                }
                return rackstore;
            }
        }

        /// <summary>
        /// Each thread sees its own copy of this field, which is null until a method on that thread
        /// assigns a new list.
        /// </summary>
        [ThreadStatic]
        private static List<BookRackMaster> threadRackList;
        /// <summary>
        /// Every method assigns a fresh list before filling it, so a later call on the same thread
        /// replaces the field without changing the list an earlier response already references.
        /// </summary>
        private List<BookRackMaster> objRackList { get { return threadRackList; } set { threadRackList = value; } }

        /// <summary>
        /// Method for fetching rack based on floor
        /// </summary>
        public ResponseBookRackMaster GetRackList(BookRackMaster rackMaster)
        {
            try
            {
                Hashtable config;
                CommandExecutor cmd;
                // Outside a request HttpContext.Current is null, so this line throws and the catch
                // block returns code "0".
                config = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                // Concatenating with an empty string turns a missing ConnectionString entry into
                // "" rather than throwing here.
                cmd = new CommandExecutor(config["ConnectionString"] + "", true);
                DataSet rackData = new DataSet();
                string[] DataSetTablename = { "AppAccess" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@rackid", DbType.Int64, rackMaster.RackID, ParameterDirection.Input);
                spParam.Add("@floorID", DbType.Int32, rackMaster.FloorID, ParameterDirection.Input);
                // The two output parameters are filled by usp_BindRack and are read only after the
                // call returns.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindRack", rackData, DataSetTablename, spParam);

                // Convert.ToString turns a null output value into an empty string, so rCode and
                // rMessage are never null.
                var rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                objRackList = new List<BookRackMaster>();
                // Rows are mapped only when exactly one table comes back; otherwise the response
                // still carries the procedure's code and message, but with an empty list.
                if (rackData != null && rackData.Tables.Count == 1)
                {
                    foreach (DataRow dr in rackData.Tables[0].Rows)
                    {
                        BookRackMaster obj = new BookRackMaster();
                        // Convert.ToInt32 throws InvalidCastException on DBNull, so a null numeric
                        // column fails the whole call and the catch block returns code "0".
                        obj.FloorID = Convert.ToInt32(dr["FloorID"]);
                        obj.RackID = Convert.ToInt32(dr["RackID"]);
                        obj.RackNo = Convert.ToString(dr["RackNo"]);
                        obj.NumberOfRows = Convert.ToInt32(dr["NumberOfRows"]);
                        obj.NumberOfBooks = Convert.ToInt32(dr["NumberOfBooks"]);
                        obj.FloorName = Convert.ToString(dr["FloorName"]);
                        obj.IsActive = Convert.ToBoolean(dr["IsActive"]);
                        // ActiveStatus holds the text of the same IsActive column, so a bit value
                        // of 1 becomes "True".
                        obj.ActiveStatus = Convert.ToString(dr["IsActive"]);
                        objRackList.Add(obj);
                    }
                }
                return new ResponseBookRackMaster { responseCode = rCode, responseMessage = rMessage, responseObject = objRackList };
            }
            catch (Exception ex)
            {
                // Any failure yields code "0", the exception message, and a null list instead of
                // an empty one.
                return new ResponseBookRackMaster { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseBookRackMaster SaveUpdateRack(BookRackMaster rackMaster)
        {
            ResponseBookRackMaster response = null;
            try
            {
                Hashtable config;
                CommandExecutor cmd;
                config = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                cmd = new CommandExecutor(config["ConnectionString"] + "", true);
                DataSet rackdata = new DataSet();
                string[] DataSetTablename = new string[] { "BookRackMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // The lower-cased Action string is sent as the call type, so "Insert" and "insert"
                // behave the same; a null Action throws and is reported as code "0".
                spParam.Add("@calltype", DbType.String, rackMaster.Action.ToLower(), ParameterDirection.Input);
                spParam.Add("@rackid", DbType.Int32, rackMaster.RackID, ParameterDirection.Input);
                spParam.Add("@rackno", DbType.String, rackMaster.RackNo, ParameterDirection.Input);
                spParam.Add("@floorid", DbType.Int32, rackMaster.FloorID, ParameterDirection.Input);
                spParam.Add("@noofBooks", DbType.Int32, rackMaster.NumberOfBooks, ParameterDirection.Input);
                spParam.Add("@rowscount", DbType.Int32, rackMaster.NumberOfRows, ParameterDirection.Input);
                spParam.Add("@loggedinuser", DbType.Int64, rackMaster.CreatedBy, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result set is read here; the outcome comes only from the output parameters.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "usp_InsertUpdateDeleteRack", spParam);
                var rCode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                var rackid = Convert.ToString(spParam.GetOutputParamValue("@RackID"));

                objRackList = new List<BookRackMaster>();
                // The response list holds a single rack with only RackID filled from the
                // procedure's output; every other field keeps its default.
                objRackList.Add(new BookRackMaster { RackID = Convert.ToInt32(rackid) });
                response = new ResponseBookRackMaster();
                response.responseCode = rCode;
                response.responseMessage = rMessage;
                response.responseObject = objRackList;
            }
            catch (Exception ex)
            {
                response = new ResponseBookRackMaster();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        public ResponseBookRackMaster InsertUpdateDeleteRack(BookRackMaster rackMaster)
        {
            ResponseBookRackMaster response = new ResponseBookRackMaster();
            try
            {
                Hashtable config;
                CommandExecutor cmd;
                config = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                // Unlike the other methods, ToString throws when ConnectionString is missing, and
                // that error ends up in responseMessage.
                string connString = config["ConnectionString"].ToString();
                cmd = new CommandExecutor(connString, true);
                rackMaster.CreatedOn = DateTime.Now;
                // This assignment decides which user id reaches @loggedinuser at the parameter
                // below.
                rackMaster.CreatedBy = rackMaster.InsertedUserID;
                using (SqlConnection connection = new SqlConnection(connString))
                {
                    SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                    spParam.Add("@calltype", DbType.String, rackMaster.Action.ToLower(), ParameterDirection.Input);
                    spParam.Add("@rackid", DbType.Int32, rackMaster.RackID, ParameterDirection.Input);
                    spParam.Add("@rackno", DbType.String, rackMaster.RackNo, ParameterDirection.Input);
                    spParam.Add("@floorid", DbType.Int32, rackMaster.FloorID, ParameterDirection.Input);
                    spParam.Add("@noofBooks", DbType.Int32, rackMaster.NumberOfBooks, ParameterDirection.Input);
                    spParam.Add("@rowscount", DbType.Int32, rackMaster.NumberOfRows, ParameterDirection.Input);
                    spParam.Add("@loggedinuser", DbType.Int64, rackMaster.CreatedBy, ParameterDirection.Input);
                    spParam.Add("@rcode", System.Data.DbType.AnsiString, System.Data.DbType.Int32, System.Data.ParameterDirection.Output);
                    spParam.Add("@rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                    cmd.ExecuteDBQuery(CommandType.StoredProcedure, "usp_InsertUpdateDeleteRack", spParam);
                    var rCode = Convert.ToString(spParam.GetOutputParamValue("@rcode"));
                    var rMessage = Convert.ToString(spParam.GetOutputParamValue("@rmessage"));
                    var rackid = Convert.ToString(spParam.GetOutputParamValue("@rackid"));

                    objRackList = new List<BookRackMaster>();
                    objRackList.Add(new BookRackMaster { RackID = Convert.ToInt32(rackid) });
                    response = new ResponseBookRackMaster();
                    response.responseCode = rCode;
                    response.responseMessage = rMessage;
                    response.responseObject = objRackList;
                    connection.Close();
                }
            }
            catch (Exception ex)
            {
                // Errors here use the code "Error" rather than "0", and responseObject stays null
                // because response is still the empty object created at the start.
                response.responseCode = "Error";
                response.responseMessage = ex.Message;
                // A message containing the SQL Server unique-key text is replaced by a fixed
                // message for the user.
                if (ex.Message.Contains("Violation of UNIQUE KEY"))
                {
                    response.responseMessage = "Duplicate value is not allowed in book ISBN No. and Barcode, Please check for duplicate record.";
                }
            }
            return response;
        }
    }
}
