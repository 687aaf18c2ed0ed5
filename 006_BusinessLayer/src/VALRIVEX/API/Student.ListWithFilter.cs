/*
 * Loads filtered lists of student records from SQL Server stored procedures and wraps them in
 * BO.ResponseStudent objects. Every method takes the same path: it reads the connection string
 * from the application-wide "Setting" hashtable and builds input parameters from the incoming
 * BO.Student, adding the @Rcode and @Rmessage output parameters. It then runs one procedure into a
 * DataSet and reads the output parameters back afterwards. Three methods map each result row into
 * a typed BO.Student list, while the fee-paid and new-admission variants serialize the whole table
 * into JSON text carried by a single BO.Student. Any exception is caught and returned as a
 * response with code "0" and the exception message rather than rethrown.
 */
using BO = BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Web;
using System.Configuration;
using System.Data;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Returns one typed BO.Student per row of SP_GETStudentListWithFilter, filtered by Action,
        /// class, section, branch and student id. On success the response carries the procedure's
        /// own Rcode and Rmessage with the list, which may be empty. On any failure it carries code
        /// "0", the exception text and a null list rather than an empty one, so callers must check
        /// responseObject for null before iterating.
        /// </summary>
        public BO.ResponseStudent GetStudentListWithFilter(BO.Student objStudent)
        {
            try
            {
                // The "Setting" hashtable is read from ASP.NET application state, so this works
                // only inside a request where HttpContext.Current is set. Outside one, or when the
                // "Setting" or "ConnectionString" entry is absent, the resulting
                // NullReferenceException falls through to the catch block and becomes a code "0"
                // response.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                // A new executor is built on every call from the configured connection string.
                // Apart from the application settings, nothing is shared between calls, so
                // concurrent requests each get their own executor, parameters and DataSet.
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                
                DataSet ds = new DataSet();
                // There is one name for one expected result set, matching the check further down
                // that mapping happens only when exactly one table comes back.
                string[] tableNames = { "StudentMaster" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                
                // The filter values go to the procedure exactly as the caller set them on
                // objStudent, with no defaulting or validation here, so the procedure alone
                // decides how a given Action or id value filters the rows.
                spParams.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParams.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                
                // Output parameters have to be registered before execution and are only populated
                // once ExecuteDataSet returns. The 0 and the empty string here are simply the
                // values sent with them in the outgoing direction.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills ds in place. Everything the method returns is built afterwards from ds and
                // from the two output parameters.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter", ds, tableNames, spParams);
              
                // Rcode comes back as an Int16 and is turned into text, so a returned 1 becomes
                // "1". Convert.ToString turns a DBNull or null value into an empty string rather
                // than throwing.
                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // Created before the table check so that a result with no rows, or with other than
                // exactly one table, still produces an empty list rather than null.
                List<BO.Student> objStudentList = new List<BO.Student>();



                // The table count decides the outcome. Zero tables or two or more tables skip
                // mapping entirely, and the response then carries the procedure codes with an
                // empty list.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow data in ds.Tables[0].Rows)
                    {
                        // Columns are read by name, so a column missing from the result throws and
                        // discards the whole list. Unguarded Convert.ToInt32 ids such as GenderId
                        // or ClassMasterId throw on DBNull, while FeeGroupId and ACID fall back to
                        // 0. Null strings become "". Dates become dd-MM-yyyy text, e.g. 2012-03-07
                        // gives "07-03-2012", or stay null. AdmissionNo and AdmissionNumber share
                        // one column. IsDnd and IsCallRemarks read null as false, IsViewDocuments
                        // has no null guard, and Password is always null.
                        objStudentList.Add(new BO.Student
                        {
                            StudentId           = Convert.ToInt32(data["StudentMasterId"]),
                            StudentName         = Convert.ToString(data["StudentName"]),
                            EnrollmentNo        = Convert.ToString(data["EnrollmentNo"]),
                            Gender              = Convert.ToString(data["Gender"]),
                            GenderId            = Convert.ToInt32(data["GenderId"]),
                            CityName            = Convert.ToString(data["CityName"]),
                            CityId              = Convert.ToInt32(data["CityId"]),
                            State               = Convert.ToString(data["StateName"]),
                            StateId             = Convert.ToInt32(data["StateMasterId"]),
                            CountryName         = Convert.ToString(data["CountryName"]),
                            CountryId           = Convert.ToInt32(data["CountryMasterId"]),
                            Pincode             = Convert.ToString(data["Pincode"]),
                            DOB                 = data["DOB"] == DBNull.Value || data["DOB"] == null ? null : System.Convert.ToDateTime(data["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1        = Convert.ToString(data["AddressLine1"]),
                            AddressLine2        = Convert.ToString(data["AddressLine2"]),
                            MobileNo1           = Convert.ToString(data["MobileNo1"]),
                            MobileNo2           = Convert.ToString(data["MobileNo2"]),
                            LandlineNo          = Convert.ToString(data["LandlineNo"]),
                            FatherName          = Convert.ToString(data["FatherName"]),
                            MotherName          = Convert.ToString(data["MotherName"]),
                            SubjectList         = Convert.ToString(data["ClassSubjectList"]),
                            ClassName           = Convert.ToString(data["ClassMasterName"]),
                            ClassId             = Convert.ToInt32(data["ClassMasterId"]),
                            IsActive            = Convert.ToInt32(data["IsActive"]),
                            HaveAppacces        = Convert.ToInt32(data["HaveAppacces"]),
                            BranchId            = Convert.ToInt32(data["BranchId"]),
                            BranchName          = Convert.ToString(data["BranchName"]),
                            Section             = Convert.ToString(data["SectionName"]),
                            SectionId           = Convert.ToInt32(data["SectionId"]),
                            RollNo              = Convert.ToString(data["RollNo"]),
                            Remarks             = Convert.ToString(data["Remarks"]),
                            AdmissionNo         = Convert.ToString(data["AdmissionNumber"]),
                            AdmissionNumber     = Convert.ToString(data["AdmissionNumber"]),
                            AadharNumber        = Convert.ToString(data["AadharNumber"]),
                            BankAccountNo       = Convert.ToString(data["ParentsAccountNumber"]),
                            AnniversaryDate     = data["anniversaryDate"] == DBNull.Value || data["anniversaryDate"] == null ? null : Convert.ToDateTime(data["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate       = data["AdmissionDate"] == DBNull.Value || data["AdmissionDate"] == null ? null : Convert.ToDateTime(data["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId          = Convert.ToInt32(data["CategoryId"]),
                            CategoryName        = Convert.ToString(data["CategoryName"]),
                            TransportId         = Convert.ToInt32(data["TransportId"]),
                            TransportName       = Convert.ToString(data["TransportName"]),
                            TerminalId          = Convert.ToInt32(data["TerminalId"]),
                            TerminalName        = Convert.ToString(data["TerminalName"]),
                            FatherJobName       = Convert.ToString(data["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(data["FatherMaxQualificationName"]),
                            MotherJobName       = Convert.ToString(data["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(data["MotherMaxQualificationName"]),
                            AdmissionStatus     = Convert.ToString(data["AdmissionStatus"]),
                            FeeGroupId          = data["FeeGroupId"] == DBNull.Value || data["FeeGroupId"] == null ? 0 : Convert.ToInt32(data["FeeGroupId"].ToString()),
                            FeeGroupName        = Convert.ToString(data["FeeGroup"]),
                            FatherAadharNo      = Convert.ToString(data["FatherAadharNo"]),
                            MotherAadharNo      = Convert.ToString(data["MotherAadharNo"]),
                            FamilyIdNo          = Convert.ToString(data["FamilyIdNo"]),
                            ACID                = data["ACID"] == DBNull.Value || data["ACID"] == null ? 0 : Convert.ToInt32(data["ACID"].ToString()),
                            HouseName           = Convert.ToString(data["HouseName"]),
                            ImagePath           = Convert.ToString(data["ImagePath"]),
                            StudentType         = Convert.ToString(data["StudentType"]),
                            SRNNo               = Convert.ToString(data["SRNNo"]),
                            SubCategory         = Convert.ToString(data["SubCategory"]),
                            IsDnd               = data["IsDND"] != DBNull.Value && data["IsDND"] != null && Convert.ToBoolean(data["IsDND"]),
                            AppDownload         = Convert.ToString(data["AppDownload"]),
                            RegistrationNox     = Convert.ToString(data["RegistrationNox"]),
                            CbseRegNo           = Convert.ToString(data["CbseRegNo"]),
                            CbseRegNo2          = Convert.ToString(data["CbseRegNo2"]),
                            CompanyCode         = Convert.ToString(data["CompanyCode"]),
                            LastFeeReceiptNo    = Convert.ToString(data["LastFeeReceiptNo"]),
                            ApaarId             = Convert.ToString(data["ApaarId"]),
                            Username            = Convert.ToString(data["Username"]),
                            Password            = null,
                            IsViewDocuments     = Convert.ToBoolean(data["IsViewStudentDocuments"]),
                            IsCallRemarks       = data["IsCallRemarks"] != DBNull.Value && data["IsCallRemarks"] != null && Convert.ToBoolean(data["IsCallRemarks"]),
                            BusNo               = Convert.ToString(data["BusNo"]),
                            StudentImage        = Convert.ToString(data["StudentImage"]),
                            CafeteriaStatus     = GetString(data, "Cafeteria")

                        });
                    }
                }
                // Rmessage from the procedure is passed back here, whereas the two JSON variants
                // below leave responseMessage unset on success.
                return new BO.ResponseStudent { responseCode = Rcode, responseMessage = Rmessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // Failures in the configuration lookup, the database call, a missing column or any
                // conversion all end here. The caller gets code "0", the exception's message and a
                // null list, never a partially mapped one.
                return new BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Runs the same kind of lookup against SP_GETStudentListWithFilter1American, adding a
        /// school id and an optional date range. It maps a more null-tolerant set of columns that
        /// adds the parent emails and special remarks but omits fields such as Remarks, the
        /// registration numbers and Username.
        /// </summary>
        public BO.ResponseStudent GetStudentListWithFilterAmerican(BO.Student objStudent)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "StudentMaster" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // Only this variant sends @SchoolId; the other methods here never pass it.
                spParams.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                spParams.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // Dates arrive as dd-MM-yyyy text and are sent as yyyy-MM-dd strings, so
                // "07-03-2012" goes out as "2012-03-07". An empty or null FromDate1 sends
                // DBNull.Value, the ADO.NET database null, instead of a date string.
                if (!string.IsNullOrEmpty(objStudent.FromDate1))
                {
                    // ParseExact with the invariant culture accepts only the dd-MM-yyyy shape.
                    // Input such as "2012-03-07", or an impossible date such as "31-02-2012",
                    // throws FormatException, and the catch block returns that as code "0" before
                    // the procedure runs at all.
                    DateTime fDate = DateTime.ParseExact(objStudent.FromDate1, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParams.Add("@FromDate", DbType.String, fDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // DBNull.Value rather than null or an empty string, so the parameter carries a
                    // database null instead of text that the procedure would have to parse.
                    spParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStudent.ToDate1))
                {
                    // Same conversion for the upper bound. FromDate1 and ToDate1 are handled
                    // independently, so either, both or neither may be given, and nothing here
                    // checks that the from date precedes the to date.
                    DateTime tDate = DateTime.ParseExact(objStudent.ToDate1, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParams.Add("@ToDate", DbType.String, tDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Output parameters are registered after the optional dates. They are read back
                // only after the procedure runs, exactly as in the first method.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is the only change to the execution call compared with the
                // first method. ds and spParams are filled in place the same way.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter1American", ds, tableNames, spParams);


                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();



                // Same exactly-one-table rule as the first method. Any other count leaves the list
                // empty while the procedure codes are still returned.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow data in ds.Tables[0].Rows)
                    {
                        // Most numeric columns are guarded here, so a null GenderId, CityId,
                        // ClassMasterId, CategoryId, IsActive or TerminalId becomes 0 instead of
                        // aborting the list. StudentMasterId and BranchId still use plain
                        // Convert.ToInt32 and throw on null. Output dates use the same dd-MM-yyyy
                        // shape that FromDate1 and ToDate1 are expected in, so callers can send a
                        // returned date straight back as a filter.
                        objStudentList.Add(new BO.Student
                        {
                            GenderId = data["GenderId"] == DBNull.Value || data["GenderId"] == null ? 0 : Convert.ToInt32(data["GenderId"].ToString()),
                            CityId = data["CityId"] == DBNull.Value || data["CityId"] == null ? 0 : Convert.ToInt32(data["CityId"].ToString()),
                            StateId = data["StateMasterId"] == DBNull.Value || data["StateMasterId"] == null ? 0 : Convert.ToInt32(data["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(data["CountryName"]),
                            CountryId = data["CountryMasterId"] == DBNull.Value || data["CountryMasterId"] == null ? 0 : Convert.ToInt32(data["CountryMasterId"].ToString()),
                            DOB = data["DOB"] == DBNull.Value || data["DOB"] == null ? null : System.Convert.ToDateTime(data["DOB"]).ToString("dd-MM-yyyy"),
                            SectionId = data["SectionId"] == DBNull.Value || data["SectionId"] == null ? 0 : Convert.ToInt32(data["SectionId"].ToString()),
                            AnniversaryDate = data["anniversaryDate"] == DBNull.Value || data["anniversaryDate"] == null ? null : Convert.ToDateTime(data["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = data["AdmissionDate"] == DBNull.Value || data["AdmissionDate"] == null ? null : Convert.ToDateTime(data["AdmissionDate"]).ToString("dd-MM-yyyy"),

                            StudentId = Convert.ToInt32(data["StudentMasterId"]),
                            StudentName = Convert.ToString(data["StudentName"]),
                            EnrollmentNo = Convert.ToString(data["EnrollmentNo"]),
                            Gender = Convert.ToString(data["Gender"]),
                            CityName = Convert.ToString(data["CityName"]),
                            State = Convert.ToString(data["StateName"]),
                            Pincode = Convert.ToString(data["Pincode"]),
                            AddressLine1 = Convert.ToString(data["AddressLine1"]),
                            AddressLine2 = Convert.ToString(data["AddressLine2"]),
                            MobileNo1 = Convert.ToString(data["MobileNo1"]),
                            MobileNo2 = Convert.ToString(data["MobileNo2"]),
                            LandlineNo = Convert.ToString(data["LandlineNo"]),
                            FatherName = Convert.ToString(data["FatherName"]),
                            FatherEmail = Convert.ToString(data["FatherEmail"]),
                            MotherName = Convert.ToString(data["MotherName"]),
                            MotherEmail = Convert.ToString(data["MotherEmail"]),
                            SubjectList = Convert.ToString(data["ClassSubjectList"]),
                            ClassName = Convert.ToString(data["ClassMasterName"]),
                            ClassId = data["ClassMasterId"] == DBNull.Value || data["ClassMasterId"] == null ? 0 : Convert.ToInt32(data["ClassMasterId"]),
                            IsActive = data["IsActive"] == DBNull.Value || data["IsActive"] == null ? 0 : Convert.ToInt32(data["IsActive"]),
                            IsDnd = data["IsDND"] != DBNull.Value && data["IsDND"] != null && Convert.ToBoolean(data["IsDND"]),
                            HaveAppacces = data["HaveAppacces"] == DBNull.Value || data["HaveAppacces"] == null ? 0 : Convert.ToInt32(data["HaveAppacces"]),
                            BranchId = Convert.ToInt32(data["BranchId"]),
                            BranchName = Convert.ToString(data["BranchName"]),
                            Section = Convert.ToString(data["SectionName"]),
                            RollNo = Convert.ToString(data["RollNo"]),
                            AdmissionNo = Convert.ToString(data["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(data["AadharNumber"]),
                            BankAccountNo = Convert.ToString(data["ParentsAccountNumber"]),
                            CategoryId = data["CategoryId"] == DBNull.Value || data["CategoryId"] == null ? 0 : Convert.ToInt32(data["CategoryId"]),
                            CategoryName = Convert.ToString(data["CategoryName"]),
                            TransportId = data["TransportId"] == DBNull.Value || data["TransportId"] == null ? 0 : Convert.ToInt32(data["TransportId"]),
                            TransportName = Convert.ToString(data["TransportName"]),
                            TerminalId = data["TerminalId"] == DBNull.Value || data["TerminalId"] == null ? 0 : Convert.ToInt32(data["TerminalId"]),
                            TerminalName = Convert.ToString(data["TerminalName"]),
                            FatherJobName = Convert.ToString(data["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(data["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(data["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(data["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(data["AdmissionStatus"]),
                            FeeGroupId = data["FeeGroupId"] == DBNull.Value || data["FeeGroupId"] == null ? 0 : Convert.ToInt32(data["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(data["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(data["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(data["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(data["FamilyIdNo"]),
                            ACID = data["ACID"] == DBNull.Value || data["ACID"] == null ? 0 : Convert.ToInt32(data["ACID"].ToString()),
                            HouseName = Convert.ToString(data["HouseName"]),
                            ImagePath = Convert.ToString(data["ImagePath"]),
                            StudentType = Convert.ToString(data["StudentType"]),
                            SRNNo = Convert.ToString(data["SRNNo"]),
                            SubCategory = Convert.ToString(data["SubCategory"]),
                            AppDownload = Convert.ToString(data["AppDownload"]),
                            SpecialRemarks = Convert.ToString(data["SpecialRemarks"])
                        });
                    }
                }
                // Same success shape as the first method: procedure code, procedure message and
                // the mapped list, which may be empty.
                return new BO.ResponseStudent { responseCode = Rcode, responseMessage = Rmessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // Same failure contract: code "0", the exception message and a null list.
                return new BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Runs SP_GETStudentListWithFilterFeePaidFeeNotPaid with action, branch, class and section
        /// only, and returns the table as JSON text rather than as typed students. responseObject
        /// holds a single BO.Student whose dtasstring is the serialized table, and RecordCount
        /// holds the number of rows, so callers must parse the JSON themselves.
        /// </summary>
        public BO.ResponseStudent GetStudentListWithFilterFeePaidFeeNotPaid(BO.Student objStudent)
        {
            // Starts empty and stays empty unless exactly one table comes back, in which case the
            // wrapper's dtasstring ends up as "".
            string json = string.Empty;
            // Assigned either in the success branch or in the catch block, then returned.
            BO.ResponseStudent objResult = null;

            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);

                DataSet ds = new DataSet();

                string[] tableNames = { "StudentMaster" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Only four filters are sent here. There is no student id, school id or date
                // range, unlike the methods above.
                spParams.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);

                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Same execution pattern. The single table, when present, is serialized as a whole
                // rather than mapped column by column.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterFeePaidFeeNotPaid", ds, tableNames, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                objStudentList = new List<BO.Student>();

                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // Newtonsoft.Json writes a DataTable as a JSON array with one object per
                        // row keyed by column name. Two rows give "[{...},{...}]", and an empty
                        // table gives "[]".
                        json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BO.Student> objauto = new List<BO.Student>();
                    // The wrapper student carries only dtasstring. An empty result "[]" is sent as
                    // "", so callers of this variant see empty text rather than an empty array;
                    // the new-admission variant below keeps "[]".
                    objauto.Add(new BO.Student
                    {
                        dtasstring              = json == "[]" ? "" : json
                    });
                    // responseCode takes the procedure's Rcode, while responseMessage is left
                    // unset on the success path.
                    objResult = new BO.ResponseStudent();
                    objResult.responseCode = Rcode;
                    // Reads Tables[0] whatever the table count above was. If the procedure returns
                    // no table, this throws and the catch block answers with code "0". Otherwise
                    // RecordCount is the row count, e.g. 0 for an empty result whose dtasstring is
                    // "".
                    objResult.RecordCount = ds.Tables[0].Rows.Count;
                    objResult.responseObject = objauto;
                }
                // Returns the populated response built above; the catch block handles every
                // failure.
                return objResult;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResult = new BO.ResponseStudent();
                objResult.responseCode = "0";
                // The failure response carries code "0" and the exception message with a null
                // responseObject, and RecordCount keeps its default.
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
        }

        /// <summary>
        /// Same flow as the fee-paid variant but against
        /// SP_GETStudentListWithFilterNewAdmissionListTwo. The only difference in handling is that
        /// the serialized JSON is passed through untouched.
        /// </summary>
        public BO.ResponseStudent GetStudentListWithFilterNewAdmissionListTwo(BO.Student objStudent)
        {
            string json = string.Empty;
            BO.ResponseStudent objResult = null;

            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);

                DataSet ds = new DataSet();

                string[] tableNames = { "StudentMaster" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);

                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterNewAdmissionListTwo", ds, tableNames, spParams);

                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                objStudentList = new List<BO.Student>();

                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // The whole table is serialized as a JSON array of row objects, one object
                        // per row keyed by column name.
                        json = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BO.Student> objauto = new List<BO.Student>();
                    // Unlike the fee-paid variant, json goes through unchanged. An empty table
                    // therefore arrives as "[]", and a result with other than one table arrives as
                    // "".
                    objauto.Add(new BO.Student
                    {
                        dtasstring = json
                    });
                    objResult = new BO.ResponseStudent();
                    objResult.responseCode = Rcode;
                    // As in the fee-paid variant, this reads Tables[0] regardless of the count
                    // check. A result with no table throws here and is turned into a code "0"
                    // response.
                    objResult.RecordCount = ds.Tables[0].Rows.Count;
                    objResult.responseObject = objauto;
                }
                // Returns the response with the procedure code, the row count and the single
                // JSON-carrying student.
                return objResult;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                objResult = new BO.ResponseStudent();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                // Failure path identical to the fee-paid variant: code "0", message and a null
                // object.
                return objResult;
            }
        }

        /// <summary>
        /// Looks up students by admission number within a class, section and branch through
        /// SP_GETStudentListWithFilterAdmissionNumber. It uses the same strict mapping rules as the
        /// first method, with plain Convert.ToInt32 on ids, so null ids throw. It maps fewer
        /// fields, stopping at AppDownload.
        /// </summary>
        public BO.ResponseStudent GetStudentListWithFilterAdmissionNumber(BO.Student objStudent)
        {
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tableNames = { "StudentMaster" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);

                spParams.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // The admission number is sent as a string parameter rather than an int. Leading
                // zeros or non-digit characters in AdmissionNo therefore reach the procedure as
                // given.
                spParams.Add("@admissionNumber", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Executes the admission-number procedure. Its outputs are read back afterwards
                // exactly as in the other methods.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterAdmissionNumber", ds, tableNames, spParams);


                string Rcode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();



                // A result with other than exactly one table yields an empty list alongside the
                // procedure codes.
                if (ds != null && ds.Tables.Count == 1)
                {
                    foreach (DataRow data in ds.Tables[0].Rows)
                    {
                        // Same column-to-property rules as the first method: unguarded ids throw
                        // on DBNull, null strings become "", and dates become dd-MM-yyyy text or
                        // stay null. Only AdmissionNo is filled from AdmissionNumber here, so the
                        // AdmissionNumber property keeps its default.
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(data["StudentMasterId"]),
                            StudentName = Convert.ToString(data["StudentName"]),
                            EnrollmentNo = Convert.ToString(data["EnrollmentNo"]),
                            Gender = Convert.ToString(data["Gender"]),
                            GenderId = Convert.ToInt32(data["GenderId"]),
                            CityName = Convert.ToString(data["CityName"]),
                            CityId = Convert.ToInt32(data["CityId"]),
                            State = Convert.ToString(data["StateName"]),
                            StateId = Convert.ToInt32(data["StateMasterId"]),
                            CountryName = Convert.ToString(data["CountryName"]),
                            CountryId = Convert.ToInt32(data["CountryMasterId"]),
                            Pincode = Convert.ToString(data["Pincode"]),
                            DOB = data["DOB"] == DBNull.Value || data["DOB"] == null ? null : System.Convert.ToDateTime(data["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(data["AddressLine1"]),
                            AddressLine2 = Convert.ToString(data["AddressLine2"]),
                            MobileNo1 = Convert.ToString(data["MobileNo1"]),
                            MobileNo2 = Convert.ToString(data["MobileNo2"]),
                            LandlineNo = Convert.ToString(data["LandlineNo"]),
                            FatherName = Convert.ToString(data["FatherName"]),
                            MotherName = Convert.ToString(data["MotherName"]),
                            SubjectList = Convert.ToString(data["ClassSubjectList"]),
                            ClassName = Convert.ToString(data["ClassMasterName"]),
                            ClassId = Convert.ToInt32(data["ClassMasterId"]),
                            IsActive = Convert.ToInt32(data["IsActive"]),
                            HaveAppacces = Convert.ToInt32(data["HaveAppacces"]),
                            BranchId = Convert.ToInt32(data["BranchId"]),
                            BranchName = Convert.ToString(data["BranchName"]),
                            Section = Convert.ToString(data["SectionName"]),
                            SectionId = Convert.ToInt32(data["SectionId"]),
                            RollNo = Convert.ToString(data["RollNo"]),
                            AdmissionNo = Convert.ToString(data["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(data["AadharNumber"]),
                            BankAccountNo = Convert.ToString(data["ParentsAccountNumber"]),
                            AnniversaryDate = data["anniversaryDate"] == DBNull.Value || data["anniversaryDate"] == null ? null : Convert.ToDateTime(data["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = data["AdmissionDate"] == DBNull.Value || data["AdmissionDate"] == null ? null : Convert.ToDateTime(data["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(data["CategoryId"]),
                            CategoryName = Convert.ToString(data["CategoryName"]),
                            TransportId = Convert.ToInt32(data["TransportId"]),
                            TransportName = Convert.ToString(data["TransportName"]),
                            TerminalId = Convert.ToInt32(data["TerminalId"]),
                            TerminalName = Convert.ToString(data["TerminalName"]),
                            FatherJobName = Convert.ToString(data["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(data["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(data["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(data["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(data["AdmissionStatus"]),
                            FeeGroupId = data["FeeGroupId"] == DBNull.Value || data["FeeGroupId"] == null ? 0 : Convert.ToInt32(data["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(data["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(data["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(data["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(data["FamilyIdNo"]),
                            ACID = data["ACID"] == DBNull.Value || data["ACID"] == null ? 0 : Convert.ToInt32(data["ACID"].ToString()),
                            HouseName = Convert.ToString(data["HouseName"]),
                            ImagePath = Convert.ToString(data["ImagePath"]),
                            StudentType = Convert.ToString(data["StudentType"]),
                            SRNNo = Convert.ToString(data["SRNNo"]),
                            SubCategory = Convert.ToString(data["SubCategory"]),
                            AppDownload = Convert.ToString(data["AppDownload"])
                        });
                    }
                }
                // Returns the procedure codes with the mapped list, which is empty when no student
                // matches the admission number.
                return new BO.ResponseStudent { responseCode = Rcode, responseMessage = Rmessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace stackTrace = new System.Diagnostics.StackTrace();
                // Any failure, including a DBNull in an unguarded id column, gives code "0", the
                // exception message and a null list.
                return new BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }

}
