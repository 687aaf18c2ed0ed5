/*
 * Sends appraisal form data to four SQL Server stored procedures and reads their result rows back
 * as AppraisalFormBO lists wrapped in a ResponseAppraisalFormBO. Callers can share one lazily
 * created instance through _getInstance. Each method takes the same path: read the connection
 * string from the application's "Setting" table, fill an SpParameters set with inputs plus the
 * @Rcode and @Rmessage outputs, run the procedure into a DataSet, read the outputs back, then map
 * the rows of the first table. Any exception on that path becomes a response with code "0" and the
 * exception text instead of being thrown. The only state the methods share is the instance's list
 * property, and they need no call order.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Declares no constructor, so the compiler's public default one lets code build separate
    /// instances besides the one _getInstance returns; each instance has its own list property.
    /// </summary>
    public class AppraisalForm
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until that getter is first read, then
        /// holds the object every later read returns.
        /// </summary>
        private static AppraisalForm appraisalForm;

        /// <summary>
        /// The first read creates the instance and stores it in the static field. Every later read
        /// returns that same object, so all callers that go through here see one
        /// objAppraisalFormBOList.
        /// </summary>
        public static AppraisalForm _getInstance
        {
            get
            {
                if (appraisalForm == null)
                {
                    appraisalForm = new AppraisalForm();
                }
                return appraisalForm;
            }
        }

        /// <summary>
        /// Stays null until one of the four methods gets past its procedure call, since each
        /// assigns it only after the outputs are read. A failure before that point leaves the
        /// previous call's list in place.
        /// </summary>
        public List<AppraisalFormBO> objAppraisalFormBOList { get; set; }


        /// <summary>
        /// Sends BranchId and Action to dbo.AppraisalForm, along with either the caller's form
        /// fields or nulls depending on Action, and returns the rows the procedure sends back.
        /// Action is compared after ToLower, so "Save", "SAVE" and "save" all take the write
        /// branch.
        /// </summary>
        public ResponseAppraisalFormBO AddUpdateGetAppraisalForm(AppraisalFormBO objAppraisalFormBO)
        {

            ResponseAppraisalFormBO objResponse = new ResponseAppraisalFormBO();
            try
            {
                Hashtable htblOPFee = new Hashtable();
                // Reads the connection string from the Hashtable kept under "Setting" in
                // application state. Outside a request HttpContext.Current is null, and if
                // "Setting" is absent, indexing the null result throws; either error ends in the
                // catch below.
                CommandExecutor commandExecutor = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dataSet = new DataSet();
                // Name handed to ExecuteDataSet for the result table; the mapping below reads the
                // table by index 0, not by this name.
                string[] strTblName = { "Appraisal Form" };
                // Both branches below bind the same 21 names after BranchId and Action, only in a
                // different order, so the procedure gets the full parameter list whichever branch
                // runs.
                SpParameters oSPattendance = new SpParameters(RdbmsType.SqlServer);
                oSPattendance.Add("@BranchId", DbType.Int32, objAppraisalFormBO.BranchId, ParameterDirection.Input);
                oSPattendance.Add("@Action", DbType.String, objAppraisalFormBO.Action, ParameterDirection.Input);
                // A null Action throws NullReferenceException here, and the catch turns it into
                // code "0". Any value other than save or update, including an empty string, takes
                // the else branch.
                if (objAppraisalFormBO.Action.ToLower() == "save" || objAppraisalFormBO.Action.ToLower() == "update")
                {
                    if (objAppraisalFormBO.Action.ToLower() == "save")
                    {
                        oSPattendance.Add("@StaffId", DbType.Int32, objAppraisalFormBO.StaffId, ParameterDirection.Input);
                    }
                    else
                    {
                        oSPattendance.Add("@StaffId", DbType.Int32, objAppraisalFormBO.StaffId, ParameterDirection.Input);
                    }
                    // Every form field except CreatedBy is bound as a string, so the procedure
                    // receives text exactly as the caller set it.
                    oSPattendance.Add("@Session", DbType.String, objAppraisalFormBO.Session, ParameterDirection.Input);
                    oSPattendance.Add("@ClassSubTaught", DbType.String, objAppraisalFormBO.ClassSubTaught, ParameterDirection.Input);
                    oSPattendance.Add("@Punctuality", DbType.String, objAppraisalFormBO.Punctuality, ParameterDirection.Input);
                    oSPattendance.Add("@Planning", DbType.String, objAppraisalFormBO.Planning, ParameterDirection.Input);
                    oSPattendance.Add("@Effectiveness", DbType.String, objAppraisalFormBO.Effectiveness, ParameterDirection.Input);
                    oSPattendance.Add("@Interest", DbType.String, objAppraisalFormBO.Interest, ParameterDirection.Input);
                    oSPattendance.Add("@HomeWork", DbType.String, objAppraisalFormBO.HomeWork, ParameterDirection.Input);
                    oSPattendance.Add("@ClassControl", DbType.String, objAppraisalFormBO.ClassControl, ParameterDirection.Input);
                    oSPattendance.Add("@RelationWithStudent", DbType.String, objAppraisalFormBO.RelationWithStudent, ParameterDirection.Input);
                    oSPattendance.Add("@RelationWithStaff", DbType.String, objAppraisalFormBO.RelationWithStaff, ParameterDirection.Input);
                    oSPattendance.Add("@RelationWithHead", DbType.String, objAppraisalFormBO.RelationWithHead, ParameterDirection.Input);
                    oSPattendance.Add("@Learning", DbType.String, objAppraisalFormBO.Learning, ParameterDirection.Input);
                    oSPattendance.Add("@AnyAdditionalDuty", DbType.String, objAppraisalFormBO.AnyAdditionalDuty, ParameterDirection.Input);
                    oSPattendance.Add("@IfYes", DbType.String, objAppraisalFormBO.IfYes, ParameterDirection.Input);
                    oSPattendance.Add("@Webinar", DbType.String, objAppraisalFormBO.Webinar, ParameterDirection.Input);
                    oSPattendance.Add("@Frequently", DbType.String, objAppraisalFormBO.Frequently, ParameterDirection.Input);
                    oSPattendance.Add("@AnyOtherInfo", DbType.String, objAppraisalFormBO.AnyOtherInfo, ParameterDirection.Input);
                    oSPattendance.Add("@FromMonth", DbType.String, objAppraisalFormBO.FromMonth, ParameterDirection.Input);
                    oSPattendance.Add("@IpAddress", DbType.String, objAppraisalFormBO.IpAddress, ParameterDirection.Input);
                    oSPattendance.Add("@CreatedBy", DbType.Int32, objAppraisalFormBO.CreatedBy, ParameterDirection.Input);
                }
                else
                {
                    // In this branch only StaffId and FromMonth, plus BranchId and Action above,
                    // carry caller values. The other form fields go as DBNull so that the name
                    // list still matches the write branch.
                    oSPattendance.Add("@StaffId", DbType.Int32, objAppraisalFormBO.StaffId, ParameterDirection.Input);
                    oSPattendance.Add("@Session", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@ClassSubTaught", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@Punctuality", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@Planning", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@Effectiveness", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@Interest", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@HomeWork", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@ClassControl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@RelationWithStudent", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@RelationWithStaff", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@RelationWithHead", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@Learning", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@AnyAdditionalDuty", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@IfYes", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@Webinar", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@Frequently", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@AnyOtherInfo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    oSPattendance.Add("@FromMonth", DbType.String, objAppraisalFormBO.FromMonth, ParameterDirection.Input);
                }
                // Output parameters. Their values are read back through GetOutputParamValue once
                // ExecuteDataSet returns.
                oSPattendance.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSPattendance.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the procedure and fills dataSet with what it returns; only the first table
                // is used afterwards.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.AppraisalForm", dataSet, strTblName, oSPattendance);
                // Convert.ToString yields an empty string for a null or DBNull output, so both
                // strings are non-null from here on.
                string strResposeCode = Convert.ToString(oSPattendance.GetOutputParamValue("@Rcode"));
                string strResposeMesage = Convert.ToString(oSPattendance.GetOutputParamValue("@Rmessage"));
                // Each call builds its own list and then exposes it on the shared instance. Each
                // response holds a reference to the list built during that call.
                List<AppraisalFormBO> objAppraisalFormBOList = new List<AppraisalFormBO>();
                this.objAppraisalFormBOList = objAppraisalFormBOList;
                if (dataSet != null)
                {
                    // If the DataSet holds no table here, Tables[0] throws
                    // IndexOutOfRangeException, and the catch reports it as code "0".
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        // Each row becomes one AppraisalFormBO. Convert.ToString turns a DBNull
                        // column into an empty string, but Convert.ToInt32 throws on DBNull, so a
                        // null StaffId or BranchId in any row sends the whole call to the catch. A
                        // column missing from the result throws as well. Session, which is sent
                        // above, is not among the columns read back.
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            objAppraisalFormBOList.Add(new AppraisalFormBO
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassSubTaught = Convert.ToString(dr["ClassSubTaught"]),
                                Punctuality = Convert.ToString(dr["Punctuality"]),
                                Planning = Convert.ToString(dr["Planning"]),
                                Effectiveness = Convert.ToString(dr["Effectiveness"]),
                                Interest = Convert.ToString(dr["Interest"]),
                                HomeWork = Convert.ToString(dr["HomeWork"]),
                                ClassControl = Convert.ToString(dr["ClassControl"]),
                                RelationWithStudent = Convert.ToString(dr["RelationWithStudent"]),
                                RelationWithStaff = Convert.ToString(dr["RelationWithStaff"]),
                                RelationWithHead = Convert.ToString(dr["RelationWithHead"]),
                                Learning = Convert.ToString(dr["Learning"]),
                                AnyAdditionalDuty = Convert.ToString(dr["AnyAdditionalDuty"]),
                                IfYes = Convert.ToString(dr["IfYes"]),
                                Webinar = Convert.ToString(dr["Webinar"]),
                                Frequently = Convert.ToString(dr["Frequently"]),
                                AnyOtherInfo = Convert.ToString(dr["AnyOtherInfo"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                FromMonth = Convert.ToString(dr["FromMonth"])
                            });
                        }
                        // Example: a procedure returning three rows gives a responseObject of
                        // three items and RecordCount 3, with the procedure's @Rcode and @Rmessage
                        // copied alongside.
                        objResponse.responseObject = objAppraisalFormBOList;
                        objResponse.responseCode = strResposeCode;
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseMessage = strResposeMesage;
                    }
                    else
                    {
                        // With no rows, responseObject and responseCode keep whatever a new
                        // ResponseAppraisalFormBO holds; only the message and a zero count are
                        // set, so callers should check RecordCount to see that nothing came back.
                        objResponse.responseMessage = strResposeMesage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Every failure lands here, from the connection-string lookup through the row
                // mapping. responseObject is not set, but if mapping had started, the list
                // property already points to the partly filled list.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Fetches forms for one branch and month for several staff at once through
        /// dbo.GetAppraisalForm, passing the staff ids as a single table-valued parameter. It sends
        /// no Action and no form fields.
        /// </summary>
        public ResponseAppraisalFormBO GetAppraisalForm(AppraisalFormBO objAppraisalFormBO)
        {

            ResponseAppraisalFormBO objResponse = new ResponseAppraisalFormBO();
            try
            {
                DataSet dataSet = new DataSet();
               
                // One-column table for the structured @StaffId parameter. Columns.Add with only a
                // name creates a string column, so each id is held as text. SQL Server requires
                // the table's layout to match the table type the procedure declares for @StaffId.
                DataTable dataTable = new DataTable();
                dataTable.Columns.Add("StaffId");
                // A null StaffIdListForAppraisal throws here before any database work, and the
                // catch reports it; an empty list sends an empty table. Example: ids 5, 9 and 12
                // give three rows in list order, and a repeated id becomes a separate row.
                foreach (StaffIdList list in objAppraisalFormBO.StaffIdListForAppraisal)
                {
                    dataTable.Rows.Add(list.StaffId);
                }
                
                Hashtable htblOPFee = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
               
                string[] strTblName = { "Appraisal Form" };
                SpParameters oSPattendance = new SpParameters(RdbmsType.SqlServer);
                oSPattendance.Add("@BranchId", DbType.Int32, objAppraisalFormBO.BranchId, ParameterDirection.Input);
                oSPattendance.Add("@FromMonth", DbType.String, objAppraisalFormBO.FromMonth, ParameterDirection.Input);
                // AddSQL takes a SqlDbType where Add takes a DbType; SqlDbType.Structured is what
                // lets the DataTable go to the procedure as a table-valued parameter.
                oSPattendance.AddSQL("@StaffId", SqlDbType.Structured, dataTable, ParameterDirection.Input);
                oSPattendance.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSPattendance.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetAppraisalForm", dataSet, strTblName, oSPattendance);
                string strResposeCode = Convert.ToString(oSPattendance.GetOutputParamValue("@Rcode"));
                string strResposeMesage = Convert.ToString(oSPattendance.GetOutputParamValue("@Rmessage"));
                // Rows are mapped with the same columns and conversion rules as in
                // AddUpdateGetAppraisalForm, so a DBNull StaffId or BranchId fails the call the
                // same way.
                List<AppraisalFormBO> objAppraisalFormBOList = new List<AppraisalFormBO>();
                this.objAppraisalFormBOList = objAppraisalFormBOList;
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            objAppraisalFormBOList.Add(new AppraisalFormBO
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ClassSubTaught = Convert.ToString(dr["ClassSubTaught"]),
                                Punctuality = Convert.ToString(dr["Punctuality"]),
                                Planning = Convert.ToString(dr["Planning"]),
                                Effectiveness = Convert.ToString(dr["Effectiveness"]),
                                Interest = Convert.ToString(dr["Interest"]),
                                HomeWork = Convert.ToString(dr["HomeWork"]),
                                ClassControl = Convert.ToString(dr["ClassControl"]),
                                RelationWithStudent = Convert.ToString(dr["RelationWithStudent"]),
                                RelationWithStaff = Convert.ToString(dr["RelationWithStaff"]),
                                RelationWithHead = Convert.ToString(dr["RelationWithHead"]),
                                Learning = Convert.ToString(dr["Learning"]),
                                AnyAdditionalDuty = Convert.ToString(dr["AnyAdditionalDuty"]),
                                IfYes = Convert.ToString(dr["IfYes"]),
                                Webinar = Convert.ToString(dr["Webinar"]),
                                Frequently = Convert.ToString(dr["Frequently"]),
                                AnyOtherInfo = Convert.ToString(dr["AnyOtherInfo"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                EmergencyMobileNo = Convert.ToString(dr["EmergencyMobileNo"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                FromMonth = Convert.ToString(dr["FromMonth"])
                            });
                        }
                        // Same response fields as the first method: list, procedure code and
                        // message, and the row count.
                        objResponse.responseObject = objAppraisalFormBOList;
                        objResponse.responseCode = strResposeCode;
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseMessage = strResposeMesage;
                    }
                    else
                    {
                        // No rows: responseCode and responseObject are left at the response
                        // object's initial values.
                        objResponse.responseMessage = strResposeMesage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception, including a null id list from the loop above, gives code "0",
                // count 0 and the exception message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Sends Action and every field of the 2023 form to examptc.AppraisalForm2023 and maps the
        /// rows it returns. Action is passed as given, with no branching on it in this method.
        /// </summary>
        public ResponseAppraisalFormBO GetAppraisalForm2023(AppraisalFormBO objAppraisalFormBO)
        {

            ResponseAppraisalFormBO objResponse = new ResponseAppraisalFormBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable htblOPFee = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTblName = { "Appraisal Form" };
                SpParameters oSPattendance = new SpParameters(RdbmsType.SqlServer);
                oSPattendance.Add("@Action", DbType.String, objAppraisalFormBO.Action, ParameterDirection.Input);
                oSPattendance.Add("@BranchId", DbType.Int32, objAppraisalFormBO.BranchId, ParameterDirection.Input);
                oSPattendance.Add("@FromMonth", DbType.String, objAppraisalFormBO.FromMonth, ParameterDirection.Input);
                oSPattendance.Add("@StaffId", DbType.Int32, objAppraisalFormBO.StaffId, ParameterDirection.Input);
                // Ratings are bound as Int32. Several parameter names differ from the property
                // names: CommunicationSkills goes to @CommunicationSkill, Preparationand to
                // @Prepration, Implementation to @ImplementationofLesson, WithStudents to
                // @intrectionStudents and WithStaffmember to @interactionStaffMember. The mapping
                // below reads columns under the parameter spellings, so renaming one means
                // changing both places.
                oSPattendance.Add("@Punctuality", DbType.Int32, objAppraisalFormBO.Punctuality, ParameterDirection.Input);
                oSPattendance.Add("@Confidence", DbType.Int32, objAppraisalFormBO.Confidence, ParameterDirection.Input);
                oSPattendance.Add("@BodyLanguage", DbType.Int32, objAppraisalFormBO.BodyLanguage, ParameterDirection.Input);
                oSPattendance.Add("@AcademicResponsibility", DbType.Int32, objAppraisalFormBO.AcademicResponsibility, ParameterDirection.Input);
                oSPattendance.Add("@ExecutionofDuty", DbType.Int32, objAppraisalFormBO.ExecutionofDuty, ParameterDirection.Input);
                oSPattendance.Add("@CommunicationSkill", DbType.Int32, objAppraisalFormBO.CommunicationSkills, ParameterDirection.Input);
                oSPattendance.Add("@Prepration", DbType.Int32, objAppraisalFormBO.Preparationand, ParameterDirection.Input);
                oSPattendance.Add("@ImplementationofLesson", DbType.Int32, objAppraisalFormBO.Implementation, ParameterDirection.Input);
                oSPattendance.Add("@ClassRoomManagement", DbType.Int32, objAppraisalFormBO.ClassroomManagement, ParameterDirection.Input);
                oSPattendance.Add("@StudentFeedback", DbType.Int32, objAppraisalFormBO.StudentFeedback, ParameterDirection.Input);
                oSPattendance.Add("@intrectionStudents", DbType.Int32, objAppraisalFormBO.WithStudents, ParameterDirection.Input);
                oSPattendance.Add("@interactionStaffMember", DbType.Int32, objAppraisalFormBO.WithStaffmember, ParameterDirection.Input);
                oSPattendance.Add("@InvolvementinSchool", DbType.Int32, objAppraisalFormBO.Involvementinschool, ParameterDirection.Input);
                oSPattendance.Add("@EvaluationWork", DbType.Int32, objAppraisalFormBO.Evaluationwork, ParameterDirection.Input);
                oSPattendance.Add("@AssigmentPrepration", DbType.Int32, objAppraisalFormBO.AssigmentPreparation, ParameterDirection.Input);
                oSPattendance.Add("@LibraryVist", DbType.Int32, objAppraisalFormBO.LibraryVist, ParameterDirection.Input);
                oSPattendance.Add("@CreatedBy", DbType.Int32, objAppraisalFormBO.CreatedBy, ParameterDirection.Input);

                // The free-text parts of the form follow the ratings and are bound as strings.
                oSPattendance.Add("@AdditionalDuty", DbType.String, objAppraisalFormBO.AdditionalDuty, ParameterDirection.Input);
                oSPattendance.Add("@SeminarAttended", DbType.String, objAppraisalFormBO.SeminarAttended, ParameterDirection.Input);
                oSPattendance.Add("@ContributioninProject", DbType.String, objAppraisalFormBO.ContributioninProject, ParameterDirection.Input);
                oSPattendance.Add("@OtherInfo", DbType.String, objAppraisalFormBO.OtherInfo, ParameterDirection.Input);
                oSPattendance.Add("@ClassSubjectTaught", DbType.String, objAppraisalFormBO.ClassSubjectTaught, ParameterDirection.Input);
                
                oSPattendance.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSPattendance.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs in the examptc schema, where the first two methods use dbo.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AppraisalForm2023", dataSet, strTblName, oSPattendance);
                string strResposeCode = Convert.ToString(oSPattendance.GetOutputParamValue("@Rcode"));
                string strResposeMesage = Convert.ToString(oSPattendance.GetOutputParamValue("@Rmessage"));
                List<AppraisalFormBO> objAppraisalFormBOList = new List<AppraisalFormBO>();
                this.objAppraisalFormBOList = objAppraisalFormBOList;
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Rating columns go through Convert.ToInt32, so a DBNull in any of
                            // them fails the whole call with code "0". Punctuality and the text
                            // columns are read as strings and come back as empty strings when
                            // null. Unlike the first two methods, no staff name or designation is
                            // read.
                            objAppraisalFormBOList.Add(new AppraisalFormBO
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Punctuality = Convert.ToString(dr["Punctuality"]),
                                Confidence = Convert.ToInt32(dr["Confidence"]),
                                BodyLanguage = Convert.ToInt32(dr["BodyLanguage"]),
                                AcademicResponsibility = Convert.ToInt32(dr["AcademicResponsibility"]),
                                ExecutionofDuty = Convert.ToInt32(dr["ExecutionofDuty"]),
                                CommunicationSkills = Convert.ToInt32(dr["CommunicationSkill"]),
                                Preparationand = Convert.ToInt32(dr["Prepration"]),
                                Implementation = Convert.ToInt32(dr["ImplementationofLesson"]),
                                ClassroomManagement = Convert.ToInt32(dr["ClassRoomManagement"]),
                                StudentFeedback = Convert.ToInt32(dr["StudentFeedback"]),
                                WithStudents = Convert.ToInt32(dr["intrectionStudents"]),
                                WithStaffmember = Convert.ToInt32(dr["interactionStaffMember"]),
                                Involvementinschool = Convert.ToInt32(dr["InvolvementinSchool"]),
                                Evaluationwork = Convert.ToInt32(dr["EvaluationWork"]),
                                AssigmentPreparation = Convert.ToInt32(dr["AssigmentPrepration"]),
                                LibraryVist = Convert.ToInt32(dr["LibraryVist"]),
                                AdditionalDuty = Convert.ToString(dr["AdditionalDuty"]),
                                SeminarAttended = Convert.ToString(dr["SeminarAttended"]),
                                ContributioninProject = Convert.ToString(dr["ContributioninProject"]),
                                OtherInfo = Convert.ToString(dr["OtherInfo"]),
                                ClassSubjectTaught = Convert.ToString(dr["ClassSubjectTaught"]),
                                FromMonth = Convert.ToString(dr["FromMonth"])
                            });
                        }
                        // Example: one returned row gives a single-item responseObject with
                        // RecordCount 1.
                        objResponse.responseObject = objAppraisalFormBOList;
                        objResponse.responseCode = strResposeCode;
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseMessage = strResposeMesage;
                    }
                    else
                    {
                        // No rows: only the message and a zero count are set; the code keeps its
                        // initial value.
                        objResponse.responseMessage = strResposeMesage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Failures, such as a DBNull rating or a missing column, end here with code "0".
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Sends Action, the ids, CreatedBy and every field of the 2024 form, the form fields all
        /// as strings, to examptc.AppraisalForm2024Model. It maps back the returned rows, which
        /// also carry staff, class and subject names.
        /// </summary>
        public ResponseAppraisalFormBO GetAppraisalForm2024(AppraisalFormBO objAppraisalFormBO)
        {

            ResponseAppraisalFormBO objResponse = new ResponseAppraisalFormBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable htblOPFee = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] strTblName = { "Appraisal Form" };
                SpParameters oSPattendance = new SpParameters(RdbmsType.SqlServer);
                // Nothing here is replaced with DBNull according to Action, unlike in
                // AddUpdateGetAppraisalForm; each field goes out as the caller's object holds it.
                oSPattendance.Add("@Action", DbType.String, objAppraisalFormBO.Action, ParameterDirection.Input);
                oSPattendance.Add("@BranchId", DbType.Int32, objAppraisalFormBO.BranchId, ParameterDirection.Input);
                oSPattendance.Add("@StaffId", DbType.Int32, objAppraisalFormBO.StaffId, ParameterDirection.Input);
                oSPattendance.Add("@CreatedBy", DbType.Int32, objAppraisalFormBO.CreatedBy, ParameterDirection.Input);
                oSPattendance.Add("@Punctuality", DbType.String, objAppraisalFormBO.Punctuality, ParameterDirection.Input);
                oSPattendance.Add("@PlanningAndPreparation", DbType.String, objAppraisalFormBO.PlanningAndPreparation, ParameterDirection.Input);
                oSPattendance.Add("@Effectiveness", DbType.String, objAppraisalFormBO.Effectiveness, ParameterDirection.Input);
                oSPattendance.Add("@WorkInterest", DbType.String, objAppraisalFormBO.WorkInterest, ParameterDirection.Input);
                oSPattendance.Add("@HomeworkChecking", DbType.String, objAppraisalFormBO.HomeworkChecking, ParameterDirection.Input);
                oSPattendance.Add("@AnySpecialTask", DbType.String, objAppraisalFormBO.AnySpecialTask, ParameterDirection.Input);
                oSPattendance.Add("@SpecialAchievements", DbType.String, objAppraisalFormBO.SpecialAchievements, ParameterDirection.Input);
                oSPattendance.Add("@CoCurricularActivities", DbType.String, objAppraisalFormBO.CoCurricularActivities, ParameterDirection.Input);
                oSPattendance.Add("@AdviceFromPrincipal", DbType.String, objAppraisalFormBO.AdviceFromPrincipal, ParameterDirection.Input);
                oSPattendance.Add("@CheckedByPrincipal", DbType.String, objAppraisalFormBO.CheckedByPrincipal, ParameterDirection.Input);
                oSPattendance.Add("@ParentsComplaint", DbType.String, objAppraisalFormBO.ParentsComplaint, ParameterDirection.Input);
                oSPattendance.Add("@WorkshopsAndWebinars", DbType.String, objAppraisalFormBO.WorkshopsAndWebinars, ParameterDirection.Input);
                oSPattendance.Add("@ClassDiscipline", DbType.String, objAppraisalFormBO.ClassDiscipline, ParameterDirection.Input);
                oSPattendance.Add("@RelationWithStudents", DbType.String, objAppraisalFormBO.RelationWithStudents, ParameterDirection.Input);
                oSPattendance.Add("@RelationWithColleagues", DbType.String, objAppraisalFormBO.RelationWithColleagues, ParameterDirection.Input);
                oSPattendance.Add("@LearningHabit", DbType.String, objAppraisalFormBO.LearningHabit, ParameterDirection.Input);
                oSPattendance.Add("@SpecifiedDutyAssigned", DbType.String, objAppraisalFormBO.SpecifiedDutyAssigned, ParameterDirection.Input);
                oSPattendance.Add("@Results", DbType.String, objAppraisalFormBO.Results, ParameterDirection.Input);
                oSPattendance.Add("@FromMonth", DbType.String, objAppraisalFormBO.FromMonth, ParameterDirection.Input);
                
                oSPattendance.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSPattendance.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name carries a Model suffix that the 2023 call does not; keep it
                // exact when editing.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "examptc.AppraisalForm2024Model", dataSet, strTblName, oSPattendance);
                string strResposeCode = Convert.ToString(oSPattendance.GetOutputParamValue("@Rcode"));
                string strResposeMesage = Convert.ToString(oSPattendance.GetOutputParamValue("@Rmessage"));
                List<AppraisalFormBO> objAppraisalFormBOList = new List<AppraisalFormBO>();
                this.objAppraisalFormBOList = objAppraisalFormBOList;
                if (dataSet != null)
                {
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Only StaffId and BranchId use Convert.ToInt32 and fail on DBNull.
                            // Every other column, ratings included, is read with Convert.ToString,
                            // so nulls come back as empty strings. ClassMasterName and SubjectName
                            // are read only by this method, so the procedure's result must include
                            // them.
                            objAppraisalFormBOList.Add(new AppraisalFormBO
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                Punctuality = Convert.ToString(dr["Punctuality"]),
                                PlanningAndPreparation = Convert.ToString(dr["PlanningAndPreparation"]),
                                Effectiveness = Convert.ToString(dr["Effectiveness"]),
                                WorkInterest = Convert.ToString(dr["WorkInterest"]),
                                HomeworkChecking = Convert.ToString(dr["HomeworkChecking"]),
                                AnySpecialTask = Convert.ToString(dr["AnySpecialTask"]),
                                SpecialAchievements = Convert.ToString(dr["SpecialAchievements"]),
                                CoCurricularActivities = Convert.ToString(dr["CoCurricularActivities"]),
                                AdviceFromPrincipal = Convert.ToString(dr["AdviceFromPrincipal"]),
                                CheckedByPrincipal = Convert.ToString(dr["CheckedByPrincipal"]),
                                ParentsComplaint = Convert.ToString(dr["ParentsComplaint"]),
                                WorkshopsAndWebinars = Convert.ToString(dr["WorkshopsAndWebinars"]),
                                ClassDiscipline = Convert.ToString(dr["ClassDiscipline"]),
                                RelationWithStudents = Convert.ToString(dr["RelationWithStudents"]),
                                RelationWithColleagues = Convert.ToString(dr["RelationWithColleagues"]),
                                LearningHabit = Convert.ToString(dr["LearningHabit"]),
                                SpecifiedDutyAssigned = Convert.ToString(dr["SpecifiedDutyAssigned"]),
                                Results = Convert.ToString(dr["Results"]),
                                FromMonth = Convert.ToString(dr["FromMonth"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"])
                            });
                        }
                        // Rows found: the response gets the list, the procedure's code and
                        // message, and the count.
                        objResponse.responseObject = objAppraisalFormBOList;
                        objResponse.responseCode = strResposeCode;
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseMessage = strResposeMesage;
                    }
                    else
                    {
                        // Empty result: the message and a zero count are set, nothing else.
                        objResponse.responseMessage = strResposeMesage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, the exception text reaches the caller in
                // responseMessage and the list property may hold a partial list.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

    }
}
