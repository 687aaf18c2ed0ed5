/*
 * Reads and saves scholastic marks for report cards by calling stored procedures in the ReportCard
 * schema through CommandExecutor, using the connection string held in the application's "Setting"
 * table. Read methods fill a DataSet and copy each row into list objects. They wrap those lists in
 * a single scholasticMasterBO inside a one-item list and return it in a ResponsescholasticMasterBO
 * with a code, message and record count. Save methods pack the marks into a DataTable sent as a
 * structured parameter and pass the procedure's @Rcode and @Rmessage outputs back as the response.
 * Each public method catches any exception and returns code "0" with the exception message instead
 * of throwing.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Linq;
using System.Web;
using BusinessLayer.Reportcard.BO;
using System.Data.SqlClient;
using BusinessLayer.CommonClass;
using dal;
namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// One lazily created instance is shared by every caller. The list properties below live on
        /// this instance; the read methods build their lists locally and do not fill them.
        /// </summary>
        private static scholasticMaster objectscholasticMaster;
        /// <summary>
        /// Creates the instance on the first read and hands back that same object on every later
        /// read, so all callers share one scholasticMaster and any state stored on it.
        /// </summary>
        public static scholasticMaster _getInstance
        {
            get
            {
                if (objectscholasticMaster == null)
                {
                    objectscholasticMaster = new scholasticMaster();
                }
                return objectscholasticMaster;
            }
        }

        #region GetStringOrInt
        /// <summary>
        /// Reads a column as text without throwing. A column the table lacks and a DBNull value
        /// both give an empty string, so the result cannot tell those two cases apart. Any other
        /// value goes through Convert.ToString.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || (dr[columnName] == DBNull.Value))
            {
                return string.Empty;
            }
            else
            {
                return Convert.ToString(dr[columnName]);
            }
        }

        /// <summary>
        /// Integer counterpart of GetString: a missing column or DBNull gives 0, which looks the
        /// same as a stored zero. Other values go through Convert.ToInt32, which rounds a
        /// fractional number to the nearest even integer on a tie (12.5 becomes 12, 13.5 becomes
        /// 14) and throws for text that is not a whole number.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (!dr.Table.Columns.Contains(columnName) || (dr[columnName] == DBNull.Value))
            {
                return 0;
            }
            else
            {
                return Convert.ToInt32(dr[columnName]);
            }
        }
        #endregion

        #region ReportCard

        /// <summary>
        /// Loads the students of one class and section with their marks for a subject, test type
        /// and term. Rows of the single result set become ScholasticStudentsMarksList items. The
        /// response is code "1" with the row count when rows came back, otherwise code "0" with an
        /// empty list still attached.
        /// </summary>
        public ResponsescholasticMasterBO GetScholasticStudentWithMarks(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO _Response = null;
            try
            {
                Hashtable htab = new Hashtable();

                bool isNeedToClose = isNeedToClose = true;
                // HttpContext.Current is set only while a web request is being handled, so a call
                // outside a request throws and ends in the catch below with code "0". The casts
                // throw the same way if "Setting" is not a Hashtable or its ConnectionString entry
                // is not a string.
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], isNeedToClose);

                DataSet ds = new DataSet();
                // Names the one result set the procedure returns. The rows are read back through
                // ds.Tables[0], so the position of the set is what counts here, not its name.
                string[] aListTableNames = new string[] { "StudentList" };

                // SpParameters object is created.
                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);

                // Add various parameters and its values.
                objSPParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSPParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSPParam.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                objSPParam.Add("@CommonMasterValueCode", DbType.Int32, objscholasticMasterBO.CommonMasterValueCode, ParameterDirection.Input);
                objSPParam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                // @Rcode and @Rmessage are declared as outputs so the procedure's status can be
                // read after execution. This method reads them but builds its own code and message
                // from the row count.
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticStudentWithMarksCommon", ds, aListTableNames, objSPParam);
                string rcode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Convert.ToInt32 throws on a DBNull id column, which stops the whole read
                        // and sends it to the catch. Convert.ToString turns DBNull into an empty
                        // string, so null text columns simply come through as empty strings.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Column names differ from property names in two places:
                            // SubjectMasterID fills SubjectId and CommonMasterValueName fills
                            // TestType. Renaming any column read here in the procedure makes the
                            // DataRow indexer throw an ArgumentException, and the method returns
                            // code "0".
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TestType = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                MaxMarks = Convert.ToString(dr["MaxMarks"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                AssignedMaximumMarks = Convert.ToString(dr["AssignedMaximumMarks"])
                            });
                        }
                    }
                    List<scholasticMasterBO> _objscholasticMasterBO;
                    _objscholasticMasterBO = new List<scholasticMasterBO>();
                    // Callers receive a list holding exactly one scholasticMasterBO, whose
                    // ScholasticStudentsMarksList carries every row, rather than one BO per
                    // student.
                    _objscholasticMasterBO.Add(new scholasticMasterBO { ScholasticStudentsMarksList = objScholasticStudentsMarksList });

                    _Response = new ResponsescholasticMasterBO();
                    _Response.responseObject = _objscholasticMasterBO;

                    // Example: 32 returned rows give responseCode "1", "Show Record" and
                    // RecordCount 32. Zero rows give code "0" and RecordCount 0, but
                    // responseObject still holds the BO with its empty list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        _Response.responseCode = "1";
                        _Response.responseMessage = "Show Record";
                        _Response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        _Response.responseCode = "0";
                        _Response.responseMessage = "Record not found";
                        _Response.RecordCount = 0;
                    }
                }
                else
                {
                    // This branch returns code "0" with a null responseObject. The empty-rows case
                    // above instead keeps a BO with an empty list.
                    _Response = new ResponsescholasticMasterBO();
                    _Response.responseCode = "0";
                    _Response.responseMessage = "Returning value is null";
                    _Response.responseObject = null;
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // Any failure, from the configuration lookup through the row mapping, lands here.
                // The partly built list is dropped, and the response carries only code "0" and the
                // exception text.
                _Response = new ResponsescholasticMasterBO();
                _Response.responseCode = "0";
                _Response.responseMessage = ex.Message;
                _Response.responseObject = null;
                return _Response;
            }
            return _Response;
        }

        public ResponsescholasticMasterBO SaveScholasticStudentMarks(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO _Response = null;
            try
            {
                // Columns are added without a type, so each is a string column and every value,
                // ids and marks included, is stored in its string form for SQL Server to convert.
                // Table-valued parameters are matched to the table type by column position, so
                // this column order must follow the database type.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("SubjectName");
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("MaxMarks");
                dt.Columns.Add("MarksObtain");
                // RowNo numbers the rows from 1 in list order, so three marks get RowNo 1, 2 and
                // 3. A null ScholasticMarksList makes the foreach throw, which the catch returns
                // as code "0". An empty list sends an empty table.
                int k = 1;
                foreach (ScholasticMarksList a in objscholasticMasterBO.ScholasticMarksList)
                {
                    dt.Rows.Add(k, a.StudentId, a.SubjectName, a.SubjectId, a.MaxMarks, a.MarksObtain);
                    k++;
                }

                Hashtable htab = new Hashtable();

                bool isNeedToClose = isNeedToClose = true;
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], isNeedToClose);

                DataSet ds = new DataSet();
                // SpParameters object is created.
                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);

                // Add various parameters and its values.
                objSPParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSPParam.Add("@CreatedBy", DbType.Int32, objscholasticMasterBO.CreatedBy, ParameterDirection.Input);
                objSPParam.Add("@CommonMasterValueCode", DbType.Int32, objscholasticMasterBO.CommonMasterValueCode, ParameterDirection.Input);
                objSPParam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                objSPParam.Add("@TestType", DbType.String, objscholasticMasterBO.TestType, ParameterDirection.Input);
                objSPParam.Add("@IsDisplayOnApp", DbType.String, objscholasticMasterBO.IsDisplayOnApp, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured sends the DataTable as a table-valued parameter
                // rather than as a scalar value.
                objSPParam.AddSQL("@ScholasticMarksList", SqlDbType.Structured, dt, ParameterDirection.Input);
                // The caller's IP address is read from CommonMethods at call time and sent with
                // the batch.
                objSPParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without reading result sets. The outcome is
                // known only through the two output parameters read next.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveScholasticStudentMarks", objSPParam);
                string rcode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));
                _Response = new ResponsescholasticMasterBO();
                // responseCode is whatever @Rcode held, converted to text. Its values are
                // therefore set by the procedure and not limited to the "1" and "0" used by the
                // read methods.
                _Response.responseCode = rcode;
                _Response.responseMessage = rMessage;
                _Response.responseObject = null;
            }
            catch (Exception ex)
            {
                // If building the table, reading configuration or executing the procedure throws,
                // the output parameters are never read. The response then reports code "0" with
                // the exception message.
                _Response = new ResponsescholasticMasterBO();
                _Response.responseCode = "0";
                _Response.responseMessage = ex.Message;
                _Response.responseObject = null;
                return _Response;
            }
            return _Response;
        }
        /// <summary>
        /// Variant of SaveScholasticStudentMarks that carries TestType and CommonMasterValueCode on
        /// each row instead of as scalar parameters, so one call can hold marks for several test
        /// types. It calls ReportCard.SaveScholasticStudentMarks1 and otherwise builds its response
        /// the same way.
        /// </summary>
        public ResponsescholasticMasterBO SaveScholasticStudentMarks1(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO _Response = null;
            try
            {
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("SubjectName");
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("MaxMarks");
                dt.Columns.Add("MarksObtain");
                // The two extra columns come last, matching the two values added at the end of
                // each Rows.Add call. Their position must agree with the table type that
                // SaveScholasticStudentMarks1 expects.
                dt.Columns.Add("TestType");
                dt.Columns.Add("CommonMasterValueCode");
                int k = 1;
                foreach (ScholasticMarksList a in objscholasticMasterBO.ScholasticMarksList)
                {
                    dt.Rows.Add(k, a.StudentId, a.SubjectName, a.SubjectId, a.MaxMarks, a.MarksObtain, a.TestType, a.CommonMasterValueCode);
                    k++;
                }

                Hashtable htab = new Hashtable();

                bool isNeedToClose = isNeedToClose = true;
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], isNeedToClose);

                DataSet ds = new DataSet();
                // SpParameters object is created.
                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);

                // Add various parameters and its values.
                objSPParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSPParam.Add("@CreatedBy", DbType.Int32, objscholasticMasterBO.CreatedBy, ParameterDirection.Input);
                // No @TestType or @CommonMasterValueCode parameter is sent here, since each row of
                // the table carries its own.
                objSPParam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                objSPParam.Add("@IsDisplayOnApp", DbType.String, objscholasticMasterBO.IsDisplayOnApp, ParameterDirection.Input);
                objSPParam.AddSQL("@ScholasticMarksList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSPParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveScholasticStudentMarks1", objSPParam);
                string rcode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));
                _Response = new ResponsescholasticMasterBO();
                _Response.responseCode = rcode;
                _Response.responseMessage = rMessage;
                _Response.responseObject = null;
            }
            catch (Exception ex)
            {
                _Response = new ResponsescholasticMasterBO();
                _Response.responseCode = "0";
                _Response.responseMessage = ex.Message;
                _Response.responseObject = null;
                return _Response;
            }
            return _Response;
        }
        #endregion

        #region Report Card For Final
        /// <summary>
        /// Because _getInstance hands every caller the same object, a value set on these properties
        /// is seen by all callers that share the instance.
        /// </summary>
        public List<DisciplineMarksList> objDisciplineMarksList { get; set; }
        public List<GradeSubjectMarksList> objGradeSubjectMarksList { get; set; }

        /// <summary>
        /// Builds the data for one student's final report card from four result sets read in this
        /// order: school details, scholastic marks, co-scholastic marks and discipline marks. Each
        /// set fills its own list, and all four lists are attached to one scholasticMasterBO.
        /// </summary>
        public ResponsescholasticMasterBO GetFinalReportCardReport(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO _Response = null;
            try
            {
                Hashtable htab = new Hashtable();

                bool isNeedToClose = isNeedToClose = true;
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], isNeedToClose);

                DataSet ds = new DataSet();
                // The four names line up with result sets 0 to 3, and the code reads them by
                // index. If the procedure returns fewer than four sets, ds.Tables[n] throws and
                // the method returns code "0".
                string[] aListTableNames = new string[] { "SchoolMaster", "ScholasticStudentList", "CoscholasticStudentList", "DisciplineStudentList" };

                // SpParameters object is created.
                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);

                // Add various parameters and its values.
                objSPParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                // Branch, class, section, student and term are all passed as inputs; how they
                // narrow the rows is decided inside the procedure.
                objSPParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSPParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSPParam.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSPParam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetFinalReportCardReport", ds, aListTableNames, objSPParam);
                string rcode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();

                if (ds != null)
                {
                    // Every row of the school set is kept. Null text columns become empty strings.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Besides the fields shared with GetAwardList, this mapping reads
                            // Palace, Releasingdate and TeacherSignaturePath. The procedure must
                            // return those columns, or the row access throws.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                BranchId = Convert.ToString(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AddressLine3 = Convert.ToString(dr["AddressLine3"]),
                                AddressLine4 = Convert.ToString(dr["AddressLine4"]),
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
                    // Each scholastic row carries the student's details together with a subject
                    // mark (SubjectMasterID, MaxMarks, MarksObtain). Unlike the other mark
                    // readers, it also reads MotherName, AadharNumber, DOB, BloodGroup, Height,
                    // Weight, RemarksTerm1, CBSESubjectCode, Additional, SectionRank and
                    // ClassRank.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TestType = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                MaxMarks = Convert.ToString(dr["MaxMarks"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                AadharNumber = Convert.ToString(dr["AadharNumber"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                BloodGroup = Convert.ToString(dr["BloodGroup"]),
                                Height = Convert.ToString(dr["Height"]),
                                Weight = Convert.ToString(dr["Weight"]),
                                RemarksTerm1 = Convert.ToString(dr["RemarksTerm1"]),
                                CBSESubjectCode = Convert.ToString(dr["CBSESubjectCode"]),
                                Additional = Convert.ToString(dr["Additional"]),
                                SectionRank = Convert.ToString(dr["SectionRank"]),
                                ClassRank = Convert.ToString(dr["ClassRank"])
                            });
                        }
                    }
                    // The third set, named CoscholasticStudentList, goes into StudentsMarksList.
                    // Its rows are read with a single Marks column and no subject, maximum marks
                    // or obtained marks.
                    if (ds.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[2].Rows)
                        {
                            objStudentsMarksList.Add(new StudentsMarksList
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
                    // The fourth set is read with the same columns as the third and fills
                    // DisciplineMarksList.
                    if (ds.Tables[3].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[3].Rows)
                        {
                            objDisciplineMarksList.Add(new DisciplineMarksList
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

                    List<scholasticMasterBO> _objscholasticMasterBO;
                    _objscholasticMasterBO = new List<scholasticMasterBO>();
                    // All four lists are attached even when empty, so a caller can read each
                    // property without a null check.
                    _objscholasticMasterBO.Add(new scholasticMasterBO { ScholasticStudentsMarksList = objScholasticStudentsMarksList, SchoolMasterList = objSchoolMasterList, StudentsMarksList = objStudentsMarksList, DisciplineMarksList = objDisciplineMarksList });

                    _Response = new ResponsescholasticMasterBO();
                    _Response.responseObject = _objscholasticMasterBO;

                    // Code "1" depends on the DataSet holding any table, not on row counts, so a
                    // report whose four tables are all empty still returns code "1" with
                    // RecordCount 0. Example: 1 school row, 12 scholastic, 5 co-scholastic and 3
                    // discipline rows give RecordCount 21.
                    if (ds.Tables.Count > 0)
                    {
                        _Response.responseCode = "1";
                        _Response.responseMessage = "Show Record";
                        _Response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count;
                    }
                    else
                    {
                        _Response.responseCode = "0";
                        _Response.responseMessage = "Record not found";
                        _Response.RecordCount = 0;
                    }
                }
                else
                {
                    _Response = new ResponsescholasticMasterBO();
                    _Response.responseCode = "0";
                    _Response.responseMessage = "Returning value is null";
                    _Response.responseObject = null;
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // A missing column in any of the four sets, a DBNull in an integer column or too
                // few result sets all end here. None of the lists built so far are returned.
                _Response = new ResponsescholasticMasterBO();
                _Response.responseCode = "0";
                _Response.responseMessage = ex.Message;
                _Response.responseObject = null;
                return _Response;
            }
            return _Response;
        }

        /// <summary>
        /// Fetches an award list for one class, section, subject and term: school details from the
        /// first result set and scholastic marks from the second. The response has the same shape
        /// as the final report, but StudentsMarksList and DisciplineMarksList stay empty.
        /// </summary>
        public ResponsescholasticMasterBO GetAwardList(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO _Response = null;
            try
            {
                Hashtable htab = new Hashtable();

                bool isNeedToClose = isNeedToClose = true;
                CommandExecutor objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], isNeedToClose);

                DataSet ds = new DataSet();
                // Only two result sets are read, by index 0 and 1. A procedure returning fewer
                // makes the indexer throw, and the method returns code "0".
                string[] aListTableNames = new string[] { "SchoolMaster", "ScholasticStudentList" };

                // SpParameters object is created.
                SpParameters objSPParam = new SpParameters(RdbmsType.SqlServer);
                // Add various parameters and its values.
                objSPParam.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSPParam.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSPParam.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSPParam.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                objSPParam.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                objSPParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSPParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetAwardList", ds, aListTableNames, objSPParam);
                string rcode = Convert.ToString(objSPParam.GetOutputParamValue("@Rcode"));
                string rMessage = Convert.ToString(objSPParam.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This school mapping stops at BranchLogo and does not set Palace,
                            // Releasingdate or TeacherSignaturePath. The procedure therefore need
                            // not return those columns for this call.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                BranchId = Convert.ToString(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                LandlineNo = Convert.ToString(dr["LandlineNo"]),
                                Pincode = Convert.ToString(dr["Pincode"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                AddressLine3 = Convert.ToString(dr["AddressLine3"]),
                                AddressLine4 = Convert.ToString(dr["AddressLine4"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"])
                            });
                        }
                    }
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            // Same column mapping as GetScholasticStudentWithMarks, except that
                            // AssignedMaximumMarks is not read here.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                CommonMasterCode = Convert.ToInt32(dr["CommonMasterCode"]),
                                CommonMasterValueCode = Convert.ToInt32(dr["CommonMasterValueCode"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TestType = Convert.ToString(dr["CommonMasterValueName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                MaxMarks = Convert.ToString(dr["MaxMarks"]),
                                MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }

                    List<scholasticMasterBO> _objscholasticMasterBO;
                    _objscholasticMasterBO = new List<scholasticMasterBO>();
                    // The two lists never filled by this method are still attached, as empty
                    // lists, so the BO has the same four lists as in GetFinalReportCardReport.
                    _objscholasticMasterBO.Add(new scholasticMasterBO { ScholasticStudentsMarksList = objScholasticStudentsMarksList, SchoolMasterList = objSchoolMasterList, StudentsMarksList = objStudentsMarksList, DisciplineMarksList = objDisciplineMarksList });

                    _Response = new ResponsescholasticMasterBO();
                    _Response.responseObject = _objscholasticMasterBO;

                    // Example: one school row and 40 mark rows give code "1" with RecordCount 41.
                    // As in GetFinalReportCardReport, code "1" is returned even when both tables
                    // are empty, with RecordCount 0.
                    if (ds.Tables.Count > 0)
                    {
                        _Response.responseCode = "1";
                        _Response.responseMessage = "Show Record";
                        _Response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        _Response.responseCode = "0";
                        _Response.responseMessage = "Record not found";
                        _Response.RecordCount = 0;
                    }
                }
                else
                {
                    _Response = new ResponsescholasticMasterBO();
                    _Response.responseCode = "0";
                    _Response.responseMessage = "Returning value is null";
                    _Response.responseObject = null;
                    return _Response;
                }
            }
            catch (Exception ex)
            {
                // Any failure here returns code "0" with the exception message and a null
                // responseObject. The school and mark lists built before the failure are
                // discarded.
                _Response = new ResponsescholasticMasterBO();
                _Response.responseCode = "0";
                _Response.responseMessage = ex.Message;
                _Response.responseObject = null;
                return _Response;
            }
            return _Response;
        }
        #endregion
    }
}
