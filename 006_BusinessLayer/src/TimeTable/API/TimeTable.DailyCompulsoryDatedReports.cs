/*
 * Wraps timetable stored procedures on SQL Server behind one shared TimeTable object, each method
 * turning a business object into named parameters and returning a response with a code, a message,
 * a record count and an optional list. Every call follows the same path: read the connection
 * string from the application's Setting hashtable, add the inputs for the chosen action plus the
 * @Rcode and @Rmessage outputs, execute, copy the outputs to the response, then map or serialize
 * the first result table. Lists of lectures, sections or classes travel as table-valued parameters
 * built row by row from the request lists. Several methods replace the list properties on the
 * shared instance, so a value read from them reflects whichever call last replaced it. Exceptions
 * raised inside each method's body are caught and returned as code "0" with the exception message.
 */
using System;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using System.Web;
using System.Net.Http.Headers;
using Newtonsoft.Json;
using System.Configuration;
using System.Globalization;
using BusinessLayer.CommonClass;
using System.Diagnostics;
using BusinessLayer.TimeTable.BO;

namespace BusinessLayer.TimeTable.API
{
    /// <summary>
    /// The class declares no constructor, so it gets the public parameterless one by default, and
    /// code outside _getInstance can still create separate instances, each with its own list
    /// properties.
    /// </summary>
    public class TimeTable
    {
        #region Singleton
        /// <summary>
        /// Null until _getInstance is first read and never reset anywhere in this class, so the one
        /// instance lasts for the life of the application domain.
        /// </summary>
        static TimeTable timetable = null;
        /// <summary>
        /// Lazily creates one shared instance on first access. Every caller then shares the list
        /// properties below.
        /// </summary>
        public static TimeTable _getInstance
        {
            get
            {
                if (timetable == null)
                {
                    // Created with the default constructor, so every list property starts null
                    // until some method assigns it.
                    timetable = new TimeTable();
                }
                return timetable;
            }
        }
        #endregion
        #region
        /// <summary>
        /// Overwritten on each AddUpdateLecture call, with the rows from its latest result.
        /// </summary>
        public List<LectureList> objlectureList { get; set; }
        /// <summary>
        /// Overwritten by ClassNotAvail, ClassNotAvailNew and TeacherNotAvalProc.
        /// </summary>
        public List<ClassNotAvailList> objClassNotAvailList { get; set; }
        #endregion

        /// <summary>
        /// Sends lecture slot data to Timetable.AddUpdateLecture: branch, lecture number, time and
        /// creator for action "new", or only the branch for "get". Whatever the action, the first
        /// result table is read back as LectureList rows.
        /// </summary>
        public ResponseTimeTableBO AddUpdateLecture(TimeTableBO objTimetableBO)
        {
            // Created before the try so that every path, including a failure on the very first
            // line inside it, returns this object rather than null.
            ResponseTimeTableBO objResponse = new ResponseTimeTableBO();
            try
            {
                // The connection string comes from the application-wide "Setting" hashtable. A
                // missing entry, or a call made outside a web request (where HttpContext.Current
                // is null), throws and ends as code "0".
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                // A fresh DataSet for each call; ExecuteDataSet fills it, and only its first table
                // is read in this method.
                DataSet ds = new DataSet();
                // These names only label the filled tables; the rows are read from table 0.
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                // The same parameter object carries the inputs into the call and brings the
                // outputs back, so @Rcode and @Rmessage must be read from this instance after
                // execution.
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // A null Action ends as code "0" no later than the ToLower call below, because
                // that exception is caught like any other.
                sp.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                // Action is compared lower-cased, so "New" and "new" take the same branch, but the
                // original casing is still what the procedure receives. Any other action adds only
                // @Action and the outputs.
                if (objTimetableBO.Action.ToLower() == "new")
                {
                    // BranchId, lectureNo and CreatedBy go as Int32, while lectureTime goes as
                    // text without any parsing, so its format is whatever the procedure stores.
                    sp.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    sp.Add("@lectureNo", DbType.Int32, objTimetableBO.lectureNo, ParameterDirection.Input);
                    sp.Add("@lectureTime", DbType.String, objTimetableBO.lectureTime, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                    // The IP address comes from CommonMethods.GetIPAddress at call time and not
                    // from any field of the business object.
                    sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                    // New rows never set an updater. The procedure receives a null and is left to
                    // handle it.
                    sp.Add("@UpdatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTimetableBO.Action.ToLower() == "get")
                {
                    // Lecture number is sent as a null string here, while the new branch types it
                    // as an integer. The null value makes the type immaterial.
                    sp.Add("@lectureNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Get sends the same six names as new, with every one but BranchId set to
                    // null, so the procedure sees one parameter list for both actions.
                    sp.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@lectureTime", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@UpdatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // Output parameters are read back after execution. @Rcode holds the procedure's
                // status, and @Rmessage is passed to the caller unchanged.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Executes the procedure and fills ds. The output parameter values are read only
                // after this returns, on the next two lines.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "Timetable.AddUpdateLecture", ds, tableNames, sp);

                // @Rcode is declared Int16, so a code such as 1 becomes the text "1". If the
                // output comes back null or DBNull, Convert.ToString yields an empty string rather
                // than null.
                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Code and message are stored before any rows are mapped. If mapping fails below,
                // the catch still replaces both with "0" and the exception text.
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                List<LectureList> objlectureList = new List<LectureList>();
                // The shared property points at this list before it is filled, so rows show
                // through objlectureList as they are added. A failure part-way leaves the rows
                // mapped before it in place there.
                this.objlectureList = objlectureList;

                // Rows are mapped only from the first table. The column names below must match
                // what the procedure returns, and Convert.ToInt32 throws on a DBNull value in any
                // id column.
                if (ds != null)
                {
                    // An empty first table takes the else branch, which leaves responseObject null
                    // even when the procedure reported success in @Rcode.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The lecture time goes through Convert.ToString, so a NULL time becomes
                        // an empty string instead of throwing. The two integer columns have no
                        // such fallback.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // DataTable column lookup by name falls back to a case-insensitive
                            // match, so a column returned as BranchId still satisfies the
                            // lower-case Branchid used here.
                            objlectureList.Add(new LectureList()
                            {
                                BranchId = Convert.ToInt32(dr["Branchid"]),
                                lectureNo = Convert.ToInt32(dr["lectNo"]),
                                lectureTime = Convert.ToString(dr["lectureTime"])
                            });
                        }
                        // The rows are wrapped in a single-element list so that responseObject
                        // keeps the same list shape as the other endpoints.
                        List<TimeTableBO> LIST = new List<TimeTableBO>();
                        LIST.Add(new TimeTableBO()
                        {
                            lectureList = objlectureList
                        });
                        objResponse.responseCode = rcode;
                        // RecordCount counts result rows, not wrapper items. For example, 8 rows
                        // give RecordCount 8 and a one-item list whose lectureList holds 8
                        // entries.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        // The code and message set here equal those assigned right after
                        // execution, so an empty result differs from a filled one only in
                        // responseObject and RecordCount.
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // When the catch runs, responseObject is still null and RecordCount is still at
                // its default, because nothing after their assignment can throw. Only the code and
                // message need replacing.
                objResponse.responseCode = "0";
                // Only the exception's message is returned. Its type and stack trace are not
                // passed on to the caller.
                objResponse.responseMessage = ex.Message;
            }
            // Always returns a response object, never null, and no exception leaves the method
            // body.
            return objResponse;
        }

        #region ManageAllocation
        /// <summary>
        /// These lists are instance state on the shared instance and are replaced by each call that
        /// fills them.
        /// </summary>
        public List<ManageAllocationWork> objManageAllocationWorkList { get; set; }
        /// <summary>
        /// Assigned only by lectNotAvail; no other method in this class writes it.
        /// </summary>
        public List<LectNotAvailList> objLectNotAvailList { get; set; }
        /// <summary>
        /// Handles get, delete, update and new for teacher-to-class subject allocations through one
        /// procedure.
        /// </summary>
        public ResponseManageAllocation GetUpdateManageAllocation(ManageAllocationBO objManageAllocation)
        {
            // Created outside the try, so the caller always gets a response, even when the
            // connection lookup fails.
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // An action other than get, delete, update or new sends only @Action,
                // @DailyCompulsory and the two outputs.
                sp.Add("@Action", DbType.String, objManageAllocation.Action, ParameterDirection.Input);
                // DailyCompulsory is sent for every action, outside the branches below.
                sp.Add("@DailyCompulsory", DbType.Int32, objManageAllocation.DailyCompulsory, ParameterDirection.Input);
                // Get and delete share one parameter set and differ only in AutoId. Delete targets
                // one allocation by AutoId, while get passes null to match on the other filters.
                if (objManageAllocation.Action.ToLower() == "get" || objManageAllocation.Action.ToLower() == "delete")
                {
                    // All four actions send the same eleven inputs besides @Action and
                    // @DailyCompulsory. They differ only in which inputs carry request values and
                    // which carry null.
                    sp.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objManageAllocation.SubjectId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    if (objManageAllocation.Action.ToLower() == "get")
                    {
                        sp.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else{
                        // Delete takes the id from the request as it stands, so an AutoId left at
                        // its default value is sent as that value, not as null.
                        sp.Add("@AutoId", DbType.Int32, objManageAllocation.AutoId, ParameterDirection.Input);
                    }
                    // Teacher, count, Saturday flag, class-teacher flag and creator are null for
                    // get and delete. Only update and new carry them from the request.
                    sp.Add("@TeacherId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Counting", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsSaturday", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@isClassTeacher", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // @IpAddress is typed Int32 here but String in update and new. Here it only
                    // ever carries a null value.
                    sp.Add("@IpAddress", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "update")
                {
                    // Update targets an existing row by AutoId and resends every field. Unchanged
                    // values must be supplied too.
                    sp.Add("@AutoId", DbType.Int32, objManageAllocation.AutoId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objManageAllocation.SubjectId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageAllocation.TeacherId, ParameterDirection.Input);
                    sp.Add("@Counting", DbType.Int32, objManageAllocation.Counting, ParameterDirection.Input);
                    sp.Add("@IsSaturday", DbType.Int32, objManageAllocation.IsSaturday, ParameterDirection.Input);
                    sp.Add("@isClassTeacher", DbType.Int32, objManageAllocation.isClassTeacher, ParameterDirection.Input);
                    // CreatedBy is also the user field that update sends, because this procedure
                    // receives no separate updater parameter.
                    sp.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objManageAllocation.Action.ToLower() == "new")
                {
                    // New differs from update only in the null AutoId. The other ten inputs,
                    // including the IP address, are the same.
                    sp.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objManageAllocation.SubjectId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                    // New rows take a null AutoId, so the procedure assigns the id.
                    sp.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageAllocation.TeacherId, ParameterDirection.Input);
                    sp.Add("@Counting", DbType.Int32, objManageAllocation.Counting, ParameterDirection.Input);
                    sp.Add("@IsSaturday", DbType.Int32, objManageAllocation.IsSaturday, ParameterDirection.Input);
                    sp.Add("@isClassTeacher", DbType.Int32, objManageAllocation.isClassTeacher, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objManageAllocation.CreatedBy, ParameterDirection.Input);
                    sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Whatever the action, the first result table is read back, so a delete or update
                // whose procedure returns rows also fills the response.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_manageallocation]", ds, tableNames, sp);

                // Outputs are read the same way in every method here: the Int16 code as text and
                // the message as text, both copied to the response before any mapping.
                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                // objManageAllocationWorkList is also written by ManageTimeTableMaster,
                // ManageLectureDetails and the JSON methods, so its contents reflect whichever of
                // them ran last.
                this.objManageAllocationWorkList = objManageAllocationWorkList;

                if (ds != null)
                {
                    // A delete or update whose procedure returns no rows comes back with a null
                    // responseObject and a zero count. Success then shows only in responseCode.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Sixteen columns are read. The ten integer ones (AutoId, BranchId,
                        // ClassId, SubjectId, SectionId, Counting, IsSaturday, isClassTeacher,
                        // StaffId and StaffCategoryId) throw on NULL, while the five name columns
                        // and DailyCompulsory become empty strings.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ClassName is read from the ClassMasterName column, and
                            // DailyCompulsory comes back as text although it was sent as Int32.
                            // TeacherId is not set on these rows; the teacher appears as StaffId.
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
                                DailyCompulsory = Convert.ToString(dr["DailyCompulsory"])
                            });
                        }
                        // One wrapper element holds all rows: 12 allocations give a one-item list
                        // and RecordCount 12.
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            ManageAllocationWorkList = objManageAllocationWorkList
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        // An empty result echoes none of the request fields and carries only the
                        // code, the message and a zero count.
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A failure inside the row loop leaves the shared list holding the rows mapped so
                // far, while the response itself carries no rows.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Reads and writes timetable master entries: one lecture of one subject on a given day for
        /// a class-section.
        /// </summary>
        public ResponseManageAllocation ManageTimeTableMaster(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Sent in the caller's casing, while the branches below compare a lower-cased
                // copy. An unrecognised action therefore sends only @Action and the two outputs.
                sp.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                
                // The same procedure serves four actions. Each branch must send all ten
                // parameters, with null for the ones that action ignores.
                if (objManageTimeTableMaster.Action.ToLower() == "get")
                {
                    // Get sends the request's branch, class, subject, section, category, teacher,
                    // lecture and status as they stand, defaults included, and nulls only AutoId
                    // and Tday.
                    sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                    sp.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Get filters by staff category and takes no day, while update and new take a
                    // day and send a null category.
                    sp.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                    sp.Add("@Tday", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    sp.Add("@Lecture", DbType.String, objManageTimeTableMaster.Lecture, ParameterDirection.Input);
                    sp.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                }
                else if (objManageTimeTableMaster.Action.ToLower() == "update")
                {
                    // Update keys on AutoId and resends every column of the entry as given text or
                    // integers, without parsing. Only the staff category goes as null.
                    sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                    sp.Add("@AutoId", DbType.Int32, objManageTimeTableMaster.AutoId, ParameterDirection.Input);
                    sp.Add("@StaffCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Tday is passed as given, in the procedure's own day form.
                    sp.Add("@Tday", DbType.String, objManageTimeTableMaster.Tday, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    sp.Add("@Lecture", DbType.String, objManageTimeTableMaster.Lecture, ParameterDirection.Input);
                    sp.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                }
                else if (objManageTimeTableMaster.Action.ToLower() == "delete")
                {
                    // Delete keys on AutoId together with branch, teacher and category. Class,
                    // subject, section, day, lecture and status are nulled.
                    sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@AutoId", DbType.Int32, objManageTimeTableMaster.AutoId, ParameterDirection.Input);
                    sp.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                    sp.Add("@Tday", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    sp.Add("@Lecture", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Lstatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objManageTimeTableMaster.Action.ToLower() == "new")
                {
                    // New is update without an id: AutoId goes as null, and everything else
                    // matches the update branch.
                    sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                    sp.Add("@SubjectId", DbType.Int32, objManageTimeTableMaster.SubjectId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                    sp.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@StaffCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Tday", DbType.String, objManageTimeTableMaster.Tday, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.TeacherId, ParameterDirection.Input);
                    sp.Add("@Lecture", DbType.String, objManageTimeTableMaster.Lecture, ParameterDirection.Input);
                    sp.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // For every action the first result table is mapped below, so an update or delete
                // that returns the affected entries also fills the response list.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_ManageTimeTableMaster]", ds, tableNames, sp);
                
                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // Writes the same shared property as GetUpdateManageAllocation and replaces
                // whatever allocation rows were there.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Fifteen columns are read. The eight integers (BranchId, ClassId,
                        // SubjectId, SectionId, AutoId, TeacherId, Lecture and StaffCategoryId)
                        // throw on NULL.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Lecture goes through Convert.ToInt32 although it was sent as text,
                            // so a column value such as "3" becomes 3 and a non-numeric one
                            // throws. ClassName is read from ClassName here, not from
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
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"])
                            });
                        }
                        // Rows are wrapped in a single ManageAllocationBO under
                        // ManageAllocationWorkList, the same shape GetUpdateManageAllocation
                        // returns, so callers can read both alike.
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            ManageAllocationWorkList = objManageAllocationWorkList
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // The code "0" is text. A procedure that itself returns 0 in @Rcode yields the
                // same text, so callers can tell the two apart only by the message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseManageAllocation lectNotAvail(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            try
            {
                // Columns added by name alone are string-typed, so RowId 1 is stored as "1" and
                // each LectNo as its text. Nothing here checks that a lecture number is numeric.
                DataTable tvp = new DataTable();
                // Column order must match the table type behind @tvp, because rows are added by
                // position, not by name.
                tvp.Columns.Add("RowId");
                tvp.Columns.Add("LectNo");
                int rowId = 1;
                // RowId numbers the lectures from 1 in list order, e.g. lectures 3 and 5 become
                // rows (1,3) and (2,5). The table is filled for every action, so a null
                // LectNotAvailList throws even for get.
                foreach (LectNotAvailList item in objManageTimeTableMaster.LectNotAvailList)
                {
                    tvp.Rows.Add(rowId, item.LectNo);
                    rowId = rowId + 1;
                }

                // The connection is looked up only after the table is built, so a bad lecture list
                // fails before any database work.
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                // One label, matching the one table this method reads.
                string[] tableNames = new string[1] { "Teacher's Lecture List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                
                // Unknown actions send no branch or teacher parameters.
                if (objManageTimeTableMaster.Action.ToLower() == "get")
                {

                    sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    // The teacher goes to @TeacherId from the StaffId field, and result rows
                    // identify the teacher by a StaffId column as well.
                    sp.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                    // Get sends no date or range and leaves the filtering to branch and teacher.
                    // Delete takes a single date string, while insert takes a from/to range.
                    sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    // The lecture table is sent even for get, holding whatever lectures the
                    // request listed.
                    sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);
                }
                else if (objManageTimeTableMaster.Action.ToLower() == "delete")
                {
                    // Delete sends branch, teacher and the one date string, together with the
                    // lecture table built above.
                    sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                    // Delete passes Date through unparsed, so its format is whatever the procedure
                    // accepts.
                    sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                    sp.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);
                }
                else if (objManageTimeTableMaster.Action.ToLower() == "insert")
                {
                    // Insert nulls the single @Date and carries the range instead. It is the only
                    // action in this method that parses dates.
                    sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                    sp.Add("@TeacherId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                    sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Insert expects month-first dates with slashes, e.g. "03/05/2024" for 5
                    // March. A day-first value either throws or, when both parts are 12 or less,
                    // silently swaps day and month.
                    DateTime fromdt = DateTime.ParseExact(objManageTimeTableMaster.Fromdate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    DateTime todt = DateTime.ParseExact(objManageTimeTableMaster.Todate, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    // ParseExact with a date-only format returns midnight, so no time of day is
                    // carried in either range bound. The range fields here are Fromdate and Todate
                    // on ManageAllocationBO.
                    sp.Add("@FromDate", DbType.Date, fromdt, ParameterDirection.Input);
                    sp.Add("@ToDate",DbType.Date, todt, ParameterDirection.Input);
                    sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);
                }
                // Outputs are added for every action, so an unknown action still gets a code and
                // message back, having sent no branch, teacher or table.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Every action reads the first result table back. For insert and delete, that
                // table also becomes the response list if it has rows.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "timetable.Sp_insertUpdateTbNotAvail", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                List<LectNotAvailList> objLectNotAvailList = new List<LectNotAvailList>();
                // Replaced on every call, whatever the action, before the rows are read.
                this.objLectNotAvailList = objLectNotAvailList;

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Seven columns are read. BranchId, StaffId and StaffCategoryId throw on
                        // NULL, while StaffName and DesignationName become empty strings.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // LectureNo and Date are read as strings, in the form the procedure
                            // returns them.
                            objLectNotAvailList.Add(new LectNotAvailList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                Date = Convert.ToString(dr["Date"]),
                                LectureNo = Convert.ToString(dr["LectureNo"]),
                                DesignationName = Convert.ToString(dr["DesignationName"])
                            });
                        }

                        // The response wraps the rows in ManageAllocationBO.LectNotAvailList, the
                        // same property the request used to send lecture numbers, now with staff
                        // and date fields filled.
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            LectNotAvailList = objLectNotAvailList
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A date that fails ParseExact in the insert branch ends here with the parse
                // exception's message, before the procedure runs.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Records the lectures a class is unavailable for on one date. Each table row pairs a
        /// lecture number with a section.
        /// </summary>
        public ResponseTimeTableBO ClassNotAvail(TimeTableBO objTimetableBO)
        {
            // Created before the try, so a null list or a bad date below still returns this object
            // with code "0".
            ResponseTimeTableBO objResponse = new ResponseTimeTableBO();
            try
            {
                // Columns are added by name only and rows by position, so LectNo must stay first
                // and SectionId second to match the table type.
                DataTable tvp = new DataTable {Columns = { "LectNo", "SectionId"} };

                // The loop runs for every action, including get, so ClassNotAvailList must be
                // non-null even when no lectures are sent. An empty list sends an empty table.
                foreach (ClassNotAvailList item in objTimetableBO.ClassNotAvailList)
                {
                    // Each request item becomes one row. For example, lectures 2 and 4 for section
                    // 7 give rows (2,7) and (4,7). Unlike lectNotAvail, there is no RowId column.
                    tvp.Rows.Add(item.LectNo, item.SectionId);
                }

                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "Teacher's Lecture List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Only insert, delete and get add further inputs. Any other action sends @Action
                // and the outputs alone, without the table.
                sp.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                
                if (objTimetableBO.Action.ToLower() == "insert")
                {

                    // Branch and class are sent by all three actions.
                    sp.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    // Insert sends a null section and carries sections per lecture in the table
                    // instead. Delete, by contrast, names one section directly.
                    sp.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Only insert and delete parse the date, and both require "MM/dd/yyyy". The
                    // get branch sends a null date instead, so a missing Date is harmless there.
                    DateTime dt = DateTime.ParseExact(objTimetableBO.Date, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@Date", DbType.Date, dt, ParameterDirection.Input);
                    // Insert is the only action that records a creator; delete and get send null.
                    sp.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                    sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);

                }
                else if (objTimetableBO.Action.ToLower() == "delete")
                {
                    // Delete is scoped to one section and one date.
                    sp.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, objTimetableBO.SectionId, ParameterDirection.Input);
                    // Same month-first parse as insert. A missing or malformed Date throws here,
                    // so the delete never reaches the database.
                    DateTime dt = DateTime.ParseExact(objTimetableBO.Date, "MM/dd/yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@Date", DbType.Date, dt, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);
                }
                else if (objTimetableBO.Action.ToLower() == "get")
                {
                    // Get narrows by branch and class only, yet still sends the table built from
                    // the request list.
                    sp.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                    sp.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                    sp.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Get returns a class's records for all dates.
                    sp.Add("@Date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // All three actions read the first result table back into ClassNotAvailList rows.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "TimeTable.sp_insertUpdateTbClassNotAvail", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                List<ClassNotAvailList> objClassNotAvailList = new List<ClassNotAvailList>();
                // Assigned before filling, as with the other mapped lists, so the shared property
                // shows rows as they are added.
                this.objClassNotAvailList = objClassNotAvailList;

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Seven columns are read, and BranchId, ClassId and SectionId throw on
                        // NULL. Date and LectureNo come back as text in the procedure's own form,
                        // not in the MM/dd/yyyy form the request used.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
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

                        // Rows go back under TimeTableBO.ClassNotAvailList, the same property the
                        // request filled with LectNo and SectionId pairs, now carrying names, date
                        // and LectureNo.
                        List<TimeTableBO> LIST = new List<TimeTableBO>();
                        LIST.Add(new TimeTableBO()
                        {
                            ClassNotAvailList = objClassNotAvailList
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // A malformed date on insert or delete surfaces here as the parse exception's
                // message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Reads a branch's lecture slots through [Timetable].[LectureDetails]. Only get sends a
        /// branch, and for any action the first result table is read back as ManageAllocationWork
        /// rows.
        /// </summary>
        public ResponseManageAllocation ManageLectureDetails(ManageAllocationBO objManageLectureDetails)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                // The name passed here only labels the first filled table.
                string[] tableNames = new string[1] { "[Timetable].[LectureMaster]" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objManageLectureDetails.Action, ParameterDirection.Input);
                // Any other action sends @Action and the outputs alone, with no branch.
                if (objManageLectureDetails.Action.ToLower() == "get")
                {
                    sp.Add("@BranchId", DbType.Int32, objManageLectureDetails.BranchId, ParameterDirection.Input);

                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[LectureDetails]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // After this call the shared allocation list holds lecture-slot rows rather than
                // allocations, because the same property and row type are reused.
                List<ManageAllocationWork> objManageAllocationWorkList = new List<ManageAllocationWork>();
                this.objManageAllocationWorkList = objManageAllocationWorkList;

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Four columns are read: BranchId, LectureId and lectNo throw on NULL, and
                        // LectureTime stays as text. Every other field of each row keeps its
                        // default.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objManageAllocationWorkList.Add(new ManageAllocationWork()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                LectureId = Convert.ToInt32(dr["LectureId"]),
                                LectureTime = Convert.ToString(dr["LectureTime"]),
                                lectNo = Convert.ToInt32(dr["lectNo"])
                            });
                        }
                        // Same one-item wrapper as the allocation methods, so callers read
                        // ManageAllocationWorkList either way.
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            ManageAllocationWorkList = objManageAllocationWorkList
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Class-section timetable for one day as JSON.
        /// </summary>
        public ResponseManageAllocation GetClasswiseTimeTable(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            // Stays empty unless the first table has rows; it is the only payload this method
            // returns.
            string Inputmodel = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "Student Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // No @Action here; the procedure takes only branch, class, section and day.
                sp.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                // Day is passed as a string and is interpreted by the procedure.
                sp.Add("@Day", DbType.String, objManageAllocation.Day, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[TimeTable].[ClasswiseTimeTable]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // Resets the shared allocation list to empty although nothing fills it here, so
                // after this call objManageAllocationWorkList holds no rows.
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The result rows go back as one JSON string rather than mapped objects,
                        // so the column set is whatever the procedure returns.
                        Inputmodel = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        
                        // Newtonsoft writes a DataTable as a JSON array with one object per row,
                        // keyed by column name, so 6 rows give an array of 6 objects.
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            ClassWiseTimetable = Inputmodel
                        });
                        objResponse.responseCode = rcode;
                        // RecordCount is the number of rows serialized, e.g. 6 for the array
                        // above.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Staff timetable for one day as JSON.
        /// </summary>
        public ResponseManageAllocation GetTeacherwiseTimeTable(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "Student Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Only BranchId and Day come from fields whose names match their parameters.
                sp.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                // StaffCategoryId and StaffId are taken from ClassId and SectionId, so callers
                // must put the category and staff id into those two fields.
                sp.Add("@StaffCategoryId", DbType.Int32, objManageAllocation.ClassId, ParameterDirection.Input);
                sp.Add("@StaffId", DbType.Int32, objManageAllocation.SectionId, ParameterDirection.Input);
                // Day goes as text, the same way the class-wise grid sends it.
                sp.Add("@Day", DbType.String, objManageAllocation.Day, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[TeacherwiseTimeTable]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // Leaves the shared allocation list empty, like the class-wise grid does.
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The timetable grid is returned as serialized JSON of the first table.
                        Inputmodel = Convert.ToString(JsonConvert.SerializeObject(ds.Tables[0]));
                        // Only TeacherwiseTimeTable is set on the wrapper, so ClassWiseTimetable
                        // stays unset and a caller reads the property that matches the method it
                        // called.
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            TeacherwiseTimeTable = Inputmodel
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs timetable generation for the chosen classes of a branch.
        /// </summary>
        public ResponseManageAllocation GenerateTimeTable(ManageAllocationBO objManageAllocation)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "Student Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Each selected class becomes one row of @classList. An empty classList sends an
                // empty table, and the procedure decides what that means.
                DataTable tvp = new DataTable();
                // A single string-typed ClassId column: classes 3, 4 and 5 in classList give three
                // rows holding "3", "4" and "5".
                tvp.Columns.Add("ClassId");
                int rowId = 1;
                // A null classList throws here, before any database work, and the call returns
                // code "0".
                foreach (classList item in objManageAllocation.classList)
                {
                    tvp.Rows.Add(item.ClassId);
                    rowId = rowId + 1;
                }
                // Only the branch and the class table go in; no action or user is sent.
                sp.Add("@BranchId", DbType.Int32, objManageAllocation.BranchId, ParameterDirection.Input);
                sp.AddSQL("@classList", SqlDbType.Structured, tvp, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Generation runs as a non-query, so no result set is read and only the output
                // code and message come back. The response carries no object or count.
                cmdExe.ExecuteDBQuery(CommandType.StoredProcedure, "[Timetable].[GenerateTimeTable]", sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Saves a class-section's lectures in one call: each row gives a subject, a staff member,
        /// a lecture and a weekday.
        /// </summary>
        public ResponseManageAllocation ManageTimeTableMasterClassWise(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // The four columns must stay in this order to line up with the table type expected
                // by @lecturesdata.
                DataTable tvp = new DataTable();
                // Each LecturesList item becomes one row with its SubjectId, StaffId, Lecture and
                // WeekDay in that order, all stored as text because the columns are untyped.
                tvp.Columns.Add("SubjectId");
                tvp.Columns.Add("StaffId");
                tvp.Columns.Add("Lecture");
                tvp.Columns.Add("WeekDay");
                int rowId = 1;
                // A null LecturesList throws before the connection is looked up. An empty list
                // sends an empty table alongside the scalar inputs.
                foreach (LecturesList item in objManageTimeTableMaster.LecturesList)
                {
                    tvp.Rows.Add(item.SubjectId, item.StaffId, item.Lecture, item.WeekDay);
                    rowId = rowId + 1;
                }
                // This call reads no rows back even though a dataset is filled. Callers get only
                // the code and message.
                sp.AddSQL("@lecturesdata", SqlDbType.Structured, tvp, ParameterDirection.Input);
                // Action passes through without any branching, so every action sends the same
                // seven inputs: the table, action, branch, class, section, category and status.
                sp.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                sp.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                // Lstatus is one value for the whole batch; the table rows carry no status of
                // their own.
                sp.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_ManageTimeTableMasterClassWise]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // Leaves the shared allocation list empty after the save.
                objManageAllocationWorkList = new List<ManageAllocationWork>();
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns the substitution rows for one branch and date as JSON. The date is passed as a
        /// string, in whatever format the procedure expects.
        /// </summary>
        public ResponseManageAllocation AssignSubseeRecord(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // No @Action here; this read takes only branch and date.
                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Date is not parsed here, so a malformed value reaches the procedure as given.
                sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignSubseeRecord]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // Leaves the shared allocation list empty, since the rows go back only as JSON.
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first table is serialized, one JSON object per row. Any further
                        // result sets the procedure returns are ignored.
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel
                        });
                        objResponse.responseCode = rcode;
                        // RecordCount reflects the rows serialized into jsondata.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Same inputs and JSON shape as AssignSubseeRecord, but reads the report procedure.
        /// </summary>
        public ResponseManageAllocation AssignedSubseeReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AssignedSubseeReport]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();
                // With no rows, the caller gets only the procedure's code and message and a zero
                // count.
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Saves lectures across many classes for staff. The status and category apply to every row
        /// in the table.
        /// </summary>
        public ResponseManageAllocation ManageTimeTableMasterStaffWise(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // The staff-wise variant adds ClassId and SectionId as the last two columns,
                // because here one call spans many classes. The class-wise variant takes the class
                // and section as scalar parameters instead.
                DataTable tvp = new DataTable();
                tvp.Columns.Add("SubjectId");
                tvp.Columns.Add("StaffId");
                tvp.Columns.Add("Lecture");
                tvp.Columns.Add("WeekDay");
                tvp.Columns.Add("ClassId");
                tvp.Columns.Add("SectionId");
                int rowId = 1;
                // A null LecturesList throws before the database is reached; each item becomes one
                // six-column row.
                foreach (LecturesList item in objManageTimeTableMaster.LecturesList)
                {
                    // Values are written in column order. For example, an item for subject 5,
                    // staff 12 and lecture 3 in class 8, section 1 becomes one text row, with its
                    // weekday placed between lecture and class.
                    tvp.Rows.Add(item.SubjectId, item.StaffId, item.Lecture, item.WeekDay, item.ClassId, item.SectionId);
                    rowId = rowId + 1;
                }
                // Sent under the same @lecturesdata name as the class-wise save but with six
                // columns, so the two procedures' table types differ in width.
                sp.AddSQL("@lecturesdata", SqlDbType.Structured, tvp, ParameterDirection.Input);
                sp.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                sp.Add("@StaffCategoryId", DbType.Int32, objManageTimeTableMaster.StaffCategoryId, ParameterDirection.Input);
                sp.Add("@Lstatus", DbType.String, objManageTimeTableMaster.Lstatus, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The first table is filled but not read, so callers get only the code and message
                // back.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[Timetable].[Sp_ManageTimeTableMasterStaffWise]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region AssignSubseeManagement
        /// <summary>
        /// Returns two JSON result sets for one class-section. The second set is read only when the
        /// first has rows.
        /// </summary>
        public ResponseManageAllocation GetTimeTableFilledRecord(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            string Inputmodel2 = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[2] { "Student Master", "Subject Master" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                
                // Action passes through without branching, so every action sends the same four
                // inputs.
                sp.Add("@Action", DbType.String, objManageTimeTableMaster.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetTimeTableFilledRecord]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        // The second result set is read only when the first has rows. If the
                        // procedure returns a single table, this index throws and the response
                        // becomes code "0".
                        Inputmodel2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel,
                            jsondata2 = Inputmodel2
                        });
                        // RecordCount counts only the first table's rows; jsondata2 may hold a
                        // different number.
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region SubstituteSystem
        /// <summary>
        /// The four tables are, in order: absent staff, their lectures, available staff, and a
        /// lecture-wise view. They map to jsondata through jsondata4 respectively.
        /// </summary>
        public ResponseManageAllocation GetSubstituteStaffList(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            string Inputmodel2 = string.Empty;
            string Inputmodel3 = string.Empty;
            string Inputmodel4 = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                // These names only label the filled tables; the order of the procedure's result
                // sets is what matters.
                string[] tableNames = new string[4] { "Absent Staff", "Absent Staff Leacture", "Avaliable Staff", "Leacture wise" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Date goes as an unparsed string, so its format is left to the procedure.
                sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSubstituteStaffList]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // An empty absent-staff table skips all four serializations, so available
                        // staff are not returned when no one is absent that day.
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        // All four result sets are indexed without a count check, so the procedure
                        // must always return at least four tables. The record count reflects only
                        // the first one, the absent-staff rows.
                        Inputmodel2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        Inputmodel3 = JsonConvert.SerializeObject(ds.Tables[2]);
                        Inputmodel4 = JsonConvert.SerializeObject(ds.Tables[3]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel,
                            jsondata2 = Inputmodel2,
                            jsondata3 = Inputmodel3,
                            jsondata4 = Inputmodel4
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        #region Reports
        /// <summary>
        /// Free-lecture report for one staff member on a date.
        /// </summary>
        public ResponseManageAllocation GetStaffFreeLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            string Inputmodel2 = string.Empty;
            string Inputmodel3 = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                // Table order is lectures, days, then list.
                string[] tableNames = new string[3] { "Lectures", "Days", "List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                // Branch, staff and date identify the report, and the date is sent unparsed.
                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                sp.Add("@StaffId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffFreeLectureReport]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    // The emptiness test looks only at the first table. A report with no lecture
                    // rows returns a null object even when the later tables hold data.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The three report procedures share this shape: table 0 is the lecture
                        // list, table 1 the days, table 2 the grid. The JSON strings keep that
                        // order in jsondata, jsondata2 and jsondata3.
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        Inputmodel2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        Inputmodel3 = JsonConvert.SerializeObject(ds.Tables[2]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel,
                            jsondata2 = Inputmodel2,
                            jsondata3 = Inputmodel3
                        });
                        objResponse.responseCode = rcode;
                        // RecordCount counts lecture rows only, not days or grid rows.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Free-lecture report for one class-section on a date.
        /// </summary>
        public ResponseManageAllocation GetClassFreeLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            string Inputmodel2 = string.Empty;
            string Inputmodel3 = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                // Same three-table order as the staff free-lecture report: lectures, days, list.
                string[] tableNames = new string[3] { "Lectures", "Days", "List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Class and section take the place of the staff id used by the staff reports.
                sp.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetClassFreeLectureReport]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    // As in the staff report, an empty first table hides the other two even if
                    // they hold rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        Inputmodel2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        Inputmodel3 = JsonConvert.SerializeObject(ds.Tables[2]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel,
                            jsondata2 = Inputmodel2,
                            jsondata3 = Inputmodel3
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Lecture-load report for one staff member on a date.
        /// </summary>
        public ResponseManageAllocation GetStaffLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            string Inputmodel2 = string.Empty;
            string Inputmodel3 = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[3] { "Lectures", "Days", "List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                sp.Add("@StaffId", DbType.Int32, objManageTimeTableMaster.StaffId, ParameterDirection.Input);
                sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Same inputs and result shape as the staff free-lecture report; only the
                // procedure differs.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffLectureReport]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        Inputmodel2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        Inputmodel3 = JsonConvert.SerializeObject(ds.Tables[2]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel,
                            jsondata2 = Inputmodel2,
                            jsondata3 = Inputmodel3
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Lecture-load report for one class-section on a date.
        /// </summary>
        public ResponseManageAllocation GetClassLectureReport(ManageAllocationBO objManageTimeTableMaster)
        {
            ResponseManageAllocation objResponse = new ResponseManageAllocation();
            string Inputmodel = string.Empty;
            string Inputmodel2 = string.Empty;
            string Inputmodel3 = string.Empty;
            try
            {
                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[3] { "Lectures", "Days", "List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@BranchId", DbType.Int32, objManageTimeTableMaster.BranchId, ParameterDirection.Input);
                // Class and section take the place of the staff id, as in the class free-lecture
                // report.
                sp.Add("@ClassId", DbType.Int32, objManageTimeTableMaster.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objManageTimeTableMaster.SectionId, ParameterDirection.Input);
                sp.Add("@Date", DbType.String, objManageTimeTableMaster.Date, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetClassLectureReport]", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                objManageAllocationWorkList = new List<ManageAllocationWork>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);
                        Inputmodel2 = JsonConvert.SerializeObject(ds.Tables[1]);
                        Inputmodel3 = JsonConvert.SerializeObject(ds.Tables[2]);
                        List<ManageAllocationBO> LIST = new List<ManageAllocationBO>();
                        LIST.Add(new ManageAllocationBO()
                        {
                            jsondata = Inputmodel,
                            jsondata2 = Inputmodel2,
                            jsondata3 = Inputmodel3
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        #endregion

        /// <summary>
        /// Range version of class unavailability. All parameters are sent for every action, so both
        /// dates must parse even for delete or get.
        /// </summary>
        public ResponseTimeTableBO ClassNotAvailNew(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponse = new ResponseTimeTableBO();
            string Inputmodel = string.Empty;
            try
            {
                // Same positional column rule as ClassNotAvail: LectNo first, SectionId second.
                DataTable tvp = new DataTable { Columns = { "LectNo", "SectionId" } };

                // A null ClassNotAvailList throws here for any action, before any database work.
                foreach (ClassNotAvailList item in objTimetableBO.ClassNotAvailList)
                {
                    tvp.Rows.Add(item.LectNo, item.SectionId);
                }

                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "Teacher's Lecture List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTimetableBO.ClassId, ParameterDirection.Input);
                // AutoId is always sent, including on insert, and the procedure decides whether to
                // use it.
                sp.Add("@AutoId", DbType.Int32, objTimetableBO.AutoId, ParameterDirection.Input);
                // The section goes as a scalar here, in addition to the SectionId on every table
                // row.
                sp.Add("@SectionId", DbType.Int32, objTimetableBO.SectionId, ParameterDirection.Input);
                // Both range dates must arrive as day-month-year with dashes, e.g. "05-03-2024"
                // for 5 March. This differs from the month-first slash format used by
                // ClassNotAvail and lectNotAvail. ParseExact throws on any other shape, and the
                // catch below turns that into response code "0".
                DateTime todatepara = DateTime.ParseExact(objTimetableBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@ToDate", DbType.Date, todatepara, ParameterDirection.Input);
                // ToDate is parsed before FromDate, so when both are malformed the failure comes
                // from ToDate, and the exception message does not say which field it was. Nothing
                // checks that FromDate falls on or before ToDate.
                DateTime fromdatepara = DateTime.ParseExact(objTimetableBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", DbType.Date, fromdatepara, ParameterDirection.Input);
                // CreatedBy is sent for every action, unlike ClassNotAvail, which sends it only on
                // insert.
                sp.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Rows come back as JSON of the first table rather than as mapped
                // ClassNotAvailList items.
                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "TimeTable.ClassNotAvatProc", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // This list is reset but never filled in this method.
                objClassNotAvailList = new List<ClassNotAvailList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Only the first table is serialized, one JSON object per row.
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);

                        // Wrapped under TimeTableBO.jsonData, written with a capital D, which is a
                        // different property from the ManageAllocationBO.jsondata used by the
                        // other JSON methods.
                        List<TimeTableBO> LIST = new List<TimeTableBO>();
                        LIST.Add(new TimeTableBO()
                        {
                            jsonData = Inputmodel
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Range version of teacher unavailability. The dates are always parsed, whatever the
        /// action.
        /// </summary>
        public ResponseTimeTableBO TeacherNotAvalProc(TimeTableBO objTimetableBO)
        {
            ResponseTimeTableBO objResponse = new ResponseTimeTableBO();
            string Inputmodel = string.Empty;
            try
            {
                // RowId numbers the lectures from 1, as in lectNotAvail. The column order must
                // match the table type.
                DataTable tvp = new DataTable();
                tvp.Columns.Add("RowId");
                tvp.Columns.Add("LectNo");
                int rowId = 1;
                // A null TeacherLectureList throws before any database call and is returned as
                // code "0".
                foreach (TeacherLectureList item in objTimetableBO.TeacherLectureList)
                {
                    // Lectures 2, 5 and 6 in the list become rows (1,2), (2,5) and (3,6), stored
                    // as text.
                    tvp.Rows.Add(rowId, item.LectNo);
                    rowId = rowId + 1;
                }

                Hashtable setting = (Hashtable)(HttpContext.Current.Application["Setting"]);
                string connectionString = setting["ConnectionString"].ToString();
                dal.CommandExecutor cmdExe = new dal.CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[1] { "Teacher's Lecture List" };
                dal.SpParameters sp = new dal.SpParameters(dal.RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objTimetableBO.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objTimetableBO.BranchId, ParameterDirection.Input);
                // The teacher goes as @StaffId here, where lectNotAvail sends it as @TeacherId.
                sp.Add("@StaffId", DbType.Int32, objTimetableBO.StaffId, ParameterDirection.Input);
                // AutoId is sent under the name @Id for this procedure.
                sp.Add("@Id", DbType.Int32, objTimetableBO.AutoId, ParameterDirection.Input);
                // Day-first dash format, e.g. "05-03-2024". A month-first value such as
                // "03/05/2024" fails to parse, and the whole call returns code "0" before the
                // database is reached.
                DateTime todatepara = DateTime.ParseExact(objTimetableBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@ToDate", DbType.Date, todatepara, ParameterDirection.Input);
                // Neither the order nor the length of the range is checked here. A range from
                // 10-03-2024 to 05-03-2024 is sent exactly as given.
                DateTime fromdatepara = DateTime.ParseExact(objTimetableBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", DbType.Date, fromdatepara, ParameterDirection.Input);
                // CreatedBy is sent for every action, as is the AutoId under @Id.
                sp.Add("@CreatedBy", DbType.Int32, objTimetableBO.CreatedBy, ParameterDirection.Input);
                sp.AddSQL("@tvp", SqlDbType.Structured, tvp, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExe.ExecuteDataSet(CommandType.StoredProcedure, "TimeTable.TeacherNotAvalProc", ds, tableNames, sp);

                string rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                objResponse.responseMessage = rmessage;
                objResponse.responseCode = rcode;
                // The class list is reset here although this call concerns teachers. The result is
                // returned only as JSON.
                objClassNotAvailList = new List<ClassNotAvailList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The first table is returned as one JSON string; no TeacherLectureList
                        // rows are mapped back.
                        Inputmodel = JsonConvert.SerializeObject(ds.Tables[0]);

                        List<TimeTableBO> LIST = new List<TimeTableBO>();
                        LIST.Add(new TimeTableBO()
                        {
                            jsonData = Inputmodel
                        });
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = LIST;
                    }
                    else
                    {
                        objResponse.responseObject = null;
                        objResponse.responseCode = rcode;
                        objResponse.RecordCount = 0;
                        objResponse.responseMessage = rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
