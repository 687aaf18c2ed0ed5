/*
 * Loads staff login records for one branch and school code from SQL Server stored procedures and
 * wraps them in a response object for API callers. A single shared instance is exposed through a
 * lazily created static property. All three query methods take the same path. They read the
 * connection string from the application's "Setting" table and bind the branch and school code as
 * inputs, plus a category for the category-wise lookup, with a return code and message as outputs.
 * They run the procedure, then map each row of the first result table into a StaffDetailsBO and
 * copy the procedure's code, message and row count into the response. Any exception becomes a
 * response with code "0" and the exception text instead of propagating, and passwords are always
 * returned as empty strings.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using Newtonsoft.Json;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public class StaffDetails
    {
        /// <summary>
        /// Holds the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        static StaffDetails objectStaffDetails = null;
        public static StaffDetails _getInstance
        {
            get
            {
                // Created only on the first read; every later read returns the same object, so
                // instance members are shared by all callers.
                if (objectStaffDetails == null)
                {
                    objectStaffDetails = new StaffDetails();
                }
                return objectStaffDetails;
            }
        }

        public List<StaffDetailsBO> objStaffLoginRecord { get; set; }
        /// <summary>
        /// Runs [dbo].[StaffLoginDetails] for the argument's BranchId and SchoolCode. A null
        /// argument throws when BranchId is read, and that is caught below and reported as code
        /// "0".
        /// </summary>
        public ResponseStaffDetailsBO StaffLoginDetails(BO.StaffDetailsBO objStaffDetailsBO)
        {
            ResponseStaffDetailsBO objResponselogin = new ResponseStaffDetailsBO();
            try
            {

                // Needs a current request and an application entry "Setting" holding a Hashtable;
                // without either, a NullReferenceException is thrown here and handled by the
                // catch.
                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor objCmdExecutor = new CommandExecutor((string)settings["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableNames = { "Query1" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@BranchId", DbType.Int32, objStaffDetailsBO.BranchId, ParameterDirection.Input);
                objParam.Add("@SchoolCode", DbType.String, objStaffDetailsBO.SchoolCode, ParameterDirection.Input);
                // The output parameters are seeded with 0 and an empty string; the values read
                // back after the call come from the procedure.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StaffLoginDetails]", ds, tableNames, objParam);

                // Read only after ExecuteDataSet returns; Convert.ToString turns a numeric code
                // such as 1 into "1", since the response carries the code as a string.
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                
                List<StaffDetailsBO> objStaffLoginRecord = new List<StaffDetailsBO>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Only the first result table is read, and it is found by index, so the
                        // name in tableNames plays no part in this lookup.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull value, so one null BranchId,
                            // StaffId, DesignationId or IsActive sends the whole call to the catch
                            // with no partial list. Convert.ToString turns DBNull into an empty
                            // string, and Password is set to an empty string rather than read from
                            // the row.
                            objStaffLoginRecord.Add(new StaffDetailsBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Password = string.Empty,
                                IsActive = Convert.ToInt32(dr["IsActive"])
                            });
                        }
                        objResponselogin.responseObject = objStaffLoginRecord;
                        objResponselogin.responseCode = responseCode;
                        // RecordCount matches the number of rows mapped: three rows give a
                        // three-item list and RecordCount 3, and zero rows still set an empty list
                        // and the procedure's code.
                        objResponselogin.RecordCount = ds.Tables[0].Rows.Count;
                        objResponselogin.responseMessage = responseMessage;

                    }
                    else
                    {
                        // With no result table, only the message and a zero count are set;
                        // responseCode and responseObject keep whatever a new response object
                        // starts with.
                        objResponselogin.responseMessage = responseMessage;
                        objResponselogin.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from missing settings to a bad cast during mapping, reports code
                // "0" with the exception text in place of the procedure's message.
                objResponselogin.responseCode = "0";
                objResponselogin.RecordCount = 0;
                objResponselogin.responseMessage = ex.Message;
            }
            return objResponselogin;
        }


        /// <summary>
        /// Follows the same steps as StaffLoginDetails but runs [dbo].[PendingLoginstaffDetails];
        /// inputs, outputs, row mapping and error handling are identical.
        /// </summary>
        public ResponseStaffDetailsBO StaffPendingLoginDetils(BO.StaffDetailsBO objStaffDetailsBO)
        {
            ResponseStaffDetailsBO objResponselogin = new ResponseStaffDetailsBO();
            try
            {

                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor objCmdExecutor = new CommandExecutor((string)settings["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableNames = { "Query2" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@BranchId", DbType.Int32, objStaffDetailsBO.BranchId, ParameterDirection.Input);
                objParam.Add("@SchoolCode", DbType.String, objStaffDetailsBO.SchoolCode, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[PendingLoginstaffDetails]", ds, tableNames, objParam);

                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));


                List<StaffDetailsBO> objStaffLoginRecord = new List<StaffDetailsBO>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Same column rules as the first method: integer columns must be non-null
                        // or the call fails as a whole.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffLoginRecord.Add(new StaffDetailsBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Password = string.Empty,
                                IsActive = Convert.ToInt32(dr["IsActive"])
                            });
                        }
                        objResponselogin.responseObject = objStaffLoginRecord;
                        objResponselogin.responseCode = responseCode;
                        // The count comes from the table's rows, so it always equals the length of
                        // the list just built.
                        objResponselogin.RecordCount = ds.Tables[0].Rows.Count;
                        objResponselogin.responseMessage = responseMessage;

                    }
                    else
                    {
                        // No result table leaves the code and list unset and reports zero records
                        // with the procedure's message.
                        objResponselogin.responseMessage = responseMessage;
                        objResponselogin.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions are turned into code "0" plus the exception message, the same as in
                // the other two methods.
                objResponselogin.responseCode = "0";
                objResponselogin.RecordCount = 0;
                objResponselogin.responseMessage = ex.Message;
            }
            return objResponselogin;
        }

        public ResponseStaffDetailsBO GetStaffCategoryWiseLoginDetail(BO.StaffDetailsBO objStaffDetailsBO)
        {
            ResponseStaffDetailsBO objResponselogin = new ResponseStaffDetailsBO();
            try
            {

                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor objCmdExecutor = new CommandExecutor((string)settings["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableNames = { "Query2" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@BranchId", DbType.Int32, objStaffDetailsBO.BranchId, ParameterDirection.Input);
                objParam.Add("@SchoolCode", DbType.String, objStaffDetailsBO.SchoolCode, ParameterDirection.Input);
                objParam.Add("@Category", DbType.String, objStaffDetailsBO.Category, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StaffCategoryewiseLoginDetails]", ds, tableNames, objParam);
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));
                List<StaffDetailsBO> objStaffLoginRecord = new List<StaffDetailsBO>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Null rules match the other mappings; the two access fields are read
                            // as strings, so a DBNull there becomes an empty string instead of
                            // failing.
                            objStaffLoginRecord.Add(new StaffDetailsBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Password = string.Empty,
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                AppAccess = Convert.ToString(dr["AppAccess"]),
                                AppAccessType = Convert.ToString(dr["AppAccessType"])
                            });
                        }
                        // The list, the procedure's code, the row count and the message are set
                        // together, only when a result table exists.
                        objResponselogin.responseObject = objStaffLoginRecord;
                        objResponselogin.responseCode = responseCode;
                        objResponselogin.RecordCount = ds.Tables[0].Rows.Count;
                        objResponselogin.responseMessage = responseMessage;

                    }
                    else
                    {
                        // No result table means only the message and a zero count are filled in.
                        objResponselogin.responseMessage = responseMessage;
                        objResponselogin.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // A caught exception reports code "0" and zero records, with the exception text as
                // the message.
                objResponselogin.responseCode = "0";
                objResponselogin.RecordCount = 0;
                objResponselogin.responseMessage = ex.Message;
            }
            return objResponselogin;
        }
    }
}
