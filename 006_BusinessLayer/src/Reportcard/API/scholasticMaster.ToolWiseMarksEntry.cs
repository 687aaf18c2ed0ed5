/*
 * Reads tool-wise marks-entry data for report cards from SQL Server stored procedures and shapes
 * it into business objects for callers. Each method follows the same path: it takes the connection
 * string from the application-wide "Setting" Hashtable, binds inputs from the scholasticMasterBO
 * argument plus @Rcode and @Rmessage outputs, fills a DataSet with the procedure's result sets,
 * and copies rows into ScholasticStudentsMarksList and ScholasticAssignedToolsList objects. The
 * methods share no state; each builds its own executor, DataSet and lists. Two response shapes are
 * used, ResponseClass<T> and ResponsescholasticMasterBO, and in both any exception becomes code
 * "0" with the exception text.
 */
using BusinessLayer.CommonClass;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

using dal;

using BusinessLayer.Reportcard.BO;
using System.Collections;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {


        /// <summary>
        /// Loads the students of one class section with their marks for one exam tool, plus the
        /// tools assigned for that exam, in one procedure call. The result is a single
        /// scholasticMasterBO holding both lists, and its count is the student row count only, so
        /// 30 students and 4 tools give 30.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetCoScholasticDetailsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable Settings = new Hashtable();
                // The Hashtable comes from ASP.NET Application state, so this needs
                // HttpContext.Current; with no current request, or no "Setting" entry, the lookup
                // or the next line throws and the catch returns code "0".
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor _CommandExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet ds = new DataSet();

                // Below, index 0 is read as students and index 1 as tools, so the procedure must
                // return its result sets in that order.
                string[] tablenames = new string[2];
                tablenames[0] = "StudentList";
                tablenames[1] = "AssignedToolsList";

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // ExamId and ExamToolId are bound as Int64 but read back from rows with
                // Convert.ToInt32, so a returned id above 2,147,483,647 throws OverflowException
                // and the whole call ends in the catch.
                parameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parameters.Add("@ExamToolId", DbType.Int64, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                // Output parameters: the 0 and empty initial values only fill the slots; the real
                // values are read after the procedure has run.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The output parameters hold the procedure's values only after this call returns,
                // which is why they are read after it.
                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[ReportCard].[GetCoScholasticDetailsForMarksEntryToolWise]", ds, tablenames, parameters);

                // Convert.ToString turns the procedure's numeric code into text, e.g. 1 becomes
                // "1", and that text is passed on unchanged in the response.
                string RespCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string RespMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // These lists are locals, so rows from another call on the same instance are
                // never carried into this response.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {
                   
                    // If the DataSet has no table at this index the indexer throws, and the catch
                    // reports that as code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // One entry per student row. Integer columns go through
                            // Convert.ToInt32, which throws on a database NULL, so one such row
                            // fails the whole call; MarksObtain, UpdatedOn and the other text
                            // columns go through Convert.ToString, so marks reach the caller as
                            // text.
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
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                        
                    }
                    // Tool rows are read even when the student table is empty, but in that case
                    // they are dropped by the not-found return below.
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            });
                        }
                    }

                    // The response holds a one-element list; callers read both lists from its
                    // first item.
                    List<scholasticMasterBO> response = new List<scholasticMasterBO>();
                    response.Add(new scholasticMasterBO()
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList= objScholasticAssignedToolsList
                    });
                    // Success depends on students alone: with 0 student rows the result is "Record
                    // not found" with a null list even if tools were returned, while RespCode
                    // still comes from the procedure.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return new ResponseClass<scholasticMasterBO>(RespMessage, RespCode, ds.Tables[0].Rows.Count, response);
                    }
                    return new ResponseClass<scholasticMasterBO>("Record not found", RespCode, (int)0, (List<scholasticMasterBO>)null);
                }


                return new ResponseClass<scholasticMasterBO>("Returning value is null", "0", (int)0, (List<scholasticMasterBO>)null);

            }
            catch (Exception ex)
            {
                // Any failure, from the settings lookup, the database call or a row conversion, is
                // returned as code "0" with the exception text instead of being rethrown.
                return new ResponseClass<scholasticMasterBO>(ex.Message, "0", (int)0, (List<scholasticMasterBO>)null);
            }
        }


        /// <summary>
        /// Lists the scholastic tools assigned to one subject of one exam in a class, with each
        /// tool's assigned maximum marks. It reads one result set and wraps it in a single
        /// scholasticMasterBO; no student rows are involved.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetExamAndSubjectWiseScholasticTools(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable Settings = new Hashtable();
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor _CommandExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] tablenames = new string[1];
                tablenames[0] = "AssignedToolsList";


                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                // SubjectId narrows the tools; unlike the marks-entry methods, no SectionId or
                // ExamToolId is bound here.
                parameters.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                parameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetExamAndSubjectWiseScholasticTools", ds, tablenames, parameters);

                string RespCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string RespMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // AssignedMaxMarks is copied into AssignedMaximumMarks as text;
                            // SubjectId and SubjectName are filled here, but not in the tool lists
                            // built by the other methods.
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
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                            });
                            
                        }
                        
                    }

                    List<scholasticMasterBO> response = new List<scholasticMasterBO>();
                    response.Add(new scholasticMasterBO()
                    {
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList
                    });
                    // The count is the tool row count, e.g. 6 tools give 6; with none, the list is
                    // null and the message is the fixed "Record not found".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        return new ResponseClass<scholasticMasterBO>(RespMessage, RespCode, ds.Tables[0].Rows.Count, response);
                    }
                    return new ResponseClass<scholasticMasterBO>("Record not found", RespCode, (int)0, (List<scholasticMasterBO>)null);
                }


                return new ResponseClass<scholasticMasterBO>("Returning value is null", "0", (int)0, (List<scholasticMasterBO>)null);

            }
            catch (Exception ex)
            {
                // As in the other methods, exceptions become a code "0" response carrying the
                // exception message.
                return new ResponseClass<scholasticMasterBO>(ex.Message, "0", (int)0, (List<scholasticMasterBO>)null);
            }
        }


        /// <summary>
        /// Reads the same two result sets as GetCoScholasticDetailsForMarksEntryToolWise, from the
        /// discipline marks procedure, also filtered by Session, and returns them in a
        /// ResponsescholasticMasterBO whose fields are set one by one.
        /// </summary>
        public ResponsescholasticMasterBO GetDisciplineDetailsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {
            // Stays null until a branch below assigns it; every path that reaches the final return
            // has set it first.
            ResponsescholasticMasterBO response = null;
            try
            {
                Hashtable Settings = new Hashtable();
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor _CommandExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] tablenames = new string[2];
                tablenames[0] = "StudentList";
                tablenames[1] = "AssignedToolsList";

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                // ExamToolId is bound as Int32 here, while the other methods bind it as Int64.
                parameters.Add("@ExamToolId", DbType.Int32, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetDisciplineMarksEntryDetailsToolWise", ds, tablenames, parameters);

                string RespCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string RespMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {
                   
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Fewer columns than in the co-scholastic method: CreatedBy, StaffName
                            // and UpdatedOn are not read, so the procedure need not return them.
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
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            });
                        }
                        
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            });
                            
                        }
                       
                    }
                    List<scholasticMasterBO> _lst = new List<scholasticMasterBO>();
                    _lst.Add(new scholasticMasterBO()
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList= objScholasticAssignedToolsList
                    });
                    response = new ResponsescholasticMasterBO();
                    // responseObject is set before the row-count check, so even with no students
                    // the caller still gets the one-element list, with an empty student list and
                    // whatever tools were read.
                    response.responseObject = _lst;
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The code and message are fixed here from the row count rather than taken
                        // from @Rcode and @Rmessage. RecordCount adds both tables: 30 students and
                        // 4 tools give 34.
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = (int)0;
                    }
                }
                else
                {
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // The exception message becomes the response message, and responseObject is null
                // so callers must check the code before reading it.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            // Reached after either branch of the row-count check; the other paths return early.
            return response;
        }



        /// <summary>
        /// Grade-subject counterpart of GetDisciplineDetailsForMarksEntryToolWise: it binds the
        /// same parameters, reads the same two result sets and builds the response the same way,
        /// differing in the procedure it calls and in binding ExamToolId as Int64.
        /// </summary>
        public ResponsescholasticMasterBO GetGradeSubjectsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO response = null;
            try
            {
                Hashtable Settings = new Hashtable();
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor _CommandExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] tablenames = new string[2];
                tablenames[0] = "StudentList";
                tablenames[1] = "AssignedToolsList";

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@Session", DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parameters.Add("@ExamToolId", DbType.Int64, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Result set 0 must be the students and result set 1 the tools, matching the
                // indexes read below.
                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetGradeSubjectsForMarksEntryToolWise", ds, tablenames, parameters);

                string RespCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string RespMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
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
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                            });
                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            });
                        }
                    }
                    List<scholasticMasterBO> _lst = new List<scholasticMasterBO>();
                    _lst.Add(new scholasticMasterBO()
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList= objScholasticAssignedToolsList
                    });
                    response = new ResponsescholasticMasterBO();
                    response.responseObject = _lst;
                    // As in the discipline method, 25 students and 3 tools give a RecordCount of
                    // 28; with no students the code is "0" but responseObject still holds the
                    // lists.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        response.responseCode = "1";
                        response.responseMessage = "Show Record";
                        response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "Record not found";
                        response.RecordCount = (int)0;
                    }
                }
                else
                {
                    response = new ResponsescholasticMasterBO();
                    response.responseCode = "0";
                    response.responseMessage = "Returning value is null";
                    response.responseObject = null;
                    return response;
                }
            }
            catch (Exception ex)
            {
                // Any exception is returned as code "0" with its message and a null
                // responseObject, never rethrown.
                response = new ResponsescholasticMasterBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
            return response;
        }

        /// <summary>
        /// Returns the tools for one class and exam as a flat list of ScholasticAssignedToolsList,
        /// holding only tool and exam ids and names, for a drop-down. Unlike the other methods, the
        /// list is not wrapped in a scholasticMasterBO.
        /// </summary>
        public ResponseClass<ScholasticAssignedToolsList> GetGradeSubjectsToolsForDropDown(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable Settings = new Hashtable();
                Settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor _CommandExecutor = new CommandExecutor((string)Settings["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] tablenames = new string[1];
                tablenames[0] = "AssignedToolsList";
      

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                // Only class and exam filter the tools; no subject, section or session is bound
                // for this procedure.
                parameters.Add("@ExamId", DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                _CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetGradeSubjectsToolsForDropDown", ds, tablenames, parameters);

                string RespCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string RespMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // This is a local list, like the lists of the other methods.
                List<ScholasticAssignedToolsList> _lst = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only these four fields are set; ClassId, AssignExamToolId and the
                            // other properties are not filled here.
                            _lst.Add(new ScholasticAssignedToolsList()
                            { 
                                ExamToolId =Convert.ToInt32(dr["ExamToolId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                            });
                        }
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The count is the number of tool rows, e.g. 5 tools give 5, and the
                        // procedure's own code and message are passed on.
                        return new ResponseClass<ScholasticAssignedToolsList>(RespMessage, RespCode, ds.Tables[0].Rows.Count, _lst);
                    }
                    // With no rows the procedure's own message and code are passed on rather than
                    // a fixed "Record not found", and the list is null rather than empty.
                    return new ResponseClass<ScholasticAssignedToolsList>(RespMessage, RespCode, (int)0, (List<ScholasticAssignedToolsList>)null);
                }


                return new ResponseClass<ScholasticAssignedToolsList>("No Data Found", "0", (int)0, (List<ScholasticAssignedToolsList>)null);

            }
            catch (Exception ex)
            {
                // Failures, including a missing settings entry or a NULL id column, come back as
                // code "0" with the exception text.
                return new ResponseClass<ScholasticAssignedToolsList>(ex.Message, "0", (int)0, (List<ScholasticAssignedToolsList>)null);
            }
        }
    }
}
