/*
 * Loads student records for one school branch from SQL Server stored procedures and turns each
 * returned row into a Student business object inside a ResponseStudent. Both methods follow the
 * same path: read the connection string from the application-wide "Setting" hashtable, build an
 * SpParameters list, run the procedure into a fresh DataSet whose single table is named
 * StudentMaster, read the @Rcode and @Rmessage outputs, and then convert each row column by
 * column. The date-wise method narrows the list to one admission day and a fixed status, while the
 * filter method passes the caller's action, class, section and student ids through unchanged.
 * Every exception is caught and returned as a response with code "0" and the exception text, so
 * callers get failures as data rather than as thrown exceptions. The methods keep no shared state;
 * each call builds its own executor, parameters and result list.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using dal;
using BusinessLayer.VALRIVEX.BO;
using System.Web;
namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Returns the students admitted on the day given in objStudent.AdmissionDate for the
        /// caller's school and branch. When that field is null or empty, the date parameters are
        /// sent as database nulls instead. The result is always a ResponseStudent: the procedure's
        /// own code and message on success, code "0" with "Data Not Found !!!" when the result
        /// shape is unexpected, or code "0" with the exception message on any failure.
        /// </summary>
        public ResponseStudent GetDateWiseStudentAdmissionList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Created before the try block so the same instance can be filled and returned from
            // the success path and the catch path alike.
            ResponseStudent responseStudent = new ResponseStudent();
            try
            {
                Hashtable configuration = new Hashtable();
                // HttpContext.Current exists only while a web request is being handled. If this
                // runs outside a request, or the "Setting" entry is missing, the chain throws
                // NullReferenceException, and the catch below turns that into a code "0" response.
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet parDataSet = new DataSet();
                // Names the first result table StudentMaster when the DataSet is filled; the
                // mapping below reads Tables[0] by position, so it does not depend on this name.
                string[] tableNames = new string[1] { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The action is fixed to "get" here, unlike GetStudentListWithFilter4, which
                // forwards objStudent.Action.
                spParameters.Add("@Action", DbType.String, "get", ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                // Class and section are always sent as 0, so callers of this method cannot narrow
                // the list by class or section.
                spParameters.Add("@ClassId", DbType.Int32, 0, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, 0, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // AdmissionDate must use the exact pattern dd-MM-yyyy, with two-digit day,
                // two-digit month and four-digit year separated by hyphens. Input in year-first
                // order or with slashes makes ParseExact throw FormatException, which ends up as
                // an error response carrying that message.
                if (!string.IsNullOrEmpty(objStudent.AdmissionDate))
                {
                    DateTime admissionDate = 
                        DateTime.ParseExact(objStudent.AdmissionDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The same parsed day is sent as both the start and the end of the range, so
                    // the query covers one calendar day. The date is rewritten as a year-month-day
                    // string because the parameter is typed as a string, and that order cannot be
                    // confused between regional formats.
                    spParameters.Add("@FromDate", DbType.String, admissionDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, admissionDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // With no date supplied, both bounds are sent as DBNull rather than as empty
                    // strings, so the procedure receives real SQL nulls for the range.
                    spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                spParameters.Add("@StudentId", DbType.Int32, 0, ParameterDirection.Input);
                // Status is always sent as 1, and callers have no way to request a different value
                // through this method.
                spParameters.Add("@StudentStatus", DbType.Int32, 1, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters: the values given here are
                // placeholders, and the real ones can only be read after ExecuteDataSet has run.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills parDataSet in place and also populates the output parameters that are read
                // on the next line. This call must finish before GetOutputParamValue is used.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETDatewiseStudentAdmissionList]", parDataSet, 
                    tableNames, spParameters);
                // Both outputs are turned into strings, so a numeric @Rcode such as 1 reaches the
                // caller as "1". The same type is used by the error paths below, which return "0".
                string code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode")),
                       message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (parDataSet != null)
                {
                    // Exactly one result table is expected. If the procedure returns no table or
                    // several tables, the code and message it reported are thrown away and the
                    // generic not-found response is used instead.
                    if (parDataSet.Tables.Count == 1)
                    {
                        // One Student object is built per row. If any single row fails to convert,
                        // an exception is thrown, the catch block runs, and the caller receives no
                        // partial list at all.
                        foreach (DataRow dataRow in parDataSet.Tables[0].Rows)
                        {
                            // Id columns that may be null (gender, city, state, country, section,
                            // fee group, ACID) fall back to 0, and the DOB, anniversary and
                            // admission dates fall back to null; other dates are returned as
                            // dd-MM-yyyy, the same pattern accepted on input. Columns converted
                            // directly with Convert.ToInt32, Convert.ToInt64 or Convert.ToBoolean
                            // (for example ClassMasterId, CategoryId, PermanentEducationNum and
                            // the Check flags) throw InvalidCastException on DBNull. String
                            // columns become "" when null. Every column named here must exist in
                            // the result set, or the DataRow indexer throws. IsDND becomes false
                            // when it is null, and Password is always blanked rather than read
                            // from the row.
                            objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentMasterId"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                                Gender = Convert.ToString(dataRow["Gender"]),
                                GenderId = ((dataRow["GenderId"] == DBNull.Value || dataRow["GenderId"] == null) ? 0 : Convert.ToInt32(dataRow["GenderId"].ToString())),
                                CityName = Convert.ToString(dataRow["CityName"]),
                                CityId = ((dataRow["CityId"] == DBNull.Value || dataRow["CityId"] == null) ? 0 : Convert.ToInt32(dataRow["CityId"].ToString())),
                                State = Convert.ToString(dataRow["StateName"]),
                                StateId = ((dataRow["StateMasterId"] == DBNull.Value || dataRow["StateMasterId"] == null) ? 0 : Convert.ToInt32(dataRow["StateMasterId"].ToString())),
                                CountryName = Convert.ToString(dataRow["CountryName"]),
                                CountryId = ((dataRow["CountryMasterId"] == DBNull.Value || dataRow["CountryMasterId"] == null) ? 0 : Convert.ToInt32(dataRow["CountryMasterId"].ToString())),
                                Pincode = Convert.ToString(dataRow["Pincode"]),
                                DOB = ((dataRow["DOB"] == DBNull.Value || dataRow["DOB"] == null) ? null : Convert.ToDateTime(dataRow["DOB"]).ToString("dd-MM-yyyy")),
                                AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                                LandlineNo = Convert.ToString(dataRow["LandlineNo"]),
                                FatherName = Convert.ToString(dataRow["FatherName"]),
                                MotherName = Convert.ToString(dataRow["MotherName"]),
                                Guardian1Name = Convert.ToString(dataRow["Guardian1Name"]),
                                EducationalBackground = Convert.ToString(dataRow["EducationalBackground"]),
                                CurrentSchool = Convert.ToString(dataRow["CurrentSchool"]),
                                SubjectList = Convert.ToString(dataRow["ClassSubjectList"]),
                                ClassName = Convert.ToString(dataRow["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dataRow["ClassMasterId"]),
                                IsActive = Convert.ToInt32(dataRow["IsActive"]),
                                HaveAppacces = Convert.ToInt32(dataRow["HaveAppacces"]),
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                BranchName = Convert.ToString(dataRow["BranchName"]),
                                Section = Convert.ToString(dataRow["SectionName"]),
                                SectionId = ((dataRow["SectionId"] == DBNull.Value || dataRow["SectionId"] == null) ? 0 : Convert.ToInt32(dataRow["SectionId"].ToString())),
                                IsDnd = (dataRow["IsDND"] != DBNull.Value && dataRow["IsDND"] != null && Convert.ToBoolean(dataRow["IsDND"])),
                                RollNo = Convert.ToString(dataRow["RollNo"]),
                                AdmissionNo = Convert.ToString(dataRow["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(dataRow["AadharNumber"]),
                                BankAccountNo = Convert.ToString(dataRow["ParentsAccountNumber"]),
                                AnniversaryDate = ((dataRow["anniversaryDate"] == DBNull.Value || dataRow["anniversaryDate"] == null) ? null : Convert.ToDateTime(dataRow["anniversaryDate"]).ToString("dd-MM-yyyy")),
                                AdmissionDate = ((dataRow["AdmissionDate"] == DBNull.Value || dataRow["AdmissionDate"] == null) ? null : Convert.ToDateTime(dataRow["AdmissionDate"]).ToString("dd-MM-yyyy")),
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
                                FeeGroupId = ((dataRow["FeeGroupId"] == DBNull.Value || dataRow["FeeGroupId"] == null) ? 0 : Convert.ToInt32(dataRow["FeeGroupId"].ToString())),
                                FeeGroupName = Convert.ToString(dataRow["FeeGroup"]),
                                FatherAadharNo = Convert.ToString(dataRow["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(dataRow["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(dataRow["FamilyIdNo"]),
                                ACID = ((dataRow["ACID"] == DBNull.Value || dataRow["ACID"] == null) ? 0 : Convert.ToInt32(dataRow["ACID"].ToString())),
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
                                UseTransport = Convert.ToString(dataRow["UseTransport"]),
                                UseCafeteria = Convert.ToString(dataRow["UseCafeteria"]),
                                BusNo = Convert.ToString(dataRow["BusNo"]),
                                SiblingName = Convert.ToString(dataRow["SiblingName"]),
                                SiblingClass = Convert.ToString(dataRow["SiblingClass"]),
                                BloodGroup = Convert.ToString(dataRow["BloodGroup"]),
                                SchoolLoginCode = Convert.ToString(dataRow["SchoolLoginCode"]),
                                Username = Convert.ToString(dataRow["Username"]),
                                Password = string.Empty,
                                EmailId = Convert.ToString(dataRow["EmailId"]),
                                AnnualIncome = Convert.ToString(dataRow["annualincome"]),
                                HostelNo = Convert.ToString(dataRow["hostelno"]),
                                RegistrationNoix = Convert.ToString(dataRow["RegistrationNoix"]),
                                RegistrationNox = Convert.ToString(dataRow["RegistrationNox"]),
                                FatherImage = Convert.ToString(dataRow["fatherimage"]),
                                MotherImage = Convert.ToString(dataRow["motherimage"]),
                                GuardianImage1 = Convert.ToString(dataRow["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dataRow["GuardianImage2"]),
                                Remarks = Convert.ToString(dataRow["Remarks"]),
                                ConcessionName = Convert.ToString(dataRow["ConcessionName"]),
                                CBSERollNoX = Convert.ToString(dataRow["CBSERollNoX"]),
                                CBSERollNoXII = Convert.ToString(dataRow["CBSERollNoXII"]),
                                PermanentEducationNum = Convert.ToInt64(dataRow["PermanentEducationNum"]),
                                ShiftRemarks = Convert.ToString(dataRow["ShiftRemarks"]),
                                CheckBirthCertificate = Convert.ToBoolean(dataRow["CheckBirthCertificate"]),
                                CheckAadharCard = Convert.ToBoolean(dataRow["CheckAadharCard"]),
                                CheckFamilyId = Convert.ToBoolean(dataRow["CheckFamilyId"]),
                                CheckTC = Convert.ToBoolean(dataRow["CheckTC"]),
                                CheckStudentImage = Convert.ToBoolean(dataRow["CheckStudentImage"]),
                                CheckResult = Convert.ToBoolean(dataRow["CheckResult"]),
                                CheckPENNo = Convert.ToBoolean(dataRow["CheckPENNo"]),
                                CheckSRNNo = Convert.ToBoolean(dataRow["CheckSRNNo"]),
                            });
                        }
                        // The success response carries the procedure's own code and message, even
                        // when the table has no rows. In that case the list is empty, the count is
                        // 0, and no not-found text is added.
                        responseStudent.responseCode = code;
                        responseStudent.responseMessage = message;
                        responseStudent.responseObject = objStudentList;
                        // Taken from the table's row count, which equals objStudentList.Count
                        // because every row adds exactly one item or aborts the whole call.
                        responseStudent.RecordCount = parDataSet.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // Reached when the table count is not 1. An empty list is still returned
                        // so callers can iterate without a null check; only the exception path
                        // below returns a null list.
                        responseStudent.responseCode = "0";
                        responseStudent.responseMessage = "Data Not Found !!!";
                        responseStudent.responseObject = objStudentList;
                        responseStudent.RecordCount = 0;
                    }
                }
                else
                {
                    // Mirrors the not-found branch above so that every non-exception path returns
                    // the same shape of response.
                    responseStudent.responseCode = "0";
                    responseStudent.responseMessage = "Data Not Found !!!";
                    responseStudent.responseObject = objStudentList;
                    responseStudent.RecordCount = 0;
                }
                return responseStudent;
            }
            catch (Exception ex)
            {
                new StackTrace();
                // On failure the code is "0", the exception's message becomes the response
                // message, and responseObject is null rather than an empty list. RecordCount is
                // left unchanged, so callers should test the code before reading the list or its
                // count.
                responseStudent.responseCode = "0";
                responseStudent.responseMessage = ex.Message;
                responseStudent.responseObject = null;
                return responseStudent;
            }
        }

        /// <summary>
        /// Returns students filtered by whatever action, class, section, branch and student ids the
        /// caller puts in objStudent, all forwarded to SP_GETStudentListWithFilter4 without checks
        /// or defaults. It maps a different set of columns than the date-wise method: it adds Date,
        /// UDISECode and the transport and boarding fields, and leaves out IsDnd, Guardian1Name and
        /// the Check document flags.
        /// </summary>
        public ResponseStudent GetStudentListWithFilter4(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // No response is created ahead of time here; both the success path and the catch block
            // build a new ResponseStudent when they return.
            try
            {
                Hashtable configuration = new Hashtable();
                CommandExecutor commandExecutor =
                    new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet parDataSet = new DataSet();
                string[] tableNames = new string[1] { "StudentMaster" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The action string comes straight from the caller, so the caller decides which
                // branch of the procedure runs. A null Action is passed on as is.
                spParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                // Ids are forwarded unchanged, so a caller leaving ClassId, SectionId or StudentId
                // at 0 sends 0 to the procedure, which decides what 0 means.
                spParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // As in the date-wise method, these output placeholders only hold real values
                // after ExecuteDataSet returns.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills parDataSet and the output parameters in one call. The procedure name has
                // no schema prefix here, unlike the date-wise call, so it is resolved through the
                // connection's default schema.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter4", parDataSet, tableNames, spParameters);
                // Read only after execution, so they reflect what the procedure reported even when
                // no rows came back.
                string code = Convert.ToString(spParameters.GetOutputParamValue("@Rcode")),
                       message = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Unlike the date-wise method, an unexpected table count does not replace the
                // procedure's code and message. The caller gets those values together with an
                // empty list.
                if (parDataSet != null && parDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dataRow in parDataSet.Tables[0].Rows)
                    {
                        // Nullable id columns default to 0, and the DOB, anniversary and admission
                        // dates default to null; other dates are returned as dd-MM-yyyy. Columns
                        // such as ClassMasterId, IsActive, BranchId, CategoryId, TransportId and
                        // TerminalId throw on DBNull and abort the whole call. DataRow lookups by
                        // name ignore letter case when no two columns differ only in case, so
                        // "FatherImage" here and "fatherimage" in the date-wise method find the
                        // same column.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            Date = Convert.ToString(dataRow["Date"]),
                            StudentId = Convert.ToInt32(dataRow["StudentMasterId"]),
                            StudentName = Convert.ToString(dataRow["StudentName"]),
                            EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                            Gender = Convert.ToString(dataRow["Gender"]),
                            GenderId = ((dataRow["GenderId"] == DBNull.Value || dataRow["GenderId"] == null) ? 0 : Convert.ToInt32(dataRow["GenderId"].ToString())),
                            CityName = Convert.ToString(dataRow["CityName"]),
                            CityId = ((dataRow["CityId"] == DBNull.Value || dataRow["CityId"] == null) ? 0 : Convert.ToInt32(dataRow["CityId"].ToString())),
                            State = Convert.ToString(dataRow["StateName"]),
                            StateId = ((dataRow["StateMasterId"] == DBNull.Value || dataRow["StateMasterId"] == null) ? 0 : Convert.ToInt32(dataRow["StateMasterId"].ToString())),
                            CountryName = Convert.ToString(dataRow["CountryName"]),
                            CountryId = ((dataRow["CountryMasterId"] == DBNull.Value || dataRow["CountryMasterId"] == null) ? 0 : Convert.ToInt32(dataRow["CountryMasterId"].ToString())),
                            Pincode = Convert.ToString(dataRow["Pincode"]),
                            DOB = ((dataRow["DOB"] == DBNull.Value || dataRow["DOB"] == null) ? null : Convert.ToDateTime(dataRow["DOB"]).ToString("dd-MM-yyyy")),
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
                            SectionId = ((dataRow["SectionId"] == DBNull.Value || dataRow["SectionId"] == null) ? 0 : Convert.ToInt32(dataRow["SectionId"].ToString())),
                            RollNo = Convert.ToString(dataRow["RollNo"]),
                            AdmissionNo = Convert.ToString(dataRow["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dataRow["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dataRow["ParentsAccountNumber"]),
                            AnniversaryDate = ((dataRow["anniversaryDate"] == DBNull.Value || dataRow["anniversaryDate"] == null) ? null : Convert.ToDateTime(dataRow["anniversaryDate"]).ToString("dd-MM-yyyy")),
                            AdmissionDate = ((dataRow["AdmissionDate"] == DBNull.Value || dataRow["AdmissionDate"] == null) ? null : Convert.ToDateTime(dataRow["AdmissionDate"]).ToString("dd-MM-yyyy")),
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
                            FeeGroupId = ((dataRow["FeeGroupId"] == DBNull.Value || dataRow["FeeGroupId"] == null) ? 0 : Convert.ToInt32(dataRow["FeeGroupId"].ToString())),
                            FeeGroupName = Convert.ToString(dataRow["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dataRow["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dataRow["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dataRow["FamilyIdNo"]),
                            ACID = ((dataRow["ACID"] == DBNull.Value || dataRow["ACID"] == null) ? 0 : Convert.ToInt32(dataRow["ACID"].ToString())),
                            HouseName = Convert.ToString(dataRow["HouseName"]),
                            ImagePath = Convert.ToString(dataRow["ImagePath"]),
                            FatherImage = Convert.ToString(dataRow["FatherImage"]),
                            MotherImage = Convert.ToString(dataRow["MotherImage"]),
                            GuardianImage1 = Convert.ToString(dataRow["GuardianImage1"]),
                            GuardianImage2 = Convert.ToString(dataRow["GuardianImage2"]),
                            StudentType = Convert.ToString(dataRow["StudentType"]),
                            SRNNo = Convert.ToString(dataRow["SRNNo"]),
                            SubCategory = Convert.ToString(dataRow["SubCategory"]),
                            AppDownload = Convert.ToString(dataRow["AppDownload"]),
                            BranchAddress = Convert.ToString(dataRow["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dataRow["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dataRow["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dataRow["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dataRow["SchoolCode"]),
                            UDISECode = Convert.ToString(dataRow["UDISECode"]),
                            BranchLogo = Convert.ToString(dataRow["BranchLogo"]),
                            CurrentBatch = Convert.ToString(dataRow["CurrentBatch"]),
                            UseTransport = Convert.ToString(dataRow["UseTransport"]),
                            UseCafeteria = Convert.ToString(dataRow["UseCafeteria"]),
                            BusNo = Convert.ToString(dataRow["BusNo"]),
                            SiblingName = Convert.ToString(dataRow["SiblingName"]),
                            SiblingClass = Convert.ToString(dataRow["SiblingClass"]),
                            BloodGroup = Convert.ToString(dataRow["BloodGroup"]),
                            SchoolLoginCode = Convert.ToString(dataRow["SchoolLoginCode"]),
                            Username = Convert.ToString(dataRow["Username"]),
                            Password = string.Empty,
                            EmailId = Convert.ToString(dataRow["EmailId"]),
                            AnnualIncome = Convert.ToString(dataRow["annualincome"]),
                            HostelNo = Convert.ToString(dataRow["hostelno"]),
                            RegistrationNoix = Convert.ToString(dataRow["RegistrationNoix"]),
                            RegistrationNox = Convert.ToString(dataRow["RegistrationNox"]),
                            BoardingPointParents = Convert.ToString(dataRow["BoardingPointParents"]),
                            NOS = Convert.ToString(dataRow["NOS"]),
                            BoardingPointOffice = Convert.ToString(dataRow["BoardingPointOffice"]),
                            TransportChargesPM = Convert.ToString(dataRow["TransportChargesPM"]),
                            IcardstripColour = Convert.ToString(dataRow["IcardstripColour"]),
                            SignatureTransportIncharge = Convert.ToString(dataRow["SignatureTransportIncharge"]),
                            RouteNo = Convert.ToString(dataRow["RouteNo"]),
                            ParentsSignature = Convert.ToString(dataRow["ParentsSignature"]),
                            ParentsName = Convert.ToString(dataRow["ParentsName"]),
                            RelationWithStudent = Convert.ToString(dataRow["RelationWithStudent"])
                        });
                    }
                }
                // RecordCount is not set on this path, so callers should use the list's length
                // rather than that property for this method.
                return new ResponseStudent
                {
                    responseCode = code,
                    responseMessage = message,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                new StackTrace();
                // Same error contract as the date-wise method: code "0", the exception text as the
                // message, and a null responseObject instead of an empty list.
                return new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        public List<AdmissionList> objAdmissionList { get; set; }

    }
}
