/*
 * Moves co-scholastic grading data between report-card screens and SQL Server stored procedures in
 * the ReportCard schema. Each method reads the connection string from the application's "Setting"
 * hashtable and builds named parameters. Input lists are turned into numbered DataTables and sent
 * as table-valued parameters; each method then runs one procedure and wraps the outcome in a
 * ResponseGradeSubjectMasterBO. The two Save methods take their response code and message from the
 * procedure's @Rcode and @Rmessage outputs. The two Get methods map the first result table into a
 * list and set the code from its row count. Every method catches any exception and returns it as
 * code "0" with the exception message instead of throwing.
 */
using System;
using System.Collections;
using System.Web;
using System.Collections.Generic;
using BusinessLayer.Reportcard.BO;
using System.Data;
using dal;
using BusinessLayer.CommonClass;

namespace BusinessLayer.Reportcard.API
{
    /// <summary>
    /// Callers reach the methods through _getInstance; apart from that instance, the only state
    /// kept between calls is the two list properties that the Get methods replace.
    /// </summary>
    public class GradeSubjectMaster
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first read of that property.
        /// </summary>
        private static GradeSubjectMaster objectGradeSubjectMaster;
        /// <summary>
        /// The first read creates the instance and every later read returns that same object, so
        /// the list properties below are shared by all callers that go through _getInstance.
        /// </summary>
        public static GradeSubjectMaster _getInstance
        {
            get
            {
                if (objectGradeSubjectMaster == null)
                {
                    objectGradeSubjectMaster = new GradeSubjectMaster();
                }
                return objectGradeSubjectMaster;
            }
        }

        public ResponseGradeSubjectMasterBO SaveGradeSubjectClassAssignment(GradeSubjectMasterBO objGradeSubjectMasterBO)
        {
            ResponseGradeSubjectMasterBO objResponse = null;
            try
            {
                // Columns are created without a type, so they hold strings. The RowNo, ClassId
                // order must match the server table type, because a structured parameter is
                // matched to it by position.
                DataTable dtClass = new DataTable();
                dtClass.Columns.Add("RowNo");
                dtClass.Columns.Add("ClassId");

                DataTable dtMarksValue = new DataTable();
                dtMarksValue.Columns.Add("RowNo");
                dtMarksValue.Columns.Add("CommonMasterValueCode");

                // RowNo numbers rows from 1 in list order, so classes 5, 7 and 9 become rows
                // (1,5), (2,7) and (3,9).
                int RowNo = 1;
                foreach (ClassIdList dr in objGradeSubjectMasterBO.ClassIdList)
                {
                    dtClass.Rows.Add(RowNo, dr.ClassId);
                    RowNo = RowNo + 1;
                }

                // Numbering restarts at 1 for the value list, so each table carries its own 1..n
                // sequence.
                RowNo = 1;
                foreach (CoscholasticValueList dr in objGradeSubjectMasterBO.CoscholasticValueList)
                {
                    dtMarksValue.Rows.Add(RowNo, dr.CommonMasterValueCode);
                    RowNo = RowNo + 1;
                }

                Hashtable ht = new Hashtable();
                // The connection string comes from HttpContext.Current.Application, so this needs
                // a live web request. Outside one, HttpContext.Current is null and the call ends
                // in the catch.
                CommandExecutor cmdExecutorGradeGenerate = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objGradeSubjectMasterBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objGradeSubjectMasterBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@CommonMasterCode", DbType.Int32, objGradeSubjectMasterBO.CommonMasterCode, ParameterDirection.Input);
                spParameters.Add("@TermName", DbType.String, objGradeSubjectMasterBO.TermName, ParameterDirection.Input);
                spParameters.AddSQL("@CoscholasticClassList", SqlDbType.Structured, dtClass, System.Data.ParameterDirection.Input);
                spParameters.AddSQL("@CoscholasticValueList", SqlDbType.Structured, dtMarksValue, System.Data.ParameterDirection.Input);
                // The caller's IP address is stored along with the assignment.
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // The procedure sets @Rcode and @Rmessage, and both are read back once it has run.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // No result table is collected here; only the output parameters are read after the
                // call.
                cmdExecutorGradeGenerate.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveGradeSubjectClassAssignment", spParameters);
                // Convert.ToString turns a DBNull output into an empty string rather than
                // throwing, so the code and message are always strings.
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseGradeSubjectMasterBO();
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any failure, whether a bad cast, a null list or a database error, is reported as
                // code "0" with the exception text, and responseObject stays null.
                objResponse = new ResponseGradeSubjectMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Holds the list built by the last GetGradeSubjectClassAssignment call. Because the
        /// instance is shared, a later call from any caller replaces it.
        /// </summary>
        public List<GradeSubjectList> objGradeSubjectList
        {
            get;
            set;
        }
        /// <summary>
        /// Reads the class assignments for one branch, class, master code and term from
        /// ReportCard.GetGradeSubjectClassAssignment. The rows come back inside a one-element list
        /// whose GradeSubjectList holds them.
        /// </summary>
        public ResponseGradeSubjectMasterBO GetGradeSubjectClassAssignment(GradeSubjectMasterBO objGradeSubjectMasterBO)
        {
            ResponseGradeSubjectMasterBO objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutorGradeGenerate = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The filled table is given the name "CategoryList", but the mapping below reads
                // it by index 0.
                string[] tableNames = { "CategoryList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objGradeSubjectMasterBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objGradeSubjectMasterBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@CommonMasterCode", DbType.Int32, objGradeSubjectMasterBO.CommonMasterCode, ParameterDirection.Input);
                spParameters.Add("@TermName", DbType.String, objGradeSubjectMasterBO.TermName, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutorGradeGenerate.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetGradeSubjectClassAssignment", ds, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The list is published to objGradeSubjectList before it is filled, so the
                // property ends up holding the same rows that go into the response.
                List<GradeSubjectList> gradeSubjectList = new List<GradeSubjectList>();
                objGradeSubjectList = gradeSubjectList;
                if (ds != null)
                {
                    // If no table was filled, Tables[0] throws and the catch reports code "0"; an
                    // empty table just skips the loop.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull id or code column, which sends
                            // the whole call to the catch. Convert.ToString turns DBNull text
                            // columns into empty strings.
                            gradeSubjectList.Add(new GradeSubjectList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                IsActive = Convert.ToString(dr["IsActive"])
                            });
                        }
                    }
                    // The rows are always wrapped in a single GradeSubjectMasterBO, even when the
                    // list is empty.
                    List<GradeSubjectMasterBO> objList = new List<GradeSubjectMasterBO>();
                    objList.Add(new GradeSubjectMasterBO { GradeSubjectList = gradeSubjectList });
                    objResponse = new ResponseGradeSubjectMasterBO();
                    objResponse.responseObject = objList;
                    // The code and message come from the row count, not from @Rcode and @Rmessage.
                    // For example, 4 rows give "1", "Show Record" and RecordCount 4, while 0 rows
                    // give "0", "Record not found" and RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseGradeSubjectMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseGradeSubjectMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Holds the list built by the last GetGradeSubjectStudentMarks call, and is replaced on
        /// each call the same way as objGradeSubjectList.
        /// </summary>
        public List<StudentsMarksList> objStudentsMarksList
        {
            get;
            set;
        }
        /// <summary>
        /// Loads each student's marks for one class, section, co-scholastic value and term from
        /// ReportCard.GetGradeSubjectStudentMarks. The rows are shaped and counted the same way as
        /// in GetGradeSubjectClassAssignment but go into StudentsMarksList.
        /// </summary>
        public ResponseGradeSubjectMasterBO GetGradeSubjectStudentMarks(GradeSubjectMasterBO objGradeSubjectMasterBO)
        {
            ResponseGradeSubjectMasterBO objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutorGradeGenerate = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableNames = { "CategoryList" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // The filter is class, section, value code and term; no branch parameter is passed
                // here.
                spParameters.Add("@ClassId", DbType.Int32, objGradeSubjectMasterBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objGradeSubjectMasterBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@CommonMasterValueCode", DbType.Int32, objGradeSubjectMasterBO.CommonMasterValueCode, ParameterDirection.Input);
                spParameters.Add("@TermName", DbType.String, objGradeSubjectMasterBO.TermName, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutorGradeGenerate.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetGradeSubjectStudentMarks", ds, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<StudentsMarksList> studentsMarksList = new List<StudentsMarksList>();
                objStudentsMarksList = studentsMarksList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Marks is read as a string, so a DBNull mark becomes an empty string,
                            // while the integer id columns still throw on DBNull.
                            studentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                Marks = Convert.ToString(dr["Marks"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }
                    List<GradeSubjectMasterBO> objList = new List<GradeSubjectMasterBO>();
                    objList.Add(new GradeSubjectMasterBO { StudentsMarksList = studentsMarksList });
                    objResponse = new ResponseGradeSubjectMasterBO();
                    objResponse.responseObject = objList;
                    // With 0 rows the code is "0", yet responseObject still carries an empty
                    // StudentsMarksList.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseGradeSubjectMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseGradeSubjectMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        public ResponseGradeSubjectMasterBO SaveGradeSubjectStudentMarks(GradeSubjectMasterBO objGradeSubjectMasterBO)
        {
            ResponseGradeSubjectMasterBO objResponse = null;
            try
            {
                // The column order RowNo, StudentId, CommonMasterValueCode, CommonMasterValueName,
                // Marks must match the order of the values added in the loop below and the server
                // table type.
                DataTable dtStdMarksList = new DataTable();
                dtStdMarksList.Columns.Add("RowNo");
                dtStdMarksList.Columns.Add("StudentId");
                dtStdMarksList.Columns.Add("CommonMasterValueCode");
                dtStdMarksList.Columns.Add("CommonMasterValueName");
                dtStdMarksList.Columns.Add("Marks");

                // Rows are numbered 1..n in list order. An empty StudentsMarksList sends an empty
                // table, while a null one throws and is reported as code "0".
                int RowNo = 1;
                foreach (StudentsMarksList dr in objGradeSubjectMasterBO.StudentsMarksList)
                {
                    dtStdMarksList.Rows.Add(RowNo, dr.StudentId, dr.CommonMasterValueCode, dr.CommonMasterValueName, dr.Marks);
                    RowNo = RowNo + 1;
                }

                Hashtable ht = new Hashtable();
                CommandExecutor cmdExecutorGradeGenerate = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@BranchId", DbType.Int32, objGradeSubjectMasterBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@CreatedBy", DbType.Int32, objGradeSubjectMasterBO.CreatedBy, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objGradeSubjectMasterBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@TermName", DbType.String, objGradeSubjectMasterBO.TermName, ParameterDirection.Input);
                // SqlDbType.Structured sends the whole DataTable as one parameter, so all students
                // are saved in a single procedure call.
                spParameters.AddSQL("@CoscholasticStudentMarksList", SqlDbType.Structured, dtStdMarksList, System.Data.ParameterDirection.Input);
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutorGradeGenerate.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveGradeSubjectStudentMarks", spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                objResponse = new ResponseGradeSubjectMasterBO();
                // Here the code is whatever the procedure writes to @Rcode, not a value derived
                // from a row count.
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseGradeSubjectMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
