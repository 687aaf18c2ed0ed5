/*
 * Each method runs one SQL Server stored procedure through the dal command executor for student
 * lists, staff salary figures or a staff salary increment save, and wraps the outcome in a
 * ResponseStudent. Every method reads the connection string from the application-wide "Setting"
 * hashtable and builds an SpParameters list that ends with the @Rcode and @Rmessage output
 * parameters. It then runs the procedure and copies those two outputs into responseCode and
 * responseMessage. A result comes back in one of three shapes: no object (the salary save), a
 * single Student whose dtasstring holds the first result table as JSON, or a list of Student
 * objects filled column by column. Any exception is turned into a response with code "0", the
 * exception message and a null responseObject; this covers a missing HTTP context, a badly
 * formatted date string and a NULL column that a conversion cannot handle. The methods keep no
 * state between calls, so they can be called in any order.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;
using Newtonsoft.Json;
using System.Net.Http;
using Newtonsoft.Json.Linq;
using System.Net.Http.Headers;
using BusinessLayer.VALRIVEX.BO;
using System.Numerics;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {

        public BusinessLayer.VALRIVEX.BO.ResponseStudent SaveStaffSalaryIncrement(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {

            BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = null;
            try
            {
                Hashtable hashSetting = new Hashtable();
                // The settings hashtable lives at application level, so this line needs
                // HttpContext.Current. Outside a request, or when the "Setting" or
                // "ConnectionString" entry is absent, the dereference throws and the catch block
                // reports code "0". Every method in this class depends on the same lookup.
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                // The executor is created per call from the configured connection string, and
                // nothing about it is kept on the instance.
                dal.CommandExecutor ceExecutor = new dal.CommandExecutor(hashSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] StudentmasterMember;
                StudentmasterMember = new string[] { "Staff Salary" };

                DataTable dt = new DataTable();

                // The columns are added without a type, so ADO.NET makes each one a string column
                // and converts the values to text as rows are added. The columns carry the staff
                // id, basic salary, increment and remarks, in that order.
                dt.Columns.Add("StaffId");
                dt.Columns.Add("BasicSalary");
                dt.Columns.Add("IncrementSalary");                
                dt.Columns.Add("Remarks");

                //loop for details
                foreach (var item in objStudent.StaffSalaryIncrement)
                {
                    // Rows.Add fills the columns by position, so the argument order must match the
                    // column order above. A null StaffSalaryIncrement list throws at the foreach
                    // and comes back as code "0". An empty list sends an empty table, and the
                    // procedure still runs.
                    dt.Rows.Add(item.StaffId, item.BasicSalary, item.IncrementSalary, item.Remarks);
                }
                dal.SpParameters spParam = new dal.SpParameters(RdbmsType.SqlServer);
                // The whole DataTable goes as a single Structured (table-valued) parameter, so all
                // increments in the request are sent to the procedure in one call rather than one
                // call per staff member.
                spParam.AddSQL("@StaffSalaryIncrement", SqlDbType.Structured, dt, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);             
                spParam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input); 
                spParam.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input); 
                // @Rcode and @Rmessage are declared as outputs with placeholder values; their real
                // values are read only after the procedure has run.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "Fee.SaveIncrementSalary", spParam);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is never null on the success path. A procedure that writes 1 to
                // @Rcode gives the string "1".
                string strRcode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string strRmessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
           
                // On success the code is whatever the procedure wrote to @Rcode, so callers must
                // check it. Only the catch block sets "0" itself.
                objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                objResponse.responseCode = strRcode;
                objResponse.responseMessage = strRmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Every failure, from the settings lookup to execution, collapses to code "0" with
                // the exception text as the message. Callers can tell a database error from a
                // missing setting only by reading that message.
                objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs [Fee].[StudentNotAssignTransportReport] for one branch and returns the first result
        /// table as a JSON string instead of typed objects. Any column the procedure returns
        /// therefore reaches the caller without changes here.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent StudentNotAssignTransportReport(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {

            BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = null;
            string AssignTransport = string.Empty;
            try
            {
                Hashtable hashSetting = new Hashtable();
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ceExecutor = new dal.CommandExecutor(hashSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] StudentmasterMember;
                StudentmasterMember = new string[] { "StudentMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds and names the first returned table "StudentMaster" from
                // the table-name array. Only @BranchId is sent as input.
                ceExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[StudentNotAssignTransportReport]", ds, StudentmasterMember, spParam);

                string strRcode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string strRmessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // JSON is produced only when exactly one table comes back. With zero tables,
                    // or two or more, AssignTransport stays empty and the caller gets an empty
                    // dtasstring.
                    if (ds.Tables.Count == 1)
                    {
                        // Json.NET writes a DataTable as an array of row objects keyed by column
                        // name, in the form [{"ColumnName":value}]. A table with no rows becomes
                        // [].
                        AssignTransport = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    List<BusinessLayer.VALRIVEX.BO.Student> gdetails = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    // The JSON is wrapped in a one-element list of Student so that this report
                    // uses the same responseObject shape as the list methods. Only dtasstring is
                    // set on that element.
                    gdetails.Add(new BusinessLayer.VALRIVEX.BO.Student { dtasstring = AssignTransport });

                    objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                    objResponse.responseCode = strRcode;
                    objResponse.responseMessage = strRmessage;
                    objResponse.responseObject = gdetails;
                }
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }

        /// <summary>
        /// Fetches four salary counters for a branch from [dbo].[SalaryDeshboard] and maps every
        /// row of the single result table into a Student that holds only those counters.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent SalaryDeshboardCount(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {

            BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = null;
            string strAction = string.Empty;
            try
            {

                Hashtable hashSetting = new Hashtable();
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ceExecutor = new dal.CommandExecutor(hashSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] StudentmasterMember;
                StudentmasterMember = new string[] { "SalaryCount" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table is named "SalaryCount" through the table-name array. The
                // executor fills ds before the output parameters are read.
                ceExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SalaryDeshboard]", ds, StudentmasterMember, spParam);
                string strRcode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string strRmessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // Each row becomes one Student. An empty table, or a result with other
                        // than exactly one table, leaves the list empty, while the procedure's
                        // code and message are still returned.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 rounds fractional values to the nearest even
                            // integer, so 2.5 becomes 2 and 3.5 becomes 4. A DBNull in any of the
                            // four columns, or a value beyond Int32 range, throws, and the whole
                            // call then returns code "0" with no counts.
                            objStudentList.Add(new BO.Student
                            {
                                TodaySalaryDistributed = Convert.ToInt32(dr["TodaySalaryDistributed"]),
                                TotalSalaryTillDate = Convert.ToInt32(dr["TotalSalaryTillDate"]),
                                StaffSalaryTaken = Convert.ToInt32(dr["StaffSalaryTaken"]),
                                StaffSalaryNotTaken = Convert.ToInt32(dr["StaffSalaryNotTaken"]),
                            });
                        }
                    }
                    // The response is built whether or not rows were found, so an empty list with
                    // the procedure's code and message is a valid result.
                    objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                    objResponse.responseCode = strRcode;
                    objResponse.responseMessage = strRmessage;
                    objResponse.responseObject = objStudentList;
                }
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }

        public BusinessLayer.VALRIVEX.BO.ResponseStudent SalaryDeshboardCountList(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {

            BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = null;
            string jSonsrt = string.Empty;
            try
            {

                Hashtable hashSetting = new Hashtable();
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ceExecutor = new dal.CommandExecutor(hashSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] StudentmasterMember;
                StudentmasterMember = new string[] { "SalaryCountList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // Action is sent as a string exactly as the caller set it. A null Action is handed
                // to SpParameters unchanged, with no substitution here.
                spParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                ceExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SalaryDeshboardList]", ds, StudentmasterMember, spParam);
                string strRcode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string strRmessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // This follows the same rule as the transport report: exactly one table
                        // gives a JSON array, and any other table count leaves jSonsrt empty.
                        jSonsrt = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    List<BusinessLayer.VALRIVEX.BO.Student> gdetails = new List<BusinessLayer.VALRIVEX.BO.Student>();
                    // As in the transport report, one Student carries the JSON in dtasstring, so
                    // the response shape matches the other JSON-returning methods.
                    gdetails.Add(new BusinessLayer.VALRIVEX.BO.Student { dtasstring = jSonsrt });
                    objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                    objResponse.responseCode = strRcode;
                    objResponse.responseMessage = strRmessage;
                    objResponse.responseObject = gdetails;
                }
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }

            /// <summary>
            /// Looks up a student's status by school and admission number through
            /// dbo.GetStudentStatusGalbelia and returns the result table as JSON in dtasstring.
            /// </summary>
            public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentStatusGalbelia(BusinessLayer.VALRIVEX.BO.Student objStudent)
            {

                BusinessLayer.VALRIVEX.BO.ResponseStudent objResponse = null;
                string studentstatus = string.Empty;
                try
                {
                    Hashtable hashSetting = new Hashtable();
                    hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                    dal.CommandExecutor ceExecutor = new dal.CommandExecutor(hashSetting["ConnectionString"].ToString(), true);
                    DataSet ds = new DataSet();
                    string[] StudentmasterMember;
                    StudentmasterMember = new string[] { "StudentMaster" };
                    SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                    // The school id here comes from cmvSchoolid, not from SchoolId as in the other
                    // methods, so callers must fill that property for this lookup.
                    spParam.Add("@SchoolId", DbType.Int32, objStudent.cmvSchoolid, ParameterDirection.Input);
                    spParam.Add("@AdmissionNumber", DbType.String, objStudent.AdmissionNumber, ParameterDirection.Input);
                    spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    ceExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentStatusGalbelia", ds, StudentmasterMember, spParam);
                    string strRcode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                    string strRmessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                    if (ds != null)
                    {
                        if (ds.Tables.Count == 1)
                        {
                            studentstatus = JsonConvert.SerializeObject(ds.Tables[0]);
                        }
                        List<BusinessLayer.VALRIVEX.BO.Student> gdetails = new List<BusinessLayer.VALRIVEX.BO.Student>();
                        // An empty result table serializes to [], and that case is replaced with
                        // an empty string. No rows, no table and several tables therefore all
                        // reach the caller as the same empty dtasstring, and a non-empty value
                        // always holds at least one row.
                        gdetails.Add(new BusinessLayer.VALRIVEX.BO.Student { dtasstring = (studentstatus == "[]") ? "" : studentstatus });
                        objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                        objResponse.responseCode = strRcode;
                        objResponse.responseMessage = strRmessage;
                        objResponse.responseObject = gdetails;
                    }
                    return objResponse;                  
                }
                catch (Exception ex)
                {
                    StackTrace st = new StackTrace();
                    objResponse = new BusinessLayer.VALRIVEX.BO.ResponseStudent();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = ex.Message;
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }

        /// <summary>
        /// Calls SP_GETDelStudentListWithDeactiveDate with an action, a deactivation status and
        /// remarks, the user, the student id and an optional deactivation date. Each returned row
        /// is mapped into a Student with address, parent, class and branch details.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetDeleteStudentListDeactiveDate(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable hashSetting = new Hashtable();
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ceExecutor = new dal.CommandExecutor(hashSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] StudentmasterMember;
                StudentmasterMember = new string[] { "StudentMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParam.Add("@DeActiveStatus", DbType.String, objStudent.DeActiveStatus, ParameterDirection.Input);
                spParam.Add("@DeActiveRemarks", DbType.String, objStudent.DeActivateRemarks, ParameterDirection.Input);
                spParam.Add("@InsertedUserID", DbType.String, objStudent.InsertedUserID, ParameterDirection.Input);
                spParam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                // A null or empty DeactiveDate sends DBNull, so the procedure receives no date
                // rather than a default value.
                if (!string.IsNullOrEmpty(objStudent.DeactiveDate))
                {
                    // ParseExact with InvariantCulture accepts only a two-digit day, a two-digit
                    // month and a four-digit year separated by hyphens. Single-digit parts,
                    // slashes or trailing time text throw FormatException, which stops the call
                    // before the procedure runs and returns code "0".
                    DateTime dt = DateTime.ParseExact(objStudent.DeactiveDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed date is sent back as text in yyyy-MM-dd order under
                    // DbType.String. Input written as dd-MM-yyyy is therefore reordered year first
                    // before it reaches the procedure.
                    spParam.Add("@DeactiveDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParam.Add("@DeactiveDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name has no schema, so SQL Server resolves it against the default
                // schema of the connection's user and then dbo.
                ceExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelStudentListWithDeactiveDate", ds, StudentmasterMember, spParam);
                string strRcode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string strRmessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // This mapping reads every column directly, with no DBNull checks. A NULL
                        // in any Int32 column or in DOB throws and turns the whole response into
                        // code "0", while NULL text columns become empty strings through
                        // Convert.ToString.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StudentId is filled from StudentMasterId, and State, StateId and
                            // CountryId come from StateName, StateMasterId and CountryMasterId. If
                            // a column named here is missing from the result, the DataRow indexer
                            // throws ArgumentException and the call fails. DOB is returned as
                            // dd-MM-yyyy, the same layout the date inputs use.
                            objStudentList.Add(new BO.Student
                            {
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),

                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = Convert.ToInt32(dr["GenderId"]),

                                CityName = Convert.ToString(dr["CityName"]),
                                CityId = Convert.ToInt32(dr["CityId"]),
                                State = Convert.ToString(dr["StateName"]),
                                StateId = Convert.ToInt32(dr["StateMasterId"]),
                                CountryName = Convert.ToString(dr["CountryName"]),
                                CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                DOB = Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),

                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),

                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),

                                SubjectList = Convert.ToString(dr["ClassSubjectList"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),

                                HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Section = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),


                            });
                        }
                    }
                }
                // The list is returned even when empty, and responseCode and responseMessage still
                // come from the procedure outputs.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent { responseCode = strRcode, responseMessage = strRmessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure responseObject is null rather than an empty list, which lets callers
                // tell a failed call from a query that matched no rows.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Runs SP_GETStudentListForInstitution with a set of filters and maps each row into a
        /// fully populated Student. The filters are action, school, session, admission status,
        /// class, section, branch, an optional date range, student id and student status.
        /// </summary>
        public BusinessLayer.VALRIVEX.BO.ResponseStudent GetStudentListForInstitution(BusinessLayer.VALRIVEX.BO.Student objStudent)
        {
            try
            {
                Hashtable hashSetting = new Hashtable();
                hashSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                dal.CommandExecutor ceExecutor = new dal.CommandExecutor(hashSetting["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] StudentmasterMember;
                StudentmasterMember = new string[] { "StudentMaster" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParam.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                spParam.Add("@Session", DbType.String, objStudent.Session, ParameterDirection.Input);
                spParam.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParam.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // FromDate and ToDate are optional and handled the same way: an empty value gives
                // DBNull, and a dd-MM-yyyy string is reordered to yyyy-MM-dd text. FromDate is
                // parsed first, so a bad FromDate fails the call before ToDate is examined.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime dt = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParam.Add("@FromDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParam.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // ToDate is checked on its own, so either end of the range can be DBNull while the
                // other carries a date.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime dt = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    spParam.Add("@ToDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    spParam.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // Unlike the dates, the numeric filters are passed with no conversion or null
                // substitution, so whatever value the property holds, including 0, reaches the
                // procedure.
                spParam.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                spParam.Add("@StudentStatus", DbType.Int32, objStudent.StudentStatus, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // As in the other student list method, the procedure name has no schema, and the
                // returned table is named "StudentMaster".
                ceExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentListForInstitution", ds, StudentmasterMember, spParam);
                string strRcode = System.Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string strRmessage = System.Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (ds != null)
                {
                    if (ds.Tables.Count == 1)
                    {
                        // Rows are read in the order the procedure returns them, and the list
                        // keeps that order. Religion and Relegion are filled from two separate
                        // columns.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Columns that may be NULL are guarded. GenderId, ReligionId, CityId,
                            // StateMasterId, CountryMasterId, SectionId, FeeGroupId, ACID and
                            // SquadronId fall back to 0, DOB, anniversaryDate and AdmissionDate to
                            // null, and IsDND to false. Other numeric and Boolean columns, such as
                            // ClassMasterId, CategoryId, TransportId, PermanentEducationNum and
                            // the Check flags, are converted without a guard, so a NULL there
                            // throws and returns code "0". Password is always null whatever the
                            // row holds, and dates come back as dd-MM-yyyy.
                            objStudentList.Add(new BO.Student
                            {
                                AWDate = Convert.ToString(dr["AWDate"]),
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),

                                Gender = Convert.ToString(dr["Gender"]),
                                GenderId = ((dr["GenderId"] == DBNull.Value || dr["GenderId"] == null) ? 0 : Convert.ToInt32(dr["GenderId"].ToString())),

                                ReligionId = ((dr["ReligionId"] == DBNull.Value || dr["ReligionId"] == null) ? 0 : Convert.ToInt32(dr["ReligionId"].ToString())),
                                Religion = Convert.ToString(dr["Religion"]),

                                CityName = ((dr["CityName"] != DBNull.Value) ? Convert.ToString(dr["CityName"]) : string.Empty),
                                CityId = ((dr["CityId"] == DBNull.Value || dr["CityId"] == null) ? 0 : Convert.ToInt32(dr["CityId"].ToString())),
                                State = ((dr["StateName"] != DBNull.Value) ? Convert.ToString(dr["StateName"]) : string.Empty),
                                StateId = ((dr["StateMasterId"] == DBNull.Value || dr["StateMasterId"] == null) ? 0 : Convert.ToInt32(dr["StateMasterId"].ToString())),
                                CountryName = ((dr["CountryName"] != DBNull.Value) ? Convert.ToString(dr["CountryName"]) : string.Empty),
                                CountryId = ((dr["CountryMasterId"] == DBNull.Value || dr["CountryMasterId"] == null) ? 0 : Convert.ToInt32(dr["CountryMasterId"].ToString())),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                DOB = ((dr["DOB"] == DBNull.Value || dr["DOB"] == null) ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy")),

                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),

                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),

                                EducationalBackground = Convert.ToString(dr["EducationalBackground"]),
                                CurrentSchool = Convert.ToString(dr["CurrentSchool"]),

                                SubjectList = Convert.ToString(dr["ClassSubjectList"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),

                                HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Section = Convert.ToString(dr["SectionName"]),
                                SectionId = ((dr["SectionId"] == DBNull.Value || dr["SectionId"] == null) ? 0 : Convert.ToInt32(dr["SectionId"].ToString())),

                                IsDnd = (dr["IsDND"] != DBNull.Value && dr["IsDND"] != null && Convert.ToBoolean(dr["IsDND"])),

                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                                AnniversaryDate = ((dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null) ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy")),
                                AdmissionDate = ((dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null) ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy")),

                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                TransportId = Convert.ToInt32(dr["TransportId"]),
                                TransportName = Convert.ToString(dr["TransportName"]),
                                TerminalId = Convert.ToInt32(dr["TerminalId"]),
                                TerminalName = Convert.ToString(dr["TerminalName"]),
                                FatherJobName = Convert.ToString(dr["FatherJobName"]),
                                FatherMaxQualificationName = Convert.ToString(dr["FatherMaxQualificationName"]),
                                MotherJobName = Convert.ToString(dr["MotherJobName"]),
                                MotherMaxQualificationName = Convert.ToString(dr["MotherMaxQualificationName"]),
                                AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                                FeeGroupId = ((dr["FeeGroupId"] == DBNull.Value || dr["FeeGroupId"] == null) ? 0 : Convert.ToInt32(dr["FeeGroupId"].ToString())),
                                FeeGroupName = Convert.ToString(dr["FeeGroup"]),
                                FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                                MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                                FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                                ACID = ((dr["ACID"] == DBNull.Value || dr["ACID"] == null) ? 0 : Convert.ToInt32(dr["ACID"].ToString())),
                                HouseName = Convert.ToString(dr["HouseName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                StudentType = Convert.ToString(dr["StudentType"]),
                                SRNNo = Convert.ToString(dr["SRNNo"]),

                                SubCategory = Convert.ToString(dr["SubCategory"]),
                                AppDownload = Convert.ToString(dr["AppDownload"]),

                                BranchAddress = Convert.ToString(dr["BranchAddress"]),
                                BranchPhoneNo = Convert.ToString(dr["BranchPhoneNo"]),
                                BranchEmail = Convert.ToString(dr["BranchEmail"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                CurrentBatch = Convert.ToString(dr["CurrentBatch"]),

                                UseTransport = Convert.ToString(dr["UseTransport"]),
                                UseCafeteria = Convert.ToString(dr["UseCafeteria"]),
                                BusNo = Convert.ToString(dr["BusNo"]),
                                SiblingName = Convert.ToString(dr["SiblingName"]),
                                SiblingClass = Convert.ToString(dr["SiblingClass"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                SchoolLoginCode = Convert.ToString(dr["SchoolLoginCode"]),
                                Username = Convert.ToString(dr["Username"]),
                                Password = null,
                                EmailId = Convert.ToString(dr["EmailId"]),
                                AnnualIncome = Convert.ToString(dr["annualincome"]),
                                HostelNo = Convert.ToString(dr["hostelno"]),
                                RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                                RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                                FatherImage = Convert.ToString(dr["fatherimage"]),
                                MotherImage = Convert.ToString(dr["motherimage"]),
                                GuardianImage1 = Convert.ToString(dr["GuardianImage1"]),
                                GuardianImage2 = Convert.ToString(dr["GuardianImage2"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                ConcessionName = Convert.ToString(dr["ConcessionName"]),
                                CBSERollNoX = Convert.ToString(dr["CBSERollNoX"]),
                                CBSERollNoXII = Convert.ToString(dr["CBSERollNoXII"]),
                                PermanentEducationNum = Convert.ToInt64(dr["PermanentEducationNum"]),

                                ShiftRemarks = Convert.ToString(dr["ShiftRemarks"]),
                                CheckBirthCertificate = Convert.ToBoolean(dr["CheckBirthCertificate"]),
                                CheckAadharCard = Convert.ToBoolean(dr["CheckAadharCard"]),
                                CheckFamilyId = Convert.ToBoolean(dr["CheckFamilyId"]),
                                CheckTC = Convert.ToBoolean(dr["CheckTC"]),

                                CheckStudentImage = Convert.ToBoolean(dr["CheckStudentImage"]),
                                CheckResult = Convert.ToBoolean(dr["CheckResult"]),
                                CheckPENNo = Convert.ToBoolean(dr["CheckPENNo"]),
                                CheckSRNNo = Convert.ToBoolean(dr["CheckSRNNo"]),
                                Check12thCertificate = Convert.ToBoolean(dr["Check12thCertificate"]),
                                Check10thMarksheet = Convert.ToBoolean(dr["Check10thMarksheet"]),
                                CheckUGCertificate = Convert.ToBoolean(dr["CheckUGCertificate"]),
                                CheckCasteCertificate = Convert.ToBoolean(dr["CheckCasteCertificate"]),
                                CheckResidanceCertificate = Convert.ToBoolean(dr["CheckResidanceCertificate"]),
                                CheckCharacterCertificate = Convert.ToBoolean(dr["CheckCharacterCertificate"]),
                                CheckGapYearCertificate = Convert.ToBoolean(dr["CheckGapYearCertificate"]),

                                Relegion = Convert.ToString(dr["Relegion"]),
                                BplHolder = Convert.ToBoolean(dr["BplHolder"]),
                                ChildWithSpecialNeed = Convert.ToBoolean(dr["ChildWithSpecialNeed"]),
                                Minority = Convert.ToBoolean(dr["Minority"]),

                                Achivement = Convert.ToString(dr["Achivement"]),
                                Height = Convert.ToString(dr["Height"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                ApaarId = Convert.ToString(dr["ApaarId"]),
                                SquadronId = dr["SquadronId"] == DBNull.Value ? 0 : Convert.ToInt32(dr["SquadronId"]),
                                SquadronName = Convert.ToString(dr["SquadronName"]),

                                DeActivateRemarks = Convert.ToString(dr["DeActiveRemarks"]),
                                DeActiveStatus = Convert.ToString(dr["DeActiveStatus"]),

                            });
                        }
                    }
                }
                // The list goes back even when it is empty, or when the result did not contain
                // exactly one table.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent { responseCode = strRcode, responseMessage = strRmessage, responseObject = objStudentList };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any failure in parsing, execution or row mapping ends here, and no partially
                // filled list is returned.
                return new BusinessLayer.VALRIVEX.BO.ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


     
    }
}
