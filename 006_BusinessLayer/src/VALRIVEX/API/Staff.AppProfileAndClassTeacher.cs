/*
 * Staff queries and updates for the mobile app and class teacher setup, each a self-contained call
 * to one stored procedure. Every method reads the connection string from the application-wide
 * "Setting" hashtable, builds an SpParameters set with its inputs plus the Rcode and Rmessage
 * outputs, runs the procedure through a new CommandExecutor, and reads the outputs back
 * afterwards. Query methods turn each returned row into a Staff object, and every method wraps its
 * result in ResponseStaff. The methods share no state, so calls may come in any order. Any
 * exception becomes a response with code "0", the exception text and a null object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using dal;
using System.Web;
using BusinessLayer;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.SuperAdmin.BO;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Loads staff rows together with their branches and app access roles. Each staff object
        /// carries both the lists and a flattened text form: branch names joined by "&lt;BR&gt;"
        /// and roles joined by commas. Action, IsActive and StaffCode are passed through to
        /// SP_GETDelStaffListconcatcategory, which decides which staff rows come back.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetDeleteStaffListconcatcatagory(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Everything, including the row mapping, runs inside this try. A missing column or a
            // bad cast discards the partly built list, and the caller gets the catch block's
            // response instead.
            try
            {
                Hashtable htResult = new Hashtable();

                // The connection string comes from HttpContext.Current, so the call only works
                // during a web request. Outside one, the lookup throws and the catch returns code
                // "0".
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string Rmessage;
                string Rcode;
                // The procedure is expected to return three result sets in this order: staff rows,
                // staff-branch links, then staff roles. Tables[1] and Tables[2] are read by index,
                // so changing the order or count of result sets in the procedure breaks the joins
                // below.
                string[] tables = new[] { "StaffMaster", "Branch", "UserType" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // Action is passed through unchanged. Its meaning is decided by the procedure, not
                // here.
                spParam.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spParam.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // IsActive1 is sent as a string parameter, not as an integer.
                spParam.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                // A DBNull school or branch id is sent as 0 rather than as a null parameter.
                spParam.Add("@SchoolId", DbType.Int32, (ReferenceEquals(objStaff.SchoolId, DBNull.Value) ? 0 : objStaff.SchoolId), ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, (ReferenceEquals(objStaff.BranchId, DBNull.Value) ? 0 : objStaff.BranchId), ParameterDirection.Input);
                // A null staff code is sent as an empty string.
                spParam.Add("@StaffCode", DbType.String, (objStaff.StaffCode == null ? "" : objStaff.StaffCode), ParameterDirection.Input);
                // Rcode and Rmessage are declared as outputs with placeholder values of 0 and an
                // empty string. The procedure overwrites them.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The DataSet's tables take the names in the tables array, in result-set order.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStaffListconcatcategory", ds, tables, spParam);
                // The output parameters are read only after the call has run, because their values
                // are set by the procedure. Rcode is passed to the caller as text.
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                // The list starts empty, so a successful call with no rows returns an empty list
                // rather than null.
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>() { };
                // Only the first table is checked here. The loops below also read Tables[1] and
                // Tables[2] by index, so a reply with fewer than three tables ends in the catch
                // block.
                if (!ReferenceEquals(ds, null) && ds.Tables.Count > 0)
                {
                    List<BranchMaster> objBranchList = null;
                    List<AppAccessTypeList> objStaffTypes = null;

                    // Each row of the staff table becomes exactly one Staff object, in table
                    // order.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // These per-row accumulators are reset for every staff row. A staff member
                        // with no matching branch keeps an empty BranchNames, an empty SchoolName
                        // and a SchoolId of 0.
                        string BranchNames = "";
                        string SchoolName = "";
                        string appAccesstype = "";
                        int SchoolId = 0;
                        // A fresh list is made for each staff row, so staff objects never share
                        // branch or role lists.
                        objBranchList=new List<BranchMaster>();
                        foreach (DataRow dr1 in ds.Tables[1].Rows)
                        {
                            // Branch rows are joined to staff rows by table 1 "StaffId" against
                            // table 0 "StaffMasterId". Every staff row rescans the whole branch
                            // table, so the work grows with staff count times branch count.
                            if (Convert.ToInt32(dr1["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                // Convert.ToString turns DBNull into an empty string, but
                                // Convert.ToInt32 throws on DBNull. A null id in a matching branch
                                // row therefore fails the whole call.
                                objBranchList.Add(new BranchMaster
                                {
                                    BranchId = Convert.ToInt32(dr1["BranchId"]),
                                    BranchName = Convert.ToString(dr1["BranchName"]),
                                    SchoolId = Convert.ToInt32(dr1["SchoolId"]),
                                    SchoolName = Convert.ToString(dr1["SchoolName"]),
                                    StaffId = Convert.ToInt32(dr1["StaffId"])
                                });
                                // Names are appended in table 1 row order, so the joined text
                                // lists branches in the order the procedure returned them.
                                BranchNames = BranchNames + Convert.ToString(dr1["BranchName"]) + "<BR>";
                                // SchoolName and SchoolId are overwritten on each matching branch
                                // row, so the staff record ends up with the school of the last
                                // matching branch in table order.
                                SchoolName = Convert.ToString(dr1["SchoolName"]);
                                SchoolId = Convert.ToInt32(dr1["SchoolId"]);
                            }
                        }
                        if (BranchNames.Length > 0)
                        {
                            // Strips the trailing "<BR>" (4 characters) so the separator sits only
                            // between names; for branches A and B, "A<BR>B<BR>" becomes "A<BR>B".
                            // It is skipped when no branch matched, so BranchNames stays empty.
                            BranchNames = BranchNames.Substring(0, BranchNames.Length - 4);
                        }
                        objStaffTypes = new List<AppAccessTypeList>();
                        foreach (DataRow dr2 in ds.Tables[2].Rows)
                        {
                            // Role rows are joined on "StaffMasterId" in both tables. As with
                            // branches, the whole role table is rescanned for each staff row.
                            if (Convert.ToInt32(dr2["StaffMasterId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                // BrId is filled from the role row's StaffMasterId, so it holds
                                // the staff id, not a branch id.
                                objStaffTypes.Add(new AppAccessTypeList
                                {
                                    AppAccessTypeId = Convert.ToInt32(dr2["AppAccessTypeId"]),
                                    AppAccess = Convert.ToString(dr2["UserType"]),
                                    BrId = Convert.ToInt32(dr2["StaffMasterId"]),
                                    AppAccessId = Convert.ToInt32(dr2["AppAccessID"])
                                });
                                // Every matching role row adds a name, so duplicate role rows give
                                // duplicate names in the joined text.
                                appAccesstype = appAccesstype + "," + Convert.ToString(dr2["UserType"]);
                            }
                        }
                        if (appAccesstype.Length > 0)
                        {
                            // Drops the leading comma added before every role; for roles Admin and
                            // Teacher, ",Admin,Teacher" becomes "Admin,Teacher". It is skipped
                            // when no role matched, so an empty string stays empty.
                            appAccesstype = appAccesstype.Substring(1, appAccesstype.Length - 1);
                        }
                        // Text columns fall back to an empty string on DBNull, either by an
                        // explicit check or through Convert.ToString. Id columns with an explicit
                        // check fall back to 0. IsActive, HaveAppacces, StaffCategoryId and
                        // DesignationId have no check and throw on DBNull. JoiningDate must hold a
                        // date and is written as two-digit day, month, then four-digit year joined
                        // by hyphens. A DBNull DOB becomes an empty string, and a DBNull StaffType
                        // becomes "0".
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCode = Convert.ToString(dr["StaffCode"]),
                            JoiningDate = Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy"),
                            ImagePath = Convert.ToString((dr["ImagePath"] is DBNull) ? "" : dr["ImagePath"]),
                            AadharPath = Convert.ToString((dr["AAdharPath"] is DBNull) ? "" : dr["AAdharPath"]),
                            OtherDocPath = Convert.ToString((dr["OtherDocPath"] is DBNull) ? "" : dr["OtherDocPath"]),
                            PanPath = Convert.ToString((dr["PanPath"] is DBNull) ? "" : dr["PanPath"]),
                            AadharNoId = Convert.ToInt32((dr["AadharId"] is DBNull) ? 0 : dr["AadharId"]),
                            PanNoId = Convert.ToInt32((dr["PanId"] is DBNull) ? 0 : dr["PanId"]),
                            OtherDocumentId = Convert.ToInt32((dr["OtherDocId"] is DBNull) ? 0 : dr["OtherDocId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            MobileNo1 = Convert.ToString((dr["MobileNo1"] is DBNull) ? "" : dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString((dr["MobileNo2"] is DBNull) ? "" : dr["MobileNo2"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            AadharNo = Convert.ToString(dr["AadharNo"]),
                            PanNo = Convert.ToString(dr["PanNo"]),
                            OtherDocumentName = Convert.ToString(dr["OtherDocument"]),
                            GenderId = Convert.ToInt32((dr["GenderId"] is DBNull) ? 0 : dr["GenderId"]),
                            Gender = Convert.ToString((dr["Gender"] is DBNull) ? "" : dr["Gender"]),
                            CountryId = Convert.ToInt32((dr["CountryMasterId"] is DBNull) ? 0 : dr["CountryMasterId"]),
                            Country = Convert.ToString((dr["CountryName"] is DBNull) ? "" : dr["CountryName"]),
                            StateId = Convert.ToInt32((dr["StateMasterId"] is DBNull) ? 0 : dr["StateMasterId"]),
                            State = Convert.ToString((dr["StateName"] is DBNull) ? "" : dr["StateName"]),
                            CityId = Convert.ToInt32((dr["CityId"] is DBNull) ? 0 : dr["CityId"]),
                            City = Convert.ToString((dr["CityName"] is DBNull) ? "" : dr["CityName"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                            StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                            StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            DOB = ((ReferenceEquals(dr["DOB"], DBNull.Value)) || (ReferenceEquals(dr["DOB"], null)) ? "" : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy")),
                            BankDetail = Convert.ToString(dr["BankDetail"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            HusbandName = Convert.ToString(dr["HusbandName"]),
                            FamilyId = Convert.ToString(dr["FamilyId"]),
                            Qualification = Convert.ToString(dr["Qualification"]),
                            EmailId = Convert.ToString(dr["EmailId"]),
                            OtherDetails = Convert.ToString(dr["OtherDetails"]),
                            StaffType = ((ReferenceEquals(dr["StaffType"], DBNull.Value)) || (ReferenceEquals(dr["StaffType"], "")) ? "0" : Convert.ToString(dr["StaffType"])),
                            BranchMasterList = objBranchList,
                            BranchNames = BranchNames,
                            AppAccessTypeList = objStaffTypes,
                            UserTypes = appAccesstype,
                            SchoolName = SchoolName,
                            SchoolId = SchoolId,
                            AssigndClass = Convert.ToString(dr["AssigndClass"]),
                            AssigndSection = Convert.ToString(dr["AssigndSection"]),
                            AppAccessType = Convert.ToString(dr["AppAccessType"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"])
                        });


                    }
                }
                // RecordCount is not set here, unlike the login profile methods. The caller gets
                // the procedure's code and message with the list.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // A failure returns a null responseObject, while a successful call with no rows
                // returns an empty list. Callers can tell the two apart by that and by the code
                // "0".
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Returns only id and name for staff in one branch, filtered by category and staff type.
        /// This suits a picker list.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffOnCategoryandType(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htResult = new Hashtable();

                // The connection is set up the same way as in the staff list method, so this call
                // also needs a live web request.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string Rmessage;
                string Rcode;
                // A single result table is expected, named StaffMaster.
                string[] tables = new[] { "StaffMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                // Unlike the staff list method, these ids are sent without any DBNull
                // substitution.
                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParam.Add("@CategoryId", DbType.Int32, objStaff.CategoryId, ParameterDirection.Input);
                // StaffType is sent as a string, matching the text form the staff list method
                // produces for it.
                spParam.Add("@StaffType", DbType.String, objStaff.StaffType, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called with a schema-qualified, bracketed name.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffOnCategory]", ds, tables, spParam);
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>() { };
                if (!ReferenceEquals(ds, null) && ds.Tables.Count > 0)
                {
                    // Only StaffId and StaffName are filled, and other Staff properties keep their
                    // defaults. The id column here is "StaffId", not the "StaffMasterId" read by
                    // the other staff queries.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"])
                        });


                    }
                }
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // As in every method here, the catch returns code "0" with the exception message
                // and a null list.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Loads the staff profile used at mobile app login for the given access id, staff and
        /// branch. JoiningDate is passed through as raw text, unlike the formatted date in the
        /// staff list above.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffloginProfileOnAPP(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htResult = new Hashtable();

                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string Rmessage;
                string Rcode;
                string[] tables = new[] { "StaffMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // The AppAccessID property feeds the @AppAccessId parameter. The procedure
                // receives the access id together with the staff and branch ids.
                spParam.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessID, ParameterDirection.Input);
                spParam.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's rows are loaded into the single table named StaffMaster.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffloginProfile", ds, tables, spParam);
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>() { };
                if (!ReferenceEquals(ds, null) && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {


                        // Several ids, such as PromoteBranchId and AppAccessTypeId, are returned
                        // as text here rather than as integers. Text fields turn DBNull into empty
                        // strings, but IsActive is converted to int without a check and throws on
                        // DBNull.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                        {

                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCode = Convert.ToString(dr["StaffCode"]),
                            JoiningDate = Convert.ToString(dr["JoiningDate"]),
                            ImagePath = Convert.ToString((dr["ImagePath"] is DBNull) ? "" : dr["ImagePath"]),
                            Gender = Convert.ToString((dr["Gender"] is DBNull) ? "" : dr["Gender"]),
                            StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            PromoteStatus = Convert.ToString(dr["PromoteStatus"]),
                            PromoteBranchId = Convert.ToString(dr["PromoteBranchId"]),
                            AppAccessTypeId = Convert.ToString(dr["AppAccessTypeId"]),
                            Latitude = Convert.ToString(dr["Latitude"]),
                            Longitude = Convert.ToString(dr["Longitude"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"])
                        });


                    }
                }
                // RecordCount reads Tables[0] outside the guard above. If no table came back, this
                // line throws and the catch returns code "0". Otherwise it equals the number of
                // Staff objects in the list, since every row adds one.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Same shape as GetStaffloginProfileOnAPP, but it calls GetStaffloginProfileforApp and
        /// adds HashTag, DOB, email and city/state fields. StateId and CityId are converted without
        /// a DBNull guard, so a null value there fails the whole call.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetStaffloginProfileOnAPPNew(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htResult = new Hashtable();

                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string Rmessage;
                string Rcode;
                string[] tables = new[] { "StaffMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@AppAccessId", DbType.Int32, objStaff.AppAccessID, ParameterDirection.Input);
                spParam.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure differs from the one in GetStaffloginProfileOnAPP, and its result
                // columns are mapped below.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffloginProfileforApp", ds, tables, spParam);
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>() { };
                if (!ReferenceEquals(ds, null) && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {

                        // DOB and JoiningDate are copied as raw text with no date formatting,
                        // unlike the staff list method, which formats both.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                        {

                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCode = Convert.ToString(dr["StaffCode"]),
                            HashTag = Convert.ToString(dr["HashTag"]),
                            JoiningDate = Convert.ToString(dr["JoiningDate"]),
                            ImagePath = Convert.ToString((dr["ImagePath"] is DBNull) ? "" : dr["ImagePath"]),
                            Gender = Convert.ToString((dr["Gender"] is DBNull) ? "" : dr["Gender"]),
                            StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            PromoteStatus = Convert.ToString(dr["PromoteStatus"]),
                            PromoteBranchId = Convert.ToString(dr["PromoteBranchId"]),
                            AppAccessTypeId = Convert.ToString(dr["AppAccessTypeId"]),
                            StateId = Convert.ToInt32(dr["StateId"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            DOB = Convert.ToString(dr["DOB"]),
                            EmailId = Convert.ToString(dr["EmailId"]),
                            City = Convert.ToString(dr["City"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            State = Convert.ToString(dr["State"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),

                            IsActive = Convert.ToInt32(dr["IsActive"])

                        });


                    }
                }
                // As in GetStaffloginProfileOnAPP, RecordCount reads Tables[0] directly and throws
                // when no table was returned.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Saves a new photo path for one staff member. No rows are read back; the result carries
        /// only the procedure's code and message.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff UpdateStaffImageByApp(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htResult = new Hashtable();

                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string Rmessage;
                string Rcode;
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // ImagePath is sent exactly as given. This method does not check or change the
                // path.
                spParam.Add("@ImagePath", DbType.String, objStaff.ImagePath, ParameterDirection.Input);
                spParam.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because the procedure returns no result set; only the
                // output parameters are read.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "UpdateStaffImageByApp", spParam);
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                // Only the code and message are set, and responseObject is left unassigned.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // A failure returns code "0" and the exception message, the same shape as the
                // query methods use.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Records the staff member as class teacher for the given branch, class, section and
        /// session. The procedure returns the affected staff id rows.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff AssignClassTeacher(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // objResult is declared before the try so that both the success path and the catch
            // block assign to the same variable.
            BusinessLayer.VALRIVEX.BO.ResponseStaff objResult = null;
            try
            {
                Hashtable htResult = new Hashtable();

                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string Rmessage;
                string Rcode;
                string[] tables = new[] { "StaffMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                // Session is sent as a string, and it takes part in this assignment but not in
                // GetClassTeacher's lookup.
                spParam.Add("@Session", DbType.String, objStaff.Session, ParameterDirection.Input);
                spParam.Add("@SectionId", DbType.Int32, objStaff.SectionId, ParameterDirection.Input);
                spParam.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This procedure lives in the examptc schema, not in the default schema used by
                // the other calls.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AssignClassTeacher]", ds, tables, spParam);
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>() { };
                // Only a null DataSet is checked here. Tables[0] is read next without a table
                // count check, so a reply with no result set ends in the catch block.
                if (!ReferenceEquals(ds, null))
                {

                    // Each returned row adds one Staff holding only its StaffId.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"])
                            });
                        }
                    }
                    else
                    {
                        objResult = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
                        objResult.responseMessage = "Recorc not exist in database";
                        objResult.RecordCount = 0;
                        objResult.responseCode = "0";
                    }


                }

                // The response is built here after the branch above, so the returned code and
                // message always come from the procedure outputs.
                objResult = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objResult.responseCode = Rcode;
                objResult.responseMessage = Rmessage;
                // When the procedure returned no rows, the list is empty, not null.
                objResult.responseObject = objStaffList;

                return objResult;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // The catch builds a fresh response, so nothing from the try block leaks into the
                // failure result.
                objResult = new BusinessLayer.VALRIVEX.BO.ResponseStaff();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
        }
        /// <summary>
        /// Lists the class teacher assignments for a branch, class and section.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff GetClassTeacher(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htResult = new Hashtable();

                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string Rmessage;
                string Rcode;
                string[] tables = new[] { "StaffMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);

                spParam.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objStaff.ClassId, ParameterDirection.Input);
                // Branch, class and section together pick the assignments. No session is sent,
                // unlike in AssignClassTeacher.
                spParam.Add("@SectionId", DbType.Int32, objStaff.SectionId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This procedure is also in the examptc schema, but it is named without brackets.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "examptc.ViewClassTeacher", ds, tables, spParam);
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>() { };
                // Rows are read only when exactly one result set comes back. Any other count
                // yields an empty list, while the procedure's code and message are still returned.
                if (!ReferenceEquals(ds, null) && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {


                        // ClassId, SectionId, BranchId and StaffId are converted to int without a
                        // DBNull check, so a null in any of them fails the call.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff()
                        {

                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),

                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"])
                        });


                    }
                }
                // No RecordCount is set, so callers count the list themselves.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Updates a staff member's contact details, family names, blood group and Aadhaar number
        /// through UpdateStaffInfo. Values are sent as given, so nulls are passed straight through
        /// to the procedure.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStaff UpdateStaffMobileAndAddress(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable htResult = new Hashtable();

                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string Rmessage;
                string Rcode;
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // A single Address and a single MobileNo are sent, while the staff list reads two
                // address lines and two mobile numbers. The procedure decides where these values
                // are stored.
                spParam.Add("@Address", DbType.String, objStaff.Address, ParameterDirection.Input);
                spParam.Add("@MobileNo", DbType.String, objStaff.MobileNo, ParameterDirection.Input);
                spParam.Add("@BloodGroup", DbType.String, objStaff.BloodGroup, ParameterDirection.Input);
                spParam.Add("@MotherName", DbType.String, objStaff.MotherName, ParameterDirection.Input);
                spParam.Add("@FatherName", DbType.String, objStaff.FatherName, ParameterDirection.Input);
                spParam.Add("@HusbandName", DbType.String, objStaff.HusbandName, ParameterDirection.Input);
                // The Aadhaar value comes from the Aadhaar property, not from the AadharNo
                // property filled by the staff list.
                spParam.Add("@Aadhaar", DbType.String, objStaff.Aadhaar, ParameterDirection.Input);
                spParam.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the update without reading any rows. Only the output
                // parameters carry the result.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "UpdateStaffInfo", spParam);
                Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                // As with the image update, only the code and message are returned.
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                return new BusinessLayer.VALRIVEX.BO.ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
