/*
 * Runs SQL Server stored procedures for hostel staff attendance and staff lists, and turns their
 * result tables into business objects. Each public method reads the connection string name from
 * the web application's "Setting" hashtable and builds an SpParameters set that ends with @Rcode
 * and @Rmessage outputs. It runs one procedure through CommandExecutor.ExecuteDataSet and maps the
 * rows by column name. Results go back in a ResponseHostelStaff or ResponseClass that carries the
 * procedure's code and message. Any exception is caught and becomes a response with code "0" and
 * the exception text. Calls go through the lazily created shared instance, and two of the methods
 * also leave their latest lists in public properties of that instance.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;


namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Methods take their inputs only from the HostelStaff argument and the application settings,
    /// never from the properties below, so one shared instance can serve every caller.
    /// </summary>
    public class HostelStaff : Common
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first read of that property
        /// creates the instance.
        /// </summary>
        private static HostelStaff hostelStaff;
        /// <summary>
        /// Lazily created shared instance. Each call returns lists it builds itself; the list
        /// properties below are not what a response holds.
        /// </summary>
        public static HostelStaff _getInstance
        {
            get
            {
                if (hostelStaff == null)
                {
                    hostelStaff = new HostelStaff();
                }

                return hostelStaff;
            }
        }
        private List<BusinessLayer.VALRIVEX.BO.HostelStaff> objHostelStaffList { get; set; }
        /// <summary>
        /// GetHostelStaffAttendanceList and SaveUpdateHostelStaffAttendance declare locals with
        /// this same name, so they build fresh lists and leave this property untouched.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord> objHostelStaffAttendanceRecord { get; set; }
        /// <summary>
        /// Loads each staff member's attendance counts for a school and branch from
        /// SP_GetStaffAttendancehostelList. It returns them inside one HostelStaff wrapper that
        /// holds the record list. Only SchoolId and BranchId are read from the argument; a null
        /// argument throws and ends in the catch with code "0".
        /// </summary>
        public ResponseHostelStaff GetHostelStaffAttendanceList(BusinessLayer.VALRIVEX.BO.HostelStaff objHostelStaff)
        {
            try
            {
                Hashtable settingApp;
                // Needs a live HttpContext: outside a web request HttpContext.Current is null, the
                // call throws, and the catch turns it into a code "0" response. The "Setting"
                // hashtable must also hold a "ConnectionString" entry, or ToString on the missing
                // value throws the same way.
                settingApp = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionStringName = settingApp["ConnectionString"].ToString();

                CommandExecutor cmdExecuter = new CommandExecutor(connectionStringName, true);
                DataSet ds = new DataSet();
                // Label for the first result table; the mapping below reads the table by index 0,
                // not by this name.
                string[] tableName = new string[] { "HostelStaffMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // Both branches of the conditional pass SchoolId unchanged, so a null id reaches
                // the procedure as null; BranchId is handled the same way.
                spParameters.Add("@SchoolId", DbType.Int32, objHostelStaff.SchoolId != null ? objHostelStaff.SchoolId : null, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objHostelStaff.BranchId != null ? objHostelStaff.BranchId : null, ParameterDirection.Input);
                // Output parameters: 0 and the empty string are only initial values, and the
                // procedure's own code and message are read back after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffAttendancehostelList", ds, tableName, spParameters);
                // Read only after ExecuteDataSet has run; Convert.ToString maps a DBNull value to
                // an empty string.
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Fresh list per call. With no result table it stays empty, and the response still
                // carries the procedure's code and message.
                List<BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord> objHostelStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Columns are read by name, so the procedure must return every one of them.
                    // ImagePath and MobileNo2 may be DBNull and become empty strings. The integer
                    // columns go through Convert.ToInt32, which throws on DBNull, so one null
                    // count fails the whole call into the catch.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objHostelStaffAttendanceRecord.Add(new BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Gender = Convert.ToString(dr["Gender"]),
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
                            

                        });
                    }
                }
                // The records are wrapped in a one-element list of HostelStaff, the same
                // responseObject shape the other ResponseHostelStaff methods return.
                List<BusinessLayer.VALRIVEX.BO.HostelStaff> objList = new List<BusinessLayer.VALRIVEX.BO.HostelStaff>();
                objList.Add(new BusinessLayer.VALRIVEX.BO.HostelStaff
                {
                    HostelStaffAttendanceList = objHostelStaffAttendanceRecord
                });
                // The procedure's code and message pass straight through, and no RecordCount is
                // set here, unlike GetHighestAbsentPresentStudent.
                return new ResponseHostelStaff { responseCode = Rcode, responseMessage = Rmessage, responseObject = objList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                // Any failure in the try, from the settings lookup to a bad column value, becomes
                // code "0" with the exception message and a null object.
                return new ResponseHostelStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Set by GetHighestAbsentPresentStudent to the absent list it builds. Because the instance
        /// is shared, it refers to the list from the latest such call.
        /// </summary>
        public List<BusinessLayer.VALRIVEX.BO.HostelStaffHighestAbsent> objHostelStaffHighestAbsent { get; set; }
        /// <summary>
        /// Sends attendance rows and an action to [examptc].[SP_AddHostelStaffAttendance], then
        /// maps the rows it returns. objHostelStaff.Action picks which parameters are sent; "save",
        /// "get" and "date" are compared case-sensitively. The attendance list is packed into a
        /// table-valued parameter for every handled action, so HostelStaffAttendanceList must not
        /// be null even for "get" and "date"; a null list throws and the catch returns code "0".
        /// </summary>
        public ResponseHostelStaff SaveUpdateHostelStaffAttendance(BusinessLayer.VALRIVEX.BO.HostelStaff objHostelStaff)
        {
            // Created up front so the catch can set code and message on this same object and the
            // single return at the end can send it back.
            ResponseHostelStaff responses = new ResponseHostelStaff();
            try
            {
                // Columns are added by name only, so each gets the default string type and
                // Rows.Add stores every value as text. The column order here and the value order
                // in Rows.Add must match, and must follow the column order of the structured type
                // behind @tpStaffMarkAttendanceHistory, since such parameters are matched by
                // position.
                DataTable _DataTable = new DataTable();
                _DataTable.Columns.Add("StaffId");
                _DataTable.Columns.Add("Present");
                _DataTable.Columns.Add("Absent");
                _DataTable.Columns.Add("Holiday");
                _DataTable.Columns.Add("GameLeave");
                _DataTable.Columns.Add("SummerVacation");
                _DataTable.Columns.Add("Pending");
                _DataTable.Columns.Add("Leave");
                _DataTable.Columns.Add("LeaveResion");
                _DataTable.Columns.Add("ThreeFourth");
                _DataTable.Columns.Add("OneFourth");
                _DataTable.Columns.Add("HalfDay");
                _DataTable.Columns.Add("OnDuty");

                // One row per record; an empty list still sends the parameter, just with no rows.
                foreach (HostelStaffAttendanceRecord m in objHostelStaff.HostelStaffAttendanceList)
                {
                    // Values are positional. LeaveResion sits between Leave and ThreeFourth here
                    // exactly as in the column list above, so a new field must be added at the
                    // same position in both places.
                    _DataTable.Rows.Add(m.StaffId, m.Present, m.Absent, m.Holiday,
                        m.GameLeave,m.SummerVacation,m.Pending, m.Leave, m.LeaveResion, 
                        m.ThreeFourth, m.OneFourth, m.HalfDay, m.OnDuty);
                    
                }
               

                Hashtable settingApp;
                settingApp = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionStringName = settingApp["ConnectionString"].ToString();
                CommandExecutor cmdExecuter = new CommandExecutor(connectionStringName, true);
                DataSet dsResult = new DataSet();
                // Label for the first result table; the code below reads it by index.
                string[] tableName = new string[] { "Staff Master" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // @Action is always sent. For any value other than the three handled below, only
                // it and the two output parameters reach the procedure.
                spParameters.Add("@Action", DbType.String, objHostelStaff.Action, ParameterDirection.Input);
                // save: records who created the entry; both dates go as DBNull, so no date range
                // is sent.
                if (objHostelStaff.Action == "save")
                {
                    spParameters.Add("@BranchId", DbType.Int32,objHostelStaff.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32,objHostelStaff.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, _DataTable, ParameterDirection.Input);
                    
                }
                else if (objHostelStaff.Action=="get")
                {
                    // get differs from save only in sending CreatedBy as DBNull.
                    spParameters.Add("@BranchId", DbType.Int32, objHostelStaff.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, _DataTable, ParameterDirection.Input);
                    
                }
                else if (objHostelStaff.Action=="date")
                {
                    // date: also sends CreatedBy as DBNull, and adds a date range parsed from the
                    // argument.
                    spParameters.Add("@BranchId", DbType.Int32, objHostelStaff.BranchId, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Both dates must arrive as day-month-year with a two-digit day and month, a
                    // four-digit year and dashes between them. ParseExact throws on any other
                    // layout or on null, and the catch returns code "0".
                    DateTime fromDateFormat = DateTime.ParseExact(objHostelStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime toDateFormat = DateTime.ParseExact(objHostelStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // Re-sent as year-month-day text, so the procedure gets this fixed layout
                    // whatever the caller's format was.
                    spParameters.Add("@FromDate", DbType.String, fromDateFormat.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, toDateFormat.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, _DataTable, ParameterDirection.Input);
                   
                }
               
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[SP_AddHostelStaffAttendance]", dsResult, tableName, spParameters);


                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord> objHostelStaffAttendanceRecord = new List<BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord>();

                // Tables[0] is read without checking Tables.Count; if no result set comes back,
                // the indexer throws and the catch reports code "0".
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        // Maps the same columns as GetHostelStaffAttendanceList plus GenderId,
                        // UploadDate and IpAddress. The same mapping runs whatever Action was
                        // sent, so the procedure must return all of these columns for every
                        // action.
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {
                            objHostelStaffAttendanceRecord.Add(new BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                Gender = Convert.ToString(dr["Gender"]),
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
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ThreeFourth = Convert.ToInt32(dr["ThreeFourth"]),
                                OneFourth = Convert.ToInt32(dr["OneFourth"]),
                                HalfDay = Convert.ToInt32(dr["HalfDay"]),
                                OnDuty = Convert.ToInt32(dr["OnDuty"]),
                                IpAddress=Convert.ToString(dr["IpAddress"])
                            });
                        }
                        // The same one-element HostelStaff wrapper as in the other methods, built
                        // here only when rows came back.
                        List<BusinessLayer.VALRIVEX.BO.HostelStaff> list = new List<BusinessLayer.VALRIVEX.BO.HostelStaff>();
                        list.Add(new BusinessLayer.VALRIVEX.BO.HostelStaff
                        {
                            HostelStaffAttendanceList = objHostelStaffAttendanceRecord
                        });

                        // Replaces the object created at the top; RecordCount is not set on this
                        // path.
                        responses = new ResponseHostelStaff();
                        responses.responseCode = Rcode;
                        responses.responseMessage = Rmessage;
                        responses.responseObject = list;
                    }
                    else
                    {
                        // No rows is reported as code "0" with a fixed message, replacing whatever
                        // the procedure put in @Rcode and @Rmessage, so callers see the same code
                        // they get for an exception.
                        responses.responseMessage = "Staff record not exist in database";
                        responses.RecordCount = 0;
                        responses.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Unlike the other methods, this catch updates the object created at the top
                // instead of building a new one; responseObject stays unset.
                responses.responseCode = "0";
                responses.responseMessage = ex.Message;
            }
            return responses;
        }


        /// <summary>
        /// Set by GetHighestAbsentPresentStudent to its leave list, together with
        /// objHostelStaffHighestAbsent.
        /// </summary>
        public List<BusinessLayer.VALRIVEX.BO.HostelStaffHighestLeave> objHostelStaffHighestLeave { get; set; }

        /// <summary>
        /// Runs GetHighestAbsentPresentStudent for a branch and an optional date range. It returns
        /// three student lists built from result sets in the order present, absent, leave. The rows
        /// describe students (class, section, father's name), not staff.
        /// </summary>
        public ResponseHostelStaff GetHighestAbsentPresentStudent(BusinessLayer.VALRIVEX.BO.HostelStaff objHostelStaff)
        {
            try
            {
                Hashtable settingApp;
                settingApp = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionStringName = settingApp["ConnectionString"].ToString();

                CommandExecutor cmdExecuter = new CommandExecutor(connectionStringName, true);
                DataSet ds = new DataSet();
                // Labels for the three expected result tables. The code reads them by index 0, 1
                // and 2, so the procedure's result order decides which list each set fills.
                string[] tableName = new string[] { "PresentMaster", "AbsentMaster", "LeaveMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objHostelStaff.BranchId != null ? objHostelStaff.BranchId : null, ParameterDirection.Input);
                // No range is sent only when both dates are empty strings. If just one is empty,
                // or either is null, both go through as given, so the procedure can receive an
                // empty or null date. Unlike the "date" action in SaveUpdateHostelStaffAttendance,
                // nothing is reformatted, so callers must pass text the procedure can read.
                if (objHostelStaff.FromDate == "" && objHostelStaff.ToDate == "")
                {
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@FromDate", DbType.String, objHostelStaff.FromDate, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, objHostelStaff.ToDate, ParameterDirection.Input);
                }
                
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "GetHighestAbsentPresentStudent", ds, tableName, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord> presentList = new List<BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord>();
                List<BusinessLayer.VALRIVEX.BO.HostelStaffHighestAbsent> absentList = new List<BusinessLayer.VALRIVEX.BO.HostelStaffHighestAbsent>();
                List<BusinessLayer.VALRIVEX.BO.HostelStaffHighestLeave> leaveList = new List<BusinessLayer.VALRIVEX.BO.HostelStaffHighestLeave>();
                // Stored on the shared instance before filling, so these properties end up holding
                // the same list objects that go into the response.
                objHostelStaffHighestAbsent = absentList;
                objHostelStaffHighestLeave = leaveList;
                // This check covers only the first table. Tables[1] and Tables[2] are indexed
                // directly, so fewer than three result sets throw and end in the catch. The count
                // in the return statement also reads Tables[0] outside this check.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // Present rows reuse HostelStaffAttendanceRecord and fill its student fields
                    // instead of the staff ones. ImagePath and MobileNo2 turn DBNull into empty
                    // strings, while a DBNull in Studentmasterid or Present throws.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        presentList.Add(new BusinessLayer.VALRIVEX.BO.HostelStaffAttendanceRecord
                        {
                            Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString((dr["ImagePath"]) is System.DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString((dr["MobileNo2"]) is System.DBNull ? "" : dr["MobileNo2"]),
                            Present = Convert.ToInt32(dr["Present"]),
                           
                        });
                    }
                    // Absent rows carry the same student columns, with Absent in place of Present.
                    foreach (DataRow dr in ds.Tables[1].Rows)
                    {
                        absentList.Add(new BusinessLayer.VALRIVEX.BO.HostelStaffHighestAbsent
                        {
                            Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString((dr["ImagePath"]) is System.DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString((dr["MobileNo2"]) is System.DBNull ? "" : dr["MobileNo2"]),
                            Absent = Convert.ToInt32(dr["Absent"])
                        });
                    }
                    // Leave rows likewise, with a Leave count.
                    foreach (DataRow dr in ds.Tables[2].Rows)
                    {
                        leaveList.Add(new BusinessLayer.VALRIVEX.BO.HostelStaffHighestLeave
                        {
                            Studentmasterid = Convert.ToInt32(dr["Studentmasterid"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ImagePath = Convert.ToString((dr["ImagePath"]) is System.DBNull ? "" : dr["ImagePath"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString((dr["MobileNo2"]) is System.DBNull ? "" : dr["MobileNo2"]),
                            Leave = Convert.ToInt32(dr["Leave"]),

                        });
                    }
                }
                List<BusinessLayer.VALRIVEX.BO.HostelStaff> objList = new List<BusinessLayer.VALRIVEX.BO.HostelStaff>();
                objList.Add(new BusinessLayer.VALRIVEX.BO.HostelStaff
                {
                    HostelStaffAttendanceList = presentList,
                    HostelStaffHighestAbsent = absentList,
                    HostelStaffHighestLeave = leaveList,

                }) ;
                // RecordCount is the total of rows across all three sets; for example, 5 present,
                // 3 absent and 2 leave rows give 10.
                return new ResponseHostelStaff {RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count, responseCode = Rcode, responseMessage = Rmessage, responseObject = objList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                // On failure a fresh response is built with code "0", the exception message, no
                // object and no RecordCount.
                return new ResponseHostelStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Set by GetSchoolWiseStaff to the same list it returns, so it reflects the latest call on
        /// the shared instance.
        /// </summary>
        public List<BusinessLayer.VALRIVEX.BO.SchoolWiseStaff> schoolWiseStaffs { get; set; }

        /// <summary>
        /// Lists the staff of one school from Hostel.GetSchoolWiseStaff as SchoolWiseStaff items;
        /// only SchoolId is read from the argument.
        /// </summary>
        public ResponseClass<SchoolWiseStaff> GetSchoolWiseStaff(BusinessLayer.VALRIVEX.BO.HostelStaff objHostelStaff)
        {
            try
            {
                Hashtable settingApp;
                settingApp = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionStringName = settingApp["ConnectionString"].ToString();

                CommandExecutor cmdExecuter = new CommandExecutor(connectionStringName, true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "SchoolWiseStaff" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@SchoolId", DbType.Int32, objHostelStaff.SchoolId != null ? objHostelStaff.SchoolId : null, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "Hostel.GetSchoolWiseStaff", ds, tableName, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<SchoolWiseStaff> staffList = new List<SchoolWiseStaff>();
                schoolWiseStaffs = staffList;
                if (ds != null)
                {
                    if (ds.Tables.Count>0)
                    {
                        // The procedure's StaffMasterId column feeds StaffId. A DBNull in it or in
                        // SchoolId makes Convert.ToInt32 throw, which ends in the catch.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            staffList.Add(new SchoolWiseStaff
                            {
                                StaffId=Convert.ToInt32(dr["StaffMasterId"]),
                                StaffName=Convert.ToString(dr["StaffName"]),
                                SchoolId=Convert.ToInt32(dr["SchoolId"])
                            });
                        }
                    }
                    // ResponseClass takes message, code, count and list in that order. The count
                    // is the row total of the first table, which equals staffList.Count after the
                    // loop. With no result set the method returns a fixed not-found message and
                    // code "0" instead of the procedure's own values.
                    if (ds.Tables.Count > 0)
                        return new ResponseClass<SchoolWiseStaff>(Rmessage, Rcode, ds.Tables[0].Rows.Count, staffList);
                    else
                        return new ResponseClass<SchoolWiseStaff>("Record not found", "0", 0, null);

                }
                else
                    return new ResponseClass<SchoolWiseStaff>("Returning value is null", "0", 0, null);
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures give code "0", count 0 and a null list, the same shape as the not-found
                // results above.
                return new ResponseClass<SchoolWiseStaff>(ex.Message, "0", 0, null);
            }
        }

        /// <summary>
        /// Same mapping and response rules as GetSchoolWiseStaff, but reads from a different
        /// procedure.
        /// </summary>
        public ResponseClass<SchoolWiseStaff> GetAllStaffModel(BusinessLayer.VALRIVEX.BO.HostelStaff objHostelStaff)
        {
            try
            {
                Hashtable settingApp;
                settingApp = ((Hashtable)System.Web.HttpContext.Current.Application["Setting"]);
                string connectionStringName = settingApp["ConnectionString"].ToString();

                CommandExecutor cmdExecuter = new CommandExecutor(connectionStringName, true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "SchoolWiseStaff" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@SchoolId", DbType.Int32, objHostelStaff.SchoolId != null ? objHostelStaff.SchoolId : null, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The column names read below are the same as in GetSchoolWiseStaff, so this
                // procedure must also return StaffMasterId, StaffName and SchoolId.
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetAllStaffModel", ds, tableName, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // This local hides the schoolWiseStaffs property, so this method never updates the
                // shared instance.
                List<SchoolWiseStaff> schoolWiseStaffs = new List<SchoolWiseStaff>();
                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            schoolWiseStaffs.Add(new SchoolWiseStaff
                            {
                                StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"])
                            });
                        }
                    }
                    if (ds.Tables.Count > 0)
                        return new ResponseClass<SchoolWiseStaff>(Rmessage, Rcode, ds.Tables[0].Rows.Count, schoolWiseStaffs);
                    else
                        return new ResponseClass<SchoolWiseStaff>("Record not found", "0", 0, null);

                }
                else
                    return new ResponseClass<SchoolWiseStaff>("Returning value is null", "0", 0, null);
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseClass<SchoolWiseStaff>(ex.Message, "0", 0, null);
            }
        }





    }
}
