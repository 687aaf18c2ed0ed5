/*
 * Five student queries on the partial Student class, each following the same pattern. The pattern
 * reads the connection string from the "Setting" hashtable in application state and builds
 * SpParameters with inputs plus the @Rcode and @Rmessage outputs. It runs a stored procedure into
 * a DataSet, reads the outputs back and maps rows by column name into BO.Student objects wrapped
 * in a ResponseStudent. BO.Student serves as a general row carrier: one query fills only subject
 * fields, another only subject-list text. Each method catches every exception and returns code "0"
 * with the exception message and a null list. Two methods also set RecordCount, and one of them
 * turns an empty result into a failure response.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Web.Hosting;
using System.Net.Http;
using System.Net.Http.Headers;
using static System.Net.WebRequestMethods;
using Newtonsoft.Json;
using System.Configuration;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {


        /// <summary>
        /// Looks up students by AdmissionNo together with Action, SchoolId, session and BranchId.
        /// It expects two result sets: full student rows first, then a list of admission numbers.
        /// Nullable ids fall back to 0, IsDND falls back to false and three date columns fall back
        /// to null. These ids are GenderId, CityId, StateMasterId, CountryMasterId, SectionId,
        /// FeeGroupId and ACID. The remaining Convert.ToInt32, ToInt64 and ToBoolean columns throw
        /// on DBNull, and one such value turns the whole response into code "0".
        /// </summary>
        public ResponseStudent GetStudentListWithFilter3DateFilterbyAdmissionNo(BO.Student objStudent)
        {
            try
            {
                Hashtable htInputParam = new Hashtable();
                // The Setting value is a Hashtable. A missing ConnectionString key gives null
                // here, which Convert.ToString below turns into an empty string instead of
                // throwing.
                var strConnectstring = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objComm = new CommandExecutor(Convert.ToString(strConnectstring), true);
                DataSet ds = new DataSet();
                // Two names because this procedure's results are read as two tables by position:
                // index 0 as students and index 1 as admission numbers.
                string[] counts = { "StudentMaster", "AdmissionList" };


                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);
                // Action is passed through as text without validation; its meaning is decided
                // inside the procedure.
                objSpParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objSpParam.Add("@AdmissionNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                objSpParam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                // The lower-case session property is sent as the @Session integer.
                objSpParam.Add("@Session", DbType.Int32, objStudent.session, ParameterDirection.Input);
                objSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // This output is named @Rmessage, not @Message as in the admission-detail query.
                // Each name must match its own procedure's parameter, or the procedure call fails.
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter3DateWisebyAdmissioNo", ds, counts, objSpParam);
                string retCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                // A null or DBNull output becomes an empty string here.
                string retMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                List<BO.AdmissionList> objAdmissionList = new List<BO.AdmissionList>();

                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {

                        // Admission numbers are collected before any student is built, so the
                        // finished list can be attached to each student in the next loop.
                        foreach (DataRow dtRow1 in ds.Tables[1].Rows)
                        {
                            objAdmissionList.Add(new BO.AdmissionList()
                            {
                                AdmissionNumber = Convert.ToString(dtRow1["AdmissionNumber"]),
                            });
                        }

                        // Every student row receives the same objAdmissionList instance, not a
                        // copy. All returned students therefore share one list of admission
                        // numbers, and a change made through one student shows through all of
                        // them.
                        foreach (DataRow dtRow in ds.Tables[0].Rows)
                        {
                            // DOB, anniversaryDate and AdmissionDate become day-month-year text or
                            // null. Password is always null, so it never leaves this method even
                            // though Username is returned. Every column is read by name, so a
                            // result without any listed column throws ArgumentException.
                            objStudentList.Add(new BO.Student()
                            {
                                StudentId = Convert.ToInt32(dtRow["StudentMasterId"]),
                                StudentName = Convert.ToString(dtRow["StudentName"]),
                                EnrollmentNo = Convert.ToString(dtRow["EnrollmentNo"]),
                                Gender = Convert.ToString(dtRow["Gender"]),
                                GenderId = dtRow["GenderId"] == DBNull.Value || dtRow["GenderId"] == null ? 0 : Convert.ToInt32(dtRow["GenderId"].ToString()),
                                CityName = Convert.ToString(dtRow["CityName"]),
                                CityId = dtRow["CityId"] == DBNull.Value || dtRow["CityId"] == null ? 0 : Convert.ToInt32(dtRow["CityId"].ToString()),
                                State = Convert.ToString(dtRow["StateName"]),
                                StateId = dtRow["StateMasterId"] == DBNull.Value || dtRow["StateMasterId"] == null ? 0 : Convert.ToInt32(dtRow["StateMasterId"].ToString()),
                                CountryName = Convert.ToString(dtRow["CountryName"]),
                                CountryId = dtRow["CountryMasterId"] == DBNull.Value || dtRow["CountryMasterId"] == null ? 0 : Convert.ToInt32(dtRow["CountryMasterId"].ToString()),
                                Pincode = Convert.ToString(dtRow["Pincode"]),
                                DOB = dtRow["DOB"] == DBNull.Value || dtRow["DOB"] == null ? (string)null : Convert.ToDateTime(dtRow["DOB"]).ToString("dd-MM-yyyy"),
                                AddressLine1 = Convert.ToString(dtRow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dtRow["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dtRow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dtRow["MobileNo2"]),
                                LandlineNo = Convert.ToString(dtRow["LandlineNo"]),
                                FatherName = Convert.ToString(dtRow["FatherName"]),
                                MotherName = Convert.ToString(dtRow["MotherName"]),
                                Guardian1Name = Convert.ToString(dtRow["Guardian1Name"]),
                                EducationalBackground = Convert.ToString(dtRow["EducationalBackground"]),
                                CurrentSchool = Convert.ToString(dtRow["CurrentSchool"]),

                                SubjectList = Convert.ToString(dtRow["ClassSubjectList"]),
                                ClassName = Convert.ToString(dtRow["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dtRow["ClassMasterId"]),
                                IsActive = Convert.ToInt32(dtRow["IsActive"]),
                                HaveAppacces = Convert.ToInt32(dtRow["HaveAppacces"]),
                                BranchId = Convert.ToInt32(dtRow["BranchId"]),
                                BranchName = Convert.ToString(dtRow["BranchName"]),
                                Section = Convert.ToString(dtRow["SectionName"]),
                                SectionId = dtRow["SectionId"] == DBNull.Value || dtRow["SectionId"] == null ? 0 : Convert.ToInt32(dtRow["SectionId"].ToString()),
                                IsDnd = dtRow["IsDND"] != DBNull.Value && dtRow["IsDND"] != null && Convert.ToBoolean(dtRow["IsDND"]),
                                RollNo = Convert.ToString(dtRow["RollNo"]),
                                AdmissionNo = Convert.ToString(dtRow["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(dtRow["AadharNumber"]),
                                BankAccountNo = Convert.ToString(dtRow["ParentsAccountNumber"]),
                                AnniversaryDate = dtRow["anniversaryDate"] == DBNull.Value || dtRow["anniversaryDate"] == null ? (string)null : Convert.ToDateTime(dtRow["anniversaryDate"]).ToString("dd-MM-yyyy"),
                                AdmissionDate = dtRow["AdmissionDate"] == DBNull.Value || dtRow["AdmissionDate"] == null ? (string)null : Convert.ToDateTime(dtRow["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                CategoryId = Convert.ToInt32(dtRow["CategoryId"]),
                                CategoryName = Convert.ToString(dtRow["CategoryName"]),
                                TransportId = Convert.ToInt32(dtRow["TransportId"]),
                                TransportName = Convert.ToString(dtRow["TransportName"]),
                                TerminalId = Convert.ToInt32(dtRow["TerminalId"]),
                                TerminalName = Convert.ToString(dtRow["TerminalName"]),
                                FatherJobName = Convert.ToString(dtRow["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(dtRow["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(dtRow["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(dtRow["MotherMaxQualificationName"]),
                                AdmissionStatus = Convert.ToString(dtRow["AdmissionStatus"]),
                                FeeGroupId = dtRow["FeeGroupId"] == DBNull.Value || dtRow["FeeGroupId"] == null ? 0 : Convert.ToInt32(dtRow["FeeGroupId"].ToString()),
                                FeeGroupName = Convert.ToString(dtRow["FeeGroup"]),
                                FatherAadharNo = Convert.ToString(dtRow["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(dtRow["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(dtRow["FamilyIdNo"]),
                                ACID = dtRow["ACID"] == DBNull.Value || dtRow["ACID"] == null ? 0 : Convert.ToInt32(dtRow["ACID"].ToString()),
                                HouseName = Convert.ToString(dtRow["HouseName"]),
                                ImagePath = Convert.ToString(dtRow["ImagePath"]),
                                StudentType = Convert.ToString(dtRow["StudentType"]),
                                SRNNo = Convert.ToString(dtRow["SRNNo"]),
                                SubCategory = Convert.ToString(dtRow["SubCategory"]),
                                AppDownload = Convert.ToString(dtRow["AppDownload"]),
                                BranchAddress = Convert.ToString(dtRow["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(dtRow["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(dtRow["BranchEmail"]),
                                AffiliationNo = Convert.ToString(dtRow["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dtRow["SchoolCode"]),
                                BranchLogo = Convert.ToString(dtRow["BranchLogo"]),
                                CurrentBatch = Convert.ToString(dtRow["CurrentBatch"]),
                                UseTransport = Convert.ToString(dtRow["UseTransport"]),
                                UseCafeteria = Convert.ToString(dtRow["UseCafeteria"]),
                                BusNo = Convert.ToString(dtRow["BusNo"]),
                                SiblingName = Convert.ToString(dtRow["SiblingName"]),
                                SiblingClass = Convert.ToString(dtRow["SiblingClass"]),
                                BloodGroup = Convert.ToString(dtRow["BloodGroup"]),
                                SchoolLoginCode = Convert.ToString(dtRow["SchoolLoginCode"]),
                                Username = Convert.ToString(dtRow["Username"]),
                                Password = null,
                                EmailId = Convert.ToString(dtRow["EmailId"]),
                                AnnualIncome = Convert.ToString(dtRow["annualincome"]),
                                HostelNo = Convert.ToString(dtRow["hostelno"]),
                                RegistrationNoix = Convert.ToString(dtRow["RegistrationNoix"]),
                                RegistrationNox = Convert.ToString(dtRow["RegistrationNox"]),
                                FatherImage = Convert.ToString(dtRow["fatherimage"]),
                                MotherImage = Convert.ToString(dtRow["motherimage"]),
                                GuardianImage1 = Convert.ToString(dtRow["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dtRow["GuardianImage2"]),
                                Remarks = Convert.ToString(dtRow["Remarks"]),
                                ConcessionName = Convert.ToString(dtRow["ConcessionName"]),
                                CBSERollNoX = Convert.ToString(dtRow["CBSERollNoX"]),
                                CBSERollNoXII = Convert.ToString(dtRow["CBSERollNoXII"]),
                                PermanentEducationNum = Convert.ToInt64(dtRow["PermanentEducationNum"]),
                                ShiftRemarks = Convert.ToString(dtRow["ShiftRemarks"]),
                                CheckBirthCertificate = Convert.ToBoolean(dtRow["CheckBirthCertificate"]),
                                CheckAadharCard = Convert.ToBoolean(dtRow["CheckAadharCard"]),
                                CheckFamilyId = Convert.ToBoolean(dtRow["CheckFamilyId"]),
                                CheckTC = Convert.ToBoolean(dtRow["CheckTC"]),
                                CheckStudentImage = Convert.ToBoolean(dtRow["CheckStudentImage"]),
                                CheckResult = Convert.ToBoolean(dtRow["CheckResult"]),
                                CheckPENNo = Convert.ToBoolean(dtRow["CheckPENNo"]),
                                CheckSRNNo = Convert.ToBoolean(dtRow["CheckSRNNo"]),
                                DeActiveStatus = Convert.ToString(dtRow["DeActiveStatus"]),
                                AdmissionList = objAdmissionList,
                                ApaarId = Convert.ToString(dtRow["ApaarId"]),

                            });
                        }
                    }
                }


                // Success path: the code and message come from the procedure, and the list may be
                // empty but is not null.
                return new ResponseStudent() { responseCode = retCode, responseMessage = retMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                // All failures map to code "0", the exception text and a null list.
                return new ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        /// <summary>
        /// Lists students from SP_GETStudentListWithFilterForSaleBill, filtered by Action, ClassId,
        /// SectionId, BranchId and StudentId. GenderId, CityId, StateMasterId, CountryMasterId,
        /// SectionId, ClassMasterId and BranchId are converted without a null check, unlike in the
        /// admission-number query. A single null in any of them makes the whole call return code
        /// "0". Only FeeGroupId and ACID default to 0, and only the three date columns default to
        /// null.
        /// </summary>
        public ResponseStudent GetStudentListWithFilterConcatFatherForSaleBillMaster(BO.Student objStudent)
        {
            try
            {
                Hashtable htInputParam = new Hashtable();
                var strConnectstring = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objComm = new CommandExecutor(Convert.ToString(strConnectstring), true);
                DataSet ds = new DataSet();
                string[] counts = { "StudentMaster" };
                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);
                objSpParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // StudentId is sent as given; whether zero means all students is up to the
                // procedure.
                objSpParam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilterForSaleBill", ds, counts, objSpParam);
                string retCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string retMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    // Exactly one table is required. Any other count returns an empty list with
                    // the procedure's code and message.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dtRow in ds.Tables[0].Rows)
                        {
                            // Maps a subset of the admission-number query's fields. Password,
                            // Username, the branch contact fields and the document check flags are
                            // never assigned here.
                            objStudentList.Add(new BO.Student()
                            {
                                StudentId = Convert.ToInt32(dtRow["StudentMasterId"]),
                                StudentName = Convert.ToString(dtRow["StudentName"]),
                                EnrollmentNo = Convert.ToString(dtRow["EnrollmentNo"]),
                                Gender = Convert.ToString(dtRow["Gender"]),
                                GenderId = Convert.ToInt32(dtRow["GenderId"]),
                                CityName = Convert.ToString(dtRow["CityName"]),
                                CityId = Convert.ToInt32(dtRow["CityId"]),
                                State = Convert.ToString(dtRow["StateName"]),
                                StateId = Convert.ToInt32(dtRow["StateMasterId"]),
                                CountryName = Convert.ToString(dtRow["CountryName"]),
                                CountryId = Convert.ToInt32(dtRow["CountryMasterId"]),
                                Pincode = Convert.ToString(dtRow["Pincode"]),
                                DOB = dtRow["DOB"] == DBNull.Value || dtRow["DOB"] == null ? (string)null : Convert.ToDateTime(dtRow["DOB"]).ToString("dd-MM-yyyy"),
                                AddressLine1 = Convert.ToString(dtRow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dtRow["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dtRow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dtRow["MobileNo2"]),
                                LandlineNo = Convert.ToString(dtRow["LandlineNo"]),
                                FatherName = Convert.ToString(dtRow["FatherName"]),
                                MotherName = Convert.ToString(dtRow["MotherName"]),
                                SubjectList = Convert.ToString(dtRow["ClassSubjectList"]),
                                ClassName = Convert.ToString(dtRow["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dtRow["ClassMasterId"]),
                                IsActive = Convert.ToInt32(dtRow["IsActive"]),
                                HaveAppacces = Convert.ToInt32(dtRow["HaveAppacces"]),
                                BranchId = Convert.ToInt32(dtRow["BranchId"]),
                                BranchName = Convert.ToString(dtRow["BranchName"]),
                                Section = Convert.ToString(dtRow["SectionName"]),
                                SectionId = Convert.ToInt32(dtRow["SectionId"]),
                                RollNo = Convert.ToString(dtRow["RollNo"]),
                                AdmissionNo = Convert.ToString(dtRow["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(dtRow["AadharNumber"]),
                                BankAccountNo = Convert.ToString(dtRow["ParentsAccountNumber"]),
                                AnniversaryDate = dtRow["anniversaryDate"] == DBNull.Value || dtRow["anniversaryDate"] == null ? (string)null : Convert.ToDateTime(dtRow["anniversaryDate"]).ToString("dd-MM-yyyy"),
                                AdmissionDate = dtRow["AdmissionDate"] == DBNull.Value || dtRow["AdmissionDate"] == null ? (string)null : Convert.ToDateTime(dtRow["AdmissionDate"]).ToString("dd-MM-yyyy"),
                                CategoryId = Convert.ToInt32(dtRow["CategoryId"]),
                                CategoryName = Convert.ToString(dtRow["CategoryName"]),
                                TransportId = Convert.ToInt32(dtRow["TransportId"]),
                                TransportName = Convert.ToString(dtRow["TransportName"]),
                                TerminalId = Convert.ToInt32(dtRow["TerminalId"]),
                                TerminalName = Convert.ToString(dtRow["TerminalName"]),
                                FatherJobName = Convert.ToString(dtRow["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(dtRow["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(dtRow["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(dtRow["MotherMaxQualificationName"]),
                                AdmissionStatus = Convert.ToString(dtRow["AdmissionStatus"]),
                                FeeGroupId = dtRow["FeeGroupId"] == DBNull.Value || dtRow["FeeGroupId"] == null ? 0 : Convert.ToInt32(dtRow["FeeGroupId"].ToString()),
                                FeeGroupName = Convert.ToString(dtRow["FeeGroup"]),
                                FatherAadharNo = Convert.ToString(dtRow["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(dtRow["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(dtRow["FamilyIdNo"]),
                                ACID = dtRow["ACID"] == DBNull.Value || dtRow["ACID"] == null ? 0 : Convert.ToInt32(dtRow["ACID"].ToString()),
                                HouseName = Convert.ToString(dtRow["HouseName"]),
                                ImagePath = Convert.ToString(dtRow["ImagePath"]),
                                StudentType = Convert.ToString(dtRow["StudentType"]),
                                SRNNo = Convert.ToString(dtRow["SRNNo"]),
                                SubCategory = Convert.ToString(dtRow["SubCategory"]),
                                AppDownload = Convert.ToString(dtRow["AppDownload"])
                            });
                        }
                    }
                }

                return new ResponseStudent() { responseCode = retCode, responseMessage = retMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Returns the subjects assigned to a class within a branch, one BO.Student per subject.
        /// Only ClassSubjectId, SubjectId and SubjectName are set on each; every other student
        /// field stays unassigned.
        /// </summary>
        public ResponseStudent GetClassWiseSubjectForToolAssignment(BO.Student objStudent)
        {
            try
            {
                Hashtable htInputParam = new Hashtable();
                var strConnectstring = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objComm = new CommandExecutor(Convert.ToString(strConnectstring), true);
                DataSet ds = new DataSet();
                // The rows are subject rows despite this table name; they are read through
                // Tables[0] by position.
                string[] counts = { "StudentMaster" };
                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);

                 objSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                
                
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name carries its schema prefix, so it is resolved in that schema
                // and not the connection's default one.
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetClassWiseSubjectForToolAssignment", ds, counts, objSpParam);
                string retCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string retMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // All three columns are converted without null checks, so a null
                        // ClassSubjectId or SubjectId fails the call with code "0".
                        foreach (DataRow dtRow in ds.Tables[0].Rows)
                        {
                            objStudentList.Add(new BO.Student()
                            {
                                ClassSubjectId = Convert.ToInt32(dtRow["ClassSubjectId"]),
                                SubjectId = Convert.ToInt32(dtRow["SubjectId"]),
                                SubjectName = Convert.ToString(dtRow["SubjectName"]),
                            });
                        }
                    }
                }

                return new ResponseStudent() { responseCode = retCode, responseMessage = retMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                return new ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        
        /// <summary>
        /// Finds students matching an AdmissionNo within a ClassId and BranchId. An empty result is
        /// reported as a failure: zero rows or a table count other than one gives RecordCount 0,
        /// code "0" and the message "record not exist". This holds even if the procedure itself
        /// reported success.
        /// </summary>
        public ResponseStudent GetStudentByAdmissionnoandClassid(BO.Student objStudent)
        {
            // Built in one of the branches below, or in the catch block.
            ResponseStudent response = null;
            try
            {

                Hashtable htInputParam = new Hashtable();
                var strConnectstring = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objComm = new CommandExecutor(Convert.ToString(strConnectstring), true);
                DataSet ds = new DataSet();
                string[] counts = { "StudentMaster" };
                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);

               
                objSpParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                // The admission number is sent as text, so leading zeros or letters reach the
                // procedure unchanged.
                objSpParam.Add("@AdmissionNumber", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                objSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "GetStudentByAdmissionnoandClassid", ds, counts, objSpParam);
                string retCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string retMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    // Both conditions must hold. For example, one table with no rows takes the
                    // else branch and returns the not-found response.
                    if (ds.Tables.Count == 1 && ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtRow in ds.Tables[0].Rows)
                        {
                            // Only DOB and OnlineWebId are null-guarded (null and 0). StudentId,
                            // ClassId and SectionId throw on DBNull and fail the call.
                            objStudentList.Add(new BO.Student()
                            {
                                StudentId = Convert.ToInt32(dtRow["StudentId"]),
                                StudentName = Convert.ToString(dtRow["StudentName"]),
                                DOB = dtRow["DOB"] == DBNull.Value || dtRow["DOB"] == null ? (string)null : Convert.ToDateTime(dtRow["DOB"]).ToString("dd-MM-yyyy"),
                                FatherName = Convert.ToString(dtRow["FatherName"]),
                                MotherName = Convert.ToString(dtRow["MotherName"]),
                                ClassName = Convert.ToString(dtRow["ClassName"]),
                                ClassId = Convert.ToInt32(dtRow["ClassId"]),
                                Section = Convert.ToString(dtRow["SectionName"]),
                                SectionId = Convert.ToInt32(dtRow["SectionId"]),
                                RollNo = Convert.ToString(dtRow["RollNo"]),
                                OnlineWebId = dtRow["OnlineWebId"] == DBNull.Value || dtRow["OnlineWebId"] == null ? 0 : Convert.ToInt32(dtRow["OnlineWebId"].ToString()),
                            });
                        }

                        response = new ResponseStudent();
                        // Every row adds exactly one student, so RecordCount always equals the
                        // list length on this path.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                        response.responseCode = retCode;
                        response.responseMessage = retMessage;
                        response.responseObject = objStudentList;
                    }
                    else
                    {

                        response = new ResponseStudent();
                        response.RecordCount = 0;
                        // Uses the same "0" code as the catch block; only the message "record not
                        // exist" tells this case apart from an exception.
                        response.responseCode = "0" ;
                        response.responseMessage = "record not exist";
                        // A null list here, as in the catch block, so callers must null-check even
                        // when no exception occurred.
                        response.responseObject = null;
                    }
                }

                return response;
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                // The catch does not assign RecordCount, so it keeps whatever value a new
                // ResponseStudent starts with.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Lists each student of a class and section in a branch with their compulsory, optional
        /// and additional subjects. The procedure returns these as ready-made text columns, which
        /// are copied as they are with Remarks. The response also carries RecordCount taken from
        /// the first table's row count.
        /// </summary>
        public ResponseStudent GetStudentSubjectListwithDetails(BO.Student objStudent)
        {
            try
            {


                Hashtable htInputParam = new Hashtable();
                var strConnectstring = ((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objComm = new CommandExecutor(Convert.ToString(strConnectstring), true);
                DataSet ds = new DataSet();
                string[] counts = { "StudentMaster" };
                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);

                objSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);


                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The dbo prefix pins the procedure to that schema regardless of the connection's
                // default schema.
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentSubjectListwithDetails", ds, counts, objSpParam);
                string retCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string retMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    // Exactly one table is required before rows are mapped; other counts leave the
                    // list empty.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dtRow in ds.Tables[0].Rows)
                        {
                            // StudentId is the only integer column and is converted without a null
                            // check. Every other column is text, so a DBNull there becomes an
                            // empty string instead of an error.
                            objStudentList.Add(new BO.Student()
                            {
                                StudentId = Convert.ToInt32(dtRow["StudentId"]),
                                StudentName = Convert.ToString(dtRow["StudentName"]),
                                FatherName = Convert.ToString(dtRow["FatherName"]),
                                MotherName = Convert.ToString(dtRow["MotherName"]),
                                ClassName = Convert.ToString(dtRow["ClassMasterName"]),
                                Section = Convert.ToString(dtRow["SectionName"]),
                                RollNo = Convert.ToString(dtRow["RollNo"]),
                                AdmissionNo = Convert.ToString(dtRow["AdmissionNumber"]),

                                CompulsorySubject = Convert.ToString(dtRow["CompulsorySubject"]),
                                OptionalSubject = Convert.ToString(dtRow["OptionalSubject"]),
                                AdditionalSubject = Convert.ToString(dtRow["AdditionalSubject"]),
                                Remarks = Convert.ToString(dtRow["Remarks"]),
                            });
                        }
                    }
                }

                // RecordCount comes from the table's row count, which matches the list length when
                // exactly one table came back.
                return new ResponseStudent() { responseCode = retCode, responseMessage = retMessage, responseObject = objStudentList, RecordCount = ds.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                var st = new StackTrace();
                // The failure response leaves RecordCount unset and the list null.
                return new ResponseStudent() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
