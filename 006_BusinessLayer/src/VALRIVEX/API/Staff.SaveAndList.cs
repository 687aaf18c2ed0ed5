/*
 * Reads and writes staff records in SQL Server through stored procedures, using CommandExecutor
 * and SpParameters, and wraps each result in a ResponseStaff carrying the procedure's Rcode and
 * Rmessage outputs. The listing method asks for three result sets and joins the branch and
 * user-type rows to each staff row by id, building nested lists and flattened display strings. The
 * two save methods pack branch and app-access lists into table-valued parameters, turn dd-MM-yyyy
 * dates into yyyy-MM-dd text, run the procedure and hand back the id it writes out. Every public
 * method reads the connection string from the "Setting" hashtable in HttpContext application
 * state, so it needs a live web request. Any exception is caught and returned as responseCode "0"
 * with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Net;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Staff : Common
    {
        /// <summary>
        /// Backing field for the shared instance; it is static, so every caller of _getInstance
        /// gets the same object for the life of the application domain.
        /// </summary>
        private static BusinessLayer.VALRIVEX.API.Staff staff;
        public static BusinessLayer.VALRIVEX.API.Staff _getInstance
        {
            get
            {
                // Created lazily on the first read; later reads return the stored object and never
                // build another.
                if (staff == null)
                {
                    staff = new BusinessLayer.VALRIVEX.API.Staff();
                }

                return staff;
            }
        }

        /// <summary>
        /// Turns user date text in inputFormat into yyyy-MM-dd text for SQL, e.g. "05-03-2024"
        /// gives "2024-03-05"; blank input or text that fails the exact parse, such as
        /// "31-02-2024", gives DBNull.Value so the column is stored as NULL.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            // TryParseExact with the invariant culture means separators and digit order must match
            // inputFormat exactly, and a failed parse falls through to DBNull.Value instead of
            // throwing.
            if (DateTime.TryParseExact(dateStr, inputFormat, System.Globalization.CultureInfo.InvariantCulture,
                                       System.Globalization.DateTimeStyles.None, out DateTime dt))
                return dt.ToString("yyyy-MM-dd");

            return DBNull.Value;
        }

        /// <summary>
        /// Whitespace-only text counts as missing and becomes DBNull.Value; any other text is
        /// returned untouched, not trimmed.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Returns the boxed int, substituting defaultValue (0 unless given) when the nullable is
        /// null.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Lets callers read optional columns without checking the schema first: a column absent
        /// from the row's table or holding DBNull both yield an empty string.
        /// </summary>
        public static string GetString(DataRow dr,string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return string.Empty;
            }
            else
            {
                return Convert.ToString(dr[columnName]);
            }
        }

        /// <summary>
        /// Same rule as GetString with 0 as the fallback; a value present but not convertible to
        /// Int32 still makes Convert.ToInt32 throw.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || dr[columnName] == DBNull.Value)
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(dr[columnName]);
            }
        }

        List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList { get; set; }
              
        List<BusinessLayer.VALRIVEX.BO.StaffListNew> objList { get; set; }

        List<BusinessLayer.VALRIVEX.BO.StaffAttendanceRecord> objStaffAttendanceRecord { get; set; }

        // Staff list
        public ResponseStaff GetDeleteStaffList(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // One try covers the connection, the procedure call and every row conversion, so a
            // cast failure on any column ends the whole listing with responseCode "0".
            try
            {
                Hashtable hashTable = new Hashtable();

                // The connection string comes from the application-wide "Setting" hashtable; with
                // no current HttpContext this line throws and the catch below reports it.
                CommandExecutor cmdexe = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();

                // Names are given to the result sets in order, so the procedure must return staff
                // rows first, branch rows second and user-type rows third; the loops below index
                // the tables by position 0, 1 and 2.
                string[] tablename = { "StaffMaster", "Branch", "UserType" };

                SpParameters objSqlParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is passed straight to SP_GETDelStaffList and decides inside the procedure
                // which operation runs for the given StaffId.
                objSqlParameters.Add("@Action", DbType.String, objStaff.Action, ParameterDirection.Input);
                objSqlParameters.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.Input);
                // IsActive1, not IsActive, is what the procedure receives as the active filter,
                // and it is sent as text.
                objSqlParameters.Add("@IsActive", DbType.String, objStaff.IsActive1, ParameterDirection.Input);
                objSqlParameters.Add("@SchoolId", DbType.Int32, objStaff.SchoolId, ParameterDirection.Input);
                objSqlParameters.Add("@BranchId", DbType.Int32, objStaff.BranchId, ParameterDirection.Input);
                // A null StaffCode is replaced by an empty string so the parameter always carries
                // a value.
                objSqlParameters.Add("@StaffCode", DbType.String, (objStaff.StaffCode == null ? "" : objStaff.StaffCode), ParameterDirection.Input);
                // Rcode and Rmessage are output parameters the procedure fills; they are read back
                // only after execution.
                objSqlParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSqlParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdexe.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStaffList", ds, tablename, objSqlParameters);

                // Output values are available once the call returns; Rcode is a small integer
                // turned into text, e.g. 1 becomes "1".
                string Rcode = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rmessage"));

                // This local list shadows the objStaffList property of the same name, so the rows
                // built here reach the caller only through the returned ResponseStaff.
                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();

                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Each row of the first table becomes one Staff; for every staff row the
                        // branch and user-type tables are scanned in full, so the work grows with
                        // staff count times related rows.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            string BranchNames = "";
                            string UserTypes = "";
                            string SchoolName = "";
                            int SchoolId = 0; 

                            List<BranchMaster> myList = new List<BranchMaster>();

                            // Branch rows are linked to the staff row by comparing the branch
                            // table's StaffId with the staff table's StaffMasterId.
                            foreach (DataRow dr1 in ds.Tables[1].Rows)
                            {
                                if (Convert.ToInt32(dr1["StaffId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    myList.Add(new BranchMaster
                                    {
                                        BranchId = Convert.ToInt32(dr1["BranchId"]),
                                        BranchName = Convert.ToString(dr1["BranchName"]),
                                        SchoolId = Convert.ToInt32(dr1["SchoolId"]),
                                        SchoolName = Convert.ToString(dr1["SchoolName"]),
                                        StaffId = Convert.ToInt32(dr1["StaffId"])
                                    });

                                    // Each matched branch name gets "<BR>" appended so the names
                                    // show on separate lines when rendered as HTML; the trailing
                                    // marker is cut off after the loop.
                                    BranchNames = BranchNames + Convert.ToString(dr1["BranchName"]) + "<BR>";
                                    // SchoolName and SchoolId are overwritten on every match, so
                                    // when a staff member has branches in several schools the last
                                    // matching row decides both.
                                    SchoolName = Convert.ToString(dr1["SchoolName"]);
                                    SchoolId = Convert.ToInt32(dr1["SchoolId"]);
                                }
                            }
                            // Guards the trim: with no matching branch the string stays empty and
                            // Substring would fail on a negative length.
                            if(BranchNames.Length > 0)
                            {
                                // Drops the last four characters, the final "<BR>", e.g.
                                // "North<BR>South<BR>" becomes "North<BR>South".
                                BranchNames = BranchNames.Substring(0, BranchNames.Length - 4);
                            }
                            

                            List<AppAccessTypeList> myUserList = new List<AppAccessTypeList>();

                            foreach (DataRow dr2 in ds.Tables[2].Rows)
                            {
                                // User-type rows are linked on StaffMasterId in both tables.
                                if (Convert.ToInt32(dr2["StaffMasterId"]) == Convert.ToInt32(dr["StaffMasterId"]))
                                {
                                    myUserList.Add(new AppAccessTypeList
                                    {
                                        AppAccessTypeId = Convert.ToInt32(dr2["AppAccessTypeId"]),
                                        AppAccess = Convert.ToString(dr2["UserType"]),
                                        BrId = Convert.ToInt32(dr2["StaffMasterId"]),
                                        AppAccessId = Convert.ToInt32(dr2["AppAccessID"])
                                    });

                                    // A comma is written before every name, which leaves one extra
                                    // leading comma for the trim below.
                                    UserTypes = UserTypes + "," + Convert.ToString(dr2["UserType"]);
                                }
                            }
                            if (UserTypes.Length > 0)
                            {
                                // Skips the first character to remove that leading comma, e.g.
                                // ",Admin,Teacher" becomes "Admin,Teacher".
                                UserTypes = UserTypes.Substring(1,  UserTypes.Length- 1);
                            }

                            // Columns guarded with an is DBNull check fall back to "" or 0;
                            // columns such as JoiningDate, IsActive, HaveAppacces, StaffCategoryId
                            // and DesignationId are converted directly, so a NULL in any of them
                            // throws and the catch path is taken. Dates are written as dd-MM-yyyy,
                            // the same format the save methods parse.
                            objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                            {
                                StaffId = Convert.ToInt32(dr["StaffMasterId"]), 
                                StaffName = Convert.ToString(dr["StaffName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                JoiningDate = Convert.ToDateTime(dr["JoiningDate"]).ToString("dd-MM-yyyy"),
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
                                DOB = (dr["DOB"] == DBNull.Value || dr["DOB"] == null)
                                        ? ""
                                        : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                                BankDetail = Convert.ToString(dr["BankDetail"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                FamilyId = Convert.ToString(dr["FamilyId"]),
                                Qualification = Convert.ToString(dr["Qualification"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                OtherDetails = Convert.ToString(dr["OtherDetails"]),
                                StaffType = (dr["StaffType"] == DBNull.Value || dr["StaffType"] == (object)"") ? "0" : Convert.ToString(dr["StaffType"]),
                                BranchMasterList = myList,
                                BranchNames = BranchNames,
                                AppAccessTypeList = myUserList,
                                UserTypes = UserTypes,
                                SchoolName = SchoolName,
                                SchoolId = SchoolId,
                                AssigndClass = Convert.ToString(dr["AssigndClass"]),
                                AssigndSection = Convert.ToString(dr["AssigndSection"]),
                                AppAccessType = Convert.ToString(dr["AppAccessType"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"])
                            });
                        }
                    }
                }

                // The procedure's Rcode and Rmessage are passed through as they are, together with
                // the list, which is empty when the first table had no rows.
                return new ResponseStaff {
                    responseCode = Rcode, responseMessage = Rmessage, responseObject = objStaffList
                };
            }
            catch (Exception ex)
            {
                var st = new System.Diagnostics.StackTrace();
                // On any exception the caller gets responseCode "0", the exception text as the
                // message and a null responseObject.
                return new ResponseStaff
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        // Staff Add/Update
        public ResponseStaff SaveUpdateStaff(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Set in both the success and the catch path; it is the only value returned.
            ResponseStaff objResponseStaff = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdexe = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tablename = { "StaffMaster" };

                // Single-column table holding one BranchId per entry of BranchMasterList, sent to
                // the procedure as a table-valued parameter; a null BranchMasterList throws here
                // and ends in the catch path.
                DataTable dtBranchList = new DataTable();
                dtBranchList.Columns.Add("BranchId");
                foreach (var dr in objStaff.BranchMasterList)
                {
                    dtBranchList.Rows.Add(dr.BranchId);
                }

                // Rows.Add fills columns by position, so the values must keep the order BrId,
                // AppAccessType, StaffCode, SchoolCode to match these columns.
                DataTable dtBranchLoginList = new DataTable();
                dtBranchLoginList.Columns.Add("BrId");
                dtBranchLoginList.Columns.Add("AppAccessType");
                dtBranchLoginList.Columns.Add("StaffCode");
                dtBranchLoginList.Columns.Add("SchoolCode");
                // With an empty LoginTypeList the table is still sent, just with no rows; a null
                // list throws on Count and goes to the catch path.
                if (objStaff.LoginTypeList.Count != 0)
                {
                    foreach (var itemy in objStaff.LoginTypeList)
                    {
                        dtBranchLoginList.Rows.Add(itemy.BrId, itemy.AppAccessType,itemy.StaffCode,itemy.SchoolCode);
                    }
                }

                SpParameters objSqlParameters = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured is used for the two DataTables because they go
                // in as table-valued parameters rather than scalar values.
                objSqlParameters.AddSQL("@BranchList", SqlDbType.Structured, dtBranchList, ParameterDirection.Input);
                objSqlParameters.AddSQL("@AppAccessList", SqlDbType.Structured, dtBranchLoginList, ParameterDirection.Input);
                // StaffId is InputOutput: the caller's id goes in and the procedure writes back
                // the id of the row it inserted or updated, read after execution.
                objSqlParameters.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.InputOutput);
                objSqlParameters.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                objSqlParameters.Add("@StaffCode", DbType.String, objStaff.StaffCode, ParameterDirection.Input);
                objSqlParameters.Add("@GenderId", DbType.Int32, objStaff.GenderId, ParameterDirection.Input);
                objSqlParameters.Add("@CityId", DbType.Int32, objStaff.CityId, ParameterDirection.Input);
                objSqlParameters.Add("@MobileNo1", DbType.String, objStaff.MobileNo1, ParameterDirection.Input);
                objSqlParameters.Add("@MobileNo2", DbType.String, objStaff.MobileNo2, ParameterDirection.Input);
                objSqlParameters.Add("@AddressLine1", DbType.String, objStaff.AddressLine1, ParameterDirection.Input);
                objSqlParameters.Add("@AddressLine2", DbType.String, objStaff.AddressLine2, ParameterDirection.Input);
                objSqlParameters.Add("@ProfilePic", DbType.String, objStaff.ProfilePic, ParameterDirection.Input);
                objSqlParameters.Add("@AadharNo", DbType.String, objStaff.AadharNo, ParameterDirection.Input);
                objSqlParameters.Add("@PanNo", DbType.String, objStaff.PanNo, ParameterDirection.Input);
                // The three document ids are sent with DbType.String even though they are integers
                // on the Staff object.
                objSqlParameters.Add("@AadharId", DbType.String, objStaff.AadharNoId, ParameterDirection.Input);
                objSqlParameters.Add("@PanId", DbType.String, objStaff.PanNoId, ParameterDirection.Input);
                objSqlParameters.Add("@OtherId", DbType.String, objStaff.OtherDocumentId, ParameterDirection.Input);
                objSqlParameters.Add("@AadharPath", DbType.String, objStaff.AadharPath, ParameterDirection.Input);
                objSqlParameters.Add("@PanPath", DbType.String, objStaff.PanPath, ParameterDirection.Input);
                objSqlParameters.Add("@OtherDocPath", DbType.String, objStaff.OtherDocPath, ParameterDirection.Input);
                objSqlParameters.Add("@OtherDocumentName", DbType.String, objStaff.OtherDocumentName, ParameterDirection.Input);
                
                // A non-empty ConfirmationDate must be exactly dd-MM-yyyy; "05-03-2024" is sent as
                // "2024-03-05", an empty one as NULL, and any other shape makes ParseExact throw
                // before the procedure runs, so nothing is saved.
                if (!string.IsNullOrEmpty(objStaff.ConfirmationDate))
                {
                    DateTime convertDate = DateTime.ParseExact(objStaff.ConfirmationDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSqlParameters.Add("@ConfirmationDate", DbType.String, convertDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSqlParameters.Add("@ConfirmationDate", DbType.String, DBNull.Value, ParameterDirection.Input);   // NULL in DB
                }

                // JoiningDate follows the same rule: dd-MM-yyyy turned into yyyy-MM-dd text, empty
                // sent as NULL, malformed text aborting the save through the catch.
                if (!string.IsNullOrEmpty(objStaff.JoiningDate))
                {
                    DateTime convertDate = DateTime.ParseExact(objStaff.JoiningDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSqlParameters.Add("@JoiningDate", DbType.String, convertDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSqlParameters.Add("@JoiningDate", DbType.String, DBNull.Value, ParameterDirection.Input);   // NULL in DB
                }

                // DOB uses the same conversion; null and empty both count as missing because of
                // IsNullOrEmpty, but a string of spaces reaches ParseExact and throws.
                if (!string.IsNullOrEmpty(objStaff.DOB))
                {
                    DateTime convertDate = DateTime.ParseExact(objStaff.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSqlParameters.Add("@DOB", DbType.String, convertDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSqlParameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);   // NULL in DB
                }

                objSqlParameters.Add("@BankDetail", DbType.String, objStaff.BankDetail, ParameterDirection.Input);
                objSqlParameters.Add("@EmergencyMobileNo", DbType.String, objStaff.EmergencyMobileNo, ParameterDirection.Input);
                objSqlParameters.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                objSqlParameters.Add("@DesignationId", DbType.Int32, objStaff.DesignationId, ParameterDirection.Input);
                objSqlParameters.Add("@StaffType", DbType.String, objStaff.StaffType, ParameterDirection.Input);

                // InsertedUserID records who made the change and is passed through unchanged.
                objSqlParameters.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);

                objSqlParameters.Add("@FatherName", DbType.String, objStaff.FatherName, ParameterDirection.Input);
                objSqlParameters.Add("@MotherName", DbType.String, objStaff.MotherName, ParameterDirection.Input);
                objSqlParameters.Add("@HusbandName", DbType.String, objStaff.HusbandName, ParameterDirection.Input);
                objSqlParameters.Add("@FamilyId", DbType.String, objStaff.FamilyId, ParameterDirection.Input);
                objSqlParameters.Add("@Qualification", DbType.String, objStaff.Qualification, ParameterDirection.Input);
                objSqlParameters.Add("@EmailId", DbType.String, objStaff.EmailId, ParameterDirection.Input);
                objSqlParameters.Add("@OtherDetails", DbType.String, objStaff.OtherDetails, ParameterDirection.Input);
                objSqlParameters.Add("@BloodGroup", DbType.String, objStaff.BloodGroup, ParameterDirection.Input);

                // The client IP from CommonMethods.GetIPAddress is sent with every save alongside
                // the user id.
                objSqlParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSqlParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSqlParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery returns no result sets; only output parameters are read
                // afterwards, so ds and tablename play no part in this call.
                cmdexe.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStaff", objSqlParameters);

                string Rcode = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rmessage"));
                // The id written back into the InputOutput StaffId parameter is what tells the
                // caller which record was created or changed.
                string StaffId = Convert.ToString(objSqlParameters.GetOutputParamValue("@StaffId"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();

                // The response list holds a single Staff whose only filled field is the saved
                // StaffId.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    StaffId = Convert.ToInt32(StaffId)
                });

                objResponseStaff = new ResponseStaff();
                objResponseStaff.responseCode = Rcode;
                objResponseStaff.responseMessage = Rmessage;
                objResponseStaff.responseObject = objStaffList;
            }
            catch (Exception ex)
            {
                // Any failure, from a bad date string to a database error, is reported as
                // responseCode "0" with the exception message and no object.
                objResponseStaff = new ResponseStaff();
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;

                return objResponseStaff;
            }

            return objResponseStaff;
        }

        // Greeting App - Staff sign up
        public ResponseStaff SaveUpdateStaffForGreetingApp(BusinessLayer.VALRIVEX.BO.Staff objStaff)
        {
            // Same flow as SaveUpdateStaff, but the procedure also receives password, state, terms
            // and referral values and returns an AppAccessID besides the StaffId.
            ResponseStaff objResponseStaff = null;
            try
            {
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdexe = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tablename = { "StaffMaster" };

                DataTable dtBranchList = new DataTable();
                dtBranchList.Columns.Add("BranchId");
                // Branch ids are packed the same way as in SaveUpdateStaff; a null
                // BranchMasterList ends in the catch path.
                foreach (var dr in objStaff.BranchMasterList)
                {
                    dtBranchList.Rows.Add(dr.BranchId);
                }

                // Same four positional columns as the staff save; the value order in Rows.Add must
                // match them.
                DataTable dtBranchLoginList = new DataTable();
                dtBranchLoginList.Columns.Add("BrId");
                dtBranchLoginList.Columns.Add("AppAccessType");
                dtBranchLoginList.Columns.Add("StaffCode");
                dtBranchLoginList.Columns.Add("SchoolCode");
                if (objStaff.LoginTypeList.Count != 0)
                {
                    foreach (var itemy in objStaff.LoginTypeList)
                    {
                        dtBranchLoginList.Rows.Add(itemy.BrId, itemy.AppAccessType, itemy.StaffCode, itemy.SchoolCode);
                    }
                }

                SpParameters objSqlParameters = new SpParameters(RdbmsType.SqlServer);
                objSqlParameters.AddSQL("@BranchList", SqlDbType.Structured, dtBranchList, ParameterDirection.Input);
                objSqlParameters.AddSQL("@AppAccessList", SqlDbType.Structured, dtBranchLoginList, ParameterDirection.Input);
                // StaffId goes in and comes back through the same InputOutput parameter, as in the
                // regular save.
                objSqlParameters.Add("@StaffId", DbType.Int32, objStaff.StaffId, ParameterDirection.InputOutput);
                // Password is handed to the procedure as received, with no change made to it here.
                objSqlParameters.Add("@Password", DbType.String, objStaff.Password, ParameterDirection.Input);
                objSqlParameters.Add("@StaffName", DbType.String, objStaff.StaffName, ParameterDirection.Input);
                objSqlParameters.Add("@StaffCode", DbType.String, objStaff.StaffCode, ParameterDirection.Input);
                objSqlParameters.Add("@GenderId", DbType.Int32, objStaff.GenderId, ParameterDirection.Input);
                objSqlParameters.Add("@CityId", DbType.Int32, objStaff.CityId, ParameterDirection.Input);
                // StateId is sent only by this sign-up path; the regular save passes CityId alone.
                objSqlParameters.Add("@StateId", DbType.Int32, objStaff.StateId, ParameterDirection.Input);
                objSqlParameters.Add("@MobileNo1", DbType.String, objStaff.MobileNo1, ParameterDirection.Input);
                objSqlParameters.Add("@MobileNo2", DbType.String, objStaff.MobileNo2, ParameterDirection.Input);
                objSqlParameters.Add("@AddressLine1", DbType.String, objStaff.AddressLine1, ParameterDirection.Input);
                objSqlParameters.Add("@AddressLine2", DbType.String, objStaff.AddressLine2, ParameterDirection.Input);
                objSqlParameters.Add("@ProfilePic", DbType.String, objStaff.ProfilePic, ParameterDirection.Input);
                objSqlParameters.Add("@AadharNo", DbType.String, objStaff.AadharNo, ParameterDirection.Input);
                // AppAccessID starts at 0 and is InputOutput so the procedure can return the
                // access record it creates; it is read back after execution.
                objSqlParameters.Add("@AppAccessID", DbType.Int32, 0, ParameterDirection.InputOutput);
                // AgreeTermConditions goes to the procedure as an integer flag from the Staff
                // object.
                objSqlParameters.Add("@AgreeTermConditions", DbType.Int32, objStaff.AgreeTermConditions, ParameterDirection.Input);
                objSqlParameters.Add("@PanNo", DbType.String, objStaff.PanNo, ParameterDirection.Input);
                objSqlParameters.Add("@AadharId", DbType.String, objStaff.AadharNoId, ParameterDirection.Input);
                objSqlParameters.Add("@PanId", DbType.String, objStaff.PanNoId, ParameterDirection.Input);
                objSqlParameters.Add("@OtherId", DbType.String, objStaff.OtherDocumentId, ParameterDirection.Input);
                objSqlParameters.Add("@AadharPath", DbType.String, objStaff.AadharPath, ParameterDirection.Input);
                objSqlParameters.Add("@PanPath", DbType.String, objStaff.PanPath, ParameterDirection.Input);
                objSqlParameters.Add("@OtherDocPath", DbType.String, objStaff.OtherDocPath, ParameterDirection.Input);
                objSqlParameters.Add("@OtherDocumentName", DbType.String, objStaff.OtherDocumentName, ParameterDirection.Input);

                // Same date rule as the regular save: exact dd-MM-yyyy text becomes yyyy-MM-dd,
                // empty becomes NULL and anything else throws before the call.
                if (!string.IsNullOrEmpty(objStaff.ConfirmationDate))
                {
                    DateTime convertDate = DateTime.ParseExact(objStaff.ConfirmationDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSqlParameters.Add("@ConfirmationDate", DbType.String, convertDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSqlParameters.Add("@ConfirmationDate", DbType.String, DBNull.Value, ParameterDirection.Input);   // NULL in DB
                }

                if (!string.IsNullOrEmpty(objStaff.JoiningDate))
                {
                    DateTime convertDate = DateTime.ParseExact(objStaff.JoiningDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSqlParameters.Add("@JoiningDate", DbType.String, convertDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSqlParameters.Add("@JoiningDate", DbType.String, DBNull.Value, ParameterDirection.Input);   // NULL in DB
                }

                if (!string.IsNullOrEmpty(objStaff.DOB))
                {
                    DateTime convertDate = DateTime.ParseExact(objStaff.DOB, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objSqlParameters.Add("@DOB", DbType.String, convertDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSqlParameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);   // NULL in DB
                }

                objSqlParameters.Add("@BankDetail", DbType.String, objStaff.BankDetail, ParameterDirection.Input);
                objSqlParameters.Add("@EmergencyMobileNo", DbType.String, objStaff.EmergencyMobileNo, ParameterDirection.Input);
                objSqlParameters.Add("@StaffCategoryId", DbType.Int32, objStaff.StaffCategoryId, ParameterDirection.Input);
                objSqlParameters.Add("@DesignationId", DbType.Int32, objStaff.DesignationId, ParameterDirection.Input);
                objSqlParameters.Add("@StaffType", DbType.String, objStaff.StaffType, ParameterDirection.Input);

                objSqlParameters.Add("@InsertedUserID", DbType.Int32, objStaff.InsertedUserID, ParameterDirection.Input);

                objSqlParameters.Add("@FatherName", DbType.String, objStaff.FatherName, ParameterDirection.Input);
                objSqlParameters.Add("@MotherName", DbType.String, objStaff.MotherName, ParameterDirection.Input);
                objSqlParameters.Add("@HusbandName", DbType.String, objStaff.HusbandName, ParameterDirection.Input);
                objSqlParameters.Add("@FamilyId", DbType.String, objStaff.FamilyId, ParameterDirection.Input);
                objSqlParameters.Add("@Qualification", DbType.String, objStaff.Qualification, ParameterDirection.Input);
                objSqlParameters.Add("@EmailId", DbType.String, objStaff.EmailId, ParameterDirection.Input);
                objSqlParameters.Add("@OtherDetails", DbType.String, objStaff.OtherDetails, ParameterDirection.Input);
                objSqlParameters.Add("@BloodGroup", DbType.String, objStaff.BloodGroup, ParameterDirection.Input);

                objSqlParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // RefferCode is passed through under that parameter name for the procedure to
                // handle.
                objSqlParameters.Add("@RefferCode", DbType.String, objStaff.RefferCode, ParameterDirection.Input);

                objSqlParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSqlParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Runs the sign-up procedure, which takes the extra parameters above, instead of
                // SP_AddUpdateStaff.
                cmdexe.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStaffForGreetingApp", objSqlParameters);

                string Rcode = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSqlParameters.GetOutputParamValue("@Rmessage"));
                string StaffId = Convert.ToString(objSqlParameters.GetOutputParamValue("@StaffId"));
                // Convert.ToInt32 on the output value means a missing or non-numeric AppAccessID
                // throws here and the catch path replaces the whole response.
                int AppAccessID = Convert.ToInt32(objSqlParameters.GetOutputParamValue("@AppAccessID"));

                List<BusinessLayer.VALRIVEX.BO.Staff> objStaffList = new List<BusinessLayer.VALRIVEX.BO.Staff>();

                // The returned Staff carries only the two ids the procedure wrote back: StaffId
                // and AppAccessID.
                objStaffList.Add(new BusinessLayer.VALRIVEX.BO.Staff
                {
                    StaffId = Convert.ToInt32(StaffId),
                    AppAccessID = Convert.ToInt32(AppAccessID)
                });

                objResponseStaff = new ResponseStaff();
                objResponseStaff.responseCode = Rcode;
                objResponseStaff.responseMessage = Rmessage;
                objResponseStaff.responseObject = objStaffList;
            }
            catch (Exception ex)
            {
                // Failures are reported the same way as in the other methods: code "0", the
                // exception message and a null object.
                objResponseStaff = new ResponseStaff();
                objResponseStaff.responseCode = "0";
                objResponseStaff.responseMessage = ex.Message;
                objResponseStaff.responseObject = null;

                return objResponseStaff;
            }

            return objResponseStaff;
        }

    }
}
