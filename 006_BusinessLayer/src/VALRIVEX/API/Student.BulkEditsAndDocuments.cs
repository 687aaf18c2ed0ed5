/*
 * Runs student operations through SQL Server stored procedures: section assignment, getting,
 * saving and deleting documents, the highest ACID of a school, bulk delete and update, sibling
 * changes, a list of deactivated pupils and a short id-and-name list. Each method follows the same
 * path. It reads the connection string from the "Setting" hashtable in the web application state
 * and fills an SpParameters set with its inputs plus the @Rcode and @Rmessage outputs. It then
 * runs the procedure, copies the two outputs into a ResponseStudent and, for queries, maps result
 * rows onto BO.Student objects. The methods read no instance state; each builds its own
 * CommandExecutor. Any exception is caught and returned as code "0" with its message and a null
 * responseObject.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public partial class Student : Common
    {
        /// <summary>
        /// Sends a list of pupil ids and one section id to SP_AssignSection in a single call.
        /// StudentIdList goes over as one string, unlike DeleteStudentInBulk, which splits it into
        /// table rows first. The inserting user comes from objCommon, not objStudent. The reply
        /// carries only the procedure's code and message and an empty list.
        /// </summary>
        public ResponseStudent AssignSection(BO.Student objStudent, VALRIVEX.BO.Common objCommon)
        {
            ResponseStudent objresponsedata = null;
            try
            {
                Hashtable ht = new Hashtable();
                // If HttpContext.Current is null, as outside a web request, or the "Setting" entry
                // is missing, this line throws a NullReferenceException. Because it sits inside
                // try, the caller gets code "0" and the message instead of an unhandled error.
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                string responseCode = "", responseMessage = "";
                DataSet objResponse = new DataSet();
                string[] tableNames = new string[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@StudentIdList", DbType.String, objStudent.StudentIdList, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@InsertedUserID", DbType.Int32, objCommon.InsertedUserID, ParameterDirection.Input);
                objSpParameters.Add("@IPAddess", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode is declared Int16 here and read back with Convert.ToString, so a
                // procedure code of 1 reaches the caller as the string "1".
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // No DataSet is passed, so any rows the procedure returns are not mapped; only the
                // two output parameters are read back.
                objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AssignSection", objSpParameters);
                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = responseCode;
                objresponsedata.responseMessage = responseMessage;
                objresponsedata.responseObject = objStudentList;



            }
            catch (Exception ex)
            {
                // Every catch here uses code "0" as its failure mark. A procedure that sets @Rcode
                // to 0 yields the same string, so only responseMessage tells the two apart.
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;

        }
        /// <summary>
        /// GetSaveDeleteStudentDocument builds its own list and does not set this.
        /// </summary>
        public List<BO.StudentDocumentList> objStudentDocumentList { get; set; }
        public ResponseStudent GetSaveDeleteStudentDocument(BO.Student objStudent)
        {
            ResponseStudent objresponsedata = null;
            DataSet objResponse = new DataSet();
            string responseMessage = "";
            string responseCode = "";
            string[] tableNames = new string[] { "StudentMaster" };
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                int Id = 0;
                int DocumentTypeId = 0;
                int CreatedBy = 0;
                string DocumentPath = "";
                // Any other Action, such as "list", matches no branch. No input parameters are
                // added, and the procedure is called with only @Rcode and @Rmessage.
                if (objStudent.Action.ToLower() == "get")
                {
                    // Action is sent as the caller wrote it, for example "Get", even though the
                    // branch was chosen on its lower-case form.
                    objSpParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@DocumentTypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@DocumentPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objStudent.Action.ToLower() == "save")
                {
                    // The procedure takes one document per call, so every entry but the last is
                    // saved by a call of its own here, stopping at the first that fails. The last
                    // entry's values reach the call below. An empty list leaves the defaults of 0
                    // and an empty path.
                    for (int i = 0; i < objStudent.StudentDocumentList.Count - 1; i++)
                    {
                        // Trace for entries A, B and C: this loop runs for i = 0 and 1. Each
                        // nested call gets a pupil with a one-entry list, so its own loop bound is
                        // 0 and it recurses no further. Its foreach picks that entry, and it runs
                        // the procedure once with its own executor. The outer call then sends C,
                        // and only C's response is returned. A null StudentDocumentList throws at
                        // Count and gives code "0".
                        ResponseStudent objDocResponse = GetSaveDeleteStudentDocument(new BO.Student { Action = objStudent.Action, StudentId = objStudent.StudentId, StudentDocumentList = new List<StudentDocumentList> { objStudent.StudentDocumentList[i] } });
                        // A nested code of "0" comes either from an exception in that call or from
                        // the procedure setting @Rcode to 0. Either way, the entries after it,
                        // including the last, are not sent.
                        if (objDocResponse.responseCode == "0") return objDocResponse;
                    }
                    foreach (StudentDocumentList objDoc in objStudent.StudentDocumentList)
                    {
                        Id = objDoc.Id;
                        DocumentTypeId = objDoc.DocumentTypeId;
                        CreatedBy = objDoc.CreatedBy;
                        DocumentPath = objDoc.DocumentPath;
                    }
                    objSpParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                    // On save @Id is always sent as null, whatever Id the entry carries.
                    objSpParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@DocumentTypeId", DbType.Int32, DocumentTypeId, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    objSpParameters.Add("@DocumentPath", DbType.String, DocumentPath, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objStudent.Action.ToLower() == "delete")
                {
                    // Delete sends a single Id, the last entry's. With entries whose Ids are 7 and
                    // 9, only 9 goes to the procedure, and an empty list sends 0. A null list
                    // throws here and returns code "0".
                    foreach (StudentDocumentList objDoc in objStudent.StudentDocumentList)
                    {
                        Id = objDoc.Id;
                    }
                    objSpParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                    objSpParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                    objSpParameters.Add("@Id", DbType.Int32, Id, ParameterDirection.Input);
                    objSpParameters.Add("@DocumentTypeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@DocumentPath", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpParameters.Add("@IpAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // The two outputs are added after whichever branch ran, so they are present even
                // when no branch matched.
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // This call loads result rows into objResponse, so rows returned for get, save and
                // delete are all read back below.
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "PrGetSaveDeleteStudentDocument", objResponse, tableNames, objSpParameters);
                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.StudentDocumentList> objStudentDocumentList = new List<BO.StudentDocumentList>();
                // Each row must have StudentId, Id, DocumentTypeId, UploadDate, DocumentPath and
                // DocumentName. A missing column, or DBNull in one of the three Int32 columns,
                // throws and turns the whole reply into code "0". UploadDate is kept as text, in
                // whatever form Convert.ToString gives it.
                if (objResponse.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in objResponse.Tables[0].Rows)
                    {
                        objStudentDocumentList.Add(new StudentDocumentList()
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            Id = Convert.ToInt32(dr["Id"]),
                            DocumentTypeId = Convert.ToInt32(dr["DocumentTypeId"]),
                            UploadDate = Convert.ToString(dr["UploadDate"]),
                            DocumentPath = Convert.ToString(dr["DocumentPath"]),
                            DocumentName = Convert.ToString(dr["DocumentName"])
                        });
                    }
                }
                objresponsedata = new ResponseStudent();


                // The documents are returned inside one BO.Student whose other fields keep their
                // defaults, so callers read responseObject[0].StudentDocumentList. That list is
                // empty, not null, when no rows came back.
                var _Listobj = new List<BO.Student>();
                _Listobj.Add(new BO.Student()
                {
                    StudentDocumentList = objStudentDocumentList
                });

                // RecordCount is the row count of the first table, which equals the number of
                // documents in the list.
                objresponsedata.RecordCount = objResponse.Tables[0].Rows.Count;
                objresponsedata.responseObject = _Listobj;
                objresponsedata.responseCode = responseCode;
                objresponsedata.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;

        }
        /// <summary>
        /// Asks a procedure for the highest ACID of one school and returns it as the ACID of
        /// BO.Student entries, one per returned row. The code and message are returned beside the
        /// list without being checked, so callers must test responseCode themselves.
        /// </summary>
        public ResponseStudent ReturnMaxACID(BO.Student objStudent)
        {

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                string responseCode = "", responseMessage = "";
                DataSet objResponse = new DataSet();
                string[] tableNames = new string[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@SchoolId", DbType.Int32, objStudent.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // The procedure is called by its dotted name as written; no inputs other than
                // @SchoolId are sent.
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "usdormeno1.GetMaxACIDFromStudentMaster", objResponse, tableNames, objSpParameters);
                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (objResponse != null)
                {
                    // When the first table has no rows, one entry with ACID 0 is added. A
                    // successful reply therefore always holds at least one entry, and "no rows"
                    // reads the same as a null ACID.
                    if (objResponse.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in objResponse.Tables[0].Rows)
                        {
                            // ACID is converted through its string form, so a value of 1045
                            // becomes "1045" and then 1045. DBNull becomes 0.
                            objStudentList.Add(new BO.Student
                            {
                                ACID = dr["ACID"] == DBNull.Value || dr["ACID"] == null ? 0 : Convert.ToInt32(dr["ACID"].ToString()),
                            });
                        }

                    }
                    else
                    {
                        objStudentList.Add(new BO.Student
                        {
                            ACID = 0,
                        });
                    }

                }

                var objresponsedata = new ResponseStudent()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList,
                };
                return objresponsedata;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                var objresponsedata = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
                return objresponsedata;
            }
        }
        /// <summary>
        /// Sends a comma-separated list of pupil ids, together with a branch id, to
        /// prDeleteStudentParmanentally as a table-valued parameter. It returns only the
        /// procedure's code and message with an empty list.
        /// </summary>
        public ResponseStudent DeleteStudentInBulk(BO.Student objStudent)
        {
            ResponseStudent objresponsedata = null;
            try
            {

                // Columns.Add with only a name makes a string column, so the ids are held in the
                // table as text.
                DataTable dtStudentIdList = new DataTable();
                dtStudentIdList.Columns.Add("StudentId");
                // Split keeps every piece as written. "12, 15,,20" yields rows "12", " 15", "" and
                // "20", with no trimming and the empty piece kept. A null StudentIdList throws
                // here, and the call returns code "0" before the procedure runs.
                var SplitStudentId = objStudent.StudentIdList.Split(new char[] { ',' });
                for (int i = 0; i < SplitStudentId.Length; i++)
                {
                    dtStudentIdList.Rows.Add(SplitStudentId[i]);
                }
                Hashtable ht = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                string responseCode = "", responseMessage = "";
                DataSet objResponse = new DataSet();
                string[] tableNames = new string[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // AddSQL is used instead of Add because a table-valued parameter needs
                // SqlDbType.Structured, which has no DbType counterpart.
                objSpParameters.AddSQL("@StudentIdList", SqlDbType.Structured, dtStudentIdList, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                // @Rcode is a string output here, unlike the Int16 used in AssignSection. Both are
                // read back with Convert.ToString.
                objSpParameters.Add("@Rcode", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "prDeleteStudentParmanentally", objSpParameters);
                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = responseCode;
                objresponsedata.responseMessage = responseMessage;
                objresponsedata.responseObject = objStudentList;



            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;

        }
        public ResponseStudent UpdateStudentInBulk(BO.Student objStudent)
        {
            ResponseStudent objresponsedata = null;
            try
            {

                Hashtable ht = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                DataSet objResponse = new DataSet();
                string[] tableNames = new string[] { "Question" };

                // Rows.Add below fills these columns by position. A column added, removed or moved
                // here must be matched at the same place in that call, or values land under the
                // wrong names.
                DataTable dt = new DataTable();
                dt.Columns.Add("InsertedUserID");
                dt.Columns.Add("HostelNo");
                dt.Columns.Add("MobileNo1");
                dt.Columns.Add("MobileNo2");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("StudentName");
                dt.Columns.Add("EnrollmentNo");
                dt.Columns.Add("FatherName");
                dt.Columns.Add("MotherName");
                dt.Columns.Add("GenderId");
                dt.Columns.Add("AddressLine1");
                dt.Columns.Add("AddressLine2");
                dt.Columns.Add("DOB");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("RollNo");
                dt.Columns.Add("AdmissionNo");
                dt.Columns.Add("CategoryId");
                dt.Columns.Add("AadharNumber");
                dt.Columns.Add("StudentType");
                dt.Columns.Add("FamilyIdNo");
                dt.Columns.Add("FatherAadharNo");
                dt.Columns.Add("MotherAadharNo");
                dt.Columns.Add("HouseName");
                dt.Columns.Add("UseTransport");
                dt.Columns.Add("UseCafeteria");
                dt.Columns.Add("BusNo");
                dt.Columns.Add("SRNNo");
                dt.Columns.Add("SiblingName");
                dt.Columns.Add("BloodGroup");
                dt.Columns.Add("SiblingClass");
                dt.Columns.Add("RegistrationNoix");
                dt.Columns.Add("RegistrationNox");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("PermanentEducationNum");
                dt.Columns.Add("CBSERollNoX");
                dt.Columns.Add("CBSERollNoXII");
                dt.Columns.Add("ApaarId");
                // A null StudentBulkUpdation throws here, and the procedure is not called.
                foreach (var item in objStudent.StudentBulkUpdation)
                {
                    // A row whose DOB is null or empty is still sent, with DBNull as its DOB, as the
                    // single-pupil saves send it. A DOB that is present must be exactly
                    // "dd-MM-yyyy". For example, "05-11-2012" becomes "2012-11-05". A value such
                    // as "5-11-2012" throws, and the whole batch is abandoned before the procedure
                    // is called.
                    object parsedDate = string.IsNullOrEmpty(item.DOB) ? (object)DBNull.Value : DateTime.ParseExact(item.DOB, "dd-MM-yyyy", CultureInfo.InvariantCulture).ToString("yyyy-MM-dd");

                    // The 37 values map by position onto the columns above. The AdmissionNo column
                    // is filled from item.AdmissionNumber, and the DOB column from parsedDate.
                    // Every other value goes into a string column as text.
                    dt.Rows.Add(item.InsertedUserID, item.HostelNo, item.MobileNo1, item.MobileNo2, item.StudentId, item.StudentName, item.EnrollmentNo, item.FatherName, item.MotherName, item.GenderId, item.AddressLine1, item.AddressLine2, parsedDate, item.SectionId, item.RollNo, item.AdmissionNumber, item.CategoryId, item.AadharNumber, item.StudentType, item.FamilyIdNo, item.FatherAadharNo, item.MotherAadharNo, item.HouseName, item.UseTransport, item.UseCafeteria, item.BusNo, item.SRNNo, item.SiblingName, item.BloodGroup, item.SiblingClass, item.RegistrationNoix, item.RegistrationNox, item.BranchId, item.PermanentEducationNum, item.CBSERollNoX, item.CBSERollNoXII, item.ApaarId);
                }
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                // The table is sent even when it has no rows. That happens when
                // StudentBulkUpdation is empty.
                objSpParameters.AddSQL("@StudentList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                // Only @Rcode and @Rmessage come back from this call; no result rows are read.
                objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "UpdateStudentInBulk", objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();

                // The returned code is parsed into StudentId, so "1" gives StudentId 1. A code
                // that is not an integer string makes Convert.ToInt32 throw. The catch then
                // reports code "0", although the procedure has already run.
                objStudentList.Add(new BO.Student
                {
                    StudentId = Convert.ToInt32(responseCode),
                });

                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = responseCode;
                objresponsedata.responseMessage = responseMessage;
                objresponsedata.responseObject = objStudentList;



            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;

        }
        /// <summary>
        /// Sends a pair of pupils (StudentId and PartnerId), the branch, the Action and the
        /// inserting user to SP_CreateRemoveSibling. Unlike AssignSection, the inserting user is
        /// taken from objStudent. It returns only the procedure's code and message with an empty
        /// list.
        /// </summary>
        public ResponseStudent CreateRemoveSibling(BO.Student objStudent)
        {
            ResponseStudent objresponsedata = null;
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                string responseCode = "", responseMessage = "";
                DataSet objResponse = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);

                objSpParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@PartnerId", DbType.Int32, objStudent.PartnerId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objSpParameters.Add("@InsertedUserID", DbType.Int32, objStudent.InsertedUserID, ParameterDirection.Input);
                // The IP address comes from CommonMethods.GetIPAddress at call time, not from
                // objStudent.
                objSpParameters.Add("@IPAddess", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objCommand.ExecuteDBQuery(CommandType.StoredProcedure, "SP_CreateRemoveSibling", objSpParameters);
                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = responseCode;
                objresponsedata.responseMessage = responseMessage;
                objresponsedata.responseObject = objStudentList;



            }
            catch (Exception ex)
            {
                objresponsedata = new ResponseStudent();
                objresponsedata.responseCode = "0";
                objresponsedata.responseMessage = ex.Message;
                objresponsedata.responseObject = null;
                return objresponsedata;
            }
            return objresponsedata;

        }
        /// <summary>
        /// Lists the pupils returned by SP_GetDeActiveStudentList for the given Action, class,
        /// section, branch, pupil and optional date range. Each row becomes a full BO.Student that
        /// also carries deactivation status, remarks, user and time.
        /// </summary>
        public ResponseStudent GetDeActiveStudentList(BO.Student objStudent)
        {

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                string responseCode = "", responseMessage = "";
                DataSet objResponse = new DataSet();
                string[] tableNames = new string[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStudent.Action, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objStudent.StudentId, ParameterDirection.Input);

                // A date must be exactly "dd-MM-yyyy". "05-11-2012" is sent as the string
                // "2012-11-05", while "5-11-2012" throws, and the call returns code "0" without
                // reaching the procedure. Null or empty sends DBNull instead.
                if (!string.IsNullOrEmpty(objStudent.FromDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@FromDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // ToDate follows the same rule as FromDate on its own, so one bound may be given
                // without the other.
                if (!string.IsNullOrEmpty(objStudent.ToDate))
                {
                    DateTime parsedDate = DateTime.ParseExact(objStudent.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objSpParameters.Add("@ToDate", DbType.String, parsedDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objSpParameters.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetDeActiveStudentList", objResponse, tableNames, objSpParameters);
                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                // Rows are mapped only when the procedure returns exactly one result set. With
                // none or several, the reply still succeeds, with the procedure's code and message
                // and an empty list.
                if (objResponse != null && objResponse.Tables.Count == 1)
                {
                    // Several properties read differently named columns, for example StudentId
                    // from StudentMasterId, State from StateName, BankAccountNo from
                    // ParentsAccountNumber, FeeGroupName from FeeGroup and DeActivateRemarks from
                    // DeActiveRemarks. Keep these pairs when the procedure's columns change.
                    foreach (DataRow dr in objResponse.Tables[0].Rows)
                    {
                        // Most Int32 fields use Convert.ToInt32 directly, so DBNull in a column
                        // such as CityId, TransportId or TerminalId throws and the whole list
                        // becomes code "0". Only FeeGroupId and ACID map null to 0. DOB,
                        // anniversaryDate and AdmissionDate come back as "dd-MM-yyyy" or null, the
                        // same form the date filters take. Text columns read DBNull as "".
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            Gender = Convert.ToString(dr["Gender"]),
                            GenderId = Convert.ToInt32(dr["GenderId"]),
                            CityName = Convert.ToString(dr["CityName"]),
                            CityId = Convert.ToInt32(dr["CityId"]),
                            State = Convert.ToString(dr["StateName"]),
                            StateId = Convert.ToInt32(dr["StateMasterId"]),
                            CountryName = Convert.ToString(dr["CountryName"]),
                            CountryId = Convert.ToInt32(dr["CountryMasterId"]),
                            Pincode = Convert.ToString(dr["Pincode"]),
                            DOB = dr["DOB"] == DBNull.Value || dr["DOB"] == null ? null : Convert.ToDateTime(dr["DOB"]).ToString("dd-MM-yyyy"),
                            AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                            AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                            MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                            MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                            LandlineNo = Convert.ToString(dr["LandlineNo"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            SubjectList = Convert.ToString(dr["ClassSubjectList"]),
                            ClassName = Convert.ToString(dr["ClassMasterName"]),
                            ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            HaveAppacces = Convert.ToInt32(dr["HaveAppacces"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            BranchName = Convert.ToString(dr["BranchName"]),
                            Section = Convert.ToString(dr["SectionName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            AadharNumber = Convert.ToString(dr["AadharNumber"]),
                            BankAccountNo = Convert.ToString(dr["ParentsAccountNumber"]),
                            AnniversaryDate = dr["anniversaryDate"] == DBNull.Value || dr["anniversaryDate"] == null ? null : Convert.ToDateTime(dr["anniversaryDate"]).ToString("dd-MM-yyyy"),
                            AdmissionDate = dr["AdmissionDate"] == DBNull.Value || dr["AdmissionDate"] == null ? null : Convert.ToDateTime(dr["AdmissionDate"]).ToString("dd-MM-yyyy"),
                            CategoryId = Convert.ToInt32(dr["CategoryId"]),
                            CategoryName = Convert.ToString(dr["CategoryName"]),
                            TransportId = Convert.ToInt32(dr["TransportId"]),
                            TransportName = Convert.ToString(dr["TransportName"]),
                            TerminalId = Convert.ToInt32(dr["TerminalId"]),
                            TerminalName = Convert.ToString(dr["TerminalName"]),
                            FatherJobName = Convert.ToString(dr["FatherJobName"]),
                            FatherMaxQualificationName = Convert.ToString(dr["FatherMaxQualificationName"]),
                            MotherJobName = Convert.ToString(dr["MotherJobName"]),
                            MotherMaxQualificationName = Convert.ToString(dr["MotherMaxQualificationName"]),
                            AdmissionStatus = Convert.ToString(dr["AdmissionStatus"]),
                            FeeGroupId = dr["FeeGroupId"] == DBNull.Value || dr["FeeGroupId"] == null ? 0 : Convert.ToInt32(dr["FeeGroupId"].ToString()),
                            FeeGroupName = Convert.ToString(dr["FeeGroup"]),
                            FatherAadharNo = Convert.ToString(dr["FatherAadharNo"]),
                            MotherAadharNo = Convert.ToString(dr["MotherAadharNo"]),
                            FamilyIdNo = Convert.ToString(dr["FamilyIdNo"]),
                            ACID = dr["ACID"] == DBNull.Value || dr["ACID"] == null ? 0 : Convert.ToInt32(dr["ACID"].ToString()),
                            HouseName = Convert.ToString(dr["HouseName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            StudentType = Convert.ToString(dr["StudentType"]),
                            SRNNo = Convert.ToString(dr["SRNNo"]),
                            SubCategory = Convert.ToString(dr["SubCategory"]),
                            AppDownload = Convert.ToString(dr["AppDownload"]),
                            DeActiveStatus = Convert.ToString(dr["DeActiveStatus"]),
                            DeActivateRemarks= Convert.ToString(dr["DeActiveRemarks"]),
                            DeactivatedBy= Convert.ToString(dr["DeactivatedBy"]),
                            DeactivatedDateTime= Convert.ToString(dr["DeactivatedDateTime"]),
                            
                        });
                    }
                }
                // On success the list may be empty but is never null; a null responseObject only
                // comes from the catch.
                var objresponsedata = new ResponseStudent()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList,
                };
                return objresponsedata;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                var objresponsedata = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
                return objresponsedata;
            }
        }
        /// <summary>
        /// Returns a short list of pupils for a branch, class and section: id, name, father's name,
        /// admission and roll numbers, class and section names. Like GetDeActiveStudentList, it
        /// maps rows only when exactly one result set comes back.
        /// </summary>
        public ResponseStudent GetStudentIdandName(BO.Student objStudent)
        {

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)(HttpContext.Current.Application["Setting"]))["ConnectionString"], true);
                string responseCode = "", responseMessage = "";
                DataSet objResponse = new DataSet();
                string[] tableNames = new string[] { "StudentMaster" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStudent.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudent.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudent.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "valbefen.GetStudentIdandName", objResponse, tableNames, objSpParameters);
                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<BO.Student> objStudentList = new List<BO.Student>();
                if (objResponse != null && objResponse.Tables.Count == 1)
                {
                    foreach (DataRow dr in objResponse.Tables[0].Rows)
                    {
                        // DBNull in StudentId throws and turns the reply into code "0".
                        // AdmissionNo is read from the AdmissionNumber column and Section from
                        // SectionName. Text fields become "" when null, because Convert.ToString
                        // maps DBNull to an empty string.
                        objStudentList.Add(new BO.Student
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            AdmissionNo = Convert.ToString(dr["AdmissionNumber"]),
                            RollNo = Convert.ToString(dr["RollNo"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            Section = Convert.ToString(dr["SectionName"]),

                        });
                    }
                }
                var objresponsedata = new ResponseStudent()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objStudentList,
                };
                return objresponsedata;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                var objresponsedata = new ResponseStudent()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null,
                };
                return objresponsedata;
            }
        }


    }
}
