/*
 * Loads report-card data for one branch, session, class and section from SQL Server stored
 * procedures and turns each returned result set into lists of business objects. Each method
 * follows the same steps. It reads the connection string from the application-level "Setting"
 * hashtable, binds the request fields as stored-procedure parameters and fills a DataSet. It then
 * maps the tables by position into typed lists and packs them into one scholasticMasterBO inside a
 * ResponsescholasticMasterBO. Every failure is caught and returned as a response with code "0" and
 * the exception message, so callers must check responseCode rather than expect an exception.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Configuration;
using System.Web;
using dal;
using Newtonsoft.Json;
using System.Net.Http;
using System.Runtime.CompilerServices;
using BusinessLayer.Reportcard.BO;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Returns three typed lists for one class section: semi-tool marks, other per-exam marks
        /// and school details. A fourth coscholastic result set comes back only as a JSON string.
        /// Of the argument, only Action, BranchId, Session, ClassId and SectionId are read; none of
        /// them is checked for zero, null or emptiness before the call.
        /// </summary>
        public ResponsescholasticMasterBO GetSemiToolsForReportCardWithCoScholastic(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                Hashtable ht = new Hashtable();
                // This line throws a NullReferenceException when there is no current ASP.NET
                // request or no "Setting" entry in application state. It also throws an
                // InvalidCastException if that entry is not a Hashtable. The catch below turns
                // either error into responseCode "0" carrying the exception text.
                string Connection = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Connection, true);
                DataSet ds = new DataSet();
                // The code below reads the tables by index, not by these names, so the procedure
                // must return its result sets in this order: student semi-tool marks, other marks,
                // school details, then coscholastic rows.
                string[] tables = { "StudentList", "OtherDetailStudentList", "SchoolMaster", "coscholstic" };
                string dtaScholasticString = "";
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is passed through unchanged alongside the four ids, so whatever value the
                // caller puts in the BO reaches the procedure as is.
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // A database error raised by the call propagates to the catch, so the caller sees
                // the database's own message in responseMessage.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetSemiToolsForReportCardwithCoscholastic", ds, tables, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // The lists are locals built on every call, so concurrent requests on the shared
                // scholasticMaster keep their own rows.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (ds != null)
                {
                    // The Rows.Count guards only skip the loops. An empty table leaves its list
                    // empty rather than null, so the BO built below always carries three non-null
                    // lists.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row maps column for column, except that the "Marks" column
                            // fills MarksObtain. Convert.ToString turns a DBNull text value into
                            // an empty string. Convert.ToInt32 throws InvalidCastException on
                            // DBNull, so a null id or Gender in any single row aborts the whole
                            // call through the catch. A column missing from the result set throws
                            // ArgumentException the same way.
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
                                SRNNo = Convert.ToString(dr["SRNNo"])
                            });

                        }
                    }
                    // Table 1 is mapped whether or not table 0 had rows, so its list can be filled
                    // even when the response later reports "Record not found".
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // In this table the marks column is named "MarksObtain", unlike the
                            // "Marks" column of table 0. Both land in a property called
                            // MarksObtain, so a rename in either result set must be matched here.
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

                        }
                    }
                    // Every row of table 2 is mapped, so if the procedure returns more than one
                    // school row, SchoolMasterList holds more than one entry.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // BranchId is read as a string here, whereas the student rows convert
                            // it with Convert.ToInt32. A DBNull BranchId in this table therefore
                            // becomes an empty string instead of failing.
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

                        }
                    }
                    // Table 3 is not mapped to a type. Newtonsoft's DataTable converter writes it
                    // as a JSON array with one object per row, keyed by column name. With no rows
                    // the string keeps its initial empty value instead of becoming an empty JSON
                    // array, so a consumer has to handle both forms.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        dtaScholasticString = JsonConvert.SerializeObject(ds.Tables[3]);
                    }

                    // On this path responseObject always holds exactly one scholasticMasterBO,
                    // which carries all four results together.
                    List<scholasticMasterBO> objscholasticMasterBOlist = new List<scholasticMasterBO>();
                    objscholasticMasterBOlist.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        StudentsMarksList = objStudentsMarksList,
                        SchoolMasterList = objSchoolMasterList,
                        dtaScholasticString = dtaScholasticString,

                    });

                    // The response is created only after every table has been mapped. A conversion
                    // error in any row therefore reaches the catch before a partly filled response
                    // exists.
                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = objscholasticMasterBOlist;

                    // Only table 0 decides the outcome. With student rows the code is "1". With
                    // none the code is "0" and the message is "Record not found", yet
                    // responseObject still carries whatever tables 1 to 3 returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        // RecordCount sums tables 0 to 2 and leaves out the coscholastic table.
                        // For example, 40 mark rows, 120 other-mark rows and 1 school row give
                        // 161, however many coscholastic rows there are.
                        objResponsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;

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
                // Every exception ends here, from the connection lookup to a bad column
                // conversion. The caller gets code "0", the exception's message and a null
                // responseObject, and RecordCount is not assigned. "Record not found" also uses
                // code "0", so only responseMessage tells the two outcomes apart.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            finally
            {

            }

            return objResponsescholasticMasterBO;

        }
        /// <summary>
        /// Follows the same flow as GetSemiToolsForReportCardWithCoScholastic but calls
        /// ReportCard.GetSemiToolsForReportCard. Its fourth result set is mapped into a typed
        /// RemarksList rather than serialized to JSON. It reads the same five fields of the
        /// argument.
        /// </summary>
        public ResponsescholasticMasterBO GetSemiToolsForReportCard(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                Hashtable ht = new Hashtable();
                string Connection = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Connection, true);
                DataSet ds = new DataSet();
                // As above, the tables are read by position. The procedure must return student
                // marks, other marks, school details and then the RemarksList rows, in that order.
                string[] tables = { "StudentList", "OtherDetailStudentList", "SchoolMaster", "RemarksList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetSemiToolsForReportCard", ds, tables, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                // The remarks list is also a local built on each call.
                List<RemarksList> objRemarksList = new List<RemarksList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This mapping matches the coscholastic variant field for field,
                            // including "Marks" into MarksObtain. A schema change to this result
                            // set has to be made in both methods.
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
                                SRNNo = Convert.ToString(dr["SRNNo"])
                            });

                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Unlike the coscholastic variant, these rows also read ExamName. The
                            // procedure's second result set must include that column, or every
                            // non-empty call fails with ArgumentException.
                            objStudentsMarksList.Add(new StudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamCategory = Convert.ToString(dr["ExamCategory"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"])
                            });

                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // This is the same school mapping as in the first method, with
                            // BranchId again kept as a string so a DBNull value does not fail.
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

                        }
                    }
                    // In table 3, BranchId, ExamId and StudentId go through Convert.ToInt32 and
                    // must not be DBNull. ClassId, SectionId and the text columns are kept as
                    // strings and become empty strings on DBNull.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[3].Rows)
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

                    List<scholasticMasterBO> objscholasticMasterBOlist = new List<scholasticMasterBO>();
                    // RemarksList takes the place of dtaScholasticString in this BO; this method
                    // does not assign dtaScholasticString.
                    objscholasticMasterBOlist.Add(new scholasticMasterBO
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        StudentsMarksList = objStudentsMarksList,
                        SchoolMasterList = objSchoolMasterList,
                        RemarksList = objRemarksList,
                        

                    });

                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = objscholasticMasterBOlist;
                    // As in the first method, only table 0 decides the code. RecordCount still
                    // counts only tables 0 to 2, so remark rows never add to it.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        objResponsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;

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
                // Errors are reported the same way as in the first method: code "0", the
                // exception's message and a null responseObject.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            finally
            {

            }

            return objResponsescholasticMasterBO;

        }
        public List<CompileListMarksList> objCompileListMarksList { get; set; }
        public List<CompileToollist> objCompileToollist { get; set; }
        public List<CompilesubjectToolcount> objCompilesubjectToolcount { get; set; }
        /// <summary>
        /// Returns the compiled marks for a class section together with the tool list and
        /// per-subject tool rows, all from ReportCard.CompilelistForReportcard. Besides the ids
        /// used by the semi-tool methods, it sends SchoolId and ExamId, the latter bound as Int64
        /// while the other ids are Int32.
        /// </summary>
        public ResponsescholasticMasterBO CompilelistForReportcard(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResponsescholasticMasterBO = null;
            try
            {
                Hashtable ht = new Hashtable();
                string Connection = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(Connection, true);
                DataSet ds = new DataSet();
                // Table 0 is named "SchoolMaster" here but is mapped into CompileListMarksList
                // rows below. Only the position of each result set decides how it is read.
                string[] tables = { "SchoolMaster", "CompileTool", "CompilesubjectToolcount" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.CompilelistForReportcard", ds, tables, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // These locals share their names with the class properties above. The method fills
                // and returns the locals and leaves those properties as they were.
                List<CompileListMarksList> objCompileListMarksList = new List<CompileListMarksList>();
                List<CompileToollist> objCompileToollist = new List<CompileToollist>();
                List<CompilesubjectToolcount> objCompilesubjectToolcount = new List<CompilesubjectToolcount>();
                // Here table 0 gates everything: tables 1 and 2 are read only inside this block.
                // When no compile rows come back, the method skips them and answers code "0",
                // "Returning value is null" and a null responseObject. There is no ds null check
                // in this method.
                if (ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every field is converted with Convert.ToString except assignedSubjects,
                        // so a DBNull there is the only value in this row that throws. The others
                        // become empty strings. Three columns are renamed on the way:
                        // StudentMasterId becomes StudentId, SubjectMasterID becomes SubjectId and
                        // AssignedMaxMarks becomes AssignedMaximumMarks.
                        objCompileListMarksList.Add(new CompileListMarksList
                        {
                            StudentId = Convert.ToString(dr["StudentMasterId"]),
                            assignedSubjects = Convert.ToInt32(dr["assignedSubjects"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            ClassId = Convert.ToString(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToString(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            DOB = Convert.ToString(dr["DOB"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            SubjectId = Convert.ToString(dr["SubjectMasterID"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            ExamId = Convert.ToString(dr["ExamId"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamToolId = Convert.ToString(dr["ExamToolId"]),
                            ExamToolName = Convert.ToString(dr["ExamToolName"]),
                            AssignExamToolId = Convert.ToString(dr["AssignExamToolId"]),
                            MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),

                        });

                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Tool rows keep every value as a string, including AssignedMaxMarks
                            // read into AssignedMaximumMarks. A DBNull value yields an empty
                            // string, and any arithmetic on these marks is left to whoever reads
                            // the list.
                            objCompileToollist.Add(new CompileToollist
                            {
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToString(dr["SubjectId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToString(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToString(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToString(dr["AssignExamToolId"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"])

                            });

                        }
                    }
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            // Table 2 repeats the class, subject, exam and tool ids and names
                            // without marks. Every column goes through Convert.ToString, so DBNull
                            // values become empty strings rather than errors.
                            objCompilesubjectToolcount.Add(new CompilesubjectToolcount
                            {
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToString(dr["SubjectId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToString(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToString(dr["ExamToolId"])

                            });

                        }
                    }


                    List<scholasticMasterBO> objscholasticMasterBOlist = new List<scholasticMasterBO>();
                    // Only the three compile lists are set on this BO; the student, school,
                    // remarks and dtaScholasticString members are not assigned by this method.
                    objscholasticMasterBOlist.Add(new scholasticMasterBO
                    {
                        CompileListMarksList = objCompileListMarksList,
                        CompileToollist = objCompileToollist,
                        CompilesubjectToolcount = objCompilesubjectToolcount,


                    });

                    objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                    objResponsescholasticMasterBO.responseObject = objscholasticMasterBOlist;
                    // Reaching this point requires table 0 to have rows. RecordCount sums all
                    // three tables: for example, 30 mark rows, 6 tool rows and 6 subject-tool rows
                    // give 42.
                    if (ds.Tables.Count > 0)
                    {
                        objResponsescholasticMasterBO.responseCode = "1";
                        objResponsescholasticMasterBO.responseMessage = "Show Record";
                        objResponsescholasticMasterBO.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count;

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
                // Any exception, including a missing column or a DBNull assignedSubjects, is
                // returned as code "0" with its message and a null responseObject instead of being
                // rethrown.
                objResponsescholasticMasterBO = new ResponsescholasticMasterBO();
                objResponsescholasticMasterBO.responseCode = "0";
                objResponsescholasticMasterBO.responseMessage = ex.Message;
                objResponsescholasticMasterBO.responseObject = null;
                return objResponsescholasticMasterBO;
            }
            finally
            {

            }

            return objResponsescholasticMasterBO;

        }

    }
}
