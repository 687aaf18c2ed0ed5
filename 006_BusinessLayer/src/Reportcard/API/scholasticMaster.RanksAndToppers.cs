/*
 * Runs SQL Server stored procedures for report cards, ranks and toppers, and turns the returned
 * result sets into response objects for the API layer. Each method follows the same path: it reads
 * the connection string from the application "Setting" Hashtable, builds an SpParameters list of
 * inputs plus the @Rcode and @Rmessage outputs, fills a new DataSet through
 * CommandExecutor.ExecuteDataSet, and then maps each DataRow by column name into BO lists. The
 * methods share no instance state, since every list, DataSet and executor is a local of its call.
 * No exception leaves a method; each catches everything and answers with responseCode "0" and the
 * exception message. GetRankNew and ClassWiseTopper return the procedure's own code and message.
 * The other two work out their code from whether result sets or rows came back.
 */
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {

        /// <summary>
        /// Reads class and section ranks for one branch, class, section and term. Only the first
        /// result set is mapped, even though two table names are given.
        /// </summary>
        public ResponseGetRankBO GetRankNew(GetRankBO obj)
        {

            // Created before the try so that the normal path and the catch both write into, and
            // return, this same object.
            ResponseGetRankBO objResponseGetRankBO = new ResponseGetRankBO();
            try
            {

                string procedureName = "dbo.GetRank";

                // The connection string comes from the application-level "Setting" Hashtable, so
                // this needs a live HttpContext. Outside a request, HttpContext.Current is null
                // and the catch reports the NullReferenceException message.
                Hashtable AppSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                // A new executor is built on every call, so no connection or command state is kept
                // on the scholasticMaster instance between calls.
                CommandExecutor objDb = new CommandExecutor((string)AppSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The names follow the order in which the procedure returns its result sets; the
                // code below reads only position 0, whatever name it gets here.
                string[] tables = { "StudentList", "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The inputs go from obj to the procedure as they are, with no range or null
                // checks here, so a zero or negative id reaches the database unchanged.
                objSpParameters.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, obj.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, obj.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Term", DbType.String, obj.Term, ParameterDirection.Input);
                // The seed values 0 and "" only declare the output parameters and their types; the
                // values read after the call are whatever the procedure assigned. An Int16 output
                // limits the procedure's code to the smallint range.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The output parameters can be read only after this call returns, because the
                // procedure sets them while it runs.
                objDb.ExecuteDataSet(CommandType.StoredProcedure, procedureName, ds, tables, objSpParameters);
                // Rcode and Rmessage from the procedure are passed through unchanged, so callers
                // get the procedure's own code and message.
                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode can be "" even when rows come back, if the procedure leaves @Rcode
                // unset.
                string resMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // Starting with an empty list means a first set with no rows still gives the
                // caller an empty StudentRankLists, not null.
                List<ClassRankBO> objStudentRanklist = new List<ClassRankBO>();
                // Never false, because ds was created above. If no result set comes back,
                // Tables[0] throws and the catch sets code "0".
                if (ds != null)
                {
                    // With zero rows the loop is skipped, and the response carries an empty list,
                    // RecordCount 0 and the procedure's own code and message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Columns are looked up by name, so a renamed or missing column makes the
                        // DataRow indexer throw ArgumentException and the call ends in the catch.
                        // Marks and Percentage are kept as text in whatever form the database
                        // value's ToString gives.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // RollNo, ExamId and both rank columns are converted to Int32, so a
                            // DBNull in any of them throws and fails the whole call, not just that
                            // row.
                            objStudentRanklist.Add(new ClassRankBO
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Term = Convert.ToString(dr["Term"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                MarksObtain = Convert.ToString(dr["Marks"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Percentage = Convert.ToString(dr["Percentage"]),
                                Rank_In_Class = Convert.ToInt32(dr["Rank_In_Class"]),
                                Rank_In_Section = Convert.ToInt32(dr["Rank_In_Section"]),
                            });
                        }
                    }





                    // The single rank list is wrapped in a one-element list of GetRankBO, so
                    // callers read responseObject[0].StudentRankLists; none of the request's
                    // fields are copied into it.
                    List<GetRankBO> objRanklist = new List<GetRankBO>();
                    objRanklist.Add(new GetRankBO
                    {
                        StudentRankLists = objStudentRanklist
                    });
                    objResponseGetRankBO.responseObject = objRanklist;
                    objResponseGetRankBO.responseCode = resCode;
                    objResponseGetRankBO.responseMessage = resMsg;
                    // Equals the number of students ranked, since each row of the first set
                    // becomes one ClassRankBO.
                    objResponseGetRankBO.RecordCount = ds.Tables[0].Rows.Count;

                }
                else
                {
                    objResponseGetRankBO.responseCode = resCode;
                    objResponseGetRankBO.responseMessage = resMsg;
                    objResponseGetRankBO.responseObject = null;
                }


            }
            catch (Exception ex)
            {

                // The catch overrides any code the procedure already returned, and the exception
                // message goes to the caller as is.
                objResponseGetRankBO.responseCode = "0";
                objResponseGetRankBO.responseMessage = ex.Message;
                objResponseGetRankBO.responseObject = null;

            }
            // On every path the caller gets this same object. After a caught exception,
            // RecordCount keeps whatever value ResponseGetRankBO starts with, because the catch
            // does not set it.
            return objResponseGetRankBO;
        }
        /// <summary>
        /// Fills one report card payload for the students in StudentIdList, mapping eight result
        /// sets by position; any failure comes back as responseCode "0" with the exception message.
        /// </summary>
        public ResponsescholasticMasterBO GetReportCardParticularStudents2026(scholasticMasterBO objscholasticMasterBO)
        {
            // Starts as null, and every branch creates its own response object. A new path has to
            // assign objResponse before the last return, or the caller gets null.
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                string procedureName = "ReportCard.GetReportCardForParticularStudents2026";



                // This needs the same live HttpContext as GetRankNew; without a request the lookup
                // throws inside the try and ends as responseCode "0".
                Hashtable AppSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor objDb = new CommandExecutor((string)AppSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The procedure must return its result sets in this order; each Tables[n] index
                // below depends on it. With fewer than eight sets, Tables[7] throws and the catch
                // returns code "0".
                string[] tables = { "SchoolMaster", "ScholasticStudentList", "ScholasticHeader", "CoscholasticStudentList", "DisciplineStudentList", "OtherDetailStudentList", "GradeSubjectStudentList", "RemarksList" };

                // Create a table and populate it with records
                DataTable dtt = new DataTable();
                // This one-column table is sent as a table-valued parameter, so its column layout
                // has to match the table type the procedure declares for @studentId.
                dtt.Columns.Add("studentId");
                // A null StudentIdList throws here and is caught below. An empty list sends an
                // empty table, and the result then depends only on how the procedure treats zero
                // rows.
                foreach(var i in objscholasticMasterBO.StudentIdList)
                {
                    // Each list element becomes one row and duplicates are kept, since nothing
                    // filters them. A column added by name alone has type string, so each
                    // studentId is stored as its text form.
                    dtt.Rows.Add(i.studentId);
                }

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // @Action is passed on as given. Whatever its value, this method reads the same
                // eight result sets by position, so the procedure must return all eight for every
                // action.
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // Structured needs a SQL Server specific type, so this goes through AddSQL instead
                // of Add.
                objSpParameters.AddSQL("@studentId", SqlDbType.Structured, dtt, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDb.ExecuteDataSet(CommandType.StoredProcedure, procedureName, ds, tables, objSpParameters);

                // These outputs are read but never used; the code and message returned by this
                // method are set further down.
                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // These lists are locals, so each call fills its own lists, whatever another call
                // on the same instance does.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticHeaderList> objScholasticHeaderList = new List<ScholasticHeaderList>();
                List<CoscholasticList1> objCoScholasticList = new List<CoscholasticList1>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<RemarksList> objRemarksList = new List<RemarksList>();
                // Each list starts empty, so a set with zero rows leaves an empty list in the
                // payload rather than null.
                List<GradeSubjectMarksList> objGradeSubjectMarksList = new List<GradeSubjectMarksList>();

                // ds is created with new above, so this is always true and the else branch below
                // never runs. An empty DataSet still fails first on Tables[0] and ends in the
                // catch.
                if (ds != null)
                {
                    // Each set is checked and mapped on its own; a set with zero rows skips only
                    // its own loop, and the other sets are still read.
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // Every column of the school row is read with Convert.ToString, so a
                        // DBNull cell becomes "" and this mapping fails only on a missing column.
                        // BranchId is a string here but an Int32 in the other lists.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objSchoolMasterList.Add(new SchoolMasterList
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
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),



                            });
                        }
                    }
                    // Rows are copied one to one with no grouping by StudentId, so one student
                    // appears once for each row the procedure returns for them.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Every Convert.ToInt32 in this mapping throws InvalidCastException
                            // on a DBNull column. One null in any such column fails the whole
                            // report card, not just that row; a null PermanentEducationNum maps
                            // to 0.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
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
                                Gender = Convert.ToInt32(dr["Gender"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                CBSESubjectCode = Convert.ToString(dr["CBSESubjectCode"]),
                                IsOptional = Convert.ToInt32(dr["IsOptional"]),
                                IsAdditional = Convert.ToInt32(dr["IsAdditional"]),
                                IsCompulsory = Convert.ToInt32(dr["IsCompulsory"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                                SectionRank = Convert.ToString(dr["Rank_In_Section"]),
                                ClassRank = Convert.ToString(dr["Rank_In_Class"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                SRNNo = Convert.ToString(dr["SRNNo"]),
                                ApaarId = Convert.ToString(dr["ApaarId"]),
                                PermanentEducationNum = dr["PermanentEducationNum"] != DBNull.Value ? Convert.ToInt64(dr["PermanentEducationNum"]) : 0,
                            });
                        }
                    }
                    // No StudentId is read for this set, so the header list is not tied to any one
                    // student in the payload.
                    if (ds.Tables[2].Rows.Count > 0)
                    {

                        // ExamId, ExamToolId, AssignExamToolId and ClassId must be non-null
                        // integers, while AssignedMaxMarks stays text in the form the database
                        // value's ToString gives.
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objScholasticHeaderList.Add(new ScholasticHeaderList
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
                    // Sets 3 to 6 share much the same StudentId, ExamId, ExamToolId and
                    // MarksObtain shape. The list type each one fills depends only on its position
                    // in the DataSet, not on its name in the tables array.
                    if (ds.Tables[3].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            objCoScholasticList.Add(new CoscholasticList1
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            });
                        }
                    }
                    // This mapping reads no ExamName, unlike sets 3 and 5, so the procedure's
                    // discipline set does not need that column.
                    if (ds.Tables[4].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[4].Rows)
                        {
                            objDisciplineMarksList.Add(new DisciplineMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            });
                        }
                    }
                    // The set named OtherDetailStudentList in the tables array goes into
                    // StudentsMarksList. Only the index ties the set to its list, so reordering
                    // the array without changing these indexes has no effect on the mapping.
                    if (ds.Tables[5].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[5].Rows)
                        {
                            objStudentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            });
                        }
                    }
                    // The set named GradeSubjectStudentList fills GradeSubjectMarksList, which has
                    // the same columns as the discipline list.
                    if (ds.Tables[6].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[6].Rows)
                        {
                            objGradeSubjectMarksList.Add(new GradeSubjectMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            });
                        }
                    }
                    // In this list ClassId and SectionId are kept as strings, while BranchId,
                    // ExamId and StudentId must be non-null integers, or the whole call fails.
                    if (ds.Tables[7].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[7].Rows)
                        {
                            objRemarksList.Add(new RemarksList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                Session = Convert.ToString(dr["Session"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                            });
                        }
                    }




                    // Holds a single scholasticMasterBO that carries all eight lists. Request
                    // fields such as Action, Session or StudentIdList are not copied into it.
                    List<scholasticMasterBO> objRanklist = new List<scholasticMasterBO>();
                    objRanklist.Add(new scholasticMasterBO
                    {
                        SchoolMasterList = objSchoolMasterList,
                        ScholasticHeaderList = objScholasticHeaderList,
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        CoscholasticList = objCoScholasticList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                        GradeSubjectMarksList = objGradeSubjectMarksList,
                        RemarksList = objRemarksList,

                    });
                    // The response code comes from whether result sets exist, not from @Rcode.
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseObject = objRanklist;
                    // Getting here means Tables[7] has already been read, so Count is at least
                    // eight and the "Record not found" branch does not run. Eight empty sets still
                    // return "1" with RecordCount 0.
                    if (ds.Tables.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        // The total counts rows from all eight sets. One school row, 40 mark rows,
                        // 5 header rows and nothing else gives 46, so this is not a student count.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count + ds.Tables[4].Rows.Count + ds.Tables[5].Rows.Count + ds.Tables[6].Rows.Count + ds.Tables[7].Rows.Count;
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
                // The catch builds a new response, so any lists filled before the failure are
                // dropped and never reach the caller.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Returns the students for one subject as a JSON string built from the first result set,
        /// not as typed objects.
        /// </summary>
        public ResponsescholasticMasterBO GetStudentSubjectsDetailsSubjectWise(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponse = null;
            try
            {
                string procedureName = "[dbo].[GetStudentSubjectsDetailsSubjectWise]";

                Hashtable AppSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor objDb = new CommandExecutor((string)AppSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "StudentSubjectDetails" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Only ClassId, BranchId, SectionId and SubjectId of the shared scholasticMasterBO
                // are used here; Action, Session, SchoolId and StudentIdList are ignored.
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only one result set name is given; sets past the first, if the procedure returns
                // any, are not read by this method.
                objDb.ExecuteDataSet(CommandType.StoredProcedure, procedureName, ds, tables, objSpParameters);

                string resCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string resMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                var jsonCat = "";

                // Unlike the other methods, this checks that a result set exists before indexing
                // it.
                if (ds.Tables.Count > 0)
                {
                    // Json.NET writes DBNull cells as JSON null, and numeric columns keep their
                    // numeric JSON form because the DataTable column types are used.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array with one object per row, keyed
                        // by column name, so the shape follows whatever columns the procedure
                        // returns.
                        jsonCat = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    // With zero rows, UniqueStudentList stays "" rather than "[]", so callers have
                    // to handle an empty string as well as an empty array.
                    List<scholasticMasterBO> objRanklist = new List<scholasticMasterBO>();
                    objRanklist.Add(new scholasticMasterBO
                    {
                        UniqueStudentList = jsonCat
                    });
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseObject = objRanklist;
                    // This code depends only on the row count; @Rcode and @Rmessage are read above
                    // but never used.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        // The count is the number of rows, which equals the number of objects in
                        // the JSON array. For example, three students give RecordCount 3 and a
                        // three-element array.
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
                    // When no set comes back at all, responseObject is null. An empty set instead
                    // gives a one-element list holding "", so callers see two different shapes for
                    // "nothing found".
                    objResponse = new ResponsescholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // The catch replaces objResponse entirely, so a partly built response never
                // reaches the caller.
                objResponse = new ResponsescholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Builds the class, attendance and subject topper lists from one call to
        /// dbo.GetTopperResults. It returns the procedure's own code and message.
        /// </summary>
        public ResponseData<List<GetClassWiseRankBO>> ClassWiseTopper(GetClassWiseRankBO obj)
        {
            // No response object exists outside the try; the normal path and the catch each build
            // and return their own ResponseData.
            try
            {
                // This is the same Setting lookup as the other methods, written as one expression.
                // A missing HttpContext or Setting entry throws here and is caught below.
                CommandExecutor objDb = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Position fixes the meaning: index 1 is the attendance set and index 2 the
                // subject set, even though the local lists below are declared in a different
                // order.
                string[] tables = { "ClassWiseList", "AttendanceTopperList", "SubjectWiseList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, obj.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, obj.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, obj.SectionId, ParameterDirection.Input);
                sp.Add("@Term", DbType.String, obj.Term, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDb.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetTopperResults", ds, tables, sp);

                string resCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string resMsg = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // These lists are created before the result sets are checked, so the response
                // always carries three lists, and each is empty when its set is missing or has no
                // rows.
                List<ClassWiseTopperList> dtResults = new List<ClassWiseTopperList>();
                List<SubjectWiseTopperList> dtSubjectResults = new List<SubjectWiseTopperList>();
                List<AttendanceTopperList> dtAttResults = new List<AttendanceTopperList>();

                // Each later set is read only if it exists. Missing sets leave their lists empty
                // instead of throwing.
                if (ds?.Tables.Count > 0)
                {
                    // StudentId, GrandTotal and Percentage become 0 for DBNull. The other columns
                    // use ?.ToString(), which gives "" for a DBNull cell because the indexer
                    // returns DBNull.Value, not null. For example, a DBNull GrandTotal gives 0m,
                    // while 455.5 stays 455.5.
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        dtResults.Add(new ClassWiseTopperList
                        {
                            StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : 0,
                            StudentName = dr["StudentName"]?.ToString(),
                            AdmissionNumber = dr["AdmissionNumber"]?.ToString(),
                            ExamId = dr["ExamId"]?.ToString(),
                            ClassID = dr["ClassID"]?.ToString(),
                            SectionID = dr["SectionID"]?.ToString(),
                            Term = dr["Term"]?.ToString(),
                            ClassName = dr["ClassName"]?.ToString(),
                            SectionName = dr["SectionName"]?.ToString(),
                            Position = dr["Position"]?.ToString(),
                            RollNo = dr["RollNo"]?.ToString(),
                            GrandTotal = dr["GrandTotal"] != DBNull.Value ? Convert.ToDecimal(dr["GrandTotal"]) : 0,
                            Percentage = dr["Percentage"] != DBNull.Value ? Convert.ToDecimal(dr["Percentage"]) : 0
                        });
                    }

                    if (ds.Tables.Count > 1)
                    {
                        // Attendance stays text while AttendancePercentage becomes a decimal, and
                        // a DBNull percentage gives 0, so a student with no attendance data and
                        // one at 0% look the same.
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            dtAttResults.Add(new AttendanceTopperList
                            {
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : 0,
                                StudentName = dr["StudentName"]?.ToString(),
                                AdmissionNumber = dr["AdmissionNumber"]?.ToString(),
                                ExamId = dr["ExamId"]?.ToString(),
                                ClassID = dr["ClassID"]?.ToString(),
                                SectionID = dr["SectionID"]?.ToString(),
                                Term = dr["Term"]?.ToString(),
                                ClassName = dr["ClassName"]?.ToString(),
                                SectionName = dr["SectionName"]?.ToString(),
                                RankNo = dr["RankNo"]?.ToString(),
                                RollNo = dr["RollNo"]?.ToString(),
                                Attendance = dr["Attendance"]?.ToString(),
                                AttendancePercentage = dr["AttendancePercentage"] != DBNull.Value ? Convert.ToDecimal(dr["AttendancePercentage"]) : 0,
                            });
                        }
                    }

                    if (ds.Tables.Count > 2)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // This set is read through ClassMasterName and RankNo, not ClassName
                            // and Position as in the first set, and no SectionID is read. The
                            // procedure must use these exact column names here.
                            dtSubjectResults.Add(new SubjectWiseTopperList
                            {
                                StudentId = dr["StudentId"] != DBNull.Value ? Convert.ToInt32(dr["StudentId"]) : 0,
                                SubjectId = dr["SubjectId"] != DBNull.Value ? Convert.ToInt32(dr["SubjectId"]) : 0,
                                StudentName = dr["StudentName"]?.ToString(),
                                AdmissionNumber = dr["AdmissionNumber"]?.ToString(),
                                MarksObtain = dr["MarksObtain"]?.ToString(),
                                SubjectName = dr["SubjectName"]?.ToString(),
                                ExamId = dr["ExamId"]?.ToString(),
                                ClassID = dr["ClassID"]?.ToString(),
                                Term = dr["Term"]?.ToString(),
                                ClassName = dr["ClassMasterName"]?.ToString(),
                                SectionName = dr["SectionName"]?.ToString(),
                                Position = dr["RankNo"]?.ToString(),
                                RollNo = dr["RollNo"]?.ToString()
                            });
                        }
                    }
                }

                // A single GetClassWiseRankBO carries all three lists; the request's BranchId,
                // ClassId, SectionId and Term are not copied into it.
                var responseData = new GetClassWiseRankBO
                {

                    ClassWiseTopperLists = dtResults,
                    AttendanceTopperLists = dtAttResults,
                    SubjectWiseTopperLists = dtSubjectResults
                };

                // RecordCount counts only the class-wise list. For example, 3 class toppers, 5
                // attendance rows and 12 subject rows give RecordCount 3, not 20.
                return new ResponseData<List<GetClassWiseRankBO>>
                {
                    responseMessage = resMsg,
                    responseCode = resCode,
                    RecordCount = dtResults.Count,
                    responseObject = new List<GetClassWiseRankBO> { responseData }
                };
            }
            catch (Exception ex)
            {
                // On any exception the list is null, not empty, and RecordCount is 0.
                return new ResponseData<List<GetClassWiseRankBO>>
                {
                    responseMessage = ex.Message,
                    responseCode = "0",
                    RecordCount = 0,
                    responseObject = null
                };
            }
        }

    }
}
