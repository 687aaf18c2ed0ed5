/*
 * Wraps SQL Server stored procedures that keep evaluation criteria, grades, decisions and
 * evaluation windows for a branch and school. It also lists staff for an evaluation, saves one
 * staff member's criterion-by-criterion grades, and reads those grades back. Callers reach the
 * methods through the lazily created shared instance. No data is carried between calls, because
 * every method reads the connection string from the Setting hashtable in the current HTTP
 * application state and builds its own executor or connection. Most methods pass an action string
 * that decides which parameters carry values, run the procedure through CommandExecutor, read the
 * @Rcode and @Rmessage outputs, and map the first result table into a list inside a response
 * object. Every method catches all exceptions and returns a response with code "0" instead of
 * throwing.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.EnquiryBot.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Globalization;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class EvaluationForm
    {
        public List<EvaluationFormBO> objEvaluationFormBOList { get; set; }
        public List<EvaluationGradeBO> objEvaluationGradeBOList { get; set; }
        public List<StaffDetailsBO> objStaffDetailsBOList { get; set; }
        public List<EvaluationWindowBO> objEvaluationWindowBOList { get; set; }
        private  List<EvaluationdetailsRecord> EvaluationdetailsRecordList { get; set; }
        public List<StaffEvaluationDetailsBO> objStaffEvaluationDetailsBOList { get; set; }
        public List<EvaluationDecisionBO> objEvaluationDecisionBOList { get; set; }

        /// <summary>
        /// One shared instance per application domain, reached through _getInstance. Each method
        /// builds its rows in a local list of its own and leaves the list properties above unset.
        /// </summary>
        private static EvaluationForm evaluationForm;
        public static EvaluationForm _getInstance
        {
            get
            {
                // The null test runs on every read. The first read that finds the static field
                // empty stores a new instance there, and every later read returns that stored
                // object.
                if (evaluationForm == null)
                {
                    evaluationForm = new EvaluationForm();
                }
                return evaluationForm;
            }
        }
        /// <summary>
        /// Runs AddUpdateGetEvaluationCriteriaMaster with the caller's action, branch and school,
        /// and returns the criteria rows the procedure sends back. The action, compared in lower
        /// case, picks the values: save and update send name, display order and creator, remove
        /// sends only the criterion id, and any other text sends every criterion field as DBNull. A
        /// null Action throws at ToLower, and the caller gets the caught "Data Not Available"
        /// response.
        /// </summary>
        public ResponseEvaluationFormBO AddUpdateGetEvaluationCreteria(EvaluationFormBO objEvaluationFormBO)
        {
            ResponseEvaluationFormBO objResponseRegistrationBO = new ResponseEvaluationFormBO();
            try
            {
                Hashtable htblParameters = new Hashtable();
                // The Setting entry must hold a Hashtable, or the cast throws. A missing
                // ConnectionString key gives null from the Hashtable, which Convert.ToString turns
                // into an empty string before it reaches CommandExecutor. With no current HTTP
                // context this line throws, and the catch block handles it.
                CommandExecutor myExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsEvaluationReport = new DataSet();
                // The single name goes to ExecuteDataSet together with the data set. The rest of
                // the method reads the result only by position, Tables[0], so the name is never
                // looked up here.
                string[] tableNameList = { "Evaluation Criteria" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objEvaluationFormBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objEvaluationFormBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objEvaluationFormBO.SchoolId, ParameterDirection.Input);
                // Save and update share one branch. The inner test differs only in the criterion
                // id, which save sends as DBNull and update takes from the caller.
                if (objEvaluationFormBO.Action.ToLower() == "save" || objEvaluationFormBO.Action.ToLower() == "update")
                {
                    if (objEvaluationFormBO.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@CriteriaId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@CriteriaId", DbType.Int32, objEvaluationFormBO.CriteriaId, ParameterDirection.Input);
                    }
                   

                    // All three branches add @CriteriaId, @CriteriaName, @DisplayOrder and
                    // @CreatedBy in the same order. The procedure therefore receives the same
                    // parameter list for every action, and only the values differ.
                    objSpParameters.Add("@CriteriaName", DbType.String, objEvaluationFormBO.CriteriaName, ParameterDirection.Input);

                    objSpParameters.Add("@DisplayOrder", DbType.Int32, objEvaluationFormBO.DisplayOrder, ParameterDirection.Input);

                    objSpParameters.Add("@CreatedBy", DbType.Int32, objEvaluationFormBO.CreatedBy, ParameterDirection.Input);
                    
                }
                else if (objEvaluationFormBO.Action.ToLower() == "remove")
                {
                    // Remove keeps only the criterion id to identify the row. Name, display order
                    // and creator go as DBNull.
                    objSpParameters.Add("@CriteriaId", DbType.Int32, objEvaluationFormBO.CriteriaId, ParameterDirection.Input);

                    objSpParameters.Add("@CriteriaName", DbType.String, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@DisplayOrder", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other action text lands here, for example "get" or an empty string.
                    // Every criterion field is DBNull, so only Action, BranchId, SchoolId and the
                    // IP carry values.
                    objSpParameters.Add("@CriteriaId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@CriteriaName", DbType.String, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@DisplayOrder", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // The caller's IP from CommonMethods.GetIPAddress is sent on every action, reads
                // included.
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. Their values can be read only after
                // ExecuteDataSet returns, so the two reads below must stay after the call.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                myExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[AddUpdateGetEvaluationCriteriaMaster]", dsEvaluationReport, tableNameList, objSpParameters);
                // Convert.ToString turns a null or DBNull output into an empty string, so RCODE
                // and RMESSAGE are never null.
                string RCODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String RMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<EvaluationFormBO> objEvaluationFormBOList = new List<EvaluationFormBO>();
                if (dsEvaluationReport != null)
                {
                    // Tables[0] needs at least one table in the data set. If the data set holds
                    // none, the indexer throws and the catch block answers "Data Not Available".
                    if (dsEvaluationReport.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEvaluationReport.Tables[0].Rows)
                        {
                            // Each integer column goes through Convert.ToInt32, which throws on
                            // DBNull. A null in CriteriaId, BranchId, SchoolId, DisplayOrder,
                            // IsActive or CreatedBy in any row aborts the whole list, and the
                            // caller gets the catch result. String columns turn DBNull into an
                            // empty string instead. DataRow lookups ignore letter case, so
                            // "Updatedby" also matches a column named UpdatedBy.
                            objEvaluationFormBOList.Add(new EvaluationFormBO
                            {
                                CriteriaId = Convert.ToInt32(dr["CriteriaId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                CriteriaName = Convert.ToString(dr["CriteriaName"]),
                                DisplayOrder = Convert.ToInt32(dr["DisplayOrder"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedBy = Convert.ToString(dr["Updatedby"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                        // When rows are found, the procedure's code and message are returned with
                        // the list. For example, three rows give RecordCount 3 and a three-item
                        // responseObject in result order.
                        objResponseRegistrationBO.responseObject = objEvaluationFormBOList;
                        objResponseRegistrationBO.responseCode = RCODE;
                        objResponseRegistrationBO.RecordCount = dsEvaluationReport.Tables[0].Rows.Count;
                        objResponseRegistrationBO.responseMessage = RMESSAGE;
                    }
                    else
                    {
                        // With no rows, the response gets only this message and a count of 0.
                        // responseCode keeps whatever ResponseEvaluationFormBO starts with, and
                        // the procedure's @Rcode and @Rmessage are dropped. A save or remove that
                        // returns no rows therefore also reads as "Data Not Available".
                        objResponseRegistrationBO.responseMessage = "Data Not Available";
                        objResponseRegistrationBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure, from a null Action to a database error, collapses into code "0"
                // and the same text as the empty case. The exception itself is not recorded, so
                // the message cannot distinguish a failure from an empty result.
                objResponseRegistrationBO.responseCode = "0";
                objResponseRegistrationBO.RecordCount = 0;
                objResponseRegistrationBO.responseMessage = "Data Not Available";
            }
            return objResponseRegistrationBO;
        }

        /// <summary>
        /// Follows the same flow as the criteria method, against AddUpdateGetEvaluationGradeMaster,
        /// with grade name, code and marks in place of criterion name and order. Save sends GradeId
        /// as DBNull and update sends the caller's id. Remove sends only GradeId, and any other
        /// action, an empty string included, leaves every grade field DBNull.
        /// </summary>
        public ResponseEvaluationGradeBO AddUpdateGetEvaluationGrade(EvaluationGradeBO objEvaluationFormBO)
        {
            ResponseEvaluationGradeBO objResponseRegistrationBO = new ResponseEvaluationGradeBO();
            try
            {
                Hashtable htblParameters = new Hashtable();
                CommandExecutor myExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsEvaluationReport = new DataSet();
                string[] tableNameList = { "EValuation Grae List" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objEvaluationFormBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objEvaluationFormBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objEvaluationFormBO.SchoolId, ParameterDirection.Input);
                if (objEvaluationFormBO.Action.ToLower() == "save" || objEvaluationFormBO.Action.ToLower() == "update")
                {
                   
                    if (objEvaluationFormBO.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@GradeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@GradeId", DbType.Int32, objEvaluationFormBO.GradeId, ParameterDirection.Input);
                    }
                    // Name, code, marks and creator are passed as given, with no checks here. An
                    // empty GradeName goes through as an empty string, not as DBNull.
                    objSpParameters.Add("@GradeName", DbType.String, objEvaluationFormBO.GradeName, ParameterDirection.Input);
                    objSpParameters.Add("@GradeCode", DbType.String, objEvaluationFormBO.GradeCode, ParameterDirection.Input);
                    objSpParameters.Add("@Marks", DbType.Int32, objEvaluationFormBO.Marks, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, objEvaluationFormBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objEvaluationFormBO.Action.ToLower() == "remove")
                {
                    // As in the other master-data methods, remove identifies the row by id alone
                    // and blanks the descriptive fields.
                    objSpParameters.Add("@GradeId", DbType.Int32, objEvaluationFormBO.GradeId, ParameterDirection.Input);
                    objSpParameters.Add("@GradeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@GradeCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Marks", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                   
                }
                else
                {
                    objSpParameters.Add("@GradeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@GradeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@GradeCode", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@Marks", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                myExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[AddUpdateGetEvaluationGradeMaster]", dsEvaluationReport, tableNameList, objSpParameters);
                // Both outputs are read only after the procedure has run. DBNull or null values
                // become empty strings.
                string RCODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String RMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<EvaluationGradeBO> objEvaluationGradeBOList = new List<EvaluationGradeBO>();
                if (dsEvaluationReport != null)
                {
                    if (dsEvaluationReport.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEvaluationReport.Tables[0].Rows)
                        {
                            // Marks is the only column guarded against DBNull. A grade row with no
                            // marks still appears, with Marks 0, while a null in any other integer
                            // column throws and fails the whole call.
                            objEvaluationGradeBOList.Add(new EvaluationGradeBO
                            {
                                GradeId = Convert.ToInt32(dr["GradeId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                GradeName = Convert.ToString(dr["GradeName"]),
                                GradeCode= Convert.ToString(dr["GradeCode"]),
                                Marks = dr["Marks"] == DBNull.Value ? 0 :Convert.ToInt32(dr["Marks"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["Updatedby"]),
                               
                            });
                        }
                        // RecordCount equals the row count of the first table, which always
                        // matches the list length. A row that fails to convert throws before this
                        // point.
                        objResponseRegistrationBO.responseObject = objEvaluationGradeBOList;
                        objResponseRegistrationBO.responseCode = RCODE;
                        objResponseRegistrationBO.RecordCount = dsEvaluationReport.Tables[0].Rows.Count;
                        objResponseRegistrationBO.responseMessage = RMESSAGE;
                    }
                    else
                    {
                        // With no rows, this is the same empty-case response as the criteria
                        // method: responseCode is left unset and the procedure's message is
                        // dropped.
                        objResponseRegistrationBO.responseMessage = "Data Not Available";
                        objResponseRegistrationBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception gives code "0" and the fixed text. The exception details are
                // discarded.
                objResponseRegistrationBO.responseCode = "0";
                objResponseRegistrationBO.RecordCount = 0;
                objResponseRegistrationBO.responseMessage = "Data Not Available";
            }
            return objResponseRegistrationBO;
        }

        /// <summary>
        /// Lists staff for an evaluation through GetStaffListForEvaluaionForm, passing the action
        /// with branch, category and duration ids. Unlike the master-data methods, it sends no IP
        /// address and no action-dependent values. Each row carries contact and family fields plus
        /// score columns: Count, TotalMarks and DurationId as integers, and Marks and Percentage as
        /// text, so their formatting is whatever the procedure returns.
        /// </summary>
        public ResponseStaffDetailsBO StaffDetalsForEvaluationForm(StaffDetailsBO objEvaluationFormBO)
        {
            ResponseStaffDetailsBO objResponseRegistrationBO = new ResponseStaffDetailsBO();
            try
            {
                Hashtable htblParameters = new Hashtable();
                CommandExecutor myExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsEvaluationReport = new DataSet();
                string[] tableNameList = { "Staff details" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action is passed through unchanged, with no lower-casing and no branching. A
                // null Action does not throw here.
                objSpParameters.Add("@Action", DbType.String, objEvaluationFormBO.Action, ParameterDirection.Input);
                
                objSpParameters.Add("@BranchId", DbType.Int32, objEvaluationFormBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CategoryId", DbType.Int32, objEvaluationFormBO.CategoryId, ParameterDirection.Input);
                objSpParameters.Add("@DurationId", DbType.Int32, objEvaluationFormBO.DurationId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                myExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[GetStaffListForEvaluaionForm]", dsEvaluationReport, tableNameList, objSpParameters);
                string RCODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String RMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<StaffDetailsBO> objStaffDetailsBOList = new List<StaffDetailsBO>();
                if (dsEvaluationReport != null)
                {
                    if (dsEvaluationReport.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEvaluationReport.Tables[0].Rows)
                        {
                            // StaffId, IsActive, Count, TotalMarks and DurationId use
                            // Convert.ToInt32 and must be non-null in every row, or the call falls
                            // into the catch block. The text fields, Marks and Percentage
                            // included, accept DBNull as an empty string.
                            objStaffDetailsBOList.Add(new StaffDetailsBO
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Gender = Convert.ToString(dr["Gender"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                HusbandName = Convert.ToString(dr["HusbandName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                
                                Count = Convert.ToInt32(dr["Count"]),
                                Marks = Convert.ToString(dr["Marks"]),
                                TotalMarks = Convert.ToInt32(dr["TotalMarks"]),
                                Percentage= Convert.ToString(dr["Percentage"]),
                                DurationId = Convert.ToInt32(dr["DurationId"]),


                            });
                        }
                        // The response carries the list alongside the procedure's code and
                        // message. RecordCount equals the number of staff rows returned.
                        objResponseRegistrationBO.responseObject = objStaffDetailsBOList;
                        objResponseRegistrationBO.responseCode = RCODE;
                        objResponseRegistrationBO.RecordCount = dsEvaluationReport.Tables[0].Rows.Count;
                        objResponseRegistrationBO.responseMessage = RMESSAGE;
                    }
                    else
                    {
                        // With no staff rows, only the message and a zero count are set.
                        // responseCode keeps its default.
                        objResponseRegistrationBO.responseMessage = "Data Not Available";
                        objResponseRegistrationBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, a null data row value included, ends here with code "0" and the
                // fixed text.
                objResponseRegistrationBO.responseCode = "0";
                objResponseRegistrationBO.RecordCount = 0;
                objResponseRegistrationBO.responseMessage = "Data Not Available";
            }
            return objResponseRegistrationBO;
        }

        /// <summary>
        /// Saves, updates, deletes or lists evaluation windows through SaveUpdateEvaluationWindow.
        /// Save and update convert the start and end dates from dd-MM-yyyy to yyyy-MM-dd text.
        /// Delete sends the window id, branch and creator, and any other action sends only the
        /// branch. The deleting action here is spelled "delete", so "remove" reaches the last
        /// branch and carries no id. No SchoolId is sent.
        /// </summary>
        public ResponseEvaluationWindowBO AddUpdateGetEvaluationWindow(EvaluationWindowBO objEvaluationFormBO)
        {
            ResponseEvaluationWindowBO objResponseRegistrationBO = new ResponseEvaluationWindowBO();
            try
            {
                Hashtable htblParameters = new Hashtable();
                CommandExecutor myExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsEvaluationReport = new DataSet();
                string[] tableNameList = { "Evaluation Window" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objEvaluationFormBO.Action, ParameterDirection.Input);
                // A null Action throws at ToLower before any parameter besides @Action is added.
                // The catch block then returns code "0".
                if (objEvaluationFormBO.Action.ToLower() == "save" || objEvaluationFormBO.Action.ToLower() == "update")
                {

                    if (objEvaluationFormBO.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@Id", DbType.Int32, objEvaluationFormBO.Id, ParameterDirection.Input);
                    }
                    // @BranchId is added inside each branch here rather than up front. All three
                    // branches add it with the caller's value.
                    objSpParameters.Add("@BranchId", DbType.Int32, objEvaluationFormBO.BranchId, ParameterDirection.Input);
                    // ParseExact with the invariant culture accepts only a two-digit day, a
                    // two-digit month and a four-digit year joined by dashes. A null,
                    // slash-separated or otherwise different string throws before anything reaches
                    // the database, and the catch turns that into code "0".
                    var startDate = DateTime.ParseExact(objEvaluationFormBO.EvaluationWindowStart, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    var endDate = DateTime.ParseExact(objEvaluationFormBO.EvaluationWindowEnd, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The parsed dates go out as text in year-month-day order, so the day moves
                    // from the front to the end. They are sent as DbType.String, not as dates, and
                    // start and end are not compared here.
                    objSpParameters.Add("@EvaluationWindowStart", DbType.String, startDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindowEnd", DbType.String, endDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindow", DbType.String, objEvaluationFormBO.EvaluationWindow, ParameterDirection.Input);
                    objSpParameters.Add("@WindowStatus", DbType.String, objEvaluationFormBO.WindowStatus, ParameterDirection.Input);
                    // IsActive and CreatedOn are DBNull in all three branches. CreatedBy is sent
                    // as DbType.String here, unlike the Int32 used by the other methods.
                    objSpParameters.Add("@IsActive", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objEvaluationFormBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                  

                }
                else if (objEvaluationFormBO.Action.ToLower() == "delete")
                {
                    // Delete keeps the id, branch and creator and sends every window field as
                    // DBNull.
                    objSpParameters.Add("@Id", DbType.Int32, objEvaluationFormBO.Id, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objEvaluationFormBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindow", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindowStart", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindowEnd", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@WindowStatus", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String, objEvaluationFormBO.CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else 
                {
                    // Any other action, for example "get" or an empty string, sends the branch
                    // alone with every other field DBNull, the creator included.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@BranchId", DbType.Int32, objEvaluationFormBO.BranchId, ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindow", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindowStart", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@EvaluationWindowEnd", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@WindowStatus", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.String,  DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                // The IP and both output parameters are added after the branch parameters, the
                // same for every action.
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                myExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[SaveUpdateEvaluationWindow]", dsEvaluationReport, tableNameList, objSpParameters);
                string RCODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String RMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<EvaluationWindowBO> objEvaluationWindowBOList = new List<EvaluationWindowBO>();
                if (dsEvaluationReport != null)
                {
                    if (dsEvaluationReport.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEvaluationReport.Tables[0].Rows)
                        {
                            // Window rows map the dates back through Convert.ToString in whatever
                            // form the column returns, not in the dd-MM-yyyy form that save and
                            // update expect on input. Id, BranchId and IsActive must be non-null
                            // in every row.
                            objEvaluationWindowBOList.Add(new EvaluationWindowBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                EvaluationWindow = Convert.ToString(dr["EvaluationWindow"]),
                                EvaluationWindowStart = Convert.ToString(dr["EvaluationWindowStart"]),
                                EvaluationWindowEnd = Convert.ToString(dr["EvaluationWindowEnd"]),
                                WindowStatus = Convert.ToString(dr["WindowStatus"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),


                            });
                        }
                        // On rows found, the list goes back with the procedure's code and message,
                        // and RecordCount is the row count.
                        objResponseRegistrationBO.responseObject = objEvaluationWindowBOList;
                        objResponseRegistrationBO.responseCode = RCODE;
                        objResponseRegistrationBO.RecordCount = dsEvaluationReport.Tables[0].Rows.Count;
                        objResponseRegistrationBO.responseMessage = RMESSAGE;
                    }
                    else
                    {
                        objResponseRegistrationBO.responseMessage = "Data Not Available";
                        objResponseRegistrationBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Date parse errors, a null Action and database errors all end here as code "0"
                // with the fixed text.
                objResponseRegistrationBO.responseCode = "0";
                objResponseRegistrationBO.RecordCount = 0;
                objResponseRegistrationBO.responseMessage = "Data Not Available";
            }
            return objResponseRegistrationBO;
        }

        /// <summary>
        /// Saves one staff evaluation through AddUpdateStaffEvaluation_New. The per-criterion
        /// grades and remarks go as rows of a table-valued parameter, and duration, decision,
        /// overall remarks, branch, school, creator and IP go as scalar parameters. It uses
        /// SqlConnection and SqlCommand directly, runs ExecuteNonQuery and reads no rows, only the
        /// procedure's code and message. Unlike the other methods, its catch block returns the
        /// exception message to the caller.
        /// </summary>
        public ResponseStaffEvaluationDetailsBO AddUpdateStaffEvaluation(StaffEvaluationDetailsBO objBO)
        {
            ResponseStaffEvaluationDetailsBO objResponseRegistrationBO = new ResponseStaffEvaluationDetailsBO();
            try
            {
                // The columns must match dbo.StaffEvaluationDetailType in order and type, because
                // a table-valued parameter maps DataTable columns to the table type by position,
                // not by name.
                DataTable formTable = new DataTable();
                formTable.Columns.Add("StaffId", typeof(int));
                formTable.Columns.Add("CriteriaId", typeof(int));
                formTable.Columns.Add("GradeId", typeof(int));
                formTable.Columns.Add("Remarks", typeof(string));

                // A null EvaluationdetailsRecordList throws here, before any connection opens, and
                // the caller gets code "0" with the exception message. An empty list still sends a
                // table with no rows.
                foreach (var item in objBO.EvaluationdetailsRecordList)
                {
                    // Rows.Add takes values positionally in the column order above, so StaffId,
                    // CriteriaId, GradeId and Remarks must stay in this sequence.
                    formTable.Rows.Add(item.StaffId, item.CriteriaId, item.GradeId, item.Remarks);
                }


                // The using blocks close the connection and dispose the command even when
                // ExecuteNonQuery throws.
                using (SqlConnection objSqlConnection = new SqlConnection(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"])))
                {
                    using (SqlCommand objSqlCommand = new SqlCommand("[dbo].[AddUpdateStaffEvaluation_New]", objSqlConnection))
                    {
                        objSqlCommand.CommandType = CommandType.StoredProcedure;
                        // AddWithValue infers a type from the DataTable. The next two lines set it
                        // to Structured and name the server table type explicitly for the
                        // table-valued parameter.
                        var tvpParam = objSqlCommand.Parameters.AddWithValue("@EvaluationStaffDetail", formTable);
                        tvpParam.SqlDbType = SqlDbType.Structured;
                        tvpParam.TypeName = "dbo.StaffEvaluationDetailType";

                        objSqlCommand.Parameters.Add("@EvaluationDurationId", SqlDbType.Int).Value = objBO.EvaluationDurationId;
                        objSqlCommand.Parameters.Add("@DecisionId", SqlDbType.Int).Value = objBO.DecisionId;
                        // A null, empty or whitespace-only overall remark is sent as an empty
                        // string rather than DBNull.
                        objSqlCommand.Parameters.Add("@Remarks", SqlDbType.NVarChar, 1000).Value =string.IsNullOrWhiteSpace(objBO.Remarks)? "" : objBO.Remarks;
                        objSqlCommand.Parameters.Add("@BranchId", SqlDbType.Int).Value = objBO.BranchId;
                        objSqlCommand.Parameters.Add("@SchoolId", SqlDbType.Int).Value = objBO.SchoolId;
                        objSqlCommand.Parameters.Add("@CreatedBy", SqlDbType.Int).Value = objBO.CreatedBy;
                        objSqlCommand.Parameters.Add("@IpAddress", SqlDbType.NVarChar, 50).Value = CommonMethods.GetIPAddress();

                        // @Rcode is declared as SqlDbType.Int here, unlike the Int16 used with
                        // SpParameters in the other methods. Its value is read only after the
                        // command runs.
                        SqlParameter Rcode = new SqlParameter("@Rcode", SqlDbType.Int) { Direction = ParameterDirection.Output };
                        objSqlCommand.Parameters.Add(Rcode);

                        // @Rmessage needs its explicit size of 200: a variable-length output
                        // parameter without a size makes ExecuteNonQuery fail before the procedure
                        // runs.
                        SqlParameter Rmessage = new SqlParameter("@Rmessage", SqlDbType.VarChar, 200) { Direction = ParameterDirection.Output };
                        objSqlCommand.Parameters.Add(Rmessage);

                        // The connection opens only once every parameter is in place, so failures
                        // while building the table or parameters never open it.
                        objSqlConnection.Open();
                        objSqlCommand.ExecuteNonQuery();

                        // Output values are available as soon as ExecuteNonQuery returns. A DBNull
                        // output converts to an empty string.
                        objResponseRegistrationBO.responseCode = Convert.ToString(Rcode.Value);
                        objResponseRegistrationBO.responseMessage = Convert.ToString(Rmessage.Value);
                        // RecordCount signals success only: code "1" gives 1, and any other code,
                        // an empty one included, gives 0.
                        objResponseRegistrationBO.RecordCount = (objResponseRegistrationBO.responseCode == "1") ? 1 : 0;
                       

                      
                    }

                }
            }
            catch (Exception ex)
            {
                objResponseRegistrationBO.responseCode = "0";
                // The exception message reaches the caller here, unlike the fixed "Data Not
                // Available" text of the other methods.
                objResponseRegistrationBO.responseMessage = ex.Message;
                objResponseRegistrationBO.RecordCount = 0;
            }
            return objResponseRegistrationBO;
        }

        /// <summary>
        /// Loads the saved per-criterion grades for one staff member and duration through
        /// BindStaffCriteriaDetails. There is no action parameter and no IP. Each row becomes a
        /// StaffDetailsBO with only StaffId, CriteriaId, GradeId, Remarks, DurationId and
        /// DecisionId set, and the other StaffDetailsBO fields keep their defaults.
        /// </summary>
        public ResponseStaffDetailsBO BindStaffEvaluationCriteriaAndGrade(StaffDetailsBO objEvaluationFormBO)
        {
            ResponseStaffDetailsBO objResponseRegistrationBO = new ResponseStaffDetailsBO();
            try
            {
                Hashtable htblParameters = new Hashtable();
                CommandExecutor myExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsEvaluationReport = new DataSet();
                string[] tableNameList = { "Staff Criteria details" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Only the staff id and duration id filter the rows. Branch and school are not
                // sent.
                objSpParameters.Add("@StaffId", DbType.Int32, objEvaluationFormBO.StaffId, ParameterDirection.Input);
                objSpParameters.Add("@DurationId", DbType.Int32, objEvaluationFormBO.DurationId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                myExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[BindStaffCriteriaDetails]", dsEvaluationReport, tableNameList, objSpParameters);
                string RCODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String RMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<StaffDetailsBO> objStaffDetailsBOList = new List<StaffDetailsBO>();
                if (dsEvaluationReport != null)
                {
                    if (dsEvaluationReport.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEvaluationReport.Tables[0].Rows)
                        {
                            // The column EvaluationDurationid feeds DurationId. All five integer
                            // columns must be non-null in every row, or the whole call fails into
                            // the catch block, while a null Remarks becomes an empty string.
                            objStaffDetailsBOList.Add(new StaffDetailsBO
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                CriteriaId = Convert.ToInt32(dr["CriteriaId"]),
                                GradeId = Convert.ToInt32(dr["GradeId"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                DurationId = Convert.ToInt32(dr["EvaluationDurationid"]),
                                DecisionId = Convert.ToInt32(dr["DecisionId"]),
                              

                            });
                        }
                        // On rows found, the list goes back with the procedure's code and message,
                        // and RecordCount is the number of criterion rows.
                        objResponseRegistrationBO.responseObject = objStaffDetailsBOList;
                        objResponseRegistrationBO.responseCode = RCODE;
                        objResponseRegistrationBO.RecordCount = dsEvaluationReport.Tables[0].Rows.Count;
                        objResponseRegistrationBO.responseMessage = RMESSAGE;
                    }
                    else
                    {
                        // With no rows, only the message and a zero count are set. responseCode
                        // keeps its default.
                        objResponseRegistrationBO.responseMessage = "Data Not Available";
                        objResponseRegistrationBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception gives code "0" and the fixed text, with the exception discarded.
                objResponseRegistrationBO.responseCode = "0";
                objResponseRegistrationBO.RecordCount = 0;
                objResponseRegistrationBO.responseMessage = "Data Not Available";
            }
            return objResponseRegistrationBO;
        }

        /// <summary>
        /// Follows the same action-driven flow as the criteria method, against
        /// AddUpdateGetEvaluationDecisionGrace, with a decision name and mark value per record.
        /// Save sends Id as DBNull and update sends the caller's Id. Remove sends only Id, and any
        /// other action sends every decision field as DBNull, so only Action, BranchId, SchoolId
        /// and the IP carry values.
        /// </summary>
        public ResponseEvaluationDecisionBO AddUpdateGetEvaluationDecision(EvaluationDecisionBO objEvaluationFormBO)
        {
            ResponseEvaluationDecisionBO objResponseRegistrationBO = new ResponseEvaluationDecisionBO();
            try
            {
                Hashtable htblParameters = new Hashtable();
                CommandExecutor myExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsEvaluationReport = new DataSet();
                string[] tableNameList = { "Evaluation Criteria" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objEvaluationFormBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objEvaluationFormBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", DbType.Int32, objEvaluationFormBO.SchoolId, ParameterDirection.Input);
                if (objEvaluationFormBO.Action.ToLower() == "save" || objEvaluationFormBO.Action.ToLower() == "update")
                {
                    if (objEvaluationFormBO.Action.ToLower() == "save")
                    {
                        objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpParameters.Add("@Id", DbType.Int32, objEvaluationFormBO.Id, ParameterDirection.Input);
                    }
                    
                    objSpParameters.Add("@DecisionName", DbType.String, objEvaluationFormBO.DecisionName, ParameterDirection.Input);

                    // DecisionMarks is sent as Int32 as given. On the way back it is read with
                    // Convert.ToInt32 and, unlike grade marks, has no DBNull guard.
                    objSpParameters.Add("@DecisionMarks", DbType.Int32, objEvaluationFormBO.DecisionMarks, ParameterDirection.Input);

                    objSpParameters.Add("@CreatedBy", DbType.Int32, objEvaluationFormBO.CreatedBy, ParameterDirection.Input);

                }
                else if (objEvaluationFormBO.Action.ToLower() == "remove")
                {
                    // Remove identifies the decision by Id alone. Name, marks and creator go as
                    // DBNull.
                    objSpParameters.Add("@Id", DbType.Int32, objEvaluationFormBO.Id, ParameterDirection.Input);

                    objSpParameters.Add("@DecisionName", DbType.String,  DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@DecisionMarks", DbType.Int32,  DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@DecisionName", DbType.String, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@DecisionMarks", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                myExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[dbo].[AddUpdateGetEvaluationDecisionGrace]", dsEvaluationReport, tableNameList, objSpParameters);
                // Both outputs are read after the procedure runs. A null or DBNull output becomes
                // an empty string.
                string RCODE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                String RMESSAGE = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<EvaluationDecisionBO> objEvaluationDecisionBOList = new List<EvaluationDecisionBO>();
                if (dsEvaluationReport != null)
                {
                    if (dsEvaluationReport.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsEvaluationReport.Tables[0].Rows)
                        {
                            // Id, BranchId, SchoolId, DecisionName, DecisionMarks, IsActive and
                            // CreatedBy are mapped directly. A null in any of the integer columns
                            // aborts the whole list into the catch block.
                            objEvaluationDecisionBOList.Add(new EvaluationDecisionBO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                DecisionName = Convert.ToString(dr["DecisionName"]),
                                DecisionMarks = Convert.ToInt32(dr["DecisionMarks"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                        // On rows found, the list goes back with the procedure's code and message,
                        // and RecordCount equals the row count.
                        objResponseRegistrationBO.responseObject = objEvaluationDecisionBOList;
                        objResponseRegistrationBO.responseCode = RCODE;
                        objResponseRegistrationBO.RecordCount = dsEvaluationReport.Tables[0].Rows.Count;
                        objResponseRegistrationBO.responseMessage = RMESSAGE;
                    }
                    else
                    {
                        // With no rows, the response holds only this text and a zero count. The
                        // procedure's code and message are dropped, even after a successful save
                        // or remove.
                        objResponseRegistrationBO.responseMessage = "Data Not Available";
                        objResponseRegistrationBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, a null Action included, gives code "0" and the fixed text. The
                // exception itself is not passed on.
                objResponseRegistrationBO.responseCode = "0";
                objResponseRegistrationBO.RecordCount = 0;
                objResponseRegistrationBO.responseMessage = "Data Not Available";
            }
            return objResponseRegistrationBO;
        }
    }
}
