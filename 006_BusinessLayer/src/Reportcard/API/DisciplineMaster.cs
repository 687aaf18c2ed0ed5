/*
 * Moves discipline assignments and student discipline marks between callers and four SQL Server
 * stored procedures in the ReportCard schema. Each method reads the connection string from the
 * application-wide "Setting" hashtable, builds an SpParameters set, runs the procedure through
 * CommandExecutor, and wraps the result in a ResponseDisciplineMasterBO. The two Save methods pack
 * the incoming lists into DataTables sent as table-valued parameters, then return the procedure's
 * @Rcode and @Rmessage as they are. The two Get methods map the first result table into a DTO list
 * inside one DisciplineMasterBO, and set code "1" or "0" from whether any rows came back. Every
 * method turns an exception into code "0" with the exception message instead of throwing.
 */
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
    /// Exposes a single shared instance through _getInstance. The list properties on it are
    /// reassigned on every Get call; each call fills and returns its own local list.
    /// </summary>
    public class DisciplineMaster
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static DisciplineMaster objectDisciplineMaster;
        public static DisciplineMaster _getInstance
        {
            get
            {
                // The first read creates the instance and later reads reuse it, so the list
                // properties below belong to one object that every caller shares.
                if (objectDisciplineMaster == null)
                {
                    objectDisciplineMaster = new DisciplineMaster();
                }
                return objectDisciplineMaster;
            }
        }
        /// <summary>
        /// Sends every class in ClassIdList and every value in CoscholasticValueList to
        /// ReportCard.SaveDisciplineClassAssignment in one call, with branch, creator, master code,
        /// term name and the client IP. The response carries only the procedure's code and message;
        /// responseObject is null.
        /// </summary>
        public ResponseDisciplineMasterBO SaveDisciplineClassAssignment(DisciplineMasterBO objDisciplineMasterBO)
        {

            ResponseDisciplineMasterBO objResponse = null;
            try
            {
                // SqlClient matches table-valued parameter columns by position, so this column
                // order must follow the procedure's table type. Columns added with only a name are
                // string columns, so ClassId is sent as text and converted by the server.
                DataTable CoscholasticClassList = new DataTable();
                CoscholasticClassList.Columns.Add("RowNo");
                CoscholasticClassList.Columns.Add("ClassId");

                DataTable CoscholasticValueList = new DataTable();
                CoscholasticValueList.Columns.Add("RowNo");
                CoscholasticValueList.Columns.Add("CommonMasterValueCode");

                // RowNo starts at 1 and follows list order: ClassIdList with class ids 7 and 9
                // gives rows (1, 7) and (2, 9). If ClassIdList is null, the foreach throws and the
                // catch returns code "0" with the exception message.
                int count = 1;
                foreach (ClassIdList o in objDisciplineMasterBO.ClassIdList)
                {
                    CoscholasticClassList.Rows.Add(count, o.ClassId);
                    count++;
                }

                // The counter is reset so the value table is also numbered from 1, independent of
                // how many classes were added.
                count = 1;
                foreach (var dt in objDisciplineMasterBO.CoscholasticValueList)
                {
                    CoscholasticValueList.Rows.Add(count, dt.CommonMasterValueCode);
                    count++;
                }

                // HttpContext.Current is null outside a web request, so this line throws there and
                // the catch turns it into a "0" response.
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htSetting["ConnectionString"];
                CommandExecutor objCommandExecute = new CommandExecutor(strConnectionString, true);

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);


                objSpParameters.Add("@BranchId", DbType.Int32, objDisciplineMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objDisciplineMasterBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@CommonMasterCode", DbType.Int32, objDisciplineMasterBO.CommonMasterCode, ParameterDirection.Input);
                objSpParameters.Add("@TermName", DbType.String, objDisciplineMasterBO.TermName, ParameterDirection.Input);
                // AddSQL is used here because DbType has no table-valued type;
                // SqlDbType.Structured carries the DataTable as a table-valued parameter.
                objSpParameters.AddSQL("@CoscholasticClassList", SqlDbType.Structured, CoscholasticClassList, ParameterDirection.Input);
                objSpParameters.AddSQL("@CoscholasticValueList", SqlDbType.Structured, CoscholasticValueList, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters are registered before execution so that GetOutputParamValue
                // can read them by name once the procedure has finished.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecute.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveDisciplineClassAssignment", objSpParameters);

                // Convert.ToString turns a null or DBNull output into an empty string, so the
                // response code may be "" rather than null.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                objResponse = new ResponseDisciplineMasterBO();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Exceptions share code "0" with other failures; only the message tells them
                // apart.
                objResponse = new ResponseDisciplineMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Assigned the list each GetDisciplineClassAssignment call builds; because the instance is
        /// shared, it holds the list from the most recent call by any caller.
        /// </summary>
        public List<DisciplineList> objDisciplineList { get; set; }
        /// <summary>
        /// Looks up the discipline values assigned for one branch, class, master code and term, and
        /// maps each row of the first result set to a DisciplineList.
        /// </summary>
        public ResponseDisciplineMasterBO GetDisciplineClassAssignment(DisciplineMasterBO objDisciplineMasterBO)
        {

            ResponseDisciplineMasterBO objResponse = null;
            string responseMessage;
            string responseCode;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htSetting["ConnectionString"];
                CommandExecutor objCommandExecute = new CommandExecutor(strConnectionString, true);

                DataSet dsInstallment = new DataSet();
                // The name is given to the first result set, but rows below are read by index
                // through Tables[0], so the name has no effect on the mapping.
                string[] strTableNames = { "CategoryList" };



                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);


                objSpParameters.Add("@BranchId", DbType.Int32, objDisciplineMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objDisciplineMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@CommonMasterCode", DbType.Int32, objDisciplineMasterBO.CommonMasterCode, ParameterDirection.Input);
                objSpParameters.Add("@TermName", DbType.String, objDisciplineMasterBO.TermName, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Tables[0] below needs at least one result set; if the procedure returns none,
                // the indexer throws and the catch reports the exception message.
                objCommandExecute.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetDisciplineClassAssignment", dsInstallment, strTableNames, objSpParameters);

                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<DisciplineList> disciplineList = new List<DisciplineList>();
                objDisciplineList = disciplineList;

                if (dsInstallment != null)
                {
                    if (dsInstallment.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsInstallment.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on DBNull, so a null Id, code or ClassId in
                            // any row fails the whole call into the catch. The string fields,
                            // including UploadDate and IsActive, become "" instead.
                            disciplineList.Add(new DisciplineList()
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                CommonMasterCode = Convert.ToInt32(row["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(row["CommonMasterValueCode"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                CommonMasterValueName = Convert.ToString(row["CommonMasterValueName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                TermName = Convert.ToString(row["TermName"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                IsActive = Convert.ToString(row["IsActive"])

                            });

                        }
                    }


                    // The rows go into a single DisciplineMasterBO wrapper inside a one-element
                    // list; the wrapper is returned even when no rows came back, so responseObject
                    // is then an empty list holder and not null.
                    List<DisciplineMasterBO> _disciplineList = new List<DisciplineMasterBO>();
                    _disciplineList.Add(new DisciplineMasterBO()
                    {

                        DisciplineList = disciplineList


                    });

                    objResponse = new ResponseDisciplineMasterBO();
                    objResponse.responseObject = _disciplineList;
                    // The response code is decided here from the row count, not from @Rcode: for
                    // example, 4 rows give code "1", "Show Record" and RecordCount 4, and 0 rows
                    // give code "0" and "Record not found".
                    if (dsInstallment.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsInstallment.Tables[0].Rows.Count;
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
                    objResponse = new ResponseDisciplineMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseDisciplineMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Assigned the list each GetDisciplineStudentMarks call builds, so it holds the list from
        /// the latest call on the shared instance.
        /// </summary>
        public List<StudentsMarksList> objStudentsMarksList { get; set; }
        /// <summary>
        /// Fetches one row per student for a class, section, discipline value code and term, with
        /// the student's marks, and follows the same result and response rules as
        /// GetDisciplineClassAssignment.
        /// </summary>
        public ResponseDisciplineMasterBO GetDisciplineStudentMarks(DisciplineMasterBO objDisciplineMasterBO)
        {

            ResponseDisciplineMasterBO objResponse = null;
            string responseMessage;
            string responseCode;
            try
            {
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htSetting["ConnectionString"];
                CommandExecutor objCommandExecute = new CommandExecutor(strConnectionString, true);

                DataSet dsInstallment = new DataSet();
                string[] strTableNames = { "CategoryList" };



                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);


                objSpParameters.Add("@ClassId", DbType.Int32, objDisciplineMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objDisciplineMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@CommonMasterValueCode", DbType.Int32, objDisciplineMasterBO.CommonMasterValueCode, ParameterDirection.Input);
                objSpParameters.Add("@TermName", DbType.String, objDisciplineMasterBO.TermName, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The same result-set rule applies: a procedure that returns no table makes
                // Tables[0] throw into the catch.
                objCommandExecute.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetDisciplineStudentMarks", dsInstallment, strTableNames, objSpParameters);

                responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                List<StudentsMarksList> studentsMarksList = new List<StudentsMarksList>();
                objStudentsMarksList = studentsMarksList;

                if (dsInstallment != null)
                {
                    if (dsInstallment.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsInstallment.Tables[0].Rows)
                        {
                            // Marks is kept as a string, so a student with no mark yet comes
                            // through as "" rather than failing. The five integer fields throw on
                            // DBNull.
                            studentsMarksList.Add(new StudentsMarksList()
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                ClassId = Convert.ToInt32(row["ClassId"]),
                                SectionId = Convert.ToInt32(row["SectionId"]),
                                CommonMasterCode = Convert.ToInt32(row["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(row["CommonMasterValueCode"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                AdmissionNumber = Convert.ToString(row["AdmissionNumber"]),
                                RollNo = Convert.ToString(row["RollNo"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                ImagePath = Convert.ToString(row["ImagePath"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                CommonMasterValueName = Convert.ToString(row["CommonMasterValueName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                TermName = Convert.ToString(row["TermName"]),
                                Marks = Convert.ToString(row["Marks"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),

                            });

                        }
                    }


                    // Wrapped in one DisciplineMasterBO, so callers read the rows from
                    // responseObject[0].StudentsMarksList.
                    List<DisciplineMasterBO> _disciplineList = new List<DisciplineMasterBO>();
                    _disciplineList.Add(new DisciplineMasterBO()
                    {

                        StudentsMarksList = studentsMarksList


                    });

                    objResponse = new ResponseDisciplineMasterBO();
                    objResponse.responseObject = _disciplineList;
                    if (dsInstallment.Tables[0].Rows.Count > 0)
                    {
                        objResponse.responseCode = "1";
                        objResponse.responseMessage = "Show Record";
                        objResponse.RecordCount = dsInstallment.Tables[0].Rows.Count;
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
                    objResponse = new ResponseDisciplineMasterBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;

                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                objResponse = new ResponseDisciplineMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }
        /// <summary>
        /// Saves marks for every entry in StudentsMarksList through
        /// ReportCard.SaveDisciplineStudentMarks in one call, keyed by branch, creator, class and
        /// term, and returns the procedure's code and message.
        /// </summary>
        public ResponseDisciplineMasterBO SaveDisciplineStudentMarks(DisciplineMasterBO objDisciplineMasterBO)
        {

            ResponseDisciplineMasterBO objResponse = null;
            try
            {
                // These five columns must stay in this order to match the procedure's table type
                // by position; all are string columns, so StudentId and the value code are sent as
                // text.
                DataTable CoscholasticStudentMarksList = new DataTable();
                CoscholasticStudentMarksList.Columns.Add("RowNo");
                CoscholasticStudentMarksList.Columns.Add("StudentId");
                CoscholasticStudentMarksList.Columns.Add("CommonMasterValueCode");
                CoscholasticStudentMarksList.Columns.Add("CommonMasterValueName");
                CoscholasticStudentMarksList.Columns.Add("Marks");

                // RowNo numbers the entries from 1 in list order: two entries give RowNo 1 and 2.
                // A null StudentsMarksList throws in the foreach and ends in the catch.
                int count = 1;
                foreach (StudentsMarksList o in objDisciplineMasterBO.StudentsMarksList)
                {
                    CoscholasticStudentMarksList.Rows.Add(count, o.StudentId, o.CommonMasterValueCode, o.CommonMasterValueName, o.Marks);
                    count++;
                }


                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string strConnectionString = (string)htSetting["ConnectionString"];
                CommandExecutor objCommandExecute = new CommandExecutor(strConnectionString, true);

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);


                objSpParameters.Add("@BranchId", DbType.Int32, objDisciplineMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objDisciplineMasterBO.CreatedBy, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objDisciplineMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@TermName", DbType.String, objDisciplineMasterBO.TermName, ParameterDirection.Input);
                objSpParameters.AddSQL("@CoscholasticStudentMarksList", SqlDbType.Structured, CoscholasticStudentMarksList, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading a result set; only the output
                // parameters are read afterwards.
                objCommandExecute.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveDisciplineStudentMarks", objSpParameters);

                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));


                // The code and message come straight from the procedure, so success or failure is
                // whatever @Rcode says.
                objResponse = new ResponseDisciplineMasterBO();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                objResponse = new ResponseDisciplineMasterBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;

                return objResponse;
            }
            return objResponse;
        }
    }
}
