/*
 * Provides student lookups for the API layer. Each public list method copies fields from a request
 * Student into stored-procedure parameters. It then runs one procedure through CommandExecutor,
 * using the connection string kept in the application-wide "Setting" Hashtable, and maps each row
 * of the single returned table into a new Student object. The procedure's @Rcode and @Rmessage
 * outputs come back as strings in a ResponseStudent, together with the mapped list. Any exception
 * from configuration lookup, parameter building, execution or row mapping is caught and becomes
 * code "0", the exception message and a null list. A lazily created shared instance is exposed
 * through _getInstance, and static helpers read DataRow columns with defaults for absent columns
 * or NULLs.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Net.Http;
using System.Web;
using System.Configuration;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System.Diagnostics;
using System.Reflection.Emit;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Holds the shared instance; it stays null until _getInstance is read for the first time.
        /// </summary>
        static Student student;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later read.
        /// Each list method below keeps its executor, parameters and result list in local
        /// variables, so calls made through the shared instance do not hand data to each other.
        /// </summary>
        public static Student _getInstance
        {
            get
            {
                if (student == null)
                {
                    student = new Student();
                }
                return student;
            }
        }
        private List<BusinessLayer.VALRIVEX.BO.Student> objStudentList { get; set; }

        /// <summary>
        /// Rewrites a date typed in inputFormat as yyyy-MM-dd text, or gives DBNull when it cannot.
        /// With the default format, a day-month-year string is reordered to year-month-day. A
        /// year-first string fails the exact match and gives DBNull, as do null, "" and whitespace.
        /// The return type is object so either result can go straight into a parameter value.
        /// </summary>
        private object GetSqlDateOrDbNull(string dateStr, string inputFormat = "dd-MM-yyyy")
        {
            // The blank check runs first, so TryParseExact is never handed null and
            // whitespace-only input skips parsing entirely.
            if (string.IsNullOrWhiteSpace(dateStr)) return DBNull.Value;
            DateTime parsedDate;

            // Exact parsing with InvariantCulture and DateTimeStyles.None requires the whole
            // string to match the format, so leading or trailing spaces make it fail. A failure
            // returns false here instead of throwing, which is what lets bad input fall through to
            // DBNull.
            if (DateTime.TryParseExact(dateStr, inputFormat, System.Globalization.CultureInfo.InvariantCulture, System.Globalization.DateTimeStyles.None, out parsedDate))
                return parsedDate.ToString("yyyy-MM-dd");

            return DBNull.Value;
        }

        /// <summary>
        /// Maps null, empty or whitespace-only text to DBNull and returns any other string
        /// unchanged, so "  " becomes DBNull while " A " stays " A " with its spaces. The cast to
        /// object gives both branches of the conditional one type.
        /// </summary>
        private object GetStringOrDbNull(string value)
        {
            return string.IsNullOrWhiteSpace(value) ? (object)DBNull.Value : value;
        }

        /// <summary>
        /// Replaces a null int with defaultValue and returns the result boxed as object: null gives
        /// 0 by default and 7 gives 7. Unlike the two helpers above, it never yields DBNull, so a
        /// missing number reaches the database as the default rather than NULL.
        /// </summary>
        private object GetIntOrDefault(int? value, int defaultValue = 0)
        {
            return value.GetValueOrDefault(defaultValue);
        }
        /// <summary>
        /// Reads a column as text and returns "" both when the row's table has no such column and
        /// when the value is DBNull, so a caller cannot tell those two cases apart.
        /// GETStudentListWithFilter2WithAllStudents uses it for StudentImage, which lets that
        /// result set omit the column without failing the row.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            // Contains is checked first because indexing a DataRow by an unknown column name
            // throws ArgumentException; the && stops before that index is reached.
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToString(dr[columnName]);

            return string.Empty;
        }

        /// <summary>
        /// Returns 0 for an absent column or DBNull. Any other value goes through Convert.ToInt32,
        /// which throws on text that is not a whole number such as "abc". It rounds fractional
        /// numeric values to the nearest even integer, so 2.5 gives 2 and 3.5 gives 4.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToInt32(dr[columnName]);

            return 0;
        }

        /// <summary>
        /// Same checks and result as GetString. The value is converted with Convert.ToString and no
        /// format is applied, so a time or date column comes back in that value's default text
        /// form, and an absent column or NULL gives "".
        /// </summary>
        public static string ReturnTimeString(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return  Convert.ToString(dr[columnName]);

            return string.Empty;
        }

        /// <summary>
        /// Same checks and conversion as GetInt: 0 when the column is absent or NULL, otherwise
        /// Convert.ToInt32 with its throwing and rounding behaviour.
        /// </summary>
        public static int ReturnTimeInt(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && dr[columnName] != DBNull.Value)
                return Convert.ToInt32(dr[columnName]);

            return 0;
        }

        /// <summary>
        /// Sends the deactivation status, remarks, user id, student id and date to
        /// SP_GETDelStudentList. It returns the procedure's code and message with the rows it hands
        /// back, mapped to the basic student fields only. DeactiveDate must be null, empty or in
        /// dd-MM-yyyy form.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetDeleteStudentList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                
                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // Outside a web request HttpContext.Current is null, and a missing "Setting" entry
                // leaves a null Hashtable; either way this line throws, and the catch below turns
                // that into a code "0" response.
                CommandExecutor CMDE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // One table name is supplied for the one expected result set, and the mapping
                // below runs only when exactly one table comes back.
                string[] TableName = new string[1] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sp.Add("@DeActiveStatus", DbType.String, objStudent.DeActiveStatus, ParameterDirection.Input);
                sp.Add("@DeActiveRemarks", DbType.String, objStudent.DeActivateRemarks, ParameterDirection.Input);
                sp.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // Only null and "" take the DBNull branch; whitespace-only text reaches ParseExact
                // and throws.
                if(!string.IsNullOrEmpty(objStudent.DeactiveDate))
                    {
                        // ParseExact throws FormatException for any text not in dd-MM-yyyy, for
                        // example a year-first string. The exception leaves through the catch with
                        // code "0" before ExecuteDataSet, so the procedure is never run for a
                        // badly formatted date.
                        DateTime dt = DateTime.ParseExact(objStudent.DeactiveDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The date goes out as yyyy-MM-dd text with DbType.String, not as a date
                    // value, so the day-month-year input is reordered before sending.
                    sp.Add("@DeactiveDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                else {

                    // An absent date is sent as DBNull, which reaches the procedure as SQL NULL.
                    sp.Add("@DeactiveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // @Rcode and @Rmessage are declared as outputs and read back only after
                // ExecuteDataSet returns, so they must be added before the call.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills ds. Output parameter values are only meaningful
                // after this returns.
                CMDE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStudentList", ds, TableName, sp);
               
                // Convert.ToString turns the returned short into text, so 1 becomes "1", and turns
                // null into "", so responseCode is never null on this path. Callers compare
                // strings, and "0" is also the code the catch block reports.
                var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // If the procedure returns no table or more than one, the list stays empty but the
                // code and message are still returned. An empty responseObject alone therefore
                // does not mean failure.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                    {
                        // Every column is read by direct indexing, so a missing column throws
                        // ArgumentException. Convert.ToInt32 and Convert.ToDateTime throw on
                        // DBNull, so a NULL in GenderId, CityId or any other int column fails
                        // the whole call with code "0". String columns turn NULL into "". DOB is
                        // reformatted to "dd-MM-yyyy", so 2010-07-15 becomes "15-07-2010", and a
                        // NULL DOB gives null.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dataRow["StudentMasterId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                            Gender = Convert.ToString(dataRow["Gender"]),
                            GenderId = Convert.ToInt32(dataRow["GenderId"]),
                            CityName = Convert.ToString(dataRow["CityName"]),
                            CityId = Convert.ToInt32(dataRow["CityId"]),
                            State = Convert.ToString(dataRow["StateName"]),
                            StateId = Convert.ToInt32(dataRow["StateMasterId"]),
                            CountryName = Convert.ToString(dataRow["CountryName"]),
                            CountryId = Convert.ToInt32(dataRow["CountryMasterId"]),
                            Pincode = Convert.ToString(dataRow["Pincode"]),
                            DOB = dataRow["DOB"] == DBNull.Value || dataRow["DOB"] == null ? null : Convert.ToDateTime(dataRow["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                            LandlineNo = Convert.ToString(dataRow["LandlineNo"]),
                            FatherName = Convert.ToString(dataRow["FatherName"]),
                            MotherName = Convert.ToString(dataRow["MotherName"]),
                            SubjectList = Convert.ToString(dataRow["ClassSubjectList"]),
                            ClassName = Convert.ToString(dataRow["ClassMasterName"]),
                            IsActive = Convert.ToInt32(dataRow["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dataRow["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dataRow["BranchId"]),
                            BranchName = Convert.ToString(dataRow["BranchName"]),
                            Section = Convert.ToString(dataRow["SectionName"]),
                            RollNo = Convert.ToString(dataRow["RollNo"])
                        });
                    }
                }
                // On the success path, responseObject is always a list, possibly empty, never
                // null.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };                                                                                                                                   

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Any failure yields code "0", the exception text and a null list. A caller can
                // tell this path from an empty success because responseObject is null.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Runs SP_GETStudentListWithFilter2 with the action, school, class, section, branch and
        /// student id from the request. Each returned row is mapped into a full student record that
        /// includes admission, fee, transport, parent, branch, registration, marks and certificate
        /// details.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentListWithFilter2(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor CMDE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = new string[1] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                // All five filters are bound as Int32 and passed as they are; how a given value
                // narrows the result is decided inside the procedure.
                sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Output parameters are read only after this call completes, in the same order as
                // in GetDeleteStudentList.
                CMDE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter2", ds, TableName, sp);
                var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // As in GetDeleteStudentList, only a single result set is mapped; any other table
                // count leaves the list empty while the code and message still pass through.
                if (ds != null && ds.Tables.Count == 1)
                {
                    // Several properties read differently named columns: AdmissionNo from
                    // AdmissionNumber, BankAccountNo from ParentsAccountNumber, FeeGroupName from
                    // FeeGroup, State from StateName, StateId from StateMasterId, ClassName from
                    // ClassMasterName and SubjectList from ClassSubjectList. Renaming a column in
                    // the procedure needs the matching string changed here.
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                    {
                        // Every column named below must exist, since direct indexing throws for an
                        // unknown name. GenderId, CityId, StateMasterId, CountryMasterId,
                        // SectionId, FeeGroupId and ACID map NULL to 0, converting through text
                        // (12 gives "12", then 12). Other int columns such as ClassMasterId,
                        // BranchId, CategoryId, TransportId and TerminalId throw on NULL and fail
                        // the call. DOB, anniversaryDate and AdmissionDate become dd-MM-yyyy text,
                        // or null.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dataRow["StudentMasterId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                            Gender = Convert.ToString(dataRow["Gender"]),
                            GenderId = dataRow["GenderId"] == DBNull.Value || dataRow["GenderId"] == null ? 0 : Convert.ToInt32(dataRow["GenderId"].ToString()),
                            CityName = Convert.ToString(dataRow["CityName"]),
                            CityId = dataRow["CityId"] == DBNull.Value || dataRow["CityId"] == null ? 0 : Convert.ToInt32(dataRow["CityId"].ToString()),
                            State = Convert.ToString(dataRow["StateName"]),
                            StateId = dataRow["StateMasterId"] == DBNull.Value || dataRow["StateMasterId"] == null ? 0 : Convert.ToInt32(dataRow["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(dataRow["CountryName"]),
                            CountryId = dataRow["CountryMasterId"] == DBNull.Value || dataRow["CountryMasterId"] == null ? 0 : Convert.ToInt32(dataRow["CountryMasterId"].ToString()),
                            Pincode = Convert.ToString(dataRow["Pincode"]),
                            DOB = dataRow["DOB"] == DBNull.Value || dataRow["DOB"] == null ? null : Convert.ToDateTime(dataRow["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                            LandlineNo = Convert.ToString(dataRow["LandlineNo"]),
                            FatherName = Convert.ToString(dataRow["FatherName"]),
                            MotherName = Convert.ToString(dataRow["MotherName"]),
                            SubjectList = Convert.ToString(dataRow["ClassSubjectList"]),
                            ClassName = Convert.ToString(dataRow["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dataRow["ClassMasterId"]),
                            IsActive = Convert.ToInt32(dataRow["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dataRow["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dataRow["BranchId"]),
                            BranchName = Convert.ToString(dataRow["BranchName"]),
                            Section = Convert.ToString(dataRow["SectionName"]),
                            SectionId = dataRow["SectionId"] == DBNull.Value || dataRow["SectionId"] == null ? 0 : Convert.ToInt32(dataRow["SectionId"].ToString()),
                            RollNo = Convert.ToString(dataRow["RollNo"]),
                            AdmissionNo = Convert.ToString(dataRow["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dataRow["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dataRow["ParentsAccountNumber"]),
                            AnniversaryDate = dataRow["anniversaryDate"] == DBNull.Value || dataRow["anniversaryDate"] == null ? null : Convert.ToDateTime(dataRow["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = dataRow["AdmissionDate"] == DBNull.Value || dataRow["AdmissionDate"] == null ? null : Convert.ToDateTime(dataRow["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dataRow["CategoryId"]),
                            CategoryName = Convert.ToString(dataRow["CategoryName"]),
                            TransportId = Convert.ToInt32(dataRow["TransportId"]),
                            TransportName = Convert.ToString(dataRow["TransportName"]),
                            TerminalId = Convert.ToInt32(dataRow["TerminalId"]),
                            TerminalName = Convert.ToString(dataRow["TerminalName"]),
                            FatherJobName = Convert.ToString(dataRow["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(dataRow["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(dataRow["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(dataRow["MotherMaxQualificationName"]),


                            AdmissionStatus = Convert.ToString(dataRow["AdmissionStatus"]),
                            FeeGroupId = dataRow["FeeGroupId"] == DBNull.Value || dataRow["FeeGroupId"] == null ? 0 : Convert.ToInt32(dataRow["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dataRow["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dataRow["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dataRow["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dataRow["FamilyIdNo"]),
                            ACID = dataRow["ACID"] == DBNull.Value || dataRow["ACID"] == null ? 0 : Convert.ToInt32(dataRow["ACID"].ToString()),
                            HouseName = Convert.ToString(dataRow["HouseName"]),
                            ImagePath = Convert.ToString(dataRow["ImagePath"]),
                            StudentType = Convert.ToString(dataRow["StudentType"]),
                            SRNNo = Convert.ToString(dataRow["SRNNo"]),
                            SubCategory = Convert.ToString(dataRow["SubCategory"]),
                            AppDownload = Convert.ToString(dataRow["AppDownload"]),
                       
                            BranchAddress = Convert.ToString(dataRow["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dataRow["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dataRow["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dataRow["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dataRow["SchoolCode"]),
                            BranchLogo = Convert.ToString(dataRow["BranchLogo"]),
                            CurrentBatch = Convert.ToString(dataRow["CurrentBatch"]),
                            CBSERollNo = Convert.ToString(dataRow["CBSERollNo"]),
                            TeacherSignaturePath = Convert.ToString(dataRow["TeacherSignaturePath"]),
                            Session = Convert.ToString(dataRow["Session"]),
                            RegistrationNoix = Convert.ToString(dataRow["RegistrationNoix"]),
                            RegistrationNox = Convert.ToString(dataRow["RegistrationNox"]),
                            ObtainMarks = Convert.ToString(dataRow["ObtainMarks"]),
                            OutMarks = Convert.ToString(dataRow["OutMarks"]),
                            CertificateRollNo = Convert.ToString(dataRow["CertificateRollNo"])
                           

                        });
                    }
                }
                // The procedure's code and message are returned alongside the list. A non-success
                // code does not empty the list, which holds whatever rows came back.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };                                                                                                                                   

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Failure response: code "0", the exception message and a null list, matching the
                // other list methods.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Takes the same parameters and gives the same response shape as
        /// GetStudentListWithFilter2, but calls SP_GETStudentListWithFilter2WithAllStudents. It
        /// maps a slightly different column set: RegistrationNoix, RegistrationNox, ObtainMarks,
        /// OutMarks and CertificateRollNo are not read, and StudentImage is added.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GETStudentListWithFilter2WithAllStudents(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor CMDE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = new string[1] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                CMDE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter2WithAllStudents", ds, TableName, sp);
                var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // A result with any table count other than one returns an empty list with the
                // procedure's code and message.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                    {
                        // Guarded and unguarded id columns match GetStudentListWithFilter2, so a
                        // NULL in ClassMasterId, CategoryId, TransportId or TerminalId still fails
                        // the whole call. StudentImage is the only field read through GetString,
                        // so it alone tolerates its column being absent, giving "".
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dataRow["StudentMasterId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                            Gender = Convert.ToString(dataRow["Gender"]),
                            GenderId = dataRow["GenderId"] == DBNull.Value || dataRow["GenderId"] == null ? 0 : Convert.ToInt32(dataRow["GenderId"].ToString()),
                            CityName = Convert.ToString(dataRow["CityName"]),
                            CityId =  dataRow["CityId"] == DBNull.Value || dataRow["CityId"] == null ? 0 : Convert.ToInt32(dataRow["CityId"].ToString()),
                            State = Convert.ToString(dataRow["StateName"]),
                            StateId = dataRow["StateMasterId"] == DBNull.Value || dataRow["StateMasterId"] == null ? 0 : Convert.ToInt32(dataRow["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(dataRow["CountryName"]),
                            CountryId = dataRow["CountryMasterId"] == DBNull.Value || dataRow["CountryMasterId"] == null ? 0 : Convert.ToInt32(dataRow["CountryMasterId"].ToString()),
                            Pincode = Convert.ToString(dataRow["Pincode"]),
                            DOB = dataRow["DOB"] == DBNull.Value || dataRow["DOB"] == null ? null : Convert.ToDateTime(dataRow["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                            LandlineNo = Convert.ToString(dataRow["LandlineNo"]),
                            FatherName = Convert.ToString(dataRow["FatherName"]),
                            MotherName = Convert.ToString(dataRow["MotherName"]),
                            SubjectList = Convert.ToString(dataRow["ClassSubjectList"]),
                            ClassName = Convert.ToString(dataRow["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dataRow["ClassMasterId"]),
                            IsActive = Convert.ToInt32(dataRow["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dataRow["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dataRow["BranchId"]),
                            BranchName = Convert.ToString(dataRow["BranchName"]),
                            Section = Convert.ToString(dataRow["SectionName"]),
                            SectionId = dataRow["SectionId"] == DBNull.Value || dataRow["SectionId"] == null ? 0 : Convert.ToInt32(dataRow["SectionId"].ToString()),
                            RollNo = Convert.ToString(dataRow["RollNo"]),
                            AdmissionNo = Convert.ToString(dataRow["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dataRow["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dataRow["ParentsAccountNumber"]),
                            AnniversaryDate = dataRow["anniversaryDate"] == DBNull.Value || dataRow["anniversaryDate"] == null ? null : Convert.ToDateTime(dataRow["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = dataRow["AdmissionDate"] == DBNull.Value || dataRow["AdmissionDate"] == null ? null : Convert.ToDateTime(dataRow["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dataRow["CategoryId"]),
                            CategoryName = Convert.ToString(dataRow["CategoryName"]),
                            TransportId = Convert.ToInt32(dataRow["TransportId"]),
                            TransportName = Convert.ToString(dataRow["TransportName"]),
                            TerminalId = Convert.ToInt32(dataRow["TerminalId"]),
                            TerminalName = Convert.ToString(dataRow["TerminalName"]),
                            FatherJobName = Convert.ToString(dataRow["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(dataRow["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(dataRow["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(dataRow["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(dataRow["AdmissionStatus"]),
                            FeeGroupId = dataRow["FeeGroupId"] == DBNull.Value || dataRow["FeeGroupId"] == null ? 0 : Convert.ToInt32(dataRow["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dataRow["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dataRow["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dataRow["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dataRow["FamilyIdNo"]),
                            ACID = dataRow["ACID"] == DBNull.Value || dataRow["ACID"] == null ? 0 : Convert.ToInt32(dataRow["ACID"].ToString()),
                            HouseName = Convert.ToString(dataRow["HouseName"]),
                            ImagePath = Convert.ToString(dataRow["ImagePath"]),
                            StudentType = Convert.ToString(dataRow["StudentType"]),
                            SRNNo = Convert.ToString(dataRow["SRNNo"]),
                            SubCategory = Convert.ToString(dataRow["SubCategory"]),
                            AppDownload = Convert.ToString(dataRow["AppDownload"]),
                            BranchAddress   = Convert.ToString(dataRow["BranchAddress"]),
                            BranchPhoneNo   = Convert.ToString(dataRow["BranchPhoneNo"]),
                            BranchEmail     = Convert.ToString(dataRow["BranchEmail"]),
                            AffiliationNo   = Convert.ToString(dataRow["AffiliationNo"]),
                            SchoolCode      = Convert.ToString(dataRow["SchoolCode"]),
                            BranchLogo      = Convert.ToString(dataRow["BranchLogo"]),
                            CurrentBatch    = Convert.ToString(dataRow["CurrentBatch"]),
                            CBSERollNo      = Convert.ToString(dataRow["CBSERollNo"]),
                            TeacherSignaturePath = Convert.ToString(dataRow["TeacherSignaturePath"]),
                            Session         = Convert.ToString(dataRow["Session"]),
                            StudentImage    = GetString(dataRow, "StudentImage"),
                        });
                    }
                }
                // On success the list is never null; it may be empty when the procedure returned
                // no rows or not exactly one table.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList
                };                                                                                                                                   

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Failure response: code "0", the exception message and a null list.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Runs [dbo].[GETStudentListForCommonQuery] with action, school, branch, class and
        /// section, with no student id, and maps a short record per row. That record holds
        /// identity, parent names, contact numbers, class, section, admission number, DOB, the
        /// first address line and the app access id. Unlike the other list methods, it creates the
        /// response object up front and fills it at the end.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GETStudentListForCommonQuery(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Created before the try so the success path can fill it; the catch replaces it with a
            // fresh object.
            BusinessLayer.VALRIVEX.BO.ResponseStudent rStudent = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor CMDE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableName = new string[1] { "StudentMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                sp.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name carries its schema and brackets and is passed as a
                // stored-procedure command like the others.
                CMDE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GETStudentListForCommonQuery]", ds, TableName, sp);
                var responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow dataRow in ds.Tables[0].Rows)
                    {
                        // This result set's id column is StudentId, not StudentMasterId as in the
                        // other queries. StudentId and AppAccessId are converted without a NULL
                        // check, so a NULL in either throws and the whole call returns code "0".
                        // DOB is the only NULL-safe field here and becomes dd-MM-yyyy text.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dataRow["StudentId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            FatherName = Convert.ToString(dataRow["FatherName"]),
                            MotherName = Convert.ToString(dataRow["MotherName"]),
                            RollNo = Convert.ToString(dataRow["RollNo"]),
                            Gender = Convert.ToString(dataRow["Gender"]),
                            MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                            ImagePath = Convert.ToString(dataRow["ImagePath"]),
                            ClassName = Convert.ToString(dataRow["ClassMasterName"]),
                            Section = Convert.ToString(dataRow["SectionName"]),
                            AdmissionNo = Convert.ToString(dataRow["AdmissionNumber"]),
                            DOB = dataRow["DOB"] == DBNull.Value || dataRow["DOB"] == null ? null : Convert.ToDateTime(dataRow["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                            AppAccessId = Convert.ToInt32(dataRow["AppAccessId"])

                        });
                    }
                }
                // Fills the same three fields as the other methods, so callers can handle every
                // list method's response alike.
                rStudent.responseCode = responseCode;
                rStudent.responseMessage = responseMessage;
                rStudent.responseObject = objStudentList;
                return rStudent;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // On failure the caller gets code "0", the exception message and a null list, as
                // with the other methods.
                rStudent = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                rStudent.responseCode = "0";
                rStudent.responseMessage = ex.Message;
                rStudent.responseObject = null;
                return rStudent;
            }
        }

       

    }
}
