/*
 * Saves a student's weekly report and reads a student's report rows back through two SQL Server
 * stored procedures, reached via the CommandExecutor and SpParameters helpers. Each method reads
 * the connection string from the "Setting" hashtable in the current HTTP application state, so it
 * only works while an HttpContext is present. Neither method lets an exception escape: database
 * outcomes and caught exceptions both come back as a ResponseStudentWeeklyReportBO holding a
 * string response code and message. Callers reach the class through the lazily created shared
 * instance. The two methods share no data beyond that instance.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class StudentWeeklyReport
    {

        /// <summary>
        /// Holds the single shared instance; it stays null until the getter below first runs.
        /// </summary>
        private static StudentWeeklyReport objectStudentWeeklyReport;
        public static StudentWeeklyReport _getInstance

        {
            get
            {
                // The instance is created on the first read and returned unchanged on every later
                // read.
                if (objectStudentWeeklyReport == null)
                {
                    objectStudentWeeklyReport = new StudentWeeklyReport();
                }
                return objectStudentWeeklyReport;
            }
        }

        public ResponseStudentWeeklyReportBO SaveStudentWeeklyReport(StudentWeeklyReportBO objStudentWeeklyReportBO)
        {
            ResponseStudentWeeklyReportBO objSubjectBO = null;

            try
            {
                // If the "Setting" entry or its "ConnectionString" key is missing, the lookup
                // throws here. The catch below then turns that into a code "0" response, so
                // nothing reaches the database.
                CommandExecutor objComm = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // The five identifier and audit fields go as Int32. The remaining report fields
                // below go as strings, and each parameter name must match the procedure's
                // parameter exactly.
                objSpParameters.Add("@BranchId", DbType.Int32, objStudentWeeklyReportBO.BranchId, ParameterDirection.Input);
                objSpParameters.Add("@ClassId", DbType.Int32, objStudentWeeklyReportBO.ClassId, ParameterDirection.Input);
                objSpParameters.Add("@SectionId", DbType.Int32, objStudentWeeklyReportBO.SectionId, ParameterDirection.Input);
                objSpParameters.Add("@StudentId", DbType.Int32, objStudentWeeklyReportBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objStudentWeeklyReportBO.CreatedBy, ParameterDirection.Input);

                // Free-text report sections are passed through unchanged; no length or content
                // checks happen on this side.
                objSpParameters.Add("@behavior_Hobby_specialties", DbType.String, objStudentWeeklyReportBO.behavior_Hobby_specialties, ParameterDirection.Input);
                objSpParameters.Add("@Handwriting_Presentation", DbType.String, objStudentWeeklyReportBO.Handwriting_Presentation, ParameterDirection.Input);
                objSpParameters.Add("@Present_Absent_Days", DbType.String, objStudentWeeklyReportBO.Present_Absent_Days, ParameterDirection.Input);
                objSpParameters.Add("@Pending_Work_Subject", DbType.String, objStudentWeeklyReportBO.Pending_Work_Subject, ParameterDirection.Input);
                objSpParameters.Add("@Student_uniform_smartness_report", DbType.String, objStudentWeeklyReportBO.Student_uniform_smartness_report, ParameterDirection.Input);
                objSpParameters.Add("@Health_Issue", DbType.String, objStudentWeeklyReportBO.Health_Issue, ParameterDirection.Input);
                objSpParameters.Add("@complaint_parent_student", DbType.String, objStudentWeeklyReportBO.complaint_parent_student, ParameterDirection.Input);
                objSpParameters.Add("@complaint_teacher", DbType.String, objStudentWeeklyReportBO.complaint_teacher, ParameterDirection.Input);
                objSpParameters.Add("@Favourite_subject", DbType.String, objStudentWeeklyReportBO.Favourite_subject, ParameterDirection.Input);
                objSpParameters.Add("@Improvement_subject_area", DbType.String, objStudentWeeklyReportBO.Improvement_subject_area, ParameterDirection.Input);
                objSpParameters.Add("@Extra_assignments", DbType.String, objStudentWeeklyReportBO.Extra_assignments, ParameterDirection.Input);
                objSpParameters.Add("@Performance_PA_Term_exam", DbType.String, objStudentWeeklyReportBO.Performance_PA_Term_exam, ParameterDirection.Input);
                objSpParameters.Add("@Discipline_In_class", DbType.String, objStudentWeeklyReportBO.Discipline_In_class, ParameterDirection.Input);
                objSpParameters.Add("@Activities_In_class", DbType.String, objStudentWeeklyReportBO.Activities_In_class, ParameterDirection.Input);
                objSpParameters.Add("@Food_hygiene", DbType.String, objStudentWeeklyReportBO.Food_hygiene, ParameterDirection.Input);
                objSpParameters.Add("@Parents_care", DbType.String, objStudentWeeklyReportBO.Parents_care, ParameterDirection.Input);
                objSpParameters.Add("@Parents_Diary_Note", DbType.String, objStudentWeeklyReportBO.Parents_Diary_Note, ParameterDirection.Input);
                objSpParameters.Add("@Participate_assemblies_and_activities", DbType.String, objStudentWeeklyReportBO.Participate_assemblies_and_activities, ParameterDirection.Input);
                objSpParameters.Add("@apologies_received", DbType.String, objStudentWeeklyReportBO.apologies_received, ParameterDirection.Input);
                objSpParameters.Add("@Apologies_signed_by_parents_not", DbType.String, objStudentWeeklyReportBO.Apologies_signed_by_parents_not, ParameterDirection.Input);
                objSpParameters.Add("@Warning_given_Student", DbType.String, objStudentWeeklyReportBO.Warning_given_Student, ParameterDirection.Input);
                objSpParameters.Add("@Books_or_notebooks_tools_record", DbType.String, objStudentWeeklyReportBO.Books_or_notebooks_tools_record, ParameterDirection.Input);
                objSpParameters.Add("@English_speaking", DbType.String, objStudentWeeklyReportBO.English_speaking, ParameterDirection.Input);
                objSpParameters.Add("@FeesStatus", DbType.String, objStudentWeeklyReportBO.FeesStatus, ParameterDirection.Input);
                objSpParameters.Add("@Class_incharge", DbType.String, objStudentWeeklyReportBO.Class_incharge, ParameterDirection.Input);
                objSpParameters.Add("@School_diary_notes", DbType.String, objStudentWeeklyReportBO.School_diary_notes, ParameterDirection.Input);
                objSpParameters.Add("@PTM_record", DbType.String, objStudentWeeklyReportBO.PTM_record, ParameterDirection.Input);
                objSpParameters.Add("@parents_visit_Count", DbType.String, objStudentWeeklyReportBO.parents_visit_Count, ParameterDirection.Input);
                objSpParameters.Add("@School_property_Damage_Report", DbType.String, objStudentWeeklyReportBO.School_property_Damage_Report, ParameterDirection.Input);
                objSpParameters.Add("@Bus_report", DbType.String, objStudentWeeklyReportBO.Bus_report, ParameterDirection.Input);
                objSpParameters.Add("@TeacherReportInBus", DbType.String, objStudentWeeklyReportBO.TeacherReportInBus, ParameterDirection.Input);
                objSpParameters.Add("@PhoneCallToParents", DbType.String, objStudentWeeklyReportBO.PhoneCallToParents, ParameterDirection.Input);
                objSpParameters.Add("@StudentFeedbackFromParents", DbType.String, objStudentWeeklyReportBO.StudentFeedbackFromParents, ParameterDirection.Input);
                // The upload date is sent as text, so parsing or format conversion is left to the
                // stored procedure.
                objSpParameters.Add("@ReportUploadDate", DbType.String, objStudentWeeklyReportBO.ReportUploadDate, ParameterDirection.Input);

                // The caller's IP address is computed here rather than taken from the BO, so a
                // client cannot set it through the request body.
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters; the 0 and empty string given here
                // are only initial values that the procedure overwrites.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs the procedure as a non-query; only the output parameters are read
                // afterwards, not any result set.
                objComm.ExecuteDBQuery(CommandType.StoredProcedure, "SaveStudentWeeklyReport", objSpParameters);

                // Output values are read only after execution completes. Convert.ToString turns a
                // null or DBNull output into an empty string rather than throwing.
                string retCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string retMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                objSubjectBO = new ResponseStudentWeeklyReportBO();
                objSubjectBO.responseCode = retCode;
                objSubjectBO.responseMessage = retMsg;
                // A save returns no data object; callers must rely on responseCode and
                // responseMessage alone.
                objSubjectBO.responseObject = null;

            }
            catch (Exception ex)
            {
                // Exception path: code "0" matches the "not found" code used by the read method,
                // so callers cannot tell failure from empty results by code alone.
                objSubjectBO = new ResponseStudentWeeklyReportBO();
                objSubjectBO.responseCode = "0";
                objSubjectBO.responseMessage = ex.Message;
                objSubjectBO.responseObject = null;
                return objSubjectBO;
            }
            return objSubjectBO;
        }


        /// <summary>
        /// The read method below declares its own local list with this same name, so calling that
        /// method leaves this property as it was.
        /// </summary>
        public List<StudentWeeklyReportList> objStudentWeeklyReportList { get; set; }
        /// <summary>
        /// Calls getWeeklyReportLastRecord for one StudentId and maps each row of its first result
        /// table into a StudentWeeklyReportList. The list is wrapped in a one-element list of
        /// StudentWeeklyReportBO. Only StudentId is read from the incoming BO.
        /// </summary>
        public ResponseStudentWeeklyReportBO getWeeklyReportLastRecordByStudentId(StudentWeeklyReportBO objStudentWeeklyReportBO)
        {
            ResponseStudentWeeklyReportBO objSubjectBO = null;

            try
            {
                CommandExecutor objComm = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsResult = new DataSet();
                // The name is applied to the first returned table; rows are still read below by
                // index 0, not by this name.
                string[] strTablenames = new string[1] { "StudentTemratureList" };
                SpParameters objSpParameters = new SpParameters(dal.RdbmsType.SqlServer);
                objSpParameters.Add("@StudentId", DbType.Int32, objStudentWeeklyReportBO.StudentId, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Fills dsResult from the procedure. If the procedure returns no result set,
                // Tables[0] below throws and the catch returns code "0".
                objComm.ExecuteDataSet(CommandType.StoredProcedure, "getWeeklyReportLastRecord", dsResult, strTablenames, objSpParameters);
                string retCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string retMsg = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<StudentWeeklyReportList> objStudentWeeklyReportList = new List<StudentWeeklyReportList>();
                // The null check covers dsResult itself, but Tables[0] is assumed to exist.
                if (dsResult != null && dsResult.Tables[0].Rows.Count > 0)
                {
                    // Every column named in the initializer must be present in the result.
                    // Convert.ToInt32 throws on a DBNull id column, which sends the whole call to
                    // the catch. Convert.ToString maps DBNull text columns to an empty string.
                    foreach (DataRow drow in dsResult.Tables[0].Rows)
                    {

                        objStudentWeeklyReportList.Add(new StudentWeeklyReportList()
                        {
                            Id = Convert.ToInt32(drow["Id"]),
                            BranchId = Convert.ToInt32(drow["BranchId"]),
                            ClassId = Convert.ToInt32(drow["ClassId"]),
                            SectionId = Convert.ToInt32(drow["SectionId"]),
                            StudentId = Convert.ToInt32(drow["StudentId"]),
                            behavior_Hobby_specialties = Convert.ToString(drow["behavior_Hobby_specialties"]),
                            Handwriting_Presentation = Convert.ToString(drow["Handwriting_Presentation"]),
                            Present_Absent_Days = Convert.ToString(drow["Present_Absent_Days"]),
                            Pending_Work_Subject = Convert.ToString(drow["Pending_Work_Subject"]),
                            Student_uniform_smartness_report = Convert.ToString(drow["Student_uniform_smartness_report"]),
                            Health_Issue = Convert.ToString(drow["Health_Issue"]),
                            complaint_parent_student = Convert.ToString(drow["complaint_parent_student"]),
                            complaint_teacher = Convert.ToString(drow["complaint_teacher"]),
                            Favourite_subject = Convert.ToString(drow["Favourite_subject"]),
                            Improvement_subject_area = Convert.ToString(drow["Improvement_subject_area"]),
                            Extra_assignments = Convert.ToString(drow["Extra_assignments"]),
                            Performance_PA_Term_exam = Convert.ToString(drow["Performance_PA_Term_exam"]),
                            Discipline_In_class = Convert.ToString(drow["Discipline_In_class"]),
                            Activities_In_class = Convert.ToString(drow["Activities_In_class"]),
                            Food_hygiene = Convert.ToString(drow["Food_hygiene"]),
                            Parents_care = Convert.ToString(drow["Parents_care"]),
                            Parents_Diary_Note = Convert.ToString(drow["Parents_Diary_Note"]),
                            Participate_assemblies_and_activities = Convert.ToString(drow["Participate_assemblies_and_activities"]),
                            apologies_received = Convert.ToString(drow["apologies_received"]),
                            Apologies_signed_by_parents_not = Convert.ToString(drow["Apologies_signed_by_parents_not"]),
                            Warning_given_Student = Convert.ToString(drow["Warning_given_Student"]),
                            Books_or_notebooks_tools_record = Convert.ToString(drow["Books_or_notebooks_tools_record"]),
                            FeesStatus = Convert.ToString(drow["FeesStatus"]),
                            Class_incharge = Convert.ToString(drow["Class_incharge"]),
                            School_diary_notes = Convert.ToString(drow["School_diary_notes"]),
                            PTM_record = Convert.ToString(drow["PTM_record"]),


                            parents_visit_Count = Convert.ToString(drow["parents_visit_Count"]),
                            School_property_Damage_Report = Convert.ToString(drow["School_property_Damage_Report"]),
                            Bus_report = Convert.ToString(drow["Bus_report"]),
                            TeacherReportInBus = Convert.ToString(drow["TeacherReportInBus"]),
                            PhoneCallToParents = Convert.ToString(drow["PhoneCallToParents"]),
                            StudentFeedbackFromParents = Convert.ToString(drow["StudentFeedbackFromParents"]),
                            ReportUploadDate = Convert.ToString(drow["ReportUploadDate"]),                            
                            English_speaking = Convert.ToString(drow["English_speaking"]),
                            CreateOn = Convert.ToString(drow["CreateOn"]),
                        });

                    }

                }
                // The response always carries exactly one wrapper BO, whose
                // StudentWeeklyReportList is empty when no rows came back. Callers therefore
                // should test RecordCount or responseCode, not responseObject, for emptiness.
                var objtemplist = new List<StudentWeeklyReportBO>();
                objtemplist.Add(new StudentWeeklyReportBO()
                {
                    StudentWeeklyReportList = objStudentWeeklyReportList,
                });

                objSubjectBO = new ResponseStudentWeeklyReportBO();
                objSubjectBO.responseObject = objtemplist;
                // RecordCount equals the number of rows mapped. For example, two returned rows
                // give code "1", "Show Record" and RecordCount 2.
                if (dsResult.Tables[0].Rows.Count > 0)
                {
                    objSubjectBO.responseCode = "1";
                    objSubjectBO.responseMessage = "Show Record";
                    objSubjectBO.RecordCount = dsResult.Tables[0].Rows.Count;
                }
                else if (dsResult.Tables[0].Rows.Count <= 0)
                {
                    // Zero rows give code "0" and RecordCount 0, while responseObject still holds
                    // the empty wrapper set above.
                    objSubjectBO.responseCode = "0";
                    objSubjectBO.responseMessage = "Record not found";
                    objSubjectBO.RecordCount = 0;
                }


            }
            catch (Exception ex)
            {
                // Any failure, from the settings lookup through row conversion, discards partial
                // results and returns code "0" with the exception text and a null responseObject.
                objSubjectBO = new ResponseStudentWeeklyReportBO();
                objSubjectBO.responseCode = "0";
                objSubjectBO.responseMessage = ex.Message;
                objSubjectBO.responseObject = null;
                return objSubjectBO;
            }
            return objSubjectBO;
        }

    }

}
