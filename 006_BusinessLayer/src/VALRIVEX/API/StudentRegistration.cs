/*
 * Connects callers to SQL Server stored procedures for student enquiry and registration records.
 * Each data method reads the connection string from the application's "Setting" hashtable, builds
 * an SpParameters list and runs one procedure through CommandExecutor. It then wraps the @Rcode
 * and @Rmessage outputs, plus any mapped rows or JSON text, in a ResponseStudentRegistration.
 * Dates on the object side are day-first text (dd-MM-yyyy) and are rewritten year-first
 * (yyyy-MM-dd) before they reach a procedure; date columns coming back are formatted day-first
 * again. Exceptions thrown inside the try blocks become a response with code "0" and the exception
 * message instead of being rethrown. Apart from the objStudentRegistrationList property that
 * SecurityRefundletter assigns, the methods keep no state between calls.
 */
using BusinessLayer.VALRIVEX.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Linq;
using System.Web;
using System.Data.SqlTypes;
using System.Net;
using System.Net.Http;
using System.Configuration;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Every data method builds its own CommandExecutor, SpParameters and DataSet as locals, so two
    /// calls never share a parameter list or a result set. That holds whether callers use the
    /// instance from _getInstance or construct their own with new.
    /// </summary>
    public class StudentRegistration : Common
    {
        /// <summary>
        /// The single shared instance handed out by _getInstance.
        /// </summary>
        private static StudentRegistration studentRegistration;

        /// <summary>
        /// The first read constructs the instance and stores it in the static field; every later
        /// read in the same AppDomain returns that same object. Anything assigned to the instance,
        /// such as the property SecurityRefundletter writes, is therefore seen by every caller of
        /// this getter.
        /// </summary>
        public static StudentRegistration _getInstance
        {
            get
            {
                // The null test is what limits construction to the first read; after that the
                // static field keeps the object for the life of the AppDomain.
                if (studentRegistration == null)
                {
                    studentRegistration = new StudentRegistration();
                }
                return studentRegistration;
            }
        }
        /*Returns the IP address of the client making the current request*/
        public static string GetIPAddress()
        {
            // Needs a live HTTP request: outside one HttpContext.Current is null and reading
            // Request on the next line would throw NullReferenceException. UpdateRemarksSlip is
            // the only method in this class that calls it; the save and import methods take their
            // address from CommonMethods.GetIPAddress instead.
            System.Web.HttpContext context = System.Web.HttpContext.Current;
            // X-Forwarded-For is set by proxies and load balancers and lists the chain of
            // addresses with the originating client first, so it is preferred over the address of
            // the socket peer.
            string ipAddress = context.Request.ServerVariables["HTTP_X_FORWARDED_FOR"];

            if (!string.IsNullOrEmpty(ipAddress))
            {
                // Split keeps the spaces around each entry. A header of "A, B" yields "A" and "
                // B", and only the first entry is returned. That entry has no leading space unless
                // the header itself starts with one.
                string[] addresses = ipAddress.Split(',');
                if (addresses.Length != 0)
                {
                    return addresses[0];
                }
            }

            // Reached when the forwarding header is absent or empty. REMOTE_ADDR is the address of
            // the peer that opened the connection, which is the proxy itself when one sits in
            // front of the server.
            return context.Request.ServerVariables["REMOTE_ADDR"];
        }
        /// <summary>
        /// Maps blank text to SQL NULL: null, "" and all-whitespace strings such as "   " give
        /// DBNull.Value, and anything else comes back untouched, so " A " keeps its spaces. The
        /// cast to object lets both branches of the conditional share one type, so the result can
        /// go straight into SpParameters.Add or DataRow.Add.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Replaces a null nullable int with defaultValue (0 unless another is given) and returns
        /// it boxed: 7 stays 7 and null becomes 0. A plain int argument converts implicitly to int?
        /// and is never null, so it passes straight through. Because of this, a parameter fed from
        /// here can never be NULL on the database side.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value ?? defaultValue;
        }

        /// <summary>
        /// Rewrites day-first text as year-first text for a parameter declared as a string. For
        /// example, input with day 09 and month 04 in the form 09-04-yyyy comes out as yyyy-04-09.
        /// Blank input and text that does not match the format both give DBNull.Value. Unlike the
        /// inline ParseExact blocks elsewhere in this class, a malformed date never raises an error
        /// here; the procedure simply receives NULL.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            if (string.IsNullOrWhiteSpace(dateStr))
                return DBNull.Value;

            // With the invariant culture and the exact format, the day and month must each be two
            // digits and the parts must be separated by hyphens. Single-digit input such as
            // 9-4-yyyy fails here and falls through to the DBNull return.
            if (DateTime.TryParseExact(dateStr, inputFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out DateTime parsedDate))
            {
                // The result is a string, not a DateTime. The callers declare these parameters as
                // DbType.String, so the procedure receives this yyyy-MM-dd text as is.
                return parsedDate.ToString("yyyy-MM-dd");
            }

            return DBNull.Value;
        }


        /// <summary>
        /// Not used by the methods; each builds its own list.
        /// </summary>
        private List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList
        {
            get;
            set;
        }
        /// <summary>
        /// Runs SP_GETDelStudentRegisterList with paging, action, record id, branch, creator, date
        /// range, class and school values, and turns each row of its single result table into a
        /// StudentRegistration. objCommon.Action is passed through unchanged, and this method maps
        /// whatever rows come back whatever its value. Any exception, including a badly formatted
        /// FromDate or ToDate, yields responseCode "0" with the exception message and a null
        /// responseObject.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegList(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            try
            {
                
                Hashtable hashTable = new Hashtable();
                // The connection string is looked up on every call, from the "ConnectionString"
                // entry of the Hashtable stored under Application["Setting"]. If
                // HttpContext.Current or that application entry is missing, the lookup throws, and
                // the catch at the end reports it as code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                // The name is handed to ExecuteDataSet along with the dataset; the mapping below
                // reads the result by position, as Tables[0].
                string[] tableNamesDlr = { "StudentMaster" };

                // Each Add supplies the @-name, the DbType, the value and the direction the
                // procedure sees. Input values are taken from the objects as they stand at this
                // moment, so callers must fill the objects before calling.
                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // PageSize and Action come from the BO.Common object, while the filters below come
                // from the registration object; both arguments must be non-null or the property
                // reads throw and the call returns code "0".
                cmdParms.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                cmdParms.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                // StudentEnquiryMasterId and BranchId go through exactly as the object holds them;
                // no defaulting is applied to them here.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                // CreatedBy goes through GetIntOrDefault, so a missing creator is sent as 0, not
                // NULL.
                cmdParms.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objStudentRegistration.CreatedBy), ParameterDirection.Input);

                // Dates arrive day-first. ParseExact accepts only that exact shape and throws
                // FormatException otherwise, and the catch turns that into code "0" before the
                // procedure has run. For example, day 15 and month 08 of some year is re-emitted
                // as yyyy-08-15 and sent as text.
                if (!string.IsNullOrEmpty(objStudentRegistration.FromDate))
                {
                    DateTime fromDate = DateTime.ParseExact(objStudentRegistration.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null or empty FromDate is sent as SQL NULL rather than as an empty string.
                    cmdParms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Same conversion for the upper bound. The two dates are checked independently, so
                // a valid FromDate with a malformed ToDate still fails the whole call, because the
                // exception comes before the procedure runs.
                if (!string.IsNullOrEmpty(objStudentRegistration.ToDate))
                {
                    DateTime toDate = DateTime.ParseExact(objStudentRegistration.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The class filter is taken from ClassIdEnquiryFor, the class on the enquiry, not
                // from CurrentClassId.
                cmdParms.Add("@ClassId", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@SchoolId", DbType.Int32, objStudentRegistration.SchoolId, ParameterDirection.Input);
                // @Rcode (Int16) and @Rmessage are outputs that start at 0 and "". Whatever the
                // procedure writes into them is read back after execution and copied into the
                // response unchanged.
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills dsStudentDetails with the procedure's result sets. The
                // output parameter values are read only after it returns, which is why the
                // GetOutputParamValue calls come after it.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStudentRegisterList", dsStudentDetails, tableNamesDlr, cmdParms);
                // Convert.ToString turns a NULL output into "" and a short into its digits, so a
                // procedure that sets 1 gives the string "1" in responseCode.
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                // A new local list on every call, with the same name as the class property, so
                // rows from one call never appear in another call's response.
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();

                // Rows are mapped only when exactly one table came back. If the procedure returns
                // no table or several, the list stays empty while the code and message are still
                // passed on.
                if (dsStudentDetails != null && dsStudentDetails.Tables.Count == 1)
                {
                    // Each DataRow becomes one StudentRegistration. Date columns are formatted
                    // back to dd-MM-yyyy, the shape the save methods parse, so a fetched record
                    // can be posted back unchanged. A NULL DOB, EnquiryDate or anniversaryDate
                    // becomes null, a NULL AdmissionDate becomes "", and a NULL RegistrationDate
                    // throws.
                    foreach (DataRow dr in dsStudentDetails.Tables[0].Rows)
                    {
                        // Columns read with a bare Convert.ToInt32 (BranchId,
                        // StudentEnquiryMasterId, IsActive, AdmissionStatus, IsRegistrationActive,
                        // IsRegistration, IsAdmission) must never be NULL. A DBNull there throws
                        // InvalidCastException and the whole call returns code "0". Guarded ids
                        // fall back to 0, bare Convert.ToString turns NULL into "", and a column
                        // missing from the result throws ArgumentException. Several properties
                        // come from differently named columns: CategoryId from CategoryCode, EWS
                        // from IsEWS, BankAccountNo from ParentsAccountNumber, SpecialProblemId
                        // from ProblemCode, SpecialTalent from TalentName, StaffName from
                        // CreatedBy.
                        objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            GenderId = Convert.ToInt32(dr["GenderId"] is DBNull ? 0 : dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                            ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryCode"] is DBNull ? 0 : dr["CategoryCode"]),
                            Category = Convert.ToString(dr["CategoryName"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EWS = Convert.ToString(dr["IsEWS"]),
                            ReferalBy = Convert.ToString(dr["ReferalBy"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"] is DBNull ? 0 : dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"] is DBNull ? 0 : dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"] is DBNull ? 0 : dr["CityId"]),
                            Pincode = Convert.ToString(dr["PinCode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            FatherJob = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualification = Convert.ToString((dr["FatherMaxQualName"])),
                            MotherJob = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualification = Convert.ToString((dr["MotherMaxQualName"])),
                            FatherAadharNo = Convert.ToString((dr["FatherAadharNo"])),
                            MotherAadharNo = Convert.ToString((dr["MotherAadharNo"])),
                            FamilyId = Convert.ToString((dr["FamilyId"])),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                            ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"] is DBNull ? 0 : dr["ShiftPreferenceId"]),
                            ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                            SpecialTalent = Convert.ToString(dr["TalentName"]),
                            SpecialProblem = Convert.ToString(dr["ProblemName"]),
                            SpecialProblemId = Convert.ToInt32(dr["ProblemCode"] is DBNull ? 0 : dr["ProblemCode"]),
                            EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                            IsRegistrationActive = Convert.ToInt32(dr["IsRegistrationActive"]),
                            RegistrationDate = Convert.ToDateTime(dr["RegistrationDate"]).ToString("dd-MM-yyyy"),
                            RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                            IsRegistration = Convert.ToInt32(dr["IsRegistration"]),
                            IsAdmission = Convert.ToInt32(dr["IsAdmission"]),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? "" : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            TransactionTypeId = Convert.ToInt32(dr["TransactionTypeId"] == DBNull.Value || dr["TransactionTypeId"] == null ? 0 : dr["TransactionTypeId"]),
                            TransactionType = Convert.ToString(dr["TransactionType"] == DBNull.Value || dr["TransactionType"] == null ? "" : dr["TransactionType"]),
                            Amount = Convert.ToString(dr["Amount"] == DBNull.Value || dr["Amount"] == null ? "" : dr["Amount"]),
                            BankName = Convert.ToString(dr["BankName"] == DBNull.Value || dr["BankName"] == null ? "" : dr["BankName"]),
                            ChequeNo = Convert.ToString(dr["ChequeNo"] == DBNull.Value || dr["ChequeNo"] == null ? "" : dr["ChequeNo"]),
                            Remarks = Convert.ToString(dr["Remarks"] == DBNull.Value || dr["Remarks"] == null ? "" : dr["Remarks"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"] == DBNull.Value || dr["AdmissionNo"] == null ? "" : dr["AdmissionNo"]),
                            StaffName = Convert.ToString(dr["CreatedBy"] == DBNull.Value || dr["CreatedBy"] == null ? "" : dr["CreatedBy"]),
                            StageId = Convert.ToInt32(dr["StageId"] == DBNull.Value || dr["StageId"] == null ? 0 : dr["StageId"]),
                            StageName = Convert.ToString(dr["StageName"]),
                        });
                    }
                }

                // Success path: the code and message come straight from the procedure, and
                // responseObject is the list, which is empty when nothing was mapped. RecordCount
                // is not set here, unlike the session-wise variants.
                return new ResponseStudentRegistration
                {
                    responseCode = sCode,
                    responseMessage = sMessage,
                    responseObject = objStudentRegistrationList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                // Failure response: "0" as the code, the exception text as the message and no
                // list, so callers must check responseObject for null before iterating it.
                return new ResponseStudentRegistration
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegListForsessionwise(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            try
            {
               
                var hashTable = new Hashtable();
                // Like every other method here, it builds a fresh CommandExecutor from the
                // application-wide connection string instead of keeping one on the shared
                // instance.
                var cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                var dsStudentDetails = new DataSet();
                var tableNamesDlr = new[] { "StudentMaster" };

                var cmdParms = new SpParameters(RdbmsType.SqlServer);
                // The paging size and the action string come from the BO.Common argument; the ids
                // and filters come from the registration argument.
                cmdParms.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                cmdParms.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);

                // Dates are converted inline with ParseExact, so a malformed FromDate aborts the
                // call with code "0". The WithMultyMode list further down converts through
                // GetSqlDateOrDbNull and would send NULL instead.
                if (!string.IsNullOrEmpty(objStudentRegistration.FromDate))
                {
                    DateTime fromDate = DateTime.ParseExact(objStudentRegistration.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The upper bound follows the same rule: empty sends NULL, well-formed day-first
                // text is sent year-first, and anything else throws.
                if (!string.IsNullOrEmpty(objStudentRegistration.ToDate))
                {
                    DateTime toDate = DateTime.ParseExact(objStudentRegistration.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Session is passed as the raw string with no blank-to-NULL mapping, unlike the
                // values that go through GetStringOrDbNull.
                cmdParms.Add("@Session", DbType.String, objStudentRegistration.Session, ParameterDirection.Input);
                cmdParms.Add("@ClassId", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@SchoolId", DbType.Int32, objStudentRegistration.SchoolId, ParameterDirection.Input);
                // AdmStatus and IsRegActive are declared as DbType.String and passed without any
                // conversion here, whatever they contain.
                cmdParms.Add("@AdmStatus", DbType.String, objStudentRegistration.AdmStatus, ParameterDirection.Input);
                cmdParms.Add("@IsRegActive", DbType.String, objStudentRegistration.IsRegActive, ParameterDirection.Input);


              
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The schema-qualified name is passed as the command text for
                // CommandType.StoredProcedure.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDelStudentRegisterListSessionwise]", dsStudentDetails, tableNamesDlr, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();

                // Same single-table rule as the plain range list: any other table count leaves the
                // list empty.
                if (dsStudentDetails != null && dsStudentDetails.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudentDetails.Tables[0].Rows)
                    {
                        // Same column mapping as GetDeleteStudentRegList up to AdmissionNo, with
                        // the same non-NULL requirements for the bare Convert.ToInt32 and
                        // RegistrationDate columns.
                        objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            GenderId = Convert.ToInt32(dr["GenderId"] is DBNull ? 0 : dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                            ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryCode"] is DBNull ? 0 : dr["CategoryCode"]),
                            Category = Convert.ToString(dr["CategoryName"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EWS = Convert.ToString(dr["IsEWS"]),
                            ReferalBy = Convert.ToString(dr["ReferalBy"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"] is DBNull ? 0 : dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"] is DBNull ? 0 : dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"] is DBNull ? 0 : dr["CityId"]),
                            Pincode = Convert.ToString(dr["PinCode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            FatherJob = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualification = Convert.ToString((dr["FatherMaxQualName"])),
                            MotherJob = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualification = Convert.ToString((dr["MotherMaxQualName"])),
                            FatherAadharNo = Convert.ToString((dr["FatherAadharNo"])),
                            MotherAadharNo = Convert.ToString((dr["MotherAadharNo"])),
                            FamilyId = Convert.ToString((dr["FamilyId"])),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                            ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"] is DBNull ? 0 : dr["ShiftPreferenceId"]),
                            ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                            SpecialTalent = Convert.ToString(dr["TalentName"]),
                            SpecialProblem = Convert.ToString(dr["ProblemName"]),
                            SpecialProblemId = Convert.ToInt32(dr["ProblemCode"] is DBNull ? 0 : dr["ProblemCode"]),
                            EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                            IsRegistrationActive = Convert.ToInt32(dr["IsRegistrationActive"]),
                            RegistrationDate = Convert.ToDateTime(dr["RegistrationDate"]).ToString("dd-MM-yyyy"),
                            RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                            IsRegistration = Convert.ToInt32(dr["IsRegistration"]),
                            IsAdmission = Convert.ToInt32(dr["IsAdmission"]),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? "" : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            TransactionTypeId = Convert.ToInt32(dr["TransactionTypeId"] == DBNull.Value || dr["TransactionTypeId"] == null ? 0 : dr["TransactionTypeId"]),
                            TransactionType = Convert.ToString(dr["TransactionType"] == DBNull.Value || dr["TransactionType"] == null ? "" : dr["TransactionType"]),
                            Amount = Convert.ToString(dr["Amount"] == DBNull.Value || dr["Amount"] == null ? "" : dr["Amount"]),
                            BankName = Convert.ToString(dr["BankName"] == DBNull.Value || dr["BankName"] == null ? "" : dr["BankName"]),
                            ChequeNo = Convert.ToString(dr["ChequeNo"] == DBNull.Value || dr["ChequeNo"] == null ? "" : dr["ChequeNo"]),
                            Remarks = Convert.ToString(dr["Remarks"] == DBNull.Value || dr["Remarks"] == null ? "" : dr["Remarks"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"] == DBNull.Value || dr["AdmissionNo"] == null ? "" : dr["AdmissionNo"]),
                             
                        });
                    }
                }

                // RecordCount reads Tables[0] outside the one-table check. A procedure that
                // returns no result set therefore makes this line throw IndexOutOfRangeException,
                // and the call reports code "0" instead of an empty list. With exactly one table
                // the count equals the list length; with several it counts table 0's rows while
                // the list stays empty.
                return new ResponseStudentRegistration
                {
                    RecordCount = dsStudentDetails.Tables[0].Rows.Count,
                    responseCode = sCode,
                    responseMessage = sMessage,
                    responseObject = objStudentRegistrationList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                // RecordCount is not assigned in the failure response.
                return new ResponseStudentRegistration
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Lists registrations for one branch and school on one registration day through
        /// SP_GetDatewiseStudentRegisterList. Unlike the range lists, when no rows come back it
        /// replaces the procedure's code and message with "0" and "Data Not Found !!!", an empty
        /// list and RecordCount 0.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDateWiseStudentRegList(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration)
        {
            // Created before the try, so the catch fills in this same object rather than building
            // a new one.
            ResponseStudentRegistration objResponse = new ResponseStudentRegistration();
            try
            {
              
                Hashtable hashTable = new Hashtable();
                // Same per-call lookup of the connection string from Application["Setting"]; a
                // missing entry ends in the catch with code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };


               SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // Branch and school are sent exactly as held; there is no 0 fallback because these
                // properties are passed directly rather than through GetIntOrDefault.
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@SchoolId", DbType.Int32, objStudentRegistration.SchoolId, ParameterDirection.Input);

                // RegistrationDate arrives day-first and is sent year-first. An empty value sends
                // NULL, and a badly shaped one throws FormatException before the procedure runs.
                if (!string.IsNullOrEmpty(objStudentRegistration.RegistrationDate))
                {
                    DateTime Registrationdate = DateTime.ParseExact(objStudentRegistration.RegistrationDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistrationDate", DbType.String, Registrationdate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistrationDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

          
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Called with its dbo schema prefix; the one table name labels the result set.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GetDatewiseStudentRegisterList]", dsStudentDetails, tableNamesDlr, cmdParms);
                // The procedure's own code and message are kept only when rows come back; the
                // empty branches below overwrite them.
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                // Created before the row check, so even the empty answers return a list object
                // rather than null.
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();

                if (dsStudentDetails != null)
                {
                    // Tables[0] is read without checking Tables.Count. A procedure that returns no
                    // result set throws IndexOutOfRangeException, and the catch answers code "0"
                    // with that exception's message; zero rows goes to the else branch instead.
                    if(dsStudentDetails.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsStudentDetails.Tables[0].Rows)
                        {
                            // Same mapping as the range lists, without StaffName, StageId and
                            // StageName. A NULL in any bare-converted integer column or in
                            // RegistrationDate aborts the whole list, not just that row.
                            objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                                EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                GenderId = Convert.ToInt32(dr["GenderId"] is DBNull ? 0 : dr["GenderId"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                                ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                                CategoryId = Convert.ToInt32(dr["CategoryCode"] is DBNull ? 0 : dr["CategoryCode"]),
                                Category = Convert.ToString(dr["CategoryName"]),
                                SubCategory = Convert.ToString(dr["SubCategory"]),
                                EWS = Convert.ToString(dr["IsEWS"]),
                                ReferalBy = Convert.ToString(dr["ReferalBy"]),
                                Country = Convert.ToString(dr["CountryName"]),
                                CountryId = Convert.ToInt32(dr["CountryMasterId"] is DBNull ? 0 : dr["CountryMasterId"]),
                                State = Convert.ToString(dr["StateName"]),
                                StateId = Convert.ToInt32(dr["StateMasterId"] is DBNull ? 0 : dr["StateMasterId"]),
                                City = Convert.ToString(dr["CityName"]),
                                CityId = Convert.ToInt32(dr["CityId"] is DBNull ? 0 : dr["CityId"]),
                                Pincode = Convert.ToString(dr["PinCode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                FatherJob = Convert.ToString(dr["FatherJobName"]),
                                FatherMaxQualification = Convert.ToString((dr["FatherMaxQualName"])),
                                MotherJob = Convert.ToString(dr["MotherJobName"]),
                                MotherMaxQualification = Convert.ToString((dr["MotherMaxQualName"])),
                                FatherAadharNo = Convert.ToString((dr["FatherAadharNo"])),
                                MotherAadharNo = Convert.ToString((dr["MotherAadharNo"])),
                                FamilyId = Convert.ToString((dr["FamilyId"])),
                                AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                                BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                                CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                                CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                                CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                                CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                                ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"] is DBNull ? 0 : dr["ShiftPreferenceId"]),
                                ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                                SpecialTalent = Convert.ToString(dr["TalentName"]),
                                SpecialProblem = Convert.ToString(dr["ProblemName"]),
                                SpecialProblemId = Convert.ToInt32(dr["ProblemCode"] is DBNull ? 0 : dr["ProblemCode"]),
                                EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                                IsRegistrationActive = Convert.ToInt32(dr["IsRegistrationActive"]),
                                RegistrationDate = Convert.ToDateTime(dr["RegistrationDate"]).ToString("dd-MM-yyyy"),
                                RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                                IsRegistration = Convert.ToInt32(dr["IsRegistration"]),
                                IsAdmission = Convert.ToInt32(dr["IsAdmission"]),
                                AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? "" : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                TransactionTypeId = Convert.ToInt32(dr["TransactionTypeId"] == DBNull.Value || dr["TransactionTypeId"] == null ? 0 : dr["TransactionTypeId"]),
                                TransactionType = Convert.ToString(dr["TransactionType"] == DBNull.Value || dr["TransactionType"] == null ? "" : dr["TransactionType"]),
                                Amount = Convert.ToString(dr["Amount"] == DBNull.Value || dr["Amount"] == null ? "" : dr["Amount"]),
                                BankName = Convert.ToString(dr["BankName"] == DBNull.Value || dr["BankName"] == null ? "" : dr["BankName"]),
                                ChequeNo = Convert.ToString(dr["ChequeNo"] == DBNull.Value || dr["ChequeNo"] == null ? "" : dr["ChequeNo"]),
                                Remarks = Convert.ToString(dr["Remarks"] == DBNull.Value || dr["Remarks"] == null ? "" : dr["Remarks"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNo"] == DBNull.Value || dr["AdmissionNo"] == null ? "" : dr["AdmissionNo"]),
                            });
                        }
                        // Success keeps the procedure's code and message and counts table 0's
                        // rows, which here equals the list length because every row was added or
                        // the call already failed.
                        objResponse.responseCode = sCode;
                        objResponse.responseMessage = sMessage;
                        objResponse.responseObject = objStudentRegistrationList;
                        objResponse.RecordCount = dsStudentDetails.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // The procedure's code and message are discarded in favour of "0" and
                        // fixed text. Callers get the same code here as on an exception and must
                        // look at the message or RecordCount to tell the two apart.
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Data Not Found !!!";
                        objResponse.responseObject = objStudentRegistrationList;
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    // Same empty answer when the dataset reference is null.
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Data Not Found !!!";
                    objResponse.responseObject = objStudentRegistrationList;
                    objResponse.RecordCount = 0;
                }

                // Both the success and the empty branches reach this single return.
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                // The error answer reuses objResponse: code "0", the exception text and a null
                // list. RecordCount keeps whatever value the object was constructed with.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }

        /// <summary>
        /// Sends one enquiry or registration record to the add/update procedure
        /// SP_AddUpdateStudentRegistration and returns the record id it writes back. Day-first
        /// dates are rewritten year-first, blank dates become NULL, an empty Amount becomes "0",
        /// and the creating user and client address are attached. ExecuteDBQuery is used because
        /// only output parameters are read, not result rows.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            // Null until the end of the try. The catch returns its own object early, so the final
            // return is reached only on success.
            ResponseStudentRegistration objResponse = null;
            try
            {
               
                Hashtable hashTable = new Hashtable();
                // A missing Application["Setting"] entry or HttpContext throws inside the try and
                // comes back as code "0"; nothing has been sent to the database at that point.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };


                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // InputOutput: the id sent in is what the procedure sees, and whatever value the
                // procedure leaves in the parameter is read back at the end. That is how an id
                // assigned by the procedure reaches the caller.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                // Names and the other text fields go through as-is. Unlike GetStringOrDbNull,
                // blank strings here stay blank rather than becoming NULL.
                cmdParms.Add("@StudentName", DbType.String, objStudentRegistration.StudentName, ParameterDirection.Input);
                cmdParms.Add("@FatherName", DbType.String, objStudentRegistration.FatherName, ParameterDirection.Input);
                cmdParms.Add("@MotherName", DbType.String, objStudentRegistration.MotherName, ParameterDirection.Input);
                // Null or empty DOB sends NULL. Otherwise the text must be exactly dd-MM-yyyy, or
                // FormatException stops the save before the procedure is called.
                if (!string.IsNullOrEmpty(objStudentRegistration.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentRegistration.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@AadharNumber", DbType.String, objStudentRegistration.AadharNumber, ParameterDirection.Input);
                // GenderId is sent under the name @Gender, and ShiftPreferenceId further down
                // under @ShiftPreference, so parameter names do not always mirror property names.
                cmdParms.Add("@Gender", DbType.Int32, objStudentRegistration.GenderId, ParameterDirection.Input);
                // ClassIdEnquiryFor and the other Int32 ids are sent exactly as held; 0 reaches
                // the procedure as 0, not as NULL.
                cmdParms.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@MobileNo1", DbType.String, objStudentRegistration.MobileNo1, ParameterDirection.Input);
                cmdParms.Add("@MobileNo2", DbType.String, objStudentRegistration.MobileNo2, ParameterDirection.Input);
                cmdParms.Add("@LandlineNo", DbType.String, objStudentRegistration.LandlineNo, ParameterDirection.Input);
                // The property is EnquiryDate but the parameter is @RegistDate. It gets the same
                // day-first to year-first rewrite, with NULL for a blank value.
                if (!string.IsNullOrEmpty(objStudentRegistration.EnquiryDate))
                {
                    DateTime enquirydate = DateTime.ParseExact(objStudentRegistration.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistDate", DbType.String, enquirydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The category is sent by id, while the subcategory, EWS flag and referral go as
                // text exactly as held.
                cmdParms.Add("@CategoryId", DbType.Int32, objStudentRegistration.CategoryId, ParameterDirection.Input);
                cmdParms.Add("@SubCategory", DbType.String, objStudentRegistration.SubCategory, ParameterDirection.Input);
                cmdParms.Add("@IsEWS", DbType.String, objStudentRegistration.EWS, ParameterDirection.Input);
                cmdParms.Add("@ReferalBy", DbType.String, objStudentRegistration.ReferalBy, ParameterDirection.Input);
                // Only the city id is sent here; this procedure takes no country or state
                // parameters.
                cmdParms.Add("@CityId", DbType.Int32, objStudentRegistration.CityId, ParameterDirection.Input);
                cmdParms.Add("@Pincode", DbType.String, objStudentRegistration.Pincode, ParameterDirection.Input);
                cmdParms.Add("@AddressLine1", DbType.String, objStudentRegistration.AddressLine1, ParameterDirection.Input);
                cmdParms.Add("@AddressLine2", DbType.String, objStudentRegistration.AddressLine2, ParameterDirection.Input);
                cmdParms.Add("@FatherJob", DbType.String, objStudentRegistration.FatherJob, ParameterDirection.Input);
                cmdParms.Add("@FatherMaxQualification", DbType.String, objStudentRegistration.FatherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@MotherJob", DbType.String, objStudentRegistration.MotherJob, ParameterDirection.Input);
                cmdParms.Add("@MotherMaxQualification", DbType.String, objStudentRegistration.MotherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@FatherAadharNo", DbType.String, objStudentRegistration.FatherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@MotherAadharNo", DbType.String, objStudentRegistration.MotherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@FamilyId", DbType.String, objStudentRegistration.FamilyId, ParameterDirection.Input);
                // The anniversary date follows the same rule as DOB: blank sends NULL, and
                // anything not in exact dd-MM-yyyy form throws.
                if (!string.IsNullOrEmpty(objStudentRegistration.AnniversaryDate))
                {
                    DateTime anniversarydate1 = DateTime.ParseExact(objStudentRegistration.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@AnniversaryDate", DbType.String, anniversarydate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@BankAccountNo", DbType.String, objStudentRegistration.BankAccountNo, ParameterDirection.Input);
                // CurrentClassId goes as Int32 while CurrentClassPercentage goes as text, so no
                // numeric check of the percentage happens in this method.
                cmdParms.Add("@CurrentClassId", DbType.Int32, objStudentRegistration.CurrentClassId, ParameterDirection.Input);
                cmdParms.Add("@CurrentSchoolName", DbType.String, objStudentRegistration.CurrentSchoolName, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassPercentage", DbType.String, objStudentRegistration.CurrentClassPercentage, ParameterDirection.Input);
                cmdParms.Add("@ShiftPreference", DbType.Int32, objStudentRegistration.ShiftPreferenceId, ParameterDirection.Input);
                cmdParms.Add("@SpecialTalent", DbType.String, objStudentRegistration.SpecialTalent, ParameterDirection.Input);
                cmdParms.Add("@SpecialProblemId", DbType.Int32, objStudentRegistration.SpecialProblemId, ParameterDirection.Input);
                cmdParms.Add("@EnquiryDescription", DbType.String, objStudentRegistration.EnquiryDescription, ParameterDirection.Input);
                cmdParms.Add("@TransactionType", DbType.String, objStudentRegistration.TransactionType, ParameterDirection.Input);
                // Only the exact empty string is replaced by "0"; a null Amount, or one made only
                // of spaces, is passed unchanged.
                cmdParms.Add("@Amount", DbType.String, objStudentRegistration.Amount == "" ? "0" : objStudentRegistration.Amount, ParameterDirection.Input);
                cmdParms.Add("@BankName", DbType.String, objStudentRegistration.BankName, ParameterDirection.Input);
                cmdParms.Add("@ChequeNo", DbType.String, objStudentRegistration.ChequeNo, ParameterDirection.Input);
                cmdParms.Add("@Remarks", DbType.String, objStudentRegistration.Remarks, ParameterDirection.Input);
                // The inserting user comes from the BO.Common argument, not from the registration,
                // so the caller must set it on objCommon.
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // The client address comes from CommonMethods.GetIPAddress, not from this class's
                // GetIPAddress.
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // The block from @Email to @AdmissionStatusNew carries the extended enquiry
                // fields. All of them are declared as strings, including TotalFee and the annual
                // incomes, and no numeric parsing is done on them here.
                cmdParms.Add("@Email", DbType.String, objStudentRegistration.Email, ParameterDirection.Input);
                cmdParms.Add("@FatherAnnualIncome", DbType.String, objStudentRegistration.FatherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@MotherAnnualIncome", DbType.String, objStudentRegistration.MotherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@Reference", DbType.String, objStudentRegistration.Reference, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudent", DbType.String, objStudentRegistration.AlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentRegistration.AlreadyStudyingStudentClass, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentRegistration.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                cmdParms.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentRegistration.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1", DbType.String, objStudentRegistration.IntrestedStudent1, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentRegistration.IntrestedStudent1MobileNo, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2", DbType.String, objStudentRegistration.IntrestedStudent2, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentRegistration.IntrestedStudent2MobileNo, ParameterDirection.Input);
                cmdParms.Add("@AdvisorName", DbType.String, objStudentRegistration.AdvisorName, ParameterDirection.Input);
                cmdParms.Add("@ContactedAgain", DbType.String, objStudentRegistration.ContactedAgain, ParameterDirection.Input);
                cmdParms.Add("@TotalFee", DbType.String, objStudentRegistration.TotalFee, ParameterDirection.Input);
                cmdParms.Add("@AdmissionStatusNew", DbType.String, objStudentRegistration.AdmissionStatusNew, ParameterDirection.Input);


                // The same pair of outputs every method here reads: a short code and a message.
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure without reading any result set; only the three output
                // parameters are read afterwards.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentRegistration]", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // Read back through Convert.ToString and then converted with Convert.ToInt32
                // below. A NULL output becomes "", which makes Convert.ToInt32 throw
                // FormatException after the procedure has already run, so the caller would see
                // code "0" for a call that did reach the database.
                string StudentEnquiryMasterId = Convert.ToString(cmdParms.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                // The list holds one item with only StudentEnquiryMasterId filled; every other
                // property keeps its default.
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                // The response object is built only after every output has been read and
                // converted.
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                // Fresh error object: code "0", the exception message and a null list, returned
                // straight away.
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            // Reached only when the try completed.
            return objResponse;
        }

        /// <summary>
        /// Same save as SaveUpdateStudentRegistration, plus the sibling, relative, transport and
        /// status fields that SP_AddUpdateStudentRegistrationForBriretecSchool takes.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationForBriretecScool(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {

                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };


                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // The first block of parameters, their order and their conversions are the same as
                // in SaveUpdateStudentRegistration; only the tail from @PreviousSchoolName onwards
                // is specific to this procedure.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@StudentName", DbType.String, objStudentRegistration.StudentName, ParameterDirection.Input);
                cmdParms.Add("@FatherName", DbType.String, objStudentRegistration.FatherName, ParameterDirection.Input);
                cmdParms.Add("@MotherName", DbType.String, objStudentRegistration.MotherName, ParameterDirection.Input);
                // Same DOB rule: blank sends NULL, and anything other than exact dd-MM-yyyy throws
                // before the procedure runs.
                if (!string.IsNullOrEmpty(objStudentRegistration.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentRegistration.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@AadharNumber", DbType.String, objStudentRegistration.AadharNumber, ParameterDirection.Input);
                cmdParms.Add("@Gender", DbType.Int32, objStudentRegistration.GenderId, ParameterDirection.Input);
                cmdParms.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@MobileNo1", DbType.String, objStudentRegistration.MobileNo1, ParameterDirection.Input);
                cmdParms.Add("@MobileNo2", DbType.String, objStudentRegistration.MobileNo2, ParameterDirection.Input);
                cmdParms.Add("@LandlineNo", DbType.String, objStudentRegistration.LandlineNo, ParameterDirection.Input);
                // EnquiryDate is again sent under the name @RegistDate after the day-first to
                // year-first rewrite.
                if (!string.IsNullOrEmpty(objStudentRegistration.EnquiryDate))
                {
                    DateTime enquirydate = DateTime.ParseExact(objStudentRegistration.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistDate", DbType.String, enquirydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@CategoryId", DbType.Int32, objStudentRegistration.CategoryId, ParameterDirection.Input);
                cmdParms.Add("@SubCategory", DbType.String, objStudentRegistration.SubCategory, ParameterDirection.Input);
                cmdParms.Add("@IsEWS", DbType.String, objStudentRegistration.EWS, ParameterDirection.Input);
                cmdParms.Add("@ReferalBy", DbType.String, objStudentRegistration.ReferalBy, ParameterDirection.Input);
                cmdParms.Add("@CityId", DbType.Int32, objStudentRegistration.CityId, ParameterDirection.Input);
                cmdParms.Add("@Pincode", DbType.String, objStudentRegistration.Pincode, ParameterDirection.Input);
                cmdParms.Add("@AddressLine1", DbType.String, objStudentRegistration.AddressLine1, ParameterDirection.Input);
                cmdParms.Add("@AddressLine2", DbType.String, objStudentRegistration.AddressLine2, ParameterDirection.Input);
                cmdParms.Add("@FatherJob", DbType.String, objStudentRegistration.FatherJob, ParameterDirection.Input);
                cmdParms.Add("@FatherMaxQualification", DbType.String, objStudentRegistration.FatherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@MotherJob", DbType.String, objStudentRegistration.MotherJob, ParameterDirection.Input);
                cmdParms.Add("@MotherMaxQualification", DbType.String, objStudentRegistration.MotherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@FatherAadharNo", DbType.String, objStudentRegistration.FatherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@MotherAadharNo", DbType.String, objStudentRegistration.MotherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@FamilyId", DbType.String, objStudentRegistration.FamilyId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudentRegistration.AnniversaryDate))
                {
                    DateTime anniversarydate1 = DateTime.ParseExact(objStudentRegistration.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@AnniversaryDate", DbType.String, anniversarydate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@BankAccountNo", DbType.String, objStudentRegistration.BankAccountNo, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassId", DbType.Int32, objStudentRegistration.CurrentClassId, ParameterDirection.Input);
                cmdParms.Add("@CurrentSchoolName", DbType.String, objStudentRegistration.CurrentSchoolName, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassPercentage", DbType.String, objStudentRegistration.CurrentClassPercentage, ParameterDirection.Input);
                cmdParms.Add("@ShiftPreference", DbType.Int32, objStudentRegistration.ShiftPreferenceId, ParameterDirection.Input);
                cmdParms.Add("@SpecialTalent", DbType.String, objStudentRegistration.SpecialTalent, ParameterDirection.Input);
                cmdParms.Add("@SpecialProblemId", DbType.Int32, objStudentRegistration.SpecialProblemId, ParameterDirection.Input);
                cmdParms.Add("@EnquiryDescription", DbType.String, objStudentRegistration.EnquiryDescription, ParameterDirection.Input);
                cmdParms.Add("@TransactionType", DbType.String, objStudentRegistration.TransactionType, ParameterDirection.Input);
                // An empty Amount becomes "0"; null and whitespace are passed through.
                cmdParms.Add("@Amount", DbType.String, objStudentRegistration.Amount == "" ? "0" : objStudentRegistration.Amount, ParameterDirection.Input);
                cmdParms.Add("@BankName", DbType.String, objStudentRegistration.BankName, ParameterDirection.Input);
                cmdParms.Add("@ChequeNo", DbType.String, objStudentRegistration.ChequeNo, ParameterDirection.Input);
                cmdParms.Add("@Remarks", DbType.String, objStudentRegistration.Remarks, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // Same client-address source as the other save methods,
                // CommonMethods.GetIPAddress.
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                cmdParms.Add("@Email", DbType.String, objStudentRegistration.Email, ParameterDirection.Input);
                cmdParms.Add("@FatherAnnualIncome", DbType.String, objStudentRegistration.FatherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@MotherAnnualIncome", DbType.String, objStudentRegistration.MotherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@Reference", DbType.String, objStudentRegistration.Reference, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudent", DbType.String, objStudentRegistration.AlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentRegistration.AlreadyStudyingStudentClass, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentRegistration.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                cmdParms.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentRegistration.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1", DbType.String, objStudentRegistration.IntrestedStudent1, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentRegistration.IntrestedStudent1MobileNo, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2", DbType.String, objStudentRegistration.IntrestedStudent2, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentRegistration.IntrestedStudent2MobileNo, ParameterDirection.Input);
                cmdParms.Add("@AdvisorName", DbType.String, objStudentRegistration.AdvisorName, ParameterDirection.Input);
                cmdParms.Add("@ContactedAgain", DbType.String, objStudentRegistration.ContactedAgain, ParameterDirection.Input);
                cmdParms.Add("@TotalFee", DbType.String, objStudentRegistration.TotalFee, ParameterDirection.Input);
                cmdParms.Add("@AdmissionStatusNew", DbType.String, objStudentRegistration.AdmissionStatusNew, ParameterDirection.Input);
                // This extra block mixes types: IsHousewife, Transport, R_ChildClassId and
                // Other_Child_Intersted go as Int32, and everything else goes as String.
                cmdParms.Add("@PreviousSchoolName", DbType.String, objStudentRegistration.PreviousSchoolName, ParameterDirection.Input);
                cmdParms.Add("@RealBrother_SisterName", DbType.String, objStudentRegistration.RealBrother_SisterName, ParameterDirection.Input);
                cmdParms.Add("@RealBrother_SisterAge", DbType.String, objStudentRegistration.RealBrother_SisterAge, ParameterDirection.Input);
                cmdParms.Add("@SchoolAttended", DbType.String, objStudentRegistration.SchoolAttended, ParameterDirection.Input);
                cmdParms.Add("@RealBrother_SisterClass", DbType.String, objStudentRegistration.RealBrother_SisterClass, ParameterDirection.Input);
                cmdParms.Add("@IsHousewife", DbType.Int32, objStudentRegistration.IsHousewife, ParameterDirection.Input);
                cmdParms.Add("@WhatsAppNo", DbType.String, objStudentRegistration.WhatsAppNo, ParameterDirection.Input);
                cmdParms.Add("@Transport", DbType.Int32, objStudentRegistration.Transport, ParameterDirection.Input);
                cmdParms.Add("@KnowAboutSchool", DbType.String, objStudentRegistration.KnowAboutSchool, ParameterDirection.Input);
                cmdParms.Add("@Relative_Child_Studied_InSameSchool", DbType.String, objStudentRegistration.Relative_Child_Studied_InSameSchool, ParameterDirection.Input);
                cmdParms.Add("@R_ChildName", DbType.String, objStudentRegistration.R_ChildName, ParameterDirection.Input);
                cmdParms.Add("@R_ChildClassId", DbType.Int32, objStudentRegistration.R_ChildClassId, ParameterDirection.Input);
                cmdParms.Add("@R_Child_JoiningYear", DbType.String, objStudentRegistration.R_Child_JoiningYear, ParameterDirection.Input);
                cmdParms.Add("@R_Child_Relationship", DbType.String, objStudentRegistration.R_Child_Relationship, ParameterDirection.Input);
                cmdParms.Add("@Other_Child_Intersted", DbType.Int32, objStudentRegistration.Other_Child_Intersted, ParameterDirection.Input);
                cmdParms.Add("@OtherStudentName", DbType.String, objStudentRegistration.OtherStudentName, ParameterDirection.Input);
                cmdParms.Add("@OtherStudentMobileNo", DbType.String, objStudentRegistration.OtherStudentMobileNo, ParameterDirection.Input);

                // The caller sets IsEnquiry, IsRegistration, IsAdmission and IsRegistrationActive;
                // this method does not derive them and passes them through as Int32.
                cmdParms.Add("@IsEnquiry", DbType.Int32, objStudentRegistration.IsEnquiry, ParameterDirection.Input);
                cmdParms.Add("@IsRegistration", DbType.Int32, objStudentRegistration.IsRegistration, ParameterDirection.Input);
                cmdParms.Add("@IsAdmission", DbType.Int32, objStudentRegistration.IsAdmission, ParameterDirection.Input);
                cmdParms.Add("@IsRegistrationActive", DbType.Int32, objStudentRegistration.IsRegistrationActive, ParameterDirection.Input);

                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Sent to the dbo schema procedure named for this variant; only output parameters
                // are read afterwards.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentRegistrationForBriretecSchool]", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // As in the other saves, a NULL id output makes the Convert.ToInt32 below throw
                // after the procedure has run, and the response becomes code "0".
                string StudentEnquiryMasterId = Convert.ToString(cmdParms.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                // Success response: the procedure's code and message plus a one-item list carrying
                // the returned id.
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationSessionWise(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {

                Hashtable hashTable = new Hashtable();
                // Per-call executor from the application setting, as elsewhere; a lookup failure
                // lands in the catch.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };


                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // The id goes in and the procedure's value comes back through this same
                // InputOutput parameter.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@StudentName", DbType.String, objStudentRegistration.StudentName, ParameterDirection.Input);
                cmdParms.Add("@FatherName", DbType.String, objStudentRegistration.FatherName, ParameterDirection.Input);
                cmdParms.Add("@MotherName", DbType.String, objStudentRegistration.MotherName, ParameterDirection.Input);
                // Blank DOB sends NULL; malformed text throws FormatException and the save never
                // reaches the procedure.
                if (!string.IsNullOrEmpty(objStudentRegistration.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentRegistration.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@AadharNumber", DbType.String, objStudentRegistration.AadharNumber, ParameterDirection.Input);
                cmdParms.Add("@Gender", DbType.Int32, objStudentRegistration.GenderId, ParameterDirection.Input);
                cmdParms.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@MobileNo1", DbType.String, objStudentRegistration.MobileNo1, ParameterDirection.Input);
                cmdParms.Add("@MobileNo2", DbType.String, objStudentRegistration.MobileNo2, ParameterDirection.Input);
                cmdParms.Add("@LandlineNo", DbType.String, objStudentRegistration.LandlineNo, ParameterDirection.Input);
                // The enquiry date property feeds @RegistDate here too.
                if (!string.IsNullOrEmpty(objStudentRegistration.EnquiryDate))
                {
                    DateTime enquirydate = DateTime.ParseExact(objStudentRegistration.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistDate", DbType.String, enquirydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@CategoryId", DbType.Int32, objStudentRegistration.CategoryId, ParameterDirection.Input);
                cmdParms.Add("@SubCategory", DbType.String, objStudentRegistration.SubCategory, ParameterDirection.Input);
                cmdParms.Add("@IsEWS", DbType.String, objStudentRegistration.EWS, ParameterDirection.Input);
                cmdParms.Add("@ReferalBy", DbType.String, objStudentRegistration.ReferalBy, ParameterDirection.Input);
                cmdParms.Add("@CityId", DbType.Int32, objStudentRegistration.CityId, ParameterDirection.Input);
                cmdParms.Add("@Pincode", DbType.String, objStudentRegistration.Pincode, ParameterDirection.Input);
                cmdParms.Add("@AddressLine1", DbType.String, objStudentRegistration.AddressLine1, ParameterDirection.Input);
                cmdParms.Add("@AddressLine2", DbType.String, objStudentRegistration.AddressLine2, ParameterDirection.Input);
                cmdParms.Add("@FatherJob", DbType.String, objStudentRegistration.FatherJob, ParameterDirection.Input);
                cmdParms.Add("@FatherMaxQualification", DbType.String, objStudentRegistration.FatherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@MotherJob", DbType.String, objStudentRegistration.MotherJob, ParameterDirection.Input);
                cmdParms.Add("@MotherMaxQualification", DbType.String, objStudentRegistration.MotherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@FatherAadharNo", DbType.String, objStudentRegistration.FatherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@MotherAadharNo", DbType.String, objStudentRegistration.MotherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@FamilyId", DbType.String, objStudentRegistration.FamilyId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudentRegistration.AnniversaryDate))
                {
                    DateTime anniversarydate1 = DateTime.ParseExact(objStudentRegistration.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@AnniversaryDate", DbType.String, anniversarydate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@BankAccountNo", DbType.String, objStudentRegistration.BankAccountNo, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassId", DbType.Int32, objStudentRegistration.CurrentClassId, ParameterDirection.Input);
                cmdParms.Add("@CurrentSchoolName", DbType.String, objStudentRegistration.CurrentSchoolName, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassPercentage", DbType.String, objStudentRegistration.CurrentClassPercentage, ParameterDirection.Input);
                cmdParms.Add("@ShiftPreference", DbType.Int32, objStudentRegistration.ShiftPreferenceId, ParameterDirection.Input);
                cmdParms.Add("@SpecialTalent", DbType.String, objStudentRegistration.SpecialTalent, ParameterDirection.Input);
                cmdParms.Add("@SpecialProblemId", DbType.Int32, objStudentRegistration.SpecialProblemId, ParameterDirection.Input);
                cmdParms.Add("@EnquiryDescription", DbType.String, objStudentRegistration.EnquiryDescription, ParameterDirection.Input);
                cmdParms.Add("@TransactionType", DbType.String, objStudentRegistration.TransactionType, ParameterDirection.Input);
                // Only "" is mapped to "0"; other values reach the procedure exactly as the caller
                // typed them.
                cmdParms.Add("@Amount", DbType.String, objStudentRegistration.Amount == "" ? "0" : objStudentRegistration.Amount, ParameterDirection.Input);
                cmdParms.Add("@BankName", DbType.String, objStudentRegistration.BankName, ParameterDirection.Input);
                cmdParms.Add("@ChequeNo", DbType.String, objStudentRegistration.ChequeNo, ParameterDirection.Input);
                cmdParms.Add("@Remarks", DbType.String, objStudentRegistration.Remarks, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                // The client address for this save also comes from CommonMethods.GetIPAddress.
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                cmdParms.Add("@Email", DbType.String, objStudentRegistration.Email, ParameterDirection.Input);
                cmdParms.Add("@FatherAnnualIncome", DbType.String, objStudentRegistration.FatherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@MotherAnnualIncome", DbType.String, objStudentRegistration.MotherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@Reference", DbType.String, objStudentRegistration.Reference, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudent", DbType.String, objStudentRegistration.AlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentRegistration.AlreadyStudyingStudentClass, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentRegistration.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                cmdParms.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentRegistration.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1", DbType.String, objStudentRegistration.IntrestedStudent1, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentRegistration.IntrestedStudent1MobileNo, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2", DbType.String, objStudentRegistration.IntrestedStudent2, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentRegistration.IntrestedStudent2MobileNo, ParameterDirection.Input);
                cmdParms.Add("@AdvisorName", DbType.String, objStudentRegistration.AdvisorName, ParameterDirection.Input);
                cmdParms.Add("@ContactedAgain", DbType.String, objStudentRegistration.ContactedAgain, ParameterDirection.Input);
                cmdParms.Add("@TotalFee", DbType.String, objStudentRegistration.TotalFee, ParameterDirection.Input);
                cmdParms.Add("@AdmissionStatusNew", DbType.String, objStudentRegistration.AdmissionStatusNew, ParameterDirection.Input);

                
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Called under its schema-qualified name; no result rows are read.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentRegistrationSessionWise]", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // The written-back id must convert to an integer below, or the call reports code
                // "0" even though the procedure ran.
                string StudentEnquiryMasterId = Convert.ToString(cmdParms.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                // Response assembled only after every output value converted successfully.
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ConvertToAdmission(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            Hashtable hashTable = new Hashtable();
            // The executor is built before the try, so a missing HttpContext or
            // Application["Setting"] throws out of this method instead of becoming a code "0"
            // response.
            CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
            ResponseStudentRegistration objResponse = null;
            try
            {

                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "RegistrationPayment" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // The registration id is input-only here; this method returns no id.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@SectionId", DbType.Int32, objStudentRegistration.SectionId, ParameterDirection.Input);
                cmdParms.Add("@StudentAdmissionStatus", DbType.String, objStudentRegistration.StudentAdmissionStatus, ParameterDirection.Input);
                cmdParms.Add("@StudentFeeGroupId", DbType.Int32, objStudentRegistration.StudentFeeGroupID, ParameterDirection.Input);
                // A blank AdmissionNo, EnrollmentNo or SRNNo is each sent as "0". Only the exact
                // empty string triggers this, so null passes through unchanged.
                cmdParms.Add("@AdmissionNo", DbType.String, objStudentRegistration.AdmissionNo == "" ? "0" : objStudentRegistration.AdmissionNo, ParameterDirection.Input);
                cmdParms.Add("@EnrollmentNo", DbType.String, objStudentRegistration.EnrollmentNo == "" ? "0" : objStudentRegistration.EnrollmentNo, ParameterDirection.Input);
                cmdParms.Add("@SRNNo", DbType.String, objStudentRegistration.SRNNo == "" ? "0" : objStudentRegistration.SRNNo, ParameterDirection.Input);
                cmdParms.Add("@HouseName", DbType.String, objStudentRegistration.HouseName, ParameterDirection.Input);
                // BusNo is the only field sent through GetStringOrDbNull. A blank bus number
                // reaches the procedure as NULL, while a blank HouseName stays an empty string.
                cmdParms.Add("@BusNo", DbType.String, GetStringOrDbNull(objStudentRegistration.BusNo), ParameterDirection.Input);
                // The subject names and subject ids travel as two strings exactly as the caller
                // built them; no splitting or checking happens here.
                cmdParms.Add("@SubjectList", DbType.String, objStudentRegistration.SubjectList, ParameterDirection.Input);
                cmdParms.Add("@SubjectIdList", DbType.String, objStudentRegistration.SubjectIdList, ParameterDirection.Input);
                cmdParms.Add("@TransportId", DbType.Int32, objStudentRegistration.TransportId, ParameterDirection.Input);
                cmdParms.Add("@TerminalId", DbType.Int32, objStudentRegistration.TerminalId, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // These five values are fixed for this entry point: StudentId 0, and NULL for the
                // registration type, student type, inserted type and student status.
                cmdParms.Add("@StudentId", DbType.Int32, 0, ParameterDirection.Input);
                cmdParms.Add("@RegistrationType", DbType.String, DBNull.Value, ParameterDirection.Input);
                cmdParms.Add("@StudentType", DbType.String, DBNull.Value, ParameterDirection.Input);
                cmdParms.Add("@InsertedType", DbType.String, DBNull.Value, ParameterDirection.Input);
                cmdParms.Add("@StudentStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                // @Rcode is Int32 here but Int16 in the other methods; the string conversion below
                // hides the difference from callers.
                cmdParms.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // @LoginInfo is a third, string output. Convert.ToString turns a NULL into ""
                // before it is copied to responseLoginInfo.
                cmdParms.Add("@LoginInfo", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_ConvertTOAdmission", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                string sLoginInfo = Convert.ToString(cmdParms.GetOutputParamValue("@LoginInfo"));

                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseLoginInfo = sLoginInfo;
                // No list is built here, so responseObject is null.
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Same failure shape as the other methods; responseLoginInfo is not set on this
                // path.
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Imports registrations in bulk. It copies each entry of objStudent.lstRegExcel into a
        /// DataTable and sends that as one table-valued parameter to sp_ImportStudentRegistration,
        /// together with branch, user and client address. The columns are added without types, so
        /// every value is stored as a string and no type checking is done in this method.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ImportStudentRegistration(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudent)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {
               

                Hashtable hashTable = new Hashtable();
                // Connection string lookup inside the try, so a missing setting returns code "0"
                // rather than throwing.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet dsStudentDetails = new DataSet();
                string[] tableNames = { "student" };

                // Column order matters: SQL Server matches a table-valued parameter's columns by
                // position, not by name. These 38 columns must therefore stay in the order of the
                // table type the procedure expects.
                DataTable source = new DataTable();
                source.Columns.Add("StudentName");
                source.Columns.Add("FatherName");
                source.Columns.Add("MotherName");
                source.Columns.Add("DOB");
                source.Columns.Add("StudentAadharNumber");
                source.Columns.Add("Gender");
                source.Columns.Add("ClassRegistration");
                source.Columns.Add("MobileNo1");
                source.Columns.Add("MobileNo2");
                source.Columns.Add("LandlineNo");
                source.Columns.Add("RegistrationDate");
                source.Columns.Add("Category");
                source.Columns.Add("SubCategory");
                source.Columns.Add("IsEWS");
                source.Columns.Add("ReferBy");
                source.Columns.Add("FatherOccupation");
                source.Columns.Add("FatherQualification");
                source.Columns.Add("MotherOccupation");
                source.Columns.Add("MotherQualification");
                source.Columns.Add("FatherAadharNumber");
                source.Columns.Add("MotherAadharNumber");
                source.Columns.Add("FamilyIdNumber");
                source.Columns.Add("anniversaryDate");
                source.Columns.Add("ParentBankAccountNumber");
                source.Columns.Add("City");
                source.Columns.Add("Pincode");
                source.Columns.Add("AddressLine1");
                source.Columns.Add("AddressLine2");
                source.Columns.Add("PreviousClass");
                source.Columns.Add("Percentage");
                source.Columns.Add("PreviousSchoolName");
                source.Columns.Add("ShiftPrefrence");
                source.Columns.Add("ExtraTalent");
                source.Columns.Add("Problem");
                source.Columns.Add("Description");
                source.Columns.Add("TransactionType");
                source.Columns.Add("RegistrationAmount");
                source.Columns.Add("RegistrationRemarks");


                // A null lstRegExcel throws NullReferenceException here and the call returns code
                // "0"; an empty list sends an empty table.
                foreach (var item in objStudent.lstRegExcel)
                {
                    // Values are positional and must line up with the columns above. The last two
                    // fill the RegistrationAmount and RegistrationRemarks columns from item.Amount
                    // and item.Remarks.
                    source.Rows.Add(item.StudentName, item.FatherName, item.MotherName, item.DOB, item.StudentAadharNumber, item.Gender, item.ClassRegistration, item.MobileNo1, item.MobileNo2,
                        item.LandlineNo, item.RegistrationDate, item.Category, item.SubCategory, item.IsEWS, item.ReferBy, item.FatherOccupation, item.FatherQualification, item.MotherOccupation,
                        item.MotherQualification, item.FatherAadharNumber, item.MotherAadharNumber, item.FamilyIdNumber, item.anniversaryDate, item.ParentBankAccountNumber, item.City,
                        item.Pincode, item.AddressLine1, item.AddressLine2, item.PreviousClass, item.Percentage, item.PreviousSchoolName, item.ShiftPrefrence, item.ExtraTalent, item.Problem, item.Description, item.TransactionType, item.Amount, item.Remarks);
                }

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured is how the DataTable is passed, because the
                // DbType used by the plain Add has no table-valued type.
                cmdParms.AddSQL("@lstExcel", SqlDbType.Structured, source, ParameterDirection.Input);
                // BranchId and InsertedUserID are declared as strings here, and InsertedUserID is
                // read from the registration object instead of from a BO.Common argument.
                cmdParms.Add("@BranchId", DbType.String, objStudent.BranchId, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs without reading rows; the outcome is only the code and message.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportStudentRegistration", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                // The single returned item carries the numeric @Rcode in StudentEnquiryMasterId,
                // not the id of an imported record. A non-numeric or empty code makes
                // Convert.ToInt32 throw, and the response then becomes code "0".
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(sCode)
                });
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Same import as ImportStudentRegistration, sent to sp_ImportStudentRegistration_2. It
        /// adds a leading IndexNo column so each row carries its 1-based position in lstRegExcel,
        /// and it takes the amount and remarks from RegistrationAmount and RegistrationRemarks.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration ImportStudentRegistration2(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudent)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {


                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet dsStudentDetails = new DataSet();
                string[] tableNames = { "student" };

                // 39 untyped columns in the order the table type expects, IndexNo first; adding or
                // moving a column here requires the same change to the row values below.
                DataTable source = new DataTable();
                source.Columns.Add("IndexNo");
                source.Columns.Add("StudentName");
                source.Columns.Add("FatherName");
                source.Columns.Add("MotherName");
                source.Columns.Add("DOB");
                source.Columns.Add("StudentAadharNumber");
                source.Columns.Add("Gender");
                source.Columns.Add("ClassRegistration");
                source.Columns.Add("MobileNo1");
                source.Columns.Add("MobileNo2");
                source.Columns.Add("LandlineNo");
                source.Columns.Add("RegistrationDate");
                source.Columns.Add("Category");
                source.Columns.Add("SubCategory");
                source.Columns.Add("IsEWS");
                source.Columns.Add("ReferBy");
                source.Columns.Add("FatherOccupation");
                source.Columns.Add("FatherQualification");
                source.Columns.Add("MotherOccupation");
                source.Columns.Add("MotherQualification");
                source.Columns.Add("FatherAadharNumber");
                source.Columns.Add("MotherAadharNumber");
                source.Columns.Add("FamilyIdNumber");
                source.Columns.Add("anniversaryDate");
                source.Columns.Add("ParentBankAccountNumber");
                source.Columns.Add("City");
                source.Columns.Add("Pincode");
                source.Columns.Add("AddressLine1");
                source.Columns.Add("AddressLine2");
                source.Columns.Add("PreviousClass");
                source.Columns.Add("Percentage");
                source.Columns.Add("PreviousSchoolName");
                source.Columns.Add("ShiftPrefrence");
                source.Columns.Add("ExtraTalent");
                source.Columns.Add("Problem");
                source.Columns.Add("Description");
                source.Columns.Add("TransactionType");
                source.Columns.Add("RegistrationAmount");
                source.Columns.Add("RegistrationRemarks");
                // Row numbers start at 1 and follow list order, so three entries are sent as 1, 2
                // and 3.
                int index = 1;
                foreach (var item in objStudent.lstRegExcel)
                {
                    // The counter is the first value so it lands in IndexNo; the remaining values
                    // follow the column order above.
                    source.Rows.Add(index, item.StudentName, item.FatherName, item.MotherName, item.DOB, item.StudentAadharNumber, item.Gender, item.ClassRegistration, item.MobileNo1, item.MobileNo2,
                        item.LandlineNo, item.RegistrationDate, item.Category, item.SubCategory, item.IsEWS, item.ReferBy, item.FatherOccupation, item.FatherQualification, item.MotherOccupation,
                        item.MotherQualification, item.FatherAadharNumber, item.MotherAadharNumber, item.FamilyIdNumber, item.anniversaryDate, item.ParentBankAccountNumber, item.City,
                        item.Pincode, item.AddressLine1, item.AddressLine2, item.PreviousClass, item.Percentage, item.PreviousSchoolName, item.ShiftPrefrence, item.ExtraTalent, item.Problem, item.Description, item.TransactionType, item.RegistrationAmount, item.RegistrationRemarks);
                    // Incremented after each Add so the next row gets the following number.
                    index++;
                }

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                cmdParms.AddSQL("@lstExcel", SqlDbType.Structured, source, ParameterDirection.Input);
                cmdParms.Add("@BranchId", DbType.String, objStudent.BranchId, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Same outputs as the first import; no result rows are read.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "sp_ImportStudentRegistration_2", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                // As in the first import, the item carries the return code converted to an int in
                // StudentEnquiryMasterId.
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(sCode)
                });
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Loads student, branch and payment details for one registration from
        /// SP_GetRegistrationPaymentDetail and turns each row of the single result table into a
        /// StudentRegistration.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetRegistrationPaymentDetail(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration)
        {
            try
            {
               
                Hashtable hashTable = new Hashtable();
                // Executor built inside the try, so a missing connection setting is reported as
                // code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // The registration id is the only filter sent.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetRegistrationPaymentDetail", dsStudentDetails, tableNamesDlr, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();

                // Mapping happens only when exactly one table is returned; otherwise the
                // procedure's code and message come back with an empty list.
                if (dsStudentDetails != null && dsStudentDetails.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudentDetails.Tables[0].Rows)
                    {
                        // No column here is NULL-guarded. RegistrationDate,
                        // StudentEnquiryMasterId, BranchId and CurrentClassId must be present and
                        // non-NULL, or the call fails with code "0"; NULL text columns become "".
                        // Some properties come from differently named columns: TransactionType
                        // from TrasactionType, CurrentClass from PrevClass, CurrentSchoolName from
                        // PrevSchool, StaffName from CreatedBy.
                        objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                        {
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]), 
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            Session = Convert.ToString(dr["Session"]),
                            RegistrationDate = Convert.ToDateTime(dr["RegistrationDate"]).ToString("dd-MM-yyyy"),
                            RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            TransactionType = Convert.ToString(dr["TrasactionType"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"]),
                            BranchName =Convert.ToString(dr["BranchName"]),
                            BranchAddressLine1 = Convert.ToString(dr["BranchAddressLine1"]),
                            BranchAddressLine2 = Convert.ToString(dr["BranchAddressLine2"]),
                            BranchMobile1 = Convert.ToString(dr["BranchMobile1"]),
                            BranchMobile2 = Convert.ToString(dr["BranchMobile2"]),
                            AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                            BranchRegistrationNo = Convert.ToString(dr["BranchRegistrationNo"]),
                            ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                            Amount = Convert.ToString(dr["Amount"]),
                            BankName = Convert.ToString(dr["BankName"]),
                            ChequeNo = Convert.ToString(dr["ChequeNo"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            Reference = Convert.ToString(dr["Reference"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentClass = Convert.ToString(dr["PrevClass"]),
                            CurrentSchoolName = Convert.ToString(dr["PrevSchool"]),
                            StaffName = Convert.ToString(dr["CreatedBy"]),
                        });
                    }
                }

                // RecordCount is not filled here; callers count the list instead.
                return new ResponseStudentRegistration
                {
                    responseCode = sCode,
                    responseMessage = sMessage,
                    responseObject = objStudentRegistrationList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                // Failure response with a null list, as in the other list methods.
                return new ResponseStudentRegistration
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationFORDPS(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {

               

                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };


                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // Same InputOutput id round-trip as the other saves.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@StudentName", DbType.String, objStudentRegistration.StudentName, ParameterDirection.Input);
                cmdParms.Add("@FatherName", DbType.String, objStudentRegistration.FatherName, ParameterDirection.Input);
                cmdParms.Add("@MotherName", DbType.String, objStudentRegistration.MotherName, ParameterDirection.Input);
                // DOB rule as before: blank sends NULL, and any other shape than dd-MM-yyyy
                // throws.
                if (!string.IsNullOrEmpty(objStudentRegistration.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentRegistration.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@AadharNumber", DbType.String, objStudentRegistration.AadharNumber, ParameterDirection.Input);
                cmdParms.Add("@Gender", DbType.Int32, objStudentRegistration.GenderId, ParameterDirection.Input);
                cmdParms.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@MobileNo1", DbType.String, objStudentRegistration.MobileNo1, ParameterDirection.Input);
                cmdParms.Add("@MobileNo2", DbType.String, objStudentRegistration.MobileNo2, ParameterDirection.Input);
                cmdParms.Add("@LandlineNo", DbType.String, objStudentRegistration.LandlineNo, ParameterDirection.Input);
                // The enquiry date is again sent as @RegistDate.
                if (!string.IsNullOrEmpty(objStudentRegistration.EnquiryDate))
                {
                    DateTime enquirydate = DateTime.ParseExact(objStudentRegistration.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistDate", DbType.String, enquirydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@CategoryId", DbType.Int32, objStudentRegistration.CategoryId, ParameterDirection.Input);
                cmdParms.Add("@SubCategory", DbType.String, objStudentRegistration.SubCategory, ParameterDirection.Input);
                cmdParms.Add("@IsEWS", DbType.String, objStudentRegistration.EWS, ParameterDirection.Input);
                cmdParms.Add("@ReferalBy", DbType.String, objStudentRegistration.ReferalBy, ParameterDirection.Input);
                cmdParms.Add("@CityId", DbType.Int32, objStudentRegistration.CityId, ParameterDirection.Input);
                cmdParms.Add("@Pincode", DbType.String, objStudentRegistration.Pincode, ParameterDirection.Input);
                cmdParms.Add("@AddressLine1", DbType.String, objStudentRegistration.AddressLine1, ParameterDirection.Input);
                cmdParms.Add("@AddressLine2", DbType.String, objStudentRegistration.AddressLine2, ParameterDirection.Input);
                cmdParms.Add("@FatherJob", DbType.String, objStudentRegistration.FatherJob, ParameterDirection.Input);
                cmdParms.Add("@FatherMaxQualification", DbType.String, objStudentRegistration.FatherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@MotherJob", DbType.String, objStudentRegistration.MotherJob, ParameterDirection.Input);
                cmdParms.Add("@MotherMaxQualification", DbType.String, objStudentRegistration.MotherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@FatherAadharNo", DbType.String, objStudentRegistration.FatherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@MotherAadharNo", DbType.String, objStudentRegistration.MotherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@FamilyId", DbType.String, objStudentRegistration.FamilyId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudentRegistration.AnniversaryDate))
                {
                    DateTime anniversarydate1 = DateTime.ParseExact(objStudentRegistration.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@AnniversaryDate", DbType.String, anniversarydate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@BankAccountNo", DbType.String, objStudentRegistration.BankAccountNo, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassId", DbType.Int32, objStudentRegistration.CurrentClassId, ParameterDirection.Input);
                cmdParms.Add("@CurrentSchoolName", DbType.String, objStudentRegistration.CurrentSchoolName, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassPercentage", DbType.String, objStudentRegistration.CurrentClassPercentage, ParameterDirection.Input);
                cmdParms.Add("@ShiftPreference", DbType.Int32, objStudentRegistration.ShiftPreferenceId, ParameterDirection.Input);
                cmdParms.Add("@SpecialTalent", DbType.String, objStudentRegistration.SpecialTalent, ParameterDirection.Input);
                cmdParms.Add("@SpecialProblemId", DbType.Int32, objStudentRegistration.SpecialProblemId, ParameterDirection.Input);
                cmdParms.Add("@EnquiryDescription", DbType.String, objStudentRegistration.EnquiryDescription, ParameterDirection.Input);
                // Country, City and State are sent as their text values, in addition to the
                // numeric CityId sent earlier.
                cmdParms.Add("@Country", DbType.String, objStudentRegistration.Country, ParameterDirection.Input);
                cmdParms.Add("@City", DbType.String, objStudentRegistration.City, ParameterDirection.Input);
                cmdParms.Add("@State", DbType.String, objStudentRegistration.State, ParameterDirection.Input);
                cmdParms.Add("@TransactionType", DbType.String, objStudentRegistration.TransactionType, ParameterDirection.Input);
                // Empty-string Amount becomes "0".
                cmdParms.Add("@Amount", DbType.String, objStudentRegistration.Amount == "" ? "0" : objStudentRegistration.Amount, ParameterDirection.Input);
                cmdParms.Add("@BankName", DbType.String, objStudentRegistration.BankName, ParameterDirection.Input);
                cmdParms.Add("@ChequeNo", DbType.String, objStudentRegistration.ChequeNo, ParameterDirection.Input);
                cmdParms.Add("@Remarks", DbType.String, objStudentRegistration.Remarks, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                cmdParms.Add("@Email", DbType.String, objStudentRegistration.Email, ParameterDirection.Input);
                cmdParms.Add("@FatherAnnualIncome", DbType.String, objStudentRegistration.FatherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@MotherAnnualIncome", DbType.String, objStudentRegistration.MotherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@Reference", DbType.String, objStudentRegistration.Reference, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudent", DbType.String, objStudentRegistration.AlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentRegistration.AlreadyStudyingStudentClass, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentRegistration.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                cmdParms.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentRegistration.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1", DbType.String, objStudentRegistration.IntrestedStudent1, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentRegistration.IntrestedStudent1MobileNo, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2", DbType.String, objStudentRegistration.IntrestedStudent2, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentRegistration.IntrestedStudent2MobileNo, ParameterDirection.Input);
                cmdParms.Add("@AdvisorName", DbType.String, objStudentRegistration.AdvisorName, ParameterDirection.Input);
                cmdParms.Add("@ContactedAgain", DbType.String, objStudentRegistration.ContactedAgain, ParameterDirection.Input);
                cmdParms.Add("@TotalFee", DbType.String, objStudentRegistration.TotalFee, ParameterDirection.Input);
                cmdParms.Add("@AdmissionStatusNew", DbType.String, objStudentRegistration.AdmissionStatusNew, ParameterDirection.Input);
                // FeeGroup is sent as a string; GetDeleteStudentRegListFORDPS reads FeeGroup and
                // FeeGroupName back.
                cmdParms.Add("@FeeGroup", DbType.String, objStudentRegistration.FeeGroup, ParameterDirection.Input);

                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Called without a schema prefix.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateStudentRegistrationFORDPS", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // The written-back id must be an integer for the conversion below to succeed.
                string StudentEnquiryMasterId = Convert.ToString(cmdParms.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegListFORDPS(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            try
            {
               
                Hashtable hashTable = new Hashtable();
                // Per-call connection lookup; failures come back as code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                cmdParms.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                cmdParms.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);


                // Inline ParseExact again, so a malformed FromDate fails the call with code "0".
                if (!string.IsNullOrEmpty(objStudentRegistration.FromDate))
                {
                    DateTime fromDate = DateTime.ParseExact(objStudentRegistration.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // Same rule for ToDate.
                if (!string.IsNullOrEmpty(objStudentRegistration.ToDate))
                {
                    DateTime toDate = DateTime.ParseExact(objStudentRegistration.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                  
                // Class filter from ClassIdEnquiryFor, school from SchoolId, both passed as held.
                cmdParms.Add("@ClassId", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@SchoolId", DbType.Int32, objStudentRegistration.SchoolId, ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStudentRegisterListFORDPS", dsStudentDetails, tableNamesDlr, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();

                // The single-table rule decides whether any rows are mapped.
                if (dsStudentDetails != null && dsStudentDetails.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudentDetails.Tables[0].Rows)
                    {
                        // Same non-NULL requirements as the other range lists. FeeGroup and
                        // FeeGroupName are guarded to "", and Email is unguarded, but
                        // Convert.ToString still turns NULL into "".
                        objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            GenderId = Convert.ToInt32(dr["GenderId"] is DBNull ? 0 : dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                            ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryCode"] is DBNull ? 0 : dr["CategoryCode"]),
                            Category = Convert.ToString(dr["CategoryName"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EWS = Convert.ToString(dr["IsEWS"]),
                            Email = Convert.ToString(dr["Email"]),
                            ReferalBy = Convert.ToString(dr["ReferalBy"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"] is DBNull ? 0 : dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"] is DBNull ? 0 : dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"] is DBNull ? 0 : dr["CityId"]),
                            Pincode = Convert.ToString(dr["PinCode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            FatherJob = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualification = Convert.ToString((dr["FatherMaxQualName"])),
                            MotherJob = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualification = Convert.ToString((dr["MotherMaxQualName"])),
                            FatherAadharNo = Convert.ToString((dr["FatherAadharNo"])),
                            MotherAadharNo = Convert.ToString((dr["MotherAadharNo"])),
                            FamilyId = Convert.ToString((dr["FamilyId"])),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                            ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"] is DBNull ? 0 : dr["ShiftPreferenceId"]),
                            ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                            SpecialTalent = Convert.ToString(dr["TalentName"]),
                            SpecialProblem = Convert.ToString(dr["ProblemName"]),
                            SpecialProblemId = Convert.ToInt32(dr["ProblemCode"] is DBNull ? 0 : dr["ProblemCode"]),
                            EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                            IsRegistrationActive = Convert.ToInt32(dr["IsRegistrationActive"]),
                            RegistrationDate = Convert.ToDateTime(dr["RegistrationDate"]).ToString("dd-MM-yyyy"),
                            RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                            IsRegistration = Convert.ToInt32(dr["IsRegistration"]),
                            IsAdmission = Convert.ToInt32(dr["IsAdmission"]),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? "" : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            TransactionTypeId = Convert.ToInt32(dr["TransactionTypeId"] == DBNull.Value || dr["TransactionTypeId"] == null ? 0 : dr["TransactionTypeId"]),
                            TransactionType = Convert.ToString(dr["TransactionType"] == DBNull.Value || dr["TransactionType"] == null ? "" : dr["TransactionType"]),
                            Amount = Convert.ToString(dr["Amount"] == DBNull.Value || dr["Amount"] == null ? "" : dr["Amount"]),
                            BankName = Convert.ToString(dr["BankName"] == DBNull.Value || dr["BankName"] == null ? "" : dr["BankName"]),
                            ChequeNo = Convert.ToString(dr["ChequeNo"] == DBNull.Value || dr["ChequeNo"] == null ? "" : dr["ChequeNo"]),
                            Remarks = Convert.ToString(dr["Remarks"] == DBNull.Value || dr["Remarks"] == null ? "" : dr["Remarks"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"] == DBNull.Value || dr["AdmissionNo"] == null ? "" : dr["AdmissionNo"]),
                            FeeGroup = Convert.ToString(dr["FeeGroup"] == DBNull.Value || dr["FeeGroup"] == null ? "" : dr["FeeGroup"]),
                            FeeGroupName = Convert.ToString(dr["FeeGroupName"] == DBNull.Value || dr["FeeGroupName"] == null ? "" : dr["FeeGroupName"]),
                        });
                    }
                }

                // Success response without RecordCount.
                return new ResponseStudentRegistration
                {
                    responseCode = sCode,
                    responseMessage = sMessage,
                    responseObject = objStudentRegistrationList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                return new ResponseStudentRegistration
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Asks [examptc].[GenerateAdmissionNoSOLROTIA] to assign an admission number to one
        /// registration. Only the code and message come back.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GenerateAdmissionNoSolrotia(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            Hashtable hashTable = new Hashtable();
            // Built before the try, as in ConvertToAdmission, so a failure to read the connection
            // setting propagates to the caller instead of becoming code "0".
            CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
            ResponseStudentRegistration objResponse = null;
            try
            {

                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "RegistrationPayment" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // The procedure receives only the registration id.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs under the examptc schema rather than dbo; no result set is read.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[GenerateAdmissionNoSOLROTIA]", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                // Nothing is loaded here, so responseObject is null.
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Reads, for one branch, the AdmBoarder and AdmScholars values returned by
        /// [examptc].[GetLastAdmissionNoSOLROTIA]. Each row becomes one StudentRegistration with
        /// only those two fields set.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetLastAdmnoSolrotia(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            try
            {

                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input.
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[GetLastAdmissionNoSOLROTIA]", dsStudentDetails, tableNamesDlr, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();

                // Rows are mapped only when exactly one table comes back.
                if (dsStudentDetails != null && dsStudentDetails.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudentDetails.Tables[0].Rows)
                    {
                        // Both values are kept as strings and NULL becomes "". A result without
                        // these columns throws ArgumentException, which is reported as code "0".
                        objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                        {
                            AdmBoarder = Convert.ToString(dr["AdmBoarder"]),
                            AdmScholars = Convert.ToString(dr["AdmScholars"]),
                        });
                    }
                }

                return new ResponseStudentRegistration
                {
                    responseCode = sCode,
                    responseMessage = sMessage,
                    responseObject = objStudentRegistrationList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                return new ResponseStudentRegistration
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Runs the SecurityRefundletter procedure with branch, class, section, student, status,
        /// creator, amount, action and date values. It returns table 0 as a JSON string in
        /// dtasstring of a single StudentRegistration, with RecordCount holding its row count.
        /// Missing ids and amount are sent as 0, a blank Action and an unparseable FundDate as
        /// NULL.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SecurityRefundletter(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            // Created before the try. The success path returns it from inside the if, and the
            // catch path returns it at the end.
            ResponseStudentRegistration objResponse = new ResponseStudentRegistration();
            try
            {

                // Starts empty, so a result with no rows gives an empty dtasstring rather than
                // "[]".
                string json = string.Empty;
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet dsStudentDetails = new DataSet();
                // Two table names for the result sets the procedure may return; only the first is
                // serialised below.
                string[] tableNamesDlr = { "securityrefundDalPS","studentmaster" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
             
                // GetIntOrDefault sends 0 for any null id, so the procedure receives the same
                // value for a missing filter and an explicit 0.
                cmdParms.Add("@BranchId", DbType.Int32, GetIntOrDefault(objStudentRegistration.BranchId), ParameterDirection.Input);
                cmdParms.Add("@ClassId", DbType.Int32, GetIntOrDefault(objStudentRegistration.ClassId), ParameterDirection.Input);
                cmdParms.Add("@SectionId", DbType.Int32, GetIntOrDefault(objStudentRegistration.SectionId), ParameterDirection.Input);
                cmdParms.Add("@StudentId", DbType.Int32, GetIntOrDefault(objStudentRegistration.StudentId), ParameterDirection.Input);
                cmdParms.Add("@StudentStatus", DbType.Int32, GetIntOrDefault(objStudentRegistration.StudentStatus), ParameterDirection.Input);
                cmdParms.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objStudentRegistration.CreatedBy), ParameterDirection.Input);
                // FundAmount travels as Int32, so a null amount is sent as 0.
                cmdParms.Add("@FundAmount", DbType.Int32, GetIntOrDefault(objStudentRegistration.FundAmount), ParameterDirection.Input);
                // A blank Action becomes NULL through GetStringOrDbNull.
                cmdParms.Add("@Action", DbType.String, GetStringOrDbNull(objStudentRegistration.Action), ParameterDirection.Input);

                // FundDate uses the lenient path: a well-formed day-first date is sent year-first,
                // and anything blank or malformed is sent as NULL without raising an error.
                cmdParms.Add("@FundDate", DbType.String, GetSqlDateOrDbNull(objStudentRegistration.FundDate), ParameterDirection.Input);

                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SecurityRefundletter", dsStudentDetails, tableNamesDlr, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                // Assigns the class-level objStudentRegistrationList property, not a local. The
                // property lives on the instance, so callers sharing _getInstance share what is
                // stored there.
                objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                if (dsStudentDetails != null)
                {
                    // Table 0 is read without checking Tables.Count, so a procedure that returns
                    // no result set throws here and the call ends in the catch.
                    if (dsStudentDetails.Tables[0].Rows.Count > 0)
                    {
                        if (dsStudentDetails.Tables[0].Rows.Count > 0)
                        {
                            // Newtonsoft serialises the DataTable as a JSON array with one object
                            // per row, keyed by column name; two rows become [{...},{...}].
                            json = JsonConvert.SerializeObject(dsStudentDetails.Tables[0]);
                        }

                    }
                    // The JSON travels in a one-item list so the response keeps the same
                    // responseObject shape as the other methods.
                    List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                    objList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration
                    {
                        dtasstring = json,
                    });

                    // responseMessage is not set on success; only the code, the row count and the
                    // JSON item are filled.
                    objResponse.responseCode = sCode;
                    objResponse.RecordCount = dsStudentDetails.Tables[0].Rows.Count;
                    objResponse.responseObject = objList;
                    return objResponse;
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);

                // On failure the pre-created object gets code "0" and the message; responseObject
                // is not touched here.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;
        }


        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationIns(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {
             
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };


                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // Same InputOutput id round-trip as the other saves.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@StudentName", DbType.String, objStudentRegistration.StudentName, ParameterDirection.Input);
                cmdParms.Add("@FatherName", DbType.String, objStudentRegistration.FatherName, ParameterDirection.Input);
                cmdParms.Add("@MotherName", DbType.String, objStudentRegistration.MotherName, ParameterDirection.Input);
                // Blank DOB sends NULL; malformed text throws before anything is sent.
                if (!string.IsNullOrEmpty(objStudentRegistration.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentRegistration.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@AadharNumber", DbType.String, objStudentRegistration.AadharNumber, ParameterDirection.Input);
                cmdParms.Add("@Gender", DbType.Int32, objStudentRegistration.GenderId, ParameterDirection.Input);
                cmdParms.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@MobileNo1", DbType.String, objStudentRegistration.MobileNo1, ParameterDirection.Input);
                cmdParms.Add("@MobileNo2", DbType.String, objStudentRegistration.MobileNo2, ParameterDirection.Input);
                cmdParms.Add("@LandlineNo", DbType.String, objStudentRegistration.LandlineNo, ParameterDirection.Input);
                // EnquiryDate is sent under @RegistDate, as in the sibling saves.
                if (!string.IsNullOrEmpty(objStudentRegistration.EnquiryDate))
                {
                    DateTime enquirydate = DateTime.ParseExact(objStudentRegistration.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistDate", DbType.String, enquirydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@CategoryId", DbType.Int32, objStudentRegistration.CategoryId, ParameterDirection.Input);
                cmdParms.Add("@SubCategory", DbType.String, objStudentRegistration.SubCategory, ParameterDirection.Input);
                cmdParms.Add("@IsEWS", DbType.String, objStudentRegistration.EWS, ParameterDirection.Input);
                cmdParms.Add("@ReferalBy", DbType.String, objStudentRegistration.ReferalBy, ParameterDirection.Input);
                cmdParms.Add("@CityId", DbType.Int32, objStudentRegistration.CityId, ParameterDirection.Input);
                cmdParms.Add("@Pincode", DbType.String, objStudentRegistration.Pincode, ParameterDirection.Input);
                cmdParms.Add("@AddressLine1", DbType.String, objStudentRegistration.AddressLine1, ParameterDirection.Input);
                cmdParms.Add("@AddressLine2", DbType.String, objStudentRegistration.AddressLine2, ParameterDirection.Input);
                cmdParms.Add("@FatherJob", DbType.String, objStudentRegistration.FatherJob, ParameterDirection.Input);
                cmdParms.Add("@FatherMaxQualification", DbType.String, objStudentRegistration.FatherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@MotherJob", DbType.String, objStudentRegistration.MotherJob, ParameterDirection.Input);
                cmdParms.Add("@MotherMaxQualification", DbType.String, objStudentRegistration.MotherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@FatherAadharNo", DbType.String, objStudentRegistration.FatherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@MotherAadharNo", DbType.String, objStudentRegistration.MotherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@FamilyId", DbType.String, objStudentRegistration.FamilyId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudentRegistration.AnniversaryDate))
                {
                    DateTime anniversarydate1 = DateTime.ParseExact(objStudentRegistration.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@AnniversaryDate", DbType.String, anniversarydate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@BankAccountNo", DbType.String, objStudentRegistration.BankAccountNo, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassId", DbType.Int32, objStudentRegistration.CurrentClassId, ParameterDirection.Input);
                cmdParms.Add("@CurrentSchoolName", DbType.String, objStudentRegistration.CurrentSchoolName, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassPercentage", DbType.String, objStudentRegistration.CurrentClassPercentage, ParameterDirection.Input);
                cmdParms.Add("@ShiftPreference", DbType.Int32, objStudentRegistration.ShiftPreferenceId, ParameterDirection.Input);
                cmdParms.Add("@SpecialTalent", DbType.String, objStudentRegistration.SpecialTalent, ParameterDirection.Input);
                cmdParms.Add("@SpecialProblemId", DbType.Int32, objStudentRegistration.SpecialProblemId, ParameterDirection.Input);
                cmdParms.Add("@EnquiryDescription", DbType.String, objStudentRegistration.EnquiryDescription, ParameterDirection.Input);
                cmdParms.Add("@TransactionType", DbType.String, objStudentRegistration.TransactionType, ParameterDirection.Input);
                // An empty-string Amount becomes "0".
                cmdParms.Add("@Amount", DbType.String, objStudentRegistration.Amount == "" ? "0" : objStudentRegistration.Amount, ParameterDirection.Input);
                cmdParms.Add("@BankName", DbType.String, objStudentRegistration.BankName, ParameterDirection.Input);
                cmdParms.Add("@ChequeNo", DbType.String, objStudentRegistration.ChequeNo, ParameterDirection.Input);
                cmdParms.Add("@Remarks", DbType.String, objStudentRegistration.Remarks, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                cmdParms.Add("@Email", DbType.String, objStudentRegistration.Email, ParameterDirection.Input);
                cmdParms.Add("@FatherAnnualIncome", DbType.String, objStudentRegistration.FatherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@MotherAnnualIncome", DbType.String, objStudentRegistration.MotherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@Reference", DbType.String, objStudentRegistration.Reference, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudent", DbType.String, objStudentRegistration.AlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentRegistration.AlreadyStudyingStudentClass, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentRegistration.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                cmdParms.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentRegistration.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1", DbType.String, objStudentRegistration.IntrestedStudent1, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentRegistration.IntrestedStudent1MobileNo, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2", DbType.String, objStudentRegistration.IntrestedStudent2, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentRegistration.IntrestedStudent2MobileNo, ParameterDirection.Input);
                cmdParms.Add("@AdvisorName", DbType.String, objStudentRegistration.AdvisorName, ParameterDirection.Input);
                cmdParms.Add("@ContactedAgain", DbType.String, objStudentRegistration.ContactedAgain, ParameterDirection.Input);
                cmdParms.Add("@TotalFee", DbType.String, objStudentRegistration.TotalFee, ParameterDirection.Input);
                cmdParms.Add("@AdmissionStatusNew", DbType.String, objStudentRegistration.AdmissionStatusNew, ParameterDirection.Input);
                // CountryId and StateId are sent as Int32 after all the shared fields; the other
                // caller of this procedure omits them.
                cmdParms.Add("@CountryId", DbType.Int32, objStudentRegistration.CountryId, ParameterDirection.Input);
                cmdParms.Add("@StateId", DbType.Int32, objStudentRegistration.StateId, ParameterDirection.Input);

                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Same procedure name as SaveUpdateStudentRegistrationSessionWise.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentRegistrationSessionWise]", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // The written-back id must convert to an integer, or the call reports code "0"
                // after the procedure has run.
                string StudentEnquiryMasterId = Convert.ToString(cmdParms.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationSessionWiseMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {

                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };
              

                // Typed columns in a fixed order: TransactionType and Amount as int, the rest as
                // string. The order must match the table type, because table-valued parameter
                // columns are matched by position.
                DataTable dt = new DataTable();
                dt.Columns.Add("TransactionType", typeof(int));
                dt.Columns.Add("Amount", typeof(int));
                dt.Columns.Add("BankName", typeof(string));
                dt.Columns.Add("ChequeNo", typeof(string));
                dt.Columns.Add("Remarks", typeof(string));

                // A null MultyPaymentModeSystem throws here, and the call returns code "0" before
                // anything is sent; an empty one sends an empty table.
                foreach (var item in objStudentRegistration.MultyPaymentModeSystem)
                {
                    // A null TransactionType or Amount becomes 0, and blank bank, cheque or remark
                    // text becomes DBNull, which the typed columns store as a null cell. For
                    // example, an entry with TransactionType null, Amount 1500, BankName " ",
                    // ChequeNo null and Remarks "Paid" becomes the row 0, 1500, NULL, NULL,
                    // "Paid".
                    dt.Rows.Add(GetIntOrDefault(item.TransactionType), GetIntOrDefault(item.Amount), GetStringOrDbNull(item.BankName), GetStringOrDbNull(item.ChequeNo), GetStringOrDbNull(item.Remarks));
                }
                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // The DataTable goes as a structured parameter through AddSQL, as in the import
                // methods.
                cmdParms.AddSQL("@PaymentModes", SqlDbType.Structured, dt, ParameterDirection.Input);
                // InputOutput id, read back after the procedure runs.
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@StudentName", DbType.String, objStudentRegistration.StudentName, ParameterDirection.Input);
                cmdParms.Add("@FatherName", DbType.String, objStudentRegistration.FatherName, ParameterDirection.Input);
                cmdParms.Add("@MotherName", DbType.String, objStudentRegistration.MotherName, ParameterDirection.Input);
                // Same DOB handling as the other saves.
                if (!string.IsNullOrEmpty(objStudentRegistration.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentRegistration.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@AadharNumber", DbType.String, objStudentRegistration.AadharNumber, ParameterDirection.Input);
                cmdParms.Add("@Gender", DbType.Int32, objStudentRegistration.GenderId, ParameterDirection.Input);
                cmdParms.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@MobileNo1", DbType.String, objStudentRegistration.MobileNo1, ParameterDirection.Input);
                cmdParms.Add("@MobileNo2", DbType.String, objStudentRegistration.MobileNo2, ParameterDirection.Input);
                cmdParms.Add("@LandlineNo", DbType.String, objStudentRegistration.LandlineNo, ParameterDirection.Input);
                // EnquiryDate is again sent under @RegistDate.
                if (!string.IsNullOrEmpty(objStudentRegistration.EnquiryDate))
                {
                    DateTime enquirydate = DateTime.ParseExact(objStudentRegistration.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistDate", DbType.String, enquirydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@CategoryId", DbType.Int32, objStudentRegistration.CategoryId, ParameterDirection.Input);
                cmdParms.Add("@SubCategory", DbType.String, objStudentRegistration.SubCategory, ParameterDirection.Input);
                cmdParms.Add("@IsEWS", DbType.String, objStudentRegistration.EWS, ParameterDirection.Input);
                cmdParms.Add("@ReferalBy", DbType.String, objStudentRegistration.ReferalBy, ParameterDirection.Input);
                cmdParms.Add("@CityId", DbType.Int32, objStudentRegistration.CityId, ParameterDirection.Input);
                cmdParms.Add("@Pincode", DbType.String, objStudentRegistration.Pincode, ParameterDirection.Input);
                cmdParms.Add("@AddressLine1", DbType.String, objStudentRegistration.AddressLine1, ParameterDirection.Input);
                cmdParms.Add("@AddressLine2", DbType.String, objStudentRegistration.AddressLine2, ParameterDirection.Input);
                cmdParms.Add("@FatherJob", DbType.String, objStudentRegistration.FatherJob, ParameterDirection.Input);
                cmdParms.Add("@FatherMaxQualification", DbType.String, objStudentRegistration.FatherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@MotherJob", DbType.String, objStudentRegistration.MotherJob, ParameterDirection.Input);
                cmdParms.Add("@MotherMaxQualification", DbType.String, objStudentRegistration.MotherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@FatherAadharNo", DbType.String, objStudentRegistration.FatherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@MotherAadharNo", DbType.String, objStudentRegistration.MotherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@FamilyId", DbType.String, objStudentRegistration.FamilyId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudentRegistration.AnniversaryDate))
                {
                    DateTime anniversarydate1 = DateTime.ParseExact(objStudentRegistration.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@AnniversaryDate", DbType.String, anniversarydate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@BankAccountNo", DbType.String, objStudentRegistration.BankAccountNo, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassId", DbType.Int32, objStudentRegistration.CurrentClassId, ParameterDirection.Input);
                cmdParms.Add("@CurrentSchoolName", DbType.String, objStudentRegistration.CurrentSchoolName, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassPercentage", DbType.String, objStudentRegistration.CurrentClassPercentage, ParameterDirection.Input);
                cmdParms.Add("@ShiftPreference", DbType.Int32, objStudentRegistration.ShiftPreferenceId, ParameterDirection.Input);
                cmdParms.Add("@SpecialTalent", DbType.String, objStudentRegistration.SpecialTalent, ParameterDirection.Input);
                cmdParms.Add("@SpecialProblemId", DbType.Int32, objStudentRegistration.SpecialProblemId, ParameterDirection.Input);
                cmdParms.Add("@EnquiryDescription", DbType.String, objStudentRegistration.EnquiryDescription, ParameterDirection.Input);
                // No payment scalars appear between EnquiryDescription and InsertedUserID here,
                // because the payment data travels in @PaymentModes.
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                cmdParms.Add("@Email", DbType.String, objStudentRegistration.Email, ParameterDirection.Input);
                cmdParms.Add("@FatherAnnualIncome", DbType.String, objStudentRegistration.FatherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@MotherAnnualIncome", DbType.String, objStudentRegistration.MotherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@Reference", DbType.String, objStudentRegistration.Reference, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudent", DbType.String, objStudentRegistration.AlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentRegistration.AlreadyStudyingStudentClass, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentRegistration.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                cmdParms.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentRegistration.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1", DbType.String, objStudentRegistration.IntrestedStudent1, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentRegistration.IntrestedStudent1MobileNo, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2", DbType.String, objStudentRegistration.IntrestedStudent2, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentRegistration.IntrestedStudent2MobileNo, ParameterDirection.Input);
                cmdParms.Add("@AdvisorName", DbType.String, objStudentRegistration.AdvisorName, ParameterDirection.Input);
                cmdParms.Add("@ContactedAgain", DbType.String, objStudentRegistration.ContactedAgain, ParameterDirection.Input);
                cmdParms.Add("@TotalFee", DbType.String, objStudentRegistration.TotalFee, ParameterDirection.Input);
                cmdParms.Add("@AdmissionStatusNew", DbType.String, objStudentRegistration.AdmissionStatusNew, ParameterDirection.Input);

                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the outputs are read after this call.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentRegistrationSessionWiseMultyMode]", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // Same integer conversion of the returned id as the other saves.
                string StudentEnquiryMasterId = Convert.ToString(cmdParms.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Fetches the payment record and its individual payment modes for one registration from
        /// SP_GetRegistrationPaymentDetailwithMultyMode. Both tables come back as JSON strings,
        /// dtasstring for the first and dtasstring1 for the second, with RecordCount and
        /// RecordCount1 holding their row counts.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetRegistrationPaymentDetailWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration)
        {
            ResponseStudentRegistration objResponse = new ResponseStudentRegistration();
            try
            {
              
                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet dsStudentDetails = new DataSet();
                // Two names for the two expected result sets, read back by position as Tables[0]
                // and Tables[1].
                string[] tableNamesDlr = { "StudentPayment", "StudentPaymentMultyMode" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // A blank Action is sent as NULL.
                cmdParms.Add("@Action", DbType.String, GetStringOrDbNull(objStudentRegistration.Action), ParameterDirection.Input);
                 // @Modifyby takes CreatedBy, sent as 0 when it is null, under a String
                 // declaration.
                 cmdParms.Add("@Modifyby", DbType.String, GetIntOrDefault(objStudentRegistration.CreatedBy), ParameterDirection.Input);
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GetRegistrationPaymentDetailwithMultyMode]", dsStudentDetails, tableNamesDlr, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                // Each table is checked for existence and for rows before use, so a missing or
                // empty table gives "" rather than an exception, and one row gives a one-element
                // JSON array.
                string json1 = dsStudentDetails.Tables.Count > 0 && dsStudentDetails.Tables[0].Rows.Count > 0
                            ? JsonConvert.SerializeObject(dsStudentDetails.Tables[0])
                            : string.Empty;

                string json2 = dsStudentDetails.Tables.Count > 1 && dsStudentDetails.Tables[1].Rows.Count > 0
                    ? JsonConvert.SerializeObject(dsStudentDetails.Tables[1])
                    : string.Empty;

                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                // Each count falls back to 0 when its table is absent.
                objResponse.RecordCount = dsStudentDetails.Tables.Count > 0 ? dsStudentDetails.Tables[0].Rows.Count : 0;
                objResponse.RecordCount1 = dsStudentDetails.Tables.Count > 1 ? dsStudentDetails.Tables[1].Rows.Count : 0;
                objResponse.responseObject = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>
                {
                    new BusinessLayer.VALRIVEX.BO.StudentRegistration
                    {
                        dtasstring = json1,
                        dtasstring1 = json2
                    }
                };
                return objResponse;
            }
            catch (Exception ex)
            {
                // The catch replaces the pre-created object with a new one carrying code "0" and a
                // null list.
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }

        /// <summary>
        /// Same request and mapping as GetDeleteStudentRegListForsessionwise, sent to
        /// SP_GETDelStudentRegisterListSessionwiseWithMultyMode, except that FromDate and ToDate go
        /// through GetSqlDateOrDbNull.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration GetDeleteStudentRegListForsessionwiseWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            try
            {
               
                Hashtable hashTable = new Hashtable();
                // Per-call executor; a missing connection setting ends in the catch.
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                cmdParms.Add("@PageSize", DbType.Int32, objCommon.PageSize, ParameterDirection.Input);
                cmdParms.Add("@Action", DbType.String, objCommon.Action, ParameterDirection.Input);
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.Input);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);

                // Here a malformed date is sent as NULL instead of failing the call. A year-first
                // input, for example, does not match dd-MM-yyyy and becomes NULL.
                cmdParms.Add("@FromDate", DbType.String, GetSqlDateOrDbNull(objStudentRegistration.FromDate), ParameterDirection.Input);
                cmdParms.Add("@ToDate", DbType.String, GetSqlDateOrDbNull(objStudentRegistration.ToDate), ParameterDirection.Input);

                cmdParms.Add("@Session", DbType.String, objStudentRegistration.Session, ParameterDirection.Input);
                cmdParms.Add("@ClassId", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@SchoolId", DbType.Int32, objStudentRegistration.SchoolId, ParameterDirection.Input);
                // AdmStatus and IsRegActive are passed as strings exactly as held.
                cmdParms.Add("@AdmStatus", DbType.String, objStudentRegistration.AdmStatus, ParameterDirection.Input);
                cmdParms.Add("@IsRegActive", DbType.String, objStudentRegistration.IsRegActive, ParameterDirection.Input);



                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDelStudentRegisterListSessionwiseWithMultyMode]", dsStudentDetails, tableNamesDlr, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();

                // Single-table rule, as in the other list methods.
                if (dsStudentDetails != null && dsStudentDetails.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudentDetails.Tables[0].Rows)
                    {
                        // Same mapping and non-NULL requirements as the session-wise list.
                        objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            StudentEnquiryMasterId = Convert.ToInt32(dr["StudentEnquiryMasterId"]),
                            EnquiryMasterCode = Convert.ToString(dr["EnquiryMasterCode"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            GenderId = Convert.ToInt32(dr["GenderId"] is DBNull ? 0 : dr["GenderId"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            ClassIdEnquiryFor = Convert.ToInt32(dr["ClassIdEnquiryFor"] is DBNull ? 0 : dr["ClassIdEnquiryFor"]),
                            ClassEnquiryFor = Convert.ToString(dr["ClassEnquiryFor"] is DBNull ? "" : dr["ClassEnquiryFor"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            EnquiryDate = dr["EnquiryDate"] == DBNull.Value || dr["EnquiryDate"] == null ? null : Convert.ToDateTime(dr["EnquiryDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryCode"] is DBNull ? 0 : dr["CategoryCode"]),
                            Category = Convert.ToString(dr["CategoryName"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EWS = Convert.ToString(dr["IsEWS"]),
                            ReferalBy = Convert.ToString(dr["ReferalBy"]),
                            Country = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"] is DBNull ? 0 : dr["CountryMasterId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"] is DBNull ? 0 : dr["StateMasterId"]),
                            City = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"] is DBNull ? 0 : dr["CityId"]),
                            Pincode = Convert.ToString(dr["PinCode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            FatherJob = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualification = Convert.ToString((dr["FatherMaxQualName"])),
                            MotherJob = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualification = Convert.ToString((dr["MotherMaxQualName"])),
                            FatherAadharNo = Convert.ToString((dr["FatherAadharNo"])),
                            MotherAadharNo = Convert.ToString((dr["MotherAadharNo"])),
                            FamilyId = Convert.ToString((dr["FamilyId"])),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentClass = Convert.ToString(dr["CurrentClassName"] is DBNull ? "" : dr["CurrentClassName"]),
                            CurrentClassId = Convert.ToInt32(dr["CurrentClassId"] is DBNull ? 0 : dr["CurrentClassId"]),
                            CurrentClassPercentage = Convert.ToString(dr["CurrentClassPercentage"]),
                            CurrentSchoolName = Convert.ToString(dr["CurrentSchoolName"]),
                            ShiftPreferenceId = Convert.ToInt32(dr["ShiftPreferenceId"] is DBNull ? 0 : dr["ShiftPreferenceId"]),
                            ShiftPreference = Convert.ToString(dr["ShiftPreference"]),
                            SpecialTalent = Convert.ToString(dr["TalentName"]),
                            SpecialProblem = Convert.ToString(dr["ProblemName"]),
                            SpecialProblemId = Convert.ToInt32(dr["ProblemCode"] is DBNull ? 0 : dr["ProblemCode"]),
                            EnquiryDescription = Convert.ToString(dr["EnquiryDescription"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            AdmissionStatus = Convert.ToInt32(dr["AdmissionStatus"]),
                            IsRegistrationActive = Convert.ToInt32(dr["IsRegistrationActive"]),
                            RegistrationDate = Convert.ToDateTime(dr["RegistrationDate"]).ToString("dd-MM-yyyy"),
                            RegistrationNo = Convert.ToString(dr["RegistrationNo"]),
                            IsRegistration = Convert.ToInt32(dr["IsRegistration"]),
                            IsAdmission = Convert.ToInt32(dr["IsAdmission"]),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? "" : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            TransactionTypeId = Convert.ToInt32(dr["TransactionTypeId"] == DBNull.Value || dr["TransactionTypeId"] == null ? 0 : dr["TransactionTypeId"]),
                            TransactionType = Convert.ToString(dr["TransactionType"] == DBNull.Value || dr["TransactionType"] == null ? "" : dr["TransactionType"]),
                            Amount = Convert.ToString(dr["Amount"] == DBNull.Value || dr["Amount"] == null ? "" : dr["Amount"]),
                            BankName = Convert.ToString(dr["BankName"] == DBNull.Value || dr["BankName"] == null ? "" : dr["BankName"]),
                            ChequeNo = Convert.ToString(dr["ChequeNo"] == DBNull.Value || dr["ChequeNo"] == null ? "" : dr["ChequeNo"]),
                            Remarks = Convert.ToString(dr["Remarks"] == DBNull.Value || dr["Remarks"] == null ? "" : dr["Remarks"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNo"] == DBNull.Value || dr["AdmissionNo"] == null ? "" : dr["AdmissionNo"]),

                        });
                    }
                }

                // RecordCount reads Tables[0] outside the one-table check, so a result with no
                // table makes this line throw and the call returns code "0".
                return new ResponseStudentRegistration
                {
                    RecordCount = dsStudentDetails.Tables[0].Rows.Count,
                    responseCode = sCode,
                    responseMessage = sMessage,
                    responseObject = objStudentRegistrationList
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                return new ResponseStudentRegistration
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Multi-payment save that matches SaveUpdateStudentRegistrationSessionWiseMultyMode field
        /// for field but posts to [dbo].[SP_AddUpdateStudentRegistrationWiseMultyMode].
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration SaveUpdateStudentRegistrationWithMultyMode(BusinessLayer.VALRIVEX.BO.StudentRegistration objStudentRegistration, BO.Common objCommon)
        {
            ResponseStudentRegistration objResponse = null;
            try
            {

                Hashtable hashTable = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsStudentDetails = new DataSet();
                string[] tableNamesDlr = { "StudentMaster" };


                // The parameter list is created before the payment table here; the structured
                // parameter is still the first one added to it.
                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                DataTable dt = new DataTable();
                dt.Columns.Add("TransactionType", typeof(int));
                dt.Columns.Add("Amount", typeof(int));
                dt.Columns.Add("BankName", typeof(string));
                dt.Columns.Add("ChequeNo", typeof(string));
                dt.Columns.Add("Remarks", typeof(string));

                // A null payment list throws and the call reports code "0"; an empty list sends an
                // empty table.
                foreach (var item in objStudentRegistration.MultyPaymentModeSystem)
                {
                    // Null numbers become 0 and blank text becomes DBNull, in the column order
                    // declared above.
                    dt.Rows.Add(GetIntOrDefault(item.TransactionType), GetIntOrDefault(item.Amount), GetStringOrDbNull(item.BankName), GetStringOrDbNull(item.ChequeNo), GetStringOrDbNull(item.Remarks));
                }
                cmdParms.AddSQL("@PaymentModes", SqlDbType.Structured, dt, ParameterDirection.Input);
                cmdParms.Add("@StudentEnquiryMasterId", DbType.Int32, objStudentRegistration.StudentEnquiryMasterId, ParameterDirection.InputOutput);
                cmdParms.Add("@BranchId", DbType.Int32, objStudentRegistration.BranchId, ParameterDirection.Input);
                cmdParms.Add("@StudentName", DbType.String, objStudentRegistration.StudentName, ParameterDirection.Input);
                cmdParms.Add("@FatherName", DbType.String, objStudentRegistration.FatherName, ParameterDirection.Input);
                cmdParms.Add("@MotherName", DbType.String, objStudentRegistration.MotherName, ParameterDirection.Input);
                // Same DOB rule: blank sends NULL, and anything else must be exact dd-MM-yyyy.
                if (!string.IsNullOrEmpty(objStudentRegistration.DOB))
                {
                    DateTime dob = DateTime.ParseExact(objStudentRegistration.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@DOB", DbType.String, dob.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@DOB", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@AadharNumber", DbType.String, objStudentRegistration.AadharNumber, ParameterDirection.Input);
                cmdParms.Add("@Gender", DbType.Int32, objStudentRegistration.GenderId, ParameterDirection.Input);
                cmdParms.Add("@ClassIdEnquiryFor", DbType.Int32, objStudentRegistration.ClassIdEnquiryFor, ParameterDirection.Input);
                cmdParms.Add("@MobileNo1", DbType.String, objStudentRegistration.MobileNo1, ParameterDirection.Input);
                cmdParms.Add("@MobileNo2", DbType.String, objStudentRegistration.MobileNo2, ParameterDirection.Input);
                cmdParms.Add("@LandlineNo", DbType.String, objStudentRegistration.LandlineNo, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudentRegistration.EnquiryDate))
                {
                    DateTime enquirydate = DateTime.ParseExact(objStudentRegistration.EnquiryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@RegistDate", DbType.String, enquirydate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@RegistDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@CategoryId", DbType.Int32, objStudentRegistration.CategoryId, ParameterDirection.Input);
                cmdParms.Add("@SubCategory", DbType.String, objStudentRegistration.SubCategory, ParameterDirection.Input);
                cmdParms.Add("@IsEWS", DbType.String, objStudentRegistration.EWS, ParameterDirection.Input);
                cmdParms.Add("@ReferalBy", DbType.String, objStudentRegistration.ReferalBy, ParameterDirection.Input);
                cmdParms.Add("@CityId", DbType.Int32, objStudentRegistration.CityId, ParameterDirection.Input);
                cmdParms.Add("@Pincode", DbType.String, objStudentRegistration.Pincode, ParameterDirection.Input);
                cmdParms.Add("@AddressLine1", DbType.String, objStudentRegistration.AddressLine1, ParameterDirection.Input);
                cmdParms.Add("@AddressLine2", DbType.String, objStudentRegistration.AddressLine2, ParameterDirection.Input);
                cmdParms.Add("@FatherJob", DbType.String, objStudentRegistration.FatherJob, ParameterDirection.Input);
                cmdParms.Add("@FatherMaxQualification", DbType.String, objStudentRegistration.FatherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@MotherJob", DbType.String, objStudentRegistration.MotherJob, ParameterDirection.Input);
                cmdParms.Add("@MotherMaxQualification", DbType.String, objStudentRegistration.MotherMaxQualification, ParameterDirection.Input);
                cmdParms.Add("@FatherAadharNo", DbType.String, objStudentRegistration.FatherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@MotherAadharNo", DbType.String, objStudentRegistration.MotherAadharNo, ParameterDirection.Input);
                cmdParms.Add("@FamilyId", DbType.String, objStudentRegistration.FamilyId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudentRegistration.AnniversaryDate))
                {
                    DateTime anniversarydate1 = DateTime.ParseExact(objStudentRegistration.AnniversaryDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    cmdParms.Add("@AnniversaryDate", DbType.String, anniversarydate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    cmdParms.Add("@AnniversaryDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                cmdParms.Add("@BankAccountNo", DbType.String, objStudentRegistration.BankAccountNo, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassId", DbType.Int32, objStudentRegistration.CurrentClassId, ParameterDirection.Input);
                cmdParms.Add("@CurrentSchoolName", DbType.String, objStudentRegistration.CurrentSchoolName, ParameterDirection.Input);
                cmdParms.Add("@CurrentClassPercentage", DbType.String, objStudentRegistration.CurrentClassPercentage, ParameterDirection.Input);
                cmdParms.Add("@ShiftPreference", DbType.Int32, objStudentRegistration.ShiftPreferenceId, ParameterDirection.Input);
                cmdParms.Add("@SpecialTalent", DbType.String, objStudentRegistration.SpecialTalent, ParameterDirection.Input);
                cmdParms.Add("@SpecialProblemId", DbType.Int32, objStudentRegistration.SpecialProblemId, ParameterDirection.Input);
                cmdParms.Add("@EnquiryDescription", DbType.String, objStudentRegistration.EnquiryDescription, ParameterDirection.Input);
                cmdParms.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                cmdParms.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                cmdParms.Add("@Email", DbType.String, objStudentRegistration.Email, ParameterDirection.Input);
                cmdParms.Add("@FatherAnnualIncome", DbType.String, objStudentRegistration.FatherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@MotherAnnualIncome", DbType.String, objStudentRegistration.MotherAnnualIncome, ParameterDirection.Input);
                cmdParms.Add("@Reference", DbType.String, objStudentRegistration.Reference, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudent", DbType.String, objStudentRegistration.AlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudyingStudentClass", DbType.String, objStudentRegistration.AlreadyStudyingStudentClass, ParameterDirection.Input);
                cmdParms.Add("@AlreadyStudentYearOfJoining", DbType.String, objStudentRegistration.AlreadyStudentYearOfJoining, ParameterDirection.Input);
                cmdParms.Add("@RelationShipWithAlreadyStudyingStudent", DbType.String, objStudentRegistration.RelationShipWithAlreadyStudyingStudent, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1", DbType.String, objStudentRegistration.IntrestedStudent1, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent1MobileNo", DbType.String, objStudentRegistration.IntrestedStudent1MobileNo, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2", DbType.String, objStudentRegistration.IntrestedStudent2, ParameterDirection.Input);
                cmdParms.Add("@IntrestedStudent2MobileNo", DbType.String, objStudentRegistration.IntrestedStudent2MobileNo, ParameterDirection.Input);
                cmdParms.Add("@AdvisorName", DbType.String, objStudentRegistration.AdvisorName, ParameterDirection.Input);
                cmdParms.Add("@ContactedAgain", DbType.String, objStudentRegistration.ContactedAgain, ParameterDirection.Input);
                cmdParms.Add("@TotalFee", DbType.String, objStudentRegistration.TotalFee, ParameterDirection.Input);
                cmdParms.Add("@AdmissionStatusNew", DbType.String, objStudentRegistration.AdmissionStatusNew, ParameterDirection.Input);

                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result rows are read; the outcome is the three outputs.
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[SP_AddUpdateStudentRegistrationWiseMultyMode]", cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // The id is converted to int below; a NULL output makes that conversion throw
                // after the procedure has run.
                string StudentEnquiryMasterId = Convert.ToString(cmdParms.GetOutputParamValue("@StudentEnquiryMasterId"));
                List<BusinessLayer.VALRIVEX.BO.StudentRegistration> objStudentRegistrationList = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>();
                objStudentRegistrationList.Add(new BusinessLayer.VALRIVEX.BO.StudentRegistration()
                {
                    StudentEnquiryMasterId = Convert.ToInt32(StudentEnquiryMasterId)
                });

                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                objResponse.responseObject = objStudentRegistrationList;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudentRegistration();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


        /// <summary>
        /// Saves a remark against one registration through UpdateSlipRemarksRegistration. It
        /// returns the first table the procedure sends back as JSON in dtasstring, with RecordCount
        /// holding its row count.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudentRegistration UpdateRemarksSlip(BusinessLayer.VALRIVEX.BO.StudentRegistration objUpdateRemarksRegistration)
        {
            // Created before the try, so both the success and the failure paths return this same
            // object.
            ResponseStudentRegistration objResponse = new ResponseStudentRegistration();
            try
            {

                DataSet dsEmployeeDetails = new DataSet();
                DataTable DtEmployeeDetails = new DataTable();
                Hashtable hashTable = new Hashtable();
                // Connection lookup inside the try, so a missing setting is reported as code "0".
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "Remarks Save" };

                SpParameters cmdParms = new SpParameters(RdbmsType.SqlServer);
                // Missing ids become 0 and a blank remark becomes NULL.
                cmdParms.Add("@BranchId", DbType.Int32, GetIntOrDefault(objUpdateRemarksRegistration.BranchId), ParameterDirection.Input);
                cmdParms.Add("@RegistrationId", DbType.Int32, GetIntOrDefault(objUpdateRemarksRegistration.RegistrationId), ParameterDirection.Input);
                cmdParms.Add("@Remarks", DbType.String, GetStringOrDbNull(objUpdateRemarksRegistration.Remarks), ParameterDirection.Input);
                cmdParms.Add("@CreatedBy", DbType.Int32, GetIntOrDefault(objUpdateRemarksRegistration.CreatedBy), ParameterDirection.Input);
                // The only call site of this class's GetIPAddress, which prefers the first
                // X-Forwarded-For entry over REMOTE_ADDR.
                cmdParms.Add("@IpAddress", DbType.String, GetIPAddress(), ParameterDirection.Input);
                cmdParms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdParms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet is used so that any rows the procedure returns can be serialised;
                // the name "Remarks Save" labels the first table.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "UpdateSlipRemarksRegistration", ds, tableNames, cmdParms);
                string sCode = Convert.ToString(cmdParms.GetOutputParamValue("@Rcode"));
                string sMessage = Convert.ToString(cmdParms.GetOutputParamValue("@Rmessage"));
                // Both the table count and the row count are checked before use, so an empty or
                // missing table gives "" rather than an exception.
                string json = ds.Tables.Count > 0 && ds.Tables[0].Rows.Count > 0
                              ? JsonConvert.SerializeObject(ds.Tables[0])
                              : string.Empty;
                objResponse.responseCode = sCode;
                objResponse.responseMessage = sMessage;
                // The count falls back to 0 when no table came back.
                objResponse.RecordCount = ds.Tables.Count > 0 ? ds.Tables[0].Rows.Count : 0;
                objResponse.responseObject = new List<BusinessLayer.VALRIVEX.BO.StudentRegistration>
                {
                    new BusinessLayer.VALRIVEX.BO.StudentRegistration
                    {
                        dtasstring = json
                    }
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace(ex, true);
                // On failure, code "0" and the message are set on the pre-created object;
                // responseObject is not assigned here.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


    }
}
