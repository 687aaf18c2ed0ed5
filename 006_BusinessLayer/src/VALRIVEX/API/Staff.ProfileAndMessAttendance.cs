/*
 * Loads and saves staff profile records and staff mess-attendance records through SQL Server
 * stored procedures. Every method reads the connection string from the application-wide "Setting"
 * hashtable, fills an SpParameters set and runs one procedure through
 * CommandExecutor.ExecuteDataSet. It then reads the @Rcode and @Rmessage output parameters and
 * maps the rows of the first result table into business-object lists. Each list is wrapped in a
 * one-element list inside the response object. Methods share no state between calls. Any exception
 * inside the try, including failed settings lookup or a bad column value, is turned into a
 * response with code "0" and the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Security.Cryptography;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.CommonClass;
using dal;


namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Runs [examptc].[AddUpdateGetProfileTable2] for one of seven actions chosen by a
        /// lowercase compare of objStaff.Action: new, update, getall, get, deactive, bydefault or
        /// getdefault. Each action branch sends the same named parameters but decides which carry
        /// caller values and which are DBNull. The returned rows come back as ProfileTableList
        /// items, whatever the action.
        /// </summary>
        public ResponseProfile AddUpdateGetProfileTable2(BusinessLayer.VALRIVEX.BO.Profile objStaff)
        {
            try
            {
                // HttpContext.Current only exists inside an ASP.NET request, so calling this off a
                // request thread throws here and lands in the catch with code "0".
                Hashtable objSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((string)objSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "PresentMaster" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // The action text is passed exactly as the caller gave it, while branch selection
                // below lowercases it. For example, "New" selects the new branch, but the
                // procedure still receives "New".
                parms.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);

                // Each branch calls ToLower on Action, so a null Action throws and is reported
                // through the catch. An action matching no branch sends only @Action plus the two
                // output parameters.
                if (objStaff.Action.ToLower() == "new")
                {
                    // The new branch forwards every editable profile field from objStaff,
                    // including ProfileType.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);

                    parms.Add("@Name", DbType.String, objStaff.Name, ParameterDirection.Input);
                    parms.Add("@Designation", DbType.String, objStaff.Designation, ParameterDirection.Input);
                    parms.Add("@Institution", DbType.String, objStaff.Institution, ParameterDirection.Input);
                    parms.Add("@PhotoPath", DbType.String, objStaff.PhotoPath, ParameterDirection.Input);
                    // The caller's IP address is only sent on new and update; every other action
                    // sends it as null.
                    parms.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // No profile id is sent for a new profile; only update, deactive and bydefault
                    // fill @ProfileId.
                    parms.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // @ByDefault is sent as null in every branch, including bydefault itself.
                    parms.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ProfileType", DbType.String, objStaff.ProfileType, ParameterDirection.Input);
                    parms.Add("@Logo", DbType.String, objStaff.Logo, ParameterDirection.Input);
                    parms.Add("@Email", DbType.String, objStaff.Email, ParameterDirection.Input);
                    parms.Add("@Mobile", DbType.String, objStaff.Mobile, ParameterDirection.Input);
                    parms.Add("@Website", DbType.String, objStaff.Website, ParameterDirection.Input);
                    parms.Add("@Address", DbType.String, objStaff.Address, ParameterDirection.Input);
                    parms.Add("@Detail1", DbType.String, objStaff.Detail1, ParameterDirection.Input);
                    parms.Add("@Detail2", DbType.String, objStaff.Detail2, ParameterDirection.Input);
                }
                else if (objStaff.Action.ToLower() == "update")
                {
                    // Update sends the same fields as new, except that it fills @ProfileId and
                    // sends @ProfileType as null.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);

                    parms.Add("@Name", DbType.String, objStaff.Name, ParameterDirection.Input);
                    parms.Add("@Designation", DbType.String, objStaff.Designation, ParameterDirection.Input);
                    parms.Add("@Institution", DbType.String, objStaff.Institution, ParameterDirection.Input);
                    parms.Add("@PhotoPath", DbType.String, objStaff.PhotoPath, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    parms.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    parms.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // ProfileType is nulled on update even if the caller set it, so an update
                    // cannot change it through this parameter.
                    parms.Add("@ProfileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Logo", DbType.String, objStaff.Logo, ParameterDirection.Input);
                    parms.Add("@Email", DbType.String, objStaff.Email, ParameterDirection.Input);
                    parms.Add("@Mobile", DbType.String, objStaff.Mobile, ParameterDirection.Input);
                    parms.Add("@Website", DbType.String, objStaff.Website, ParameterDirection.Input);
                    parms.Add("@Address", DbType.String, objStaff.Address, ParameterDirection.Input);
                    parms.Add("@Detail1", DbType.String, objStaff.Detail1, ParameterDirection.Input);
                    parms.Add("@Detail2", DbType.String, objStaff.Detail2, ParameterDirection.Input);
                }
                else if (objStaff.Action.ToLower() == "getall")
                {
                    // getall filters only by BranchId and AppAccessId; every data field is null.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);

                    parms.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ProfileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Logo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Email", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Mobile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Website", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail2", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action.ToLower() == "get")
                {
                    // get is the same as getall except that @ProfileType carries the caller's
                    // value.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);

                    parms.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Logo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Email", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Mobile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Website", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail2", DbType.String, DBNull.Value, ParameterDirection.Input);

                    // @ProfileType is added after all the nulls here rather than in the position
                    // the other branches use.
                    parms.Add("@ProfileType", DbType.String, objStaff.ProfileType, ParameterDirection.Input);
                }
                else if (objStaff.Action.ToLower() == "deactive")
                {
                    // deactive identifies one profile by ProfileId within the branch and access
                    // id, and also passes ProfileType.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    parms.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);

                    parms.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ProfileType", DbType.String, objStaff.ProfileType, ParameterDirection.Input);
                    parms.Add("@Logo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Email", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Mobile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Website", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail2", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action.ToLower() == "bydefault")
                {
                    // bydefault sends exactly the same values as deactive; only the @Action text
                    // tells the procedure which to do.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@ProfileId", DbType.Int32, objStaff.ProfileId, ParameterDirection.Input);
                    parms.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);
                    parms.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ProfileType", DbType.String, objStaff.ProfileType, ParameterDirection.Input);
                    parms.Add("@Logo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Email", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Mobile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Website", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail2", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStaff.Action.ToLower() == "getdefault")
                {
                    // getdefault sends only BranchId and AppAccessId, with ProfileId and
                    // ProfileType null.
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@ProfileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessId, ParameterDirection.Input);

                    parms.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Designation", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Institution", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@PhotoPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ByDefault", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ProfileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Logo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Email", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Mobile", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Website", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@Detail2", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Both output parameters are added after the action-specific inputs in every
                // branch; 0 and the empty string are only initial values, and the procedure's
                // values are read back after execution.
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDataSet fills ds in place, and the outputs are read from parms
                // afterwards, so they must not be read before this call.
                ce.ExecuteDataSet(CommandType.StoredProcedure, @"[examptc].[AddUpdateGetProfileTable2]", ds, tablenames, parms);

                // Convert.ToString turns a null or DBNull output into an empty string rather than
                // throwing, so a procedure that leaves @Rcode unset yields responseCode "".
                string outputCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                // The list is built for this call only and then handed to the response.
                List<ProfileTableList> objProfileTableList = new List<ProfileTableList>();
                // Only the first result table is read. A missing column, or a DBNull in a column
                // passed to Convert.ToInt32, throws and fails the whole call with code "0" instead
                // of skipping the row.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // PhotoPath is filled from the "Photo" column, not a "PhotoPath" column,
                        // while the string fields go through Convert.ToString, so DBNull there
                        // becomes "".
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
                            ProfileType = Convert.ToString(dr["ProfileType"]),
                            IsActive = Convert.ToInt32(dr["isActive"]),
                            Logo = Convert.ToString(dr["Logo"]),
                            Email = Convert.ToString(dr["Email"]),
                            Mobile = Convert.ToString(dr["Mobile"]),
                            Website = Convert.ToString(dr["Website"]),
                            Address = Convert.ToString(dr["Address"]),
                            Detail1 = Convert.ToString(dr["Detail1"]),
                            Detail2 = Convert.ToString(dr["Detail2"]),
                            HashTag = Convert.ToString(dr["HashTag"]),
                        });
                    }
                }
                // The caller receives a list holding one Profile whose ProfileTableList carries
                // all the rows.
                List<BusinessLayer.VALRIVEX.BO.Profile> data = new List<BusinessLayer.VALRIVEX.BO.Profile>();
                data.Add(new BusinessLayer.VALRIVEX.BO.Profile { ProfileTableList = objProfileTableList });
                // RecordCount counts the mapped rows; for example, a first table with 3 rows gives
                // RecordCount 3, and no tables gives 0 with the procedure's code and message still
                // returned.
                return new ResponseProfile
                {
                    RecordCount = objProfileTableList.Count,
                    responseCode = outputCode,
                    responseMessage = outputMessage,
                    responseObject = data
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure responseObject is null rather than an empty list, so callers must
                // check it before reading ProfileTableList.
                return new ResponseProfile
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Sends a batch of staff attendance marks for one mess and slot to
        /// Mess.AddStaffAttendance2Mess as a table-valued parameter, then returns the staff
        /// attendance rows the procedure gives back. Unlike the profile method, it keeps one
        /// response object for success, empty result and error paths.
        /// </summary>
        public ResponseStaff SaveUpdateMessStaffAttendance(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Created before the try so the catch can fill it and the single return at the end can
            // hand it back in every path.
            ResponseStaff objResponse = new ResponseStaff();
            try
            {
                // The column order StaffId, Present, Absent, StaffMessId matters, because SQL
                // Server matches table-valued parameter columns by position. Columns added by name
                // only are typed as string, so values are stored as text and converted by the
                // server.
                DataTable dt = new DataTable();
                dt.Columns.Add("StaffId");
                dt.Columns.Add("Present");
                dt.Columns.Add("Absent");
                dt.Columns.Add("StaffMessId");
                // A null StaffAttendanceList throws here and is reported through the catch; an
                // empty list produces an empty table, which is still sent.
                foreach (var objResponse1 in objStaff.StaffAttendanceList)
                {
                    // Row values follow the column order above: StaffId, Present, Absent,
                    // StaffMessId.
                    dt.Rows.Add(objResponse1.StaffId, objResponse1.Present, objResponse1.Absent, objResponse1.StaffMessId);
                }

                Hashtable objSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((string)objSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "Staff Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);

                parms.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                // This compare is case-sensitive, unlike the profile method, so only exactly
                // "save" adds these inputs. For example, "Save" sends just @Action and the
                // outputs.
                if (objStaff.Action == "save")
                {
                    parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                    parms.Add("@MessId", DbType.Int32, objStaff.MessId, ParameterDirection.Input);
                    parms.Add("@MessSlotId", DbType.Int32, objStaff.MessSlotId, ParameterDirection.Input);
                    parms.Add("@CreatedBy", DbType.Int32, objStaff.CreatedBy, ParameterDirection.Input);
                    // The date range is always null when saving.
                    parms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // AddSQL with SqlDbType.Structured is what lets the DataTable be passed as a
                    // table-valued parameter; the plain Add used elsewhere takes a DbType.
                    parms.AddSQL("@tpStaffMarkAttendanceHistory", SqlDbType.Structured, dt, ParameterDirection.Input);


                }

                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The table name differs from the other methods, but the rows are still read from
                // ds.Tables[0] below.
                ce.ExecuteDataSet(CommandType.StoredProcedure, @"Mess.AddStaffAttendance2Mess", ds, tablenames, parms);

                string outputCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                if (ds != null)
                {
                    // With rows present, the response carries the procedure's code and message.
                    // With zero rows, those values are discarded and replaced by a fixed not-found
                    // message with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The mapping uses the same columns as the two read methods below, so
                            // a column rename in the procedure must be made in all three places.
                            objStaffAttendanceRecord.Add(new StaffAttendanceRecord
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Present = Convert.ToInt32(dr["Present"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                MessId = Convert.ToInt32(dr["MessId"]),
                                MessName = Convert.ToString(dr["MessName"]),
                                MessSlotId = Convert.ToInt32(dr["MessSlotId"]),
                                MessSlotName = Convert.ToString(dr["MessSlotName"]),
                                StaffMessId = Convert.ToInt32(dr["StaffMessId"]),

                            });
                        }
                        List<BusinessLayer.VALRIVEX.BO.Staff> data = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                        data.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });

                        // Replaces the instance created before the try, so only the three fields
                        // set here are filled on success.
                        objResponse = new ResponseStaff();
                        objResponse.responseCode = outputCode;
                        objResponse.responseMessage = outputMessage;
                        objResponse.responseObject = data;

                    }
                    else
                    {
                        // This branch sets RecordCount explicitly and leaves responseObject unset.
                        objResponse.responseMessage = "Staff record not exist in database";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }

                }
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // The catch overwrites code and message on whatever objResponse currently holds,
                // then falls through to the shared return.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Reads the staff list with attendance marks for one mess slot in a branch via
        /// Mess.getstaffforAttendance. It sends no action or date, so the date used is up to the
        /// procedure.
        /// </summary>
        public ResponseStaff GetStaffAttendanceListForMess(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {           
            try
            {
                Hashtable objSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((string)objSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StaffMaster" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);

                // Only these three inputs and the two outputs are sent; objStaff.Action is ignored
                // here.
                parms.Add("@MessId", DbType.Int32, objStaff.MessId, ParameterDirection.Input);
                parms.Add("@MessSlotId", DbType.Int32, objStaff.MessSlotId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);

                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result is read from ds afterwards; the output codes come from parms.
                ce.ExecuteDataSet(CommandType.StoredProcedure, @"Mess.getstaffforAttendance", ds, tablenames, parms);

                string outputCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                // The list is built for this call only.
                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                // An empty first table still returns a success-shaped response with an empty
                // StaffAttendanceList and the procedure's own code and message.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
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
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            MessId = Convert.ToInt32(dr["MessId"]),
                            MessName = Convert.ToString(dr["MessName"]),
                            MessSlotId = Convert.ToInt32(dr["MessSlotId"]),
                            MessSlotName = Convert.ToString(dr["MessSlotName"]),
                            StaffMessId = Convert.ToInt32(dr["StaffMessId"])
                        });
                    }
                }
                // As with the other methods, the rows are wrapped in one Staff object inside a
                // one-element list; RecordCount is not set here.
                List<BusinessLayer.VALRIVEX.BO.Staff> data = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                data.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                return new ResponseStaff
                {
                    responseCode = outputCode,
                    responseMessage = outputMessage,
                    responseObject = data
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Same as GetStaffAttendanceListForMess, but it calls Mess.GetstaffforAttendanceNew and
        /// can pass a specific attendance date taken from objStaff.ActionDate.
        /// </summary>
        public ResponseStaff GetStaffAttendanceListForMessNew(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable objSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor((string)objSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StaffMaster" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);

                parms.Add("@MessId", DbType.Int32, objStaff.MessId, ParameterDirection.Input);
                parms.Add("@MessSlotId", DbType.Int32, objStaff.MessSlotId, ParameterDirection.Input);
                // Only null skips the date; an empty or wrongly formatted string goes to
                // ParseExact, which throws FormatException, and the call returns code "0".
                if (objStaff.ActionDate != null)
                {
                    // ActionDate must be two-digit day, two-digit month and four-digit year
                    // separated by dashes. InvariantCulture keeps parsing the same regardless of
                    // the server's culture.
                    DateTime AttendanceDate = DateTime.ParseExact(objStaff.ActionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The date is reordered to year-month-day and sent as a string, not as a date
                    // type, so the procedure receives a culture-independent text form.
                    parms.Add("@AttendanceDate", DbType.String, AttendanceDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null ActionDate sends @AttendanceDate as DBNull, leaving the choice of
                    // date to the procedure.
                    parms.Add("@AttendanceDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                
                // BranchId is added after the date here, the reverse of the order in the older
                // method.
                parms.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);

                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, @"Mess.GetstaffforAttendanceNew", ds, tablenames, parms);

                string outputCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string outputMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<StaffAttendanceRecord> objStaffAttendanceRecord = new List<StaffAttendanceRecord>();
                // The column mapping matches the other two attendance methods exactly; a DBNull in
                // any integer column fails the whole call.
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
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
                            Present = Convert.ToInt32(dr["Present"]),
                            Absent = Convert.ToInt32(dr["Absent"]),
                            MessId = Convert.ToInt32(dr["MessId"]),
                            MessName = Convert.ToString(dr["MessName"]),
                            MessSlotId = Convert.ToInt32(dr["MessSlotId"]),
                            MessSlotName = Convert.ToString(dr["MessSlotName"]),
                            StaffMessId = Convert.ToInt32(dr["StaffMessId"])
                        });
                    }
                }
                List<BusinessLayer.VALRIVEX.BO.Staff> data = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                data.Add(new BusinessLayer.VALRIVEX.BO.Staff { StaffAttendanceList = objStaffAttendanceRecord });
                // Like the older method, RecordCount is left unset, so callers should count
                // StaffAttendanceList instead.
                return new ResponseStaff
                {
                    responseCode = outputCode,
                    responseMessage = outputMessage,
                    responseObject = data
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On error responseObject is null, so callers must not read StaffAttendanceList
                // without checking it.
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
