/*
 * Runs SQL Server stored procedures for staff lookups, student attendance reports, staff menu
 * permissions and bus complaints, and returns each result as a BO.ResponseStaff. Each method
 * builds its own dal.CommandExecutor from the connection string in the application-level "Setting"
 * Hashtable, adds input parameters plus the @Rcode and @Rmessage output parameters, and executes
 * into a fresh DataSet. It then reads the outputs and maps rows by table index into BO objects.
 * Report methods wrap their lists inside one BO.Staff held in a one-element list. Any exception
 * becomes a response with code "0" and the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Data;
using Newtonsoft.Json;
using BusinessLayer.VALRIVEX.BO;
using System.Configuration;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Xml.Serialization;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Sends category, designation and branch ids to the procedure and maps every row of its
        /// first result set into a BO.Staff that carries only id, name, category and designation.
        /// </summary>
        public BO.ResponseStaff GetAllStaffbyBranchidandStaffcategoryId(BO.Staff objStaff)
        {
            // Stays null until one of the branches below assigns it, so the returned value depends
            // on which branch runs.
            BO.ResponseStaff objResponseStaff = null;
            try
            {
                Hashtable htInput = new Hashtable();
                // The connection string comes from a Hashtable stored under "Setting" in the
                // application state. Outside an HTTP request HttpContext.Current is null, so this
                // line throws and the catch block builds the response.
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // Names the first result table "StaffMaster". The mapping below reads tables by
                // index, so this name does not affect which rows are read.
                string[] strDSNames = { "StaffMaster"};
                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParams.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                objSpParams.Add("@DesignationId", DbType.Int32, objStaff.DesignationId, ParameterDirection.Input);
                objSpParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // The procedure fills @Rcode and @Rmessage. They are read only after
                // ExecuteDataSet returns, and their values are copied unchanged into the response.
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAllStaffbyBranchidandStaffcategoryId]", ds, strDSNames, objSpParams);
                // Convert.ToString yields an empty string when an output value comes back null or
                // DBNull, so the response code may be "" instead of a number.
                string RCode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {                        
                        // Sets the member staffId with a lower-case s. C# treats it as distinct
                        // from the StaffId that GetStaffDetailsForWeb fills, so callers of this
                        // method read staffId. A DBNull in Staffid makes Convert.ToInt32 throw,
                        // and the catch handles it.
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                            objStaffList.Add(new BO.Staff
                            {
                                staffId = Convert.ToInt32(dr["Staffid"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                Designation = Convert.ToString(dr["DesignationName"])
                            }); 

                        // An empty first table still takes this branch. The caller gets an empty
                        // list, RecordCount 0 and the procedure's own code and message, not the
                        // "Record not exist" reply.
                        objResponseStaff = new BO.ResponseStaff();
                        objResponseStaff.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseStaff.responseCode = RCode;
                        objResponseStaff.responseMessage = RMessage;
                        objResponseStaff.responseObject = objStaffList;
                    }
                    else
                    {
                        // Reached only when the procedure returns no result set at all. Unlike the
                        // empty-table case, responseObject is null here, not an empty list.
                        objResponseStaff = new BO.ResponseStaff();
                        objResponseStaff.RecordCount = 0;
                        objResponseStaff.responseCode = "0";
                        objResponseStaff.responseMessage = "Record not exist";
                        objResponseStaff.responseObject = null;
                    }
                }
                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace StRace = new StackTrace();
                // Every failure ends here with code "0" and the exception text as the message,
                // including a missing setting, a DAL error or a bad column cast. RecordCount is
                // not assigned on this path.
                objResponseStaff = new BO.ResponseStaff();
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;
                return objResponseStaff;
            }
        }
        /// <summary>
        /// Fetches profile rows for one StaffId within one BranchId and maps every row of the first
        /// result set into a BO.Staff with personal, contact and designation fields.
        /// </summary>
        public BO.ResponseStaff GetStaffDetailsForWeb(BO.Staff objStaff)
        {
            try
            {
                Hashtable htInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] strDSNames = { "StaffMaster" };
                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // Uses StaffId with a capital S, unlike staffId in the method above.
                objSpParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objSpParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffloginProfileWeb", ds, strDSNames, objSpParams);
                string RCode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.Staff> objStaffList = new List<BO.Staff>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    // The StaffMasterId column feeds StaffId. JoiningDate and CurrentDate stay as
                    // text produced by Convert.ToString, so a DateTime column comes out in the
                    // current culture's format.
                    foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        objStaffList.Add(new BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCode = Convert.ToString(dr["StaffCode"]),
                            JoiningDate = Convert.ToString(dr["JoiningDate"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            PanNo = Convert.ToString(dr["PanNo"]),
                            AadharNo = Convert.ToString(dr["AadharNo"]),
                            NameAndAddress = Convert.ToString(dr["NameAndAddress"]),
                            CurrentDate = Convert.ToString(dr["CurrentDate"])
                        });

                }
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                // Tables[0] is read outside the guard above. If the procedure returns no result
                // set, this line throws and the caller gets the catch response with code "0".
                objResponseStaff.RecordCount = ds.Tables[0].Rows.Count;
                objResponseStaff.responseCode = RCode;
                objResponseStaff.responseMessage = RMessage;
                objResponseStaff.responseObject = objStaffList;
                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace StRace = new StackTrace();
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                // Same error shape as the other methods: code "0", the exception message and a
                // null responseObject.
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;
                return objResponseStaff;
            }
        }
        /// <summary>
        /// Returns attendance totals for one branch, either over a date range or with both dates
        /// left to the procedure. Each row of the first result set becomes one count record.
        /// </summary>
        public BO.ResponseStaff GetStudentAttendanceTotalCountreport(BO.Staff objStaff)
        {
            try
            {
                Hashtable htInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] strDSNames = { "StaffMaster" };
                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // The dates become DBNull only when both are empty strings. With FromDate "" and
                // ToDate "2024-05-31", the else branch sends "" and "2024-05-31" as given. A null
                // date compares unequal to "", so it also goes to the else branch.
                if (objStaff.FromDate == "" && objStaff.ToDate == "")
                {
                    objSpParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objSpParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    objSpParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }                
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentAttendanceTotalCountreport", ds, strDSNames, objSpParams);
                string RCode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                // It holds one row per UploadDate from the first result set.
                List<BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BO.StaffAttendanceRecord>();
                // All counts pass through Convert.ToInt32, so a DBNull count throws and ends in
                // the catch. The Totalstudent column is stored in the TotalStaff member.
                if (ds != null && ds.Tables.Count > 0)
                {
                    //Student database attribute bind into list
                    foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        objStaffAttendanceRecord.Add(new BO.StaffAttendanceRecord
                        {
                            UploadDate = Convert.ToString(dr["UploadDate"]),
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            Holiday = Convert.ToInt32(dr["Holiday"]),
                            Leave = Convert.ToInt32(dr["Leave"]),
                            GameLeave = Convert.ToInt32(dr["GameLeave"]),
                            SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                            Pending = Convert.ToInt32(dr["Pending"]),
                            TotalStaff = Convert.ToInt32(dr["Totalstudent"]),
                            LateComer = Convert.ToInt32(dr["LateComer"])
                        });                        
                }
                // The list is always wrapped in a single BO.Staff inside a one-element list, even
                // when empty, so callers read the records from the first element's
                // StaffAttendanceList.
                List<BO.Staff> objStaff1 = new List<BO.Staff>();
                objStaff1.Add(new BO.Staff 
                { 
                    StaffAttendanceList = objStaffAttendanceRecord
                });
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                // Counts the attendance rows, not the one wrapper object. For example, ten rows
                // give RecordCount 10 while responseObject still holds one BO.Staff.
                objResponseStaff.RecordCount = ds.Tables[0].Rows.Count;
                objResponseStaff.responseCode = RCode;
                objResponseStaff.responseMessage = RMessage;
                objResponseStaff.responseObject = objStaff1;
                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace StRace = new StackTrace();
                // Failure path: code "0", the exception message, and no list.
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;
                return objResponseStaff;
            }
        }

        public BO.ResponseStaff GetStudentAttendanceByAttendanceStatus(BO.Staff objStaff)
        {
            try
            {
                Hashtable htInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                string[] strDSNames = { "StaffMaster" };
                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // FromDate is reused as the one @AttendanceDate, and ToDate is not sent. Unlike
                // the report methods, an empty FromDate is sent as "" and not as DBNull.
                objSpParams.Add("@AttendanceDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                objSpParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentAttendanceByAttendanceStatus", ds, strDSNames, objSpParams);
                string RCode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BO.StaffAttendanceRecord>();
                // Studentmasterid goes through Convert.ToInt32, so it must never be DBNull.
                // ImagePath and MobileNo2 are turned into "" when DBNull. IsBioMetricAttendance
                // and CreateOn are kept as strings.
                if (ds != null && ds.Tables.Count > 0)
                {
                    //Student database attribute bind into list
                    foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        objStaffAttendanceRecord.Add(new BO.StaffAttendanceRecord
                        {
                            Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
                            IsBioMetricAttendance = Convert.ToString(dr["IsBioMetricAttendance"]),
                            CreateOn = Convert.ToString(dr["CreateOn"])
                        });
                }
                List<BO.Staff> objStaff1 = new List<BO.Staff>();
                // Same wrapper as the totals report: one BO.Staff carrying the student list in
                // StaffAttendanceList.
                objStaff1.Add(new BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                // RecordCount equals the number of student rows in the first table. A missing
                // table throws here and the catch builds the response.
                objResponseStaff.RecordCount = ds.Tables[0].Rows.Count;
                objResponseStaff.responseCode = RCode;
                objResponseStaff.responseMessage = RMessage;
                objResponseStaff.responseObject = objStaff1;
                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace StRace = new StackTrace();
                // Failure path: code "0" and the exception message.
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;
                return objResponseStaff;
            }
        }
        public List<BO.StaffHighestLeave> objStaffHighestLeave { get; set; }
        /// <summary>
        /// Returns three student lists from one procedure call: rows with a Present count, rows
        /// with an Absent count and rows with a Leave count. They come from the first, second and
        /// third result sets in that order.
        /// </summary>
        public BO.ResponseStaff GetHighestAbsentPresentStudent(BO.Staff objStaff)
        {
            try
            {
                Hashtable htInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // The three names label the first three result tables in order. The mapping still
                // reads them by index 0, 1 and 2.
                string[] strDSNames = { "PresentMaster", "AbsentMaster", "LeaveMaster" };
                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                
                // Same date rule as the totals report: DBNull only when both dates are "",
                // otherwise both strings are sent as given.
                if (objStaff.FromDate == "" && objStaff.ToDate == "")
                {
                    objSpParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objSpParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                    objSpParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                }
                
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetHighestAbsentPresentStudent", ds, strDSNames, objSpParams);
                string RCode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                // All three lists are built before mapping.
                List<BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BO.StaffAttendanceRecord>();
                List<BO.StaffHighestAbsent> objStaffHighestAbsent = new List<BO.StaffHighestAbsent>();
                // This local has the same name as the public property declared above and hides it
                // inside the method. The list reaches callers only through the response, and the
                // property is not assigned here.
                List<BO.StaffHighestLeave> objStaffHighestLeave = new List<BO.StaffHighestLeave>();
                // The guard checks only that at least one table exists, but tables 1 and 2 are
                // indexed directly. The procedure must return three result sets, or an
                // IndexOutOfRangeException sends control to the catch.
                if (ds != null && ds.Tables.Count > 0)
                {
                    //Student database attribute bind into list
                    foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        objStaffAttendanceRecord.Add(new BO.StaffAttendanceRecord
                        {
                            Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
                            Present = Convert.ToInt32(dr["Present"]),
                        });
                    // Second result set: same student fields as the first, but the count column
                    // read is Absent and the target type is BO.StaffHighestAbsent.
                    foreach (System.Data.DataRow dr in ds.Tables[1].Rows)
                        objStaffHighestAbsent.Add(new BO.StaffHighestAbsent
                        {
                            Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
                            Absent = Convert.ToInt32(dr["Absent"])
                        });
                    // Third result set: same student fields, with the Leave count, mapped into
                    // BO.StaffHighestLeave.
                    foreach (System.Data.DataRow dr in ds.Tables[2].Rows)
                        objStaffHighestLeave.Add(new BO.StaffHighestLeave
                        {
                            Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),                            
                            Leave = Convert.ToInt32(dr["Leave"])
                        });
                }
                // One BO.Staff carries all three lists in separate members, so callers take
                // element 0 and read StaffAttendanceList, StaffHighestAbsent and
                // StaffHighestLeave.
                List<BO.Staff> objStaff1 = new List<BO.Staff>();
                objStaff1.Add(new BO.Staff
                {
                    StaffAttendanceList = objStaffAttendanceRecord,
                    StaffHighestAbsent = objStaffHighestAbsent,
                    StaffHighestLeave = objStaffHighestLeave 
                });
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                // Totals the rows of all three tables. For example, 5 present rows, 3 absent rows
                // and 2 leave rows give RecordCount 10.
                objResponseStaff.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                objResponseStaff.responseCode = RCode;
                objResponseStaff.responseMessage = RMessage;
                objResponseStaff.responseObject = objStaff1;
                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace StRace = new StackTrace();
                // Failure path, also taken when fewer than three tables come back.
                BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;
                return objResponseStaff;
            }
        }
        /// <summary>
        /// Writes or reads staff menu permissions through one procedure, chosen by Action. It
        /// returns the permission rows the procedure sends back as a list inside one BO.Staff.
        /// </summary>
        public BO.ResponseStaff SaveUpdateStaffAuthorities(BO.Staff objStaff)
        {
            // Created before the try so that the empty-result branch and the catch block can fill
            // it. On success it is replaced by a new instance.
            BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
            try
            {
                Hashtable htInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds1 = new System.Data.DataSet();
                // Names the first result table "Staff Master". Rows are still read by index below.
                string[] strDSNames = { "Staff Master" };
                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // StaffId is sent with DbType.String, not an integer type.
                objSpParams.Add("@StaffId", DbType.String, objStaff.StaffId, ParameterDirection.Input);
                // The comparison is case-sensitive, so only the exact lowercase "save" sends the
                // permission table. "Save" or any other value takes the else branch and sends menu
                // name and URL instead.
                if (objStaff.Action == "save")
                {
                    // Columns added by name alone are string-typed, so each permission value is
                    // stored as its string form. SQL Server matches table-valued parameter columns
                    // by position, so this column order must match the table type behind @tvp.
                    DataTable dtTble00 = new DataTable();
                    dtTble00.Columns.Add("MenuId");
                    dtTble00.Columns.Add("CategoryId");
                    dtTble00.Columns.Add("AuthAdd");
                    dtTble00.Columns.Add("AuthEdit");
                    dtTble00.Columns.Add("AuthDelete");
                    dtTble00.Columns.Add("AuthDownloard");
                    // StaffAttendanceList must not be null on a save, or the foreach throws and
                    // the catch returns code "0". An empty list sends an empty table.
                    foreach (BO.StaffAttendanceRecord objStaffAttend in objStaff.StaffAttendanceList)
                    {
                        dtTble00.Rows.Add(objStaffAttend.MenuId, objStaffAttend.CategoryId, objStaffAttend.AuthAdd, objStaffAttend.AuthEdit, objStaffAttend.AuthDelete, objStaffAttend.AuthDownloard);
                    }                   
                    // Uses AddSQL with SqlDbType.Structured because a table-valued parameter has
                    // no DbType equivalent. This call ties the method to SQL Server.
                    objSpParams.AddSQL("@tvp", SqlDbType.Structured, dtTble00, ParameterDirection.Input);
                   
                }
                else
                {
                    // Non-save actions send only menu name and URL alongside Action and StaffId.
                    objSpParams.Add("@MenuName", DbType.String, objStaff.MenuName, ParameterDirection.Input);
                    objSpParams.Add("@MenuUrl", DbType.String, objStaff.MenuUrl, ParameterDirection.Input);
                }
                objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Executes even when Action is neither "save" nor a value the procedure knows.
                // Whatever the procedure returns is handled by the checks below.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StaffPermissionsToCommandproc", ds1, strDSNames, objSpParams);
                string RCode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.StaffAttendanceRecord> objStaffAttendanceRecord = new List<BO.StaffAttendanceRecord>();
                if (ds1 != null)
                {
                    // Tables[0] is read without checking the table count, so a procedure that
                    // returns no result set throws here and the catch builds the reply.
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                       
                         // Each returned row becomes a permission record. The Auth flags, MenuId,
                         // StaffId and CategoryId go through Convert.ToInt32, so a DBNull in any
                         // of them throws.
                         foreach (System.Data.DataRow objDr in ds1.Tables[0].Rows)
                             objStaffAttendanceRecord.Add(new BO.StaffAttendanceRecord
                             {
                                 MenuId = Convert.ToInt32(objDr["MenuId"]),
                                 StaffId= Convert.ToInt32(objDr["StaffId"]),
                                 CategoryId = Convert.ToInt32(objDr["CategoryId"]),
                                 AuthAdd = Convert.ToInt32(objDr["AuthAdd"]),
                                 AuthEdit = Convert.ToInt32(objDr["AuthEdit"]),
                                 AuthDelete = Convert.ToInt32(objDr["AuthDelete"]),
                                 AuthDownloard = Convert.ToInt32(objDr["AuthDownloard"])
                             }); 
                        List<BO.Staff> objStaff1 =new List<BO.Staff> ();
                        objStaff1.Add(new BO.Staff
                        {
                            StaffAttendanceList = objStaffAttendanceRecord
                        });
                        // RecordCount is not assigned on this success path. Only the code, message
                        // and wrapped list are set.
                        objResponseStaff = new BO.ResponseStaff();
                        objResponseStaff.responseCode = RCode;
                        objResponseStaff.responseMessage = RMessage;
                        objResponseStaff.responseObject = objStaff1;
                    }
                    else
                    {
                        // An empty result reuses the instance from the start, with this fixed
                        // message and code "0". The procedure's own @Rmessage is not used, and
                        // responseObject is left unset.
                        objResponseStaff.responseMessage = "Staff record not exist in database";
                        objResponseStaff.RecordCount = 0;
                        objResponseStaff.responseCode = "0";
                    }
                }
                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace StRace = new StackTrace();
                // Reuses the instance created at the top and overwrites only the code and message.
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                return objResponseStaff;
            }
        }
        public List<BO.BusComplaintInAPP> BusComplaintInAPPobj { get; set; }
        /// <summary>
        /// Saves, views or acts on bus complaints through one procedure, chosen by Action. It
        /// returns the complaint rows the procedure sends back as a BO.BusComplaintInAPP list
        /// inside one BO.Staff.
        /// </summary>
        public BO.ResponseStaff SaveUpdateBusComplaintInAPP(BO.Staff objStaff)
        {
            BO.ResponseStaff objResponseStaff = new BO.ResponseStaff();
            try
            {
                Hashtable htInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds1 = new System.Data.DataSet();
                string[] strDSNames = { "Staff Master" };
                dal.SpParameters objSpParams = new dal.SpParameters(dal.RdbmsType.SqlServer);
                objSpParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objSpParams.Add("@ComplaintStatus", DbType.String, objStaff.ComplaintStatus, ParameterDirection.Input);
                // BranchId is sent with DbType.String here, unlike the Int32 used by the
                // attendance methods.
                objSpParams.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                // Case-sensitive match on "Save" with a capital S, unlike "save" in
                // SaveUpdateStaffAuthorities. A new complaint sends its type, details, attachment
                // and author.
                if (objStaff.Action == "Save")
                {
                    objSpParams.Add("@Type", DbType.String, objStaff.Type, ParameterDirection.Input);
                    objSpParams.Add("@Details", DbType.String, objStaff.Details, ParameterDirection.Input);
                    objSpParams.Add("@Complaint_Attachment", DbType.String, objStaff.Complaint_Attachment, ParameterDirection.Input);
                    objSpParams.Add("@ComplaintBy", DbType.String, objStaff.ComplaintBy, ParameterDirection.Input);
                }
                else if (objStaff.Action == "View")
                {
                    // "View" and "Action" send the same two parameters, Id and Action_Remarks, so
                    // only the @Action value tells the procedure which step it is. Any other
                    // Action sends just Action, ComplaintStatus and BranchId.
                    objSpParams.Add("@Id", DbType.String, objStaff.Id, ParameterDirection.Input);
                    objSpParams.Add("@Action_Remarks", DbType.String, objStaff.Action_Remarks, ParameterDirection.Input);
                   
                }
                else if (objStaff.Action == "Action")
                {
                    objSpParams.Add("@Id", DbType.String, objStaff.Id, ParameterDirection.Input);
                    objSpParams.Add("@Action_Remarks", DbType.String, objStaff.Action_Remarks, ParameterDirection.Input);
                }
                    objSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "BusComplaintInAPP", ds1, strDSNames, objSpParams);
                string RCode = Convert.ToString(objSpParams.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(objSpParams.GetOutputParamValue("@Rmessage"));
                // This local hides the public BusComplaintInAPPobj property of this class, so the
                // property is not assigned by this method.
                List<BO.BusComplaintInAPP> BusComplaintInAPPobj = new List<BO.BusComplaintInAPP>();
                if (ds1 != null)
                {
                    // Like the permissions method, this reads Tables[0] without checking the
                    // count, so no result set leads to the catch.
                    if (ds1.Tables[0].Rows.Count > 0)
                    {

                        // Id must be a non-null integer. ViewDate, AppliedDate and ActionDate are
                        // kept as text produced by Convert.ToString, so a DBNull date becomes "".
                        foreach (System.Data.DataRow objDr in ds1.Tables[0].Rows)
                            BusComplaintInAPPobj.Add(new BO.BusComplaintInAPP
                            {
                                Id = Convert.ToInt32(objDr["Id"]),
                                Type = Convert.ToString(objDr["Type"]),
                                Details = Convert.ToString(objDr["Details"]),
                                ComplaintBy= Convert.ToString(objDr["ComplaintBy"]),
                                ComplaintStatus = Convert.ToString(objDr["ComplaintStatus"]),
                                ViewDate = Convert.ToString(objDr["ViewDate"]),
                                AppliedDate = Convert.ToString(objDr["AppliedDate"]),
                                ActionDate = Convert.ToString(objDr["ActionDate"]),
                                Action_Remarks = Convert.ToString(objDr["Action_Remarks"]),
                                Complaint_Attachment = Convert.ToString(objDr["Complaint_Attachment"])
                            });
                        // The list goes into the BusComplaintInAPPobj member of a single BO.Staff,
                        // which callers read from element 0 of responseObject.
                        List<BO.Staff> objStaff1 =new List<BO.Staff> ();
                        objStaff1.Add(new BO.Staff
                        {
                            BusComplaintInAPPobj = BusComplaintInAPPobj
                        });
                        // RecordCount is not assigned here. The procedure's code and message are
                        // passed through unchanged.
                        objResponseStaff = new BO.ResponseStaff();
                        objResponseStaff.responseCode = RCode;
                        objResponseStaff.responseMessage = RMessage;
                        objResponseStaff.responseObject = objStaff1;
                    }
                    else
                    {
                        // An empty result gives this fixed message with code "0" and no
                        // responseObject, whatever the procedure put in @Rmessage.
                        objResponseStaff.responseMessage = "Complaint/Suggestion";
                        objResponseStaff.RecordCount = 0;
                        objResponseStaff.responseCode = "0";
                    }
                }
                return objResponseStaff;
            }
            catch (Exception ex)
            {
                StackTrace StRace = new StackTrace();
                // Reuses the instance created before the try and sets only the code and exception
                // message.
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                return objResponseStaff;
            }
        }
        public List<BO.BusComplaintInAPPCount> BusComplaintInAPPCountobj { get; set; }
    }
}
