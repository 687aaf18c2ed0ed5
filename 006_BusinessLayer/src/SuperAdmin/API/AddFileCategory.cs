/*
 * Saves, updates, lists or changes the status of file categories through one stored procedure. The
 * request's Action text decides which parameters are sent, and the procedure's first result table
 * is mapped back into the response. A shared instance is created on first use and reached through
 * _getInstance, and SaveUpdateGetFileCategory does all the work. Each call builds its own
 * parameters, executor and result list, and reads the connection string from the application-wide
 * Setting table. Any exception is caught and returned as code 0 with the exception message.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Diagnostics;
using System.Web;
using System.Collections;
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System.Data;
using Newtonsoft.Json;


namespace BusinessLayer.SuperAdmin.API
{
   public class AddFileCategory
    {
        #region Create Singleton instance variable
        private static AddFileCategory addFileCategory = null;
        #endregion
        #region Set the instance for the BO
        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static AddFileCategory _getInstance
        {
            get
            {
                if (addFileCategory == null)
                {
                    addFileCategory = new AddFileCategory();
                }
                return addFileCategory;
            }
        }
        #endregion
        /// <summary>
        /// Public state on the shared instance; each call builds its own local list instead.
        /// </summary>
        public List<FileCategoryList> objFileCategoryList { get; set; }
        public ResponseAddFileCategoryBO SaveUpdateGetFileCategory(AddFileCategoryBO objAddFileCategoryBO)
        {
            ResponseAddFileCategoryBO objResponse = new ResponseAddFileCategoryBO();
            try
            {
                DataSet dsSch = new DataSet();
                DataTable dt = new DataTable();
                Hashtable SpNames = new Hashtable();
                // Needs a current HTTP request whose application state holds the Setting table;
                // otherwise the exception is caught below and reported as code 0.
                var cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // This is the name given to the returned table, but the rows are read later by
                // index 0, not by this name.
                string[] tableNames = { "Student Master" };
                //sp parameter
                var spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", System.Data.DbType.String, objAddFileCategoryBO.Action, ParameterDirection.Input);
                // Sent for every Action, ahead of the branch-specific parameters.
                spParams.Add("@ipAddress", System.Data.DbType.String,CommonMethods.GetIPAddress(), ParameterDirection.Input);


                // These defaults remain when the request list is empty. For example, save with an
                // empty list sends an empty name and code and @IsActive 0.
                string CategoryName = "";
                string FileCategoryCode = "";
                string IsActive = "";
                int id = 0;

                if (objAddFileCategoryBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the values, so only the last entry is sent; with two
                    // entries, the second entry's name, code and status reach the procedure.
                    foreach (FileCategoryList objBO in objAddFileCategoryBO.fileCategoryList)
                    {
                        CategoryName = objBO.CategoryName;
                        FileCategoryCode = objBO.FileCategoryCode;
                        IsActive = objBO.IsActive;
                    }
                    // A new row has no id yet, so @Id goes as a database null.
                    spParams.Add("@Id", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FileCategoryCode", System.Data.DbType.String, FileCategoryCode, ParameterDirection.Input);
                    spParams.Add("@CategoryName", System.Data.DbType.String, CategoryName, ParameterDirection.Input);
                    spParams.Add("@CreateBy", System.Data.DbType.Int32, objAddFileCategoryBO.CreateBy, ParameterDirection.Input);
                    // Only the text "active", in any letter case, gives 1; an empty or other
                    // status gives 0, and a null status throws and ends in the catch.
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objAddFileCategoryBO.Action.ToLower() == "update")
                {
                    foreach (FileCategoryList objBO in objAddFileCategoryBO.fileCategoryList)
                    {
                        CategoryName = objBO.CategoryName;
                        FileCategoryCode = objBO.FileCategoryCode;
                        IsActive = objBO.IsActive;
                        id = objBO.Id;
                    }
                        // As in save, the id comes from the last list entry, or stays 0 for an
                        // empty list.
                        spParams.Add("@Id", System.Data.DbType.Int32, id, ParameterDirection.Input);
                    spParams.Add("@CategoryName", System.Data.DbType.String, CategoryName, ParameterDirection.Input);
                    spParams.Add("@FileCategoryCode", System.Data.DbType.String, FileCategoryCode, ParameterDirection.Input);
                    spParams.Add("@CreateBy", System.Data.DbType.Int32, objAddFileCategoryBO.CreateBy, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 0, ParameterDirection.Input);
                    }

                }
                else if (objAddFileCategoryBO.Action.ToLower() == "get")
                {
                    spParams.Add("@Id", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CategoryName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FileCategoryCode", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreateBy", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // This branch reads nothing from the list, so IsActive is still the empty
                    // string and @IsActive is always sent as 0.
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                else if (objAddFileCategoryBO.Action.ToLower() == "changestatus")
                {
                    // Only status and id are read here; name, code and creator go as database
                    // null.
                    foreach (FileCategoryList objBO in objAddFileCategoryBO.fileCategoryList)
                    {
                        IsActive = objBO.IsActive;
                        id = objBO.Id;
                    }
                    spParams.Add("@Id", System.Data.DbType.Int32, id, ParameterDirection.Input);
                    spParams.Add("@CategoryName", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@FileCategoryCode", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParams.Add("@CreateBy", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        spParams.Add("@IsActive", System.Data.DbType.Int32, 0, ParameterDirection.Input);
                    }
                }
                // The 0 and empty string only set starting values; the procedure's values are read
                // after the call through GetOutputParamValue.
                spParams.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetFileCategory", ds, tableNames, spParams);

                // Convert.ToString turns a null output into an empty string, so a missing code
                // arrives as "" rather than null.
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<FileCategoryList> objFileCategoryList = new List<FileCategoryList>();
                // ds was created above and is never null here. If the procedure returned no table,
                // Tables[0] throws and the catch returns code 0.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow DR in ds.Tables[0].Rows)
                        {
                            // A null text column becomes an empty string, but a null Id makes
                            // Convert.ToInt32 throw, and the catch then discards all rows.
                            objFileCategoryList.Add(new FileCategoryList()
                            {
                                CategoryName = Convert.ToString(DR["CategoryName"]),
                                FileCategoryCode = Convert.ToString(DR["FileCategoryCode"]),
                                IsActive = Convert.ToString(DR["IsActive"]),
                                Id = Convert.ToInt32(DR["Id"]),
                                CreateOn = Convert.ToString(DR["CreateOn"])
                            });
                        }
                        // All rows go into one AddFileCategoryBO inside a one-item list, so
                        // callers read responseObject[0].fileCategoryList. For example, three rows
                        // give RecordCount 3 and a single wrapper.
                        List<AddFileCategoryBO> lst = new List<AddFileCategoryBO>();
                        lst.Add(new AddFileCategoryBO() { fileCategoryList = objFileCategoryList });

                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lst;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message are replaced, so even a
                        // save that returns no rows reports code 0. responseObject stays unset.
                        objResponse.responseMessage = "Recorc not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Nothing is rethrown, and RecordCount and responseObject keep their defaults.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
