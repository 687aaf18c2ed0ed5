/*
 * Reads and saves report-card marks through SQL Server stored procedures: marks-entry data for
 * "other" subjects and for grade subjects, the saving of both kinds of marks, and a subject-wise
 * award list. Each method builds its own CommandExecutor from the connection string held in the
 * application's "Setting" table and sends the caller's filter values as parameters. The read
 * methods turn the returned result sets, taken by position, into BO lists and wrap them in a
 * one-element list of scholasticMasterBO. The save methods turn the submitted marks into a
 * DataTable that goes as a table-valued parameter, then pass back the procedure's output code and
 * message. Calls share no state and need no order, and every exception becomes a code "0" response
 * carrying its message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Collections;
using System.Security.Cryptography;
using System.Data;
using dal;
using BusinessLayer.Reportcard.BO;
using BusinessLayer.CommonClass;


namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Public list properties on the instance. The methods in this part build their results in
        /// local lists and never assign these properties.
        /// </summary>
        public List<ScholasticHeaderList> objScholasticHeaderList { get; set; }
        public List<CoscholasticList1> objCoScholasticList { get; set; }
        public List<ResultList> objResultList { get; set; }

        /// <summary>
        /// Loads the students and assigned exam tools for one set of school, branch, session,
        /// class, section, exam and student filters from ReportCard.GetOtherMarksEntryDetails. It
        /// returns them as responseObject. The response code comes from the student row count, and
        /// any failure becomes code "0" with the exception message.
        /// </summary>
        public ResponsescholasticMasterBO GetOtherDetailsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            // Starts null and is always replaced before the method returns, whether by the
            // row-count branches, by the null-DataSet branch or by the catch block.
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                Hashtable objHashtable = new Hashtable();
                // The connection string is read from the "Setting" hashtable in
                // HttpContext.Current.Application. This method therefore only works inside an
                // ASP.NET request. Outside one, HttpContext.Current is null and the catch block
                // turns the failure into a code "0" response.
                CommandExecutor objDbCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] tableList = { "StudentList", "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action and the id filters are sent to the procedure exactly as the caller set
                // them. This method adds no check or default of its own, so zero or unset ids
                // reach the procedure unchanged.
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32,  objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // ExamId and StudentId are sent as Int64, but the ids in the returned rows are
                // read with Convert.ToInt32. A row id above 2,147,483,647 therefore throws
                // OverflowException, and the catch block turns it into code "0".
                objSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                // These are output parameters for the procedure's own code and message. The 0 and
                // the empty string are only the values they start with.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The call fills the DataSet that was passed in. tableList gives one name for each
                // of the two expected result sets.
                objDbCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetOtherMarksEntryDetails", objDataSet, tableList, objSpParameters);
                // The output values are read only after the procedure has run. The Int16 code is
                // converted to text, so a returned 1 becomes "1".
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The lists are locals built on every call, so results from another call on the
                // same instance do not carry over.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>() { };
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>() { };

                // A new DataSet is never null, so this branch effectively always runs. A procedure
                // that returns fewer tables than expected fails when indexing Tables and is
                // reported through the catch block.
                if (objDataSet != null)
                {
                    // Tables are read by position: 0 holds students and 1 holds assigned tools.
                    // The order must match the order of result sets returned by
                    // ReportCard.GetOtherMarksEntryDetails. The names in tableList only label
                    // them.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {

                        // Adds one entry per row, in the order the procedure returned them.
                        // Nothing here sorts or removes duplicates, so a student with several
                        // rows, each carrying its own ExamToolId, appears that many times.
                        foreach (DataRow objDataRow in objDataSet.Tables[0].Rows)
                        {
                            // Convert.ToInt32 on a DBNull or non-numeric id column throws an
                            // exception. The catch block then turns the whole result into an error
                            // response with no partial data. MarksObtain and the text fields
                            // become empty strings when they are DBNull.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(objDataRow["StudentId"]),
                                StudentName = Convert.ToString(objDataRow["StudentName"]),
                                AdmissionNumber = Convert.ToString(objDataRow["AdmissionNumber"]),
                                FatherName = Convert.ToString(objDataRow["FatherName"]),
                                RollNo = Convert.ToString(objDataRow["RollNo"]),
                                ClassId = Convert.ToInt32(objDataRow["ClassId"]),
                                ClassName = Convert.ToString(objDataRow["ClassName"]),
                                SectionId = Convert.ToInt32(objDataRow["SectionId"]),
                                SectionName = Convert.ToString(objDataRow["SectionName"]),
                                ExamName = Convert.ToString(objDataRow["ExamName"]),
                                ExamId = Convert.ToInt32(objDataRow["ExamId"]),
                                ExamToolName = Convert.ToString(objDataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(objDataRow["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(objDataRow["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(objDataRow["MarksObtain"]),
                                CreatedBy = Convert.ToInt32(objDataRow["CreatedBy"]),
                                StaffName = Convert.ToString(objDataRow["StaffName"]),
                                UpdatedOn = Convert.ToString(objDataRow["UpdatedOn"]),
                            });

                        }
                    }

                    // The tools table is read even when the student table is empty. Its rows carry
                    // only class, exam and tool ids and names, with no student data.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow objDataRow in objDataSet.Tables[1].Rows)
                        {
                            // Every id column in a tool row goes through Convert.ToInt32. A DBNull
                            // in ClassId, ExamId, ExamToolId or AssignExamToolId throws, and the
                            // whole call returns code "0" with no lists.
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(objDataRow["ClassId"]),
                                ExamName = Convert.ToString(objDataRow["ExamName"]),
                                ExamId = Convert.ToInt32(objDataRow["ExamId"]),
                                ExamToolName = Convert.ToString(objDataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(objDataRow["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(objDataRow["AssignExamToolId"]),
                            });

                        }
                    }

                    // Both lists go into a single scholasticMasterBO inside a one-element list, so
                    // callers find the data at responseObject[0]. An empty table gives an empty
                    // list, never a null one.
                    var Info = new List<scholasticMasterBO>()
                    {
                        new scholasticMasterBO()
                        {
                            ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                            ScholasticAssignedToolsList=objScholasticAssignedToolsList
                        }
                    };
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = Info;
                    // Success is decided by the student table alone. When there are no students,
                    // code "0" is returned even if the tools list was filled. The filled lists are
                    // still attached as responseObject in both cases.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // RecordCount is students plus tools. For example, 30 student rows and 4
                        // tool rows give 34. It is not a count of students.
                        objResponsescholasticMasterBO.RecordCount = objDataSet.Tables[0].Rows.Count + objDataSet.Tables[1].Rows.Count;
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
                    // Unlike the empty-table case, which still returns two empty lists, this
                    // branch leaves responseObject null and returns at once.
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseCode = "0";
                    objResponsescholasticMasterBO.responseMessage = "Returning value is null";
                    objResponsescholasticMasterBO.responseObject = null;
                    return objResponsescholasticMasterBO;
                }
            }
            catch (Exception ex)
            {
                // The catch replaces any response already built, so a failed call never passes on
                // lists that were only partly filled.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                // Every exception, including a database error or a missing column, becomes a code
                // "0" response carrying only the exception message. No stack trace or partial data
                // is kept.
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            // Reached after either row-count branch. In both branches responseObject holds the two
            // lists.
            return objResponsescholasticMasterBO;

        }

        /// <summary>
        /// Saves a batch of marks in one procedure call. Each entry in ScholasticMarksList becomes
        /// one row of the table parameter. A null list throws inside the loop and comes back as
        /// code "0" with the exception message.
        /// </summary>
        public ResponsescholasticMasterBO SaveOtherMarksDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {

                // The column names and their order form the row layout of the table parameter.
                // Each submitted mark becomes one row.
                DataTable dtScholasticMarksList = new DataTable();


                // Columns.Add with only a name creates string columns. Every id and the mark are
                // stored as text, and they are converted to the table type's column types when the
                // procedure is called. A value that cannot be converted makes the call fail, and
                // the catch returns its message.
                dtScholasticMarksList.Columns.Add("RowNo");
                dtScholasticMarksList.Columns.Add("StudentId");
                dtScholasticMarksList.Columns.Add("ClassId");
                dtScholasticMarksList.Columns.Add("ExamId");
                dtScholasticMarksList.Columns.Add("ExamToolId");
                dtScholasticMarksList.Columns.Add("AssignExamToolId");
                dtScholasticMarksList.Columns.Add("Session");
                dtScholasticMarksList.Columns.Add("BranchId");
                dtScholasticMarksList.Columns.Add("CreatedBy");
                dtScholasticMarksList.Columns.Add("MarksObtain");

                // count supplies RowNo and only counts entries. It has no link to any id in the
                // submitted marks.
                var count = 1;
                // A null ScholasticMarksList throws here, before a CommandExecutor is created. So
                // nothing reaches the database.
                foreach (ScholasticMarksList objScholasticList in objscholasticMasterBO.ScholasticMarksList)
                {
                    // RowNo is a 1-based position in the submitted list. A list of three marks
                    // produces rows 1, 2 and 3. Each value goes into an untyped column by
                    // position, so the argument order must stay in step with the column order
                    // above it.
                    dtScholasticMarksList.Rows.Add(count, objScholasticList.StudentId, objScholasticList.ClassId, objScholasticList.ExamId, objScholasticList.ExamToolId, objScholasticList.AssignExamToolId, objScholasticList.Session, objScholasticList.BranchId, objScholasticList.CreatedBy, objScholasticList.MarksObtain);
                    count++;
                }
                Hashtable objHashtable = new Hashtable();
                // The executor is built only after the table has been filled completely, so an
                // error while adding rows never reaches the database.
                CommandExecutor objDbCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The marks table is sent as a SQL Server table-valued parameter. The columns must
                // match the table type the procedure expects, in name and order. Adding, dropping
                // or reordering a column above breaks the save.
                objSpParameters.AddSQL("@CoScholasticMarksList", System.Data.SqlDbType.Structured, dtScholasticMarksList, ParameterDirection.Input);
                // The caller's IP address is passed alongside the batch. SaveGradeSubjectDetails
                // does not send this parameter.
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode comes back as Int16 and becomes the string responseCode below. @Rmessage
                // becomes responseMessage.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the output parameters are read after this call. No returned rows are used,
                // and the DataSet created above is never filled.
                objDbCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveOtherMarksDetails", objSpParameters);
                var Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                // Code and message are passed through unchanged from the procedure's output
                // parameters. Success or failure of the save is decided entirely by
                // ReportCard.SaveOtherMarksDetails, and RecordCount is never set here.
                objResponsescholasticMasterBO.responseCode = Rcode;
                objResponsescholasticMasterBO.responseMessage = Rmessage;
                // A save always returns a null responseObject. Callers get only the code and
                // message.
                objResponsescholasticMasterBO.responseObject = null;


            }
            catch (Exception ex)
            {
                // The catch covers both the building of the table and the procedure call, so
                // either kind of failure comes back the same way, as code "0".
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            return objResponsescholasticMasterBO;
        }

        /// <summary>
        /// Same shape as GetOtherDetailsForMarksEntry but calls
        /// ReportCard.GetGradeSubjectsForMarksEntry for grade-based subjects. Its student rows do
        /// not read CreatedBy, StaffName or UpdatedOn, so those properties stay unset here.
        /// </summary>
        public ResponsescholasticMasterBO GetGradeSubjectsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                Hashtable objHashtable = new Hashtable();
                CommandExecutor objDbCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                String[] tableList = { "StudentList", "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32,  objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the procedure name differs from GetOtherDetailsForMarksEntry. The
                // parameters, the two-table layout and the way the response is packed are the
                // same.
                objDbCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetGradeSubjectsForMarksEntry", objDataSet, tableList, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>() { };
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>() { };

                if (objDataSet != null)
                {
                    // Tables are read by position, students first and tools second. The order must
                    // match the result sets of ReportCard.GetGradeSubjectsForMarksEntry.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {

                        // Each student row maps the same columns as the other-marks read, except
                        // the staff and update fields. So the grade procedure's first result set
                        // does not need to return those columns.
                        foreach (DataRow objDataRow in objDataSet.Tables[0].Rows)
                        {
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(objDataRow["StudentId"]),
                                StudentName = Convert.ToString(objDataRow["StudentName"]),
                                AdmissionNumber = Convert.ToString(objDataRow["AdmissionNumber"]),
                                FatherName = Convert.ToString(objDataRow["FatherName"]),
                                RollNo = Convert.ToString(objDataRow["RollNo"]),
                                ClassId = Convert.ToInt32(objDataRow["ClassId"]),
                                ClassName = Convert.ToString(objDataRow["ClassName"]),
                                SectionId = Convert.ToInt32(objDataRow["SectionId"]),
                                SectionName = Convert.ToString(objDataRow["SectionName"]),
                                ExamName = Convert.ToString(objDataRow["ExamName"]),
                                ExamId = Convert.ToInt32(objDataRow["ExamId"]),
                                ExamToolName = Convert.ToString(objDataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(objDataRow["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(objDataRow["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(objDataRow["MarksObtain"]),
                            });

                        }
                    }

                    // The tool rows are mapped exactly as in the other-marks read. A DBNull id in
                    // any of them throws and ends in the catch.
                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow objDataRow in objDataSet.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(objDataRow["ClassId"]),
                                ExamName = Convert.ToString(objDataRow["ExamName"]),
                                ExamId = Convert.ToInt32(objDataRow["ExamId"]),
                                ExamToolName = Convert.ToString(objDataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(objDataRow["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(objDataRow["AssignExamToolId"]),
                            });

                        }
                    }

                    // Packed just like the other-marks read, so both responses have the same shape
                    // under responseObject[0].
                    var Info = new List<scholasticMasterBO>()
                    {
                        new scholasticMasterBO()
                        {
                            ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                            ScholasticAssignedToolsList=objScholasticAssignedToolsList
                        }
                    };
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = Info;
                    // Only the student table decides the response code. An empty student list
                    // gives "Record not found" and a count of 0, even when tools were returned.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // As in the other read, the count is student rows plus tool rows. For
                        // example, 25 students and 3 tools give 28.
                        objResponsescholasticMasterBO.RecordCount = objDataSet.Tables[0].Rows.Count + objDataSet.Tables[1].Rows.Count;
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
            catch (Exception ex)
            {
                // A missing column, a DBNull id or a database error all come back here as code
                // "0", carrying only the exception message.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            return objResponsescholasticMasterBO;

        }
        /// <summary>
        /// Saves grade-subject marks using the same ten-column table layout and RowNo numbering as
        /// SaveOtherMarksDetails, but sends them to ReportCard.SaveGradeSubjectDetails. The
        /// procedure's output code and message are returned unchanged and responseObject is always
        /// null. Any exception, including one from a null ScholasticMarksList, becomes code "0"
        /// with its message.
        /// </summary>
        public ResponsescholasticMasterBO SaveGradeSubjectDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {

                DataTable dtScholasticMarksList = new DataTable();


                // The column names and order must match the table type that
                // ReportCard.SaveGradeSubjectDetails expects under @CoScholasticMarksList. These
                // string columns hold every value as text.
                dtScholasticMarksList.Columns.Add("RowNo");
                dtScholasticMarksList.Columns.Add("StudentId");
                dtScholasticMarksList.Columns.Add("ClassId");
                dtScholasticMarksList.Columns.Add("ExamId");
                dtScholasticMarksList.Columns.Add("ExamToolId");
                dtScholasticMarksList.Columns.Add("AssignExamToolId");
                dtScholasticMarksList.Columns.Add("Session");
                dtScholasticMarksList.Columns.Add("BranchId");
                dtScholasticMarksList.Columns.Add("CreatedBy");
                dtScholasticMarksList.Columns.Add("MarksObtain");

                var count = 1;
                // An empty list still calls the procedure with an empty table. The result of that
                // case is up to the procedure.
                foreach (ScholasticMarksList objScholasticList in objscholasticMasterBO.ScholasticMarksList)
                {
                    // The arguments follow the column order above. A new column needs its value
                    // placed in the same slot here, or every later value shifts into the wrong
                    // column.
                    dtScholasticMarksList.Rows.Add(count, objScholasticList.StudentId, objScholasticList.ClassId, objScholasticList.ExamId, objScholasticList.ExamToolId, objScholasticList.AssignExamToolId, objScholasticList.Session, objScholasticList.BranchId, objScholasticList.CreatedBy, objScholasticList.MarksObtain);
                    count++;
                }
                Hashtable objHashtable = new Hashtable();
                CommandExecutor objDbCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only the marks table and the two output parameters are sent. Session, branch and
                // creator reach the procedure only through the Session, BranchId and CreatedBy
                // columns of each row.
                objSpParameters.AddSQL("@CoScholasticMarksList", System.Data.SqlDbType.Structured, dtScholasticMarksList, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDbCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveGradeSubjectDetails", objSpParameters);
                var Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                // The code and message come from the procedure with no local default, so whatever
                // the procedure sets is what the caller sees.
                objResponsescholasticMasterBO.responseCode = Rcode;
                objResponsescholasticMasterBO.responseMessage = Rmessage;
                objResponsescholasticMasterBO.responseObject = null;


            }
            catch (Exception ex)
            {
                // The response built in the try block is discarded and replaced with code "0" and
                // the exception message.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            return objResponsescholasticMasterBO;
        }



        public ResponsescholasticMasterBO GetAwardListNew(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                Hashtable objHashtable = new Hashtable();
                CommandExecutor objDbCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDataSet = new DataSet();
                // Three names for the three result sets. Their order matches the table indexes 0,
                // 1 and 2 read below.
                String[] tableList = { "SchoolMasterList", "StudentList", "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // Only this method sends @SubjectId. The marks-entry reads in this class do not
                // filter by subject.
                objSpParameters.Add("@SubjectId", DbType.Int32,  objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objDbCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAwardListSubjectwise", objDataSet, tableList, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // All three lists start empty, so a result set with no rows gives an empty list
                // rather than a null one.
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>() { };
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>() { };
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>() { };

                if (objDataSet != null)
                {

                    // Result sets are read by position: 0 is branch details, 1 is students and 2
                    // is tools. The order in tableList matches ReportCard.GetAwardListSubjectwise
                    // and must stay aligned with it.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {

                        // Every branch field is read with Convert.ToString, so DBNull values
                        // become empty strings and this table never throws on nulls. It throws
                        // only when a named column is missing from the result set.
                        foreach (DataRow objDataRow in objDataSet.Tables[0].Rows)
                        {
                            // BranchId is kept as text in SchoolMasterList, although it is sent to
                            // the procedure as Int32.
                            objSchoolMasterList.Add(new SchoolMasterList()
                            {
                                BranchId = Convert.ToString(objDataRow["BranchId"]),
                                DisplayBranchName = Convert.ToString(objDataRow["DisplayBranchName"]),
                                BranchCode = Convert.ToString(objDataRow["BranchCode"]),
                                MobileNo1 = Convert.ToString(objDataRow["MobileNo1"]),
                                MobileNo2 = Convert.ToString(objDataRow["MobileNo2"]),
                                AddressLine1 = Convert.ToString(objDataRow["AddressLine1"]),
                                AddressLine2 = Convert.ToString(objDataRow["AddressLine2"]),
                                SocityName = Convert.ToString(objDataRow["SocityName"]),
                                AffilatedBy = Convert.ToString(objDataRow["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(objDataRow["AffiliationNo"]),
                                SchoolCode = Convert.ToString(objDataRow["SchoolCode"]),
                                EmailId = Convert.ToString(objDataRow["EmailId"]),
                                WebsiteUrl = Convert.ToString(objDataRow["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(objDataRow["BranchLogo"]),
                                Palace = Convert.ToString(objDataRow["Palace"]),
                                Releasingdate = Convert.ToString(objDataRow["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(objDataRow["TeacherSignaturePath"]),
                            });

                        }
                    }

                    if (objDataSet.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow objDataRow in objDataSet.Tables[1].Rows)
                        {
                            // In this result set the subject id comes from the column
                            // SubjectMasterID, while the tools set below uses SubjectId. Each
                            // mapping must follow its own result set's column names.
                            // AssignedMaxMarks is kept as text in AssignedMaximumMarks.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(objDataRow["StudentId"]),
                                StudentName = Convert.ToString(objDataRow["StudentName"]),
                                AdmissionNumber = Convert.ToString(objDataRow["AdmissionNumber"]),
                                FatherName = Convert.ToString(objDataRow["FatherName"]),
                                RollNo = Convert.ToString(objDataRow["RollNo"]),
                                ClassId = Convert.ToInt32(objDataRow["ClassId"]),
                                ClassName = Convert.ToString(objDataRow["ClassName"]),
                                SectionId = Convert.ToInt32(objDataRow["SectionId"]),
                                SectionName = Convert.ToString(objDataRow["SectionName"]),
                                SubjectName = Convert.ToString(objDataRow["SubjectName"]),
                                SubjectId = Convert.ToInt32(objDataRow["SubjectMasterID"]),
                                ExamName = Convert.ToString(objDataRow["ExamName"]),
                                ExamId = Convert.ToInt32(objDataRow["ExamId"]),
                                ExamToolName = Convert.ToString(objDataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(objDataRow["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(objDataRow["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(objDataRow["MarksObtain"]),
                                AssignedMaximumMarks = Convert.ToString(objDataRow["AssignedMaxMarks"])
                            });

                        }
                    }

                    // The tool rows here also carry SubjectName, SubjectId and AssignedMaxMarks,
                    // which the marks-entry reads do not map. A DBNull SubjectId throws, like the
                    // other ids.
                    if (objDataSet.Tables[2].Rows.Count > 0)
                    {

                        foreach (DataRow objDataRow in objDataSet.Tables[2].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(objDataRow["ClassId"]),
                                SubjectName = Convert.ToString(objDataRow["SubjectName"]),
                                SubjectId = Convert.ToInt32(objDataRow["SubjectId"]),
                                ExamName = Convert.ToString(objDataRow["ExamName"]),
                                ExamId = Convert.ToInt32(objDataRow["ExamId"]),
                                ExamToolName = Convert.ToString(objDataRow["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(objDataRow["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(objDataRow["AssignExamToolId"]),
                                AssignedMaximumMarks = Convert.ToString(objDataRow["AssignedMaxMarks"])
                            });

                        }
                    }

                    // Unlike the marks-entry reads, SchoolMasterList is also filled, so
                    // responseObject[0] carries all three lists.
                    var Info = new List<scholasticMasterBO>()
                    {
                        new scholasticMasterBO()
                        {
                            SchoolMasterList=objSchoolMasterList,   
                            ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                            ScholasticAssignedToolsList=objScholasticAssignedToolsList
                        }
                    };
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = Info;
                    // Success depends on table 0, the branch details, not on the student marks. An
                    // award list with branch details but no students still reports "Show Record".
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // RecordCount adds up all three result sets. With 1 branch row, 40 student
                        // rows and 5 tool rows it is 46. It is set only when the branch table has
                        // rows, so students or tools without a branch row still give code "0" and
                        // a count of 0.
                        objResponsescholasticMasterBO.RecordCount = objDataSet.Tables[0].Rows.Count + objDataSet.Tables[1].Rows.Count + objDataSet.Tables[2].Rows.Count;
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
            catch (Exception ex)
            {
                // Any failure, including a procedure that returns fewer than three result sets,
                // becomes code "0" with a null responseObject and only the exception message.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            // Reached after either row-count branch. responseObject holds the three lists even
            // when the code is "0".
            return objResponsescholasticMasterBO;

        }
    }
}
