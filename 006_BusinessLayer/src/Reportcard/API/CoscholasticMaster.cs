/*
 * Runs the report card's co-scholastic and primary-class stored procedures on SQL Server and wraps
 * their results in response objects. Each method copies fields from a CoscholasticMasterBO into
 * SpParameters and runs one ReportCard procedure through a new CommandExecutor. Save methods turn
 * child lists into table-valued parameters and return the procedure's @Rcode and @Rmessage. Read
 * methods map the first result table into item lists, or turn whole tables into JSON strings.
 * Callers share one instance through _getInstance, and some read methods also store their list on
 * it. An exception is returned as code "0" with its message rather than thrown.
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
    /// <summary>
    /// Keeps no connection between calls, because every method builds its own CommandExecutor and
    /// parameter set. The only state that outlives a call is the shared instance and the two public
    /// list properties that the read methods overwrite.
    /// </summary>
    public class CoscholasticMaster
    {

        #region CREATING INSTANCE
        /// <summary>
        /// Stays null until _getInstance is first read, and after that holds the one object every
        /// later read returns.
        /// </summary>
        private static CoscholasticMaster objectCoscholasticMaster;
        /// <summary>
        /// Creates the object on the first read only, so every caller using this property works on
        /// the same instance and sees the same objCoscholasticList and objStudentsMarksList values.
        /// </summary>
        public static CoscholasticMaster _getInstance
        {
            get
            {
                if (objectCoscholasticMaster == null)
                {
                    objectCoscholasticMaster = new CoscholasticMaster();
                }
                return (objectCoscholasticMaster);
            }

        }
        #endregion

        #region SAVE COSCHOLASTIC CLASS ASSIGNMENT
        public ResponseCoscholasticMasterBO SaveCoscholasticClassAssignment(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                // The columns are added with no type, so they default to string columns and
                // ClassId values are held as text; the server converts them into the table type's
                // columns. A DataTable sent as a structured parameter is matched to the table type
                // by column position, so the order of these Columns.Add calls must follow that
                // type.
                DataTable dtCoscholasticClassList = new DataTable();
                dtCoscholasticClassList.Columns.Add("RowNo");
                dtCoscholasticClassList.Columns.Add("ClassId");
                DataTable dtCoscholasticValueList = new DataTable();
                dtCoscholasticValueList.Columns.Add("RowNo");
                dtCoscholasticValueList.Columns.Add("CommonMasterValueCode");

                // RowNo counts up from 1 in list order, so ClassIdList entries with class ids 12,
                // 15 and 18 become the rows (1,12), (2,15) and (3,18).
                int j = 1;
                // A null ClassIdList makes this foreach throw a NullReferenceException, which the
                // catch below returns as code "0". An empty list sends an empty table.
                foreach (ClassIdList dr in objCoscholasticMasterBO.ClassIdList)
                {
                    dtCoscholasticClassList.Rows.Add(j, dr.ClassId);
                    j = j + 1;
                }

                // The counter starts again at 1, so the value rows are numbered on their own
                // whatever the number of classes was; for example, two values become rows 1 and 2
                // even after three class rows.
                j = 1;
                foreach (CoscholasticValueList fp in objCoscholasticMasterBO.CoscholasticValueList)
                {
                    dtCoscholasticValueList.Rows.Add(j, fp.CommonMasterValueCode);
                    j = j + 1;
                }

                Hashtable htCommandParameters = new Hashtable();
                // The connection string is read on every call from the "Setting" hashtable in
                // application state under the key "ConnectionString". Outside an HTTP request
                // HttpContext.Current is null, and the exception this raises is caught and
                // returned like any other failure.
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                // Scalar values go through Add with a DbType, and the DataTables go through AddSQL
                // as SqlDbType.Structured, because a table-valued parameter needs that SQL Server
                // specific type.
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objCoscholasticMasterBO.CreatedBy);
                objSpParameters.Add("@CommonMasterCode", DbType.Int32, objCoscholasticMasterBO.CommonMasterCode);
                objSpParameters.Add("@TermName", DbType.String, objCoscholasticMasterBO.TermName);
                objSpParameters.AddSQL("@CoscholasticClassList", SqlDbType.Structured, dtCoscholasticClassList);
                objSpParameters.AddSQL("@CoscholasticValueList", SqlDbType.Structured, dtCoscholasticValueList);
                // Stores the value returned by CommonMethods.GetIPAddress with the saved rows.
                objSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress());
                // Both output parameters start at 0 and "" and can only be read back with
                // GetOutputParamValue after the procedure has run, which is why the reads come
                // after ExecuteDBQuery.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery reads no result set, so only the two output parameters reach the
                // caller.
                objCom.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveCoscholasticClassAssignment", objSpParameters);
                // Convert.ToString turns the Int16 output into text, for example 1 becomes "1", so
                // callers compare responseCode as a string.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any failure, from building the tables to reading the outputs, ends here. The
                // caller gets code "0" and the exception text as responseMessage instead of an
                // exception.
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;


        }
        #endregion

        #region  GET COSCHOLASTIC CLASS ASSIGNMENT
        /// <summary>
        /// Holds the last list built by GetCoscholasticClassAssignment, GetPrimaryClassSubject,
        /// GetPrimaryClassSubSubject or GetPrimaryClassEvaluation, each of which replaces it. Which
        /// fields are filled therefore depends on the last call; after GetPrimaryClassSubSubject,
        /// for example, only SubjectId, SubSubjectId and SubSubject are set.
        /// </summary>
        public List<CoscholasticList> objCoscholasticList { get; set; }
        /// <summary>
        /// Reads the class-to-value assignments for a branch, class, master code and term from the
        /// first result table and maps each row to a CoscholasticList item. The items are returned
        /// inside a one-element list of CoscholasticMasterBO, and the code and message are set from
        /// the row count.
        /// </summary>
        public ResponseCoscholasticMasterBO GetCoscholasticClassAssignment(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                // Names the first result table "CategoryList" when it is filled, but the code
                // below reads the table by index 0, not by this name.
                string[] dsTable1 = { "CategoryList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@ClassId", DbType.Int32, objCoscholasticMasterBO.ClassId);
                objSpParameters.Add("@CommonMasterCode", DbType.Int32, objCoscholasticMasterBO.CommonMasterCode);
                objSpParameters.Add("@TermName", DbType.String, objCoscholasticMasterBO.TermName);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetCoscholasticClassAssignment", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<CoscholasticList> objCoscholasticList = new List<CoscholasticList>();
                if (dsReportBO != null)
                {
                    // Tables[0] needs the procedure to return at least one result set. With none,
                    // the indexer throws, and the catch returns code "0" with the exception
                    // message.
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsReportBO.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws InvalidCastException on a database NULL, so a
                            // NULL in Id, CommonMasterCode, CommonMasterValueCode or ClassId fails
                            // the whole call. Convert.ToString turns NULL into "", so the text
                            // fields, UploadDate and IsActive among them, arrive as empty strings.
                            // UploadDate is formatted as text by Convert.ToString under the
                            // current culture.
                            objCoscholasticList.Add(new CoscholasticList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                IsActive = Convert.ToString(dr["IsActive"])
                            });
                        }

                    }
                    // The property is set even when no rows came back, so an empty result replaces
                    // the previous call's data with an empty list.
                    this.objCoscholasticList = objCoscholasticList;

                    // Callers expect exactly one wrapper object in responseObject, with the rows
                    // in its CoscholasticList property.
                    List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                    listName.Add(new CoscholasticMasterBO
                    {
                        CoscholasticList = objCoscholasticList
                    });

                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseObject = listName;
                    // With 4 rows the response is "1", "Show Record" and RecordCount 4. With 0
                    // rows it is "0", "Record not found" and RecordCount 0, but responseObject
                    // still holds the wrapper with an empty list; only the exception path sets it
                    // to null.
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region GET COSCHOLASTIC STUDENTS MARKS LIST
        /// <summary>
        /// Holds the last student list built by GetCoscholasticStudentMarksList or
        /// GetPrimaryStudentMarksList. The primary version leaves CommonMasterCode, MobileNo1 and
        /// ImagePath unset, so what this holds depends on which of the two ran last.
        /// </summary>
        public List<StudentsMarksList> objStudentsMarksList { get; set; }
        /// <summary>
        /// Loads one row per student for a class, section, co-scholastic value code and term, with
        /// identity, contact and marks fields. The rows are returned inside a single wrapper
        /// object, with "1" or "0" chosen by whether any rows came back.
        /// </summary>
        public ResponseCoscholasticMasterBO GetCoscholasticStudentMarksList(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                string[] dsTable1 = { "CategoryList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@ClassId", DbType.Int32, objCoscholasticMasterBO.ClassId);
                objSpParameters.Add("@SectionId", DbType.Int32, objCoscholasticMasterBO.SectionId);
                objSpParameters.Add("@CommonMasterValueCode", DbType.Int32, objCoscholasticMasterBO.CommonMasterValueCode);
                objSpParameters.Add("@TermName", DbType.String, objCoscholasticMasterBO.TermName);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills dsReportBO with the procedure's result sets; only the first one is read
                // below.
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetCoscholasticStudentMarksList", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                if (dsReportBO != null)
                {
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsReportBO.Tables[0].Rows)
                        {
                            // Five integer columns must be non-NULL or Convert.ToInt32 throws.
                            // Marks is kept as text, so a NULL mark arrives as an empty string,
                            // not null, and a numeric mark arrives as its string form, for example
                            // 8 becomes "8".
                            objStudentsMarksList.Add(new StudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),

                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                Marks = Convert.ToString(dr["Marks"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }

                    }
                    // Replaces the shared student list even when it is empty, so a query with no
                    // rows clears whatever an earlier call left there.
                    this.objStudentsMarksList = objStudentsMarksList;

                    List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                    listName.Add(new CoscholasticMasterBO
                    {
                        StudentsMarksList = objStudentsMarksList
                    });

                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseObject = listName;
                    // Sets RecordCount from the row count of the first table, which equals the
                    // number of items in the returned StudentsMarksList.
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region SAVE COSCHOLASTIC STUDENT MARKS
        public ResponseCoscholasticMasterBO SaveCoscholasticStudentMarks(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                // The five untyped columns are string columns and are matched to the server's
                // table type by position, so adding, removing or reordering a column here must be
                // done together with that type.
                DataTable dtCoscholasticStudentMarksList = new DataTable();

                dtCoscholasticStudentMarksList.Columns.Add("RowNo");
                dtCoscholasticStudentMarksList.Columns.Add("StudentId");
                dtCoscholasticStudentMarksList.Columns.Add("CommonMasterValueCode");
                dtCoscholasticStudentMarksList.Columns.Add("CommonMasterValueName");
                dtCoscholasticStudentMarksList.Columns.Add("Marks");

                // RowNo follows list order from 1, so three students give RowNo 1, 2 and 3
                // whatever their StudentId values are.
                int j = 1;
                // A null StudentsMarksList throws here and comes back as code "0"; an empty list
                // sends an empty table.
                foreach (StudentsMarksList dr in objCoscholasticMasterBO.StudentsMarksList)
                {
                    // Each row carries both the value code and its name together with the mark
                    // text, in the same order as the columns above.
                    dtCoscholasticStudentMarksList.Rows.Add(j, dr.StudentId, dr.CommonMasterValueCode, dr.CommonMasterValueName, dr.Marks);
                    j = j + 1;
                }

                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objCoscholasticMasterBO.CreatedBy);
                objSpParameters.Add("@ClassId", DbType.Int32, objCoscholasticMasterBO.ClassId);
                objSpParameters.Add("@TermName", DbType.String, objCoscholasticMasterBO.TermName);              
                objSpParameters.AddSQL("@CoscholasticStudentMarksList", SqlDbType.Structured, dtCoscholasticStudentMarksList);
                objSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress());
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the save without reading any rows, so the outcome reported to the caller
                // comes only from the two output parameters.
                objCom.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveCoscholasticStudentMarks", objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponse = new ResponseCoscholasticMasterBO();
                // The procedure's code is passed on as text, for example an output of 1 becomes
                // responseCode "1".
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // The catch covers the list flattening as well as the database call, so a bad list
                // and a database error both give code "0" with the exception message.
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;


        }
        #endregion

        #region  GET PRIMARY STUDENT MARKS LIST
        /// <summary>
        /// Loads primary-class student marks filtered by branch, class, section, term, subject,
        /// sub-subject and value code. The rows are returned inside one wrapper object, and the
        /// list is also stored in objStudentsMarksList.
        /// </summary>
        public ResponseCoscholasticMasterBO GetPrimaryStudentMarksList(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                string[] dsTable1 = { "CategoryList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@branchid", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@ClassId", DbType.Int32, objCoscholasticMasterBO.ClassId);
                objSpParameters.Add("@SectionId", DbType.Int32, objCoscholasticMasterBO.SectionId);
                objSpParameters.Add("@TermName", DbType.String, objCoscholasticMasterBO.TermName);
                objSpParameters.Add("@SubjectId", DbType.Int32, objCoscholasticMasterBO.SubjectId);
                objSpParameters.Add("@SubSubjectId", DbType.Int32, objCoscholasticMasterBO.SubSubjectId);
                objSpParameters.Add("@CommonMasterValueCode", DbType.Int32, objCoscholasticMasterBO.CommonMasterValueCode);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only the first result set is mapped; any other sets the procedure returns are
                // ignored.
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetPrimaryStudentMarksList", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                if (dsReportBO != null)
                {
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsReportBO.Tables[0].Rows)
                        {
                            // Only the columns named here are read, so the result set must contain
                            // each one; dr["name"] throws ArgumentException when a column is
                            // missing. CommonMasterCode, MobileNo1 and ImagePath are not read and
                            // keep their default values.
                            objStudentsMarksList.Add(new StudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),                                
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),

                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),                                
                                SectionName = Convert.ToString(dr["SectionName"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                Marks = Convert.ToString(dr["Marks"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }

                    }
                    // Overwrites the same shared list that GetCoscholasticStudentMarksList writes,
                    // so a later read of objStudentsMarksList shows whichever of the two ran last.
                    this.objStudentsMarksList = objStudentsMarksList;

                    List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                    listName.Add(new CoscholasticMasterBO
                    {
                        StudentsMarksList = objStudentsMarksList
                    });

                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseObject = listName;
                    // With no rows the response is "0" and "Record not found", while
                    // responseObject still holds a wrapper with an empty list.
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region  GET PRIMARY CLASS SUBJECT
        /// <summary>
        /// Lists the subjects assigned to a primary class for a branch, class and term through
        /// ReportCard.ProcPrimaryClassReportcardSubjectAssignment. Each row becomes a
        /// CoscholasticList item, and the list is both returned and stored in objCoscholasticList.
        /// </summary>
        public ResponseCoscholasticMasterBO GetPrimaryClassSubject(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                string[] dsTable1 = { "CategoryList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@ClassId", DbType.Int32, objCoscholasticMasterBO.ClassId);
                objSpParameters.Add("@TermName", DbType.String, objCoscholasticMasterBO.TermName);                
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ProcPrimaryClassReportcardSubjectAssignment", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<CoscholasticList> objCoscholasticList = new List<CoscholasticList>();
                if (dsReportBO != null)
                {
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsReportBO.Tables[0].Rows)
                        {
                            // The result column is named "Subject" but goes into SubjectName, so
                            // renaming that column in the procedure makes the lookup throw
                            // ArgumentException. Id, SubjectId and ClassId must be non-NULL for
                            // Convert.ToInt32.
                            objCoscholasticList.Add(new CoscholasticList()
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),                               
                                SubjectName = Convert.ToString(dr["Subject"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),                                
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])                                
                            });
                        }

                    }
                    // Replaces the shared list that the co-scholastic and sub-subject lookups also
                    // write.
                    this.objCoscholasticList = objCoscholasticList;

                    List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                    listName.Add(new CoscholasticMasterBO
                    {
                        CoscholasticList = objCoscholasticList
                    });

                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseObject = listName;
                    // RecordCount equals the number of subjects returned, for example 6 rows give
                    // RecordCount 6 and code "1".
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region  GET PRIMARY CLASS SUB-SUBJECT
        /// <summary>
        /// Lists the sub-subjects of one subject; SubjectId is the only filter sent. The SubjectId
        /// can be taken from an item returned by GetPrimaryClassSubject, since those items carry
        /// the same field.
        /// </summary>
        public ResponseCoscholasticMasterBO GetPrimaryClassSubSubject(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                string[] dsTable1 = { "CategoryList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@SubjectId", DbType.Int32, objCoscholasticMasterBO.SubjectId);                
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ProcPrimaryClassReportcardSubSubjectAssignment", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<CoscholasticList> objCoscholasticList = new List<CoscholasticList>();
                if (dsReportBO != null)
                {
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsReportBO.Tables[0].Rows)
                        {
                            // Each item gets only SubjectId, SubSubjectId and SubSubject, so its
                            // other CoscholasticList fields stay at their defaults. A NULL
                            // SubjectId or SubSubjectId makes Convert.ToInt32 throw.
                            objCoscholasticList.Add(new CoscholasticList()
                            {
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),
                                SubSubjectId = Convert.ToInt32(dr["SubSubjectId"]),
                                SubSubject = Convert.ToString(dr["SubSubject"])                               
                            });
                        }

                    }
                    // Stores the sub-subject list in place of whatever list the shared property
                    // held before.
                    this.objCoscholasticList = objCoscholasticList;

                    List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                    listName.Add(new CoscholasticMasterBO
                    {
                        CoscholasticList = objCoscholasticList
                    });

                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseObject = listName;
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region  GET PRIMARY CLASS EVALUATION
        /// <summary>
        /// Lists the evaluation values for a subject and sub-subject through
        /// ReportCard.ProcPrimaryClassReportcardEvaluationAssignment. Each row gives a sub-subject
        /// id with a value code and name.
        /// </summary>
        public ResponseCoscholasticMasterBO GetPrimaryClassEvaluation(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                string[] dsTable1 = { "CategoryList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@SubjectId", DbType.Int32, objCoscholasticMasterBO.SubjectId);
                objSpParameters.Add("@SubSubjectId", DbType.Int32, objCoscholasticMasterBO.SubSubjectId);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.ProcPrimaryClassReportcardEvaluationAssignment", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<CoscholasticList> objCoscholasticList = new List<CoscholasticList>();
                if (dsReportBO != null)
                {
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsReportBO.Tables[0].Rows)
                        {
                            // SubSubjectId and CommonMasterValueCode must be non-NULL integers.
                            // CommonMasterValueName becomes "" when it is NULL.
                            objCoscholasticList.Add(new CoscholasticList()
                            {
                                SubSubjectId = Convert.ToInt32(dr["SubSubjectId"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                CommonMasterValueName = Convert.ToString(dr["CommonMasterValueName"])
                            });
                        }

                    }
                    // After this call the shared list holds evaluation items, replacing any
                    // subject or sub-subject items an earlier call stored.
                    this.objCoscholasticList = objCoscholasticList;

                    List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                    listName.Add(new CoscholasticMasterBO
                    {
                        CoscholasticList = objCoscholasticList
                    });

                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseObject = listName;
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                    }
                    else
                    {
                        objResponse.responseCode = "0";
                        objResponse.responseMessage = "Record not found";
                        objResponse.RecordCount = 0;
                    }
                }
                else
                {
                    objResponse = new ResponseCoscholasticMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region SAVE PRIMARY STUDENT MARKS
        public ResponseCoscholasticMasterBO SavePrimaryStudentMarks(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                // Column order matches the co-scholastic marks table and is matched to the
                // server's table type by position, so the two builders must be changed together if
                // the layout changes.
                DataTable dtPrimaryStudentMarksList = new DataTable();

                dtPrimaryStudentMarksList.Columns.Add("RowNo");
                dtPrimaryStudentMarksList.Columns.Add("StudentId");
                dtPrimaryStudentMarksList.Columns.Add("CommonMasterValueCode");
                dtPrimaryStudentMarksList.Columns.Add("CommonMasterValueName");
                dtPrimaryStudentMarksList.Columns.Add("Marks");

                // RowNo numbers the items from 1 in list order; a null StudentsMarksList throws in
                // the loop and is returned as code "0".
                int j = 1;
                foreach (StudentsMarksList dr in objCoscholasticMasterBO.StudentsMarksList)
                {
                    dtPrimaryStudentMarksList.Rows.Add(j, dr.StudentId, dr.CommonMasterValueCode, dr.CommonMasterValueName, dr.Marks);
                    j = j + 1;
                }

                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objCoscholasticMasterBO.CreatedBy);
                objSpParameters.Add("@ClassId", DbType.Int32, objCoscholasticMasterBO.ClassId);
                objSpParameters.Add("@SubjectId", DbType.Int32, objCoscholasticMasterBO.SubjectId);
                objSpParameters.Add("@SubSubjectId", DbType.Int32, objCoscholasticMasterBO.SubSubjectId);
                objSpParameters.Add("@TermName", DbType.String, objCoscholasticMasterBO.TermName);
                objSpParameters.AddSQL("@PrimaryStudentMarksList", SqlDbType.Structured, dtPrimaryStudentMarksList);
                objSpParameters.Add("@IpAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress());
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Runs the save as a command with no result set, so only the output parameters
                // tell the caller whether it worked.
                objCom.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SavePrimaryStudentMarks", objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region GET COSCHOLASTIC TOOLS FOR DROPDOWN
        public ResponseClass<CoscholasticTools> GetCoscholasticToolsForDropDown(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                string[] dsTable1 = { "CategoryList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objCoscholasticMasterBO.Action);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@ClassId", DbType.Int32, objCoscholasticMasterBO.ClassId);
                objSpParameters.Add("@ExamId", DbType.Int32, objCoscholasticMasterBO.ExamId);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "Reportcard.GetCoscholasticToolsForDropDown", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // The list is filled only when rows exist; with no rows the list is not returned,
                // and null is passed instead.
                List<CoscholasticTools> objCosTolList = new List<CoscholasticTools>();
                if (dsReportBO != null)
                {
                    #region APPEND DATA     
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in dsReportBO.Tables[0].Rows)
                        {
                            // Every row needs non-NULL ExamToolId and ExamId; the two name columns
                            // become "" when NULL.
                            objCosTolList.Add(new CoscholasticTools
                            {

                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamName = Convert.ToString(dr["ExamName"])
                            });
                        }

                    }
                    #endregion
                    #region Response
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {
                        // Three rows, for example, give the procedure's message and code, a count
                        // of 3 and the three tools.
                        return new ResponseClass<CoscholasticTools>(Rmessage, Rcode, dsReportBO.Tables[0].Rows.Count, objCosTolList);
                    }
                    else
                    {
                        // With no rows the procedure's message and code are still passed on, but
                        // the data is null rather than an empty list, so callers must check for
                        // null.
                        return new ResponseClass<CoscholasticTools>(Rmessage, Rcode, 0, null);
                    }
                    #endregion
                }
                else
                {
                    // This branch gives the fixed message "No Data Found" with code "0" and no
                    // data.
                    return new ResponseClass<CoscholasticTools>("No Data Found", "0", 0, null);
                }
            }
            catch (Exception ex)
            {
                // An exception gives its message with code "0", a count of 0 and null data, the
                // same shape as the empty result above.
                return new ResponseClass<CoscholasticTools>(ex.Message, "0", 0, null);
            }
        }
        #endregion

        #region  ASSIGN EVAL2 TO CLASS STAFF
        /// <summary>
        /// Sends branch, exam and staff to ReportCard.AssignEval2ToClassStaff and returns the first
        /// two result sets as JSON strings in dtaString and dtaString1 of one wrapper object. The
        /// code and message are chosen from the first table's row count.
        /// </summary>
        public ResponseCoscholasticMasterBO AssignEval2ToClassStaff(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            // The JSON strings start empty and are filled only when the first result table has
            // rows.
            string strStaffCLassList = string.Empty;
            string strToolList = string.Empty;
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                // Names the two expected result tables; the code reads them by index, 0 and 1.
                string[] dsTable1 = { "StaffCLassList","ToolList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.Add("@ExamId", DbType.Int32, objCoscholasticMasterBO.ExamId);
                objSpParameters.Add("@StaffId", DbType.Int32, objCoscholasticMasterBO.StaffId);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.AssignEval2ToClassStaff", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                #region APPEND DATA
                if (dsReportBO != null)
                {
                    // The second table is turned into JSON only when the first has rows. If the
                    // first is empty, listName stays empty and responseObject is an empty list,
                    // not null.
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        // Json.NET writes a DataTable as a JSON array with one object per row
                        // keyed by column name; a row with columns A=1 and B="x" becomes
                        // [{"A":1,"B":"x"}]. The procedure's column names therefore become the
                        // property names that clients parse.
                        strStaffCLassList = JsonConvert.SerializeObject(dsReportBO.Tables[0]);
                        // If the procedure returns only one result set, Tables[1] throws
                        // IndexOutOfRangeException, which the catch returns as code "0".
                        strToolList = JsonConvert.SerializeObject(dsReportBO.Tables[1]);
                        listName.Add(new CoscholasticMasterBO()
                        {
                            dtaString = strStaffCLassList,
                            dtaString1 = strToolList
                        });

                    }
                }


                #endregion

                #region Response
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseObject = listName;
                // RecordCount counts only the first table, so 5 staff-class rows and 20 tool rows
                // give RecordCount 5, with "Show Record" as the fixed message.
                if (dsReportBO.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = "Show Record";
                    objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region  SAVE GET ASSIGN EVAL4 TO STAFF
        public ResponseCoscholasticMasterBO SaveGetAssignEval4ToStaff(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            string strStaffCLassList = string.Empty;
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {
                // Unlike the other table parameters this one has no RowNo column. Its four untyped
                // string columns are matched to the server's table type by position in this order.
                DataTable dtAssignList = new DataTable();
                dtAssignList.Columns.Add("ExamToolId");
                dtAssignList.Columns.Add("ClassId");
                dtAssignList.Columns.Add("SectionId");
                dtAssignList.Columns.Add("StaffId");

                // The assignments come from StudentsMarksList items, which carry ExamToolId and
                // StaffId for this purpose. Each item gives one row, so two items give two rows; a
                // null list throws and is returned as code "0".
                foreach (StudentsMarksList stuMarksList in objCoscholasticMasterBO.StudentsMarksList)
                {
                    dtAssignList.Rows.Add(stuMarksList.ExamToolId, stuMarksList.ClassId, stuMarksList.SectionId, stuMarksList.StaffId);                    
                }

                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                // Names two result tables, but only the first is read and returned.
                string[] dsTable1 = { "StaffCLassList","ToolList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);              
                objSpParameters.Add("@Action", DbType.String, objCoscholasticMasterBO.Action);
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);
                objSpParameters.AddSQL("@AssignList", SqlDbType.Structured, dtAssignList);                
                objSpParameters.Add("@StaffId", DbType.Int32, objCoscholasticMasterBO.StaffId);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.SaveGetAssignEval4ToStaff", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                #region APPEND DATA
                if (dsReportBO != null)
                {
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        strStaffCLassList = JsonConvert.SerializeObject(dsReportBO.Tables[0]);
                        listName.Add(new CoscholasticMasterBO()
                        {
                            dtaString = strStaffCLassList
                        });

                    }
                }


                #endregion

                #region Response
                // On success the message is the procedure's @Rmessage, with responseCode fixed at
                // "1". With no rows the fixed "Record not found" replaces @Rmessage, so the
                // procedure's message is lost in that case.
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseObject = listName;
                if (dsReportBO.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = Rmessage;
                    objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;

        }
        #endregion

        #region  GET ASSIGN EVAL4 toStaff Data
        /// <summary>
        /// Loads the data for assigning tools to staff for a branch and staff member from three
        /// result sets. They are returned as JSON strings in dtaString, dtaString1 and dtaString2
        /// of one wrapper object.
        /// </summary>
        public ResponseCoscholasticMasterBO GetAssignEval4toStaffData(CoscholasticMasterBO objCoscholasticMasterBO)
        {
            string strStaffCLassList = string.Empty;
            string strClassSectionList = string.Empty;
            string strToolList = string.Empty;
            ResponseCoscholasticMasterBO objResponse = null;
            try
            {                
                Hashtable htCommandParameters = new Hashtable();
                CommandExecutor objCom = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsReportBO = new DataSet();
                // Names three result tables in the order the code reads them by index:
                // staff-class, class-section and tool.
                string[] dsTable1 = { "StaffCLassList", "ClassSectionList","ToolList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);    
                objSpParameters.Add("@BranchId", DbType.Int32, objCoscholasticMasterBO.BranchId);                
                objSpParameters.Add("@StaffId", DbType.Int32, objCoscholasticMasterBO.StaffId);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCom.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAssignEval4toStaffData", dsReportBO, dsTable1, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<CoscholasticMasterBO> listName = new List<CoscholasticMasterBO>();
                #region APPEND DATA
                if (dsReportBO != null)
                {
                    // All three tables are read only when the first has rows, and then all three
                    // result sets must exist, or the indexer throws and the catch returns code
                    // "0". With an empty first table, responseObject is an empty list.
                    if (dsReportBO.Tables[0].Rows.Count > 0)
                    {

                        strStaffCLassList = JsonConvert.SerializeObject(dsReportBO.Tables[0]);
                        strClassSectionList = JsonConvert.SerializeObject(dsReportBO.Tables[1]);
                        strToolList = JsonConvert.SerializeObject(dsReportBO.Tables[2]);
                        listName.Add(new CoscholasticMasterBO()
                        {
                            dtaString = strStaffCLassList,
                            dtaString1 = strClassSectionList,
                            dtaString2 = strToolList
                        });

                    }
                }


                #endregion

                #region Response
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseObject = listName;
                // RecordCount counts only the first table's rows. On success the message is the
                // procedure's @Rmessage; with no rows it is the fixed "Record not found".
                if (dsReportBO.Tables[0].Rows.Count > 0)
                {
                    objResponse.responseCode = "1";
                    objResponse.responseMessage = Rmessage;
                    objResponse.RecordCount = dsReportBO.Tables[0].Rows.Count;
                }
                else
                {
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Record not found";
                    objResponse.RecordCount = 0;
                }
                #endregion
            }
            catch (Exception ex)
            {
                objResponse = new ResponseCoscholasticMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        #endregion

    }
}
