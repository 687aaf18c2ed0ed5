/*
 * Reads, submits and updates student re-exam applications through SQL Server stored procedures,
 * taking the connection string from the "Setting" hashtable in ASP.NET application state. Callers
 * reach one lazily created shared instance through _getInstance. GetStudentWiseReappearSubjectList
 * reads two result sets, students and their failed subjects, and nests each student's subject rows
 * under that student by StudentMasterId. AddUpdateGetStudentReAppearApplicationForm sends the
 * chosen subjects as a table-valued parameter, and UpdateStudentReAppearFormStatus changes an
 * application's status. All three methods catch any exception and return it as a response with
 * code "0" and the exception message instead of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;
using BusinessLayer.Reportcard.BO;
using dal;

namespace BusinessLayer.Reportcard.API
{
    public class StudentReappearSubject
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static StudentReappearSubject objectStudentReappearSubject;
        public static StudentReappearSubject _getInstance
        {
            get
            {
                // The instance is created on the first read only; every later read returns that
                // same object.
                if (objectStudentReappearSubject == null)
                {
                    objectStudentReappearSubject = new StudentReappearSubject();
                }
                return objectStudentReappearSubject;
            }
        }

        /// <summary>
        /// These lists live on the shared instance and are replaced on every call; each call
        /// fills and returns its own local lists, so overlapping requests keep their rows apart.
        /// </summary>
        public List<StudentDetailsBO> objStudentDetailsBOList { get; set; }
        public List<ReAppearSubjectListBO> objReAppearSubjectListBOList { get; set; }

        public ResponseStudentReappearSubjectBO GetStudentWiseReappearSubjectList(StudentDetailsBO objStudentDetailsBO)
        {
            ResponseStudentReappearSubjectBO objResponseStudentReappearSubjectBO = new ResponseStudentReappearSubjectBO();
            try
            {
                DataSet dataSet = new DataSet();
                // If HttpContext.Current or the "Setting" entry is null, this line throws, and the
                // catch block turns that into a code "0" response.
                CommandExecutor idbCommandObj = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The names are given to the result sets in order, and the code below reads the
                // tables by position. So the procedure must return the student rows first and the
                // subject rows second.
                string[] tableNames = new string[] { "StudentDetails", "SubjectDetails" };
                SpParameters objpara = new SpParameters(RdbmsType.SqlServer);
                objpara.Add("@StudentMasterId", DbType.Int32, objStudentDetailsBO.StudentMasterId, ParameterDirection.Input);
                objpara.Add("@Action", DbType.String, objStudentDetailsBO.Action, ParameterDirection.Input);
                objpara.Add("@BranchId", DbType.Int32, objStudentDetailsBO.BranchId, ParameterDirection.Input);
                // The output parameters start as 0 and empty, and they are read back only after
                // ExecuteDataSet returns.
                objpara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objpara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                idbCommandObj.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStudentwiseReappearSubjectList]", dataSet, tableNames, objpara);
                string responseCode = Convert.ToString(objpara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objpara.GetOutputParamValue("@Rmessage"));
                List<StudentDetailsBO> objStudentDetailsBOList = new List<StudentDetailsBO>();
                this.objStudentDetailsBOList = objStudentDetailsBOList;
                // With fewer than two result sets neither branch runs, so the response goes back
                // with no student list and without the procedure's code or message.
                if (dataSet != null && dataSet.Tables.Count > 1)
                {
                    // When there are no student rows, the code and message are still passed on,
                    // RecordCount is 0 and responseObject is left unset.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow item in dataSet.Tables[0].Rows)
                        {
                            
                            // A new list is made for each student, so each StudentDetailsBO holds
                            // only its own subjects rather than one list shared by every student.
                            List<ReAppearSubjectListBO> objReAppearSubjectListBOList = new List<ReAppearSubjectListBO>();
                            this.objReAppearSubjectListBOList = objReAppearSubjectListBOList;

                            if (dataSet.Tables[1].Rows.Count > 0)
                            {
                                // Every subject row is scanned for every student, so 3 students
                                // and 10 subject rows cost 30 comparisons. A subject row whose
                                // StudentMasterId matches no student row is never attached.
                                foreach (DataRow reAppSubject in dataSet.Tables[1].Rows)
                                {
                                    // Both ids go through Convert.ToInt32, which throws on a
                                    // DBNull value. A null in any column converted to a number
                                    // here or below fails the whole call through the catch block.
                                    if (Convert.ToInt32(item["StudentMasterId"]) == Convert.ToInt32(reAppSubject["StudentMasterId"]))
                                    {
                                        // The column names must match the result set exactly,
                                        // including AcadmicSubjectId feeding AcademicSubjectID; a
                                        // missing column throws. If Marks comes back as a decimal,
                                        // Convert.ToInt32 rounds half to even, so 32.5 becomes 32
                                        // and 33.5 becomes 34.
                                        objReAppearSubjectListBOList.Add(new ReAppearSubjectListBO()
                                        {
                                            FailedExamSubjectId = Convert.ToInt32(reAppSubject["FailedExamSubjectId"]),
                                            StudentMasterId = Convert.ToInt32(reAppSubject["StudentMasterId"]),
                                            ClassId = Convert.ToInt32(reAppSubject["ClassId"]),
                                            ClassName = Convert.ToString(reAppSubject["ClassName"]),
                                            SectionId = Convert.ToInt32(reAppSubject["SectionId"]),
                                            SectionName = Convert.ToString(reAppSubject["SectionName"]),
                                            SubjectId = Convert.ToInt32(reAppSubject["SubjectId"]),
                                            SubjectName = Convert.ToString(reAppSubject["SubjectName"]),
                                            AcademicClassId = Convert.ToInt32(reAppSubject["AcademicClassId"]),
                                            AcademicClassName = Convert.ToString(reAppSubject["AcademicClassName"]),
                                            AcademicSectionId = Convert.ToInt32(reAppSubject["AcademicSectionId"]),
                                            AcademicSectionName = Convert.ToString(reAppSubject["AcademicSectionName"]),
                                            ExamSchoMarksId = Convert.ToInt32(reAppSubject["ExamSchoMarksId"]),
                                            ExamId = Convert.ToInt32(reAppSubject["ExamId"]),
                                            ExamName = Convert.ToString(reAppSubject["ExamName"]),
                                            AcademicSubjectID = Convert.ToInt32(reAppSubject["AcadmicSubjectId"]),
                                            AcademicSubjectName = Convert.ToString(reAppSubject["AcademicSubjectName"]),
                                            Marks = Convert.ToInt32(reAppSubject["Marks"]),
                                        });
                                    }
                                }
                            }


                            // The student is added after its subjects are gathered, so a student
                            // with no matching subject rows still appears, with an empty list.
                            objStudentDetailsBOList.Add(new StudentDetailsBO()
                            {
                                StudentMasterId = Convert.ToInt32(item["StudentMasterId"]),
                                StudentName = Convert.ToString(item["StudentName"]),
                                ClassId = Convert.ToInt32(item["ClassId"]),
                                ClassName = Convert.ToString(item["ClassName"]),
                                SectionId = Convert.ToInt32(item["SectionId"]),
                                SectionName = Convert.ToString(item["SectionName"]),
                                BranchId = Convert.ToInt32(item["BranchId"]),
                                RollNo = Convert.ToInt32(item["RollNo"]),
                                MobileNo1 = Convert.ToString(item["MobileNo1"]),
                                MobileNo2 = Convert.ToString(item["MobileNo2"]),
                                AddressLine1 = Convert.ToString(item["AddressLine1"]),
                                AddressLine2 = Convert.ToString(item["AddressLine2"]),
                                AcademicClassId = Convert.ToInt32(item["AcademicClassId"]),
                                AcademicClassName = Convert.ToString(item["AcademicClassName"]),
                                AcademicSection = Convert.ToString(item["AcademicSection"]),
                                ReAppearSubjectListBOList = objReAppearSubjectListBOList
                            });
                              
                        }
                        // RecordCount counts students, not subjects: two students with three and
                        // one failed subjects give a RecordCount of 2.
                        objResponseStudentReappearSubjectBO.responseObject = objStudentDetailsBOList;
                        objResponseStudentReappearSubjectBO.responseCode = responseCode;
                        objResponseStudentReappearSubjectBO.RecordCount = objStudentDetailsBOList.Count;
                        objResponseStudentReappearSubjectBO.responseMessage = responseMessage;

                    }
                    else
                    {
                        objResponseStudentReappearSubjectBO.responseCode = responseCode;
                        objResponseStudentReappearSubjectBO.responseMessage = responseMessage;
                        objResponseStudentReappearSubjectBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Code "0" marks a failure caught here, and the exception text becomes the
                // message; responseObject stays unset.
                objResponseStudentReappearSubjectBO.responseCode = "0";
                objResponseStudentReappearSubjectBO.RecordCount = 0;
                objResponseStudentReappearSubjectBO.responseMessage = ex.Message;
            }
            return objResponseStudentReappearSubjectBO;
        }
        public ResponseStudentReappearSubjectBO AddUpdateGetStudentReAppearApplicationForm(StudentDetailsBO objStudentDetailsBO)
        {
            ResponseStudentReappearSubjectBO objResponseStudentReappearSubjectBO = new ResponseStudentReappearSubjectBO();
            try
            {
                // Column order matters here. Rows are added by position, and the table type on the
                // server receives its columns by position, so this order must stay in step with
                // ReportCard.StudentReAppearExamSubjectListType.
                DataTable list = new DataTable();
                list.Columns.Add("FailedSubjectId", typeof(int));
                list.Columns.Add("AcadmicSubjectId", typeof(int));
                list.Columns.Add("AttemptNo", typeof(int));
                list.Columns.Add("IsSelected", typeof(bool));
                list.Columns.Add("FailedExamSubjectId", typeof(int));

                // A null ReAppearSubjecBOList throws here and is reported through the catch block
                // with code "0"; an empty list sends an empty table.
                foreach (ReAppearSubjecBO objReAppearSubjecBO in objStudentDetailsBO.ReAppearSubjecBOList)
                {
                    list.Rows.Add(new object[]
                    {
                              Convert.ToInt32(objReAppearSubjecBO.FailedSubjectId)
                             ,Convert.ToInt32(objReAppearSubjecBO.AcadmicSubjectId)
                             ,Convert.ToInt32(objReAppearSubjecBO.AttemptNo)
                             ,Convert.ToBoolean(objReAppearSubjecBO.IsSelected)
                             ,Convert.ToInt32(objReAppearSubjecBO.FailedExamSubjectId)
                    });
                }

                // Plain ADO.NET is used here instead of CommandExecutor. The using blocks close
                // the connection and dispose of the command even when execution throws.
                using (SqlConnection conn = new SqlConnection(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])))
                {
                    using (SqlCommand insertCommand = new SqlCommand("[ReportCard].[InsertStudentReExamApplication]", conn))
                    {
                        insertCommand.CommandType = CommandType.StoredProcedure;
                        insertCommand.Parameters.Add("@StudentId", SqlDbType.Int).Value = objStudentDetailsBO.StudentMasterId;
                        insertCommand.Parameters.Add("@BranchId", SqlDbType.Int).Value = objStudentDetailsBO.BranchId;
                        insertCommand.Parameters.Add("@ExamId", SqlDbType.Int).Value = objStudentDetailsBO.ExamId;
                        insertCommand.Parameters.Add("@Status", SqlDbType.NVarChar).Value = objStudentDetailsBO.Status;
                        insertCommand.Parameters.Add("@FailedExamId", SqlDbType.Int).Value = objStudentDetailsBO.FailedExamId;
                        insertCommand.Parameters.Add("@CreatedBy", SqlDbType.Int).Value = objStudentDetailsBO.CreatedBy;

                        // AddWithValue alone does not name the server type, so
                        // SqlDbType.Structured and TypeName are set to mark the DataTable as a
                        // value of that table type.
                        SqlParameter sqlPara = insertCommand.Parameters.AddWithValue("@SubjectList", list);
                        sqlPara.SqlDbType = SqlDbType.Structured;
                        sqlPara.TypeName = "ReportCard.StudentReAppearExamSubjectListType";

                        SqlParameter param_Rcode = new SqlParameter("@Rcode", SqlDbType.Int);
                        param_Rcode.Direction = ParameterDirection.Output;
                        insertCommand.Parameters.Add(param_Rcode);

                        // A size of 100 limits the message read back to 100 characters.
                        SqlParameter param_Rmessage = new SqlParameter("@Rmessage", SqlDbType.NVarChar, 100);
                        param_Rmessage.Direction = ParameterDirection.Output;
                        insertCommand.Parameters.Add(param_Rmessage);

                        // The connection is opened only after every parameter is in place, so it
                        // stays open just for the one execution.
                        conn.Open();
                        insertCommand.ExecuteNonQuery();

                        // Output values are available only after ExecuteNonQuery has run, which is
                        // why they are read here.
                        objResponseStudentReappearSubjectBO.responseCode = Convert.ToString(param_Rcode.Value);
                        objResponseStudentReappearSubjectBO.responseMessage = Convert.ToString(param_Rmessage.Value);
                        // RecordCount is 1 whenever execution completes, whatever @Rcode the
                        // procedure returned.
                        objResponseStudentReappearSubjectBO.RecordCount = 1;
                       
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseStudentReappearSubjectBO.responseCode = "0";
                objResponseStudentReappearSubjectBO.responseMessage = ex.Message;
                objResponseStudentReappearSubjectBO.RecordCount = 0;
            }
            return objResponseStudentReappearSubjectBO;
        }
        public ResponseStudentReappearSubjectBO UpdateStudentReAppearFormStatus(StudentDetailsBO objStudentDetailsBO)
        {
            ResponseStudentReappearSubjectBO objResponseStudentReappearSubjectBO = new ResponseStudentReappearSubjectBO();
            try
            {
                DataSet dataSet = new DataSet();
                CommandExecutor idbCommandObj = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] tableNames = new string[] { "StudentDetails" };
                SpParameters objpara = new SpParameters(RdbmsType.SqlServer);
                objpara.Add("@Action", DbType.String, objStudentDetailsBO.Action, ParameterDirection.Input);
                objpara.Add("@Id", DbType.Int32, objStudentDetailsBO.ApplicationId, ParameterDirection.Input);
                objpara.Add("@BranchId", DbType.Int32, objStudentDetailsBO.BranchId, ParameterDirection.Input);
                objpara.Add("@CreatedBy", DbType.Int32, objStudentDetailsBO.CreatedBy, ParameterDirection.Input);
                objpara.Add("@Remarks", DbType.String, objStudentDetailsBO.Remarks, ParameterDirection.Input);
                objpara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objpara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                idbCommandObj.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[UpdateReAppearApplicationStatus]", dataSet, tableNames, objpara);
                string responseCode = Convert.ToString(objpara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objpara.GetOutputParamValue("@Rmessage"));
                // Both branches set the same values, so the number of result sets returned does
                // not change the response.
                if (dataSet != null && dataSet.Tables.Count > 1)
                {
                    objResponseStudentReappearSubjectBO.responseCode = responseCode;
                    objResponseStudentReappearSubjectBO.responseMessage = responseMessage;
                    objResponseStudentReappearSubjectBO.RecordCount = 0;
                    objResponseStudentReappearSubjectBO.responseObject = null;
                }
                else
                {
                    objResponseStudentReappearSubjectBO.responseCode = responseCode;
                    objResponseStudentReappearSubjectBO.responseMessage = responseMessage;
                    objResponseStudentReappearSubjectBO.RecordCount = 0;
                    objResponseStudentReappearSubjectBO.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                objResponseStudentReappearSubjectBO.responseCode = "0";
                objResponseStudentReappearSubjectBO.RecordCount = 0;
                objResponseStudentReappearSubjectBO.responseMessage = ex.Message;
            }
            return objResponseStudentReappearSubjectBO;
        }
    }
}
