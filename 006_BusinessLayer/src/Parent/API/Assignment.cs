/*
 * Wraps the stored procedures behind student assignment work: saving a student's uploaded files,
 * listing assignments and replies by branch, class, section, subject or date, listing the students
 * who have not replied to an assignment, and saving checked files. Every public method follows the
 * same path: it reads the connection string from the ASP.NET application state, fills an
 * SpParameters set, runs one procedure through CommandExecutor, reads the @Rcode and @Rmessage
 * output values, and copies the rows of the first result table into a ResponseAssignmentBO. Any
 * exception is caught in the method itself and returned as responseCode "0" with the exception
 * text, so callers never see a throw. The methods share no state, so they can be called in any
 * order on the single instance from _getInstance.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.Parent.BO;
using dal;
using System.Web;
using BusinessLayer.CommonClass;
namespace BusinessLayer.Parent.API
{
    /// <summary>
    /// Each method builds its own executor, parameter set and DataSet on every call. Nothing from a
    /// call is stored on the instance, so the one shared object handed out by _getInstance carries
    /// no per-request data.
    /// </summary>
    public class Assignment
    {
        /// <summary>
        /// Static backing field for _getInstance. It stays null until the first read of that
        /// property and then holds the same object for the life of the application domain.
        /// </summary>
        private static Assignment assignment;
        public static Assignment _getInstance
        {
            get
            {
                // The object is created lazily on the first read, and every later read returns
                // that same object.
                if (assignment == null)
                {
                    assignment = new Assignment();
                }
                return assignment;
            }
        }
        /// <summary>
        /// Turns a comma-separated list of file paths into a one-column table and passes it with
        /// the student, file and category values to Parent.proc_SaveAssignment. The procedure is
        /// only called when at least one path row exists. The response carries the procedure's own
        /// code and message, and RecordCount is the number of paths sent.
        /// </summary>
        public ResponseAssignmentBO SaveStudentAssignment(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommonMethods objCommonMethods = new CommonMethods();
                DataTable dt = new DataTable();
                DataSet ds;
                // The table has a single FilePath column, and each split path becomes one row of
                // it. That shape has to match the table type the procedure expects for the
                // structured @FilePath parameter.
                dt.Columns.Add("FilePath");                
                // An empty string skips the split and leaves the table with no rows, which leads
                // to the error branch below. A null list still passes this test, and the Split
                // call then throws; the catch turns that into a "0" response.
                if (objAssignmentBO.filePathList != string.Empty)
                {
                    // Paths are not trimmed and empty pieces are kept. For example, "a.pdf,
                    // b.pdf," yields three rows: "a.pdf", " b.pdf" with a leading space, and "",
                    // so RecordCount is 3.
                    string[] partsfile = objAssignmentBO.filePathList.Split(',');

                    foreach (var part in partsfile)
                    {
                        
                        dt.Rows.Add(part);
                    }

                }
                // A non-empty input string always yields at least one row, because Split never
                // returns an empty array. So this branch is skipped only when filePathList was
                // exactly empty.
                if (dt.Rows.Count > 0)
                {
                    // The connection string comes from a Hashtable stored under "Setting" in
                    // HttpContext.Current.Application. Outside a live ASP.NET request,
                    // HttpContext.Current is null, and the resulting exception ends in the catch
                    // block.
                    CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    // The single name is passed along with the DataSet. This method reads nothing
                    // back from the result tables, only the output parameters.
                    string[] dTableNames = { "Student Master" };
                    SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                    parms.Add("@StudentId", DbType.String, objAssignmentBO.StudentId, ParameterDirection.Input);
                    parms.Add("@FileId", DbType.String, objAssignmentBO.FileId, ParameterDirection.Input);
                    // SqlDbType.Structured sends the whole DataTable as one SQL Server
                    // table-valued parameter. All paths therefore reach the procedure in a single
                    // call rather than one call per file.
                    parms.AddSQL("@FilePath", SqlDbType.Structured, dt, ParameterDirection.Input);
                    parms.Add("@FileTitle", DbType.String, objAssignmentBO.FileTitle, ParameterDirection.Input);
                    parms.Add("@FileDescription", DbType.String, objAssignmentBO.FileDescription, ParameterDirection.Input);
                    parms.Add("@FileCategoryCode", DbType.String, objAssignmentBO.FIleCategoryCode, ParameterDirection.Input);
                    // The caller's IP address comes from CommonMethods.GetIPAddress and is sent
                    // with the save.
                    parms.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);                   
                    // @Rcode and @Rmessage are output parameters the procedure fills. Their
                    // starting values 0 and "" only seed the parameters.
                    parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    ds = new DataSet();
                    cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "Parent.proc_SaveAssignment", ds, dTableNames, parms);
                    // Convert.ToString turns the Int16 code into text, so a procedure result of 1
                    // becomes "1". A DBNull output would become an empty string.
                    var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                    var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                    objResponseAssignmentBO.responseCode = rCode;
                    objResponseAssignmentBO.responseMessage = rMessage;
                    // This is the count of paths handed to the procedure, not a count of rows the
                    // database reports as saved.
                    objResponseAssignmentBO.RecordCount = dt.Rows.Count;
                }
                else
                {
                    
                    // Reached only for an empty path list. The procedure is not called, and the
                    // caller gets code "0" with a fixed message.
                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Some error occured while file upload please contact technical team";
                    objResponseAssignmentBO.RecordCount = 0;

                }

            }

            catch (Exception ex)
            {

                // Every failure lands here: a missing application setting, a database error, or a
                // null path list. The caller gets code "0", the exception text and a zero count.
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
                objResponseAssignmentBO.RecordCount = 0;


            }
            return objResponseAssignmentBO;
        }

        public List<AssignmentGroupList> objAssignmentGroupList { get; set; }
        /// <summary>
        /// Picks which filters to send to RALVINEX.GetStudentAssignmentinGroup based on Action,
        /// then maps each result row to an AssignmentGroupList. The list is returned inside a
        /// single AssignmentBO in responseObject. The filters widen step by step: pageload uses
        /// only the branch; date uses only the date range; branch, class and section each add one
        /// more id along with the dates; Subject also adds the subject.
        /// </summary>
        public ResponseAssignmentBO GetAssignmentGroupList(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // @Action is sent with the caller's original casing. Only the branch choice below
                // compares it in lower case.
                parms.Add("@Action", DbType.String, objAssignmentBO.Action, ParameterDirection.Input);
                // A null Action throws here before any parameters are chosen, and the catch
                // returns code "0". Any Action that matches none of the branches sends only
                // @Action and the two output parameters.
                if (objAssignmentBO.Action.ToLower() == "pageload")
                {
                    // On page load, branch is the only filter sent. Class, section and both dates
                    // go as DBNull.
                    parms.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@BranchId", DbType.Int32, objAssignmentBO.BranchId, ParameterDirection.Input);
                    parms.Add("@SectionId", DbType.Int32 ,DBNull.Value, ParameterDirection.Input);
                    parms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                else if (objAssignmentBO.Action.ToLower() == "date")
                {
                    // The "date" action filters on the date range alone, so branch, class and
                    // section are all sent as DBNull.
                    parms.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Both dates must be in exact dd-MM-yyyy form with two-digit day and month.
                    // Any other form, or a null string, throws, and the catch returns code "0"
                    // with the parse error text.
                    DateTime parsedDateFrom = DateTime.ParseExact(objAssignmentBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedDateTo = DateTime.ParseExact(objAssignmentBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed date is sent as text in year-month-day order. Only the field
                    // order changes; the day, month and year values stay the same.
                    parms.Add("@FromDate", DbType.String, parsedDateFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, parsedDateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objAssignmentBO.Action.ToLower() == "branch")
                {
                    // The "branch" action adds the branch id to the date range and leaves class
                    // and section as DBNull.
                    parms.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@BranchId", DbType.Int32, objAssignmentBO.BranchId, ParameterDirection.Input);
                    parms.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    DateTime parsedDateFrom = DateTime.ParseExact(objAssignmentBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedDateTo = DateTime.ParseExact(objAssignmentBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@FromDate", DbType.String, parsedDateFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, parsedDateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objAssignmentBO.Action.ToLower() == "class")
                {
                    // The "class" action sends class and branch together with the dates, and
                    // leaves only section as DBNull.
                    parms.Add("@ClassId", DbType.Int32, objAssignmentBO.ClassId, ParameterDirection.Input);
                    parms.Add("@BranchId", DbType.Int32, objAssignmentBO.BranchId, ParameterDirection.Input);
                    parms.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    DateTime parsedDateFrom = DateTime.ParseExact(objAssignmentBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedDateTo = DateTime.ParseExact(objAssignmentBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@FromDate", DbType.String, parsedDateFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, parsedDateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objAssignmentBO.Action.ToLower() == "section")
                {
                    // The "section" action sends all three ids along with the date range.
                    parms.Add("@ClassId", DbType.Int32, objAssignmentBO.ClassId, ParameterDirection.Input);
                    parms.Add("@BranchId", DbType.Int32, objAssignmentBO.BranchId, ParameterDirection.Input);
                    parms.Add("@SectionId", DbType.Int32, objAssignmentBO.SectionId, ParameterDirection.Input);
                    DateTime parsedDateFrom = DateTime.ParseExact(objAssignmentBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedDateTo = DateTime.ParseExact(objAssignmentBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@FromDate", DbType.String, parsedDateFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, parsedDateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else if (objAssignmentBO.Action == "Subject")
                {
                    // This branch compares Action without ToLower, so only the exact text
                    // "Subject" matches it. "subject" in any other casing falls through with no
                    // filters added.
                    parms.Add("@ClassId", DbType.Int32, objAssignmentBO.ClassId, ParameterDirection.Input);
                    parms.Add("@BranchId", DbType.Int32, objAssignmentBO.BranchId, ParameterDirection.Input);
                    parms.Add("@SectionId", DbType.Int32, objAssignmentBO.SectionId, ParameterDirection.Input);                    
                    DateTime parsedDateFrom = DateTime.ParseExact(objAssignmentBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedDateTo = DateTime.ParseExact(objAssignmentBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@FromDate", DbType.String, parsedDateFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, parsedDateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    // SubjectId is sent as a string parameter, unlike the Int32 id filters above.
                    parms.Add("@SubjectId", DbType.String, objAssignmentBO.SubjectId, ParameterDirection.Input);
                }
                // The output parameters are added after the filters whichever branch ran, so every
                // call to the procedure carries them.
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The rows are read from the first table that this call fills into ds.
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentAssignmentinGroup", ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                // This local list is what gets returned. It is filled only from the result rows.
                List<AssignmentGroupList> objAssignmentGroupList = new List<AssignmentGroupList>();
                if (ds != null)
                {
                    // An empty first table leaves the list empty and sets a not-found message, but
                    // the response is still built below with an empty list.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            AssignmentGroupList objAssignmentGroup = new AssignmentGroupList();
                            objAssignmentGroup.StudentId = Convert.ToInt32(dr["StudentId"]);
                            objAssignmentGroup.StudentName = Convert.ToString(dr["StudentName"]);
                            objAssignmentGroup.FatherName = Convert.ToString(dr["FatherName"]);
                            objAssignmentGroup.ClassName = Convert.ToString(dr["ClassName"]);
                            objAssignmentGroup.SectionName = Convert.ToString(dr["SectionName"]);
                            // RollNo is the only column here that tolerates DBNull, mapping it to
                            // 0. The other Convert.ToInt32 columns throw InvalidCastException on
                            // DBNull, and that one bad row makes the catch discard the whole
                            // result.
                            objAssignmentGroup.RollNo = (dr["RollNo"] == DBNull.Value || dr["RollNo"] == null) ? 0 : Convert.ToInt32(dr["RollNo"]);
                            objAssignmentGroup.StudentFilePath = Convert.ToString(dr["StudentFilePath"]);
                            objAssignmentGroup.FileId = Convert.ToInt32(dr["FileId"]);
                            objAssignmentGroup.AssignmentPath = Convert.ToString(dr["AssignmentPath"]);
                           
                            // Dates are passed through as whatever text Convert.ToString gives for
                            // the column value. They are not reformatted, and DBNull becomes an
                            // empty string.
                            objAssignmentGroup.StudentUploaddate = Convert.ToString(dr["StudentUploaddate"]);
                            objAssignmentGroup.AssignmentDate = Convert.ToString(dr["AssignmentDate"]);
                            objAssignmentGroup.FileTitle = Convert.ToString(dr["FileTitle"]);
                            objAssignmentGroup.FileDescription = Convert.ToString(dr["FileDescription"]);
                            // totalFile is read per row as an integer, so it must be present and
                            // not null in every row.
                            objAssignmentGroup.totalFile = Convert.ToInt32(dr["totalFile"]);
                            objAssignmentGroupList.Add(objAssignmentGroup);
                        }
                    }
                    else
                    {
                        // Only responseMessage is set here. responseCode and RecordCount are
                        // assigned from rCode and the row count after this block.
                        objResponseAssignmentBO.responseMessage = "Student assignment record not exist in database";
                    }
                }
                else
                {


                    // The "0" code set here is replaced by rCode a few lines below. Only the
                    // message and the zero count remain from this branch.
                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Something bed happend";
                    objResponseAssignmentBO.RecordCount = 0;

                }
                // The caller gets a list with exactly one AssignmentBO whose assignmentGroupList
                // holds the rows. Callers read responseObject[0].
                List<AssignmentBO> objAssignment = new List<AssignmentBO>();
                objAssignment.Add(new AssignmentBO { assignmentGroupList = objAssignmentGroupList });
                // The response code comes from the procedure's @Rcode in every path that reaches
                // here, including when no rows were returned.
                objResponseAssignmentBO.responseCode = rCode;
                // RecordCount equals the number of rows in the first result table, so it matches
                // the size of the returned list.
                objResponseAssignmentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAssignmentBO.responseObject = objAssignment;
            }
            catch (Exception ex)
            {
                // On failure responseObject is not set and RecordCount keeps its default. Only the
                // code "0" and the exception text describe what went wrong.
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
        public List<AssignmentList> objAssignmentList { get; set; }
        /// <summary>
        /// Lists the files of one assignment for one student from
        /// RALVINEX.GetStudentAssignmentGroupList, mapping each row to an AssignmentList. The
        /// result is returned in the same single-AssignmentBO wrapper the other list methods use.
        /// </summary>
        public ResponseAssignmentBO GetAssignmentList(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // Both ids are sent as Int32, while SaveStudentAssignment sends the same two
                // fields as strings.
                parms.Add("@FileId", DbType.Int32, objAssignmentBO.FileId, ParameterDirection.Input);
                parms.Add("@StudentId", DbType.Int32, objAssignmentBO.StudentId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentAssignmentGroupList", ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<AssignmentList> objAssignmentList = new List<AssignmentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            AssignmentList objAssignment = new AssignmentList();
                            // Id must be a non-null integer in every row; the remaining columns go
                            // through Convert.ToString, which turns DBNull into an empty string.
                            objAssignment.Id = Convert.ToInt32(dr["Id"]);
                            objAssignment.FilePath = Convert.ToString(dr["FilePath"]);
                            objAssignment.FileTitle = Convert.ToString(dr["FileTitle"]);
                            objAssignment.FileDescription = Convert.ToString(dr["FileDescription"]);
                            objAssignment.UploadDate = Convert.ToString(dr["UploadDate"]);
                            objAssignment.FileType = Convert.ToString(dr["FileType"]);
                            objAssignmentList.Add(objAssignment);
                        }
                    }
                    else
                    {
                        // Empty results keep the response shape: the code is rCode, the count is 0
                        // and the wrapped list is empty.
                        objResponseAssignmentBO.responseMessage = "Student assignment record not exist in database";
                    }
                }
                else
                {
                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Something bed happend";
                    objResponseAssignmentBO.RecordCount = 0;
                }
                List<AssignmentBO> objAssignment1 = new List<AssignmentBO>();
                // The rows go into the assignmentList property of the one wrapper object.
                objAssignment1.Add(new AssignmentBO { assignmentList = objAssignmentList });
                objResponseAssignmentBO.responseCode = rCode;
                objResponseAssignmentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAssignmentBO.responseObject = objAssignment1;
            }
            catch (Exception ex)
            {
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
        /// <summary>
        /// Runs the same row mapping as GetAssignmentGroupList, but
        /// RALVINEX.GetStudentAssignmentinGroupByFileId is filtered only by FileId. There is no
        /// Action choice and there are no date or id filters, so there is nothing to parse.
        /// </summary>
        public ResponseAssignmentBO GetAssignmentGroupListByFileId(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // FileId is the only input, and it is sent as an Int32.
                parms.Add("@FileId", DbType.Int32, objAssignmentBO.FileId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentAssignmentinGroupByFileId", ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<AssignmentGroupList> objAssignmentGroupList = new List<AssignmentGroupList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            AssignmentGroupList objAssignmentGroup = new AssignmentGroupList();
                            objAssignmentGroup.StudentId = Convert.ToInt32(dr["StudentId"]);
                            objAssignmentGroup.StudentName = Convert.ToString(dr["StudentName"]);
                            objAssignmentGroup.FatherName = Convert.ToString(dr["FatherName"]);
                            objAssignmentGroup.ClassName = Convert.ToString(dr["ClassName"]);
                            objAssignmentGroup.SectionName = Convert.ToString(dr["SectionName"]);
                            // As in GetAssignmentGroupList, a null roll number becomes 0, while a
                            // null in the other integer columns throws and fails the whole call.
                            objAssignmentGroup.RollNo = (dr["RollNo"] == DBNull.Value || dr["RollNo"] == null) ? 0 : Convert.ToInt32(dr["RollNo"]);
                            objAssignmentGroup.StudentFilePath = Convert.ToString(dr["StudentFilePath"]);
                            objAssignmentGroup.FileId = Convert.ToInt32(dr["FileId"]);
                            objAssignmentGroup.AssignmentPath = Convert.ToString(dr["AssignmentPath"]);
                            objAssignmentGroup.StudentUploaddate = Convert.ToString(dr["StudentUploaddate"]);
                            objAssignmentGroup.AssignmentDate = Convert.ToString(dr["AssignmentDate"]);
                            objAssignmentGroup.FileTitle = Convert.ToString(dr["FileTitle"]);
                            objAssignmentGroup.FileDescription = Convert.ToString(dr["FileDescription"]);
                            objAssignmentGroup.totalFile = Convert.ToInt32(dr["totalFile"]);
                            objAssignmentGroupList.Add(objAssignmentGroup);
                        }
                    }
                    else
                    {
                        objResponseAssignmentBO.responseMessage = "Student assignment record not exist in database";
                    }
                }
                else
                {
                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Something bed happend";
                    objResponseAssignmentBO.RecordCount = 0;
                }
                List<AssignmentBO> objAssignment = new List<AssignmentBO>();
                // Callers that handle GetAssignmentGroupList can read this result the same way,
                // through responseObject[0].assignmentGroupList.
                objAssignment.Add(new AssignmentBO { assignmentGroupList = objAssignmentGroupList });
                objResponseAssignmentBO.responseCode = rCode;
                objResponseAssignmentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAssignmentBO.responseObject = objAssignment;
            }
            catch (Exception ex)
            {
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
        public List<AssignmetNotReplyStudentList> objAssignmetNotReplyStudentList { get; set; }
        /// <summary>
        /// Lists the students returned by RALVINEX.GetStudentListNotReplyForAssignment for one
        /// FileId, with their contact and class details. The rows are returned in the
        /// assignmetNotReplyStudentList property of the single wrapper object.
        /// </summary>
        public ResponseAssignmentBO GetAssignmentNotReplyStudentList(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                parms.Add("@FileId", DbType.Int32, objAssignmentBO.FileId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentListNotReplyForAssignment", ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<AssignmetNotReplyStudentList> objAssignmetNotReplyStudentList = new List<AssignmetNotReplyStudentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            AssignmetNotReplyStudentList objAssignmentGroup = new AssignmetNotReplyStudentList();
                            objAssignmentGroup.StudentId = Convert.ToInt32(dr["StudentId"]);
                            objAssignmentGroup.StudentName = Convert.ToString(dr["StudentName"]);
                            objAssignmentGroup.FatherName = Convert.ToString(dr["FatherName"]);
                            // Only StudentId must be a non-null integer here, because RollNo falls
                            // back to 0 and every other column is read as text.
                            objAssignmentGroup.RollNo = (dr["RollNo"] == DBNull.Value || dr["RollNo"] == null) ? 0 : Convert.ToInt32(dr["RollNo"]);
                            objAssignmentGroup.ClassName = Convert.ToString(dr["ClassName"]);                            
                            objAssignmentGroup.SectionName = Convert.ToString(dr["SectionName"]);
                            // Admission number, enrollment number, gender, mobile number and image
                            // path are all read as strings, so DBNull values arrive as empty
                            // strings.
                            objAssignmentGroup.AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]);
                            objAssignmentGroup.EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]);
                            objAssignmentGroup.Gender = Convert.ToString(dr["Gender"]);
                            objAssignmentGroup.MobileNo1 = Convert.ToString(dr["MobileNo1"]);
                            objAssignmentGroup.ImagePath = Convert.ToString(dr["ImagePath"]);
                            objAssignmetNotReplyStudentList.Add(objAssignmentGroup);
                        }
                    }
                    else
                    {
                        objResponseAssignmentBO.responseMessage = "Student assignment record not exist in database";
                    }
                }
                else
                {


                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Something bed happend";
                    objResponseAssignmentBO.RecordCount = 0;
                }
                List<AssignmentBO> objAssignment = new List<AssignmentBO>();
                // The property name keeps the same spelling as the list type it holds.
                objAssignment.Add(new AssignmentBO { assignmetNotReplyStudentList = objAssignmetNotReplyStudentList });
                objResponseAssignmentBO.responseCode = rCode;
                objResponseAssignmentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAssignmentBO.responseObject = objAssignment;
            }
            catch (Exception ex)
            {
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
        public List<StudentAssignmentList> objStudentAssignmentList { get; set; }
        /// <summary>
        /// Lists what one student has sent, from parent.GetStudentSendAssignmentList. "pageload"
        /// sends the student with no dates, and "betweendate" adds a dd-MM-yyyy range reformatted
        /// to year-month-day. Both comparisons are done in lower case.
        /// </summary>
        public ResponseAssignmentBO GetStudentSendAssignmentList(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                parms.Add("@Action", DbType.String, objAssignmentBO.Action, ParameterDirection.Input);
                // Only "pageload" and "betweendate" (in any casing) add parameters. Any other
                // action sends just @Action and the outputs, without @StudentId.
                if(objAssignmentBO.Action.ToLower()=="pageload")
                {
                    parms.Add("@StudentId", DbType.Int32, objAssignmentBO.StudentId, ParameterDirection.Input);
                    parms.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objAssignmentBO.Action.ToLower() == "betweendate")
                {
                    // The student id is sent in both branches; only the dates differ. A badly
                    // formatted date throws and returns code "0".
                    parms.Add("@StudentId", DbType.Int32, objAssignmentBO.StudentId, ParameterDirection.Input);
                    DateTime parsedDateFrom = DateTime.ParseExact(objAssignmentBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime parsedDateTo = DateTime.ParseExact(objAssignmentBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    parms.Add("@FromDate", DbType.String, parsedDateFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    parms.Add("@ToDate", DbType.String, parsedDateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "parent.GetStudentSendAssignmentList", ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<StudentAssignmentList> objStudentAssignmentList = new List<StudentAssignmentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            StudentAssignmentList objAssignmentList = new StudentAssignmentList();
                            objAssignmentList.Id = Convert.ToInt32(dr["Id"]);                            
                            objAssignmentList.StudentId = Convert.ToInt32(dr["StudentId"]);
                            objAssignmentList.FileId = Convert.ToInt32(dr["FileId"]);
                            // FileCount is mapped only in this method. The two getUploaded methods
                            // below fill the same StudentAssignmentList type without it, so there
                            // it keeps its default.
                            objAssignmentList.FileCount = Convert.ToInt32(dr["FileCount"]);
                            objAssignmentList.FileTitle = Convert.ToString(dr["FileTitle"]);
                            objAssignmentList.FileDescription = Convert.ToString(dr["FileDescription"]);
                            objAssignmentList.FilePath = Convert.ToString(dr["FilePath"]);
                            objAssignmentList.FileType = Convert.ToString(dr["FileType"]);
                            // GroupNo is read as text whatever its column type, so numeric group
                            // numbers arrive as strings.
                            objAssignmentList.GroupNo = Convert.ToString(dr["GroupNo"]);
                            objAssignmentList.UploadDate = Convert.ToString(dr["UploadDate"]);
                            objStudentAssignmentList.Add(objAssignmentList);
                        }
                    }
                    else
                    {
                        objResponseAssignmentBO.responseMessage = "Student assignment record not exist in database";
                    }
                }
                else
                {


                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Something bed happend";
                    objResponseAssignmentBO.RecordCount = 0;

                }
                List<AssignmentBO> objAssignment = new List<AssignmentBO>();
                objAssignment.Add(new AssignmentBO { StudentAssignmentList = objStudentAssignmentList });
                objResponseAssignmentBO.responseCode = rCode;
                objResponseAssignmentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAssignmentBO.responseObject = objAssignment;
            }
            catch (Exception ex)
            {
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
        /// <summary>
        /// Returns the files one student uploaded for one assignment, from
        /// parent.getStudentUploadedAssignmentByFileIdandStudentId. It fills the same
        /// StudentAssignmentList wrapper as GetStudentSendAssignmentList, but without FileCount.
        /// </summary>
        public ResponseAssignmentBO getStudentUploadedAssignmentByFileIdandStudentId(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // Both keys are Int32, and both are needed to narrow the result to one student's
                // upload for one file.
                parms.Add("@StudentId", DbType.Int32, objAssignmentBO.StudentId, ParameterDirection.Input);
                parms.Add("@FileId", DbType.Int32, objAssignmentBO.FileId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "parent.getStudentUploadedAssignmentByFileIdandStudentId"  , ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<StudentAssignmentList> objStudentAssignmentList = new List<StudentAssignmentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            StudentAssignmentList objAssignmentList = new StudentAssignmentList();
                            // Id, StudentId and FileId must be non-null integers; any DBNull among
                            // them fails the whole call through the catch.
                            objAssignmentList.Id = Convert.ToInt32(dr["Id"]);
                            objAssignmentList.StudentId = Convert.ToInt32(dr["StudentId"]);
                            objAssignmentList.FileId = Convert.ToInt32(dr["FileId"]);
                            objAssignmentList.FileTitle = Convert.ToString(dr["FileTitle"]);
                            objAssignmentList.FileDescription = Convert.ToString(dr["FileDescription"]);
                            objAssignmentList.FilePath = Convert.ToString(dr["FilePath"]);
                            objAssignmentList.FileType = Convert.ToString(dr["FileType"]);
                            objAssignmentList.GroupNo = Convert.ToString(dr["GroupNo"]);
                            objAssignmentList.UploadDate = Convert.ToString(dr["UploadDate"]);
                            objStudentAssignmentList.Add(objAssignmentList);
                        }
                    }
                    else
                    {
                        objResponseAssignmentBO.responseMessage = "Student assignment record not exist in database";
                    }
                }
                else
                {


                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Something bed happend";
                    objResponseAssignmentBO.RecordCount = 0;

                }
                List<AssignmentBO> objAssignment = new List<AssignmentBO>();
                // This is the same wrapper property that GetStudentSendAssignmentList fills, so
                // one reader can handle either result.
                objAssignment.Add(new AssignmentBO { StudentAssignmentList = objStudentAssignmentList });
                objResponseAssignmentBO.responseCode = rCode;
                objResponseAssignmentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAssignmentBO.responseObject = objAssignment;
            }
            catch (Exception ex)
            {
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
        /// <summary>
        /// Returns every student upload for one FileId from
        /// parent.GetStudentUploadedAssignmentByFileId. The row mapping matches the method above,
        /// but there is no student filter.
        /// </summary>
        public ResponseAssignmentBO GetStudentUploadedAssignmentByFileId(AssignmentBO objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // Only FileId is sent, so the rows can belong to any number of students, each
                // telling its own StudentId.
                parms.Add("@FileId", DbType.Int32, objAssignmentBO.FileId, ParameterDirection.Input);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "parent.GetStudentUploadedAssignmentByFileId", ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                List<StudentAssignmentList> objStudentAssignmentList = new List<StudentAssignmentList>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            StudentAssignmentList objAssignmentList = new StudentAssignmentList();
                            objAssignmentList.Id = Convert.ToInt32(dr["Id"]);
                            objAssignmentList.StudentId = Convert.ToInt32(dr["StudentId"]);
                            objAssignmentList.FileId = Convert.ToInt32(dr["FileId"]);
                            objAssignmentList.FileTitle = Convert.ToString(dr["FileTitle"]);
                            objAssignmentList.FileDescription = Convert.ToString(dr["FileDescription"]);
                            objAssignmentList.FilePath = Convert.ToString(dr["FilePath"]);
                            objAssignmentList.FileType = Convert.ToString(dr["FileType"]);
                            objAssignmentList.GroupNo = Convert.ToString(dr["GroupNo"]);
                            objAssignmentList.UploadDate = Convert.ToString(dr["UploadDate"]);
                            objStudentAssignmentList.Add(objAssignmentList);
                        }
                    }
                    else
                    {
                        objResponseAssignmentBO.responseMessage = "Student assignment record not exist in database";
                    }
                }
                else
                {
                    objResponseAssignmentBO.responseCode = "0";
                    objResponseAssignmentBO.responseMessage = "Something bed happend";
                    objResponseAssignmentBO.RecordCount = 0;
                }
                List<AssignmentBO> objAssignment = new List<AssignmentBO>();
                // The rows from all students share one flat list; they are not grouped by student.
                objAssignment.Add(new AssignmentBO { StudentAssignmentList = objStudentAssignmentList });
                objResponseAssignmentBO.responseCode = rCode;
                objResponseAssignmentBO.RecordCount = ds.Tables[0].Rows.Count;
                objResponseAssignmentBO.responseObject = objAssignment;
            }
            catch (Exception ex)
            {
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
        /// <summary>
        /// Sends a FileId and a file path string to RALVINEX.SaveUpdatedCheckedAssignment. It then
        /// returns the procedure's own code and message, without reading any result rows.
        /// </summary>
        public ResponseAssignmentBO SaveUpdatedCheckedAssignment(AssignmentBO  objAssignmentBO)
        {
            ResponseAssignmentBO objResponseAssignmentBO = new ResponseAssignmentBO();
            try
            {
                CommandExecutor cExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] dTableNames = { "Student Master" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                parms.Add("@FileId", DbType.Int32, objAssignmentBO.FileId , ParameterDirection.Input);
                // Unlike SaveStudentAssignment, filePathList goes through unchanged as one string
                // parameter. It is not split into a table, so the procedure receives any commas
                // exactly as given.
                parms.Add("@FilePath", DbType.String, objAssignmentBO.filePathList , ParameterDirection.Input);                
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cExecuter.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.SaveUpdatedCheckedAssignment", ds, dTableNames, parms);
                var rCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                // This is the only method besides SaveStudentAssignment that passes @Rmessage
                // through to the caller. RecordCount and responseObject are left unset.
                objResponseAssignmentBO.responseCode = rCode;
                objResponseAssignmentBO.responseMessage = rMessage;


            }
            catch (Exception ex)
            {
                // Failures return code "0" with the exception text, matching the other methods, so
                // callers can test the code the same way everywhere.
                objResponseAssignmentBO.responseCode = "0";
                objResponseAssignmentBO.responseMessage = ex.Message;
            }
            return objResponseAssignmentBO;
        }
    }
}
