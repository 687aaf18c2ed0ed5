/*
 * Staff operations for a web application, each of which calls one SQL Server stored procedure
 * through CommandExecutor and wraps the outcome in a ResponseStaff. Every method reads its
 * connection string from the "Setting" hashtable in HttpContext.Current.Application, so it must
 * run inside a web request after that setting has been loaded. Inputs come from a Staff business
 * object, and the procedure's @Rcode and @Rmessage output parameters are copied into responseCode
 * and responseMessage. The read methods turn result-set rows into new Staff objects, mostly with
 * dates rewritten as dd-MM-yyyy and some DBNull columns replaced by "" or 0. Any exception becomes
 * responseCode "0" with the exception message and a null responseObject, and no state is kept
 * between calls.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.SuperAdmin.BO;
using dal;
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
        #region Public Methods

        /// <summary>
        /// Saves a staff member's TDS declaration through dbo.SaveDTSDetailsofStaff. It reads no
        /// result set, so on success the response carries only the procedure's code and message,
        /// and responseObject keeps its default value.
        /// </summary>
        public ResponseStaff SaveStaffTDSDetails(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            DataSet DS = new DataSet();
            ResponseStaff objHttpResponse = null;

            try
            {
                Hashtable settings = new Hashtable();
                // If there is no current request, or the application has no "Setting" entry, this
                // lookup throws before any database work. The catch below then turns that into
                // code "0".
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                bool useSp = true;
                CommandExecutor cmd = new CommandExecutor(strConnectionString, useSp);

                string[] tableNames = { "StaffSectionAssignList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                DataTable dt = new DataTable();

                // Parameter names and DbTypes must match the stored procedure's signature. The
                // section values C80, D80, E80 and TTA80 are sent as strings exactly as received.
                objSpParameters.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                objSpParameters.Add("@Designation", DbType.String, objStaff.Designation, ParameterDirection.Input);
                objSpParameters.Add("@C80", DbType.String, objStaff.C80, ParameterDirection.Input);
                objSpParameters.Add("@D80", DbType.String, objStaff.D80, ParameterDirection.Input);
                objSpParameters.Add("@E80", DbType.String, objStaff.E80, ParameterDirection.Input);
                objSpParameters.Add("@TTA80", DbType.String, objStaff.TTA80, ParameterDirection.Input);
                // Both dates must arrive as dd-MM-yyyy text. ParseExact with the invariant culture
                // rejects any other layout, such as slashes or a two-digit year, with a
                // FormatException, and rejects null with an ArgumentNullException. The value is
                // then sent as yyyy-MM-dd text, not as a DbType.Date, so the procedure receives an
                // ISO-ordered string.
                objSpParameters.Add("@DateOfJoining", DbType.String, DateTime.ParseExact(objStaff.DateOfJoining, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                objSpParameters.Add("@Date", DbType.String, DateTime.ParseExact(objStaff.Date, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture).ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // The caller's address comes from CommonMethods.GetIPAddress at save time, not
                // from the Staff object.
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Tentative", DbType.String, objStaff.Tentative, ParameterDirection.Input);
                objSpParameters.Add("@Declaration", DbType.String, objStaff.Declaration, ParameterDirection.Input);
                objSpParameters.Add("@Radiobtn", DbType.Int32, objStaff.Radiobtn, ParameterDirection.Input);
                // Both output parameters have to be registered before execution so that
                // GetOutputParamValue can read them afterwards. The seeded 0 and "" are only
                // initial values.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure as a non-query. Any rows it might select are not read here.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "dbo.SaveDTSDetailsofStaff", objSpParameters);

                // Convert.ToString turns a null or DBNull output into "" rather than throwing, so
                // an unset code reaches the caller as an empty string.
                String responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objHttpResponse = new ResponseStaff();
                objHttpResponse.responseCode = responseCode;
                objHttpResponse.responseMessage = responseMessage;
            }
            catch (Exception ex)
            {
                // Parse errors, connection failures and procedure errors all end here. Callers see
                // "0" and the exception text, which cannot be told apart from a procedure that
                // itself returns 0.
                objHttpResponse = new ResponseStaff();
                objHttpResponse.responseCode = "0";
                objHttpResponse.responseMessage = ex.Message;
                objHttpResponse.responseObject = null;
                return objHttpResponse;
            }
            return objHttpResponse;
        }

        /// <summary>
        /// Loads a staff member's saved TDS details together with the branch header data (logo,
        /// name, address, contact, affiliation) for the given StaffId and BranchId. Each row
        /// becomes one Staff object.
        /// </summary>
        public ResponseStaff GetStaffDetailWithBranchDetail(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            try
            {
                Hashtable settings = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                bool useSp = true;
                CommandExecutor cmd = new CommandExecutor(strConnectionString, useSp);

                DataSet DS = new DataSet();
                string[] tableNames = { "StaffMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills DS from dbo.GetStaffTDSDetailsWithBranchDetails. Only the first result set
                // is read below, even though output codes are always collected.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStaffTDSDetailsWithBranchDetails", DS, tableNames, objSpParameters);
                String responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // When the procedure returns no result set, the list stays empty and the call
                // still succeeds with the procedure's code and message.
                if (DS != null && DS.Tables.Count > 0)
                {
                    foreach (DataRow dr in DS.Tables[0].Rows)
                    {
                        // Columns read through Convert.ToString tolerate DBNull and yield "".
                        // TDSID, StaffId, OldNewValue and DateOfJoining do not: a DBNull there
                        // throws InvalidCastException, and the whole call returns code "0". Date,
                        // BranchLogo and MobileNo1 are guarded explicitly. OldNewValue fills
                        // Radiobtn, the same field SaveStaffTDSDetails sends as @Radiobtn.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            TDSID = Convert.ToInt32(dr["TDSID"]),
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Designation = Convert.ToString(dr["Designation"]),
                            DateOfJoining = Convert.ToDateTime(dr["DateOfJoining"]).ToString("dd-MM-yyyy"),
                            C80 = Convert.ToString(dr["C80"]),
                            D80 = Convert.ToString(dr["D80"]),
                            E80 = Convert.ToString(dr["E80"]),
                            TTA80 = Convert.ToString(dr["TTA80"]),
                            Tentative = Convert.ToString(dr["Tentative"]),
                            Declaration = Convert.ToString(dr["Declaration"]),
                            Date = dr["Date"]==DBNull.Value ||dr["Date"]==null? "": Convert.ToDateTime(dr["Date"]).ToString("dd-MM-yyyy"),
                            BranchLogo = Convert.ToString((dr["BranchLogo"] is System.DBNull) ? "" : dr["BranchLogo"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            MobileNo1 = Convert.ToString((dr["MobileNo1"] is System.DBNull) ? "" : dr["MobileNo1"]),
                            EmailId = Convert.ToString(dr["EmailId"]),
                            AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            Radiobtn = Convert.ToInt32(dr["OldNewValue"]),
                        });
                    }
                }
                // The list may be empty but is never null on this path, so callers can tell a
                // successful empty read from the catch path, whose responseObject is null.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                // A result set that lacks any referenced column makes the row indexer throw an
                // ArgumentException, which is reported here like any other failure.
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// GETs the staff For TDS.
        /// </summary>
        /// <param name="objStaff">The object staff.</param>
        /// <returns></returns>
        public ResponseStaff GetStaffForTDS(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Reads name, joining date and designation for one StaffId from SP_GetStaffForTDS.
            try
            {
                Hashtable settings = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                bool useSp = true;
                CommandExecutor cmd = new CommandExecutor(strConnectionString, useSp);

                DataSet DS = new DataSet();
                string[] tableNames = { "StaffMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name carries no schema prefix here, unlike the two methods above,
                // so it resolves under the connection's default schema.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStaffForTDS", DS, tableNames, objSpParameters);
                String responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // Rows are read only when exactly one result set comes back. If the procedure
                // returns two or more, the list is returned empty, while the code and message
                // still come through.
                if (DS != null && DS.Tables.Count == 1)
                {
                    foreach (DataRow dr in DS.Tables[0].Rows)
                    {
                        // JoiningDate is converted without a DBNull check, so a staff row with no
                        // joining date makes the whole call fail with code "0".
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffName = Convert.ToString(dr["StaffName"]),
                            JoiningDate = Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy"),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                        });
                    }
                }
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };
            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Gets the staff list.
        /// </summary>
        /// <param name="objStaff"></param>
        /// <returns></returns>
      
        public ResponseStaff GetStaffdeleteList1(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Returns staff rows from SP_GETDelStaffList, each joined in memory with its branches
            // and app access types. The filters are Action, StaffId, IsActive1, SchoolId, BranchId
            // and StaffCode. The procedure is expected to return three result sets in the order
            // given by tableNames: staff, staff–branch links and access types.
            try
            {
                Hashtable settings = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                bool useSp = true;
                CommandExecutor cmd = new CommandExecutor(strConnectionString, useSp);

                DataSet DS = new DataSet();
                string[] tableNames = { "StaffMaster", "Branch", "UserType" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objSpParameters.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // The active filter is sent as a string taken from IsActive1. The IsActive field
                // the rows are mapped into is an int.
                objSpParameters.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // A null StaffCode is sent as "" so the parameter always has a value.
                objSpParameters.Add("@StaffCode", DbType.String, objStaff.StaffCode == null ? "" : objStaff.StaffCode, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStaffList", DS, tableNames, objSpParameters);
                String responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                // This guard checks only for at least one table, but the loop also reads Tables[1]
                // and Tables[2]. Whenever the first set has rows, the procedure must therefore
                // return all three sets, or the indexer throws and the call returns code "0".
                if (DS != null && DS.Tables.Count > 0)
                {

                    foreach (DataRow dr in DS.Tables[0].Rows)
                    {
                        // These accumulators are reset for each staff row so that values from one
                        // staff member do not carry into the next.
                        string brNames = "";
                        string schName = "";
                        string userAccTypes = "";
                        int schId = 0;

                        List<BranchMaster> objBr = new List<BranchMaster>();
                        // Every branch row is scanned for every staff row, matched by StaffId
                        // against StaffMasterId. The work grows as staff count times branch-row
                        // count.
                        foreach (DataRow drBr in DS.Tables[1].Rows)
                        {
                            if (Convert.ToInt32(drBr["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                objBr.Add(new BranchMaster
                                {
                                    BranchId = Convert.ToInt32(drBr["BranchId"]),
                                    BranchName = Convert.ToString(drBr["BranchName"]),
                                    SchoolId = Convert.ToInt32(drBr["SchoolId"]),
                                    SchoolName = Convert.ToString(drBr["SchoolName"]),
                                    StaffId = Convert.ToInt32(drBr["StaffId"]),
                                });
                                // Branch names are joined with an HTML line break for display, for
                                // example "North<BR>South<BR>" before trimming.
                                brNames += Convert.ToString(drBr["BranchName"]) + "<BR>";
                                // School name and id are overwritten on each match, so a staff
                                // member linked to branches of several schools keeps the values of
                                // the last matching row.
                                schName = Convert.ToString(drBr["SchoolName"]);
                                schId = Convert.ToInt32(drBr["SchoolId"]);
                            }
                        }
                        if (brNames.Length > 0)
                        {
                            // Removes the trailing four-character "<BR>", turning
                            // "North<BR>South<BR>" into "North<BR>South". A staff member with no
                            // matching branch keeps "".
                            brNames = brNames.Substring(0, brNames.Length - 4);
                        }
                        List<AppAccessTypeList> objAAT = new List<AppAccessTypeList>();
                        foreach (DataRow drAAT in DS.Tables[2].Rows)
                        {
                            if (Convert.ToInt32(drAAT["StaffMasterId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                            {
                                // BrId is filled from the row's StaffMasterId column, and
                                // AppAccess from its UserType column.
                                objAAT.Add(new AppAccessTypeList
                                {
                                    AppAccessTypeId = Convert.ToInt32(drAAT["AppAccessTypeId"]),
                                    AppAccess = Convert.ToString(drAAT["UserType"]),
                                    BrId = Convert.ToInt32(drAAT["StaffMasterId"]),
                                    AppAccessId = Convert.ToInt32(drAAT["AppAccessID"]),

                                });
                                // Each user type is prefixed with a comma, so two types A and B
                                // build ",A,B".
                                userAccTypes += "," + Convert.ToString(drAAT["UserType"]);
                            }
                        }
                        if (userAccTypes.Length > 0)
                        {
                            // Substring(1, Length - 1) drops only the leading comma, so ",A,B"
                            // becomes "A,B".
                            userAccTypes = userAccTypes.Substring(1, userAccTypes.Length - 1);
                        }

                        // Most optional columns fall back to "" or 0 on DBNull. IsActive,
                        // HaveAppacces, StaffCategoryId, DesignationId and JoiningDate are
                        // converted unguarded and throw on DBNull. ConfirmationDate, DOB and
                        // RelieveDate become "" when DBNull and dd-MM-yyyy text otherwise.
                        // StaffType maps both DBNull and "" to "0". The branch and access lists
                        // built above are attached along with their display strings.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            StaffCode = Convert.ToString(dr["StaffCode"]),
                            JoiningDate = Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy"),
                            ConfirmationDate = dr["confirmationdate"] == DBNull.Value || dr["confirmationdate"] == null ? "" : Convert.ToDateTime(dr["confirmationdate"]).ToString("dd-MM-yyyy"),
                            ImagePath = Convert.ToString((dr["ImagePath"] is System.DBNull) ? "" : dr["ImagePath"]),
                            AadharPath = Convert.ToString((dr["AAdharPath"] is System.DBNull) ? "" : dr["AAdharPath"]),
                            OtherDocPath = Convert.ToString((dr["OtherDocPath"] is System.DBNull) ? "" : dr["OtherDocPath"]),
                            PanPath = Convert.ToString((dr["PanPath"] is System.DBNull) ? "" : dr["PanPath"]),
                            AadharNoId = Convert.ToInt32((dr["AadharId"] is System.DBNull) ? 0 : dr["AadharId"]),
                            PanNoId = Convert.ToInt32((dr["PanId"] is System.DBNull) ? 0 : dr["PanId"]),
                            OtherDocumentId = Convert.ToInt32((dr["OtherDocId"] is System.DBNull) ? 0 : dr["OtherDocId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            MobileNo1 = Convert.ToString((dr["MobileNo1"] is System.DBNull) ? "" : dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString((dr["MobileNo2"] is System.DBNull) ? "" : dr["MobileNo2"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            AadharNo = Convert.ToString(dr["AadharNo"]),
                            PanNo = Convert.ToString(dr["PanNo"]),
                            OtherDocumentName = Convert.ToString(dr["OtherDocument"]),
                            GenderId = Convert.ToInt32((dr["GenderId"] is System.DBNull) ? 0 : dr["GenderId"]),
                            Gender = Convert.ToString((dr["Gender"] is System.DBNull) ? "" : dr["Gender"]),
                            CountryId = Convert.ToInt32((dr["CountryMasterId"] is System.DBNull) ? 0 : dr["CountryMasterId"]),
                            Country = Convert.ToString((dr["CountryName"] is System.DBNull) ? "" : dr["CountryName"]),
                            StateId = Convert.ToInt32((dr["StateMasterId"] is System.DBNull) ? 0 : dr["StateMasterId"]),
                            State = Convert.ToString((dr["StateName"] is System.DBNull) ? "" : dr["StateName"]),
                            CityId = Convert.ToInt32((dr["CityId"] is System.DBNull) ? 0 : dr["CityId"]),
                            City = Convert.ToString((dr["CityName"] is System.DBNull) ? "" : dr["CityName"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                            StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                            StaffCategory = Convert.ToString(dr["StaffCategory"]),
                            DesignationId = Convert.ToInt32(dr["DesignationId"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            DOB = dr["DOB"]==DBNull.Value || dr["DOB"]==null? "": Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            RelieveDate = dr["RelieveDate"]== DBNull.Value ||dr["RelieveDate"]==null?"": Convert.ToDateTime(dr["RelieveDate"]).ToString("dd-MM-yyyy"),
                            BankDetail = Convert.ToString(dr["BankDetail"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            HusbandName = Convert.ToString(dr["HusbandName"]),
                            FamilyId = Convert.ToString(dr["FamilyId"]),
                            Qualification = Convert.ToString(dr["Qualification"]),
                            EmailId = Convert.ToString(dr["EmailId"]),
                            OtherDetails = Convert.ToString(dr["OtherDetails"]),
                            StaffType = dr["StaffType"] == DBNull.Value || Convert.ToString(dr["StaffType"]) == "" ? "0" : Convert.ToString(dr["StaffType"]),
                            BranchMasterList = objBr,
                            BranchNames = brNames,
                            AppAccessTypeList = objAAT,
                            UserTypes = userAccTypes,
                            SchoolName = schName,
                            SchoolId = schId,
                            BloodGroup= Convert.ToString(dr["BloodGroup"]),
                            EmpId=Convert.ToString(dr["EmpId"]),

                        });
                    }
                }
                // The list may be empty but is not null here. The catch path returns null instead.
                return new ResponseStaff { responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Gets the staff by branch session staff typecategory.
        /// </summary>
        /// <param name="objStaff">The object staff.</param>
        /// <returns></returns>

        public ResponseStaff GetStaffByBranchSessionStaffTypeandCategory(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Lists staff of one branch filtered by staff type, category id and active flag. Each
            // row becomes a lightweight Staff object, and the response also carries a RecordCount.
            try
            {
                Hashtable settings = new Hashtable();
                string strConnectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                bool useSp = true;
                CommandExecutor cmd = new CommandExecutor(strConnectionString, useSp);

                DataSet DS = new DataSet();
                string[] tableNames = { "StaffMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@StaffType", DbType.String, objStaff.StaffType, ParameterDirection.Input);
                // The category filter is bound to @categoryId with a lowercase c, fed from
                // StaffCategoryId.
                objSpParameters.Add("@categoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // Unlike GetStaffdeleteList1, the active filter here is the integer IsActive, sent
                // as Int32.
                objSpParameters.Add("@IsActive", DbType.Int32, objStaff.IsActive, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffByBranchSessionStaffTypeandCategory", DS, tableNames, objSpParameters);
                String responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();
                if (DS != null && DS.Tables.Count > 0)
                {

                    foreach (DataRow dr in DS.Tables[0].Rows)
                    {

                        // Every field goes through Convert.ToString, so DBNull values become ""
                        // and nothing throws except an unconvertible StaffMasterId or BranchId.
                        // DOB is not reformatted. If the column holds a date, its text follows the
                        // current culture rather than the dd-MM-yyyy used elsewhere.
                        objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                        {
                            StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            StaffType = Convert.ToString(dr["StaffType"]),
                            DesignationName = Convert.ToString(dr["DesignationName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            DOB = Convert.ToString(dr["DOB"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),

                        });
                    }
                }
                // RecordCount reads Tables[0] outside the guard above, so a call that yields no
                // result set throws here and comes back as code "0" with no count. When a table
                // exists, RecordCount equals the number of Staff objects in the list.
                return new ResponseStaff { RecordCount =DS.Tables[0].Rows.Count, responseCode = responseCode, responseMessage = responseMessage, responseObject = objStaffList };

            }
            catch (Exception ex)
            {
                StackTrace objStackTrace = new StackTrace();
                return new ResponseStaff { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion


    }
}
