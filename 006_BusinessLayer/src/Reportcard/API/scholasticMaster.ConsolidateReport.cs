/*
 * Builds a consolidated report-card response by calling the ReportCard.GetConsolidateRecord stored
 * procedure once and mapping its twelve result sets, read by position, into typed lists. The
 * request's action, branch, school, session, class, section, student and term become procedure
 * inputs, and the connection string comes from the settings hashtable held in the current HTTP
 * application state. Each result table is converted row by row into its own list, and all the
 * lists are packed into a single scholasticMasterBO placed inside the response's responseObject.
 * Any exception raised while connecting, querying or mapping is turned into a failure response
 * carrying the exception message instead of propagating to the caller.
 */
using BusinessLayer.Reportcard.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using dal;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {

        /// <summary>
        /// On success, returns a response with responseCode "1" and the mapped data. When anything
        /// inside the try block throws, it returns responseCode "0" with a null responseObject
        /// instead. Callers therefore have to test responseCode before reading responseObject,
        /// because failures arrive as values rather than exceptions.
        /// </summary>
        public ResponsescholasticMasterBO GetConsolidateReport(scholasticMasterBO objscholasticMasterBO)
        {
            // Starts as null and is assigned on every exit path, whether success, empty dataset or
            // exception, before the method returns it.
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                // The connection string is looked up in the "Setting" hashtable kept in
                // HttpContext.Current.Application, so this call only works inside an ASP.NET
                // request. If there is no current context or no "Setting" entry, the lookup throws
                // a NullReferenceException, and the catch block reports it as a failed response.
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataset = new DataSet();
                // These names follow the order in which the mapping below reads tables by index:
                // Tables[0] is school details, Tables[1] is scholastic marks, and so on up to
                // Tables[11] for results. The procedure must return its result sets in exactly
                // this order. If the dataset ends up with fewer than twelve tables, the positional
                // lookups below throw IndexOutOfRangeException and the whole call fails through
                // the catch.
                string[] strTables = { "SchoolMaster", "ScholasticStudentList", "ScholasticHeader", "CoscholasticStudentList", "DisciplineStudentList", "OtherDetailStudentList", "GradeSubjectStudentList", "Top5", "Last5", "AllStudent", "RemarksList", "ResultList" };
                SpParameters SPP = new SpParameters(RdbmsType.SqlServer);
                // Action, Session and Term are sent as strings and the five identifiers as Int32.
                // This method forwards the values without checking them, so any filtering by
                // branch, class, section, student or term is left to the stored procedure.
                SPP.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                SPP.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                SPP.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                SPP.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                SPP.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                SPP.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                SPP.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                SPP.Add("@Term", DbType.String, objscholasticMasterBO.Term, ParameterDirection.Input);
                // @Rcode and @Rmessage are registered as output parameters, with 0 and an empty
                // string as their initial values, so the procedure has slots to write a status
                // code and message into.
                SPP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                SPP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills objDataset with its result sets. A connection or
                // SQL error thrown here skips all mapping and lands in the catch block, with the
                // database error text as responseMessage.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetConsolidateRecord", objDataset, strTables, SPP);
                Convert.ToString(SPP.GetOutputParamValue("@Rcode"));
                Convert.ToString(SPP.GetOutputParamValue("@Rmessage"));
                // The lists are locals rebuilt on every call, so concurrent requests on the
                // shared scholasticMaster keep their own lists.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                // Holds the per-subject, per-exam-tool marks rows from Tables[1];
                // objScholasticStudentsMarksList1 to 3 below reuse the same type for differently
                // shaped tables.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List <ScholasticStudentsMarksList>();
                List<ScholasticHeaderList> objScholasticHeaderList =new List <ScholasticHeaderList>();
                List<CoscholasticList1> objCoScholasticList = new List<CoscholasticList1>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                // These three lists share the marks type but receive Top5, Last5 and AllStudent
                // from Tables[7], Tables[8] and Tables[9], each filling only a few of its
                // properties.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList1 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList2 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList3 = new List<ScholasticStudentsMarksList>();
                List<GradeSubjectMarksList> objGradeSubjectMarksList = new List<GradeSubjectMarksList>();
                List<RemarksList> objRemarksList = new List<RemarksList>();
                List<ResultList> objResultList = new List<ResultList>();
                if (objDataset != null)
                {
                    // An empty result set simply leaves its list empty, so the response still
                    // carries every list even when some tables have no rows. Convert.ToString
                    // turns a DBNull column into an empty string, so nullable text columns come
                    // through as blank text instead of failing.
                    if (objDataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[0].Rows)
                        {
                            // Every school column is read as a string, including BranchId, unlike
                            // the other tables where BranchId is converted to Int32. Each listed
                            // column must exist in the result set, because a missing column name
                            // makes the DataRow indexer throw ArgumentException and fails the
                            // whole report.
                            objSchoolMasterList.Add(new SchoolMasterList()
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
                    if (objDataset.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[1].Rows)
                        {
                            // Copies each row's student, subject, exam-tool and marks columns into
                            // one record. SubjectId is read from the SubjectMasterID column and
                            // AssignedMaximumMarks from AssignedMaxMarks, so some property names
                            // differ from their column names. Marks and ranks stay strings. The
                            // Int32 conversions, such as Gender, ExamToolId and IsOptional, throw
                            // InvalidCastException on a DBNull value, which fails the entire
                            // report instead of skipping the row.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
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
                                Height = Convert.ToString(dataRow["Height"]),
                                Weight = Convert.ToString(dataRow["Weight"]),
                                AddressLine1 = Convert.ToString(dataRow["AddressLine1"]),
                                Gender = Convert.ToInt32(dataRow["Gender"]),
                                SubjectId = Convert.ToInt32(dataRow["SubjectMasterID"]),
                                SubjectName = Convert.ToString(dataRow["SubjectName"]),
                                CBSESubjectCode = Convert.ToString(dataRow["CBSESubjectCode"]),
                                HouseName = Convert.ToString(dataRow["HouseName"]),
                                IsOptional = Convert.ToInt32(dataRow["IsOptional"]),
                                IsAdditional = Convert.ToInt32(dataRow["IsAdditional"]),
                                IsCompulsory = Convert.ToInt32(dataRow["IsCompulsory"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamName = Convert.ToString(dataRow["ExamName"]),
                                ExamMonth = Convert.ToString(dataRow["ExamMonth"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                AssignExamToolId = Convert.ToInt32(dataRow["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(dataRow["AssignedMaxMarks"]),
                                SectionRank = Convert.ToString(dataRow["SectionRank"]),
                                ClassRank = Convert.ToString(dataRow["ClassRank"]),
                                RegistrationNox = Convert.ToString(dataRow["RegistrationNox"]),
                                RegistrationNoix = Convert.ToString(dataRow["RegistrationNoix"]),
                                SRNNo = Convert.ToString(dataRow["SRNNo"]),
                                FatherJob = Convert.ToString(dataRow["FatherJob"]),
                                MotherJob = Convert.ToString(dataRow["MotherJob"]),
                                Guardian1Name = Convert.ToString(dataRow["Guardian1Name"]),
                                Guardian1Relation = Convert.ToString(dataRow["Guardian1Relation"])
                            });
                        }
                    }
                    if (objDataset.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[2].Rows)
                        {
                            // Header rows carry exam, exam-tool, assignment and class identifiers
                            // together with the maximum marks. The maximum marks are kept as a
                            // string here too, matching the AssignedMaxMarks text stored on the
                            // marks rows.
                            objScholasticHeaderList.Add(new ScholasticHeaderList()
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
                    if (objDataset.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[3].Rows)
                        {
                            // Tables[3] through Tables[6] share the same seven columns and are
                            // mapped by identical code into four different types. A change to that
                            // column set in the procedure therefore needs all four blocks changed
                            // together.
                            objCoScholasticList.Add(new CoscholasticList1()
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"]),
                                ExamName = Convert.ToString(dataRow["ExamName"])
                            });
                        }
                    }
                    if (objDataset.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[4].Rows)
                        {
                            // Discipline rows use the same StudentId, ExamId and ExamToolId keys
                            // as the co-scholastic rows, so both can be matched to students and
                            // exams in the same way.
                            objDisciplineMarksList.Add(new DisciplineMarksList()
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"]),
                                ExamName = Convert.ToString(dataRow["ExamName"])
                            });
                        }
                    }
                    if (objDataset.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[5].Rows)
                        {
                            // The table named OtherDetailStudentList in strTables lands in a
                            // StudentsMarksList collection, which is what the response exposes as
                            // StudentsMarksList.
                            objStudentsMarksList.Add(new StudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"]),
                                ExamName = Convert.ToString(dataRow["ExamName"])
                            });
                        }
                    }
                    if (objDataset.Tables[6].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[6].Rows)
                        {
                            // Grade-subject marks stay as strings like the other mark columns, so
                            // graded values are carried through without any numeric conversion.
                            objGradeSubjectMarksList.Add(new GradeSubjectMarksList()
                            {
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                ExamId = Convert.ToInt32(dataRow["ExamId"]),
                                ExamCategory = Convert.ToString(dataRow["ExamCategory"]),
                                ExamToolName = Convert.ToString(dataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dataRow["ExamToolId"]),
                                MarksObtain = Convert.ToString(dataRow["MarksObtain"]),
                                ExamName = Convert.ToString(dataRow["ExamName"])
                            });
                        }
                    }
                    if (objDataset.Tables[7].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[7].Rows)
                        {
                            // Top5 rows fill only nine properties, and several come from
                            // differently named columns: StudentMasterId, ClassMasterId, Section
                            // and Total feed StudentId, ClassId, SectionId and MarksObtain. Every
                            // other property keeps its default value, so consumers of Top5 should
                            // read only these fields.
                            objScholasticStudentsMarksList1.Add(new ScholasticStudentsMarksList()
                            {
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                StudentId = Convert.ToInt32(dataRow["StudentMasterId"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                ClassId = Convert.ToInt32(dataRow["ClassMasterId"]),
                                ClassName = Convert.ToString(dataRow["ClassMasterName"]),
                                SectionId = Convert.ToInt32(dataRow["Section"]),
                                SectionName = Convert.ToString(dataRow["SectionName"]),
                                MarksObtain = Convert.ToString(dataRow["Total"]),
                                Percentage = Convert.ToString(dataRow["Percentage"])
                            });
                        }
                    }
                    if (objDataset.Tables[8].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[8].Rows)
                        {
                            // Last5 uses the same column mapping as Top5 but reads Tables[8]. The
                            // two blocks must stay in step whenever the column names change.
                            objScholasticStudentsMarksList2.Add(new ScholasticStudentsMarksList()
                            {
                                BranchId = Convert.ToInt32(dataRow["BranchId"]),
                                StudentId = Convert.ToInt32(dataRow["StudentMasterId"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                ClassId = Convert.ToInt32(dataRow["ClassMasterId"]),
                                ClassName = Convert.ToString(dataRow["ClassMasterName"]),
                                SectionId = Convert.ToInt32(dataRow["Section"]),
                                SectionName = Convert.ToString(dataRow["SectionName"]),
                                MarksObtain = Convert.ToString(dataRow["Total"]),
                                Percentage = Convert.ToString(dataRow["Percentage"])
                            });
                            
                        }
                    }
                    if (objDataset.Tables[9].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[9].Rows)
                        {
                            // AllStudent rows hold class-wide counts rather than per-student data:
                            // girls, boys, total and EWS counts as Int32, and percentageBetween as
                            // a string. All of these are stored on an otherwise empty
                            // ScholasticStudentsMarksList. A DBNull in any of the four count
                            // columns throws and fails the request.
                            objScholasticStudentsMarksList3.Add(new ScholasticStudentsMarksList()
                            {
                                Girls =  Convert.ToInt32(dataRow["Girls"]),
                                TotalStudent = Convert.ToInt32(dataRow["TotalStudent"]),
                                percentageBetween = Convert.ToString(dataRow["percentageBetween"]),
                                Boys = Convert.ToInt32(dataRow["Boys"]),
                                EWSStudent = Convert.ToInt32(dataRow["EWSStudent"])
                            });
                        }
                    }
                    if (objDataset.Tables[10].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[10].Rows)
                        {
                            // Remarks and results rows share one column layout. Unlike the earlier
                            // tables, ClassId and SectionId are read as strings here, so these two
                            // types hold them as text.
                            objRemarksList.Add(new RemarksList()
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
                    if (objDataset.Tables[11].Rows.Count > 0)
                    {
                        foreach (DataRow dataRow in objDataset.Tables[11].Rows)
                        {
                            // Results use the same layout as remarks, with the outcome text
                            // carried in MarksObtain.
                            objResultList.Add(new ResultList()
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

                    // On this path the response wraps exactly one scholasticMasterBO holding all
                    // twelve lists in a one-element list, so callers read its first element rather
                    // than iterating over several.
                    List<scholasticMasterBO> objSchoolresponse = new List<scholasticMasterBO>();
                    // Top5, Last5 and AllStudent are filled from the lists mapped from Tables[7],
                    // Tables[8] and Tables[9].
                    objSchoolresponse.Add(new scholasticMasterBO()
                    {
                        SchoolMasterList = objSchoolMasterList,
                        ScholasticHeaderList = objScholasticHeaderList,
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        CoscholasticList = objCoScholasticList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                        GradeSubjectMarksList = objGradeSubjectMarksList,
                        Top5 = objScholasticStudentsMarksList1,
                        Last5= objScholasticStudentsMarksList2,
                        AllStudent = objScholasticStudentsMarksList3,
                        RemarksList = objRemarksList,
                        ResultList = objResultList
                    });

                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = objSchoolresponse;
                    if (objDataset.Tables.Count > 0)
                    {
                        // responseCode is a string: "1" marks success with data in responseObject,
                        // while every other outcome in this method uses "0".
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // RecordCount adds up the rows of Tables[0] to Tables[6] only, leaving out
                        // Top5, Last5, AllStudent, remarks and results. For example, 1 school row,
                        // 240 marks rows, 12 header rows and 30 rows in each of the next four
                        // tables give 1 + 240 + 12 + 120 = 373.
                        objResponsescholasticMasterBO.RecordCount = objDataset.Tables[0].Rows.Count + objDataset.Tables[1].Rows.Count + objDataset.Tables[2].Rows.Count + objDataset.Tables[3].Rows.Count + objDataset.Tables[4].Rows.Count + objDataset.Tables[5].Rows.Count + objDataset.Tables[6].Rows.Count;
                    }
                    else
                    {
                        objResponsescholasticMasterBO.responseCode = "0";
                        objResponsescholasticMasterBO.responseMessage = "Record not found";
                        objResponsescholasticMasterBO.RecordCount = 0;
                    }
                }
                else
                {
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseCode = "0";
                    objResponsescholasticMasterBO.responseMessage = "Returning value is null";
                    objResponsescholasticMasterBO.responseObject = null;
                    return objResponsescholasticMasterBO;
                }
            }
            catch (Exception e)
            {
                // Any failure inside the try block ends here, whether it comes from the settings
                // lookup, the database call, a missing table or column, or a DBNull in an Int32
                // conversion. The partial lists are discarded, responseObject is null, and
                // responseMessage holds only the exception's Message text.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = e.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            // Reached once the mapping finishes, returning the response whose code was set by the
            // Tables.Count check above.
            return objResponsescholasticMasterBO;
        }
    }
}
