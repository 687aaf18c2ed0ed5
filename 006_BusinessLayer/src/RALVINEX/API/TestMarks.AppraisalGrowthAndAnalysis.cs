/*
 * Runs the stored procedures behind monthly appraisal targets, self-assessment and behaviour
 * entries, shift remarks, growth reports and subject-wise result analysis as methods of the
 * partial TestMarks class. Each method builds a CommandExecutor from the connection string in the
 * application-wide Setting hashtable. It fills an SpParameters set with inputs plus the @Rcode and
 * @Rmessage outputs, runs one procedure, and copies those outputs into a response object. Report
 * methods turn result sets into typed lists or into JSON strings carried in dtasstring and
 * dtasstring2, while save methods return codes and at most one JSON string. Any exception raised
 * inside a method's try block is turned into responseCode "0" with the exception text, so callers
 * must check the code rather than catch.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Web;
using System.Data;
using System.Collections;
using System.Diagnostics;
using BusinessLayer.RALVINEX.BO;

using dal;
using Newtonsoft.Json;


namespace BusinessLayer.RALVINEX.API
{
    public partial class TestMarks
    {
        /// <summary>
        /// Calls AppraisalTargetofMonthProc with one student's monthly target for a subject (topic,
        /// marks, remarks, date) plus an Action value. It returns the procedure's code and message,
        /// and the first result set as a JSON string wrapped in a one-item list.
        /// </summary>
        public ResponseTestMarksSMSBO SaveRentatiaAppraisalTarget(TestMarksSMSBO objTestMarksSMSBO)
        {
            string JsonResult = string.Empty;
            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable sresult = new Hashtable();
                CommandExecutor objCommandExecutor;
                // The cast assumes Application["Setting"] holds a Hashtable; if that entry or
                // HttpContext.Current is missing, this line throws and the catch block reports the
                // exception message with code "0".
                objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                // Names are given to returned result sets in order, so the first table returned by
                // the procedure is named RentatiaAppraisalRemarks.
                string[] TableArray = { "RentatiaAppraisalRemarks" };
                SpParameters pram1 = new SpParameters(RdbmsType.SqlServer);

                pram1.Add("@StudentId", DbType.Int32, objTestMarksSMSBO.Studentid, ParameterDirection.Input);
                pram1.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);
                pram1.Add("@MonthId", DbType.Int32, objTestMarksSMSBO.MonthId, ParameterDirection.Input);
                pram1.Add("@SubjectId", DbType.Int32, objTestMarksSMSBO.SubjectId, ParameterDirection.Input);                
                pram1.Add("@Topic", DbType.String, objTestMarksSMSBO.Topic, ParameterDirection.Input);
                pram1.Add("@Marks", DbType.String, objTestMarksSMSBO.Marks, ParameterDirection.Input);
                pram1.Add("@Remarks", DbType.String, objTestMarksSMSBO.Remarks, ParameterDirection.Input);
                pram1.Add("@Date", DbType.String, objTestMarksSMSBO.Date, ParameterDirection.Input);
                // Output parameters are registered with placeholder values; their real values can
                // only be read after the procedure has run, which is why the reads come after
                // ExecuteDataSet.
                pram1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pram1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                // ExecuteDataSet fills ds and names its tables from TableArray in order, so
                // ds.Tables[0] is the procedure's first result set.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AppraisalTargetofMonthProc]", ds, TableArray, pram1);

                // The Int16 output code is turned into text, so a returned 1 becomes "1";
                // Convert.ToString turns a null into an empty string rather than throwing.
                var rCode = Convert.ToString(pram1.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(pram1.GetOutputParamValue("@Rmessage"));

                List<TestMarksSMSBO> Objlst = new List<TestMarksSMSBO>();

                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        // Newtonsoft serializes a DataTable as an array of row objects, so two
                        // rows with Id and Remarks columns become [{"Id":..,"Remarks":..},{..}].
                        JsonResult = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // The list item is only added when exactly one result set came back; with zero
                    // or two or more tables, responseObject is an empty list even though
                    // JsonResult may already hold the first table.
                    if (ds.Tables.Count == 1)

                    {
                        Objlst.Add(new TestMarksSMSBO
                        {
                            dtasstring = JsonResult
                        });
                    }
                }
                // The procedure's own code and message pass through unchanged, so success or
                // failure is decided by whatever @Rcode the procedure sets.
                obj.responseCode = rCode;
                obj.responseMessage = rMessage;
                obj.responseObject = Objlst;
                return obj;
            }
            catch (Exception exp)
            {
                // "0" is the failure code for every catch block in this class; RecordCount is
                // reset so a caller never sees a stale count.
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = exp.Message;
            }
            return obj;
        }






        /// <summary>
        /// Saves a student's monthly self-assessment and behaviour entry through
        /// SelfAssessmentAndBehaviourProc. Results are packed the same way as in
        /// SaveRentatiaAppraisalTarget.
        /// </summary>
        public ResponseTestMarksSMSBO SelfAssessmentAndBehaviourProc(TestMarksSMSBO objTestMarksSMSBO)
        {
            string JsonResult = string.Empty;
            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();
            try
            {
                DataSet ds = new DataSet();
                Hashtable sresult = new Hashtable();
                CommandExecutor objCommandExecutor;
                objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                string[] TableArray = { "RentatiaAppraisalRemarks" };
                SpParameters pram1 = new SpParameters(RdbmsType.SqlServer);

                pram1.Add("@StudentId", DbType.Int32, objTestMarksSMSBO.Studentid, ParameterDirection.Input);
                pram1.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);
                pram1.Add("@MonthId", DbType.Int32, objTestMarksSMSBO.MonthId, ParameterDirection.Input);
                // SelfSatisfaction is sent as Int32, while UnSatisfaction, StudyHours, TotalDays
                // and Behaviour go as strings, so the procedure receives those four as text
                // whatever their type on the business object.
                pram1.Add("@SelfSatisfaction", DbType.Int32, objTestMarksSMSBO.SelfSatisfaction, ParameterDirection.Input);
                pram1.Add("@UnSatisfaction", DbType.String, objTestMarksSMSBO.UnSatisfaction, ParameterDirection.Input);
                pram1.Add("@StudyHours", DbType.String, objTestMarksSMSBO.StudyHours, ParameterDirection.Input);
                pram1.Add("@TotalDays", DbType.String, objTestMarksSMSBO.TotalDays, ParameterDirection.Input);
                pram1.Add("@Behaviour", DbType.String, objTestMarksSMSBO.Behaviour, ParameterDirection.Input);                
                pram1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pram1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // The result set is named by the same TableArray as the target method; the name
                // only labels the DataTable and does not change the JSON that is produced.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SelfAssessmentAndBehaviourProc]", ds, TableArray, pram1);

                var rCode = Convert.ToString(pram1.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(pram1.GetOutputParamValue("@Rmessage"));

                List<TestMarksSMSBO> Objlst = new List<TestMarksSMSBO>();

                if (ds != null)
                {
                    if (ds.Tables.Count > 0)
                    {
                        JsonResult = JsonConvert.SerializeObject(ds.Tables[0]);
                    }
                    // As in SaveRentatiaAppraisalTarget, the single list item appears only when
                    // exactly one table is returned.
                    if (ds.Tables.Count == 1)

                    {
                        Objlst.Add(new TestMarksSMSBO
                        {
                            dtasstring = JsonResult
                        });
                    }
                }
                obj.responseCode = rCode;
                obj.responseMessage = rMessage;
                obj.responseObject = Objlst;
                return obj;
            }
            catch (Exception exp)
            {
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = exp.Message;
            }
            return obj;
        }







        /// <summary>
        /// Sends a branch, student, month and remark to SaveGetShiftStudentRentatiaRecord and
        /// returns only the procedure's code and message, without reading any rows.
        /// </summary>
        public ResponseTestMarksSMSBO SaveGetShiftStudentRentatiaRecord(TestMarksSMSBO objTestMarksSMSBO)
        {
            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable table = new DataTable();

                Hashtable sresult = new Hashtable();

                CommandExecutor objCommandExecutor;
                objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                SpParameters pram1 = new SpParameters(RdbmsType.SqlServer);
                pram1.Add("@Branchid", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                pram1.Add("@Studentid", DbType.Int32, objTestMarksSMSBO.Studentid, ParameterDirection.Input);
                pram1.Add("@Remarks", DbType.String, objTestMarksSMSBO.Remarks, ParameterDirection.Input);
                pram1.Add("@MonthId", DbType.Int32, objTestMarksSMSBO.MonthId, ParameterDirection.Input);
                pram1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pram1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without filling a DataSet, so the output
                // parameters are the only results available.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[RALVINEX].[SaveGetShiftStudentRentatiaRecord]", pram1);

                var rCode = Convert.ToString(pram1.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(pram1.GetOutputParamValue("@Rmessage"));

                // This replaces the class-level objTestMarksSMSList with an empty list on every
                // call, so anything that reads it afterwards sees no items.
                objTestMarksSMSList = new List<TestMarksSMSList>();

                // responseObject is left as the constructor set it; callers of this method should
                // rely only on responseCode and responseMessage.
                obj.responseCode = rCode;
                obj.responseMessage = rMessage;
            }
            catch (Exception exp)
            {
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = exp.Message;
            }
            return obj;
        }

        /// <summary>
        /// Builds a growth report for a branch, class and section, optionally limited to a list of
        /// student ids. It reads five result sets from GetGrowthReport: school details, test marks,
        /// attendance rows, an attendance calculation and behaviour. The first three become typed
        /// lists and the last two become JSON strings, all packed into one TestMarksSMSBO.
        /// </summary>
        public ResponseTestMarksSMSBO GetStudentsGrowthReport(TestMarksSMSBO objTestMarksSMSBO)
        {
            DataSet ds = new DataSet();
            DataTable table = new DataTable();
            // The one-column table is the shape of the structured @studentId parameter; structured
            // parameters are matched to the table type by column order, so adding or reordering
            // columns here breaks the call.
            table.Columns.Add("studentId");
            ResponseTestMarksSMSBO objResult = new ResponseTestMarksSMSBO();
            try
            {
                string JsonResult = string.Empty;
                string JsonResult2 = string.Empty;

                Hashtable sresult = new Hashtable();

                CommandExecutor objCommandExecutor;
                objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                // These five names label the result sets in the order the procedure returns them,
                // and the code below reads them by index 0 to 4, not by name.
                string[] TableArray = { "SchoolMasterList", "Test Marks", "Attendance list", "Attendance Calculation", "Behaviour" };

                // A null StudentIdList2 throws here and ends in the catch block; an empty list
                // sends an empty table, and what that means is decided by the procedure.
                foreach (StudentIdList2 return_objStudentList in objTestMarksSMSBO.StudentIdList2)
                {
                    table.Rows.Add(
                        return_objStudentList.studentId);
                }


                SpParameters prams2 = new SpParameters(RdbmsType.SqlServer);



                prams2.Add("@BranchId", DbType.String, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                prams2.Add("@ClassId", DbType.String, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                prams2.Add("@SectionId", DbType.String, objTestMarksSMSBO.SectionId, ParameterDirection.Input);

                // AddSQL is used instead of Add because a table-valued parameter needs
                // SqlDbType.Structured, which DbType has no value for.
                prams2.AddSQL("@studentId", SqlDbType.Structured, table, ParameterDirection.Input);

                prams2.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prams2.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[RALVINEX].[GetGrowthReport]", ds, TableArray, prams2);
                // These class-level lists are recreated on every call, so results from an earlier
                // call on the same instance are discarded before the new rows are added.
                objTestMarksRecordList = new List<TestMarksRecordList>();
                objSchoolMasterList = new List<SchoolMasterList>();
                objMonthlyAttendanceList = new List<MonthlyAttendanceList>();
                var rCode = Convert.ToString(prams2.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(prams2.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // Indexing ds.Tables[0] assumes the procedure returned at least one result
                    // set; if fewer than five come back, a later index throws and the catch block
                    // reports it with code "0".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns DBNull columns into empty strings, so missing
                            // school details arrive as "" rather than null.
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                BranchId = Convert.ToString(row["BranchId"]),
                                DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                                BranchCode = Convert.ToString(row["BranchCode"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                SocityName = Convert.ToString(row["SocityName"]),
                                AffilatedBy = Convert.ToString(row["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(row["AffiliationNo"]),
                                SchoolCode = Convert.ToString(row["SchoolCode"]),
                                EmailId = Convert.ToString(row["EmailId"]),
                                WebsiteUrl = Convert.ToString(row["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(row["BranchLogo"]),
                                Palace = Convert.ToString(row["Palace"]),
                                Releasingdate = Convert.ToString(row["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(row["TeacherSignaturePath"]),
                            });
                        }
                    }

                    // The test-marks table decides the outcome: when it has rows, attendance, JSON
                    // and codes are filled in, and when it is empty the whole report is reported
                    // as missing, even if school or attendance rows exist.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow row2 in ds.Tables[1].Rows)
                        {
                            // MarksObtain alone is mapped from DBNull to "0", so an unmarked test
                            // shows as zero; every other null column becomes an empty string.
                            objTestMarksRecordList.Add(new TestMarksRecordList
                            {
                                Date = Convert.ToString(row2["Date"]),
                                StudentId = Convert.ToString(row2["Studentid"]),
                                StudentName = Convert.ToString(row2["StudentName"]),
                                FatherName = Convert.ToString(row2["FatherName"]),
                                ImagePath = Convert.ToString(row2["ImagePath"]),
                                RollNo = Convert.ToString(row2["RollNo"]),
                                AdmissionNumber = Convert.ToString(row2["AdmissionNumber"]),
                                ClassName = Convert.ToString(row2["ClassName"]),
                                MobileNo1 = Convert.ToString(row2["MobileNo1"]),
                                SectionName = Convert.ToString(row2["SectionName"]),
                                Subject = Convert.ToString(row2["Subject"]),
                                Title = Convert.ToString(row2["Title"]),
                                MarksObtain = Convert.ToString(row2["MarksObtain"] == System.DBNull.Value ? "0" : row2["MarksObtain"]),
                                maxmarks = Convert.ToString(row2["maxmarks"]),
                                remarks = Convert.ToString(row2["remarks"]),
                                Month = Convert.ToString(row2["Month"]),
                                MonthName = Convert.ToString(row2["MonthName"]),
                                DayName = Convert.ToString(row2["DayName"])
                            });
                        }
                        // Attendance rows are optional; when table 2 is empty,
                        // MonthlyAttendanceList stays an empty list rather than null.
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            foreach (DataRow row in ds.Tables[2].Rows)
                            {
                                objMonthlyAttendanceList.Add(new MonthlyAttendanceList
                                {
                                    StudentId = Convert.ToString(row["StudentId"]),
                                    StudentName = Convert.ToString(row["StudentName"]),
                                    RollNo = Convert.ToString(row["RollNo"]),
                                    Morning = Convert.ToString(row["Morning"]),
                                    Afteroon = Convert.ToString(row["Afteroon"]),
                                    evening = Convert.ToString(row["evening"]),
                                    WorkingStatus = Convert.ToString(row["WorkingStatus"]),
                                    PresentStatus = Convert.ToString(row["PresentStatus"]),
                                    AbsentStatus = Convert.ToString(row["AbsentStatus"]),
                                    LeaveStatus = Convert.ToString(row["LeaveStatus"]),
                                    GreenEntries = Convert.ToString(row["GreenEntries"]),
                                    RedEntries = Convert.ToString(row["RedEntries"]),
                                    ClassName = Convert.ToString(row["ClassName"]),
                                    SectionName = Convert.ToString(row["SectionName"]),
                                    Month = Convert.ToString(row["Month"]),
                                    MonthName = Convert.ToString(row["MonthName"]),
                                    DayName = Convert.ToString(row["DayName"]),
                                    Date = Convert.ToString(row["Date"]),
                                    Remarks = Convert.ToString(row["Remarks"]),
                                });
                            }

                        }
                        // The attendance calculation and behaviour tables are not mapped to types;
                        // they go to the caller as JSON arrays, and an empty table leaves the
                        // string empty rather than "[]".
                        if (ds.Tables[3].Rows.Count > 0)
                        {
                            JsonResult = JsonConvert.SerializeObject(ds.Tables[3]);
                        }
                        if (ds.Tables[4].Rows.Count > 0)
                        {
                            JsonResult2 = JsonConvert.SerializeObject(ds.Tables[4]);
                        }
                        var result = new List<TestMarksSMSBO>();
                        // The report is always a single TestMarksSMSBO holding all lists and both
                        // JSON strings, so callers read responseObject[0].
                        result.Add(new TestMarksSMSBO()
                        {

                            SchoolMasterList = objSchoolMasterList,
                            TestMarksRecordList = objTestMarksRecordList,
                            MonthlyAttendanceList = objMonthlyAttendanceList,
                            dtasstring = JsonResult,
                            dtasstring2 = JsonResult2,
                        });

                        objResult.responseCode = rCode;
                        // RecordCount counts school-detail rows, not students or marks: one branch
                        // row with 40 mark rows gives a RecordCount of 1.
                        objResult.RecordCount = ds.Tables[0].Rows.Count;
                        objResult.responseObject = result;
                        objResult.responseMessage = rMessage;
                    }
                    else
                    {
                        // This branch sets its own code "0" and message, replacing whatever @Rcode
                        // and @Rmessage the procedure returned.
                        objResult.responseMessage = "No Record exist";
                        objResult.RecordCount = 0;
                        objResult.responseCode = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                objResult.responseCode = "0";
                objResult.RecordCount = 0;
                objResult.responseMessage = exp.Message;
            }
            return objResult;
        }



        /// <summary>
        /// Auto-property holding a list of SubResultAnalysis items on the TestMarks instance; it
        /// has no logic of its own.
        /// </summary>
        public List<SubResultAnalysis> SubResultAnalysis { get; set; }

        /// <summary>
        /// Sends every subject-wise result row from objTestMarksBO.SubResultAnalysis to
        /// SaveSubjectWiseResultAnalysis in one call as a table-valued parameter and returns the
        /// procedure's code and message.
        /// </summary>
        public ResponseTestMarksBO SaveSubjectWiseResultAnalysis(TestMarksBO objTestMarksBO)
        {

            ResponseTestMarksBO obj = new ResponseTestMarksBO();
            try
            {

                // Columns added without a type default to string, and their order must match the
                // procedure's table type because structured parameters bind by position.
                DataTable tabSubResultAnalysis = new DataTable();

                tabSubResultAnalysis.Columns.Add("StudentId");
                tabSubResultAnalysis.Columns.Add("SubjectId");
                tabSubResultAnalysis.Columns.Add("Exam");
                tabSubResultAnalysis.Columns.Add("GrandTotal");
                tabSubResultAnalysis.Columns.Add("Percentage");
                tabSubResultAnalysis.Columns.Add("BranchId");
                tabSubResultAnalysis.Columns.Add("CreatedBy");
                tabSubResultAnalysis.Columns.Add("ClassId");
                tabSubResultAnalysis.Columns.Add("SectionId");

                // Each row's values are passed positionally in column order; a null
                // SubResultAnalysis list throws here and is reported through the catch block.
                foreach (SubResultAnalysis saveSubjectWiseResultAnalysis in objTestMarksBO.SubResultAnalysis)
                {
                    tabSubResultAnalysis.Rows.Add(saveSubjectWiseResultAnalysis.StudentId
                        , saveSubjectWiseResultAnalysis.SubjectId
                        , saveSubjectWiseResultAnalysis.Exam
                        , saveSubjectWiseResultAnalysis.GrandTotal
                         , saveSubjectWiseResultAnalysis.Percentage
                         , saveSubjectWiseResultAnalysis.BranchId
                         , saveSubjectWiseResultAnalysis.CreatedBy
                          , saveSubjectWiseResultAnalysis.ClassId
                          , saveSubjectWiseResultAnalysis.SectionId
                        );
                }




                DataSet ds = new DataSet();
                DataTable table = new DataTable();

                Hashtable sresult = new Hashtable();

                CommandExecutor objCommandExecutor;
                objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                DataSet ds1 = new DataSet();

                string[] TableName1 = { "Sub ResultAnalysis" };
                SpParameters pram1 = new SpParameters(RdbmsType.SqlServer);


                // All rows travel in one parameter, so the procedure receives the whole batch at
                // once.
                pram1.AddSQL("@tpSubResultAnalysis", SqlDbType.Structured, tabSubResultAnalysis, ParameterDirection.Input);

                pram1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                pram1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The call fills ds1 under the name "Sub ResultAnalysis", but only the output
                // parameters are read afterwards.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Reportcard].[SaveSubjectWiseResultAnalysis]", ds1, TableName1, pram1);
                var rCode = Convert.ToString(pram1.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(pram1.GetOutputParamValue("@Rmessage"));
                obj.responseMessage = rMessage;
                obj.responseCode = rCode;

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Unlike the other catch blocks, this one does not reset RecordCount, because
                // ResponseTestMarksBO is a different response type.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }

        /// <summary>
        /// Returns subject-wise result analysis for a branch, class, section and subject from
        /// GetSubjectWiseResultAnalysis. It maps school details into a typed list and returns the
        /// second and third result sets as JSON strings inside a single TestMarksSMSBO.
        /// </summary>
        public ResponseTestMarksSMSBO GetSubjectWiseResultAnalysis(TestMarksSMSBO objTestMarksSMSBO)
        {
            DataSet ds = new DataSet();
            DataTable table = new DataTable();
            table.Columns.Add("studentId");

            ResponseTestMarksSMSBO objResult = new ResponseTestMarksSMSBO();

            try
            {
                string JsonResult = string.Empty;
                string JsonResult2 = string.Empty;

                Hashtable sresult = new Hashtable();

                CommandExecutor objCommandExecutor;
                objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                // "A" and "B" only label result sets 1 and 2; they are read by index below, so the
                // procedure must return at least three tables.
                string[] TableArray = { "SchoolMasterList", "A", "B" };

                SpParameters prams2 = new SpParameters(RdbmsType.SqlServer);

                prams2.Add("@BranchId", DbType.Int32, objTestMarksSMSBO.BranchId, ParameterDirection.Input);
                prams2.Add("@SectionId", DbType.Int32, objTestMarksSMSBO.SectionId, ParameterDirection.Input);                
                prams2.Add("@ClassId", DbType.Int32, objTestMarksSMSBO.ClassId, ParameterDirection.Input);
                prams2.Add("@SubjectId", DbType.Int32, objTestMarksSMSBO.SubjectId, ParameterDirection.Input);               

                prams2.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prams2.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Reportcard].[GetSubjectWiseResultAnalysis]", ds, TableArray, prams2);
                objSchoolMasterList = new List<SchoolMasterList>();
                var rCode = Convert.ToString(prams2.GetOutputParamValue("@Rcode"));
                var rMessage = Convert.ToString(prams2.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    // School details are optional; an empty first table leaves SchoolMasterList
                    // empty but does not stop the method.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            objSchoolMasterList.Add(new SchoolMasterList
                            {
                                BranchId = Convert.ToString(row["BranchId"]),
                                DisplayBranchName = Convert.ToString(row["DisplayBranchName"]),
                                BranchCode = Convert.ToString(row["BranchCode"]),
                                MobileNo1 = Convert.ToString(row["MobileNo1"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                AddressLine1 = Convert.ToString(row["AddressLine1"]),
                                AddressLine2 = Convert.ToString(row["AddressLine2"]),
                                SocityName = Convert.ToString(row["SocityName"]),
                                AffilatedBy = Convert.ToString(row["AffilatedBy"]),
                                AffiliationNo = Convert.ToString(row["AffiliationNo"]),
                                SchoolCode = Convert.ToString(row["SchoolCode"]),
                                EmailId = Convert.ToString(row["EmailId"]),
                                WebsiteUrl = Convert.ToString(row["WebsiteUrl"]),
                                BranchLogo = Convert.ToString(row["BranchLogo"]),
                                Palace = Convert.ToString(row["Palace"]),
                                Releasingdate = Convert.ToString(row["Releasingdate"]),
                                TeacherSignaturePath = Convert.ToString(row["TeacherSignaturePath"]),
                            });
                        }
                    }

                    // The second result set decides success; when it is empty the method reports
                    // "No Record exist" with code "0", replacing the procedure's own outputs.
                    if (ds.Tables[1].Rows.Count > 0)
                    {
                        if (ds.Tables[1].Rows.Count > 0)
                        {
                            JsonResult = JsonConvert.SerializeObject(ds.Tables[1]);
                        }
                        // Table 2 is read only after table 1 had rows; its JSON stays empty when
                        // it has none.
                        if (ds.Tables[2].Rows.Count > 0)
                        {
                            JsonResult2 = JsonConvert.SerializeObject(ds.Tables[2]);
                        }

                        var result = new List<TestMarksSMSBO>();
                        result.Add(new TestMarksSMSBO()
                        {
                            SchoolMasterList = objSchoolMasterList,
                            dtasstring = JsonResult,
                            dtasstring2 = JsonResult2,
                        });
                        objResult.responseCode = rCode;
                        // As in the growth report, RecordCount is the number of school-detail
                        // rows, not the number of analysis rows.
                        objResult.RecordCount = ds.Tables[0].Rows.Count;
                        objResult.responseObject = result;
                        objResult.responseMessage = rMessage;
                    }
                    else
                    {
                        objResult.responseMessage = "No Record exist";
                        objResult.RecordCount = 0;
                        objResult.responseCode = "0";
                    }
                }
            }
            catch (Exception exp)
            {
                objResult.responseCode = "0";
                objResult.RecordCount = 0;
                objResult.responseMessage = exp.Message;
            }
            return objResult;
        }



        /// <summary>
        /// Calls the same AppraisalTargetofMonthProc as SaveRentatiaAppraisalTarget, but sends only
        /// AppraisalID and Action. It returns the procedure's code and message with an empty
        /// responseObject list.
        /// </summary>
        public ResponseTestMarksSMSBO deleteRentatiaAppraisalTarget(TestMarksSMSBO objTestMarksSMSBO)
        {
            string rMessage = string.Empty;
            ResponseTestMarksSMSBO obj = new ResponseTestMarksSMSBO();
            try
            {
                Hashtable sresult = new Hashtable();
                CommandExecutor objCommandExecutor;
                objCommandExecutor = new CommandExecutor(Convert.ToString(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);

                SpParameters pram1 = new SpParameters(RdbmsType.SqlServer);
                pram1.Add("@AppraisalID", DbType.Int32, objTestMarksSMSBO.AppraisalID, ParameterDirection.Input);
                pram1.Add("@Action", DbType.String, objTestMarksSMSBO.Action, ParameterDirection.Input);                
                pram1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                pram1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);


                // No result sets are expected, so ExecuteDBQuery is used and only the output
                // parameters are read.
                objCommandExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AppraisalTargetofMonthProc]", pram1);

                var rCode = Convert.ToString(pram1.GetOutputParamValue("@Rcode"));
                var rMesssage = Convert.ToString(pram1.GetOutputParamValue("@Rmessage"));

                List<TestMarksSMSBO> Objlst = new List<TestMarksSMSBO>();

                // The message read from @Rmessage is the one returned; the method's other message
                // variable is never filled in.
                obj.responseCode = rCode;
                obj.responseMessage = rMesssage;
                obj.responseObject = Objlst;
                return obj;
            }
            catch (Exception exp)
            {
                obj.responseCode = "0";
                obj.RecordCount = 0;
                obj.responseMessage = exp.Message;
            }
            return obj;
        }
    }
}
