using BusinessLayer.Todo.BO;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using System.Web;
using System.Data;
using dal;
using System.Diagnostics;
using BusinessLayer.CommonClass;
using System.Globalization;
using Newtonsoft.Json;

namespace BusinessLayer.Todo.API
{
    /// <summary>
    /// Lazily created single instance shared by every caller of _getInstance. Each call builds
    /// its result lists in locals, so calls on the shared object do not share rows.
    /// </summary>
    public class Todo
    {
        /// <summary>
        /// Holds the one instance handed out by _getInstance; it stays null until that property is
        /// first read.
        /// </summary>
        private static Todo todo;
        public static Todo _getInstance
        {
            get
            {
                // The object is created only while the field is still null, so every later read
                // returns the same object, along with whatever values its public list properties
                // hold at that moment.
                if (todo == null)
                {
                    todo = new Todo();

                }
                return todo;
            }
        }
        /// <summary>
        /// Not filled by the methods below; each call maps its rows into its own local lists.
        /// </summary>
        public List<TodoWork> objTodoworklist { get; set; }
        /// <summary>
        /// Only AddUpdateAssignWorkLatest and AddUpdateAssignedWorkEntryNew assign this property,
        /// and each sets it to a new empty list without adding rows to it.
        /// </summary>
        public List<StaffAssignedTodoList> objStaffAssignedTodoList { get; set; }
        /// <summary>
        /// No method in this class assigns this property; AddUpdateAssignedWorkEntry declares a
        /// local list with the same name and fills that instead.
        /// </summary>
        public List<AssignworkEntry> objAssignedWorkEntryList { get; set; }

        /// <summary>
        /// Like objAssignedWorkEntryList, this property is shadowed by a local of the same name in
        /// AddUpdateAssignedWorkEntry and is never assigned here.
        /// </summary>
        public List<AssignworkEntry> objAssignedWorkEntry { get; set; }
        public ResponseTodoBO AddUpdateDeactivateWork(TodoBO objTodoBO)
        {
            ResponseTodoBO obj = new ResponseTodoBO();

            try
            {
                Hashtable _opParameters = new Hashtable();
                // The connection string comes from a Hashtable stored under
                // Application["Setting"]. Outside an HTTP request HttpContext.Current is null, and
                // if the entry is not a Hashtable the cast fails; either error is caught below and
                // returned as code "0".
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // These table names go to ExecuteDataSet, but the rows are read below by index
                // (Tables[0]) and never by name.
                string[] lstTables = { "Student Master", "Subject Master" };
                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action carries the caller's text unchanged, while the branches below compare a
                // lowercased copy. For example, "Update" selects the update branch and still
                // reaches the procedure as "Update".
                _opSpParameters.Add("@Action", DbType.String, objTodoBO.Action, ParameterDirection.Input);
                // A null Action makes ToLower throw a NullReferenceException, which the catch
                // turns into code "0" before any procedure call.
                if (objTodoBO.Action.ToLower() == "new")
                {
                    _opSpParameters.Add("@Work", DbType.String, objTodoBO.Work, ParameterDirection.Input);
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    _opSpParameters.Add("@CreatedBy", DbType.Int32, objTodoBO.CreatedBy, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // In the "new" branch UpdatedBy and WorkId are sent as NULL, so the procedure
                    // receives only the creator, branch, work text and client IP address.
                    _opSpParameters.Add("@UpdatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.Add("@WorkId", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTodoBO.Action.ToLower() == "update")
                {
                    _opSpParameters.Add("@Work", DbType.String, objTodoBO.Work, ParameterDirection.Input);
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    // In the "update" branch CreatedBy is NULL, and the caller's WorkId and
                    // UpdatedBy identify the row and the editor. Work and BranchId are sent as in
                    // "new".
                    _opSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    _opSpParameters.Add("@WorkId", DbType.String, objTodoBO.WorkId, ParameterDirection.Input);
                    _opSpParameters.Add("@UpdatedBy", DbType.Int32, objTodoBO.UpdatedBy, ParameterDirection.Input);
                }
                else if (objTodoBO.Action.ToLower() == "deactivate")
                {
                    // In the "deactivate" branch only WorkId, BranchId and the IP address carry
                    // values; Work, CreatedBy and UpdatedBy are NULL.
                    _opSpParameters.Add("@Work", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    _opSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    _opSpParameters.Add("@WorkId", DbType.String, objTodoBO.WorkId, ParameterDirection.Input);
                    _opSpParameters.Add("@UpdatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                }
                else if (objTodoBO.Action.ToLower() == "get")
                {
                    // The "get" branch sends exactly the same parameter shape as "deactivate", so
                    // only the @Action value tells the procedure to read rather than deactivate.
                    _opSpParameters.Add("@Work", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    _opSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    _opSpParameters.Add("@WorkId", DbType.String, objTodoBO.WorkId, ParameterDirection.Input);
                    _opSpParameters.Add("@UpdatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                }
                // If Action matches none of the four words, only @Action and these two output
                // parameters are sent, and the procedure receives no @Work, @BranchId or @WorkId
                // at all.
                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "examptc.AddUpdateDeleteWork", ds, lstTables, _opSpParameters);
                // Both outputs are turned into strings. A short code of 1 becomes "1", and a null
                // output value becomes an empty string.
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));


                // The procedure's message and code are stored before the rows are inspected, so
                // they are returned even when no rows come back.
                obj.responseMessage = Rmessage;
                obj.responseCode = Rcode;

                List<TodoWork> objTodoworklist = new List<TodoWork>();
                if (ds != null)
                {
                    // Indexing Tables[0] throws when the DataSet holds no table at all, and that
                    // case then ends in the catch with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Convert.ToInt32 throws on a DBNull value, so one NULL in WorkId,
                            // Branchid, CreatedBy or IsActive fails the whole call.
                            // Convert.ToString turns DBNull into an empty string instead. The
                            // "Branchid" lookup still finds a "BranchId" column because DataRow
                            // name lookup falls back to a case-insensitive match.
                            objTodoworklist.Add(new TodoWork
                            {
                                WorkId = Convert.ToInt32(dr["WorkId"]),
                                BranchId = Convert.ToInt32(dr["Branchid"]),
                                Work = Convert.ToString(dr["Work"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])
                            });
                        }
                        List<TodoBO> objStaffList = new List<TodoBO>();
                        objStaffList.Add(new TodoBO
                        {
                            Todoworklist = objTodoworklist

                        });
                        obj.responseCode = Rcode;
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                        obj.responseObject = objStaffList;

                    }
                    else
                    {
                        // When no rows come back, responseObject is set to null rather than to an
                        // empty wrapper, and RecordCount is 0.
                        obj.responseObject = null;
                        obj.responseCode = Rcode;
                        obj.RecordCount = 0;
                        obj.responseMessage = Rmessage;
                    }
                }


            }
            catch (Exception ex)
            {

                StackTrace _st = new StackTrace();
                // Every exception ends here with the string code "0" and the exception message;
                // any code or message already copied from the procedure is overwritten.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;

            }
            return obj;
        }

        /// <summary>
        /// Reads or saves staff work assignments through examptc.AddUpdateAssignWork, sending the
        /// caller's AssignTodoList as a table-valued parameter. It returns the first result table
        /// mapped to StaffAssignedTodoList.
        /// </summary>
        public ResponseTodoBO AddUpdateAssignWork(TodoBO objTodoBO)
        {

            ResponseTodoBO obj = new ResponseTodoBO();

            try
            {

                // Columns added by name only are of type string, and each row is filled by
                // position. SQL Server table-valued parameters are matched to the table type by
                // column order, so this order must match the order in Rows.Add and in the server's
                // table type.
                DataTable workTable = new DataTable();
                workTable.Columns.Add("BranchId");
                workTable.Columns.Add("StaffId");
                workTable.Columns.Add("WorkId");
                workTable.Columns.Add("AssignStatus");
                workTable.Columns.Add("CreatedBy");
                workTable.Columns.Add("AssignWorkId");
                // A null AssignTodoList throws in this foreach and is reported through the catch.
                // An empty list sends an empty table.
                foreach (var item in objTodoBO.AssignTodoList)
                {
                    workTable.Rows.Add(item.BranchId, item.StaffId, item.WorkId, item.AssignStatus, item.CreatedBy, item.AssignWorkId);
                }
                Hashtable _opParameters = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "Student Master", "Subject Master" };

                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);
                _opSpParameters.Add("@Action", DbType.String, objTodoBO.Action, ParameterDirection.Input);
                // Both branches send the same four parameters, and both send the table, even for
                // "get". The only difference is that "get" sends @IpAddress as NULL while
                // "insertupdate" sends the client address.
                if (objTodoBO.Action.ToLower() == "get")
                {
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    _opSpParameters.Add("@StaffId", DbType.Int32, objTodoBO.StaffId, ParameterDirection.Input);
                    _opSpParameters.AddSQL("@insertUpdateAssignWork", SqlDbType.Structured, workTable, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objTodoBO.Action.ToLower() == "insertupdate")
                {
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    _opSpParameters.Add("@StaffId", DbType.Int32, objTodoBO.StaffId, ParameterDirection.Input);
                    _opSpParameters.AddSQL("@insertUpdateAssignWork", SqlDbType.Structured, workTable, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }

                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "examptc.AddUpdateAssignWork", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));


                obj.responseMessage = Rmessage;
                obj.responseCode = Rcode;

                List<StaffAssignedTodoList> objStaffAssignedTodoList = new List<StaffAssignedTodoList>();
                if (ds != null)
                {
                    // Unlike AddUpdateDeactivateWork, an empty first table does not lead to a
                    // separate branch; execution falls through to build the wrapper anyway.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objStaffAssignedTodoList.Add(new StaffAssignedTodoList
                            {
                                AssignWorkId = Convert.ToInt32(dr["AssignWorkId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                AssignedBy = Convert.ToString(dr["AssignedBy"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                Work = Convert.ToString(dr["Work"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                AssignStatus = Convert.ToInt32(dr["AssignStatus"]),
                                WorkId = Convert.ToInt32(dr["WorkId"])

                            });
                        }

                    }

                    // The wrapper is always built once the DataSet exists. With zero rows, callers
                    // get a non-null responseObject whose StaffAssignedTodoList is empty and a
                    // RecordCount of 0.
                    List<TodoBO> objStaffList = new List<TodoBO>();
                    objStaffList.Add(new TodoBO
                    {
                        StaffAssignedTodoList = objStaffAssignedTodoList

                    });
                    obj.responseCode = Rcode;
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = objStaffList;
                }
                else
                {
                    // A fresh response object replaces the one above, so the procedure's code and
                    // message are dropped in favour of code "0" and a fixed text.
                    obj = new ResponseTodoBO();
                    obj.responseCode = "0";
                    obj.responseMessage = "Returning value is null";
                    obj.responseObject = null;
                    return obj;
                }

            }
            catch (Exception ex)
            {

                StackTrace _st = new StackTrace();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;

            }
            return obj;
        }

        /// <summary>
        /// Reads or saves one staff member's daily work entries through examptc.AssignedWorkEntry,
        /// sending entry rows as a table-valued parameter. It maps two result tables: the per-work
        /// entries, and a second table read into WorkStatusId, StaffId, Date and MasterRemarks.
        /// </summary>
        public ResponseTodoBO AddUpdateAssignedWorkEntry(TodoBO objTodoBO)
        {

            ResponseTodoBO obj = new ResponseTodoBO();

            try
            {
                // The six string columns are filled by position in the foreach below, so their
                // order has to match the server's table type column for column.
                DataTable assignedWorkEntryTVP = new DataTable();
                assignedWorkEntryTVP.Columns.Add("BranchId");
                assignedWorkEntryTVP.Columns.Add("WorkStatusId");
                assignedWorkEntryTVP.Columns.Add("StaffId");
                assignedWorkEntryTVP.Columns.Add("WorkId");
                assignedWorkEntryTVP.Columns.Add("Status");
                assignedWorkEntryTVP.Columns.Add("Remarks");


                foreach (var item in objTodoBO.AssignedWorkEntryList)
                {
                    assignedWorkEntryTVP.Rows.Add(item.BranchId, item.WorkStatusId, item.StaffId, item.WorkId, item.Status, item.Remarks);
                }
                Hashtable _opParameters = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "AssignedWorkEntryList", "AssignedWorkEntryMaster" };

                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);
                _opSpParameters.Add("@Action", DbType.String, objTodoBO.Action, ParameterDirection.Input);
                // Only "getassignedwork" and "insertupdate" add parameters, and only
                // "insertupdate" sends Remark, CreatedBy and the client IP. The entry table is
                // sent in both cases.
                if (objTodoBO.Action.ToLower() == "getassignedwork")
                {
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    _opSpParameters.Add("@StaffId", DbType.Int32, objTodoBO.StaffId, ParameterDirection.Input);
                    // Date is passed as the caller's string, with no parsing or reformatting here,
                    // so its format is whatever the procedure accepts.
                    _opSpParameters.Add("@Date", DbType.String, objTodoBO.Date, ParameterDirection.Input);
                    _opSpParameters.Add("@Remark", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.AddSQL("@AssignedWorkEntryTVP", SqlDbType.Structured, assignedWorkEntryTVP, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _opSpParameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objTodoBO.Action.ToLower() == "insertupdate")
                {
                    _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                    _opSpParameters.Add("@StaffId", DbType.Int32, objTodoBO.StaffId, ParameterDirection.Input);
                    _opSpParameters.Add("@Date", DbType.String, objTodoBO.Date, ParameterDirection.Input);
                    _opSpParameters.Add("@Remark", DbType.String, objTodoBO.Remark, ParameterDirection.Input);
                    _opSpParameters.AddSQL("@AssignedWorkEntryTVP", SqlDbType.Structured, assignedWorkEntryTVP, ParameterDirection.Input);
                    _opSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    _opSpParameters.Add("@CreatedBy", DbType.String, objTodoBO.CreatedBy, ParameterDirection.Input);


                }

                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "examptc.AssignedWorkEntry", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));


                obj.responseMessage = Rmessage;
                obj.responseCode = Rcode;

                List<AssignworkEntry> objAssignedWorkEntryList = new List<AssignworkEntry>();
                List<AssignworkEntry> objAssignedWorkEntry = new List<AssignworkEntry>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // In the first table the row's own remark is read from "WorkRemarks";
                            // the second table's "Remarks" column goes into MasterRemarks instead.
                            objAssignedWorkEntryList.Add(new AssignworkEntry
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                WorkId = Convert.ToInt32(dr["WorkId"]),
                                Work = Convert.ToString(dr["Work"]),
                                Date = Convert.ToString(dr["Date"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                WorkRemarks = Convert.ToString(dr["WorkRemarks"]),
                                WorkStatusId = Convert.ToInt32(dr["WorkStatusId"]),
                                Status = Convert.ToInt32(dr["Status"])



                            });


                        }
                    }
                    // Tables[1] is read without checking the table count, so a procedure result
                    // with only one table throws here and the call returns code "0".
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Only four fields are taken from the second table; every other
                            // AssignworkEntry property of these objects is left at its default.
                            objAssignedWorkEntry.Add(new AssignworkEntry
                            {
                                WorkStatusId = Convert.ToInt32(dr["WorkStatusId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                Date = Convert.ToString(dr["Date"]),
                                MasterRemarks = Convert.ToString(dr["Remarks"]),
                            });
                        }
                    }

                    List<TodoBO> objStaffList = new List<TodoBO>();
                    objStaffList.Add(new TodoBO
                    {
                        AssignedWorkEntryList = objAssignedWorkEntryList,
                        AssignedWorkEntry = objAssignedWorkEntry

                    });
                    obj.responseCode = Rcode;
                    // RecordCount counts only the first table. For example, four entry rows and
                    // one master row give a RecordCount of 4.
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = objStaffList;
                }
                else
                {
                    obj = new ResponseTodoBO();
                    obj.responseCode = "0";
                    obj.responseMessage = "Returning value is null";
                    obj.responseObject = null;
                    return obj;
                }

            }
            catch (Exception ex)
            {

                StackTrace _st = new StackTrace();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;

            }
            return obj;
        }

        public List<ToDoReportDetail> objToDoReportDetail { get; set; }

        public ResponseTodoBO GetToDoReport(TodoBO objTodoBO)
        {
            ResponseTodoBO obj = new ResponseTodoBO();

            try
            {

                DataSet oDs = new DataSet();
                DataTable oDt = new DataTable();
                Hashtable _opParameters = new Hashtable();

                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "BranchMaster" };

                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);

                _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                // Date is sent as the caller's string, without the dd-MM-yyyy conversion that
                // GetToDoReportDateWise applies.
                _opSpParameters.Add("@Date", DbType.String, objTodoBO.Date, ParameterDirection.Input);
                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[examptc].[TodoReport]", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));


                List<ToDoReportDetail> objToDoReportDetail = new List<ToDoReportDetail>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objToDoReportDetail.Add(new ToDoReportDetail
                            {
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                StaffID = Convert.ToString(dr["StaffID"]),
                                Date = Convert.ToString(dr["Date"]),
                                WorkStatusId = Convert.ToInt32(dr["WorkStatusId"]),
                                TotalWorkAssigned = Convert.ToInt32(dr["TotalWorkAssigned"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                Done = Convert.ToInt32(dr["Done"]),
                                NotDone = Convert.ToInt32(dr["NotDone"]),
                                MasterRemarks = Convert.ToString(dr["MasterRemarks"])

                            });
                        }

                        List<TodoBO> objStaffList = new List<TodoBO>();
                        objStaffList.Add(new TodoBO
                        {
                            ToDoReportDetail = objToDoReportDetail
                        });
                        // In this method code and message are set only once rows exist, so the
                        // procedure's message reaches the caller only on success.
                        obj.responseCode = Rcode;
                        obj.responseMessage = Rmessage;
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                        obj.responseObject = objStaffList;
                    }
                    else
                    {
                        // With no rows, a fixed message and code "0" replace the procedure's own
                        // code, and responseObject is not assigned here.
                        obj.responseMessage = "Record not exist in database";
                        obj.RecordCount = 0;
                        obj.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
        public List<ToDoReportSingleStaff> objToDoReportSingleStaff { get; set; }

        public List<SchoolMasterList> objSchoolMasterList { get; set; }

        public ResponseTodoBO ToDoReportSingleStaff(TodoBO objTodoBO)
        {

            ResponseTodoBO obj = new ResponseTodoBO();

            try
            {

                DataSet oDs = new DataSet();
                DataTable oDt = new DataTable();
                Hashtable _opParameters = new Hashtable();

                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "BranchMaster", "BranchId" };

                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The report is selected by WorkStatusId and BranchId alone; no staff id or date
                // parameter is sent.
                _opSpParameters.Add("@WorkStatusId", DbType.Int32, objTodoBO.WorkStatusId, ParameterDirection.Input);
                _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);             
                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[examptc].[ToDoWorkReportSingleStaff]", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<ToDoReportSingleStaff> objToDoReportSingleStaff = new List<ToDoReportSingleStaff>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objToDoReportSingleStaff.Add(new ToDoReportSingleStaff
                            {
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                WorkId = Convert.ToInt32(dr["WorkId"]),
                                Date = Convert.ToString(dr["Date"]),
                                WorkStatusId = Convert.ToInt32(dr["WorkStatusId"]),
                                Work = Convert.ToString(dr["Work"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                MasterRemarks = Convert.ToString(dr["MasterRemarks"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                DesignationName = Convert.ToString(dr["DesignationName"])

                            });


                        }
                    }

                    // As in AddUpdateAssignedWorkEntry, Tables[1] is read without a table-count
                    // check, so a result with only one table throws into the catch.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // All branch columns, BranchId included, are read as strings, so a
                            // NULL column becomes an empty string rather than an error.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                BranchId = Convert.ToString(dr["BranchId"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                Palace = Convert.ToString(dr["Palace"]),
                                Releasingdate = Convert.ToString(dr["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"])

                            });
                        }

                    }

                    List<TodoBO> objStaffList = new List<TodoBO>();
                    objStaffList.Add(new TodoBO
                    {
                        ToDoReportSingleStaff = objToDoReportSingleStaff,
                        SchoolMasterList = objSchoolMasterList
                    });
                    obj.responseCode = Rcode;
                    obj.responseMessage = Rmessage;
                    // RecordCount counts only the staff work rows; the branch rows in the second
                    // table are not counted.
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = objStaffList;
                }
                else
                {
                    // This branch is reached only when the DataSet itself is null. Empty tables
                    // instead return a wrapper holding empty lists.
                    obj.responseMessage = "Record not exist in database";
                    obj.RecordCount = 0;
                    obj.responseCode = "0";
                }
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }

        public ResponseClass<ToDoReportSingleStaff> GetToDoReportDateWise(TodoBO objTodoBO)
        {
            ResponseTodoBO obj = new ResponseTodoBO();

            try
            {
                DataSet oDs = new DataSet();
                DataTable oDt = new DataTable();
                Hashtable _opParameters = new Hashtable();

                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "ToDo Report List" };

                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);
                _opSpParameters.Add("@Action", DbType.String, objTodoBO.Action, ParameterDirection.Input);
                // Dates arrive as dd-MM-yyyy and are sent as yyyy-MM-dd strings. For example,
                // "31-12-1999" is sent as "1999-12-31". ParseExact throws a FormatException on any
                // other layout, and the call then returns code "0" with that message.
                if (!string.IsNullOrEmpty(objTodoBO.FromDate))
                {
                    string convdate = DateTime.ParseExact(objTodoBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                    _opSpParameters.Add("@FromDate", DbType.String, convdate, ParameterDirection.Input);
                }
                else
                {
                    // An empty or null FromDate is sent as NULL typed as Date, while a present
                    // date is sent typed as String.
                    _opSpParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objTodoBO.ToDate))
                {
                    string convdate1 = DateTime.ParseExact(objTodoBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");
                    _opSpParameters.Add("@ToDate", DbType.String, convdate1, ParameterDirection.Input);
                }
                else
                {
                    // ToDate follows the same rule as FromDate: NULL when blank, otherwise the
                    // reformatted string.
                    _opSpParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                // StaffId is passed as it is; no check is made here that it is set.
                _opSpParameters.Add("@StaffId", DbType.Int32, objTodoBO.StaffId, ParameterDirection.Input);
                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "Examptc.GetToDoReportDateWise", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));

                List<ToDoReportSingleStaff> objToDoReportSingleStaff = new List<ToDoReportSingleStaff>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objToDoReportSingleStaff.Add(new ToDoReportSingleStaff
                            {
                                Date = Convert.ToString(dr["Date"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                WorkId = Convert.ToInt32(dr["WorkId"]),
                                Work = Convert.ToString(dr["Work"]),
                                WorkStatusId = Convert.ToInt32(dr["WorkStatusId"]),
                                Status = Convert.ToInt32(dr["Status"]),
                                MasterRemarks = Convert.ToString(dr["MasterRemarks"]),
                                Remarks = Convert.ToString(dr["Remarks"])


                            });
                        }
                    }

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows found: the procedure's message and code are returned with the row
                        // count and the mapped list.
                        return new ResponseClass<ToDoReportSingleStaff>(Rmessage, Rcode, ds.Tables[0].Rows.Count, objToDoReportSingleStaff);
                    }
                    else
                    {
                        // No rows: the procedure's code is kept, but the message is replaced with
                        // "Record not found" and the list is null.
                        return new ResponseClass<ToDoReportSingleStaff>("Record not found", Rcode, 0, null);
                    }
                }
                else
                {
                    return new ResponseClass<ToDoReportSingleStaff>("Returning value is null", "0", 0, null);
                }
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                // Exceptions, including a bad date format, return code "0", a count of 0 and a
                // null list, with the exception message.
                return new ResponseClass<ToDoReportSingleStaff>(ex.Message, "0", 0, null);

            }
        }

        // Helper method to return DBNull if the string is null, empty, or whitespace
        private object GetStringOrDbNull(string value)
        {
            // A whitespace-only value such as "   " is sent as NULL. Any other string is returned
            // unchanged and is not trimmed.
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        // Helper method to return default value (0) if the input value is null
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            // A missing value is sent as 0 rather than NULL, so the procedure cannot tell an
            // omitted value from an explicit zero. The result is returned boxed as an object.
            return value ?? defaultValue;
        }

        /// <summary>
        /// Converts a date string in inputFormat to a DateTime, or to DBNull when it is blank.
        /// Unlike the ParseExact calls in GetToDoReportDateWise, an unparseable string does not
        /// throw; it is sent as NULL without any error.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            DateTime parsedDate;
            // On success the boxed DateTime itself is returned, not a reformatted string, even
            // though the callers register the parameter with DbType.String.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out parsedDate))
                return parsedDate;

            return DBNull.Value;
        }


        /// <summary>
        /// Runs sp_Task_Work for any action, always sending the full parameter set through the
        /// null-mapping helpers. The first result table is returned as a JSON string instead of a
        /// typed list.
        /// </summary>
        public ResponseTodoBO AddUpdateDeactivateWorkLatest(TodoBO objTodoBO)
        {
            ResponseTodoBO obj = new ResponseTodoBO();
            // The string stays empty unless rows are returned, and it is used only inside the
            // success branch.
            string worklist = string.Empty;
            try
            {
                Hashtable _opParameters = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "Student Master", "Subject Master" };


                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Every parameter is sent on every call, whatever the Action. The procedure itself
                // must ignore the ones that do not apply to that action.
                _opSpParameters.Add("@Action", DbType.String, objTodoBO.Action, ParameterDirection.Input);
                _opSpParameters.Add("@Work", DbType.String, GetStringOrDbNull(objTodoBO.Work), ParameterDirection.Input);
                _opSpParameters.Add("@Project", DbType.String, GetStringOrDbNull(objTodoBO.Project), ParameterDirection.Input);
                // Both dates go through GetSqlDateOrDbNull, so a blank or malformed dd-MM-yyyy
                // value arrives as NULL rather than causing an error.
                _opSpParameters.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objTodoBO.FromDate), ParameterDirection.Input);
                _opSpParameters.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objTodoBO.ToDate), ParameterDirection.Input);
                // TimeDayType, TimeHours, TimeMin, Status and WorkId become 0 when null. A new
                // work item with no WorkId therefore reaches the procedure with @WorkId = 0.
                _opSpParameters.Add("@TimeDayType", DbType.Int32, GetIntOrDefault(objTodoBO.TimeDayType), ParameterDirection.Input);
                _opSpParameters.Add("@TimeHours", DbType.Int32, GetIntOrDefault(objTodoBO.TimeHours), ParameterDirection.Input);
                _opSpParameters.Add("@TimeMin", DbType.Int32, GetIntOrDefault(objTodoBO.TimeMin), ParameterDirection.Input);
                _opSpParameters.Add("@Description", DbType.String, GetStringOrDbNull(objTodoBO.Description), ParameterDirection.Input);
                _opSpParameters.Add("@Comments", DbType.String, GetStringOrDbNull(objTodoBO.Comments), ParameterDirection.Input);
                _opSpParameters.Add("@Status", DbType.Int32, GetIntOrDefault(objTodoBO.Status), ParameterDirection.Input);
                // CreatedBy and UpdatedBy pass through the string helper, so blank values become
                // NULL, even though the parameters are declared as Int32.
                _opSpParameters.Add("@CreatedBy", DbType.Int32, GetStringOrDbNull(objTodoBO.CreatedBy), ParameterDirection.Input);
                _opSpParameters.Add("@UpdatedBy", DbType.Int32, GetStringOrDbNull(objTodoBO.UpdatedBy), ParameterDirection.Input);
                _opSpParameters.Add("@WorkId", DbType.Int32, GetIntOrDefault(objTodoBO.WorkId), ParameterDirection.Input);
                _opSpParameters.Add("@BranchId", DbType.Int32, objTodoBO.BranchId, ParameterDirection.Input);
                _opSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The procedure name carries no schema prefix, unlike the examptc procedures used
                // elsewhere in this class.
                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "sp_Task_Work", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));

                obj.responseMessage = Rmessage;
                obj.responseCode = Rcode;

                // This replaces the shared instance property with a new empty list; the result
                // rows below go into JSON and not into this list.
                objTodoworklist = new List<TodoWork>();
                // All three conditions are checked before indexing, so a DataSet with no table
                // reaches the empty branch instead of throwing.
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    // Json.NET writes a DataTable as an array with one object per row, keyed by
                    // column name, so callers must parse the string to read fields.
                    worklist = JsonConvert.SerializeObject(ds.Tables[0]);

                    List<TodoBO> objStaffList = new List<TodoBO>();
                    objStaffList.Add(new TodoBO
                    {
                        TodoworklistString = worklist

                    });               
                    obj.responseCode = Rcode;
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = objStaffList;

                }
                else
                {                       
                    // No rows: responseObject is null, with the procedure's code and message.
                    obj.responseObject = null;
                    obj.responseCode = Rcode;
                    obj.RecordCount = 0;
                    obj.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }

        public ResponseTodoBO AddUpdateAssignWorkLatest(TodoBO objTodoBO)
        {
            ResponseTodoBO obj = new ResponseTodoBO();
            string staffassignedtodolist = string.Empty;
            try
            {
                // Same six-column structured table as in AddUpdateAssignWork; the column order
                // must stay matched to the Rows.Add call and to the server's table type.
                DataTable workTable = new DataTable();
                workTable.Columns.Add("BranchId");
                workTable.Columns.Add("StaffId");
                workTable.Columns.Add("WorkId");
                workTable.Columns.Add("AssignStatus");
                workTable.Columns.Add("CreatedBy");
                workTable.Columns.Add("AssignWorkId");
                // A null AssignTodoList throws here and is reported as code "0" through the catch.
                foreach (var item in objTodoBO.AssignTodoList)
                {
                    workTable.Rows.Add(item.BranchId, item.StaffId, item.WorkId, item.AssignStatus, item.CreatedBy, item.AssignWorkId);
                }
                Hashtable _opParameters = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "Student Master", "Subject Master" };
               
                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);                
                _opSpParameters.Add("@Action", DbType.String, objTodoBO.Action, ParameterDirection.Input);
                // There is no action branching: the client IP is always sent, and null BranchId or
                // StaffId values become 0.
                _opSpParameters.Add("@BranchId", DbType.Int32, GetIntOrDefault(objTodoBO.BranchId), ParameterDirection.Input);
                _opSpParameters.Add("@StaffId", DbType.Int32, GetIntOrDefault(objTodoBO.StaffId), ParameterDirection.Input);
                // @createdby is added here but not in AddUpdateAssignWork; a blank value becomes
                // NULL.
                _opSpParameters.Add("@createdby", DbType.String, GetStringOrDbNull(objTodoBO.CreatedBy), ParameterDirection.Input);
                _opSpParameters.AddSQL("@insertUpdateAssignWork", SqlDbType.Structured, workTable, ParameterDirection.Input);
                _opSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
               
                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "examptc.AddUpdateAssignWork", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));


                obj.responseMessage = Rmessage;
                obj.responseCode = Rcode;

                // This resets the shared property to an empty list; it is not filled, because the
                // rows are returned as JSON.
                objStaffAssignedTodoList = new List<StaffAssignedTodoList>();
                if (ds != null && ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                {
                    staffassignedtodolist = JsonConvert.SerializeObject(ds.Tables[0]);

                    List<TodoBO> objStaffList = new List<TodoBO>();
                    objStaffList.Add(new TodoBO
                    {
                        TodoworklistString = staffassignedtodolist

                    });
                    // RecordCount is the number of rows in the first table, matching the length of
                    // the JSON array.
                    obj.responseCode = Rcode;
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = objStaffList;

                }
                else
                {
                    // No rows: responseObject is null, and the procedure's code and message are
                    // returned.
                    obj.responseObject = null;
                    obj.responseCode = Rcode;
                    obj.RecordCount = 0;
                    obj.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                StackTrace _st = new StackTrace();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }

        
        /// <summary>
        /// JSON-returning form of AddUpdateAssignedWorkEntry. It sends one fixed parameter set to
        /// examptc.AssignedWorkEntry and returns the entry table and the master table as two JSON
        /// strings.
        /// </summary>
        public ResponseTodoBO AddUpdateAssignedWorkEntryNew(TodoBO objTodoBO)
        {
            ResponseTodoBO obj = new ResponseTodoBO();
            // Both strings stay empty when their table is missing or has no rows, so an empty
            // string in the response means no rows for that table.
            string assignedworkentry = string.Empty;
            string assignworkentrymaster = string.Empty;
            try
            {
                DataTable assignedWorkEntryTVP = new DataTable();
                assignedWorkEntryTVP.Columns.Add("BranchId");
                assignedWorkEntryTVP.Columns.Add("WorkStatusId");
                assignedWorkEntryTVP.Columns.Add("StaffId");
                assignedWorkEntryTVP.Columns.Add("WorkId");
                assignedWorkEntryTVP.Columns.Add("Status");
                assignedWorkEntryTVP.Columns.Add("Remarks");


                // A null AssignedWorkEntryList throws here and ends in the catch with code "0".
                foreach (var item in objTodoBO.AssignedWorkEntryList)
                {
                    assignedWorkEntryTVP.Rows.Add(item.BranchId, item.WorkStatusId, item.StaffId, item.WorkId, item.Status, item.Remarks);
                }
                Hashtable _opParameters = new Hashtable();
                CommandExecutor cmd = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] lstTables = { "AssignedWorkEntryList", "AssignedWorkEntryMaster" };
               

                SpParameters _opSpParameters = new SpParameters(RdbmsType.SqlServer);
                _opSpParameters.Add("@Action", DbType.String, objTodoBO.Action, ParameterDirection.Input);
                _opSpParameters.Add("@BranchId", DbType.Int32, GetIntOrDefault(objTodoBO.BranchId), ParameterDirection.Input);
                _opSpParameters.Add("@StaffId", DbType.Int32, GetIntOrDefault(objTodoBO.StaffId), ParameterDirection.Input);
                // Date is sent as the caller's raw string without passing through
                // GetSqlDateOrDbNull, so a null Date is not mapped to DBNull here.
                _opSpParameters.Add("@Date", DbType.String, objTodoBO.Date, ParameterDirection.Input);
                _opSpParameters.Add("@Remark", DbType.String, GetStringOrDbNull(objTodoBO.Remark), ParameterDirection.Input);
                _opSpParameters.AddSQL("@AssignedWorkEntryTVP", SqlDbType.Structured, assignedWorkEntryTVP, ParameterDirection.Input);
                _opSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _opSpParameters.Add("@CreatedBy", DbType.String, GetStringOrDbNull(objTodoBO.CreatedBy), ParameterDirection.Input);
                _opSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _opSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "examptc.AssignedWorkEntry", ds, lstTables, _opSpParameters);
                string Rcode = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(_opSpParameters.GetOutputParamValue("@Rmessage"));


                obj.responseMessage = Rmessage;
                obj.responseCode = Rcode;

                // Resets the shared property to an empty list; nothing is added to it in this
                // method.
                objStaffAssignedTodoList = new List<StaffAssignedTodoList>();

                if (ds != null)
                {
                    if (ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0)
                    {
                        assignedworkentry = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if (ds.Tables.Count > 1 && ds.Tables[1].Rows.Count > 0)
                    {
                        assignworkentrymaster = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    // The wrapper is built whenever the DataSet exists. With no rows callers get a
                    // non-null responseObject whose two strings are empty, unlike the two other
                    // "Latest" methods.
                    List<TodoBO> objStaffList = new List<TodoBO>();
                    objStaffList.Add(new TodoBO
                    {
                        TodoworklistString = assignedworkentry,
                        TodoworklistString2 = assignworkentrymaster,

                    });
                    obj.responseCode = Rcode;
                    // This reads Tables[0] without the count check used above, so a DataSet with
                    // no table throws here and the call returns code "0".
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = objStaffList;

                }
                else
                {
                    obj.responseObject = null;
                    obj.responseCode = Rcode;
                    obj.RecordCount = 0;
                    obj.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null entry list or a missing table, overwrites the
                // procedure's code with "0" and returns the exception message.
                StackTrace _st = new StackTrace();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
    }
}
