/*
 * Sends report-card marks requests to SQL Server stored procedures and turns the first result
 * table of each into response objects. UploadCoScholasticMarks calls one procedure that both saves
 * and reads co-scholastic marks. UploadStudentMarks reads a class-section student list with term
 * marks, and it also uploads test marks. Each method reads the connection string from the web
 * application's "Setting" hashtable, adds the inputs (and, for writes, a table-valued parameter)
 * to SpParameters, runs the procedure, then reads the @Rcode and @Rmessage outputs. Both classes
 * hand out one lazily created shared instance, and each call replaces the list kept on that
 * instance; any exception is returned as code "0" with the exception text.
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
    /// <summary>
    /// _getInstance returns one shared object to every caller, so objStudentCoScholasticMarksList
    /// is shared by those callers as well.
    /// </summary>
    public class UploadCoScholasticMarks
    {
        /// <summary>
        /// Backing field for _getInstance: it is null until the first access creates the instance,
        /// and because it is static it is then kept for the rest of the application domain's life.
        /// </summary>
        static UploadCoScholasticMarks objectUploadCoScholasticMarks;

        /// <summary>
        /// Get Instance of UploadCoScholasticMarks
        /// </summary>
        public static UploadCoScholasticMarks _getInstance
        {
            get
            {
                // The first read builds the object, and every later read returns that same object.
                if (objectUploadCoScholasticMarks == null)
                {
                    objectUploadCoScholasticMarks = new UploadCoScholasticMarks();
                }
                return objectUploadCoScholasticMarks;
            }
        }
        /// <summary>
        /// Each call to UploadGetReportCardCoScholastics sets this to the list it is filling, so
        /// after a call it holds the rows of the most recent request, whichever caller made it.
        /// </summary>
        public List<StudentCoScholasticMarksList> objStudentCoScholasticMarksList { get; set; }
        /// <summary>
        /// Runs ReportCard.SaveGetTermSubbjectMarksDetails for a class and section. With Action
        /// "save" in any letter case, the submitted marks travel as a table-valued parameter; with
        /// any other action, the same parameter is sent with no rows. The first result table
        /// becomes a list of StudentCoScholasticMarksList, wrapped in one
        /// UploadCoScholasticMarksBO, and RecordCount is that table's row count, e.g. 30 returned
        /// rows give RecordCount 30.
        /// </summary>
        public ResponseUploadCoScholasticMarksBO UploadGetReportCardCoScholastics(UploadCoScholasticMarksBO objUploadCoScholasticMarksBO)
        {
            DataSet objDataSet = new DataSet();
            string responseCode = "";
            string responseMessage = "";
            DataTable dt = new DataTable();
            ResponseUploadCoScholasticMarksBO objResponseUploadCoScholasticMarksBO = new ResponseUploadCoScholasticMarksBO();
            try
            {
                Hashtable _hashTable = new Hashtable();
                // This needs HttpContext.Current, so it only works inside a web request. Outside
                // one, or if the "Setting" entry or its ConnectionString key is missing, the
                // exception lands in the catch and the response gets code "0".
                string connectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();

                // The rows of this table go to the structured @Marks parameter. The columns are
                // untyped, so each value is stored as a string, and Rows.Add matches values by
                // position: Subject, Marks, StudentId.
                DataTable marksList = new DataTable();
                marksList.Columns.Add("Subject");
                marksList.Columns.Add("Marks");
                marksList.Columns.Add("StudentId");

                // ToLower makes the check case-insensitive, so "Save" and "SAVE" both match. A
                // null Action throws here and ends in the catch. For non-save actions the table
                // stays empty, but it is still sent, because @Marks is added for every action.
                if (objUploadCoScholasticMarksBO.Action.ToLower() == "save")
                {
                    foreach (var item in objUploadCoScholasticMarksBO.marksList)
                    {
                        marksList.Rows.Add(item.Subject, item.Marks, item.StudentId);
                    }
                }
                CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                // This name is given to the first result table in the DataSet; the code below
                // reads that table by index 0, not by this name.
                string[] TableNames = new string[] { "LoanMaster" };
                SpParameters _params = new SpParameters(RdbmsType.SqlServer);
                _params.Add("@Action", DbType.String, objUploadCoScholasticMarksBO.Action, ParameterDirection.Input);
                _params.Add("@ClassId", DbType.String, objUploadCoScholasticMarksBO.ClassId, ParameterDirection.Input);
                _params.Add("@SectionId", DbType.String, objUploadCoScholasticMarksBO.SectionId, ParameterDirection.Input);
                // The DataTable is sent as a SQL Server table-valued parameter, so its column
                // layout has to line up with the procedure's table type.
                _params.AddSQL("@Marks", SqlDbType.Structured, marksList, ParameterDirection.Input);
                _params.Add("@CreatedBy", DbType.Int32, objUploadCoScholasticMarksBO.CreatedBy, ParameterDirection.Input);
                // The caller's IP address from CommonMethods is sent together with CreatedBy for
                // every action, not only for saves.
                _params.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rmessage and @Rcode are output parameters; their values exist only after
                // ExecuteDataSet has run, which is why they are read below it.
                _params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.SaveGetTermSubbjectMarksDetails", objDataSet, TableNames, _params);
                List<StudentCoScholasticMarksList> coScholasticRows = new List<StudentCoScholasticMarksList>();
                // The property is pointed at the list object before the list is filled, so it ends
                // up holding every row added below.
                objStudentCoScholasticMarksList = coScholasticRows;
                // Convert.ToString turns the Int16 output into text, e.g. 1 becomes "1"; the
                // response carries this text as it is.
                responseCode = Convert.ToString(_params.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(_params.GetOutputParamValue("@Rmessage"));
                if (objDataSet != null)
                {
                    // Tables[0] assumes the procedure returned at least one result set. If it
                    // returned none, the index throws and the catch reports code "0".
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // Text columns go through Convert.ToString, so a database NULL becomes
                            // an empty string. StudentId uses Convert.ToInt32, which throws on
                            // NULL and sends the whole call to the catch.
                            coScholasticRows.Add(new StudentCoScholasticMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                Marks = Convert.ToString(dr["Marks"]),
                            });
                        }
                    }
                    List<UploadCoScholasticMarksBO> lstResponseData = new List<UploadCoScholasticMarksBO>();
                    // The response carries a one-element list whose single BO holds all student
                    // rows, not one BO per row.
                    lstResponseData.Add(new UploadCoScholasticMarksBO { studentCoScholasticMarksList = coScholasticRows });
                    objResponseUploadCoScholasticMarksBO.responseCode = responseCode;
                    // RecordCount is set from the row count even when that count is zero; in that
                    // case responseObject holds one BO with an empty list.
                    objResponseUploadCoScholasticMarksBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponseUploadCoScholasticMarksBO.responseObject = lstResponseData;
                    objResponseUploadCoScholasticMarksBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // On failure responseObject stays unset and RecordCount is 0, and the message is
                // the raw exception text.
                objResponseUploadCoScholasticMarksBO.responseCode = "0";
                objResponseUploadCoScholasticMarksBO.responseMessage = ex.Message;
                objResponseUploadCoScholasticMarksBO.RecordCount = 0;
            }
            return objResponseUploadCoScholasticMarksBO;
        }
    }

    /// <summary>
    /// Uses the same shared-instance pattern as UploadCoScholasticMarks. objStudentMarksList is
    /// shared across callers, and each of the two methods below replaces it.
    /// </summary>
    public class UploadStudentMarks
    {
        static UploadStudentMarks objectUploadStudentMarks;
        /// <summary>
        /// Get Instance of UploadStudentMarks
        /// </summary>
        public static UploadStudentMarks _getInstance
        {
            get
            {
                if (objectUploadStudentMarks == null)
                {
                    objectUploadStudentMarks = new UploadStudentMarks();
                }
                return objectUploadStudentMarks;
            }
        }
        public List<StudentMarksList> objStudentMarksList { get; set; }
        /// <summary>
        /// Reads the students of a class and section, with their marks, from
        /// ReportCard.GetStudentListForUploadReportCardMarks, without writing anything. Unlike the
        /// co-scholastic call, ClassId and SectionId go as Int32, and no table-valued or IP
        /// parameter is sent. Each row becomes a StudentMarksList, with PT1, SE1, NB1, Half_Yearly,
        /// Yearly, PT2, SE2 and NB2 held as strings.
        /// </summary>
        public BusinessLayer.Reportcard.BO.ResponseUploadStudentMarksBO GetStudentMarksListForReportCard(UploadStudentMarksBO objUploadStudentMarksBO)
        {
            ResponseUploadStudentMarksBO objResponseUploadStudentMarksBO = new ResponseUploadStudentMarksBO();
            try
            {
                DataSet objDataSet = new DataSet();
                Hashtable _hashTable = new Hashtable();
                string connectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                // As in the co-scholastic call, this only names the first result table; the
                // mapping below reads that table by index.
                string[] TableNames = new string[] { "LoanMaster" };
                SpParameters _params = new SpParameters(RdbmsType.SqlServer);
                _params.Add("@Action", DbType.String, objUploadStudentMarksBO.Action, ParameterDirection.Input);
                _params.Add("@ClassId", DbType.Int32, objUploadStudentMarksBO.ClassId, ParameterDirection.Input);
                _params.Add("@SectionId", DbType.Int32, objUploadStudentMarksBO.SectionId, ParameterDirection.Input);
                _params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetStudentListForUploadReportCardMarks", objDataSet, TableNames, _params);
                List<StudentMarksList> studentMarksRows = new List<StudentMarksList>();
                // The shared property now refers to this call's list, which is filled in place
                // below.
                objStudentMarksList = studentMarksRows;
                string responseCode = Convert.ToString(_params.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(_params.GetOutputParamValue("@Rmessage"));
                if (objDataSet != null)
                {
                    // An empty first table gives RecordCount 0 and an empty list; a missing first
                    // table throws into the catch.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            // StudentId and SubjectMasterID are converted with Convert.ToInt32, so
                            // a NULL in either one throws. The mark columns become empty strings
                            // when they are NULL.
                            studentMarksRows.Add(new StudentMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectMasterID = Convert.ToInt32(dr["SubjectMasterID"]),
                                PT1 = Convert.ToString(dr["PT1"]),
                                SE1 = Convert.ToString(dr["SE1"]),
                                NB1 = Convert.ToString(dr["NB1"]),
                                Half_Yearly = Convert.ToString(dr["Half_Yearly"]),
                                Yearly = Convert.ToString(dr["Yearly"]),
                                PT2 = Convert.ToString(dr["PT2"]),
                                SE2 = Convert.ToString(dr["SE2"]),
                                NB2 = Convert.ToString(dr["NB2"])
                            });
                        }
                    }
                    List<UploadStudentMarksBO> lstResponseData = new List<UploadStudentMarksBO>();
                    lstResponseData.Add(new UploadStudentMarksBO { studentMarksList = studentMarksRows });
                    objResponseUploadStudentMarksBO.responseCode = responseCode;
                    objResponseUploadStudentMarksBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponseUploadStudentMarksBO.responseObject = lstResponseData;
                    objResponseUploadStudentMarksBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                objResponseUploadStudentMarksBO.responseCode = "0";
                objResponseUploadStudentMarksBO.RecordCount = 0;
                objResponseUploadStudentMarksBO.responseMessage = ex.Message;
            }
            return objResponseUploadStudentMarksBO;
        }
        /// <summary>
        /// Uploads test marks through ReportCard.UploadReportCardTestMarksDetails and returns the
        /// student-marks table the procedure sends back, mapped the same way as in
        /// GetStudentMarksListForReportCard. The marks table is built from testMarksList for every
        /// Action, not only for a save.
        /// </summary>
        public BusinessLayer.Reportcard.BO.ResponseUploadStudentMarksBO UploadReportCardTestMarks(UploadStudentMarksBO objUploadStudentMarksBO)
        {
            ResponseUploadStudentMarksBO objResponseUploadStudentMarksBO = new ResponseUploadStudentMarksBO();
            try
            {
                DataSet objDataSet = new DataSet();
                Hashtable _hashTable = new Hashtable();
                string connectionString = ((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString();
                // The column order StudentId, TestType, Subject, MarksObtain fixes the positional
                // order in Rows.Add below; the item's SubjectName goes into the column named
                // Subject.
                DataTable marksList = new DataTable();
                marksList.Columns.Add("StudentId");
                marksList.Columns.Add("TestType");
                marksList.Columns.Add("Subject");
                marksList.Columns.Add("MarksObtain");
                // A null testMarksList throws here, before any database call, and ends in the
                // catch. An empty one sends a table with no rows.
                foreach (var item in objUploadStudentMarksBO.testMarksList)
                {
                    marksList.Rows.Add(item.StudentId, item.TestType, item.SubjectName, item.MarksObtain);
                }
                CommandExecutor cmdExecutor = new CommandExecutor(connectionString, true);
                string[] TableNames = new string[] { "LoanMaster" };
                SpParameters _params = new SpParameters(RdbmsType.SqlServer);
                _params.Add("@Action", DbType.String, objUploadStudentMarksBO.Action, ParameterDirection.Input);
                _params.Add("@ClassId", DbType.Int32, objUploadStudentMarksBO.ClassId, ParameterDirection.Input);
                _params.Add("@SectionId", DbType.Int32, objUploadStudentMarksBO.SectionId, ParameterDirection.Input);
                // SQL Server binds named parameters by name, so this must match the procedure's
                // parameter exactly as spelled here.
                _params.AddSQL("@MarksDetals", SqlDbType.Structured, marksList, ParameterDirection.Input);
                _params.Add("@CreatedBy", DbType.Int32, objUploadStudentMarksBO.CreatedBy, ParameterDirection.Input);
                _params.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                _params.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _params.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.UploadReportCardTestMarksDetails", objDataSet, TableNames, _params);
                List<StudentMarksList> uploadedMarksRows = new List<StudentMarksList>();
                objStudentMarksList = uploadedMarksRows;
                string responseCode = Convert.ToString(_params.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(_params.GetOutputParamValue("@Rmessage"));
                if (objDataSet != null)
                {
                    // These rows are the procedure's result after the upload, so RecordCount
                    // counts the returned table, not the number of rows sent in.
                    if (objDataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in objDataSet.Tables[0].Rows)
                        {
                            uploadedMarksRows.Add(new StudentMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectMasterID = Convert.ToInt32(dr["SubjectMasterID"]),
                                PT1 = Convert.ToString(dr["PT1"]),
                                SE1 = Convert.ToString(dr["SE1"]),
                                NB1 = Convert.ToString(dr["NB1"]),
                                Half_Yearly = Convert.ToString(dr["Half_Yearly"]),
                                Yearly = Convert.ToString(dr["Yearly"]),
                                PT2 = Convert.ToString(dr["PT2"]),
                                SE2 = Convert.ToString(dr["SE2"]),
                                NB2 = Convert.ToString(dr["NB2"])
                            });
                        }
                    }
                    List<UploadStudentMarksBO> lstResponseData = new List<UploadStudentMarksBO>();
                    lstResponseData.Add(new UploadStudentMarksBO { studentMarksList = uploadedMarksRows });
                    objResponseUploadStudentMarksBO.responseCode = responseCode;
                    objResponseUploadStudentMarksBO.RecordCount = objDataSet.Tables[0].Rows.Count;
                    objResponseUploadStudentMarksBO.responseObject = lstResponseData;
                    objResponseUploadStudentMarksBO.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                // Errors while building the table, calling the procedure or mapping the rows all
                // end here with code "0" and no responseObject.
                objResponseUploadStudentMarksBO.responseCode = "0";
                objResponseUploadStudentMarksBO.RecordCount = 0;
                objResponseUploadStudentMarksBO.responseMessage = ex.Message;
            }
            return objResponseUploadStudentMarksBO;
        }
    }
}
