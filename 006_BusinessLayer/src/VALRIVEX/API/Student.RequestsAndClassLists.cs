/*
 * Runs SQL Server stored procedures for student requests, subject remarks, class-and-section lists
 * and bulk student updates. Each method builds its own executor from the connection string held in
 * the application's "Setting" hashtable. Each one copies fields of the incoming BO.Student into
 * input parameters, adds the @Rcode and @Rmessage output parameters, runs the procedure, and reads
 * those two outputs back as the response code and message. Result rows are mapped into BO.Student
 * or BO.ClassSectionList objects, or serialized to JSON, then wrapped in BO.ResponseStudent or
 * CommonClass.ResponseClass. Every catch reports failure as code "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Linq;
using System.Web;
using System.Web.UI;
using static System.Net.Mime.MediaTypeNames;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Lists student requests for a branch, optionally bounded by dates and filtered by class
        /// and section. Input dates must be dd-MM-yyyy. A date in any other format makes ParseExact
        /// throw, and the catch then returns code "0" with the parse message.
        /// </summary>
        public BO.ResponseStudent getStudentRequestWithDatewise(BO.Student objStudent)
        {
            try
            {
                Hashtable objHashTable = new Hashtable();
                // The connection string comes from the "Setting" hashtable in application state,
                // so the call needs a live request. Outside one, HttpContext.Current is null and
                // this line throws, which the catch turns into code "0".
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] {"StudentRequestList"};

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objParameter.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    // Day and year swap places: dd-MM-yyyy comes in and yyyy-MM-dd goes out, so
                    // 31-12 followed by a four-digit year becomes that year followed by -12-31.
                    // The invariant culture keeps parsing independent of the server's regional
                    // settings.
                    DateTime fromDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy",System.Globalization.CultureInfo.InvariantCulture);
                    objParameter.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // A null or empty FromDate is sent as DBNull, so the procedure receives SQL
                    // NULL rather than an empty string.
                    objParameter.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime toDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    objParameter.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // ToDate follows the same rule. The two dates are handled independently, so
                    // either one can be supplied alone.
                    objParameter.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objParameter.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objParameter.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);

                // @Rcode and @Rmessage are output-only. The values 0 and "" only fill the
                // parameters until the procedure sets them, and both are read back after
                // execution.
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getStudentRequestWithDatewise]", objDataSet, strDBTableNames, objParameter);
                // If an output comes back null or DBNull, Convert.ToString yields an empty string
                // instead of throwing, so the code and message are always strings.
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // Rows are mapped only when exactly one table came back. With none or several
                // tables the list stays empty, but the procedure's code and message are still
                // returned.
                if (objDataSet != null && objDataSet.Tables.Count == 1)
                {
                    foreach (DataRow Row in objDataSet.Tables[0].Rows)
                    {
                        BO.Student objTempList = new BO.Student();
                        objTempList.Request = Convert.ToString(Row["Request"]);
                        // StudentId is the only numeric column here. A NULL in it makes
                        // Convert.ToInt32 throw and sends the whole call to the catch, whereas
                        // NULL text columns become empty strings.
                        objTempList.StudentId = Convert.ToInt32(Row["StudentId"]);
                        objTempList.StudentName = Convert.ToString(Row["StudentName"]);
                        // The result column ClassMasterName feeds ClassName, so these lookups must
                        // follow the procedure's column names. A column missing from the result
                        // makes the indexer throw, which fails the whole call.
                        objTempList.ClassName = Convert.ToString(Row["ClassMasterName"]);
                        objTempList.SectionName = Convert.ToString(Row["SectionName"]);
                        objTempList.StaffName = Convert.ToString(Row["StaffName"]);
                        objTempList.Status = Convert.ToString(Row["Status"]);
                        objTempList.Monthvalue = Convert.ToString(Row["Monthvalue"]);
                        // Date and ActionDate are copied as text in whatever form Convert.ToString
                        // gives the column value. If the column is a datetime, it is formatted
                        // with the server's current culture.
                        objTempList.Date = Convert.ToString(Row["Date"]);
                        objTempList.Remarks = Convert.ToString(Row["Remarks"]);
                        objTempList.RouteName = Convert.ToString(Row["RouteName"]);
                        objTempList.Attachment = Convert.ToString(Row["Attachment"]);
                        objTempList.RequestFor = Convert.ToString(Row["RequestFor"]);
                        objTempList.ActionDate = Convert.ToString(Row["ActionDate"]);
                        objStudentList.Add(objTempList);
                    }
                }
                // On success the list is returned as built, possibly empty, together with the
                // procedure's own code. The failure path returns a null list instead.
                return new BO.ResponseStudent
                {
                    responseCode = strResponseCode,
                    responseMessage = strResponseMessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);
                // Only exc.Message, code "0" and a null responseObject reach the caller, so
                // callers must check the code before reading the list.
                return new BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = exc.Message,
                    responseObject = null
                };
            }
        }
        public BO.ResponseStudent UpdateStudentRequest(BO.Student objStudent)
        {
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "StudentRequest" };

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParameter.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                objParameter.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objParameter.Add("@Request", DbType.String, objStudent.Request, ParameterDirection.Input);
                objParameter.Add("@MonthValue", DbType.String, objStudent.MonthValue, ParameterDirection.Input);
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only @Rcode and @Rmessage are read after execution; rows the procedure places in
                // objDataSet do not reach the response.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[UpdateStudentRequest]", objDataSet, strDBTableNames, objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                return new BO.ResponseStudent
                {
                    responseCode = strResponseCode,
                    responseMessage = strResponseMessage,
                    responseObject = null
                };
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);
                return new BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = exc.Message,
                    responseObject = null
                };
            }
        }
        public BO.ResponseStudent getRequestActionwise(BO.Student objStudent)
        {
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "StudentRequestList" };

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objParameter.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Exactly one returned table is again required before any rows are mapped;
                // otherwise the response carries an empty list and the procedure's code.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[getRequestActionwise]", objDataSet, strDBTableNames, objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (objDataSet != null && objDataSet.Tables.Count == 1)
                {
                    foreach (DataRow Row in objDataSet.Tables[0].Rows)
                    {
                        BO.Student objTempList = new BO.Student();
                        objTempList.Request = Convert.ToString(Row["Request"]);
                        objTempList.StudentId = Convert.ToInt32(Row["StudentId"]);
                        objTempList.StudentName = Convert.ToString(Row["StudentName"]);
                        objTempList.ClassName = Convert.ToString(Row["ClassMasterName"]);
                        objTempList.SectionName = Convert.ToString(Row["SectionName"]);
                        objTempList.StaffName = Convert.ToString(Row["StaffName"]);
                        objTempList.Status = Convert.ToString(Row["Status"]);
                        objTempList.Monthvalue = Convert.ToString(Row["Monthvalue"]);
                        objTempList.Date = Convert.ToString(Row["Date"]);
                        objTempList.Remarks = Convert.ToString(Row["Remarks"]);
                        objTempList.RouteName = Convert.ToString(Row["RouteName"]);
                        objTempList.Attachment = Convert.ToString(Row["Attachment"]);
                        objTempList.RequestFor = Convert.ToString(Row["RequestFor"]);
                        objTempList.ActionDate = Convert.ToString(Row["ActionDate"]);
                        objStudentList.Add(objTempList);
                    }
                }
                return new BO.ResponseStudent
                {
                    responseCode = strResponseCode,
                    responseMessage = strResponseMessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);
                return new BO.ResponseStudent
                {
                    responseCode = "0",
                    responseMessage = exc.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Returns the students for a branch, class, section and month, each with remarks and three
        /// subject fields read as text. The subject values are passed through exactly as the
        /// procedure formats them.
        /// </summary>
        public BO.ResponseStudent GetStudentSubjectListwithRemarks(BO.Student objStudent)//Get StudentSubject List with Remarks
        {
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "StudentMaster" };

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParameter.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objParameter.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objParameter.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);

                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentSubjectListwithRemarks", objDataSet, strDBTableNames, objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (objDataSet != null && objDataSet.Tables.Count == 1)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        BO.Student objTempList = new BO.Student();
                        objTempList.StudentId = Convert.ToInt32(dr["StudentId"]);
                        objTempList.StudentName = Convert.ToString(dr["StudentName"]);
                        objTempList.FatherName = Convert.ToString(dr["FatherName"]);
                        objTempList.MotherName = Convert.ToString(dr["MotherName"]);
                        objTempList.ClassName = Convert.ToString(dr["ClassMasterName"]);                       
                        // Here SectionName fills Section rather than SectionName, and
                        // AdmissionNumber fills AdmissionNo, so callers reading this response must
                        // use those properties.
                        objTempList.Section = Convert.ToString(dr["SectionName"]);
                        objTempList.RollNo = Convert.ToString(dr["RollNo"]);
                        objTempList.AdmissionNo = Convert.ToString(dr["AdmissionNumber"]);
                        objTempList.Remarks = Convert.ToString(dr["Remarks"]);                      
                        objTempList.CompulsorySubject = Convert.ToString(dr["CompulsorySubject"]);
                        objTempList.OptionalSubject = Convert.ToString(dr["OptionalSubject"]);
                        objTempList.AdditionalSubject = Convert.ToString(dr["AdditionalSubject"]);

                        objStudentList.Add(objTempList);
                    }
                }
                // RecordCount equals the row count of the first table. For example, 30 student
                // rows give 30 list entries and RecordCount 30.
                return new BO.ResponseStudent()
                {
                    responseCode = strResponseCode,
                    responseMessage = strResponseMessage,
                    responseObject = objStudentList,
                    RecordCount = objDataSet.Tables[0].Rows.Count
                };
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);

                return new BO.ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = exc.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Sends a list of class ids as a table-valued parameter and returns the matching student
        /// rows as one JSON string instead of mapped objects. The response holds a single
        /// BO.Student whose AdmissionDetailJSON carries the whole table, and RecordCount gives the
        /// row count.
        /// </summary>
        public BO.ResponseStudent GetStudentDetailsJalriTorByClassId(BO.Student objStudent)//Get Student Details By ClassId List
        {
            string JsonString = string.Empty;
            // The catch replaces objResponse with a fresh instance, so nothing set before an
            // exception leaks into the error response.
            BO.ResponseStudent objResponse = new BO.ResponseStudent();
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataTable table = new DataTable();               
                // The column has no declared type, so ids travel as strings and SQL Server
                // converts them into the table type. Structured parameters match columns by
                // position, so the column order here must follow the table type.
                table.Columns.Add("ClassId");              

                // Each entry in ClassIdList becomes one row, and duplicates are sent as given. A
                // null ClassIdList makes the loop throw, which returns code "0"; an empty list
                // sends an empty table.
                foreach (var detail in objStudent.ClassIdList)
                {
                    table.Rows.Add(detail.ClassId);                   
                }

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "StudentMaster" };

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.AddSQL("@ClassIdList", SqlDbType.Structured, table, ParameterDirection.Input);                
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentDetailsJalriTorByClassId ", objDataSet, strDBTableNames, objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                objStudentList = new List<BO.Student>();               
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {                   
                    // Json.NET writes a DataTable as an array of objects, one per row, keyed by
                    // column name. Any columns the procedure returns therefore appear in the JSON
                    // without mapping here. With no rows, JsonString stays an empty string rather
                    // than "[]".
                    JsonString = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                }

                List<BO.Student> objTempList = new List<BO.Student>();
                // A single wrapper Student is returned even when there are no rows. Callers get a
                // one-element list with an empty AdmissionDetailJSON, not an empty list.
                objTempList.Add(new BO.Student
                {
                    AdmissionDetailJSON = JsonString
                });

                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = objTempList;
                objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;

                return objResponse;
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = exc.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        /// <summary>
        /// The class-list methods below declare locals with this same name, and inside their bodies
        /// those locals hide this property.
        /// </summary>
        private List<BO.ClassSectionList> objClassSectionList { get; set; }
        /// <summary>
        /// Returns a school's class-and-section pairs, wrapped as ClassSectionList on a single
        /// BO.Student rather than as a flat list. Each row is one pair, so a class with three
        /// sections appears three times with the same ClassId.
        /// </summary>
        public BO.ResponseStudent GetClassListSchoolWise2(BO.Student objStudent)//Get Class List by School id
        {
            string JsonString = string.Empty;
            BO.ResponseStudent objResponse = new BO.ResponseStudent();
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "StudentMaster" };

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Unlike GetClassListSchoolWise3, only @SchoolId is sent, and the procedure called
                // is GetAllClassSchoolWise rather than GetAllClassSchoolWise3.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetAllClassSchoolWise]", objDataSet, strDBTableNames, objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                List<BO.ClassSectionList> objClassSectionList = new List<BO.ClassSectionList>();
                // With no rows the list stays empty but is still wrapped and returned with the
                // procedure's code and message, and RecordCount is 0.
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objDataSet.Tables[0].Rows)
                    {
                        // ClassId and SectionId go through Convert.ToInt32, so a NULL in either
                        // column throws and fails the whole call.
                        objClassSectionList.Add(
                            new BO.ClassSectionList
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"])
                            }
                            );
                    }
                }
                List<BO.Student> objTempList = new List<BO.Student>();
                objTempList.Add(new BO.Student
                {
                    ClassSectionList = objClassSectionList
                });

                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = objTempList;
                objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;

                return objResponse;
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = exc.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        public CommonClass.ResponseClass<BO.ClassSectionList> GetClassListSchoolWise3(BO.Student objStudent)//Get Class List by School id
        {
            string JsonString = string.Empty;
            BO.ResponseStudent objResponse = new BO.ResponseStudent();
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "StudentMaster" };

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                objParameter.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This procedure takes both @SchoolId and @BranchId; GetClassListSchoolWise4 calls
                // the same procedure.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetAllClassSchoolWise3]", objDataSet, strDBTableNames, objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                List<BO.ClassSectionList> objClassSectionList = new List<BO.ClassSectionList>();
                if (objDataSet != null)
                {
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            objClassSectionList.Add(
                                new BO.ClassSectionList
                                {
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionName = Convert.ToString(dr["SectionName"])
                                }
                                );
                        }
                    }
                    // The row count decides which wrapper is returned. With rows, the procedure's
                    // own message and the row count are used, so 12 pairs give count 12 and 12
                    // entries.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        return new CommonClass.ResponseClass<BO.ClassSectionList>
                        (
                            strResponseMessage,
                            strResponseCode,
                            objDataSet.Tables[0].Rows.Count,
                            objClassSectionList
                        );
                    }
                    else
                    {
                        // The procedure's message is replaced by "Record not found" but its code
                        // is kept, so the code alone may not show that nothing was found.
                        return new CommonClass.ResponseClass<BO.ClassSectionList>
                        (
                            "Record not found",
                            strResponseCode,
                            0,
                            null
                        );
                    }
                }
                else
                {
                    // This branch reports code "0", the same code the catch path uses.
                    return new CommonClass.ResponseClass<BO.ClassSectionList>
                    (
                        "Returning value is null",
                        "0",
                        0,
                        null
                    );
                }
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);
                return new CommonClass.ResponseClass<BO.ClassSectionList>
                (
                    exc.Message,
                    "0",
                    0,
                    null
                );
            }
        }
        /// <summary>
        /// Does the same work as GetClassListSchoolWise3 with plain SqlClient objects instead of
        /// CommandExecutor. The setting lookup sits before the try, so a missing HttpContext or
        /// setting throws to the caller instead of producing a code "0" response.
        /// </summary>
        public CommonClass.ResponseClass<BO.ClassSectionList> GetClassListSchoolWise4(BO.Student objStudent)
        {
            Hashtable objHashTable = new Hashtable();
            string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
            CommonClass.ResponseClass<BO.ClassSectionList> objResponseClass = null;
            List<BO.ClassSectionList> objClassSectionList = new List<BO.ClassSectionList>();

            try
            {
                // The using blocks dispose the command and the connection, which closes the
                // connection even when Fill or the row mapping throws.
                using (SqlConnection conn = new SqlConnection(ConnectionStringERP))
                {
                    using (SqlCommand cmd = new SqlCommand("[RALVINEX].[GetAllClassSchoolWise3]", conn))
                    {
                        cmd.CommandType = CommandType.StoredProcedure;

                        // Input parameters
                        cmd.Parameters.Add(new SqlParameter("@SchoolId", SqlDbType.Int)).Value = objStudent.SchoolId;
                        cmd.Parameters.Add(new SqlParameter("@BranchId", SqlDbType.Int)).Value = objStudent.BranchId;
                        // Output parameters
                        SqlParameter RCode = new SqlParameter("@Rcode", SqlDbType.Int)
                        {
                            Direction = ParameterDirection.Output
                        };
                        // @Rcode is typed Int here, whereas the CommandExecutor methods declare it
                        // Int16; in both cases it is read back as a string.
                        cmd.Parameters.Add(RCode);

                        // SqlClient needs a size for string output parameters; 500 caps how much
                        // of the procedure's message comes back through this parameter.
                        SqlParameter RMessage = new SqlParameter("@Rmessage", SqlDbType.NVarChar, 500)
                        {
                            Direction = ParameterDirection.Output
                        };
                        cmd.Parameters.Add(RMessage);

                        // SqlDataAdapter.Fill opens the closed connection itself and closes it
                        // again after reading, so no explicit Open call is needed.
                        SqlDataAdapter sqlDataAdapter = new SqlDataAdapter(cmd);
                        DataSet objDataSet = new DataSet();

                        sqlDataAdapter.Fill(objDataSet);

                        // Output parameter values are available only after every result set has
                        // been read, which Fill has done by this point. A NULL output arrives as
                        // DBNull, whose ToString is an empty string.
                        string responseCode = RCode.Value.ToString();
                        string responseMessage = RMessage.Value.ToString();

                        // Tables.Count is checked before indexing, so a procedure that returns no
                        // result set leads to "Record not found" instead of an exception.
                        if (objDataSet != null && objDataSet.Tables.Count > 0 && objDataSet.Tables[0].Rows.Count > 0)
                        {
                           
                            foreach (DataRow dr in objDataSet.Tables[0].Rows)
                            {
                                objClassSectionList.Add(new BO.ClassSectionList
                                {
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionName = Convert.ToString(dr["SectionName"])
                                });
                            }                            

                            objResponseClass = new CommonClass.ResponseClass<BO.ClassSectionList>(
                                responseMessage,
                                responseCode,
                                objDataSet.Tables[0].Rows.Count,
                                objClassSectionList
                            );
                        }
                        else
                        {
                            objResponseClass = new CommonClass.ResponseClass<BO.ClassSectionList>(
                                "Record not found",
                                responseCode,
                                0,
                                null
                            );
                        }
                    }
                }
            }
            catch (Exception exc)
            {
                // The catch also covers a SqlException from opening the connection or running the
                // procedure, reporting its message with code "0" and a null list.
                objResponseClass = new CommonClass.ResponseClass<BO.ClassSectionList>(
                    exc.Message,
                    "0",
                    0,
                    null
                );
            }

            // objResponseClass is assigned on every path, including the catch, so the initial null
            // is never what gets returned.
            return objResponseClass;
        }
        public BO.ResponseStudent GetStudentDetailsJalriTorByClassId2(BO.Student objStudent)//Get Student Details By ClassId List
        {
            string JsonString = string.Empty;
            BO.ResponseStudent objResponse = new BO.ResponseStudent();
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataTable table = new DataTable();
                table.Columns.Add("ClassId");
                table.Columns.Add("SectionId");
                // The Row column numbers the pairs in list order starting at 1, so three pairs are
                // sent as rows 1, 2 and 3. The three columns must stay in the table type's order,
                // because structured parameters bind by position.
                table.Columns.Add("Row");

                int count = 1;
                // A null ClassSectionList throws here and returns code "0"; an empty list sends an
                // empty table.
                foreach (var detail in objStudent.ClassSectionList)
                {
                    table.Rows.Add(detail.ClassId, detail.SectionId, count);
                    count++;
                }

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "StudentMaster" };

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.AddSQL("@Class_SectionIdList", SqlDbType.Structured, table, ParameterDirection.Input);
                // IsActive and AdmissionStatus are passed as given in @Active and @AdmStatus, and
                // the procedure decides which values it accepts.
                objParameter.Add("@Active", DbType.Int32, objStudent.IsActive, ParameterDirection.Input);
                objParameter.Add("@AdmStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                objParameter.Add("@ColNames", DbType.String, objStudent.SelectedvaluesSelected, ParameterDirection.Input);
                objParameter.Add("@FeeGroupId", DbType.Int32, GetIntOrDefault(objStudent.FeeGroupId, 0), ParameterDirection.Input);
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetStudentDetailsJalriTorByClassId2", objDataSet, strDBTableNames, objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));
                objStudentList = new List<BO.Student>();
                if (objDataSet != null && objDataSet.Tables[0].Rows.Count > 0)
                {
                    // Json.NET writes each row as one object keyed by column name, so whatever
                    // columns the procedure returns become the JSON keys.
                    JsonString = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                }

                // As in GetStudentDetailsJalriTorByClassId, one wrapper Student carries the JSON.
                // The JSON is an empty string when there are no rows.
                List<BO.Student> objTempList = new List<BO.Student>();
                objTempList.Add(new BO.Student
                {
                    AdmissionDetailJSON = JsonString
                });

                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = objTempList;
                // RecordCount is the number of serialized rows. For example, 40 rows give
                // RecordCount 40 inside a one-element responseObject.
                objResponse.RecordCount = objDataSet.Tables[0].Rows.Count;

                return objResponse;
            }
            catch (Exception exc)
            {
                var st = new StackTrace(exc, true);
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = exc.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }
        /// <summary>
        /// Sends a batch of student edits as one table-valued parameter. It returns the procedure's
        /// code and message plus one BO.Student whose StudentId holds the response code converted
        /// to a number.
        /// </summary>
        public BO.ResponseStudent UpdateStudentInBulk2(BO.Student objStudent)
        {
            BO.ResponseStudent objResponse = null;
            try
            {
                Hashtable objHashTable = new Hashtable();
                string ConnectionStringERP = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor objCommandExecutor = new CommandExecutor(ConnectionStringERP, true);

                DataSet objDataSet = new DataSet();
                string[] strDBTableNames = new string[] { "Question" };
                DataTable objDataTable = new DataTable();
                // These six untyped columns must follow the table type's order, since structured
                // parameters bind by position. The property AdmissionNumber fills the column named
                // AdmissionNo.
                objDataTable.Columns.Add("InsertedUserID");
                objDataTable.Columns.Add("StudentId");
                objDataTable.Columns.Add("StudentName");
                objDataTable.Columns.Add("FatherName");
                objDataTable.Columns.Add("SectionId");
                objDataTable.Columns.Add("AdmissionNo");

                // Each item of StudentBulkUpdation2 becomes one row, in list order. A null list
                // throws and the catch returns code "0".
                foreach (var detail in objStudent.StudentBulkUpdation2)
                {
                    objDataTable.Rows.Add(detail.InsertedUserID, detail.StudentId, detail.StudentName, detail.FatherName, detail.SectionId, detail.AdmissionNumber);
                }

                SpParameters objParameter = new SpParameters(RdbmsType.SqlServer);
                objParameter.AddSQL("@StudentList", SqlDbType.Structured, objDataTable, ParameterDirection.Input);
                objParameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery is called rather than ExecuteDataSet, so only the two output
                // parameters carry the outcome back.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "UpdateStudentInBulk2", objParameter);
                string strResponseCode = Convert.ToString(objParameter.GetOutputParamValue("@Rcode"));
                string strResponseMessage = Convert.ToString(objParameter.GetOutputParamValue("@Rmessage"));

                List<BO.Student> objStudentList = new List<BO.Student>();
                // The response code is parsed back into an int for StudentId, so Rcode 1 gives
                // StudentId 1. A code that is not an integer string, including an empty one, makes
                // Convert.ToInt32 throw, and the catch then replaces the whole response.
                objStudentList.Add(new BO.Student
                {
                    StudentId = Convert.ToInt32(strResponseCode)
                });
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = strResponseCode;
                objResponse.responseMessage = strResponseMessage;
                objResponse.responseObject = objStudentList;
            }

            catch (Exception exc)
            {
                // On failure the catch returns straight away with code "0" and a null list; the
                // success path reaches the return after the try.
                objResponse = new BO.ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = exc.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
