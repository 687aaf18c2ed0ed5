/*
 * Moves annual confidential report data and staff submission lists between callers and SQL Server
 * stored procedures, with one procedure per public method. Every method follows the same path. It
 * builds parameters: DataTables as table-valued parameters for list data, scalar values for the
 * rest, and @Rcode and @Rmessage as outputs. It then runs the procedure through CommandExecutor
 * into a DataSet and maps the result rows into business objects, returned as a one-element list
 * inside a ResponseACRReportBO. The connection string comes from the application-level "Setting"
 * hashtable of the current HTTP context, so calls need a live ASP.NET request. Mapped results are
 * also stored on instance properties, and _getInstance shares one instance with every caller, so
 * those properties hold whichever call ran last.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class ACRReport
    {
        /// <summary>
        /// Backing field for _getInstance. It is static, so it lives for the application domain,
        /// and every caller of _getInstance shares this one object and its result properties.
        /// </summary>
        static ACRReport student = null;
        /// <summary>
        /// Creates the instance on the first read and returns the same object on every later read.
        /// The class still has the implicit public constructor, so code that uses new gets a
        /// separate object with its own result properties.
        /// </summary>
        public static ACRReport _getInstance
        {
            get
            {
                if (student == null)
                {
                    student = new ACRReport();
                }
                return student;
            }
        }

        /// <summary>
        /// The four report lists are replaced on every call to the two report methods. Each method
        /// assigns the same list objects to these properties and to the returned response, so a
        /// change made through one is visible through the other.
        /// </summary>
        public List<AnnualConfidentialReport> objAnnualConfidentialReport { get; set; }
        public List<AnnualConfidentialReport13> objAnnualConfidentialReport13 { get; set; }
        public List<AnnualConfidentialReport22> objAnnualConfidentialReport22 { get; set; }
        public List<ACRQuestion_14_a> objACRQuestion_14_a { get; set; }
        /// <summary>
        /// Sends one staff member's report for a session to SaveUpdateGetAnnualConfidentialReport
        /// and maps the four result sets it returns back into lists. The three repeating sections
        /// travel as table-valued parameters on every call. The scalar answers carry values only
        /// when Action is "save" (in any letter case) and the report list has at least one entry.
        /// Otherwise every answer goes as DBNull, so for any other Action only the keys and the
        /// three tables carry data.
        /// </summary>
        public ResponseACRReportBO SaveUpdateGetAnnualConfidentialReport(ACRReportBO objACRReportBO)
        {
            ResponseACRReportBO response = new ResponseACRReportBO();
            try
            {
                // tp carries the Class/Subject/Periods_Per_Week rows, tpp the book rows and tppp
                // the ACRQuestion_14_a rows. Columns added by name alone are typed as string, so
                // every value, Periods_Per_Week included, reaches the procedure as text.
                DataTable tp = new DataTable();
                tp.Columns.Add("Class");
                tp.Columns.Add("Subject");
                tp.Columns.Add("Periods_Per_Week");
                DataTable tpp = new DataTable();
                tpp.Columns.Add("Book_ArticalName");
                tpp.Columns.Add("Author");
                tpp.Columns.Add("Remarks");
                DataTable tppp = new DataTable();
                tppp.Columns.Add("Session");
                tppp.Columns.Add("Description");
                // Rows.Add fills columns by position, so the argument order in each of these loops
                // must follow the column order declared above. SQL Server also maps a structured
                // parameter's columns to its table type by ordinal. A null list on the request
                // throws here and ends in the catch; an empty list sends a table with no rows.
                foreach (var ACRQuestion_14_a in objACRReportBO.ACRQuestion_14_a)
                {
                    tppp.Rows.Add(ACRQuestion_14_a.Session, ACRQuestion_14_a.Description);
                }
                foreach (var AnnualConfidentialReport13 in objACRReportBO.annualConfidentialReport13)
                {
                    // Argument order Class, Subject, Periods_Per_Week matches tp's columns.
                    // Swapping two arguments would store each value under the other column without
                    // any error.
                    tp.Rows.Add(AnnualConfidentialReport13.Class, AnnualConfidentialReport13.Subject, AnnualConfidentialReport13.Periods_Per_Week);
                }
                foreach (var AnnualConfidentialReport22 in objACRReportBO.annualConfidentialReport22)
                {
                    // Argument order Book_ArticalName, Author, Remarks matches tpp's columns.
                    // Adding a column here means adding it to tpp above and to the mapping of
                    // Tables[2] below.
                    tpp.Rows.Add(AnnualConfidentialReport22.Book_ArticalName, AnnualConfidentialReport22.Author, AnnualConfidentialReport22.Remarks);
                }
                Hashtable ht = new Hashtable();
                // The connection string is read from the "Setting" hashtable in application state.
                // HttpContext.Current is null outside an ASP.NET request, and indexing fails if
                // "Setting" is absent. Both cases throw, and the catch turns the exception into
                // the response message.
                CommandExecutor CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Names for the four expected result sets, in the order the mapping code reads
                // them as Tables[0] to Tables[3]. Reordering the procedure's SELECTs would break
                // that mapping.
                string[] arrTable = new string[] { "AnnualConfidentialReport", "AnnualConfidentialReport13", "AnnualConfidentialReport22" , "ARC14_a" };
                SpParameters _spParameters = new SpParameters(RdbmsType.SqlServer);
                // Structured parameters go through AddSQL with an SqlDbType, and scalar parameters
                // go through Add with a DbType. In both cases the names must match the procedure's
                // declared parameters.
                _spParameters.AddSQL("@tpAnnualConfidentialReport13", SqlDbType.Structured, tp, ParameterDirection.Input);
                _spParameters.AddSQL("@tpAnnualConfidentialReport22", SqlDbType.Structured, tpp, ParameterDirection.Input);
                _spParameters.AddSQL("@tpACRQuestion_14_a", SqlDbType.Structured, tppp, ParameterDirection.Input);
                // Action, Session, CreatedBy, StaffId, BranchId and the client IP are sent on
                // every call, whichever branch below is taken. Action is passed unchanged, so its
                // meaning beyond the "save" check here is decided by the procedure.
                _spParameters.Add("@Action", DbType.String, objACRReportBO.Action, ParameterDirection.Input);
                _spParameters.Add("@Session", DbType.String, objACRReportBO.Session, ParameterDirection.Input);
                _spParameters.Add("@CreatedBy", DbType.Int32, objACRReportBO.CreatedBy, ParameterDirection.Input);
                _spParameters.Add("@StaffId", DbType.Int32, objACRReportBO.StaffId, ParameterDirection.Input);
                _spParameters.Add("@BranchId", DbType.Int32, objACRReportBO.Branchid, ParameterDirection.Input);
                _spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // The order of the two conditions matters. The count is checked first, so an empty
                // report list never evaluates Action. A non-empty list with a null Action throws
                // on ToLower and is reported through the catch. Example: Action "Save" with one
                // entry takes this branch; "Save" with zero entries, or any other Action, takes
                // the else branch.
                if (objACRReportBO.annualConfidentialReport.Count > 0 && objACRReportBO.Action.ToLower() == "save")
                {
                    _spParameters.Add("@noticerecieved", DbType.String, objACRReportBO.noticerecieved, ParameterDirection.Input);
                    // Values come from each entry in the list and bind to the numbered answer
                    // parameters by name. A new answer field needs a line here, a matching DBNull
                    // line in the else branch, and a column mapping in both result loops below.
                    foreach (var AnnualConfidentialReport in objACRReportBO.annualConfidentialReport)
                    {
                        _spParameters.Add("@6", DbType.String, AnnualConfidentialReport._6, ParameterDirection.Input);
                        _spParameters.Add("@7", DbType.String, AnnualConfidentialReport._7, ParameterDirection.Input);
                        _spParameters.Add("@8", DbType.String, AnnualConfidentialReport._8, ParameterDirection.Input);
                        _spParameters.Add("@11", DbType.String, AnnualConfidentialReport._11, ParameterDirection.Input);
                        _spParameters.Add("@12", DbType.String, AnnualConfidentialReport._12, ParameterDirection.Input);
                        _spParameters.Add("@14_b", DbType.String, AnnualConfidentialReport._14_b, ParameterDirection.Input);
                        _spParameters.Add("@15", DbType.String, AnnualConfidentialReport._15, ParameterDirection.Input);
                        _spParameters.Add("@16", DbType.String, AnnualConfidentialReport._16, ParameterDirection.Input);
                        _spParameters.Add("@17", DbType.String, AnnualConfidentialReport._17, ParameterDirection.Input);
                        _spParameters.Add("@18", DbType.String, AnnualConfidentialReport._18, ParameterDirection.Input);
                        _spParameters.Add("@19", DbType.String, AnnualConfidentialReport._19, ParameterDirection.Input);
                        _spParameters.Add("@20", DbType.String, AnnualConfidentialReport._20, ParameterDirection.Input);
                        _spParameters.Add("@21", DbType.String, AnnualConfidentialReport._21, ParameterDirection.Input);
                        _spParameters.Add("@23", DbType.String, AnnualConfidentialReport._23, ParameterDirection.Input);
                        _spParameters.Add("@24", DbType.String, AnnualConfidentialReport._24, ParameterDirection.Input);
                        _spParameters.Add("@25", DbType.String, AnnualConfidentialReport._25, ParameterDirection.Input);
                        _spParameters.Add("@26", DbType.String, AnnualConfidentialReport._26, ParameterDirection.Input);
                        _spParameters.Add("@27", DbType.String, AnnualConfidentialReport._27, ParameterDirection.Input);
                        _spParameters.Add("@28", DbType.String, AnnualConfidentialReport._28, ParameterDirection.Input);
                        _spParameters.Add("@29", DbType.String, AnnualConfidentialReport._29, ParameterDirection.Input);
                        _spParameters.Add("@30", DbType.String, AnnualConfidentialReport._30, ParameterDirection.Input);
                        _spParameters.Add("@31", DbType.String, AnnualConfidentialReport._31, ParameterDirection.Input);
                        _spParameters.Add("@32_a_1", DbType.String, AnnualConfidentialReport._32_a_1, ParameterDirection.Input);
                        _spParameters.Add("@32_a_2", DbType.String, AnnualConfidentialReport._32_a_2, ParameterDirection.Input);
                        _spParameters.Add("@32_b_3", DbType.String, AnnualConfidentialReport._32_b_3, ParameterDirection.Input);
                        _spParameters.Add("@32_b_4", DbType.String, AnnualConfidentialReport._32_b_4, ParameterDirection.Input);
                        _spParameters.Add("@32_b_5", DbType.String, AnnualConfidentialReport._32_b_5, ParameterDirection.Input);
                        _spParameters.Add("@32_c_6", DbType.String, AnnualConfidentialReport._32_c_6, ParameterDirection.Input);
                        _spParameters.Add("@32_c_7", DbType.String, AnnualConfidentialReport._32_c_7, ParameterDirection.Input);
                        _spParameters.Add("@32_c_8", DbType.String, AnnualConfidentialReport._32_c_8, ParameterDirection.Input);
                        _spParameters.Add("@33", DbType.String, AnnualConfidentialReport._33, ParameterDirection.Input);
                    }
                }
                else
                {
                    // The else branch declares exactly the same parameter names as the save
                    // branch, so the procedure receives a full parameter set either way.
                    // DBNull.Value makes each answer, and noticerecieved, a SQL NULL.
                    _spParameters.Add("@noticerecieved", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@6", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@7", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@8", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@11", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@12", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@14_b", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@15", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@16", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@17", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@18", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@19", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@20", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@21", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@23", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@24", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@25", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@26", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@27", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@28", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@29", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@30", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@31", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_a_1", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_a_2", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_b_3", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_b_4", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_b_5", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_c_6", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_c_7", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@32_c_8", DbType.String, DBNull.Value, ParameterDirection.Input);
                    _spParameters.Add("@33", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // @Rcode and @Rmessage are output parameters set by the procedure. They are read
                // after execution but reach the caller only on the success path below, where rows
                // came back.
                _spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                DataSet ds = new DataSet();
                // Runs the procedure and fills ds, with the names in arrTable supplied for the
                // returned result sets.
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetAnnualConfidentialReport", ds, arrTable, _spParameters);
                // Convert.ToString turns a null or DBNull output value into an empty string rather
                // than throwing, so responseCode and responseMessage are never null.
                string responseCode = Convert.ToString(_spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(_spParameters.GetOutputParamValue("@Rmessage"));

                // The chained assignment makes each local list and the matching instance property
                // point at the same new list. From this point the properties reflect this call,
                // even if mapping later throws partway through.
                List<AnnualConfidentialReport> objAnnualConfidentialReport = this.objAnnualConfidentialReport = new List<AnnualConfidentialReport>();
                List<AnnualConfidentialReport13> objAnnualConfidentialReport13 = this.objAnnualConfidentialReport13 = new List<AnnualConfidentialReport13>();
                List<AnnualConfidentialReport22> objAnnualConfidentialReport22 = this.objAnnualConfidentialReport22 = new List<AnnualConfidentialReport22>();
                List<ACRQuestion_14_a> objACRQuestion_14_a = this.objACRQuestion_14_a = new List<ACRQuestion_14_a>();
                if (ds != null)
                {
                    // Only the first result set decides success. If it has no rows, the method
                    // ends with response set to null, even when the other three sets have rows.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Column names here must match the procedure's result columns exactly,
                        // including numeric names such as "6" or "32_a_1". A missing column throws
                        // ArgumentException, and a NULL StaffId or Branchid makes Convert.ToInt32
                        // throw; both end in the catch. The other columns go through
                        // Convert.ToString, so NULLs become empty strings.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAnnualConfidentialReport.Add(new AnnualConfidentialReport
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                Branchid = Convert.ToInt32(dr["Branchid"]),
                                Session = Convert.ToString(dr["Session"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Qualification = Convert.ToString(dr["Qualification"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                _6 = Convert.ToString(dr["6"]),
                                _7 = Convert.ToString(dr["7"]),
                                _8 = Convert.ToString(dr["8"]),
                                _11 = Convert.ToString(dr["11"]),
                                _12 = Convert.ToString(dr["12"]),
                                _14_b = Convert.ToString(dr["14_b"]),
                                _15 = Convert.ToString(dr["15"]),
                                _16 = Convert.ToString(dr["16"]),
                                _17 = Convert.ToString(dr["17"]),
                                _18 = Convert.ToString(dr["18"]),
                                _19 = Convert.ToString(dr["19"]),
                                _20 = Convert.ToString(dr["20"]),
                                _21 = Convert.ToString(dr["21"]),
                                _23 = Convert.ToString(dr["23"]),
                                _24 = Convert.ToString(dr["24"]),
                                _25 = Convert.ToString(dr["25"]),
                                _26 = Convert.ToString(dr["26"]),
                                _27 = Convert.ToString(dr["27"]),
                                _28 = Convert.ToString(dr["28"]),
                                _29 = Convert.ToString(dr["29"]),
                                _30 = Convert.ToString(dr["30"]),
                                _31 = Convert.ToString(dr["31"]),
                                _32_a_1 = Convert.ToString(dr["32_a_1"]),
                                _32_a_2 = Convert.ToString(dr["32_a_2"]),
                                _32_b_3 = Convert.ToString(dr["32_b_3"]),
                                _32_b_4 = Convert.ToString(dr["32_b_4"]),
                                _32_b_5 = Convert.ToString(dr["32_b_5"]),
                                _32_c_6 = Convert.ToString(dr["32_c_6"]),
                                _32_c_7 = Convert.ToString(dr["32_c_7"]),
                                _32_c_8 = Convert.ToString(dr["32_c_8"]),
                                _33 = Convert.ToString(dr["33"]),
                                Inserted = Convert.ToString(dr["Inserted"]),
                                noticerecieved = Convert.ToString(dr["noticerecieved"]),
                            });
                        }

                        // Tables[1] to Tables[3] are read without a row check, so an empty set
                        // just leaves its list empty. If the procedure returns fewer than four
                        // result sets, the index throws and the catch reports it. These rows map
                        // no StaffId or BranchId, unlike the same loops in
                        // GetAnnualConfidentialStaffReport.
                        foreach (DataRow ds1 in ds.Tables[1].Rows)
                        {
                            objAnnualConfidentialReport13.Add(new AnnualConfidentialReport13
                            {
                                Class = Convert.ToString(ds1["Class"]),
                                Subject = Convert.ToString(ds1["Subject"]),
                                Periods_Per_Week = Convert.ToString(ds1["Periods_Per_Week"])
                            });
                        }
                        foreach (DataRow ds2 in ds.Tables[2].Rows)
                        {
                            objAnnualConfidentialReport22.Add(new AnnualConfidentialReport22
                            {
                                Book_ArticalName = Convert.ToString(ds2["Book_ArticalName"]),
                                Author = Convert.ToString(ds2["Author"]),
                                Remarks = Convert.ToString(ds2["Remarks"])
                            });
                        }
                        foreach (DataRow ds3 in ds.Tables[3].Rows)
                        {
                            objACRQuestion_14_a.Add(new ACRQuestion_14_a
                            {
                                Session = Convert.ToString(ds3["Session"]),
                                Description = Convert.ToString(ds3["Description"]),
                            });
                        }
                        // responseObject is a one-element list whose single ACRReportBO holds all
                        // four lists.
                        List<ACRReportBO> objresponse = new List<ACRReportBO>();               
                        objresponse.Add(new ACRReportBO
                        {
                            annualConfidentialReport = objAnnualConfidentialReport,
                            annualConfidentialReport13 = objAnnualConfidentialReport13,
                            annualConfidentialReport22 = objAnnualConfidentialReport22,
                            ACRQuestion_14_a = objACRQuestion_14_a,
                        });
                        response = new ResponseACRReportBO();
                        response.responseObject = objresponse;
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        // RecordCount sums rows across all four result sets. For example, 1 report
                        // row, 3 class rows, 2 book rows and 1 ACRQuestion_14_a row give 1+3+2+1 =
                        // 7.
                        response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                        // The method returns null for an empty first result set, so callers have
                        // to test for null before reading the response.
                        response = null;
                    }
                }
                else
                {
                    // Reached only when ds is null; like the empty case, it ends with response set
                    // to null.
                    response.responseCode = "0";
                    response.responseMessage = "Database exception";
                    response.RecordCount = 0;
                    response = null;
                }
            }
            catch (Exception ex)
            {
                // This catch reuses the current response object instead of creating a new one. It
                // overwrites code, message and count, with code "0" and the exception text as the
                // message.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }


        /// <summary>
        /// Fetches stored reports for a list of staff members in one branch through
        /// GetAnnualConfidentialReport, passing the staff ids as a single-column table-valued
        /// parameter. The result has the same four result sets as the save method, but the child
        /// rows also carry StaffId and BranchId. That lets each class, book or ACRQuestion_14_a row
        /// be matched to its report row in the first list. Unlike the save method, every path
        /// returns a non-null response.
        /// </summary>
        public ResponseACRReportBO GetAnnualConfidentialStaffReport(ACRReportBO objACRReportBO)
        {
            ResponseACRReportBO response = new ResponseACRReportBO();
            try
            {
                // One row per StaffIdList entry, stored as text because the column is untyped. An
                // empty list sends an empty table, and a null list throws into the catch.
                DataTable tp = new DataTable();
                tp.Columns.Add("StaffId");
                foreach (var staffidList in objACRReportBO.StaffIdList)
                {
                    tp.Rows.Add(staffidList.StaffId);
                }
                Hashtable ht = new Hashtable();
                CommandExecutor CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // Same four result-set names and order as the save method; the mapping below reads
                // them by index 0 to 3.
                string[] arrTable = new string[] { "AnnualConfidentialReport", "AnnualConfidentialReport13", "AnnualConfidentialReport22" , "ARC14_a" };
                SpParameters _spParameters = new SpParameters(RdbmsType.SqlServer);
                // Here @StaffId is the structured parameter holding the id table, not a single
                // integer as in the save method.
                _spParameters.AddSQL("@StaffId", SqlDbType.Structured, tp, ParameterDirection.Input);
                _spParameters.Add("@BranchId", DbType.Int32, objACRReportBO.Branchid, ParameterDirection.Input);
                _spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();
                // Only branch and staff ids go in, so any session filtering is up to the
                // procedure.
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetAnnualConfidentialReport", ds, arrTable, _spParameters);
                string responseCode = Convert.ToString(_spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(_spParameters.GetOutputParamValue("@Rmessage"));

                // Writes the same four instance properties as the save method, so a read call
                // replaces the lists left by a previous save on the shared instance.
                List<AnnualConfidentialReport> objAnnualConfidentialReport = this.objAnnualConfidentialReport = new List<AnnualConfidentialReport>();
                List<AnnualConfidentialReport13> objAnnualConfidentialReport13 = this.objAnnualConfidentialReport13 = new List<AnnualConfidentialReport13>();
                List<AnnualConfidentialReport22> objAnnualConfidentialReport22 = this.objAnnualConfidentialReport22 = new List<AnnualConfidentialReport22>();
                List<ACRQuestion_14_a> objACRQuestion_14_a = this.objACRQuestion_14_a = new List<ACRQuestion_14_a>();
                if (ds != null)
                {
                    // As in the save method, an empty first result set means "record not exist in
                    // database" even if the other sets have rows. Here a fresh response with code
                    // "0" is returned instead of null.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAnnualConfidentialReport.Add(new AnnualConfidentialReport
                            {
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                Branchid = Convert.ToInt32(dr["Branchid"]),
                                Session = Convert.ToString(dr["Session"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                DOB = Convert.ToString(dr["DOB"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                Qualification = Convert.ToString(dr["Qualification"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                _6 = Convert.ToString(dr["6"]),
                                _7 = Convert.ToString(dr["7"]),
                                _8 = Convert.ToString(dr["8"]),
                                _11 = Convert.ToString(dr["11"]),
                                _12 = Convert.ToString(dr["12"]),
                                _14_b = Convert.ToString(dr["14_b"]),
                                _15 = Convert.ToString(dr["15"]),
                                _16 = Convert.ToString(dr["16"]),
                                _17 = Convert.ToString(dr["17"]),
                                _18 = Convert.ToString(dr["18"]),
                                _19 = Convert.ToString(dr["19"]),
                                _20 = Convert.ToString(dr["20"]),
                                _21 = Convert.ToString(dr["21"]),
                                _23 = Convert.ToString(dr["23"]),
                                _24 = Convert.ToString(dr["24"]),
                                _25 = Convert.ToString(dr["25"]),
                                _26 = Convert.ToString(dr["26"]),
                                _27 = Convert.ToString(dr["27"]),
                                _28 = Convert.ToString(dr["28"]),
                                _29 = Convert.ToString(dr["29"]),
                                _30 = Convert.ToString(dr["30"]),
                                _31 = Convert.ToString(dr["31"]),
                                _32_a_1 = Convert.ToString(dr["32_a_1"]),
                                _32_a_2 = Convert.ToString(dr["32_a_2"]),
                                _32_b_3 = Convert.ToString(dr["32_b_3"]),
                                _32_b_4 = Convert.ToString(dr["32_b_4"]),
                                _32_b_5 = Convert.ToString(dr["32_b_5"]),
                                _32_c_6 = Convert.ToString(dr["32_c_6"]),
                                _32_c_7 = Convert.ToString(dr["32_c_7"]),
                                _32_c_8 = Convert.ToString(dr["32_c_8"]),
                                _33 = Convert.ToString(dr["33"]),
                                Inserted = Convert.ToString(dr["Inserted"]),
                                noticerecieved = Convert.ToString(dr["noticerecieved"]),
                            });
                        }

                        // StaffId and BranchId are read with Convert.ToInt32, so a NULL in either
                        // column of any child row throws, and the whole call ends in the catch
                        // with no lists returned.
                        foreach (DataRow ds1 in ds.Tables[1].Rows)
                        {
                            objAnnualConfidentialReport13.Add(new AnnualConfidentialReport13
                            {
                                StaffId = Convert.ToInt32(ds1["StaffId"]),
                                BranchId = Convert.ToInt32(ds1["BranchId"]),
                                Class = Convert.ToString(ds1["Class"]),
                                Subject = Convert.ToString(ds1["Subject"]),
                                Periods_Per_Week = Convert.ToString(ds1["Periods_Per_Week"])
                            });
                        }
                        // Same StaffId and BranchId rule as the class rows; Book_ArticalName,
                        // Author and Remarks become empty strings when NULL.
                        foreach (DataRow ds2 in ds.Tables[2].Rows)
                        {
                            objAnnualConfidentialReport22.Add(new AnnualConfidentialReport22
                            {
                                StaffId = Convert.ToInt32(ds2["StaffId"]),
                                BranchId = Convert.ToInt32(ds2["BranchId"]),
                                Book_ArticalName = Convert.ToString(ds2["Book_ArticalName"]),
                                Author = Convert.ToString(ds2["Author"]),
                                Remarks = Convert.ToString(ds2["Remarks"])
                            });
                        }
                        // ACRQuestion_14_a rows carry their own Session, so rows from several
                        // sessions can appear for one staff member if the procedure returns them.
                        foreach (DataRow ds3 in ds.Tables[3].Rows)
                        {
                            objACRQuestion_14_a.Add(new ACRQuestion_14_a
                            {
                                StaffId = Convert.ToInt32(ds3["StaffId"]),
                                BranchId = Convert.ToInt32(ds3["BranchId"]),
                                Session = Convert.ToString(ds3["Session"]),
                                Description = Convert.ToString(ds3["Description"]),

                            });
                        }

                        List<ACRReportBO> objresponse = new List<ACRReportBO>();
                        objresponse.Add(new ACRReportBO
                        {
                            annualConfidentialReport = objAnnualConfidentialReport,
                            annualConfidentialReport13 = objAnnualConfidentialReport13,
                            annualConfidentialReport22 = objAnnualConfidentialReport22,
                            ACRQuestion_14_a = objACRQuestion_14_a
                        });
                        response = new ResponseACRReportBO();
                        response.responseObject = objresponse;
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        // Counts rows in all four sets. For example, two staff with one report row
                        // each plus 5 class, 4 book and 2 ACRQuestion_14_a rows give 2+5+4+2 = 13.
                        response.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count + ds.Tables[2].Rows.Count + ds.Tables[3].Rows.Count;
                    }
                    else
                    {
                        // Code "0" with a fixed message; the procedure's own @Rcode and @Rmessage
                        // are not passed on in this case.
                        response = new ResponseACRReportBO();
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                    }
                }
                else
                {
                    response = new ResponseACRReportBO();
                    response.responseCode = "0";
                    response.responseMessage = "Database exception";
                    response.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // The catch builds a new response, so nothing mapped before the failure is
                // returned, although the instance properties may already hold partly filled lists.
                response = new ResponseACRReportBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
        /// <summary>
        /// Shared result list for the three staff-list methods below. Each call replaces it with a
        /// new list, so it holds only the latest result from any of them.
        /// </summary>
        public List<StaffACRSubmittedorNotSubmitRecord> objStaffACRSubmittedorNotSubmitRecord { get; set; }

        /// <summary>
        /// Lists staff records for one branch and category through GetStaffRecordWithACRSubmitted,
        /// mapping each row of a single result set into StaffACRSubmittedorNotSubmitRecord. Filters
        /// go straight through as scalar parameters, and Action is passed unchanged for the
        /// procedure to interpret. Of the three staff-list methods, only this one sends SessionNew
        /// and maps SubmitDate.
        /// </summary>
        public ResponseACRReportBO GetStaffRecordWithACRSubmitted(ACRReportBO objACRReportBO)
        {
            ResponseACRReportBO response = new ResponseACRReportBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // One name, since only Tables[0] is read.
                string[] arrTable = new string[] { "StaffReport" };
                SpParameters _spParameters = new SpParameters(RdbmsType.SqlServer);
                _spParameters.Add("@Action", DbType.String, objACRReportBO.Action, ParameterDirection.Input);
                _spParameters.Add("@StaffCategoryId", DbType.Int32, objACRReportBO.StaffCategoryId, ParameterDirection.Input);
                _spParameters.Add("@BranchId", DbType.Int32, objACRReportBO.Branchid, ParameterDirection.Input);
                // SessionNew and EmployeeType are sent as strings exactly as given; no format or
                // emptiness check happens here.
                _spParameters.Add("@SessionNew", DbType.String, objACRReportBO.SessionNew, ParameterDirection.Input);
                _spParameters.Add("@EmployeeStatus", DbType.Int32, objACRReportBO.EmployeeStatus, ParameterDirection.Input);
                _spParameters.Add("@EmployeeType", DbType.String, objACRReportBO.EmployeeType, ParameterDirection.Input);
                _spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffRecordWithACRSubmitted", ds, arrTable, _spParameters);
                string responseCode = Convert.ToString(_spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(_spParameters.GetOutputParamValue("@Rmessage"));

                // The local list and the shared instance property are the same object once this
                // line runs.
                List<StaffACRSubmittedorNotSubmitRecord> objStaffACRSubmittedorNotSubmitRecord = this.objStaffACRSubmittedorNotSubmitRecord = new List<StaffACRSubmittedorNotSubmitRecord>();
                if (ds != null)
                {
                    // Zero rows gives code "0" and "record not exist in database", whatever the
                    // procedure put in @Rcode and @Rmessage. Those outputs are passed through only
                    // when rows exist.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dt in ds.Tables[0].Rows)
                        {
                            // Text columns, SubmitDate included, become empty strings when NULL. A
                            // NULL StaffId throws in Convert.ToInt32 and ends in the catch.
                            objStaffACRSubmittedorNotSubmitRecord.Add(new StaffACRSubmittedorNotSubmitRecord
                            {
                                StaffId = Convert.ToInt32(dt["StaffId"]),
                                StaffName = Convert.ToString(dt["StaffName"]),
                                FatherName = Convert.ToString(dt["FatherName"]),
                                MobileNo = Convert.ToString(dt["MobileNo"]),
                                Status = Convert.ToString(dt["Status"]),
                                ACRStatus = Convert.ToString(dt["ACRStatus"]),
                                DesignationName = Convert.ToString(dt["DesignationName"]),
                                SubmitDate = Convert.ToString(dt["SubmitDate"]),
                            });
                        }
                        List<ACRReportBO> objresponse = new List<ACRReportBO>();
                        objresponse.Add(new ACRReportBO
                        {
                            StaffACRSubmittedorNotSubmitRecord = objStaffACRSubmittedorNotSubmitRecord,
                        });
                        response = new ResponseACRReportBO();
                        response.responseObject = objresponse;
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        // RecordCount equals the number of mapped rows, since only one result set
                        // is read.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        response = new ResponseACRReportBO();
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                    }
                }
                else
                {
                    response = new ResponseACRReportBO();
                    response.responseCode = "0";
                    response.responseMessage = "Database exception";
                    response.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing column, a missing result set or no HTTP context,
                // returns code "0" with the exception text as the message.
                response = new ResponseACRReportBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }

        /// <summary>
        /// Same flow as GetStaffRecordWithACRSubmitted but against GetStaffRecordfromtdsform,
        /// without SessionNew. Rows are mapped without SubmitDate, so that property is left unset
        /// on each record.
        /// </summary>
        public ResponseACRReportBO GetStaffRecordFromTdsForm(ACRReportBO objACRReportBO)
        {
            ResponseACRReportBO response = new ResponseACRReportBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arrTable = new string[] { "StaffReport" };
                SpParameters _spParameters = new SpParameters(RdbmsType.SqlServer);
                // Parameter names must match the procedure's declaration. This set has no
                // @SessionNew, and adding one here only works if the procedure declares it.
                _spParameters.Add("@Action", DbType.String, objACRReportBO.Action, ParameterDirection.Input);
                _spParameters.Add("@StaffCategoryId", DbType.Int32, objACRReportBO.StaffCategoryId, ParameterDirection.Input);
                _spParameters.Add("@BranchId", DbType.Int32, objACRReportBO.Branchid, ParameterDirection.Input);
                _spParameters.Add("@EmployeeStatus", DbType.Int32, objACRReportBO.EmployeeStatus, ParameterDirection.Input);
                _spParameters.Add("@EmployeeType", DbType.String, objACRReportBO.EmployeeType, ParameterDirection.Input);
                _spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffRecordfromtdsform", ds, arrTable, _spParameters);
                string responseCode = Convert.ToString(_spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(_spParameters.GetOutputParamValue("@Rmessage"));

                List<StaffACRSubmittedorNotSubmitRecord> objStaffACRSubmittedorNotSubmitRecord = this.objStaffACRSubmittedorNotSubmitRecord = new List<StaffACRSubmittedorNotSubmitRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dt in ds.Tables[0].Rows)
                        {
                            // Reads the same columns as the ACR method except SubmitDate. If the
                            // procedure returns a SubmitDate column it is ignored, and if it omits
                            // any mapped column the indexer throws.
                            objStaffACRSubmittedorNotSubmitRecord.Add(new StaffACRSubmittedorNotSubmitRecord
                            {
                                StaffId = Convert.ToInt32(dt["StaffId"]),
                                StaffName = Convert.ToString(dt["StaffName"]),
                                FatherName = Convert.ToString(dt["FatherName"]),
                                MobileNo = Convert.ToString(dt["MobileNo"]),
                                Status = Convert.ToString(dt["Status"]),
                                ACRStatus = Convert.ToString(dt["ACRStatus"]),
                                DesignationName = Convert.ToString(dt["DesignationName"])
                            });
                        }
                        List<ACRReportBO> objresponse = new List<ACRReportBO>();
                        objresponse.Add(new ACRReportBO
                        {
                            StaffACRSubmittedorNotSubmitRecord = objStaffACRSubmittedorNotSubmitRecord,
                        });
                        response = new ResponseACRReportBO();
                        response.responseObject = objresponse;
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        // One result set, so the count is the number of staff rows mapped.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        response = new ResponseACRReportBO();
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                    }
                }
                else
                {
                    response = new ResponseACRReportBO();
                    response.responseCode = "0";
                    response.responseMessage = "Database exception";
                    response.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                response = new ResponseACRReportBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }

        /// <summary>
        /// Same flow as the other staff-list methods, calling GetStaffRecordWithAppraisalSubmitted
        /// with FromMonth in place of SessionNew. It maps the same columns as
        /// GetStaffRecordFromTdsForm into the shared record type, so SubmitDate stays unset here
        /// too.
        /// </summary>
        public ResponseACRReportBO GetStaffRecordWithAppraisalSubmitted(ACRReportBO objACRReportBO)
        {
            ResponseACRReportBO response = new ResponseACRReportBO();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor CommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                string[] arrTable = new string[] { "StaffReport" };
                SpParameters _spParameters = new SpParameters(RdbmsType.SqlServer);
                _spParameters.Add("@Action", DbType.String, objACRReportBO.Action, ParameterDirection.Input);
                _spParameters.Add("@StaffCategoryId", DbType.Int32, objACRReportBO.StaffCategoryId, ParameterDirection.Input);
                _spParameters.Add("@BranchId", DbType.Int32, objACRReportBO.Branchid, ParameterDirection.Input);
                _spParameters.Add("@EmployeeStatus", DbType.Int32, objACRReportBO.EmployeeStatus, ParameterDirection.Input);
                // FromMonth is sent as a string without validation; how it is interpreted is left
                // to the procedure.
                _spParameters.Add("@FromMonth", DbType.String, objACRReportBO.FromMonth, ParameterDirection.Input);
                _spParameters.Add("@EmployeeType", DbType.String, objACRReportBO.EmployeeType, ParameterDirection.Input);
                _spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                _spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                DataSet ds = new DataSet();
                CommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetStaffRecordWithAppraisalSubmitted", ds, arrTable, _spParameters);
                string responseCode = Convert.ToString(_spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(_spParameters.GetOutputParamValue("@Rmessage"));

                // Writes the same instance property as the other two staff-list methods, so a call
                // here replaces their last result on the shared instance.
                List<StaffACRSubmittedorNotSubmitRecord> objStaffACRSubmittedorNotSubmitRecord = this.objStaffACRSubmittedorNotSubmitRecord = new List<StaffACRSubmittedorNotSubmitRecord>();
                if (ds != null)
                {
                    // An empty result set yields code "0" and the fixed "record not exist in
                    // database" message, not the procedure's outputs.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dt in ds.Tables[0].Rows)
                        {
                            objStaffACRSubmittedorNotSubmitRecord.Add(new StaffACRSubmittedorNotSubmitRecord
                            {
                                StaffId = Convert.ToInt32(dt["StaffId"]),
                                StaffName = Convert.ToString(dt["StaffName"]),
                                FatherName = Convert.ToString(dt["FatherName"]),
                                MobileNo = Convert.ToString(dt["MobileNo"]),
                                Status = Convert.ToString(dt["Status"]),
                                ACRStatus = Convert.ToString(dt["ACRStatus"]),
                                DesignationName = Convert.ToString(dt["DesignationName"])
                            });
                        }
                        List<ACRReportBO> objresponse = new List<ACRReportBO>();
                        objresponse.Add(new ACRReportBO
                        {
                            StaffACRSubmittedorNotSubmitRecord = objStaffACRSubmittedorNotSubmitRecord,
                        });
                        response = new ResponseACRReportBO();
                        response.responseObject = objresponse;
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        // RecordCount is the row count of the single result set.
                        response.RecordCount = ds.Tables[0].Rows.Count;
                    }
                    else
                    {
                        response = new ResponseACRReportBO();
                        response.responseCode = "0";
                        response.responseMessage = "record not exist in database";
                        response.RecordCount = 0;
                    }
                }
                else
                {
                    response = new ResponseACRReportBO();
                    response.responseCode = "0";
                    response.responseMessage = "Database exception";
                    response.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                // As in the other methods, a new response carries code "0" and the exception text;
                // nothing mapped before the failure is returned.
                response = new ResponseACRReportBO();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.RecordCount = 0;
            }
            return response;
        }
    }
}
