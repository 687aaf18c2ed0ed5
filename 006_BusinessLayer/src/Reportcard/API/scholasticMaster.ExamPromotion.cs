/*
 * Runs the ReportCard.PromoteExamination stored procedure for either a lookup action (the GET_
 * names) or a promote action that sends many rows at once. The Action string picks a result-table
 * name for lookups. For promote actions it checks that the Request list is not empty, and every
 * action fills a twelve-column DataTable with only the columns that action uses. That table goes
 * to the procedure as the structured @Request parameter, and the first result table comes back as
 * a JSON string inside a single scholasticMasterBO. Validation failures and exceptions return a
 * ResponseClass with code "0" and no data.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Action matching uses exact, case-sensitive string comparison throughout, so "get_exams"
        /// falls through to the invalid-action response.
        /// </summary>
        public ResponseClass<scholasticMasterBO> PromoteExamination(scholasticMasterBO objscholasticMasterBO)
        {
            string jsonstring = string.Empty;
            try
            {
                System.Collections.Hashtable _hashTable = new System.Collections.Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet objDataSet = new DataSet();
                // This stays empty for the promote actions, so only the GET_ branches give the
                // result table a name.
                string[] TableNames = new string[] { };

                // GET_EXAMS and GET_EXAM_NAMES both label their table ExamList; each of the other
                // GET_ actions has its own name.
                if (objscholasticMasterBO.Action == "GET_EXAMS")
                {
                    TableNames = new string[] { "ExamList" };
                }
                else if (objscholasticMasterBO.Action == "GET_ASSIGNED_TOOLS")
                {
                    TableNames = new string[] { "AssignedToolsList" };
                }
                else if (objscholasticMasterBO.Action == "GET_Scholastic_Tools")
                {
                    TableNames = new string[] { "ScholasticToolsList" };
                }
                else if (objscholasticMasterBO.Action == "GET_EXAM_NAMES")
                {
                    TableNames = new string[] { "ExamList" };
                }
                else if (objscholasticMasterBO.Action == "GET_CoScholastic_Tools")
                {
                    TableNames = new string[] { "CoScholasticToolsList" };
                }
                else if (objscholasticMasterBO.Action == "GET_AssignedCoScholastic_TOOLS")
                {
                    TableNames = new string[] { "AssignedCoScholasticToolList" };
                }
                else if (objscholasticMasterBO.Action == "GET_Discipline_Tools")
                {
                    TableNames = new string[] { "DisciplineToolList" };
                }
                else if (objscholasticMasterBO.Action == "GET_AssignedDiscipline_TOOLS")
                {
                    TableNames = new string[] { "AssignedDisciplineToolList" };
                }
                else if (objscholasticMasterBO.Action == "GET_OtherDetails_Tools")
                {
                    TableNames = new string[] { "OtherDetailsToolList" };
                }
                else if (objscholasticMasterBO.Action == "GET_AssignedOtherDetails_TOOLS")
                {
                    TableNames = new string[] { "AssignedOtherDetailsToolList" };
                }
                else if (!(objscholasticMasterBO.Action == "Promote_EXAMS" || objscholasticMasterBO.Action == "Promote_EXAM_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_AssignedScholastic_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_CoScholastic_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_AssignedCoScholastic_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_Discipline_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_AssignedDiscipline_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_OtherDetails_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_AssignedOtherDetails_TOOL"))
                {
                    return new ResponseClass<scholasticMasterBO>("Invalid action supplied.", "0", 0, null);
                }

                // One table layout serves every action. Each branch below fills only its own
                // columns and leaves the rest as DBNull, which is a new DataRow's value for
                // columns with no default. Because the columns are typed, a value that cannot
                // convert to a column's type throws when it is assigned.
                DataTable dt = new DataTable();
                dt.Columns.Add("BranchId", typeof(int));
                dt.Columns.Add("ExamName", typeof(string));
                dt.Columns.Add("ExamCode", typeof(string));
                dt.Columns.Add("ExamMonth", typeof(string));
                dt.Columns.Add("ExamCategory", typeof(string));
                dt.Columns.Add("ClassName", typeof(string));
                dt.Columns.Add("ClassId", typeof(int));
                dt.Columns.Add("SubjectName", typeof(string));
                dt.Columns.Add("ExamToolName", typeof(string));
                dt.Columns.Add("AssignedMaxMarks", typeof(string));
                dt.Columns.Add("ConvertNoInto", typeof(string));
                dt.Columns.Add("CreatedBy", typeof(int));

                // Promote_EXAMS copies the exam fields of each Request item; ClassId, SubjectName
                // and the tool columns stay DBNull.
                if (objscholasticMasterBO.Action == "Promote_EXAMS")
                {
                    // A null or empty Request returns an error response instead of sending an
                    // empty table to the procedure.
                    if (objscholasticMasterBO.Request == null || objscholasticMasterBO.Request.Count == 0)
                    {
                        return new ResponseClass<scholasticMasterBO>("At least one exam is required.", "0", 0, null);
                    }
                    foreach (var item in objscholasticMasterBO.Request)
                    {
                        DataRow dr = dt.NewRow();
                        dr["BranchId"] = item.BranchId;
                        // The cast to object lets ?? pair a string with DBNull.Value, so a null
                        // field is stored as a database NULL.
                        dr["ExamName"] = item.ExamName ?? (object)DBNull.Value;
                        dr["ExamCode"] = item.ExamCode ?? (object)DBNull.Value;
                        dr["ExamMonth"] = item.ExamMonth ?? (object)DBNull.Value;
                        dr["ExamCategory"] = item.ExamCategory ?? (object)DBNull.Value;
                        dr["ClassName"] = item.ClassName ?? (object)DBNull.Value;
                        dr["CreatedBy"] = item.CreatedBy;
                        dt.Rows.Add(dr);
                    }
                }
                else if (objscholasticMasterBO.Action == "Promote_EXAM_TOOL" || objscholasticMasterBO.Action == "Promote_CoScholastic_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_Discipline_TOOL" || objscholasticMasterBO.Action == "Promote_OtherDetails_TOOL")
                {
                    if (objscholasticMasterBO.Request == null || objscholasticMasterBO.Request.Count == 0)
                    {
                        return new ResponseClass<scholasticMasterBO>("At least one tool is required.", "0", 0, null);
                    }
                    foreach (var item in objscholasticMasterBO.Request)
                    {
                        DataRow dr = dt.NewRow();
                        dr["BranchId"] = item.BranchId;
                        dr["ExamToolName"] = item.ExamToolName ?? (object)DBNull.Value;
                        dr["CreatedBy"] = item.CreatedBy;
                        dt.Rows.Add(dr);
                    }
                }
                else if (objscholasticMasterBO.Action == "Promote_AssignedScholastic_TOOL")
                {
                    if (objscholasticMasterBO.Request == null || objscholasticMasterBO.Request.Count == 0)
                    {
                        return new ResponseClass<scholasticMasterBO>("At least one tool assignment is required.", "0", 0, null);
                    }
                    foreach (var item in objscholasticMasterBO.Request)
                    {
                        DataRow dr = dt.NewRow();
                        dr["BranchId"] = item.BranchId;
                        dr["ExamName"] = item.ExamName ?? (object)DBNull.Value;
                        dr["ClassName"] = item.ClassName ?? (object)DBNull.Value;
                        dr["SubjectName"] = item.SubjectName ?? (object)DBNull.Value;
                        dr["ExamToolName"] = item.ExamToolName ?? (object)DBNull.Value;
                        dr["AssignedMaxMarks"] = item.AssignedMaxMarks ?? (object)DBNull.Value;
                        dr["ConvertNoInto"] = item.ConvertNoInto ?? (object)DBNull.Value;
                        dr["CreatedBy"] = item.CreatedBy;
                        dt.Rows.Add(dr);
                    }
                }
                else if (objscholasticMasterBO.Action == "Promote_AssignedCoScholastic_TOOL" ||
                         objscholasticMasterBO.Action == "Promote_AssignedDiscipline_TOOL" || objscholasticMasterBO.Action == "Promote_AssignedOtherDetails_TOOL")
                {
                    if (objscholasticMasterBO.Request == null || objscholasticMasterBO.Request.Count == 0)
                    {
                        return new ResponseClass<scholasticMasterBO>("At least one tool assignment is required.", "0", 0, null);
                    }
                    foreach (var item in objscholasticMasterBO.Request)
                    {
                        DataRow dr = dt.NewRow();
                        dr["BranchId"] = item.BranchId;
                        dr["ExamName"] = item.ExamName ?? (object)DBNull.Value;
                        dr["ClassName"] = item.ClassName ?? (object)DBNull.Value;
                        dr["ExamToolName"] = item.ExamToolName ?? (object)DBNull.Value;

                        dr["CreatedBy"] = item.CreatedBy;
                        dt.Rows.Add(dr);
                    }
                }
                else
                {
                    DataRow dr = dt.NewRow();
                    dr["BranchId"] = objscholasticMasterBO.BranchId;
                    dr["ExamName"] = objscholasticMasterBO.ExamName ?? (object)DBNull.Value;
                    dr["ExamCode"] = objscholasticMasterBO.ExamCode ?? (object)DBNull.Value;
                    dr["ExamMonth"] = objscholasticMasterBO.ExamMonth ?? (object)DBNull.Value;
                    dr["ExamCategory"] = objscholasticMasterBO.ExamCategory ?? (object)DBNull.Value;
                    dr["ClassName"] = objscholasticMasterBO.ClassName ?? (object)DBNull.Value;
                    dr["ClassId"] = objscholasticMasterBO.ClassId;
                    dr["SubjectName"] = objscholasticMasterBO.SubjectName ?? (object)DBNull.Value;
                    dr["ExamToolName"] = objscholasticMasterBO.ExamToolName ?? (object)DBNull.Value;
                    dr["AssignedMaxMarks"] = objscholasticMasterBO.AssignedMaxMarks ?? (object)DBNull.Value;
                    dr["ConvertNoInto"] = objscholasticMasterBO.ConvertNoInto ?? (object)DBNull.Value;
                    dr["CreatedBy"] = objscholasticMasterBO.CreatedBy;
                    dt.Rows.Add(dr);
                }

                SpParameters _params = new SpParameters(RdbmsType.SqlServer);
                _params.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                _params.AddSQL("@Request", SqlDbType.Structured, dt, ParameterDirection.Input);
                _params.Add("@Rcode", DbType.Int32, 0, ParameterDirection.Output);
                _params.Add("@RMessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.PromoteExamination", objDataSet, TableNames, _params);

                // @Rcode is declared as Int32 in this method and is converted to text, e.g. 1
                // becomes "1".
                var responseCode = Convert.ToString(_params.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(_params.GetOutputParamValue("@RMessage"));

                var lstResponseData = new List<scholasticMasterBO>();
                // Only the first result table is serialized, so a call whose procedure returns
                // several tables still exposes just one. With no tables, the response carries an
                // empty list.
                if (objDataSet != null && objDataSet.Tables.Count > 0)
                {
                    jsonstring = JsonConvert.SerializeObject(objDataSet.Tables[0]);
                    lstResponseData.Add(new scholasticMasterBO { dtasstring = jsonstring });
                }

                // The count passed is the number of result tables, not rows, e.g. one table of 12
                // exams gives 1.
                return new ResponseClass<scholasticMasterBO>(responseMessage, responseCode, objDataSet != null ? objDataSet.Tables.Count : 0, lstResponseData);
            }
            catch (Exception ex)
            {
                // The initializer replaces the constructor's empty message with the exception
                // text, so the caller sees why the call failed.
                return new ResponseClass<scholasticMasterBO>("", "0", 0, null) { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
