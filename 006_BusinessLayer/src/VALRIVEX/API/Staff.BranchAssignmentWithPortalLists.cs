/*
 * Provides staff listing and staff-to-branch assignment operations for the business layer. Each
 * method reads the connection string from the application-wide "Setting" hashtable, calls one
 * stored procedure through CommandExecutor and wraps the result in a response object. The read
 * methods either map result rows into Staff or StaffListNew objects, joining child tables to each
 * staff row by staff id in memory, or serialize whole result tables into JSON strings carried in
 * the dtasstring fields. The write methods pack the caller's branch lists into a two-column
 * DataTable sent as a structured parameter and return only the procedure's output code and
 * message. Every method turns any exception into responseCode "0" with the exception message, and
 * no state is kept between calls.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.SuperAdmin.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Returns staff rows with their branches, app access types and two per-staff JSON lists
        /// from SP_GETDelStaffList_Updated. Five result sets are read by position: table 0 holds
        /// one row per staff, and tables 1 to 4 hold child rows keyed by a staff id column. For
        /// each staff row every child table is scanned in full, so the cost grows with the staff
        /// count times the child row count. The filters (Action, StaffId, IsActive1, SchoolId,
        /// BranchId, CategoryId, StaffCode) are passed straight to the procedure, and this method
        /// does no filtering of its own.
        /// </summary>
        public ResponseStaff GetStaffdeleteListWithCategory(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                string StaffBranchAssignmentList = string.Empty;
                string GetBranchList = string.Empty;
                Hashtable param = new Hashtable();
                // The connection string comes from the "Setting" hashtable held in HttpContext
                // application state, so this only works inside an HTTP request; outside one
                // HttpContext.Current is null and the call ends in the catch.
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // These names label the result sets in the order the procedure returns them; the
                // loops below read tables by index 0 to 4, so the mapping depends on the
                // procedure's result set order.
                String[] tableName = { "StaffMaster", "Branch", "UserType",  "BranchCBSEPortalList", "BranchBlockLevellList" };
                SpParameters spParams = new SpParameters(CommandExecutor.ConnectionType);
                spParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // IsActive1 is sent as a string parameter, while the IsActive value read back from
                // each staff row is taken as an integer.
                spParams.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objStaff.CategoryId, ParameterDirection.Input);
                // A null StaffCode is sent as an empty string rather than as a database null.
                spParams.Add("@StaffCode", DbType.String, objStaff.StaffCode == null ? "" : objStaff.StaffCode, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters filled by the procedure; their values
                // are read only after ExecuteDataSet returns.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStaffList_Updated", ds, tableName, spParams);
                string outCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string outMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // The check covers only table 0; the inner loops index tables 1 to 4 directly, so
                // a result with fewer tables throws and ends in the catch with code "0".
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string BranchNames = "";
                        string SchoolName = "";
                        string UserTypes = "";
                        int SchoolId = 0;
                        List<BranchMaster> BranchMasterList = new List<BranchMaster>();
                        // Branch rows are matched to the staff row by comparing the branch table's
                        // StaffId with StaffMasterId as integers; a DBNull in either column makes
                        // Convert.ToInt32 throw.
                        foreach (DataRow drb in ds.Tables[1].Rows)
                        {
                            if (Convert.ToInt32(drb["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                BranchMasterList.Add(new BranchMaster
                                {
                                    BranchId = GetInt(drb, "BranchId"),
                                    BranchName = GetString(drb, "BranchName"),
                                    SchoolId = GetInt(drb, "SchoolId"),
                                    SchoolName = GetString(drb, "SchoolName"),
                                    StaffId = GetInt(drb, "StaffId")
                                });
                                // Branch names are joined with an HTML line break after each one,
                                // for display; for example branches "North" and "South" give
                                // "North<BR>South<BR>" before trimming.
                                BranchNames = BranchNames + Convert.ToString(drb["BranchName"]) + "<BR>";
                                // SchoolName and SchoolId are overwritten on every matching branch
                                // row, so the staff gets the school of the last matching row; with
                                // no branch rows they stay "" and 0.
                                SchoolName = GetString(drb, "SchoolName");
                                SchoolId = GetInt(drb, "SchoolId");
                            }
                        }
                        if (BranchNames.Length > 0)
                        {
                            // Drops the trailing four-character "<BR>", so "North<BR>South<BR>"
                            // becomes "North<BR>South"; the length check keeps Substring from
                            // receiving a negative length for a staff with no branches.
                            BranchNames = BranchNames.Substring(0, BranchNames.Length - 4);
                        }

                        List<AppAccessTypeList> AppAccessTypeList = new List<AppAccessTypeList>();
                        foreach (DataRow drb in ds.Tables[2].Rows)
                        {
                            // Access-type rows use StaffMasterId as their key column, unlike the
                            // branch and portal tables, which use StaffId.
                            if (Convert.ToInt32(drb["StaffMasterId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                // Each match adds an access entry whose BrId holds the row's
                                // StaffMasterId value and whose AppAccess text comes from the
                                // UserType column.
                                AppAccessTypeList.Add(new AppAccessTypeList
                                {
                                    AppAccessTypeId = GetInt(drb, "AppAccessTypeId"),
                                    AppAccess = GetString(drb, "UserType"),
                                    BrId = (Int32)GetInt(drb, "StaffMasterId"),
                                    AppAccessId = GetInt(drb, "AppAccessID")
                                });
                                // Each type name is prefixed with a comma, so the joined string
                                // starts with one: two rows give ",Admin,Teacher".
                                UserTypes = UserTypes + "," + Convert.ToString(drb["UserType"]);
                            }
                        }
                        if (UserTypes.Length > 0)
                        {
                            // Removes the leading comma: ",Admin,Teacher" (14 characters) becomes
                            // Substring(1, 13), which is "Admin,Teacher".
                            UserTypes = UserTypes.Substring(1, UserTypes.Length - 1);
                        }

                        // These two strings are declared outside the staff loop, so they are reset
                        // here; without the reset a staff with no matching portal or block rows
                        // would carry the previous staff's JSON.
                        StaffBranchAssignmentList = string.Empty;
                        GetBranchList = string.Empty;
                        if (ds.Tables[3].Rows.Count > 0)
                        {
                            // Clone copies only the schema, giving an empty table with the same
                            // columns into which this staff's matching rows are imported, so the
                            // serialized JSON holds just those rows.
                            DataTable dtAssign = ds.Tables[3].Clone();
                            foreach (DataRow drr in ds.Tables[3].Rows)
                            {
                                if (Convert.ToInt32(drr["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    dtAssign.ImportRow(drr);
                                }
                            }
                            if (dtAssign.Rows.Count > 0)
                            {
                                // Newtonsoft serializes a DataTable as a JSON array with one
                                // object per row keyed by column name; when no rows match, the
                                // string stays empty rather than becoming "[]".
                                StaffBranchAssignmentList = JsonConvert.SerializeObject(dtAssign);
                            }
                        }

                        // Applies the same per-staff filtering to table 4, producing the second
                        // JSON string.
                        if (ds.Tables[4].Rows.Count > 0)
                        {
                            DataTable dtBranch = ds.Tables[4].Clone();
                            foreach (DataRow drr in ds.Tables[4].Rows)
                            {
                                if (Convert.ToInt32(drr["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    dtBranch.ImportRow(drr);
                                }
                            }
                            if (dtBranch.Rows.Count > 0)
                            {
                                GetBranchList = JsonConvert.SerializeObject(dtBranch);
                            }
                        }
                        // Scalar staff fields are read through the GetString and GetInt helpers,
                        // the two JSON strings go into dtasstring and dtasstring2, and the branch
                        // and access lists and joined strings built above are attached.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            OasisId = GetString(dr,"OasisId"),
                            DrivingLic= GetString(dr, "DrivingLic"),
                            StaffId = GetInt(dr, "StaffMasterId"),
                            StaffName = GetString(dr, "StaffName"),
                            StaffCode = GetString(dr, "StaffCode"),
                            JoiningDate = GetString(dr, "JoiningDate"),
                            ConfirmationDate = GetString(dr, "confirmationdate"),
                            ImagePath = GetString(dr, "ImagePath"),
                            AadharPath = GetString(dr, "AAdharPath"),
                            OtherDocPath = GetString(dr, "OtherDocPath"),
                            PanPath = GetString(dr, "PanPath"),
                            AadharNoId = GetInt(dr, "AadharId"),
                            PanNoId = GetInt(dr, "PanId"),
                            OtherDocumentId = GetInt(dr, "OtherDocId"),
                            IsActive = GetInt(dr, "IsActive"),
                            MobileNo1 = GetString(dr, "MobileNo1"),
                            MobileNo2 = GetString(dr, "MobileNo2"),
                            AddressLine1 = GetString(dr, "AddressLine1"),
                            AddressLine2 = GetString(dr, "AddressLine2"),
                            AadharNo = GetString(dr, "AadharNo"),
                            PanNo = GetString(dr, "PanNo"),
                            OtherDocumentName = GetString(dr, "OtherDocument"),
                            GenderId = GetInt(dr, "GenderId"),
                            Gender = GetString(dr, "Gender"),
                            CountryId = GetInt(dr, "CountryMasterId"),
                            Country = GetString(dr, "CountryName"),
                            StateId = GetInt(dr, "StateMasterId"),
                            State = GetString(dr, "StateName"),
                            CityId = GetInt(dr, "CityId"),
                            City = GetString(dr, "CityName"),
                            HaveAppacces = GetInt(dr, "HaveAppacces"),
                            EmergencyMobileNo = GetString(dr, "EmergencyMobileNo"),
                            OTPMobileNo = GetString(dr, "OTPMobileNo"),
                            StaffCategoryId = GetInt(dr, "StaffCategoryId"),
                            StaffCategory = GetString(dr, "StaffCategory"),
                            DesignationId = GetInt(dr, "DesignationId"),
                            DesignationName = GetString(dr, "DesignationName"),
                            DOB = GetString(dr, "DOB"),
                            RelieveDate = GetString(dr, "RelieveDate"),
                            BankDetail = GetString(dr, "BankDetail"),
                            FatherName = GetString(dr, "FatherName"),
                            MotherName = GetString(dr, "MotherName"),
                            HusbandName = GetString(dr, "HusbandName"),
                            FamilyId = GetString(dr, "FamilyId"),
                            Qualification = GetString(dr, "Qualification"),
                            EmailId = GetString(dr, "EmailId"),
                            OtherDetails = GetString(dr, "OtherDetails"),
                            StaffType = GetString(dr, "StaffType"),
                            BranchMasterList = BranchMasterList,
                            BranchNames = BranchNames,
                            AppAccessTypeList = AppAccessTypeList,
                            UserTypes = UserTypes,
                            SchoolName = SchoolName,
                            SchoolId = SchoolId,
                            BloodGroup = GetString(dr, "BloodGroup"),
                            EmpId = GetString(dr, "EmpId"),
                            BankAcNo= GetString(dr, "BankAcNo"),
                            IFSCCode = GetString(dr, "IFSCCode"),
                            BankName = GetString(dr, "BankName"),
                            ESINo = GetString(dr, "ESINo"),
                            TDSNo = GetString(dr, "TDSNo"),
                            PFNo = GetString(dr, "PFNo"),
                            dtasstring= StaffBranchAssignmentList,
                            dtasstring2=GetBranchList,
                            EmergencyContactRelation = GetString(dr, "EmergencyContactRelation")
                        });
                    }
                }
                // The code and message are passed through from the procedure unchanged; an empty
                // staff table still returns the procedure's code with an empty list.
                return new ResponseStaff { responseCode = outCode, responseMessage = outMessage, responseObject = objStaffList };
            }
            catch (Exception Ex)
            {
                StackTrace trace = new StackTrace();
                // On any exception the caller gets code "0", the exception text and a null
                // responseObject instead of a list.
                return new ResponseStaff { responseCode = "0", responseMessage = Ex.Message, responseObject = null };
            }
        }
        public ResponseStaff GetStaffdeleteListWithCategoryForIns(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable param = new Hashtable();
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Only three tables are named and read here, at indexes 0 to 2.
                String[] tableName = { "StaffMaster", "Branch", "UserType" };
                SpParameters spParams = new SpParameters(CommandExecutor.ConnectionType);
                spParams.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                spParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                spParams.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                // @Session is the one input this variant sends that the method above does not.
                spParams.Add("@Session", DbType.String, objStaff.Session, ParameterDirection.Input);
                spParams.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@CategoryId", DbType.Int32, objStaff.CategoryId, ParameterDirection.Input);
                spParams.Add("@StaffCode", DbType.String, objStaff.StaffCode == null ? "" : objStaff.StaffCode, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDelStaffListforIns]", ds, tableName, spParams);
                string outCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string outMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                if (ds != null && ds.Tables.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        string BranchNames = "";
                        string SchoolName = "";
                        string UserTypes = "";
                        int SchoolId = 0;
                        List<BranchMaster> BranchMasterList = new List<BranchMaster>();
                        // Uses the same join as GetStaffdeleteListWithCategory but with direct
                        // Convert calls, so a DBNull in any id column throws and the whole call
                        // returns code "0".
                        foreach (DataRow drb in ds.Tables[1].Rows)
                        {
                            if (Convert.ToInt32(drb["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                BranchMasterList.Add(new BranchMaster
                                {
                                    BranchId = Convert.ToInt32(drb["BranchId"]),
                                    BranchName = Convert.ToString(drb["BranchName"]),
                                    SchoolId = Convert.ToInt32(drb["SchoolId"]),
                                    SchoolName = Convert.ToString(drb["SchoolName"]),
                                    StaffId = Convert.ToInt32(drb["StaffId"])
                                });
                                BranchNames = BranchNames + Convert.ToString(drb["BranchName"]) + "<BR>";
                                SchoolName = Convert.ToString(drb["SchoolName"]);
                                SchoolId = Convert.ToInt32(drb["SchoolId"]);
                            }
                        }
                        if (BranchNames.Length > 0)
                        {
                            // Trims the final "<BR>" in the same way as above.
                            BranchNames = BranchNames.Substring(0, BranchNames.Length - 4);
                        }

                        List<AppAccessTypeList> AppAccessTypeList = new List<AppAccessTypeList>();
                        foreach (DataRow drb in ds.Tables[2].Rows)
                        {
                            if (Convert.ToInt32(drb["StaffMasterId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                AppAccessTypeList.Add(new AppAccessTypeList
                                {
                                    AppAccessTypeId = Convert.ToInt32(drb["AppAccessTypeId"]),
                                    AppAccess = Convert.ToString(drb["UserType"]),
                                    BrId = Convert.ToInt32(drb["StaffMasterId"]),
                                    AppAccessId = Convert.ToInt32(drb["AppAccessID"])
                                });
                                UserTypes = UserTypes + "," + Convert.ToString(drb["UserType"]);
                            }
                        }
                        if (UserTypes.Length > 0)
                        {
                            // Drops the leading comma in the same way as above.
                            UserTypes = UserTypes.Substring(1, UserTypes.Length - 1);
                        }

                        // Columns wrapped in a DBNull test fall back to "" or 0, and the other
                        // string columns pass through Convert.ToString, which yields "" for
                        // DBNull. Unguarded integer columns such as IsActive, HaveAppacces,
                        // StaffCategoryId and DesignationId throw on DBNull. StaffType becomes "0"
                        // when the column is null or empty.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            JoiningDate = GetDateString(dr["JoiningDate"]),
                            ConfirmationDate = GetDateString(dr["confirmationdate"]),
                            DOB = GetDateString(dr["DOB"]),
                            RelieveDate = GetDateString(dr["RelieveDate"]),
                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCode = Convert.ToString(dr["StaffCode"]),
                            ImagePath = Convert.ToString(dr["ImagePath"] == DBNull.Value ? "" : dr["ImagePath"]),
                            AadharPath = Convert.ToString(dr["AAdharPath"] == DBNull.Value ? "" : dr["AAdharPath"]),
                            OtherDocPath = Convert.ToString(dr["OtherDocPath"] == DBNull.Value ? "" : dr["OtherDocPath"]),
                            PanPath = Convert.ToString(dr["PanPath"] == DBNull.Value ? "" : dr["PanPath"]),
                            AadharNoId = Convert.ToInt32(dr["AadharId"] == DBNull.Value ? 0 : dr["AadharId"]),
                            PanNoId = Convert.ToInt32(dr["PanId"] == DBNull.Value ? 0 : dr["PanId"]),
                            OtherDocumentId = Convert.ToInt32(dr["OtherDocId"] == DBNull.Value ? 0 : dr["OtherDocId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"] == DBNull.Value ? "" : dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"] == DBNull.Value ? "" : dr["MobileNo2"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            AadharNo = Convert.ToString(dr["AadharNo"]),
                            PanNo = Convert.ToString(dr["PanNo"]),
                            OtherDocumentName = Convert.ToString(dr["OtherDocument"]),
                            GenderId = Convert.ToInt32(dr["GenderId"] == DBNull.Value ? 0 : dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"] == DBNull.Value ? "" : dr["Gender"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"] == DBNull.Value ? 0 : dr["CountryMasterId"]),
                            Country = Convert.ToString(dr["CountryName"] == DBNull.Value ? "" : dr["CountryName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"] == DBNull.Value ? 0 : dr["StateMasterId"]),
                            State = Convert.ToString(dr["StateName"] == DBNull.Value ? "" : dr["StateName"]),
                            CityId = Convert.ToInt32(dr["CityId"] == DBNull.Value ? 0 : dr["CityId"]),
                            City = Convert.ToString(dr["CityName"] == DBNull.Value ? "" : dr["CityName"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                            StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                            StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            BankDetail = Convert.ToString(dr["BankDetail"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            HusbandName = Convert.ToString(dr["HusbandName"]),
                            FamilyId = Convert.ToString(dr["FamilyId"]),
                            Qualification = Convert.ToString(dr["Qualification"]),
                            EmailId = Convert.ToString(dr["EmailId"]),
                            OtherDetails = Convert.ToString(dr["OtherDetails"]),
                            StaffType = (dr["StaffType"] == DBNull.Value) || (Convert.ToString(dr["StaffType"]) == "") ? "0" : Convert.ToString(dr["StaffType"]),
                            BranchMasterList = BranchMasterList,
                            BranchNames = BranchNames,
                            AppAccessTypeList = AppAccessTypeList,
                            UserTypes = UserTypes,
                            SchoolName = SchoolName,
                            SchoolId = SchoolId,
                            BloodGroup = Convert.ToString(dr["BloodGroup"]),
                            EmpId = Convert.ToString(dr["EmpId"]),
                            AppAccessType = Convert.ToString(dr["AppAccessType"])
                        });
                    }
                }
                // RecordCount is the number of staff rows in table 0, which equals the length of
                // the returned list.
                return new ResponseStaff { responseCode = outCode, responseMessage = outMessage, responseObject = objStaffList, RecordCount = ds.Tables[0].Rows.Count };
            }
            catch (Exception Ex)
            {
                StackTrace trace = new StackTrace();
                // Failure has the same shape as above: code "0", the exception message and a null
                // list, with RecordCount left at its default.
                return new ResponseStaff { responseCode = "0", responseMessage = Ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Sends the BranchMasterList of one staff object to [examptc].[StaffBranchAssignment_] as
        /// a table-valued parameter and returns only the procedure's output code and message; no
        /// result set is read.
        /// </summary>
        public ResponseStaff StaffBranchAssignment(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            ResponseStaff objResponse = new ResponseStaff();
            try
            {
                Hashtable param = new Hashtable();
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tableName = { "StaffMaster" };
                // The columns are added without a type, so they are string columns and the ids
                // travel as text; each row below places its values in the order BranchId, then
                // StaffId.
                DataTable dtblTCAtt = new DataTable();
                dtblTCAtt.Columns.Add("BranchId");
                dtblTCAtt.Columns.Add("StaffId");
                // A null BranchMasterList throws here and is reported through the catch, while an
                // empty list sends a table with no rows.
                foreach (var AttnDrt in objStaff.BranchMasterList)
                {
                    dtblTCAtt.Rows.Add(new object[] {
                    AttnDrt.BranchId,
                    AttnDrt.StaffId});
                }
                SpParameters spParams = new SpParameters(CommandExecutor.ConnectionType);
                // The DataTable is sent as a SQL Server structured, table-valued parameter, whose
                // columns are matched by position, so the column order above has to match the
                // table type the procedure expects.
                spParams.AddSQL("@BranchList", System.Data.SqlDbType.Structured, dtblTCAtt, ParameterDirection.Input);
                spParams.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.InputOutput);
                spParams.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                // The IP address stored with the change comes from CommonMethods.GetIPAddress,
                // called at the time of the request.
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is used because only the output parameters are needed, not any
                // returned rows.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[StaffBranchAssignment_]", spParams);
                string outCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string outMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                objResponse.responseCode = outCode;
                objResponse.responseMessage = outMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // On failure the response carries code "0", RecordCount 0 and the exception
                // message, and responseObject is left at its default.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Returns three result sets from GetBranchStaffOrBranchstaffAssignment for a school and
        /// staff category, each serialized whole to a JSON string. The staff list goes into
        /// dtasstring, the branch list into dtasstring2 and the existing assignments into
        /// dtasstring3. All three are carried on a single Staff object, so a successful response
        /// list holds exactly one element.
        /// </summary>
        public ResponseStaff getStaffBranchOrStaffBranchAssignment(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // dt holds a JSON string despite its name, and it stays empty when table 0 has no
            // rows.
            string dt = string.Empty;
            string dtasstring2 = string.Empty;
            string dtasstring3 = string.Empty;
            try
            {
                Hashtable param = new Hashtable();
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tableName = { "StaffList", "BranchList", "StaffBranchAssignmentList" };
                SpParameters spParams = new SpParameters(CommandExecutor.ConnectionType);
                spParams.Add("@Schoolid", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                spParams.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBranchStaffOrBranchstaffAssignment]", ds, tableName, spParams);
                string outCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string outMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // Tables 0, 1 and 2 are indexed directly, so the procedure has to return all three
                // result sets even when they are empty; an empty table leaves its string as ""
                // instead of "[]".
                if (ds != null)
                {
                    if(ds.Tables[0].Rows.Count > 0)
                    {
                        dt = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    if(ds.Tables[1].Rows.Count > 0)
                    {
                        dtasstring2 = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        dtasstring3 = JsonConvert.SerializeObject(ds.Tables[2]);
                    }
                }
                // The wrapper is added even when every string is empty, so callers have to inspect
                // the strings rather than the list length.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    dtasstring = dt,
                    dtasstring2 = dtasstring2,
                    dtasstring3 = dtasstring3
                });

                // On success the code and message come from the procedure unchanged.
                return new ResponseStaff { responseCode = outCode, responseMessage = outMessage, responseObject = objStaffList };
            }
            catch (Exception Ex)
            {
                StackTrace trace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = Ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Sends staff-branch pairs from AssignStaffBranch to AssignUnassignedBranchToStaff as a
        /// structured parameter and reports the procedure's code and message; no result set is
        /// read.
        /// </summary>
        public ResponseStaff AssignUnassignedBranchToStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // The local variable shares its name with the ResponseStaff type; it starts null and
            // is assigned on both the success and the failure path, so the method never returns
            // null.
            ResponseStaff ResponseStaff = null;
            try
            {
                string PID = string.Empty;
                Hashtable param = new Hashtable();
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tableName = { "StaffClassSubjectAssignment" };
                DataTable dtblTCAtt = new DataTable();
                // The column order here is StaffId, then BranchId, the reverse of the table built
                // in StaffBranchAssignment; each table has to match the column order of its own
                // procedure's table type.
                dtblTCAtt.Columns.Add("StaffId");
                dtblTCAtt.Columns.Add("BranchId");
                // A null AssignStaffBranch throws here and is returned as code "0".
                foreach (var AttnDrt in objStaff.AssignStaffBranch)
                {
                    dtblTCAtt.Rows.Add(new object[] {
                    AttnDrt.StaffId,
                    AttnDrt.BranchId});
                }
                SpParameters spParams = new SpParameters(CommandExecutor.ConnectionType);
                spParams.AddSQL("@AssignStaffBranch", System.Data.SqlDbType.Structured, dtblTCAtt, ParameterDirection.Input);
                spParams.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AssignUnassignedBranchToStaff]", spParams);
                string outCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string outMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                ResponseStaff = new ResponseStaff();
                ResponseStaff.responseCode = outCode;
                ResponseStaff.responseMessage = outMessage;
                ResponseStaff.responseObject = null;
            }
            catch (Exception Ex)
            {
                // The failure response carries code "0", RecordCount 0 and the exception message.
                ResponseStaff = new ResponseStaff();
                ResponseStaff.responseCode = "0";
                ResponseStaff.RecordCount = 0;
                ResponseStaff.responseMessage = Ex.Message;
            }
            return ResponseStaff;
        }
        /// <summary>
        /// Reads the single result set of GetAssignDetailBranchToStaff for a school and staff
        /// category and returns it as one JSON string in the dtasstring field of a single Staff
        /// object.
        /// </summary>
        public ResponseStaff GetAssignDetailBranchToStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            string GetClassSectionAssignmentList = string.Empty;
            try
            {
                Hashtable param = new Hashtable();
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tableName = { "StaffBranchAssignmentList" };
                SpParameters spParams = new SpParameters(CommandExecutor.ConnectionType);
                spParams.Add("@Schoolid", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                spParams.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignDetailBranchToStaff]", ds, tableName, spParams);
                string outCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string outMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // An empty table leaves the string empty; the wrapper object is still added below,
                // so the list has one element either way.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    GetClassSectionAssignmentList = JsonConvert.SerializeObject(ds.Tables[0]);
                    
                }
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    dtasstring = GetClassSectionAssignmentList
                });
                
                return new ResponseStaff { responseCode = outCode, responseMessage = outMessage, responseObject = objStaffList };
            }
            catch (Exception Ex)
            {
                StackTrace trace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = Ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Lists the staff for one branch from GetStaffListByBranchId, mapping each row into a
        /// StaffListNew with the id, name, first mobile number and the two app access values.
        /// Unlike the other methods it returns a generic ResponseClass, created up front and filled
        /// on either path.
        /// </summary>
        public ResponseClass<StaffListNew> GetStaffListByBranchId(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            ResponseClass<StaffListNew> response = new ResponseClass<StaffListNew>();
            try
            {
                Hashtable param = new Hashtable();
                CommandExecutor ce = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tableName = { "StaffBranchAssignmentList" };
                SpParameters spParams = new SpParameters(CommandExecutor.ConnectionType);
                spParams.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffListByBranchId]", ds, tableName, spParams);
                string outCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string outMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                
                List<StaffListNew> objList = new List<StaffListNew>();
                // When no rows come back, responseObject is an empty list, not null; null appears
                // only on the failure path.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // MobileNo1 falls back to "" when the column is DBNull, but StaffId,
                        // AppAccessType and AppAccessId are converted directly and throw on
                        // DBNull, which turns the whole call into a failure response.
                        // AppAccessType is an integer here, while the Staff object above keeps it
                        // as a string.
                        objList.Add(new StaffListNew
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"] is DBNull ? "" : dr["MobileNo1"]),
                            AppAccessType = Convert.ToInt32(dr["AppAccessType"]),
                            AppAccessId = Convert.ToInt32(dr["AppAccessId"])
                        });
                    }
                }
                response.responseCode = outCode;
                response.responseMessage = outMessage;
                response.responseObject = objList;
                return response;
            }
            catch (Exception Ex)
            {
                StackTrace trace = new StackTrace();
                // Failure sets code "0", the exception message and a null list on the same
                // response instance.
                response.responseCode = "0";
                response.responseMessage = Ex.Message;
                response.responseObject = null;
                return response;
            }
        }
    }
}
