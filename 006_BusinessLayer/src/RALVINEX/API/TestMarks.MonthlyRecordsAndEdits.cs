/*
 * Runs the monthly test-mark and attendance reports and the edits to marks, test details and late
 * fines by calling SQL Server stored procedures and mapping what they return into response
 * objects. Every public method takes the same path: it reads the connection string from the
 * "Setting" hashtable in HttpContext.Current.Application, fills an SpParameters set that includes
 * @Rcode and @Rmessage output parameters, runs the procedure through CommandExecutor into a
 * DataSet, and then copies rows into typed lists by result-set index. Several methods replace list
 * members on the class instance on every call, so an instance holds only the most recent call's
 * rows. All exceptions are caught and returned as responseCode "0" with the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;
namespace BusinessLayer.RALVINEX.API
{
    public partial class TestMarks
    {
        /// <summary>
        /// Builds a class/section test-marks report for one month. Table 0 holds the per-test rows,
        /// table 1 the branch header and table 2 per-subject averages. All three are wrapped in a
        /// single TestMarksSMSBO inside the response. Tables 1 and 2 are read only when table 0 has
        /// rows.
        /// </summary>
        public ResponseTestMarksSMSBO GetStudentsTestRecord(TestMarksSMSBO objTestMarksSMSBO)
        {
            DataSet ds = new DataSet();
            // The single "studentId" column becomes a table-valued parameter. SqlClient maps
            // DataTable columns to the table type by position, not by name, so this column must
            // line up with the type's first column.
            DataTable dtStudentId = new DataTable();
            dtStudentId.Columns.Add("studentId");
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();
            try
            {
                Hashtable htbl = new Hashtable();
                // This needs HttpContext.Current and the "Setting" application entry to be
                // present. Outside a web request the lookup throws, and the catch below turns that
                // into responseCode "0".
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                // These names only label the returned result sets in order. The code below reads
                // tables by index 0, 1 and 2, so the procedure must return its SELECTs in that
                // order and return at least three of them.
                string[] tableNames = new string[] { "Test Marks", "SchoolMasterList","Avg list" };
                // Each requested id becomes one row, and duplicates are passed through unchanged.
                // An empty list sends an empty table. A null StudentIdList2 throws inside the try
                // and ends up in the catch.
                foreach (StudentIdList2 dt in objTestMarksSMSBO.StudentIdList2)
                {
                    dtStudentId.Rows.Add(dt.studentId);
                }
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.String, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.String, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.String, objTestMarksSMSBO.SectionId, ParameterDirection.Input);
                sp.AddSQL("@studentId", SqlDbType.Structured, dtStudentId, ParameterDirection.Input);
                sp.Add("@MonthId", DbType.String, objTestMarksSMSBO.MonthId, ParameterDirection.Input);
                // The procedure sets @Rcode and @Rmessage. Their values can be read only after
                // ExecuteDataSet has returned, which is why they are read at the lines after the
                // call.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetStudentsTestRecord", ds, tableNames, sp);
                // These instance members are replaced on every call, so the lists from a previous
                // call on the same instance are discarded rather than appended to.
                objTestMarksRecordList = new List<TestMarksRecordList>();
                objSchoolMasterList = new List<SchoolMasterList>();
                objTestMarksRecordList2 = new List<TestMarksRecordList2>();
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // When table 0 is empty, the method reports "No Record exist" with code "0".
                    // It never looks at tables 1 and 2, and it ignores whatever @Rcode and
                    // @Rmessage the procedure returned.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns DBNull into an empty string, so a null text
                            // column does not fail. ShiftDiifer goes through Convert.ToInt32,
                            // which throws on DBNull or non-numeric text. One such row sends the
                            // whole call to the catch.
                            objTestMarksRecordList.Add(new TestMarksRecordList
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
                                ShiftDiifer = Convert.ToInt32(dr["ShiftDiifer"]),
                            });
                           
                        }

                        // Table 1 supplies the branch and school header fields, such as logo,
                        // affiliation and signature path, that accompany the report.
                        if (ds.Tables[1].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objSchoolMasterList.Add(new SchoolMasterList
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
                        // Table 2 holds one aggregate row per student and subject. TestCount and
                        // AvgMarks are kept as text, so whatever formatting the procedure applies
                        // is passed through as is.
                        if (ds.Tables[2].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables[2].Rows)
                            {
                                objTestMarksRecordList2.Add(new TestMarksRecordList2
                                {
                                    StudentId = Convert.ToString(dr["Studentid"]),
                                    Subject = Convert.ToString(dr["Subject"]),
                                    TestCount = Convert.ToString(dr["TestCount"]),
                                    AvgMarks = Convert.ToString(dr["AvgMarks"]),
                                    MonthName = Convert.ToString(dr["MonthName"]),
                                    Month= Convert.ToString(dr["Month"])
                                });
                            }
                        }
                        List<TestMarksSMSBO> testmarks = new List<TestMarksSMSBO>();
                        testmarks.Add(new TestMarksSMSBO { TestMarksRecordList = objTestMarksRecordList, SchoolMasterList = objSchoolMasterList, TestMarksRecordList2 = objTestMarksRecordList2 });
                        objResponse.responseCode = Rcode;
                        // RecordCount counts detail rows, not students. For example, 3 students
                        // with 4 tests each gives 12.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = testmarks;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // RecordCount is reset to 0 and the exception text becomes the message, so callers
                // see a failure and an empty result in the same shape as "No Record exist".
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;              
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Holds the attendance rows from the most recent GetMonthlyAttendanceSheet call on this
        /// instance. It is replaced on each call.
        /// </summary>
        public List<MonthlyAttendanceList> objMonthlyAttendanceList { get; set; }
        /// <summary>
        /// Builds the monthly attendance sheet using the same branch/class/section/student/month
        /// inputs and the same table-valued student parameter as GetStudentsTestRecord. Table 0
        /// becomes typed attendance rows, table 1 the branch header, and table 2 is passed on as
        /// raw JSON.
        /// </summary>
        public ResponseTestMarksSMSBO GetMonthlyAttendanceSheet(TestMarksSMSBO objTestMarksSMSBO)
        {
            DataSet ds = new DataSet();
            DataTable dtStudentId = new DataTable();
            dtStudentId.Columns.Add("studentId");
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();
            try
            {
                // Stays an empty string unless the third result set has rows, so callers receive
                // "" rather than null when there are no calculation rows.
                string detailas = string.Empty;
                Hashtable htbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                // As in the report above, these labels are positional: the code reads tables 0, 1
                // and 2 by index.
                string[] tableNames = new string[] { "AttendanceList", "SchoolMasterList","AttCAlculation" };
                foreach (StudentIdList2 dt in objTestMarksSMSBO.StudentIdList2)
                {
                    dtStudentId.Rows.Add(dt.studentId);
                }
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.String, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.String, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.String, objTestMarksSMSBO.SectionId, ParameterDirection.Input);
                sp.AddSQL("@studentId", SqlDbType.Structured, dtStudentId, ParameterDirection.Input);
                sp.Add("@MonthId", DbType.String, objTestMarksSMSBO.MonthId, ParameterDirection.Input);              
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetMonthlyAttendance9feb2023", ds, tableNames, sp);
                // This call replaces the attendance and school-header lists. It does not touch the
                // test-mark lists that GetStudentsTestRecord fills.
                objMonthlyAttendanceList = new List<MonthlyAttendanceList>();
                objSchoolMasterList = new List<SchoolMasterList>();
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));               
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // TotalLateDay, inWhichMonth and isold are converted with
                            // Convert.ToInt32, which throws on DBNull. The other fields become
                            // strings, and DBNull gives "".
                            objMonthlyAttendanceList.Add(new MonthlyAttendanceList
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
                                Date = Convert.ToString(dr["Date"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                TotalLateDay = Convert.ToInt32(dr["TotalLateDay"]),
                                inWhichMonth = Convert.ToInt32(dr["inWhichMonth"]),
                                isold = Convert.ToInt32(dr["isold"]),
                            });

                        }
                        if (ds.Tables[1].Rows.Count > 0)
                        {

                            foreach (DataRow dr in ds.Tables[1].Rows)
                            {
                                objSchoolMasterList.Add(new SchoolMasterList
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
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            // Newtonsoft serializes a DataTable as a JSON array with one object
                            // per row, keyed by column name. Columns the procedure adds or renames
                            // reach the caller without any typed class changing.
                            detailas = Newtonsoft.Json.JsonConvert.SerializeObject(ds.Tables[2]);
                        }
                        List<TestMarksSMSBO> testmarks = new List<TestMarksSMSBO>();
                        // The typed attendance list, the header list and the JSON text all travel
                        // in a single TestMarksSMSBO, just as in the test-marks report.
                        testmarks.Add(new TestMarksSMSBO { MonthlyAttendanceList = objMonthlyAttendanceList, SchoolMasterList = objSchoolMasterList, dtasstring = detailas });
                        objResponse.responseCode = Rcode;
                        // RecordCount counts the rows of table 0 only, not the header or JSON
                        // rows.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = testmarks;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }


        public ResponseTestMarksSMSBO UpdateTestDateAndTitle(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] tableNames = new string[] { "Test Marks" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Id", DbType.Int32, objTestMarksSMSBO.Id, ParameterDirection.Input);
                sp.Add("@Title", DbType.String, objTestMarksSMSBO.Title, ParameterDirection.Input);
                // An empty or null TestDate leaves the @TestDate parameter out entirely rather
                // than sending null. What happens to the stored date in that case is decided by
                // the procedure.
                if (!String.IsNullOrEmpty(objTestMarksSMSBO.TestDate))
                {
                    // The input must be exactly two-digit day, two-digit month and four-digit year
                    // separated by hyphens. The day and year parts then swap places in the
                    // "yyyy-MM-dd" text sent to the procedure. Slashes, single digits or an
                    // impossible day throw a FormatException, which the catch reports.
                    DateTime date = DateTime.ParseExact(objTestMarksSMSBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@TestDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateTestDateAndTitle", ds, tableNames, sp);
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // The list is reset to empty on each call and is never filled here.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                // On success RecordCount is not assigned, so it keeps the value from the new
                // response object's construction.
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception Ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = Ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        /// Deletes marks matched by Id together with branch, class name, section name, test type,
        /// title, subject and optional date. It then maps the rows the procedure returns into
        /// TestMarksSMSList entries and wraps them in a single TestMarksSMSBO.
        /// </summary>
        public ResponseTestMarksSMSBO DeleteStudentMarks(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] tableNames = new string[] { "Test Marks" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Id", DbType.Int32, objTestMarksSMSBO.Id, ParameterDirection.Input);
                // BranchId is sent as Int32 here, while the report methods send it as String. A
                // BranchId that does not convert to an integer fails here.
                sp.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                sp.Add("@ClassName", DbType.String, objTestMarksSMSBO.ClassName, ParameterDirection.Input);
                sp.Add("@SectionName", DbType.String, objTestMarksSMSBO.SectionName,ParameterDirection.Input);               
                sp.Add("@TestType", DbType.String, objTestMarksSMSBO.TestType, ParameterDirection.Input);
                sp.Add("@Title", DbType.String, objTestMarksSMSBO.Title, ParameterDirection.Input);
                sp.Add("@Subject", DbType.String, objTestMarksSMSBO.Subject, ParameterDirection.Input);
                // This uses the same "dd-MM-yyyy" to "yyyy-MM-dd" conversion as
                // UpdateTestDateAndTitle, and likewise leaves @TestDate out when no date is given.
                if (!String.IsNullOrEmpty(objTestMarksSMSBO.TestDate))
                {
                    DateTime date = DateTime.ParseExact(objTestMarksSMSBO.TestDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@TestDate", DbType.String, date.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.DeleteStudentMarks", ds, tableNames, sp);
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // The marks list on the instance is replaced on each call, so only this call's
                // returned rows are kept.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                if (ds != null)
                {
                    // When no rows come back, the response says "No Record exist" with code "0",
                    // even if the procedure set its own @Rcode and @Rmessage.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Id, RollNo, MaxMarks and MarksObtain use Convert.ToInt32, which
                            // throws on DBNull or non-numeric text. MarksObtain is read twice,
                            // once as text into MarksObtains and once as a number into
                            // MarksObtain.
                            objTestMarksSMSList.Add(new TestMarksSMSList
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                IsDisplayOnApp = Convert.ToString(dr["IsdisplayonApp"]),
                                TestType = Convert.ToString(dr["TestType"]),
                                Subject = Convert.ToString(dr["Subject"]),
                                Title = Convert.ToString(dr["Title"]),
                                TestDate =  Convert.ToString(dr["TestDate"]),
                                MaxMarks = Convert.ToInt32(dr["MaxMarks"]),
                                MarksObtains =  Convert.ToString(dr["MarksObtain"]),
                                MarksObtain= Convert.ToInt32(dr["MarksObtain"]),
                                remarks = Convert.ToString(dr["remarks"])
                            }) ;
                        }
                        List<TestMarksSMSBO> objAccount = new List<TestMarksSMSBO>();
                        objAccount.Add(new TestMarksSMSBO { testMarksSmsList = objTestMarksSMSList });
                        objResponse.responseCode = Rcode;
                        // RecordCount is the number of rows the procedure returned after the
                        // delete, not the number of rows deleted.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = objAccount;
                        objResponse.responseMessage = Rmessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "No Record exist";
                        objResponse.RecordCount = 0;
                        objResponse.responseCode = "0";
                    }
                }
            }
            catch (Exception Ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = Ex.Message;
            }
            return objResponse;
        }


        public ResponseTestMarksSMSBO UpdateLateFine(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO objResponse = new ResponseTestMarksSMSBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable htbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] tableNames = new string[] { "Late Fine" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                // Fine is sent as Int32, so the amount is a whole number when it reaches the
                // procedure.
                sp.Add("@Fine", DbType.Int32, objTestMarksSMSBO.Fine, ParameterDirection.Input);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // This name has no schema prefix, so SQL Server resolves it against the login's
                // default schema. The other calls in this class name RALVINEX explicitly.
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "UpdateLateFine", ds, tableNames, sp);
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Reset to an empty list on each call and never filled here.
                objTestMarksSMSList = new List<TestMarksSMSList>();
                objResponse.responseCode = Rcode;
                objResponse.responseMessage = Rmessage;
            }
            catch (Exception Ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = Ex.Message;
            }
            return objResponse;
        }


        /// <summary>
        /// Holds the saved attendance rows from the most recent GetSaveAttendanceMarks call on this
        /// instance. It is replaced on each call.
        /// </summary>
        public List<AttendanceEntryList> objAttendanceEntryList { get; set; }

        /// <summary>
        /// Saves subject-wise attendance for many students in one procedure call. Each
        /// AttendanceDetails entry becomes one row of a table-valued parameter. The procedure
        /// returns the resulting rows, which are mapped into AttendanceEntryList items inside a
        /// single TestMarksBO.
        /// </summary>
        public ResponseTestMarksBO GetSaveAttendanceMarks(TestMarksBO objTestMarksBO)
        {
            ResponseTestMarksBO objResponse = new ResponseTestMarksBO();
            try
            {
                // These eight columns are matched to the table type by position, so their order
                // must follow the type's column order. Inserting or reordering a column here
                // shifts every later value.
                DataTable dtStudentId = new DataTable();
                dtStudentId.Columns.Add("StudentId");
                dtStudentId.Columns.Add("MonthName");
                dtStudentId.Columns.Add("Subject");
                dtStudentId.Columns.Add("SubjectId");
                // Only SentDate has an explicit DateTime type. The other columns default to
                // string, and their values are converted on the SQL side according to the table
                // type.
                dtStudentId.Columns.Add("SentDate", typeof(DateTime));
                dtStudentId.Columns.Add("TotalDays");
                dtStudentId.Columns.Add("AttendancePractical");
                dtStudentId.Columns.Add("AttendanceTheory");
                // All entries are parsed before any database call. A single SentDate that is not
                // "dd-MM-yyyy" throws, so nothing is sent and the catch reports the
                // FormatException message.
                foreach (AttendanceDetails dt in objTestMarksBO.AttendanceDetails)
                {
                    dtStudentId.Rows.Add(dt.StudentId, dt.MonthName,  dt.Subject, dt.SubjectId,DateTime.ParseExact(dt.SentDate, "dd-MM-yyyy", CultureInfo.InvariantCulture), dt.TotalDays, dt.AttendancePractical, dt.AttendanceTheory);
                }
                Hashtable htbl = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[] { "AttendanceList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@BranchId", DbType.Int32, objTestMarksBO.BranchId, ParameterDirection.Input);
                sp.Add("@IsDisplayOnApp", DbType.Int32, objTestMarksBO.IsDisplayOnApp, ParameterDirection.Input);
                sp.Add("@SectionId", DbType.Int32, objTestMarksBO.SectionId, ParameterDirection.Input);
                sp.Add("@ClassId", DbType.Int32, objTestMarksBO.ClassId, ParameterDirection.Input);
                sp.Add("@CreatedBy", DbType.Int32, objTestMarksBO.CreatedBy, ParameterDirection.Input);
                // The caller's IP address comes from CommonMethods.GetIPAddress and is passed with
                // CreatedBy to the procedure.
                sp.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.AddSQL("@tpAttendance", SqlDbType.Structured, dtStudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[SaveAttendance]", ds, tableNames, sp);
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // The procedure's message and code are copied before the rows are read. They stay
                // in the response even when no rows come back.
                objResponse.responseMessage = Rmessage;
                objResponse.responseCode = Rcode;
                objAttendanceEntryList = new List<AttendanceEntryList>();
                if (ds != null)
                {
                    // Unlike the other read methods, an empty table 0 is not reported as "No
                    // Record exist". The response keeps the procedure's code and message and
                    // carries an empty list with RecordCount 0.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAttendanceEntryList.Add(new AttendanceEntryList
                            {
                                Id = Convert.ToString(dr["Id"]),
                                StudentId = Convert.ToString(dr["StudentId"]),
                                Subject = Convert.ToString(dr["Subject"]),                           
                                MonthName = Convert.ToString(dr["MonthName"]),
                                SentDate = Convert.ToString(dr["SentDate"]),
                                TotalDays = Convert.ToString(dr["TotalDays"]),
                                AttendanceTheory = Convert.ToString(dr["AttendanceTheory"]),
                                AttendancePractical = Convert.ToString(dr["AttendancePractical"]),
                                uploaddate = Convert.ToString(dr["uploaddate"]),
                                BranchId = Convert.ToString(dr["BranchId"]),
                                IsDisplayOnApp = Convert.ToString(dr["IsDisplayOnApp"]),
                                ClassId = Convert.ToString(dr["ClassId"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SubjectId = Convert.ToString(dr["SubjectId"]),
                                
                            });
                        }
                    }
                    List<TestMarksBO> objAClassTest = new List<TestMarksBO>();
                    objAClassTest.Add(new TestMarksBO { AttendanceEntryList = objAttendanceEntryList });
                    objResponse.responseCode = Rcode;
                    // RecordCount counts the rows the procedure returned, which is not necessarily
                    // the number of rows sent in the table-valued parameter.
                    objResponse.RecordCount = ds.Tables[0].Rows.Count;
                    objResponse.responseObject = objAClassTest;
                }
                else
                {
                    // This branch replaces the response with a fresh object, discarding the code
                    // and message copied earlier, and returns at once with a null responseObject.
                    objResponse = new ResponseTestMarksBO();
                    objResponse.responseCode = "0";
                    objResponse.responseMessage = "Returning value is null";
                    objResponse.responseObject = null;
                    return objResponse;
                }
            }
            catch (Exception ex)
            {
                // Only the code and message are set here. Any value already written to the
                // response stays in place.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
