/*
 * Runs SQL Server stored procedures for student lookups, strength and salary reports, and
 * re-appear exam assignments, and wraps each outcome in a ResponseStudent. Every method takes the
 * same path: it reads the connection string from the application's "Setting" table, builds an
 * SpParameters list of inputs plus the @Rcode and @Rmessage outputs, and executes through a new
 * CommandExecutor. It then copies those two outputs into the response. Read methods either
 * serialize whole result tables to JSON strings on one Student object or map each row to its own
 * Student, while the two write methods return only the code and message. Exceptions raised inside
 * each try block come back as code "0" with the exception text, and no method reads anything
 * another one sets, so they can be called in any order.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;
using System.Web;
using static System.Net.Mime.MediaTypeNames;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        #region List
        /// <summary>
        /// This list of staff salary attendance records is declared on this class but is not read
        /// by any method shown in this file.
        /// </summary>
        public List<BusinessLayer.VALRIVEX.BO.StaffSalaryAttendances> StaffSalaryAttendances { get; set; }
        #endregion | List

        #region SeachStudentAdmWiseForLables
        /// <summary>
        /// Looks up students by admission number within a branch and returns the procedure's single
        /// result table as one JSON string. For example, if the procedure returns one table of two
        /// rows, responseObject holds one Student whose dtasstring is a two-element JSON array. If
        /// it returns no table or two tables, responseObject is an empty list, but responseCode and
        /// responseMessage still carry the procedure's outputs.
        /// </summary>
        public ResponseStudent SeachStudentAdmWiseForLables(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string StudentDetails = string.Empty;
            try
            {
                // Every method here reads the connection string from the "Setting" Hashtable in
                // application state. If that entry is missing, indexing the null table throws a
                // NullReferenceException, which the catch block returns as code "0".
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                // A new executor is built from the connection string on every call, so nothing
                // from an earlier request is reused here.
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                // tableName is handed to ExecuteDataSet together with the data set. It has one
                // entry, matching the single table this method reads.
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                // AdmissionNo is bound as DbType.String, so the value goes to the procedure as
                // text exactly as the caller set it, including any letters or leading zeros.
                spars.Add("@AdmNo", DbType.String, objStudent.AdmissionNo, ParameterDirection.Input);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // @Rcode and @Rmessage are outputs set by the procedure; their values are read
                // only after execution and passed back unchanged as responseCode and
                // responseMessage.
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure fills dsStudent and sets the two output parameters in the same
                // call. That is why the outputs are read only after this line and never before.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SeachStudentAdmWiseForLables", dsStudent, tableName, spars);
                // Convert.ToString returns an empty string for both null and DBNull, so if the
                // procedure leaves @Rcode unset, responseCode becomes "" rather than null.
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Results are taken only when exactly one table comes back; otherwise
                // objStudentList stays empty and the procedure's code and message are still
                // returned.
                if (dsStudent != null)
                {
                    if (dsStudent.Tables.Count == 1)
                    {
                        // Newtonsoft serializes a DataTable as a JSON array with one object per
                        // row, keyed by column name. For example, two rows with columns A and B
                        // become [{"A":..,"B":..},{"A":..,"B":..}].
                        StudentDetails = JsonConvert.SerializeObject(dsStudent.Tables[0]);
                        // The whole table is sent as one JSON string in dtasstring rather than as
                        // typed objects, so callers must deserialize it themselves.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student() { dtasstring = StudentDetails });
                    }
                }
                // The response is built even when no rows came back, so an empty objStudentList
                // does not by itself signal an error. Callers have to look at responseCode for
                // that.
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                rs.responseObject = objStudentList;
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                ResponseStudent rs = new ResponseStudent();
                // Every failure path reports responseCode "0" with the exception message and a
                // null responseObject, so callers can spot an exception by code "0".
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | SeachStudentAdmWiseForLables

        /// <summary>
        /// Fetches student details together with their document data for a branch, class and
        /// section. It passes an action string, an optional student id and an image flag to
        /// dbo.StudentDocumentDetails. The three result sets are mapped by position: Tables[0] goes
        /// to StudentDetailLists, Tables[1] to StudentDocumentLists and Tables[2] to
        /// StudentDocumentHeadLists, each as a JSON string on one Student.
        /// </summary>
        public ResponseStudent StudentDocumentDetails(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // rs starts as null and is only set inside the dsStudent != null branch, so a null
            // DataSet makes this method return null rather than a response object.
            ResponseStudent rs = null;
            try
            {
                string StudentDetails = string.Empty;
                // This local has the same name as the method, so inside the method body the name
                // refers to the string and not to the method.
                string StudentDocumentDetails = string.Empty;
                string StudentDocumentHeadDetails = string.Empty;
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "CommonMasterValue", "StudentMaster", "StudentDocument" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                // Action is passed exactly as the caller set it, with no default. This differs
                // from StudentId and WithImageornot below, which go through GetIntOrDefault.
                spars.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spars.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                // StudentId and WithImageornot go through GetIntOrDefault with 0, so a missing
                // value reaches the procedure as 0 rather than failing here.
                spars.Add("@StudentId", DbType.Int32, GetIntOrDefault(objStudent.StudentId, 0), ParameterDirection.Input);
                spars.Add("@WithImageornot", DbType.Int32, GetIntOrDefault(objStudent.WithImageornot,0), ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The tableName array names three tables, but the code below reads the results
                // only by index 0, 1 and 2. The order of the result sets returned by the procedure
                // is therefore what decides which list each one lands in.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.StudentDocumentDetails", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                if (dsStudent != null)
                {
                    // When no result set comes back, all three strings stay empty and a response
                    // is still built, so callers see the procedure's code and message with empty
                    // lists.
                    if (dsStudent.Tables.Count>0)
                    {
                        StudentDetails = JsonConvert.SerializeObject(dsStudent.Tables[0]);
                        // Tables.Count > 0 is the only guard, yet three tables are read here; if
                        // the procedure returns one or two result sets, Tables[1] or Tables[2]
                        // throws and the catch block turns it into code "0" with the exception
                        // text.
                        StudentDocumentDetails = JsonConvert.SerializeObject(dsStudent.Tables[1]);
                        StudentDocumentHeadDetails = JsonConvert.SerializeObject(dsStudent.Tables[2]);
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    // A single Student carries all three JSON strings. When no table came back,
                    // all three properties hold empty strings rather than null.
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student() { StudentDetailLists = StudentDetails, StudentDocumentLists = StudentDocumentDetails, StudentDocumentHeadLists = StudentDocumentHeadDetails });
                    rs = new ResponseStudent();
                    rs.responseCode = pRcode;
                    rs.responseMessage = pRmessage;
                    rs.responseObject = objStudentList;
                }
                // On the success path, rs already holds the procedure's code and message here; the
                // catch block builds its own response instead.
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                // The catch reuses the rs variable declared before the try and replaces whatever
                // it held with a fresh code "0" response.
                rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }

        #region GetEwsStudentList
        /// <summary>
        /// Returns the branch's result from SP_GETStudentStrenthEWS as one JSON string in
        /// dtasstring. BranchId is the only input. responseObject always holds exactly one Student
        /// on success, even when that string is empty.
        /// </summary>
        public ResponseStudent GetEwsStudentList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                string StudentDetails = string.Empty;
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name has no schema prefix, so SQL Server resolves it through the
                // caller's default schema and then dbo. Most other calls in this file name the
                // schema explicitly.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentStrenthEWS", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                // This line assigns a new empty list to the objStudentList member of the class,
                // not to a local. The response below is built from the separate local lstStudent.
                objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (dsStudent != null)
                {
                    // Unlike the label search, a Student entry with dtasstring is always added,
                    // holding an empty string when the result set count is not exactly one.
                    if (dsStudent.Tables.Count == 1)
                    {
                        StudentDetails = JsonConvert.SerializeObject(dsStudent.Tables[0]);
                    }
                }
                List<BusinessLayer.VALRIVEX.BO.Student> lstStudent = new List<BusinessLayer.VALRIVEX.BO.Student>();
                lstStudent.Add(new BusinessLayer.VALRIVEX.BO.Student() { dtasstring = StudentDetails });
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                rs.responseObject = lstStudent;
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | GetEwsStudentList

        #region StaffSalaryInsDetails
        /// <summary>
        /// Fetches staff salary details for a branch from Salary.StaffSalaryDetails. It returns
        /// them as one JSON string plus a RecordCount taken from the first table. For example, with
        /// one table of 12 rows, dtasstring is a 12-element JSON array and RecordCount is 12.
        /// </summary>
        public ResponseStudent StaffSalaryInsDetails(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string StudentDetails = string.Empty;
            // rs stays null unless dsStudent is non-null, so a null DataSet returns null to the
            // caller. This path does not set responseMessage, so only the code and the count are
            // returned.
            ResponseStudent rs = null;
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure lives in the Salary schema, unlike the dbo procedures used by the
                // student lookups in this class.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Salary.StaffSalaryDetails", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                // This line assigns a new empty list to the class member objStudentList; the list
                // returned to the caller is created further down.
                objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (dsStudent != null)
                {
                    if (dsStudent.Tables.Count == 1)
                    {
                        StudentDetails = JsonConvert.SerializeObject(dsStudent.Tables[0]);
                    }
                    // This local list shadows the objStudentList field filled on the line above,
                    // so the field stays an empty list and only this local list is returned.
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student() { dtasstring = StudentDetails });
                    // A new response is created only inside the dsStudent != null branch, which is
                    // why rs can still be null when the method reaches its return.
                    rs = new ResponseStudent();
                    rs.responseCode = pRcode;
                    // RecordCount reads Tables[0] even when Tables.Count is not 1; with no tables
                    // this throws and the catch returns code "0". With several tables, dtasstring
                    // stays empty while RecordCount still counts the first table.
                    rs.RecordCount = dsStudent.Tables[0].Rows.Count;
                    rs.responseObject = objStudentList;
                }
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | StaffSalaryInsDetails

        #region GetClassSectionWiseSubjectForToolAssignment
        /// <summary>
        /// Returns the subjects assigned to one class and section in a branch, with one Student per
        /// row carrying ClassSubjectId, SubjectId and SubjectName. The list keeps the row order the
        /// procedure returns.
        /// </summary>
        public ResponseStudent GetClassSectionWiseSubjectForToolAssignment(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spars.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called in the ReportCard schema with branch, class and section.
                // It takes no exam or session filter.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetClassSectionWiseSubjectForToolAssignment", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Both the null check and the single-table check must pass before rows are mapped;
                // in any other case an empty list goes back with the procedure's code.
                if (dsStudent != null && dsStudent.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudent.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws on DBNull, so a NULL ClassSubjectId or SubjectId
                        // in any row sends the whole call to the catch block. The rows mapped
                        // before it are lost and the caller gets responseObject null. A NULL
                        // SubjectName only becomes an empty string. A column name the procedure
                        // does not return also throws.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                        {
                            ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]),
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"])
                        });
                    }
                }
                // Success and empty results share this one response shape. An empty list with the
                // procedure's code means nothing matched or the result set count was not one.
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                rs.responseObject = objStudentList;
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | GetClassSectionWiseSubjectForToolAssignment

        #region GETStudentStrenthReportCategorywise
        /// <summary>
        /// Fetches a category-wise strength report for a session, school and branch. It returns the
        /// single result table as one JSON string in dtasstring along with RecordCount. For
        /// example, a table of 5 category rows gives RecordCount 5 and a 5-element JSON array.
        /// </summary>
        public ResponseStudent GETStudentStrenthReportCategorywise(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string StudentDetails = string.Empty;
            ResponseStudent rs = null;
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                // Session is bound as a string and passed as given, while SchoolId and BranchId
                // are bound as Int32.
                spars.Add("@Session", DbType.String, objStudent.Session, ParameterDirection.Input);
                spars.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SP_GETStudentStrenthReportCategorywise", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                // This line assigns a new empty list to the class member objStudentList; the
                // response uses the local list created inside the if block.
                objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (dsStudent != null)
                {
                    if (dsStudent.Tables.Count == 1)
                    {
                        StudentDetails = JsonConvert.SerializeObject(dsStudent.Tables[0]);
                    }
                    // The local list hides the objStudentList field, so the field is left as the
                    // empty list created above.
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student() { dtasstring = StudentDetails });
                    rs = new ResponseStudent();
                    rs.responseCode = pRcode;
                    // Like the salary query, RecordCount indexes Tables[0] outside the Count == 1
                    // check, so a missing result set ends in the catch block. responseMessage is
                    // not set on success.
                    rs.RecordCount = dsStudent.Tables[0].Rows.Count;
                    rs.responseObject = objStudentList;
                }
                // rs is still null here only when dsStudent was null; every other path either sets
                // it or has already gone to the catch block.
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | GETStudentStrenthReportCategorywise

        #region GetNew_ADM_ENR_SRN_BranchWiseINS
        /// <summary>
        /// Returns the admission, SRN and enrollment numbers for a branch and class, one Student
        /// per row. Each of the three values arrives as a string, with database NULLs replaced by
        /// "0".
        /// </summary>
        public ResponseStudent GetNew_ADM_ENR_SRN_BranchWiseINS(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is unqualified and is resolved through the caller's default
                // schema, the same as in the EWS strength query.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetNew_ADM_ENR_SRN_BranchWiseINS", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Results are read only when exactly one table comes back; otherwise the response
                // carries the procedure's code and message with an empty list.
                if (dsStudent != null && dsStudent.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudent.Tables[0].Rows)
                    {
                        // Each column is checked for DBNull on its own. For example, a row with
                        // AdmissionNo 'A12', SRNNo NULL and EnrollmentNo 'E7' yields "A12", "0"
                        // and "E7". Non-null values, numeric ones included, pass through
                        // Convert.ToString.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                        {
                            AdmissionNo = dr["AdmissionNo"] == null || dr["AdmissionNo"] == DBNull.Value ? "0" : Convert.ToString(dr["AdmissionNo"]),
                            SRNNo = dr["SRNNo"] == null || dr["SRNNo"] == DBNull.Value ? "0" : Convert.ToString(dr["SRNNo"]),
                            EnrollmentNo = dr["EnrollmentNo"] == null || dr["EnrollmentNo"] == DBNull.Value ? "0" : Convert.ToString(dr["EnrollmentNo"])
                        });
                    }
                }
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                rs.responseObject = objStudentList;
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | GetNew_ADM_ENR_SRN_BranchWiseINS

        #region GetReStudentsAndSubjects
        /// <summary>
        /// Loads the data needed to assign re-appear subjects for a branch, class, section and
        /// exam: the students, the subjects and the existing assignments. All three come back as
        /// JSON strings on one Student, so the caller receives them together in a single response.
        /// </summary>
        public ResponseStudent GetReStudentsAndSubjects(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            string StudentDetails = string.Empty;
            string SubjectDetails = string.Empty;
            string AssignReStudentDetails = string.Empty;
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                // The three names follow the same order as the tables read below: students first,
                // subjects second, assigned rows third.
                string[] tableName = { "StudentMaster", "Subject", "Assigned" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spars.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spars.Add("@ExamId", DbType.Int32, objStudent.ExamId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure runs with all four filters, and its three result sets are read
                // only if the call returns without throwing.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetReStudentsAndSubjectsINS", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (dsStudent != null)
                {
                    // These three reads assume the procedure always returns at least three result
                    // sets in the order Students, Subject, Assigned; with fewer, indexing throws
                    // and the caller gets code "0" with the exception text.
                    StudentDetails = JsonConvert.SerializeObject(dsStudent.Tables[0]);
                    SubjectDetails = JsonConvert.SerializeObject(dsStudent.Tables[1]);
                    AssignReStudentDetails = JsonConvert.SerializeObject(dsStudent.Tables[2]);
                    // All three tables go back in one Student object: dtasstring holds the
                    // students, dtasstring1 the subjects and dtasstring3 the assigned rows.
                    // Consumers read them by these property names.
                    objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student() { dtasstring = StudentDetails, dtasstring1 = SubjectDetails, dtasstring3 = AssignReStudentDetails });
                }
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                rs.responseObject = objStudentList;
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | GetReStudentsAndSubjects

        #region AssignReSubjectToStudent
        /// <summary>
        /// Saves re-appear subject assignments. Each entry of StudentAssignedSubjectList becomes
        /// one row of a table, and the whole table is sent to StudentReSubjectAssignment in a
        /// single call. The caller gets back only the procedure's code and message, with no rows.
        /// </summary>
        public ResponseStudent AssignReSubjectToStudent(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent rs = null;
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dstmp = new DataSet();
                string[] tableName = { "Question" };

                // The column order here must match the table-valued parameter type expected by
                // StudentReSubjectAssignment, because rows are added by position, not by name.
                DataTable dt = new DataTable();
                dt.Columns.Add("IndexNo");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("ReExamId");
                dt.Columns.Add("InsertUserId");

                // IndexNo numbers the rows from 1 in list order. If StudentAssignedSubjectList is
                // null, the foreach throws and the caller gets code "0" with the exception text.
                int index = 1;
                // An empty list leaves dt with its nine columns and no rows, and the procedure is
                // still called with that empty table.
                foreach (BusinessLayer.VALRIVEX.BO.StudentSubjectList StaffSalary in objStudent.StudentAssignedSubjectList)
                {
                    // Values are added untyped, so each column takes the object as given.
                    // Duplicate student-subject pairs are passed through unchanged and left to the
                    // procedure.
                    dt.Rows.Add(index, StaffSalary.StudentId, StaffSalary.SubjectId, StaffSalary.BranchId, StaffSalary.ClassId, StaffSalary.SectionId, StaffSalary.ExamId, StaffSalary.ReExamId, StaffSalary.InsertUserId);
                    // index goes up once per entry. For example, a list of three entries produces
                    // rows with IndexNo 1, 2 and 3, in list order.
                    index++;
                }
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);

                // The table goes through AddSQL as SqlDbType.Structured, since a table-valued
                // parameter needs the SQL Server specific type that the DbType overload cannot
                // express.
                spars.AddSQL("@lstStudentSubjectList", SqlDbType.Structured, dt, ParameterDirection.Input);
                // Only these two outputs are registered, so the procedure's code and message are
                // all this method can report back.
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery returns no result set, so the only outcome is the @Rcode and
                // @Rmessage output values. On success responseObject is left unset.
                _cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "StudentReSubjectAssignment", spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                // The response is created only after ExecuteDBQuery returns. If the call throws,
                // the code and message come from the catch block and not from the procedure.
                rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;               
            }
            catch (Exception ex)
            {
                rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
            // Only the success path reaches this return; the catch block returns its own response
            // earlier.
            return rs;
        }
        #endregion | AssignReSubjectToStudent

        #region AssignReAppearMarks
        public ResponseStudent AssignReAppearMarks(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent rs = null;
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dstmp = new DataSet();
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spars.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                spars.Add("@ExamId", DbType.Int32, objStudent.ExamId, ParameterDirection.Input);
                spars.Add("@ReExamId", DbType.Int32, objStudent.ReExamId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This call sends only identifiers and the creator's id; the marks themselves are
                // handled by SaveMarksForReAppear, and the result comes back only through the
                // output code and message.
                _cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveMarksForReAppear", spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                // This call produces no rows, so responseObject is null.
                rs.responseObject = null;                
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
            // The method returns from this line only on success; if it failed, the catch block has
            // already returned.
            return rs;
        }
        #endregion | AssignReAppearMarks

        #region GetStudentListUNI
        /// <summary>
        /// Returns the students of a branch, class and section for an exam, one Student per row
        /// with twelve mapped fields, plus RecordCount. Three of the column names differ from their
        /// properties: ClassMasterName goes to ClassName, SectionName to Section, and
        /// AdmissionNumber to AdmissionNo.
        /// </summary>
        public ResponseStudent GetStudentListUNI(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spars.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spars.Add("@ExamId", DbType.Int32, objStudent.ExamId, ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called with branch, class, section and exam. Its single result
                // set becomes the list, and the row count becomes RecordCount.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentListUNI", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (dsStudent != null && dsStudent.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudent.Tables[0].Rows)
                    {
                        // Only StudentId goes through Convert.ToInt32, which throws on DBNull. A
                        // NULL StudentId in any row therefore turns the whole call into a code "0"
                        // response. NULLs in the other eleven columns become empty strings.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            CompulsorySubject = Convert.ToString(dr["CompulsorySubject"]),
                            OptionalSubject = Convert.ToString(dr["OptionalSubject"]),
                            AdditionalSubject = Convert.ToString(dr["AdditionalSubject"]),
                            Remarks = Convert.ToString(dr["Remarks"])
                        });
                    }
                }
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                rs.responseObject = objStudentList;
                // RecordCount is read after the Count == 1 guard has closed, so if no table comes
                // back this line throws and the response turns into code "0". With exactly one
                // table it equals the number of rows mapped into objStudentList.
                rs.RecordCount = dsStudent.Tables[0].Rows.Count;
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | GetStudentListUNI

        #region GetAllStudentsIdandName2
        /// <summary>
        /// Returns the id, name and class details of students in a branch and class, one Student
        /// per row with seven fields. Section, the active flag and the action string can be left
        /// unset by the caller.
        /// </summary>
        public ResponseStudent GetAllStudentsIdandName2(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htblSetting = HttpContext.Current.Application["Setting"] as System.Collections.Hashtable;
                String _connectionString = Convert.ToString(htblSetting["ConnectionString"]);
                CommandExecutor _cmdExecutor = new CommandExecutor(_connectionString, true);
                DataSet dsStudent = new DataSet();
                string[] tableName = { "StudentMaster" };
                SpParameters spars = new SpParameters(RdbmsType.SqlServer);
                spars.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spars.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                // SectionId and IsActive fall back to 0 when unset, so the procedure gets 0 rather
                // than a null.
                spars.Add("@SectionId", DbType.Int32, GetIntOrDefault(objStudent.SectionId, 0), ParameterDirection.Input);
                spars.Add("@IsActive", DbType.Int32, GetIntOrDefault(objStudent.IsActive, 0), ParameterDirection.Input);
                // StudentDocumentDetails passes Action as given, but here Action first goes
                // through GetStringOrDbNull before it is bound as a string.
                spars.Add("@Action", DbType.String, GetStringOrDbNull(objStudent.Action), ParameterDirection.Input);
                spars.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spars.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is in the examptc schema and is expected to return exactly one
                // result set; any other count yields an empty list.
                _cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetAllStudentsIdandName2", dsStudent, tableName, spars);
                string pRcode = Convert.ToString(spars.GetOutputParamValue("@Rcode"));
                string pRmessage = Convert.ToString(spars.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                if (dsStudent != null && dsStudent.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsStudent.Tables[0].Rows)
                    {
                        // StudentId uses Convert.ToInt32, so a NULL there ends the call in the
                        // catch block. The string fields turn NULL into "". ClassName is read from
                        // a column named ClassName here, while GetStudentListUNI reads it from
                        // ClassMasterName.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student()
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            Section = Convert.ToString(dr["SectionName"])
                           
                        });
                    }
                }
                // This response sets no RecordCount, unlike GetStudentListUNI, so callers count
                // the returned list instead.
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = pRcode;
                rs.responseMessage = pRmessage;
                rs.responseObject = objStudentList;
                return rs;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace st = new System.Diagnostics.StackTrace();
                ResponseStudent rs = new ResponseStudent();
                rs.responseCode = Convert.ToString(0);
                rs.responseMessage = ex.Message;
                rs.responseObject = null;
                return rs;
            }
        }
        #endregion | GetAllStudentsIdandName2
    }
}
