/*
 * Saves and reads report-card marks and mark-entry locks by calling stored procedures in the
 * ReportCard schema on SQL Server. Every method follows the same steps. It builds a
 * CommandExecutor from the connection string held in the application's "Setting" table, puts the
 * inputs into SpParameters, runs one procedure, and turns the outcome into a response object. The
 * save methods pack a list of mark entries into a DataTable sent as one structured parameter, and
 * they pass back the procedure's @Rcode and @Rmessage. The readers copy result-set rows into typed
 * lists, wrap them in a single scholasticMasterBO, and choose the response code from the row
 * counts, while exceptions inside each try block become a response with code "0" and the exception
 * text; the methods read and write no instance state, so they need no call order.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.Reportcard.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.Reportcard.API
{
    public partial class scholasticMaster
    {
        /// <summary>
        /// Sends every entry of ScholasticMarksList to ReportCard.SaveScholasticMarksDetails in one
        /// call, as a structured table that includes a SubjectId column. Success or failure is
        /// whatever the procedure puts in its two output parameters. The response carries no data
        /// object.
        /// </summary>
        public ResponsescholasticMasterBO SaveScholasticMarksDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                // The columns are added without a type, so each is a string column and every value
                // is stored as text. With SqlDbType.Structured, SQL Server matches table-valued
                // parameter columns by position, so this order must match the procedure's table
                // type column for column.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SubjectId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("ExamToolId");
                dt.Columns.Add("AssignExamToolId");
                dt.Columns.Add("Session");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("CreatedBy");
                dt.Columns.Add("MarksObtain");
                // RowNo numbers the entries from 1 in list order. For example, three marks get
                // RowNo 1, 2 and 3, which gives the procedure a per-row index within this batch.
                int rowNo = 1;
                // An empty list sends a table with no rows, and the procedure decides what that
                // means. A null list throws at the foreach, so the catch returns code "0" with the
                // exception message.
                foreach (ScholasticMarksList list in objscholasticMasterBO.ScholasticMarksList)
                {
                    dt.Rows.Add(rowNo, list.StudentId, list.ClassId, list.SubjectId, list.ExamId, list.ExamToolId, list.AssignExamToolId, list.Session, list.BranchId, list.CreatedBy, list.MarksObtain);
                    rowNo++;
                }

                Hashtable htSetting = new Hashtable();
                // The connection string comes from a Hashtable stored in
                // HttpContext.Current.Application["Setting"] under "ConnectionString". Outside a
                // web request, or with that entry missing, this line throws and the catch path
                // answers instead.
                CommandExecutor obj = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The whole batch goes to the database as one parameter, so the procedure can
                // handle all rows in a single round trip.
                objSpParameters.AddSQL("@ScholasticMarksList", SqlDbType.Structured, dt);
                // Both output parameters are declared with placeholder values, and only the values
                // the procedure writes matter. They are read back only after the execute call
                // returns.
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // This procedure is run without filling a DataSet, so no result rows are read, and
                // ds stays empty.
                obj.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveScholasticMarksDetails", objSpParameters);
                // If the procedure leaves an output as NULL, Convert.ToString gives an empty
                // string. The caller then receives an empty code and message rather than an
                // exception.
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The numeric @Rcode is passed on as text, unchanged. Callers must interpret the
                // procedure's own code values.
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = Rcode;
                objResult.responseMessage = Rmessage; ;
                objResult.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any exception from building the table, reading settings or running the procedure
                // ends here. The exception text becomes the response message under code "0".
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }

        /// <summary>
        /// Instance state: SaveGetLockUnLockRecord builds a local list of the same name and does
        /// not fill this one.
        /// </summary>
        public List<LockUnLockList> objLockUnLockList { get; set; }

        /// <summary>
        /// Either stores lock states or lists them, depending on Action. Both ways run
        /// ReportCard.SaveGetLockUnLockRecord, send the lock table and the scalar filters together,
        /// and return the rows of the first result set as a LockUnLockList. The response code comes
        /// from the procedure only when Action is "save".
        /// </summary>
        public ResponsescholasticMasterBO SaveGetLockUnLockRecord(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                Hashtable htSetting = new Hashtable();
                CommandExecutor obj = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // A single name is supplied because only the first result set is read below.
                string[] RefTableNames = new string[] { "SchoolMaster" };

                // This is the row shape for the @LockUnLockStatusList table parameter, again
                // matched by column order. IsLocked goes in as text, like every other column.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("Session");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("SectionId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("CreatedBy");
                dt.Columns.Add("IsLocked");
                int rowNo = 1;
                // The table is built before any database work, so a null LockUnLockList fails here
                // even when Action only asks for a listing.
                foreach (LockUnLockList list in objscholasticMasterBO.LockUnLockList)
                {
                    dt.Rows.Add(rowNo, list.BranchId, list.Session, list.ClassId, list.SectionId, list.ExamId, list.CreatedBy, list.IsLocked);
                    rowNo++;
                }

                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The scalar filters travel alongside the table, so a listing call can send an
                // empty lock list and still narrow the rows by branch, session, class, section and
                // exam.
                objSpParameters.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", System.Data.DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                // ClassId, SectionId and ExamId are sent as strings here, while the mark-entry
                // readers send the same ids as Int32 or Int64.
                objSpParameters.Add("@ClassId", System.Data.DbType.String, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", System.Data.DbType.String, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", System.Data.DbType.String, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@ExamName", System.Data.DbType.String, objscholasticMasterBO.ExamName, ParameterDirection.Input);
                objSpParameters.AddSQL("@LockUnLockStatusList", SqlDbType.Structured, dt, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // ExecuteDataSet fills ds with the procedure's result sets. The output parameters
                // are read only after it returns.
                obj.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.SaveGetLockUnLockRecord", ds, RefTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));



                List<LockUnLockList> objLockUnLockList = new List<LockUnLockList>();
                List<SchoolMasterList> objSchoolMasterList = new List<SchoolMasterList>();

                if (ds != null)
                {
                    // This reads Tables[0] before checking the table count, so the procedure has
                    // to return at least one result set for the row mapping below to run.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns a DBNull column into an empty string.
                            // Convert.ToInt32 and Convert.ToBoolean throw on DBNull, so a NULL
                            // BranchId, ExamId or IsLocked fails the whole call through the catch.
                            objLockUnLockList.Add(new LockUnLockList
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                Session = Convert.ToString(dr["Session"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                IsLocked = Convert.ToBoolean(dr["IsLocked"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                            });
                        }
                    }
                    // The list is wrapped in a one-element list of scholasticMasterBO, so callers
                    // read responseObject[0].LockUnLockList.
                    List<scholasticMasterBO> result = new List<scholasticMasterBO>();
                    result.Add(new scholasticMasterBO { LockUnLockList = objLockUnLockList });

                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseObject = result;
                    if (ds.Tables.Count > 0)
                    {
                        // The ToLower comparison makes "Save", "SAVE" and "save" all count as a
                        // save. A null Action throws here and ends in the catch path.
                        if (objscholasticMasterBO.Action.ToLower() == "save")
                        {
                            objResult.responseCode = Rcode;
                            objResult.responseMessage = Rmessage;
                        }
                        else
                        {
                            // For every non-save action the code is fixed at "1", whatever the
                            // procedure wrote to @Rcode. This happens even when Tables[0] has no
                            // rows.
                            objResult.responseCode = "1";
                            objResult.responseMessage = "Show Record";
                        }
                        // RecordCount is the row count of the first result set only. For example,
                        // 5 returned lock rows give 5.
                        objResult.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // This branch gives code "0" with RecordCount 0, and responseObject keeps
                        // the empty wrapped list set above.
                        objResult.responseCode = "0";
                        objResult.responseMessage = "Record not found";
                        objResult.RecordCount = 0;
                    }
                }
                else
                {
                    // This path answers with code "0" and no response object.
                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseCode = "0";
                    objResult.responseMessage = "Returning value is null";
                    objResult.responseObject = null;
                    return objResult;
                }
            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }

        /// <summary>
        /// Loads what a co-scholastic marks-entry screen needs from
        /// ReportCard.GetCoScholasticDetailsForMarksEntry. The first result set holds one row per
        /// student with existing marks, and the second holds the assessment tools assigned to the
        /// exam. Both are returned inside one scholasticMasterBO.
        /// </summary>
        public ResponsescholasticMasterBO GetCoScholasticDetailsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                Hashtable htSetting = new Hashtable();
                CommandExecutor obj = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // Two names are supplied because the code reads two result sets, at index 0 for
                // students and index 1 for assigned tools.
                string[] RefTableNames = new string[] { "StudentList", "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", System.Data.DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", System.Data.DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                // The ids go to the procedure as integers. ClassId and SectionId are Int32, while
                // ExamId and StudentId are Int64.
                objSpParameters.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // The procedure's @StaffId is filled from AssignedStaffId on the request object.
                objSpParameters.Add("@StaffId", System.Data.DbType.Int32, objscholasticMasterBO.AssignedStaffId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", System.Data.DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                obj.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetCoScholasticDetailsForMarksEntry", ds, RefTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // These are locals of this call; the discipline reader builds its own.
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();

                if (ds != null)
                {
                    // The procedure must return at least one result set, or indexing Tables[0]
                    // throws and the catch answers.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull in any Convert.ToInt32 column throws and fails the whole
                            // load, while text columns become empty strings. MarksObtain is kept
                            // as text, so non-numeric entries pass through unchanged.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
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
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            });
                        }
                    }

                    // Tables[1] is read unconditionally, so the procedure must return a second
                    // result set even when it has no rows. Otherwise this throws and the catch
                    // answers.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            });
                        }
                    }

                    List<scholasticMasterBO> result = new List<scholasticMasterBO>();
                    // Both lists are always set, even when empty, so a caller finds them at
                    // responseObject[0] whenever the call does not fail.
                    result.Add(new scholasticMasterBO { ScholasticStudentsMarksList = objScholasticStudentsMarksList, ScholasticAssignedToolsList = objScholasticAssignedToolsList });

                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseObject = result;
                    // The response code depends only on whether student rows came back, not on the
                    // procedure's @Rcode or @Rmessage.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResult.responseCode = "1";
                        objResult.responseMessage = "Show Record";
                        // RecordCount adds both tables. For example, 30 student rows and 4 tool
                        // rows give 34.
                        objResult.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        // With no student rows, the code is "0" and the count is 0. The wrapped
                        // tools list is still returned and may hold rows.
                        objResult.responseCode = "0";
                        objResult.responseMessage = "Record not found";
                        objResult.RecordCount = 0;
                    }
                }
                else
                {
                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseCode = "0";
                    objResult.responseMessage = "Returning value is null";
                    objResult.responseObject = null;
                    return objResult;
                }
            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }



        /// <summary>
        /// Saves co-scholastic marks through ReportCard.SaveCoScholasticMarksDetails. It uses the
        /// same ScholasticMarksList input as the scholastic save, but drops SubjectId from the
        /// table and also sends the caller's IP address.
        /// </summary>
        public ResponsescholasticMasterBO SaveCoScholasticMarksDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                // This table has ten columns, with no SubjectId. A SubjectId on the input entries
                // is not sent, and the column order must match the procedure's table type.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("ExamToolId");
                dt.Columns.Add("AssignExamToolId");
                dt.Columns.Add("Session");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("CreatedBy");
                dt.Columns.Add("MarksObtain");
                int rowNo = 1;
                // RowNo again counts from 1 per entry. A null list throws and is answered by the
                // catch with code "0".
                foreach (ScholasticMarksList list in objscholasticMasterBO.ScholasticMarksList)
                {
                    dt.Rows.Add(rowNo, list.StudentId, list.ClassId, list.ExamId, list.ExamToolId, list.AssignExamToolId, list.Session, list.BranchId, list.CreatedBy, list.MarksObtain);
                    rowNo++;
                }

                Hashtable htSetting = new Hashtable();
                CommandExecutor obj = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The parameter is named @CoScholasticMarksList. The discipline save reuses the
                // same name and table shape.
                objSpParameters.AddSQL("@CoScholasticMarksList", SqlDbType.Structured, dt);
                // The address comes from CommonMethods.GetIPAddress at call time and is sent once
                // for the whole batch, not per row.
                objSpParameters.Add("@IpAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // As with the other saves, the outcome is known only through the output parameters
                // read next.
                obj.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveCoScholasticMarksDetails", objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = Rcode;
                objResult.responseMessage = Rmessage; ;
                objResult.responseObject = null;
            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }

        /// <summary>
        /// Loads the discipline marks-entry screen from ReportCard.GetDisciplineMarksEntryDetails,
        /// with the same two result sets and response rules as the co-scholastic reader. No staff
        /// filter is sent, and fewer student fields are mapped.
        /// </summary>
        public ResponsescholasticMasterBO GetDisciplineDetailsForMarksEntry(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                Hashtable htSetting = new Hashtable();
                CommandExecutor obj = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // Two names are supplied for two result sets: students at index 0 and assigned
                // tools at index 1.
                string[] RefTableNames = new string[] { "StudentList", "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@SchoolId", System.Data.DbType.Int32, objscholasticMasterBO.SchoolId, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@Session", System.Data.DbType.String, objscholasticMasterBO.Session, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", System.Data.DbType.Int32, objscholasticMasterBO.SectionId, ParameterDirection.Input);
                // The ExamId and StudentId filters are sent as Int64, as in the co-scholastic
                // reader.
                objSpParameters.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", System.Data.DbType.Int64, objscholasticMasterBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                obj.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetDisciplineMarksEntryDetails", ds, RefTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<ScholasticStudentsMarksList> objScholasticStudentsMarksList = new List<ScholasticStudentsMarksList>();
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();

                if (ds != null)
                {
                    // Tables[0] must exist, or this throws and the catch answers with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // CreatedBy, StaffName and UpdatedOn are not read here, so those
                            // properties keep their defaults on every student row. A DBNull in an
                            // integer column throws, as in the other readers.
                            objScholasticStudentsMarksList.Add(new ScholasticStudentsMarksList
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
                            });
                        }
                    }

                    // A second result set is required here too, even if it has no rows.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[1].Rows)
                        {
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                AssignExamToolId = Convert.ToInt32(dr["AssignExamToolId"]),
                            });
                        }
                    }

                    List<scholasticMasterBO> result = new List<scholasticMasterBO>();
                    result.Add(new scholasticMasterBO { ScholasticStudentsMarksList = objScholasticStudentsMarksList, ScholasticAssignedToolsList = objScholasticAssignedToolsList });

                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseObject = result;
                    // As before, student rows alone decide between "1" with the summed count and
                    // "0" with a count of 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objResult.responseCode = "1";
                        objResult.responseMessage = "Show Record";
                        // For example, 25 student rows and 3 discipline tool rows give a
                        // RecordCount of 28.
                        objResult.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                    }
                    else
                    {
                        objResult.responseCode = "0";
                        objResult.responseMessage = "Record not found";
                        objResult.RecordCount = 0;
                    }
                }
                else
                {
                    objResult = new ResponsescholasticMasterBO();
                    objResult.responseCode = "0";
                    objResult.responseMessage = "Returning value is null";
                    objResult.responseObject = null;
                    return objResult;
                }
            }
            catch (Exception ex)
            {
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }

        public ResponseClass<ScholasticAssignedToolsList> GetDisciplineToolsForDropDown(scholasticMasterBO objscholasticMasterBO)
        {
            try
            {
                Hashtable htSetting = new Hashtable();
                CommandExecutor obj = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // One name is supplied because only the first result set is read.
                string[] RefTableNames = new string[] { "AssignedToolsList" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", System.Data.DbType.String, objscholasticMasterBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", System.Data.DbType.Int32, objscholasticMasterBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", System.Data.DbType.Int32, objscholasticMasterBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@ExamId", System.Data.DbType.Int64, objscholasticMasterBO.ExamId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // Only the action, branch, class and exam are sent as filters, with ExamId as
                // Int64.
                obj.ExecuteDataSet(CommandType.StoredProcedure, "ReportCard.GetDisciplaneToolsForDropDown", ds, RefTableNames, objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                // This is a local list, like the lists of the other readers.
                List<ScholasticAssignedToolsList> objScholasticAssignedToolsList = new List<ScholasticAssignedToolsList>();
                if (ds != null)
                {

                    // The procedure must return at least one result set, or indexing Tables[0]
                    // throws and the catch returns the exception text with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Only the tool and exam ids and names are mapped. ClassId and
                            // AssignExamToolId stay at their defaults on each item.
                            objScholasticAssignedToolsList.Add(new ScholasticAssignedToolsList
                            {
                                ExamToolId = Convert.ToInt32(dr["ExamToolId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamToolName = Convert.ToString(dr["ExamToolName"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                            });
                        }
                    }
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The count passed is the row count of Tables[0], so it equals the number
                        // of items in the list.
                        return new ResponseClass<ScholasticAssignedToolsList>(Rmessage, Rcode, ds.Tables[0].Rows.Count, objScholasticAssignedToolsList);
                    }
                    else
                    {
                        // With no rows, the list is passed as null rather than empty. Callers must
                        // handle a null data list while the code and message still come from the
                        // procedure.
                        return new ResponseClass<ScholasticAssignedToolsList>(Rmessage, Rcode, 0, null);
                    }
                }
                else
                {
                    // This path gives a fixed "No Data Found" message with code "0".
                    return new ResponseClass<ScholasticAssignedToolsList>("No Data Found", "0", 0, null);
                }
            }
            catch (Exception ex)
            {
                // Exceptions from settings, the procedure or row conversion end here, returned as
                // code "0" with no data.
                return new ResponseClass<ScholasticAssignedToolsList>(ex.Message, "0", 0, null);
            }
        }



        /// <summary>
        /// Saves discipline marks through ReportCard.SaveDisciplineMarksDetails. It takes the same
        /// ScholasticMarksList input and the same ten-column table as the co-scholastic save, but
        /// sends no IP address, and the result is only the procedure's code and message.
        /// </summary>
        public ResponsescholasticMasterBO SaveDisciplineMarksDetails(scholasticMasterBO objscholasticMasterBO)
        {
            ResponsescholasticMasterBO objResult = null;
            try
            {
                // The column order must match the procedure's table type, and SubjectId is left
                // out as in the co-scholastic save.
                DataTable dt = new DataTable();
                dt.Columns.Add("RowNo");
                dt.Columns.Add("StudentId");
                dt.Columns.Add("ClassId");
                dt.Columns.Add("ExamId");
                dt.Columns.Add("ExamToolId");
                dt.Columns.Add("AssignExamToolId");
                dt.Columns.Add("Session");
                dt.Columns.Add("BranchId");
                dt.Columns.Add("CreatedBy");
                dt.Columns.Add("MarksObtain");
                int rowNo = 1;
                // A null list throws and reaches the catch. An empty list sends a table with no
                // rows.
                foreach (ScholasticMarksList list in objscholasticMasterBO.ScholasticMarksList)
                {
                    dt.Rows.Add(rowNo, list.StudentId, list.ClassId, list.ExamId, list.ExamToolId, list.AssignExamToolId, list.Session, list.BranchId, list.CreatedBy, list.MarksObtain);
                    rowNo++;
                }

                Hashtable htSetting = new Hashtable();
                CommandExecutor obj = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The parameter name is @CoScholasticMarksList, the same as in the co-scholastic
                // save, so renaming it here must match the discipline procedure's parameter.
                objSpParameters.AddSQL("@CoScholasticMarksList", SqlDbType.Structured, dt);
                objSpParameters.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // This is run with ExecuteDBQuery, so no result sets are read, and ds stays empty.
                obj.ExecuteDBQuery(CommandType.StoredProcedure, "ReportCard.SaveDisciplineMarksDetails", objSpParameters);
                string Rcode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                // The procedure's code and message are passed through as text, with no response
                // object.
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = Rcode;
                objResult.responseMessage = Rmessage; ;
                objResult.responseObject = null;
            }
            catch (Exception ex)
            {
                // Failures anywhere in the try block come back as code "0" with the exception
                // message.
                objResult = new ResponsescholasticMasterBO();
                objResult.responseCode = "0";
                objResult.responseMessage = ex.Message;
                objResult.responseObject = null;
                return objResult;
            }
            return objResult;
        }
    }
}
