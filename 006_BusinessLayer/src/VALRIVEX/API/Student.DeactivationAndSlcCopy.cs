/*
 * Loads and updates student records for a school-management business layer by calling SQL Server
 * stored procedures through the dal CommandExecutor and turning the returned rows into business
 * objects. Each public method runs the same steps: read the connection string from the
 * application's "Setting" table, build a SpParameters list with @Rcode and @Rmessage output slots,
 * run one procedure into a DataSet, then copy the procedure's code and message into a response
 * object. Any exception is caught in the method and becomes a response with code "0" and the
 * exception text. The methods share no state, so they can be called in any order.
 */
using BusinessLayer.VALRIVEX.BO;
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using dal;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Returns a filtered student list built from one result table; the response's code and
        /// message come straight from the procedure's output parameters.
        /// </summary>
        public ResponseStudent GetStudentListWithFilterScholar(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                System.Collections.Hashtable hstSetting = new System.Collections.Hashtable();
                // The connection string is read from the application-wide "Setting" hashtable on
                // every call, so this needs a live HttpContext; without one, or without the entry,
                // the exception lands in the catch below.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsRecord = new DataSet();
                // Names passed to ExecuteDataSet for the result table; the rows are later read by
                // index, not by this name.
                string[] SetTable = { "StudentMaster"};
            
                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                // Every filter value is passed as it is, including zero ids, so the procedure
                // decides what an unset ClassId or SectionId means.
                oSpParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                oSpParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                oSpParam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                oSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                oSpParam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                oSpParam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // Input dates arrive as day-month-year text with dashes and are re-emitted as
                // year-month-day text. Input in any other layout makes ParseExact throw a
                // FormatException, which the catch returns as code "0".
                if (!string.IsNullOrEmpty(objStudent.FromDate1))
                {
                    DateTime fromDate = DateTime.ParseExact(objStudent.FromDate1, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParam.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // An empty or null FromDate1 sends DBNull rather than an empty string, so the
                    // procedure sees the filter as absent.
                    oSpParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStudent.ToDate1))
                {
                    DateTime toDate = DateTime.ParseExact(objStudent.ToDate1, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    oSpParam.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // Same rule as FromDate: an empty ToDate1 becomes a database null.
                    oSpParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // The output parameters start as placeholders. Their values are only meaningful
                // after ExecuteDataSet has run.
                oSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // One round trip fills dsRecord. The output parameters are read only after this
                // call returns, so reading them earlier would give the placeholder values.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListWithFilter1Scholar", dsRecord, SetTable, oSpParam);
                // Convert.ToString turns the short return code into text so it fits the string
                // responseCode used by every response here.
                string rCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Rows are mapped only when exactly one table comes back. With zero or several
                // tables, the list stays empty but the procedure's code and message are still
                // returned.
                if (dsRecord != null && dsRecord.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        // Guarded id columns fall back to 0 and guarded date columns fall back to
                        // null. Dates are formatted as dd-MM-yyyy, matching the input layout
                        // above. Text columns go through Convert.ToString, which yields an empty
                        // string for a database null. StudentMasterId and BranchId are not
                        // guarded, so a null there throws and the whole call ends in the catch.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            GenderId = ((dr["GenderId"] == DBNull.Value) || (dr["GenderId"]) == null) ? 0 : Convert.ToInt32(dr["GenderId"].ToString()),
                            CityId = ((dr["CityId"] == DBNull.Value) || (dr["CityId"]) == null) ? 0 : Convert.ToInt32(dr["CityId"].ToString()),
                            StateId = ((dr["StateMasterId"] == DBNull.Value) || (dr["StateMasterId"]) == null) ? 0 : Convert.ToInt32(dr["StateMasterId"].ToString()),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            CountryId = ((dr["CountryMasterId"] == DBNull.Value) || (dr["CountryMasterId"]) == null) ? 0 : Convert.ToInt32(dr["CountryMasterId"].ToString()),
                            DOB = ((dr["DOB"] == DBNull.Value) || (dr["DOB"]) == null) ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            SectionId = ((dr["SectionId"] == DBNull.Value) || (dr["SectionId"]) == null) ? 0 : Convert.ToInt32(dr["SectionId"].ToString()),
                            AnniversaryDate = ((dr["anniversaryDate"] == DBNull.Value) || (dr["anniversaryDate"]) == null) ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = ((dr["AdmissionDate"] == DBNull.Value) || (dr["AdmissionDate"]) == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            CityName = Convert.ToString(dr["CityName"]),
                            State = Convert.ToString(dr["StateName"]),
                            Pincode = Convert.ToString(dr["Pincode"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            SubjectList = Convert.ToString(dr["ClassSubjectList"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            ClassId = ((dr["ClassMasterId"] == DBNull.Value) || (dr["ClassMasterId"]) == null) ? 0 : Convert.ToInt32(dr["ClassMasterId"]),
                            IsActive = ((dr["IsActive"] == DBNull.Value) || (dr["IsActive"]) == null) ? 0 : Convert.ToInt32(dr["IsActive"]),
                            IsDnd = ((dr["IsDND"] == DBNull.Value) || (dr["IsDND"])==null)?false: Convert.ToBoolean(dr["IsDND"]),
                            HaveAppacces = ((dr["HaveAppacces"] == DBNull.Value) || (dr["HaveAppacces"]) == null)?0: Convert.ToInt32(dr["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CategoryId = ((dr["CategoryId"] == DBNull.Value) || (dr["CategoryId"]) == null) ? 0 : Convert.ToInt32(dr["CategoryId"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            TransportId = ((dr["TransportId"] == DBNull.Value) || (dr["TransportId"]) == null) ? 0 : Convert.ToInt32(dr["TransportId"]),
                            TransportName = Convert.ToString(dr["TransportName"]),
                            TerminalId = ((dr["TerminalId"] == DBNull.Value) || (dr["TerminalId"]) == null) ? 0 : Convert.ToInt32(dr["TerminalId"]),
                            TerminalName = Convert.ToString(dr["TerminalName"]),
                            FatherJobName = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(dr["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(dr["MotherMaxQualificationName"]),
                            AdmissionStatus= Convert.ToString(dr["AdmissionStatus"]),
                            FeeGroupId = ((dr["FeeGroupId"] == DBNull.Value) || (dr["FeeGroupId"]) == null) ? 0 : Convert.ToInt32(dr["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dr["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            ACID = ((dr["ACID"] == DBNull.Value) || (dr["ACID"]) == null) ? 0 : Convert.ToInt32(dr["ACID"].ToString()),
                            HouseName = Convert.ToString(dr["HouseName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            StudentType = Convert.ToString(dr["StudentType"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            AppDownload = Convert.ToString(dr["AppDownload"]),
                            SpecialRemarks = Convert.ToString(dr["SpecialRemarks"])
                        });

                    }
                }

                // A successful call can still carry an empty list; callers should check
                // responseCode and responseMessage as the procedure set them.
                return new ResponseStudent { responseCode = rCode, responseMessage = rMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                // The StackTrace is created but nothing reads it, so the reply carries only the
                // exception message.
                StackTrace st = new StackTrace();
                // Code "0" with a null responseObject marks a failure raised in this method, as
                // distinct from a code the procedure returned.
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Lists pending student deactivation requests for one branch, using Action to pick the
        /// procedure's mode.
        /// </summary>
        public ResponseStudent getDeactiveStudentRequest(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                System.Collections.Hashtable hstSetting = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsRecord = new DataSet();
                string[] SetTable = { "StudentMaster" };

                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                // Only Action and BranchId are sent, so the branch is the only filter the caller
                // controls here.
                oSpParam.Add("@Action", DbType.Int32, objStudent.Action, ParameterDirection.Input);
                oSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called with its schema-qualified name; its single result table
                // is expected as "StudentMaster".
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getDeactiveStudentRequest]", dsRecord, SetTable, oSpParam);
                string rCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // As in the filtered list, rows are mapped only when exactly one table comes back.
                if (dsRecord != null && dsRecord.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        // StudentId and PendingStatus are converted without a null check, so a
                        // null in either column throws and the caller gets code "0" with the
                        // message.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId= Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Remarks = Convert.ToString(dr["Remarks"]),
                            PendingStatus= Convert.ToInt32(dr["PendingStatus"])
                        });
                    }
                }

                // The list may be empty even when the procedure reports success, for example when
                // a branch has no requests.
                return new ResponseStudent { responseCode = rCode, responseMessage = rMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Deactivates one student by id and reports only the procedure's outcome; no rows are
        /// returned to the caller.
        /// </summary>
        public ResponseStudent DeactiveStudent(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                System.Collections.Hashtable hstSetting = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsRecord = new DataSet();
                string[] SetTable = { "StudentMaster" };

                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                // StudentId is the only input, so the procedure alone decides which branch and
                // what checks apply.
                oSpParam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Any rows the procedure returns are read into dsRecord but ignored; only the
                // output code and message matter here.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[DeactiveStudent]", dsRecord, SetTable, oSpParam);
                string rCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));
                // responseObject is always null on this path, so callers rely only on responseCode
                // and responseMessage.
                return new ResponseStudent { responseCode = rCode, responseMessage = rMessage, responseObject = null };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Looks up profile details by admission number and wraps them in a ResponseStudent2 with a
        /// record count, unlike the other methods, which return ResponseStudent.
        /// </summary>
        public ResponseStudent2 GetStudentDetailsByAdmissionNo(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // Starts as null and stays null only if dsRecord were null, in which case null is
            // returned to the caller.
            ResponseStudent2 objResponseStudent=null;
            try
            {

                System.Collections.Hashtable hstSetting = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsRecord = new DataSet();
                string[] SetTable = { "StudentMaster" };

                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                oSpParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                oSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // The admission number is passed as text, so leading zeros or letters are kept as
                // the caller sent them.
                oSpParam.Add("@Admission", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                // StudentId is passed alongside the admission number; how the two combine is left
                // to the procedure and its Action.
                oSpParam.Add("@StudentId", DbType.String, objStudent.StudentId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentDetailsByAdmissionNo", dsRecord, SetTable, oSpParam);
                string rCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));

                // Collects one profile entry per returned row before they are packed into a single
                // wrapper.
                List<studentprofiledetails> objStudentList2 = new List<studentprofiledetails>();
                if (dsRecord != null)
                {
                    // Tables[0] is read without checking the table count, so a result with no
                    // tables throws and falls into the catch.
                    if (dsRecord.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsRecord.Tables[0].Rows)
                        {
                            // ids, ClassId and SectionId are not null-guarded and throw on a
                            // database null. DOB is copied as the database's text form rather than
                            // reformatted to dd-MM-yyyy.
                            objStudentList2.Add(new studentprofiledetails
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherImage = Convert.ToString(dr["FatherImage"]),
                                MotherImage = Convert.ToString(dr["MotherImage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"]),
                                Guardian1Mobile = Convert.ToString(dr["Guardian1Mobile"]),
                                Guardian2Name = Convert.ToString(dr["Guardian2Name"]),
                                Guardian2Relation = Convert.ToString(dr["Guardian2Relation"]),
                                Guardian2Mobile = Convert.ToString(dr["Guardian2Mobile"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"])
                            });
                        }

                        // The whole row list goes into one Student2 entry, so responseObject
                        // always holds a single item whatever the row count.
                        List<Student2> objStudent2 = new List<Student2>();

                        objStudent2.Add(new Student2
                        {
                            objStudentList2 = objStudentList2
                        });

                        objResponseStudent = new ResponseStudent2();
                        // RecordCount is the number of rows in the first table, not the number of
                        // Student2 entries, which is always one.
                        objResponseStudent.RecordCount = dsRecord.Tables[0].Rows.Count;
                        objResponseStudent.responseCode = rCode;
                        objResponseStudent.responseMessage = rMessage;
                        objResponseStudent.responseObject = objStudent2;
                    }
                    else
                    {
                        // When there are no rows, the procedure's own code and message are
                        // discarded in favour of a fixed "0" and "record not exists", and
                        // responseObject is left unset.
                        objResponseStudent = new ResponseStudent2();
                        objResponseStudent.RecordCount = 0;
                        objResponseStudent.responseCode = "0";
                        objResponseStudent.responseMessage = "record not exists";
                    }
                }
                return objResponseStudent;
            }
            catch (Exception ex)
            {
                // On an exception RecordCount keeps its default and responseObject is null; only
                // the message tells failures apart.
                objResponseStudent = new ResponseStudent2();
                objResponseStudent.responseCode = "0";
                objResponseStudent.responseMessage = ex.Message;
                objResponseStudent.responseObject = null;
                return objResponseStudent;
            }
        }
        /// <summary>
        /// Builds the data for an SLC copy: student rows from the first table plus a subject list
        /// from the second, joined so each student carries the subjects.
        /// </summary>
        public ResponseStudent GetStudentDetailForSLCCopy(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                System.Collections.Hashtable hstSetting = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsRecord = new DataSet();
                // Two result tables are expected: the student row first, then the subject list, in
                // that order.
                string[] SetTable = { "StudentMaster", "SubjectList" };

                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                // Branch and student ids select the record; no date or class filter is sent.
                oSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                oSpParam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentDetailForSLCCopy", dsRecord, SetTable, oSpParam);
                string rCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                List<StudentSubjectList> objStudentSubjectList = new List<StudentSubjectList>();
                // The check allows a single table, but Tables[1] is read just below; a result with
                // only one table throws there and the catch returns code "0".
                if (dsRecord != null && dsRecord.Tables.Count > 0)
                {
                   

                    // Subjects are collected first so the list is complete before it is attached
                    // to any student row.
                    foreach (DataRow drSubject in dsRecord.Tables[1].Rows)
                    {
                        objStudentSubjectList.Add(new StudentSubjectList
                        {
                            SubjectId = Convert.ToInt32(drSubject["SubjectId"]),
                            SubjectName = Convert.ToString(drSubject["SubjectName"]),
                        });
                    }
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        // Every student row receives the same subject list object, so with several
                        // rows they all share one list and a change made through one is seen by
                        // all. DOB here comes from the DateOfBirth column and is formatted as
                        // dd-MM-yyyy; a null date becomes null. ClassId, SectionId, StudentId and
                        // BranchId throw on a database null.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Pincode = Convert.ToString(dr["Pincode"]),
                            CityName = Convert.ToString(dr["CityName"]),
                            State = Convert.ToString(dr["StateName"]),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentBatch = Convert.ToString(dr["CurrentBatch"]),
                            DOB = ((dr["DateOfBirth"] == DBNull.Value) || (dr["DateOfBirth"]) == null) ? null : Convert.ToDateTime(dr["DateOfBirth"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = ((dr["AdmissionDate"] == DBNull.Value) || (dr["AdmissionDate"]) == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            BranchAddress = Convert.ToString(dr["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dr["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dr["SchoolCode"]),
                            BranchLogo = Convert.ToString(dr["BranchLogo"]),
                            DeactivateDate = Convert.ToString(dr["DeactivateDate"]),
                            RegistrationXI= Convert.ToString(dr["RegistrationXI"]),
                            RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                                StudentAssignedSubjectList = objStudentSubjectList
                        });
                    }
                }

                // The combined list goes back with the procedure's code and message. An empty
                // first table gives an empty list even when subjects were found.
                return new ResponseStudent { responseCode = rCode, responseMessage = rMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                // Same failure shape as the other methods: code "0", the exception text and no
                // data.
                StackTrace st = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Does the same work as GetStudentDetailForSLCCopy, but also sends an admission number and
        /// maps more columns: old and last class, and a permanent education number.
        /// </summary>
        public ResponseStudent GetStudentDetailForSLCByAdmissionNumber(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {

                System.Collections.Hashtable hstSetting = new System.Collections.Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsRecord = new DataSet();
                // Same two-table layout as the SLC copy method: students first, subjects second.
                string[] SetTable = { "StudentMaster", "SubjectList" };

                SpParameters oSpParam = new SpParameters(RdbmsType.SqlServer);
                oSpParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // The admission number is read from AdmissionNumber, while
                // GetStudentDetailsByAdmissionNo reads AdmissionNo. Callers must fill the matching
                // property for each method.
                oSpParam.Add("@AdmissionNumber", DbType.String, objStudent.AdmissionNumber, ParameterDirection.Input);
                oSpParam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                oSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // A separate procedure from the SLC copy method; it must return the extra
                // OldClass, LastClass and PermanentEducationNum columns, or the lookups below
                // throw.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SP_GETStudentDetailForSLCCopy_31_March-2026]", dsRecord, SetTable, oSpParam);
                string rCode = Convert.ToString(oSpParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(oSpParam.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                List<StudentSubjectList> objStudentSubjectList = new List<StudentSubjectList>();
                // As in the SLC copy method, one table passes this check but the subject loop
                // needs a second one.
                if (dsRecord != null && dsRecord.Tables.Count > 0)
                {
                   

                    // Subjects are read before students so the shared list is complete when it is
                    // attached.
                    foreach (DataRow drSubject in dsRecord.Tables[1].Rows)
                    {
                        objStudentSubjectList.Add(new StudentSubjectList
                        {
                            SubjectId = Convert.ToInt32(drSubject["SubjectId"]),
                            SubjectName = Convert.ToString(drSubject["SubjectName"]),
                        });
                    }
                    foreach (DataRow dr in dsRecord.Tables[0].Rows)
                    {
                        // Besides the SLC copy mapping, this also reads OldClassId, LastClassId
                        // and PermanentEducationNum with unguarded conversions. A null in any of
                        // them throws, and the caller receives code "0". PermanentEducationNum is
                        // converted to a 64-bit value, so a value past the Int64 range throws as
                        // well.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            OldClassName = Convert.ToString(dr["OldClassName"]),
                            OldClassId = Convert.ToInt32(dr["OldClassId"]),
                            LastClassName = Convert.ToString(dr["LastClassName"]),
                            LastClassId = Convert.ToInt32(dr["LastClassId"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Pincode = Convert.ToString(dr["Pincode"]),
                            CityName = Convert.ToString(dr["CityName"]),
                            State = Convert.ToString(dr["StateName"]),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            CurrentBatch = Convert.ToString(dr["CurrentBatch"]),
                            DOB = ((dr["DateOfBirth"] == DBNull.Value) || (dr["DateOfBirth"]) == null) ? null : Convert.ToDateTime(dr["DateOfBirth"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = ((dr["AdmissionDate"] == DBNull.Value) || (dr["AdmissionDate"]) == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            BranchAddress = Convert.ToString(dr["BranchAddress"]),
                            BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                            BranchEmail = Convert.ToString(dr["BranchEmail"]),
                            AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                            SchoolCode = Convert.ToString(dr["SchoolCode"]),
                            BranchLogo = Convert.ToString(dr["BranchLogo"]),
                            DeactivateDate = Convert.ToString(dr["DeactivateDate"]),
                            RegistrationXI = Convert.ToString(dr["RegistrationXI"]),
                            RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                            PermanentEducationNum = Convert.ToInt64(dr["PermanentEducationNum"]),
                                StudentAssignedSubjectList = objStudentSubjectList
                        });
                    }
                }

                // Returned in the same shape as the SLC copy method, so both can feed the same
                // caller once its code is checked.
                return new ResponseStudent { responseCode = rCode, responseMessage = rMessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                // The unused StackTrace aside, failures return only code "0" and the exception
                // message to the caller.
                StackTrace st = new StackTrace();
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }

}
