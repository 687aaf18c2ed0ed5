/*
 * Calls SQL Server stored procedures that read branch and school data and wraps each result in a
 * ResponseBranchDetailBO. Every public method follows the same path: read the connection string
 * from the application's "Setting" hashtable, bind input parameters plus the @Rcode and @Rmessage
 * outputs, fill a DataSet through CommandExecutor, then copy the output values into the response.
 * GetBranchDetail and BranchReportForSuperAdmin map rows of the first table into BranchRecordNew
 * objects. The report and school-detail methods instead serialize whole tables to JSON strings
 * with Newtonsoft.Json. A single lazily created instance is reached through _getInstance, and
 * exceptions become a response with code "0" and the exception message instead of reaching the
 * caller.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;


namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Each method builds its own connection, parameter set and DataSet, so the calls do not depend
    /// on one another and can be made in any order.
    /// </summary>
    public class BranchDetail
    {

        #region Singelton
        private static BranchDetail objectBranchDetail = null;
        /// <summary>
        /// Creates the instance on first access and returns that same one afterwards; the class
        /// declares no constructor, so the implicit public one still lets callers create separate
        /// instances.
        /// </summary>
        public static BranchDetail _getInstance
        {
            get
            {
                if (objectBranchDetail == null)
                {
                    objectBranchDetail = new BranchDetail();
                }
                return objectBranchDetail;
            }
        }
        #endregion

        /// <summary>
        /// Instance state on a shared singleton: concurrent calls overwrite each other's list. The
        /// methods that return rows fill a list local to each call instead.
        /// </summary>
        List<BranchRecordNew> objBranchRecord
        {
            get;
            set;
        }

        /// <summary>
        /// Loads one branch's profile by BranchId. Each row of the first result table is mapped
        /// column by column into a BranchRecordNew, and the records are placed in the
        /// BranchRecordNewList of a single BranchDetailBO, so callers read
        /// responseObject[0].BranchRecordNewList.
        /// </summary>
        public ResponseBranchDetailBO GetBranchDetail(BranchDetailBO objBranchDetailBO)
        {

            ResponseBranchDetailBO objResponseBranchDetailBO = new ResponseBranchDetailBO();

            try
            {
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                // Application["Setting"] must hold a Hashtable with a ConnectionString key, and
                // the code must run inside an HTTP request because HttpContext.Current is null
                // outside one; any of these missing makes the cast, lookup or ToString throw, and
                // the catch returns code "0" with the exception text.
                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                // The code reads the result back by index 0, not by this name.
                string[] tableList = new string[] { "BranchMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objBranchDetailBO.BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters; the 0 and empty string given here
                // are only initial values, and the real ones are read after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills dsResultList; the output parameter values are only available after this
                // call returns, which is why they are read below and not before.
                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetBranchDetail", dsResultList, tableList, spParameters);
                List<BranchRecordNew> objBranchRecord;

                #region Get Output Parameter
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is never null; a numeric code such as 1 arrives as the text "1".
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                #endregion

                objBranchRecord = new List<BranchRecordNew>();

                

                if (dsResultList != null)
                {
                    if (dsResultList.Tables.Count > 0)
                    {
                        // Each column goes through Convert.ToString, so a DBNull value becomes an
                        // empty string rather than failing.
                        foreach (DataRow row in dsResultList.Tables[0].Rows)
                        {
                            // These names fix the columns the procedure must return; a column
                            // missing from the result makes the row indexer throw
                            // ArgumentException, and the whole call then returns code "0" with no
                            // records.
                            objBranchRecord.Add(new BranchRecordNew
                            {
                                BranchName = Convert.ToString(row["BranchName"]),
                                BranchCode = Convert.ToString(row["BranchCode"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                CityName = Convert.ToString(row["CityName"]),
                                Pincode = Convert.ToString(row["Pincode"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                SocityName = Convert.ToString(row["SocityName"]),
                                AffilatedBy = Convert.ToString(row["AffilatedBy"]),
                                EmailId = Convert.ToString(row["EmailId"]),
                                WebsiteUrl = Convert.ToString(row["WebsiteUrl"]),
                                RegistrationNumber = Convert.ToString(row["RegistrationNumber"]),
                                WebURL = Convert.ToString(row["WebURL"]),
                                BranchLogo = Convert.ToString(row["BranchLogo"]),
                                LandlineNo = Convert.ToString(row["LandlineNo"]),
                                SchoolImg = Convert.ToString(row["SchoolImg"]),
                                Description = Convert.ToString(row["Description"])
                            });
                        }
                    }
                    // RecordCount is the first table's row count, so a BranchId with no match
                    // gives 0 and an empty BranchRecordNewList, while responseObject still holds
                    // one BranchDetailBO.
                    objResponseBranchDetailBO.RecordCount = dsResultList.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseBranchDetailBO.RecordCount = 0;
                }

                List<BranchDetailBO> objBranchDetailBOL = new List<BranchDetailBO>();
                // The list has exactly one element whatever the row count; the records themselves
                // sit in its BranchRecordNewList.
                objBranchDetailBOL.Add(new BranchDetailBO
                {
                    BranchRecordNewList = objBranchRecord
                    
                });
                // The procedure's code and message pass through unchanged and are not tested here,
                // so any rows returned are delivered alongside whatever code the procedure set.
                objResponseBranchDetailBO.responseCode = responseCode;
                objResponseBranchDetailBO.responseMessage = responseMessage;
                objResponseBranchDetailBO.responseObject = objBranchDetailBOL;
                return objResponseBranchDetailBO;

            }
            catch (Exception ex)
            {

                StackTrace trace = new StackTrace();

                // Any exception, such as a missing setting, a failed connection or an absent
                // column, ends here with code "0", the exception message and a null
                // responseObject.
                objResponseBranchDetailBO.responseCode = "0";
                objResponseBranchDetailBO.responseMessage = ex.Message;
                objResponseBranchDetailBO.responseObject = null;
                return objResponseBranchDetailBO;
            }




        }


        /// <summary>
        /// Returns per-branch usage figures. Only the two output parameters are bound, so nothing
        /// from objBranchDetailBO reaches the procedure; rows are mapped and wrapped exactly as in
        /// GetBranchDetail.
        /// </summary>
        public ResponseBranchDetailBO BranchReportForSuperAdmin(BranchDetailBO objBranchDetailBO)
        {

            ResponseBranchDetailBO objResponseBranchDetailBO = new ResponseBranchDetailBO();

            try
            {
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                string[] tableList = new string[] { "BranchMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "dbo.BranchReportForSuperAdmin", dsResultList, tableList, spParameters);
                List<BranchRecordNew> objBranchRecord;

                #region Get Output Parameter
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                #endregion

                objBranchRecord = new List<BranchRecordNew>();



                if (dsResultList != null)
                {
                    if (dsResultList.Tables.Count > 0)
                    {
                        // Counts and last-use values are kept as text through Convert.ToString,
                        // which formats with the current culture; a date column, for example,
                        // comes out in the server thread's date format. Properties of
                        // BranchRecordNew not set here keep their defaults, so the same type
                        // carries profile data or usage data depending on which method filled it.
                        foreach (DataRow row in dsResultList.Tables[0].Rows)
                        {
                            objBranchRecord.Add(new BranchRecordNew
                            {
                                BranchName = Convert.ToString(row["BranchName"]),
                                Strength = Convert.ToString(row["Strength"]),
                                UseReportCard = Convert.ToString(row["UseReportCard"]),
                                LibraryBoks = Convert.ToString(row["LibraryBoks"]),
                                InventoryStock = Convert.ToString(row["InventoryStock"]),
                                IncomeExpense = Convert.ToString(row["IncomeExpense"]),
                                Downloads = Convert.ToString(row["Downloads"]),
                                UniqueDonload = Convert.ToString(row["UniqueDonload"]),
                                OnlineClassCount = Convert.ToString(row["OnlineClassCount"]),
                                OnlineLastUse = Convert.ToString(row["OnlineLastUse"]),
                                MultiMediaCount = Convert.ToString(row["MultiMediaCount"]),
                                MultiLatUse = Convert.ToString(row["MultiLatUse"]),
                                CircularCount = Convert.ToString(row["CircularCount"]),
                                CircularLast = Convert.ToString(row["CircularLast"]),
                                HomeworkCount = Convert.ToString(row["HomeworkCount"]),
                                HomeworkLast = Convert.ToString(row["HomeworkLast"]),
                                FeeReceipt = Convert.ToString(row["FeeReceipt"]),
                                FeeLastUse = Convert.ToString(row["FeeLastUse"]),
                                BranchMasterId = Convert.ToString(row["BranchMasterId"])
                            });
                        }
                    }
                    // This equals the number of records mapped above.
                    objResponseBranchDetailBO.RecordCount = dsResultList.Tables[0].Rows.Count;
                }
                else
                {
                    objResponseBranchDetailBO.RecordCount = 0;
                }

                List<BranchDetailBO> objBranchDetailBOL = new List<BranchDetailBO>();
                objBranchDetailBOL.Add(new BranchDetailBO
                {
                    BranchRecordNewList = objBranchRecord

                });
                objResponseBranchDetailBO.responseCode = responseCode;
                objResponseBranchDetailBO.responseMessage = responseMessage;
                objResponseBranchDetailBO.responseObject = objBranchDetailBOL;
                return objResponseBranchDetailBO;

            }
            catch (Exception ex)
            {

                StackTrace trace = new StackTrace();

                // Same error shape as GetBranchDetail: code "0", the exception message and a null
                // responseObject.
                objResponseBranchDetailBO.responseCode = "0";
                objResponseBranchDetailBO.responseMessage = ex.Message;
                objResponseBranchDetailBO.responseObject = null;
                return objResponseBranchDetailBO;
            }




        }




        /// <summary>
        /// Filters the report by Session and Status and returns the first table as one JSON string
        /// in dtasstring instead of typed records, so columns the procedure adds reach the caller
        /// without mapping code. JsonConvert writes a DataTable as an array with one object per
        /// row, keyed by column name.
        /// </summary>
        public ResponseBranchDetailBO BranchReportForSuperAdminNew(BranchDetailBO objBranchDetailBO)
        {
            ResponseBranchDetailBO objResponseBranchDetailBO = new ResponseBranchDetailBO();
            try
            {
                String jsonString = string.Empty;
                DataSet dt = new DataSet();
                DataTable dtbl = new DataTable();
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                string[] tableList = new string[] { "School List" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Session", DbType.String, objBranchDetailBO.Session, ParameterDirection.Input);
                spParameters.Add("@Status", DbType.Int32, objBranchDetailBO.Status, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[BranchReportForSuperAdminNew]", dsResultList, tableList, spParameters);

                #region Get Output Parameter
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                #endregion

                objBranchRecord = new List<BranchRecordNew>();
                if (dsResultList != null)
                {
                    // Tables[0] is read without checking Tables.Count; if the procedure returns no
                    // result set the indexer throws and the catch sets code "0".
                    int count = dsResultList.Tables[0].Rows.Count;
                    // With zero rows jsonString stays an empty string rather than becoming "[]",
                    // so callers must treat an empty dtasstring as no data.
                    if (count > 0)
                    {
                        // The JSON field names are the procedure's column names, so renaming a
                        // column changes what callers receive.
                        jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(dsResultList.Tables[0]);
                    }
                    // Whenever the try block completes, the response carries exactly one
                    // BranchDetailBO, even when there are no rows.
                    List<BranchDetailBO> objBranchDetailBOL = new List<BranchDetailBO>();
                    objBranchDetailBOL.Add(new BranchDetailBO
                    {
                        dtasstring = jsonString

                    });
                    objResponseBranchDetailBO.responseCode = responseCode;
                    objResponseBranchDetailBO.responseMessage = responseMessage;
                    objResponseBranchDetailBO.RecordCount = dsResultList.Tables[0].Rows.Count;
                    objResponseBranchDetailBO.responseObject = objBranchDetailBOL;
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Only code and message are set here; responseObject and RecordCount keep the
                // values the new response object started with, because the try block assigns them
                // only at its end.
                objResponseBranchDetailBO.responseCode = "0";
                objResponseBranchDetailBO.responseMessage = ex.Message;
            }

            // This single return serves both the success path and the error path.
            return objResponseBranchDetailBO;

        }


        public ResponseBranchDetailBO BranchReportForSuperAdminNotuse(BranchDetailBO objBranchDetailBO)
        {
            ResponseBranchDetailBO objResponseBranchDetailBO = new ResponseBranchDetailBO();
            try
            {
                String jsonString = string.Empty;
                DataSet dt = new DataSet();
                DataTable dtbl = new DataTable();
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                string[] tableList = new string[] { "School List" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objBranchDetailBO.Action, ParameterDirection.Input);
                spParameters.Add("@Session", DbType.String, objBranchDetailBO.Session, ParameterDirection.Input);
                spParameters.Add("@Status", DbType.Int32, objBranchDetailBO.Status, ParameterDirection.Input);
                // Date must arrive as dd-MM-yyyy and is re-sent as yyyy-MM-dd, so day 07 of month
                // 03 written "07-03-yyyy" goes out as "yyyy-03-07". Any other layout makes
                // ParseExact throw FormatException, which the catch returns as code "0". A null or
                // empty Date sends DBNull, so the procedure receives SQL NULL.
                if (!string.IsNullOrEmpty(objBranchDetailBO.Date))
                {
                    DateTime result = DateTime.ParseExact(objBranchDetailBO.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@Date", DbType.String, result.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[BranchReportForSuperAdminNotuse]", dsResultList, tableList, spParameters);

                #region Get Output Parameter
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                #endregion

                objBranchRecord = new List<BranchRecordNew>();
                if (dsResultList != null)
                {
                    int count = dsResultList.Tables[0].Rows.Count;
                    // As in the other JSON reports, no rows leaves dtasstring empty.
                    if (count > 0)
                    {
                        jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(dsResultList.Tables[0]);
                    }
                    List<BranchDetailBO> objBranchDetailBOL = new List<BranchDetailBO>();
                    objBranchDetailBOL.Add(new BranchDetailBO
                    {
                        dtasstring = jsonString

                    });
                    objResponseBranchDetailBO.responseCode = responseCode;
                    objResponseBranchDetailBO.responseMessage = responseMessage;
                    objResponseBranchDetailBO.RecordCount = dsResultList.Tables[0].Rows.Count;
                    objResponseBranchDetailBO.responseObject = objBranchDetailBOL;
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponseBranchDetailBO.responseCode = "0";
                objResponseBranchDetailBO.responseMessage = ex.Message;
            }

            return objResponseBranchDetailBO;

        }



        /// <summary>
        /// Expects two result sets for the given Session. The first is serialized into dtasstring
        /// and the second into dtasstring2, and RecordCount reflects only the first table.
        /// </summary>
        public ResponseBranchDetailBO GetSchoolDetailCount(BranchDetailBO objBranchDetailBO)
        {
            ResponseBranchDetailBO objResponseBranchDetailBO = new ResponseBranchDetailBO();
            try
            {
                String jsonString = string.Empty;
                String jsonString2 = string.Empty;
                DataSet dt = new DataSet();
                DataTable dtbl = new DataTable();
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                // The names line up with the result sets by position, and the code reads them back
                // as Tables[0] and Tables[1].
                string[] tableList = new string[] { "Branch List", "School List" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Session", DbType.String, objBranchDetailBO.Session, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getSchoolDetailCount]", dsResultList, tableList, spParameters);

                #region Get Output Parameter
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                #endregion

                objBranchRecord = new List<BranchRecordNew>();
                if (dsResultList != null)
                {
                    int count = dsResultList.Tables[0].Rows.Count;
                    if (count > 0)
                    {
                        jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(dsResultList.Tables[0]);
                    }
                    if (count > 0)
                    {
                        // Tables[1] throws if the procedure returns only one result set, and the
                        // call then ends in the catch with code "0".
                        jsonString2 = Newtonsoft.Json.JsonConvert.SerializeObject(dsResultList.Tables[1]);
                    }
                    List<BranchDetailBO> objBranchDetailBOL = new List<BranchDetailBO>();
                    objBranchDetailBOL.Add(new BranchDetailBO
                    {
                        dtasstring = jsonString,
                        dtasstring2 = jsonString2

                    });
                    objResponseBranchDetailBO.responseCode = responseCode;
                    objResponseBranchDetailBO.responseMessage = responseMessage;
                    // RecordCount ignores the second table, so a caller that needs its size must
                    // count the array in dtasstring2.
                    objResponseBranchDetailBO.RecordCount = dsResultList.Tables[0].Rows.Count;
                    objResponseBranchDetailBO.responseObject = objBranchDetailBOL;
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponseBranchDetailBO.responseCode = "0";
                objResponseBranchDetailBO.responseMessage = ex.Message;
            }

            return objResponseBranchDetailBO;

        }


        /// <summary>
        /// Lists schools for an Action and Session as one JSON string in dtasstring, with the same
        /// flow and empty-result rule as BranchReportForSuperAdminNew.
        /// </summary>
        public ResponseBranchDetailBO GetSchoolDetailList(BranchDetailBO objBranchDetailBO)
        {
            ResponseBranchDetailBO objResponseBranchDetailBO = new ResponseBranchDetailBO();
            try
            {
                String jsonString = string.Empty;
                DataSet dt = new DataSet();
                DataTable dtbl = new DataTable();
                Hashtable htConnectionString = new Hashtable();
                CommandExecutor cmdObj;

                string strConnectionString = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                cmdObj = new CommandExecutor(strConnectionString, true);
                DataSet dsResultList = new DataSet();
                string[] tableList = new string[] { "School List" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objBranchDetailBO.Action, ParameterDirection.Input);
                spParameters.Add("@Session", DbType.String, objBranchDetailBO.Session, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdObj.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getSchoolDetailList]", dsResultList, tableList, spParameters);

                #region Get Output Parameter
                var responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                #endregion

                objBranchRecord = new List<BranchRecordNew>();
                if (dsResultList != null)
                {
                    int count = dsResultList.Tables[0].Rows.Count;
                    if (count > 0)
                    {
                        jsonString = Newtonsoft.Json.JsonConvert.SerializeObject(dsResultList.Tables[0]);
                    }
                    List<BranchDetailBO> objBranchDetailBOL = new List<BranchDetailBO>();
                    objBranchDetailBOL.Add(new BranchDetailBO
                    {
                        dtasstring = jsonString

                    });
                    objResponseBranchDetailBO.responseCode = responseCode;
                    objResponseBranchDetailBO.responseMessage = responseMessage;
                    // This is the same row count that decided whether jsonString was filled, so a
                    // RecordCount of 0 always comes with an empty dtasstring.
                    objResponseBranchDetailBO.RecordCount = dsResultList.Tables[0].Rows.Count;
                    objResponseBranchDetailBO.responseObject = objBranchDetailBOL;
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // The error path sets code "0" and the exception message and leaves the other
                // response fields unset.
                objResponseBranchDetailBO.responseCode = "0";
                objResponseBranchDetailBO.responseMessage = ex.Message;
            }

            return objResponseBranchDetailBO;

        }

    }
}
