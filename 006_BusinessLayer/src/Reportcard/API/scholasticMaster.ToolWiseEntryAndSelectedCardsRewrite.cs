/*
 * Two report-card reads on the partial scholasticMaster class, each a stored-procedure call whose
 * result sets become a one-element list of scholasticMasterBO.
 * GetScholasticDetailsForMarksEntryToolWise sends school, branch, session, class, section,
 * subject, exam, exam tool and student filters. It maps the first result set to per-student marks
 * rows and the second to assigned exam tools, and sets its own response code from the student row
 * count. GetReportCardForSelectedStudents2026 sends a table of selected student ids and serializes
 * up to nine result sets to JSON strings, passing on the procedure's own code and message. Both
 * catch every exception and return code "0" with the exception message and a null responseObject.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using dal;
using System.Data;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.CommonClass;
using System.Net.Http;
using Newtonsoft.Json;
using System.Web;
using System.Collections;
using System.Configuration;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {

        public ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {

            ResponsescholasticMasterBO _responsescholasticMasterBO;
            try
            {
                // A missing HttpContext or "Setting" entry throws, and the catch reports it.
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                String ConnectionString = (string)Setting["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);
                DataSet dtResult = new DataSet();
                // StudentList labels Tables[0] and AssignedToolsList labels Tables[1]. The code
                // below reads both by index.
                string[] tablesArray = new string[] { "StudentList", "AssignedToolsList" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                spParameters.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                // ExamId, ExamToolId and StudentId are sent as Int64, but the mapping below reads
                // ExamId and ExamToolId back with Convert.ToInt32. That conversion throws
                // OverflowException for values above Int32.MaxValue.
                spParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                spParameters.Add("@ExamToolId", DbType.Int64, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                spParameters.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);


                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);



                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticDetailsForMarksEntryWithParticularExamTool", dtResult, tablesArray, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // The lists are locals, so concurrent calls on one shared instance keep their own
                // lists.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (dtResult != null)
                {
                    // Each student row needs every listed column. SubjectId is read from the
                    // "SubjectMasterID" column and AssignedMaximumMarks from "AssignedMaxMarks".
                    // Int fields throw on DBNull; text fields become "".
                    if (dtResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dtResult.Tables[0].Rows)

                        {
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                SubjectId = Convert.ToInt32(row["SubjectMasterID"]),
                                ExamName = Convert.ToString(row["ExamName"]),
                                ExamId = Convert.ToInt32(row["ExamId"]),
                                ExamToolName = Convert.ToString(row["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(row["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(row["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(row["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(row["AssignedMaxMarks"]),
                                CreatedBy = Convert.ToInt32(row["CreatedBy"]),
                                StaffName = Convert.ToString(row["StaffName"]),
                                UpdatedOn = Convert.ToString(row["UpdatedOn"])

                            });
                        }
                    }

                    // Tables[1] is indexed without checking Tables.Count. If the procedure returns
                    // only the student set, this throws and the whole call returns code "0",
                    // discarding the students already mapped.
                    if (dtResult.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in dtResult.Tables[1].Rows)

                        {                         
                            // In this set the subject id comes from a column named "SubjectId",
                            // unlike "SubjectMasterID" in the student set, so the two mappings are
                            // not interchangeable.
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SubjectName = Convert.ToString(row["SubjectName"]),
                                SubjectId = Convert.ToInt32(row["SubjectId"]),
                                ExamName = Convert.ToString(row["ExamName"]),
                                ExamId = Convert.ToInt32(row["ExamId"]),
                                ExamToolName = Convert.ToString(row["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(row["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(row["AssignExamToolId"]),
                                AssignedMaximumMarks = Convert.ToString(row["AssignedMaxMarks"])
                            });
                        }
                    }

                     


                    // Both lists go into one scholasticMasterBO, so responseObject has exactly one
                    // element even when both lists are empty.
                    List<scholasticMasterBO> lstscholasticMasterBOList = new List<scholasticMasterBO>();
                    lstscholasticMasterBOList.Add(new scholasticMasterBO
                    {
                        
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList

                    });




                    _responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    _responsescholasticMasterBO.responseObject = lstscholasticMasterBOList;
                      
                    // Success depends only on the student set. With 30 student rows and 4 tool
                    // rows, the response is "1", "Show Record", RecordCount 34. With 0 student
                    // rows and 4 tool rows, it is "0", "Record not found", RecordCount 0, yet
                    // responseObject still holds the 4 tools.
                    if (dtResult.Tables[0].Rows.Count > 0)
                    {
                        _responsescholasticMasterBO.responseCode = "1";
                        _responsescholasticMasterBO.responseMessage = "Show Record";
                        _responsescholasticMasterBO.RecordCount = dtResult.Tables[0].Rows.Count + dtResult.Tables[1].Rows.Count;
                    }
                    else
                    {
                        _responsescholasticMasterBO.responseCode = "0";
                        _responsescholasticMasterBO.responseMessage = "Record not found";
                        _responsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    _responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    _responsescholasticMasterBO.responseCode = "0";
                    _responsescholasticMasterBO.responseMessage = "Returning value is null";
                    _responsescholasticMasterBO.responseObject = null;
                    return _responsescholasticMasterBO;
                }
            }
            catch (Exception ex)
            {
                // The catch replaces any partly built response; RecordCount is not set here.
                _responsescholasticMasterBO = new ResponsescholasticMasterBO();
                _responsescholasticMasterBO.responseCode = "0";
                _responsescholasticMasterBO.responseMessage = ex.Message;
                _responsescholasticMasterBO.responseObject = null;
                return _responsescholasticMasterBO;
            }

            return _responsescholasticMasterBO;
        }


        /// <summary>
        /// Returns the report-card data for the chosen students as raw JSON strings rather than
        /// typed lists, one string per result set. Callers must parse each dtasstring field
        /// themselves.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetReportCardForSelectedStudents2026(scholasticMasterBO objscholasticMasterBO)
        {
            // Every string starts empty, so any result set the procedure does not return reaches
            // the caller as "" rather than null.
            string dtstring = string.Empty;
            string dtstring1 = string.Empty;
            string dtstring2 = string.Empty;
            string dtstring3 = string.Empty;
            string dtstring4 = string.Empty;
            string dtstring5 = string.Empty;
            string dtstring6 = string.Empty;
            string dtstring7 = string.Empty;
            string dtstring8 = string.Empty;

            try
            {
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                String ConnectionString = (string)Setting["ConnectionString"];
                CommandExecutor cmdExecutor = new CommandExecutor(ConnectionString, true);

                DataSet dtResult = new DataSet();
                // Nine names for nine result sets. The JSON below is taken by index 0 to 8, so the
                // order of the procedure's result sets decides which field gets which set.
                string[] tablesArray = new string[] { "SchoolMaster", "ScholasticStudentList", "ScholasticHeader", "CoscholasticStudentList", "DisciplineStudentList", "OtherDetailStudentList", "GradeSubjectStudentList", "ScholasticSemiStudentList", "RemarksList" };


                // Create the DataTable that will hold the Break Up data from UI
                DataTable tblRowData = new DataTable();

                // Define the sql table structure for the data table(These Column will match to sql user defined data type for this implementation )

                tblRowData.Columns.Add("studentId");
                // A null StudentIdList sends an empty table instead of failing. Ids are added in
                // list order and duplicates are kept.
                if (objscholasticMasterBO.StudentIdList != null)
                {
                    foreach (var inputData in objscholasticMasterBO.StudentIdList)
                    {
                        tblRowData.Rows.Add(inputData.studentId);
                    }
                }
                         

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                spParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                spParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                spParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // The ids are passed as a table-valued parameter; its single column binds by
                // position to the SQL table type.
                spParameters.AddSQL("@studentId", SqlDbType.Structured, tblRowData, ParameterDirection.Input);
                

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetReportCardForSelectedStudents2026", dtResult, tablesArray, spParameters);
                // Unlike the tool-wise method, this one returns @Rcode and @Rmessage to the caller
                // unchanged, after Convert.ToString maps null to "".
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<scholasticMasterBO> currTermAnnexureData = new List<scholasticMasterBO>();

                // Every index is guarded by Tables.Count, so a short reply does not throw. With 5
                // result sets, dtstring through dtstring4 get JSON and dtstring5 to dtstring8 stay
                // "". With no result sets, the list stays empty.
                if (dtResult != null && dtResult.Tables.Count > 0)
                {
                    if (dtResult.Tables.Count > 0)
                    {
                        // Json.NET writes a DataTable as a JSON array with one object per row,
                        // keyed by column name. An empty set therefore becomes "[]", distinct from
                        // the "" of a set that was not returned.
                        dtstring = JsonConvert.SerializeObject(dtResult.Tables[0]);
                    }
                    if (dtResult.Tables.Count > 1)
                    {
                        dtstring1 = JsonConvert.SerializeObject(dtResult.Tables[1]);
                    }
                    if (dtResult.Tables.Count > 2)
                    {
                        dtstring2 = JsonConvert.SerializeObject(dtResult.Tables[2]);
                    }
                    if (dtResult.Tables.Count > 3)
                    {
                        dtstring3 = JsonConvert.SerializeObject(dtResult.Tables[3]);
                    }
                    if (dtResult.Tables.Count > 4)
                    {
                        dtstring4 = JsonConvert.SerializeObject(dtResult.Tables[4]);
                    }
                    if (dtResult.Tables.Count > 5)
                    {
                        dtstring5 = JsonConvert.SerializeObject(dtResult.Tables[5]);
                    }
                    if (dtResult.Tables.Count > 6)
                    {
                        dtstring6 = JsonConvert.SerializeObject(dtResult.Tables[6]);
                    }
                    if (dtResult.Tables.Count > 7)
                    {
                        dtstring7 = JsonConvert.SerializeObject(dtResult.Tables[7]);
                    }
                    if (dtResult.Tables.Count > 8)
                    {
                        dtstring8 = JsonConvert.SerializeObject(dtResult.Tables[8]);
                    }
                    

                    // One scholasticMasterBO holds all nine strings; it is added only when at
                    // least one result set came back.
                    currTermAnnexureData.Add(new scholasticMasterBO
                    {
                        dtasstring = dtstring,
                        dtasstring1 = dtstring1,
                        dtasstring2 = dtstring2,
                        dtasstring3 = dtstring3,
                        dtasstring4 = dtstring4,
                        dtasstring5 = dtstring5,
                        dtasstring6 = dtstring6,
                        dtasstring7 = dtstring7,
                        dtasstring8 = dtstring8,

                    }); 
                }

                // RecordCount here is the number of result sets, not rows; a full reply gives 9
                // whatever the student count.
                return new ResponseClass<scholasticMasterBO>(Rmessage, Rcode, dtResult != null ? dtResult.Tables.Count : 0, currTermAnnexureData);
                        

            }
            catch (Exception ex)
            {
                // Any exception returns code "0" with the exception message and a null
                // responseObject. The initializer repeats the code and null object and replaces
                // the empty message from the constructor.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
