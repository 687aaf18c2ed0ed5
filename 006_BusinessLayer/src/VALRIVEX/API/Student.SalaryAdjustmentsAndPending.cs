/*
 * Wraps a set of SQL Server stored procedures for exam locks, pending salary months and staff
 * salary records, balance promotion, salary adjustments, payment deletion and payment status
 * behind one ResponseStudent shape. Each method reads the connection string from the "Setting"
 * hashtable in application state, copies fields of a BO.Student into input parameters, adds @Rcode
 * and @Rmessage as outputs, and runs the procedure into a DataSet. Most methods return the first
 * result table as one JSON string inside a one-element list, together with the output code, the
 * message and the row count. GetStudentListforExam maps each row to a Student object instead, and
 * SaveStaffSalaryAdjustmentRecord sends its rows to the database as a table-valued parameter.
 * Calls share no state: each method creates its own CommandExecutor, and an exception anywhere in
 * a method becomes a response with code "0" and the exception message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Web;
using dal;
using BusinessLayer.VALRIVEX.BO;
using System.Data;
using System.Web.Configuration;
using BusinessLayer.CommonClass;
using Newtonsoft.Json;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Runs sp_GetExamLock for one session, branch, class, section and exam, and returns its
        /// first result table as JSON. The lookups below follow the same steps with other
        /// procedures and parameters. BusinessLayer.VALRIVEX.BO.Student is written out in full
        /// because, inside this class, the bare name Student means the API class.
        /// </summary>
        public ResponseStudent GetLockTRSheetRecord(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            // The response is created before the try so the non-empty path can fill it in place.
            // The catch builds a new object instead of reusing whatever was set before the
            // failure.
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                // The connection string is read from the "Setting" hashtable in application state,
                // so this only works during an HTTP request. If HttpContext.Current is null, the
                // "Setting" entry is missing, or its value is not a Hashtable, this line throws
                // and the catch turns the failure into code "0".
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                // This name is given to the first result set in the DataSet. The code below reads
                // that table by index 0, so the name has no effect here.
                string[] NGearUpdateTblName = new string[] { "DMC List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // Input values are copied from the BO.Student fields without checks. A zero or
                // default id reaches the procedure as it is, and the procedure decides what it
                // means.
                spmParam.Add("@Session", DbType.String, objStudent.Session, ParameterDirection.Input);
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spmParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spmParam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spmParam.Add("@ExamId", DbType.Int32, objStudent.ExamId, ParameterDirection.Input);

                // Both outputs are declared with placeholder values that the procedure overwrites.
                // They are read only after ExecuteDataSet returns, because output values are
                // filled in when the command runs.
                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[sp_GetExamLock]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                // Convert.ToString turns the Int16 code into text, so 1 becomes "1". A null value
                // becomes an empty string instead of throwing.
                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as an array of row objects keyed by
                        // column name. For columns Id and Name with one row (5, "A"), the string
                        // is [{"Id":5,"Name":"A"}].
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    // On this path the response carries a one-element list whose single Student
                    // has only dtasstring set. With zero rows that string stays empty and
                    // RecordCount is 0, while the code and message still come from the procedure's
                    // outputs.
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    response.responseCode = Rcode;
                    // RecordCount is the row count of the same table that was serialized, so a
                    // caller can check it before parsing the JSON string.
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // Every exception raised in the try block ends here, whether it comes from the
                // configuration lookup, the database call, or reading Tables[0] when no result set
                // came back. The caller gets code "0", the exception text as the message, and a
                // null responseObject.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Lists pending salary months for one branch by calling a procedure in the Salary schema,
        /// and returns its first table as JSON using the same steps as GetLockTRSheetRecord.
        /// </summary>
        public ResponseStudent GetPendingSalaryMonths (BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // The branch id is the only input, so the result is scoped to the branch and to
                // nothing else the caller passes.
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name is schema-qualified and bracketed, and it must match the
                // database object name character for character.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetPedingSalaryMonth]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                // The code and message come from the procedure, not from this method. The success
                // or failure values are whatever the procedure sets.
                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // The JSON holds every column the procedure selects. Adding or renaming a
                        // column in the procedure changes the keys that callers parse.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    // With an empty table, dtasstring is still empty here, so callers receive a
                    // list holding one Student with an empty string rather than a null list.
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    response.responseCode = Rcode;
                    // A zero here together with an empty dtasstring is how a caller can tell that
                    // no pending month was returned.
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // Failures return code "0" with the exception message. RecordCount keeps its
                // default value because a fresh response is built.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Fetches staff salary rows that are pending for one branch and one month, returning the
        /// first result table as JSON in the same shape as GetPendingSalaryMonths.
        /// </summary>
        public ResponseStudent GetPedingStaffSalaryRecord(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // Branch and month together select the records, so the caller must supply a month
                // id, for example one obtained from GetPendingSalaryMonths.
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spmParam.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);

                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure runs with both inputs plus the two outputs, and its first result
                // set fills table 0 of the DataSet.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetPedingStaffSalaryRecord]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // The whole table is serialized at once. A large month produces one large
                        // string, with no paging at this layer.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    // Only dtasstring is set on the wrapper Student. Every other property keeps
                    // the default from the BO type's initializer.
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    response.responseCode = Rcode;
                    // The count is taken from the same table, so it matches the number of objects
                    // in the JSON array.
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // Any exception, including a timeout from the database, lands here and is reported
                // only through its message text.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Moves balances for a list of staff from one month to another by calling
        /// USP_UpdateBalancePromote. It then returns whatever rows the procedure selects, as JSON,
        /// in the same response shape as the lookups.
        /// </summary>
        public ResponseStudent UpdateBalancePromote(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // PrevMonthId is the month balances are taken from and PromoteMonthId the month
                // they are carried to. Both are sent as given, with no check that they differ.
                spmParam.Add("@PrevMonthId", DbType.Int32, objStudent.PrevMonthId, ParameterDirection.Input);
                spmParam.Add("@PromoteMonthId", DbType.Int32, objStudent.PromoteMonthId, ParameterDirection.Input);
                // The client IP is taken by CommonMethods.GetIPAddress at the time of the call and
                // passed with the change. The parameter name is spelled as the procedure declares
                // it.
                spmParam.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Staff ids travel as one string, not as a table. Splitting and validating the
                // string is left to the procedure.
                spmParam.Add("@StaffIds", DbType.String, objStudent.StaffIds, ParameterDirection.Input);
                // CreatedBy records which user made the change. It comes from the request object,
                // not from the session.
                spmParam.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);

                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Although this call changes data, it goes through ExecuteDataSet, so rows the
                // procedure selects after the update come back in table 0.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[USP_UpdateBalancePromote]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // When the procedure returns rows, the JSON lets the caller show the
                        // outcome of the promotion for each staff member.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    // The procedure's own code and message decide whether the promotion is
                    // reported as done, and this method passes them through unchanged.
                    response.responseCode = Rcode;
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // An exception here does not tell the caller whether the database change was
                // already applied. The message is the only detail returned.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Reads the log of balance promotions for one staff member between two months. It returns
        /// the first table as JSON in the same shape as UpdateBalancePromote.
        /// </summary>
        public ResponseStudent GetBalancePromoteLog(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // The two month ids have the same meaning as in UpdateBalancePromote, so the log
                // can be matched to a specific promotion.
                spmParam.Add("@PrevMonthId", DbType.Int32, objStudent.PrevMonthId, ParameterDirection.Input);
                spmParam.Add("@PromoteMonthId", DbType.Int32, objStudent.PromoteMonthId, ParameterDirection.Input);
                // Unlike UpdateBalancePromote, which takes a string of staff ids, this takes a
                // single staff id as an Int32.
                spmParam.Add("@StaffId", DbType.Int32, objStudent.StaffId, ParameterDirection.Input);

                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetBalancePromoteLog]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // Each log row becomes one object in the JSON array, with the procedure's
                        // column names as keys.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    // RecordCount below equals the number of log entries returned for this staff
                    // member and month pair.
                    response.responseCode = Rcode;
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // Exceptions are reported with code "0" and a null responseObject, as in the other
                // methods.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Reads calculation type master rows for one id by calling a Salary-schema procedure, and
        /// returns them as JSON in the same shape as the other lookups.
        /// </summary>
        public ResponseStudent GetCalculationTypeMaster  (BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // Id is the only input. What a zero id selects is decided by the procedure.
                spmParam.Add("@Id", DbType.Int32, objStudent.Id, ParameterDirection.Input);
               
                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table is named "Salary List" like the other salary calls, but only
                // its position in the DataSet is used.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetCalculationTypeMaster]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // The master rows are returned as a JSON string, so callers must
                        // deserialize them before use.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    // The procedure's output code and message replace any values set earlier on
                    // this response.
                    response.responseCode = Rcode;
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // A failure reports only the exception message, and callers see no partial data.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Loads the students of one class section for an exam. Unlike the JSON methods, it returns
        /// one typed Student object per row.
        /// </summary>
        public ResponseStudent GetStudentListforExam(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable htUpdate = new Hashtable();
                // Each call creates its own CommandExecutor with the configured connection string,
                // as the other methods do.
                CommandExecutor cmdexExamFetch = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExamFetch = new DataSet();
                // The first result set is named "StudentMaster" in the DataSet, but the loop below
                // reads it by index.
                string[] ExamFetchTblName = new string[] { "StudentMaster" };
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // Branch, class, section and exam ids are sent without checks. Session is not
                // passed, unlike in GetLockTRSheetRecord.
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spmParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spmParam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spmParam.Add("@ExamId", DbType.Int32, objStudent.ExamId, ParameterDirection.Input);
                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure is called by its dbo-qualified name, and its first result set
                // fills dsExamFetch.
                cmdexExamFetch.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentListforExam", dsExamFetch, ExamFetchTblName, spmParam);
                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));
                List<BusinessLayer.VALRIVEX.BO.Student> objStudentList = new List<BusinessLayer.VALRIVEX.BO.Student>();
                // Rows are mapped only when the procedure returns exactly one result set. With two
                // or more result sets the list stays empty while RecordCount below still counts
                // table 0.
                if (dsExamFetch != null && dsExamFetch.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsExamFetch.Tables[0].Rows)
                    {
                        // Several properties come from columns with other names: ClassName from
                        // ClassMasterName, Section from SectionName and AdmissionNo from
                        // AdmissionNumber. A DBNull StudentId makes Convert.ToInt32 throw
                        // InvalidCastException, which sends the whole call to the catch. Null text
                        // columns become empty strings through Convert.ToString.
                        objStudentList.Add(new BusinessLayer.VALRIVEX.BO.Student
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
                                AdditionalSubject =Convert.ToString(dr["AdditionalSubject"]),
                                Remarks= Convert.ToString(dr["Remarks"]),
                            }
                        );
                    }
                }
                // RecordCount reads Tables[0] outside the guard above. If no table came back, that
                // read throws and the catch returns code "0".
                ResponseStudent objExamDetails = new ResponseStudent
                {
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentList,
                    RecordCount = dsExamFetch.Tables[0].Rows.Count,
                };

                return objExamDetails;
            }
            catch (Exception ex)
            {
                StackTrace t = new StackTrace();
                // The error response carries the exception message and no student list.
                ResponseStudent response = new ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
                return response;
            }
        }
        /// <summary>
        /// Saves one batch of staff salary adjustments by sending them to SaveSalaryAdjustment as a
        /// table-valued parameter, together with the user, the month and the branch.
        /// </summary>
        public ResponseStudent SaveStaffSalaryAdjustmentRecord(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Save Salary" };

                // Column order and types must match the SQL table type that the procedure declares
                // for @AdjustmentData, because a DataTable sent as a structured parameter is
                // matched by position.
                DataTable dtSurveyAnswers = new DataTable();
                dtSurveyAnswers.Columns.Add("SalaryId",typeof(int));
                dtSurveyAnswers.Columns.Add("StaffId", typeof(int));
                dtSurveyAnswers.Columns.Add("Year", typeof(int)); 
                dtSurveyAnswers.Columns.Add("AdjustmentAmount", typeof(decimal));
                dtSurveyAnswers.Columns.Add("AllowanceID", typeof(int));
                dtSurveyAnswers.Columns.Add("AllowanceType", typeof(string));
                dtSurveyAnswers.Columns.Add("Remarks", typeof(string));

                // One row is added for each item. A null SaveStaffSalaryAdjustmentRecord list
                // throws NullReferenceException, which the catch reports. An empty list sends an
                // empty table.
                foreach (var data in objStudent.SaveStaffSalaryAdjustmentRecord)
                {
                    // Values are passed in the same order as the columns above. A value that
                    // cannot be stored in its column type makes Rows.Add throw, and nothing is
                    // sent to the database.
                    dtSurveyAnswers.Rows.Add(
                        data.SalaryId,
                        data.StaffId,
                        data.Year,
                        data.AdjustmentAmount,
                        data.AllowanceID,
                        data.AllowanceType,
                        data.Remarks);
                }

                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured sends the whole DataTable in one round trip
                // instead of one call per adjustment.
                spmParam.AddSQL("@AdjustmentData", SqlDbType.Structured, dtSurveyAnswers, ParameterDirection.Input);
                // CreatedBy, MonthId and BranchId apply to every row in the batch, so all rows are
                // assumed to belong to the same month and branch.
                spmParam.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                spmParam.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);

                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure runs once for the whole batch, and any rows it selects afterwards
                // fill table 0.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveSalaryAdjustment", dsNGearUpdate, NGearUpdateTblName, spmParam);

                var Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                // All three checks are needed before reading Tables[0]. When the procedure returns
                // no result set, dtasstring stays empty instead of the call failing.
                if (dsNGearUpdate != null && dsNGearUpdate.Tables.Count > 0 && dsNGearUpdate.Tables[0].Rows.Count > 0)
                {
                    dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                }

                List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>
                {
                    new BusinessLayer.VALRIVEX.BO.Student
                    {
                        dtasstring = dtasstring,
                    }
                };

                // The output code and message are passed through as the result of the save.
                response.responseCode = Rcode;
                // RecordCount is read under the same guard, so it is 0 when the procedure
                // returns no table.
                response.RecordCount = (dsNGearUpdate != null && dsNGearUpdate.Tables.Count > 0) ? dsNGearUpdate.Tables[0].Rows.Count : 0;
                response.responseObject = objStudent1;
                response.responseMessage = Rmessage;

                return response;
            }
            catch (Exception ex)
            {
                // A failure reports the exception message. Whether any rows were stored depends on
                // how the procedure handles its own errors.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Reads the salary adjustments for one branch and month, the same BranchId and MonthId
        /// pair that SaveStaffSalaryAdjustmentRecord sends, and returns them as JSON.
        /// </summary>
        public ResponseStudent GetSalaryAdjustment(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // MonthId selects the month whose adjustments are listed. Together with BranchId
                // it fixes the scope.
                spmParam.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);

                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure lives in the dbo schema, unlike the Salary-schema lookups in this
                // class.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetSalaryAdjustment]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // The serialized rows carry whatever adjustment columns the procedure
                        // selects. Their names become the JSON keys.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    // The code, count and list are set together, so callers read them as one
                    // consistent result.
                    response.responseCode = Rcode;
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // Any exception yields code "0" and the exception message.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Deletes one salary payment by id and records who deleted it and why, then returns any
        /// rows the procedure selects as JSON.
        /// </summary>
        public ResponseStudent DeleteSalaryPayment(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // The payment id is sent as is. Whether it exists is checked by the procedure,
                // which reports back through @Rcode and @Rmessage.
                spmParam.Add("@PaymentId", DbType.Int32, objStudent.PaymentId, ParameterDirection.Input);
                spmParam.Add("@DeletedBy", DbType.Int32, objStudent.DeletedBy, ParameterDirection.Input);
                // DeletedRemarks is passed as a string and stored or checked by the procedure.
                spmParam.Add("@DeletedRemarks", DbType.String, objStudent.DeletedRemarks, ParameterDirection.Input);

                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Like UpdateBalancePromote, this call changes data but still goes through
                // ExecuteDataSet to collect any result rows.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[DeleteSalaryPayment]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // A returned table, if any, is passed back as JSON so the caller can show
                        // the state after the delete.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    // The caller should rely on the procedure's code and message to confirm the
                    // delete, not on RecordCount.
                    response.responseCode = Rcode;
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // An exception does not say whether the row was already deleted. Only the message
                // is returned.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        /// <summary>
        /// Lists staff salary payment status for one category, month and branch from a
        /// Salary-schema procedure, returned as JSON like the other lookups.
        /// </summary>
        public ResponseStudent GetStaffSalaryPaymentStatusdeactivate(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            ResponseStudent response = new ResponseStudent();
            try
            {
                string dtasstring = string.Empty;
                Hashtable htUpdate = new Hashtable();
                CommandExecutor ceNGearUpdate = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsNGearUpdate = new DataSet();
                string[] NGearUpdateTblName = new string[] { "Salary List" };
                DataTable dtNGearUpdate = new DataTable();
                SpParameters spmParam = new SpParameters(RdbmsType.SqlServer);
                // CategoryId is sent alongside month and branch. All three narrow the same query.
                spmParam.Add("@CategoryId", DbType.Int32, objStudent.CategoryId, ParameterDirection.Input);
                spmParam.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                spmParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spmParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spmParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure fills table 0 of the DataSet, which is the only table this method
                // reads.
                ceNGearUpdate.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[GetStaffSalaryPaymentStatusdeactivate]", dsNGearUpdate, NGearUpdateTblName, spmParam);

                string Rcode = Convert.ToString(spmParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spmParam.GetOutputParamValue("@Rmessage"));

                if (dsNGearUpdate != null)
                {
                    if (dsNGearUpdate.Tables[0].Rows.Count > 0)
                    {
                        // The status rows are serialized whole, with the procedure's column names
                        // as keys.
                        dtasstring = JsonConvert.SerializeObject(dsNGearUpdate.Tables[0]);
                    }
                    else
                    {
                        response = new ResponseStudent();
                        response.responseCode = "0";
                        response.responseMessage = "No record exist";
                        response.responseObject = null;
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> objStudent1 = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    objStudent1.Add(
                     new BusinessLayer.VALRIVEX.BO.Student
                     {
                         dtasstring = dtasstring,
                     });
                    // Code and message come from the procedure's outputs, and RecordCount matches
                    // the rows in the JSON.
                    response.responseCode = Rcode;
                    response.RecordCount = dsNGearUpdate.Tables[0].Rows.Count;
                    response.responseObject = objStudent1;
                    response.responseMessage = Rmessage;

                }
                return response;
            }
            catch (Exception ex)
            {
                // Failures return code "0", the exception message and a null responseObject.
                response = new ResponseStudent();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
    }
}
