/*
 * Builds report-card and marks-entry responses by calling four SQL Server stored procedures in the
 * ReportCard schema and copying their result tables into typed lists. Each public method of
 * scholasticMaster follows the same path. It reads the connection string from the application-wide
 * "Setting" Hashtable, adds input parameters taken from a scholasticMasterBO plus the @Rcode and
 * @Rmessage outputs, fills a new DataSet, then maps rows column by column. The first two methods
 * wrap their lists in one scholasticMasterBO inside a ResponsescholasticMasterBO; the two
 * mobile-app methods return a ResponseClass that carries the procedure's output code and message.
 * Any exception in a method, such as a missing column or a DBNull in an integer column, becomes a
 * response with code "0" and the exception text.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Shared per instance, but GetScholasticDetailsForMarksEntryMobileApp declares a local of
        /// the same name that hides this property, so none of the methods here read or write it.
        /// </summary>
        public List<SubjectList> ObjSubj { get; set; }


        /// <summary>
        /// Runs ReportCard.GetFinalReportCardReportXI for one branch, class, section, student and
        /// term, and maps its seven result tables into one scholasticMasterBO. Tables are read by
        /// position 0 to 6, so the procedure must return its result sets in exactly that order. If
        /// it returns fewer, the DataTableCollection indexer throws IndexOutOfRangeException and
        /// the catch block turns that into a code "0" response.
        /// </summary>
        public ResponsescholasticMasterBO GetFinalReportCardReportXI(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResScholasticReportCard = null;
            try
            {
                Hashtable hstInput = new Hashtable();
                // HttpContext.Current must be set and Application["Setting"] must hold a
                // Hashtable. Outside a web request, or without that entry, this line throws inside
                // the try block, and the caller gets the catch response, not an exception.
                CommandExecutor cmdCommand = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // These names go to ExecuteDataSet with the DataSet, but the code below reads
                // tables only by index. Renaming an entry changes nothing here; reordering the
                // procedure's result sets does.
                string[] Table = { "SchoolMaster", "ScholasticStudentList", "CoscholasticStudentList", "DisciplineStudentList", "Top5", "Last5", "AllStudent" };
                SpParameters ObjSpParameters = new SpParameters(RdbmsType.SqlServer);

                // StudentId is sent as Int32 here, while the marks-entry methods send it as Int64.
                // TermName is passed as given, and the procedure decides how it is matched.
                ObjSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                ObjSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                ObjSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                ObjSpParameters.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                ObjSpParameters.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);

                // The output parameters start at 0 and "". After the call, their values are read
                // back through GetOutputParamValue on the same SpParameters object, so they must
                // be added before ExecuteDataSet runs.
                ObjSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ObjSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills ds in place; the DataSet created above is the only container the results
                // land in.
                cmdCommand.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetFinalReportCardReportXI", ds, Table, ObjSpParameters);
                // The procedure's own code and message are read here, but this method builds its
                // responseCode and responseMessage from the DataSet instead, so a non-zero @Rcode
                // does not change what the caller sees.
                string vRcode = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rcode"));
                string vRmessage = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rmessage"));
                // These lists are locals, and each call builds them again. Two calls on the same
                // instance therefore do not share results.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList1 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList2 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList3 = new List<ScholasticStudentsMarksList>();

                // ds is the object created above, so this branch depends on it being non-null. The
                // else branch below returns a response whose message is "Returning value is null"
                // and whose responseObject is null.
                if (ds != null)
                {
                    #region Scholastic StudentDetails 
                    // Table 0 carries branch and school header data such as address, affiliation,
                    // logo and signature path. Every column goes through Convert.ToString, which
                    // yields "" for DBNull, so missing header values never fail the call. A
                    // missing column name still throws.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[0].Rows)
                        {
                            objSchoolMasterList.Add(new SchoolMasterList()
                            {
                                BranchId = Convert.ToString(Dr["BranchId"]),
                                BranchName = Convert.ToString(Dr["BranchName"]),
                                BranchCode = Convert.ToString(Dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(Dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(Dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(Dr["LandlineNo"]),
                                Pincode = Convert.ToString(Dr["Pincode"]),
                                AddressLine1 = Convert.ToString(Dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(Dr["AddressLine2"]),
                                AddressLine3 = Convert.ToString(Dr["AddressLine3"]),
                                AddressLine4 = Convert.ToString(Dr["AddressLine4"]),
                                SocityName = Convert.ToString(Dr["SocityName"]),
                                AffilatedBy = Convert.ToString(Dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(Dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(Dr["SchoolCode"]),
                                EmailId = Convert.ToString(Dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(Dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(Dr["BranchLogo"]),
                                Palace = Convert.ToString(Dr["Palace"]),
                                Releasingdate = Convert.ToString(Dr["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(Dr["TeacherSignaturePath"]),
                            });
                        }
                    }
                    #endregion
                    #region Scholastic StudentDetails
                    // Table 1 holds the per-subject marks rows. Integer fields use
                    // Convert.ToInt32, which throws on DBNull, so one row with a null StudentId,
                    // SubjectMasterID, IsOptional and so on fails the whole report with a code "0"
                    // response.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[1].Rows)
                        {
                            // Some properties come from differently named columns: SubjectId from
                            // SubjectMasterID and TestType from CommonMasterValueName. Marks,
                            // ranks and dates stay strings exactly as the database formats them.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(Dr["StudentId"]),
                                ClassId = Convert.ToInt32(Dr["ClassId"]),
                                SectionId = Convert.ToInt32(Dr["SectionId"]),
                                SubjectId = Convert.ToInt32(Dr["SubjectMasterID"]),
                                CommonMasterCode = Convert.ToInt32(Dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(Dr["CommonMasterValueCode"]),
                                SubjectName = Convert.ToString(Dr["SubjectName"]),
                                StudentName = Convert.ToString(Dr["StudentName"]),
                                FatherName = Convert.ToString(Dr["FatherName"]),
                                MotherName = Convert.ToString(Dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(Dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(Dr["RollNo"]),
                                MobileNo1 = Convert.ToString(Dr["MobileNo1"]),
                                ImagePath = Convert.ToString(Dr["ImagePath"]),
                                SectionName = Convert.ToString(Dr["SectionName"]),
                                TestType = Convert.ToString(Dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(Dr["ClassName"]),
                                TermName = Convert.ToString(Dr["TermName"]),
                                MaxMarks = Convert.ToString(Dr["MaxMarks"]),
                                MarksObtain = Convert.ToString(Dr["MarksObtain"]),
                                UploadDate = Convert.ToString(Dr["UploadDate"]),
                                AadharNumber = Convert.ToString(Dr["AadharNumber"]),
                                DOB = Convert.ToString(Dr["DOB"]),
                                BloodGroup = Convert.ToString(Dr["BloodGroup"]),
                                Height = Convert.ToString(Dr["Height"]),
                                Weight = Convert.ToString(Dr["Weight"]),
                                RemarksTerm1 = Convert.ToString(Dr["RemarksTerm1"]),
                                CBSESubjectCode = Convert.ToString(Dr["CBSESubjectCode"]),
                                Additional = Convert.ToString(Dr["Additional"]),
                                IsOptional = Convert.ToInt32(Dr["IsOptional"]),
                                IsAdditional = Convert.ToInt32(Dr["IsAdditional"]),
                                IsCompulsory = Convert.ToInt32(Dr["IsCompulsory"]),
                                SectionRank = Convert.ToString(Dr["SectionRank"]),
                                ClassRank = Convert.ToString(Dr["ClassRank"]),
                            });
                        }
                    }
                    #endregion
                    #region ColScholastic StudentDetails
                    // Table 2 rows map to StudentsMarksList with a single Marks string per row,
                    // while table 1 carries MaxMarks and MarksObtain. Its column set is identical
                    // to the discipline table read next.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[2].Rows)
                        {
                            objStudentsMarksList.Add(new StudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(Dr["StudentId"]),
                                ClassId = Convert.ToInt32(Dr["ClassId"]),
                                SectionId = Convert.ToInt32(Dr["SectionId"]),
                                CommonMasterCode = Convert.ToInt32(Dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(Dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(Dr["StudentName"]),
                                FatherName = Convert.ToString(Dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(Dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(Dr["RollNo"]),
                                MobileNo1 = Convert.ToString(Dr["MobileNo1"]),
                                ImagePath = Convert.ToString(Dr["ImagePath"]),
                                SectionName = Convert.ToString(Dr["SectionName"]),
                                CommonMasterValueName = Convert.ToString(Dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(Dr["ClassName"]),
                                TermName = Convert.ToString(Dr["TermName"]),
                                Marks = Convert.ToString(Dr["Marks"]),
                                UploadDate = Convert.ToString(Dr["UploadDate"]),
                            });
                        }
                    }
                    #endregion
                    #region Discipline Marks Details
                    // Table 3 uses the same columns as table 2 but goes into a separate
                    // DisciplineMarksList, so each list can change without touching the other.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[3].Rows)
                        {
                            objDisciplineMarksList.Add(new DisciplineMarksList()
                            {
                                StudentId = Convert.ToInt32(Dr["StudentId"]),
                                ClassId = Convert.ToInt32(Dr["ClassId"]),
                                SectionId = Convert.ToInt32(Dr["SectionId"]),
                                CommonMasterCode = Convert.ToInt32(Dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(Dr["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(Dr["StudentName"]),
                                FatherName = Convert.ToString(Dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(Dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(Dr["RollNo"]),
                                MobileNo1 = Convert.ToString(Dr["MobileNo1"]),
                                ImagePath = Convert.ToString(Dr["ImagePath"]),
                                SectionName = Convert.ToString(Dr["SectionName"]),
                                CommonMasterValueName = Convert.ToString(Dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(Dr["ClassName"]),
                                TermName = Convert.ToString(Dr["TermName"]),
                                Marks = Convert.ToString(Dr["Marks"]),
                                UploadDate = Convert.ToString(Dr["UploadDate"]),
                            });
                        }
                    }
                    #endregion
                    #region Scholastic StudentDetails in hist of 2
                    // Table 4 uses different column names from table 1: StudentMasterId,
                    // ClassMasterId, ClassMasterName and Section map to StudentId, ClassId,
                    // ClassName and SectionId. Total goes into MarksObtain. It becomes the Top5
                    // list, and the code does not limit how many rows it keeps.
                    if (ds.Tables[4].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[4].Rows)
                        {
                            objScholasticStudentsMarksList1.Add(new ScholasticStudentsMarksList()
                            {                                
                                BranchId = Convert.ToInt32(Dr["BranchId"]),
                                StudentId = Convert.ToInt32(Dr["StudentMasterId"]),
                                StudentName = Convert.ToString(Dr["StudentName"]),
                                ClassId = Convert.ToInt32(Dr["ClassMasterId"]),
                                ClassName = Convert.ToString(Dr["ClassMasterName"]),
                                SectionId = Convert.ToInt32(Dr["Section"]),
                                SectionName = Convert.ToString(Dr["SectionName"]),
                                MarksObtain = Convert.ToString(Dr["Total"]),
                                Percentage = Convert.ToString(Dr["Percentage"]),
                            });
                        }
                    }
                    #endregion
                    #region Scholastic StudentDetails in hist of 3
                    // Table 5 has the same shape and mapping as table 4 and becomes Last5. Any
                    // column renamed in one of these two result sets must be renamed in both
                    // mappings.
                    if (ds.Tables[5].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[5].Rows)
                        {
                            objScholasticStudentsMarksList2.Add(new ScholasticStudentsMarksList()
                            {
                                BranchId = Convert.ToInt32(Dr["BranchId"]),
                                StudentId = Convert.ToInt32(Dr["StudentMasterId"]),
                                StudentName = Convert.ToString(Dr["StudentName"]),
                                ClassId = Convert.ToInt32(Dr["ClassMasterId"]),
                                ClassName = Convert.ToString(Dr["ClassMasterName"]),
                                SectionId = Convert.ToInt32(Dr["Section"]),
                                SectionName = Convert.ToString(Dr["SectionName"]),
                                MarksObtain = Convert.ToString(Dr["Total"]),
                                Percentage = Convert.ToString(Dr["Percentage"]),
                            });
                        }
                    }
                    #endregion
                    #region Scholastic StudentDetails Others
                    // Table 6 fills only TotalStudent and percentageBetween on each
                    // ScholasticStudentsMarksList, and every other property keeps its default. It
                    // becomes the AllStudent list.
                    if (ds.Tables[6].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[6].Rows)
                        {
                            objScholasticStudentsMarksList3.Add(new ScholasticStudentsMarksList()
                            {
                               
                                TotalStudent = Convert.ToInt32(Dr["TotalStudent"]),
                                percentageBetween = Convert.ToString(Dr["percentageBetween"]),
                            });
                        }
                    }
                    #endregion
                    // The response always holds a one-element list, and all seven collections hang
                    // off that single scholasticMasterBO. Empty tables give empty lists, not
                    // nulls.
                    List<scholasticMasterBO> objScholasticReportCard = new List<scholasticMasterBO>();
                    objScholasticReportCard.Add(new scholasticMasterBO()
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        SchoolMasterList = objSchoolMasterList,
                        StudentsMarksList = objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                        Top5 = objScholasticStudentsMarksList1,
                        Last5 = objScholasticStudentsMarksList2,
                        AllStudent = objScholasticStudentsMarksList3,
                    });
                    objResScholasticReportCard = new ResponsescholasticMasterBO();
                    // Assigning object of response class to List//
                    objResScholasticReportCard.responseObject = objScholasticReportCard;
                    // Assigning response code success or fail and response message status//
                    if (ds.Tables.Count > 0)
                    {
                        // The test above looks at the table count, not at rows. By this point
                        // tables 0 to 6 have already been read, so code "1" and "Show Record" are
                        // returned even when every table is empty.
                        objResScholasticReportCard.responseCode = "1";
                        objResScholasticReportCard.responseMessage = "Show Record";
                        // Counts only the first four tables. Example: 1 school row, 40 marks rows,
                        // 10 co-scholastic rows and 5 discipline rows give 1 + 40 + 10 + 5 = 56.
                        // Rows in Top5, Last5 and AllStudent are not counted.
                        objResScholasticReportCard.RecordCount = Convert.ToInt32(ds.Tables[0].Rows.Count) + Convert.ToInt32(ds.Tables[1].Rows.Count) + Convert.ToInt32(ds.Tables[2].Rows.Count) + Convert.ToInt32(ds.Tables[3].Rows.Count);
                    }
                    else
                    {
                        // Reached only when the DataSet has no tables. A DataSet with fewer than
                        // seven tables has already thrown at an earlier index.
                        objResScholasticReportCard.responseCode = "0";
                        objResScholasticReportCard.responseMessage = "Record not found";
                        objResScholasticReportCard.RecordCount = 0;
                    }
                }
                else
                {
                    // This response differs from the other failure paths only by its message, so
                    // callers can tell it apart only through responseMessage.
                    objResScholasticReportCard = new ResponsescholasticMasterBO();
                    objResScholasticReportCard.responseCode = "0";
                    objResScholasticReportCard.responseMessage = "Returning value is null";
                    objResScholasticReportCard.responseObject = null;
                    return objResScholasticReportCard;
                }
            }
            catch (Exception ex)
            {
                // Conversion errors, missing columns, database errors and configuration lookups
                // all end here. ex.Message goes straight into responseMessage, and responseObject
                // is null, unlike the empty-table case where it holds an object.
                objResScholasticReportCard = new ResponsescholasticMasterBO();
                objResScholasticReportCard.responseCode = "0";
                objResScholasticReportCard.responseMessage = ex.Message;
                objResScholasticReportCard.responseObject = null;
                return objResScholasticReportCard;
            }
            // Reached after the success or "Record not found" path, both of which set
            // objResScholasticReportCard.
            return objResScholasticReportCard;
        }
        /// <summary>
        /// Runs ReportCard.GetScholasticMarksEntryDetails and returns the student marks rows and
        /// the exam tools assigned for the chosen school, branch, session, class, section, subject,
        /// exam and student. Two result sets are read by position: students first, then assigned
        /// tools.
        /// </summary>
        public ResponsescholasticMasterBO GetScholasticDetailsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResScholasticReportCard = null;
            try
            {
                Hashtable hstInput = new Hashtable();
                CommandExecutor cmdCommand = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Only positions 0 and 1 are used. If the procedure returns just one table, the
                // Tables[1] read throws and the call ends in the catch response.
                string[] Table = { "StudentList", "AssignedToolsList" };
                SpParameters ObjSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is forwarded unchanged, and the procedure decides which query it runs.
                // Every other parameter is also taken straight from the business object.
                ObjSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                ObjSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                ObjSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                ObjSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                ObjSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                ObjSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                ObjSpParameters.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                // ExamId and StudentId go out as Int64 here, while SubjectId, ClassId and
                // SectionId go as Int32.
                ObjSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                ObjSpParameters.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);


                ObjSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ObjSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdCommand.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticMarksEntryDetails", ds, Table, ObjSpParameters);
                string vRcode = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rcode"));
                string vRmessage = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();

                if (ds != null)
                {
                    #region Scholastic StudentDetails 
                    // Each marks row also carries its tool, its assigned maximum, the creator's id
                    // and the staff name. CreatedBy, ExamId, ExamToolId and AssignExamToolId use
                    // Convert.ToInt32, so a row without a creator or tool throws, while a missing
                    // StaffName or UpdatedOn becomes "".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[0].Rows)
                        {
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(Dr["StudentId"]),
                                StudentName = Convert.ToString(Dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(Dr["AdmissionNumber"]),
                                FatherName = Convert.ToString(Dr["FatherName"]),
                                RollNo = Convert.ToString(Dr["RollNo"]),
                                ClassId = Convert.ToInt32(Dr["ClassId"]),
                                ClassName = Convert.ToString(Dr["ClassName"]),
                                SectionId = Convert.ToInt32(Dr["SectionId"]),
                                SectionName = Convert.ToString(Dr["SectionName"]),
                                SubjectName = Convert.ToString(Dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(Dr["SubjectMasterID"]),
                                ExamName = Convert.ToString(Dr["ExamName"]),
                                ExamId = Convert.ToInt32(Dr["ExamId"]),
                                ExamToolName = Convert.ToString(Dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(Dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(Dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(Dr["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(Dr["AssignedMaxMarks"]),

                                CreatedBy = Convert.ToInt32(Dr["CreatedBy"]),
                                StaffName = Convert.ToString(Dr["StaffName"]),
                                UpdatedOn = Convert.ToString(Dr["UpdatedOn"])

                            });
                        }
                    }
                    // Table 1 lists the tools for the class and subject separately from student
                    // rows. Its subject id column is SubjectId, not the SubjectMasterID used in
                    // table 0.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow Dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(Dr["ClassId"]),
                                SubjectName = Convert.ToString(Dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(Dr["SubjectId"]),
                                ExamName = Convert.ToString(Dr["ExamName"]),
                                ExamId = Convert.ToInt32(Dr["ExamId"]),
                                ExamToolName = Convert.ToString(Dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(Dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(Dr["AssignExamToolId"]),
                                AssignedMaximumMarks = Convert.ToString(Dr["AssignedMaxMarks"]),
                            });
                        }
                    }
                    #endregion
                    // Both lists are put into one scholasticMasterBO. An empty table gives an
                    // empty list.
                    List<scholasticMasterBO> objScholasticReportCard = new List<scholasticMasterBO>();
                    objScholasticReportCard.Add(new scholasticMasterBO()
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList,
                    });
                    objResScholasticReportCard = new ResponsescholasticMasterBO();
                    // Assigning object of response class to List//
                    objResScholasticReportCard.responseObject = objScholasticReportCard;
                    // Assigning response code success or fail and response message status//
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Success depends on table 0 alone. If students exist but no tools are
                        // assigned, this still reports "Show Record".
                        objResScholasticReportCard.responseCode = "1";
                        objResScholasticReportCard.responseMessage = "Show Record";
                        // Example: 30 student marks rows and 4 assigned tools give RecordCount 34.
                        objResScholasticReportCard.RecordCount = Convert.ToInt32(ds.Tables[0].Rows.Count) + Convert.ToInt32(ds.Tables[1].Rows.Count);
                    }
                    else
                    {
                        // Runs when table 0 is empty, even if table 1 has rows. RecordCount is
                        // then 0, while responseObject still holds the assigned-tools list built
                        // above.
                        objResScholasticReportCard.responseCode = "0";
                        objResScholasticReportCard.responseMessage = "Record not found";
                        objResScholasticReportCard.RecordCount = 0;
                    }
                }
                else
                {
                    objResScholasticReportCard = new ResponsescholasticMasterBO();
                    objResScholasticReportCard.responseCode = "0";
                    objResScholasticReportCard.responseMessage = "Returning value is null";
                    objResScholasticReportCard.responseObject = null;
                    return objResScholasticReportCard;
                }
            }
            catch (Exception ex)
            {
                objResScholasticReportCard = new ResponsescholasticMasterBO();
                objResScholasticReportCard.responseCode = "0";
                objResScholasticReportCard.responseMessage = ex.Message;
                objResScholasticReportCard.responseObject = null;
                return objResScholasticReportCard;
            }
            return objResScholasticReportCard;
        }

        public ResponseClass<ScholasticStudentsMarksListApp> GetScholasticDetailsForMarksEntryMobileApp(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable hstInput = new Hashtable();
                CommandExecutor cmdCommand = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // Table 0 holds the student and exam header rows, and table 1 holds subject marks.
                // Both are read by position.
                string[] Table = { "StudentList1", "StudentList2" };
                SpParameters ObjSpParameters = new SpParameters(RdbmsType.SqlServer);
                ObjSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                ObjSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                ObjSpParameters.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                ObjSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                

                ObjSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ObjSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only Action, BranchId, StudentId and ExamId are sent, so any class or section
                // filtering is left to the procedure.
                cmdCommand.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticMarksEntryDetailsMobileApp", ds, Table, ObjSpParameters);
                string vRcode = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rcode"));
                string vRmessage = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rmessage"));


                // Holds the results. It stays empty, not null, when table 0 has no rows.
                List<ScholasticStudentsMarksListApp> ObjCategory = new List<ScholasticStudentsMarksListApp>();
                if (ds != null)
                {
                    // With no header rows, the loop is skipped and the method still returns
                    // through the vRmessage and vRcode path with a count of 0 and an empty list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Declared per student row. It stays null unless table 1 has rows, and
                            // becomes an empty list when table 1 has rows but none match this
                            // student and exam.
                            List<SubjectList> ObjSubj = null;

                            if (ds.Tables[1].Rows.Count > 0)
                            {

                                // A new subject list is created for each student row, so each
                                // ScholasticStudentsMarksListApp gets its own list. With no subject
                                // rows, SubjectLists stays null.
                                ObjSubj = new List<SubjectList>();
                                foreach (DataRow dr3 in ds.Tables[1].Rows)
                                {

                                    // Every header row scans all of table 1, so the work is rows0
                                    // × rows1. For example, 40 × 400 gives 16,000 comparisons.
                                    // Both keys are compared as strings with ordinal,
                                    // case-sensitive equality. An int in one table and a bigint in
                                    // the other both format as "12" and match, but "Term 1" does
                                    // not match "term 1".
                                    if (Convert.ToString(dr["StudentId"]) == Convert.ToString(dr3["StudentId"]) && Convert.ToString(dr["ExamName"]) == Convert.ToString(dr3["ExamName"]))
                                    {
                                        // Example: header rows (12, "Term 1") and (12, "Term 2"),
                                        // with subject rows (12, "Term 1", Maths), (12, "Term 1",
                                        // Science) and (12, "Term 2", Maths). The first header
                                        // gets two subjects and the second gets one.
                                        ObjSubj.Add(new SubjectList
                                        {
                                            StudentId = Convert.ToInt32(dr3["StudentId"]),
                                            MarksObtain = Convert.ToString(dr3["MarksObtain"]),
                                            MaximumMarks = Convert.ToString(dr3["MaximumMarks"]),
                                            SubjectName = Convert.ToString(dr3["SubjectName"]),
                                            SubjectId = Convert.ToInt32(dr3["SubjectId"]),


                                        });
                                    }
                                }
                            }



                            // Integer columns use Convert.ToInt32, so a DBNull in StudentId,
                            // ClassId, SectionId or ExamId throws and the whole call returns the
                            // catch response.
                            ObjCategory.Add(new ScholasticStudentsMarksListApp
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                SubjectLists = ObjSubj,



                            });
                        }


                    }

                    // Arguments are the procedure's message and code, the number of student
                    // entries and the list. A non-success @Rcode is passed through even when
                    // entries were built.
                    return new ResponseClass<ScholasticStudentsMarksListApp>(vRmessage, vRcode, ObjCategory.Count, ObjCategory);
                }
                // Reached only when ds is null. This response has code "0", count 0 and a null
                // list.
                return new ResponseClass<ScholasticStudentsMarksListApp>("No data found", "0", 0, null);
            }
            catch (Exception ex)
            {
                // All failures, including configuration lookup, database errors and column
                // conversions, give code "0", count 0, a null list and ex.Message as the message.
                return new ResponseClass<ScholasticStudentsMarksListApp>(ex.Message, "0", 0, null);

            }
        }

        /// <summary>
        /// Runs ReportCard.GetScholasticMarksEntryDetailsMobileAppSubjectwise for one student,
        /// class, section, exam and subject, and returns one SubjectDetailList per exam tool row,
        /// with the tool name, assigned maximum and marks obtained. Only table 0 is read.
        /// </summary>
        public ResponseClass<SubjectDetailList> GetScholasticDetailsForMarksEntryMobileAppSubjectwise(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable hstInput = new Hashtable();
                CommandExecutor cmdCommand = new CommandExecutor(Convert.ToString(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] Table = { "StudentList1" };
                SpParameters ObjSpParameters = new SpParameters(RdbmsType.SqlServer);
                ObjSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                ObjSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                ObjSpParameters.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                ObjSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                ObjSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                ObjSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                // SubjectId goes out as Int64 here, while GetScholasticDetailsForMarksEntry sends
                // it as Int32.
                ObjSpParameters.Add("@SubjectId", DbType.Int64, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
               


                ObjSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                ObjSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdCommand.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticMarksEntryDetailsMobileAppSubjectwise", ds, Table, ObjSpParameters);
                string vRcode = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rcode"));
                string vRmessage = Convert.ToString(ObjSpParameters.GetOutputParamValue("@Rmessage"));


                List<SubjectDetailList> ObjCategory = new List<SubjectDetailList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Marks are converted to int here, unlike the string marks elsewhere
                            // in this class. If the column is a decimal, Convert.ToInt32 rounds to
                            // the nearest integer with ties to even, so 12.5 becomes 12 and 13.5
                            // becomes 14. A DBNull, such as marks not yet entered, throws and the
                            // call returns the catch response.
                            ObjCategory.Add(new SubjectDetailList
                            {
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                AssignedMaxMarks = Convert.ToInt32(dr["AssignedMaxMarks"]),
                                MarksObtain = Convert.ToInt32(dr["MarksObtain"]),
                               


                            });
                        }


                    }

                    // As in the student-wise method, code and message come from the procedure's
                    // outputs. The count is the number of tool rows and is 0 when table 0 is
                    // empty.
                    return new ResponseClass<SubjectDetailList>(vRmessage, vRcode, ObjCategory.Count, ObjCategory);
                }
                return new ResponseClass<SubjectDetailList>("No data found", "0", 0, null);
            }
            catch (Exception ex)
            {
                // Failures give code "0", count 0, a null list and the exception message.
                return new ResponseClass<SubjectDetailList>(ex.Message, "0", 0, null);

            }
        }

    }
}
