/*
 * Each public method calls one SQL Server stored procedure through CommandExecutor and
 * SpParameters and packs the outcome into a response object with responseCode and responseMessage;
 * the read methods also return a one-element list in responseObject. The connection string comes
 * from the "Setting" hashtable in ASP.NET application state, so every method needs
 * HttpContext.Current to be set when it runs. The read methods turn result-set rows into typed
 * list objects, or into JSON strings via Newtonsoft. They also store those lists on instance
 * properties of TestMarks, so each call replaces what an earlier call left there. The two save
 * methods send remarks for one student and month and return the procedure's @Rcode and @Rmessage
 * as strings. Exceptions inside each try block are reported as responseCode "0" with the exception
 * text instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Diagnostics;
using System.Net.Http;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json.Linq;
using Newtonsoft.Json;

namespace BusinessLayer.RALVINEX.API
{
    public partial class TestMarks
    {
        /// <summary>
        /// Loads the students of one class and section in a branch, together with a subject list,
        /// and returns both lists inside a single TestMarksBO. Students are read only when the
        /// subject result set has rows; otherwise the response carries code "0" and a subject
        /// message.
        /// </summary>
        public ResponseTestMarksBO GetStudentWithAttendanceEntry(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO obj = new ResponseTestMarksBO();

            try
            {
                Hashtable hstbl = new Hashtable();
                // The connection string is read from the "Setting" hashtable in application state.
                // If there is no current HttpContext, or the entry or key is absent, the call
                // throws, and the catch below turns that into responseCode "0".
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // The lookups below by name ("Subject Master", "Student Master") depend on these
                // names reaching the returned tables. ds.Tables returns null for an unknown name,
                // and the following Rows access then throws into the catch.
                string[] tablenames = { "Student Master", "Subject Master", "Attendance Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@ClassId", DbType.Int32, objTestMarksBO.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objTestMarksBO.SectionId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objTestMarksBO.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.GetStudentForAttendanceEntry"
                    , ds, tablenames, param);
                // Output values exist only after the procedure has run, so they are read after
                // ExecuteDataSet. Convert.ToString turns a returned code such as 1 into "1", the
                // string form that the response fields hold.
                var outparamcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                var outparammsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // The procedure's code and message are stored first, so that the empty-table
                // branches below can overwrite them with their own "0" and text.
                obj.responseMessage = outparammsg;
                obj.responseCode = outparamcode;

                // objStudentList and objSubjectList are instance members of TestMarks. Fresh lists
                // are made on each call and those same list objects go into the response, so a
                // later call on this instance replaces what these properties hold.
                objStudentList = new List<TestMarksStudentList>();
                objSubjectList = new List<SubjectList>();
                # region foreach loop starts for subject master
                if (ds != null)
                {
                    // Students are only read inside this branch, so an empty subject set yields an
                    // empty student list even when the procedure returned student rows.
                    if (ds.Tables["Subject Master"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["Subject Master"].Rows)
                        {
                            // SubjectId goes through Convert.ToInt32, so a DBNull in that column
                            // throws InvalidCastException, and the whole call ends in the catch
                            // with code "0" and no responseObject.
                            objSubjectList.Add(new SubjectList()
                            {
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),

                            });
                        }

                        if (ds.Tables["Student Master"].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables["Student Master"].Rows)
                            {

                                // Each student row becomes one TestMarksStudentList. The four
                                // integer fields (StudentId, classId, SectionId, RollNo) throw on
                                // DBNull, while every string field turns DBNull into an empty
                                // string. Note that SubjectId is kept as a string here.
                                objStudentList.Add(new TestMarksStudentList()
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    ClassId = Convert.ToInt32(dr["classId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    MobileNo1= Convert.ToString(dr["MobileNo1"]),
                                    MobileNo2= Convert.ToString(dr["MobileNo2"]),
                                    usedApp= Convert.ToString(dr["UsedApp"]),
                                    UsedSMS= Convert.ToString(dr["UsedSMS"]),
                                    RALVINEX= Convert.ToString(dr["RALVINEX"]),
                                    RollNo= Convert.ToInt32(dr["RollNo"]),
                                    EnrollmentNo= Convert.ToString(dr["EnrollmentNo"]),
                                    Subject= Convert.ToString(dr["Subject"]),
                                    MonthName= Convert.ToString(dr["MonthName"]),
                                    SentDate = Convert.ToString(dr["SentDate"]),
                                    TotalDays= Convert.ToString(dr["TotalDays"]),
                                    AttendanceTheory= Convert.ToString(dr["AttendanceTheory"]),
                                    AttendancePractical= Convert.ToString(dr["AttendancePractical"]),
                                    IsDisplayOnApp = Convert.ToString(dr["IsDisplayOnApp"]),
                                    SubjectId = Convert.ToString(dr["SubjectId"])

                                });
                            }
                        }
                        else
                        {
                            // When no students come back, the filled subject list is still
                            // returned in responseObject; only the code "0" and this message
                            // signal the gap.
                            obj.responseCode = "0";
                            obj.responseMessage = "Student record not exist in database";
                        }
                    }
                    else
                    {
                        obj.responseCode = "0";
                        obj.responseMessage = "Subject record not exist in database";
                    }
                    # endregion


                    // Whenever ds is not null, responseObject holds exactly one TestMarksBO that
                    // carries both lists, even when either list is empty.
                    List<TestMarksBO> obj1 = new List<TestMarksBO>();
                            obj1.Add(new TestMarksBO()
                    {
                        studentList = objStudentList,
                        subjectList = objSubjectList

                    });
                    // responseCode is taken from the procedure again here, unless an
                    // empty-table branch set "0", which then reaches the caller with that
                    // branch's message.
                    if (obj.responseCode != "0")
                        obj.responseCode = outparamcode;
                    // Tables[0] is the first table in the DataSet, taken by position rather than
                    // by name. If the names above are applied in order, it is "Student Master", so
                    // 30 student rows and 8 subject rows give RecordCount 30.
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = obj1;
                }
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace(ex, true);
                // Failures are reported rather than thrown. The code becomes "0", the message is
                // the exception text, and responseObject is not assigned on this path.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;

            }

            return obj;
        }

        /// <summary>
        /// These hold the two lists built by GetScoreSheetRecord; each call to that method replaces
        /// them.
        /// </summary>
        public List<weakMarksList> objweakMarksList { get; set; }
        public List<MockMarksList> objMockMarksList { get; set; }
        /// <summary>
        /// For a set of students, a branch and a month, fetches two groups of test-mark rows. The
        /// first result set becomes weakMarksList and the second becomes MockMarksList, and both
        /// are returned together in one TestMarksSMSBO.
        /// </summary>
        public ResponseTestMarksSMSBO GetScoreSheetRecord(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();
            DataSet ds = new DataSet();
            // This one-column table is passed as a table-valued parameter. Columns.Add with only a
            // name creates a string column, so each student id travels as text in list order, with
            // duplicates kept.
            DataTable sAssessmentId = new DataTable();
            sAssessmentId.Columns.Add("studentId");
            try
            {
                // A null StudentIdList2 throws here, inside the try, and ends as code "0". An
                // empty list sends an empty table to the procedure.
                foreach (var item in objTestMarksSMSBO.StudentIdList2)
                {
                    sAssessmentId.Rows.Add(
                        new object[]{ item.studentId});
                }

                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] tablenames = { "weakMarksList", "MockMarksList" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                // yearly entries

                param.Add("@BranchId", DbType.String, objTestMarksSMSBO.BranchId, ParameterDirection.Input);

                // AddSQL is used instead of Add because a table-valued parameter needs
                // SqlDbType.Structured, and DbType has no equivalent member.
                param.AddSQL("@studentId", SqlDbType.Structured, sAssessmentId, ParameterDirection.Input);

                // MonthId, like BranchId above, is bound as a string in this method, whereas both
                // save methods bind BranchId and MonthId as Int32.
                param.Add("@MonthId", DbType.String, objTestMarksSMSBO.MonthId, ParameterDirection.Input);

                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The code below reads the filled tables by index 0 and 1, so the names passed
                // here do not decide which table feeds which list.
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.GetScoreTestRecord", ds, tablenames, param);
                

                // Both lists are recreated before the result is checked, so even the "No Record
                // exist" path leaves empty lists on the instance.
                objMockMarksList = new List<MockMarksList>();
                objweakMarksList = new List<weakMarksList>();

                // The output values are read here but used only on the success path; the
                // empty-result and exception paths replace them with fixed values.
                var outparamcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                var outparammsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Everything depends on the first result set. If it has no rows, table 1 is
                    // never read and the call reports "No Record exist" with code "0", even when
                    // mock-mark rows were returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // ClassId and Subjectid are the only integer conversions in this row.
                            // A DBNull in either throws, and the catch discards every row already
                            // read.
                            objweakMarksList.Add(new weakMarksList()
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
                        // Tables[1] is taken by index, so a procedure that returns only one result
                        // set raises IndexOutOfRangeException here, which the catch reports with
                        // code "0".
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {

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

                        // Both lists are wrapped in one TestMarksSMSBO, so on this path
                        // responseObject has a single element.
                        List<TestMarksSMSBO> obj1 = new List<TestMarksSMSBO>();
                        obj1.Add(new TestMarksSMSBO()
                        {
                            MockMarksList = objMockMarksList,
                            weakMarksList = objweakMarksList

                        });
                        obj.responseCode = outparamcode;
                        // RecordCount adds both sets, so 4 weak-mark rows and 3 mock-mark rows
                        // give 7.
                        obj.RecordCount = ds.Tables[0].Rows.Count + ds.Tables[1].Rows.Count;
                        obj.responseObject = obj1;
                        obj.responseMessage = outparammsg;
                    }
                    else
                    {
                        // Here the code is fixed at "0" whatever @Rcode returned, and
                        // responseObject is not assigned.
                        obj.responseMessage = "No Record exist";
                        obj.RecordCount = 0;
                        obj.responseCode = "0";
                    }
                }

            }

            catch (Exception ex)
            {
                // An exception anywhere in the try, including a bad conversion in either loop,
                // ends here with RecordCount 0 and the exception text as the message.
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = ex.Message;
            }
            return obj;
        }


        /// <summary>
        /// Saves one set of appraisal remarks for a single student, branch and month. Any table the
        /// procedure returns is passed back as a JSON string in the response.
        /// </summary>
        public ResponseTestMarksSMSBO SaveRentatiaAppraisalRemarks(TestMarksSMSBO objTestMarksSMSBO)
        {
            // This stays an empty string unless the procedure returns at least one table.
            string value = string.Empty;

            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();

            try
            {
                DataSet ds = new DataSet();
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] tablenames = { "RentatiaAppraisalRemarks" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // BranchId, Studentid, createdby and MonthId are bound as Int32 here, unlike the
                // string binding of BranchId and MonthId in the read methods; the remark texts are
                // strings.
                param.Add("@BranchId", System.Data.DbType.Int32, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
                param.Add("@studentId", System.Data.DbType.Int32, objTestMarksSMSBO.Studentid, System.Data.ParameterDirection.Input);
                param.Add("@Action", System.Data.DbType.String, objTestMarksSMSBO.Action, System.Data.ParameterDirection.Input);
                param.Add("@Punishment", System.Data.DbType.String, objTestMarksSMSBO.Punishment, System.Data.ParameterDirection.Input);
                param.Add("@NextMonthTarget", System.Data.DbType.String, objTestMarksSMSBO.NextMonthTarget, System.Data.ParameterDirection.Input);
                param.Add("@NextMonthTargetRemarks", System.Data.DbType.String, objTestMarksSMSBO.NextMonthTargetRemarks, System.Data.ParameterDirection.Input);
                param.Add("@SelfAssessmentBasedRemarks", System.Data.DbType.String, objTestMarksSMSBO.SelfAssessmentBasedRemarks, System.Data.ParameterDirection.Input);
                param.Add("@BehaviourRemarks", System.Data.DbType.String, objTestMarksSMSBO.BehaviourRemarks, System.Data.ParameterDirection.Input);
                param.Add("@Appraisal", System.Data.DbType.String, objTestMarksSMSBO.Appraisal, System.Data.ParameterDirection.Input);
                param.Add("@createdby", System.Data.DbType.Int32, objTestMarksSMSBO.createdby, System.Data.ParameterDirection.Input);
                param.Add("@MonthId", System.Data.DbType.Int32, objTestMarksSMSBO.MonthId, System.Data.ParameterDirection.Input);
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // ExecuteDataSet is used rather than ExecuteDBQuery because the rows this
                // procedure returns are read below and sent back to the caller.
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[RALVINEX].[SaveRentatiaAppraisalRemarks]", ds, tablenames, param);
                var outparamcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                var outparammsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<TestMarksSMSBO> obj1 = new List<TestMarksSMSBO>();
                if (ds != null)
                {
                    if(ds.Tables.Count>0)
                    {
                     // Newtonsoft serializes a DataTable as a JSON array with one object per row,
                     // keyed by column name, so two returned rows give [{...},{...}].
                     value  = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // The JSON goes into the response only when exactly one table came back. With
                    // no tables, or with more than one, obj1 stays empty, while the code and
                    // message are still set.
                    if (ds.Tables.Count == 1)
                    {
                        obj1.Add(new TestMarksSMSBO()
                        {
                            dtasstring=value
                             
                        });
                    }

                    obj.responseCode = outparamcode;
                    obj.responseMessage = outparammsg;
                }
                // On this path responseObject is always a list, though it may be empty.
                obj.responseObject = obj1;

                // A successful call returns from inside the try and never sets RecordCount; the
                // return after the catch serves only the failure path.
                return obj;
            }
            catch (Exception ex)
            {
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = ex.Message;
            }
            return obj;
        }




        #region For Rentatia PMM Sheet
        /// <summary>
        /// Holds the remarks list built by GetMonthlyAppraisalSheet; it is replaced on each call.
        /// </summary>
        public List<RemarksAppraisal> objRemarksAppraisal { get; set; }
        /// <summary>
        /// Builds a monthly sheet for chosen students of a class and section. Attendance, test
        /// marks and saved remarks come back as typed lists, and three further result sets are
        /// passed on as JSON strings, all inside one TestMarksSMSBO.
        /// </summary>
        public ResponseTestMarksSMSBO GetMonthlyAppraisalSheet(TestMarksSMSBO objTestMarksSMSBO)
        {
            DataSet ds = new DataSet();
            DataTable sAssessmentId = new DataTable();
            sAssessmentId.Columns.Add("studentId");
            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();

            try
            {
                // These three strings hold the JSON for result sets 3, 4 and 5. Each one stays
                // empty when its set has no rows.
                string AttendanceList = string.Empty;
                string AverageList = string.Empty;
                string Remarkslist = string.Empty;
                foreach (var item in objTestMarksSMSBO.StudentIdList2)
                {
                    sAssessmentId.Rows.Add(
                        new object[]{ item.studentId});
                }

                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                // These are six names for six expected result sets. The code reads them by index 0
                // to 5, so once table 0 has rows, a procedure that returns fewer sets throws
                // IndexOutOfRangeException into the catch.
                string[] tablenames = { "AttendanceList","AverageList", "Remarkslist" ,"a","b","c" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.String, objTestMarksSMSBO.BranchId, ParameterDirection.Input);

                param.Add("@ClassId", DbType.String, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.String, objTestMarksSMSBO.SectionId, ParameterDirection.Input);
                // This is the same one-column string student table as in GetScoreSheetRecord,
                // passed as a structured parameter alongside the class, section, branch and month,
                // all bound as strings.
                param.AddSQL("@studentId", SqlDbType.Structured, sAssessmentId, ParameterDirection.Input);

                param.Add("@MonthId", DbType.String, objTestMarksSMSBO.MonthId, ParameterDirection.Input);

                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.GetMonthlyAppraisalSheet2", ds, tablenames, param);

                

                // All three instance lists are recreated before any check, so the "No Record
                // exist" path still replaces what a previous call left.
                objMonthlyAttendanceList = new List<MonthlyAttendanceList>();
                objTestMarksRecordList = new List<TestMarksRecordList>();
                objRemarksAppraisal = new List<RemarksAppraisal>();

                var outparamcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                var outparammsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Table 0 gates the rest. With no attendance rows, tables 1 to 5 are never
                    // read, and the method returns "No Record exist" with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Every field here uses Convert.ToString, so DBNull values become
                            // empty strings and no value can fail conversion; only a column absent
                            // from the result set throws.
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
                                Date= Convert.ToString(dr["Date"])
                            });
                        }
                        
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                // One entry is added per test-mark row. Because all fields are
                                // strings, a missing mark arrives as "" rather than causing an
                                // error.
                                objTestMarksRecordList.Add(new TestMarksRecordList()
                                {
                                    Date = Convert.ToString(dr["Date"]),
                                    StudentId = Convert.ToString(dr["Studentid"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    RollNo = Convert.ToString(dr["RollNo"]),
                                    AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    Subject = Convert.ToString(dr["Subject"]),
                                    Title = Convert.ToString(dr["Title"]),
                                    MarksObtain = Convert.ToString(dr["MarksObtain"]),
                                    maxmarks = Convert.ToString(dr["maxmarks"]),
                                    remarks = Convert.ToString(dr["remarks"]),
                                    Month = Convert.ToString(dr["Month"]),
                                    MonthName = Convert.ToString(dr["MonthName"]),
                                    DayName = Convert.ToString(dr["DayName"]),

                                });
                            }
                        }
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                // Remarks rows come back entirely as strings, including Monthid,
                                // Studentid and BranchId, which SaveRentatiaAppraisalRemarks sends
                                // as integers.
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
                        // Result sets 3 to 5 are not mapped to types; each is serialized whole to
                        // JSON, so its column names reach the response unchanged. An empty set
                        // leaves its string as string.Empty, not "[]".
                        if (ds.Tables[3].Rows.Count > 0)
                        {
                            AttendanceList = JsonConvert.SerializeObject(ds.Tables[3]);
                        }
                        if (ds.Tables[4].Rows.Count > 0)
                        {
                            AverageList = JsonConvert.SerializeObject(ds.Tables[4]);
                        }
                        if (ds.Tables[5].Rows.Count > 0)
                        {
                            Remarkslist = JsonConvert.SerializeObject(ds.Tables[5]);
                        }
                        
                        
                        // One TestMarksSMSBO carries all six results: the three lists, and the
                        // JSON of tables 3, 4 and 5 in dtasstring, dtasstring2 and dtasstring3
                        // respectively.
                        List<TestMarksSMSBO> obj1 = new List<TestMarksSMSBO>();
                        obj1.Add(new TestMarksSMSBO()
                        {
                            MonthlyAttendanceList= objMonthlyAttendanceList,
                            TestMarksRecordList= objTestMarksRecordList,
                            RemarksAppraisal= objRemarksAppraisal,
                            dtasstring = AttendanceList,
                            dtasstring2 = AverageList,
                            dtasstring3 = Remarkslist,
                            

                    });
                        obj.responseCode = outparamcode;
                        // RecordCount counts attendance rows only, so 25 attendance rows with 6
                        // mark rows and 2 remark rows give 25.
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                        obj.responseObject = obj1;
                        obj.responseMessage = outparammsg;
                    }
                    else
                    {
                        obj.responseMessage = "No Record exist";
                        obj.RecordCount = 0;
                        obj.responseCode = "0";
                    }
                }

            }

            catch (Exception ex)
            {
                // Any failure after table 0 was read, including a missing later table, discards
                // the lists built so far from the response, though they stay on the instance
                // properties.
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = ex.Message;
            }
            return obj;
        }

        #endregion

        public ResponseTestMarksBO GetStudentWithSingleSubject(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO obj = new ResponseTestMarksBO();

            try
            {
                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                string[] tablenames = { "Student Master", "Subject Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@ClassId", DbType.Int32, objTestMarksBO.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objTestMarksBO.SectionId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objTestMarksBO.BranchId, ParameterDirection.Input);
                // This is the one extra input compared with the attendance version; how the
                // subject id shapes the result sets is up to the procedure.
                param.Add("@SubjectId", DbType.Int32, objTestMarksBO.SubjectId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.GetStudentForSendTestMarkswithSingleSubject"
                    , ds, tablenames, param);
                var outparamcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                var outparammsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                obj.responseMessage = outparammsg;
                obj.responseCode = outparamcode;

                // These instance lists are shared with GetStudentWithAttendanceEntry, so whichever
                // of the two methods runs last on this instance decides their contents.
                objStudentList = new List<TestMarksStudentList>();
                objSubjectList = new List<SubjectList>();
                # region foreach loop starts for subject master
                if (ds != null)
                {
                    // An empty subject set skips the student loop entirely and sets the subject
                    // message with code "0".
                    if (ds.Tables["Subject Master"].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables["Subject Master"].Rows)
                        {
                            objSubjectList.Add(new SubjectList()
                            {
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectId"]),

                            });
                        }

                        if (ds.Tables["Student Master"].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables["Student Master"].Rows)
                            {

                                // Fifteen columns are mapped here. The eight extra fields filled
                                // by GetStudentWithAttendanceEntry, such as TotalDays and
                                // SubjectId, are not set; StudentId, classId, SectionId and RollNo
                                // still throw on DBNull.
                                objStudentList.Add(new TestMarksStudentList()
                                {
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    ImagePath = Convert.ToString(dr["ImagePath"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    ClassId = Convert.ToInt32(dr["classId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                    MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                    usedApp = Convert.ToString(dr["UsedApp"]),
                                    UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                    RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                    RollNo = Convert.ToInt32(dr["RollNo"]),
                                    EnrollmentNo = Convert.ToString(dr["EnrollmentNo"])

                                });
                            }
                        }
                        else
                        {
                            obj.responseCode = "0";
                            obj.responseMessage = "Student record not exist in database";
                        }
                    }
                    else
                    {
                        obj.responseCode = "0";
                        obj.responseMessage = "Subject record not exist in database";
                    }
                    # endregion


                    List<TestMarksBO> obj1 = new List<TestMarksBO>();
                    obj1.Add(new TestMarksBO()
                    {
                        studentList = objStudentList,
                        subjectList = objSubjectList

                    });
                    // A "0" set by an empty-table branch is kept; otherwise the procedure's code,
                    // already stored before the tables were read, is written again.
                    if (obj.responseCode != "0")
                        obj.responseCode = outparamcode;
                    // The count again comes from the first table by position, so 20 students and 1
                    // subject give 20 if the student set is first.
                    obj.RecordCount = ds.Tables[0].Rows.Count;
                    obj.responseObject = obj1;
                }
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace(ex, true);
                // The response gets code "0" and the exception text, and responseObject remains
                // unassigned.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;

            }

            return obj;
        }

        /// <summary>
        /// Saves one remarks text for a student, branch and month. Because no rows are read back,
        /// it uses ExecuteDBQuery, and the response carries only the procedure's code and message.
        /// </summary>
        public ResponseTestMarksSMSBO SaveRentatiaAttendenceRemarks(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                dt.Columns.Add("studentId");

                Hashtable hstbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", System.Data.DbType.Int32, objTestMarksSMSBO.BranchId, System.Data.ParameterDirection.Input);
            
                // Studentid, createdby and MonthId are bound as Int32, like BranchId above;
                // Remarks is the only string input.
                param.Add("@Studentid", DbType.Int32, objTestMarksSMSBO.Studentid, ParameterDirection.Input);
                param.Add("@Remarks", DbType.String, objTestMarksSMSBO.Remarks, ParameterDirection.Input);
                param.Add("@createdby", DbType.Int32, objTestMarksSMSBO.createdby, ParameterDirection.Input);
                param.Add("@MonthId", DbType.Int32, objTestMarksSMSBO.MonthId, ParameterDirection.Input);
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                // The output parameters are read after this call returns; no DataSet is filled, so
                // nothing else comes back.
                cmdExecutor.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "[RALVINEX].[SaveRentatiaAttendenceRemarks]", param);
                var outparamcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                var outparammsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                    
                // This resets the instance's objTestMarksSMSList to an empty list, which the
                // response does not include.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                // On success, RecordCount and responseObject are left unset, and only the code and
                // message come from the procedure.
                obj.responseCode = outparamcode;
                obj.responseMessage = outparammsg;


                
                return obj;
            }
            catch (Exception ex)
            {
                // A failure, such as a missing connection setting, yields code "0", RecordCount 0
                // and the exception text.
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
    }
}
