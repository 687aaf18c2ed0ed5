/*
 * Fetches students and subjects for a school branch through SQL Server stored procedures, and
 * updates a student's image path, wrapping each result in a ResponseStudent. Each method reads the
 * connection string from the application-level "Setting" hashtable and builds input parameters
 * from the BO.Student it is given, plus the output parameters @Rcode and @Rmessage. It runs the
 * procedure into a new DataSet and maps result rows, by column name, onto fresh BO.Student
 * objects. The procedure's code and message are copied into the response whether or not any rows
 * were mapped. Any exception becomes a response with code "0", the exception text and a null
 * responseObject. The transfer and SLC lookups read a subject table before the student rows and
 * attach that one list to each student; the methods share no state and need no call order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using dal;
using System.Data.SqlClient;
using System.Diagnostics;
using BusinessLayer.VALRIVEX.BO;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Lists the students of one branch, class and section with identity and class fields. Only
        /// BranchId, ClassId and SectionId are read from the argument. If objStudent itself is
        /// null, reading those properties throws inside the try, so the caller gets a code "0"
        /// response instead of an exception.
        /// </summary>
        public ResponseStudent GetAllStudentsIdandName(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                // Application["Setting"] must hold a Hashtable with a "ConnectionString" entry. If
                // HttpContext.Current is null, or the entry is not a Hashtable, the `as` cast
                // gives null and the indexer throws NullReferenceException. A non-string value
                // throws InvalidCastException. Either exception ends in the catch with code "0".
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                // This table-name array is handed to ExecuteDataSet with the DataSet, but the
                // mapping below reads results only by position (Tables[0]), not by this name.
                string[] updatedTable = { "StudentMaster" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                // Parameters are matched to the procedure by name, so the "@" names must stay in
                // step with the procedure's signature. BranchId, ClassId and SectionId go in as
                // Int32.
                sp.Add(paramName: "@BranchId", dbType: DbType.Int32, paramValue: objStudent.BranchId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@ClassId", dbType: DbType.Int32, paramValue: objStudent.ClassId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@SectionId", dbType: DbType.Int32, paramValue: objStudent.SectionId, direction: ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters whose values are read back after
                // execution. The 0 and "" given here are only what is sent in.
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetAllStudentsIdandName", dsDataSet, updatedTable, sp);
                // Output values are read only after ExecuteDataSet returns. A returned Int16 code
                // of 1 becomes the string "1" in the response.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage")); 
                List<BO.Student> objStudentList = new List<BO.Student>();
                // Rows are mapped only when exactly one result table comes back. With zero or two
                // tables the list stays empty, yet the procedure's code and message are still
                // returned, so an empty list alone does not signal failure.
                if (dsDataSet != null && dsDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                    {
                        BO.Student objStudentinfo = new BO.Student();
                        // Convert.ToInt32 throws InvalidCastException on a DBNull StudentId, which
                        // sends the whole call to the catch. The Convert.ToString fields below
                        // turn DBNull into an empty string instead.
                        objStudentinfo.StudentId = Convert.ToInt32(dr["StudentId"]);
                        objStudentinfo.StudentName = Convert.ToString(dr["StudentName"]);
                        objStudentinfo.FatherName = Convert.ToString(dr["FatherName"]);
                        // Column names differ from property names here: AdmissionNumber feeds
                        // AdmissionNo, and SectionName feeds Section. Renaming a column in the
                        // procedure must be matched in these string keys, or the indexer throws
                        // ArgumentException.
                        objStudentinfo.AdmissionNo = Convert.ToString(dr["AdmissionNumber"]);
                        objStudentinfo.RollNo = Convert.ToString(dr["RollNo"]);
                        objStudentinfo.ClassName = Convert.ToString(dr["ClassName"]);
                        objStudentinfo.Section = Convert.ToString(dr["SectionName"]);
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // On this path responseObject is a non-null list, possibly empty; only the catch
                // path sets it to null.
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                // Whatever failed (configuration lookup, database call, a missing column or a
                // DBNull in a numeric field), the caller receives code "0", ex.Message and a null
                // responseObject. Callers should test responseObject for null before iterating.
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Returns the subjects taught in one class of a branch; only BranchId and ClassId are
        /// sent. Each row becomes a BO.Student carrying just ClassSubjectId and SubjectName, and
        /// every other property keeps its default.
        /// </summary>
        public ResponseStudent GetClassWiseSubject(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                string[] updatedTable = { "StudentMaster" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                sp.Add(paramName: "@BranchId", dbType: DbType.Int32, paramValue: objStudent.BranchId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@ClassId", dbType: DbType.Int32, paramValue: objStudent.ClassId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                // Runs examptc.GetClassWiseSubject with the same two output parameters as the
                // other lookups, so the response code and message come straight from that
                // procedure.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetClassWiseSubject", dsDataSet, updatedTable, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // As in the student lookup, subjects are mapped only when exactly one table is
                // returned; any other table count yields an empty list with the procedure's code
                // and message.
                if (dsDataSet != null && dsDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                    {
                        BO.Student objStudentinfo = new BO.Student();
                        // A DBNull ClassSubjectId throws in Convert.ToInt32 and discards every
                        // subject already mapped, because the catch returns a null responseObject.
                        objStudentinfo.ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]);
                        objStudentinfo.SubjectName = Convert.ToString(dr["SubjectName"]);
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                // Same failure shape as the other lookups: code "0", the exception text and no
                // list.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Not used by the certificate lookups, which build their own subject list; every student
        /// built in one call points at that same list instance.
        /// </summary>
        private List<BO.StudentSubjectList> objStudentSubjectList { get; set; }
        /// <summary>
        /// Returns the detail record of one student, selected by BranchId and StudentId, with a
        /// subject list attached. It expects two result sets: Tables[0] holds student rows and
        /// Tables[1] holds subject rows.
        /// </summary>
        public ResponseStudent GetStudentDetailForSLC(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                // Two names are passed for the two expected result sets, while the code below
                // reads them as Tables[0] and Tables[1].
                string[] updatedTable = { "StudentMaster", "SubjectList" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                sp.Add(paramName: "@BranchId", dbType: DbType.Int32, paramValue: objStudent.BranchId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@StudentId", dbType: DbType.Int32, paramValue: objStudent.StudentId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                // This procedure has no schema prefix, unlike the examptc lookups above, so it
                // resolves in the connection's default schema.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentDetailForSLC", dsDataSet, updatedTable, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // This local has the same name as the objStudentSubjectList property and hides it,
                // so the property is not touched by this method.
                List<BO.StudentSubjectList> objStudentSubjectList = new List<BO.StudentSubjectList>();
                // This guard only checks that some table exists, yet Tables[1] is indexed
                // directly. A result with a single table throws IndexOutOfRangeException and comes
                // back as code "0".
                if (dsDataSet != null && dsDataSet.Tables.Count > 0)
                {
                    // Subjects are collected first, so the list is complete before it is attached
                    // to each student row in the next loop.
                    foreach (DataRow dr in dsDataSet.Tables[1].Rows)
                    {
                        BO.StudentSubjectList objStudentSubject = new BO.StudentSubjectList();
                        objStudentSubject.SubjectId = Convert.ToInt32(dr["SubjectId"]);
                        objStudentSubject.SubjectName = Convert.ToString(dr["SubjectName"]);
                        objStudentSubjectList.Add(objStudentSubject);
                    }
                    foreach (DataRow dt in dsDataSet.Tables[0].Rows)
                    {
                        // Each student row is copied field by field. Text columns go through
                        // Convert.ToString, so DBNull becomes "". Numeric columns (StudentId,
                        // ClassId, SectionId, PEN, BranchId) throw on DBNull.
                        BO.Student objStudentinfo = new BO.Student();
                        objStudentinfo.StudentId = Convert.ToInt32(dt["StudentId"]);
                        objStudentinfo.StudentName = Convert.ToString(dt["StudentName"]);
                        objStudentinfo.FatherName = Convert.ToString(dt["FatherName"]);
                        objStudentinfo.MotherName = Convert.ToString(dt["MotherName"]);
                        objStudentinfo.AddressLine1 = Convert.ToString(dt["AddressLine1"]);
                        objStudentinfo.AddressLine2 = Convert.ToString(dt["AddressLine2"]);
                        objStudentinfo.MobileNo1 = Convert.ToString(dt["MobileNo1"]);
                        objStudentinfo.MobileNo2 = Convert.ToString(dt["MobileNo2"]);
                        objStudentinfo.LandlineNo = Convert.ToString(dt["LandlineNo"]);
                        objStudentinfo.ClassName = Convert.ToString(dt["ClassName"]);
                        // ClassId and SectionId are returned as numbers next to ClassName and
                        // SectionName, so a caller can reuse them as inputs to the class and
                        // section lookups above.
                        objStudentinfo.ClassId = Convert.ToInt32(dt["ClassId"]);
                        objStudentinfo.Section = Convert.ToString(dt["SectionName"]);
                        objStudentinfo.SectionId = Convert.ToInt32(dt["SectionId"]);
                        objStudentinfo.RollNo = Convert.ToString(dt["RollNo"]);
                        objStudentinfo.Gender = Convert.ToString(dt["Gender"]);
                        objStudentinfo.CategoryName = Convert.ToString(dt["CategoryName"]);
                        objStudentinfo.SRNNo = Convert.ToString(dt["SRNNo"]);
                        objStudentinfo.SubCategory = Convert.ToString(dt["SubCategory"]);
                        objStudentinfo.EnrollmentNo = Convert.ToString(dt["EnrollmentNo"]);
                        objStudentinfo.Pincode = Convert.ToString(dt["Pincode"]);
                        objStudentinfo.CityName = Convert.ToString(dt["CityName"]);
                        // The StateName column is stored in the State property.
                        objStudentinfo.State = Convert.ToString(dt["StateName"]);
                        objStudentinfo.CountryName = Convert.ToString(dt["CountryName"]);
                        // PEN is converted with Convert.ToInt64, which throws on DBNull. A student
                        // with no PEN stored makes the whole call return code "0" rather than a
                        // record with an empty value.
                        objStudentinfo.PermanentEducationNum = Convert.ToInt64(dt["PEN"]);
                        objStudentinfo.FatherAadharNo = Convert.ToString(dt["FatherAadharNo"]);
                        objStudentinfo.MotherAadharNo = Convert.ToString(dt["MotherAadharNo"]);
                        objStudentinfo.FamilyIdNo = Convert.ToString(dt["FamilyIdNo"]);
                        objStudentinfo.AdmissionNo = Convert.ToString(dt["AdmissionNumber"]);
                        objStudentinfo.AadharNumber = Convert.ToString(dt["AadharNumber"]);
                        // The ParentsAccountNumber column is stored in BankAccountNo.
                        objStudentinfo.BankAccountNo = Convert.ToString(dt["ParentsAccountNumber"]);
                        objStudentinfo.CurrentBatch = Convert.ToString(dt["CurrentBatch"]);
                        // Dates become day-month-year text joined by literal hyphens; for example,
                        // 7 January 2012 becomes "07-01-2012". A DBNull date yields null rather
                        // than "", unlike the text columns.
                        objStudentinfo.DOB = (dt["DateOfBirth"] == DBNull.Value || dt["DateOfBirth"] == null) ? null : Convert.ToDateTime(dt["DateOfBirth"]).ToString("dd-MM-yyyy");
                        objStudentinfo.AdmissionDate = (dt["AdmissionDate"] == DBNull.Value || dt["AdmissionDate"] == null) ? null : Convert.ToDateTime(dt["AdmissionDate"]).ToString("dd-MM-yyyy");
                        // BranchId is read back from the row rather than copied from the request,
                        // so it reflects what the procedure returned.
                        objStudentinfo.BranchId = Convert.ToInt32(dt["BranchId"]);
                        objStudentinfo.BranchName = Convert.ToString(dt["BranchName"]);
                        objStudentinfo.BranchAddress = Convert.ToString(dt["BranchAddress"]);
                        objStudentinfo.BranchPhoneNo = Convert.ToString(dt["BranchPhoneNo"]);
                        objStudentinfo.BranchEmail = Convert.ToString(dt["BranchEmail"]);
                        objStudentinfo.AffiliationNo = Convert.ToString(dt["AffiliationNo"]);
                        objStudentinfo.SchoolCode = Convert.ToString(dt["SchoolCode"]);
                        objStudentinfo.BranchLogo = Convert.ToString(dt["BranchLogo"]);
                        // The list holds every row of Tables[1] and is not filtered by StudentId
                        // here. If the procedure returns two student rows, both carry the full
                        // subject list.
                        objStudentinfo.StudentAssignedSubjectList = objStudentSubjectList;
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // The list normally holds the one requested student, but nothing here limits it to
                // one row; callers that take the first element should check that the list is not
                // empty.
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Returns student detail rows for a branch, class, section and student. No second table is
        /// read: each row carries its subject as text in a Subject column, and EmailId,
        /// AnnualIncome and Session are mapped as well. Unlike the SLC lookup, PEN is not read.
        /// </summary>
        public ResponseStudent GetStudentDetailSubjectCertificate(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                // Two table names are passed, although this method reads only Tables[0].
                string[] updatedTable = { "StudentMaster", "SubjectList" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                sp.Add(paramName: "@BranchId", dbType: DbType.Int32, paramValue: objStudent.BranchId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@ClassId", dbType: DbType.Int32, paramValue: objStudent.ClassId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@SectionId", dbType: DbType.Int32, paramValue: objStudent.SectionId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@StudentId", dbType: DbType.Int32, paramValue: objStudent.StudentId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                // Sends four input parameters; which of them the procedure uses to narrow the rows
                // is decided in the database.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStudentDetailSubjectCertificate", dsDataSet, updatedTable, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // This assigns the instance property rather than a local, so after the call the
                // property holds a new empty list. The subject for each student comes from the
                // Subject column below instead.
                objStudentSubjectList = new List<BO.StudentSubjectList>();
                // A Count > 0 guard is enough here, since only Tables[0] is indexed.
                if (dsDataSet != null && dsDataSet.Tables.Count > 0)
                {
                    foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                    {
                        BO.Student objStudentinfo = new BO.Student();
                        objStudentinfo.StudentId = Convert.ToInt32(dr["StudentId"]);
                        objStudentinfo.StudentName = Convert.ToString(dr["StudentName"]);
                        objStudentinfo.FatherName = Convert.ToString(dr["FatherName"]);
                        objStudentinfo.MotherName = Convert.ToString(dr["MotherName"]);
                        objStudentinfo.AddressLine1 = Convert.ToString(dr["AddressLine1"]);
                        objStudentinfo.AddressLine2 = Convert.ToString(dr["AddressLine2"]);
                        objStudentinfo.MobileNo1 = Convert.ToString(dr["MobileNo1"]);
                        objStudentinfo.MobileNo2 = Convert.ToString(dr["MobileNo2"]);
                        objStudentinfo.LandlineNo = Convert.ToString(dr["LandlineNo"]);
                        objStudentinfo.ClassName = Convert.ToString(dr["ClassName"]);
                        objStudentinfo.ClassId = Convert.ToInt32(dr["ClassId"]);
                        objStudentinfo.Section = Convert.ToString(dr["SectionName"]);
                        objStudentinfo.SectionId = Convert.ToInt32(dr["SectionId"]);
                        objStudentinfo.RollNo = Convert.ToString(dr["RollNo"]);
                        objStudentinfo.Gender = Convert.ToString(dr["Gender"]);
                        objStudentinfo.CategoryName = Convert.ToString(dr["CategoryName"]);
                        objStudentinfo.SRNNo = Convert.ToString(dr["SRNNo"]);
                        objStudentinfo.SubCategory = Convert.ToString(dr["SubCategory"]);
                        objStudentinfo.EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]);
                        objStudentinfo.Pincode = Convert.ToString(dr["Pincode"]);
                        objStudentinfo.CityName = Convert.ToString(dr["CityName"]);
                        objStudentinfo.State = Convert.ToString(dr["StateName"]);
                        objStudentinfo.CountryName = Convert.ToString(dr["CountryName"]);
                        objStudentinfo.FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]);
                        objStudentinfo.MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]);
                        objStudentinfo.FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]);
                        objStudentinfo.AdmissionNo = Convert.ToString(dr["AdmissionNumber"]);
                        objStudentinfo.AadharNumber = Convert.ToString(dr["AadharNumber"]);
                        objStudentinfo.BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]);
                        objStudentinfo.CurrentBatch = Convert.ToString(dr["CurrentBatch"]);
                        // Same date handling as the other detail lookups: "dd-MM-yyyy" text, or
                        // null for DBNull.
                        objStudentinfo.DOB = (dr["DateOfBirth"] == DBNull.Value || dr["DateOfBirth"] == null) ? null : Convert.ToDateTime(dr["DateOfBirth"]).ToString("dd-MM-yyyy");
                        objStudentinfo.AdmissionDate = (dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy");
                        objStudentinfo.BranchId = Convert.ToInt32(dr["BranchId"]);
                        objStudentinfo.BranchName = Convert.ToString(dr["BranchName"]);
                        objStudentinfo.BranchAddress = Convert.ToString(dr["BranchAddress"]);
                        objStudentinfo.BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]);
                        objStudentinfo.BranchEmail = Convert.ToString(dr["BranchEmail"]);
                        objStudentinfo.AffiliationNo = Convert.ToString(dr["AffiliationNo"]);
                        objStudentinfo.SchoolCode = Convert.ToString(dr["SchoolCode"]);
                        objStudentinfo.BranchLogo = Convert.ToString(dr["BranchLogo"]);
                        // These four columns are mapped only by this lookup. Subject becomes
                        // SubjectName text, and Session is stored in SelectedSession.
                        objStudentinfo.EmailId = Convert.ToString(dr["EmailId"]);
                        objStudentinfo.SubjectName = Convert.ToString(dr["Subject"]);
                        objStudentinfo.AnnualIncome = Convert.ToString(dr["AnnualIncome"]);
                        objStudentinfo.SelectedSession = Convert.ToString(dr["Session"]);
                        // Each row becomes its own student entry, so a student returned on several
                        // rows appears several times in the list.
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Has the same two-table shape as GetStudentDetailForSLC, but also sends ClassId and
        /// SectionId and does not read PEN. Tables[0] holds students and Tables[1] holds subjects.
        /// </summary>
        public ResponseStudent GetStudentDetailTransferCertificate(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                string[] updatedTable = { "StudentMaster", "SubjectList" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                sp.Add(paramName: "@BranchId", dbType: DbType.Int32, paramValue: objStudent.BranchId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@ClassId", dbType: DbType.Int32, paramValue: objStudent.ClassId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@SectionId", dbType: DbType.Int32, paramValue: objStudent.SectionId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@StudentId", dbType: DbType.Int32, paramValue: objStudent.StudentId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                // The procedure must return its subject result set second, because the mapping
                // depends on table order, not on names.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStudentDetailTransferCertificate", dsDataSet, updatedTable, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // A local list again, so the objStudentSubjectList property is not changed by this
                // method.
                List<BO.StudentSubjectList> objStudentSubjectList = new List<BO.StudentSubjectList>();
                // As in the SLC lookup, a result with only one table fails at Tables[1] and ends
                // in the catch with code "0".
                if (dsDataSet != null && dsDataSet.Tables.Count > 0)
                {
                    // All subject rows are gathered before any student is built, so each student
                    // gets the same complete list.
                    foreach (DataRow dr in dsDataSet.Tables[1].Rows)
                    {
                        BO.StudentSubjectList objStudentSubject = new BO.StudentSubjectList();
                        objStudentSubject.SubjectId = Convert.ToInt32(dr["SubjectId"]);
                        objStudentSubject.SubjectName = Convert.ToString(dr["SubjectName"]);
                        objStudentSubjectList.Add(objStudentSubject);
                    }
                    foreach (DataRow dt in dsDataSet.Tables[0].Rows)
                    {
                        BO.Student objStudentinfo = new BO.Student();
                        objStudentinfo.StudentId = Convert.ToInt32(dt["StudentId"]);
                        objStudentinfo.StudentName = Convert.ToString(dt["StudentName"]);
                        objStudentinfo.FatherName = Convert.ToString(dt["FatherName"]);
                        objStudentinfo.MotherName = Convert.ToString(dt["MotherName"]);
                        objStudentinfo.AddressLine1 = Convert.ToString(dt["AddressLine1"]);
                        objStudentinfo.AddressLine2 = Convert.ToString(dt["AddressLine2"]);
                        objStudentinfo.MobileNo1 = Convert.ToString(dt["MobileNo1"]);
                        objStudentinfo.MobileNo2 = Convert.ToString(dt["MobileNo2"]);
                        objStudentinfo.LandlineNo = Convert.ToString(dt["LandlineNo"]);
                        objStudentinfo.ClassName = Convert.ToString(dt["ClassName"]);
                        objStudentinfo.ClassId = Convert.ToInt32(dt["ClassId"]);
                        objStudentinfo.Section = Convert.ToString(dt["SectionName"]);
                        objStudentinfo.SectionId = Convert.ToInt32(dt["SectionId"]);
                        objStudentinfo.RollNo = Convert.ToString(dt["RollNo"]);
                        objStudentinfo.Gender = Convert.ToString(dt["Gender"]);
                        objStudentinfo.CategoryName = Convert.ToString(dt["CategoryName"]);
                        objStudentinfo.SRNNo = Convert.ToString(dt["SRNNo"]);
                        objStudentinfo.SubCategory = Convert.ToString(dt["SubCategory"]);
                        objStudentinfo.EnrollmentNo = Convert.ToString(dt["EnrollmentNo"]);
                        objStudentinfo.Pincode = Convert.ToString(dt["Pincode"]);
                        objStudentinfo.CityName = Convert.ToString(dt["CityName"]);
                        objStudentinfo.State = Convert.ToString(dt["StateName"]);
                        objStudentinfo.CountryName = Convert.ToString(dt["CountryName"]);
                        objStudentinfo.FatherAadharNo = Convert.ToString(dt["FatherAadharNo"]);
                        objStudentinfo.MotherAadharNo = Convert.ToString(dt["MotherAadharNo"]);
                        objStudentinfo.FamilyIdNo = Convert.ToString(dt["FamilyIdNo"]);
                        objStudentinfo.AdmissionNo = Convert.ToString(dt["AdmissionNumber"]);
                        objStudentinfo.AadharNumber = Convert.ToString(dt["AadharNumber"]);
                        objStudentinfo.BankAccountNo = Convert.ToString(dt["ParentsAccountNumber"]);
                        objStudentinfo.CurrentBatch = Convert.ToString(dt["CurrentBatch"]);
                        // A DBNull date gives null; any other value is formatted like "07-01-2012"
                        // for 7 January 2012.
                        objStudentinfo.DOB = (dt["DateOfBirth"] == DBNull.Value || dt["DateOfBirth"] == null) ? null : Convert.ToDateTime(dt["DateOfBirth"]).ToString("dd-MM-yyyy");
                        objStudentinfo.AdmissionDate = (dt["AdmissionDate"] == DBNull.Value || dt["AdmissionDate"] == null) ? null : Convert.ToDateTime(dt["AdmissionDate"]).ToString("dd-MM-yyyy");
                        objStudentinfo.BranchId = Convert.ToInt32(dt["BranchId"]);
                        objStudentinfo.BranchName = Convert.ToString(dt["BranchName"]);
                        objStudentinfo.BranchAddress = Convert.ToString(dt["BranchAddress"]);
                        objStudentinfo.BranchPhoneNo = Convert.ToString(dt["BranchPhoneNo"]);
                        objStudentinfo.BranchEmail = Convert.ToString(dt["BranchEmail"]);
                        objStudentinfo.AffiliationNo = Convert.ToString(dt["AffiliationNo"]);
                        objStudentinfo.SchoolCode = Convert.ToString(dt["SchoolCode"]);
                        objStudentinfo.BranchLogo = Convert.ToString(dt["BranchLogo"]);
                        // Every student row in this response gets this same list reference.
                        objStudentinfo.StudentAssignedSubjectList = objStudentSubjectList;
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Returns only StudentId and StudentName for a branch, class and section. No session value
        /// is sent from here, so any session filtering is left to
        /// examptc.GetStudentIdandNameSessionWise.
        /// </summary>
        public ResponseStudent GetStudentIdandNameSessionWise(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                string[] updatedTable = { "StudentMaster" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                sp.Add(paramName: "@BranchId", dbType: DbType.Int32, paramValue: objStudent.BranchId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@ClassId", dbType: DbType.Int32, paramValue: objStudent.ClassId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@SectionId", dbType: DbType.Int32, paramValue: objStudent.SectionId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetStudentIdandNameSessionWise", dsDataSet, updatedTable, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // Exactly one table is required for mapping; otherwise the list is empty but the
                // procedure's code and message still pass through.
                if (dsDataSet != null && dsDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                    {
                        BO.Student objStudentinfo = new BO.Student();
                        // Only these two columns are required in the result; other properties on
                        // the returned students keep their defaults.
                        objStudentinfo.StudentId = Convert.ToInt32(dr["StudentId"]);
                        objStudentinfo.StudentName = Convert.ToString(dr["StudentName"]);
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Takes the same inputs and does the same mapping as GetStudentIdandNameSessionWise, and
        /// differs only in the procedure it runs. Any filtering to active students happens in
        /// examptc.GetStudentIdandNameSessionWiseActive.
        /// </summary>
        public ResponseStudent GetStudentIdandNameSessionWiseActive(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                string[] updatedTable = { "StudentMaster" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                sp.Add(paramName: "@BranchId", dbType: DbType.Int32, paramValue: objStudent.BranchId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@ClassId", dbType: DbType.Int32, paramValue: objStudent.ClassId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@SectionId", dbType: DbType.Int32, paramValue: objStudent.SectionId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                // Because the C# side is identical to the session-wise lookup, a caller can switch
                // between the two methods without changing how it reads the response.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetStudentIdandNameSessionWiseActive", dsDataSet, updatedTable, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (dsDataSet != null && dsDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                    {
                        BO.Student objStudentinfo = new BO.Student();
                        objStudentinfo.StudentId = Convert.ToInt32(dr["StudentId"]);
                        objStudentinfo.StudentName = Convert.ToString(dr["StudentName"]);
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Sends a student's new ImagePath to the UpdateStudentImage procedure. It returns the
        /// ImagePath values from the procedure's result table together with a row count.
        /// </summary>
        public ResponseStudent UpdateStudentImage(BO.Student objStudent)
        {
            try
            {
                Hashtable objOTPList = new Hashtable();
                String accountingConnection = (string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(accountingConnection, true);
                DataSet dsDataSet = new DataSet();
                string[] updatedTable = { "StudentMaster" };

                SpParameters sp = new SpParameters(dal.RdbmsType.SqlServer);
                // ImagePath is sent as a string input and StudentId as Int32; only these two
                // fields of the argument are read.
                sp.Add(paramName: "@ImagePath", dbType: DbType.String, paramValue: objStudent.ImagePath, direction: ParameterDirection.Input);
                sp.Add(paramName: "@StudentId", dbType: DbType.Int32, paramValue: objStudent.StudentId, direction: ParameterDirection.Input);
                sp.Add(paramName: "@Rcode", dbType: DbType.Int16, paramValue: 0, direction: ParameterDirection.Output);
                sp.Add(paramName: "@Rmessage", dbType: DbType.String, paramValue: "", direction: ParameterDirection.Output);
                // The update runs through ExecuteDataSet rather than a non-query call, so the
                // procedure is expected to return a result set as well as setting its output
                // parameters.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "UpdateStudentImage", dsDataSet, updatedTable, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                ResponseStudent res = new ResponseStudent();
                // The ImagePath list is built only when exactly one table is returned.
                if (dsDataSet != null && dsDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsDataSet.Tables[0].Rows)
                    {
                        BO.Student objStudentinfo = new BO.Student();
                        // Each result row yields a BO.Student with only ImagePath set.
                        objStudentinfo.ImagePath = Convert.ToString(dr["ImagePath"]);
                        objStudentList.Add(objStudentinfo);
                    }
                }
                ResponseStudent response = new ResponseStudent();
                // RecordCount reads Tables[0] outside the single-table guard, so at least one
                // result table is needed; with none, the IndexOutOfRangeException sends the call
                // to the catch with code "0". With two tables, RecordCount counts the first
                // table's rows while the list stays empty.
                response.RecordCount = dsDataSet.Tables[0].Rows.Count;
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objStudentList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseStudent response = new ResponseStudent();
                // The catch here leaves RecordCount unset, so callers should rely on responseCode,
                // not on the count, to detect failure.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        public List<BO.StudentMedicalDetails> objStudentMedicalDetails { get; set; }
        
    }
}
