/*
 * Gives callers one gateway to the SQL Server stored procedures behind student enquiries: listing,
 * saving, follow-ups, assigning leads to staff, day-wise lead reports, bulk import and conversion
 * to registration. Each procedure-calling method runs the same steps. It reads the connection
 * string from the "Setting" Hashtable in the current HttpContext's Application state, adds inputs
 * and the @Rcode/@Rmessage outputs to an SpParameters set, runs one procedure through
 * CommandExecutor, reads the outputs back and wraps the rows, or their JSON, in a response object.
 * Dates usually arrive as dd-MM-yyyy text and are parsed exactly before they are sent, and dates
 * in returned detail rows are formatted back to dd-MM-yyyy. Inside each try, a failure becomes a
 * response with code "0" and the exception message, so callers check responseCode instead of
 * catching.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlTypes;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Holds no per-request state of its own. Apart from the singleton field and two private list
    /// properties, everything a method needs is built locally inside that call, so the methods can
    /// be called in any order.
    /// </summary>
    public class StudentEnquiry : Common
    {
        #region Members
        #endregion

        #region Intialization
        /// <summary>
        /// Backing field for the shared instance. It stays null until _getInstance is first read
        /// and is static, so it lives for the whole application domain.
        /// </summary>
        private static StudentEnquiry studentenquiry;
        /// <summary>
        /// Lazily created single instance shared by all callers. Each method builds its own lists
        /// rather than the list properties below.
        /// </summary>
        public static StudentEnquiry _getInstance
        {
            // The first read finds the field null and creates the object. Every later read returns
            // that same object, so instance members such as objStudentRegistrationList are seen by
            // every caller that goes through this property.
            get
            {
                if (studentenquiry == null)
                {
                    studentenquiry = new StudentEnquiry();
                }
                return studentenquiry;
            }
        }
        #endregion Instance
        #region DBHelper
        #endregion DBHelper

        #region RdbmsType

        #region Common Methods
        /// <summary>
        /// Turns caller text in the given format, dd-MM-yyyy by default, into a yyyy-MM-dd string
        /// for a procedure parameter. Null, empty or whitespace input and text that does not match
        /// the format both give DBNull.Value, so a bad date is sent as a database null instead of
        /// throwing.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            // TryParseExact with the invariant culture and DateTimeStyles.None demands an exact
            // match: a single-digit day or month, slashes instead of dashes, or surrounding spaces
            // all fail here. The method then falls through to DBNull.
            if (DateTime.TryParseExact(dateStr, inputFormat, CultureInfo.InvariantCulture, DateTimeStyles.None, out var dt))
                return dt.ToString("yyyy-MM-dd");

            return DBNull.Value;
        }

        /// <summary>
        /// Sends text unchanged when it holds any non-space character and DBNull.Value when it is
        /// null, empty or only whitespace. For example "  " becomes a database null, while " A " is
        /// passed as is, because nothing is trimmed.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Replaces a missing nullable int with defaultValue, so null becomes 0 by default and any
        /// present value, including a negative one, passes through unchanged. The result is boxed
        /// as object to fit SpParameters.Add.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }
        #endregion

        #region Access Methodes
        /// <summary>
        /// Reads a column as text without throwing when the column is absent or holds DBNull; both
        /// cases give an empty string. The list mappers use it for "Course", so a result set
        /// without that column still maps.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToString(dr[columnName]);

            return string.Empty;
        }
        /// <summary>
        /// Same tolerance as GetString for integers: a missing column or DBNull gives 0. A present
        /// value that Convert.ToInt32 cannot handle, such as non-numeric text or a number above
        /// Int32.MaxValue, still throws.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToInt32(dr[columnName]);

            return 0;
        }
        #endregion Access Methodes

        #region Local Member
        /// <summary>
        /// Private list of enquiries on the shared instance. The list methods declare locals with
        /// the same name, so inside them objStudentEnquiryList means the local list, not this
        /// property.
        /// </summary>
        private List<BO.StudentEnquiry> objStudentEnquiryList { get; set; }
        /// <summary>
        /// Returned as responseObject by ConvertToRegistration and ConvertToRegistrationSOLROTIA.
        /// Because the instance is shared, every caller of those methods receives the same property
        /// value.
        /// </summary>
        private List<BO.StudentRegistration> objStudentRegistrationList { get; set; }
        #endregion Local Members

        #region Methods
        public ResponseStudentEnquiry GetDeleteStudentEnquiryList(BO.StudentEnquiry objStudentEnquiry, BO.Common objCommon)
        {
            try
            {
                // Depends on a live ASP.NET request. Outside one, HttpContext.Current is null and
                // this line throws. A missing "Setting" entry makes the indexer on the next line
                // throw. Both failures land in the catch below and come back as code "0".
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                // A new executor is built on every call from the configured ConnectionString, so
                // no connection object is kept between calls.
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Name given to the first result table that ExecuteDataSet loads into ds. The
                // mapping below reads it by position, Tables[0], not by this name.
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action and @PageSize come from the shared Common object rather than from the
                // enquiry, so the same enquiry filter can be run under different actions.
                spParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParameters.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                spParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentEnquiry.StudentEnquiryMasterId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                // The enquiry's ClassIdEnquiryFor is sent under the procedure's name @ClassId.
                spParameters.Add("@ClassId", DbType.Int32, objStudentEnquiry.ClassIdEnquiryFor, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objStudentEnquiry.SchoolId, ParameterDirection.Input);
                // Output parameters. The 0 and "" given here are only initial values; the
                // procedure's own results are read back after execution through
                // GetOutputParamValue.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStudentEnquiryList", ds, tables, spParameters);
                // Must run after ExecuteDataSet, since outputs are only filled once the procedure
                // has finished. Convert.ToString gives an empty string if the output comes back
                // null.
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Starts empty. If the check below fails, the caller still gets this empty list
                // rather than null, alongside the procedure's code and message.
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                // Rows are mapped only when exactly one result table came back. With zero tables
                // or with two or more, the loop is skipped and the response carries an empty list.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Null handling varies by column. DBNull in a column read directly with
                        // Convert.ToInt32 (BranchId, GenderId, CityId, IsActive and others) throws
                        // InvalidCastException, and that abandons the whole list with code "0".
                        // ClassIdEnquiryFor and CurrentClassId fall back to 0 and the class names
                        // to "". Date columns become null or dd-MM-yyyy text. Convert.ToString
                        // turns DBNull into "". A column name missing from the result set throws
                        // ArgumentException, except "Course", which goes through GetString.
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? (string)null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                            ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? (string)null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryCode"]),
                            Category = Convert.ToString(dr["CategoryName"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EWS = Convert.ToString(dr["IsEWS"]),
                            ReferalBy = Convert.ToString(dr["ReferalBy"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            Pincode = Convert.ToString(dr["PinCode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            FatherJob = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualification = Convert.ToString(dr["FatherMaxQualName"]),
                            MotherJob = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualification = Convert.ToString(dr["MotherMaxQualName"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyId = Convert.ToString(dr["FamilyId"]),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? (string)null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                            ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"]),
                            ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                            SpecialTalent = Convert.ToString(dr["TalentName"]),
                            SpecialProblem = Convert.ToString(dr["ProblemName"]),
                            SpecialProblemId = Convert.ToInt32(dr["ProblemCode"]),
                            EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            RegistrationStatus = Convert.ToInt32(dr["RegistrationStatus"]),
                            AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                            StageId = Convert.ToInt32(dr["StageId"]),
                            StageName = Convert.ToString(dr["StageName"]),
                            FollowUP1 = Convert.ToString(dr["FollowUP1"]),
                            FollowUP2 = Convert.ToString(dr["FollowUP2"]),
                            FollowUP3 = Convert.ToString(dr["FollowUP3"]),
                            AppAccessDisplayName = Convert.ToString(dr["AppAccessDisplayName"]),
                            Course = GetString(dr, "Course"),
                            FollowUpDescription = Convert.ToString(dr["FollowUpDescription"]),
                            FollowUpNewDate = Convert.ToString(dr["NextFollowUpDate"]),
                            StudentEnquiryNumber=Convert.ToInt32(dr["StudentEnquiryNumber"]),
                               Remarks = Convert.ToString(dr["Remarks"])

                        });
                    }
                }
                // On success the procedure's own code and message are returned even when no rows
                // were mapped, so an empty list does not by itself mean failure.
                return new ResponseStudentEnquiry
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentEnquiryList
                };
            }
            catch (Exception ex)
            {
                new StackTrace();
                // Any exception above, from the request context, the database call, a cast or a
                // missing column, is reported as code "0" with the exception text and a null
                // responseObject.
                return new ResponseStudentEnquiry
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            finally
            {
            }
        }

        /// <summary>
        /// Like GetDeleteStudentEnquiryList but with optional creator, stage and date-range
        /// filters. It calls a different procedure, whose rows must also supply the test and
        /// follow-up count columns mapped below.
        /// </summary>
        public ResponseStudentEnquiry GetDeleteStudentEnquiryListUpdated(BO.StudentEnquiry objStudentEnquiry, BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParameters.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                spParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentEnquiry.StudentEnquiryMasterId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objStudentEnquiry.ClassIdEnquiryFor, ParameterDirection.Input);
                // A CreatedBy of 0 is sent as database null instead of 0, so the value 0 can never
                // reach the procedure as a real creator id.
                spParameters.Add("@CreatedBy", DbType.Int32, objStudentEnquiry.CreatedBy == 0 ? DBNull.Value : (object)objStudentEnquiry.CreatedBy, ParameterDirection.Input);
                // StageId follows the same rule: 0 becomes DBNull, and any other value is sent as
                // is.
                spParameters.Add("@StageId", DbType.Int32, objStudentEnquiry.StageId == 0 ? DBNull.Value : (object)objStudentEnquiry.StageId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objStudentEnquiry.SchoolId, ParameterDirection.Input);
                // IsNullOrEmpty treats only null and "" as missing. A whitespace-only FromDate
                // goes on to ParseExact, which throws FormatException, and the catch reports it as
                // code "0".
                if (!string.IsNullOrEmpty(objStudentEnquiry.FromDate))
                {
                    // Parsed strictly as dd-MM-yyyy in the invariant culture and re-sent as
                    // yyyy-MM-dd text, so the procedure always gets year-month-day order whatever
                    // the server culture.
                    DateTime fromDt = DateTime.ParseExact(objStudentEnquiry.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@FromDate", DbType.String, fromDt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // ToDate is handled the same way as FromDate. Either bound can be omitted on its
                // own, which gives an open-ended range on that side.
                if (!string.IsNullOrEmpty(objStudentEnquiry.ToDate))
                {
                    DateTime toDt = DateTime.ParseExact(objStudentEnquiry.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@ToDate", DbType.String, toDt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Unlike the plain list method, this call passes the extra filters above, and its
                // result set must contain TestDate, TestMarks, NotDone, Done and TodayFollowUP.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStudentEnquiryList_BackUp_27_July_2026", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Maps the same fields as GetDeleteStudentEnquiryList plus test and
                        // follow-up counters. TestMarks, NotDone, Done and TodayFollowUP go
                        // through Convert.ToInt32 with no DBNull guard, so the procedure must
                        // return numbers for every row or the whole call fails with code "0".
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? (string)null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                            ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? (string)null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryCode"]),
                            Category = Convert.ToString(dr["CategoryName"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EWS = Convert.ToString(dr["IsEWS"]),
                            ReferalBy = Convert.ToString(dr["ReferalBy"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            Pincode = Convert.ToString(dr["PinCode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            FatherJob = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualification = Convert.ToString(dr["FatherMaxQualName"]),
                            MotherJob = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualification = Convert.ToString(dr["MotherMaxQualName"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyId = Convert.ToString(dr["FamilyId"]),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? (string)null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                            ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"]),
                            ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                            SpecialTalent = Convert.ToString(dr["TalentName"]),
                            SpecialProblem = Convert.ToString(dr["ProblemName"]),
                            SpecialProblemId = Convert.ToInt32(dr["ProblemCode"]),
                            EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            RegistrationStatus = Convert.ToInt32(dr["RegistrationStatus"]),
                            AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                            StageId = Convert.ToInt32(dr["StageId"]),
                            StageName = Convert.ToString(dr["StageName"]),
                            FollowUP1 = Convert.ToString(dr["FollowUP1"]),
                            FollowUP2 = Convert.ToString(dr["FollowUP2"]),
                            FollowUP3 = Convert.ToString(dr["FollowUP3"]),
                            AppAccessDisplayName = Convert.ToString(dr["AppAccessDisplayName"]),
                            Course = GetString(dr, "Course"),
                            FollowUpDescription = Convert.ToString(dr["FollowUpDescription"]),
                            FollowUpNewDate = Convert.ToString(dr["NextFollowUpDate"]),
                            TestDate = Convert.ToString(dr["TestDate"]),
                            StudentEnquiryNumber = Convert.ToInt32(dr["StudentEnquiryNumber"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            TestMarks = Convert.ToInt32(dr["TestMarks"]),
                            NotDone = Convert.ToInt32(dr["NotDone"]),
                            Done = Convert.ToInt32(dr["Done"]),
                            TodayFollowUP= Convert.ToInt32(dr["TodayFollowUP"])
                        });
                    }
                }
                return new ResponseStudentEnquiry
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentEnquiryList
                };
            }
            catch (Exception ex)
            {
                new StackTrace();
                return new ResponseStudentEnquiry
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            finally
            {
            }
        }
        /// <summary>
        /// Variant for the procedure SP_GETDelStudentEnquiryListForuniversity. It adds session,
        /// active-flag and registration-status inputs and maps a smaller set of fields: no stage,
        /// course, follow-up description or remarks.
        /// </summary>
        public ResponseStudentEnquiry GetDeleteStudentEnquiryListForUniversity(BO.StudentEnquiry objStudentEnquiry, BO.Common objCommon)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParameters.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                // Session is sent as text exactly as given; a null Session is passed through to
                // SpParameters unchanged.
                spParameters.Add("@Session", DbType.String, objStudentEnquiry.Session, ParameterDirection.Input);
                spParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentEnquiry.StudentEnquiryMasterId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                // IsActive and RegistrationStatus are sent as integer inputs taken straight from
                // the enquiry object, with no 0-to-null substitution as in the Updated variant.
                spParameters.Add("@IsActive", DbType.Int32, objStudentEnquiry.IsActive, ParameterDirection.Input);
                spParameters.Add("@RegistrationStatus", DbType.Int32, objStudentEnquiry.RegistrationStatus, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objStudentEnquiry.ClassIdEnquiryFor, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objStudentEnquiry.SchoolId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDelStudentEnquiryListForuniversity]", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The same mapping rules as the other list methods apply here; StageId,
                        // StageName, Course and TestMarks are not read, so their properties keep
                        // their defaults.
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? (string)null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                            ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? (string)null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryCode"]),
                            Category = Convert.ToString(dr["CategoryName"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EWS = Convert.ToString(dr["IsEWS"]),
                            ReferalBy = Convert.ToString(dr["ReferalBy"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            Pincode = Convert.ToString(dr["PinCode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            FatherJob = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualification = Convert.ToString(dr["FatherMaxQualName"]),
                            MotherJob = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualification = Convert.ToString(dr["MotherMaxQualName"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyId = Convert.ToString(dr["FamilyId"]),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? (string)null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                            ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"]),
                            ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                            SpecialTalent = Convert.ToString(dr["TalentName"]),
                            SpecialProblem = Convert.ToString(dr["ProblemName"]),
                            SpecialProblemId = Convert.ToInt32(dr["ProblemCode"]),
                            EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            RegistrationStatus = Convert.ToInt32(dr["RegistrationStatus"]),
                            AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                            FollowUP1 = Convert.ToString(dr["FollowUP1"]),
                            FollowUP2 = Convert.ToString(dr["FollowUP2"]),
                            FollowUP3 = Convert.ToString(dr["FollowUP3"]),
                            AppAccessDisplayName=Convert.ToString(dr["AppAccessDisplayName"])
                        });
                    }
                }
                return new ResponseStudentEnquiry
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentEnquiryList
                };
            }
            catch (Exception ex)
            {
                new StackTrace();
                return new ResponseStudentEnquiry
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            finally
            {
            }
        }
        /// <summary>
        /// Calls SP_GETDatewiseStudentEnquiryCountList for a branch, school and date range, and
        /// returns one item per result row holding the row's EnquiryDate and Total as text, plus a
        /// RecordCount.
        /// </summary>
        public ResponseStudentEnquiry GetDateWiseStudentEnquiryCountList(BO.StudentEnquiry objStudentEnquiry)
        {
            // Created before the try so that every branch, including the catch, fills and returns
            // the same object.
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objStudentEnquiry.SchoolId, ParameterDirection.Input);
                // Both bounds are required here, unlike the Updated list. A null FromDate makes
                // ParseExact throw ArgumentNullException and a wrongly shaped one FormatException;
                // either is caught and returned as code "0".
                DateTime fromDt = DateTime.ParseExact(objStudentEnquiry.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParameters.Add("@FromDate", DbType.String, fromDt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // ToDate is required and parsed the same way. The code does not check that it is
                // on or after FromDate.
                DateTime toDt = DateTime.ParseExact(objStudentEnquiry.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParameters.Add("@ToDate", DbType.String, toDt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDatewiseStudentEnquiryCountList]", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                // If a result comes back, Tables[0] is read directly. When the procedure returns
                // no result set at all, that index throws and the catch turns it into a code "0"
                // response.
                if (ds != null)
                {
                    // A returned table with zero rows takes the "Data Not Found !!!" branch below
                    // instead of passing on the procedure's code.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // EnquiryDate here is Convert.ToString of whatever the column holds,
                            // not re-formatted to dd-MM-yyyy as in the detail lists. If the column
                            // is a date type, the text follows the server's current culture.
                            objStudentEnquiryList.Add(new BO.StudentEnquiry
                            {
                                EnquiryDate = Convert.ToString(dr["EnquiryDate"]),
                                Total = Convert.ToString(dr["Total"])

                            });
                        }
                        // With rows present, the procedure's code and message are passed through
                        // unchanged.
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.responseMessage = Rmessage;
                        responseSEObject.responseObject = objStudentEnquiryList;
                        // Equals the number of rows read, and so the length of responseObject,
                        // because each row adds exactly one item.
                        responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // No rows: a fixed code "0" and message, with the empty list rather than
                        // null so the caller can still iterate responseObject.
                        responseSEObject.responseCode = "0";
                        responseSEObject.responseMessage = "Data Not Found !!!";
                        responseSEObject.responseObject = objStudentEnquiryList;
                        responseSEObject.RecordCount = 0;
                    }
                }
                else
                {
                    // Same fixed reply as the empty-table case.
                    responseSEObject.responseCode = "0";
                    responseSEObject.responseMessage = "Data Not Found !!!";
                    responseSEObject.responseObject = objStudentEnquiryList;
                    responseSEObject.RecordCount = 0;
                }
                return responseSEObject;
            }
            catch (Exception ex)
            {
                new StackTrace();
                // RecordCount is not reset here and keeps the object's default, while
                // responseObject becomes null.
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            finally
            {
            }
        }

        /// <summary>
        /// Returns full enquiry details for every enquiry on one EnquiryDate in a branch and
        /// school, using the same row mapping as the list methods, and sets RecordCount to the
        /// number of rows.
        /// </summary>
        public ResponseStudentEnquiry GetDateWiseStudentEnquiryList(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objStudentEnquiry.SchoolId, ParameterDirection.Input);
                // EnquiryDate is mandatory and must be exactly dd-MM-yyyy. It is sent as
                // yyyy-MM-dd text, and a null or malformed value ends in the catch with code "0".
                DateTime enqDate = DateTime.ParseExact(objStudentEnquiry.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                spParameters.Add("@EnquiryDate", DbType.String, enqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetDatewiseStudentEnquiryList]", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Mapping follows GetDeleteStudentEnquiryList without stage, course,
                            // follow-up description, remarks and app display name, so those
                            // properties keep their defaults.
                            objStudentEnquiryList.Add(new BO.StudentEnquiry
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                                EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? (string)null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                                ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? (string)null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                                CategoryId = Convert.ToInt32(dr["CategoryCode"]),
                                Category = Convert.ToString(dr["CategoryName"]),
                                SubCategory = Convert.ToString(dr["SubCategory"]),
                                EWS = Convert.ToString(dr["IsEWS"]),
                                ReferalBy = Convert.ToString(dr["ReferalBy"]),
                                Country = Convert.ToString(dr["CountryName"]),
                                CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                                State = Convert.ToString(dr["StateName"]),
                                StateId = Convert.ToInt32(dr["StateMasterId"]),
                                City = Convert.ToString(dr["CityName"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                Pincode = Convert.ToString(dr["PinCode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                FatherJob = Convert.ToString(dr["FatherJobName"]),
                                FatherMaxQualification = Convert.ToString(dr["FatherMaxQualName"]),
                                MotherJob = Convert.ToString(dr["MotherJobName"]),
                                MotherMaxQualification = Convert.ToString(dr["MotherMaxQualName"]),
                                FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                                FamilyId = Convert.ToString(dr["FamilyId"]),
                                AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? (string)null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                                BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                                CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                                CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                                CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                                CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                                ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"]),
                                ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                                SpecialTalent = Convert.ToString(dr["TalentName"]),
                                SpecialProblem = Convert.ToString(dr["ProblemName"]),
                                SpecialProblemId = Convert.ToInt32(dr["ProblemCode"]),
                                EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                RegistrationStatus = Convert.ToInt32(dr["RegistrationStatus"]),
                                AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                                FollowUP1 = Convert.ToString(dr["FollowUP1"]),
                                FollowUP2 = Convert.ToString(dr["FollowUP2"]),
                                FollowUP3 = Convert.ToString(dr["FollowUP3"]),
                            });
                        }
                        // The procedure's outputs are used only when rows were returned; an empty
                        // table gets the fixed code "0" and message below instead.
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.responseMessage = Rmessage;
                        responseSEObject.responseObject = objStudentEnquiryList;
                        responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // Zero rows is reported as code "0" with a fixed message, even if the
                        // procedure itself returned a success code.
                        responseSEObject.responseCode = "0";
                        responseSEObject.responseMessage = "Data Not Found !!!";
                        responseSEObject.responseObject = objStudentEnquiryList;
                        responseSEObject.RecordCount = 0;
                    }
                }
                else
                {
                    responseSEObject.responseCode = "0";
                    responseSEObject.responseMessage = "Data Not Found !!!";
                    responseSEObject.responseObject = objStudentEnquiryList;
                    responseSEObject.RecordCount = 0;
                }
                return responseSEObject;
            }
            catch (Exception ex)
            {
                new StackTrace();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            finally
            {
            }
        }
        /// <summary>
        /// Inserts or updates one enquiry through SP_AddUpdateSudentEnquiry. It sends every form
        /// field, converting optional dates and two optional strings to database nulls, and returns
        /// a one-item list holding the StudentEnquiryMasterId the procedure sends back.
        /// </summary>
        public ResponseStudentEnquiry SaveUpdateStudentEnquiry(BO.StudentEnquiry objStudentEnquiry, BO.Common objCommon)
        {
            // Stays null until the procedure has run or an exception is caught, so each return
            // path assigns it first.
            ResponseStudentEnquiry responseSEObject = null;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // Sent as InputOutput: the caller's id goes in, and the procedure's value for the
                // same parameter is read back after execution as the saved enquiry's id.
                spParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentEnquiry.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@StudentName", DbType.String, objStudentEnquiry.StudentName, ParameterDirection.Input);
                spParameters.Add("@FatherName", DbType.String, objStudentEnquiry.FatherName, ParameterDirection.Input);
                spParameters.Add("@MotherName", DbType.String, objStudentEnquiry.MotherName, ParameterDirection.Input);
                // DOB is optional. Null or "" is sent as DBNull, and anything else must be
                // dd-MM-yyyy or ParseExact throws and the whole save is reported as code "0".
                if (!string.IsNullOrEmpty(objStudentEnquiry.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentEnquiry.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                spParameters.Add("@AadharNumber", DbType.String, objStudentEnquiry.AadharNumber, ParameterDirection.Input);
                // The numeric GenderId, not the Gender text, is what reaches @Gender.
                spParameters.Add("@Gender", DbType.Int32, objStudentEnquiry.GenderId, ParameterDirection.Input);
                spParameters.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentEnquiry.ClassIdEnquiryFor, ParameterDirection.Input);
                spParameters.Add("@MobileNo1", DbType.String, objStudentEnquiry.MobileNo1, ParameterDirection.Input);
                spParameters.Add("@MobileNo2", DbType.String, objStudentEnquiry.MobileNo2, ParameterDirection.Input);
                spParameters.Add("@LandlineNo", DbType.String, objStudentEnquiry.LandlineNo, ParameterDirection.Input);
                // EnquiryDate follows the same optional-date rule as DOB: null or "" becomes
                // DBNull, otherwise strict dd-MM-yyyy is converted to yyyy-MM-dd.
                if (!string.IsNullOrEmpty(objStudentEnquiry.EnquiryDate))
                {
                    DateTime enqDate = DateTime.ParseExact(objStudentEnquiry.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@EnquiryDate", DbType.String, enqDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@EnquiryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // From here on most fields are passed as they stand, with no trimming or
                // blank-to-null conversion, so an empty string reaches the procedure as an empty
                // string rather than a null.
                spParameters.Add("@CategoryId", DbType.Int32, objStudentEnquiry.CategoryId, ParameterDirection.Input);
                spParameters.Add("@SubCategory", DbType.String, objStudentEnquiry.SubCategory, ParameterDirection.Input);
                spParameters.Add("@IsEWS", DbType.String, objStudentEnquiry.EWS, ParameterDirection.Input);
                spParameters.Add("@ReferalBy", DbType.String, objStudentEnquiry.ReferalBy, ParameterDirection.Input);
                spParameters.Add("@CityId", DbType.Int32, objStudentEnquiry.CityId, ParameterDirection.Input);
                spParameters.Add("@Pincode", DbType.String, objStudentEnquiry.Pincode, ParameterDirection.Input);
                spParameters.Add("@AddressLine1", DbType.String, objStudentEnquiry.AddressLine1, ParameterDirection.Input);
                spParameters.Add("@AddressLine2", DbType.String, objStudentEnquiry.AddressLine2, ParameterDirection.Input);
                spParameters.Add("@FatherJob", DbType.String, objStudentEnquiry.FatherJob, ParameterDirection.Input);
                spParameters.Add("@FatherMaxQualification", DbType.String, objStudentEnquiry.FatherMaxQualification, ParameterDirection.Input);
                spParameters.Add("@MotherJob", DbType.String, objStudentEnquiry.MotherJob, ParameterDirection.Input);
                spParameters.Add("@MotherMaxQualification", DbType.String, objStudentEnquiry.MotherMaxQualification, ParameterDirection.Input);
                spParameters.Add("@FatherAadharNo", DbType.String, objStudentEnquiry.FatherAadharNo, ParameterDirection.Input);
                spParameters.Add("@MotherAadharNo", DbType.String, objStudentEnquiry.MotherAadharNo, ParameterDirection.Input);
                spParameters.Add("@FamilyId", DbType.String, objStudentEnquiry.FamilyId, ParameterDirection.Input);

                // AnniversaryDate is optional and handled like DOB.
                if (!string.IsNullOrEmpty(objStudentEnquiry.AnniversaryDate))
                {
                    DateTime annive = DateTime.ParseExact(objStudentEnquiry.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@AnniversaryDate", DbType.String, annive.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                spParameters.Add("@BankAccountNo", DbType.String, objStudentEnquiry.BankAccountNo, ParameterDirection.Input);
                spParameters.Add("@CurrentClassId", DbType.Int32, objStudentEnquiry.CurrentClassId, ParameterDirection.Input);
                spParameters.Add("@CurrentSchoolName", DbType.String, objStudentEnquiry.CurrentSchoolName, ParameterDirection.Input);
                spParameters.Add("@CurrentClassPercentage", DbType.String, objStudentEnquiry.CurrentClassPercentage, ParameterDirection.Input);
                // The numeric ShiftPreferenceId is sent under the name @ShiftPreference.
                spParameters.Add("@ShiftPreference", DbType.Int32, objStudentEnquiry.ShiftPreferenceId, ParameterDirection.Input);
                spParameters.Add("@SpecialTalent", DbType.String, objStudentEnquiry.SpecialTalent, ParameterDirection.Input);
                spParameters.Add("@SpecialProblemId", DbType.Int32, objStudentEnquiry.SpecialProblemId, ParameterDirection.Input);
                spParameters.Add("@EnquiryDescription", DbType.String, objStudentEnquiry.EnquiryDescription, ParameterDirection.Input);
                spParameters.Add("@Email", DbType.String, objStudentEnquiry.Email, ParameterDirection.Input);
                spParameters.Add("@FatherAnnualIncome", DbType.String, objStudentEnquiry.FatherAnnualIncome, ParameterDirection.Input);
                spParameters.Add("@MotherAnnualIncome", DbType.String, objStudentEnquiry.MotherAnnualIncome, ParameterDirection.Input);
                spParameters.Add("@Reference", DbType.String, objStudentEnquiry.Reference, ParameterDirection.Input);
                spParameters.Add("@AlreadyStudyingStudent", DbType.String, objStudentEnquiry.AlreadyStudyingStudent, ParameterDirection.Input);
                spParameters.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentEnquiry.AlreadyStudyingStudentClass, ParameterDirection.Input);
                spParameters.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentEnquiry.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                spParameters.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentEnquiry.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                spParameters.Add("@IntrestedStudent1", DbType.String, objStudentEnquiry.IntrestedStudent1, ParameterDirection.Input);
                spParameters.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentEnquiry.IntrestedStudent1MobileNo, ParameterDirection.Input);
                spParameters.Add("@IntrestedStudent2", DbType.String, objStudentEnquiry.IntrestedStudent2, ParameterDirection.Input);
                spParameters.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentEnquiry.IntrestedStudent2MobileNo, ParameterDirection.Input);
                spParameters.Add("@AdvisorName", DbType.String, objStudentEnquiry.AdvisorName, ParameterDirection.Input);
                spParameters.Add("@ContactedAgain", DbType.String, objStudentEnquiry.ContactedAgain, ParameterDirection.Input);
                spParameters.Add("@TotalFee", DbType.String, objStudentEnquiry.TotalFee, ParameterDirection.Input);
                spParameters.Add("@AdmissionStatusNew", DbType.String, objStudentEnquiry.AdmissionStatusNew, ParameterDirection.Input);
                spParameters.Add("@FollowUP1", DbType.String, objStudentEnquiry.FollowUP1, ParameterDirection.Input);
                spParameters.Add("@FollowUP2", DbType.String, objStudentEnquiry.FollowUP2, ParameterDirection.Input);
                spParameters.Add("@FollowUP3", DbType.String, objStudentEnquiry.FollowUP3, ParameterDirection.Input);
                // The acting user comes from objCommon, not from the enquiry object.
                spParameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // Only Course and FollowUpDescription go through GetStringOrDbNull, so blank or
                // whitespace values of these two become database nulls while other blank strings
                // are sent as text.
                spParameters.Add("@Course", DbType.String, GetStringOrDbNull(objStudentEnquiry.Course), ParameterDirection.Input);
                spParameters.Add("@FollowUpDescription", DbType.String, GetStringOrDbNull(objStudentEnquiry.FollowUpDescription), ParameterDirection.Input);
                // FollowUpNewDate is optional; when given it must be dd-MM-yyyy and is re-sent as
                // yyyy-MM-dd.
                if (!string.IsNullOrEmpty(objStudentEnquiry.FollowUpNewDate))
                {
                    DateTime newDate = DateTime.ParseExact(objStudentEnquiry.FollowUpNewDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@FollowUpNewDate", DbType.String, newDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@FollowUpNewDate", DbType.String, DBNull.Value, ParameterDirection.Input);

                }

                // The client IP address comes from CommonMethods.GetIPAddress at the time of the
                // call and is passed as text.
                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure without reading a result set; everything the caller gets back
                // comes from the output parameters.
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateSudentEnquiry", spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // Read after execution, so this is the procedure's value for
                // @StudentEnquiryMasterId, which may differ from the id that was sent in.
                string StudentEnquiryNo = Convert.ToString(spParameters.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                // Convert.ToInt32 needs numeric text. If the output comes back null,
                // Convert.ToString gives "", ToInt32 throws, and the catch replaces the reply with
                // code "0" even though the procedure has already run.
                objStudentEnquiryList.Add(new BO.StudentEnquiry { StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryNo) });
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = Rcode;
                responseSEObject.responseMessage = Rmessage;
                responseSEObject.responseObject = objStudentEnquiryList;
            }
            catch (Exception ex)
            {
                // Any failure while building parameters, running the procedure or reading the id
                // back ends here, with the exception message and a null responseObject.
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        /// <summary>
        /// Calls SP_ConvertTORegistration to turn an enquiry into a registration with a payment. It
        /// passes the transaction type, amount, remarks and enquiry id, and returns only the
        /// procedure's code and message plus the shared list property.
        /// </summary>
        public ResponseStudentRegistration ConvertToRegistration(BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            // These two lines sit outside the try, so a missing request context or "Setting" entry
            // throws to the caller here instead of becoming a code "0" response.
            Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
            CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
            ResponseStudentRegistration responseSEObject = null;
            try
            {
                DataSet ds = new DataSet();
                string[] tables = { "RegistrationPayment" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // TransactionType and Amount are sent as text exactly as the caller gives them;
                // the amount is not parsed or checked for being a number.
                spParameters.Add("@TransactionType", DbType.String, objStudentRegistration.TransactionType, ParameterDirection.Input);
                spParameters.Add("@Amount", DbType.String, objStudentRegistration.Amount, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, objStudentRegistration.Remarks, ParameterDirection.Input);
                spParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                // A null InsertedUserID is sent as 0 through GetIntOrDefault.
                spParameters.Add("@InsertedUserID", DbType.Int32, GetIntOrDefault(objStudentRegistration.InsertedUserID, 0), ParameterDirection.Input);

                // RegistrationID is always sent as 0 and RegistrationNo as an empty string. They
                // are plain inputs, so nothing comes back through them.
                spParameters.Add("@RegistrationID", DbType.Int32, 0, ParameterDirection.Input);
                spParameters.Add("@RegistrationNo", DbType.String, "", ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs without a result set; the outcome is known only from @Rcode and @Rmessage.
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[SP_ConvertTORegistration]", spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseSEObject = new ResponseStudentRegistration();
                responseSEObject.responseCode = Rcode;
                responseSEObject.responseMessage = Rmessage;
                // responseObject is the shared instance's objStudentRegistrationList property, not
                // a list built in this call, so every caller receives that same property value.
                responseSEObject.responseObject = this.objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                // Only failures after the executor is built reach this catch; they are reported as
                // code "0" with the exception message.
                responseSEObject = new ResponseStudentRegistration();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        /// <summary>
        /// Bulk-imports enquiries. It copies each ExcelStudentEnquiry from objStudent.lstExcel into
        /// a 35-column DataTable, sends it as one table-valued parameter to
        /// sp_ImportStudentEnquiry, and returns the procedure's code and message.
        /// </summary>
        public ResponseStudentEnquiry ImportStudentEnquiry(BO.StudentEnquiry objStudent)
        {
            ResponseStudentEnquiry responseSEObject = null;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "student" };
                // Columns are added without a type, so each is a string column, and every value,
                // dates included, reaches the procedure as text without any dd-MM-yyyy parsing.
                DataTable dt = new DataTable();
                #region Excel
                // A DataTable passed as a SqlDbType.Structured parameter is matched to the server
                // table type by column position, not name, so the order of these 35 columns must
                // stay aligned with that type.
                dt.Columns.Add("StudentName");
                dt.Columns.Add("FatherName");
                dt.Columns.Add("MotherName");
                dt.Columns.Add("DOB");
                dt.Columns.Add("StudentAadharNumber");
                dt.Columns.Add("Gender");
                dt.Columns.Add("ClassEnquiry");
                dt.Columns.Add("MobileNo1");
                dt.Columns.Add("MobileNo2");
                dt.Columns.Add("LandlineNo");
                dt.Columns.Add("EnquiryDate");
                dt.Columns.Add("Category");
                dt.Columns.Add("SubCategory");
                dt.Columns.Add("IsEWS");
                dt.Columns.Add("ReferBy");
                dt.Columns.Add("FatherOccupation");
                dt.Columns.Add("FatherQualification");
                dt.Columns.Add("MotherOccupation");
                dt.Columns.Add("MotherQualification");
                dt.Columns.Add("FatherAadharNumber");
                dt.Columns.Add("MotherAadharNumber");
                dt.Columns.Add("FamilyIdNumber");
                dt.Columns.Add("anniversaryDate");
                dt.Columns.Add("ParentBankAccountNumber");
                dt.Columns.Add("City");
                dt.Columns.Add("Pincode");
                dt.Columns.Add("AddressLine1");
                dt.Columns.Add("AddressLine2");
                dt.Columns.Add("PreviousClass");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("PreviousSchoolName");
                dt.Columns.Add("ShiftPrefrence");
                dt.Columns.Add("ExtraTalent");
                dt.Columns.Add("Problem");
                dt.Columns.Add("Description");

                // One row per imported item, in list order. A null lstExcel throws here and the
                // catch returns code "0"; an empty list sends an empty table.
                foreach (ExcelStudentEnquiry excelData in objStudent.lstExcel)
                {
                    // Rows.Add fills columns by position, so the argument order must mirror the
                    // column order above and the count must stay at 35.
                    dt.Rows.Add(
                                excelData.StudentName,
                                excelData.FatherName,
                                excelData.MotherName,
                                excelData.DOB,
                                excelData.StudentAadharNumber,
                                excelData.Gender,
                                excelData.ClassEnquiry,
                                excelData.MobileNo1,
                                excelData.MobileNo2,
                                excelData.LandlineNo,
                                excelData.EnquiryDate,
                                excelData.Category,
                                excelData.SubCategory,
                                excelData.IsEWS,
                                excelData.ReferBy,
                                excelData.FatherOccupation,
                                excelData.FatherQualification,
                                excelData.MotherOccupation,
                                excelData.MotherQualification,
                                excelData.FatherAadharNumber,
                                excelData.MotherAadharNumber,
                                excelData.FamilyIdNumber,
                                excelData.anniversaryDate,
                                excelData.ParentBankAccountNumber,
                                excelData.City,
                                excelData.Pincode,
                                excelData.AddressLine1,
                                excelData.AddressLine2,
                                excelData.PreviousClass,
                                excelData.Percentage,
                                excelData.PreviousSchoolName,
                                excelData.ShiftPrefrence,
                                excelData.ExtraTalent,
                                excelData.Problem,
                                excelData.Description
                                );
                }
                #endregion
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used here instead of Add because the value is the whole DataTable,
                // sent with SqlDbType.Structured as a table-valued parameter.
                spParameters.AddSQL("@lstExcel", SqlDbType.Structured, dt, ParameterDirection.Input);
                // BranchId and InsertedUserID are sent with DbType.String here, unlike the Int32
                // typing used for the same kinds of ids elsewhere in the class.
                spParameters.Add("@BranchId", DbType.String, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs without a result set; the outcome of the import comes only from @Rcode and
                // @Rmessage.
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportStudentEnquiry", spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                // The returned code itself is stored as StudentEnquiryMasterId of the single
                // result item. A non-numeric or empty @Rcode makes Convert.ToInt32 throw, and the
                // call is reported as code "0".
                objStudentEnquiryList.Add(new BO.StudentEnquiry { StudentEnquiryMasterId = Convert.ToInt32(Rcode) });
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = Rcode;
                responseSEObject.responseMessage = Rmessage;
                responseSEObject.responseObject = objStudentEnquiryList;
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }

        /// <summary>
        /// Same import as ImportStudentEnquiry, but it calls sp_ImportStudentEnquiry_2 and prefixes
        /// every row with a running IndexNo column, making the table 36 columns wide.
        /// </summary>
        public ResponseStudentEnquiry ImportStudentEnquiry2(BO.StudentEnquiry objStudent)
        {
            ResponseStudentEnquiry responseSEObject = null;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "student" };
                DataTable dt = new DataTable();
                #region Excel
                // IndexNo is the first column, so the server table type for this procedure must
                // begin with it, followed by the same 35 columns in the same order as the first
                // import.
                dt.Columns.Add("IndexNo");
                dt.Columns.Add("StudentName");
                dt.Columns.Add("FatherName");
                dt.Columns.Add("MotherName");
                dt.Columns.Add("DOB");
                dt.Columns.Add("StudentAadharNumber");
                dt.Columns.Add("Gender");
                dt.Columns.Add("ClassEnquiry");
                dt.Columns.Add("MobileNo1");
                dt.Columns.Add("MobileNo2");
                dt.Columns.Add("LandlineNo");
                dt.Columns.Add("EnquiryDate");
                dt.Columns.Add("Category");
                dt.Columns.Add("SubCategory");
                dt.Columns.Add("IsEWS");
                dt.Columns.Add("ReferBy");
                dt.Columns.Add("FatherOccupation");
                dt.Columns.Add("FatherQualification");
                dt.Columns.Add("MotherOccupation");
                dt.Columns.Add("MotherQualification");
                dt.Columns.Add("FatherAadharNumber");
                dt.Columns.Add("MotherAadharNumber");
                dt.Columns.Add("FamilyIdNumber");
                dt.Columns.Add("anniversaryDate");
                dt.Columns.Add("ParentBankAccountNumber");
                dt.Columns.Add("City");
                dt.Columns.Add("Pincode");
                dt.Columns.Add("AddressLine1");
                dt.Columns.Add("AddressLine2");
                dt.Columns.Add("PreviousClass");
                dt.Columns.Add("Percentage");
                dt.Columns.Add("PreviousSchoolName");
                dt.Columns.Add("ShiftPrefrence");
                dt.Columns.Add("ExtraTalent");
                dt.Columns.Add("Problem");
                dt.Columns.Add("Description");
                // Row counter starting at 1; with three items the rows carry 1, 2 and 3, and the
                // counter ends at 4.
                int indexNo = 1;
                foreach (ExcelStudentEnquiry excelData in objStudent.lstExcel)
                {
                    // The counter goes first, in line with the IndexNo column. As a string column
                    // it stores the numbers as text, for example "1", "2" and "3".
                    dt.Rows.Add(
                                indexNo,
                                excelData.StudentName,
                                excelData.FatherName,
                                excelData.MotherName,
                                excelData.DOB,
                                excelData.StudentAadharNumber,
                                excelData.Gender,
                                excelData.ClassEnquiry,
                                excelData.MobileNo1,
                                excelData.MobileNo2,
                                excelData.LandlineNo,
                                excelData.EnquiryDate,
                                excelData.Category,
                                excelData.SubCategory,
                                excelData.IsEWS,
                                excelData.ReferBy,
                                excelData.FatherOccupation,
                                excelData.FatherQualification,
                                excelData.MotherOccupation,
                                excelData.MotherQualification,
                                excelData.FatherAadharNumber,
                                excelData.MotherAadharNumber,
                                excelData.FamilyIdNumber,
                                excelData.anniversaryDate,
                                excelData.ParentBankAccountNumber,
                                excelData.City,
                                excelData.Pincode,
                                excelData.AddressLine1,
                                excelData.AddressLine2,
                                excelData.PreviousClass,
                                excelData.Percentage,
                                excelData.PreviousSchoolName,
                                excelData.ShiftPrefrence,
                                excelData.ExtraTalent,
                                excelData.Problem,
                                excelData.Description
                                );
                    // Increments only after the row is added, so numbering follows the order of
                    // lstExcel with no gaps.
                    indexNo = indexNo + 1;
                }
                #endregion
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.AddSQL("@lstExcel", SqlDbType.Structured, dt, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.String, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportStudentEnquiry_2", spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                // As in the first import, @Rcode is reused as the item's StudentEnquiryMasterId
                // and must be numeric, or the reply turns into code "0".
                objStudentEnquiryList.Add(new BO.StudentEnquiry { StudentEnquiryMasterId = Convert.ToInt32(Rcode) });
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = Rcode;
                responseSEObject.responseMessage = Rmessage;
                responseSEObject.responseObject = objStudentEnquiryList;
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }

        /// <summary>
        /// Registration conversion through SP_ConvertTORegistrationSOLROTIA. It differs from
        /// ConvertToRegistration by also sending FeeGroup and by always passing 0 as the inserting
        /// user.
        /// </summary>
        public ResponseStudentRegistration ConvertToRegistrationSOLROTIA(BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            // As in ConvertToRegistration, settings and executor are read outside the try, so
            // failures here reach the caller as exceptions.
            Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
            CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
            ResponseStudentRegistration responseSEObject = null;
            try
            {
                DataSet ds = new DataSet();
                string[] tables = { "RegistrationPayment" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@TransactionType", DbType.String, objStudentRegistration.TransactionType, ParameterDirection.Input);
                spParameters.Add("@Amount", DbType.String, objStudentRegistration.Amount, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, objStudentRegistration.Remarks, ParameterDirection.Input);
                spParameters.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                // The inserting user is fixed at 0 whatever the request holds;
                // objStudentRegistration.InsertedUserID is not read.
                spParameters.Add("@InsertedUserID", DbType.Int32, 0, ParameterDirection.Input);
                spParameters.Add("@RegistrationID", DbType.Int32, 0, ParameterDirection.Input);
                // FeeGroup is taken from the registration object and sent as an integer.
                spParameters.Add("@FeeGroup", DbType.Int32, objStudentRegistration.FeeGroup, ParameterDirection.Input);
                spParameters.Add("@RegistrationNo", DbType.String, "", ParameterDirection.Input);
                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_ConvertTORegistrationSOLROTIA", spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                responseSEObject = new ResponseStudentRegistration();
                responseSEObject.responseCode = Rcode;
                responseSEObject.responseMessage = Rmessage;
                // Returns the shared instance's objStudentRegistrationList property, the same
                // value ConvertToRegistration returns.
                responseSEObject.responseObject = this.objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentRegistration();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        public ResponseStudentEnquiry SaveGetFollowUp(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            string Student = string.Empty;
            try
            {

                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The enquiry id is sent under the procedure's own parameter name,
                // @StudentEnqueryId.
                spParameters.Add("@StudentEnqueryId", DbType.Int32, objStudentEnquiry.StudentEnquiryMasterId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objStudentEnquiry.CreatedBy, ParameterDirection.Input);
                // The object's Id property becomes @AutoId.
                spParameters.Add("@AutoId", DbType.Int32, objStudentEnquiry.Id, ParameterDirection.Input);
                spParameters.Add("@Status", DbType.String, objStudentEnquiry.Status, ParameterDirection.Input);
                // Action2, not the Common action used by the list methods, is what the procedure
                // receives as @Action.
                spParameters.Add("@Action", DbType.String, objStudentEnquiry.Action2, ParameterDirection.Input);
                spParameters.Add("@Discription", DbType.String, objStudentEnquiry.Discription, ParameterDirection.Input);
                // Only an exact empty string counts as no date. A null ToDate is not equal to "",
                // so it reaches ParseExact, throws ArgumentNullException and comes back as code
                // "0".
                if (objStudentEnquiry.ToDate == "")
                {
                    spParameters.Add("@Date", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime date = DateTime.ParseExact(objStudentEnquiry.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // Sent as a DateTime value typed DbType.Date rather than as text, so the time
                    // part of the parsed value, which is midnight, is dropped by the type.
                    spParameters.Add("@Date", DbType.Date, date, ParameterDirection.Input);
                }

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // A result set is requested even for save actions; whatever the procedure returns
                // as its first table is what the caller sees.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveGetFollowUp", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                if (ds != null)
                {
                    // Tables[0] is read without a count check, so a procedure that returns no
                    // table makes this throw and the catch reports code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serialises a DataTable as a JSON array with one object per
                        // row keyed by column name, so the caller must parse JsonData to get the
                        // rows.
                        Student = JsonConvert.SerializeObject(ds.Tables[0]);
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            JsonData = Student
                        });
                        // The code is forced to "1" when rows exist, and responseMessage stays
                        // unset; the procedure's @Rmessage is only passed on in the empty case.
                        responseSEObject.responseCode = "1";
                        responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                        responseSEObject.responseObject = objStudentEnquiryList;
                    }
                    else
                    {
                        // With no rows, responseObject is null (not an empty list), and the
                        // procedure's own code and message are returned.
                        responseSEObject.responseObject = null;
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.RecordCount = 0;
                        responseSEObject.responseMessage = Rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }

        /// <summary>
        /// Assigns one or more enquiries to a staff member through dbo.SaveAssignLeadToStaff, and
        /// returns any rows the procedure sends back as one JSON string along with its code and
        /// message.
        /// </summary>
        public ResponseStudentEnquiry SaveAssignLeadToStaff(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            string Student = string.Empty;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // StudentEnqireIds is sent as text under @StudentEnquiryMasterId exactly as the
                // caller built it; its format is left to the procedure.
                spParameters.Add("@StudentEnquiryMasterId", DbType.String, objStudentEnquiry.StudentEnqireIds, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objStudentEnquiry.CreatedBy, ParameterDirection.Input);
                // StaffId is sent as @Staff, and CreatedBy records who made the assignment call.
                spParameters.Add("@Staff", DbType.Int32, objStudentEnquiry.StaffId, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, objStudentEnquiry.Action2, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveAssignLeadToStaff", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Student = JsonConvert.SerializeObject(ds.Tables[0]);
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            JsonData = Student
                        });
                        // Unlike SaveGetFollowUp, the procedure's own code and message are passed
                        // through when rows exist, not a fixed "1".
                        responseSEObject.responseMessage = Rmessage;
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                        responseSEObject.responseObject = objStudentEnquiryList;
                    }
                    else
                    {
                        // No rows: null responseObject with the procedure's code and message, and
                        // RecordCount 0.
                        responseSEObject.responseObject = null;
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.RecordCount = 0;
                        responseSEObject.responseMessage = Rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }

        /// <summary>
        /// Lists leads by branch, class, staff and optional date range through
        /// AssignLeadToStaffList, and always returns the first result table as a JSON string.
        /// </summary>
        public ResponseStudentEnquiry AssignLeadToStaffList(BO.StudentEnquiry objStudentEnquiry, BO.Common objCommon)
        {
            string StudentEnquiryList = string.Empty;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objStudentEnquiry.ClassIdEnquiryFor, ParameterDirection.Input);
                spParameters.Add("@StaffId", DbType.Int32, objStudentEnquiry.StaffId, ParameterDirection.Input);
                // An exact "" sends a null ToDate. A null ToDate is not "" and makes ParseExact
                // throw, which the catch reports as code "0".
                if (objStudentEnquiry.ToDate == "")
                {
                    spParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime date = DateTime.ParseExact(objStudentEnquiry.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@ToDate", DbType.Date, date, ParameterDirection.Input);
                }
                // FromDate follows the same rule; the two bounds are independent, so either side
                // can be left open.
                if (objStudentEnquiry.FromDate == "")
                {
                    spParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime frmdate = DateTime.ParseExact(objStudentEnquiry.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@FromDate", DbType.Date, frmdate, ParameterDirection.Input);
                }

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "AssignLeadToStaffList", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                // Serialised without checking row count, so an empty table becomes "[]" and still
                // comes back under the procedure's code. A missing table throws and becomes code
                // "0".
                StudentEnquiryList = JsonConvert.SerializeObject(ds.Tables[0]);
                objStudentEnquiryList.Add(new BO.StudentEnquiry
                {
                    JsonData = StudentEnquiryList
                });
                return new ResponseStudentEnquiry
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentEnquiryList
                };
            }
            catch (Exception ex)
            {
                new StackTrace();
                return new ResponseStudentEnquiry
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
            finally
            {
            }
        }
        public ResponseStudentEnquiry GetFollowByStatusForApp(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            string Student = string.Empty;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objStudentEnquiry.Action2, ParameterDirection.Input);
                // StudentEnqueryId, CreatedBy, AutoId and Discription are always database null
                // here, so only action, branch, dates and status reach the procedure from the
                // caller.
                spParameters.Add("@StudentEnqueryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                spParameters.Add("@AutoId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                // FromDate and ToDate are passed as the caller's raw strings with DbType.Date, not
                // parsed with ParseExact as in the other methods, so any conversion is left to the
                // data provider.
                spParameters.Add("@FromDate", DbType.Date, objStudentEnquiry.FromDate, ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.Date, objStudentEnquiry.ToDate, ParameterDirection.Input);
                spParameters.Add("@Status", DbType.String, objStudentEnquiry.Status, ParameterDirection.Input);
                spParameters.Add("@Discription", DbType.String, DBNull.Value, ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Same procedure as SaveGetFollowUp but called with @FromDate/@ToDate and without
                // @Date; which parameters it uses is chosen by @Action.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveGetFollowUp", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Student = JsonConvert.SerializeObject(ds.Tables[0]);
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            JsonData = Student
                        });
                        // Rows present: code forced to "1" and the rows returned as one JSON
                        // string, with responseMessage left unset.
                        responseSEObject.responseCode = "1";
                        responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                        responseSEObject.responseObject = objStudentEnquiryList;
                    }
                    else
                    {
                        responseSEObject.responseObject = null;
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.RecordCount = 0;
                        responseSEObject.responseMessage = Rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        /// <summary>
        /// Runs dbo.GetFilterFollowUpReport for a staff member, status, assignment status and
        /// branch, and returns the rows as a single JSON string.
        /// </summary>
        public ResponseStudentEnquiry GetFilterFollowUpReport(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            string Student = string.Empty;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@StaffId", DbType.Int32, objStudentEnquiry.StaffId, ParameterDirection.Input);
                spParameters.Add("@Status", DbType.String, objStudentEnquiry.Status, ParameterDirection.Input);
                // AssignStatus and Status are sent as text exactly as given; there is no
                // blank-to-null conversion, so "" reaches the procedure as an empty string.
                spParameters.Add("@AssignStatus", DbType.String, objStudentEnquiry.AssignStatus, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetFilterFollowUpReport", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Student = JsonConvert.SerializeObject(ds.Tables[0]);
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            JsonData = Student
                        });
                        // Rows present: code "1", the row count and the JSON item; the procedure's
                        // message is only used when nothing comes back.
                        responseSEObject.responseCode = "1";
                        responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                        responseSEObject.responseObject = objStudentEnquiryList;
                    }
                    else
                    {
                        responseSEObject.responseObject = null;
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.RecordCount = 0;
                        responseSEObject.responseMessage = Rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        /// <summary>
        /// Runs dbo.GetDayWiseLeadsReport for a branch over an optional date range and returns the
        /// first table as one JSON string.
        /// </summary>
        public ResponseStudentEnquiry GetDayWiseLeadsReport(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            string Student = string.Empty;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                // An exact "" means no upper bound; null is not treated as empty and ends in the
                // catch through ParseExact.
                if (objStudentEnquiry.ToDate == "")
                {
                    spParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime date = DateTime.ParseExact(objStudentEnquiry.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@ToDate", DbType.Date, date, ParameterDirection.Input);
                }
                // Same rule for the lower bound.
                if (objStudentEnquiry.FromDate == "")
                {
                    spParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime frmdate = DateTime.ParseExact(objStudentEnquiry.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@FromDate", DbType.Date, frmdate, ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetDayWiseLeadsReport", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        Student = JsonConvert.SerializeObject(ds.Tables[0]);
                        objStudentEnquiryList.Add(new BO.StudentEnquiry
                        {
                            JsonData = Student
                        });
                        // As in the other JSON reports, a fixed "1" replaces the procedure's code
                        // when rows exist.
                        responseSEObject.responseCode = "1";
                        responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                        responseSEObject.responseObject = objStudentEnquiryList;
                    }
                    else
                    {
                        responseSEObject.responseObject = null;
                        responseSEObject.responseCode = Rcode;
                        responseSEObject.RecordCount = 0;
                        responseSEObject.responseMessage = Rmessage;
                    }
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        /// <summary>
        /// Builds the app's day-wise lead report from two result sets of
        /// dbo.GetDayWiseLeadsReportApp. Table 0 gives per-day counters and table 1 gives lead
        /// details, and both are returned in one wrapper item.
        /// </summary>
        public ResponseStudentEnquiry GetDayWiseLeadsReportApp(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            string Student = string.Empty;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Two table names, so ExecuteDataSet loads two result sets into ds; the code below
                // reads them by position, Tables[0] and Tables[1].
                string[] tables = { "DayWisecount", "DayWisecountDetails" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                // Dates follow the "" means null rule, and non-empty values must be exactly
                // dd-MM-yyyy.
                if (objStudentEnquiry.ToDate == "")
                {
                    spParameters.Add("@ToDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime date = DateTime.ParseExact(objStudentEnquiry.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@ToDate", DbType.Date, date, ParameterDirection.Input);
                }
                if (objStudentEnquiry.FromDate == "")
                {
                    spParameters.Add("@FromDate", DbType.Date, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    DateTime frmdate = DateTime.ParseExact(objStudentEnquiry.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    spParameters.Add("@FromDate", DbType.Date, frmdate, ParameterDirection.Input);
                }
                // Action2 selects the report mode on the procedure side; it is sent even when both
                // dates are null.
                spParameters.Add("@Action", DbType.String, objStudentEnquiry.Action2, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetDayWiseLeadsReportApp", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                List<DayWisecount> objdaywisecount = new List<DayWisecount>();
                List<DayWisecountDetails> objdaywisecountdetails = new List<DayWisecountDetails>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Each count column is read with Convert.ToInt32 with no DBNull guard, so
                        // a null count in any row throws and the whole report comes back as code
                        // "0".
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objdaywisecount.Add(new DayWisecount
                            {
                                TotalLeads = Convert.ToInt32(dr["TotalLeads"]),
                                AssignedLeads = Convert.ToInt32(dr["AssignedLeads"]),
                                UnAssignedLeads = Convert.ToInt32(dr["UnAssignedLeads"]),
                                PendingLeads = Convert.ToInt32(dr["PendingLeads"]),
                                UnderProcessLeads = Convert.ToInt32(dr["UnderProcessLeads"]),
                                RejectLeads = Convert.ToInt32(dr["RejectLeads"]),
                                ConfirmedLeads = Convert.ToInt32(dr["ConfirmedLeads"]),
                                EnqDate = Convert.ToString(dr["EnqDate"])
                            });
                        }
                    }

                    // Tables[1] must exist even if it is empty. A procedure that returns only one
                    // result set makes this throw, and the report fails with code "0".
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            // Lead details are copied mostly as text. StudentEnquiryMasterId,
                            // BranchId and StaffId must be non-null numbers, so an unassigned lead
                            // with a null StaffId would make the call fail.
                            objdaywisecountdetails.Add(new DayWisecountDetails
                            {
                                StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                Discription = Convert.ToString(dr["Discription"]),
                                Date = Convert.ToString(dr["Date"]),
                                Status = Convert.ToString(dr["Status"]),
                                AssignStatus = Convert.ToString(dr["AssignStatus"]),
                            });
                        }

                    }
                    // Exactly one wrapper item is returned, and the caller finds the data in its
                    // DayWisecount and DayWisecountDetails lists, not in the usual enquiry fields.
                    objStudentEnquiryList.Add(new BO.StudentEnquiry
                    {
                        DayWisecount = objdaywisecount,
                        DayWisecountDetails = objdaywisecountdetails,
                    });
                    // Code "1" is set whenever ds exists, even when both tables were empty; in
                    // that case the caller gets a wrapper with two empty lists.
                    responseSEObject.responseCode = "1";
                    // Counts only the day rows from table 0. The number of detail rows is
                    // available as DayWisecountDetails.Count.
                    responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                    responseSEObject.responseObject = objStudentEnquiryList;
                }
                else
                {
                    responseSEObject.responseObject = null;
                    responseSEObject.responseCode = Rcode;
                    responseSEObject.RecordCount = 0;
                    responseSEObject.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        /// <summary>
        /// Same two-table counters-and-details report as GetDayWiseLeadsReportApp, but from
        /// dbo.GetDayWiseLeadsReportTotal and with no date inputs, only branch and Action2.
        /// </summary>
        public ResponseStudentEnquiry GetDayWiseLeadsReportTotal(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tables = { "DayWisecount", "DayWisecountDetails" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // Only branch and action are sent; the range the totals cover is decided by the
                // procedure.
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, objStudentEnquiry.Action2, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetDayWiseLeadsReportTotal", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();

                List<DayWisecount> objdaywisecount = new List<DayWisecount>();
                List<DayWisecountDetails> objdaywisecountdetails = new List<DayWisecountDetails>();

                if (ds != null)
                {
                    // Per-day counters from table 0. Any DBNull count throws and turns the whole
                    // reply into code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objdaywisecount.Add(new DayWisecount
                            {

                                TotalLeads = Convert.ToInt32(dr["TotalLeads"]),
                                AssignedLeads = Convert.ToInt32(dr["AssignedLeads"]),
                                UnAssignedLeads = Convert.ToInt32(dr["UnAssignedLeads"]),
                                PendingLeads = Convert.ToInt32(dr["PendingLeads"]),
                                UnderProcessLeads = Convert.ToInt32(dr["UnderProcessLeads"]),
                                RejectLeads = Convert.ToInt32(dr["RejectLeads"]),
                                ConfirmedLeads = Convert.ToInt32(dr["ConfirmedLeads"]),
                                EnqDate = Convert.ToString(dr["EnqDate"])
                            });
                        }
                    }

                    // Table 1 is read unconditionally, so the procedure must always return a
                    // second result set, even an empty one.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {

                            objdaywisecountdetails.Add(new DayWisecountDetails
                            {
                                StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                Discription = Convert.ToString(dr["Discription"]),
                                Date = Convert.ToString(dr["Date"]),
                                Status = Convert.ToString(dr["Status"]),
                                AssignStatus = Convert.ToString(dr["AssignStatus"]),
                            });
                        }

                    }
                    // Same single-wrapper shape as the App report, so a caller can handle both
                    // responses with one code path.
                    objStudentEnquiryList.Add(new BO.StudentEnquiry
                    {
                        DayWisecount = objdaywisecount,
                        DayWisecountDetails = objdaywisecountdetails,
                    });
                    responseSEObject.responseCode = "1";
                    responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                    responseSEObject.responseObject = objStudentEnquiryList;
                }
                else
                {
                    responseSEObject.responseObject = null;
                    responseSEObject.responseCode = Rcode;
                    responseSEObject.RecordCount = 0;
                    responseSEObject.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        /// <summary>
        /// Returns the follow-up history of one enquiry in a branch from dbo.SaveGetFollowUpApp, as
        /// a list of FollowUp entries inside one wrapper item.
        /// </summary>
        public ResponseStudentEnquiry SaveGetFollowUpApp(BO.StudentEnquiry objStudentEnquiry)
        {
            ResponseStudentEnquiry responseSEObject = new ResponseStudentEnquiry();

            try
            {

                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor commandExecutor = new CommandExecutor(Convert.ToString(htSetting["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Two table names are passed, but only the first result set is mapped below; a
                // second one, if returned, is loaded and ignored.
                string[] tables = { "DayWisecount", "DayWisecountDetails" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@StudentEnqueryId", DbType.Int32, objStudentEnquiry.StudentEnquiryMasterId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentEnquiry.BranchId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveGetFollowUpApp", ds, tables, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentEnquiry> objStudentEnquiryList = new List<BO.StudentEnquiry>();
                List<FollowUp> objFollowUp = new List<FollowUp>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Description, date and status are copied as text. AutoId, BranchId
                            // and StudentEnqueryId must be non-null numbers, or the whole reply
                            // becomes code "0".
                            objFollowUp.Add(new FollowUp
                            {
                                Discription = Convert.ToString(dr["Discription"]),
                                Date = Convert.ToString(dr["Date"]),
                                Status = Convert.ToString(dr["Status"]),

                                AutoId = Convert.ToInt32(dr["AutoId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentEnqueryId = Convert.ToInt32(dr["StudentEnqueryId"]),
                            });
                        }
                    }
                    // The wrapper is added even when there are no rows, so the caller gets code
                    // "1", RecordCount 0 and an empty FollowUp list instead of a null
                    // responseObject.
                    objStudentEnquiryList.Add(new BO.StudentEnquiry
                    {
                        FollowUp = objFollowUp
                    });
                    responseSEObject.responseCode = "1";
                    // RecordCount matches the number of FollowUp entries, because each row of
                    // table 0 adds exactly one entry.
                    responseSEObject.RecordCount = ds.Tables[0].Rows.Count;
                    responseSEObject.responseObject = objStudentEnquiryList;
                }
                else
                {
                    responseSEObject.responseObject = null;
                    responseSEObject.responseCode = Rcode;
                    responseSEObject.RecordCount = 0;
                    responseSEObject.responseMessage = Rmessage;
                }
            }
            catch (Exception ex)
            {
                responseSEObject = new ResponseStudentEnquiry();
                responseSEObject.responseCode = "0";
                responseSEObject.responseMessage = ex.Message;
                responseSEObject.responseObject = null;
                return responseSEObject;
            }
            return responseSEObject;
        }
        #endregion Methods
        #endregion RdbmsType
    }
}
