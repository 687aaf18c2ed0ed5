/*
 * Reads file categories and saves, deletes and reads per-category schedule times through SQL
 * Server stored procedures. Each public method gets the connection string from the "Setting"
 * hashtable in the ASP.NET application state, builds parameters, runs one procedure and maps the
 * returned rows into a ResponseFileCategoryBO. The three schedule methods work the same way. After
 * the procedure runs they read the output parameters @Rcode and @Rmessage. A code of "0" is
 * reported as "File Category Not Exist". Otherwise the rows of the first result table become
 * ScheduleTimeList items, wrapped in one FileCategoryBO. Every method catches exceptions and
 * returns the message with responseCode "0" instead of throwing, and none of them reads or writes
 * instance fields.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using dal;
using BusinessLayer.CommonClass;

namespace BusinessLayer.RALVINEX.API
{
    public class FileCategory
    {
        /// <summary>
        /// Holds the shared instance that _getInstance creates on its first read and returns on
        /// every later read.
        /// </summary>
        private static FileCategory filecategory;
        public static FileCategory _getInstance
        {
            get
            {
                if (filecategory == null)
                {
                    filecategory = new FileCategory();
                }
                return filecategory;
            }
        }

        /// <summary>
        /// The list calls build their own local lists, so this does not hold rows from any
        /// call.
        /// </summary>
        private List<FileCategoryBO> objCategoryList { get; set; }
        private List<ScheduleTimeList> objScheduleTimeList { get; set; }
        /// <summary>
        /// Lists the categories of one branch; BranchId is the only input it reads. In all four
        /// methods the parameter named objCategoryList hides the private property of the same name,
        /// so every use inside refers to the argument.
        /// </summary>
        public ResponseFileCategoryBO GetFileCategoryList(FileCategoryBO objCategoryList)
        {
            DataTable Dt = new DataTable();
            ResponseFileCategoryBO result = new ResponseFileCategoryBO();

            try
            {
                // Depends on the application state holding a Hashtable under "Setting" with a
                // "ConnectionString" entry. Outside a web request, HttpContext.Current is null,
                // and the resulting exception ends up in the catch block below.
                Hashtable ht = (Hashtable)HttpContext.Current.Application["Setting"];
                var cmdExecutor = new CommandExecutor((string)ht["ConnectionString"], true);
                var spParameters = new SpParameters(RdbmsType.SqlServer);
                // This method adds its parameter with AddSQL and a SqlDbType, while the schedule
                // methods use Add with a DbType.
                spParameters.AddSQL("@BranchId", SqlDbType.Int, objCategoryList.BranchId, ParameterDirection.Input);

                Dt = cmdExecutor.ExecuteDataTable(CommandType.StoredProcedure, "RALVINEX.Proc_GetFileCategory", spParameters);


                // An empty result is still treated as success (code "1"), but responseObject stays
                // unset, so callers must check RecordCount before reading it.
                if (Dt.Rows.Count > 0)
                {
                    List<FileCategoryBO> categoryList = new List<FileCategoryBO>();
                    foreach (DataRow Dr in Dt.Rows)
                    {

                        // Id goes through ToString before conversion, so a DBNull Id becomes ""
                        // and Convert.ToInt32 throws FormatException. That fails the whole call
                        // through the catch, and the rows mapped so far are lost.
                        categoryList.Add(new FileCategoryBO()
                        {
                            FileId = Convert.ToInt32(Dr["Id"].ToString()),
                            FileCategoryCode=Dr["FileCategoryCode"].ToString(),
                            CategoryName= Dr["CategoryName"].ToString(),

                        });
                        
                        
                    }

                    result.responseMessage = "File Category Record show";
                    result.responseCode = "1";
                    // RecordCount equals the number of rows read, which is also the number of list
                    // entries, because every row is mapped.
                    result.RecordCount = Dt.Rows.Count;
                    result.responseObject = categoryList;

                }
                else
                {
                    result.responseMessage = "File Category Not Exist";
                    result.responseCode = "1";
                    result.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // Any failure, including a missing setting or a bad column, gives code "0" with
                // the raw exception text as the message.
                result.responseMessage = ex.Message;
                result.responseCode = "0";
                result.RecordCount = 0;

            }

            return result;

        }
        

        /// <summary>
        /// Sends every schedule entry of the argument to SaveScheduleTime in one table-valued
        /// parameter with Action "Save". It returns whatever schedule rows the procedure gives back
        /// in its first result set.
        /// </summary>
        public ResponseFileCategoryBO SaveFileCategorySchedule(FileCategoryBO objCategoryList)
        {
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            // The columns are untyped, so they default to string. Their order is what the
            // table-valued parameter is matched on: the first carries FileCategoryCode values
            // under the name CategoryId, and the second carries the schedule time.
            dt.Columns.Add("CategoryId");
            dt.Columns.Add("ScheduleTime");


            ResponseFileCategoryBO result = new ResponseFileCategoryBO();

            try
            {
                Hashtable ht = (Hashtable)HttpContext.Current.Application["Setting"];
                var cmdExecutor = new CommandExecutor((string)ht["ConnectionString"], true);
                // Names the first table the procedure returns inside the DataSet; the code below
                // reads it by index 0.
                string[] tables = new string[] { "Schedule Master" };


                var spParameters = new SpParameters(RdbmsType.SqlServer);
                // A null scheduleTimeLists throws here and is reported through the catch with code
                // "0". An empty list sends an empty table.
                foreach(var item in objCategoryList.scheduleTimeLists)
                {
                    dt.Rows.Add(item.FileCategoryCode,item.CategoryScheduleTime);
                }

                
                // Structured marks the DataTable as a table-valued parameter, so all entries go to
                // the procedure in one call instead of one call per row.
                spParameters.AddSQL("@TimeList", SqlDbType.Structured, dt, ParameterDirection.Input);                
                spParameters.Add("@Action", DbType.String, "Save", ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objCategoryList.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objCategoryList.SchoolId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objCategoryList.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters start as "" and 0 and are only meaningful after ExecuteDataSet
                // returns.
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[SaveScheduleTime]",ds, tables, spParameters);
                var scheduleTimeList = new List<ScheduleTimeList>();
                // The Int16 output becomes a string, so an @Rcode of 1 becomes "1" and is compared
                // as text. A null or DBNull output becomes "" and, not being "0", takes the
                // success path.
                var RCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var RMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Only the exact string "0" counts as failure; any other code, including negative
                // ones, goes on to read rows.
                if (RCode != "0")
                {
                    if (ds != null)
                    {
                        // If the procedure returns no result set, Tables[0] throws and the catch
                        // reports it with code "0".
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                            // ActivationTime is read as a string into CategoryScheduleTime, so no
                            // time parsing or validation happens in this layer.
                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {

                                scheduleTimeList.Add(new ScheduleTimeList()
                                {

                                    Id = Convert.ToInt32(dr["Id"]),
                                    FileCategoryCode=Convert.ToString(dr["FileCategoryCode"]),
                                    CategoryName=Convert.ToString(dr["CategoryName"]),
                                    CategoryScheduleTime =Convert.ToString(dr["ActivationTime"]),
                                    
                                });

                            }
                            // The rows are wrapped in a single FileCategoryBO inside a list, so
                            // the response has the same shape as the category list: one entry
                            // whose scheduleTimeLists holds every row.
                            var set = new List<FileCategoryBO>()
                            {
                                new FileCategoryBO()
                                {
                                    scheduleTimeLists=scheduleTimeList
                                }


                            };

                        // The procedure's own code and message pass through unchanged; for
                        // example, @Rcode 1 with three rows gives responseCode "1" and RecordCount
                        // 3.
                        result.responseCode = RCode;
                            result.RecordCount = ds.Tables[0].Rows.Count;
                            result.responseObject = set;
                            result.responseMessage = RMessage;

                            
                        }
                        else
                        {
                            // With no rows, the procedure's code and message are returned, but
                            // RecordCount and responseObject keep their defaults.
                            result.responseCode = RCode;
                            result.responseMessage = RMessage;
                        }
   
                    }
                }
                else
                {
                    // On code "0" the message is this fixed text; the procedure's @Rmessage is not
                    // used.
                    result.responseMessage = "File Category Not Exist";
                    result.responseCode = "0";
                    result.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                result.responseMessage = ex.Message;
                result.responseCode = "0";
                result.RecordCount = 0;

            }

            return result;

        }

        /// <summary>
        /// Despite its name, this method sends Action "Delete" to DeleteScheduleTime for a single
        /// FileCategoryCode. It then maps the returned rows exactly as the save path does.
        /// </summary>
        public ResponseFileCategoryBO UpdateFileCategorySchedule(FileCategoryBO objCategoryList)
        {
            DataSet ds = new DataSet();


            ResponseFileCategoryBO result = new ResponseFileCategoryBO();

            try
            {
                Hashtable ht = (Hashtable)HttpContext.Current.Application["Setting"];
                var cmdExecutor = new CommandExecutor((string)ht["ConnectionString"], true);
                string[] tables = new string[] { "Schedule Master" };


                var spParameters = new SpParameters(RdbmsType.SqlServer);               
                spParameters.Add("@Action", DbType.String, "Delete", ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objCategoryList.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objCategoryList.SchoolId, ParameterDirection.Input);
                // Unlike GetFileCategorySchedule, the code is passed as given, with no conversion
                // of null or empty to DBNull.
                spParameters.Add("@FileCategoryCode", DbType.String, objCategoryList.FileCategoryCode, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objCategoryList.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Only the first returned table is mapped, under the same "Schedule Master" name
                // the save path uses.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[DeleteScheduleTime]", ds, tables, spParameters);
                var scheduleTimeList = new List<ScheduleTimeList>();
                var RCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var RMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The same "0"-means-failure rule as in the save path applies, again ignoring
                // @Rmessage in that case.
                if (RCode != "0")
                {
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {

                                scheduleTimeList.Add(new ScheduleTimeList()
                                {

                                    Id = Convert.ToInt32(dr["Id"]),
                                    FileCategoryCode = Convert.ToString(dr["FileCategoryCode"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                     CategoryScheduleTime = Convert.ToString(dr["ActivationTime"]),

                                });
                            }
                            var set = new List<FileCategoryBO>()
                            {
                                new FileCategoryBO()
                                {
                                    scheduleTimeLists=scheduleTimeList
                                }


                            };
                            // On rows found, the response mirrors the save path: the procedure's
                            // code, the row count and one wrapper object holding all rows.
                            result.responseCode = RCode;
                            result.RecordCount = ds.Tables[0].Rows.Count;
                            result.responseObject = set;
                            result.responseMessage = RMessage;
                        }
                        else
                        {
                            result.responseCode = RCode;
                            result.responseMessage = RMessage;
                        }

                    }
                }
                else
                {
                    result.responseMessage = "File Category Not Exist";
                    result.responseCode = "0";
                    result.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                result.responseMessage = ex.Message;
                result.responseCode = "0";
                result.RecordCount = 0;

            }

            return result;

        }



        /// <summary>
        /// Reads schedule rows for a branch and school, optionally narrowed by FileCategoryCode,
        /// through GetScheduleTime with Action "Get". It sends neither CreatedBy nor IpAddress.
        /// </summary>
        public ResponseFileCategoryBO GetFileCategorySchedule(FileCategoryBO objCategoryList)
        {
            
            ResponseFileCategoryBO result = new ResponseFileCategoryBO();

            try
            {
                Hashtable ht = (Hashtable)HttpContext.Current.Application["Setting"];
                var cmdExecutor = new CommandExecutor((string)ht["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = new string[] { "Schedule Master" };


                var spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, "Get", ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objCategoryList.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objCategoryList.SchoolId, ParameterDirection.Input);
                // A null or empty code is sent as DBNull.Value, so the procedure receives SQL NULL
                // rather than an empty string. Any other value is sent unchanged.
                if (string.IsNullOrEmpty(objCategoryList.FileCategoryCode))
                {
                    spParameters.Add("@FileCategoryCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@FileCategoryCode", DbType.String, objCategoryList.FileCategoryCode, ParameterDirection.Input);
                }
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetScheduleTime]", ds, tables, spParameters);
                var scheduleTimeList = new List<ScheduleTimeList>();
                var RCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                var RMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Whether an empty lookup reports "0" or a nonzero code with no rows depends on
                // the procedure; the two cases give different messages and codes.
                if (RCode != "0")
                {
                    if (ds != null)
                    {
                        if (ds.Tables[0].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables[0].Rows)
                            {

                                scheduleTimeList.Add(new ScheduleTimeList()
                                {

                                    Id = Convert.ToInt32(dr["Id"]),
                                    FileCategoryCode = Convert.ToString(dr["FileCategoryCode"]),
                                    CategoryName = Convert.ToString(dr["CategoryName"]),
                                    CategoryScheduleTime =Convert.ToString(dr["ActivationTime"]),
                                    
                                });
                            }
                            var set = new List<FileCategoryBO>()
                            {
                                new FileCategoryBO()
                                {
                                    scheduleTimeLists=scheduleTimeList
                                }


                            };

                            // RecordCount counts the rows in the first table, which here equals
                            // the number of ScheduleTimeList entries in the single wrapper.
                            result.responseCode = RCode;
                            result.RecordCount = ds.Tables[0].Rows.Count;
                            result.responseObject = set;
                            result.responseMessage = RMessage;
                        }
                        else
                        {
                            result.responseCode = RCode;
                            result.responseMessage = RMessage;
                        }

                    }
                }
                else
                {
                    result.responseMessage = "File Category Not Exist";
                    result.responseCode = "0";
                    result.RecordCount = 0;
                }

            }
            catch (Exception ex)
            {
                // As in the other methods, conversion errors on Id and a missing result table both
                // end here with code "0".
                result.responseMessage = ex.Message;
                result.responseCode = "0";
                result.RecordCount = 0;

            }

            return result;

        }
    }
}
