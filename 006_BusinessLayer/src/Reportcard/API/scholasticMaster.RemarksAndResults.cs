/*
 * Reads and writes report-card data through SQL Server stored procedures in the ReportCard schema:
 * remark and result marks for one class section, per-student report-card detail, and compile-sheet
 * tables. Each method takes the connection string from the "Setting" hashtable in
 * HttpContext.Current.Application and builds an SpParameters set. It runs one procedure, then maps
 * the returned DataSet tables by position into lists, or into JSON strings for the compile sheet.
 * The read methods wrap those lists in a single scholasticMasterBO inside a
 * ResponsescholasticMasterBO. The two save methods pack entries into a DataTable sent as a
 * structured parameter and pass back the procedure's @Rcode and @Rmessage. No state is shared
 * between calls, and any exception comes back as responseCode "0" with the exception's message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    /// <summary>
    /// Data access for report-card remark and result entry, per-student report-card data and the
    /// compile sheet. Each call builds its own local lists, and the response object returned by
    /// that call refers to those lists; the public list properties below are not filled.
    /// </summary>
    public partial class scholasticMaster
    {

        #region Captureing Marks
        /// <summary>
        /// These properties have the same element types as lists built in
        /// GetSemiToolsForReportCardForParticularStudent. Locals with these same names in that
        /// method hide them, so assigning inside that method never reaches the properties.
        /// </summary>
        public List<StudentsMarksList> objStudentsMarksList { get; set; }
        public List<RemarksList> objRemarksList { get; set; }
        public List<SchoolMasterList> objSchoolMasterList { get; set; }

        #region Remarks


        /// <summary>
        /// Loads the section's students and the exam tools assigned to it for remark entry, using
        /// [ReportCard].[GetRemarksForMarksEntry]. The result always carries one scholasticMasterBO
        /// holding both lists. The status depends only on the student table: with 30 students and 4
        /// tools it is code "1" and RecordCount 34. With no students it is code "0" and count 0,
        /// even though any tool rows are still in the returned lists.
        /// </summary>
        public ResponsescholasticMasterBO GetRemarksDetailsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                Hashtable hst = new Hashtable();
                // The connection string is read inside the try block. If there is no current HTTP
                // context, or "Setting" or its "ConnectionString" entry is missing, the resulting
                // exception is caught below and returned as code "0".
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The code below reads the tables by index 0 and 1, not by these names. The
                // procedure must therefore return the student rows first and the assigned tools
                // second.
                string[] strTblNames = { "StudentList", "AssignedToolsList" };
                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);

                objSpParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParam.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParam.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParam.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                // Both output parameters must be registered before execution so the procedure can
                // write into them. Their values can be read only after ExecuteDataSet returns.
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[GetRemarksForMarksEntry]", ds, strTblNames, objSpParam);
                string ReturnCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();

                if (ds != null)
                {
                    List<scholasticMasterBO> _objscholasticMasterBO;

                    // If the procedure returns no result set at all, indexing Tables[0] throws and
                    // the catch block turns it into code "0". The same happens when Tables[1] is
                    // missing.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns a database NULL into an empty string.
                            // Convert.ToInt32 throws on NULL, so a NULL in StudentId, ClassId,
                            // SectionId, ExamId or CreatedBy fails the whole call through the
                            // catch block. MarksObtain is kept as text, so non-numeric remark
                            // values pass through unchanged.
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
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"])
                            });
                        };

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Each assigned tool contributes only its name and id. The marks rows
                            // above are not linked to tools here, so any pairing of remarks with
                            // tools is left to whoever reads the response.
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"])
                            });
                        };
                    }
                    // responseObject is a list with exactly one element, and both lists hang off
                    // that element. Consumers should read element 0 rather than expect one element
                    // per student.
                    _objscholasticMasterBO = new List<scholasticMasterBO>();
                    _objscholasticMasterBO.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList
                    });

                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseObject = _objscholasticMasterBO;

                    // Only the student table decides success. A section with tools configured but
                    // no students still reports "Record not found".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResult.responseCode = "1";
                        objResult.responseMessage = "Show Record";
                        objResult.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        objResult.responseCode = "0";
                        objResult.responseMessage = "Record not found";
                        objResult.RecordCount = 0;
                    }
                }
                else
                {
                    // This branch returns a response with no responseObject and the fixed message
                    // "Returning value is null".
                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseCode = "0";
                    objResult.responseMessage = "Returning value is null";
                    objResult.responseObject = null;
                    return objResult;
                }
            }
            catch (Exception ex)
            {
                // Every failure, whether from the database, a missing column or a bad conversion,
                // ends here. The caller sees only ex.Message, and responseObject is null.
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }
        /// <summary>
        /// Saves remark entries by sending objscholasticMasterBO.ScholasticMarksList as one
        /// table-valued parameter to [ReportCard].[SaveRemarksMarksDetails]. It returns the
        /// procedure's own code and message. A null ScholasticMasterBO or list throws inside the
        /// try block and comes back as code "0". An empty list still calls the procedure, with an
        /// empty table.
        /// </summary>
        public ResponsescholasticMasterBO SaveRemarksMarksDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                // The columns are added without types, so they default to string and every value
                // is stored as text. The column order must match the database table type, because
                // structured parameters are matched by position rather than by name.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("RowNo");
                dataTable.Columns.Add("StudentId");
                dataTable.Columns.Add("ClassId");
                dataTable.Columns.Add("ExamId");
                dataTable.Columns.Add("Session");
                dataTable.Columns.Add("BranchId");
                dataTable.Columns.Add("CreatedBy");
                dataTable.Columns.Add("MarksObtain");

                // RowNo is a 1-based position in the submitted list. Three entries get RowNo 1, 2
                // and 3, in the list's enumeration order.
                int index = 1;
                foreach (var item in objscholasticMasterBO.ScholasticMarksList)
                {
                    dataTable.Rows.Add(index, item.StudentId, item.ClassId, item.ExamId, item.Session, item.BranchId, item.CreatedBy, item.MarksObtain);
                    index++;
                }


                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                SpParameters objSpParam;
                objSpParam = new SpParameters(RdbmsType.SqlServer);
                // AddSQL with SqlDbType.Structured sends the whole DataTable as one table-valued
                // argument, so all rows reach the procedure in a single call.
                objSpParam.AddSQL("@ReMarksTableList", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                // The value from CommonMethods.GetIPAddress is stored alongside the entries by the
                // procedure.
                objSpParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery is used because the save returns no result sets, only the two
                // output parameters read next.
                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[ReportCard].[SaveRemarksMarksDetails]", objSpParam);
                string ReturnCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                objResult = new ResponsescholasticMasterBO();
                // The procedure's code and message are passed through unchanged, so what counts as
                // success is decided in the database. If an output value comes back as DBNull,
                // Convert.ToString yields an empty string.
                objResult.responseCode = ReturnCode;
                objResult.responseMessage = ReturnMessage;
                objResult.responseObject = null;

            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }

        #endregion

        #endregion

        #region Compile Sheet
        /// <summary>
        /// Builds report-card data for the chosen students through
        /// [ReportCard].[GetSemiToolsForReportCardForParticularStudent], which returns four result
        /// sets. These are: per-subject, tool and semi-tool marks with student details; per-student
        /// tool marks; branch header details; and remarks. RecordCount adds only the first three
        /// tables, for example 120 + 40 + 1 = 161, and the remarks rows are not counted.
        /// </summary>
        public ResponsescholasticMasterBO GetSemiToolsForReportCardForParticularStudent(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The code below reads the four tables by index, so the procedure must return them
                // in this order: student marks, other student tool marks, school header, then
                // remarks.
                string[] strTblNames = { "StudentList", "OtherDetailStudentList", "SchoolMaster", "RemarksList" };
                DataTable dataTable = new DataTable();
                // This one-column table carries the selected ids as the structured @studentId
                // argument. If StudentIdList is null, the foreach throws and the call returns code
                // "0". If it is empty, an empty table is sent.
                dataTable.Columns.Add("studentId");
                foreach (var item in objscholasticMasterBO.StudentIdList)
                {
                    dataTable.Rows.Add(item.studentId);
                }
                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);
                objSpParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParam.AddSQL("@studentId", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[GetSemiToolsForReportCardForParticularStudent]", ds, strTblNames, objSpParam);
                string ReturnCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                // This local hides the objStudentsMarksList property for the rest of the method,
                // so the property stays untouched.
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<RemarksList> objRemarksList = new List<RemarksList>();
                if (ds != null)
                {
                    List<scholasticMasterBO> _objscholasticMasterBO;

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Here MarksObtain is read from a column named "Marks", not
                            // "MarksObtain", so the first result set must use that name. Gender,
                            // SubjectId, ExamToolId, ExamSemiToolId, AssignExamToolId and BranchId
                            // go through Convert.ToInt32, so a NULL in any of them fails the whole
                            // call.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamSemiToolName = Convert.ToString(dr["ExamSemiToolName"]),
                                ExamSemiToolId = Convert.ToInt32(dr["ExamSemiToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["Marks"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                Gender = Convert.ToInt32(dr["Gender"]),
                                CBSESubjectCode = Convert.ToString(dr["CBSESubjectCode"]),
                                RegistrationNox = Convert.ToString(dr["RegistrationNox"]),
                                RegistrationNoix = Convert.ToString(dr["RegistrationNoix"]),
                                SRNNo = Convert.ToString(dr["SRNNo"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                HouseName = Convert.ToString(dr["HouseName"]),
                            });
                        };

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // The second result set gives marks per student and tool together with
                            // ExamCategory. It is kept as a separate list, with no join to the
                            // subject-level rows above.
                            objStudentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"])
                            });
                        };
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // BranchId is mapped as a string here, while the other lists in this
                            // file hold it as an int. Every field of the school header is text, so
                            // NULL columns become empty strings rather than errors.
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
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"])
                            });
                        };
                    }
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            // ClassId and SectionId are text in RemarksList while BranchId, ExamId
                            // and StudentId are ints. A NULL in any of those three int columns
                            // throws.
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
                                ExamCategory = Convert.ToString(dr["ExamCategory"])
                            });
                        };

                    }
                    // The four lists are returned together in one scholasticMasterBO, so a
                    // consumer can match rows across them by StudentId.
                    _objscholasticMasterBO = new List<scholasticMasterBO>();
                    _objscholasticMasterBO.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        StudentsMarksList = objStudentsMarksList,
                        SchoolMasterList = objSchoolMasterList,
                        RemarksList = objRemarksList
                    });

                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseObject = _objscholasticMasterBO;

                    // Success again depends only on the first table. Remarks or school rows
                    // without any student-mark rows still give "Record not found" and RecordCount
                    // 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResult.responseCode = "1";
                        objResult.responseMessage = "Show Record";
                        objResult.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    }
                    else
                    {
                        objResult.responseCode = "0";
                        objResult.responseMessage = "Record not found";
                        objResult.RecordCount = 0;
                    }
                }
                else
                {
                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseCode = "0";
                    objResult.responseMessage = "Returning value is null";
                    objResult.responseObject = null;
                    return objResult;
                }
            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }
        #endregion
        #region Results

        /// <summary>
        /// Loads students and assigned tools for result entry from
        /// [ReportCard].[GetResultForMarksEntry]. It takes the same inputs and returns the same
        /// response shape as GetRemarksDetailsForMarksEntry, so any change to one mapping usually
        /// needs the matching change in the other. With 25 students and 3 tools, for example,
        /// RecordCount is 28.
        /// </summary>
        public ResponsescholasticMasterBO GetResultDetailsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Tables are read by position: index 0 is the student rows and index 1 is the
                // assigned tools.
                string[] strTblNames = { "StudentList", "AssignedToolsList" };
                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);

                objSpParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParam.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParam.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParam.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParam.Add("@StudentId", DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[GetResultForMarksEntry]", ds, strTblNames, objSpParam);
                string ReturnCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();

                if (ds != null)
                {
                    List<scholasticMasterBO> _objscholasticMasterBO;

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The same column set as the remark mapping is expected. A NULL in any
                            // int column, or a missing column, throws and returns code "0".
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
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"])
                            });
                        };

                    }

                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"])
                            });
                        };
                    }
                    // As in the remark version, a single scholasticMasterBO wraps both lists even
                    // when they are empty.
                    _objscholasticMasterBO = new List<scholasticMasterBO>();
                    _objscholasticMasterBO.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList
                    });

                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseObject = _objscholasticMasterBO;

                    // The status is set by the student rows alone. RecordCount is students plus
                    // tools only when at least one student row exists.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResult.responseCode = "1";
                        objResult.responseMessage = "Show Record";
                        objResult.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        objResult.responseCode = "0";
                        objResult.responseMessage = "Record not found";
                        objResult.RecordCount = 0;
                    }
                }
                else
                {
                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseCode = "0";
                    objResult.responseMessage = "Returning value is null";
                    objResult.responseObject = null;
                    return objResult;
                }
            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }
        /// <summary>
        /// Saves result entries from ScholasticMarksList to [ReportCard].[SaveResultMarksDetails].
        /// It uses the same eight-column table shape, 1-based RowNo and output handling as
        /// SaveRemarksMarksDetails, so both procedures must accept the same table type layout.
        /// </summary>
        public ResponsescholasticMasterBO SaveResultMarksDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                // The untyped string columns must stay in this order to line up with the database
                // table type by position.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("RowNo");
                dataTable.Columns.Add("StudentId");
                dataTable.Columns.Add("ClassId");
                dataTable.Columns.Add("ExamId");
                dataTable.Columns.Add("Session");
                dataTable.Columns.Add("BranchId");
                dataTable.Columns.Add("CreatedBy");
                dataTable.Columns.Add("MarksObtain");

                int index = 1;
                foreach (var item in objscholasticMasterBO.ScholasticMarksList)
                {
                    dataTable.Rows.Add(index, item.StudentId, item.ClassId, item.ExamId, item.Session, item.BranchId, item.CreatedBy, item.MarksObtain);
                    index++;
                }


                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                SpParameters objSpParam;
                objSpParam = new SpParameters(RdbmsType.SqlServer);
                // The argument name @ReMarksTableList is the same one the remark save uses. It
                // must match the parameter name declared by SaveResultMarksDetails.
                objSpParam.AddSQL("@ReMarksTableList", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                objSpParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDBQuery(CommandType.StoredProcedure, "[ReportCard].[SaveResultMarksDetails]", objSpParam);
                string ReturnCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                objResult = new ResponsescholasticMasterBO();
                // The database's code and message are returned as they are, with no
                // responseObject.
                objResult.responseCode = ReturnCode;
                objResult.responseMessage = ReturnMessage;
                objResult.responseObject = null;

            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }

        #endregion
        #region CompileSheet
        /// <summary>
        /// Builds the compile sheet for one class section from
        /// [ReportCard].[CompilesheetForZENRATIA]. Its three result sets are returned as JSON
        /// strings instead of typed lists. The caller gets UniqueStudentList, CompileList and
        /// SubjectList on one scholasticMasterBO and must parse them itself.
        /// </summary>
        public ResponsescholasticMasterBO CompilelistForZENRATIA(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                Hashtable hst = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Index 0 becomes UniqueStudentList, index 1 becomes CompileList and index 2
                // becomes SubjectList, so the procedure's result-set order decides which string
                // holds what.
                string[] strTblNames = { "SchoolMaster", "CompileTool", "CompilesubjectToolcount" };

                SpParameters objSpParam = new SpParameters(RdbmsType.SqlServer);
                objSpParam.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[CompilesheetForZENRATIA]", ds, strTblNames, objSpParam);
                string ReturnCode = Convert.ToString(objSpParam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(objSpParam.GetOutputParamValue("@Rmessage"));

                // The strings start empty. When the first table has no rows, all three are
                // returned as "", even if the other two tables hold rows.
                string UniqueStudentList = "";
                string CompileList = "";
                string SubjectList = "";
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes each DataTable as a JSON array with one object per row,
                        // keyed by column name. Column names and types therefore pass straight
                        // through from the procedure to the client, and renaming a column in SQL
                        // changes the JSON keys.
                        UniqueStudentList = JsonConvert.SerializeObject(ds.Tables[0]);
                        CompileList = JsonConvert.SerializeObject(ds.Tables[1]);
                        SubjectList = JsonConvert.SerializeObject(ds.Tables[2]);

                    }
                    List<scholasticMasterBO> _objscholasticMasterBO = new List<scholasticMasterBO>();
                    _objscholasticMasterBO.Add(new scholasticMasterBO
                    {
                        UniqueStudentList = UniqueStudentList,
                        CompileList = CompileList,
                        SubjectList = SubjectList
                    });

                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseObject = _objscholasticMasterBO;

                    // The code is "1" whenever the procedure returned any table, even when the
                    // first table is empty. RecordCount adds all three tables, for example 25 +
                    // 300 + 12 = 337. If fewer than three tables come back, indexing them throws
                    // and the catch block returns code "0".
                    if (ds.Tables.Count > 0)
                    {
                        objResult.responseCode = "1";
                        objResult.responseMessage = "Show Record";
                        objResult.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;
                    }
                    else
                    {
                        objResult.responseCode = "0";
                        objResult.responseMessage = "Record not found";
                        objResult.RecordCount = 0;
                    }
                }
                else
                {
                    // This branch runs when the procedure returns no result sets at all. The
                    // response then has no responseObject.
                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseCode = "0";
                    objResult.responseMessage = "Returning value is null";
                    objResult.responseObject = null;
                    return objResult;
                }
            }
            catch (Exception ex)
            {
                // Errors from execution, serialization or table indexing all end here. The caller
                // gets only ex.Message.
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }
        #endregion
        ///---------------------------------------------------------------End Of Class-----------------------------------------------------------------------------------
    }
}
