/*
 * Reads and saves report-card marks, rank data, exam-tool transfers and student details through
 * SQL Server stored procedures, with one procedure call per public method of the partial
 * scholasticMaster class. Each method opens its own CommandExecutor from the connection string in
 * the application's "Setting" Hashtable. It adds inputs and the @Rcode/@Rmessage outputs, and then
 * either sends caller rows as a table-valued parameter or maps the returned tables into typed
 * lists. Results are wrapped in a ResponsescholasticMasterBO whose responseObject, when set, is a
 * one-item list of scholasticMasterBO carrying those lists. Every exception is caught and turned
 * into responseCode "0" with the exception text, so callers branch on responseCode instead of
 * catching. The methods keep their lists in locals and do not touch the instance's list
 * properties.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Loads the marks-entry grid for one branch, session, class, section and exam. Table 0
        /// holds one row per student and assigned tool with the marks obtained so far. Table 1
        /// holds the tools assigned to the class. Both are mapped into lists and returned together
        /// in a single scholasticMasterBO.
        /// </summary>
        public ResponsescholasticMasterBO ViewPendingMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            // Every path below assigns a new response object before returning, so callers never
            // receive null from this method.
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                Hashtable ht = new Hashtable();
                // HttpContext.Current is null outside an ASP.NET request. Called from a background
                // thread, this line throws, and the catch block turns that into a code "0"
                // response.
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The names are given to the result sets in the order the procedure returns them,
                // so Tables[0] is the student/marks set and Tables[1] is the assigned-tools set
                // below; reordering this array does not reorder the data.
                string[] dstableName = { "StudentList", "AssignedToolsList" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                spParam.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                spParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                spParam.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                // Output parameters are registered with placeholder values; the procedure
                // overwrites them, and they are read back only after ExecuteDataSet returns.
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Reportcard.ViewPendingMarksEntry", ds, dstableName, spParam);
                string srcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string srmesg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // These are locals, so each call fills its own lists and never shares them with
                // another call on the same object.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {
                    // Each row becomes one ScholasticStudentsMarksList. Convert.ToInt32 throws on
                    // a DBNull id column, which aborts the whole load into the catch block.
                    // Convert.ToString turns DBNull into an empty string.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Source column names differ from property names: SubjectId comes from
                            // "SubjectMasterID" and AssignedMaximumMarks from "AssignedMaxMarks".
                            // Marks stay strings, so a blank or non-numeric mark passes through
                            // unchanged.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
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
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"])
                            });
                        }
                    }
                    // In this second table the subject id column is "SubjectId", not
                    // "SubjectMasterID" as in table 0, so the two mappings cannot share code
                    // without handling that difference.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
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
                    // Both lists, even empty ones, travel in one wrapper object so the caller
                    // reads them from responseObject[0].
                    List<scholasticMasterBO> scholasticMaster_List = new List<scholasticMasterBO>();
                    scholasticMaster_List.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList
                    });
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseObject = scholasticMaster_List;
                    
                    // Success is decided by the student table alone. With no students the code is
                    // "0" and RecordCount is 0, yet responseObject still carries any assigned
                    // tools that were loaded.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        responsescholasticMasterBO.responseCode = "1";
                        responsescholasticMasterBO.responseMessage = "Show Record";
                        // RecordCount adds both tables: for example, 30 student rows and 4 tool
                        // rows give 34, not the number of students.
                        responsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        responsescholasticMasterBO.responseCode = "0";
                        responsescholasticMasterBO.responseMessage = "Record not found";
                        responsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseCode = "0";
                    responsescholasticMasterBO.responseMessage = "Returning value is null";
                    responsescholasticMasterBO.responseObject = null;
                    return responsescholasticMasterBO;
                }
            }
            catch (Exception ex)
            {
                // Any failure (connection, missing setting, cast of a null column, missing column
                // name) ends here; no partial lists are returned, and the exception text becomes
                // the responseMessage.
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            return responsescholasticMasterBO;
        }
        public ResponsescholasticMasterBO SaveScholasticMarksDetails2(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                // Columns.Add(name) creates string columns, so every value is stored as text and
                // SQL Server converts it to the table type's column types. A table-valued
                // parameter is matched by column position, so this order must follow the table
                // type in the database.
                DataTable dataTable = new DataTable();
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
                // RowNo numbers the rows in list order starting at 1: three marks entries get
                // RowNo 1, 2 and 3, giving the procedure a per-batch row index.
                int rNo = 1;
                // A null ScholasticMarksList throws here and is reported through the catch block.
                // An empty list sends an empty table.
                foreach (ScholasticMarksList objScholasticMarksList in objscholasticMasterBO.ScholasticMarksList)
                {
                    dataTable.Rows.Add(rNo, objScholasticMarksList.StudentId, objScholasticMarksList.ClassId, objScholasticMarksList.SubjectId,
                        objScholasticMarksList.ExamId, objScholasticMarksList.ExamToolId, objScholasticMarksList.AssignExamToolId, objScholasticMarksList.Session, objScholasticMarksList.BranchId,
                        objScholasticMarksList.CreatedBy, objScholasticMarksList.MarksObtain);
                    rNo++;
                }


                Hashtable ht = new Hashtable();
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured is used instead of Add because DbType has no
                // structured type for passing a DataTable.
                spParam.AddSQL("@ScholasticMarksList", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                // The caller's IP address is sent with every batch.
                spParam.Add("@IpAddress", DbType.String,CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading result sets, so the outcome is
                // known only through the two output parameters.
                cmdEx.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveScholasticMarksDetails", spParam);
                string srcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string srmesg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));
              
                // Code and message are copied verbatim from the procedure; an @Rcode of 1 becomes
                // the string "1". Callers therefore see whatever codes the procedure defines.
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = srcode;
                responsescholasticMasterBO.responseMessage = srmesg;
                responsescholasticMasterBO.responseObject = null;
            }
            catch (Exception ex)
            {
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            return responsescholasticMasterBO;
        }
        /// <summary>
        /// Sends per-student totals and percentages for one branch, class, section and term to the
        /// rank procedure. The procedure's first result set comes back as a JSON string inside the
        /// response.
        /// </summary>
        public ResponsescholasticMasterBO SaveStudentMarksforRank(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                // Seven string columns matched by position to the @RankList table type; unlike the
                // marks batch there is no RowNo column.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("StudentId");
                dataTable.Columns.Add("ClassId");
                dataTable.Columns.Add("SectionId");
                dataTable.Columns.Add("Term");
                dataTable.Columns.Add("BranchId");
                dataTable.Columns.Add("Total");
                dataTable.Columns.Add("Percentage");
                int rNo = 1;
                foreach (ScholasticMarksList objScholasticMarksList in objscholasticMasterBO.ScholasticMarksList)
                {
                    // Values come from each list entry, while the scalar @BranchId, @ClassId,
                    // @SectionId and @Term below come from the outer object, so both must describe
                    // the same class and term.
                    dataTable.Rows.Add(objScholasticMarksList.StudentId, objScholasticMarksList.ClassId, objScholasticMarksList.SectionId,
                        objScholasticMarksList.Term, objScholasticMarksList.BranchId, objScholasticMarksList.Total, objScholasticMarksList.Percentage
                        );
                    rNo++;
                }


                Hashtable ht = new Hashtable();
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dstableName = { "StudentList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                // These ids are sent as Int16, so values above 32767 cannot be represented.
                spParam.Add("@BranchId", DbType.Int16, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int16, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                spParam.Add("@SectionId", DbType.Int16, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                spParam.Add("@Term", DbType.String, objscholasticMasterBO.Term, ParameterDirection.Input);
                spParam.AddSQL("@RankList", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure both receives the rank list and returns a result set named
                // "StudentList" here.
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "Reportcard.StudentRankForReportcardproc", ds, dstableName, spParam);

                string srcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string srmesg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                List<scholasticMasterBO> scholasticMaster_List = new List<scholasticMasterBO>();
                // Newtonsoft serializes a DataTable as a JSON array with one object per row keyed
                // by column name, so the caller gets the rows without a typed mapping.
                scholasticMaster_List.Add(new scholasticMasterBO
                {
                    dtaScholasticString = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[0])
                });
                // Unlike the read methods, the code here is the procedure's own @Rcode, not a
                // row-count check.
                responsescholasticMasterBO.responseCode = srcode;
                responsescholasticMasterBO.responseMessage = srmesg;
                responsescholasticMasterBO.responseObject = scholasticMaster_List;
            }
            catch (Exception ex)
            {
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            return responsescholasticMasterBO;
        }

        /// <summary>
        /// Public auto-properties of the class. ConsolidateReportLastPage declares locals named
        /// objScholasticStudentsMarksList2 and objScholasticStudentsMarksList3, which hide the
        /// matching properties inside that method, so its results go only into the response.
        /// </summary>
        public List<ScholasticStudentsMarksList> objScholasticStudentsMarksList1 { get; set; }
        public List<ScholasticStudentsMarksList> objScholasticStudentsMarksList2 { get; set; }
        public List<ScholasticStudentsMarksList> objScholasticStudentsMarksList3 { get; set; }
        /// <summary>
        /// Builds the consolidated report's last page for a branch, class, section and term from
        /// three result sets: top five, last five and all students. Each row is mapped the same way
        /// into its own list.
        /// </summary>
        public ResponsescholasticMasterBO ConsolidateReportLastPage(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Order matters: Tables[0] becomes Top5, Tables[1] Last5 and Tables[2] the full
                // list.
                string[] dstableName = { "Top5", "Last5", "AllStudent" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                spParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                spParam.Add("@Term", DbType.Int32, objscholasticMasterBO.Term, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ConsolidateReportLastPage", ds, dstableName, spParam);
                string srcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string srmesg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // The top, bottom and all-student lists are locals of this call.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList2 = new List<ScholasticStudentsMarksList>();
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList3 = new List<ScholasticStudentsMarksList>();
                if (ds != null)
                {
                    // These result sets use master-table column names: StudentMasterId,
                    // ClassMasterId, ClassMasterName and "Section" for the section id. "Total" is
                    // stored in MarksObtain as text, and Percentage is also kept as a string.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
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
                    // Same mapping as the top list; a change to one column name must be made in
                    // all three loops.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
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
                    // Full student list for the section, later exposed as
                    // ScholasticStudentsMarksList.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objScholasticStudentsMarksList3.Add(new ScholasticStudentsMarksList()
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
                    List<scholasticMasterBO> scholasticMaster_List = new List<scholasticMasterBO>();
                    // The full list goes into ScholasticStudentsMarksList, while the top and
                    // bottom lists get their own Top5 and Last5 properties.
                    scholasticMaster_List.Add(new scholasticMasterBO
                    {
                        Top5 = objScholasticStudentsMarksList,
                        Last5 = objScholasticStudentsMarksList2,
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList3,
                    });
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseObject = scholasticMaster_List;

                    // Success here depends on result sets existing, not on rows, so three empty
                    // tables still give code "1" with RecordCount 0.
                    if (ds.Tables.Count > 0 )
                    {
                        responsescholasticMasterBO.responseCode = "1";
                        responsescholasticMasterBO.responseMessage = "Show Record";
                        // For example, 5 top rows, 5 bottom rows and 42 students give RecordCount
                        // 52; students in the top and bottom lists are counted twice.
                        responsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    }
                    else
                    {
                        responsescholasticMasterBO.responseCode = "0";
                        responsescholasticMasterBO.responseMessage = "Record not found";
                        responsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseCode = "0";
                    responsescholasticMasterBO.responseMessage = "Returning value is null";
                    responsescholasticMasterBO.responseObject = null;
                    return responsescholasticMasterBO;
                }
            }
            catch (Exception ex)
            {
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            return responsescholasticMasterBO;
        }

        /// <summary>
        /// Sends a list of exam tool names to be set up for a branch, session and school. The
        /// procedure returns the resulting tools as branch id, tool name and tool id rows.
        /// </summary>
        public ResponsescholasticMasterBO TransferTooltoCurrentBranch(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                // One-column table for the @Transfer parameter; only ExamToolName is taken from
                // each item.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("ExamToolName");
                int rNo = 1;
                // The tool names are read from the StudentIdList collection of the request object;
                // a null collection throws and is reported through the catch block.
                foreach (StudentIdList objStudentIdList in objscholasticMasterBO.StudentIdList)
                {
                    dataTable.Rows.Add(objStudentIdList.ExamToolName);
                    rNo++;
                }


                Hashtable ht = new Hashtable();
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dstableName = { "StudentList" };
                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // Branch, session and school are all sent as strings, whatever their types on the
                // request object.
                spParam.Add("@BranchId", DbType.String, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                spParam.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                spParam.Add("@SchoolId", DbType.String, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                spParam.AddSQL("@Transfer", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[TransferTooltoCurrentBranch]", ds, dstableName, spParam);
                string srcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string srmesg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();

                if (ds != null)
                {
                    // The branch column comes back as "Branchid"; each returned tool becomes one
                    // list entry with only BranchId, ExamToolName and ExamToolId set.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
                            {
                                BranchId   = Convert.ToInt32(dr["Branchid"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                            });
                        }
                    }
                    List<scholasticMasterBO> scholasticMaster_List = new List<scholasticMasterBO>();
                    scholasticMaster_List.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList
                    });
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseObject = scholasticMaster_List;

                    // Code "1" only when at least one tool row comes back; RecordCount equals that
                    // row count.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        responsescholasticMasterBO.responseCode = "1";
                        responsescholasticMasterBO.responseMessage = "Show Record";
                        responsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        responsescholasticMasterBO.responseCode = "0";
                        responsescholasticMasterBO.responseMessage = "Record not found";
                        responsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseCode = "0";
                    responsescholasticMasterBO.responseMessage = "Returning value is null";
                    responsescholasticMasterBO.responseObject = null;
                    return responsescholasticMasterBO;
                }
            }
            catch (Exception ex)
            {
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            return responsescholasticMasterBO;
        }

        /// <summary>
        /// Public property of the class. GetStudentDetails declares a local with the same name, so
        /// the method fills and returns the local and leaves this property as it was.
        /// </summary>
        public List<GetStudentDetails> objGetStudentDetails { get; set; }
        /// <summary>
        /// Looks up one student by id and returns branch, session, class, section, mobile number
        /// and name. Rows are wrapped in GetStudentDetailsList.
        /// </summary>
        public ResponsescholasticMasterBO GetStudentDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmdEx = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dstableName = { "StudentList" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // StudentId is sent as a string parameter.
                spParam.Add("@StudentId", DbType.String, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdEx.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[GetStudentDetails]", ds, dstableName, spParam);
                string srcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string srmesg = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                List<GetStudentDetails> objGetStudentDetails = new List<GetStudentDetails>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row maps to one GetStudentDetails. StudentName is read through
                            // GetString, while the other text columns use Convert.ToString.
                            objGetStudentDetails.Add(new GetStudentDetails()
                            {
                                
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                StudentName = GetString(dr, "StudentName")
                            });
                        }

                    }
                    List<scholasticMasterBO> scholasticMaster_List = new List<scholasticMasterBO>();
                    scholasticMaster_List.Add(new scholasticMasterBO
                    {
                        GetStudentDetailsList = objGetStudentDetails
                    });
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseObject = scholasticMaster_List;

                    // Code "1" with RecordCount equal to the rows found; no rows gives "0" and
                    // "Record not found" with an empty list still in responseObject.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        responsescholasticMasterBO.responseCode = "1";
                        responsescholasticMasterBO.responseMessage = "Show Record";
                        responsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        responsescholasticMasterBO.responseCode = "0";
                        responsescholasticMasterBO.responseMessage = "Record not found";
                        responsescholasticMasterBO.RecordCount = 0;
                    }

                }
                else
                {
                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseCode = "0";
                    responsescholasticMasterBO.responseMessage = "Returning value is null";
                    responsescholasticMasterBO.responseObject = null;
                    return responsescholasticMasterBO;
                }
            }
            catch (Exception ex)
            {
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            return responsescholasticMasterBO;
        }

    }
}
