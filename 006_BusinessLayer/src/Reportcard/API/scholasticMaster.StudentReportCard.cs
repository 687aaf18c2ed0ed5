/*
 * Fetches everything a class report card needs with one stored-procedure call and copies each
 * returned table into a typed list. GetReportCard2022 sends the action, branch, school, session,
 * class, section and student values to ReportCard.GetReportCard2022Backup, which fills a DataSet
 * whose tables are then read by position, 0 through 11. The rows of each table are converted field
 * by field into one list, and the twelve lists are packed into a single scholasticMasterBO inside
 * a one-element response list. The connection string comes from ASP.NET application state, so the
 * call needs a live HttpContext. Any exception inside the method becomes a response with code "0"
 * and the exception message instead of propagating.
 */
using BusinessLayer.Reportcard.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    /// <summary>
    /// Each call builds its own local lists, so one instance shared across concurrent requests
    /// keeps their results apart.
    /// </summary>
    public partial class scholasticMaster
    {
        /// <summary>
        /// Returns a ResponsescholasticMasterBO instead of throwing. On success responseCode is "1"
        /// and the packed lists are attached; on failure it is "0" with a message and a null
        /// responseObject. The seven input properties go straight to the procedure as parameters
        /// and none is checked here. A null objscholasticMasterBO fails when its first property is
        /// read, and the catch reports that as code "0".
        /// </summary>
        public ResponsescholasticMasterBO GetReportCard2022(scholasticMasterBO objscholasticMasterBO)
        {
            // Starts null; the success path, the else branch and the catch each assign it before
            // returning.
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                Hashtable htOutParam = new Hashtable();

                // Reads the connection string from the Hashtable stored under "Setting" in
                // application state. Outside a web request HttpContext.Current is null, and a
                // missing "Setting" entry means indexing a null Hashtable. Both throw and end in
                // the catch.
                CommandExecutor cmdExec = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet ds = new DataSet();
                // The loops below read ds.Tables by position, not by these names, so the order of
                // the procedure's result sets alone decides which list each set fills: 0 school, 1
                // marks, 2 header, 3 to 6 the per-student detail sets, 7 Top5, 8 Last5, 9
                // AllStudent, 10 remarks, 11 results.
                String[] tableName = { "SchoolMaster", "ScholasticStudentList", "ScholasticHeader", "CoscholasticStudentList", "DisciplineStudentList", "OtherDetailStudentList", "GradeSubjectStudentList", "Top5", "Last5", "AllStudent", "RemarksList", "ResultList" };


                // Parameters are bound by name for SQL Server, so each name must match a parameter
                // the procedure declares or the server rejects the call. The rejection surfaces as
                // an exception and lands in the catch.
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                // @Rcode and @Rmessage are registered as output parameters with placeholder values
                // 0 and an empty string. Whatever the procedure writes to them is only readable
                // after ExecuteDataSet returns.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills ds in place with the procedure's result sets and passes the tableName
                // array along with the parameter collection.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetReportCard2022Backup", ds, tableName, objSpParameters);


                string spOutParam1 = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string spOutParam2 = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // Every list is created empty before any table is read. A result set with no rows
                // therefore still gives an empty list in the response, never null.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticHeaderList> objScholasticHeaderList = new List<ScholasticHeaderList>();
                List<CoscholasticList1> objCoScholasticList = new List<CoscholasticList1>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList1 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList2 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList3 = new List<ScholasticStudentsMarksList>();
                List<GradeSubjectMarksList> objGradeSubjectMarksList = new List<GradeSubjectMarksList>();
                List<RemarksList> objRemarksList = new List<RemarksList>();
                List<ResultList> objResultList = new List<ResultList>();

                if (ds != null)
                {
                    // Each block indexes Tables by position. If ds holds fewer tables than a block
                    // asks for, the DataTableCollection indexer throws and the call ends in the
                    // catch, and lists already filled are dropped.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // All school and branch fields are read as strings, so a DBNull in any
                            // of them becomes an empty string through Convert.ToString. A column
                            // absent from the result set still throws from the DataRow name
                            // indexer.
                            objSchoolMasterList.Add(new SchoolMasterList()
                            {
                                BranchId = Convert.ToString(dr["BranchId"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                Palace = Convert.ToString(dr["Palace"]),
                                Releasingdate = Convert.ToString(dr["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"])
                            });
                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        // Every row mixes student profile columns with a single subject, exam,
                        // tool and mark, and each row becomes one flat object. Nothing here groups
                        // rows by student. Note the renames: column SubjectMasterID fills
                        // SubjectId and AssignedMaxMarks fills AssignedMaximumMarks.
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull column. A single row with a null
                            // in any such column here fails the whole call through the catch. The
                            // string columns and a null PermanentEducationNum (mapped to 0) do not.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                Height = Convert.ToString(dr["Height"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                Gender = Convert.ToInt32(dr["Gender"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                CBSESubjectCode = Convert.ToString(dr["CBSESubjectCode"]),
                                HouseName = Convert.ToString(dr["HouseName"]),
                                IsOptional = Convert.ToInt32(dr["IsOptional"]),
                                IsAdditional = Convert.ToInt32(dr["IsAdditional"]),
                                IsCompulsory = Convert.ToInt32(dr["IsCompulsory"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamMonth = Convert.ToString(dr["ExamMonth"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                                SectionRank = Convert.ToString(dr["SectionRank"]),
                                ClassRank = Convert.ToString(dr["ClassRank"]),
                                RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                                RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                                SRNNo = Convert.ToString(dr["SRNNo"]),
                                ApaarId = Convert.ToString(dr["ApaarId"]),
                                PermanentEducationNum = dr["PermanentEducationNum"] != DBNull.Value ? Convert.ToInt64(dr["PermanentEducationNum"]) : 0,
                                FatherJob = Convert.ToString(dr["FatherJob"]),
                                MotherJob = Convert.ToString(dr["MotherJob"]),
                                Guardian1Name = Convert.ToString(dr["Guardian1Name"]),
                                Guardian1Relation = Convert.ToString(dr["Guardian1Relation"])
                            });
                        }
                    }
                    // Header rows describe the exam and tool columns of the marks grid.
                    // AssignedMaxMarks stays a string, so a non-numeric value passes through as
                    // text, and a null becomes an empty string.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objScholasticHeaderList.Add(new ScholasticHeaderList()
                            {
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                AssignedMaxMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                            });
                        }
                    }
                    // Tables 3 to 6 share the same seven columns and differ only in the list type
                    // they fill. StudentId, ExamId and ExamToolId go through Convert.ToInt32 and
                    // throw on DBNull, while the text columns, including MarksObtain, accept nulls
                    // as empty strings.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            objCoScholasticList.Add(new CoscholasticList1()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                            });
                        }
                    }
                    // Discipline rows use the same seven-column mapping as the co-scholastic table
                    // above.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[4].Rows)
                        {
                            objDisciplineMarksList.Add(new DisciplineMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                            });
                        }
                    }
                    // The set named OtherDetailStudentList fills objStudentsMarksList, which the
                    // response exposes as StudentsMarksList.
                    if (ds.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[5].Rows)
                        {
                            objStudentsMarksList.Add(new StudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                            });
                        }
                    }
                    // The grade-subject rows are the last of the four same-shaped tables and feed
                    // GradeSubjectMarksList.
                    if (ds.Tables[6].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[6].Rows)
                        {
                            objGradeSubjectMarksList.Add(new GradeSubjectMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                ExamName = Convert.ToString(dr["ExamName"])
                            });
                        }
                    }
                    // Top5 rows use different column names and are mapped onto the same
                    // ScholasticStudentsMarksList type. StudentMasterId, ClassMasterId and Section
                    // fill StudentId, ClassId and SectionId, and MarksObtain holds the Total
                    // column. Only these nine properties are set; the rest keep their defaults.
                    if (ds.Tables[7].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[7].Rows)
                        {
                            objScholasticStudentsMarksList1.Add(new ScholasticStudentsMarksList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionId = Convert.ToInt32(dr["Section"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MarksObtain = Convert.ToString(dr["Total"]),
                                Percentage = Convert.ToString(dr["Percentage"])
                            });
                        }
                    }
                    // Same mapping as the Top5 block; only the source table and the response
                    // property it ends up in differ.
                    if (ds.Tables[8].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[8].Rows)
                        {
                            objScholasticStudentsMarksList2.Add(new ScholasticStudentsMarksList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                SectionId = Convert.ToInt32(dr["Section"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MarksObtain = Convert.ToString(dr["Total"]),
                                Percentage = Convert.ToString(dr["Percentage"])
                            });
                        }
                    }
                    // Table 9 rows are counts rather than per-student marks. Only Girls, Boys,
                    // TotalStudent and percentageBetween are filled, and every other property of
                    // ScholasticStudentsMarksList keeps its default. The three counts throw on
                    // DBNull.
                    if (ds.Tables[9].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[9].Rows)
                        {
                            objScholasticStudentsMarksList3.Add(new ScholasticStudentsMarksList()
                            {
                                Girls = Convert.ToInt32(dr["Girls"]),
                                TotalStudent = Convert.ToInt32(dr["TotalStudent"]),
                                percentageBetween = Convert.ToString(dr["percentageBetween"]),
                                Boys = Convert.ToInt32(dr["Boys"])
                            });
                        }
                    }
                    // Remarks and result rows read ClassId and SectionId as strings, unlike the
                    // int ids elsewhere, so a null there becomes an empty string. BranchId, ExamId
                    // and StudentId are still converted to int and throw on null.
                    if (ds.Tables[10].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[10].Rows)
                        {
                            objRemarksList.Add(new RemarksList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                Session = Convert.ToString(dr["Session"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"])
                            });
                        }
                    }
                    // Uses the same columns as the remarks table, filling ResultList instead.
                    if (ds.Tables[11].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[11].Rows)
                        {
                            objResultList.Add(new ResultList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                Session = Convert.ToString(dr["Session"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"])
                            });
                        }
                    }

                    // The response carries a list with exactly one scholasticMasterBO, and all
                    // twelve collections hang off that single element. Top5, Last5 and AllStudent
                    // take the lists filled from tables 7, 8 and 9.
                    List<scholasticMasterBO> response = new List<scholasticMasterBO>();

                    response.Add(new scholasticMasterBO()
                    {
                        SchoolMasterList = objSchoolMasterList,
                        ScholasticHeaderList = objScholasticHeaderList,
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        CoscholasticList = objCoScholasticList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                        GradeSubjectMarksList = objGradeSubjectMarksList,
                        Top5 = objScholasticStudentsMarksList1,
                        Last5 = objScholasticStudentsMarksList2,
                        AllStudent = objScholasticStudentsMarksList3,
                        RemarksList = objRemarksList,
                        ResultList = objResultList
                    });
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseObject = response;
                    // Success is decided by whether ds holds any table, not by row counts. An
                    // empty report therefore still gets code "1" and "Show Record".
                    if (ds.Tables.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        // Sums the row counts of tables 0 through 6 only; tables 7 to 11 are
                        // returned but never counted. Say there is 1 school row, 40 marks rows, 6
                        // header rows, 5 co-scholastic, 3 discipline, 2 other-detail and 4 grade
                        // rows. RecordCount is then 1+40+6+5+3+2+4 = 61, whatever Top5 or the
                        // remarks contain.
                        objResponse.RecordCount = ((ds.Tables[0].Rows.Count) + (ds.Tables[1].Rows.Count) + (ds.Tables[2].Rows.Count) + (ds.Tables[3].Rows.Count) + (ds.Tables[4].Rows.Count) + (ds.Tables[5].Rows.Count) + (ds.Tables[6].Rows.Count));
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
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Catches every failure raised inside the try. That includes a null input, no
                // HttpContext, database or procedure errors, a missing column, or a DBNull in a
                // column read with Convert.ToInt32. Partly filled lists are discarded, and the
                // caller sees only code "0" and ex.Message.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            // Reached only from the success path, with objResponse already carrying the packed
            // lists and the code set by the table-count check.
            return objResponse;
        }
    }
}
