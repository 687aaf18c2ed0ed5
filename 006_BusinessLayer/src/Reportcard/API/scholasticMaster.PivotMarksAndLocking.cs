/*
 * Each public method here runs one SQL Server stored procedure for report cards and wraps what it
 * returns in a ResponsescholasticMasterBO whose responseObject is a one-item list of
 * scholasticMasterBO. Every call follows the same path: it reads the connection string from the
 * "Setting" hashtable in ASP.NET application state, fills SpParameters from the incoming
 * scholasticMasterBO, runs the procedure into a new DataSet, and maps the tables it gets back by
 * position. The two pivot methods return the first table as a JSON string. The two locking methods
 * send a batch of class/section lock flags as a table-valued parameter and map the lock rows that
 * come back. The final-report method maps four result sets into four typed lists. Any exception
 * becomes responseCode "0" carrying the exception message, so callers test responseCode rather
 * than catching.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;


namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Returns pivoted marks for one class, section, subject and term as a JSON string instead
        /// of typed objects, so every column the procedure returns reaches the caller without a
        /// matching class. The response is "1"/"Show Record" with RecordCount equal to the row
        /// count when rows come back, and "0"/"Record not found" with an empty string when none do.
        /// </summary>
        public ResponsescholasticMasterBO GetScholasticStudentWithPivotMarks(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO obj = null;
            try
            {
                // This lookup only works inside a web request. If HttpContext.Current is null, or
                // the application has no "Setting" entry, a dereference on this line or the next
                // throws, and the catch returns responseCode "0".
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];

                // Each call builds its own executor and DataSet, so nothing is shared or cached
                // between calls or between methods.
                CommandExecutor cmd = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet ds = new DataSet();

                // This name is passed to ExecuteDataSet together with ds. The code below reads the
                // table by index 0, not by this name.
                string[] strTable = new string[] { "StudentList"};


                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parameters.Add("@SubjectId", DbType.Int32, objscholasticMasterBO.SubjectId, ParameterDirection.Input);
                parameters.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                // The output parameters are declared with placeholder values and read only after
                // ExecuteDataSet returns. In this method they do not set the response code, which
                // comes from the row count.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetScholasticStudentWithPivotMarks", ds, strTable, parameters);
                // Convert.ToString returns "" for a null or DBNull output value, so Rcode and
                // Rmessage are strings and never null.
                String Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                string jsonList = "";
                if (ds !=null)
                {
                   
                    // If the procedure returned no result set, Tables[0] throws
                    // IndexOutOfRangeException and the catch reports it as code "0" with that
                    // exception's message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Newtonsoft writes a DataTable as a JSON array with one object per row,
                        // keyed by column name, so two students give "[{...},{...}]". With zero
                        // rows jsonList stays "" rather than "[]", and callers must handle an
                        // empty string.
                        jsonList = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    
                    // The response carries exactly one scholasticMasterBO on this path even when
                    // no rows came back, so responseObject is non-null here.
                    var responseObject = new List<scholasticMasterBO>();
                    responseObject.Add(new scholasticMasterBO()
                    {
                        DTScholasticMarksList=jsonList
                        
                    });

                    obj = new ResponsescholasticMasterBO();
                    obj.responseObject = responseObject;

                    // Worked case: 35 rows give responseCode "1" and RecordCount 35, while 0 rows
                    // give "0", "Record not found" and RecordCount 0. In both cases
                    // DTScholasticMarksList is still set.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        obj.responseCode = "1";
                        obj.responseMessage = "Show Record";
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        obj.responseCode = "0";
                        obj.responseMessage = "Record not found";
                        obj.RecordCount = 0;
                    }
                }
                else
                {
                    // Unlike the found and not-found paths, this one leaves responseObject null,
                    // so callers must check for null before reading the list.
                    obj = new ResponsescholasticMasterBO();
                    obj.responseCode = "0";
                    obj.responseMessage = "Returning value is null";
                    obj.responseObject = null;
                    return obj;
                }
            }
            catch (Exception ex)
            {
                // Every failure ends here with the same shape, whether it is a settings lookup, a
                // connection, a procedure error or a missing table. Only ex.Message survives; the
                // exception type and stack trace are not returned.
                obj = new ResponsescholasticMasterBO();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
                obj.responseObject = null;
                return obj;
            }
            return obj;
        }

        /// <summary>
        /// This is instance state. The locking calls build a local list of the same name and do
        /// not fill it.
        /// </summary>
        public List<ScholasticEvaluationLockingList> objScholasticEvaluationLockingList { get; set; }
        /// <summary>
        /// Either saves or reads lock flags per class and section for a term and sub-term. Action
        /// is passed to the procedure and also decides whether the response code comes from the
        /// procedure (save) or is fixed at "1". In both modes the rows of the first result table
        /// are mapped to ScholasticEvaluationLockingList items.
        /// </summary>
        public ResponsescholasticMasterBO SaveGetScholasticEvaluationLockingRecord(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO obj = null;
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];

                CommandExecutor cmd = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet ds = new DataSet();

                // This name goes to ExecuteDataSet. The rows are read from Tables[0] as
                // lock-status records whatever name the table is given here.
                string[] strTable = new string[] { "SchoolMaster" };
                // This table is the value of the @ClassIdSectionIdLockStatus table-valued
                // parameter. The columns are added without a type, so they are string columns and
                // each value is stored as text. SQL Server maps a table-valued parameter's columns
                // by position, so this column order must match the table type the procedure
                // declares.
                DataTable ClassIdSectionIdLockStatus = new DataTable();
                ClassIdSectionIdLockStatus.Columns.Add("RowNo");
                ClassIdSectionIdLockStatus.Columns.Add("ClassId");
                ClassIdSectionIdLockStatus.Columns.Add("SectionId");
                ClassIdSectionIdLockStatus.Columns.Add("IsLockecd");
                // RowNo is generated here rather than taken from the input. It numbers the entries
                // from 1 in list order, so three entries get 1, 2 and 3.
                int RowNo = 1;  // Row counter  
                // This loop runs for every Action, reads included. A null
                // ClassIdSectionIdLockStatus list throws here before the procedure runs and is
                // reported through the catch. An empty list sends an empty table.
                foreach (var roles in objscholasticMasterBO.ClassIdSectionIdLockStatus)
                {
                    ClassIdSectionIdLockStatus.Rows.Add(RowNo, roles.ClassId, roles.SectionId, roles.IsLockecd);
                    RowNo++;
                }

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                // Parameter names must match the names the procedure declares exactly, including
                // "@Branchd" as written; renaming only one side makes SQL Server reject the call.
                parameters.Add("@Branchd", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parameters.Add("@SubTermName", DbType.String, objscholasticMasterBO.SubTermName, ParameterDirection.Input);
                parameters.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                // AddSQL with SqlDbType.Structured sends the DataTable as a table-valued
                // parameter, a SQL Server feature, so this call is tied to the SqlServer RdbmsType
                // chosen above.
                parameters.AddSQL("@ClassIdSectionIdLockStatus", SqlDbType.Structured, ClassIdSectionIdLockStatus, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objscholasticMasterBO.CreatedBy, ParameterDirection.Input);
                // The IP address is taken from CommonMethods.GetIPAddress at call time, not from
                // the input object, so it reflects the current request.
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.SaveGetScholasticEvaluationLockingRecord", ds, strTable, parameters);
                String Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // These local lists are separate from the objScholasticEvaluationLockingList
                // property declared above; only this local list is placed in the response.
                List<ScholasticEvaluationLockingList> objScholasticEvaluationLockingList = new List<ScholasticEvaluationLockingList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (ds != null)
                {

                    // Only the first result table is mapped. Each column is read by name, so a
                    // column the procedure does not return throws ArgumentException and fails the
                    // whole call. Convert.ToString turns DB NULL into "", so a missing UploadDate
                    // arrives as "".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach(DataRow dr in ds.Tables[0].Rows)
                        {
                            objScholasticEvaluationLockingList.Add(new ScholasticEvaluationLockingList
                            {
                                ClassId = Convert.ToString(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                SubTermName = Convert.ToString(dr["SubTermName"]),
                                IsLockecd = Convert.ToString(dr["IsLockecd"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }
                    

                    // The list is attached even when it is empty, so a successful call always
                    // returns one scholasticMasterBO with a non-null
                    // ScholasticEvaluationLockingList.
                    var responseObject = new List<scholasticMasterBO>();
                    responseObject.Add(new scholasticMasterBO()
                    {
                        ScholasticEvaluationLockingList = objScholasticEvaluationLockingList

                    });

                    obj = new ResponsescholasticMasterBO();
                    obj.responseObject = responseObject;

                    // In both save and read modes, RecordCount is the number of lock rows in the
                    // first table.
                    if (ds.Tables.Count > 0)
                    {
                        // ToLower makes the comparison case-insensitive, so "Save" and "SAVE" take
                        // the save path, while any other value, such as a read action, reports
                        // "1"/"Show Record". A null Action throws here only after the procedure
                        // call has completed, so the response is code "0" even though the
                        // procedure already ran.
                        if (objscholasticMasterBO.Action.ToLower() == "save")
                        {
                            // On save, the caller sees the procedure's own outcome. responseCode
                            // is the text of the Int16 output, for example "1", or "" if the
                            // procedure left it null.
                            obj.responseCode = Rcode;
                            obj.responseMessage = Rmessage;
                        }
                        else
                        {
                            obj.responseCode = "1";
                            obj.responseMessage = "Show Record";
                        }
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        obj.responseCode = "0";
                        obj.responseMessage = "Record not found";
                        obj.RecordCount = 0;
                    }
                }
                else
                {
                    obj = new ResponsescholasticMasterBO();
                    obj.responseCode = "0";
                    obj.responseMessage = "Returning value is null";
                    obj.responseObject = null;
                    return obj;
                }
            }
            catch (Exception ex)
            {
                obj = new ResponsescholasticMasterBO();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
                obj.responseObject = null;
                return obj;
            }
            return obj;
        }


        public ResponsescholasticMasterBO SaveGetScholasticEvaluationLockingRecordCommon(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO obj = null;
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];

                CommandExecutor cmd = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] strTable = new string[] { "SchoolMaster" };
                // This is the same positional table-valued parameter layout as in the non-Common
                // method: untyped string columns RowNo, ClassId, SectionId and IsLockecd, in that
                // order.
                DataTable ClassIdSectionIdLockStatus = new DataTable();
                ClassIdSectionIdLockStatus.Columns.Add("RowNo");
                ClassIdSectionIdLockStatus.Columns.Add("ClassId");
                ClassIdSectionIdLockStatus.Columns.Add("SectionId");
                ClassIdSectionIdLockStatus.Columns.Add("IsLockecd");
                int RowNo = 1;  // Row counter  
                // A null lock list throws before the procedure runs, and an empty list sends an
                // empty table, as in the other locking method.
                foreach (var roles in objscholasticMasterBO.ClassIdSectionIdLockStatus)
                {
                    ClassIdSectionIdLockStatus.Rows.Add(RowNo, roles.ClassId, roles.SectionId, roles.IsLockecd);
                    RowNo++;
                }

                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@Branchd", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parameters.Add("@SubTermName", DbType.String, objscholasticMasterBO.SubTermName, ParameterDirection.Input);
                // This is the only parameter this variant adds. It carries CommonMasterValueCode
                // to the procedure under the name @TestTypeCode.
                parameters.Add("@TestTypeCode", DbType.String, objscholasticMasterBO.CommonMasterValueCode, ParameterDirection.Input);
                parameters.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                parameters.Add("@Action", DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                parameters.AddSQL("@ClassIdSectionIdLockStatus", SqlDbType.Structured, ClassIdSectionIdLockStatus, ParameterDirection.Input);
                parameters.Add("@CreatedBy", DbType.Int32, objscholasticMasterBO.CreatedBy, ParameterDirection.Input);
                parameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // This calls the Common procedure. It must accept every parameter above, including
                // @TestTypeCode, or SQL Server rejects the call and the catch answers "0".
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.SaveGetScholasticEvaluationLockingRecordCommon", ds, strTable, parameters);
                String Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticEvaluationLockingList> objScholasticEvaluationLockingList = new List<ScholasticEvaluationLockingList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (ds != null)
                {

                    // Rows are mapped with the same column names as in the non-Common method, so
                    // both procedures must return the same lock-row shape.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objScholasticEvaluationLockingList.Add(new ScholasticEvaluationLockingList
                            {
                                ClassId = Convert.ToString(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TermName = Convert.ToString(dr["TermName"]),
                                SubTermName = Convert.ToString(dr["SubTermName"]),
                                IsLockecd = Convert.ToString(dr["IsLockecd"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                    }


                    var responseObject = new List<scholasticMasterBO>();
                    responseObject.Add(new scholasticMasterBO()
                    {
                        ScholasticEvaluationLockingList = objScholasticEvaluationLockingList

                    });

                    obj = new ResponsescholasticMasterBO();
                    obj.responseObject = responseObject;

                    if (ds.Tables.Count > 0)
                    {
                        // This uses the same case-insensitive "save" check: on save the
                        // procedure's @Rcode and @Rmessage pass through, and any other Action gets
                        // "1"/"Show Record".
                        if (objscholasticMasterBO.Action.ToLower() == "save")
                        {
                            obj.responseCode = Rcode;
                            obj.responseMessage = Rmessage;
                        }
                        else
                        {
                            obj.responseCode = "1";
                            obj.responseMessage = "Show Record";
                        }
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        obj.responseCode = "0";
                        obj.responseMessage = "Record not found";
                        obj.RecordCount = 0;
                    }
                }
                else
                {
                    obj = new ResponsescholasticMasterBO();
                    obj.responseCode = "0";
                    obj.responseMessage = "Returning value is null";
                    obj.responseObject = null;
                    return obj;
                }
            }
            catch (Exception ex)
            {
                obj = new ResponsescholasticMasterBO();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
                obj.responseObject = null;
                return obj;
            }
            return obj;
        }

        /// <summary>
        /// Builds one student's final report card from four result sets, read by position 0 to 3
        /// and named here SchoolMaster, ScholasticStudentList, CoscholasticStudentList and
        /// DisciplineStudentList. The four mapped lists go into one scholasticMasterBO, and
        /// RecordCount is the total row count across all four tables.
        /// </summary>
        public ResponsescholasticMasterBO GetFinalReportCardReportModelSector4(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO obj = null;
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];

                CommandExecutor cmd = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet ds = new DataSet();

                // The code indexes Tables[0] through Tables[3], so the procedure must return at
                // least four result sets in this order. With fewer, indexing throws and the catch
                // answers "0", even if the earlier tables were valid.
                string[] strTable = new string[] { "SchoolMaster", "ScholasticStudentList", "CoscholasticStudentList", "DisciplineStudentList" };


                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                parameters.Add("@BranchId", DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parameters.Add("@StudentId", DbType.Int32, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                parameters.Add("@TermName", DbType.String, objscholasticMasterBO.TermName, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmd.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetFinalReportCardReportModelSector4", ds, strTable, parameters);
                // The output values are read but not used for the response code; success here
                // depends only on whether tables came back.
                String Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<StudentsMarksList> objStudentsMarksList = new List<StudentsMarksList>();
                List<DisciplineMarksList> objDisciplineMarksList = new List<DisciplineMarksList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();
                if (ds !=null)
                {
                    // First table: school and branch details, mapped entirely with
                    // Convert.ToString, so DB NULL values become "" and never throw.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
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

                    // Second table: IDs and codes go through Convert.ToInt32, which throws on DB
                    // NULL or non-numeric text, so one bad row fails the whole report. Two
                    // properties are filled from differently named columns: SubjectId comes from
                    // "SubjectMasterID" and TestType from "CommonMasterValueName".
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
                                Additional = Convert.ToString(dr["Additional"])
                            });
                        }
                    }

                    // Third table: the same integer and string rules as above. Marks stays a
                    // string, so non-numeric values such as grades pass through unchanged.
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
                    // Fourth table: it has the same column set as the third but goes into
                    // DisciplineMarksList, so the two result sets must stay in this order.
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

                    // Every list is created before mapping, so the caller gets empty lists, not
                    // nulls, for any table with no rows.
                    var responseObject = new List<scholasticMasterBO>();
                    responseObject.Add(new scholasticMasterBO()
                    {
                        ScholasticStudentsMarksList = objScholasticStudentsMarksList,
                        SchoolMasterList=objSchoolMasterList,
                        StudentsMarksList=objStudentsMarksList,
                        DisciplineMarksList = objDisciplineMarksList,
                    });
                    obj = new ResponsescholasticMasterBO();
                    obj.responseObject = responseObject;
                    // Worked case: 1 school row, 24 scholastic, 6 co-scholastic and 3 discipline
                    // rows give RecordCount 34. Unlike the pivot methods, four empty tables still
                    // give code "1" with RecordCount 0, so callers must check RecordCount or the
                    // lists to detect "no data".
                    if (ds.Tables.Count > 0)
                    {
                        obj.responseCode = "1";
                        obj.responseMessage = "Show Record";
                        obj.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count;
                    }
                    else
                    {
                        obj.responseCode = "0";
                        obj.responseMessage = "Record not found";
                        obj.RecordCount = 0;
                    }
                }
                else
                {
                    obj = new ResponsescholasticMasterBO();
                    obj.responseCode = "0";
                    obj.responseMessage = "Returning value is null";
                    obj.responseObject = null;
                    return obj;
                }

            }
            catch (Exception ex)
            {
                obj = new ResponsescholasticMasterBO();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
                obj.responseObject = null;
                return obj;
            }
            return obj;
        }


        /// <summary>
        /// Returns pivoted test marks for a class, section and test type as JSON, following the
        /// same path and response rules as GetScholasticStudentWithPivotMarks. It differs in two
        /// ways: ClassId is sent as text, and the procedure is named without a schema.
        /// </summary>
        public ResponsescholasticMasterBO GetTestmarksreportWithPivot(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO obj = null;
            try
            {
                Hashtable htSetting = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];

                CommandExecutor cmd = new CommandExecutor((string)htSetting["ConnectionString"], true);

                DataSet ds = new DataSet();

                string[] strTable = new string[] { "StudentList" };


                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);

                // @ClassId is declared as DbType.String here, unlike the other methods, so
                // Convert.ToString turns the value into text; a ClassId of 7 is sent as "7".
                parameters.Add("@ClassId", DbType.String, Convert.ToString(objscholasticMasterBO.ClassId), ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                parameters.Add("@TestType", DbType.String, objscholasticMasterBO.TestType, ParameterDirection.Input);
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // SQL Server resolves an unqualified procedure name against the connecting user's
                // default schema and then dbo, not the ReportCard schema named in the other calls.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "GetTestmarksreportWithPivot", ds, strTable, parameters);
                String Rcode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                String Rmessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                string jsonList = "";
                if (ds !=null)
                {

                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // With no rows, jsonList stays "" rather than "[]", so an empty result
                        // reaches the caller as an empty string.
                        jsonList = JsonConvert.SerializeObject(ds.Tables[0]);
                    }

                    var responseObject = new List<scholasticMasterBO>();
                    responseObject.Add(new scholasticMasterBO()
                    {
                        DTScholasticMarksList = jsonList

                    });

                    obj = new ResponsescholasticMasterBO();
                    obj.responseObject = responseObject;

                    // The response code depends only on the first table's row count. For example,
                    // 12 rows give "1" and RecordCount 12.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        obj.responseCode = "1";
                        obj.responseMessage = "Show Record";
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        obj.responseCode = "0";
                        obj.responseMessage = "Record not found";
                        obj.RecordCount = 0;
                    }
                }
                else
                {
                    obj = new ResponsescholasticMasterBO();
                    obj.responseCode = "0";
                    obj.responseMessage = "Returning value is null";
                    obj.responseObject = null;
                    return obj;
                }
            }
            catch (Exception ex)
            {
                // All failures, including a missing table or a wrong parameter name, are reported
                // as code "0" with the exception message and a null responseObject.
                obj = new ResponsescholasticMasterBO();
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
                obj.responseObject = null;
                return obj;
            }
            return obj;
        }

    }

}
