/*
 * Reads a student's test marks for parent-facing API calls by running stored procedures and
 * copying their result sets into business objects. Each public method follows the same path: it
 * takes the connection string from the application's "Setting" table, fills a DataSet through
 * CommandExecutor and SpParameters, reads back the @Rcode and @Rmessage outputs, maps rows by
 * column name into lists, and wraps them in a response object. Database NULLs in the mapped text
 * columns become empty strings. Every method catches any exception and returns it as response code
 * "0" with the exception text instead of throwing. The methods keep nothing between calls, so they
 * can be called in any order.
 */
using BusinessLayer.Parent.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Net.Http;
using System.Web;

namespace BusinessLayer.Parent.API
{
    /// <summary>
    /// Holds the four read operations; each builds a new CommandExecutor and SpParameters on every
    /// call rather than keeping them in fields.
    /// </summary>
    public class ViewTestMarks
    {
        /// <summary>
        /// There is one shared instance, created on first access through _getInstance and reused
        /// afterwards. Each call builds its own local lists, so requests share none.
        /// </summary>
        private static ViewTestMarks viewTestMarks;

        public static ViewTestMarks _getInstance
        {
            get
            {
                if (viewTestMarks == null)
                {
                    viewTestMarks = new ViewTestMarks();
                }
                return viewTestMarks;
            }
        }

        public List<SubjectList> objSubjectList { get; set; }

        public List<TestTyleList> objTestTyleList { get; set; }
        public List<StudentSubjectSummary> objSubjectSummaryList { get; set; }
        public List<StudentTestDetail> objTestDetailList { get; set; }
        public List<StudentRankDetail> objStudentRankDetailList { get; set; }

        /// <summary>
        /// Runs Parent.getTestSubjectandTestTypeList for one student and returns a single
        /// TestMarksBO carrying subject names from the first result set and test type names from
        /// the second. RecordCount counts subject rows only, not test types.
        /// </summary>
        public ResponseTestMarksBO GetSubjectAndTestTypeList(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO objResponseTestMarksBO = new ResponseTestMarksBO();
            try
            {

                // StudentId is copied here so it can be echoed back in the returned TestMarksBO.
                int StudentId = objTestMarksBO.StudentId;
                Hashtable hshtbl = new Hashtable();
                // The connection string is looked up in application state on each call; outside a
                // web request HttpContext.Current is null, the chain throws a
                // NullReferenceException, and the catch below reports it as code "0".
                CommandExecutor _objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);     // init the commandexcutor

                DataSet DS = new DataSet();
                // The names are handed to ExecuteDataSet, but the rows below are read by position,
                // Tables[0] for subjects and Tables[1] for test types, so the order of the
                // procedure's result sets is what matters.
                string[] ArrTableName = { "Subject Master", "TestType" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@StudentId", DbType.Int32, objTestMarksBO.StudentId, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters set by the procedure; their values
                // are read back through GetOutputParamValue only after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Parent.getTestSubjectandTestTypeList", DS, ArrTableName, spParameters);
                // Convert.ToString turns the Int16 code into text, so a procedure code of 1
                // reaches the caller as "1"; a DBNull value would become an empty string.
                string str_responcecode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string str_responcemessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<SubjectList> objSubjectList = new List<SubjectList>();
                List<TestTyleList> objTestTyleList = new List<TestTyleList>();


                if (DS != null)
                {
                    // With no subject rows the message is set, but the method still reads the
                    // second table and returns an empty subject list.
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in DS.Tables[0].Rows)
                        {
                            // NULL subject names become empty strings, so the list keeps one entry
                            // per row even for blank names.
                            objSubjectList.Add(new SubjectList()
                            {
                                Subject = row["Subject"] is DBNull ? "" : Convert.ToString(row["Subject"]),

                            });
                        }
                    }
                    else
                    {
                        objResponseTestMarksBO.responseMessage = "Subject record Not Exist";
                    }
                    // Checked independently of the subject table; when both tables are empty, this
                    // message overwrites the subject one, so the caller sees only "TestType Record
                    // Not Exist". If the DataSet holds fewer than two tables, Tables[1] throws and
                    // the catch reports it.
                    if (DS.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in DS.Tables[1].Rows)
                        {
                            objTestTyleList.Add(new TestTyleList()
                            {
                                TestType = row["TestType"] is DBNull ? "" : Convert.ToString(row["TestType"]),

                            });
                        }
                    }
                    else
                    {
                        objResponseTestMarksBO.responseMessage = "TestType Record Not Exist";
                    }
                }

                else
                {
                    // The code and count set here are replaced by the assignments after this
                    // branch, which take the procedure's code and Tables[0].Rows.Count.
                    objResponseTestMarksBO.responseCode = "0";
                    objResponseTestMarksBO.responseMessage = "Something bed happend";
                    objResponseTestMarksBO.RecordCount = 0;
                }

                // On success the response wraps exactly one TestMarksBO, even when both lists are
                // empty.
                List<TestMarksBO> lsttestmarkslist = new List<TestMarksBO>();
                lsttestmarkslist.Add(new TestMarksBO()
                {
                    subjectList = objSubjectList,
                    testTyleList = objTestTyleList,
                    StudentId = StudentId,
                });

                // These run after the branches above, so on success the response code always comes
                // from @Rcode, whatever the branches set.
                objResponseTestMarksBO.responseCode = str_responcecode;
                objResponseTestMarksBO.RecordCount = DS.Tables[0].Rows.Count;
                objResponseTestMarksBO.responseObject = lsttestmarkslist;
            }
            catch (Exception e)
            {
                StackTrace st1 = new StackTrace();
                // On any failure the response carries code "0" and the exception text; fields
                // assigned only at the end of the try block keep their defaults when the failure
                // comes before them.
                objResponseTestMarksBO.responseCode = "0";
                objResponseTestMarksBO.responseMessage = e.Message;
            }
            return objResponseTestMarksBO;
        }

        public List<TestMarksList> objTestMarksList { get; set; }

        /// <summary>
        /// Returns individual test rows for one student, filtered by Action: pageload sends all
        /// four filters as NULL, subject sends the dates and subject, date sends only the dates,
        /// and subjectandtesttype sends all four. The branch choice lowercases Action first, so
        /// "PageLoad" matches pageload.
        /// </summary>
        public ResponseTestMarksBO GetTestMarksList(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO objResponseTestMarksBO = new ResponseTestMarksBO();
            try
            {

                int StudentId = objTestMarksBO.StudentId;
                Hashtable hshtbl = new Hashtable();
                CommandExecutor _objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);     // init the commandexcutor

                DataSet DS = new DataSet();
                string[] ArrTableName = { "Subject Master", "TestType" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@StudentId", DbType.Int32, objTestMarksBO.StudentId, ParameterDirection.Input);
                // @Action carries the caller's text with its original casing; only the branch
                // tests below lowercase it.
                spParameters.Add("@Action", DbType.String, objTestMarksBO.Action, ParameterDirection.Input);
                // If Action is null, ToLower throws before the procedure runs and the catch
                // returns code "0". A value matching none of the four branches adds no filter
                // parameters, so the procedure receives only @StudentId, @Action and the two
                // outputs.
                if (objTestMarksBO.Action.ToLower() == "pageload")
                {
                    // DBNull.Value is the ADO.NET value for SQL NULL, so each filter is sent as
                    // NULL rather than as a string.
                    spParameters.Add("@Fromdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Todate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@TestType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objTestMarksBO.Action.ToLower() == "subject")
                {
                    // FromDate and ToDate are passed as the caller's strings without parsing, so
                    // their layout must be one the procedure accepts.
                    spParameters.Add("@Fromdate", DbType.String, objTestMarksBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, objTestMarksBO.Subject, ParameterDirection.Input);
                    spParameters.Add("@Todate", DbType.String, objTestMarksBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@TestType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objTestMarksBO.Action.ToLower() == "date")
                {
                    spParameters.Add("@Fromdate", DbType.String, objTestMarksBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Todate", DbType.String, objTestMarksBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@TestType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objTestMarksBO.Action.ToLower() == "subjectandtesttype")
                {
                    spParameters.Add("@Fromdate", DbType.String, objTestMarksBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, objTestMarksBO.Subject, ParameterDirection.Input);
                    spParameters.Add("@Todate", DbType.String, objTestMarksBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@TestType", DbType.String, objTestMarksBO.TestType, ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure fills DS; only Tables[0] is read afterwards.
                _objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetTestMarks", DS, ArrTableName, spParameters);
                string str_responcecode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string str_responcemessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<TestMarksList> objTestMarksList = new List<TestMarksList>();
                // The procedure's @Rmessage is the default message; it is replaced only when the
                // first table has no rows.
                objResponseTestMarksBO.responseMessage = str_responcemessage;

                if (DS != null)
                {
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in DS.Tables[0].Rows)
                        {
                            // Every text column maps DBNull to an empty string, but Ranking is
                            // converted with Convert.ToInt32 without that check, so a NULL rank
                            // raises InvalidCastException and the whole call returns code "0"
                            // instead of a partial list.
                            objTestMarksList.Add(new TestMarksList()
                            {

                                Subject = row["Subject"] is DBNull ? "" : Convert.ToString(row["Subject"]),
                                TestType = row["TestType"] is DBNull ? "" : Convert.ToString(row["TestType"]),
                                Title = row["Title"] is DBNull ? "" : Convert.ToString(row["Title"]),
                                TestDate = row["TestDate"] is DBNull ? "" : Convert.ToString(row["TestDate"]),
                                MaxMarks = row["MaxMarks"] is DBNull ? "" : Convert.ToString(row["MaxMarks"]),
                                MarksObtain = row["MarksObtain"] is DBNull ? "" : Convert.ToString(row["MarksObtain"]),
                                remarks = row["remarks"] is DBNull ? "" : Convert.ToString(row["remarks"]),
                                Rank = Convert.ToInt32(row["Ranking"]),
                            });
                        }
                    }
                    else
                    {
                        objResponseTestMarksBO.responseMessage = "Test Marks record Not Exist";
                    }
                }

                else
                {
                    // As in the first method, these values are replaced by the assignments after
                    // this branch.
                    objResponseTestMarksBO.responseCode = "0";
                    objResponseTestMarksBO.responseMessage = "Something bed happend";
                    objResponseTestMarksBO.RecordCount = 0;
                }

                // Only testMarksList and StudentId are filled; the subject and test-type lists of
                // this TestMarksBO are left unset.
                List<TestMarksBO> lsttestmarkslist = new List<TestMarksBO>();
                lsttestmarkslist.Add(new TestMarksBO()
                {
                    testMarksList = objTestMarksList,
                    StudentId = StudentId,
                });

                objResponseTestMarksBO.responseCode = str_responcecode;
                // RecordCount counts rows of the first result set, the same rows copied into
                // testMarksList.
                objResponseTestMarksBO.RecordCount = DS.Tables[0].Rows.Count;
                objResponseTestMarksBO.responseObject = lsttestmarkslist;
            }
            catch (Exception e)
            {
                StackTrace st1 = new StackTrace();
                objResponseTestMarksBO.responseCode = "0";
                objResponseTestMarksBO.responseMessage = e.Message;
            }
            return objResponseTestMarksBO;
        }

        public List<TestMarksListNested> objTestMarksListNested { get; set; }

        /// <summary>
        /// Returns tests grouped with per-subject rows: the first result set gives one row per test
        /// with totals and percentage, the second gives subject-level marks attached under the
        /// matching test. Action handles pageload, subject and subjectandtesttype; any other value,
        /// including date, adds no filter parameters.
        /// </summary>
        public ResponseTestMarksBO GetTestMarksNestedList(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO objResponseTestMarksBO = new ResponseTestMarksBO();
            try
            {

                int StudentId = objTestMarksBO.StudentId;
                Hashtable hshtbl = new Hashtable();
                CommandExecutor _objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);     // init the commandexcutor

                DataSet DS = new DataSet();
                string[] ArrTableName = { "Subject Master", "TestType" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@StudentId", DbType.Int32, objTestMarksBO.StudentId, ParameterDirection.Input);
                spParameters.Add("@Action", DbType.String, objTestMarksBO.Action, ParameterDirection.Input);
                if (objTestMarksBO.Action.ToLower() == "pageload")
                {
                    spParameters.Add("@Fromdate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Todate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@TestType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objTestMarksBO.Action.ToLower() == "subject")
                {
                    spParameters.Add("@Fromdate", DbType.String, objTestMarksBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, objTestMarksBO.Subject, ParameterDirection.Input);
                    spParameters.Add("@Todate", DbType.String, objTestMarksBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@TestType", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                if (objTestMarksBO.Action.ToLower() == "subjectandtesttype")
                {
                    spParameters.Add("@Fromdate", DbType.String, objTestMarksBO.FromDate, ParameterDirection.Input);
                    spParameters.Add("@Subject", DbType.String, objTestMarksBO.Subject, ParameterDirection.Input);
                    spParameters.Add("@Todate", DbType.String, objTestMarksBO.ToDate, ParameterDirection.Input);
                    spParameters.Add("@TestType", DbType.String, objTestMarksBO.TestType, ParameterDirection.Input);
                }
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetTestMarksNested", DS, ArrTableName, spParameters);
                string str_responcecode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string str_responcemessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                List<TestMarksList> objTestMarksList = new List<TestMarksList>();
                objResponseTestMarksBO.responseMessage = str_responcemessage;

                if (DS != null)
                {

                    // If no tests come back, the procedure's message is replaced and Tables[1] is
                    // never read.
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        // Each outer row scans every row of the second table, so the work grows
                        // with the product of the two row counts; 10 tests and 60 subject rows
                        // make 600 comparisons.
                        foreach (DataRow row in DS.Tables[0].Rows)
                        {
                            List<TestMarksListNested> objTestMarksListNested = new List<TestMarksListNested>();
                            // When the second table is empty each test still gets an empty,
                            // non-null nested list.
                            if (DS.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow rowNested in DS.Tables[1].Rows)
                                {
                                    // A detail row belongs to a test row when both TestDate and
                                    // TestType match as strings. The comparison uses the converted
                                    // text, so both result sets must format dates the same way. A
                                    // new nested list is started for each outer row. That list
                                    // collects every detail row sharing the date and type, for
                                    // example the subjects of one unit test.
                                    if (Convert.ToString(row["TestDate"]) == Convert.ToString(rowNested["TestDate"]) &&
                                        (Convert.ToString(row["TestType"]) == Convert.ToString(rowNested["TestType"])))
                                    {
                                        // Rows are appended in the order of the second result set,
                                        // so the procedure's sort decides the order of subjects
                                        // within a test.
                                        objTestMarksListNested.Add(new TestMarksListNested()
                                        {
                                            Subject = rowNested["Subject"] is DBNull ? "" : Convert.ToString(rowNested["Subject"]),
                                            TestType = rowNested["TestType"] is DBNull ? "" : Convert.ToString(rowNested["TestType"]),
                                            Title = rowNested["Title"] is DBNull ? "" : Convert.ToString(rowNested["Title"]),
                                            TestDate = rowNested["TestDate"] is DBNull ? "" : Convert.ToString(rowNested["TestDate"]),
                                            MaxMarks = rowNested["MaxMarks"] is DBNull ? "" : Convert.ToString(rowNested["MaxMarks"]),
                                            MarksObtain = rowNested["MarksObtain"] is DBNull ? "" : Convert.ToString(rowNested["MarksObtain"]),
                                            remarks = rowNested["remarks"] is DBNull ? "" : Convert.ToString(rowNested["remarks"]),
                                        });
                                    }
                                }
                            }
                            // Subject, MaxMarks and MarksObtain are not set on the outer entry; it
                            // carries the totals, and the per-subject marks sit in
                            // TestMarksListNested.
                            objTestMarksList.Add(new TestMarksList()
                            {
                                TestType = row["TestType"] is DBNull ? "" : Convert.ToString(row["TestType"]),
                                Title = row["Title"] is DBNull ? "" : Convert.ToString(row["Title"]),
                                TestDate = row["TestDate"] is DBNull ? "" : Convert.ToString(row["TestDate"]),
                                TotalMaxMarks = row["TotalMaxMarks"] is DBNull ? "" : Convert.ToString(row["TotalMaxMarks"]),
                                TotalMarksObtain = row["TotalMarksObtain"] is DBNull ? "" : Convert.ToString(row["TotalMarksObtain"]),
                                Percentage = row["Percentage"] is DBNull ? "" : Convert.ToString(row["Percentage"]),
                                TestMarksListNested = objTestMarksListNested,
                            });
                        }
                    }
                    else
                    {
                        objResponseTestMarksBO.responseMessage = "Test Marks record Not Exist";
                    }
                }

                else
                {
                    objResponseTestMarksBO.responseCode = "0";
                    objResponseTestMarksBO.responseMessage = "Something bed happend";
                    objResponseTestMarksBO.RecordCount = 0;
                }

                List<TestMarksBO> lsttestmarkslist = new List<TestMarksBO>();
                lsttestmarkslist.Add(new TestMarksBO()
                {
                    testMarksList = objTestMarksList,
                    StudentId = StudentId,
                });

                // On success RecordCount is the number of tests, the outer rows, not the number of
                // nested subject rows.
                objResponseTestMarksBO.responseCode = str_responcecode;
                objResponseTestMarksBO.RecordCount = DS.Tables[0].Rows.Count;
                objResponseTestMarksBO.responseObject = lsttestmarkslist;
            }
            catch (Exception e)
            {
                StackTrace st1 = new StackTrace();
                objResponseTestMarksBO.responseCode = "0";
                objResponseTestMarksBO.responseMessage = e.Message;
            }
            return objResponseTestMarksBO;
        }

        /// <summary>
        /// Builds a subject-wise report for one student and branch over a date range from up to
        /// three result sets of dbo.sp_GetStudentTestSummary: subject summaries, test details and
        /// rank details. Unlike the other methods it uses ResponseStudentTestSummaryBO, tolerates a
        /// missing second or third result set, and returns an empty list rather than leaving
        /// ResponseObject unset on failure.
        /// </summary>
        public ResponseStudentTestSummaryBO GetStudentTestSummary(StudentTestSummaryBO objStudentTestSummaryBO)
        {
            ResponseStudentTestSummaryBO objResponseStudentTestSummaryBO = new ResponseStudentTestSummaryBO();
            try
            {
                CommandExecutor _objCommandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet DS = new DataSet();
                // Here the names line up with the positions read below: 0 subject summaries, 1
                // test details, 2 rank details.
                string[] ArrTableName = { "SubjectSummary", "TestDetails", "StudentRankDetail" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@StudentId", DbType.Int32, objStudentTestSummaryBO.StudentId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objStudentTestSummaryBO.BranchId, ParameterDirection.Input);
                // FromDate and ToDate must arrive as dd-MM-yyyy text; any other layout, or a null
                // value, makes ParseExact throw, and the method returns code "0" with an empty
                // list.
                DateTime fromDate = DateTime.ParseExact(objStudentTestSummaryBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = DateTime.ParseExact(objStudentTestSummaryBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                // The dates are sent as text in year-month-day order; their range is not checked,
                // so a FromDate after ToDate is passed through unchanged.
                spParameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                _objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.sp_GetStudentTestSummary", DS, ArrTableName, spParameters);
                string str_responsecode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string str_responsemessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // The procedure's code and message are copied before any rows are read, so they
                // stay in the response unless the DataSet has no tables or an exception overrides
                // them.
                objResponseStudentTestSummaryBO.ResponseCode = str_responsecode;
                objResponseStudentTestSummaryBO.ResponseMessage = str_responsemessage;
                List<StudentSubjectSummary> objSubjectSummaryList = new List<StudentSubjectSummary>();
                List<StudentTestDetail> objTestDetailList = new List<StudentTestDetail>();
                List<StudentRankDetail> objStudentRankDetailList = new List<StudentRankDetail>();
                // Only the first result set is required here; an empty first table still leads to
                // a result with empty subject summaries.
                if (DS != null && DS.Tables.Count > 0)
                {
                    if (DS.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in DS.Tables[0].Rows)
                        {
                            // TestDetailList starts empty and is filled only after all three
                            // tables are read, by the matching loop further down.
                            var subjectSummary = new StudentSubjectSummary
                            {
                                StudentName = row["StudentName"] is DBNull ? "" : Convert.ToString(row["StudentName"]),
                                ClassMasterName = row["ClassMasterName"] is DBNull ? "" : Convert.ToString(row["ClassMasterName"]),
                                SectionName = row["SectionName"] is DBNull ? "" : Convert.ToString(row["SectionName"]),
                                BranchId = row["BranchId"] is DBNull ? "" : Convert.ToString(row["BranchId"]),
                                Subject = row["Subject"] is DBNull ? "" : Convert.ToString(row["Subject"]),
                                SubjectId = row["SubjectId"] is DBNull ? 0 : Convert.ToInt32(row["SubjectId"]),
                                TotalMarksObtain = row["TotalMarksObtain"] is DBNull ? "" : Convert.ToString(row["TotalMarksObtain"]),
                                TotalMaxMarks = row["TotalMaxMarks"] is DBNull ? "" : Convert.ToString(row["TotalMaxMarks"]),
                                AveragePercentage = row["AveragePercentage"] is DBNull ? "" : Convert.ToString(row["AveragePercentage"]),
                                ChangePercentage = row["ChangePercentage"] is DBNull ? "" : Convert.ToString(row["ChangePercentage"]),
                                TestDetailList = new List<StudentTestDetail>()
                            };
                            objSubjectSummaryList.Add(subjectSummary);
                        }
                    }
                    // Tables.Count is checked before indexing, so a response with fewer result
                    // sets skips this loop instead of throwing.
                    if (DS.Tables.Count > 1 && DS.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row in DS.Tables[1].Rows)
                        {
                            // SubjectId is read only if the column exists in this result set,
                            // otherwise it is 0, while Subject must be present. TestDate is
                            // rewritten as dd-MM-yyyy, the same layout the caller sends in
                            // FromDate.
                            var testDetail = new StudentTestDetail
                            {
                                Subject = row["Subject"] is DBNull ? "" : Convert.ToString(row["Subject"]),
                                SubjectId = row.Table.Columns.Contains("SubjectId") && row["SubjectId"] != DBNull.Value ? Convert.ToInt32(row["SubjectId"]) : 0,
                                TestType = row["TestType"] is DBNull ? "" : Convert.ToString(row["TestType"]),
                                TestDate = row["TestDate"] is DBNull ? "" : Convert.ToDateTime(row["TestDate"]).ToString("dd-MM-yyyy"),
                                MarksObtain = row["MarksObtain"] is DBNull ? "" : Convert.ToString(row["MarksObtain"]),
                                MaxMarks = row["MaxMarks"] is DBNull ? "" : Convert.ToString(row["MaxMarks"]),
                                TestPercentage = row["TestPercentage"] is DBNull ? "" : Convert.ToString(row["TestPercentage"]),
                                Remarks = row["Remarks"] is DBNull ? "" : Convert.ToString(row["Remarks"]),
                                Focus = row["Focus"] is DBNull ? "" : Convert.ToString(row["Focus"]),
                                StudentRankDetailList = new List<StudentRankDetail>()
                            };
                            objTestDetailList.Add(testDetail);
                        }
                    }
                    // Parse StudentRankDetail table if exists
                    if (DS.Tables.Count > 2 && DS.Tables[2].Rows.Count > 0)
                    {
                        foreach (DataRow row in DS.Tables[2].Rows)
                        {
                            // Each rank row becomes one entry, and its dates are rewritten as
                            // dd-MM-yyyy. Nothing links rank rows to subjects or tests, and every
                            // StudentTestDetail keeps the empty StudentRankDetailList it was
                            // created with.
                            var rankDetail = new StudentRankDetail
                            {
                                ClassRank = row["ClassRank"] is DBNull ? "" : Convert.ToString(row["ClassRank"]),
                                SectionRank = row["SectionRank"] is DBNull ? "" : Convert.ToString(row["SectionRank"]),
                                SchoolRank = row["SchoolRank"] is DBNull ? "" : Convert.ToString(row["SchoolRank"]),
                                OverAllTotal = row["OverAllTotal"] is DBNull ? "" : Convert.ToString(row["OverAllTotal"]),
                                TotalMaxMarks = row["TotalMaxMarks"] is DBNull ? "" : Convert.ToString(row["TotalMaxMarks"]),
                                OverAllPercentage = row["OverAllPercentage"] is DBNull ? "" : Convert.ToString(row["OverAllPercentage"]),
                                FromDate = row["FromDate"] is DBNull ? "" : Convert.ToDateTime(row["FromDate"]).ToString("dd-MM-yyyy"),
                                ToDate = row["ToDate"] is DBNull ? "" : Convert.ToDateTime(row["ToDate"]).ToString("dd-MM-yyyy"),
                                StudentStatus = row["StudentStatus"] is DBNull ? "" : Convert.ToString(row["StudentStatus"])
                            };
                            objStudentRankDetailList.Add(rankDetail);
                        }
                    }
                    // Details are attached to subjects by comparing Subject names without regard
                    // to case, not by SubjectId: a summary for "Maths" collects details labelled
                    // "MATHS" or "maths". A detail matching no summary is reachable only through
                    // the top-level TestDetailList, and if two summaries share a name both receive
                    // the same detail objects.
                    foreach (var subject in objSubjectSummaryList)
                    {
                        subject.TestDetailList = objTestDetailList.FindAll(x => string.Equals(x.Subject, subject.Subject, StringComparison.OrdinalIgnoreCase));
                    }
                    // The result echoes the caller's original dd-MM-yyyy date strings, not the
                    // yyyy-MM-dd text sent to the procedure.
                    var result = new StudentTestSummaryBO
                    {
                        StudentId = objStudentTestSummaryBO.StudentId,
                        BranchId = objStudentTestSummaryBO.BranchId,
                        FromDate = objStudentTestSummaryBO.FromDate,
                        ToDate = objStudentTestSummaryBO.ToDate,
                        SubjectSummaryList = objSubjectSummaryList,
                        TestDetailList = objTestDetailList, // Top-level still populated
                        StudentRankDetailList = objStudentRankDetailList // Top-level still populated
                    };
                    objResponseStudentTestSummaryBO.ResponseObject = new List<StudentTestSummaryBO> { result };
                    // RecordCount is the number of subject summaries; it is 0 when the first table
                    // is empty, even if test details came back.
                    objResponseStudentTestSummaryBO.RecordCount = objSubjectSummaryList.Count;
                }
                else
                {
                    // Reached when the DataSet holds no tables; it overrides the procedure's code
                    // and message copied above.
                    objResponseStudentTestSummaryBO.ResponseCode = "0";
                    objResponseStudentTestSummaryBO.ResponseMessage = "No data found.";
                    objResponseStudentTestSummaryBO.RecordCount = 0;
                    objResponseStudentTestSummaryBO.ResponseObject = new List<StudentTestSummaryBO>();
                }
            }
            catch (Exception ex)
            {
                // Unlike the other methods, the failure path also resets RecordCount and sets an
                // empty, non-null ResponseObject, so callers can iterate it without a null check.
                objResponseStudentTestSummaryBO.ResponseCode = "0";
                objResponseStudentTestSummaryBO.ResponseMessage = ex.Message;
                objResponseStudentTestSummaryBO.RecordCount = 0;
                objResponseStudentTestSummaryBO.ResponseObject = new List<StudentTestSummaryBO>();
            }
            return objResponseStudentTestSummaryBO;
        }
    }
}
