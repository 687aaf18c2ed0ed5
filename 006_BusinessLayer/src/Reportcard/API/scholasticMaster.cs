/*
 * Runs three report-card stored procedures and turns their result sets into response objects for
 * the caller. Each method reads the connection string from the application's "Setting" table,
 * creates its own CommandExecutor and DataSet, fills SpParameters from the incoming
 * scholasticMasterBO, and calls ExecuteDataSet. The two marks-entry methods map the first two
 * result tables, row by row, into typed lists. The report-card method instead turns each of up to
 * nine tables into a JSON string. No state is shared between calls, and any exception becomes a
 * response with code "0" and the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    /// <summary>
    /// Each call to the two marks-entry methods builds its own local lists; the list properties are
    /// not filled by them.
    /// </summary>
    public partial class scholasticMaster
    {

        /// <summary>
        /// Fetches the students and the assigned exam tools for one class, section, subject, exam
        /// and exam tool, optionally narrowed to one student, and wraps both lists in a single
        /// scholasticMasterBO.
        /// </summary>
        public ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {

            // Every path, whether success, empty, null DataSet or exception, assigns a new
            // response before returning, so callers never receive null from this method.
            ResponsescholasticMasterBO response = null;
            try
            {

                Hashtable ht = new Hashtable();
                // Works only inside a web request, where HttpContext.Current and the "Setting"
                // application entry exist; otherwise the exception is caught below and its message
                // is returned.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The names are given to the result tables in the order the procedure returns
                // them; the mapping below reads the tables by index 0 and 1, so the procedure's
                // result order is what counts.
                string[] tblName = new string[] {
                        "StudentList",
                        "AssignedToolsList",
                    };
                SpParameters p = new SpParameters(RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objscholasticMasterBO.Action, System.Data.ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, System.Data.ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, System.Data.ParameterDirection.Input);
                p.Add("@Session", DbType.String, objscholasticMasterBO.Session, System.Data.ParameterDirection.Input);
                p.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, System.Data.ParameterDirection.Input);
                p.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, System.Data.ParameterDirection.Input);
                p.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, System.Data.ParameterDirection.Input);
                p.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, System.Data.ParameterDirection.Input);
                p.Add("@ExamToolId", DbType.Int64, objscholasticMasterBO.ExamToolId, System.Data.ParameterDirection.Input);
                p.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, System.Data.ParameterDirection.Input); // added for Particular StudentId on 11-09-2020
                // The two output parameters are registered with placeholder values; the procedure
                // fills them, and they are read back after execution.
                p.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticDetailsForMarksEntryWithParticularExamTool", ds, tblName, p);
                var Rcode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {

                    // Indexing Tables[0] and Tables[1] assumes the procedure returned at least two
                    // result sets; with fewer, the indexer throws and the catch block returns code
                    // "0" with that message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow data in ds.Tables[0].Rows)
                        {
                            // One entry per student row. Convert.ToInt32 throws on a DBNull id
                            // column, which aborts the whole call through the catch, while
                            // Convert.ToString turns a DBNull text column into an empty string.
                            // SubjectId comes from the "SubjectMasterID" column here, and marks
                            // stay strings.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(data["StudentId"]),
                                StudentName = Convert.ToString(data["StudentName"]),
                                AdmissionNumber = Convert.ToString(data["AdmissionNumber"]),
                                FatherName= Convert.ToString(data["FatherName"]),
                                RollNo = Convert.ToString(data["RollNo"]),
                                ClassId = Convert.ToInt32(data["ClassId"]),
                                ClassName = Convert.ToString(data["ClassName"]),
                                SectionId = Convert.ToInt32(data["SectionId"]),
                                SectionName = Convert.ToString(data["SectionName"]),
                                SubjectName = Convert.ToString(data["SubjectName"]),
                                SubjectId = Convert.ToInt32(data["SubjectMasterID"]),
                                ExamName = Convert.ToString(data["ExamName"]),
                                ExamId = Convert.ToInt32(data["ExamId"]),
                                ExamToolName = Convert.ToString(data["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(data["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(data["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(data["MarksObtain"]),
                                AssignedMaximumMarks= Convert.ToString(data["AssignedMaxMarks"]),  //added on 29-09-2020
                                CreatedBy = Convert.ToInt32(data["CreatedBy"]),
                                StaffName = Convert.ToString(data["StaffName"]),
                                UpdatedOn = Convert.ToString(data["UpdatedOn"])

                            });

                        }
                    }



                    // The second table lists the tools assigned to the exam. It is mapped
                    // independently of the student table, so tools are returned even when no
                    // student rows exist.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow data in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ClassId = Convert.ToInt32(data["ClassId"]),
                                SubjectName = Convert.ToString(data["SubjectName"]),
                                SubjectId = Convert.ToInt32(data["SubjectId"]),
                                ExamName = Convert.ToString(data["ExamName"]),
                                ExamId = Convert.ToInt32(data["ExamId"]),
                                ExamToolName = Convert.ToString(data["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(data["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(data["AssignExamToolId"]),
                                AssignedMaximumMarks = Convert.ToString(data["AssignedMaxMarks"]),   //added on 29-09-2020

                            });
                        }
                    }

                    // Both lists travel inside a single wrapper object, so responseObject always
                    // has exactly one element on this path.
                    List<scholasticMasterBO> ScholasticList = new List<scholasticMasterBO>();
                    ScholasticList.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList,
                    });

                    response = new ResponsescholasticMasterBO();
                    // responseObject is set before the row check, so the "Record not found" case
                    // still carries the wrapper with an empty student list and possibly a filled
                    // tool list.
                    response.responseObject = ScholasticList;
                    // Success depends only on student rows. RecordCount adds both tables, so 30
                    // students and 4 tools give 34, while 0 students and 4 tools give code "0" and
                    // a count of 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = ds.Tables[0].Rows.Count+ ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }

                }
                else
                {
                    // Reached only when the DataSet reference is null. The response then has no
                    // payload and returns immediately.
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;

                }

            }
            catch (Exception ex)
            {
                // The exception message replaces the payload. Code "0" is the same as for an empty
                // result, so callers must inspect responseMessage to tell an error from no
                // records.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;

            }
            return response;
        }

        /// <summary>
        /// Builds report-card data for a list of selected students in one class and section. Up to
        /// nine result tables are serialized to JSON strings in order, and the caller parses them.
        /// </summary>
        public BusinessLayer.CommonClass.ResponseClass<scholasticMasterBO> GetReportCardForSelectedStudents2026(scholasticMasterBO objscholasticMasterBO)
        {
            // Each string defaults to empty, so a table the procedure does not return shows up as
            // an empty string rather than null in the result object.
            string sData = String.Empty;
            string Data = String.Empty;
            string Data1 = String.Empty;
            string Data2 = String.Empty;
            string Data3 = String.Empty;
            string Data4 = String.Empty;
            string Data5 = String.Empty;
            string Data6 = String.Empty;
            string Data7 = String.Empty;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Nine table names, one for each JSON field filled below; the position of each
                // table decides which dtasstring property receives it.
                string[] tblName = new string[] {
                        "SchoolMaster",
                        "ScholasticStudentList",
                        "ScholasticHeader",
                        "CoscholasticStudentList",
                        "DisciplineStudentList",
                        "OtherDetailStudentList",
                        "GradeSubjectStudentList",
                        "ScholasticSemiStudentList",
                        "RemarksList"

                        
                    };
                // Table-valued input holding the selected student ids. The column has no declared
                // type, so DataTable stores it as string and each id is converted to text when
                // added.
                DataTable studentIdTable = new DataTable();

                studentIdTable.Columns.Add("studentId");

                // A null StudentIdList is tolerated: the table is still sent, but with no rows,
                // and how the procedure treats an empty set is decided on the server.
                if (objscholasticMasterBO.StudentIdList != null)
                {
                    foreach (var data in objscholasticMasterBO.StudentIdList)
                    {
                        studentIdTable.Rows.Add(data.studentId);
                    }
                }

                SpParameters p = new SpParameters(RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objscholasticMasterBO.Action, System.Data.ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, System.Data.ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, System.Data.ParameterDirection.Input);
                p.Add("@Session", DbType.String, objscholasticMasterBO.Session, System.Data.ParameterDirection.Input);
                p.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, System.Data.ParameterDirection.Input);
                p.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, System.Data.ParameterDirection.Input);
                // Sent as a structured (table-valued) parameter, so the DataTable's column layout
                // must match the table type the procedure expects.
                p.AddSQL("@studentId", SqlDbType.Structured, studentIdTable, System.Data.ParameterDirection.Input);

                p.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetReportCardForSelectedStudents2026", ds, tblName, p);
                // Unlike the marks-entry methods, the procedure's own code and message are passed
                // back to the caller in the response below.
                var Rcode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> lstsnBO = new List<scholasticMasterBO>();
                // Guards against a result with no tables; in that case lstsnBO stays an empty
                // list, not null.
                if (ds != null && ds.Tables.Count > 0)
                {

                    if (ds.Tables.Count > 0)
                    {

                        // Newtonsoft serializes a DataTable as a JSON array of objects, one per
                        // row, keyed by column name. An empty table gives "[]", which differs from
                        // the "" of a table that was never returned.
                        sData = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // Each following check uses the table count, so a partial result fills only
                    // the leading fields. For example, 3 returned tables fill dtasstring,
                    // dtasstring1 and dtasstring2 and leave the other six empty.
                    if (ds.Tables.Count > 1)
                    {

                        Data = JsonConvert.SerializeObject(ds.Tables[1]);
                    }
                    if (ds.Tables.Count > 2)
                    {
                        Data1 = JsonConvert.SerializeObject(ds.Tables[2]);
                    }
                    if (ds.Tables.Count > 3)
                    {

                        Data2 = JsonConvert.SerializeObject(ds.Tables[3]);
                    }
                    if (ds.Tables.Count > 4)
                    {
                        Data3 = JsonConvert.SerializeObject(ds.Tables[4]);
                    }
                    if (ds.Tables.Count > 5)
                    {
                        Data4 = JsonConvert.SerializeObject(ds.Tables[5]);
                    }
                    if (ds.Tables.Count > 6)
                    {
                        Data5 = JsonConvert.SerializeObject(ds.Tables[6]);
                    }
                    if (ds.Tables.Count > 7)
                    {
                        Data6 = JsonConvert.SerializeObject(ds.Tables[7]);
                    }
                    if (ds.Tables.Count > 8)
                    {
                        Data7 = JsonConvert.SerializeObject(ds.Tables[8]);
                    }

                    // Mapping is shifted by one name: table 0 goes to dtasstring, and table n (n ≥
                    // 1) goes to dtasstringn. Each Data variable holds the table one index above
                    // its suffix.
                    lstsnBO.Add(new scholasticMasterBO()
                    {
                        dtasstring = sData,
                        dtasstring1 = Data,
                        dtasstring2 = Data1,
                        dtasstring3 = Data2,
                        dtasstring4 = Data3,
                        dtasstring5 = Data4,
                        dtasstring6 = Data5,
                        dtasstring7 = Data6,
                        dtasstring8 = Data7
                    });

                }
                // The count passed is the number of result tables, not the number of rows; with a
                // null DataSet it is 0 and the list is empty.
                return new ResponseClass<scholasticMasterBO>(Rmessage, Rcode, ds != null ? ds.Tables.Count : 0, lstsnBO);

            }
            catch (Exception ex)
            {
                // The object initializer sets the code, the exception message and the null payload
                // after the constructor runs, so these values are what the caller sees.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Same flow as GetScholasticDetailsForMarksEntryToolWise, narrowed further by
        /// ExamSemiToolId. It maps semi-tool names and ids instead of staff, father name and
        /// maximum marks data.
        /// </summary>
        public ResponsescholasticMasterBO GetSemiToolsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {

            ResponsescholasticMasterBO response = null;
            try
            {

                Hashtable ht = new Hashtable();
                // Needs HttpContext.Current, as in the other methods; outside a web request the
                // failure is caught and returned as code "0".
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblName = new string[] {
                        "StudentList",
                        "AssignedToolsList",
                    };
                SpParameters p = new SpParameters(RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objscholasticMasterBO.Action, System.Data.ParameterDirection.Input);
                p.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, System.Data.ParameterDirection.Input);
                p.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, System.Data.ParameterDirection.Input);
                p.Add("@Session", DbType.String, objscholasticMasterBO.Session, System.Data.ParameterDirection.Input);
                p.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, System.Data.ParameterDirection.Input);
                p.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, System.Data.ParameterDirection.Input);
                p.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, System.Data.ParameterDirection.Input);
                p.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, System.Data.ParameterDirection.Input);
                p.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, System.Data.ParameterDirection.Input); // added for Particular StudentId on 11-09-2020
                // Both the tool id and the semi-tool id are sent, so a call can target one
                // semi-tool under a given exam tool.
                p.Add("@ExamToolId", DbType.Int64, objscholasticMasterBO.ExamToolId, System.Data.ParameterDirection.Input);
                p.Add("@ExamSemiToolId", DbType.Int64, objscholasticMasterBO.ExamSemiToolId, System.Data.ParameterDirection.Input);
                p.Add("@Rcode", DbType.Int16, 0, System.Data.ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", System.Data.ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetSemiToolsForMarksEntryToolWise", ds, tblName, p);
                var Rcode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {

                    // As in the tool-wise method, a missing first or second result table makes the
                    // indexer throw, and the catch block turns that into code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow data in ds.Tables[0].Rows)
                        {
                            // SubjectId is read from a "SubjectId" column here, and MarksObtain
                            // from a "Marks" column. A DBNull in any Convert.ToInt32 column aborts
                            // the call through the catch.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(data["StudentId"]),
                                StudentName = Convert.ToString(data["StudentName"]),
                                AdmissionNumber = Convert.ToString(data["AdmissionNumber"]),
                                RollNo = Convert.ToString(data["RollNo"]),
                                ClassId = Convert.ToInt32(data["ClassId"]),
                                ClassName = Convert.ToString(data["ClassName"]),
                                SectionId = Convert.ToInt32(data["SectionId"]),
                                SectionName = Convert.ToString(data["SectionName"]),
                                SubjectName = Convert.ToString(data["SubjectName"]),
                                SubjectId = Convert.ToInt32(data["SubjectId"]),
                                ExamName = Convert.ToString(data["ExamName"]),
                                ExamId = Convert.ToInt32(data["ExamId"]),
                                ExamToolName = Convert.ToString(data["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(data["ExamToolId"]),
                                ExamSemiToolName = Convert.ToString(data["ExamSemiToolName"]),
                                ExamSemiToolId= Convert.ToInt32(data["ExamSemiToolId"]),
                                AssignExamToolId = Convert.ToInt32(data["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(data["Marks"])

                            });
                        }
                    }



                    // Only exam, tool, semi-tool and assignment fields are set for each assigned
                    // semi-tool, so ClassId, SubjectId and the maximum-marks properties keep their
                    // defaults.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow data in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ExamId = Convert.ToInt32(data["ExamId"]),
                                ExamToolName = Convert.ToString(data["ExamToolName"]),
                                ExamSemiToolName = Convert.ToString(data["ExamSemiToolName"]),
                                ExamSemiToolId = Convert.ToInt32(data["ExamSemiToolId"]),
                                AssignExamToolId = Convert.ToInt32(data["AssignExamToolId"])

                            });
                        }
                    }

                    // The result has one wrapper holding both lists, the same shape as the
                    // tool-wise method, so callers can handle both responses the same way.
                    List<scholasticMasterBO> ScholasticList = new List<scholasticMasterBO>();
                    ScholasticList.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList,
                    });

                    response = new ResponsescholasticMasterBO();
                    response.responseObject = ScholasticList;
                    // Status depends on student rows only. For example, 25 marks rows and 3
                    // semi-tools give RecordCount 28 with code "1".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = 0;
                    }

                }
                else
                {
                    // Null DataSet case: code "0", no payload, and the method returns at once
                    // without reaching the shared return below.
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;

                }

            }
            catch (Exception ex)
            {
                // Errors and empty results both carry code "0"; only the message text tells them
                // apart.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;

            }
            return response;
        }

    }
}
