/*
 * Reads student and staff lists from SQL Server stored procedures for a branch, with optional
 * day-month-year date ranges, and reshapes the rows into BO.Student objects wrapped in a
 * BO.ResponseStudent. Every method follows the same path: it reads the connection string from the
 * application-level Setting hashtable, builds SpParameters with input filters plus the @Rcode and
 * @Rmessage output parameters, runs one procedure into a DataSet, then copies the procedure's
 * status outputs and the first result table into the response. No state is kept between calls, and
 * each call builds its own CommandExecutor. Any exception is caught and returned as responseCode
 * "0" with the exception message and a null responseObject; this includes a badly formatted date
 * string or a NULL in a column converted without a guard.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Linq;
using System.Web;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : BusinessLayer.VALRIVEX.API.Common

    {

        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentListWithFilter3DateFilter(BO.Student objStudent)
        {
            try
            {
                System.Collections.Hashtable input = new System.Collections.Hashtable();
                // Application["Setting"] must already hold a Hashtable with a ConnectionString
                // entry. If it does not, the cast or ToString throws and the catch returns code 0.
                // HttpContext.Current is only set during a web request, so this code must run on a
                // request thread.
                String strConnectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                // A new CommandExecutor is built on every call, and no executor instance is shared
                // between the methods.
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dsResult = new DataSet();
                string[] tablename = new string[1] { "StudentMaster" };
                SpParameters inputSpParams = new SpParameters((RdbmsType.SqlServer));
                // Filter values are passed exactly as the caller set them, so a zero or null
                // reaches the procedure unchanged. What those values mean as filters is decided by
                // the procedure, not here.
                inputSpParams.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                inputSpParams.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                inputSpParams.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                inputSpParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                inputSpParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                inputSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // An empty or null FromDate is sent as DBNull, so the procedure receives SQL NULL
                // and that end of the range is left open. A non-empty value must match dd-MM-yyyy
                // exactly.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    // ParseExact with the invariant culture accepts only two-digit day and month
                    // and a four-digit year separated by hyphens. Anything else, such as a
                    // single-digit day or slashes, raises a FormatException that ends in the catch
                    // block. The parsed value is written back as yyyy-MM-dd, so the input 05-03
                    // followed by the year is sent as the year followed by -03-05.
                    DateTime FromDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    inputSpParams.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    inputSpParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // ToDate follows the same rules as FromDate but is checked independently, so
                // either end of the range can be open while the other is set.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    inputSpParams.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    inputSpParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                inputSpParams.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                inputSpParams.Add("@StudentStatus", DbType.Int32, objStudent.StudentStatus, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. The 0 and empty values given here
                // only seed them, and the values the procedure assigns are read back after
                // execution.
                inputSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                inputSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure into dsResult, passing the tablename array along with it. The
                // output parameters can be read only after this call returns.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter3DateWise", dsResult, tablename, inputSpParams);
                // Convert.ToString turns the numeric return code into text, so a procedure code of
                // 1 reaches the caller as "1".
                string loginStatus = Convert.ToString(inputSpParams.GetOutputParamValue("@Rcode"));
                string statusDescription = Convert.ToString(inputSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // Rows are mapped only when exactly one table comes back. With zero tables or
                // several tables, the list stays empty.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (System.Data.DataRow dR in dsResult.Tables[0].Rows)
                    {

                        // Columns read with a plain Convert.ToInt32, ToInt64 or ToBoolean must
                        // never be NULL, because Convert throws on DBNull and the whole call then
                        // returns code 0. Examples are StudentMasterId, ClassMasterId, CategoryId,
                        // TransportId, PermanentEducationNum and the Check flags. Columns wrapped
                        // in a DBNull test fall back to 0, false or a null string, and
                        // Convert.ToString gives an empty string for NULL text columns. DOB,
                        // anniversary and admission dates are reformatted to dd-MM-yyyy, while
                        // AWDate is copied as raw text. Password is never read and is always
                        // returned empty.
                        objStudentList.Add(new BO.Student
                        {
                            AWDate = Convert.ToString(dR["AWDate"]),
                            StudentId = Convert.ToInt32(dR["StudentMasterId"]),
                            StudentName = Convert.ToString(dR["StudentName"]),
                            EnrollmentNo = Convert.ToString(dR["EnrollmentNo"]),
                            Gender = Convert.ToString(dR["Gender"]),
                            GenderId = (dR["GenderId"] == DBNull.Value || dR["GenderId"] == null) ? 0 : Convert.ToInt32(dR["GenderId"].ToString()),
                            CityName = Convert.ToString(dR["CityName"]),
                            CityId = (dR["CityId"] == DBNull.Value || dR["CityId"] == null) ? 0 : Convert.ToInt32(dR["CityId"].ToString()),
                            State = Convert.ToString(dR["StateName"]),
                            StateId = (dR["StateMasterId"] == DBNull.Value || dR["StateMasterId"] == null) ? 0 : Convert.ToInt32(dR["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(dR["CountryName"]),
                            CountryId = (dR["CountryMasterId"] == DBNull.Value || dR["CountryMasterId"] == null) ? 0 : Convert.ToInt32(dR["CountryMasterId"].ToString()),
                            Pincode = Convert.ToString(dR["Pincode"]),
                            DOB = (dR["DOB"] == DBNull.Value || dR["DOB"] == null) ? null : Convert.ToDateTime(dR["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dR["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dR["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dR["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dR["MobileNo2"]),
                            LandlineNo = Convert.ToString(dR["LandlineNo"]),
                            FatherName = Convert.ToString(dR["FatherName"]),
                            MotherName = Convert.ToString(dR["MotherName"]),
                            Guardian1Name = Convert.ToString(dR["Guardian1Name"]),
                            EducationalBackground = Convert.ToString(dR["EducationalBackground"]),
                            CurrentSchool = Convert.ToString(dR["CurrentSchool"]),
                            SubjectList = Convert.ToString(dR["ClassSubjectList"]),
                            ClassName = Convert.ToString(dR["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dR["ClassMasterId"]),
                            IsActive = Convert.ToInt32(dR["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dR["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dR["BranchId"]),
                            BranchName = Convert.ToString(dR["BranchName"]),
                            Section = Convert.ToString(dR["SectionName"]),
                            SectionId = (dR["SectionId"] == DBNull.Value || dR["SectionId"] == null) ? 0 : Convert.ToInt32(dR["SectionId"].ToString()),
                            IsDnd = (dR["IsDND"] != DBNull.Value && dR["IsDND"] != null) && (Convert.ToBoolean(dR["IsDND"]) == true),
                            RollNo = Convert.ToString(dR["RollNo"]),
                            AdmissionNo = Convert.ToString(dR["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dR["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dR["ParentsAccountNumber"]),
                            AnniversaryDate = (dR["anniversaryDate"] == DBNull.Value || dR["anniversaryDate"] == null) ? null : Convert.ToDateTime(dR["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = (dR["AdmissionDate"] == DBNull.Value || dR["AdmissionDate"] == null) ? null : Convert.ToDateTime(dR["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dR["CategoryId"]),
                            CategoryName = Convert.ToString(dR["CategoryName"]),
                            TransportId = Convert.ToInt32(dR["TransportId"]),
                            TransportName = Convert.ToString(dR["TransportName"]),
                            TerminalId = Convert.ToInt32(dR["TerminalId"]),
                            TerminalName = Convert.ToString(dR["TerminalName"]),
                            FatherJobName = Convert.ToString(dR["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(dR["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(dR["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(dR["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(dR["AdmissionStatus"]),
                            FeeGroupId = (dR["FeeGroupId"] == DBNull.Value || dR["FeeGroupId"] == null) ? 0 : Convert.ToInt32(dR["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dR["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dR["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dR["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dR["FamilyIdNo"]),
                            ACID = (dR["ACID"] == DBNull.Value || dR["ACID"] == null) ? 0 : Convert.ToInt32(dR["ACID"].ToString()),
                            HouseName = Convert.ToString(dR["HouseName"]),
                            ImagePath = Convert.ToString(dR["ImagePath"]),
                            StudentType = Convert.ToString(dR["StudentType"]),
                            SRNNo = Convert.ToString(dR["SRNNo"]),
                            SubCategory = Convert.ToString(dR["SubCategory"]),
                            AppDownload = Convert.ToString(dR["AppDownload"]),
                            BranchAddress = Convert.ToString(dR["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dR["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dR["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dR["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dR["SchoolCode"]),
                            BranchLogo = Convert.ToString(dR["BranchLogo"]),
                            CurrentBatch = Convert.ToString(dR["CurrentBatch"]),
                            UseTransport = Convert.ToString(dR["UseTransport"]),
                            UseCafeteria = Convert.ToString(dR["UseCafeteria"]),
                            BusNo = Convert.ToString(dR["BusNo"]),
                            SiblingName = Convert.ToString(dR["SiblingName"]),
                            SiblingClass = Convert.ToString(dR["SiblingClass"]),
                            BloodGroup = Convert.ToString(dR["BloodGroup"]),
                            SchoolLoginCode = Convert.ToString(dR["SchoolLoginCode"]),
                            Username = Convert.ToString(dR["Username"]),
                            Password = string.Empty,
                            EmailId = Convert.ToString(dR["EmailId"]),
                            AnnualIncome = Convert.ToString(dR["annualincome"]),
                            HostelNo = Convert.ToString(dR["hostelno"]),
                            RegistrationNoix = Convert.ToString(dR["RegistrationNoix"]),
                            RegistrationNox = Convert.ToString(dR["RegistrationNox"]),
                            FatherImage = Convert.ToString(dR["fatherimage"]),
                            MotherImage = Convert.ToString(dR["motherimage"]),
                            GuardianImage1 = Convert.ToString(dR["GuardianImage1"]),
                            GuardianImage2 = Convert.ToString(dR["GuardianImage2"]),
                            Remarks = Convert.ToString(dR["Remarks"]),
                            ConcessionName = Convert.ToString(dR["ConcessionName"]),
                            CBSERollNoX = Convert.ToString(dR["CBSERollNoX"]),
                            CBSERollNoXII = Convert.ToString(dR["CBSERollNoXII"]),
                            PermanentEducationNum = Convert.ToInt64(dR["PermanentEducationNum"]),
                            ShiftRemarks = Convert.ToString(dR["ShiftRemarks"]),
                            CheckBirthCertificate = Convert.ToBoolean(dR["CheckBirthCertificate"]),
                            CheckAadharCard = Convert.ToBoolean(dR["CheckAadharCard"]),
                            CheckFamilyId = Convert.ToBoolean(dR["CheckFamilyId"]),
                            CheckTC = Convert.ToBoolean(dR["CheckTC"]),
                            CheckStudentImage = Convert.ToBoolean(dR["CheckStudentImage"]),
                            CheckResult = Convert.ToBoolean(dR["CheckResult"]),
                            CheckPENNo = Convert.ToBoolean(dR["CheckPENNo"]),
                            CheckSRNNo = Convert.ToBoolean(dR["CheckSRNNo"]),
                            Relegion = Convert.ToString(dR["Relegion"]),
                            BplHolder = Convert.ToBoolean(dR["BplHolder"]),
                            ChildWithSpecialNeed = Convert.ToBoolean(dR["ChildWithSpecialNeed"]),
                            Minority = Convert.ToBoolean(dR["Minority"]),
                            Achivement = Convert.ToString(dR["Achivement"]),
                            Height = Convert.ToString(dR["Height"]),
                            Weight = Convert.ToString(dR["Weight"]),
                            ApaarId = Convert.ToString(dR["ApaarId"]),
                            SquadronId = dR["SquadronId"] == DBNull.Value ? 0 : Convert.ToInt32(dR["SquadronId"]),
                            SquadronName = Convert.ToString(dR["SquadronName"]),
                            FeeRegisterPageId = GetString(dR, "FeeRegPageId"),
                            Location = Convert.ToString(dR["Location"]),
                            StudentImageNumber = Convert.ToString(dR["StudentImageNumber"]),
                            BusNo2 = GetString(dR, "BusNo2")
                        });
                    }
                }
                // RecordCount reads Tables[0] directly, so if the procedure returns no table at
                // all, this line throws and the catch answers with code 0. In the normal
                // single-table case, RecordCount equals the number of mapped rows.
                return new BO.ResponseStudent { responseCode = loginStatus, responseMessage = statusDescription, responseObject = objStudentList, RecordCount = dsResult.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failures are reported in the response rather than thrown. The caller gets
                // responseCode "0", the exception text, a null list, and RecordCount at its
                // default.
                return new BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Returns the branch's student records as one JSON string instead of typed objects,
        /// filtered by class, section, optional date range, admission status and student status.
        /// The JSON travels in the dtasstring property of a single BO.Student inside
        /// responseObject, so callers must deserialize it themselves.
        /// </summary>
        public BO.ResponseStudent GetStudentRecordDBC(BO.Student objStudent)
        {
            // json is declared outside the try block and starts empty. It keeps that value when
            // the query returns no rows.
            string json = string.Empty;
            try
            {
                System.Collections.Hashtable input = new System.Collections.Hashtable();
                String strConnectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dsResult = new DataSet();
                string[] tablename = new string[1] { "StudentMaster" };
                SpParameters inputSpParams = new SpParameters((RdbmsType.SqlServer));

				inputSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
				inputSpParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
				inputSpParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
				// Date handling matches the other methods: NULL when the value is empty,
				// dd-MM-yyyy accepted as input, yyyy-MM-dd sent to the procedure, and a
				// FormatException sent to the catch for any other layout.
				if (!string.IsNullOrEmpty(objStudent.FromDate))
				{
					DateTime FromDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
					inputSpParams.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					inputSpParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}

				if (!string.IsNullOrEmpty(objStudent.ToDate))
				{
					DateTime ToDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

					inputSpParams.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					inputSpParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}
				inputSpParams.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
				inputSpParams.Add("@StudentStatus", DbType.Int32, objStudent.StudentStatus, ParameterDirection.Input);
				inputSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				inputSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

				// No column names are listed in this method, so every column GetStudentRecordDBC
				// returns passes straight into the JSON. A change to the procedure's result shape
				// therefore reaches callers directly.
				cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentRecordDBC", dsResult, tablename, inputSpParams);
				string loginStatus = Convert.ToString(inputSpParams.GetOutputParamValue("@Rcode"));
				string statusDescription = Convert.ToString(inputSpParams.GetOutputParamValue("@Rmessage"));


                List<BO.Student> objStudentList = new List<BO.Student>();
                    // Only the first table is examined. An empty table leaves json empty, but the
                    // wrapper object below is still produced.
                    if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
                {
                    // Newtonsoft's DataTable converter writes an array with one object per row,
                    // keyed by column name; for example, three rows give a three-element array.
                    json = Newtonsoft.Json.JsonConvert.SerializeObject(dsResult.Tables[0]);
                }

                // Exactly one BO.Student is always added, whatever the row count, so
                // responseObject has one element even when RecordCount is 0.
                objStudentList.Add(new BO.Student
                {
                    dtasstring = json
                });
                // RecordCount is the real row count of the first table. It lets callers tell an
                // empty result from a populated one without parsing the JSON.
                return new BO.ResponseStudent { responseCode = loginStatus, responseMessage = statusDescription, RecordCount = dsResult.Tables[0].Rows.Count, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Lists the students of one class and section in a branch together with their verification
        /// status. Only identity, parent names, date of birth, class and section columns are
        /// mapped. There is no date filter, and RecordCount is not set.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentListForVerification(BO.Student objStudent)
        {
            try
            {
                System.Collections.Hashtable input = new System.Collections.Hashtable();
                String strConnectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dsResult = new DataSet();
                string[] tablename = new string[1] { "StudentMaster" };
                SpParameters inputSpParams = new SpParameters((RdbmsType.SqlServer));
                // Only class, section and branch are sent, so no school, status or date filter
                // reaches this procedure from here.
                inputSpParams.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                inputSpParams.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                inputSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                inputSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                inputSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure's @Rcode and @Rmessage are passed through unchanged even when rows
                // come back, so callers should check responseCode as well as the list.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListForVerification", dsResult, tablename, inputSpParams);
                string loginStatus = Convert.ToString(inputSpParams.GetOutputParamValue("@Rcode"));
                string statusDescription = Convert.ToString(inputSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // As in the full list, rows are mapped only when exactly one result table is
                // returned. Otherwise an empty list is returned along with the procedure's status.
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (System.Data.DataRow dR in dsResult.Tables[0].Rows)
                    {

                        // StudentMasterId and ClassMasterId are converted without a NULL guard, so
                        // a NULL in either sends the whole call to the catch. SectionId and DOB
                        // tolerate NULL and become 0 and null respectively. VerificationStatus is
                        // copied as text.
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(dR["StudentMasterId"]),
                            StudentName = Convert.ToString(dR["StudentName"]),
                            FatherName = Convert.ToString(dR["FatherName"]),
                            MotherName = Convert.ToString(dR["MotherName"]),
                            DOB = (dR["DOB"] == DBNull.Value || dR["DOB"] == null) ? null : Convert.ToDateTime(dR["DOB"]).ToString("dd-MM-yyyy"),
                            ClassName = Convert.ToString(dR["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dR["ClassMasterId"]),
                            Section = Convert.ToString(dR["SectionName"]),
                            SectionId = (dR["SectionId"] == DBNull.Value || dR["SectionId"] == null) ? 0 : Convert.ToInt32(dR["SectionId"].ToString()),
                            VerificationStatus = Convert.ToString(dR["VerificationStatus"]),
                        });
                    }
                }
                // RecordCount is not assigned here and keeps the ResponseStudent default, so
                // callers should count responseObject instead.
                return new BO.ResponseStudent { responseCode = loginStatus, responseMessage = statusDescription, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Lists a branch's staff with their verification status, using BO.Student as the carrier.
        /// StaffId, StaffName, the parent names and MobileNo1 hold the staff data, and every other
        /// student field stays at its default.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStaffListForVerification(BO.Student objStudent)
        {
            try
            {
                System.Collections.Hashtable input = new System.Collections.Hashtable();
                String strConnectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dsResult = new DataSet();
                string[] tablename = new string[1] { "StudentMaster" };
                SpParameters inputSpParams = new SpParameters((RdbmsType.SqlServer));
                // Only the branch filters this query.
                inputSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                inputSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                inputSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Uses the same status handling as the student verification list: the procedure's
                // code and message are returned as they are, and rows are mapped only for exactly
                // one table.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStaffListForVerification", dsResult, tablename, inputSpParams);
                string loginStatus = Convert.ToString(inputSpParams.GetOutputParamValue("@Rcode"));
                string statusDescription = Convert.ToString(inputSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (dsResult != null && dsResult.Tables.Count == 1)
                {
                    foreach (System.Data.DataRow dR in dsResult.Tables[0].Rows)
                    {

                        // Every column here goes through Convert.ToString, so none of them can
                        // fail on NULL. For example, a NULL StaffMasterId becomes an empty StaffId
                        // instead of throwing.
                        objStudentList.Add(new BO.Student
                        {
                            StaffId = Convert.ToString(dR["StaffMasterId"]),
                            StaffName = Convert.ToString(dR["StaffName"]),
                            FatherName = Convert.ToString(dR["FatherName"]),
                            MotherName = Convert.ToString(dR["MotherName"]),
                            MobileNo1 = Convert.ToString(dR["MobileNo1"]),
                            VerificationStatus = Convert.ToString(dR["VerificationStatus"]),
                        });
                    }
                }
                // As with student verification, RecordCount is left at its default.
                return new BO.ResponseStudent { responseCode = loginStatus, responseMessage = statusDescription, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Returns admission counts per admission date for a school and branch within an optional
        /// date range. Each date becomes one BO.Student carrying AdmissionDate and Total as text.
        /// Unlike the other methods, an empty result is reported with its own fixed code and
        /// message instead of the procedure's status.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetDatewiseStudentAdmissionCountList(BO.Student objStudent)
        {
            // The response is created before the try block so the catch can fill in and return the
            // same object.
            BusinessLayer.VALRIVEX.BO.ResponseStudent objStudentAdmissionCount = new BO.ResponseStudent();
            try
            {
                System.Collections.Hashtable input = new System.Collections.Hashtable();
                String strConnectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor = new CommandExecutor(strConnectionString, true);
                DataSet dsResult = new DataSet();
                string[] tablename = new string[1] { "StudentMaster" };
                SpParameters inputSpParams = new SpParameters((RdbmsType.SqlServer));
                // Only school and branch, plus the optional dates, filter the counts.
                inputSpParams.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                inputSpParams.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime FromDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    inputSpParams.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    inputSpParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime ToDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);

                    inputSpParams.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    inputSpParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                inputSpParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                inputSpParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDatewiseStudentAdmissionCountList]", dsResult, tablename, inputSpParams);
                // These outputs are used only when rows come back. On an empty result they are
                // dropped in favour of the fixed code "0" and message below.
                string lsResultCode = Convert.ToString(inputSpParams.GetOutputParamValue("@Rcode"));
                string lsResultMessage = Convert.ToString(inputSpParams.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (dsResult != null)
                {
                    // Tables[0] is indexed without checking Tables.Count, so a procedure that
                    // returns no table throws here and is answered by the catch.
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dR in dsResult.Tables[0].Rows)
                        {
                            // AdmissionDate and Total are copied with Convert.ToString and not
                            // reformatted. If AdmissionDate comes back as a date value, its text
                            // follows the current culture rather than the dd-MM-yyyy form the list
                            // methods produce.
                            objStudentList.Add(new BO.Student
                            {
                                AdmissionDate = Convert.ToString(dR["AdmissionDate"]),
                                Total = Convert.ToString(dR["Total"])
                            });
                        }
                        objStudentAdmissionCount.responseCode = lsResultCode;
                        objStudentAdmissionCount.responseMessage = lsResultMessage;
                        objStudentAdmissionCount.responseObject = objStudentList;
                        objStudentAdmissionCount.RecordCount = dsResult.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // An empty table gives code 0, the "Data Not Found !!!" message and an
                        // empty list, not a null one. Callers can therefore tell it apart from an
                        // exception, where responseObject is null.
                        objStudentAdmissionCount.responseCode = "0";
                        objStudentAdmissionCount.responseMessage = "Data Not Found !!!";
                        objStudentAdmissionCount.responseObject = objStudentList;
                        objStudentAdmissionCount.RecordCount = 0;

                    }
                }
                else
                {
                    objStudentAdmissionCount.responseCode = "0";
                    objStudentAdmissionCount.responseMessage = "Data Not Found !!!";
                    objStudentAdmissionCount.responseObject = objStudentList;
                    objStudentAdmissionCount.RecordCount = 0;

                }
                return objStudentAdmissionCount;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // An exception gives code 0, the exception message and a null responseObject.
                // RecordCount keeps its default, because it is assigned only after the rows have
                // been read successfully.
                objStudentAdmissionCount.responseCode = "0";
                objStudentAdmissionCount.responseMessage = ex.Message;
                objStudentAdmissionCount.responseObject = null;
                return objStudentAdmissionCount;
            }
        }
    }
}
