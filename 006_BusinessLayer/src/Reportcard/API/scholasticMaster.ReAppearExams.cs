/*
 * Reads and saves report-card data for re-appear exams and marks entry. Each method reads the
 * connection string from the application's "Setting" hashtable, builds SpParameters for one stored
 * procedure, runs it through a new CommandExecutor, and turns the result into a response object.
 * The read methods map rows from the returned tables into BO lists, or into JSON strings. The save
 * method packs the marks into a DataTable that is sent as a structured parameter. The methods
 * share no state apart from that application setting, and each one catches any exception and
 * returns it as response code "0" with the exception message.
 */
using BusinessLayer.Reportcard.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using Newtonsoft.Json;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Runs the re-appear application procedure with the Action, branch, class, section, exam
        /// and student filters, and returns one scholasticMasterBO that holds two flat lists.
        /// Application rows come from the first result table and subject detail rows from the
        /// second. The code does not group detail rows under their application; both lists are
        /// handed back side by side.
        /// </summary>
        public ResponsescholasticMasterBO GetBranchAndClassWiseAppliedReAppearForm(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;
            try
            {
                // HttpContext.Current is set only while a request is being handled; outside one,
                // this line throws a NullReferenceException, which the catch below turns into a
                // code "0" response.
                System.Collections.Hashtable settingSchools = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)settingSchools["ConnectionString"];
                CommandExecutor dataBase = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                // Rows are read below by position (Tables[0], Tables[1]), not by these names, so
                // the order of the procedure's result sets decides which list each table fills.
                string[] dsTableName = { "StudentReExamApplicationList", "StudentReExamSubjectList" };
                SpParameters sqlParam = new SpParameters(dal.RdbmsType.SqlServer);
                sqlParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                sqlParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                sqlParam.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                sqlParam.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                // The two output parameters are placeholders; their values are read back only
                // after the procedure has run.
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dataBase.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.GetBranchAndClassWiseAppliedReAppearForm", ds, dsTableName, sqlParam);
                var returncode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                var returnMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                List<ApplicationListBO> objApplicationList = new List<ApplicationListBO>();
                List<ApplicationDetailListBO> objApplicationDetailList = new List<ApplicationDetailListBO>();
                if (ds != null)
                {
                    // Indexing Tables[0] throws if the procedure returned no result set at all;
                    // the exception ends up in the catch block.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull cell while Convert.ToString turns
                            // DBNull into an empty string, so a null in any integer column aborts
                            // the whole call into the catch. The date-like columns such as
                            // AppliedOn and SubmittedOn stay strings, formatted by the current
                            // culture if they arrive as DateTime values.
                            objApplicationList.Add(new ApplicationListBO
                            {
                                AcadmicClassId = Convert.ToInt32(dr["AcadmicClassId"]),
                                AcadmicSectionId = Convert.ToInt32(dr["AcadmicSectionId"]),
                                AcadmicSemesterNo = Convert.ToInt32(dr["AcadmicSemesterNo"]),
                                AcademicClassName = Convert.ToString(dr["AcademicClassName"]),
                                AcademicSectionName = Convert.ToString(dr["AcademicSectionName"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                ApplicationNo = Convert.ToString(dr["ApplicationNo"]),
                                ApplicationType = Convert.ToString(dr["ApplicationType"]),
                                AppliedOn = Convert.ToString(dr["AppliedOn"]),
                                ApllicationId = Convert.ToInt32(dr["ApllicationId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                CurrentClassId = Convert.ToInt32(dr["CurrentClassId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamSession = Convert.ToString(dr["ExamSession"]),
                                FailedExamId = Convert.ToInt32(dr["FailedExamId"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Session = Convert.ToString(dr["Session"]),
                                Status = Convert.ToString(dr["Status"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                SubmittedOn = Convert.ToString(dr["SubmittedOn"]),
                                TotalSubjects = Convert.ToInt32(dr["TotalSubjects"])
                            });
                        }
                    }
                    // The second table must exist whenever the first is read; if the procedure
                    // returns only one result set, Tables[1] throws and no partial list is
                    // returned.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Convert.ToDecimal keeps Fees exact, and Convert.ToBoolean accepts a
                            // bit column, a numeric 0/1 or the strings "True"/"False" for
                            // IsSelected.
                            objApplicationDetailList.Add(new ApplicationDetailListBO
                            {
                                AcademicSubjectName = Convert.ToString(dr["AcademicSubjectName"]),
                                AcadmicSubjectId = Convert.ToInt32(dr["AcadmicSubjectId"]),
                                ApplicationDetailId = Convert.ToInt32(dr["ApplicationDetailId"]),
                                AttemptNo = Convert.ToInt32(dr["AttemptNo"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                FailedExamId = Convert.ToInt32(dr["FailedExamId"]),
                                FailedExamName = Convert.ToString(dr["FailedExamName"]),
                                FailedExamSubjectId = Convert.ToInt32(dr["FailedExamSubjectId"]),
                                FailedSubjectId = Convert.ToInt32(dr["FailedSubjectId"]),
                                Fees = Convert.ToDecimal(dr["Fees"]),
                                IsSelected = Convert.ToBoolean(dr["IsSelected"]),
                                ReApplicationId = Convert.ToInt32(dr["ReApplicationId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"])
                            });
                        }
                    }
                    // The result is wrapped as a single-element list because responseObject takes
                    // a list of scholasticMasterBO, even though this call produces only one.
                    var App = new List<scholasticMasterBO>();
                    App.Add(new scholasticMasterBO
                    {
                        ApplicationListBO = objApplicationList,
                        ApplicationDetailListBO = objApplicationDetailList
                    });
                    response = new ResponsescholasticMasterBO();
                    response.responseObject = App;
                    // Success is decided by the application table alone. When it has rows,
                    // RecordCount adds both tables: for example, 3 applications and 7 subject rows
                    // give 10. With no application rows the code is "0" and the count is 0, even
                    // if detail rows were mapped into the list above.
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
                    // This branch runs only when ds itself is null; an empty DataSet goes through
                    // the branch above instead.
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any failure while connecting, executing or converting columns lands here and
                // replaces whatever had been built with a code "0" response that carries the
                // exception text.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;

        }

        /// <summary>
        /// Loads the marks-entry grid for one exam tool. The school, session, subject, exam tool
        /// and student filters are added to the class and section filters, and a procedure whose
        /// name differs from this method's is called. The first table gives per-student rows with
        /// any marks already entered, and the second gives the tools assigned for the selection.
        /// </summary>
        public ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryWithParticularExamToolNew(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;
            try
            {
                System.Collections.Hashtable settingSchools = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)settingSchools["ConnectionString"];
                CommandExecutor dataBase = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] dsTableName = { "StudentList", "AssignedToolsList" };
                SpParameters sqlParam = new SpParameters(dal.RdbmsType.SqlServer);
                sqlParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                sqlParam.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                sqlParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                sqlParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                sqlParam.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                sqlParam.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                sqlParam.Add("@ExamToolId", DbType.Int64, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                sqlParam.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The table name array maps StudentList to Tables[0] and AssignedToolsList to
                // Tables[1]; the mapping below relies on that order.
                dataBase.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.GetScholasticMarksEntryRegularReappearDetails", ds, dsTableName, sqlParam);
                var returncode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                var returnMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));

                // These lists are locals, built new on each call before filling.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Some properties read differently named columns: SubjectId comes from
                            // "SubjectMasterID" and AssignedMaximumMarks from "AssignedMaxMarks",
                            // so renaming a column in the procedure breaks only its own line.
                            // MarksObtain stays a string, so blank or non-numeric entries pass
                            // through unchanged. AttempNo is the only column here guarded against
                            // DBNull, mapping it to 0, while a null in any other integer column
                            // throws.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                IsLocked = Convert.ToInt32(dr["IsLocked"]),
                                AcademicClassId = Convert.ToInt32(dr["AcademicClassId"]),
                                AcademicSectionId = Convert.ToInt32(dr["AcademicSectionId"]),
                                AcadmicSemesterNo = Convert.ToInt32(dr["AcadmicSemesterNo"]),
                                AcademicSubjectID = Convert.ToInt32(dr["AcademicSubjectID"]),
                                AttempNo = Convert.IsDBNull(dr["AttempNo"]) ? 0 : Convert.ToInt32(dr["AttempNo"]),
                                ExamType = Convert.ToString(dr["ExamType"])
                            });
                        }
                    }
                    // Tool rows are mapped even when the student table is empty, yet the response
                    // code below still depends only on the student table.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // The tool list also reads "AssignedMaxMarks" into
                            // AssignedMaximumMarks as a string, matching the student rows so both
                            // can be compared as text.
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"])
                            });
                        }
                    }
                    var App = new List<scholasticMasterBO>();
                    App.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList
                    });
                    response = new ResponsescholasticMasterBO();
                    response.responseObject = App;
                    // For example, 25 student rows and 2 tool rows give RecordCount 27; with no
                    // student rows the count is 0 whatever the tool table holds.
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
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Saves a batch of marks in a single procedure call: every entry in ScholasticMarksList
        /// becomes one row of a DataTable passed as a structured parameter. The response code and
        /// message are taken directly from the procedure's output parameters rather than from any
        /// row count, and no rows are read back.
        /// </summary>
        public ResponsescholasticMasterBO SaveScholasticMarksDetailsNew(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;
            try
            {
                // Columns added without a type default to string, so every value is stored as text
                // and must be convertible to the matching column of the procedure's table type.
                DataTable dataTable = new DataTable();
                // SQL Server table-valued parameters are matched by column position, so this
                // column order must stay aligned both with the value order in Rows.Add below and
                // with the procedure's table type.
                dataTable.Columns.Add("RowNo");
                dataTable.Columns.Add("StudentId");
                dataTable.Columns.Add("ClassId");
                dataTable.Columns.Add("SubjectId");
                dataTable.Columns.Add("ExamId");
                dataTable.Columns.Add("ExamToolId");
                dataTable.Columns.Add("AssignExamToolId");
                dataTable.Columns.Add("Session");
                dataTable.Columns.Add("BranchId");
                dataTable.Columns.Add("CreatedBy");
                dataTable.Columns.Add("MarksObtain");
                dataTable.Columns.Add("AcademicClassId");
                dataTable.Columns.Add("AcademicSectionId");
                dataTable.Columns.Add("AcademicSubjectID");
                dataTable.Columns.Add("AcadmicSemesterNo");
                dataTable.Columns.Add("ExamType");
                dataTable.Columns.Add("SectionId");
                dataTable.Columns.Add("AttempNo");

                // RowNo starts at 1 and goes up by one per item, so three marks entries are
                // numbered 1, 2 and 3, which gives each row a distinct ordinal within this call.
                int rowNumber = 1;
                // A null ScholasticMarksList throws here and is reported through the catch; an
                // empty list sends an empty table to the procedure.
                foreach (var item in objscholasticMasterBO.ScholasticMarksList)
                {
                    // The values are positional and must follow the column order declared above;
                    // swapping two arguments would silently store one field under another's
                    // column.
                    dataTable.Rows.Add(rowNumber, item.StudentId, item.ClassId, item.SubjectId, item.ExamId, item.ExamToolId, item.AssignExamToolId, item.Session, item.BranchId, item.CreatedBy, item.MarksObtain, item.AcademicClassId, item.AcademicSectionId, item.AcademicSubjectID, item.AcadmicSemesterNo, item.ExamType, item.SectionId, item.AttempNo);
                    rowNumber++;
                }

                System.Collections.Hashtable settingSchools = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)settingSchools["ConnectionString"];
                CommandExecutor dataBase = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                SpParameters sqlParam = new SpParameters(dal.RdbmsType.SqlServer);
                // AddSQL is used instead of Add because the structured (table-valued) type exists
                // only in SqlDbType and has no DbType equivalent.
                sqlParam.AddSQL("@ScholasticMarksList", System.Data.SqlDbType.Structured, dataTable, ParameterDirection.Input);
                // The caller's IP address from CommonMethods.GetIPAddress is sent alongside the
                // marks so the procedure receives it with the batch.
                sqlParam.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet, so the outcome is
                // known only through @Rcode and @Rmessage.
                dataBase.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveScholasticMarksDetailsNew", sqlParam);
                var returncode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                var returnMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                response = new ResponsescholasticMasterBO();
                // The Int16 return code is passed on as text, so an output of 1 becomes "1" and
                // the caller sees whatever code the procedure chose.
                response.responseCode = returncode;
                response.responseMessage = returnMessage;
                response.responseObject = null;

            }
            catch (Exception ex)
            {
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Lists the classes and sections of one branch. The only input is BranchId, and the
        /// ClasswiseSection list goes into responseObjects (plural), not responseObject as in the
        /// other methods.
        /// </summary>
        public ResponsescholasticMasterBO GetClass_SectionListBranchWise(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;
            try
            {
                System.Collections.Hashtable settingSchools = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)settingSchools["ConnectionString"];
                CommandExecutor dataBase = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] dsTableName = { "ClassSectionList" };
                SpParameters sqlParam = new SpParameters(dal.RdbmsType.SqlServer);
                sqlParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                dataBase.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.GetAllClass&SectionByBranchId", ds, dsTableName, sqlParam);
                List<ClasswiseSection> objClasswiseSection = new List<ClasswiseSection>();
                // Unlike the other readers, this one checks Tables.Count before indexing, so a
                // procedure that returns no result set falls into the "Returning value is null"
                // branch instead of throwing.
                if (ds != null && ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // ClassID is filled from the "ClassId" column; AcademicSectionId is an
                            // integer, so a DBNull there throws and goes to the catch.
                            objClasswiseSection.Add(new ClasswiseSection
                            {
                                ClassID = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                AcademicSectionId = Convert.ToInt32(dr["AcademicSectionId"])
                            });
                        }
                        response = new ResponsescholasticMasterBO();
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        // RecordCount equals the number of mapped rows, since each table row adds
                        // exactly one ClasswiseSection.
                        response.RecordCount = objClasswiseSection.Count;
                        response.responseObjects = objClasswiseSection;
                    }
                }
                else
                {
                    // Here responseObject is cleared, while the list property this method uses on
                    // success is responseObjects.
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
            }
            // This method has a single return point; the catch only replaces the response and
            // falls through to it.
            return response;
        }

        /// <summary>
        /// Fetches the regular and re-appear exam record for a set of students and returns five
        /// result tables as JSON strings instead of typed lists. The student IDs go in as a
        /// one-column table-valued parameter, and the response code and message come from the
        /// procedure's outputs.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetStudentRegularReAppearExamRecord(scholasticMasterBO objscholasticMasterBO)
        {
            string jsonResultStudents = string.Empty;
            string jsonResultExams = string.Empty;
            string jsonResultClasses = string.Empty;
            string jsonResultSubjects = string.Empty;
            string jsonResultTools = string.Empty;
            try
            {
                System.Collections.Hashtable settingSchools = (System.Collections.Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)settingSchools["ConnectionString"];
                CommandExecutor dataBase = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] dsTableName = { "ListData", "Students", "Subjects", "Tools", "AssignSubject" };
                // The single untyped column makes each student ID a string, which must convert to
                // the column type of the procedure's table type, as it is matched by position.
                var dataTable = new DataTable();
                dataTable.Columns.Add("studentId");
                // A null StudentIdList throws here and is reported through the catch; an empty
                // list sends an empty table.
                foreach (var ex in objscholasticMasterBO.StudentIdList)
                {
                    dataTable.Rows.Add(ex.studentId);
                }

                SpParameters sqlParam = new SpParameters(dal.RdbmsType.SqlServer);
                sqlParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                sqlParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                sqlParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                sqlParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                sqlParam.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                sqlParam.AddSQL("@studentId", System.Data.SqlDbType.Structured, dataTable, ParameterDirection.Input);
                sqlParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dataBase.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "ReportCard.GetStudentRegularReAppearExamRecord", ds, dsTableName, sqlParam);
                var returncode = Convert.ToString(sqlParam.GetOutputParamValue("@Rcode"));
                var returnMessage = Convert.ToString(sqlParam.GetOutputParamValue("@Rmessage"));
                var scholasticList = new List<scholasticMasterBO>();
                // Only the first table's row count is checked, yet Tables[1] to Tables[4] are
                // indexed after it, so fewer than five result sets throws an
                // IndexOutOfRangeException that ends in the catch. The local variable names do not
                // follow the dsTableName names; the mapping is purely by position: table 0 to
                // dtasstring, table 1 to dtasstring1, through table 4 to dtasstring4.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    // JsonConvert writes a DataTable as a JSON array with one object per row,
                    // keyed by column name, so column names from the procedure become the JSON
                    // property names.
                    jsonResultStudents = JsonConvert.SerializeObject(ds.Tables[0]);
                    jsonResultExams = JsonConvert.SerializeObject(ds.Tables[1]);
                    jsonResultClasses = JsonConvert.SerializeObject(ds.Tables[2]);
                    jsonResultSubjects = JsonConvert.SerializeObject(ds.Tables[3]);
                    jsonResultTools = JsonConvert.SerializeObject(ds.Tables[4]);
                    scholasticList.Add(new scholasticMasterBO
                    {
                        dtasstring = jsonResultStudents,
                        dtasstring1 = jsonResultExams,
                        dtasstring2 = jsonResultClasses,
                        dtasstring3 = jsonResultSubjects,
                        dtasstring4 = jsonResultTools
                    });
                }
                // This is returned even when the first table is empty; scholasticList is then an
                // empty list, and the code and message are whatever the procedure set.
                return new ResponseClass<scholasticMasterBO>(returnMessage, returncode, 0, scholasticList);
            }
            catch (Exception ex)
            {
                // The object initializer runs after the constructor, so its responseCode,
                // responseMessage and responseObject values are the ones the caller sees, with the
                // exception message in place of the empty string.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null)
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
    }
}
