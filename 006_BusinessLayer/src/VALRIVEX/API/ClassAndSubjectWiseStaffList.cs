/*
 * Runs SQL Server stored procedures for class, subject and staff data and wraps each outcome in a
 * ResponseClassAndSubjectWiseStaffList. Each of the three request methods follows one path. It
 * reads the connection string from the application-state "Setting" Hashtable and fills
 * SpParameters, building a table-valued parameter from the request's item list where needed. It
 * then executes into a DataSet and copies the @Rcode and @Rmessage outputs and the first result
 * table into the response. The staff listing maps rows to typed objects, while the two
 * academic-class methods return the first table as a JSON string. Exceptions do not escape these
 * methods; they become a response with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Globalization;
using System.Linq;
using System.Web;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
    public class ClassAndSubjectWiseStaffList
    {
        #region Singleton
        /// <summary>
        /// The one shared instance, created on first access through _getInstance and kept for the
        /// life of the application domain.
        /// </summary>
        private static ClassAndSubjectWiseStaffList classAndSubjectWiseStaffList;

        public static ClassAndSubjectWiseStaffList _getInstance
        {
            get
            {
                // The null check makes creation lazy; after the first read every caller gets this
                // same object and its fields.
                if (classAndSubjectWiseStaffList == null)
                {
                    classAndSubjectWiseStaffList = new ClassAndSubjectWiseStaffList();
                }
                return classAndSubjectWiseStaffList;
            }
        }
        #endregion Singleton


        /// <summary>
        /// Turns a database or nullable value into a decimal, mapping both null and DBNull to 0m. A
        /// boxed int 5 becomes 5m, and a null decimal? from a TVP item becomes 0m rather than a SQL
        /// NULL.
        /// </summary>
        public decimal GetDecimalOrDefault(object value)
        {
            return value == null || value == DBNull.Value ? 0m : Convert.ToDecimal(value);
        }


        /// <summary>
        /// Converts day-month-year text into yyyy-MM-dd text. It returns DBNull for blank input and
        /// also for text that does not match inputFormat exactly, so a bad date becomes NULL
        /// instead of throwing.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsedDate;
            // TryParseExact with the invariant culture accepts only the given pattern; with the
            // default dd-MM-yyyy, text using slashes instead of hyphens fails and falls through to
            // DBNull.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                return parsedDate.ToString("yyyy-MM-dd");

            return DBNull.Value;
        }

        /// <summary>
        /// Null, empty or whitespace-only strings go to the procedure as SQL NULL; any other text
        /// is passed as given, without trimming.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Returns the value boxed as object and substitutes defaultValue (0 unless given) for
        /// null, so nullable ints in a TVP row or scalar parameter are sent as 0 rather than NULL.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }
        /// <summary>
        /// Reads a column as text, giving an empty string when the row's table lacks the column or
        /// the cell is DBNull, so an optional column does not throw.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToString(dr[columnName])
                : string.Empty;
        }
        /// <summary>
        /// Gives 0 when the column is absent or DBNull; other values go through Convert.ToInt32,
        /// which still throws on text that is not a number.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            return dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value
                ? Convert.ToInt32(dr[columnName])
                : 0;
        }
        /// <summary>
        /// Stored on the shared singleton, so a value assigned here by one call stays for later
        /// calls; GetClassAndSubjectWiseStaffList works on a local list of the same name instead.
        /// </summary>
        private List<BO.ClassAndSubjectWiseStaffList> objClassAndSubjectWiseStaffListList { get; set; }

        /// <summary>
        /// Lists staff for a student and branch. Action, StudentId and BranchId go to
        /// AssignedClassandSubjectWiseTeacherListBackup2, and each row of the first result table
        /// becomes one BO.ClassAndSubjectWiseStaffList.
        /// </summary>
        public ResponseClassAndSubjectWiseStaffList GetClassAndSubjectWiseStaffList(BO.ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList)
        {
            ResponseClassAndSubjectWiseStaffList responseClassAndSubjectWiseStaffList = new ResponseClassAndSubjectWiseStaffList();
            try
            {
                Hashtable htProcedureParams = new Hashtable();
                // The connection string comes from application state via HttpContext.Current, so
                // this needs a live web request; when the context is null the resulting exception
                // lands in the catch below.
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = { "AppAccess" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objClassAndSubjectWiseStaffList.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objClassAndSubjectWiseStaffList.StudentId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objClassAndSubjectWiseStaffList.BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters set by the procedure; their values
                // are read back only after ExecuteDataSet returns.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignedClassandSubjectWiseTeacherListBackup2]", ds, tablenames, sp);
                string _IResult = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _IResultMSG = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.ClassAndSubjectWiseStaffList> objClassAndSubjectWiseStaffListList = new List<BO.ClassAndSubjectWiseStaffList>();
                // Only the first table is mapped; any further result sets are ignored.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every listed column must exist, and the numeric ones must be non-null,
                        // because Convert.ToInt32 throws on DBNull and one bad row sends the whole
                        // call to the catch. AvgRating is rounded to the nearest int with ties to
                        // even, so 3.5 becomes 4 and 2.5 becomes 2.
                        objClassAndSubjectWiseStaffListList.Add(new BO.ClassAndSubjectWiseStaffList()
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            staffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            SubjectMasterId = Convert.ToInt32(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            AvgRating = Convert.ToInt32(dr["AvgRating"]),
                            WindowId = Convert.ToInt32(dr["WindowId"]),
                            WindowName = Convert.ToString(dr["WindowName"])
                        });
                    }
                    responseClassAndSubjectWiseStaffList.responseCode = _IResult;
                    responseClassAndSubjectWiseStaffList.responseMessage = _IResultMSG;
                    responseClassAndSubjectWiseStaffList.responseObject = objClassAndSubjectWiseStaffListList;
                    responseClassAndSubjectWiseStaffList.RecordCount = ds.Tables[0].Rows.Count;
                }
                else
                {
                    // Handle the case when no rows are returned
                    responseClassAndSubjectWiseStaffList.responseCode = _IResult;
                    // A blank procedure message is replaced by "No records found"; the response
                    // code is still whatever @Rcode returned, and the list is empty rather than
                    // null.
                    responseClassAndSubjectWiseStaffList.responseMessage = string.IsNullOrWhiteSpace(_IResultMSG) ? "No records found" : _IResultMSG;
                    responseClassAndSubjectWiseStaffList.responseObject = new List<BO.ClassAndSubjectWiseStaffList>();
                    responseClassAndSubjectWiseStaffList.RecordCount = 0;
                }

                return responseClassAndSubjectWiseStaffList;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace t = new System.Diagnostics.StackTrace();
                // Any failure, such as a missing column or a lost connection, yields code "0", the
                // exception message and a null responseObject; RecordCount is not set here.
                responseClassAndSubjectWiseStaffList = new ResponseClassAndSubjectWiseStaffList()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };

                return responseClassAndSubjectWiseStaffList;
            }
        }
        /// <summary>
        /// Sends a batch of academic class rows to usp_AddUpdateAcademicClassMaster as one
        /// table-valued parameter, together with Action, the caller's id and IP. It returns the
        /// procedure's first result table as JSON.
        /// </summary>
        public ResponseClassAndSubjectWiseStaffList AddUpdateAcademicClassMaster(BO.ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList)
        {
            ResponseClassAndSubjectWiseStaffList responseClassAndSubjectWiseStaffList = new ResponseClassAndSubjectWiseStaffList();
            try
            {
                Hashtable htProcedureParams = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = { "AppAccess" };

                // SQL Server binds table-valued parameter columns by position, so these eleven
                // columns must keep this order and types compatible with the table type behind
                // @TVP.
                DataTable dt = new DataTable();
                dt.Columns.Add("ClassMasterId", typeof(int));
                dt.Columns.Add("ClassMasterCode", typeof(string));
                dt.Columns.Add("ClassMasterName", typeof(string));
                dt.Columns.Add("IsActive", typeof(int));
                dt.Columns.Add("SecurityAmount", typeof(decimal));
                dt.Columns.Add("SchoolId", typeof(int));
                dt.Columns.Add("Level", typeof(string));
                dt.Columns.Add("DisplayClassName", typeof(string));
                dt.Columns.Add("ClassInception", typeof(int));
                dt.Columns.Add("ClassDuration", typeof(decimal));
                dt.Columns.Add("Pattern", typeof(string));

                // A null TVP_AcademicClassMaster throws here and ends in the catch; an empty list
                // sends a TVP with no rows.
                foreach (var item in objClassAndSubjectWiseStaffList.TVP_AcademicClassMaster)
                {
                    // Values follow the column order above, with null numbers becoming 0 and blank
                    // text becoming NULL. For example, an item with no SecurityAmount and Level "
                    // " is sent as 0 and NULL.
                    dt.Rows.Add(
                        GetIntOrDefault(item.ClassMasterId),
                        GetStringOrDbNull(item.ClassMasterCode),
                        GetStringOrDbNull(item.ClassMasterName),
                        GetIntOrDefault(item.IsActive),
                        GetDecimalOrDefault(item.SecurityAmount),
                        GetIntOrDefault(item.SchoolId),
                        GetStringOrDbNull(item.Level),
                        GetStringOrDbNull(item.DisplayClassName),
                        GetIntOrDefault(item.ClassInception),
                        GetDecimalOrDefault(item.ClassDuration),
                        GetStringOrDbNull(item.Pattern)
                    );
                }

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured passes the whole DataTable as a single
                // table-valued argument.
                sp.AddSQL("@TVP", SqlDbType.Structured, dt, ParameterDirection.Input);
                sp.Add("@Action", DbType.String, objClassAndSubjectWiseStaffList.Action, ParameterDirection.Input);
                sp.Add("@ExecutedBy", DbType.Int32, objClassAndSubjectWiseStaffList.ExecutedBy, ParameterDirection.Input);
                sp.Add("@ExecutionIP", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[usp_AddUpdateAcademicClassMaster]", ds, tablenames, sp);
                string _IResult = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _IResultMSG = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objClassAndSubjectWiseStaffListList = new List<BO.ClassAndSubjectWiseStaffList>();

                // Json.NET writes a DataTable as an array with one object per row, keyed by column
                // name. With no tables or no rows the string is empty rather than "[]".
                string json = (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) ? JsonConvert.SerializeObject(ds.Tables[0]) : string.Empty;

                responseClassAndSubjectWiseStaffList.responseCode = _IResult;
                responseClassAndSubjectWiseStaffList.responseMessage = _IResultMSG;
                responseClassAndSubjectWiseStaffList.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
                // The JSON travels in the dtasstring field of a single wrapper object, so
                // responseObject holds exactly one item even when RecordCount is 0.
                responseClassAndSubjectWiseStaffList.responseObject = new List<BO.ClassAndSubjectWiseStaffList>()
                {
                    new BO.ClassAndSubjectWiseStaffList()
                    {
                       dtasstring = json
                    }
                };
                responseClassAndSubjectWiseStaffList.responseMessage = _IResultMSG;
            }
            catch (Exception ex)
            {
                var stackFrame = new System.Diagnostics.StackTrace(ex, true).GetFrame(0);
                responseClassAndSubjectWiseStaffList.responseCode = "0";
                responseClassAndSubjectWiseStaffList.responseMessage = string.Format("Line {0} | {1}", stackFrame?.GetFileLineNumber(), ex.Message);
                responseClassAndSubjectWiseStaffList.responseObject = null;
            }
            return responseClassAndSubjectWiseStaffList;
        }
        public ResponseClassAndSubjectWiseStaffList getAssignAcademicClassMaster(BO.ClassAndSubjectWiseStaffList objClassAndSubjectWiseStaffList)
        {
            ResponseClassAndSubjectWiseStaffList responseClassAndSubjectWiseStaffList = new ResponseClassAndSubjectWiseStaffList();
            try
            {
                Hashtable htProcedureParams = new Hashtable();
                CommandExecutor cmdex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = { "AppAccess" };

                // Column order ClassMasterId then BranchId must match the table type behind
                // @ClassMasterIds, since TVP columns bind by position.
                DataTable dt = new DataTable();
                dt.Columns.Add("ClassMasterId", typeof(int));
                dt.Columns.Add("BranchId", typeof(int));
               
                foreach (var item in objClassAndSubjectWiseStaffList.TVP_AcademicClassMaster)
                {
                    dt.Rows.Add(
                        GetIntOrDefault(item.ClassMasterId),
                        GetIntOrDefault(item.BranchId)
                        );
                }

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.AddSQL("@ClassMasterIds", SqlDbType.Structured, dt, ParameterDirection.Input);
                sp.Add("@Action", DbType.String, objClassAndSubjectWiseStaffList.Action, ParameterDirection.Input);
                // A null SchoolId or BranchId on the request is sent as 0, not NULL.
                sp.Add("@SchoolId", DbType.Int32, GetIntOrDefault(objClassAndSubjectWiseStaffList.SchoolId), ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, GetIntOrDefault(objClassAndSubjectWiseStaffList.BranchId), ParameterDirection.Input);
                sp.Add("@ExecutedBy", DbType.Int32, objClassAndSubjectWiseStaffList.ExecutedBy, ParameterDirection.Input);
                sp.Add("@ExecutionIP", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[usp_getAssignAcademicClassMaster]", ds, tablenames, sp);
                string _IResult = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string _IResultMSG = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objClassAndSubjectWiseStaffListList = new List<BO.ClassAndSubjectWiseStaffList>();

              
                // Same JSON shape as in AddUpdateAcademicClassMaster, with an empty string when
                // the first table has no rows or no table comes back.
                string json = (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0) ? JsonConvert.SerializeObject(ds.Tables[0]) : string.Empty;

                responseClassAndSubjectWiseStaffList.responseCode = _IResult;
                responseClassAndSubjectWiseStaffList.responseMessage = _IResultMSG;
                responseClassAndSubjectWiseStaffList.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
                responseClassAndSubjectWiseStaffList.responseObject = new List<BO.ClassAndSubjectWiseStaffList>()
                {
                    new BO.ClassAndSubjectWiseStaffList()
                    {
                       dtasstring = json
                    }
                };
                responseClassAndSubjectWiseStaffList.responseMessage = _IResultMSG;
            }
            catch (Exception ex)
            {
                var stackFrame = new System.Diagnostics.StackTrace(ex, true).GetFrame(0);
                responseClassAndSubjectWiseStaffList.responseCode = "0";
                responseClassAndSubjectWiseStaffList.responseMessage = string.Format("Line {0} | {1}", stackFrame?.GetFileLineNumber(), ex.Message);
                responseClassAndSubjectWiseStaffList.responseObject = null;
            }
            return responseClassAndSubjectWiseStaffList;
        }
    }
}
