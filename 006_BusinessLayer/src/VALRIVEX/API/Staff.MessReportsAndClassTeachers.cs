/*
 * Runs SQL Server stored procedures for mess staff attendance reports, staff lists for a mess,
 * staff class/section/subject module details, a deleted-staff list, class teacher assignments and
 * staff attendance for a date, and turns the results into response objects. Each method reads the
 * connection string from the application-level "Setting" hashtable and builds an SpParameters set
 * with its inputs plus the @Rcode and @Rmessage outputs. It then fills a DataSet through
 * CommandExecutor.ExecuteDataSet and copies the output parameters into responseCode and
 * responseMessage. Most methods map rows of the first result table into business objects, but one
 * serializes that table to JSON instead. Every method catches any exception and returns
 * responseCode "0" with the exception message and a null responseObject. The methods need no call
 * order; the only members they write besides locals are objProfileTableList and
 * Teacherassignmentobj, each reset to an empty list.
 */
#region Namespaces

using System;
using System.Web;
using dal;
using System.Collections;
using System.Data;
using System.Collections.Generic;
using BusinessLayer.VALRIVEX.BO;
using System.Diagnostics;
using System.Configuration;
using Newtonsoft.Json;
using System.Linq;


#endregion

namespace BusinessLayer.VALRIVEX.API

{
    public partial class Staff : Common
    {
        //Api Methoda Start Here

        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffAttendanceReportMess(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // The try covers reading the settings as well, so a missing setting, a null Action, a
            // badly formatted date or a NULL in a numeric column all end as a code "0" response
            // rather than an exception thrown to the caller.
            try
            {
                // HttpContext.Current exists only while an ASP.NET request is running, and the
                // hashtable must hold "ConnectionString"; otherwise a NullReferenceException is
                // raised here and caught below.
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objTrans = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsStaff = new DataSet();
                // Names the single result table that ExecuteDataSet fills; the rows are later read
                // by index, Tables[0], not by this name.
                string[] _TableNames = new string[1] { "StaffMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                parameter.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // The cast to object is needed because both branches of the conditional must share
                // one type; a null MessId is sent as SQL NULL instead of being left out.
                parameter.Add("@MessId", DbType.Int32, objStaff.MessId == null ? (object)DBNull.Value : objStaff.MessId, ParameterDirection.Input);
                parameter.Add("@MessSlotId", DbType.Int32, objStaff.MessSlotId == null ? (object)DBNull.Value : objStaff.MessSlotId, ParameterDirection.Input);

                // Only the "getreport" action, compared case-insensitively, sends a date range;
                // every other action sends NULL for both dates. A null Action throws here.
                if (objStaff.Action.ToLower() == "getreport")
                {
                    // Input must be exactly day-month-year with two-digit day and month and
                    // dashes; anything else, or a null, throws and yields code "0". The invariant
                    // culture keeps parsing independent of the server's regional settings.
                    DateTime fromDate = DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDate = DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The dates are reordered into year-month-day text and sent as strings, not as
                    // DbType.DateTime, so the procedure receives them in an unambiguous order.
                    parameter.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parameter.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                parameter.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? (object)DBNull.Value : objStaff.BranchId, ParameterDirection.Input);
                // The starting values 0 and "" only give the output parameters a type and a value;
                // the procedure's own values are read back after execution.
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills dsStaff in place; the output parameters hold the
                // procedure's values only after this call returns.
                objTrans.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GetMessStaffAttendanceReport", dsStaff, _TableNames, parameter);
                string responseCode;
                string responseMessage;
                // Convert.ToString turns a null into an empty string, so responseCode and
                // responseMessage are never null on the success path.
                responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                // dsStaff is created above and is never null here; the real guard is the table
                // count, and a procedure that returns no table gives an empty attendance list.
                if (dsStaff != null && dsStaff.Tables.Count > 0)
                {
                    // No column in this mapping is checked for DBNull. Convert.ToString turns a
                    // NULL into "", but a NULL in any Int32 column makes Convert.ToInt32 throw
                    // InvalidCastException, which fails the whole call with code "0".
                    foreach (DataRow dr in dsStaff.Tables[0].Rows)
                    {
                        objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            Attendance = Convert.ToString(dr["Attendance"]),
                            MessId = Convert.ToInt32(dr["MessId"]),
                            MessName = Convert.ToString(dr["MessName"]),
                            MessSlotId = Convert.ToInt32(dr["MessSlotId"]),
                            MessSlotName = Convert.ToString(dr["MessSlotName"]),
                            StaffMessId = Convert.ToInt32(dr["StaffMessId"]),
                            UploadDate = Convert.ToString(dr["UploadDate"])
                        });
                    }
                }

                // The records are wrapped in the StaffAttendanceList of one Staff object, so on
                // success responseObject is always a one-element list, even when no rows came
                // back.
                var itemlist = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                itemlist.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });

                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = itemlist };
            }
            catch (Exception ex)
            {
                StackTrace ss = new StackTrace();
                // On failure the caller gets the raw exception text as responseMessage and no
                // data; "0" is the only code this method sets itself.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffListForMess(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objTrans = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsStaff = new DataSet();
                // Three table names are supplied, but only Tables[0] is read below; any further
                // tables the procedure returns are ignored.
                string[] _TableNames = new string[3] { "StaffMaster", "Branch", "UserType" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                parameter.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // StaffId and IsActive1 are passed as they are, with no conversion of null to
                // DBNull, unlike SchoolId and BranchId.
                parameter.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                parameter.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                parameter.Add("@SchoolId", DbType.Int32, objStaff.SchoolId == null ? (object)DBNull.Value : objStaff.SchoolId, ParameterDirection.Input);
                parameter.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? (object)DBNull.Value : objStaff.BranchId, ParameterDirection.Input);
                // A null StaffCode is sent as an empty string, not as SQL NULL, so the procedure
                // sees "" for "no code".
                parameter.Add("@StaffCode", DbType.String, objStaff.StaffCode == null ? "" : objStaff.StaffCode, ParameterDirection.Input);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);   
                objTrans.ExecuteDataSet(CommandType.StoredProcedure, "Mess.GETStaffListForMess", dsStaff, _TableNames, parameter);
                string responseCode;
                string responseMessage;
                responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // With no result table the returned list is empty but not null.
                if (dsStaff != null && dsStaff.Tables.Count > 0)
                {
                    foreach (DataRow dr in dsStaff.Tables[0].Rows)
                    {
                        // The row column StaffMasterId fills StaffId. MobileNo1 and Gender become
                        // "" and GenderId becomes 0 when NULL, while StaffMasterId and
                        // DesignationId throw on NULL. A NULL StaffType becomes "0".
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            MobileNo1 = Convert.ToString((dr["MobileNo1"] is System.DBNull) ? "" : dr["MobileNo1"]),
                            GenderId = Convert.ToInt32((dr["GenderId"] is System.DBNull) ? (object)0 : dr["GenderId"]),
                            Gender = Convert.ToString((dr["Gender"] is System.DBNull) ? "" : dr["Gender"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            StaffType = (dr["StaffType"] == DBNull.Value || dr["StaffType"] == "") ? "0" : Convert.ToString(dr["StaffType"])

                        });
                    }
                }

                // The flat staff list is returned directly as responseObject, without the
                // single-object wrapper the attendance methods use.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                StackTrace ss = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        public BusinessLayer.VALRIVEX.BO.ResponseProfile GetStaffClassSectionSubjectModuleDetails(BusinessLayer.VALRIVEX.BO.Profile objStaff)
        {
            // Declared before the try and set to empty, so it stays "" when the procedure returns
            // no table.
            string dtasstring = string.Empty;
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objTrans = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsPresent = new DataSet();
                string[] _TableNames = new string[1] { "PresentMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input and is sent without a null check.
                parameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
              

                objTrans.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffClassSectionSubjectModuleDetails]", dsPresent, _TableNames, parameter);
                string responseCode;
                string responseMessage;

                responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                // The member is reset to a new empty list on every call; nothing in this method
                // adds to it.
                objProfileTableList = new List<ProfileTableList>();
                if (dsPresent != null && dsPresent.Tables.Count > 0)
                {
                    // Json.NET writes the whole first table as a JSON array with one object per
                    // row, keyed by column name; the caller receives the rows only as this string.
                    dtasstring = JsonConvert.SerializeObject(dsPresent.Tables[0]);
                }

                var itemlist = new List<BusinessLayer.VALRIVEX.BO.Profile>();
                itemlist.Add(new BusinessLayer.VALRIVEX.BO.Profile { dtasstring = dtasstring });

                // RecordCount reads Tables[0] without checking the table count, so with no result
                // table this line throws and the catch returns code "0" instead of the empty
                // dtasstring.
                return new ResponseProfile { RecordCount = dsPresent.Tables[0].Rows.Count, responseCode = responseCode, responseMessage = responseMessage, responseObject = itemlist };
            }
            catch (Exception ex)
            {
                StackTrace ss = new StackTrace();
                // On failure RecordCount stays at its default value and responseObject is null.
                return new ResponseProfile { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffdeleteList1forAppraisalForm2023(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objTrans = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsStaff = new DataSet();
                // Only one table name is given, and rows are read from Tables[0].
                string[] _TableNames = new string[1] { "UserType" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // Sends the same parameter set, with the same null handling, as
                // GetStaffListForMess: StaffId and IsActive1 as they are, SchoolId and BranchId as
                // NULL when null, and StaffCode as "" when null.
                parameter.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                parameter.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                parameter.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                parameter.Add("@SchoolId", DbType.Int32, objStaff.SchoolId == null ? (object)DBNull.Value : objStaff.SchoolId, ParameterDirection.Input);
                parameter.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? (object)DBNull.Value : objStaff.BranchId, ParameterDirection.Input);
                parameter.Add("@StaffCode", DbType.String, objStaff.StaffCode == null ? "" : objStaff.StaffCode, ParameterDirection.Input);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name has no schema prefix, so SQL Server resolves it through the
                // connecting user's default schema.
                objTrans.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStaffList", dsStaff, _TableNames, parameter);
                string responseCode;
                string responseMessage;
                responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // No result table gives an empty list; rows are read only from the first table.
                if (dsStaff != null && dsStaff.Tables.Count > 0)
                {
                    foreach (DataRow dr in dsStaff.Tables[0].Rows)
                    {
                        // Only StaffMasterId can throw on NULL. The explicit DBNull checks on
                        // MobileNo1 and JoiningDate give the same "" that Convert.ToString already
                        // returns for DBNull. If JoiningDate comes back as a date value, its text
                        // follows the server's current culture.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            MobileNo1 = Convert.ToString((dr["MobileNo1"] is System.DBNull) ? "" : dr["MobileNo1"]),
                            FatherName = Convert.ToString((dr["FatherName"])),
                            Qualification = Convert.ToString(dr["Qualification"]),
                            JoiningDate = Convert.ToString((dr["JoiningDate"] is System.DBNull) ? "" : dr["JoiningDate"]),
                            StaffType = Convert.ToString((dr["StaffType"]))

                        });
                    }
                }

                // As in GetStaffListForMess, the flat list is the responseObject.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                StackTrace ss = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetAssignedClassTeacherList(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objTrans = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsStaff = new DataSet();
                string[] _TableNames = new string[1] { "StaffMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // All four ids are sent as they are, with no DBNull substitution, so their values
                // go to the procedure unchanged.
                parameter.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                parameter.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                parameter.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                parameter.Add("@SectionId", DbType.Int32, objStaff.SectionId, ParameterDirection.Input);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called by this exact name in the examptc schema.
                objTrans.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetAssignedClassTecherList", dsStaff, _TableNames, parameter);
                string responseCode;
                string responseMessage;
                responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // This check requires exactly one result table. If the procedure returns two or
                // more, no rows are mapped and an empty list is returned with the procedure's code
                // and message.
                if (dsStaff != null && dsStaff.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStaff.Tables[0].Rows)
                    {
                        // All six Int32 columns, including ClassTeacherAssignId, throw on NULL and
                        // fail the call. ClassName and SectionName become "" when NULL.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            ClassTeacherAssignId= Convert.ToInt32(dr["ClassTeacherAssignId"])

                        });
                    }
                }

                // The returned items carry ClassTeacherAssignId, which is the value
                // DeleteAssignedClassTeacher takes to remove an assignment.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                StackTrace ss = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Public list property that DeleteAssignedClassTeacher replaces with an empty list on each
        /// successful call; no method here adds items to it.
        /// </summary>
        public List<BusinessLayer.VALRIVEX.BO.Teacherassignment> Teacherassignmentobj { get; set; }
        /// <summary>
        /// Removes a class teacher assignment by its ClassTeacherAssignId, the id that
        /// GetAssignedClassTeacherList returns for each row.
        /// </summary>
        public ResponseStaff DeleteAssignedClassTeacher(BusinessLayer.VALRIVEX.BO.Teacherassignment objStaff)
        {
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objTrans = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsStaff = new DataSet();
                string[] _TableNames = new string[1] { "StaffMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // The id is declared as DbType.String whatever its type on the business object; it
                // is the only input sent.
                parameter.Add("@ClassTeacherAssignId", DbType.String, objStaff.ClassTeacherAssignId, ParameterDirection.Input);
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Any rows the procedure returns are not read, so the outcome is known only
                // through @Rcode and @Rmessage.
                objTrans.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddDeleteAssignTeacher]", dsStaff, _TableNames, parameter);
                string responseCode;
                string responseMessage;
                responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                // Runs only after the procedure succeeds; if it throws, the earlier contents of
                // Teacherassignmentobj are left untouched.
                Teacherassignmentobj = new List<BusinessLayer.VALRIVEX.BO.Teacherassignment>();
                // The delete produces no rows, so responseObject is null.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = null };
            }
            catch (Exception ex)
            {
                StackTrace ss = new StackTrace();
                // Both success and failure return a null responseObject, so callers tell them
                // apart only by responseCode and responseMessage.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffAttendanceListByDate(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objTrans = new CommandExecutor(Setting["ConnectionString"].ToString(), true);
                DataSet dsStaff = new DataSet();
                string[] _TableNames = new string[1] { "StaffMaster" };
                SpParameters parameter = new SpParameters(RdbmsType.SqlServer);
                // A null SchoolId or BranchId is sent as SQL NULL, so the procedure decides how a
                // missing filter is treated.
                parameter.Add("@SchoolId", DbType.Int32, objStaff.SchoolId == null ? (object)DBNull.Value : objStaff.SchoolId, ParameterDirection.Input);
                parameter.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? (object)DBNull.Value : objStaff.BranchId, ParameterDirection.Input);
                // Date is optional: a null or empty string sends NULL. Any other value must match
                // day-month-year exactly, or ParseExact throws and the call returns code "0".
                if (!string.IsNullOrEmpty(objStaff.Date))
                {
                    DateTime Date = DateTime.ParseExact(objStaff.Date, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // As in GetStaffAttendanceReportMess, the date goes to the procedure as a
                    // year-month-day string, not as a DateTime parameter.
                    parameter.Add("@Date", DbType.String, Date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    parameter.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objTrans.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SP_GetStaffAttendanceListForPastAttendance", dsStaff, _TableNames, parameter);
                string responseCode;
                string responseMessage;
                responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                // A procedure that returns no table yields an empty attendance list inside the
                // wrapper below.
                if (dsStaff != null && dsStaff.Tables.Count > 0)
                {
                    foreach (DataRow dr in dsStaff.Tables[0].Rows)
                    {
                        // Only ImagePath and MobileNo2 are guarded against NULL; MobileNo1,
                        // DesignationName and LeaveResion become "" through Convert.ToString.
                        // StaffId, DesignationId and every count column from Present through
                        // DutyLeave go through Convert.ToInt32, so a NULL in any one fails the
                        // whole call.
                        objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ImagePath = Convert.ToString((dr["ImagePath"]) is System.DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString((dr["MobileNo2"]) is System.DBNull ? "" : dr["MobileNo2"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            Holiday = Convert.ToInt32(dr["Holiday"]),
                            Leave = Convert.ToInt32(dr["Leave"]),
                            LeaveResion = Convert.ToString(dr["LeaveResion"]),
                            GameLeave = Convert.ToInt32(dr["GameLeave"]),
                            SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                            Pending = Convert.ToInt32(dr["Pending"]),
                            ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                            OneFourth = Convert.ToInt32(dr["OneFourth"]),
                            HalfDay = Convert.ToInt32(dr["HalfDay"]),
                            OnDuty = Convert.ToInt32(dr["OnDuty"]),
                            ShortLeave = Convert.ToInt32(dr["ShortLeave"]),
                            CasualLeave = Convert.ToInt32(dr["CasualLeave"]),
                            EarnLeave = Convert.ToInt32(dr["EarnLeave"]),
                            MedicalLeave = Convert.ToInt32(dr["MedicalLeave"]),
                            DutyLeave=Convert.ToInt32(dr["DutyLeave"])

                        });
                    }
                }

                // As in GetStaffAttendanceReportMess, the records are wrapped in one Staff
                // object's StaffAttendanceList, giving a one-element responseObject even when
                // there are no rows.
                var itemlist = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                itemlist.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });

                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = itemlist };
            }
            catch (Exception ex)
            {
                StackTrace ss = new StackTrace();
                // On failure no attendance data is returned; the exception text is the only detail
                // the caller receives.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


    }
}
