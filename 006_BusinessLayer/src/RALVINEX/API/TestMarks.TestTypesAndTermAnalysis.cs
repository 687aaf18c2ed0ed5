/*
 * Five request handlers each build a stored-procedure parameter set from a TestMarksSMSBO, run the
 * procedure through CommandExecutor with the connection string from the application-level
 * "Setting" hashtable, and wrap the outcome in a ResponseTestMarksSMSBO. After execution each
 * handler reads the @Rcode and @Rmessage output parameters. It then maps result-set rows into
 * typed lists or serializes whole tables to JSON strings, and places them in a one-element
 * responseObject list. When the result set that decides success is empty, the response becomes "No
 * Record exist" with code "0" and count 0. Any exception is caught and reported the same way, with
 * the exception message as the text. Three of the handlers replace list members of the class on
 * every call, so those lists hold only the latest call's rows.
 */
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;


namespace BusinessLayer.RALVINEX.API
{
    public partial class TestMarks
    {
        /// <summary>
        /// Builds the monthly appraisal sheet for a class and section. It sends the selected
        /// students as a table-valued parameter, then gathers attendance rows, mock-mark rows and
        /// remark rows into typed lists. Three further result sets are passed through as JSON
        /// strings. The other five result sets are read only when the attendance result set has at
        /// least one row.
        /// </summary>
        public ResponseTestMarksSMSBO GetMonthlyAppraisalSheetClass(TestMarksSMSBO objTestMarksSMSBO)
        {
            // ds is filled by ExecuteDataSet, and dt carries the student ids sent as the
            // @studentId table-valued parameter.
            DataSet ds = new DataSet();
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            // These three strings stay empty unless their matching result set has rows, so callers
            // get "" rather than "[]" for an empty table.
            string AverageGrade = string.Empty;
            string Remarkslist = string.Empty;
            string sectionmark = string.Empty;
            ResponseTestMarksSMSBO objResponseTestMarksSMSBO = new ResponseTestMarksSMSBO();

            try
            {
                // The connection string comes from a Hashtable kept in Application state, so this
                // needs a live HTTP request. Outside one, HttpContext.Current is null and the
                // resulting exception lands in the catch block below.
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);
                // There are six names because six result sets are read below by index (0 to 5). If
                // the procedure returns fewer tables, ds.Tables[n] throws, and the call reports
                // code "0" with the exception message.
                string[] strTable = { "AttendanceList", "AverageList", "Remarkslist", "a", "b", "c" };
                // Each StudentIdList2 entry becomes one row of the single-column table. If the
                // list is empty, an empty table is sent; if it is null, the foreach throws into
                // the catch.
                foreach (StudentIdList2 studentName in objTestMarksSMSBO.StudentIdList2)
                {
                    dt.Rows.Add(studentName.studentId);
                }
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.String, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.String, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.String, objTestMarksSMSBO.SectionId, ParameterDirection.Input);
                // A structured parameter binds columns by position to the SQL table type, so dt
                // must keep exactly one column in the order the type declares.
                sp.AddSQL("@studentId", SqlDbType.Structured, dt, ParameterDirection.Input);
                sp.Add("@MonthId", DbType.String, objTestMarksSMSBO.MonthId, ParameterDirection.Input);


                // @Rcode and @Rmessage are registered as outputs so they can be read back after
                // the procedure has run.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The output parameters are only filled after this call returns, which is why they
                // are read after it and not before.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetMonthlyAppraisalSheetclass", ds, strTable, sp);

                // These lists are members of the class and are reset on every call before filling.
                // objTestMarksRecordList is reset here but gets no rows in this method.
                objMonthlyAttendanceList = new List<MonthlyAttendanceList>();
                objMockMarksList = new List<MockMarksList>();
                objTestMarksRecordList = new List<TestMarksRecordList>();
                objRemarksAppraisal = new List<RemarksAppraisal>();
                // Convert.ToString on the output value gives the code as text, for example a
                // returned 1 becomes "1".
                string sStatus = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string pMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // The attendance result set decides the outcome: with zero rows, none of the
                    // later tables are read and the else branch reports no records.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Every column goes through Convert.ToString, so a DBNull value
                            // becomes an empty string instead of throwing. Column names such as
                            // "Afteroon" must match the result set exactly.
                            objMonthlyAttendanceList.Add(new MonthlyAttendanceList()
                            {
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                Morning = Convert.ToString(dr["Morning"]),
                                Afteroon = Convert.ToString(dr["Afteroon"]),
                                evening = Convert.ToString(dr["evening"]),
                                WorkingStatus = Convert.ToString(dr["WorkingStatus"]),
                                PresentStatus = Convert.ToString(dr["PresentStatus"]),
                                AbsentStatus = Convert.ToString(dr["AbsentStatus"]),
                                LeaveStatus = Convert.ToString(dr["LeaveStatus"]),
                                GreenEntries = Convert.ToString(dr["GreenEntries"]),
                                RedEntries = Convert.ToString(dr["RedEntries"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                Month = Convert.ToString(dr["Month"]),
                                MonthName = Convert.ToString(dr["MonthName"]),
                                DayName = Convert.ToString(dr["DayName"]),
                                Date = Convert.ToString(dr["Date"])
                            });
                        }
                        // Mock marks come from the second result set and are mapped only when it
                        // has rows, so an empty table leaves the list empty without failing the
                        // call.
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                // ClassId and Subjectid use Convert.ToInt32, which throws on
                                // DBNull. A single null there turns the whole response into code
                                // "0" with the error message.
                                objMockMarksList.Add(new MockMarksList()
                                {
                                    StudentId = Convert.ToString(dr["Studentid"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    RollNo = Convert.ToString(dr["RollNo"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    Subject = Convert.ToString(dr["Subject"]),
                                    Subjectid = Convert.ToInt32(dr["Subjectid"]),
                                    Topic = Convert.ToString(dr["Topic"]),
                                    TestDate = Convert.ToString(dr["TestDate"]),
                                    TestType = Convert.ToString(dr["TestType"]),
                                    MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                    MonthName = Convert.ToString(dr["MonthName"]),
                                    MaxMarks = Convert.ToString(dr["MaxMarks"]),
                                    TestYear = Convert.ToString(dr["TestYear"]),
                                    MonthId = Convert.ToString(dr["MonthId"]),

                                });
                            }

                        }
                        // Remark rows come from the third result set. Like the other columns, they
                        // are read as strings, so missing values arrive as "".
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objRemarksAppraisal.Add(new RemarksAppraisal()
                                {
                                    Monthid = Convert.ToString(dr["Monthid"]),
                                    uploaddate = Convert.ToString(dr["uploaddate"]),
                                    createdby = Convert.ToString(dr["createdby"]),
                                    Appraisal = Convert.ToString(dr["Appraisal"]),
                                    BehaviourRemarks = Convert.ToString(dr["BehaviourRemarks"]),
                                    SelfAssessmentBasedRemarks = Convert.ToString(dr["SelfAssessmentBasedRemarks"]),
                                    NextMonthTargetRemarks = Convert.ToString(dr["NextMonthTargetRemarks"]),
                                    NextMonthTarget = Convert.ToString(dr["NextMonthTarget"]),
                                    Punishment = Convert.ToString(dr["Punishment"]),
                                    Studentid = Convert.ToString(dr["Studentid"]),
                                    BranchId = Convert.ToString(dr["BranchId"])

                                });
                            }

                        }
                        // Result sets 3 to 5 are not mapped to types. Each is serialized whole
                        // with Json.NET into a JSON array of row objects and carried in
                        // dtasstring, dtasstring2 and dtasstring3 respectively.
                        if (ds.Tables[3].Rows.Count > 0)
                        {
                            AverageGrade = JsonConvert.SerializeObject(ds.Tables[3]);
                        }
                        if (ds.Tables[4].Rows.Count > 0)
                        {
                            Remarkslist = JsonConvert.SerializeObject(ds.Tables[4]);
                        }
                        if (ds.Tables[5].Rows.Count > 0)
                        {
                            sectionmark = JsonConvert.SerializeObject(ds.Tables[5]);
                        }

                        // The payload is always a list holding one TestMarksSMSBO that bundles all
                        // six results. Callers read element 0.
                        List<TestMarksSMSBO> lstfilter = new List<TestMarksSMSBO>();
                        lstfilter.Add(new TestMarksSMSBO() { MonthlyAttendanceList = objMonthlyAttendanceList, MockMarksList = objMockMarksList, RemarksAppraisal = objRemarksAppraisal, dtasstring = AverageGrade, dtasstring2 = Remarkslist, dtasstring3 = sectionmark });


                        // RecordCount counts attendance rows only. For example, 30 attendance rows
                        // with 50 mock-mark rows gives RecordCount 30.
                        objResponseTestMarksSMSBO.responseCode = sStatus;
                        objResponseTestMarksSMSBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseTestMarksSMSBO.responseObject = lstfilter;
                        objResponseTestMarksSMSBO.responseMessage = pMessage;
                    }
                    else
                    {
                        // The procedure's own @Rcode and @Rmessage are not used on this path; the
                        // fixed "0" and "No Record exist" replace them.
                        objResponseTestMarksSMSBO.responseMessage = "No Record exist";
                        objResponseTestMarksSMSBO.RecordCount = 0;
                        objResponseTestMarksSMSBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, whether in settings lookup, the database call or a column
                // conversion, ends here, and the partially built lists are not returned.
                objResponseTestMarksSMSBO.responseCode = "0";
                objResponseTestMarksSMSBO.RecordCount = 0;
                objResponseTestMarksSMSBO.responseMessage = ex.Message;
            }
            return objResponseTestMarksSMSBO;
        }

        /// <summary>
        /// Reads, saves or deactivates test-type assignments, depending on Action, via
        /// Fee.AssignTestTypeToBranch. For every action, the rows of the returned table come back
        /// as one JSON string.
        /// </summary>
        public ResponseTestMarksSMSBO AssignTestType(TestMarksSMSBO objTestMarksSMSBO)
        {
            string s_testtype = string.Empty;
            ResponseTestMarksSMSBO objResponseTestMarksSMSBO = new ResponseTestMarksSMSBO();
            try
            {

                // The TVP carries (SchoolId, TestTypeId) pairs in that column order, which must
                // match the SQL table type positionally.
                DataTable dtTestType = new DataTable();
                dtTestType.Columns.Add("SchoolId");
                dtTestType.Columns.Add("TestTypeId");
                // One row is added per AssignTestType entry. A null list throws before any
                // database work and is reported through the catch.
                foreach (AssignTestType totalCash in objTestMarksSMSBO.AssignTestType)
                {

                    dtTestType.Rows.Add(totalCash.SchoolId, totalCash.TestTypeId);
                }

                // The settings lookup happens after the TVP is built, so a bad input list fails
                // before a connection is created.
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);

                DataSet dsTestType = new DataSet();
                string[] strTestTypeTable = { "TestType" };
                // @Action is sent for every action. The other parameters are added per branch so
                // that each branch supplies the full set the procedure expects.
                SpParameters spTestType = new SpParameters(RdbmsType.SqlServer);
                spTestType.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);
                // Action is compared after ToLower, so "GET" and "Get" both match. A null Action
                // throws a NullReferenceException, which the catch turns into code "0".
                if (objTestMarksSMSBO.Action.ToLower() == "get")
                {
                    // For "get", @AssignIds is sent as NULL while SchoolId, the TVP and CreatedBy
                    // are passed through. Here CreatedBy is typed Int32, whereas the other two
                    // branches use Int64.
                    spTestType.Add("@AssignIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spTestType.Add("@SchoolId", DbType.Int32, objTestMarksSMSBO.SchoolId, ParameterDirection.Input);
                    spTestType.AddSQL("@TestTypeTVP", SqlDbType.Structured, dtTestType, ParameterDirection.Input);
                    spTestType.Add("@CreatedBy", DbType.Int32, objTestMarksSMSBO.CreatedBy, ParameterDirection.Input);

                }
                else if (objTestMarksSMSBO.Action.ToLower() == "save")
                {
                    // For "save", the TVP holds the pairs to store, and @SchoolId and @AssignIds
                    // are sent as NULL.
                    spTestType.AddSQL("@TestTypeTVP", SqlDbType.Structured, dtTestType, ParameterDirection.Input);
                    spTestType.Add("@CreatedBy", DbType.Int64, objTestMarksSMSBO.CreatedBy, ParameterDirection.Input);
                    spTestType.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spTestType.Add("@AssignIds", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTestMarksSMSBO.Action.ToLower() == "deactivate")
                {
                    // For "deactivate", all four values are passed, including the AssignIds string
                    // taken as-is from the request. An Action matching none of the three sends
                    // only @Action plus the outputs.
                    spTestType.AddSQL("@TestTypeTVP", SqlDbType.Structured, dtTestType, ParameterDirection.Input);
                    spTestType.Add("@CreatedBy", DbType.Int64, objTestMarksSMSBO.CreatedBy, ParameterDirection.Input);
                    spTestType.Add("@SchoolId", DbType.Int32, objTestMarksSMSBO.SchoolId, ParameterDirection.Input);
                    spTestType.Add("@AssignIds", DbType.String, objTestMarksSMSBO.AssignIds, ParameterDirection.Input);
                }

                // The output parameters are added after the branch-specific inputs; they are
                // looked up by name when read back.
                spTestType.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spTestType.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only one result-set name is given, and only Tables[0] is read afterwards.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AssignTestTypeToBranch", dsTestType, strTestTypeTable, spTestType);

                string sStatus = Convert.ToString(spTestType.GetOutputParamValue("@Rcode"));
                string pMessage = Convert.ToString(spTestType.GetOutputParamValue("@Rmessage"));
                // Message and code are set from the procedure first, but an empty result set below
                // overwrites them with "No Record exist" and "0", even after a successful save.
                objResponseTestMarksSMSBO.responseMessage = pMessage;
                objResponseTestMarksSMSBO.responseCode = sStatus;

                if (dsTestType != null)
                {
                    // Success depends on the procedure returning at least one row. For example, a
                    // save that returns the 3 stored assignments gives RecordCount 3 and the
                    // procedure's code.
                    if (dsTestType.Tables[0].Rows.Count > 0)
                    {
                        // The whole table is serialized with Json.NET into a JSON array string and
                        // passed back in dtasstring instead of as a typed list.
                        s_testtype = JsonConvert.SerializeObject(dsTestType.Tables[0]);
                        List<TestMarksSMSBO> lstfilter = new List<TestMarksSMSBO>();
                        lstfilter.Add(new TestMarksSMSBO() { dtasstring = s_testtype });

                        objResponseTestMarksSMSBO.responseCode = sStatus;
                        objResponseTestMarksSMSBO.RecordCount = dsTestType.Tables[0].Rows.Count;
                        objResponseTestMarksSMSBO.responseObject = lstfilter;
                        objResponseTestMarksSMSBO.responseMessage = pMessage;
                    }
                    else
                    {
                        objResponseTestMarksSMSBO.responseMessage = "No Record exist";
                        objResponseTestMarksSMSBO.RecordCount = 0;
                        objResponseTestMarksSMSBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions leave the earlier message and code replaced by "0" and ex.Message,
                // with RecordCount 0 and no responseObject.
                objResponseTestMarksSMSBO.responseCode = "0";
                objResponseTestMarksSMSBO.RecordCount = 0;
                objResponseTestMarksSMSBO.responseMessage = ex.Message;
            }
            return objResponseTestMarksSMSBO;
        }

        public ResponseTestMarksSMSBO TotalTestType(TestMarksSMSBO objTestMarksSMSBO)
        {
            string s_testtype = string.Empty;
            ResponseTestMarksSMSBO objResponseTestMarksSMSBO = new ResponseTestMarksSMSBO();
            try
            {
                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);

                DataSet dsTestType = new DataSet();
                string[] strTestTypeTable = { "TotalTestType" };
                SpParameters spTestType = new SpParameters(RdbmsType.SqlServer);
                // Action is passed through unchecked and unchanged; unlike AssignTestType, its
                // value does not alter which parameters are sent here.
                spTestType.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);
                spTestType.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spTestType.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The single table name "TotalTestType" covers the one result set read below.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Fee.TotalTestType", dsTestType, strTestTypeTable, spTestType);

                // The output values are read only after ExecuteDataSet has completed.
                string sStatus = Convert.ToString(spTestType.GetOutputParamValue("@Rcode"));
                string pMessage = Convert.ToString(spTestType.GetOutputParamValue("@Rmessage"));
                objResponseTestMarksSMSBO.responseMessage = pMessage;
                objResponseTestMarksSMSBO.responseCode = sStatus;

                if (dsTestType != null)
                {
                    // With at least one row, the table is serialized whole into dtasstring and
                    // RecordCount equals its row count.
                    if (dsTestType.Tables[0].Rows.Count > 0)
                    {
                        s_testtype = JsonConvert.SerializeObject(dsTestType.Tables[0]);
                        List<TestMarksSMSBO> lstfilter = new List<TestMarksSMSBO>();
                        lstfilter.Add(new TestMarksSMSBO() { dtasstring = s_testtype });

                        objResponseTestMarksSMSBO.responseCode = sStatus;
                        objResponseTestMarksSMSBO.RecordCount = dsTestType.Tables[0].Rows.Count;
                        objResponseTestMarksSMSBO.responseObject = lstfilter;
                        objResponseTestMarksSMSBO.responseMessage = pMessage;
                    }
                    else
                    {
                        // An empty first table replaces the procedure's code and message with "0"
                        // and "No Record exist".
                        objResponseTestMarksSMSBO.responseMessage = "No Record exist";
                        objResponseTestMarksSMSBO.RecordCount = 0;
                        objResponseTestMarksSMSBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseTestMarksSMSBO.responseCode = "0";
                objResponseTestMarksSMSBO.RecordCount = 0;
                objResponseTestMarksSMSBO.responseMessage = ex.Message;
            }
            return objResponseTestMarksSMSBO;
        }

        /// <summary>
        /// Fetches a term-wise, subject-wise result analysis for one branch, class and section. It
        /// maps school header rows into a typed list and returns two further result sets as JSON
        /// strings.
        /// </summary>
        public ResponseTestMarksSMSBO GetSubjectWiseResultAnalysisTerm(TestMarksSMSBO objTestMarksSMSBO)
        {
            DataSet ds = new DataSet();
            // dt is created with a studentId column here but is never added as a parameter; only
            // the five scalar inputs below are sent.
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            ResponseTestMarksSMSBO objResponseTestMarksSMSBO = new ResponseTestMarksSMSBO();

            try
            {
                string Totalstudnetresult = string.Empty;
                string subjectresult = string.Empty;

                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);
                // The three names line up with the three result sets read below: school details at
                // index 0, then the two analysis tables at indexes 1 and 2.
                string[] strTable = { "SchoolMasterList", "A", "B" };

                // These ids are typed Int32 here, whereas GetMonthlyAppraisalSheetClass sends
                // BranchId, ClassId and SectionId as strings. @Term is sent as a string.
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTestMarksSMSBO.SectionId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                sp.Add("@SubjectId", DbType.Int32, objTestMarksSMSBO.SubjectId, ParameterDirection.Input);
                sp.Add("@Term", DbType.String, objTestMarksSMSBO.Term, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Bracketed schema and procedure names are passed as the command text for the
                // stored procedure.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Reportcard].[GetSubjectWiseResultAnalysisTerm]", ds, strTable, sp);


                // The school list is a class member and is reset on every call, so it holds only
                // this call's rows.
                objSchoolMasterList = new List<SchoolMasterList>();
                string sStatus = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string pMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // School rows are mapped only when present. If table 0 is empty, the method
                    // still continues, with an empty SchoolMasterList.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objSchoolMasterList.Add(new SchoolMasterList()
                            {
                                BranchId = Convert.ToString(dr["BranchId"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                BranchCode = Convert.ToString(dr["BranchCode"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                SocityName = Convert.ToString(dr["SocityName"]),
                                AffilatedBy = Convert.ToString(dr["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(dr["AffiliationNo"]),
                                SchoolCode = Convert.ToString(dr["SchoolCode"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                Palace = Convert.ToString(dr["Palace"]),
                                Releasingdate = Convert.ToString(dr["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(dr["TeacherSignaturePath"]),
                            });
                        }
                    }
                    // The outcome hinges on table 1, not table 0. With no rows in table 1, the
                    // response is "No Record exist" even if school details were returned.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            Totalstudnetresult = JsonConvert.SerializeObject(ds.Tables[1]);
                        }
                        // Table 2 is checked only inside the table 1 branch, so subjectresult
                        // stays "" when table 2 is empty while table 1 has rows.
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            subjectresult = JsonConvert.SerializeObject(ds.Tables[2]);
                        }
                        // The payload bundles the school list with both JSON strings in one
                        // TestMarksSMSBO.
                        List<TestMarksSMSBO> lstfilter = new List<TestMarksSMSBO>();
                        lstfilter.Add(new TestMarksSMSBO() { SchoolMasterList = objSchoolMasterList, dtasstring = Totalstudnetresult, dtasstring2 = subjectresult });

                        objResponseTestMarksSMSBO.responseCode = sStatus;
                        // RecordCount is taken from table 0, so it can be 0 even on this success
                        // path, for example when table 1 has 40 rows but no school row came back.
                        objResponseTestMarksSMSBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseTestMarksSMSBO.responseObject = lstfilter;
                        objResponseTestMarksSMSBO.responseMessage = pMessage;

                    }
                    else
                    {
                        // This branch is also reached after school rows were mapped; those rows
                        // are dropped from the response.
                        objResponseTestMarksSMSBO.responseMessage = "No Record exist";
                        objResponseTestMarksSMSBO.RecordCount = 0;
                        objResponseTestMarksSMSBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseTestMarksSMSBO.responseCode = "0";
                objResponseTestMarksSMSBO.RecordCount = 0;
                objResponseTestMarksSMSBO.responseMessage = ex.Message;
            }
            return objResponseTestMarksSMSBO;
        }

        /// <summary>
        /// Holds the rows mapped by the most recent GetTestMarksRecordForSessionCompare call on
        /// this instance, and is replaced at the start of each call.
        /// </summary>
        public List<CompareSessionMarksList> objCompareSessionMarksList { get; set; }
        /// <summary>
        /// Returns one student's marks for a subject and test type across sessions from
        /// dbo.GetTestMarksRecordForSessionCompare as a typed list. Numeric columns are kept
        /// nullable.
        /// </summary>
        public ResponseTestMarksSMSBO GetTestMarksRecordForSessionCompare(TestMarksSMSBO objTestMarksSMSBO)
        {
            DataSet ds = new DataSet();
            // A studentId table is created here, but the student is passed as the scalar
            // @StudentId and dt is not sent.
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            ResponseTestMarksSMSBO objResponseTestMarksSMSBO = new ResponseTestMarksSMSBO();

            try
            {

                Hashtable setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor ce = new CommandExecutor(Convert.ToString(setting["ConnectionString"]), true);
                // One result-set name is enough because only Tables[0] is read.
                string[] strTable = { "SchoolMasterList" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objTestMarksSMSBO.StudentId, ParameterDirection.Input);
                sp.Add("@SubjectId", DbType.Int32, objTestMarksSMSBO.SubjectId, ParameterDirection.Input);
                sp.Add("@TestType", DbType.String, objTestMarksSMSBO.TestType, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // All four inputs are sent as given. StudentId, BranchId and SubjectId are typed
                // Int32 and TestType is a string.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetTestMarksRecordForSessionCompare]", ds, strTable, sp);


                // The list is replaced before mapping, so a call that then fails leaves it empty
                // instead of holding the previous call's rows.
                objCompareSessionMarksList = new List<CompareSessionMarksList>();


                string sStatus = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string pMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // StudentId, MaxMarks and Percentage are checked against DBNull first,
                            // because Convert.ToInt32 and Convert.ToDecimal would throw on it. A
                            // null MaxMarks yields null, not 0. Text columns become "" when null.
                            objCompareSessionMarksList.Add(new CompareSessionMarksList()
                            {
                                StudentId = (dr["StudentId"] != DBNull.Value) ? Convert.ToInt32(dr["StudentId"]) : (int?)null,
                                AdmissionNumber = Convert.ToString(dr["Admissionnumber"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TestType = Convert.ToString(dr["TestType"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                TestDate = Convert.ToString(dr["Testdate"]),
                                MaxMarks = (dr["MaxMarks"] != DBNull.Value) ? Convert.ToDecimal(dr["MaxMarks"]) : (decimal?)null,
                                DisplayMarks = Convert.ToString(dr["DisplayMarks"]),
                                Percentage = (dr["Percentage"] != DBNull.Value) ? Convert.ToDecimal(dr["Percentage"]) : (decimal?)null,
                            });
                        }


                        // The typed list is wrapped as the only element of responseObject.
                        List<TestMarksSMSBO> lstfilter = new List<TestMarksSMSBO>();
                        lstfilter.Add(new TestMarksSMSBO() { CompareSessionMarksList = objCompareSessionMarksList });

                        objResponseTestMarksSMSBO.responseCode = sStatus;
                        // RecordCount equals the number of mapped rows; for example, three
                        // sessions of marks give 3.
                        objResponseTestMarksSMSBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseTestMarksSMSBO.responseObject = lstfilter;
                        objResponseTestMarksSMSBO.responseMessage = pMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's @Rcode and @Rmessage are replaced by "0"
                        // and "No Record exist".
                        objResponseTestMarksSMSBO.responseMessage = "No Record exist";
                        objResponseTestMarksSMSBO.RecordCount = 0;
                        objResponseTestMarksSMSBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Conversion or database errors are reported through ex.Message with code "0", and
                // no partial list is attached.
                objResponseTestMarksSMSBO.responseCode = "0";
                objResponseTestMarksSMSBO.RecordCount = 0;
                objResponseTestMarksSMSBO.responseMessage = ex.Message;
            }
            return objResponseTestMarksSMSBO;
        }
    }
}
