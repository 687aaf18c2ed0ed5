/*
 * Each method runs one SQL Server stored procedure for staff data and maps the returned rows into
 * business objects. The procedures cover bus complaints, staff profiles, and attendance taken by
 * date range, QR code or face scan. Every method reads the connection string from the
 * application-level "Setting" hashtable, adds its inputs plus the @Rcode and @Rmessage outputs to
 * an SpParameters list, and calls CommandExecutor.ExecuteDataSet. Only after that call does it
 * read the outputs. Result sets are read by position, and on any exception the response carries
 * code "0" and the exception message. The methods share no state: each builds its own executor,
 * DataSet and lists.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.CommonClass;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Makes one call to [dbo].[BusComplaintInAPPForAdmin] and reads two result sets by
        /// position: count summaries first, then complaint rows. Both lists go back inside one
        /// BO.Staff in responseObject. Unlike the other methods here, it creates the response up
        /// front and changes it step by step, so the code and message the caller sees depend on
        /// which branch ran.
        /// </summary>
        public ResponseStaff SaveUpdateBusComplaintInAPPForAdmin(BO.Staff objStaff)
        {
            // The response is created before the try so the catch block has an instance to write
            // the failure code and message into.
            ResponseStaff responseStaff = new ResponseStaff();
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" hashtable in application state.
                // If there is no current HttpContext, a NullReferenceException is thrown here and
                // the catch turns it into code "0". A missing "ConnectionString" key yields null,
                // which Convert.ToString turns into an empty string.
                CommandExecutor ceDal = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // These two names go to ExecuteDataSet together with the DataSet. The mapping
                // further down still reads the result sets by index, Tables[0] and then Tables[1],
                // and not by these names.
                string[] paramValue = { "Count Complaint", "Staff Master" };

                // These three inputs are sent for every Action, and all of them are typed
                // DbType.String whatever the property types are.
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objSpParameters.Add("@ComplaintStatus", DbType.String, objStaff.ComplaintStatus, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);


                // Action is compared case-sensitively. Any other value sends only @Action,
                // @ComplaintStatus and @BranchId plus the two outputs.
                if (objStaff.Action == "Save")
                {
                    // "Save" sends the fields that describe a new complaint and sends no @Id.
                    objSpParameters.Add("@Type", DbType.String, objStaff.Type, ParameterDirection.Input);
                    objSpParameters.Add("@Details", DbType.String, objStaff.Details, ParameterDirection.Input);
                    objSpParameters.Add("@Complaint_Attachment", DbType.String, objStaff.Complaint_Attachment, ParameterDirection.Input);
                    objSpParameters.Add("@ComplaintBy", DbType.String, objStaff.ComplaintBy, ParameterDirection.Input);
                }
                else if (objStaff.Action == "View")
                {
                    // "View" and "Action" send exactly the same inputs, so the procedure can tell
                    // them apart only by the value of @Action.
                    objSpParameters.Add("@Id", DbType.String, objStaff.Id, ParameterDirection.Input);
                    objSpParameters.Add("@Action_Remarks", DbType.String, objStaff.Action_Remarks, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Action")
                {
                    objSpParameters.Add("@Id", DbType.String, objStaff.Id, ParameterDirection.Input);
                    objSpParameters.Add("@Action_Remarks", DbType.String, objStaff.Action_Remarks, ParameterDirection.Input);
                }
                // The outputs are read back only after ExecuteDataSet returns. Convert.ToString
                // turns a null or DBNull output into an empty string rather than throwing.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Parameters must all be added before this call, because the outputs are bound
                // when the command runs. The DataSet passed in is filled with the procedure's
                // result sets.
                ceDal.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[BusComplaintInAPPForAdmin]", ds, paramValue, objSpParameters);

                // @Rcode is declared as Int16, so a returned 1 arrives as the string "1".
                string outRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string outRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Both lists start empty, so the wrapper below holds empty lists rather than nulls
                // when a result set has no rows.
                List<BusComplaintInAPP> BusComplaintInAPPobj = new List<BusComplaintInAPP>();
                List<BusComplaintInAPPCount> BusComplaintInAPPCountobj = new List<BusComplaintInAPPCount>();
                if (ds != null)
                {
                    // Tables[0] and Tables[1] are indexed without checking Tables.Count. If the
                    // procedure returns fewer result sets, an IndexOutOfRangeException is thrown
                    // and ends up in the catch below.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each row of the first result set becomes its own count entry, in row
                        // order. Several rows give several entries.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Not-actioned counts are not read from the row but derived as
                            // complained minus actioned. For example, TodayComplained 5 and
                            // TodayActioned 2 give TodayNotActioned 3. A DBNull in any of these
                            // columns makes Convert.ToInt32 throw, and the catch below handles it.
                            BusComplaintInAPPCountobj.Add(new BusComplaintInAPPCount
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
                                TotalNotActioned = Convert.ToInt32(dr["TotalComplained"]) - Convert.ToInt32(dr["TotalActioned"])
                            });
                        }
                    }
                    // The second result set holds the complaint rows themselves. Whether it has
                    // rows also decides which code and message the caller receives.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Id uses Convert.ToInt32, so a DBNull Id throws. The string fields
                            // turn DBNull into "". If the date columns come back as DateTime
                            // values, Convert.ToString formats them using the current thread
                            // culture.
                            BusComplaintInAPPobj.Add(new BusComplaintInAPP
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
                                Complaint_Attachment = Convert.ToString(dr["Complaint_Attachment"])
                            });
                        }
                        // A fresh ResponseStaff replaces the earlier instance, and only in this
                        // branch do the procedure's output code and message reach the caller.
                        // RecordCount keeps its default here and is not set to the list size.
                        responseStaff = new ResponseStaff();
                        responseStaff.responseCode = outRCode;
                        responseStaff.responseMessage = outRMessage;
                    }
                    else
                    {
                        // When the second result set is empty, the procedure's output code and
                        // message are dropped. The caller gets this fixed message with code "0",
                        // the same code the catch block uses for a failure.
                        responseStaff.responseMessage = "Complaint/Suggestion";
                        // RecordCount is set to 0 explicitly in this branch only. The branch with
                        // rows leaves it at its default.
                        responseStaff.RecordCount = 0;
                        responseStaff.responseCode = "0";
                    }
                    // The caller always gets a single BO.Staff wrapper holding both lists, even
                    // when either list is empty.
                    List<BO.Staff> obj = new List<BO.Staff>();
                    // A single wrapper object carries both lists, so the caller reads counts and
                    // complaints from the first element of responseObject.
                    obj.Add(new BO.Staff { BusComplaintInAPPCountobj = BusComplaintInAPPCountobj, BusComplaintInAPPobj = BusComplaintInAPPobj });
                    // Once the mapping finishes without an exception, responseObject is set in
                    // both the rows and no-rows cases.
                    responseStaff.responseObject = obj;
                }
            }
            catch (Exception exp)
            {
                new StackTrace();
                // On any exception the code is "0" and the message is the exception text.
                // responseObject keeps whatever had been set before the failure, which may be
                // nothing.
                responseStaff.responseCode = "0";
                responseStaff.responseMessage = exp.Message;
            }
            // This is the single exit point. The same instance is returned after success and after
            // failure; the catch only overwrites code and message.
            return responseStaff;
        }

        #region Staff Profile
        /// <summary>
        /// AddUpdateGetProfileTable declares a local list with this same name. Its results reach
        /// the caller through ResponseProfile, not through this property.
        /// </summary>
        public List<ProfileTableList> objProfileTableList { get; set; }
        /// <summary>
        /// One call to [examptc].[AddUpdateGetProfileTable] serves add, update, list, deactivate
        /// and default-profile requests, chosen by Action. The first result set, if any, is mapped
        /// into ProfileTableList entries, which are returned inside a single Profile wrapper.
        /// </summary>
        public ResponseProfile AddUpdateGetProfileTable(Profile objStaff)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // The connection is set up the same way as in the complaint method, so a missing
                // HttpContext or a missing setting fails the same way.
                CommandExecutor ceDal = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Only one name is given here, and only Tables[0] is read below.
                string[] paramValue = { "PresentMaster" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // Action values are matched case-sensitively: "new", "update", "Getall",
                // "Deactive", "ByDefault" and "Getdefault". Each branch supplies all nine inputs,
                // using DBNull for the ones it does not use. An unmatched Action sends only
                // @Action and the outputs.
                if (objStaff.Action == "new")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, objStaff.Name, ParameterDirection.Input);
                    objSpParameters.Add("@Designation", DbType.String, objStaff.Designation, ParameterDirection.Input);
                    objSpParameters.Add("@Institution", DbType.String, objStaff.Institution, ParameterDirection.Input);
                    objSpParameters.Add("@PhotoPath", DbType.String, objStaff.PhotoPath, ParameterDirection.Input);
                    // The IP address is looked up by CommonMethods.GetIPAddress when the call is
                    // made and is not taken from objStaff. Only "new" and "update" send it.
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // "new" sends no ProfileId. Only "update", "Deactive", "ByDefault" and
                    // "Getdefault" pass one.
                    objSpParameters.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Every branch sends @ByDefault as DBNull, including the "ByDefault" action.
                    // That action is therefore told apart only by @Action together with
                    // @ProfileId.
                    objSpParameters.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action == "update")
                {
                    objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, objStaff.Name, ParameterDirection.Input);
                    objSpParameters.Add("@Designation", DbType.String, objStaff.Designation, ParameterDirection.Input);
                    objSpParameters.Add("@Institution", DbType.String, objStaff.Institution, ParameterDirection.Input);
                    objSpParameters.Add("@PhotoPath", DbType.String, objStaff.PhotoPath, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // "update" sends the same inputs as "new", except that ProfileId is filled in.
                    objSpParameters.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    objSpParameters.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Getall")
                {
                    // "Getall" filters by BranchId and AppAccessId only. All descriptive fields
                    // and ProfileId are sent as DBNull.
                    objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Deactive" || objStaff.Action == "ByDefault")
                {
                    // "Deactive" and "ByDefault" share this branch and send identical inputs:
                    // BranchId, ProfileId and AppAccessId, with everything else as DBNull.
                    objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    objSpParameters.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action == "Getdefault")
                {
                    // "Getdefault" is the one action that sends a null BranchId. The lookup goes
                    // by ProfileId and AppAccessId alone.
                    objSpParameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    objSpParameters.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    objSpParameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Every branch above must have run before this call, because the procedure
                // receives only the parameters that have been added by then.
                ceDal.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddUpdateGetProfileTable]", ds, paramValue, objSpParameters);

                string outRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string outRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<ProfileTableList> objProfileTableList = new List<ProfileTableList>();
                // Unlike the attendance methods, this method checks Tables.Count first. A DataSet
                // with no tables gives an empty list and RecordCount 0 instead of throwing.
                if (ds != null && ds.Tables.Count > 0)
                {
                    // No row-count check is needed here, because foreach over an empty table runs
                    // zero times.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // PhotoPath is filled from the result column "Photo". A DBNull in
                        // BranchId, ProfileId, ByDefault or AppAccessId makes Convert.ToInt32
                        // throw, and the catch handles it.
                        objProfileTableList.Add(new ProfileTableList
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            ProfileId = Convert.ToInt32(dr["ProfileId"]),
                            ByDefault = Convert.ToInt32(dr["ByDefault"]),
                            AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                            Name = Convert.ToString(dr["Name"]),
                            Designation = Convert.ToString(dr["Designation"]),
                            Institution = Convert.ToString(dr["Institution"]),
                            PhotoPath = Convert.ToString(dr["Photo"]),
                        });
                    }
                }

                // The caller always gets exactly one Profile, whose ProfileTableList may be empty.
                List<Profile> objlstProfile = new List<Profile>();
                objlstProfile.Add(new Profile { ProfileTableList = objProfileTableList });
                // RecordCount is the number of profiles built.
                return new ResponseProfile
                {
                    RecordCount = objProfileTableList.Count,
                    responseCode = outRCode,
                    responseMessage = outRMessage,
                    responseObject = objlstProfile
                };

            }
            catch (Exception exp)
            {
                new StackTrace();
                // On failure RecordCount stays at its default and responseObject is null. The
                // complaint method, by contrast, keeps whatever it had already set.
                return new ResponseProfile
                {
                    responseCode = "0",
                    responseMessage = exp.Message,
                    responseObject = null
                };
            }
        }
        #endregion

        #region staffAttendance
        /// <summary>
        /// These lists are instance state; the methods build their own lists instead.
        /// </summary>
        List<StaffAttendance> objStaffAttendanceList2 { get; set; }
        /// <summary>
        /// GetStaffAttendanceRecordforDateBetween declares locals with these same names, so its
        /// results are not stored in these properties.
        /// </summary>
        List<StaffAttendance> objStaffAttendanceRecord2 { get; set; }
        /// <summary>
        /// Calls examptc.GetStaffAttendanceRecordforDateBetween for one branch, date range, type
        /// and staff id. It maps two result sets of the same shape into StaffAttendance lists and
        /// returns both in one BO.Staff.
        /// </summary>
        public ResponseStaff GetStaffAttendanceRecordforDateBetween(BO.Staff objStaff)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ceDal = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Two names are passed, and the two result sets are read by position below.
                string[] paramValue = { "StaffAttendance", "AttendanceRecord" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                // The dates here are passed through exactly as received. The QR-code and face-scan
                // methods, by contrast, reformat them from dd-MM-yyyy first.
                objSpParameters.Add("@FromDate", DbType.String, objStaff.FromDate, ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, objStaff.ToDate, ParameterDirection.Input);
                // An empty Type defaults to 1. A null Type is not equal to "" and is passed
                // through unchanged.
                if (objStaff.Type == "")
                {
                    // The default type is added as the integer 1, even though the parameter is
                    // declared DbType.String.
                    objSpParameters.Add("@Type", DbType.String, 1, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@Type", DbType.String, objStaff.Type, ParameterDirection.Input);
                }
                // The staff id is read from the lowercase staffId property of objStaff.
                objSpParameters.Add("@staffId", DbType.String, objStaff.staffId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name here is written without brackets, unlike the other calls in
                // this file. It still names a schema-qualified procedure.
                ceDal.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetStaffAttendanceRecordforDateBetween", ds, paramValue, objSpParameters);


                string outRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string outRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // These locals have the same names as the instance properties above and hide them
                // for the rest of the method.
                List<StaffAttendance> objStaffAttendanceList2 = new List<StaffAttendance>();
                List<StaffAttendance> objStaffAttendanceRecord2 = new List<StaffAttendance>();
                if (ds != null)
                {
                    // Tables[0] is indexed without checking Tables.Count. If no result set comes
                    // back, an IndexOutOfRangeException is thrown, and the catch returns code "0"
                    // with a null responseObject.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The "LeaveResion" column feeds the LeaveReason property, so the result
                        // set must use that exact column name or the indexer throws.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StaffImage is the only column guarded against DBNull and becomes ""
                            // in that case. For the integer columns, a DBNull makes
                            // Convert.ToInt32 throw.
                            objStaffAttendanceList2.Add(new StaffAttendance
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
                                NotMark = Convert.ToInt32(dr["NotMark"])
                            });
                        }
                    }
                    // Rows in the second result set carry no UploadDate, LeaveReason, biometric
                    // flag or in/out times. Those fields keep their defaults on these records.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Despite the name dt, the loop variable is a DataRow of the second result
                        // set.
                        foreach (DataRow dt in ds.Tables[1].Rows)
                        {
                            // A DBNull in any integer column of the second result set throws, just
                            // as in the first.
                            objStaffAttendanceRecord2.Add(new StaffAttendance
                            {
                                BranchId = Convert.ToInt32(dt["BranchId"]),
                                StaffId = Convert.ToInt32(dt["StaffId"]),
                                StaffName = Convert.ToString(dt["StaffName"]),
                                StaffCategoryId = Convert.ToInt32(dt["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dt["StaffCategory"]),
                                ImagePath = Convert.ToString(dt["StaffImage"] is System.DBNull ? "" : dt["StaffImage"]),
                                MobileNo1 = Convert.ToString(dt["MobileNo1"]),
                                DesignationId = Convert.ToInt32(dt["DesignationId"]),
                                DesignationName = Convert.ToString(dt["DesignationName"]),
                                Present = Convert.ToInt32(dt["Present"]),
                                Absent = Convert.ToInt32(dt["Absent"]),
                                Holiday = Convert.ToInt32(dt["Holiday"]),
                                Leave = Convert.ToInt32(dt["Leave"]),
                                GameLeave = Convert.ToInt32(dt["GameLeave"]),
                                Pending = Convert.ToInt32(dt["Pending"]),
                                NotMark = Convert.ToInt32(dt["NotMark"])
                            });
                        }
                    }
                }
                List<BO.Staff> objlstStaff = new List<BO.Staff>();

                // The first result set goes to StaffAttendanceList2 and the second to
                // StaffAttendanceRecord. RecordCount counts only the first.
                objlstStaff.Add(new BO.Staff { StaffAttendanceList2 = objStaffAttendanceList2, StaffAttendanceRecord = objStaffAttendanceRecord2 });
                // RecordCount counts rows of the first result set only. For example, 12 rows in
                // the first set and 30 in the second give RecordCount 12.
                return new ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = outRCode,
                    responseMessage = outRMessage,
                    responseObject = objlstStaff
                };
            }
            catch (Exception exp)
            {
                // On failure RecordCount keeps its default and responseObject is null.
                new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = exp.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Calls [examptc].[GetStaffAttendanceOfQRCode] for one branch, date range and staff id,
        /// and maps only the first result set into StaffAttendance records inside one BO.Staff.
        /// </summary>
        public ResponseStaff GetStaffAttendanceOfQRCode(BO.Staff objStaff)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ceDal = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Only one name is passed, matching the single result set read below.
                string[] paramValue = { "StaffAttendance" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                // The date is converted from dd-MM-yyyy to yyyy-MM-dd, so "05-03-2024" becomes
                // "2024-03-05". A null or empty date is sent as "". Any other format makes
                // ParseExact throw a FormatException, which the catch returns as code "0" with
                // that message.
                objSpParameters.Add("@FromDate", DbType.String, string.IsNullOrEmpty(objStaff.FromDate) ? "" : DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // Each date is checked and converted on its own. For example, FromDate
                // "01-03-2024" with an empty ToDate sends "2024-03-01" and "". The invariant
                // culture makes parsing independent of server settings, and an impossible date
                // such as "31-02-2024" also throws a FormatException.
                objSpParameters.Add("@ToDate", DbType.String, string.IsNullOrEmpty(objStaff.ToDate) ? "" : DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);

                // Unlike the date-range method, this call sends no @Type.
                objSpParameters.Add("@staffId", DbType.String, objStaff.staffId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The date strings above are already converted before this call runs.
                ceDal.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetStaffAttendanceOfQRCode]", ds, paramValue, objSpParameters);


                string outRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string outRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The list starts empty, so no rows gives an empty list rather than null.
                List<StaffAttendance> objStaffAttendanceList2 = new List<StaffAttendance>();
                // Only the first result set is mapped. The NotMark field is not read here and
                // keeps its default.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull in any integer column throws, and StaffImage is the only column given
                    // an explicit DBNull guard.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objStaffAttendanceList2.Add(new StaffAttendance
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

                // The response always wraps a single BO.Staff whose list may be empty. RecordCount
                // equals the number of rows mapped.
                List<BO.Staff> objlstStaff = new List<BO.Staff> { new BO.Staff { StaffAttendanceList2 = objStaffAttendanceList2 } };
                // RecordCount reads Tables[0] again here. For example, 7 rows in the first result
                // set give RecordCount 7.
                return new ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = outRCode,
                    responseMessage = outRMessage,
                    responseObject = objlstStaff
                };
            }
            catch (Exception exp)
            {
                new StackTrace();
                // On failure RecordCount keeps its default and responseObject is null, as in the
                // other attendance methods.
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = exp.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Calls [examptc].[GetStaffAttendanceOfFaceScan] with the same inputs as the QR-code
        /// method. It maps the first result set with the same fields plus the location and
        /// attendance-image columns.
        /// </summary>
        public ResponseStaff GetStaffAttendanceOfFaceScan(BO.Staff objStaff)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ceDal = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // This name contains a space, unlike the "StaffAttendance" name used by the other
                // two attendance methods.
                string[] paramValue = { "Staff Attendance" };

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.String, objStaff.BranchId, ParameterDirection.Input);
                // The date rules are the same as in the QR-code method: dd-MM-yyyy in, yyyy-MM-dd
                // out, and null or empty sent as "".
                objSpParameters.Add("@FromDate", DbType.String, string.IsNullOrEmpty(objStaff.FromDate) ? "" : DateTime.ParseExact(objStaff.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSpParameters.Add("@ToDate", DbType.String, string.IsNullOrEmpty(objStaff.ToDate) ? "" : DateTime.ParseExact(objStaff.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // As in the QR-code method, no @Type is sent.
                objSpParameters.Add("@staffId", DbType.String, objStaff.staffId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This call reads three more columns than the QR-code mapping: Latitude, Longitude
                // and AttandanceImage. If any of them is absent from the result set, the DataRow
                // indexer throws an ArgumentException, which the catch returns as code "0".
                ceDal.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetStaffAttendanceOfFaceScan]", ds, paramValue, objSpParameters);


                string outRCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string outRMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The list starts empty, so a first result set with no rows still yields a wrapper
                // holding an empty list.
                List<StaffAttendance> objStaffAttendanceList2 = new List<StaffAttendance>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // DBNull in any integer column throws, so those columns must always carry
                    // values.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Latitude and Longitude are kept as strings exactly as returned, with no
                        // numeric parsing. A DBNull in either becomes "".
                        objStaffAttendanceList2.Add(new StaffAttendance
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

                // The caller always receives exactly one BO.Staff, with the face-scan records in
                // StaffAttendanceList2.
                List<BO.Staff> objlstStaff = new List<BO.Staff> { new BO.Staff { StaffAttendanceList2 = objStaffAttendanceList2 } };
                // RecordCount is the row count of the first result set, which equals the number of
                // records mapped.
                return new ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = outRCode,
                    responseMessage = outRMessage,
                    responseObject = objlstStaff
                };
            }
            catch (Exception exp)
            {
                new StackTrace();
                // A bad date format, a missing column or a DBNull integer all end here with code
                // "0", the exception message and a null responseObject.
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = exp.Message,
                    responseObject = null
                };
            }
        }
        #endregion
    }
}
