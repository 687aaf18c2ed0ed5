/*
 * Three methods on this partial scholasticMaster class each call one SQL Server stored procedure
 * through the dal CommandExecutor. Each reads the connection string from the "Setting" Hashtable
 * kept in the web application state. The two read methods fill a DataSet whose result sets come
 * back in a fixed order, copy each result set row by row into typed lists, and wrap those lists in
 * one scholasticMasterBO inside a ResponsescholasticMasterBO. The save method works the other way:
 * it packs the caller's marks into a table-valued parameter and passes back the procedure's own
 * output code and message. No state is kept between calls, and any exception raised inside a
 * method's try block becomes a response with code "0" and the exception's message.
 */
using BusinessLayer.Reportcard.BO;
using dal;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Web;
using System.Collections;
using System.Net.Http;
using Newtonsoft.Json;





namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Gathers the full report card data for chosen students of one class section. It sends the
        /// filter values and a one-column table of student ids to
        /// ReportCard.GetReportCard2022ForParticularStudents, then copies the eight result sets
        /// into eight lists. Code "1" is set whenever the DataSet holds tables, with RecordCount
        /// summing the rows of all eight sets. Code "0" comes from the else branches or from the
        /// catch.
        /// </summary>
        public ResponsescholasticMasterBO GetReportCard2022ParticularStudents(scholasticMasterBO objscholasticMasterBO)
        {
            // Stays null until one of the branches below fills it; every path that returns assigns
            // it first.
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string is looked up in the "Setting" Hashtable held in
                // HttpContext.Current.Application, so this needs a live web request context.
                // Outside one, or if the entry is missing, the lookup throws and the catch turns
                // that into a code "0" response.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet set = new DataSet();
                // The names are handed to ExecuteDataSet together with the DataSet, but the
                // mapping below reads tables by position 0 to 7, not by name. The procedure must
                // therefore return its result sets in exactly this order; for example, index 3 is
                // read as co-scholastic rows.
                string[] tableNames = new string[] { "SchoolMaster", "ScholasticStudentList", "ScholasticHeader", "CoscholasticStudentList", "DisciplineStudentList", "OtherDetailStudentList", "GradeSubjectStudentList", "RemarksList" };                
                // A single untyped column, which makes it a string column, sent below as a
                // table-valued parameter; SQL Server matches such a table to its table type by
                // column position.
                DataTable studentIdList = new DataTable();
                studentIdList.Columns.Add("studentId");
                // Each requested student becomes one row. An empty StudentIdList sends an empty
                // table, while a null list throws and is reported through the catch.
                foreach (StudentIdList row in objscholasticMasterBO.StudentIdList)
                {
                    studentIdList.Rows.Add(row.studentId);
                }
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objscholasticMasterBO.Action);
                param.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId);
                param.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId);
                param.Add("@Session", DbType.String, objscholasticMasterBO.Session);
                param.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId);
                param.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId);
                // Structured means the whole DataTable travels as one table-valued parameter
                // instead of one call per student.
                param.AddSQL("@studentId", SqlDbType.Structured, studentIdList);
                // Output parameters are given starting values here and read back after the call.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's result sets are loaded into set, in the order that the table
                // indexes below rely on.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetReportCard2022ForParticularStudents", set, tableNames, param);

                string returnCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));


                // These lists are locals built on every call, so the response never shares them
                // with another call.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticHeaderList> objScholasticHeaderList = new List<ScholasticHeaderList>();
                List<CoscholasticList1> objCoScholasticList = new List<CoscholasticList1>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<RemarksList> objRemarksList = new List<RemarksList>();
                List<GradeSubjectMarksList> objGradeSubjectMarksList = new List<GradeSubjectMarksList>();


                // The else branch of this check returns code "0" with the message "Returning value
                // is null" and no payload.
                if (set != null)
                {
                    // Table 0 holds the school and branch details printed on the card.
                    // Convert.ToString turns a DBNull cell into an empty string, so these fields
                    // never fail on nulls, but a missing column name throws and ends in the catch.
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[0].Rows)
                        {
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                BranchId = Convert.ToString(dataRow["BranchId"]),
                                DisplayBranchName = Convert.ToString(dataRow["DisplayBranchName"]),
                                BranchCode = Convert.ToString(dataRow["BranchCode"]),
                                MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dataRow["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dataRow["AddressLine2"]),
                                SocityName = Convert.ToString(dataRow["SocityName"]),
                                AffilatedBy = Convert.ToString(dataRow["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dataRow["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dataRow["SchoolCode"]),
                                EmailId = Convert.ToString(dataRow["EmailId"]),
                                WebsiteUrl = Convert.ToString(dataRow["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dataRow["BranchLogo"]),
                                Palace = Convert.ToString(dataRow["Palace"]),
                                Releasingdate = Convert.ToString(dataRow["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(dataRow["TeacherSignaturePath"])
                            });
                        }
                    }
                    if (set.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[1].Rows)
                        {
                            // Table 1 rows each carry a student together with one subject, exam
                            // and tool, plus marks and ranks. Convert.ToInt32 throws on DBNull, so
                            // a null in any integer column such as ClassId fails the whole call
                            // through the catch. Only PermanentEducationNum is null-guarded and
                            // becomes 0. Note that SubjectId is read from the column
                            // "SubjectMasterID" and AssignedMaximumMarks from "AssignedMaxMarks".
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                        StudentId = Convert.ToInt32(dataRow["StudentId"]),
                        StudentName = Convert.ToString(dataRow["StudentName"]),
                        AdmissionNumber = Convert.ToString(dataRow["AdmissionNumber"]),
                        FatherName = Convert.ToString(dataRow["FatherName"]),
                        MotherName = Convert.ToString(dataRow["MotherName"]),                        
                        RollNo = Convert.ToString(dataRow["RollNo"]),
                        ClassId = Convert.ToInt32(dataRow["ClassId"]),
                        ClassName = Convert.ToString(dataRow["ClassName"]),
                        SectionId = Convert.ToInt32(dataRow["SectionId"]),
                        SectionName = Convert.ToString(dataRow["SectionName"]),
                        MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                        ImagePath = Convert.ToString(dataRow["ImagePath"]),
                        AadharNumber = Convert.ToString(dataRow["AadharNumber"]),
                        DOB = Convert.ToString(dataRow["DOB"]),
                        BloodGroup = Convert.ToString(dataRow["BloodGroup"]),
                        Gender = Convert.ToInt32(dataRow["Gender"]),
                        SubjectId = Convert.ToInt32(dataRow["SubjectMasterID"]),
                        SubjectName = Convert.ToString(dataRow["SubjectName"]),
                        CBSESubjectCode = Convert.ToString(dataRow["CBSESubjectCode"]),
                        IsOptional = Convert.ToInt32(dataRow["IsOptional"]),
                        IsAdditional = Convert.ToInt32(dataRow["IsAdditional"]),
                        IsCompulsory = Convert.ToInt32(dataRow["IsCompulsory"]),
                        ExamId = Convert.ToInt32(dataRow["ExamId"]),
                        ExamName = Convert.ToString(dataRow["ExamName"]),
                        ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                        ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                        ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                        AssignExamToolId = Convert.ToInt32(dataRow["AssignExamToolId"]),
                        MarksObtain = Convert.ToString(dataRow["MarksObtain"]),
                        AssignedMaximumMarks = Convert.ToString(dataRow["AssignedMaxMarks"]),
                        SectionRank = Convert.ToString(dataRow["SectionRank"]),
                        ClassRank = Convert.ToString(dataRow["ClassRank"]),
                                AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                                SRNNo = Convert.ToString(dataRow["SRNNo"]),
                                ApaarId = Convert.ToString(dataRow["ApaarId"]),
                                PermanentEducationNum = dataRow["PermanentEducationNum"] != DBNull.Value ? Convert.ToInt64(dataRow["PermanentEducationNum"]) : 0
                            });
                        }
                    }
                    if (set.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[2].Rows)
                        {
                            // Table 2 holds the column headers of the marks grid: each exam and
                            // tool with its assigned maximum marks for the class, with no student
                            // fields.
                            objScholasticHeaderList.Add(new ScholasticHeaderList
                            {
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamName = Convert.ToString(dataRow["ExamName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                AssignExamToolId = Convert.ToInt32(dataRow["AssignExamToolId"]),
                                ClassId = Convert.ToInt32(dataRow["ClassId"]),
                                AssignedMaxMarks = Convert.ToString(dataRow["AssignedMaxMarks"])
                            });
                        }
                    }
                    if (set.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[3].Rows)
                        {
                            // Table 3 holds co-scholastic results per student and exam. The marks
                            // stay strings, so grade letters and numbers both pass through
                            // unchanged.
                            objCoScholasticList.Add(new CoscholasticList1
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamName = Convert.ToString(dataRow["ExamName"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"])
                        });
                        }
                    }
                    if (set.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[4].Rows)
                        {
                            // Table 4 holds discipline results, in the same shape as table 3 but
                            // without ExamName.
                            objDisciplineMarksList.Add(new DisciplineMarksList
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"])
                            });
                        }
                    }
                    if (set.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[5].Rows)
                        {
                            // Table 5, named OtherDetailStudentList above, is copied into
                            // StudentsMarksList.
                            objStudentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamName = Convert.ToString(dataRow["ExamName"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"])
                            });
                        }
                    }
                    if (set.Tables[6].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[6].Rows)
                        {
                            // Table 6, named GradeSubjectStudentList above, is copied into
                            // GradeSubjectMarksList.
                            objGradeSubjectMarksList.Add(new GradeSubjectMarksList
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"])
                            });
                        }
                    }
                    if (set.Tables[7].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[7].Rows)
                        {
                            // Table 7 holds remarks per student and exam. Here ClassId and
                            // SectionId are kept as strings, while the other lists store such ids
                            // as integers.
                            objRemarksList.Add(new RemarksList
                            {
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                ExamName = Convert.ToString(dataRow["ExamName"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ClassId = Convert.ToString(dataRow["ClassId"]),
                                SectionId = Convert.ToString(dataRow["SectionId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"]),
                                Session = Convert.ToString(dataRow["Session"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"])
                            });
                        }
                    }

                    // A one-element list that wraps all eight lists, so callers read everything
                    // from responseObject[0].
                    List<scholasticMasterBO> scholasticMasterBO = new List<scholasticMasterBO>();
                    scholasticMasterBO.Add(new scholasticMasterBO
                    {
                        SchoolMasterList = objSchoolMasterList,
                        ScholasticHeaderList = objScholasticHeaderList,
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        CoscholasticList = objCoScholasticList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                        GradeSubjectMarksList = objGradeSubjectMarksList,
                        RemarksList = objRemarksList
                    });

                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseObject = scholasticMasterBO;

                    // Reached only after tables 0 to 7 have been indexed above, so the else branch
                    // sets code "0", "Record not found" and RecordCount 0 only when no tables are
                    // present.
                    if (set.Tables.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        // Example: 1 school row, 40 marks rows, 6 header rows and no other rows
                        // give RecordCount 47. The count mixes row kinds and is not a number of
                        // students.
                        objResponse.RecordCount = set.Tables[0].Rows.Count + set.Tables[1].Rows.Count + set.Tables[2].Rows.Count + set.Tables[3].Rows.Count + set.Tables[4].Rows.Count+ set.Tables[5].Rows.Count+set.Tables[6].Rows.Count+ set.Tables[7].Rows.Count;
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
                    // This branch returns a response with code "0", the message "Returning value
                    // is null" and a null responseObject.
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Any lists built before the failure are dropped. The caller gets code "0", the
                // exception text as the message, and a null responseObject.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Fetches the data for entering marks at the semi-tool level. It filters by school,
        /// branch, session, class, section, subject, exam, student and exam tool, and returns
        /// student rows along with the assigned semi-tools. Success here depends only on table 0:
        /// with no student rows the code is "0" and RecordCount is 0, even though responseObject
        /// still carries both lists, including any tool rows from table 1.
        /// </summary>
        public ResponsescholasticMasterBO GetSemiToolsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                Hashtable ht = new Hashtable();
                // This lookup needs the same web application context as the report card method;
                // without it the catch answers with code "0".
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet set = new DataSet();
                // As above, the tables are read below by index: 0 for students and 1 for assigned
                // tools.
                string[] tableNames = new string[] { "StudentList", "AssignedToolsList" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objscholasticMasterBO.Action);
                param.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId);
                param.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId);
                param.Add("@Session", DbType.String, objscholasticMasterBO.Session);
                param.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId);
                param.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId);
                param.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId);
                // ExamId, StudentId and ExamToolId are sent as Int64, while the ids read back from
                // the rows are converted with ToInt32.
                param.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId);
                param.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId);
                param.Add("@ExamToolId", DbType.Int64, objscholasticMasterBO.ExamToolId);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills set with the two result sets in the order listed in tableNames.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetSemiToolsForMarksEntry", set, tableNames, param);

                string returnCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();

                if (set != null)
                {
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[0].Rows)
                        {
                            // Each row pairs a student with a subject, exam, tool and semi-tool,
                            // plus any marks already stored. MarksObtain is read from the column
                            // "Marks". A DBNull in any id column makes Convert.ToInt32 throw,
                            // which fails the call through the catch.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                AdmissionNumber = Convert.ToString(dataRow["AdmissionNumber"]),
                                RollNo = Convert.ToString(dataRow["RollNo"]),
                                ClassId = Convert.ToInt32(dataRow["ClassId"]),
                                ClassName = Convert.ToString(dataRow["ClassName"]),
                                SectionId = Convert.ToInt32(dataRow["SectionId"]),
                                SectionName = Convert.ToString(dataRow["SectionName"]),
                                SubjectName = Convert.ToString(dataRow["SubjectName"]),
                                SubjectId = Convert.ToInt32(dataRow["SubjectId"]),
                                ExamName = Convert.ToString(dataRow["ExamName"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                ExamSemiToolName = Convert.ToString(dataRow["ExamSemiToolName"]),
                                ExamSemiToolId = Convert.ToInt32(dataRow["ExamSemiToolId"]),
                                AssignExamToolId = Convert.ToInt32(dataRow["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["Marks"]),
                            });
                        }
                    }

                    if (set.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in set.Tables[1].Rows)
                        {
                            // Table 1 lists the semi-tools assigned to the exam tool, with no
                            // student fields; this is the set of columns to enter marks under.
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamSemiToolName = Convert.ToString(dataRow["ExamSemiToolName"]),
                                ExamSemiToolId = Convert.ToInt32(dataRow["ExamSemiToolId"]),
                                AssignExamToolId = Convert.ToInt32(dataRow["AssignExamToolId"])
                            });
                        }
                    }

                    // As in the report card method, both lists are wrapped in a single
                    // scholasticMasterBO at index 0 of responseObject.
                    List<scholasticMasterBO> scholasticMasterBO = new List<scholasticMasterBO>();
                    scholasticMasterBO.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList
                    });

                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseObject = scholasticMasterBO;

                    // Unlike the report card method, which tests the table count, this tests
                    // whether any student rows came back.
                    if (set.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        // Example: 30 student rows and 3 tool rows give RecordCount 33.
                        objResponse.RecordCount = set.Tables[0].Rows.Count + set.Tables[1].Rows.Count;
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
                    // This branch returns a response with code "0", the message "Returning value
                    // is null" and no payload.
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Any failure, including a missing column or a null id, ends here with code "0"
                // and the exception message.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        public ResponsescholasticMasterBO SaveSemiToolMarksDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                // The columns are added without a type, so all twelve are string columns. Their
                // order must match the procedure's table type, because the values in Rows.Add
                // below are placed by position.
                DataTable studentList = new DataTable();
                studentList.Columns.Add("RowNo");
                studentList.Columns.Add("StudentId");
                studentList.Columns.Add("ClassId");
                studentList.Columns.Add("SubjectId");
                studentList.Columns.Add("ExamId");
                studentList.Columns.Add("ExamToolId");
                studentList.Columns.Add("ExamSemiToolId");
                studentList.Columns.Add("AssignExamSemiToolId");
                studentList.Columns.Add("Session");
                studentList.Columns.Add("BranchId");
                studentList.Columns.Add("CreatedBy");
                studentList.Columns.Add("MarksObtain");

                // Gives each row a 1-based RowNo in list order; for example, three entries get
                // RowNo 1, 2 and 3.
                int i = 1;
                // A null ScholasticMarksList throws and is reported through the catch, while an
                // empty list sends an empty table to the procedure.
                foreach (ScholasticMarksList row in objscholasticMasterBO.ScholasticMarksList)
                {
                    // Twelve values in the same order as the columns above. Swapping two arguments
                    // would silently store, for example, an ExamId in the SubjectId column.
                    studentList.Rows.Add(i, row.StudentId,row.ClassId, row.SubjectId, row.ExamId, 
                        row.ExamToolId, row.ExamSemiToolId, row.AssignExamSemiToolId, row.Session,row.BranchId, row.CreatedBy, row.MarksObtain);
                    i++;

                }

                Hashtable ht = new Hashtable();
                // As in the read methods, this needs the "Setting" entry in the web application
                // state.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet set = new DataSet();
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.AddSQL("@ScholasticMarksList", SqlDbType.Structured, studentList);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without loading result sets, so only the
                // output parameters carry the outcome.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveSemiToolMarksDetails", param);

                // Read only after the call has run. If a value comes back null or DBNull,
                // Convert.ToString gives an empty string.
                string returnCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string returnMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                objResponse = new ResponsescholasticMasterBO();
                // Passed through as text; for example, @Rcode 1 becomes "1". Unlike the read
                // methods, this code is not fixed by this class.
                objResponse.responseCode = returnCode;
                objResponse.responseMessage = returnMessage;
                objResponse.responseObject = null;
                
            }
            catch (Exception ex)
            {
                // Any failure while building the table or running the procedure ends here with
                // code "0" and the exception message, and whatever the procedure did before
                // failing is not reported.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
    }
}
