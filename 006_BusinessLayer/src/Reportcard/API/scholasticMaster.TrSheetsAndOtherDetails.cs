/*
 * Reads report-card data for marks entry, tool drop-downs and tabulation sheets by calling SQL
 * Server stored procedures and reshaping what they return. Every method builds its own
 * CommandExecutor from the connection string in the application-level "Setting" hashtable, adds
 * parameters, and fills a DataSet whose tables are named in the order the procedure returns its
 * result sets. After that the procedure's @Rcode and @Rmessage outputs are read back. The
 * marks-entry methods map rows into typed lists. The report methods serialize whole tables to JSON
 * strings for the caller to parse. Each method catches every exception and returns a code "0"
 * response carrying the exception text. The methods share no state and need no call order, but all
 * depend on HttpContext.Current being set.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
  
    public partial class scholasticMaster
    {
        public ResponsescholasticMasterBO GetOtherDetailsForMarksEntryToolWise(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                Hashtable htSettings = new Hashtable();
                // The connection string comes from the "Setting" hashtable stored in
                // HttpContext.Current.Application. Outside an HTTP request HttpContext.Current is
                // null, so this line throws, and the catch below turns that into a code "0"
                // response.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExpense = new DataSet();
                // The mapping below reads Tables[0] and Tables[1] by position, so these names must
                // stay in the order the procedure returns its result sets: students first, then
                // tools.
                string[] dataSetTables = { "StudentList", "AssignedToolsList" };
                SpParameters parmOut = new SpParameters(RdbmsType.SqlServer);
                // Names and DbTypes must match the procedure signature. ExamId and ExamToolId go
                // out as Int64, while the returned ids are read back with Convert.ToInt32.
                parmOut.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parmOut.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parmOut.Add("@Session", System.Data.DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                parmOut.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parmOut.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parmOut.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parmOut.Add("@ExamToolId", System.Data.DbType.Int64, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                // The output parameters are seeded with 0 and an empty string and read back with
                // GetOutputParamValue once the procedure has run.
                parmOut.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parmOut.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetOtherMarksEntryDetailsToolWise", dsExpense, dataSetTables, parmOut);
                string responseCodespp = Convert.ToString(parmOut.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parmOut.GetOutputParamValue("@Rmessage"));
                // Both lists start empty, so a result set with no rows yields an empty list in the
                // response rather than null.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (dsExpense != null)
                {

                    // ScholasticStudentsMarksList
                    if (dsExpense.Tables[0].Rows.Count > 0)
                    {
                        // Convert.ToString turns a DBNull column into an empty string, so a
                        // student with no marks yet gets MarksObtain "". Convert.ToInt32 throws on
                        // DBNull instead, so a null id, CreatedBy or other integer column aborts
                        // the whole call through the catch.
                        foreach (DataRow dr in dsExpense.Tables[0].Rows)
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
                                CreatedBy =Convert.ToInt32(dr["CreatedBy"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }

                    }
                    // The tools list is filled whether or not any student rows came back, so a
                    // class with tools but no students still returns its tools.
                    if (dsExpense.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsExpense.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList()
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"])
                            }) ;
                            

                        }
                    }

 // A single wrapper object carries both lists, so responseObject is a one-element list even when
 // both lists are empty.
 List<scholasticMasterBO> objscholasticMasterBOList = new List<scholasticMasterBO>();
                objscholasticMasterBOList.Add(new scholasticMasterBO()
                {
                   ScholasticStudentsMarksList= objScholasticStudentsMarksList,
                   ScholasticAssignedToolsList = objScholasticAssignedToolsList
                });

                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseObject = objscholasticMasterBOList;

                   
                    // Only the student table decides the status. With 0 students and 3 tools the
                    // result is code "0", "Record not found" and RecordCount 0, yet responseObject
                    // still holds the 3 tools.
                    if (dsExpense.Tables[0].Rows.Count > 0)
                    {
                        responsescholasticMasterBO.responseCode = "1";
                        responsescholasticMasterBO.responseMessage = "Show Record";
                        // The count adds both tables. For example, 30 student rows plus 4 tool
                        // rows gives RecordCount 34.
                        responsescholasticMasterBO.RecordCount = (dsExpense.Tables[0].Rows.Count + dsExpense.Tables[1].Rows.Count);
                    }
                    else
                    {
                        responsescholasticMasterBO.responseCode = "0";
                        responsescholasticMasterBO.responseMessage = "Record not found";
                        responsescholasticMasterBO.RecordCount= 0;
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
                // Any failure is reported only through the exception message with code "0", and
                // any rows already mapped are dropped. This covers a connection error, a procedure
                // error, a missing column name or a DBNull integer.
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            // Reached after the dataset branch above has built the response with its lists and
            // status.
            return responsescholasticMasterBO;
        }
        public ResponseClass<ScholasticAssignedToolsList> GetOtherDetailsToolsForDropDown(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExpense = new DataSet();
                // Only one result set is expected. Any extra result set the procedure returns is
                // not read.
                string[] dataSetTables = { "AssignedToolsList" };
                SpParameters parmOut = new SpParameters(RdbmsType.SqlServer);
                parmOut.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parmOut.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parmOut.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parmOut.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parmOut.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parmOut.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetOtherMarksEntryToolsForDropDown", dsExpense, dataSetTables, parmOut);
                // An Int16 output such as 1 becomes the string "1" here. This string is used
                // directly as the response code below.
                string responseCodespp = Convert.ToString(parmOut.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parmOut.GetOutputParamValue("@Rmessage"));
                List<ScholasticAssignedToolsList> objscholasticMasterBOList = new List<ScholasticAssignedToolsList>();
                if (dsExpense != null)
                {
                    if (dsExpense.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsExpense.Tables[0].Rows)
                        {

                            // Only the four tool and exam fields are filled. ClassId,
                            // AssignExamToolId and the other properties keep their defaults.
                            objscholasticMasterBOList.Add(new ScholasticAssignedToolsList()
                            {
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                            });



                        }

                    }
                
            // With rows, the count equals the number of tools returned, for example 5 rows gives a
            // count of 5 and a 5-item list.
            if (dsExpense.Tables[0].Rows.Count > 0)
            {
                return new ResponseClass<ScholasticAssignedToolsList>(responseMessage, responseCodespp, dsExpense.Tables[0].Rows.Count, objscholasticMasterBOList);
            }
            else
            {
                // With no rows the procedure's own code and message are still returned, but the
                // list is null rather than empty. Callers must check for null before binding.
                return new ResponseClass<ScholasticAssignedToolsList>(responseMessage, responseCodespp, 0, null);
            }
        }
        else
        {
            return new ResponseClass<ScholasticAssignedToolsList>("No Data Found", "0", 0, null);
        }
    }
            catch (Exception ex)
            {
                // On any exception the code is "0", the count is 0, the list is null and the
                // message is the exception text.
                return new ResponseClass<ScholasticAssignedToolsList>(ex.Message, "0", 0, null);
            }
}
        /// <summary>
        /// Runs GetCompileListforSubjectTotal for a branch, class, section and exam. It returns
        /// four result sets, named for list data, students, subjects and tools, and serializes each
        /// one as a JSON string on a single scholasticMasterBO. The caller must parse these strings
        /// itself; no typed mapping happens here.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetCompileListforSubjectTotal(scholasticMasterBO objscholasticMasterBO)
        {

            // The four strings start empty and are only replaced when the first result set has
            // rows.
            string dtasstring = string.Empty; string dtasstring1 = string.Empty; string dtasstring2 = string.Empty; string dtasstring3 = string.Empty;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExpense = new DataSet();
                // The four names are positional. dtasstring through dtasstring3 receive Tables[0]
                // through Tables[3] in this order.
                string[] dataSetTables = { "ListData", "Students", "Subjects", "Tools" };
                SpParameters parmOut = new SpParameters(RdbmsType.SqlServer);
                parmOut.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parmOut.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parmOut.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parmOut.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parmOut.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parmOut.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parmOut.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetCompileListforSubjectTotal", dsExpense, dataSetTables, parmOut);
                var Rcode = Convert.ToString(parmOut.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(parmOut.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> dataList = new List<scholasticMasterBO>();
                // Only Tables[0] is checked for rows. Tables[1] to Tables[3] are serialized even
                // when empty, which with Json.NET produces "[]". If the first table is empty,
                // dataList stays empty and the response carries an empty list, not null.
                if (dsExpense != null && dsExpense.Tables[0].Rows.Count > 0)
                {
                    // Json.NET writes a DataTable as a JSON array with one object per row, keyed
                    // by column name. A two-row table therefore becomes a two-element array.
                    dtasstring = JsonConvert.SerializeObject(dsExpense.Tables[0]);
                    dtasstring1 = JsonConvert.SerializeObject(dsExpense.Tables[1]);
                    dtasstring2 = JsonConvert.SerializeObject(dsExpense.Tables[2]);
                    dtasstring3 = JsonConvert.SerializeObject(dsExpense.Tables[3]);
                    dataList.Add(new scholasticMasterBO
                    {
                        dtasstring = dtasstring,
                        dtasstring1 = dtasstring1,
                        dtasstring2 = dtasstring2,
                        dtasstring3 = dtasstring3
                    });
                }


                // The record count is always passed as 0. The number of rows can only be learned
                // by parsing the JSON strings.
                return new ResponseClass<scholasticMasterBO>(Rmessage, Rcode, 0, dataList);
            }
            catch (Exception ex)
            {
                // The constructor arguments are overwritten by the initializer, so the response
                // ends up with code "0", the exception message and a null object.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null)
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }
        /// <summary>
        /// Has the same parameters, four result sets and JSON packing as
        /// GetCompileListforSubjectTotal, but calls a different procedure. The two methods only
        /// stay interchangeable for callers while both procedures return tables in the same order.
        /// </summary>
        public ResponseClass<scholasticMasterBO> TRsheet(scholasticMasterBO objscholasticMasterBO)
        {

            string dtasstring = string.Empty; string dtasstring1 = string.Empty; string dtasstring2 = string.Empty; string dtasstring3 = string.Empty;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExpense = new DataSet();
                string[] dataSetTables = { "ListData", "Students", "Subjects", "Tools" };
                SpParameters parmOut = new SpParameters(RdbmsType.SqlServer);
                parmOut.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parmOut.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parmOut.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parmOut.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parmOut.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parmOut.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parmOut.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                // The procedure name decides the content of the four tables. The C# side only
                // relies on there being at least four result sets when the first has rows.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.TRsheetELVEVEL", dsExpense, dataSetTables, parmOut);
                var Rcode = Convert.ToString(parmOut.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(parmOut.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> dataList = new List<scholasticMasterBO>();
                // Tables[1] to Tables[3] are indexed without a check. If the procedure returns
                // fewer than four result sets and the first has rows, the resulting exception goes
                // to the catch.
                if (dsExpense != null && dsExpense.Tables[0].Rows.Count > 0)
                {
                    dtasstring = JsonConvert.SerializeObject(dsExpense.Tables[0]);
                    dtasstring1 = JsonConvert.SerializeObject(dsExpense.Tables[1]);
                    dtasstring2 = JsonConvert.SerializeObject(dsExpense.Tables[2]);
                    dtasstring3 = JsonConvert.SerializeObject(dsExpense.Tables[3]);
                    dataList.Add(new scholasticMasterBO
                    {
                        dtasstring = dtasstring,
                        dtasstring1 = dtasstring1,
                        dtasstring2 = dtasstring2,
                        dtasstring3 = dtasstring3
                    });
                }


                // The procedure's @Rcode and @Rmessage become the response code and message, and
                // the count is fixed at 0 as in the other JSON-returning methods.
                return new ResponseClass<scholasticMasterBO>(Rmessage, Rcode, 0, dataList);
            }
            catch (Exception ex)
            {
                // Exceptions are reported the same way as in the other JSON methods: code "0", the
                // exception message and a null object.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null)
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Runs GetExamtoolWiseAllSubjectReport for one exam tool in a class and section. Only two
        /// result sets come back, named for school info and students, and they are returned as JSON
        /// in dtasstring and dtasstring1. dtasstring2 and dtasstring3 are left at the values the
        /// scholasticMasterBO constructor gives them.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetExamtoolWiseAllSubjectReport(scholasticMasterBO objscholasticMasterBO)
        {

            string dtasstring = string.Empty; string dtasstring1 = string.Empty;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExpense = new DataSet();
                string[] dataSetTables = { "Schoolinfo", "Students" };
                SpParameters parmOut = new SpParameters(RdbmsType.SqlServer);
                // No @Action parameter is sent here, unlike the other calls, so this list must
                // match a procedure signature that has no such parameter.
                parmOut.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parmOut.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parmOut.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parmOut.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parmOut.Add("@ExamToolId", System.Data.DbType.Int64, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                parmOut.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parmOut.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetExamtoolWiseAllSubjectReport", dsExpense, dataSetTables, parmOut);
                var Rcode = Convert.ToString(parmOut.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(parmOut.GetOutputParamValue("@Rmessage"));
                
                List<scholasticMasterBO> dataList = new List<scholasticMasterBO>();
                // The check on the first table means that if the school-info set is empty, the
                // students set is not returned even when it has rows.
                if (dsExpense != null && dsExpense.Tables[0].Rows.Count > 0)
                {
                    dtasstring = JsonConvert.SerializeObject(dsExpense.Tables[0]);
                    dtasstring1 = JsonConvert.SerializeObject(dsExpense.Tables[1]);
                    dataList.Add(new scholasticMasterBO
                    {
                        dtasstring = dtasstring,
                        dtasstring1 = dtasstring1,

                    });
                }


                // The count is 0 and the code and message come from the procedure. An empty first
                // table yields an empty list.
                return new ResponseClass<scholasticMasterBO>(Rmessage, Rcode, 0, dataList);
            }
            catch (Exception ex)
            {
                // Exceptions produce code "0", the exception message and a null object.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null)
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Runs GetTRReport for a class, section and exam, limited to the students in
        /// StudentIdList, which goes to the procedure as a table-valued parameter. The four
        /// returned result sets are packed as JSON strings in the same way as TRsheet.
        /// </summary>
        public ResponseClass<scholasticMasterBO> GetTRSheetInst(scholasticMasterBO objscholasticMasterBO)
        {
            string dtasstring = string.Empty; string dtasstring1 = string.Empty; string dtasstring2 = string.Empty; string dtasstring3 = string.Empty;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExpense = new DataSet();

                string[] dataSetTables = { "ListData", "Students", "Subjects", "Tools" };
                // The single column is added without a type, so ADO.NET makes it a string column,
                // and each student id is stored as its string form. The table shape has to line up
                // with the structured type the procedure declares for @studentId.
                DataTable studentIdsDataTable = new DataTable();
                studentIdsDataTable.Columns.Add("studentId");

                // A null StudentIdList throws here and is returned through the catch as code "0".
                // An empty list sends an empty table. Duplicate ids are added as separate rows.
                foreach (var student in objscholasticMasterBO.StudentIdList)
                {
                    studentIdsDataTable.Rows.Add(student.studentId);
                }
                SpParameters parmOut = new SpParameters(RdbmsType.SqlServer);
                parmOut.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parmOut.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parmOut.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parmOut.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parmOut.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                // AddSQL takes a SqlDbType rather than a DbType because a table-valued parameter
                // needs SqlDbType.Structured, which DbType cannot express.
                parmOut.AddSQL("@studentId", System.Data.SqlDbType.Structured, studentIdsDataTable, ParameterDirection.Input);
                parmOut.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parmOut.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetTRReport", dsExpense, dataSetTables, parmOut);
                var Rcode = Convert.ToString(parmOut.GetOutputParamValue("@Rcode"));
                var Rmessage = Convert.ToString(parmOut.GetOutputParamValue("@Rmessage"));
                List<scholasticMasterBO> dataList = new List<scholasticMasterBO>();
                // As in TRsheet, only the first table is checked before all four are serialized.
                if (dsExpense != null && dsExpense.Tables[0].Rows.Count > 0)
                {
                    dtasstring = JsonConvert.SerializeObject(dsExpense.Tables[0]);
                    dtasstring1 = JsonConvert.SerializeObject(dsExpense.Tables[1]);
                    dtasstring2 = JsonConvert.SerializeObject(dsExpense.Tables[2]);
                    dtasstring3 = JsonConvert.SerializeObject(dsExpense.Tables[3]);
                    dataList.Add(new scholasticMasterBO
                    {
                        dtasstring = dtasstring,
                        dtasstring1 = dtasstring1,
                        dtasstring2 = dtasstring2,
                        dtasstring3 = dtasstring3
                    });
                }


                // The count is 0 and the code and message come from the procedure. When the first
                // table is empty, dataList is empty.
                return new ResponseClass<scholasticMasterBO>(Rmessage, Rcode, 0, dataList);
            }
            catch (Exception ex)
            {
                // Exceptions produce code "0", the exception message and a null object.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null)
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Runs GetScholasticDetailsForMarksEntryWithParticularExamTool, narrowed further than the
        /// tool-wise method by school, subject and student. It maps the same two result sets,
        /// adding subject, maximum marks and a lock flag to each row. Status and RecordCount follow
        /// the same student-count rule as GetOtherDetailsForMarksEntryToolWise.
        /// </summary>
        public ResponsescholasticMasterBO GetScholasticDetailsForMarksEntryWithParticularExamTool(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO responsescholasticMasterBO = null;
            try
            {
                Hashtable htSettings = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsExpense = new DataSet();
                string[] dataSetTables = { "StudentList", "AssignedToolsList" };
                SpParameters parmOut = new SpParameters(RdbmsType.SqlServer);
                parmOut.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parmOut.Add("@SchoolId", System.Data.DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                parmOut.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parmOut.Add("@Session", System.Data.DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                parmOut.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parmOut.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parmOut.Add("@SubjectId", System.Data.DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                parmOut.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                parmOut.Add("@ExamToolId", System.Data.DbType.Int64, objscholasticMasterBO.ExamToolId, ParameterDirection.Input);
                // StudentId is sent as Int64, while the StudentId read back from each row is
                // converted with ToInt32.
                parmOut.Add("@StudentId", System.Data.DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                parmOut.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                parmOut.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticDetailsForMarksEntryWithParticularExamTool", dsExpense, dataSetTables, parmOut);
                string responseCodespp = Convert.ToString(parmOut.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parmOut.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (dsExpense != null)
                {

                    // ScholasticStudentsMarksList
                    if (dsExpense.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsExpense.Tables[0].Rows)
                        {
                            // The subject id comes from the column "SubjectMasterID" in this
                            // table, but from "SubjectId" in the tools table below. Each result
                            // set must keep its own column name or the indexer throws.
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
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                IsLocked = Convert.ToInt32(dr["IsLocked"])

                            });
                        }

                    }
                    // Tool rows here also carry the subject and its assigned maximum marks. Both
                    // are read from columns that must exist in the second result set.
                    if (dsExpense.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsExpense.Tables[1].Rows)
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
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaxMarks"]),
                            });


                        }
                    }

                    // As in the tool-wise method, both lists go into one wrapper object, so
                    // responseObject always has exactly one element on this path.
                    List<scholasticMasterBO> objscholasticMasterBOList = new List<scholasticMasterBO>();
                    objscholasticMasterBOList.Add(new scholasticMasterBO()
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        ScholasticAssignedToolsList = objScholasticAssignedToolsList
                    });

                    responsescholasticMasterBO = new ResponsescholasticMasterBO();
                    responsescholasticMasterBO.responseObject = objscholasticMasterBOList;


                    // With no student rows the code is "0" and the count is 0, even if tool rows
                    // were mapped into the response.
                    if (dsExpense.Tables[0].Rows.Count > 0)
                    {
                        responsescholasticMasterBO.responseCode = "1";
                        responsescholasticMasterBO.responseMessage = "Show Record";
                        // For example, 40 student rows and 2 tool rows give a RecordCount of 42.
                        responsescholasticMasterBO.RecordCount = (dsExpense.Tables[0].Rows.Count + dsExpense.Tables[1].Rows.Count);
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
                // A missing column or a DBNull in any integer field, including IsLocked, ends up
                // here. The response carries the exception message and a null object.
                responsescholasticMasterBO = new ResponsescholasticMasterBO();
                responsescholasticMasterBO.responseCode = "0";
                responsescholasticMasterBO.responseMessage = ex.Message;
                responsescholasticMasterBO.responseObject = null;
                return responsescholasticMasterBO;
            }
            // Returns the response built in the dataset branch, holding both lists and the status
            // set above.
            return responsescholasticMasterBO;
        }
    }
}
