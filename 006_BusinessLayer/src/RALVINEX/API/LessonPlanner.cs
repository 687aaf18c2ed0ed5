/*
 * Wraps calls to SQL Server stored procedures for lesson plans. Each public method copies fields
 * of a LessonPlannerBO into SpParameters, runs the procedure through a new CommandExecutor built
 * from the connection string in the application-wide "Setting" table, and returns a
 * ResponseLessonPlannerBO. The list readers map the first result table row by row into a list held
 * in a thread-static property, then return that same list inside a one-element
 * List<LessonPlannerBO>. The three savers that take lesson rows pack them into an untyped
 * DataTable sent as a table-valued parameter, and return only the procedure's @Rcode and @Rmessage
 * outputs. Each method taking a LessonPlannerBO catches any exception and returns code "0" with
 * the exception text instead of throwing, so "0" covers both errors and empty results. Callers
 * normally go through the one object from _getInstance; the methods share no state except the
 * per-thread list properties, which each call overwrites.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Declares no instance fields. Its only state is static: the shared instance, plus
    /// [ThreadStatic] list fields that the instance properties read and write. A second
    /// LessonPlanner created with new would therefore see the same lists as _getInstance on any
    /// given thread, and isolates nothing.
    /// </summary>
    public class LessonPlanner
    {

        #region Static Object
        /// <summary>
        /// Backing store for _getInstance. It stays null until that property is first read, and
        /// from then on the same reference is handed to every caller on every thread.
        /// </summary>
        static LessonPlanner objectLessonPlanner;
        /// <summary>
        /// Creates one LessonPlanner on first read and returns that same object on every later
        /// read. The list properties declared on this class are held per thread, so calls running
        /// at the same time on that one shared object do not see each other's lists.
        /// </summary>
        public static LessonPlanner _getInstance
        {
            get
            {
                if (objectLessonPlanner == null)
                {
                    objectLessonPlanner = new LessonPlanner();
                }

                return objectLessonPlanner;
            }
        }
        #endregion

        public ResponseLessonPlannerBO IsAlreadyExistLessonPlanner(LessonPlannerBO objLessonPlannerBO)
        {
            // Starts as null, but every branch below and the catch assign a new response before
            // returning, so callers never receive null from this method.
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                // Application["Setting"] must hold a Hashtable whose "ConnectionString" entry is a
                // string. Outside a request HttpContext.Current is null, so this line throws, and
                // the catch turns that into a code "0" response carrying the exception message.
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                // A fresh executor is built for every call and kept only in this local, so nothing
                // about the connection carries over from one call to the next.
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                // This list of names is handed to ExecuteDataSet. The code below reads the result
                // only by position, as Tables[0], so the name chosen here does not change which
                // table is mapped.
                string[] TablesName = { "LessonPlanList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // Every input is passed exactly as the BO holds it. Nothing is checked or
                // defaulted in this method, so an unset identifier reaches the procedure
                // unchanged.
                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.Int32, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                // Dates travel as DbType.String, so their format is whatever the caller put into
                // FromDate and ToDate. Any parsing, and any rejection of a bad format, happens in
                // the procedure, not here.
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                // Declared as output so the procedure can write a status code and message into
                // them; both are read back with GetOutputParamValue only after the call returns.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills the local DataSet with the procedure's result tables. The output
                // parameters hold the procedure's values only after this call has completed.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "IsAlreadyExistLessonPlanner", DataSet, TablesName, spParameters);

                // Convert.ToString yields an empty string for a null output value, so responseCode
                // and responseMessage are never null from here on.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Assigning a fresh list before filling means a response returned by an earlier
                // call on this thread keeps its own list untouched. If a row throws partway
                // through, this thread's property is left holding the rows read so far, until the
                // next call replaces it.
                objHolidayEventDate = new List<HolidayEventDate>();
                if (DataSet != null)
                {
                    // Indexing Tables[0] throws IndexOutOfRangeException when the DataSet holds no
                    // table, and the catch then returns code "0" with that message.
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // Convert.ToString maps a NULL Date or Resion to an empty string
                            // instead of failing. For example, two returned rows give two
                            // HolidayEventDate entries, in the order the procedure returned them.
                            objHolidayEventDate.Add(new HolidayEventDate()
                            {

                                Date = Convert.ToString(dr["Date"]),
                                Resion = Convert.ToString(dr["Resion"])
                            });
                        }
                    }
                    // Even when no rows come back, the response carries one BO whose
                    // HolidayEventDate is an empty list, not null. Callers can therefore test the
                    // list's Count without a null check.
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        HolidayEventDate = objHolidayEventDate
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    // Code and message are passed through untouched, so whether they signal a
                    // clash or a free slot is decided entirely by the procedure's values.
                    objResponse.responseCode = responseCode;
                    objResponse.responseMessage = responseMessage;
                    objResponse.responseObject = objPlannerBO;
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                // Any failure ends here: absent settings, a database error, an absent column or a
                // bad cast. The caller gets code "0", the exception message and a null
                // responseObject. A completed check always carries a non-null responseObject,
                // which is how the two cases differ.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        public ResponseLessonPlannerBO SaveLessonPlanner(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                // The columns are added without a type, so the DataTable stores each value as a
                // string. Conversion to the column types of the procedure's table type happens on
                // the database side.
                DataTable dtLessonPlannerDate = new DataTable();
                // The order of these Columns.Add calls must match the column order of the table
                // type the procedure declares. SQL Server matches a table-valued parameter to its
                // table type by position, not by column name.
                dtLessonPlannerDate.Columns.Add("RowNo");
                dtLessonPlannerDate.Columns.Add("LessonDate");
                dtLessonPlannerDate.Columns.Add("ChapterName");
                dtLessonPlannerDate.Columns.Add("Description");
                dtLessonPlannerDate.Columns.Add("Remarks");
                dtLessonPlannerDate.Columns.Add("Status");
                dtLessonPlannerDate.Columns.Add("IsEvent");
                dtLessonPlannerDate.Columns.Add("IsHoliday");

                // RowNo counts from 1 in list order, so three entries become rows 1, 2 and 3. It
                // carries the caller's ordering into the table parameter.
                int i = 1;
                // If LessonPlannerDateList1 is null, the foreach throws and the catch returns code
                // "0". An empty list sends an empty table, and the call still goes to the
                // database.
                foreach (LessonPlannerDateList1 dr in objLessonPlannerBO.LessonPlannerDateList1)
                {

                    // Values are matched to columns by position. Passing more values than the
                    // eight columns defined above makes Rows.Add throw ArgumentException.
                    dtLessonPlannerDate.Rows.Add(i, dr.LessonDate, dr.ChapterName, dr.Description, dr.Remarks, dr.Status, dr.IsEvent, dr.IsHoliday);
                    i++;
                }


                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The scalar header values apply to the whole plan, while the table carries one
                // row per date. Both reach the procedure in this single call, with no separate
                // step for the rows.
                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.Int32, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@Subject", DbType.String, objLessonPlannerBO.Subject, ParameterDirection.Input);
                spParameters.Add("@LessionName", DbType.String, objLessonPlannerBO.LessionName, ParameterDirection.Input);
                spParameters.Add("@CreateBy", DbType.Int32, objLessonPlannerBO.CreateBy, ParameterDirection.Input);
                // Added through AddSQL with SqlDbType.Structured because DbType has no member for
                // a table-valued parameter.
                spParameters.AddSQL("@LessonPlannerDate", SqlDbType.Structured, dtLessonPlannerDate, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // ExecuteDBQuery runs the procedure without reading a result set, so the two
                // output parameters are the only data that come back from this call.
                dbOperation.ExecuteDBQuery(CommandType.StoredProcedure, "SaveLessonPlanner", spParameters);

                // Read only after ExecuteDBQuery returns; a null output becomes an empty string
                // through Convert.ToString.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                // A completed call returns the procedure's code and message with responseObject
                // null, so callers must re-read with one of the Get methods to see the saved rows.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Errors raised while building the table, such as a null list, land here just like
                // database errors, and give code "0" with the exception text.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Each [ThreadStatic] field has its own slot on every thread and starts out null on each
        /// one. Reading a property on a thread where no method has run yet returns null. A field
        /// initializer would set the value only on the thread that runs the static initialization,
        /// not on the others.
        /// </summary>
        [ThreadStatic] static List<LessonPlannerList> threadLessonPlannerList;
        [ThreadStatic] static List<LessonPlannerDateList1> threadLessonPlannerDateList1;
        [ThreadStatic] static List<HolidayEventDate> threadHolidayEventDate;
        /// <summary>
        /// These are instance properties, but they store into the thread-static fields. Every
        /// LessonPlanner object therefore sees the same list on a given thread, and each thread
        /// sees its own list.
        /// </summary>
        public List<LessonPlannerList> objLessonPlannerList { get { return threadLessonPlannerList; } set { threadLessonPlannerList = value; } }
        public List<LessonPlannerDateList1> objLessonPlannerDateList1 { get { return threadLessonPlannerDateList1; } set { threadLessonPlannerDateList1 = value; } }
        public List<HolidayEventDate> objHolidayEventDate { get { return threadHolidayEventDate; } set { threadHolidayEventDate = value; } }

        public ResponseLessonPlannerBO GetLessonPlannerDateListByDate(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                // Only FromDate is sent, under the name @Date; ToDate is ignored by this method,
                // so a caller wanting one day needs to fill only FromDate.
                spParameters.Add("@Date", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The same procedure as GetLessonPlannerDateListByDate2, called here with a
                // smaller parameter set.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "GetLessonPlannerDetailsByDate", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Replaces this thread's date-row list with a new one. The list objects in earlier
                // responses stay intact, and the new list is the one placed in this response.
                objLessonPlannerDateList1 = new List<LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // The integer columns (Id, LessonMasterId, BranchId, ClassId,
                            // SectionId, TeacherId) go through Convert.ToInt32, which throws on a
                            // database NULL and fails the whole call. The string columns turn NULL
                            // into an empty string. If the result set lacks any named column, the
                            // DataRow indexer throws ArgumentException.
                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {

                                Id = Convert.ToInt32(dr["Id"]),
                                LessonMasterId = Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = Convert.ToString(dr["LessonDate"]),
                                ChapterName = Convert.ToString(dr["ChapterName"]),
                                Description = Convert.ToString(dr["Description"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                Status = Convert.ToString(dr["Status"]),
                                IsEvent = Convert.ToString(dr["IsEvent"]),
                                IsHoliday = Convert.ToString(dr["IsHoliday"]),
                                TeacherResponse = Convert.ToString(dr["TeacherResponse"]),
                                TeacherResponseDate = Convert.ToString(dr["TeacherResponseDate"]),

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TeacherId = Convert.ToInt32(dr["TeacherId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                LessionName = Convert.ToString(dr["LessionName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LessionStatus = Convert.ToString(dr["LessionStatus"]),

                            });
                        }
                    }
                    // Results are wrapped as a one-element List<LessonPlannerBO> whose
                    // LessonPlannerDateList1 holds every row. All the date-row readers in this
                    // class use this same shape.
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    // The code is set from the row count, not from @Rcode. With rows, it is "1",
                    // "Show Record" and RecordCount equal to the row count, so 4 rows give "1" and
                    // 4. With none, it is "0", "Record not found" and RecordCount 0, while
                    // responseObject still holds the BO with its empty list.
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                // An exception gives code "0" like an empty result, but with a null responseObject
                // and the exception text as the message. Callers telling the two apart must look
                // at responseObject or the message.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        public ResponseLessonPlannerBO SaveLessonPlanner2(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                DataTable dtLessonPlannerDate = new DataTable();
                dtLessonPlannerDate.Columns.Add("RowNo");
                dtLessonPlannerDate.Columns.Add("LessonDate");
                dtLessonPlannerDate.Columns.Add("ChapterName");
                dtLessonPlannerDate.Columns.Add("Description");
                dtLessonPlannerDate.Columns.Add("Remarks");
                dtLessonPlannerDate.Columns.Add("Status");
                dtLessonPlannerDate.Columns.Add("IsEvent");
                dtLessonPlannerDate.Columns.Add("IsHoliday");
                // Id is appended last, so the first eight positions match SaveLessonPlanner's
                // table. Moving it earlier would shift every later column in the positional match.
                dtLessonPlannerDate.Columns.Add("Id");

                int i = 1;
                foreach (LessonPlannerDateList1 dr in objLessonPlannerBO.LessonPlannerDateList1)
                {
                    // Values follow the Columns.Add order one to one: RowNo, LessonDate,
                    // ChapterName, Description, Remarks, Status, IsEvent, IsHoliday, Id.
                    dtLessonPlannerDate.Rows.Add(i, dr.LessonDate, dr.ChapterName, dr.Description, dr.Remarks, dr.Status, dr.IsEvent, dr.IsHoliday, dr.Id);
                    i++;
                }


                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.Int32, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@Subject", DbType.String, objLessonPlannerBO.Subject, ParameterDirection.Input);
                spParameters.Add("@LessionName", DbType.String, objLessonPlannerBO.LessionName, ParameterDirection.Input);
                // LessonMasterId goes as a scalar, while each row's own Id goes inside the table.
                // Both reach the procedure exactly as the caller set them.
                spParameters.Add("@LessonMasterId", DbType.Int32, objLessonPlannerBO.LessonMasterId, ParameterDirection.Input);
                spParameters.Add("@CreateBy", DbType.Int32, objLessonPlannerBO.CreateBy, ParameterDirection.Input);
                // A differently named table parameter from SaveLessonPlanner; the name must match
                // the parameter the target procedure declares.
                spParameters.AddSQL("@LessonPlannerDate2", SqlDbType.Structured, dtLessonPlannerDate, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                                
                // Runs without reading a result set; as in SaveLessonPlanner, the outputs below
                // are the only data returned.
                dbOperation.ExecuteDBQuery(CommandType.StoredProcedure, "SaveLessonPlanner14june2023", spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Failures, including a null LessonPlannerDateList1, return code "0" and the
                // exception text, with no partial result.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Saves lesson rows keyed by chapter identifier instead of chapter name, together with
        /// LessonMasterId, CategoryId and WeekId in the header. Unlike the other two savers, it
        /// sends no FromDate or ToDate. It returns only the procedure's code and message, with
        /// responseObject null.
        /// </summary>
        public ResponseLessonPlannerBO SaveUpdategetLessonPlannerNew(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                DataTable dtLessonPlannerDate = new DataTable();
                dtLessonPlannerDate.Columns.Add("RowNo");
                dtLessonPlannerDate.Columns.Add("LessonDate");
                // The third column holds ChapterId here, where the other savers put ChapterName.
                // Because @LessonPlannerRecord is matched by position, the table type must expect
                // an identifier in that slot.
                dtLessonPlannerDate.Columns.Add("ChapterId");
                dtLessonPlannerDate.Columns.Add("Description");
                dtLessonPlannerDate.Columns.Add("Remarks");
                dtLessonPlannerDate.Columns.Add("Status");
                dtLessonPlannerDate.Columns.Add("IsEvent");
                dtLessonPlannerDate.Columns.Add("IsHoliday");
                dtLessonPlannerDate.Columns.Add("Id");

                int i = 1;
                foreach (LessonPlannerDateList1 dr in objLessonPlannerBO.LessonPlannerDateList1)
                {
                    // One row per list entry, numbered from 1. Each row's Id and ChapterId go into
                    // the table unchanged, as strings.
                    dtLessonPlannerDate.Rows.Add(i, dr.LessonDate, dr.ChapterId, dr.Description, dr.Remarks, dr.Status, dr.IsEvent, dr.IsHoliday, dr.Id);
                    i++;
                }


                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.Int32, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@Subject", DbType.String, objLessonPlannerBO.Subject, ParameterDirection.Input);
                spParameters.Add("@LessonMasterId", DbType.Int32, objLessonPlannerBO.LessonMasterId, ParameterDirection.Input);
                // CategoryId and WeekId are sent only by this saver among the three. They take the
                // place of the date range the other two pass.
                spParameters.Add("@CategoryId", DbType.Int32, objLessonPlannerBO.CategoryId, ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@CreateBy", DbType.Int32, objLessonPlannerBO.CreateBy, ParameterDirection.Input);
                // The table parameter is named @LessonPlannerRecord here; its columns follow the
                // nine Columns.Add calls above, in order.
                spParameters.AddSQL("@LessonPlannerRecord", SqlDbType.Structured, dtLessonPlannerDate, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // No result set is read back; only @Rcode and @Rmessage are returned.
                dbOperation.ExecuteDBQuery(CommandType.StoredProcedure, "SaveLessonPlannerNew", spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));


                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Lists lesson plan headers for a branch, class, section, teacher, week and subject. Each
        /// result row becomes one LessonPlannerList entry in objLessonPlannerList, not in the
        /// date-row list. The code and message come from the row count.
        /// </summary>
        public ResponseLessonPlannerBO GetLessonPlanner(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.Int32, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                // WeekId is sent as an integer, and all six filters are always passed, even when
                // the caller left some unset.
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "GetLessonPlanner", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // BO.LessonPlannerList and the LessonPlannerList used below resolve to the same
                // type from the BO namespace; the prefix only spells that out.
                objLessonPlannerList = new List<BO.LessonPlannerList>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // Seven integer columns, Id through SubjectId, go through
                            // Convert.ToInt32. A NULL in any of them throws InvalidCastException,
                            // and the caller gets code "0" with that message instead of a partial
                            // list.
                            objLessonPlannerList.Add(new LessonPlannerList()
                            {

                                Id = Convert.ToInt32(dr["Id"]),
                                WeekId = Convert.ToInt32(dr["WeekId"]),
                                
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TeacherId = Convert.ToInt32(dr["TeacherId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                LessionName = Convert.ToString(dr["LessionName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),

                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LessionStatus = Convert.ToString(dr["LessionStatus"]),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    // The headers are returned in LessonPlannerList of the single wrapper BO; the
                    // date-row list of that BO is left as the BO type initializes it.
                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerList = objLessonPlannerList
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    // Rows give "1", "Show Record" and RecordCount equal to the row count; no rows
                    // give "0" and "Record not found". The procedure's @Rcode and @Rmessage do not
                    // affect the response.
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                // Every exception path returns code "0" and a null responseObject, so callers
                // always receive a response object, never an exception.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Fetches the dated rows of one plan through GetLessonPlannerDate, filtering on Id alone.
        /// Besides the columns the date-range readers map, each row also brings back ChapterId and
        /// WeekId.
        /// </summary>
        public ResponseLessonPlannerBO GetLessonPlannerDateList(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // Only Id is sent; every other field of the incoming BO is ignored by this method.
                spParameters.Add("@Id", DbType.Int32, objLessonPlannerBO.Id, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's result is read from Tables[0], whatever name it ends up with in
                // the DataSet.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "GetLessonPlannerDate", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // ChapterId and WeekId are read with Convert.ToInt32, so they must be
                            // non-NULL in every row, like Id and LessonMasterId. The text columns
                            // turn NULL into an empty string.
                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {

                                Id = Convert.ToInt32(dr["Id"]),
                                ChapterId = Convert.ToInt32(dr["ChapterId"]),
                                WeekId = Convert.ToInt32(dr["WeekId"]),
                                LessonMasterId = Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = Convert.ToString(dr["LessonDate"]),
                                ChapterName = Convert.ToString(dr["ChapterName"]),
                                Description = Convert.ToString(dr["Description"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                Status = Convert.ToString(dr["Status"]),
                                IsEvent = Convert.ToString(dr["IsEvent"]),
                                IsHoliday = Convert.ToString(dr["IsHoliday"]),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    // Here too the code follows the row count: a plan with no dated rows returns
                    // "0" and "Record not found", while the response still carries an empty list.
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        public ResponseLessonPlannerBO GetLessonPlannerDateListByDate2(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                // FromDate and ToDate are sent as strings; their format must be one the procedure
                // can convert.
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.String, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The same procedure name as the single-date reader; the parameters supplied here
                // decide which rows it returns.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "GetLessonPlannerDetailsByDate", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {
                            // TeacherRemarks is read in addition to the columns
                            // GetLessonPlannerDateListByDate maps. The procedure must return that
                            // column for this parameter set, or the DataRow indexer throws
                            // ArgumentException and the call fails.
                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                TeacherRemarks = Convert.ToString(dr["TeacherRemarks"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                LessonMasterId = Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = Convert.ToString(dr["LessonDate"]),
                                ChapterName = Convert.ToString(dr["ChapterName"]),
                                Description = Convert.ToString(dr["Description"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                Status = Convert.ToString(dr["Status"]),
                                IsEvent = Convert.ToString(dr["IsEvent"]),
                                IsHoliday = Convert.ToString(dr["IsHoliday"]),
                                TeacherResponse = Convert.ToString(dr["TeacherResponse"]),
                                TeacherResponseDate = Convert.ToString(dr["TeacherResponseDate"]),

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TeacherId = Convert.ToInt32(dr["TeacherId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                LessionName = Convert.ToString(dr["LessionName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LessionStatus = Convert.ToString(dr["LessionStatus"]),

                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    // The response rules match the other date-row readers: the code comes from the
                    // row count, and the list is returned even when empty.
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Records a teacher's response on one dated row, then maps whatever rows the procedure
        /// returns, in the same shape as GetLessonPlannerDateListByDate2. Only the first entry of
        /// LessonPlannerDateList1 is read, for its Id, TeacherResponse and TeacherRemarks. An empty
        /// list makes [0] throw ArgumentOutOfRangeException and a null list throws
        /// NullReferenceException; both come back as code "0".
        /// </summary>
        public ResponseLessonPlannerBO SaveLessionPlannerTeacherResponse(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // Only element [0] of LessonPlannerDateList1 is read; any further entries in the
                // list are ignored.
                spParameters.Add("@Id", DbType.Int32, objLessonPlannerBO.LessonPlannerDateList1[0].Id, ParameterDirection.Input);
                spParameters.Add("@TeacherResponse", DbType.String, objLessonPlannerBO.LessonPlannerDateList1[0].TeacherResponse, ParameterDirection.Input);
                spParameters.Add("@TeacherRemarks", DbType.String, objLessonPlannerBO.LessonPlannerDateList1[0].TeacherRemarks, ParameterDirection.Input);
                // The branch, date range and teacher are sent as well, for the procedure to use
                // when choosing which rows to return after the update.
                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.String, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The name is passed with its schema and brackets; with
                // CommandType.StoredProcedure, SQL Server accepts a bracketed, schema-qualified
                // name.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveLessionPlannerTeacherResponse2]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Replaces this thread's date-row list, which then holds only the rows returned by
                // this save.
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                TeacherRemarks = Convert.ToString(dr["TeacherRemarks"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                LessonMasterId = Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = Convert.ToString(dr["LessonDate"]),
                                ChapterName = Convert.ToString(dr["ChapterName"]),
                                Description = Convert.ToString(dr["Description"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                Status = Convert.ToString(dr["Status"]),
                                IsEvent = Convert.ToString(dr["IsEvent"]),
                                IsHoliday = Convert.ToString(dr["IsHoliday"]),
                                TeacherResponse = Convert.ToString(dr["TeacherResponse"]),
                                TeacherResponseDate = Convert.ToString(dr["TeacherResponseDate"]),

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TeacherId = Convert.ToInt32(dr["TeacherId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                LessionName = Convert.ToString(dr["LessionName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LessionStatus = Convert.ToString(dr["LessionStatus"]),

                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    // With rows, the code is set to "1" but the message is the procedure's
                    // @Rmessage. With no rows, the code is "0" and the message becomes "Record not
                    // found", even though the procedure ran without an exception.
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                // An exception from the [0] indexing or from the database lands here, as code "0"
                // with a null responseObject.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Returns one progress row per staff member for a branch, a date range and a StaffId. Each
        /// row holds the counts done and NotDone, Percentage, totalworkingdays and DesignationName.
        /// These rows are stored in the LessonPlannerDateList1 type. GetClassWiseLessonReport and
        /// GetSubjectWiseStaffReport map the same columns.
        /// </summary>
        public ResponseLessonPlannerBO GetStaffLessonReport(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                // StaffId is sent as Int32; the BO's TeacherId is not used by this report.
                spParameters.Add("@StaffId", DbType.Int32, objLessonPlannerBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getStafflessonReportnew]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                NotDone = Convert.ToInt32(dr["NotDone"]),
                                done = Convert.ToInt32(dr["done"]),
                                Percentage = Convert.ToString(dr["Percentage"]),


                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffName = Convert.ToString(dr["StaffName"]),


                                totalworkingdays = Convert.ToInt32(dr["totalworkingdays"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    // The code and RecordCount follow the row count; for example, three staff rows
                    // give "1" and RecordCount 3.
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Lists dated lesson rows for a branch, class, section, date range and teacher, mapped
        /// with the same columns as GetLessonPlannerDateListByDate2. GetDetailStaffLessonReport2
        /// takes identical inputs but calls a different procedure and adds Homework.
        /// </summary>
        public ResponseLessonPlannerBO GetDetailStaffLessonReport(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                // TeacherId is passed along with the class and section filters; all six inputs are
                // sent on every call.
                spParameters.Add("@TeacherId", DbType.String, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the first result table is mapped, whatever the procedure returns after it.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "GetDetailStaffLessonReport", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                TeacherRemarks = Convert.ToString(dr["TeacherRemarks"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                LessonMasterId = Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = Convert.ToString(dr["LessonDate"]),
                                ChapterName = Convert.ToString(dr["ChapterName"]),
                                Description = Convert.ToString(dr["Description"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                Status = Convert.ToString(dr["Status"]),
                                IsEvent = Convert.ToString(dr["IsEvent"]),
                                IsHoliday = Convert.ToString(dr["IsHoliday"]),
                                TeacherResponse = Convert.ToString(dr["TeacherResponse"]),
                                TeacherResponseDate = Convert.ToString(dr["TeacherResponseDate"]),

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TeacherId = Convert.ToInt32(dr["TeacherId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                LessionName = Convert.ToString(dr["LessionName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LessionStatus = Convert.ToString(dr["LessionStatus"]),

                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    // An empty report still returns the wrapper BO with an empty list, together
                    // with code "0".
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Takes the same inputs as GetDetailStaffLessonReport, calls getdetailStafflessonReport2
        /// instead, and maps one more column, Homework. That procedure must therefore return a
        /// Homework column.
        /// </summary>
        public ResponseLessonPlannerBO GetDetailStaffLessonReport2(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                spParameters.Add("@TeacherId", DbType.String, objLessonPlannerBO.TeacherId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // A different procedure from the one GetDetailStaffLessonReport uses, with the
                // same parameter set.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "getdetailStafflessonReport2", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                Homework = Convert.ToString(dr["Homework"]),
                                TeacherRemarks = Convert.ToString(dr["TeacherRemarks"]),
                                Id = Convert.ToInt32(dr["Id"]),
                                LessonMasterId = Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = Convert.ToString(dr["LessonDate"]),
                                ChapterName = Convert.ToString(dr["ChapterName"]),
                                Description = Convert.ToString(dr["Description"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                Status = Convert.ToString(dr["Status"]),
                                IsEvent = Convert.ToString(dr["IsEvent"]),
                                IsHoliday = Convert.ToString(dr["IsHoliday"]),
                                TeacherResponse = Convert.ToString(dr["TeacherResponse"]),
                                TeacherResponseDate = Convert.ToString(dr["TeacherResponseDate"]),

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                TeacherId = Convert.ToInt32(dr["TeacherId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                LessionName = Convert.ToString(dr["LessionName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                FromDate = Convert.ToString(dr["FromDate"]),
                                ToDate = Convert.ToString(dr["ToDate"]),
                                LessionStatus = Convert.ToString(dr["LessionStatus"]),

                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }



        /// <summary>
        /// Produces the same progress row shape as GetStaffLessonReport, filtered by class and
        /// section instead of staff. Each row still carries StaffId, Subject and the done and
        /// NotDone counts.
        /// </summary>
        public ResponseLessonPlannerBO GetClassWiseLessonReport(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                // SectionId and ClassId are the only filters besides the branch and the dates; no
                // staff or subject is sent.
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getClassWiselessonReport]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // The counts done, NotDone and totalworkingdays go through
                            // Convert.ToInt32 and must be non-NULL in every row.
                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                NotDone = Convert.ToInt32(dr["NotDone"]),
                                done = Convert.ToInt32(dr["done"]),
                                Percentage = Convert.ToString(dr["Percentage"]),


                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffName = Convert.ToString(dr["StaffName"]),


                                totalworkingdays = Convert.ToInt32(dr["totalworkingdays"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Produces the same progress row shape again, filtered by SubjectId within a branch and a
        /// date range. Any class, section or staff member can appear in the rows.
        /// </summary>
        public ResponseLessonPlannerBO GetSubjectWiseStaffReport(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@FromDate", DbType.String, objLessonPlannerBO.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, objLessonPlannerBO.ToDate, ParameterDirection.Input);
                // SubjectId is the only filter besides branch and dates, so rows for every class
                // and staff teaching that subject come back.
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getSubjectWiseReport]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // Mapped like the staff and class reports, with no DBNull guard, so a
                            // NULL count fails the call.
                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                NotDone = Convert.ToInt32(dr["NotDone"]),
                                done = Convert.ToInt32(dr["done"]),
                                Percentage = Convert.ToString(dr["Percentage"]),


                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                StaffName = Convert.ToString(dr["StaffName"]),


                                totalworkingdays = Convert.ToInt32(dr["totalworkingdays"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Lists lesson rows for one student, subject and week. Unlike the earlier readers, every
        /// integer and text column is guarded: DBNull becomes 0 or "", so NULLs in the result do
        /// not fail the call.
        /// </summary>
        public ResponseLessonPlannerBO GetStudentWiseLeassonPlanDetails(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                // StudentId is sent together with SubjectId and WeekId; no teacher or date range
                // is passed.
                spParameters.Add("@StudentId", DbType.Int32, objLessonPlannerBO.StudentId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentWiseLeassonPlanDetails]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                TeacherId = dr["TeacherId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TeacherId"]),
                                ClassId = dr["ClassId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ClassId"]),
                                SectionId = dr["SectionId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SectionId"]),
                                SubjectId = dr["SubjectId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SubjectId"]),
                                WeekId = dr["WeekId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["WeekId"]),
                                LessonMasterId = dr["LessonMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["LessonMasterId"]),
                                ChapterId = dr["ChapterId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ChapterId"]),

                                Status = dr["Status"] == DBNull.Value ? "" : Convert.ToString(dr["Status"]),
                                Subject = dr["Subject"] == DBNull.Value ? "" : Convert.ToString(dr["Subject"]),
                                LessionName = dr["LessionName"] == DBNull.Value ? "" : Convert.ToString(dr["LessionName"]),

                                LessionStatus = dr["LessionStatus"] == DBNull.Value ? "" : Convert.ToString(dr["LessionStatus"]),
                                ChapterName = dr["ChapterName"] == DBNull.Value ? "" : Convert.ToString(dr["ChapterName"]),
                                Description = dr["Description"] == DBNull.Value ? "" : Convert.ToString(dr["Description"]),
                                Remarks = dr["Remarks"] == DBNull.Value ? "" : Convert.ToString(dr["Remarks"]),
                                TeacherResponse = dr["TeacherResponse"] == DBNull.Value ? "" : Convert.ToString(dr["TeacherResponse"]),
                                WeekName = dr["WeekName"] == DBNull.Value ? "" : Convert.ToString(dr["WeekName"]),
                                LessonDate = Convert.ToString(dr["LessonDate"]),
                            });
                        }

                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });


                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    // Code "1" and the row count when rows exist; otherwise "0" with the empty
                    // list still returned.
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Lists dated lesson rows for a staff member, filtered by class, section, category,
        /// subject and week. Every column is guarded against DBNull, and WeekName and CategoryName
        /// are mapped alongside the usual lesson fields.
        /// </summary>
        public ResponseLessonPlannerBO GetLessonPlannerDetailByStaffId(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objLessonPlannerBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                // CategoryId and WeekId join the class, section and subject filters; all are
                // always sent, even when unset.
                spParameters.Add("@CategoryId", DbType.Int32, objLessonPlannerBO.CategoryId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetLessonPlannerDetailByStaffId]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                TeacherRemarks = dr["TeacherRemarks"] == DBNull.Value ? "" : dr["TeacherRemarks"].ToString(),
                                SubjectId = dr["SubjectId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SubjectId"]),
                                Subject = dr["Subject"] == DBNull.Value ? "" : dr["Subject"].ToString(),
                                ClassId = dr["ClassId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ClassId"]),
                                ClassName = dr["ClassName"] == DBNull.Value ? "" : dr["ClassName"].ToString(),
                                SectionId = dr["SectionId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SectionId"]),
                                SectionName = dr["SectionName"] == DBNull.Value ? "" : dr["SectionName"].ToString(),
                                BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                                TeacherId = dr["TeacherId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TeacherId"]),
                                StaffCode = dr["StaffCode"] == DBNull.Value ? "" : dr["StaffCode"].ToString(),
                                StaffName = dr["StaffName"] == DBNull.Value ? "" : dr["StaffName"].ToString(),
                                Id = dr["Id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Id"]),
                                LessonMasterId = dr["LessonMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = dr["LessonDate"] == DBNull.Value ? "" : dr["LessonDate"].ToString(),
                                ChapterName = dr["ChapterName"] == DBNull.Value ? "" : dr["ChapterName"].ToString(),
                                Description = dr["Description"] == DBNull.Value ? "" : dr["Description"].ToString(),
                                Remarks = dr["Remarks"] == DBNull.Value ? "" : dr["Remarks"].ToString(),
                                TeacherResponse = dr["TeacherResponse"] == DBNull.Value ? "" : dr["TeacherResponse"].ToString(),
                                TeacherResponseDate = dr["TeacherResponseDate"] == DBNull.Value ? "" : dr["TeacherResponseDate"].ToString(),
                                WeekName = dr["WeekName"] == DBNull.Value ? "" : dr["WeekName"].ToString(),
                                CategoryName = dr["CategoryName"] == DBNull.Value ? "" : dr["CategoryName"].ToString(),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });


                    // The wrapper BO and the code follow the same row-count rules as the other
                    // readers.
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Same per-thread pattern as the other lists: each thread sees its own status list, which
        /// is null until GetStaffLessonPlanStatus runs on that thread.
        /// </summary>
        [ThreadStatic] static List<LessonPlannerStatusList> threadLessonPlannerStatusList;
        public List<LessonPlannerStatusList> objLessonPlannerStatusList { get { return threadLessonPlannerStatusList; } set { threadLessonPlannerStatusList = value; } }

        /// <summary>
        /// Reads status records for one SchoolId into objLessonPlannerStatusList, returned in
        /// LessonPlannerStatusList of the wrapper BO. No other filter is sent.
        /// </summary>
        public ResponseLessonPlannerBO GetStaffLessonPlanStatus(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // SchoolId is the only input; BranchId and the other BO fields are not used here.
                spParameters.Add("@SchoolId", DbType.Int32, objLessonPlannerBO.SchoolId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffLessonPlanStatus]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerStatusList = new List<BO.LessonPlannerStatusList>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // IsActive is read as an integer, with 0 when NULL; a bit column
                            // arrives as 0 or 1 because Convert.ToInt32 maps true to 1. CreatedOn
                            // and UpdatedOn use Convert.ToString, so a datetime value is formatted
                            // with the current thread's culture and a NULL becomes "".
                            objLessonPlannerStatusList.Add(new LessonPlannerStatusList()
                            {
                                Id = dr["Id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Id"]),
                                Status = dr["Status"] == DBNull.Value ? "" : dr["Status"].ToString(),
                                IsActive = dr["IsActive"] == DBNull.Value ? 0 : Convert.ToInt32(dr["IsActive"]),
                                SchoolId = dr["SchoolId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SchoolId"]),
                                CreatedBy = dr["CreatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? 0 : Convert.ToInt32(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerStatusList = objLessonPlannerStatusList
                    });


                    // The code follows the row count, so a school with no status records returns
                    // "0" and an empty list.
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        public ResponseLessonPlannerBO SaveTeacherResponseLessonPlanner(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objLessonPlannerBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@CategoryId", DbType.Int32, objLessonPlannerBO.CategoryId, ParameterDirection.Input);
                // The BO's CreateBy property is sent under the name @CreatedBy; the parameter name
                // has to match the procedure, not the property.
                spParameters.Add("@CreatedBy", DbType.Int32, objLessonPlannerBO.CreateBy, ParameterDirection.Input);
                // Id identifies the lesson row being answered; it is read from the BO's top-level
                // Id, not from LessonPlannerDateList1.
                spParameters.Add("@Id", DbType.Int32, objLessonPlannerBO.Id, ParameterDirection.Input);
                spParameters.Add("@TeacherResponse", DbType.String, objLessonPlannerBO.TeacherResponse, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@TeacherRemarks", DbType.String, objLessonPlannerBO.TeacherRemarks, ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the save, and reads any rows the procedure selects afterwards, in a single
                // call.
                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveTeacherResponseLessonPlanner]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // The rows are mapped with the same guarded columns as
                            // GetLessonPlannerDetailByStaffId.
                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                TeacherRemarks = dr["TeacherRemarks"] == DBNull.Value ? "" : dr["TeacherRemarks"].ToString(),
                                SubjectId = dr["SubjectId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SubjectId"]),
                                Subject = dr["Subject"] == DBNull.Value ? "" : dr["Subject"].ToString(),
                                ClassId = dr["ClassId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ClassId"]),
                                ClassName = dr["ClassName"] == DBNull.Value ? "" : dr["ClassName"].ToString(),
                                SectionId = dr["SectionId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SectionId"]),
                                SectionName = dr["SectionName"] == DBNull.Value ? "" : dr["SectionName"].ToString(),
                                BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                                TeacherId = dr["TeacherId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TeacherId"]),
                                StaffCode = dr["StaffCode"] == DBNull.Value ? "" : dr["StaffCode"].ToString(),
                                StaffName = dr["StaffName"] == DBNull.Value ? "" : dr["StaffName"].ToString(),
                                Id = dr["Id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Id"]),
                                LessonMasterId = dr["LessonMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = dr["LessonDate"] == DBNull.Value ? "" : dr["LessonDate"].ToString(),
                                ChapterName = dr["ChapterName"] == DBNull.Value ? "" : dr["ChapterName"].ToString(),
                                Description = dr["Description"] == DBNull.Value ? "" : dr["Description"].ToString(),
                                Remarks = dr["Remarks"] == DBNull.Value ? "" : dr["Remarks"].ToString(),
                                TeacherResponse = dr["TeacherResponse"] == DBNull.Value ? "" : dr["TeacherResponse"].ToString(),
                                TeacherResponseDate = dr["TeacherResponseDate"] == DBNull.Value ? "" : dr["TeacherResponseDate"].ToString(),
                                WeekName = dr["WeekName"] == DBNull.Value ? "" : dr["WeekName"].ToString(),
                                CategoryName = dr["CategoryName"] == DBNull.Value ? "" : dr["CategoryName"].ToString(),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });

                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    // When rows come back, the code is the procedure's @Rcode and RecordCount is
                    // the row count. When none come back, the code is forced to "0" and the
                    // message to "Record not found", whatever the procedure reported.
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = responseCode;
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                        // Convert.ToInt32 throws FormatException if @Rcode came back empty, since
                        // a null output becomes "" through Convert.ToString. The catch then
                        // returns code "0", even though the procedure had already run.
                        if (Convert.ToInt32(responseCode) > 0)
                        {
                            objResponse.responseMessage = responseMessage;
                        }
                        else
                        {
                            objResponse.responseMessage = responseMessage;
                        }
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                // Parse errors and database errors both end here, as code "0" with a null
                // responseObject.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Per-thread list for the class-wise counts; it is null on a thread until
        /// GetLessonPlanCountClassWise runs there.
        /// </summary>
        [ThreadStatic] static List<LessonPlanClassCountList> threadLessonPlanClassCountList;
        public List<LessonPlanClassCountList> objLessonPlanClassCountList { get { return threadLessonPlanClassCountList; } set { threadLessonPlanClassCountList = value; } }

        /// <summary>
        /// Returns lesson totals per class and section, as TotalLessons, TotalDone, TotalNotDone
        /// and DonePercentage. Seven filters are sent: branch, staff, category, subject, week,
        /// class and section. All are passed on every call, and this method applies none of them
        /// itself.
        /// </summary>
        public ResponseLessonPlannerBO GetLessonPlanCountClassWise(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // The same seven filters are sent by the subject-wise and staff-wise count methods
                // and by GetLessonPlanDetailRecord.
                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objLessonPlannerBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@CategoryId", DbType.Int32, objLessonPlannerBO.CategoryId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetLessonPlanCountClassWise]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlanClassCountList = new List<BO.LessonPlanClassCountList>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // The counts are copied as returned, with NULL becoming 0. For
                            // example, TotalLessons 10, TotalDone 7 and TotalNotDone 3 pass
                            // straight through. DonePercentage is taken as text from the
                            // procedure, not computed from these numbers.
                            objLessonPlanClassCountList.Add(new LessonPlanClassCountList()
                            {
                                ChapterName = dr["ChapterName"] == DBNull.Value ? "" : dr["ChapterName"].ToString(),
                                WeekName = dr["WeekName"] == DBNull.Value ? "" : dr["WeekName"].ToString(),
                                CategoryName = dr["CategoryName"] == DBNull.Value ? "" : dr["CategoryName"].ToString(),

                                ClassId = dr["ClassId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ClassId"]),
                                ClassName = dr["ClassName"] == DBNull.Value ? "" : dr["ClassName"].ToString(),
                                SectionId = dr["SectionId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SectionId"]),
                                SectionName = dr["SectionName"] == DBNull.Value ? "" : dr["SectionName"].ToString(),
                                TotalLessons = dr["TotalLessons"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalLessons"]),
                                TotalDone = dr["TotalDone"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalDone"]),
                                TotalNotDone = dr["TotalNotDone"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalNotDone"]),
                                DonePercentage = dr["DonePercentage"] == DBNull.Value ? "" : dr["DonePercentage"].ToString()

                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlanClassCountList = objLessonPlanClassCountList
                    });


                    // Counts are returned in LessonPlanClassCountList of the wrapper BO; the code
                    // follows the row count.
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Per-thread list for the subject-wise counts, replaced at the start of each
        /// GetLessonPlanCountSubjectWise call.
        /// </summary>
        [ThreadStatic] static List<LessonPlanSubjectCountList> threadLessonPlanSubjectCountList;
        public List<LessonPlanSubjectCountList> objLessonPlanSubjectCountList { get { return threadLessonPlanSubjectCountList; } set { threadLessonPlanSubjectCountList = value; } }

        /// <summary>
        /// Returns lesson totals per class, section and subject, with the same seven filters as the
        /// class-wise count. The rows carry SubjectName, and the done, not-done and percentage
        /// fields are read the same way.
        /// </summary>
        public ResponseLessonPlannerBO GetLessonPlanCountSubjectWise(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objLessonPlannerBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@CategoryId", DbType.Int32, objLessonPlannerBO.CategoryId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetLessonPlanCountSubjectWise]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlanSubjectCountList = new List<BO.LessonPlanSubjectCountList>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // Every column is guarded, so a NULL total becomes 0 and a NULL
                            // SubjectName becomes "" instead of failing the call.
                            objLessonPlanSubjectCountList.Add(new LessonPlanSubjectCountList()
                            {
                                ClassId = dr["ClassId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ClassId"]),
                                ClassName = dr["ClassName"] == DBNull.Value ? "" : dr["ClassName"].ToString(),
                                SectionId = dr["SectionId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SectionId"]),
                                SectionName = dr["SectionName"] == DBNull.Value ? "" : dr["SectionName"].ToString(),
                                SubjectId = dr["SubjectId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SubjectId"]),
                                SubjectName = dr["SubjectName"] == DBNull.Value ? "" : dr["SubjectName"].ToString(),

                                TotalLessons = dr["TotalLessons"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalLessons"]),
                                TotalDone = dr["TotalDone"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalDone"]),
                                TotalNotDone = dr["TotalNotDone"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalNotDone"]),
                                DonePercentage = dr["DonePercentage"] == DBNull.Value ? "" : dr["DonePercentage"].ToString()

                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlanSubjectCountList = objLessonPlanSubjectCountList
                    });


                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        public ResponseLessonPlannerBO GetLessonPlanDetailRecord(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is passed through as text; which rows come back for a given Action is
                // decided by the procedure, not by this method.
                spParameters.Add("@Action", DbType.String, objLessonPlannerBO.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objLessonPlannerBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@CategoryId", DbType.Int32, objLessonPlannerBO.CategoryId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetLessonPlanDetailRecord]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlannerDateList1 = new List<BO.LessonPlannerDateList1>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // The columns are guarded against DBNull, so any row the procedure
                            // returns maps without failing on NULLs.
                            objLessonPlannerDateList1.Add(new LessonPlannerDateList1()
                            {
                                TeacherRemarks = dr["TeacherRemarks"] == DBNull.Value ? "" : dr["TeacherRemarks"].ToString(),
                                SubjectId = dr["SubjectId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SubjectId"]),
                                Subject = dr["Subject"] == DBNull.Value ? "" : dr["Subject"].ToString(),
                                ClassId = dr["ClassId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["ClassId"]),
                                ClassName = dr["ClassName"] == DBNull.Value ? "" : dr["ClassName"].ToString(),
                                SectionId = dr["SectionId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SectionId"]),
                                SectionName = dr["SectionName"] == DBNull.Value ? "" : dr["SectionName"].ToString(),
                                BranchId = dr["BranchId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["BranchId"]),
                                TeacherId = dr["TeacherId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TeacherId"]),
                                StaffCode = dr["StaffCode"] == DBNull.Value ? "" : dr["StaffCode"].ToString(),
                                StaffName = dr["StaffName"] == DBNull.Value ? "" : dr["StaffName"].ToString(),
                                Id = dr["Id"] == DBNull.Value ? 0 : Convert.ToInt32(dr["Id"]),
                                LessonMasterId = dr["LessonMasterId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["LessonMasterId"]),
                                LessonDate = dr["LessonDate"] == DBNull.Value ? "" : dr["LessonDate"].ToString(),
                                ChapterName = dr["ChapterName"] == DBNull.Value ? "" : dr["ChapterName"].ToString(),
                                Description = dr["Description"] == DBNull.Value ? "" : dr["Description"].ToString(),
                                Remarks = dr["Remarks"] == DBNull.Value ? "" : dr["Remarks"].ToString(),
                                TeacherResponse = dr["TeacherResponse"] == DBNull.Value ? "" : dr["TeacherResponse"].ToString(),
                                TeacherResponseDate = dr["TeacherResponseDate"] == DBNull.Value ? "" : dr["TeacherResponseDate"].ToString(),
                                WeekName = dr["WeekName"] == DBNull.Value ? "" : dr["WeekName"].ToString(),
                                CategoryName = dr["CategoryName"] == DBNull.Value ? "" : dr["CategoryName"].ToString(),
                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlannerDateList1 = objLessonPlannerDateList1
                    });


                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }

        /// <summary>
        /// Per-thread list for the staff-wise counts, set only by GetLessonPlanCountStaffWise.
        /// </summary>
        [ThreadStatic] static List<LessonPlanStaffCountList> threadLessonPlanStaffCountList;
        public List<LessonPlanStaffCountList> objLessonPlanStaffCountList { get { return threadLessonPlanStaffCountList; } set { threadLessonPlanStaffCountList = value; } }

        /// <summary>
        /// Returns lesson totals per staff member, with the same seven filters as the other count
        /// methods. Each row adds DesignationName, StaffCategory, WeekName, CategoryName and
        /// ChapterName to the counts.
        /// </summary>
        public ResponseLessonPlannerBO GetLessonPlanCountStaffWise(LessonPlannerBO objLessonPlannerBO)
        {
            ResponseLessonPlannerBO objResponse = null;

            try
            {
                System.Collections.Hashtable dicParam = new System.Collections.Hashtable();
                var conSetting = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor dbOperation = new CommandExecutor((string)conSetting["ConnectionString"], true);
                DataSet DataSet = new DataSet();
                string[] TablesName = { "LessonPlanDateList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@BranchId", DbType.Int32, objLessonPlannerBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objLessonPlannerBO.StaffId, ParameterDirection.Input);
                spParameters.Add("@CategoryId", DbType.Int32, objLessonPlannerBO.CategoryId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objLessonPlannerBO.SubjectId, ParameterDirection.Input);
                spParameters.Add("@WeekId", DbType.Int32, objLessonPlannerBO.WeekId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objLessonPlannerBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objLessonPlannerBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dbOperation.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetLessonPlanCountStaffWise]", DataSet, TablesName, spParameters);

                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objLessonPlanStaffCountList = new List<BO.LessonPlanStaffCountList>();
                if (DataSet != null)
                {
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in DataSet.Tables[0].Rows)
                        {

                            // StaffId becomes 0 and the text fields become "" when NULL. The
                            // totals and DonePercentage are copied exactly as the procedure
                            // returns them.
                            objLessonPlanStaffCountList.Add(new LessonPlanStaffCountList()
                            {
                                StaffId = dr["StaffId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["StaffId"]),
                                StaffName = dr["StaffName"] == DBNull.Value ? "" : dr["StaffName"].ToString(),
                                WeekName = dr["WeekName"] == DBNull.Value ? "" : dr["WeekName"].ToString(),
                                CategoryName = dr["CategoryName"] == DBNull.Value ? "" : dr["CategoryName"].ToString(),
                                ChapterName = dr["ChapterName"] == DBNull.Value ? "" : dr["ChapterName"].ToString(),
                                DesignationName = dr["DesignationName"] == DBNull.Value ? "" : dr["DesignationName"].ToString(),
                                StaffCategory = dr["StaffCategory"] == DBNull.Value ? "" : dr["StaffCategory"].ToString(),
                                TotalLessons = dr["TotalLessons"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalLessons"]),
                                TotalDone = dr["TotalDone"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalDone"]),
                                TotalNotDone = dr["TotalNotDone"] == DBNull.Value ? 0 : Convert.ToInt32(dr["TotalNotDone"]),
                                DonePercentage = dr["DonePercentage"] == DBNull.Value ? "" : dr["DonePercentage"].ToString()

                            });
                        }
                    }
                    List<LessonPlannerBO> objPlannerBO = new List<LessonPlannerBO>();

                    objPlannerBO.Add(new LessonPlannerBO()
                    {
                        LessonPlanStaffCountList = objLessonPlanStaffCountList
                    });


                    // Counts are returned in LessonPlanStaffCountList of the wrapper BO, with code
                    // "1" and RecordCount when rows exist, and "0" otherwise.
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseObject = objPlannerBO;
                    if (DataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = DataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseLessonPlannerBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }


            }
            catch (Exception ex)
            {
                // As in every method here, an exception becomes code "0" with its message and a
                // null responseObject, instead of propagating to the caller.
                objResponse = new ResponseLessonPlannerBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;

            }

            return objResponse;
        }
    }
}
