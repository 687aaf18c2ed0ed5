/*
 * Runs staff and branch-assignment stored procedures on SQL Server and turns their results into
 * ResponseStaff objects. Each method builds its own CommandExecutor from the connection string
 * held in application state, adds @Rcode and @Rmessage as output parameters, runs one procedure,
 * and reads those two outputs into responseCode and responseMessage. The two staff-list readers
 * join three result sets in memory into Staff objects with nested branch and access-type lists.
 * Two writers send a list as a table-valued parameter and return only the status. Two more readers
 * return tables as JSON strings inside a one-element list. Every method turns any exception into
 * code "0" with the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.VALRIVEX.BO;
using Newtonsoft.Json;
using BusinessLayer.CommonClass;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Lists staff through SP_GETDelStaffList3june2024 and attaches to each staff row its
        /// branches (result set 1) and app access types (result set 2). Each list is also flattened
        /// to a display string.
        /// </summary>
        public ResponseStaff GetStaffdeleteListWithCategory(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // The whole body sits in one try, so a failure anywhere, from building parameters to
            // mapping a single row, ends in the catch below and never reaches the caller.
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // HttpContext.Current must be set, so this only works inside a web request.
                CommandExecutor cmex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // ExecuteDataSet fills this DataSet. The code below reads its tables by index 0, 1
                // and 2, not by the names in tableName, so the order of the procedure's result
                // sets is what matters.
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "StaffMaster", "Branch", "UserType" };
                // Every Add call below gives a parameter name, a DbType, a value and a direction.
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                // Action, StaffId and IsActive1 are sent as they are, without the null
                // substitution applied to the filters further down.
                param.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                param.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // IsActive1 goes out as a string, while the IsActive read back from each staff row
                // is converted to Int32. They are separate properties.
                param.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                // A null SchoolId, BranchId or CategoryId is sent as 0, and a null StaffCode as
                // "", so the procedure never receives NULL for these filters.
                param.Add("@SchoolId", DbType.Int32, objStaff.SchoolId == null ? 0 : objStaff.SchoolId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? 0 : objStaff.BranchId, ParameterDirection.Input);
                param.Add("@CategoryId", DbType.Int32, objStaff.CategoryId == null ? 0 : objStaff.CategoryId, ParameterDirection.Input);
                param.Add("@StaffCode", DbType.String, objStaff.StaffCode == null ? "" : objStaff.StaffCode, ParameterDirection.Input);
                // Rcode and Rmessage are the procedure's status outputs. The seeds 0 and "" are
                // only the values sent in.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The call is synchronous. If it throws, for example on a bad procedure name or
                // connection, nothing below runs and the catch builds the response.
                cmex.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStaffList3june2024", ds, tableName, param);

                // Output parameters are read only after the procedure has run. Rcode is passed
                // through as text, unchanged.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                // Convert.ToString turns a null or DBNull output into "", so responseMessage is
                // never null on the success path.
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // The list starts empty. If result set 0 has no rows it is returned empty together
                // with the procedure's code, so an empty list means no matching staff rather than
                // a failure.
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                if (ds != null)
                {
                    // This checks only that one table exists, but the loop reads Tables[1] and
                    // Tables[2]. The procedure must return all three result sets. If one is
                    // missing, the indexer throws and the catch returns code "0".
                    if (ds.Tables.Count > 0)
                    {
                        // Exactly one Staff object is produced per row of result set 0, in the
                        // order the procedure returns them.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // These accumulators are reset for every staff row, so branch names,
                            // school and access types never carry over from one staff member to
                            // the next.
                            string BranchName = "";
                            string SchoolName = "";
                            // This local string collects access-type names. It is separate from
                            // the "UserType" entry in tableName.
                            string UserType = "";
                            // SchoolId stays 0 and SchoolName stays "" when no branch row matches
                            // this staff member.
                            int SchoolId = 0;
                            // A new list is made per staff row and handed over as
                            // BranchMasterList, so each Staff object holds its own list.
                            List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchMaster = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();
                            // Branch rows are rescanned in full for every staff row, so the work
                            // grows with staff rows times branch rows. Rows whose StaffId matches
                            // no staff member are ignored.
                            foreach (DataRow dr1 in ds.Tables[1].Rows)
                            {
                                // Branch rows carry the key as "StaffId", while staff rows carry
                                // it as "StaffMasterId". Both are converted to Int32, so a null
                                // key in either throws.
                                if (Convert.ToInt32(dr1["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    // Each matching branch row becomes one BranchMaster. BranchId,
                                    // SchoolId and StaffId are converted without a DBNull check,
                                    // so a NULL in any of them throws.
                                    objBranchMaster.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                                    {
                                        BranchId = Convert.ToInt32(dr1["BranchId"]),
                                        BranchName = Convert.ToString(dr1["BranchName"]),
                                        SchoolId = Convert.ToInt32(dr1["SchoolId"]),
                                        SchoolName = Convert.ToString(dr1["SchoolName"]),
                                        StaffId = Convert.ToInt32(dr1["StaffId"])
                                    });
                                    // Each match appends the name plus an HTML line-break tag, so
                                    // BranchNames is HTML markup. A branch name that itself
                                    // contains markup is appended as it is.
                                    BranchName = BranchName + Convert.ToString(dr1["BranchName"]) + "<BR>";
                                    // SchoolName and SchoolId are overwritten on every match, so
                                    // the staff record keeps the school of the last matching
                                    // branch row in result-set order.
                                    SchoolName = Convert.ToString(dr1["SchoolName"]);
                                    // The SchoolId set on the staff record comes from the branch
                                    // rows, not from the SchoolId filter sent in the request.
                                    SchoolId = Convert.ToInt32(dr1["SchoolId"]);
                                }
                            }
                            if (BranchName.Length > 0)
                            {
                                // Drop the trailing "<BR>" (4 characters) left by the loop above.
                                // For example, "North<BR>South<BR>" becomes "North<BR>South". An
                                // empty string is skipped, so a staff member with no branch rows
                                // gets "".
                                BranchName = BranchName.Substring(0, BranchName.Length - 4);
                            }
                            // Access types get their own list per staff row, built the same way as
                            // the branch list.
                            List<BusinessLayer.SuperAdmin.BO.AppAccessTypeList> objUserType = new List<BusinessLayer.SuperAdmin.BO.AppAccessTypeList>();
                            // Like the branch loop, result set 2 is scanned in full for every
                            // staff row.
                            foreach (DataRow dr1 in ds.Tables[2].Rows)
                            {
                                // Access rows join on "StaffMasterId" in both tables, unlike the
                                // branch table.
                                if (Convert.ToInt32(dr1["StaffMasterId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    // BrId is filled from the staff key StaffMasterId, and
                                    // AppAccess from the UserType column. A NULL in
                                    // AppAccessTypeId, StaffMasterId or AppAccessID throws.
                                    objUserType.Add(new BusinessLayer.SuperAdmin.BO.AppAccessTypeList
                                    {
                                        AppAccessTypeId = Convert.ToInt32(dr1["AppAccessTypeId"]),
                                        AppAccess = Convert.ToString(dr1["UserType"]),
                                        BrId = Convert.ToInt32(dr1["StaffMasterId"]),
                                        AppAccessId = Convert.ToInt32(dr1["AppAccessID"])

                                    });
                                    // The comma goes before each name, so once anything matches
                                    // the string starts with a comma. A single match on "Teacher"
                                    // gives ",Teacher".
                                    UserType = UserType + "," + Convert.ToString(dr1["UserType"]);
                                }
                            }
                            if (UserType.Length > 0)
                            {
                                // Drop the leading comma each append adds. For example,
                                // ",Admin,Teacher" becomes "Admin,Teacher". An empty string means
                                // no access rows matched and is left as it is.
                                UserType = UserType.Substring(1, UserType.Length - 1);
                            }

                            // This variant also maps the bank, ESI, TDS, PF and OasisId columns,
                            // so the first result set must include all of them or the indexer
                            // throws.
                            objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                            {   OasisId = Convert.ToString(dr["OasisId"]),
                                DrivingLic = Convert.ToString(dr["DrivingLic"]),
                                StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                JoiningDate = (Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy")),
                                ConfirmationDate = dr["confirmationdate"] == DBNull.Value || dr["confirmationdate"] == null ? "" : Convert.ToDateTime(dr["confirmationdate"]).ToString("dd-MM-yyyy"),
                                ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                                AadharPath = Convert.ToString(dr["AAdharPath"] is DBNull ? "" : dr["AAdharPath"]),
                                OtherDocPath = Convert.ToString(dr["OtherDocPath"] is DBNull ? "" : dr["OtherDocPath"]),
                                PanPath = Convert.ToString(dr["PanPath"] is DBNull ? "" : dr["PanPath"]),
                                AadharNoId = Convert.ToInt32(dr["AadharId"] is DBNull ? 0 : dr["AadharId"]),
                                PanNoId = Convert.ToInt32(dr["PanId"] is DBNull ? 0 : dr["PanId"]),
                                OtherDocumentId = Convert.ToInt32(dr["OtherDocId"] is DBNull ? 0 : dr["OtherDocId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"] is DBNull ? "" : dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AadharNo = Convert.ToString(dr["AadharNo"]),
                                PanNo = Convert.ToString(dr["PanNo"]),
                                OtherDocumentName = Convert.ToString(dr["OtherDocument"]),
                                GenderId = Convert.ToInt32(dr["GenderId"] is DBNull ? 0 : dr["GenderId"]),
                                Gender = Convert.ToString(dr["Gender"] is DBNull ? "" : dr["Gender"]),
                                CountryId = Convert.ToInt32(dr["CountryMasterId"] is DBNull ? 0 : dr["CountryMasterId"]),
                                Country = Convert.ToString(dr["CountryName"] is DBNull ? "" : dr["CountryName"]),
                                StateId = Convert.ToInt32(dr["StateMasterId"] is DBNull ? 0 : dr["StateMasterId"]),
                                State = Convert.ToString(dr["StateName"] is DBNull ? "" : dr["StateName"]),
                                CityId = Convert.ToInt32(dr["CityId"] is DBNull ? 0 : dr["CityId"]),
                                City = Convert.ToString(dr["CityName"] is DBNull ? "" : dr["CityName"]),
                                HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                                EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? "" : (Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy")),
                                RelieveDate = dr["RelieveDate"] == DBNull.Value || dr["RelieveDate"] == null ? "" : (Convert.ToDateTime(dr["RelieveDate"]).ToString("dd-MM-yyyy")),
                                BankDetail = Convert.ToString(dr["BankDetail"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                FamilyId = Convert.ToString(dr["FamilyId"]),
                                Qualification = Convert.ToString(dr["Qualification"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                OtherDetails = Convert.ToString(dr["OtherDetails"]),

                                StaffType = dr["StaffType"] == DBNull.Value || dr["StaffType"] == "" ? "0" : Convert.ToString(dr["StaffType"]),
                                BranchMasterList = objBranchMaster,
                                BranchNames = BranchName,
                                AppAccessTypeList = objUserType,
                                UserTypes = UserType,
                                SchoolName = SchoolName,
                                SchoolId = SchoolId,
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                EmpId = Convert.ToString(dr["EmpId"]),
                                BankAcNo = Convert.ToString(dr["BankAcNo"]),
                                IFSCCode = Convert.ToString(dr["IFSCCode"]),
                                BankName = Convert.ToString(dr["BankName"]),
                                ESINo = Convert.ToString(dr["ESINo"]),
                                TDSNo = Convert.ToString(dr["TDSNo"]),
                                PFNo = Convert.ToString(dr["PFNo"])
                            });
                        }

                    }
                }

                 // responseCode carries the procedure's Rcode as text, so an Rcode of 1 arrives as
                 // "1". RecordCount is not set by this method.
                 return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any exception becomes code "0" with the exception text and a null list, so
                // callers must check responseObject for null before using it.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        public ResponseStaff GetStaffdeleteListWithCategoryForIns(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // Outside a web request HttpContext.Current is null, so this line throws inside
                // the try and the method returns code "0".
                CommandExecutor cmex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The same three result sets are expected in the same order: staff rows, branch
                // links, then access types. The code below reads them by index just as the first
                // variant does.
                string[] tableName = new string[] { "StaffMaster", "Branch", "UserType" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                param.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                param.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // Action, StaffId and IsActive1 are passed through without null substitution, as
                // in the first variant.
                param.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                // @Session is sent only by this variant. Here a null value is passed as it is,
                // unlike the id filters below it.
                param.Add("@Session", DbType.String, objStaff.Session, ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, objStaff.SchoolId == null ? 0 : objStaff.SchoolId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objStaff.BranchId == null ? 0 : objStaff.BranchId, ParameterDirection.Input);
                param.Add("@CategoryId", DbType.Int32, objStaff.CategoryId == null ? 0 : objStaff.CategoryId, ParameterDirection.Input);
                param.Add("@StaffCode", DbType.String, objStaff.StaffCode == null ? "" : objStaff.StaffCode, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is schema-qualified with dbo here, while the first variant
                // passes a bare name.
                cmex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDelStaffListforIns]", ds, tableName, param);

                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                // As elsewhere, Convert.ToString makes a null output message "".
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                if (ds != null)
                {
                    // Only a table count above zero is checked before Tables[1] and Tables[2] are
                    // indexed. A missing result set throws and is reported as code "0".
                    if (ds.Tables.Count > 0)
                    {
                        // One Staff item per row of result set 0, in procedure order.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string BranchName = "";
                            string SchoolName = "";
                            string UserType = "";
                            // SchoolId and SchoolName stay at 0 and "" when this staff member has
                            // no branch rows.
                            int SchoolId = 0;
                            List<BusinessLayer.SuperAdmin.BO.BranchMaster> objBranchMaster = new List<BusinessLayer.SuperAdmin.BO.BranchMaster>();
                            foreach (DataRow dr1 in ds.Tables[1].Rows)
                            {
                                // Branch rows join on "StaffId" and staff rows on "StaffMasterId".
                                // Both are converted to Int32, so a NULL key throws.
                                if (Convert.ToInt32(dr1["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    objBranchMaster.Add(new BusinessLayer.SuperAdmin.BO.BranchMaster
                                    {
                                        BranchId = Convert.ToInt32(dr1["BranchId"]),
                                        BranchName = Convert.ToString(dr1["BranchName"]),
                                        SchoolId = Convert.ToInt32(dr1["SchoolId"]),
                                        SchoolName = Convert.ToString(dr1["SchoolName"]),
                                        StaffId = Convert.ToInt32(dr1["StaffId"])
                                    });
                                    // Names are joined with an HTML line-break tag, as in the
                                    // first variant.
                                    BranchName = BranchName + Convert.ToString(dr1["BranchName"]) + "<BR>";
                                    // The last matching branch row decides SchoolName and
                                    // SchoolId.
                                    SchoolName = Convert.ToString(dr1["SchoolName"]);
                                    // No DBNull check here, so a NULL SchoolId on any matching
                                    // branch row throws.
                                    SchoolId = Convert.ToInt32(dr1["SchoolId"]);
                                }
                            }
                            if (BranchName.Length > 0)
                            {
                                // Strip the final "<BR>". For example, "A<BR>B<BR>" becomes
                                // "A<BR>B".
                                BranchName = BranchName.Substring(0, BranchName.Length - 4);
                            }
                            List<BusinessLayer.SuperAdmin.BO.AppAccessTypeList> objUserType = new List<BusinessLayer.SuperAdmin.BO.AppAccessTypeList>();
                            // Access rows join on "StaffMasterId" in both tables, and every access
                            // row is rescanned for each staff row.
                            foreach (DataRow dr1 in ds.Tables[2].Rows)
                            {
                                if (Convert.ToInt32(dr1["StaffMasterId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    objUserType.Add(new BusinessLayer.SuperAdmin.BO.AppAccessTypeList
                                    {
                                        AppAccessTypeId = Convert.ToInt32(dr1["AppAccessTypeId"]),
                                        AppAccess = Convert.ToString(dr1["UserType"]),
                                        BrId = Convert.ToInt32(dr1["StaffMasterId"]),
                                        AppAccessId = Convert.ToInt32(dr1["AppAccessID"])

                                    });
                                    // Each append puts a comma before the name, so two matches
                                    // "Admin" and "Teacher" build ",Admin,Teacher" before the trim
                                    // below.
                                    UserType = UserType + "," + Convert.ToString(dr1["UserType"]);
                                }
                            }
                            if (UserType.Length > 0)
                            {
                                // Strip the leading comma. For example, ",Admin" becomes "Admin".
                                UserType = UserType.Substring(1, UserType.Length - 1);
                            }

                            // Unlike the first variant, this mapping skips OasisId, DrivingLic and
                            // the bank account, IFSC, bank name, ESI, TDS and PF columns, and
                            // reads AppAccessType. This procedure's staff result set must
                            // therefore carry AppAccessType, but it may omit those other columns.
                            objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                            {
                                StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                JoiningDate = (Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy")),
                                ConfirmationDate = dr["confirmationdate"] == DBNull.Value || dr["confirmationdate"] == null ? "" : Convert.ToDateTime(dr["confirmationdate"]).ToString("dd-MM-yyyy"),
                                ImagePath = Convert.ToString(dr["ImagePath"] is DBNull ? "" : dr["ImagePath"]),
                                AadharPath = Convert.ToString(dr["AAdharPath"] is DBNull ? "" : dr["AAdharPath"]),
                                OtherDocPath = Convert.ToString(dr["OtherDocPath"] is DBNull ? "" : dr["OtherDocPath"]),
                                PanPath = Convert.ToString(dr["PanPath"] is DBNull ? "" : dr["PanPath"]),
                                AadharNoId = Convert.ToInt32(dr["AadharId"] is DBNull ? 0 : dr["AadharId"]),
                                PanNoId = Convert.ToInt32(dr["PanId"] is DBNull ? 0 : dr["PanId"]),
                                OtherDocumentId = Convert.ToInt32(dr["OtherDocId"] is DBNull ? 0 : dr["OtherDocId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"] is DBNull ? "" : dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"] is DBNull ? "" : dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AadharNo = Convert.ToString(dr["AadharNo"]),
                                PanNo = Convert.ToString(dr["PanNo"]),
                                OtherDocumentName = Convert.ToString(dr["OtherDocument"]),
                                GenderId = Convert.ToInt32(dr["GenderId"] is DBNull ? 0 : dr["GenderId"]),
                                Gender = Convert.ToString(dr["Gender"] is DBNull ? "" : dr["Gender"]),
                                CountryId = Convert.ToInt32(dr["CountryMasterId"] is DBNull ? 0 : dr["CountryMasterId"]),
                                Country = Convert.ToString(dr["CountryName"] is DBNull ? "" : dr["CountryName"]),
                                StateId = Convert.ToInt32(dr["StateMasterId"] is DBNull ? 0 : dr["StateMasterId"]),
                                State = Convert.ToString(dr["StateName"] is DBNull ? "" : dr["StateName"]),
                                CityId = Convert.ToInt32(dr["CityId"] is DBNull ? 0 : dr["CityId"]),
                                City = Convert.ToString(dr["CityName"] is DBNull ? "" : dr["CityName"]),
                                HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                                EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? "" : (Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy")),
                                RelieveDate = dr["RelieveDate"] == DBNull.Value || dr["RelieveDate"] == null ? "" : (Convert.ToDateTime(dr["RelieveDate"]).ToString("dd-MM-yyyy")),
                                BankDetail = Convert.ToString(dr["BankDetail"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                FamilyId = Convert.ToString(dr["FamilyId"]),
                                Qualification = Convert.ToString(dr["Qualification"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                OtherDetails = Convert.ToString(dr["OtherDetails"]),

                                StaffType = dr["StaffType"] == DBNull.Value || dr["StaffType"] == "" ? "0" : Convert.ToString(dr["StaffType"]),
                                BranchMasterList = objBranchMaster,
                                BranchNames = BranchName,
                                AppAccessTypeList = objUserType,
                                UserTypes = UserType,
                                SchoolName = SchoolName,
                                SchoolId = SchoolId,
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                EmpId = Convert.ToString(dr["EmpId"]),
                                AppAccessType = Convert.ToString(dr["AppAccessType"])

                            });
                        }

                    }
                }

                // RecordCount is the number of staff rows in result set 0, which equals the number
                // of items in responseObject.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList, RecordCount =   ds.Tables[0].Rows.Count};
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // The failure response sets no RecordCount and leaves responseObject null, so
                // callers must check the code before using the list or the count.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Replaces or records a staff member's branches by sending BranchMasterList to the
        /// procedure as a table-valued parameter. No rows come back; only Rcode and Rmessage are
        /// returned.
        /// </summary>
        public ResponseStaff StaffBranchAssignment(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // objResponse is assigned in both the try and the catch, so the method always returns
            // a ResponseStaff and never null.
            ResponseStaff objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                // A new executor is built per call from the application-state connection string,
                // so no connection is shared between calls.
                CommandExecutor cmex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "StaffMaster" };
                // This DataTable is the payload for the @BranchList table-valued parameter. Each
                // row is one branch-to-staff link.
                DataTable dt = new DataTable();
                // Column order must match the SQL table type taken by @BranchList: BranchId first,
                // then StaffId. Rows are sent by position.
                dt.Columns.Add("BranchId");
                // Columns added by name only default to the string type, so the integer ids are
                // stored as text and must convert to the SQL table type's column types.
                dt.Columns.Add("StaffId");
                SpParameters param;

                // BranchMasterList is enumerated without a null check, so a null list throws and
                // yields code "0". An empty list sends an empty table.
                foreach (BusinessLayer.SuperAdmin.BO.BranchMaster _objBranch in objStaff.BranchMasterList)
                {
                    // Each BranchMaster adds one row, and duplicate pairs are sent as they are.
                    // StaffId comes from each list item, not from objStaff.StaffId, so the two
                    // values are not forced to agree.
                    dt.Rows.Add(_objBranch.BranchId, _objBranch.StaffId);
                }
                param = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured sends the DataTable as a table-valued
                // parameter. The scalar parameters below use Add with a DbType instead.
                param.AddSQL("@BranchList", SqlDbType.Structured, dt, ParameterDirection.Input);
                // @StaffId is passed InputOutput, but its output value is not read back here.
                param.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.InputOutput);
                // InsertedUserID and the value from CommonMethods.GetIPAddress are passed with
                // every assignment call.
                param.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                param.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery is used because no result sets are expected, so the declared
                // DataSet and table names stay unused.
                cmex.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[StaffBranchAssignment_]", param);
                // The status outputs are read once ExecuteDBQuery has returned, because no result
                // set is read from this call.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // The success response carries only the procedure's code and message.
                // responseObject is set to null, so callers judge the outcome from responseCode
                // alone.
                objResponse = new ResponseStaff();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // On failure RecordCount is set to 0, and responseObject stays at its default.
                objResponse = new ResponseStaff();
                // Failure is code "0" with the exception message. RecordCount is set to 0, which
                // the list methods' catch blocks do not do.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            // The single return point serves both paths, because objResponse is filled in either
            // the try or the catch.
            return objResponse;
        }

        /// <summary>
        /// Returns staff, branches and current assignments for one school and staff category. Each
        /// result set is serialized to JSON and packed into the string fields of a single Staff
        /// object.
        /// </summary>
        public ResponseStaff getStaffBranchOrStaffBranchAssignment(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // The three JSON strings start empty and are filled only for result sets that have
            // rows. Declared outside the try, they are only used within it.
            string Data1 = string.Empty;
            string Data2 = string.Empty;
            string Data3 = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The names stand for staff, branches and existing assignments, but the tables are
                // read by index 0, 1 and 2.
                string[] tableName = new string[] { "StaffList", "BranchList", "StaffBranchAssignmentList" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                // SchoolId and StaffCategoryId are sent without the null-to-0 substitution used by
                // the staff-list methods.
                param.Add("@Schoolid", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                param.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure must return exactly the three result sets indexed below. A missing
                // one throws when indexed and the method returns code "0".
                cmex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBranchStaffOrBranchstaffAssignment]", ds, tableName, param);

                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                if (ds != null)
                {
                    // Tables[0] to Tables[2] are indexed directly, so the procedure must always
                    // return three result sets. An empty table leaves its string as "", not "[]".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // JsonConvert serializes a DataTable as a JSON array of row objects keyed
                        // by column name. A table with columns Id and Name and one row becomes
                        // [{"Id":1,"Name":"x"}].
                        Data1 = JsonConvert.SerializeObject(ds.Tables[0]).ToString();
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Result set 1 becomes dtasstring2. It is serialized the same way and left
                        // as "" when the table has no rows.
                        Data2 = JsonConvert.SerializeObject(ds.Tables[1]).ToString();
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        // Result set 2, the assignments, becomes dtasstring3. It is "" when no
                        // assignments exist.
                        Data3 = JsonConvert.SerializeObject(ds.Tables[2]).ToString();
                    }
                }

                // The list always holds exactly one element, even when all three strings are
                // empty. Callers read dtasstring, dtasstring2 and dtasstring3 from it.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff { dtasstring = Data1, dtasstring2 = Data2, dtasstring3 = Data3});
                // RecordCount is not set. Row counts are only found by parsing the JSON strings.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList};
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure responseObject is null rather than a one-element list, so callers
                // must check for null before reading dtasstring.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Bulk-assigns branches to staff through a table-valued parameter built from
        /// objStaff.AssignStaffBranch. Only the result code and message are returned.
        /// </summary>
        public ResponseStaff AssignUnassignedBranchToStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // As in StaffBranchAssignment, objResponse is set on both paths, so a non-null
            // response is always returned.
            ResponseStaff objResponse = null;
            try
            {
                string Data1 = string.Empty;
                Hashtable ht = new Hashtable();
                // A new executor and connection string lookup happen per call, with the same
                // web-request requirement as the other methods.
                CommandExecutor cmex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "StaffClassSubjectAssignment" };
                // The payload for @AssignStaffBranch holds one row per staff-to-branch pair.
                DataTable dt = new DataTable();
                // Column order here is StaffId then BranchId, the reverse of
                // StaffBranchAssignment. Each must match its own SQL table type, since rows are
                // bound by position.
                dt.Columns.Add("StaffId");
                // Both columns default to the string type, so ids are sent as text and converted
                // to the table type's columns.
                dt.Columns.Add("BranchId");
                SpParameters param;

                // A null AssignStaffBranch list throws and is reported as code "0". An empty list
                // sends an empty table to the procedure.
                foreach (BusinessLayer.VALRIVEX.BO.AssignStaffBranch _objsubject in objStaff.AssignStaffBranch)
                {
                    // Values go in StaffId, then BranchId, matching the column order above.
                    // Duplicate pairs are not filtered here.
                    dt.Rows.Add(_objsubject.StaffId, _objsubject.BranchId);
                }
                param = new SpParameters(RdbmsType.SqlServer);
                // This is the table-valued parameter. Its SQL table type must have StaffId first
                // and BranchId second.
                param.AddSQL("@AssignStaffBranch", SqlDbType.Structured, dt, ParameterDirection.Input);
                // The caller's IP address and InsertedUserID go with the bulk assignment.
                param.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                param.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without filling a DataSet, so only the output
                // parameters report what happened.
                cmex.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AssignUnassignedBranchToStaff]", param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // Success returns only code and message. responseObject is null and RecordCount is
                // left unset.
                objResponse = new ResponseStaff();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStaff();
                // Any exception, including one from a null AssignStaffBranch list, becomes code
                // "0" with RecordCount 0 and the exception message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }

            // A single return serves both paths.
            return objResponse;
        }

        /// <summary>
        /// Returns the current branch assignments for a school and staff category as one JSON
        /// string, wrapped in a one-element list.
        /// </summary>
        public ResponseStaff GetAssignDetailBranchToStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Data1 stays "" unless the result set has rows.
            string Data1 = string.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmex = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // One result set is expected, and it is read as Tables[0].
                string[] tableName = new string[] { "StaffBranchAssignmentList" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                // Same filters as getStaffBranchOrStaffBranchAssignment, passed without null
                // substitution. Only the assignment list comes back here.
                param.Add("@Schoolid", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                param.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // If the procedure returns no result set, the Tables[0] index below throws and the
                // method returns code "0".
                cmex.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAssignDetailBranchToStaff]", ds, tableName, param);

                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                if (ds != null)
                {
                    // Tables[0] is indexed directly. An empty result set leaves dtasstring as "".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The rows become a JSON array of objects keyed by column name, in the
                        // same form as the three-table reader.
                        Data1 = JsonConvert.SerializeObject(ds.Tables[0]).ToString();
                    }
                }

                // The list always holds one Staff object, whose only filled field is dtasstring.
                // Its value is either "" or the JSON array.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff { dtasstring = Data1 });
                // RecordCount is not set, and the code and message come straight from the
                // procedure's outputs.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure responseObject is null instead of a one-element list, so callers must
                // check for null before reading dtasstring.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
