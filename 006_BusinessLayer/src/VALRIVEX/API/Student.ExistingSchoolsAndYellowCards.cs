/*
 * Wraps a set of SQL Server stored procedures behind methods that each take a BO.Student and
 * return a ResponseStudent. The procedures cover deleting salary adjustments, existing-school
 * records and their student mappings, yellow-card student data and student login details. Every
 * method builds a fresh CommandExecutor from the connection string held in the application-level
 * "Setting" hashtable, adds input parameters plus the @Rcode and @Rmessage outputs, runs one
 * procedure and copies those outputs into the response. Most methods serialize the first result
 * table to a JSON string placed in a one-element list; GetYellowCardStudentData maps rows into
 * typed BO.Student objects, and UpdateYellowCardDownloadStatus returns only the outputs. Any
 * exception becomes a response with code "0" and the exception message, and the methods share no
 * state, so they can be called in any order.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using Newtonsoft.Json;


namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Deletes one salary adjustment by running [Salary].[DeleteSalaryAdjustment] with the
        /// adjustment id, the acting user and remarks. The outcome is reported through responseCode
        /// and responseMessage, taken from the procedure's outputs. Any rows the procedure returns
        /// arrive as a JSON string in the first list entry's dtasstring.
        /// </summary>
        public ResponseStudent DeleteSalaryAdjustment(BO.Student objStudent)
        {
            // Created up front so the final return after the try block always has an object to
            // hand back.
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string retJSON = string.Empty;
                Hashtable hshInput = new Hashtable();
                // The connection string is looked up on every call from the "Setting" hashtable in
                // application state, so this needs a live HttpContext. Outside a web request
                // HttpContext.Current is null, and the resulting exception becomes a code "0"
                // response in the catch.
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                // Passed to ExecuteDataSet together with dsdata; whatever it loads, only Tables[0]
                // is read below.
                string[] tables = { "Salary List" };
                System.Data.DataTable dt = new System.Data.DataTable();


                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@AdjustmentId", DbType.Int32, objStudent.AdjustmentId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                // Declared as outputs with placeholder values; the procedure's values are read
                // back after execution and become the response's code and message.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Salary].[DeleteSalaryAdjustment]", dsdata, tables, spParameters);
                // Outputs are read only after ExecuteDataSet returns. Convert.ToString turns a
                // null or DBNull output into an empty string rather than throwing.
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsdata != null)
                {
                    // With at least one row, Json.NET serializes the whole first table as an array
                    // of objects keyed by column name; for example, two rows give a two-element
                    // JSON array. If no result set was loaded, indexing Tables[0] throws and the
                    // catch reports code "0".
                    if (dsdata.Tables[0].Rows.Count > 0) retJSON = Newtonsoft.Json.JsonConvert.SerializeObject(dsdata.Tables[0]);
                    else
                    {
                        // For an empty table this builds a new response with code "0" and "No
                        // record exist". The assignments after this block then overwrite its code,
                        // message and responseObject with the procedure's outputs, so callers see
                        // RecordCount 0 and one entry whose dtasstring is still empty.
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }

                    // The JSON travels as a string inside a single BO.Student, so on this path the
                    // list holds exactly one element however many rows were returned.
                    List<BO.Student> objStudentList = new List<BO.Student>();
                    objStudentList.Add(new BO.Student
                    {
                        dtasstring = retJSON,
                    });

                    // Because code and message always come from the procedure, RecordCount is what
                    // tells an empty result apart here: 0 rows give RecordCount 0 and an empty
                    // dtasstring.
                    objResponse.responseCode = strRcode;
                    objResponse.RecordCount = dsdata.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentList;
                    objResponse.responseMessage = strRmessage;


                }
            }
            catch (Exception ex)
            {
                // Every exception, whether from the configuration lookup, the database call,
                // output reading or table indexing, becomes code "0" with the exception text;
                // nothing is rethrown.
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs [dbo].[GetDeleteSalaryAdjustment] for one branch and month and returns its first
        /// result table as JSON, following the same steps as DeleteSalaryAdjustment: execute, read
        /// outputs, then wrap.
        /// </summary>
        public ResponseStudent GetDeleteSalaryAdjustment(BO.Student objStudent)
        {
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string retJSON = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                string[] tables = { "Salary List" };
                System.Data.DataTable dt = new System.Data.DataTable();

                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                // BranchId and MonthId are bound as Int32 straight from objStudent; no defaulting
                // is applied, unlike the helpers used in GetYellowCardStudentData.
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@MonthId", DbType.Int32, objStudent.MonthId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is schema-qualified under dbo and must match the database
                // object exactly.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetDeleteSalaryAdjustment]", dsdata, tables, spParameters);
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsdata != null)
                {
                    if (dsdata.Tables[0].Rows.Count > 0) retJSON = Newtonsoft.Json.JsonConvert.SerializeObject(dsdata.Tables[0]);
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }

                    List<BO.Student> objStudentList = new List<BO.Student>();
                    objStudentList.Add(new BO.Student
                    {
                        dtasstring = retJSON,
                    });

                    // The response code comes from @Rcode even when rows exist, so whatever code
                    // the procedure sets accompanies the data.
                    objResponse.responseCode = strRcode;
                    objResponse.RecordCount = dsdata.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentList;
                    objResponse.responseMessage = strRmessage;


                }
            }
            catch (Exception ex)
            {
                // Failures replace the whole response, so a partially filled object is never
                // returned.
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        

        /// <summary>
        /// Saves an existing-school master record through USP_SaveExistingSchoolMaster. The Action
        /// string is forwarded for the procedure to interpret, and the caller's IP address is
        /// recorded alongside the creator id.
        /// </summary>
        public ResponseStudent USP_SaveExistingSchoolMaster(BO.Student objStudent)
        {
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string retJSON = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                string[] tables = { "Existing School List" };
                System.Data.DataTable dt = new System.Data.DataTable();


                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@ExistingSchoolId", DbType.Int32, objStudent.ExistingSchoolId, ParameterDirection.Input);
                spParameters.Add("@SchoolCode", DbType.String, objStudent.SchoolCode, ParameterDirection.Input);
                spParameters.Add("@SchoolName", DbType.String, objStudent.SchoolName, ParameterDirection.Input);
                spParameters.Add("@AffiliationNo", DbType.String, objStudent.AffiliationNo, ParameterDirection.Input);
                spParameters.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);
                // The IP address is taken from CommonMethods.GetIPAddress at call time, not from
                // objStudent. This parameter is named @IPAddess, while
                // USP_SaveStudentExistingSchoolMapping uses @IPAddress; each name must match the
                // parameter its own procedure declares.
                spParameters.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // The procedure name is unqualified, so SQL Server resolves it through the
                // connecting user's default schema.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_SaveExistingSchoolMaster", dsdata, tables, spParameters);
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsdata != null)
                {
                    // Even a save reads Tables[0], so the procedure needs to return a result set.
                    // If it returns none, the indexing throws and the call reports code "0".
                    if (dsdata.Tables[0].Rows.Count > 0) retJSON = Newtonsoft.Json.JsonConvert.SerializeObject(dsdata.Tables[0]);
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }

                    List<BO.Student> objStudentList = new List<BO.Student>();
                    objStudentList.Add(new BO.Student
                    {
                        dtasstring = retJSON,
                    });

                    // Code and message come from the procedure's outputs whether or not rows came
                    // back.
                    objResponse.responseCode = strRcode;
                    objResponse.RecordCount = dsdata.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentList;
                    objResponse.responseMessage = strRmessage;


                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Reads existing-school records filtered by BranchId and ExistingSchoolId through
        /// USP_GetExistingSchoolMaster and returns them as JSON in dtasstring, with RecordCount
        /// holding the row count.
        /// </summary>
        public ResponseStudent USP_GetExistingSchoolMaster(BO.Student objStudent)
        {
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string retJSON = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                string[] tables = { "Existing School List" };
                System.Data.DataTable dt = new System.Data.DataTable();


                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@ExistingSchoolId", DbType.Int32, objStudent.ExistingSchoolId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result is loaded into dsdata and then read through the same Tables[0] path
                // as the save method.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetExistingSchoolMaster", dsdata, tables, spParameters);
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsdata != null)
                {
                    if (dsdata.Tables[0].Rows.Count > 0) retJSON = Newtonsoft.Json.JsonConvert.SerializeObject(dsdata.Tables[0]);
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }

                    List<BO.Student> objStudentList = new List<BO.Student>();
                    objStudentList.Add(new BO.Student
                    {
                        dtasstring = retJSON,
                    });

                    objResponse.responseCode = strRcode;
                    // For example, three matching schools give RecordCount 3 and a dtasstring
                    // holding a three-element JSON array.
                    objResponse.RecordCount = dsdata.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentList;
                    objResponse.responseMessage = strRmessage;


                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }


        /// <summary>
        /// Links a batch of students to one existing school in a single call. The student ids go in
        /// as a table-valued parameter alongside the branch, school, remarks, creator and caller
        /// IP.
        /// </summary>
        public ResponseStudent USP_SaveStudentExistingSchoolMapping(BO.Student objStudent)
        {
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string retJSON = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                string[] tables = { "Existing School List" };
                System.Data.DataTable dt = new System.Data.DataTable();

                // The table has one column named StudentId. A DataColumn added without a type
                // defaults to string, so each id is stored as a string. Columns are matched to the
                // procedure's table type by position.
                dt.Columns.Add("StudentId");
                // Rows follow the order of objStudent.StudentList and duplicates are kept. An
                // empty list sends an empty table, while a null list throws here and is reported
                // as code "0".
                foreach (StudentList row in objStudent.StudentList)
                {
                    dt.Rows.Add(row.StudentId);
                }

                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@ExistingSchoolId", DbType.Int32, objStudent.ExistingSchoolId, ParameterDirection.Input);

                // AddSQL with SqlDbType.Structured passes dt as a table-valued parameter, so every
                // student id reaches the procedure in one round trip rather than one call per
                // student.
                spParameters.AddSQL("@StudentList", SqlDbType.Structured, dt, ParameterDirection.Input);

                spParameters.Add("@Remarks", DbType.String, objStudent.Remarks, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objStudent.CreatedBy, ParameterDirection.Input);

                spParameters.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);



                // The mapping save runs as one procedure call, and its returned rows, if any, are
                // serialized like the other methods.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_SaveStudentExistingSchoolMapping", dsdata, tables, spParameters);
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsdata != null)
                {
                    if (dsdata.Tables[0].Rows.Count > 0) retJSON = Newtonsoft.Json.JsonConvert.SerializeObject(dsdata.Tables[0]);
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }

                    List<BO.Student> objStudentList = new List<BO.Student>();
                    objStudentList.Add(new BO.Student
                    {
                        dtasstring = retJSON,
                    });

                    objResponse.responseCode = strRcode;
                    objResponse.RecordCount = dsdata.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentList;
                    objResponse.responseMessage = strRmessage;


                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Lists student-to-school mappings for a branch, class, section and school, with Action
        /// forwarded for the procedure to interpret, and returns the rows as JSON.
        /// </summary>
        public ResponseStudent USP_GetStudentExistingSchoolMapping(BO.Student objStudent)
        {
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string retJSON = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                string[] tables = { "Existing School List" };
                System.Data.DataTable dt = new System.Data.DataTable();


                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParameters.Add("@ExistingSchoolId", DbType.Int32, objStudent.ExistingSchoolId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The procedure name is unqualified and resolved through the connecting user's
                // default schema.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetStudentExistingSchoolMapping", dsdata, tables, spParameters);
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsdata != null)
                {
                    if (dsdata.Tables[0].Rows.Count > 0) retJSON = Newtonsoft.Json.JsonConvert.SerializeObject(dsdata.Tables[0]);
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }

                    List<BO.Student> objStudentList = new List<BO.Student>();
                    objStudentList.Add(new BO.Student
                    {
                        dtasstring = retJSON,
                    });

                    objResponse.responseCode = strRcode;
                    // RecordCount reflects the mapping rows in the first table; for example, 25
                    // mapped students give 25 and a 25-element JSON array.
                    objResponse.RecordCount = dsdata.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentList;
                    objResponse.responseMessage = strRmessage;


                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Get student details for YellowCard
        /// </summary>
        public ResponseStudent GetYellowCardStudentData(BO.Student objStudent)
        {
            // Unlike the JSON-returning methods, this one maps each row into a typed BO.Student
            // and builds its response only at the end instead of filling a shared object.
            try
            {
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                string[] tables = { "StudentMaster" };

                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                // SectionId and IsActive pass through GetIntOrDefault with a fallback of 0, and
                // Action passes through GetStringOrDbNull before binding. BranchId and ClassId are
                // bound as given.
                spParameters.Add("@SectionId", DbType.Int32, GetIntOrDefault(objStudent.SectionId, 0), ParameterDirection.Input);
                spParameters.Add("@IsActive", DbType.Int32, GetIntOrDefault(objStudent.IsActive, 0), ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, GetStringOrDbNull(objStudent.Action), ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This procedure lives in the examptc schema; its rows are loaded into dsdata.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.GetYellowCardStudentData", dsdata, tables, spParameters);
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // Starts empty, so the response carries a list even when no rows come back or the
                // table check below fails.
                List<BO.Student> objStudentList = new List<BO.Student>();
                // Rows are mapped only when exactly one table comes back. Zero or several result
                // sets leave the list empty, while the procedure's code and message are still
                // returned.
                if (dsdata != null && dsdata.Tables.Count == 1)
                {
                    foreach (DataRow dr in dsdata.Tables[0].Rows)
                    {
                        // Column names must match the result set: AdmissionNumber feeds
                        // AdmissionNo and SectionName feeds Section. Convert.ToString turns DBNull
                        // into an empty string, but Convert.ToInt32 on a DBNull StudentId throws,
                        // as does a missing column, and either aborts the whole call with code
                        // "0".
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            Section = Convert.ToString(dr["SectionName"])
                        });
                    }

                }

                // RecordCount is not set here; the list length gives the number of students
                // mapped.
                return new ResponseStudent
                {
                    responseCode = strRcode,
                    responseMessage = strRmessage,
                    responseObject = objStudentList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Uses the same failure shape as the other methods: code "0", the exception
                // message and no object.
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Records that the student's YellowCard was downloaded
        /// </summary>
        public ResponseStudent UpdateYellowCardDownloadStatus(BO.Student objStudent)
        {
            // Records the download for one student in one branch through
            // examptc.UpdateYellowCardDownloadStatus. ExecuteDBQuery runs the procedure without
            // loading a DataSet, so the response carries only the procedure's outputs and a null
            // object.
            try
            {
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "examptc.UpdateYellowCardDownloadStatus", spParameters);
                // The executor call on the line above has completed before this initializer reads
                // the outputs, so @Rcode and @Rmessage hold the procedure's values here.
                return new ResponseStudent { responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode")), responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage")), responseObject = null };
            }
            catch (Exception ex)
            {
                // A failure anywhere, including a missing HttpContext, yields code "0" with the
                // exception message.
                return new ResponseStudent { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Fetches student login details through dbo.StudentLoginDetails, filtered by branch,
        /// class, section, admission status and student status with Action forwarded. The rows come
        /// back as JSON in dtasstring, wrapped the same way as in the school methods.
        /// </summary>
        public ResponseStudent StudentLoginDetails(BO.Student objStudent)
        {
            ResponseStudent objResponse = new ResponseStudent();
            try
            {
                string retJSON = string.Empty;
                Hashtable hshInput = new Hashtable();
                dal.CommandExecutor cmdExecutor = new dal.CommandExecutor((string)((System.Collections.Hashtable)(System.Web.HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                System.Data.DataSet dsdata = new System.Data.DataSet();
                string[] tables = { "Existing School List" };

                dal.SpParameters spParameters = new dal.SpParameters(dal.RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                // AdmissionStatus is bound as a string, while StudentStatus is bound as Int32.
                spParameters.Add("@AdmissionStatus", DbType.String, objStudent.AdmissionStatus, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                spParameters.Add("@StudentStatus", DbType.Int32, objStudent.StudentStatus, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.StudentLoginDetails", dsdata, tables, spParameters);
                string strRcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string strRmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                if (dsdata != null)
                {
                    // An empty table takes the else branch, but the assignments that follow still
                    // replace its code, message and object with the procedure's outputs.
                    if (dsdata.Tables[0].Rows.Count > 0) retJSON = Newtonsoft.Json.JsonConvert.SerializeObject(dsdata.Tables[0]);
                    else
                    {
                        objResponse = new ResponseStudent();
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "No record exist";
                        objResponse.responseObject = null;
                    }

                    List<BO.Student> objStudentList = new List<BO.Student>();
                    objStudentList.Add(new BO.Student
                    {
                        dtasstring = retJSON,
                    });

                    objResponse.responseCode = strRcode;
                    // For example, a section with 30 matching students gives RecordCount 30 and a
                    // dtasstring holding a 30-element JSON array.
                    objResponse.RecordCount = dsdata.Tables[0].Rows.Count;
                    objResponse.responseObject = objStudentList;
                    objResponse.responseMessage = strRmessage;


                }
            }
            catch (Exception ex)
            {
                // Any exception replaces the response with code "0" and the exception message, and
                // that response is returned at once.
                objResponse = new ResponseStudent();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }

}
