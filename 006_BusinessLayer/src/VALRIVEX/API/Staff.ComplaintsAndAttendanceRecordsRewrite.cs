/*
 * Runs staff-facing stored procedures for complaints, profile rows and attendance reports, and
 * maps their result sets into response objects for the API layer. Each public method follows the
 * same path. It reads the connection string from the application-level settings Hashtable, fills
 * an SpParameters set whose inputs depend on the request, and executes one procedure into a
 * DataSet with named tables. It then reads the @Rcode and @Rmessage outputs and converts rows to
 * business objects. Results go into responseObject as a one-element list of a container object.
 * Each method builds its own lists, and an exception becomes a response with code "0" and the
 * exception message.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Collections;
using dal;
using System.Web;
using System.Diagnostics;
using System.Globalization;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.CommonClass;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Sends a complaint request to the admin procedure and returns both the summary counters
        /// and the complaint rows. The Action value picks which extra inputs are sent, while
        /// ComplaintStatus and BranchId go in for every action. The response code and message come
        /// from the procedure only when the second result table has rows; otherwise the method sets
        /// its own fixed message and code "0".
        /// </summary>
        public ResponseStaff SaveUpdateBusComplaintInAPPForAdmin(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Created up front so the catch block has an object to write the error into; the
            // success path may replace it later.
            ResponseStaff objResponse = new ResponseStaff();

            try
            {
                Hashtable objHT = new Hashtable();
                // HttpContext.Current must be set and the "Setting" entry must hold a Hashtable
                // with a ConnectionString string, so this works only inside a web request; a
                // missing entry throws and ends in the catch.
                var objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDS = new DataSet();
                // Names for the result sets in order: the first table is read as counters, the
                // second as complaint rows. The reading code below uses indexes 0 and 1, not these
                // names.
                string[] objArrTables = { "Count Complaint", "Staff Master" };

                // Parameters target SQL Server; each Add pairs a name, DbType, value and
                // direction, and the same object is queried for the outputs after execution.
                SpParameters objSPParams = new SpParameters(RdbmsType.SqlServer);

                // These three inputs are sent whatever Action is; any Action other than Save, View
                // or Action sends only them plus the two outputs.
                objSPParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objSPParams.Add("@ComplaintStatus", DbType.String, objStaff.ComplaintStatus, ParameterDirection.Input);
                objSPParams.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                // Action is compared with ==, which is case-sensitive, so "save" falls through to
                // the base parameter set.
                if (objStaff.Action == "Save")
                {
                    // On Save no Id is sent, only the complaint content, attachment and author.
                    objSPParams.Add("@Type", DbType.String, objStaff.Type, ParameterDirection.Input);
                    objSPParams.Add("@Details", DbType.String, objStaff.Details, ParameterDirection.Input);
                    objSPParams.Add("@Complaint_Attachment", DbType.String, objStaff.Complaint_Attachment, ParameterDirection.Input);
                    objSPParams.Add("@ComplaintBy", DbType.String, objStaff.ComplaintBy, ParameterDirection.Input);

                }
                else if (objStaff.Action == "View")
                {
                    // View sends the complaint Id and remarks; the Action branch below sends the
                    // same two inputs, so the procedure tells them apart only through @Action.
                    objSPParams.Add("@Id", DbType.String, objStaff.Id, ParameterDirection.Input);
                    objSPParams.Add("@Action_Remarks", DbType.String, objStaff.Action_Remarks, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Action")
                {
                    objSPParams.Add("@Id", DbType.String, objStaff.Id, ParameterDirection.Input);
                    objSPParams.Add("@Action_Remarks", DbType.String, objStaff.Action_Remarks, ParameterDirection.Input);
                }

                // Both outputs are read back after execution and become the response code and
                // message on the success path.
                objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills objDS; the table-name array maps the returned result sets, in order, onto
                // the names above.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[BusComplaintInAPPForAdmin]", objDS, objArrTables, objSPParams);

                // Convert.ToString turns a null or DBNull output into an empty string rather than
                // throwing.
                var responseCode = Convert.ToString(objSPParams.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSPParams.GetOutputParamValue("@Rmessage"));

                List<BusComplaintInAPP> BusComplaintInAPPobj = new List<BusComplaintInAPP>();
                List<BusComplaintInAPPCount> BusComplaintInAPPCountobj = new List<BusComplaintInAPPCount>();

                if (objDS is object)
                {
                    // If the procedure returns no result set at index 0, the Tables indexer throws
                    // and the catch builds the error response.
                    if (objDS.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDS.Tables[0].Rows)
                        {
                            // A NULL in any count column makes Convert.ToInt32 throw
                            // InvalidCastException, which the catch reports. The not-actioned
                            // counts are derived here, not read: TodayComplained 7 and
                            // TodayActioned 3 give TodayNotActioned 7 - 3 = 4, and the totals use
                            // the same subtraction.
                            BusComplaintInAPPCountobj.Add(new BusComplaintInAPPCount()
                            {
                                TodayComplained = Convert.ToInt32(dr["TodayComplained"]),
                                TotalComplained = Convert.ToInt32(dr["TotalComplained"]),
                                TodayNotViewed = Convert.ToInt32(dr["TodayNotViewed"]),
                                TotalNotViewed = Convert.ToInt32(dr["TotalNotViewed"]),
                                TodayViewed = Convert.ToInt32(dr["TodayViewed"]),
                                TotalViewed = Convert.ToInt32(dr["TotalViewed"]),
                                TodayActioned = Convert.ToInt32(dr["TodayActioned"]),
                                TotalActioned = Convert.ToInt32(dr["TotalActioned"]),
                                TodayNotActioned = Convert.ToInt32(dr["TodayComplained"]) - Convert.ToInt32(dr["TodayActioned"]),
                                TotalNotActioned = Convert.ToInt32(dr["TotalComplained"]) - Convert.ToInt32(dr["TotalActioned"]),

                            });
                        }
                    }
                    // Whether the second table has rows decides the response code. With rows, the
                    // procedure's @Rcode and @Rmessage are used. With none, the method reports
                    // code "0" and a fixed message even when the procedure returned something
                    // else.
                    if (objDS.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDS.Tables[1].Rows)
                        {
                            // Dates are copied as strings in whatever form the procedure returns
                            // them. NULL text columns become empty strings through
                            // Convert.ToString, while a NULL Id throws.
                            BusComplaintInAPPobj.Add(new BusComplaintInAPP()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                Type = Convert.ToString(dr["Type"]),
                                Details = Convert.ToString(dr["Details"]),
                                ComplaintBy = Convert.ToString(dr["ComplaintBy"]),
                                ComplaintStatus = Convert.ToString(dr["ComplaintStatus"]),
                                ViewDate = Convert.ToString(dr["ViewDate"]),
                                AppliedDate = Convert.ToString(dr["AppliedDate"]),
                                ActionDate = Convert.ToString(dr["ActionDate"]),
                                Action_Remarks = Convert.ToString(dr["Action_Remarks"]),
                                Complaint_Attachment = Convert.ToString(dr["Complaint_Attachment"]),

                            });
                        }

                        // A fresh response object is created here, so nothing set on the earlier
                        // object carries over.
                        objResponse = new ResponseStaff();
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                    }
                    else
                    {
                        // Only this path sets RecordCount, to 0; the success path above leaves it
                        // as the new object's initial value.
                        objResponse.responseMessage = "Complaint/Suggestion";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                    // Both lists are attached in either branch, so an empty complaint list still
                    // comes with the counters.
                    List<BusinessLayer.VALRIVEX.BO.Staff> lstLoc = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                    lstLoc.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                    {
                        BusComplaintInAPPCountobj = BusComplaintInAPPCountobj,
                        BusComplaintInAPPobj = BusComplaintInAPPobj,
                    });
                    objResponse.responseObject = lstLoc;
                }
            }
            catch (Exception ex)
            {
                // The error is reported as code "0" with the exception text as the message,
                // written onto the response object that exists at this point.
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Not used by AddUpdateGetProfileTable, which builds its own list for its response.
        /// </summary>
        public List<ProfileTableList> objProfileTableList { get; set; }

        public ResponseProfile AddUpdateGetProfileTable(Profile objStaff)
        {

            try
            {
                Hashtable objHT = new Hashtable();
                // Same settings lookup as the other methods: it needs a live HttpContext and a
                // ConnectionString entry.
                var objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTables = { "PresentMaster" };

                SpParameters objSPParams = new SpParameters(RdbmsType.SqlServer);
                objSPParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);

                // Matching is exact and case-sensitive. "new" and "update" are lower case, while
                // "Getall", "Deactive", "ByDefault" and "Getdefault" are mixed case, so callers
                // must send them exactly.
                if (objStaff.Action == "new")
                {
                    objSPParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSPParams.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSPParams.Add("@Name", DbType.String, objStaff.Name, ParameterDirection.Input);
                    objSPParams.Add("@Designation", DbType.String, objStaff.Designation, ParameterDirection.Input);
                    objSPParams.Add("@Institution", DbType.String, objStaff.Institution, ParameterDirection.Input);
                    objSPParams.Add("@PhotoPath", DbType.String, objStaff.PhotoPath, ParameterDirection.Input);
                    // The IP address comes from CommonMethods.GetIPAddress, not from objStaff.
                    objSPParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // A new row sends no ProfileId, so DBNull goes in; @ByDefault is DBNull in
                    // every branch of this method.
                    objSPParams.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                }
                else if (objStaff.Action == "update")
                {
                    objSPParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSPParams.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSPParams.Add("@Name", DbType.String, objStaff.Name, ParameterDirection.Input);
                    objSPParams.Add("@Designation", DbType.String, objStaff.Designation, ParameterDirection.Input);
                    objSPParams.Add("@Institution", DbType.String, objStaff.Institution, ParameterDirection.Input);
                    objSPParams.Add("@PhotoPath", DbType.String, objStaff.PhotoPath, ParameterDirection.Input);
                    objSPParams.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // Update sends the same inputs as new, except that ProfileId carries the
                    // caller's value.
                    objSPParams.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    objSPParams.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Getall")
                {
                    // Only the branch and app-access values are filled for this action; the rest
                    // are DBNull.
                    objSPParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSPParams.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSPParams.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Deactive" || objStaff.Action == "ByDefault")
                {
                    objSPParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSPParams.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    objSPParams.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSPParams.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Getdefault")
                {
                    // BranchId is DBNull here, unlike every other branch, so only ProfileId and
                    // AppAccessId carry values for this action.
                    objSPParams.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    objSPParams.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSPParams.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSPParams.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the result set at index 0 is read; arrTables just names it.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddUpdateGetProfileTable]", ds, arrTables, objSPParams);
                var responseCode = Convert.ToString(objSPParams.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSPParams.GetOutputParamValue("@Rmessage"));

                List<ProfileTableList> objProfileTableList = new List<ProfileTableList>();

                // Unlike the other methods, this checks Tables.Count, so a procedure returning no
                // result set yields an empty list and RecordCount 0 instead of an exception.
                if (ds is object && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The Photo column fills PhotoPath, while the input side calls the same
                        // value PhotoPath. A NULL in any of the four Int32 columns throws and ends
                        // in the catch.
                        objProfileTableList.Add(new ProfileTableList
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            ProfileId = Convert.ToInt32(dr["ProfileId"]),
                            ByDefault = Convert.ToInt32(dr["ByDefault"]),
                            AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                            Name = Convert.ToString(dr["Name"]),
                            Designation = Convert.ToString(dr["Designation"]),
                            Institution = Convert.ToString(dr["Institution"]),
                            PhotoPath = Convert.ToString(dr["Photo"])
                        });
                    }
                }

                // The rows are wrapped in a single Profile, so responseObject is a one-item list
                // on success.
                List<Profile> objLst = new List<Profile>();
                objLst.Add(new Profile()
                {
                    ProfileTableList = objProfileTableList
                });
                // RecordCount equals the number of mapped rows, whatever @Rcode says; for example,
                // 3 rows in the first table give RecordCount 3.
                return new ResponseProfile
                {
                    RecordCount = objProfileTableList.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objLst
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // On failure responseObject is null, so callers must check responseCode before
                // reading it.
                return new ResponseProfile
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// These lists are instance state; the methods build their own lists instead.
        /// </summary>
        private List<StaffAttendance> objStaffAttendanceList2 { get; set; }
        private List<StaffAttendance> objStaffAttendanceRecord2 { get; set; }

        /// <summary>
        /// Returns per-staff attendance for a date range from two result sets. The first carries
        /// in/out times, leave reason and the biometric flag; the second carries identity and
        /// counts only. FromDate and ToDate are passed unchanged as strings, unlike the QR-code and
        /// face-scan methods, which reformat them.
        /// </summary>
        public ResponseStaff GetStaffAttendanceRecordforDateBetween(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                var objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTables = { "StaffAttendance", "AttendanceRecord" };

                SpParameters objSPParams = new SpParameters(RdbmsType.SqlServer);
                // BranchId and the dates are sent with DbType.String, so the date strings reach
                // the procedure in whatever format the caller used.
                objSPParams.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                objSPParams.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                objSPParams.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                // An empty Type is replaced by 1 before sending; a null Type is not equal to ""
                // and is passed as it is.
                if (objStaff.Type == "")
                {
                    objSPParams.Add("@Type", DbType.String, 1, ParameterDirection.Input);
                }
                else
                {
                    objSPParams.Add("@Type", DbType.String, objStaff.Type, ParameterDirection.Input);

                }
                objSPParams.Add("@staffId", DbType.String, objStaff.staffId, ParameterDirection.Input);
                objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Both tables are read by index, so a procedure returning only one result set
                // throws at Tables[1] and the caller gets code "0".
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetStaffAttendanceRecordforDateBetween", ds, arrTables, objSPParams);
                var responseCode = Convert.ToString(objSPParams.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSPParams.GetOutputParamValue("@Rmessage"));

                List<StaffAttendance> objStaffAttendanceList2 = new List<StaffAttendance>();
                List<StaffAttendance> objStaffAttendanceRecord2 = new List<StaffAttendance>();
                if (ds is object)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // First-table rows include UploadDate, LeaveReason (read from the
                            // column spelled LeaveResion), the biometric flag and in/out times. A
                            // NULL StaffImage becomes an empty ImagePath, while a NULL in any
                            // Int32 column throws.
                            objStaffAttendanceList2.Add(new StaffAttendance()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                ImagePath = Convert.ToString(dr["StaffImage"] is System.DBNull ? "" : dr["StaffImage"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                LeaveReason = Convert.ToString(dr["LeaveResion"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                IsBioMetricAttendance = Convert.ToString(dr["IsBioMetricAttendance"]),
                                Intime = Convert.ToString(dr["Intime"]),
                                OutTime = Convert.ToString(dr["OutTime"]),
                                NotMark = Convert.ToInt32(dr["NotMark"]),
                                Halfday = Convert.ToInt32(dr["Halfday"]),
                            });
                        }
                    }
                    // Second-table rows map the same identity and count fields, but UploadDate,
                    // LeaveReason, the biometric flag and the times are not set on these objects.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objStaffAttendanceRecord2.Add(new StaffAttendance()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                ImagePath = Convert.ToString(dr["StaffImage"] is System.DBNull ? "" : dr["StaffImage"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                NotMark = Convert.ToInt32(dr["NotMark"]),
                                Halfday = Convert.ToInt32(dr["Halfday"]),
                            });
                        }
                    }
                }
                // The first table's list goes to StaffAttendanceList2 and the second table's list
                // to StaffAttendanceRecord.
                List<BusinessLayer.VALRIVEX.BO.Staff> lstLoc = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                lstLoc.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                {
                    StaffAttendanceList2 = objStaffAttendanceList2,
                    StaffAttendanceRecord = objStaffAttendanceRecord2
                });
                // RecordCount counts only the first table's rows; rows in the second table are not
                // included.
                return new ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = lstLoc
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Reads one attendance result set from the QR-code procedure for a branch, a staff id and
        /// a date range, and returns it as StaffAttendance rows.
        /// </summary>
        public ResponseStaff GetStaffAttendanceOfQRCode(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                var objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] arrTables = { "StaffAttendance" };

                SpParameters objSPParams = new SpParameters(RdbmsType.SqlServer);
                objSPParams.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                // Dates arrive as day-month-year separated by dashes and are reordered to
                // year-month-day before sending, while a null or empty date is sent as an empty
                // string. Any other layout, such as slashes or a two-digit year, makes ParseExact
                // throw FormatException, and the method returns code "0".
                objSPParams.Add("@FromDate", DbType.String, string.IsNullOrEmpty(objStaff.FromDate) ? "" : DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy",
                    CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSPParams.Add("@ToDate", DbType.String, string.IsNullOrEmpty(objStaff.ToDate) ? "" : DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSPParams.Add("@staffId", DbType.String, objStaff.staffId, ParameterDirection.Input);
                objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only one result set is named and read for this procedure.
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetStaffAttendanceOfQRCode]", ds, arrTables, objSPParams);
                var responseCode = Convert.ToString(objSPParams.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSPParams.GetOutputParamValue("@Rmessage"));

                List<StaffAttendance> objStaffAttendanceList2 = new List<StaffAttendance>();
                // The guard skips mapping on an empty table, but RecordCount below still reads
                // Tables[0], so a missing first table throws either way.
                if (ds is object && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Unlike the date-range method, NotMark and Halfday are not read from this
                        // result set.
                        objStaffAttendanceList2.Add(new StaffAttendance()
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                            StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            UploadDate = Convert.ToString(dr["UploadDate"]),
                            ImagePath = Convert.ToString(dr["StaffImage"] is System.DBNull ? "" : dr["StaffImage"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            Holiday = Convert.ToInt32(dr["Holiday"]),
                            Leave = Convert.ToInt32(dr["Leave"]),
                            LeaveReason = Convert.ToString(dr["LeaveResion"]),
                            GameLeave = Convert.ToInt32(dr["GameLeave"]),
                            Pending = Convert.ToInt32(dr["Pending"]),
                            IsBioMetricAttendance = Convert.ToString(dr["IsBioMetricAttendance"]),
                            Intime = Convert.ToString(dr["Intime"]),
                            OutTime = Convert.ToString(dr["OutTime"])
                        });
                    }
                }
                // The list goes into StaffAttendanceList2 only; the record list that the
                // date-range method fills is not set here.
                List<BusinessLayer.VALRIVEX.BO.Staff> lstLoc = new List<BusinessLayer.VALRIVEX.BO.Staff>()
                {
                    new BusinessLayer.VALRIVEX.BO.Staff()
                    {
                        StaffAttendanceList2 = objStaffAttendanceList2,
                    }
                };
                // RecordCount is the first table's row count, which equals the list length here
                // because every row is mapped.
                return new ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = lstLoc
                };
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Same flow as the QR-code method, run against the face-scan procedure with the same date
        /// conversion, and each row also carries location and image fields.
        /// </summary>
        public ResponseStaff GetStaffAttendanceOfFaceScan(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable objHT = new Hashtable();
                var objCE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // This table name differs from the QR-code method's by a space, but rows are read
                // by index, so mapping is unaffected.
                string[] arrTables = { "Staff Attendance" };

                SpParameters objSPParams = new SpParameters(RdbmsType.SqlServer);
                objSPParams.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                objSPParams.Add("@FromDate", DbType.String, string.IsNullOrEmpty(objStaff.FromDate) ? "" : DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy",
                    CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSPParams.Add("@ToDate", DbType.String, string.IsNullOrEmpty(objStaff.ToDate) ? "" : DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSPParams.Add("@staffId", DbType.String, objStaff.staffId, ParameterDirection.Input);
                objSPParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCE.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetStaffAttendanceOfFaceScan]", ds, arrTables, objSPParams);
                var responseCode = Convert.ToString(objSPParams.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(objSPParams.GetOutputParamValue("@Rmessage"));

                List<StaffAttendance> objStaffAttendanceList2 = new List<StaffAttendance>();
                if (ds is object && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Latitude, Longitude and AttandanceImage are read as strings, so NULLs
                        // there become empty strings rather than errors; NotMark and Halfday are
                        // not mapped here.
                        objStaffAttendanceList2.Add(new StaffAttendance()
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                            StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            UploadDate = Convert.ToString(dr["UploadDate"]),
                            ImagePath = Convert.ToString(dr["StaffImage"] is System.DBNull ? "" : dr["StaffImage"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            Holiday = Convert.ToInt32(dr["Holiday"]),
                            Leave = Convert.ToInt32(dr["Leave"]),
                            LeaveReason = Convert.ToString(dr["LeaveResion"]),
                            GameLeave = Convert.ToInt32(dr["GameLeave"]),
                            Pending = Convert.ToInt32(dr["Pending"]),
                            IsBioMetricAttendance = Convert.ToString(dr["IsBioMetricAttendance"]),
                            Intime = Convert.ToString(dr["Intime"]),
                            OutTime = Convert.ToString(dr["OutTime"]),
                            Latitude = Convert.ToString(dr["Latitude"]),
                            Longitude = Convert.ToString(dr["Longitude"]),
                            AttandanceImage = Convert.ToString(dr["AttandanceImage"])
                        });
                    }
                }
                List<BusinessLayer.VALRIVEX.BO.Staff> lst = new List<BusinessLayer.VALRIVEX.BO.Staff>()
                {
                    new BusinessLayer.VALRIVEX.BO.Staff()
                    {
                        StaffAttendanceList2 = objStaffAttendanceList2,
                    }
                };
                return new ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = lst
                };
            }
            catch (Exception ex)
            {
                // Date parsing, execution and mapping failures all end here with a null
                // responseObject and code "0".
                StackTrace trace = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
