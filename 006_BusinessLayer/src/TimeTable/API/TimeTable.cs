/*
 * Runs the school timetable module's database work. Each operation turns one request object into a
 * single stored-procedure call, then turns that procedure's output parameters and result sets into
 * a response object. A call reads the connection string from the "Setting" hashtable in
 * HttpContext.Current.Application and builds an SpParameters list whose inputs usually depend on
 * the request's Action text. It runs the procedure through CommandExecutor, and most calls copy
 * @Rcode and @Rmessage into responseCode and responseMessage. Result rows are either mapped into
 * typed list items or serialized whole to JSON text, then wrapped in a one-element list inside
 * responseObject. Callers share one lazily created instance, so its list properties hold whatever
 * the most recent call put there, and any exception inside an operation becomes responseCode "0"
 * with the exception text.
 */
using dal;
using BusinessLayer.TimeTable.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using BusinessLayer.CommonClass;
using System.Diagnostics;
using Newtonsoft.Json;
using System.Globalization;

namespace BusinessLayer.TimeTable.API
{
    /// <summary>
    /// Keeps no connection or request state between calls: each method builds its own
    /// CommandExecutor, DataSet and parameter list. Calls touch common state only through the
    /// cached instance and the four public list properties.
    /// </summary>
    public class TimeTable
    {
        /// <summary>
        /// Holds the shared instance; null until _getInstance is first read.
        /// </summary>
        private static TimeTable timetable;
        /// <summary>
        /// Creates the instance on first read and returns that same object afterwards. Every caller
        /// therefore sees the list properties left by the previous caller's method.
        /// </summary>
        public static TimeTable _getInstance
        {
            get
            {
                if (timetable == null)
                {
                    timetable = new TimeTable();
                }
                return timetable;
            }
        }
        #region "AddUpdate Lecture"
        /// <summary>
        /// Set by AddUpdateLecture, AddUpdateClassLecture and AddUpdateFreeLecture. Each assigns
        /// the very list object it also puts into the response wrapper, so the property and
        /// responseObject[0].lectureList point at one list until the next of those calls replaces
        /// it.
        /// </summary>
        public List<LectureList> objlectureList { get; set; }
        public ResponseTimeTableBO AddUpdateLecture(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponseBO = new ResponseTimeTableBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                // The connection string is looked up in the "Setting" hashtable kept in
                // application state, so this works only while HttpContext.Current is set, as
                // during a web request. Without it, or without a "Setting" entry, the lookup
                // throws and the method returns through the catch block with code "0".
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Names handed to ExecuteDataSet with the DataSet; only ds.Tables[0] is read later
                // in this method.
                string[] tables = { "Lecture Master" };

                // Both action branches add the same seven input names, putting DBNull.Value where
                // the action has no value, so the procedure gets one full input list whichever
                // branch runs.
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);

                // Matching ignores case, so "New" and "NEW" also choose this branch. @Action above
                // still carries the caller's original spelling, not the lower-cased text.
                if (objTimetableBO.Action.ToLower() == "new")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@lectureNo", DbType.Int32, objTimetableBO.lectureNo, ParameterDirection.Input);
                    oSpParameters.Add("@lectureName", DbType.String, objTimetableBO.lectureName, ParameterDirection.Input);
                    oSpParameters.Add("@lectureType", DbType.String, objTimetableBO.lectureType, ParameterDirection.Input);
                    oSpParameters.Add("@lectureTime", DbType.String, objTimetableBO.lectureTime, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                    // The client address comes from CommonMethods.GetIPAddress at call time, not
                    // from the request object. It travels with CreatedBy on each write action.
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objTimetableBO.Action.ToLower() == "get")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@lectureNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@lectureName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@lectureType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@lectureTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Output parameters are registered after all inputs. The 0 and empty text given
                // here are only starting values until the procedure sets them.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure and fills ds; the output parameter values are read only after
                // this call returns.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Timetable.AddUpdateLecture", ds, tables, oSpParameters);
                // @Rcode is declared Int16 but reaches callers as text, e.g. a returned 1 becomes
                // "1". A null output value turns into an empty string rather than throwing.
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // Code and message are copied before any rows are mapped, so they reach the caller
                // even when the result set is empty.
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // The new list is published on objlectureList before rows are read. An empty
                // result therefore leaves the property holding an empty list, not the previous
                // call's rows.
                List<LectureList> lectureRows = new List<LectureList>();
                objlectureList = lectureRows;
                // Rows are mapped only when a first table exists and has rows. Otherwise
                // responseObject is null and RecordCount 0, with the procedure's own code and
                // message.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Each row becomes one LectureList. Integer columns go through
                    // Convert.ToInt32, which throws on a database null and sends the call to the
                    // catch block. Text columns go through Convert.ToString, which turns a
                    // database null into an empty string. The CreatedBy and UpdatedBy columns fill
                    // the ...Name properties.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        lectureRows.Add(new LectureList()
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            lectureNo = Convert.ToInt32(dr["LectNo"]),
                            lectureTime = Convert.ToString(dr["LectureTime"]),
                            lectureName = Convert.ToString(dr["LectName"]),
                            lectureType = Convert.ToString(dr["LectType"]),
                            CreatedByName = Convert.ToString(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedByName = Convert.ToString(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),

                        });
                    }

                    // The rows travel inside a single TimeTableBO wrapper, so callers read
                    // responseObject[0].lectureList. For example, eight returned rows give one
                    // wrapper holding eight items and RecordCount 8.
                    List<TimeTableBO> objclickEventBOList = new List<TimeTableBO>();
                    {
                        objclickEventBOList.Add(new TimeTableBO()
                        {
                            lectureList = lectureRows,
                        });
                    }

                    objResponseBO.responseCode = iResult;
                    objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objclickEventBOList;
                }
                else
                {
                    // Empty result: the procedure's @Rmessage is the only explanation the caller
                    // gets, since no rows or wrapper are returned.
                    objResponseBO.responseObject = null;
                    objResponseBO.responseCode = iResult;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseMessage = OutputMsg;
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Any exception in the try block ends here: a missing connection setting, a null
                // Action, a database error, a missing column or a null integer column. Callers see
                // code "0" and the exception text. RecordCount and responseObject keep whatever
                // had been set before the failure.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion


        #region "AddUpdateClassLecture"
        /// <summary>
        /// Stores or lists a class's lectures-per-day count through
        /// Timetable.AddUpdateClassLecture. "new" sends BranchId, ClassId, LecturesPerDay, creator
        /// and client IP; "get" filters by BranchId alone and nulls the other inputs. Rows come
        /// back as class-lecture records with Id, branch and class names and an integer
        /// LecturesPerDay. They are stored in the shared objlectureList just as AddUpdateLecture
        /// does.
        /// </summary>
        public ResponseTimeTableBO AddUpdateClassLecture(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponseBO = new ResponseTimeTableBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                // Same application-state connection lookup as AddUpdateLecture, with the same need
                // for an active web request.
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Class Lecture" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);

                // Case-insensitive Action match. Any Action other than "new" or "get" reaches the
                // procedure with no branch, class or count inputs at all.
                if (objTimetableBO.Action.ToLower() == "new")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@LecturesPerDay", DbType.String, objTimetableBO.LecturesPerDay, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objTimetableBO.Action.ToLower() == "get")
                {
                    // A read uses BranchId as its only filter; ClassId, LecturesPerDay, CreatedBy
                    // and IpAddress go as database nulls.
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@LecturesPerDay", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the first result table is used, even though ExecuteDataSet may fill more.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Timetable.AddUpdateClassLecture", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // This local list shadows the property of the same name. The next line points the
                // property at this same list, so rows added below appear in both places.
                List<LectureList> objlectureList = new List<LectureList>();
                this.objlectureList = objlectureList;
                // Guarded against a missing table as well as an empty one, so a procedure that
                // returns no result set still yields the procedure's code and a null
                // responseObject.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Id, BranchId, ClassId and LecturesPerDay are read as integers; a database
                    // null in any of them throws and the call ends with code "0".
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        objlectureList.Add(new LectureList()
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            LecturesPerDay = Convert.ToInt32(dr["LecturesPerDay"]),
                            CreatedByName = Convert.ToString(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedByName = Convert.ToString(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),

                        });
                    }

                    // As in AddUpdateLecture, the list sits in one TimeTableBO's lectureList. The
                    // same LectureList type carries both lecture slots and class counts; only the
                    // filled fields differ.
                    List<TimeTableBO> objclickEventBOList = new List<TimeTableBO>();
                    {
                        objclickEventBOList.Add(new TimeTableBO()
                        {
                            lectureList = objlectureList,

                        });
                    }

                    objResponseBO.responseCode = iResult;
                    objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objclickEventBOList;
                }
                else
                {
                    objResponseBO.responseObject = null;
                    objResponseBO.responseCode = iResult;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseMessage = OutputMsg;
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // A failure here reports code "0"; objlectureList may already point at an empty
                // list if the failure came during row mapping.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion


        #region "AddUpdateFreeLecture"
        /// <summary>
        /// Sends a section's FreeLectureNo through Timetable.AddUpdateFreeLecture, or lists the
        /// stored records for a branch. Unlike the two methods above, "new" also passes Id and
        /// SectionId. Returned rows add SectionId, SectionName and FreeLectureNo to the fields
        /// AddUpdateClassLecture reads.
        /// </summary>
        public ResponseTimeTableBO AddUpdateFreeLecture(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponseBO = new ResponseTimeTableBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Class Lecture" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);

                // Case-insensitive; only "new" and "get" add inputs, and other Action values send
                // just @Action and the outputs.
                if (objTimetableBO.Action.ToLower() == "new")
                {

                    // Id is taken from the request even for "new", so whatever value the caller
                    // leaves in Id reaches the procedure unchanged.
                    oSpParameters.Add("@Id", DbType.Int32, objTimetableBO.Id, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objTimetableBO.SectionId, ParameterDirection.Input);
                    oSpParameters.Add("@FreeLectureNo", DbType.Int32, objTimetableBO.FreeLectureNo, ParameterDirection.Input);                    
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objTimetableBO.Action.ToLower() == "get")
                {
                    // A read sends Id, ClassId, SectionId and FreeLectureNo as nulls and filters
                    // by BranchId only.
                    oSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@FreeLectureNo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Result rows are expected in ds.Tables[0]; the procedure's output code and
                // message are read right after.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Timetable.AddUpdateFreeLecture", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // Replaces objlectureList again, so after this call the property holds
                // free-lecture rows instead of lecture-slot or class-count rows from an earlier
                // call.
                List<LectureList> objlectureList = new List<LectureList>();
                this.objlectureList = objlectureList;
                // Both a missing table and an empty one fall to the else branch with null data and
                // RecordCount 0.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // SectionId and FreeLectureNo join the integer columns; a null in either ends
                    // the call in the catch block.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        objlectureList.Add(new LectureList()
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FreeLectureNo = Convert.ToInt32(dr["FreeLectureNo"]),                            
                            CreatedByName = Convert.ToString(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedByName = Convert.ToString(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),

                        });
                    }

                    // One TimeTableBO wrapper again, so the caller reads
                    // responseObject[0].lectureList for these rows as well.
                    List<TimeTableBO> objclickEventBOList = new List<TimeTableBO>();
                    {
                        objclickEventBOList.Add(new TimeTableBO()
                        {
                            lectureList = objlectureList,

                        });
                    }

                    objResponseBO.responseCode = iResult;
                    objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objclickEventBOList;
                }
                else
                {
                    objResponseBO.responseObject = null;
                    objResponseBO.responseCode = iResult;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseMessage = OutputMsg;
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // The exception message replaces the procedure's message, so callers cannot tell
                // from the response whether the database call itself ran.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion
      
        #region "Manage Time table Allocation"
        /// <summary>
        /// Shared result list for the allocation, mother-teacher, substitution, timetable-master
        /// and lecture-detail methods, each of which assigns a fresh list before reading rows.
        /// Several JSON-returning methods reset it to an empty list without filling it.
        /// </summary>
        public List<ManageAllocationWork> objManageAllocationWorkList { get; set; }
        /// <summary>
        /// Reads, adds, updates or deletes teacher allocations for a class section and subject via
        /// [Timetable].[Sp_manageallocation]. "get" and "delete" share one branch that sends
        /// branch, class, subject and section; they differ only in AutoId, which is null for "get"
        /// and the request's AutoId for "delete". "update" sends every field including AutoId, and
        /// "new" sends every field with AutoId null.
        /// </summary>
        public ResponseManageAllocation GetUpdateManageAllocation(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Two table names are supplied, though only ds.Tables[0] is read below.
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objManageAllocation.Action, ParameterDirection.Input);
                // Case-insensitive match; "delete" shares this branch with "get" because both send
                // the same four filters and null staff fields.
                if (objManageAllocation.Action.ToLower() == "get" || objManageAllocation.Action.ToLower() == "delete")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SubjectId", DbType.Int32, objManageAllocation.SubjectId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    // The only input that differs between a read and a delete: a delete names the
                    // allocation row through AutoId.
                    if (objManageAllocation.Action.ToLower() == "get")
                    {
                        oSpParameters.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@AutoId", DbType.Int32, objManageAllocation.AutoId, ParameterDirection.Input);
                    }
                    // TeacherId, Counting, IsSaturday, isClassTeacher and CreatedBy carry no
                    // values for read or delete.
                    oSpParameters.Add("@TeacherId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Counting", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsSaturday", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@isClassTeacher", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "update")
                {
                    // Update is the only branch that sends AutoId together with the staff fields.
                    // IsSaturday and isClassTeacher travel as integers, the same type they are
                    // read back as.
                    oSpParameters.Add("@AutoId", DbType.Int32, objManageAllocation.AutoId, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SubjectId", DbType.Int32, objManageAllocation.SubjectId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageAllocation.TeacherId, ParameterDirection.Input);
                    oSpParameters.Add("@Counting", DbType.Int32, objManageAllocation.Counting, ParameterDirection.Input);
                    oSpParameters.Add("@IsSaturday", DbType.Int32, objManageAllocation.IsSaturday, ParameterDirection.Input);
                    oSpParameters.Add("@isClassTeacher", DbType.Int32, objManageAllocation.isClassTeacher, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "new")
                {
                    // A new allocation sends every value the update branch sends except AutoId,
                    // which is sent as a database null.
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SubjectId", DbType.Int32, objManageAllocation.SubjectId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    oSpParameters.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageAllocation.TeacherId, ParameterDirection.Input);
                    oSpParameters.Add("@Counting", DbType.Int32, objManageAllocation.Counting, ParameterDirection.Input);
                    oSpParameters.Add("@IsSaturday", DbType.Int32, objManageAllocation.IsSaturday, ParameterDirection.Input);
                    oSpParameters.Add("@isClassTeacher", DbType.Int32, objManageAllocation.isClassTeacher, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                // Output parameters follow the inputs in every branch. An Action matching none of
                // the branches sends only @Action and these two outputs.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is schema-qualified in brackets; the result rows arrive in
                // ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_manageallocation]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));

                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // Set before mapping, so a call that fails while mapping a row has already
                // recorded the procedure's message before the catch block overwrites it.
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // A new list is published on the shared property before rows are read, replacing
                // whatever an earlier allocation, substitution or detail call left there.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;
                if (ds != null)
                {
                    // Table 0 is indexed directly. When the procedure returns no result set at
                    // all, the indexer throws and the response comes from the catch block with
                    // code "0", not from the procedure's own message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes a ManageAllocationWork. The class name comes from the
                        // ClassMasterName column, and StaffId and StaffCategoryId come from the
                        // row rather than from the request's TeacherId.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objManageAllocationWorkList.Add(new ManageAllocationWork()
                            {
                                AutoId = Convert.ToInt32(dr["AutoId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                Counting = Convert.ToInt32(dr["Counting"]),
                                IsSaturday = Convert.ToInt32(dr["IsSaturday"]),
                                isClassTeacher = Convert.ToInt32(dr["isClassTeacher"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                CreatedByName = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedByName = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                        // One ManageAllocationBO wraps the list, so callers read
                        // responseObject[0].ManageAllocationWorkList. RecordCount equals the
                        // number of allocation rows.
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                ManageAllocationWorkList = objManageAllocationWorkList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // An empty first table gives null data and RecordCount 0 while keeping the
                        // procedure's code and message.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Any failure, including a null integer column such as Counting or
                // StaffCategoryId, ends with code "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region Mother Teacher
        /// <summary>
        /// Sets or lists the IsMotherTeacher flag for a teacher in a class section through
        /// [Timetable].[MotherTeacherAddUpdate]. "save" sends branch, class, section, teacher and
        /// IsMotherTeacher with Id null. "get" filters by branch, class and section, and
        /// "statuschange" sends only Id plus the acting user and client IP. Rows carry Id and
        /// IsMotherTeacher instead of the subject and counting fields used by allocations.
        /// </summary>
        public ResponseManageAllocation GetUpdateMotherTeacher(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Same two table names as the allocation call; only the first result table is
                // read.
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objManageAllocation.Action, ParameterDirection.Input);

                // Actions are matched case-insensitively; "save", "get" and "statuschange" are the
                // only ones that add inputs.
                if (objManageAllocation.Action.ToLower() == "save")
                {
                    // Id is always null for "save", so the request's Id is ignored on this path.
                    oSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageAllocation.TeacherId, ParameterDirection.Input);
                    oSpParameters.Add("@IsMotherTeacher", DbType.Int32, objManageAllocation.IsMotherTeacher, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "get")
                {
                    // A read sends the class-section filters and nulls the teacher, flag, creator
                    // and IP inputs.
                    oSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsMotherTeacher", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "statuschange")
                {
                    // statuschange sends nulls for every descriptive field, so only Id, CreatedBy
                    // and the client IP carry values for this action.
                    oSpParameters.Add("@Id", DbType.Int32, objManageAllocation.Id, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsMotherTeacher", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Result rows come back in ds.Tables[0] for each of the three actions.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[MotherTeacherAddUpdate]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));

                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // Shares objManageAllocationWorkList with the allocation methods; after this call
                // it holds mother-teacher rows.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;
                if (ds != null)
                {
                    // Table 0 is indexed without a count check, so a call returning no result set
                    // reports code "0" from the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id, BranchId, ClassId, SectionId, StaffCategoryId, IsMotherTeacher
                            // and StaffId are read as integers. A null in any of them ends the
                            // call with code "0", and the class name again comes from
                            // ClassMasterName.
                            objManageAllocationWorkList.Add(new ManageAllocationWork()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                IsMotherTeacher = Convert.ToInt32(dr["IsMotherTeacher"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                CreatedByName = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedByName = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                        // Wrapped in a single ManageAllocationBO, as in the allocation method, so
                        // the same client code can read both.
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                ManageAllocationWorkList = objManageAllocationWorkList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // No rows: responseObject null and RecordCount 0, with the procedure's
                        // message.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0" and the exception text; the shared list may already
                // have been replaced with an empty or partly filled list.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region Substitution
        /// <summary>
        /// Saves, updates, lists or toggles temporary staff substitutions through
        /// [Timetable].[TemporarySubstitutionAddUpdate]. "save" and "update" share one branch that
        /// sends Id, both staff ids, an optional date range, Reason, IsActive, creator and IP.
        /// "get" filters by branch and optional dates, and "statuschange" sends Id, branch and
        /// optional dates. Dates arrive as dd-MM-yyyy text and are rewritten as yyyy-MM-dd text
        /// before sending.
        /// </summary>
        public ResponseManageAllocation GetUpdateTemporarySubstitution(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objManageAllocation.Action, ParameterDirection.Input);

                // "save" and "update" differ only in the @Action text the procedure receives; both
                // send the request's Id.
                if (objManageAllocation.Action.ToLower() == "save" || objManageAllocation.Action.ToLower() == "update")
                {
                    // Id, OriginalStaffId and ReplacementStaffId are taken as they stand from the
                    // request.
                    oSpParameters.Add("@Id", DbType.Int32, objManageAllocation.Id, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@OriginalStaffId", DbType.Int32, objManageAllocation.OriginalStaffId, ParameterDirection.Input);
                    oSpParameters.Add("@ReplacementStaffId", DbType.Int32, objManageAllocation.ReplacementStaffId, ParameterDirection.Input);
                    // A null or empty Fromdate becomes a database null. Otherwise the text must
                    // match dd-MM-yyyy exactly: "05-03-" plus a four-digit year becomes that year
                    // followed by "-03-05". Text in another shape, such as with slashes, throws
                    // FormatException and the call returns code "0".
                    if (!string.IsNullOrEmpty(objManageAllocation.Fromdate))
                    {
                        oSpParameters.Add("@FromDate", DbType.String, DateTime.ParseExact(objManageAllocation.Fromdate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    // Todate follows the same rule independently, so a range may be sent with only
                    // one end set.
                    if (!string.IsNullOrEmpty(objManageAllocation.Todate))
                    {
                        oSpParameters.Add("@ToDate", DbType.String, DateTime.ParseExact(objManageAllocation.Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    
                    // Reason and IsActive go through unchecked; a null Reason is passed as the
                    // request holds it.
                    oSpParameters.Add("@Reason", DbType.String, objManageAllocation.Reason, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, objManageAllocation.IsActive, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "get")
                {

                    // A read leaves Id and both staff ids null; only the branch and any supplied
                    // dates carry values.
                    oSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@OriginalStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ReplacementStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Date text is converted on reads as well, so a malformed Fromdate fails a
                    // "get" before the database is reached.
                    if (!string.IsNullOrEmpty(objManageAllocation.Fromdate))
                    {
                        oSpParameters.Add("@FromDate", DbType.String, DateTime.ParseExact(objManageAllocation.Fromdate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objManageAllocation.Todate))
                    {
                        oSpParameters.Add("@ToDate", DbType.String, DateTime.ParseExact(objManageAllocation.Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }

                    oSpParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "statuschange")
                {
                    // statuschange sends Id and BranchId with nulls for staff, Reason and
                    // IsActive. Any dates present are still converted, so malformed date text
                    // fails this action too.
                    oSpParameters.Add("@Id", DbType.Int32, objManageAllocation.Id, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@OriginalStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ReplacementStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Same optional dd-MM-yyyy handling as the save branch.
                    if (!string.IsNullOrEmpty(objManageAllocation.Fromdate))
                    {
                        oSpParameters.Add("@FromDate", DbType.String, DateTime.ParseExact(objManageAllocation.Fromdate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    if (!string.IsNullOrEmpty(objManageAllocation.Todate))
                    {
                        oSpParameters.Add("@ToDate", DbType.String, DateTime.ParseExact(objManageAllocation.Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    
                    oSpParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Each branch adds the same input names, so the procedure always receives one
                // complete input list for the three known actions.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[TemporarySubstitutionAddUpdate]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));

                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // After this call the shared allocation list holds substitution rows.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;
                if (ds != null)
                {
                    // Table 0 is read directly, so a missing result set shows up as code "0" with
                    // an index error message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // OriginalStaffId, ReplacementStaffId and IsActive are read as
                            // integers. StartDate and EndDate are copied as Convert.ToString gives
                            // them: a date-typed column yields text in the server's current
                            // culture, not dd-MM-yyyy.
                            objManageAllocationWorkList.Add(new ManageAllocationWork()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                OriginalStaffId = Convert.ToInt32(dr["OriginalStaffId"]),
                                OriginalStaffName = Convert.ToString(dr["OriginalStaffName"]),
                                ReplacementStaffId = Convert.ToInt32(dr["ReplacementStaffId"]),
                                ReplacementStaffName = Convert.ToString(dr["ReplacementStaffName"]),
                                StartDate = Convert.ToString(dr["StartDate"]),
                                EndDate = Convert.ToString(dr["EndDate"]),
                                Reason = Convert.ToString(dr["Reason"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedByName = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedByName = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                        // One ManageAllocationBO wrapper carries the substitution rows in
                        // ManageAllocationWorkList.
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                ManageAllocationWorkList = objManageAllocationWorkList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // A failed date parse or row conversion lands here, with the exception text as the
                // message.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region Permanent Sub

        public ResponseManageAllocation GetUpdatePermanentSubstitution(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objManageAllocation.Action, ParameterDirection.Input);

                // Case-insensitive Action match; the three branches add the same input names.
                if (objManageAllocation.Action.ToLower() == "save")
                {
                    // Id is always null for save, whatever the request holds.
                    oSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@OriginalStaffId", DbType.Int32, objManageAllocation.OriginalStaffId, ParameterDirection.Input);
                    oSpParameters.Add("@ReplacementStaffId", DbType.Int32, objManageAllocation.ReplacementStaffId, ParameterDirection.Input);
                    // EffectiveDate is optional: null or empty gives a database null. Otherwise
                    // dd-MM-yyyy text is rewritten as yyyy-MM-dd, and text in any other shape
                    // throws and ends the call with code "0".
                    if (!string.IsNullOrEmpty(objManageAllocation.EffectiveDate))
                    {
                        oSpParameters.Add("@EffectiveDate", DbType.String, DateTime.ParseExact(objManageAllocation.EffectiveDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@EffectiveDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    oSpParameters.Add("@Reason", DbType.String, objManageAllocation.Reason, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, objManageAllocation.IsActive, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "get")
                {

                    // A read nulls Id, staff ids, Reason, IsActive and creator, keeping BranchId
                    // and any EffectiveDate.
                    oSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@OriginalStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ReplacementStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objManageAllocation.EffectiveDate))
                    {
                        oSpParameters.Add("@EffectiveDate", DbType.String, DateTime.ParseExact(objManageAllocation.EffectiveDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@EffectiveDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    oSpParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "statuschange")
                {
                    // statuschange sends Id, BranchId and optional EffectiveDate with the acting
                    // user and IP; staff ids, Reason and IsActive are null.
                    oSpParameters.Add("@Id", DbType.Int32, objManageAllocation.Id, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@OriginalStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ReplacementStaffId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    if (!string.IsNullOrEmpty(objManageAllocation.EffectiveDate))
                    {
                        oSpParameters.Add("@EffectiveDate", DbType.String, DateTime.ParseExact(objManageAllocation.EffectiveDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        oSpParameters.Add("@EffectiveDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    }
                    oSpParameters.Add("@Reason", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows of the matching substitutions are expected in the first result table.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[PermanentSubstitutionAddUpdate]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));

                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // After this call the shared allocation list holds permanent-substitution rows.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;
                if (ds != null)
                {
                    // No table-count check: an absent result set ends in the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // EffectiveDate is copied back as the column's text form; IsActive,
                            // OriginalStaffId and ReplacementStaffId are read as integers.
                            objManageAllocationWorkList.Add(new ManageAllocationWork()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                OriginalStaffId = Convert.ToInt32(dr["OriginalStaffId"]),
                                OriginalStaffName = Convert.ToString(dr["OriginalStaffName"]),
                                ReplacementStaffId = Convert.ToInt32(dr["ReplacementStaffId"]),
                                ReplacementStaffName = Convert.ToString(dr["ReplacementStaffName"]),
                                EffectiveDate = Convert.ToString(dr["EffectiveDate"]),
                                Reason = Convert.ToString(dr["Reason"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedByName = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedByName = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                        // Wrapped in one ManageAllocationBO, in the same shape as temporary
                        // substitutions.
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                ManageAllocationWorkList = objManageAllocationWorkList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }

        #endregion
        #region "Manage Time Table Master"
        /// <summary>
        /// Reads and edits timetable master entries, each holding a day (Tday), lecture number,
        /// teacher, subject and Lstatus for a class section, through
        /// [Timetable].[Sp_ManageTimeTableMaster]. Four separate if blocks choose the inputs;
        /// because the Action strings differ, at most one of them runs. "get" sends the class
        /// filters plus StaffCategoryId, TeacherId, Lecture and Lstatus, while "update" targets
        /// AutoId and sends Tday. "delete" sends branch, AutoId, StaffCategoryId and TeacherId, and
        /// "new" sends the full entry with AutoId and StaffCategoryId null.
        /// </summary>
        public ResponseManageAllocation ManageTimeTableMaster(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                // Case-insensitive; any Action outside the four adds no inputs beyond @Action.
                if (objManageTimeTableMaster.Action.ToLower() == "get")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);

                    // A read has no row key and no day: AutoId and Tday are null, while teacher,
                    // lecture and status filters come from the request.
                    oSpParameters.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                    oSpParameters.Add("@Tday", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    oSpParameters.Add("@Lecture", DbType.String, objManageTimeTableMaster.Lecture, ParameterDirection.Input);
                    oSpParameters.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                }

                // Update sends AutoId and Tday with the class, subject and section, and leaves
                // StaffCategoryId null.
                if (objManageTimeTableMaster.Action.ToLower() == "update")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);

                    // AutoId names the entry to change; Lecture and Lstatus travel as strings.
                    oSpParameters.Add("@AutoId", DbType.Int32, objManageTimeTableMaster.AutoId, ParameterDirection.Input);
                    oSpParameters.Add("@StaffCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Tday", DbType.String, objManageTimeTableMaster.Tday, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    oSpParameters.Add("@Lecture", DbType.String, objManageTimeTableMaster.Lecture, ParameterDirection.Input);
                    oSpParameters.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                }
                // Delete nulls the class, subject and section ids and keeps the branch, the entry
                // key and the staff fields.
                if (objManageTimeTableMaster.Action.ToLower() == "delete")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    // AutoId, StaffCategoryId and TeacherId are the values a delete carries
                    // besides BranchId.
                    oSpParameters.Add("@AutoId", DbType.Int32, objManageTimeTableMaster.AutoId, ParameterDirection.Input);
                    oSpParameters.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                    oSpParameters.Add("@Tday", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    oSpParameters.Add("@Lecture", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Lstatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // New entries send AutoId and StaffCategoryId as nulls and the rest from the
                // request.
                if (objManageTimeTableMaster.Action.ToLower() == "new")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);

                    // No key is sent for "new"; Tday, TeacherId, Lecture and Lstatus come from the
                    // request.
                    oSpParameters.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@StaffCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Tday", DbType.String, objManageTimeTableMaster.Tday, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    oSpParameters.Add("@Lecture", DbType.String, objManageTimeTableMaster.Lecture, ParameterDirection.Input);
                    oSpParameters.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Result rows for every action are read from ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_ManageTimeTableMaster]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;


                // After this call the shared allocation list holds timetable master entries.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;
                if (ds != null)
                {
                    // Table 0 is indexed directly; a call that returns no result set ends with
                    // code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Master rows read AutoId, TeacherId, Lecture and StaffCategoryId as
                            // integers alongside the class, subject and section ids; Tday and
                            // Lstatus stay text. Here the class name comes from ClassName, not
                            // ClassMasterName.
                            objManageAllocationWorkList.Add(new ManageAllocationWork()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AutoId = Convert.ToInt32(dr["AutoId"]),
                                Tday = Convert.ToString(dr["Tday"]),
                                TeacherId = Convert.ToInt32(dr["TeacherId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                Lecture = Convert.ToInt32(dr["Lecture"]),
                                Lstatus = Convert.ToString(dr["Lstatus"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                            });
                        }
                        // One ManageAllocationBO wrapper, read by callers as
                        // responseObject[0].ManageAllocationWorkList.
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                ManageAllocationWorkList = objManageAllocationWorkList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures, including a non-numeric Lecture column, report code "0" and the
                // exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region "Manage Lect Entry"

        /// <summary>
        /// Set only by lectNotAvail, to the rows it maps.
        /// </summary>
        public List<LectNotAvailList> objLectNotAvailList { get; set; }
        public ResponseManageAllocation lectNotAvail(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                // Columns added by name alone are string columns, so the row number and lecture
                // number are held as text in this table.
                DataTable dtFile = new DataTable();
                dtFile.Columns.Add("RowId");
                dtFile.Columns.Add("LectNo");

                // Rows are numbered from 1 in list order: lectures 3 and 5 become rows (1, 3) and
                // (2, 5).
                int i = 1;
                // A null LectNotAvailList throws here, before any parameter is built, and the call
                // returns code "0".
                foreach (LectNotAvailList fileItem in objManageTimeTableMaster.LectNotAvailList)
                {
                    dtFile.Rows.Add(i, fileItem.LectNo);
                    i++;
                }

                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Teacher's Lecture List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                // Three separate if blocks; only the one matching the lower-cased Action adds
                // inputs.
                if (objManageTimeTableMaster.Action.ToLower() == "get")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                    oSpParameters.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    // DbType has no member for table-valued data, so the SqlDbType.Structured
                    // overload carries the DataTable.
                    oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtFile, ParameterDirection.Input);
                }

                // Delete sends the same teacher and branch as a read, plus the caller's Date text.
                if (objManageTimeTableMaster.Action.ToLower() == "delete")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                    // Date is passed exactly as received, without the dd-MM-yyyy conversion the
                    // range dates get.
                    oSpParameters.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                    oSpParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtFile, ParameterDirection.Input);
                }

                // Insert is the only action that sends a date range.
                if (objManageTimeTableMaster.Action.ToLower() == "insert")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                    oSpParameters.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);

                    // ParseExact needs both dates in dd-MM-yyyy form; a null or differently shaped
                    // string throws before the procedure runs.
                    DateTime FromDate = DateTime.ParseExact(objManageTimeTableMaster.Fromdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objManageTimeTableMaster.Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // Here the parsed DateTime values are sent typed as Date, unlike the
                    // substitution methods, which send reformatted text.
                    oSpParameters.Add("@FromDate", DbType.Date, FromDate, ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.Date, ToDate, ParameterDirection.Input);                   
                    oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtFile, ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is lower-case "timetable"; rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "timetable.Sp_insertUpdateTbNotAvail", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));

                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;


                // After this call objLectNotAvailList holds this method's rows or an empty list.
                List<LectNotAvailList> objLectNotAvailList = new List<LectNotAvailList>();
                this.objLectNotAvailList = objLectNotAvailList;
                if (ds != null)
                {
                    // No table-count check: a missing result set ends in the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rows carry the teacher's StaffId, StaffName, StaffCategoryId and
                            // DesignationName, with Date and LectureNo as text. A null BranchId,
                            // StaffId or StaffCategoryId ends the call with code "0".
                            objLectNotAvailList.Add(new LectNotAvailList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),                                
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),                                
                                Date = Convert.ToString(dr["Date"]),
                                LectureNo = Convert.ToString(dr["LectureNo"]),                                
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                            });

                        }

                        // The rows sit in the wrapper's LectNotAvailList, not in
                        // ManageAllocationWorkList.
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                LectNotAvailList = objLectNotAvailList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0"; a list error before the database call also lands here.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion
        #region "Manage Class Not Avail"

        /// <summary>
        /// Marks, lists or clears lectures when a class section is unavailable, via
        /// TimeTable.sp_insertUpdateTbClassNotAvail. The request's ClassNotAvailList becomes a
        /// (LectNo, SectionId) table-valued parameter sent with every recognised action. "insert"
        /// and "delete" parse Date as MM/dd/yyyy, month first with slashes, unlike the dd-MM-yyyy
        /// text used elsewhere in this class.
        /// </summary>
        public ResponseTimeTableBO ClassNotAvail(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponseBO = new ResponseTimeTableBO();
            try
            {
                // Two string columns in the order LectNo then SectionId; DataRowCollection.Add
                // fills them by position.
                DataTable dt = new DataTable();
                dt.Columns.AddRange(new DataColumn[] {
                    new DataColumn("LectNo"),
                    new DataColumn("SectionId")
                });

                // Each item becomes one row in list order: items (2, 7) and (4, 7) give two rows.
                // No numbering column is added, and a null list throws and returns code "0".
                foreach (ClassNotAvailList casualLeave in objTimetableBO.ClassNotAvailList)
                {
                    dt.Rows.Add(new object[] {
                        casualLeave.LectNo,
                        casualLeave.SectionId
                    });
                }
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Teacher's Lecture List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                oSpParameters.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                // Case-insensitive; an unrecognised Action sends only @Action and the outputs,
                // without the table.
                if (objTimetableBO.Action.ToLower() == "insert")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    // Insert sends SectionId as null, so sections reach the procedure only through
                    // the table rows.
                    oSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Month-first parse: "03/15/" plus a year is accepted, while day-first text
                    // such as "15-03-" plus a year throws FormatException.
                    DateTime Date = DateTime.ParseExact(objTimetableBO.Date, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    oSpParameters.Add("@Date", DbType.Date, Date, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                    oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objTimetableBO.Action.ToLower() == "delete")
                {
                    // Delete sends the request's SectionId as well as the table.
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    // Uses the same MM/dd/yyyy parse as insert, so a delete needs a date in that
                    // form too.
                    oSpParameters.Add("@SectionId", DbType.Int32, objTimetableBO.SectionId, ParameterDirection.Input);
                    DateTime Date = DateTime.ParseExact(objTimetableBO.Date, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    oSpParameters.Add("@Date", DbType.Date, Date, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dt, ParameterDirection.Input);
                }
                else if (objTimetableBO.Action.ToLower() == "get")
                {
                    // A read nulls SectionId, Date and CreatedBy and still sends the table.
                    oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dt, ParameterDirection.Input);
                }

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "TimeTable.sp_insertUpdateTbClassNotAvail", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // A fresh list, stored on objClassNotAvailList by the next line.
                List<ClassNotAvailList> objClassNotAvailList = new List<ClassNotAvailList>();
                // This is the only method that fills objClassNotAvailList; ClassNotAvailNew and
                // TeacherNotAvalProc reset it to an empty list.
                this.objClassNotAvailList = objClassNotAvailList;
                if (ds != null)
                {
                    // Table 0 is indexed directly; a missing result set ends with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // LectureNo is read as text, and BranchId, ClassId and SectionId as
                            // integers.
                            objClassNotAvailList.Add(new ClassNotAvailList()
                            {
                                Date = Convert.ToString(dr["Date"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),                                
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                LectureNo = Convert.ToString(dr["LectureNo"])

                            });

                        }

                        // The rows ride in the wrapper's ClassNotAvailList property.
                        List<TimeTableBO> objclickEventBOList = new List<TimeTableBO>();
                        {
                            objclickEventBOList.Add(new TimeTableBO()
                            {
                                ClassNotAvailList = objClassNotAvailList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures, including a date not in MM/dd/yyyy form, report code "0".
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion
        #region "Manage Lect Entry Location"

        public ResponseManageAllocation ManageLectureDetails(ManageAllocationBO objManageLectureDetails)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The table name given is only a label for the first result set.
                string[] tables = { "[Timetable].[LectureMaster]" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objManageLectureDetails.Action, ParameterDirection.Input);
                // Case-insensitive; BranchId is the only filter this procedure gets.
                if (objManageLectureDetails.Action.ToLower() == "get")
                {
                    oSpParameters.Add("@BranchId", DbType.Int32, objManageLectureDetails.BranchId, ParameterDirection.Input);
                }
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Rows are read from ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[LectureDetails]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // After this call the shared allocation list holds lecture-timing rows.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;
                if (ds != null)
                {
                    // No table-count check here either.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BranchId, LectureId and lectNo are integers, and LectureTime is
                            // copied as text.
                            objManageAllocationWorkList.Add(new ManageAllocationWork()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                LectureId = Convert.ToInt32(dr["LectureId"]),
                                LectureTime = Convert.ToString(dr["LectureTime"]),
                                lectNo = Convert.ToInt32(dr["lectNo"]),
                            });
                        }
                        // One ManageAllocationBO wrapper, read through ManageAllocationWorkList.
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                ManageAllocationWorkList = objManageAllocationWorkList,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion
        #region GetClasswiseTimeTable
        /// <summary>
        /// Fetches one class section's timetable for a given Day through
        /// [TimeTable].[ClasswiseTimeTable]. The first result table reaches the caller as a JSON
        /// array string in ClassWiseTimetable rather than as typed rows, so its column set is
        /// whatever the procedure returns. The shared allocation list is reset to empty and not
        /// filled.
        /// </summary>
        public ResponseManageAllocation GetClasswiseTimeTable(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            // Stays empty unless the first table has rows.
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                // No Action is sent; branch, class, section and Day go as they stand.
                oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                // Day is passed as plain text with no check of its value here.
                oSpParameters.Add("@Day", DbType.String, objManageAllocation.Day, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[TimeTable].[ClasswiseTimeTable]", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // Reset so readers of the property do not see an earlier call's rows.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                if (ds != null)
                {
                    // Table 0 is indexed directly; a missing result set ends with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // JsonConvert serializes a DataTable as an array of objects keyed by
                        // column name: two rows with columns Lecture and Monday give
                        // [{"Lecture":…,"Monday":…},{…}].
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            // The JSON goes into ClassWiseTimetable, not the jsondata property
                            // used by most other JSON methods.
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                ClassWiseTimetable = jsondata
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion
        #region GetTeacherwiseTimeTable
        /// <summary>
        /// Fetches a teacher timetable for a Day through [Timetable].[TeacherwiseTimeTable] and
        /// returns the first table as JSON in TeacherwiseTimeTable.
        /// </summary>
        public ResponseManageAllocation GetTeacherwiseTimeTable(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@StaffCategoryId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@StaffId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@Day", DbType.String, objManageAllocation.Day, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[TeacherwiseTimeTable]", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // The shared allocation list is emptied; this method does not fill it.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The whole first table is serialized; RecordCount below is its row count.
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            // The JSON goes into TeacherwiseTimeTable, distinct from
                            // ClassWiseTimetable and jsondata.
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                TeacherwiseTimeTable = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0".
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region TimeTable Generation
        public ResponseManageAllocation GenerateTimeTable(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            DataSet ds = new DataSet();
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tables = { "Student Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);


                // One string column, ClassId, filled by position.
                DataTable dt = new DataTable();
                dt.Columns.Add("ClassId");

                int i = 1;
                // One row per classList entry in list order; a null classList throws and the
                // method returns code "0".
                foreach (classList class1 in objManageAllocation.classList)
                {
                    dt.Rows.Add(class1.ClassId);
                    i++;
                }
                oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                // Class ids travel only in this table; there is no scalar ClassId input.
                oSpParameters.AddSQL("@classList", SqlDbType.Structured, dt, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet; the output
                // parameters are still read afterwards.
                oCmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[Timetable].[GenerateTimeTable]", oSpParameters);

                // The procedure's code and message are the whole result of a successful call.
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }

        public ResponseManageAllocation GenerateTimeTableModelSchool(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();

            try
            {
                CommandExecutor oCmdExecutor = new CommandExecutor(
                    (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                // Names for up to three result sets, in the order the procedure returns them.
                string[] tables = { "Result", "AllocationSummary", "GeneratedTimetable" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                // ClearExisting is passed through as an integer without interpretation here.
                oSpParameters.Add("@ClearExisting", DbType.Int32, objManageAllocation.ClearExisting, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Int32 output, unlike the Int16 @Rcode used by most calls in this class;
                // Convert.ToString handles either.
                oSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet is used here, unlike GenerateTimeTable, so the result sets can be
                // counted.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[GenerateTimeTableModel]",
                    ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string outputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = outputMsg;
                // RecordCount counts rows of the third result set when at least three tables come
                // back: tables of 1, 6 and 240 rows give 240. With two or fewer tables it is 0.
                objResponseBO.RecordCount = ds.Tables.Count > 2 ? ds.Tables[2].Rows.Count : 0;
                // No rows are returned to the caller, only the count.
                objResponseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // Unlike most methods here, the catch block also clears RecordCount and
                // responseObject, so a failure reports 0 and null.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }

            return objResponseBO;
        }

        /// <summary>
        /// Same flow as GenerateTimeTableModelSchool with the same inputs, but it calls
        /// [Timetable].[GenerateTimeTableCommon]. The response again carries only the code, the
        /// message and the third result set's row count.
        /// </summary>
        public ResponseManageAllocation GenerateTimeTableCommon(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();

            try
            {
                CommandExecutor oCmdExecutor = new CommandExecutor(
                    (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                // Same three result-set names; only the third is counted.
                string[] tables = { "Result", "AllocationSummary", "GeneratedTimetable" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClearExisting", DbType.Int32, objManageAllocation.ClearExisting, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This procedure name is the only difference from the model-school generator.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[GenerateTimeTableCommon]",
                    ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string outputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = outputMsg;
                // Fewer than three returned tables leave RecordCount at 0.
                objResponseBO.RecordCount = ds.Tables.Count > 2 ? ds.Tables[2].Rows.Count : 0;
                objResponseBO.responseObject = null;
            }
            catch (Exception ex)
            {
                // Failures reset code, message, count and data together.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }

            return objResponseBO;
        }
        #endregion

        #region Get TimeTable Model School (new matrix format)
        /// <summary>
        /// Reads one class section's generated timetable from [timetable].[GetTimeTableModel] and
        /// returns the first table as a JSON string in jsondata. The shared allocation list is left
        /// untouched.
        /// </summary>
        public ResponseManageAllocation GetTimeTableModelSchool(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Timetable Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Branch, class and section are the only inputs; no Action is sent.
                oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows are read from ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[timetable].[GetTimeTableModel]", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // Table 0 is indexed directly; a call that returns no result set ends with code
                // "0".
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The table is serialized as an array of row objects keyed by column name.
                        jsondata = JsonConvert.SerializeObject(ds.Tables[0]);
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            // The wrapper's jsondata holds the timetable; callers parse it
                            // themselves.
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // No rows: null data and RecordCount 0 with the procedure's message.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0".
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }

        /// <summary>
        /// Counterpart of GetTimeTableModelSchool for [timetable].[GetTimeTableCommon]; inputs,
        /// JSON output and empty handling are the same.
        /// </summary>
        public ResponseManageAllocation GetTimeTableCommon(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Timetable Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name differs from GetTimeTableModelSchool.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[timetable].[GetTimeTableCommon]", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Serialized the same way, into jsondata.
                        jsondata = JsonConvert.SerializeObject(ds.Tables[0]);
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // No rows: null data and RecordCount 0.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region "Manage Lect Entry App with jsondata"
        public ResponseManageAllocation ManageTimeTableMasterClassWise(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
              
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                
                // Four string columns; their order must match the values added per row below.
                DataTable dt = new DataTable();
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("StaffId");
                dt.Columns.Add("Lecture");
                dt.Columns.Add("WeekDay");

                int i = 1;
                // Rows follow the request list order; a null LecturesList throws before the
                // procedure runs and the call returns code "0".
                foreach (LecturesList ls in objManageTimeTableMaster.LecturesList)
                {
                    // DataRowCollection.Add fills columns by position, so the argument order here
                    // must stay SubjectId, StaffId, Lecture, WeekDay to match the columns above.
                    dt.Rows.Add(ls.SubjectId, ls.StaffId, ls.Lecture, ls.WeekDay);
                    i++;
                }

                // Every item's lecture data goes in this one structured parameter; the scalar
                // inputs that follow describe the class section as a whole.
                oSpParameters.AddSQL("@lecturesdata", SqlDbType.Structured, dt, ParameterDirection.Input);
                oSpParameters.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                oSpParameters.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet fills ds, but only the output parameters are used afterwards.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_ManageTimeTableMasterClassWise]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                // The code and message are the whole result of a successful save.
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;


                // The shared allocation list is emptied, so readers of the property see no rows
                // after a class-wise save.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion


        #region AssignSubseeRecord
        /// <summary>
        /// Runs [dbo].[AssignSubseeRecord] for a branch and Date and returns its first table as
        /// JSON. Date is passed as the caller's text without parsing, unlike the later substitute
        /// methods, which require dd-MM-yyyy and send yyyy-MM-dd.
        /// </summary>
        public ResponseManageAllocation AssignSubseeRecord(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Date goes through unchanged, so its format is whatever the caller supplies.
                oSpParameters.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input); 
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This procedure is in the dbo schema, not Timetable.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignSubseeRecord]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // The shared allocation list is emptied and not filled.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                if (ds != null)
                {
                    // Table 0 is indexed directly; a missing result set ends with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first table becomes a JSON array of row objects.
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // No rows: null data and RecordCount 0, with the procedure's message.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region AssignedSubseeReport
        /// <summary>
        /// Runs [dbo].[AssignedSubseeReport] for a branch and Date and returns the first table as
        /// JSON. Date again goes through as raw text.
        /// </summary>
        public ResponseManageAllocation AssignedSubseeReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Unparsed Date text, as in AssignSubseeRecord.
                oSpParameters.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignedSubseeReport]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;
                // The shared allocation list is emptied.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The whole first table is serialized into jsondata.
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // Empty result: null data and RecordCount 0.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region "Manage Lect Entry App with jsondata"
        public ResponseManageAllocation ManageTimeTableMasterStaffWise(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {

                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Six string columns; ClassId and SectionId are the two the class-wise table
                // lacks.
                DataTable dt = new DataTable();
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("StaffId");
                dt.Columns.Add("Lecture");
                dt.Columns.Add("WeekDay");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");

                int i = 1;
                // One row per LecturesList item in list order; a null list throws and returns code
                // "0".
                foreach (LecturesList ls in objManageTimeTableMaster.LecturesList)
                {
                    // Values are placed by position, so this order must match the six columns
                    // declared above.
                    dt.Rows.Add(ls.SubjectId, ls.StaffId, ls.Lecture, ls.WeekDay, ls.ClassId, ls.SectionId);
                    i++;
                }

                // The structured parameter carries every lecture row; only Action, branch,
                // StaffCategoryId and Lstatus go as scalars.
                oSpParameters.AddSQL("@lecturesdata", SqlDbType.Structured, dt, ParameterDirection.Input);
                oSpParameters.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                oSpParameters.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Any result set filled into ds is not read.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_ManageTimeTableMasterStaffWise]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;


                // The shared allocation list is emptied after the save.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region GetTimeTableFilledRecord
        /// <summary>
        /// Reads filled timetable data for a class section through
        /// [dbo].[GetTimeTableFilledRecord], passing Action unchanged with no branching. When the
        /// first table has rows, the first and second tables are serialized into jsondata and
        /// jsondata2.
        /// </summary>
        public ResponseManageAllocation GetTimeTableFilledRecord(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            // Holds the second table's JSON; stays empty when the first table has no rows.
            string jsondata2 = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master", "Subject Master" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is sent as given; this method adds the same inputs whatever its value.
                oSpParameters.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);

                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure should return two result sets for a non-empty answer.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetTimeTableFilledRecord]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                objManageAllocationWorkList = new List<ManageAllocationWork>();
                if (ds != null)
                {
                    // Table 0 is indexed directly; a missing result set ends with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        // The second table must exist whenever the first has rows, or ds.Tables[1]
                        // throws and the call reports code "0".
                        jsondata2 = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[1]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                                jsondata2 = jsondata2
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        // RecordCount counts the first table only, not the second.
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // An empty first table returns no JSON at all, even if a second table has
                        // rows.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region GetSubstituteStaffList
        /// <summary>
        /// Gathers substitution data for one day through [dbo].[GetSubstituteStaffList]. Date must
        /// be dd-MM-yyyy and is sent as yyyy-MM-dd text. When the first table has rows, four tables
        /// are serialized in order into jsondata through jsondata4; when it is empty, none of them
        /// is returned.
        /// </summary>
        public ResponseManageAllocation GetSubstituteStaffList(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            string jsondata2 = string.Empty;
            string jsondata3 = string.Empty;
            string jsondata4 = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Labels for the four expected result sets in order; jsondata to jsondata4 follow
                // the same order.
                string[] tables = {"Absent Staff","Absent Staff Leacture","Avaliable Staff","Leacture wise"};

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // A null or malformed Date throws here, before any parameter reaches the database.
                DateTime Date = DateTime.ParseExact(objManageTimeTableMaster.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // The parsed date is sent as year-first text, e.g. "05-03-" plus a year becomes
                // that year followed by "-03-05".
                oSpParameters.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSubstituteStaffList]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                objManageAllocationWorkList = new List<ManageAllocationWork>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Tables 1 to 3 are read only after table 0 is found non-empty, and each
                        // must exist. A procedure returning fewer than four tables makes the
                        // indexer throw and the call end with code "0".
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        jsondata2 = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[1]));
                        jsondata3 = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[2]));
                        jsondata4 = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[3]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            // All four JSON strings ride in one ManageAllocationBO.
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                                jsondata2 = jsondata2,
                                jsondata3 = jsondata3,
                                jsondata4 = jsondata4
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        // RecordCount counts only the first table's rows.
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // An empty first table suppresses all four outputs.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion


        #region GetManualSubstituteCandidates
        public ResponseManageAllocation GetManualSubstituteCandidates(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;

            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Single result set expected.
                string[] tables = { "Manual Substitute Candidates" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Date must be dd-MM-yyyy; it is sent as yyyy-MM-dd text.
                DateTime Date = DateTime.ParseExact(objManageTimeTableMaster.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // AbStaffId and the lecture identifiers go as integers.
                oSpParameters.Add("@AbStaffId", DbType.Int32, objManageTimeTableMaster.AbStaffId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                oSpParameters.Add("@Lecture", DbType.Int32, objManageTimeTableMaster.Lecture, ParameterDirection.Input);

                // Only inputs are passed, so no output values are read after the call.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetManualSubstituteCandidates]", ds, tables, oSpParameters);
                // Check if there're results
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // The whole first table is serialized to JSON.
                    jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                    List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                    objclickEventBOList.Add(new ManageAllocationBO()
                    {
                        jsondata = jsondata,
                    });

                    // The success code and message are fixed text, not values from the database.
                    objResponseBO.responseCode = "1";
                    objResponseBO.responseMessage = "Manual substitute candidates retrieved successfully.";
                    objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                    objResponseBO.responseObject = objclickEventBOList;
                }
                else
                {
                    // An empty result still reports code "1", so a code check alone cannot
                    // separate found from not found.
                    objResponseBO.responseCode = "1";
                    objResponseBO.responseMessage = "No substitute teacher found.";
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // The catch block also clears count and data, so a failure reports 0 and null.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }
            return objResponseBO;
        }
        #endregion

        #region AssignManualSubstitute
        public ResponseManageAllocation AssignManualSubstitute(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Assign Manual Substitute" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // A malformed or null Date throws before the database call.
                DateTime Date = DateTime.ParseExact(objManageTimeTableMaster.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // The parameter name differs from the request property: AbStaffId feeds
                // @AbsentStaffId.
                oSpParameters.Add("@AbsentStaffId", DbType.Int32, objManageTimeTableMaster.AbStaffId, ParameterDirection.Input);
                // SubstituteStaffId is passed as it stands.
                oSpParameters.Add("@SubstituteStaffId", DbType.Int32, objManageTimeTableMaster.SubstituteStaffId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                oSpParameters.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                oSpParameters.Add("@Lecture", DbType.Int32, objManageTimeTableMaster.Lecture, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objManageTimeTableMaster.CreatedBy, ParameterDirection.Input);
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Output code and message are read right after the call.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignManualSubstitute]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // The shared allocation list is emptied.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                if (ds != null)
                {
                    // Checks the table count before indexing, so a procedure that returns no
                    // result set yields RecordCount 0 and null data with the procedure's own code
                    // instead of an exception.
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        // The message is set again alongside the data, keeping the procedure's
                        // @Rmessage.
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                    else
                    {
                        // No rows: null data and RecordCount 0 with the procedure's code and
                        // message.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures clear count and data as well as setting code "0".
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }
            return objResponseBO;
        }
        #endregion

        #region GenerateAutoSubstitute
        /// <summary>
        /// Runs [dbo].[GenerateAutoSubstitute] for a branch and Date in dd-MM-yyyy form, sending
        /// the acting user and client IP. Any rows it produces come back as JSON. The procedure's
        /// code and message stay in the response on every non-exception path.
        /// </summary>
        public ResponseManageAllocation GenerateAutoSubstitute(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Auto Substitute Assignment" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Parsed before any parameter is sent; bad date text ends the call with code "0".
                DateTime Date = DateTime.ParseExact(objManageTimeTableMaster.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // CreatedBy and the client IP are the only inputs besides branch and date.
                oSpParameters.Add("@CreatedBy", DbType.Int32, objManageTimeTableMaster.CreatedBy, ParameterDirection.Input);
                oSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Single result set expected.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GenerateAutoSubstitute]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                // The shared allocation list is emptied and not filled.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                // Always set the response from SP output parameters (covers success and not-found cases)
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;

                // Checking the table count first means a missing result set and an empty one both
                // end with RecordCount 0 and null data.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Only a non-empty first table produces JSON.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // Empty table: null data, RecordCount 0, procedure's message kept.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = 0;
                    }
                }
                else
                {
                    // No table returned: same outcome as an empty one.
                    objResponseBO.responseObject = null;
                    objResponseBO.responseCode = iResult;
                    objResponseBO.responseMessage = OutputMsg;
                    objResponseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures clear count and data as well.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }
            return objResponseBO;
        }
        #endregion

        #region GetSubSeeAssignments
        /// <summary>
        /// Returns the rows of [dbo].[GetSubSeeAssignments] for a branch on one Date (dd-MM-yyyy)
        /// as JSON. The procedure's code and message are kept on every non-exception path.
        /// </summary>
        public ResponseManageAllocation GetSubSeeAssignments(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "SubSee Assignments" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // A malformed date throws before the call.
                DateTime Date = DateTime.ParseExact(objManageTimeTableMaster.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Single result set expected.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSubSeeAssignments]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;

                objManageAllocationWorkList = new List<ManageAllocationWork>();
                // A missing or empty first table both give null data and RecordCount 0.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // Empty table path: the procedure's code and message stay as set.
                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseObject = null;
                    }
                }
                else
                {
                    // No-table path: same outcome.
                    objResponseBO.responseCode = iResult;
                    objResponseBO.responseMessage = OutputMsg;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }
            return objResponseBO;
        }
        #endregion

        #region ChangeSubstitute
        public ResponseManageAllocation ChangeSubstitute(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Change Substitute" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                DateTime Date = DateTime.ParseExact(objManageTimeTableMaster.Date, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // AssignStaffSubseeId is passed as it stands.
                oSpParameters.Add("@AssignStaffSubseeId", DbType.Int32, objManageTimeTableMaster.AssignStaffSubseeId, ParameterDirection.Input);
                // SubstituteStaffId from the request feeds the @NewSubstituteStaffId input.
                oSpParameters.Add("@NewSubstituteStaffId", DbType.Int32, objManageTimeTableMaster.SubstituteStaffId, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objManageTimeTableMaster.CreatedBy, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Single result set expected.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ChangeSubstitute]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;

                objManageAllocationWorkList = new List<ManageAllocationWork>();
                // Missing and empty tables both yield null data with the procedure's code and
                // message.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseObject = null;
                    }
                }
                else
                {
                    // No-table path keeps the procedure's outputs.
                    objResponseBO.responseCode = iResult;
                    objResponseBO.responseMessage = OutputMsg;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }
            return objResponseBO;
        }
        #endregion

        #region GetAssignedSubstituteDatesBetween
        /// <summary>
        /// Lists assigned substitutes between two dates through
        /// [dbo].[GetAssignedSubstituteBetweenDates]. Fromdate and Todate are both required in
        /// dd-MM-yyyy form and are sent as yyyy-MM-dd text. The order of the two dates is not
        /// checked here; the procedure receives them as given.
        /// </summary>
        public ResponseManageAllocation GetAssignedSubstituteDatesBetween(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            string jsondata = string.Empty;
            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Assigned SubSee" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Fromdate is parsed first, so when both are malformed the message reports the
                // Fromdate failure.
                DateTime FromDate = DateTime.ParseExact(objManageTimeTableMaster.Fromdate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                // A null or malformed Todate throws before the database call.
                DateTime ToDate = DateTime.ParseExact(objManageTimeTableMaster.Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Single result set expected.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignedSubstituteBetweenDates]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;

                objManageAllocationWorkList = new List<ManageAllocationWork>();
                // Missing and empty tables both yield null data and RecordCount 0.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        objResponseBO.responseCode = iResult;
                        objResponseBO.responseMessage = OutputMsg;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseObject = null;
                    }
                }
                else
                {
                    // No-table path keeps the procedure's code and message.
                    objResponseBO.responseCode = iResult;
                    objResponseBO.responseMessage = OutputMsg;
                    objResponseBO.RecordCount = 0;
                    objResponseBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.RecordCount = 0;
                objResponseBO.responseObject = null;
            }
            return objResponseBO;
        }
        #endregion

        #region WeekDays


        #region "AddUpdate Class Not Available"

        /// <summary>
        /// Set by ClassNotAvail to its mapped rows; ClassNotAvailNew and TeacherNotAvalProc only
        /// reset it to an empty list.
        /// </summary>
        public List<ClassNotAvailList> objClassNotAvailList { get; set; }

        /// <summary>
        /// Handles class unavailability over a date range through TimeTable.ClassNotAvatProc. Every
        /// Action sends the same inputs: Action, branch, class, AutoId, SectionId, both dates, the
        /// creator and the (LectNo, SectionId) table. ToDate and FromDate are parsed as dd-MM-yyyy
        /// for every action, so even a read must supply both. Rows come back as JSON in
        /// TimeTableBO.jsonData rather than as typed items.
        /// </summary>
        public ResponseTimeTableBO ClassNotAvailNew(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponseBO = new ResponseTimeTableBO();
            string jsondata = string.Empty;
            try
            {
                // Two string columns filled by position: LectNo, then SectionId.
                DataTable dt = new DataTable();
                dt.Columns.AddRange(new DataColumn[] {
            new DataColumn("LectNo")  ,
            new DataColumn("SectionId"),
                });

                // One row per list item in order; a null ClassNotAvailList throws and returns code
                // "0".
                foreach (ClassNotAvailList casualLeave in objTimetableBO.ClassNotAvailList)
                {
                    dt.Rows.Add(new object[] {
            casualLeave.LectNo,
            casualLeave.SectionId
            });
                }
                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Teacher's Lecture List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                // No branching on Action; the procedure receives the same input set for every
                // action.
                oSpParameters.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                // AutoId is sent whatever its value in the request.
                oSpParameters.Add("@AutoId", DbType.Int32, objTimetableBO.AutoId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objTimetableBO.SectionId, ParameterDirection.Input);
                // ToDate is parsed before FromDate, so when both are malformed the response
                // message reports the ToDate failure.
                DateTime ToDate = DateTime.ParseExact(objTimetableBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@ToDate", DbType.Date, ToDate, ParameterDirection.Input);

                // FromDate must also be dd-MM-yyyy; both dates go as typed Date values.
                DateTime FromDate = DateTime.ParseExact(objTimetableBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@FromDate", DbType.Date, FromDate, ParameterDirection.Input);

                oSpParameters.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                // The structured table follows the scalar inputs.
                oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dt, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "TimeTable.ClassNotAvatProc", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;

                // Resets objClassNotAvailList to a new empty list; this method does not add to it.
                objClassNotAvailList = new List<ClassNotAvailList>();
                if (ds != null)
                {
                    // Table 0 is indexed directly; a missing result set ends with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first table is serialized as an array of row objects.
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<TimeTableBO> objclickEventBOList = new List<TimeTableBO>();
                        {
                            // JSON goes into TimeTableBO.jsonData, spelled with a capital D unlike
                            // ManageAllocationBO.jsondata.
                            objclickEventBOList.Add(new TimeTableBO()
                            {
                                jsonData = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // No rows: null data and RecordCount 0.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0" and the exception text.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region AvaillableWeeklyDays
        /// <summary>
        /// Reset to an empty list by SaveGetWeekDays; no method here adds rows to it.
        /// </summary>
        public List<WeekDaysList> objWeekDaysList { get; set; }
        public ResponseTimeTableBO SaveGetWeekDays(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponseBO = new ResponseTimeTableBO();
            string jsondata = string.Empty;
            try
            {
                // Safety: If objTimetableBO is null, prevent error
                if (objTimetableBO == null)
                {
                    objResponseBO.responseCode = "0";
                    objResponseBO.responseMessage = "Invalid timetable data.";
                    return objResponseBO;
                }

                // One string column, DayName.
                DataTable dt = new DataTable();
                dt.Columns.AddRange(new DataColumn[] {
        new DataColumn("DayName")
        });

                // Guard: Only add rows if WeekDaysList is not null
                if (objTimetableBO.Action == "Save" && objTimetableBO.WeekDaysList != null)
                {
                    // Null entries and blank names are skipped and the rest trimmed: [" Monday ",
                    // "", null, "Friday"] sends two rows, "Monday" and "Friday". Duplicate names
                    // are passed as given.
                    foreach (WeekDaysList casualLeave in objTimetableBO.WeekDaysList)
                    {
                        // Double safeguard: skip empty days
                        if (casualLeave != null && !string.IsNullOrWhiteSpace(casualLeave.DayName))
                        {
                            dt.Rows.Add(new object[] {
                casualLeave.DayName.Trim()
                    });
                        }
                    }
                }

                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Weekdays List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action goes unchanged; the comparison above is case-sensitive, unlike the
                // ToLower matches elsewhere in this class.
                oSpParameters.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                // AutoId is sent for every action.
                oSpParameters.Add("@AutoId", DbType.Int32, objTimetableBO.AutoId, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                // The table is sent even when empty, as happens for every Action other than
                // "Save".
                oSpParameters.AddSQL("@Tvp", SqlDbType.Structured, dt, ParameterDirection.Input);
                oSpParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Int32 output, as in the generation methods, while most other calls here use
                // Int16.
                oSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Timetable.SaveUpdateWeekDays", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;
                // Data and count are cleared before mapping, so any path that finds no rows
                // returns null data and RecordCount 0 with the procedure's message intact.
                objResponseBO.responseObject = null;
                objResponseBO.RecordCount = 0;

                // Safety: Always reset the return list
                objWeekDaysList = new List<WeekDaysList>();
                // Checks the table count first, so a missing result set does not throw.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Only a non-empty first table produces JSON.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<TimeTableBO> objclickEventBOList = new List<TimeTableBO>();
                        {
                            objclickEventBOList.Add(new TimeTableBO()
                            {
                                jsonData = jsondata,
                            });
                        }
                        // RecordCount is the first table's row count.
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // Empty table: the code and message set above stay in place.
                        objResponseBO.responseObject = null;
                        objResponseBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures clear data and count as well.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
        #endregion


        #region "AddUpdate Teacher Not Available"
        public ResponseTimeTableBO TeacherNotAvalProc(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponseBO = new ResponseTimeTableBO();
            string jsondata = string.Empty;
            try
            {
                // Two string columns: RowId, then LectNo.
                DataTable dtFile = new DataTable();
                dtFile.Columns.Add("RowId");
                dtFile.Columns.Add("LectNo");

                int i = 1;
                // Rows are numbered 1, 2, 3 in list order; a null TeacherLectureList throws before
                // the database call.
                foreach (TeacherLectureList fileItem in objTimetableBO.TeacherLectureList)
                {
                    dtFile.Rows.Add(i, fileItem.LectNo);
                    i++;
                }

                Hashtable hstbl = new Hashtable();
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Teacher's Lecture List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                oSpParameters.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                // StaffId identifies the teacher for every action.
                oSpParameters.Add("@StaffId", DbType.Int32, objTimetableBO.StaffId, ParameterDirection.Input);
                // AutoId from the request feeds the @Id input.
                oSpParameters.Add("@Id", DbType.Int32, objTimetableBO.AutoId, ParameterDirection.Input);
                // ToDate is parsed first; when both dates are malformed, its failure is the one
                // reported.
                DateTime ToDate = DateTime.ParseExact(objTimetableBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@ToDate", DbType.Date, ToDate, ParameterDirection.Input);

                DateTime FromDate = DateTime.ParseExact(objTimetableBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                oSpParameters.Add("@FromDate", DbType.Date, FromDate, ParameterDirection.Input);
                oSpParameters.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);

                // The numbered lecture table follows the scalar inputs.
                oSpParameters.AddSQL("@tvp", SqlDbType.Structured, dtFile, ParameterDirection.Input);
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "TimeTable.TeacherNotAvalProc", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseMessage = OutputMsg;
                objResponseBO.responseCode = iResult;
                // Resets objClassNotAvailList to an empty list; this method does not add to it.
                objClassNotAvailList = new List<ClassNotAvailList>();
                if (ds != null)
                {
                    // Table 0 is indexed directly; a missing result set ends with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first table is serialized into jsonData on the wrapper.
                        jsondata = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        List<TimeTableBO> objclickEventBOList = new List<TimeTableBO>();
                        {
                            objclickEventBOList.Add(new TimeTableBO()
                            {
                                jsonData = jsondata,
                            });
                        }

                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseObject = objclickEventBOList;
                    }
                    else
                    {
                        // No rows: null data and RecordCount 0.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseMessage = OutputMsg;
                    }
                }
            }

            catch (Exception ex)
            {
                StackTrace ST = new StackTrace();
                // Failures report code "0".
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        #endregion

        #region Class Lecture Report
        public ResponseManageAllocation GetClassLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Single result set expected.
                string[] tables = { "Lectures" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);

                // Int32 output; the code still reaches callers as text.
                oSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Rows come back in ds.Tables[0].
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetClassLectureReport]", ds, tables, oSpParameters);
                
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;

                string jsondata = "";
                // Only a missing result set gives null data; an empty first table still goes
                // through serialization.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Taken once and reused for both the JSON and the row count.
                    var dt = ds.Tables[0];
                    jsondata = JsonConvert.SerializeObject(dt);

                    // Always return table schema even when empty, so frontend can render headers
                    List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                    {
                        objclickEventBOList.Add(new ManageAllocationBO()
                        {
                            jsondata = jsondata,
                        });
                    }

                    // Because the wrapper is set even for zero rows, RecordCount can be 0 while
                    // responseObject is not null.
                    objResponseBO.responseObject = objclickEventBOList;
                    objResponseBO.RecordCount = dt.Rows.Count;
                }
                else
                {
                    // No table: null data and RecordCount 0, with the procedure's code and
                    // message.
                    objResponseBO.responseObject = null;
                    objResponseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures clear data and count as well.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
        #endregion

        #region Staff Lecture Report
        /// <summary>
        /// Reports one staff member's lectures through [dbo].[GetStaffLectureReport]. Unlike the
        /// class report, an empty first table gives null data.
        /// </summary>
        public ResponseManageAllocation GetStaffLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only branch and staff are sent.
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@StaffId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Single result set expected.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffLectureReport]", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;

                // The table count is checked before indexing.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // JSON is produced only when rows exist.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string jsondata = JsonConvert.SerializeObject(ds.Tables[0]);
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseObject = objclickEventBOList;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // Empty table: null data and RecordCount 0.
                        objResponseBO.responseObject = null;
                        objResponseBO.responseCode = iResult;
                        objResponseBO.RecordCount = 0;
                    }
                }
                else
                {
                    // No table: code and message stay as the procedure set them.
                    objResponseBO.responseObject = null;
                    objResponseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures clear data and count.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
        #endregion

        #region Class Free Lecture Report
        /// <summary>
        /// Returns the first table of [dbo].[GetClassFreeLectureReport] for a class section as
        /// JSON; empty or missing tables give null data and RecordCount 0. The procedure's code and
        /// message are kept on every non-exception path, and the shared allocation list is reset to
        /// empty.
        /// </summary>
        public ResponseManageAllocation GetClassFreeLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                oSpParameters.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                oSpParameters.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);

                // Int32 output, as in the class lecture report.
                oSpParameters.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetClassFreeLectureReport]", ds, tables, oSpParameters);

                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;

                // The shared allocation list is emptied and not filled.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                // Checks both the table count and the first table before indexing.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0] != null)
                {
                    var dt = ds.Tables[0];
                    // Only a non-empty table produces JSON.
                    if (dt.Rows.Count > 0)
                    {
                        string jsondata = JsonConvert.SerializeObject(dt);
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseObject = objclickEventBOList;
                        objResponseBO.RecordCount = dt.Rows.Count;
                    }
                    else
                    {
                        // Empty table: null data and RecordCount 0.
                        objResponseBO.responseObject = null;
                        objResponseBO.RecordCount = 0;
                    }
                }
                else
                {
                    // No table: same outcome.
                    objResponseBO.responseObject = null;
                    objResponseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures clear data and count.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
        #endregion

        #region Staff Free Lecture Report
        /// <summary>
        /// Staff counterpart of the class free-lecture report, using
        /// [dbo].[GetStaffFreeLectureReport] with BranchId and StaffId. It handles empty results
        /// the same way and leaves the shared allocation list untouched.
        /// </summary>
        public ResponseManageAllocation GetStaffFreeLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponseBO = new ResponseManageAllocation();
            try
            {
                CommandExecutor oCmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "List" };

                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);
                oSpParameters.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Only branch and staff are sent.
                oSpParameters.Add("@StaffId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);                

                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Single result set expected.
                oCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffFreeLectureReport]", ds, tables, oSpParameters);
                string iResult = Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string OutputMsg = Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));
                objResponseBO.responseCode = iResult;
                objResponseBO.responseMessage = OutputMsg;
                // The table count is checked before indexing.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // JSON only when rows exist.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        string jsondata = JsonConvert.SerializeObject(ds.Tables[0]);
                        List<ManageAllocationBO> objclickEventBOList = new List<ManageAllocationBO>();
                        {
                            objclickEventBOList.Add(new ManageAllocationBO()
                            {
                                jsondata = jsondata,
                            });
                        }

                        objResponseBO.responseObject = objclickEventBOList;                        
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // Empty table: null data and RecordCount 0.
                        objResponseBO.responseObject = null;
                        objResponseBO.RecordCount = 0;
                    }
                }
                else
                {
                    // No table: same outcome.
                    objResponseBO.responseObject = null;
                    objResponseBO.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Failures clear data and count.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
                objResponseBO.responseObject = null;
                objResponseBO.RecordCount = 0;
            }
            return objResponseBO;
        }
        #endregion
        #endregion
    }

}
