/*
 * Reads and writes class master records through stored procedures and wraps each outcome in a
 * ResponseClassMaster that carries the procedure's output code and message. Each method reads the
 * connection string from the application-level "Setting" hashtable and runs one procedure through
 * CommandExecutor with SpParameters. It reads the output parameters only after the procedure has
 * run. Exceptions never propagate: each method catches them and returns the exception message,
 * with "0" as the failure code for reads and "Error" for writes.
 */
using BusinessLayer.LMSAPP.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Web;

namespace BusinessLayer.LMSAPP.API
{
    public class ClassStore
    {

        private static ClassStore classstore;
        /// <summary>
        /// Creates the instance on first read and returns that same instance on every later read;
        /// the methods keep all their data in locals, so sharing it carries no per-call state.
        /// </summary>
        public static ClassStore _getInstance
        {
            get
            {
                if (classstore == null) { classstore = new ClassStore(); }
                return classstore;
            }
        }

        /// <summary>
        /// Not used by the methods, which each build their own list per call and return that
        /// reference.
        /// </summary>
        private List<BusinessLayer.LMSAPP.BO.ClassMaster> objClassList { get; set; }
        /// <summary>
        /// Fetches class rows for the given ClassId from usp_BindClass and maps each row to a
        /// ClassMaster. Rows are mapped only when the data set holds exactly one table; any other
        /// count gives an empty list, still returned with the procedure's code and message.
        /// </summary>
        public BusinessLayer.LMSAPP.BO.ResponseClassMaster GetClassList(BusinessLayer.LMSAPP.BO.ClassMaster classmaster)
        {
            try
            {
                Hashtable hst = new Hashtable();
                // Throws when no HTTP request is in progress, because HttpContext.Current is then
                // null, or when the Setting entry is absent; the catch turns either case into a
                // code "0" response.
                CommandExecutor db = new CommandExecutor((string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                var dsList = new DataSet();
                string[] tblName = { "AppAccess" };

                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@classid", DbType.Int64, classmaster.ClassId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                db.ExecuteDataSet(CommandType.StoredProcedure, "usp_BindClass", dsList, tblName, param);
                // Output values are read after ExecuteDataSet returns, since SQL Server sets
                // output parameters only when the procedure finishes.
                string code = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.LMSAPP.BO.ClassMaster> objClassList = new List<BusinessLayer.LMSAPP.BO.ClassMaster>();

                if (dsList != null && dsList.Tables.Count == 1)
                {
                    foreach (DataRow result in dsList.Tables[0].Rows)
                    {
                        {
                            // A DBNull in a numeric, decimal or boolean column makes its Convert
                            // call throw, which discards the whole list and returns a null
                            // responseObject; DBNull in a string column becomes an empty string.
                            // ActiveStatus is the IsActive column in string form, so boolean true
                            // gives "True".
                            objClassList.Add(new BusinessLayer.LMSAPP.BO.ClassMaster
                            {
                                ClassId = Convert.ToInt32(result["ClassMasterId"]),
                                ClassName = Convert.ToString(result["ClassMasterName"]),
                                NormalIssueLimit = Convert.ToInt32(result["NormalIssueLimit"]),
                                BookBankIssueLimit = Convert.ToInt32(result["BookBankIssueLimit"]),
                                SecurityAmount = Convert.ToDecimal(result["SecurityAmount"]),
                                IsActive = Convert.ToBoolean(result["IsActive"]),
                                ActiveStatus = Convert.ToString(result["IsActive"]),
                            });
                        }
                    }
                }
                return new BusinessLayer.LMSAPP.BO.ResponseClassMaster()
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objClassList
                };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new BusinessLayer.LMSAPP.BO.ResponseClassMaster()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Runs usp_InsertUpdateDeleteClass once, passing classmaster.Action as the call type, and
        /// returns the procedure's output code and message with an empty list. The response is
        /// created before the try so that the catch can fill in this same instance.
        /// </summary>
        public BusinessLayer.LMSAPP.BO.ResponseClassMaster InsertUpdateDeleteClass(BusinessLayer.LMSAPP.BO.ClassMaster classmaster)
        {
            BusinessLayer.LMSAPP.BO.ResponseClassMaster objresponse = new BusinessLayer.LMSAPP.BO.ResponseClassMaster();
            try
            {
                Hashtable hst = new Hashtable();
                string conn = (string)((System.Collections.Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"];
                var da = new CommandExecutor(conn, true);

                // These are written to the caller's own object, so the caller sees both values
                // changed after the call.
                classmaster.LastModifiedOn = DateTime.Now;
                classmaster.LastModifiedBy = (long)classmaster.InsertedUserID;
                using (SqlConnection con = new SqlConnection(conn))
                {
                    SpParameters param = new SpParameters(RdbmsType.SqlServer);
                    // Lowercasing lets callers pass the action in any case; a null Action throws
                    // here and is reported through the catch with code "Error".
                    param.Add("@calltype", System.Data.DbType.String, classmaster.Action.ToLower(), System.Data.ParameterDirection.Input);
                    param.Add("@classid", System.Data.DbType.Int32, classmaster.ClassId, System.Data.ParameterDirection.Input);
                    param.Add("@securityAmount", DbType.Decimal, classmaster.SecurityAmount, ParameterDirection.Input);
                    param.Add("@classname", System.Data.DbType.String, classmaster.ClassName, System.Data.ParameterDirection.Input);
                    param.Add("@normalIssueLimit", DbType.Int32, classmaster.NormalIssueLimit, ParameterDirection.Input);
                    param.Add("@bookBankIssueLimit", DbType.Int32, classmaster.BookBankIssueLimit, ParameterDirection.Input);
                    param.Add("@loggedinuser", DbType.Int64, classmaster.InsertedUserID, ParameterDirection.Input);
                    param.Add("@rcode", System.Data.DbType.AnsiString, System.Data.DbType.Int32, System.Data.ParameterDirection.Output);
                    param.Add("@rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                    da.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "usp_InsertUpdateDeleteClass", param);
                    string code = Convert.ToString(param.GetOutputParamValue("@rcode"));
                    string message = Convert.ToString(param.GetOutputParamValue("@rmessage"));
                    // On success the response carries an empty list rather than null, so callers
                    // can iterate it without a null check.
                    var objClassList = new List<BusinessLayer.LMSAPP.BO.ClassMaster>();
                    objresponse = new BusinessLayer.LMSAPP.BO.ResponseClassMaster();
                    objresponse.responseCode = code;
                    objresponse.responseMessage = message;
                    objresponse.responseObject = objClassList;
                    con.Close();
                }
            }

            catch (Exception ex)
            {
                objresponse.responseCode = "Error";
                objresponse.responseMessage = ex.Message;
                // This matches SQL Server's unique-constraint violation text, so a duplicate write
                // gets a fixed duplicate-record message instead of the raw database text; every
                // other exception keeps its own message.
                if (ex.Message.Contains("Violation of UNIQUE KEY"))
                {
                    objresponse.responseMessage = "Duplicate value is not allowed in book ISBN No. and Barcode, Please check for duplicate record.";
                }
            }
            return objresponse;
        }
    }
}
