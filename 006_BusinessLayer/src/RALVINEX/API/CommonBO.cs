/*
 * Loads branch, class and section lists for API callers by running SQL Server stored procedures
 * and mapping the returned rows into response objects. Every method reads the connection string
 * from the "Setting" Hashtable held in HttpContext.Current.Application, so each call must run
 * inside an ASP.NET request where that entry has been set. Each call builds its own
 * CommandExecutor and SpParameters, runs one procedure, copies the rows into a new list, and wraps
 * that list in a response whose responseCode and responseMessage report success, an empty result
 * or an error. Exceptions are caught inside each method and turned into an error response, so
 * callers should check responseCode rather than catch anything.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class CommonBO
    {
        static CommonBO commonBO;

        /// <summary>
        /// Creates the shared instance on first access and returns that same instance afterwards;
        /// the methods build all their database objects per call.
        /// </summary>
        public static CommonBO _getInstance
        {
            get
            {
                if (commonBO == null)
                {
                    commonBO = new CommonBO();
                }
                return commonBO;
            }
        }

       List<BranchMaster> objBranchList { get; set; }

        /// <summary>
        /// Takes no input and runs RALVINEX.GetBranchNameandBranchId with an empty parameter set.
        /// On success responseCode is "2" even when nothing was found, and responseObject is then
        /// an empty list. On an exception responseCode is "0" and responseMessage carries the
        /// exception text.
        /// </summary>
        public ResponseBranch GetBranchList()
        {
            ResponseBranch objResponseBranch = new ResponseBranch();

            try
            {
                Hashtable hashTable = new Hashtable();
                // If the "Setting" entry is missing, the cast yields null and the following
                // indexer throws NullReferenceException, which the catch turns into responseCode
                // "0".
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor database = new CommandExecutor((string)hashTable["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The array names the table that ExecuteDataSet fills; the code reads it by
                // position as Tables[0], not by this name.
                string[] tableName = { "Branch Master" };
                SpParameters spam = new SpParameters(RdbmsType.SqlServer);
                database.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetBranchNameandBranchId", ds, tableName, spam);
                List<BranchMaster> objBranchList = new List<BranchMaster>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        if (ds.Tables[0] != null)
                        {
                            foreach (DataRow item in ds.Tables[0].Rows)
                            {
                                // Convert.ToString turns a DBNull BranchName into an empty string,
                                // but a DBNull BranchId makes Convert.ToInt32 throw, which sends
                                // the whole call into the catch.
                                objBranchList.Add(new BranchMaster
                                {
                                    branchName = Convert.ToString(item["BranchName"]),
                                    branchId = Convert.ToInt32(item["BranchId"]),
                                });
                                
                            }
                            // RecordCount matches the number of list entries, for example 3 rows
                            // give 3 BranchMaster items and RecordCount 3.
                            objResponseBranch.RecordCount = ds.Tables[0].Rows.Count;
                        }
                        else
                        {
                            objResponseBranch.responseMessage = "Empty Record";
                            objResponseBranch.RecordCount = 0;
                        }
                    }
                    else
                    {
                        objResponseBranch.responseMessage = "Database exception";
                        objResponseBranch.RecordCount = 0;
                    }
                }
                // Set after all the checks, so the "Empty Record" and "Database exception" cases
                // also return "2" together with an empty list.
                objResponseBranch.responseCode = "2";
                objResponseBranch.responseObject = objBranchList;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // On this path responseObject and RecordCount are not assigned, so any rows mapped
                // before the failure are dropped.
                objResponseBranch.responseCode = "0";
                objResponseBranch.responseMessage = ex.Message;
            }
            return objResponseBranch;
        }

    
        List<ClassEntities> objClassList { get; set; }

        public ResponseClassEntities GetClassListBranchWise(ClassEntities objectClassEntities)
        {
            DataTable dt = new DataTable();
            ResponseClassEntities objResponseClassEntities = new ResponseClassEntities();

            try
            {
                Hashtable hashTable = new Hashtable();
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor database = new CommandExecutor((string)hashTable["ConnectionString"], true);

                SpParameters spam = new SpParameters(RdbmsType.SqlServer);

                spam.AddSQL("@BranchId", SqlDbType.Int, objectClassEntities.BranchId, ParameterDirection.Input);

                // If the call returned null, the Rows access below would throw and end in the
                // catch.
                dt = database.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.GetAllClassbyBranchId", spam);
                if (dt.Rows.Count > 0)
                {
                    // The list is created only when rows exist, so an empty result never carries a
                    // list in responseObject.
                    List<ClassEntities> objClassList = new List<ClassEntities>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        objClassList.Add(new ClassEntities
                        {
                            ClassId = Convert.ToInt32(dr["classId"].ToString()),
                            ClassName = dr["className"].ToString(),
                            
                        });


                    }
                    objResponseClassEntities.responseMessage = "Class Record show";
                    objResponseClassEntities.responseCode = "1";
                    objResponseClassEntities.responseObject = objClassList;
                }
                else
                {


                    objResponseClassEntities.responseMessage = "Class Record Not Exist";
                }



            }
            catch (Exception ex)
            {
                objResponseClassEntities.responseMessage = ex.Message;
                objResponseClassEntities.responseCode = "0";
            }
            return objResponseClassEntities;
        }

        List<SectionMaster> objSectionList { get; set; }

        public ResponseSectionMaster GetSectionList(SectionMaster objectSectionMaster)
        {
            DataTable dt = new DataTable();
            ResponseSectionMaster objResponseBranch = new ResponseSectionMaster();

            try
            {
                Hashtable hashTable = new Hashtable();
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor database = new CommandExecutor((string)hashTable["ConnectionString"], true);

                SpParameters spam = new SpParameters(RdbmsType.SqlServer);
                spam.AddSQL("@ClassId", SqlDbType.Int, objectSectionMaster.ClassId, ParameterDirection.Input);
                dt = database.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.prGetSectionByClassIdCommon", spam);
                if (dt.Rows.Count > 0)
                {
                    List<SectionMaster> objSectionList = new List<SectionMaster>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        objSectionList.Add(new SectionMaster
                        {
                            SectionId = Convert.ToInt32(dr["SectionId"].ToString()),
                            SectionName = dr["SectionName"].ToString(),
                            
                        });

                      
                    }
                    objResponseBranch.responseMessage = "Show Section";
                    objResponseBranch.responseCode = "2";
                    // RecordCount is the raw row count, for example 4 section rows give 4.
                    objResponseBranch.RecordCount = dt.Rows.Count;
                    objResponseBranch.responseObject = objSectionList;
                }
                else
                {
                    objResponseBranch.responseMessage = "Section not exist";
                    objResponseBranch.responseCode = "2";
                    // Always 0 here, because this branch runs only when the table has no rows.
                    objResponseBranch.RecordCount = dt.Rows.Count;
                }
            }
            catch (Exception)
            {
                // Unlike the other methods, this one discards the exception text and returns the
                // fixed message "F" with code "-1".
                objResponseBranch.responseMessage = "F";
                objResponseBranch.responseCode = "-1";
            }
            return objResponseBranch;
        }

        public ResponseClassEntities GetClassListSchoolWise(ClassEntities objectClassEntities)
        {
            DataTable dt = new DataTable();
            ResponseClassEntities objResponseClassEntities = new ResponseClassEntities();

            try
            {
                Hashtable hashTable = new Hashtable();
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor database = new CommandExecutor((string)hashTable["ConnectionString"], true);

                SpParameters spam = new SpParameters(RdbmsType.SqlServer);

                spam.AddSQL("@BranchId", SqlDbType.Int, objectClassEntities.BranchId, ParameterDirection.Input);

                // The bracketed schema and procedure name is passed as text to the stored
                // procedure call, like the unbracketed names in the other methods.
                dt = database.ExecuteDataTable(CommandType.StoredProcedure, "[RALVINEX].[GetAllClassbySchoolId]", spam);

                if (dt.Rows.Count > 0)
                {
                    List<ClassEntities> objClassList = new List<ClassEntities>();
                    foreach (DataRow dr in dt.Rows)
                    {

                        objClassList.Add(new ClassEntities
                        {
                            ClassId = Convert.ToInt32(dr["classId"].ToString()),
                            ClassName = dr["className"].ToString(),

                        });


                    }

                    objResponseClassEntities.responseMessage = "Class Record show";
                    objResponseClassEntities.responseCode = "1";
                    objResponseClassEntities.responseObject = objClassList;
                }
                else
                {
                    objResponseClassEntities.responseMessage = "Class Record Not Exist";
                }
            }
            catch (Exception ex)
            {
                objResponseClassEntities.responseMessage = ex.Message;
                objResponseClassEntities.responseCode = "0";
            }
            return objResponseClassEntities;
        }
        /// <summary>
        /// Same parameter, mapping and response codes as GetClassListBranchWise, but it reads from
        /// the GetAllClassJalritor procedure.
        /// </summary>
        public ResponseClassEntities GetClassListBranchWiseHoly(ClassEntities objectClassEntities)
        {
            DataTable dt = new DataTable();
            ResponseClassEntities objResponseClassEntities = new ResponseClassEntities();

            try
            {
                Hashtable hashTable = new Hashtable();
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor database = new CommandExecutor((string)hashTable["ConnectionString"], true);

                SpParameters spam = new SpParameters(RdbmsType.SqlServer);

                spam.AddSQL("@BranchId", SqlDbType.Int, objectClassEntities.BranchId, ParameterDirection.Input);

                dt = database.ExecuteDataTable(CommandType.StoredProcedure, "[RALVINEX].[GetAllClassJalritor]", spam);
                if (dt.Rows.Count > 0)
                {
                    // As in the other class methods, the list exists only when rows came back.
                    List<ClassEntities> objClassList = new List<ClassEntities>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        objClassList.Add(new ClassEntities
                        {
                            ClassId = Convert.ToInt32(dr["classId"].ToString()),
                            ClassName = dr["className"].ToString(),

                        });


                    }
                    objResponseClassEntities.responseMessage = "Class Record show";
                    objResponseClassEntities.responseCode = "1";
                    objResponseClassEntities.responseObject = objClassList;
                }
                else
                {


                    objResponseClassEntities.responseMessage = "Class Record Not Exist";
                }



            }
            catch (Exception ex)
            {
                objResponseClassEntities.responseMessage = ex.Message;
                objResponseClassEntities.responseCode = "0";
            }
            return objResponseClassEntities;
        }

        public ResponseClassEntities GetClassListBranchOrderByWise(ClassEntities objectClassEntities)
        {
            DataTable dt = new DataTable();
            ResponseClassEntities objResponseClassEntities = new ResponseClassEntities();

            try
            {
                Hashtable hashTable = new Hashtable();
                hashTable = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor database = new CommandExecutor((string)hashTable["ConnectionString"], true);

                SpParameters spam = new SpParameters(RdbmsType.SqlServer);

                spam.AddSQL("@BranchId", SqlDbType.Int, objectClassEntities.BranchId, ParameterDirection.Input);

                dt = database.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.GetAllClassbyBranchIdOrderby", spam);
                if (dt.Rows.Count > 0)
                {
                    List<ClassEntities> objClassList = new List<ClassEntities>();
                    foreach (DataRow dr in dt.Rows)
                    {
                        objClassList.Add(new ClassEntities
                        {
                            ClassId = Convert.ToInt32(dr["classId"].ToString()),
                            ClassName = dr["className"].ToString(),
                            BranchId = Convert.ToInt32(dr["BranchId"].ToString())
                        });


                    }
                    objResponseClassEntities.responseMessage = "Class Record show";
                    objResponseClassEntities.responseCode = "1";
                    objResponseClassEntities.responseObject = objClassList;
                }
                else
                {


                    // As in the other class lookups, an empty result sets only this message and
                    // leaves responseCode unassigned.
                    objResponseClassEntities.responseMessage = "Class Record Not Exist";
                }
            }
            catch (Exception ex)
            {
                objResponseClassEntities.responseMessage = ex.Message;
                objResponseClassEntities.responseCode = "0";
            }
            return objResponseClassEntities;
        }


    }
}
