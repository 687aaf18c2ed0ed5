/*
 * Runs one of two attendance stored procedures with branch, class, section and date-range filters
 * (the second also filters by student) and turns the result into a response object. Each method
 * reads the output code and message, takes the first row of the first result table, and parses its
 * studentListAll column, which holds JSON text, into a list of AttendanceStudent wrapped in one
 * SubjectWiseAttendanceBO. Any failure, including an exception, comes back as responseCode "0"
 * with a message and a null responseObject rather than being thrown. The connection string comes
 * from the application-level "Setting" table, so calls need a current HTTP context.
 */
using BusinessLayer.EnquiryBot.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class SubjectWiseAttendance
    {
        /// <summary>
        /// Holds the lazily created shared instance returned by _getInstance.
        /// </summary>
        private static SubjectWiseAttendance subjectWiseAttendance;
        /// <summary>
        /// Creates the instance on first read and returns the same one afterwards; the class has no
        /// instance fields, so each call works only on its own locals.
        /// </summary>
        public static SubjectWiseAttendance _getInstance
        {
            get
            {
                if (subjectWiseAttendance == null)
                {
                    subjectWiseAttendance = new SubjectWiseAttendance();
                }
                return subjectWiseAttendance;
            }
        }
        public ResponseSubjectWiseAttendanceBO GetSubjectWiseAttendance(SubjectWiseAttendanceBO objSubjectWiseAttendanceBO)
        {
            ResponseSubjectWiseAttendanceBO response = new ResponseSubjectWiseAttendanceBO();
            try
            {
                // If HttpContext.Current, the "Setting" entry or its key is missing, this throws,
                // and the catch below turns that into a "0" response.
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtDataSet = new DataSet();
                // Label for the single result table; the code below reads the table by index 0, so
                // this name does not affect parsing.
                string[] TableNames = new string[1] { "Batch Timing" };
                SpParameters collParam = new SpParameters(RdbmsType.SqlServer);

                collParam.Add("@BranchId", DbType.Int32, objSubjectWiseAttendanceBO.BranchId, ParameterDirection.Input);
                collParam.Add("@ClassId", DbType.Int32, objSubjectWiseAttendanceBO.ClassId, ParameterDirection.Input);
                collParam.Add("@SectionId", DbType.Int32, objSubjectWiseAttendanceBO.SectionId, ParameterDirection.Input);
                // Dates are passed through as strings unchanged, so their format is whatever the
                // caller supplied and the procedure accepts.
                collParam.Add("@FromDate", DbType.String, objSubjectWiseAttendanceBO.FromDate, ParameterDirection.Input);
                collParam.Add("@ToDate", DbType.String, objSubjectWiseAttendanceBO.ToDate, ParameterDirection.Input);
                // The output parameters start at 0 and an empty string and are read back after
                // execution.
                collParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                collParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[RALVINEX].[OverallTotalSubjectwiseAttendance]", dtDataSet, TableNames, collParam);

                // Convert.ToString yields an empty string for null or DBNull, so a missing output
                // value becomes "" rather than an exception.
                var responseCode = Convert.ToString(collParam.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(collParam.GetOutputParamValue("@Rmessage"));
                List<SubjectWiseAttendanceBO> responseObject = new List<SubjectWiseAttendanceBO>();
                // Guards against an empty result, so the row access below never indexes an empty
                // table.
                if (dtDataSet != null && dtDataSet.Tables.Count > 0 && dtDataSet.Tables[0].Rows.Count > 0)
                {
                    // Newtonsoft serializes a DataTable as an array of row objects keyed by column
                    // name, so the round trip gives name-based dynamic access to the first row's
                    // columns.
                    var jsonstring = JsonConvert.SerializeObject(dtDataSet.Tables[0]);
                    var DeserializedObject = JsonConvert.DeserializeObject<List<dynamic>>(jsonstring);
                    // Only the first row is read. A missing column or a null value gives null here
                    // and takes the else branch.
                    if (DeserializedObject[0].studentListAll != null)
                    {
                        // The column holds JSON text, so its string form is parsed again; text
                        // that is not a valid student array throws and is reported by the catch.
                        var studentListAll = JsonConvert.DeserializeObject<List<AttendanceStudent>>((string)DeserializedObject[0].studentListAll.ToString());
                        responseObject.Add(new SubjectWiseAttendanceBO
                        {
                            studentListAll = studentListAll
                        });
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        // This counts result rows, not students: one row whose studentListAll
                        // holds 40 students gives RecordCount 1.
                        response.RecordCount = dtDataSet.Tables[0].Rows.Count;
                        response.responseObject = responseObject;
                    }
                    else
                    {
                        // Fixed "0" code and message replace whatever the procedure returned, and
                        // RecordCount is left at its default.
                        response.responseCode = "0";
                        response.responseMessage = "studentListAll not found in JSON data.";
                        response.responseObject = null;
                    }
                }
                else
                {
                    response.responseCode = "0";
                    response.responseMessage = "No data returned from stored procedure.";
                    response.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                // The exception's message goes back to the caller as the response text.
                response.responseCode = "0";
                response.responseMessage = "Exception: " + ex.Message;
                response.responseObject = null;
            }
            return response;
        }

        public ResponseSubjectWiseAttendanceBO GetSubjectWiseStudentAttendance(SubjectWiseAttendanceBO objSubjectWiseAttendanceBO)
        {
            ResponseSubjectWiseAttendanceBO response = new ResponseSubjectWiseAttendanceBO();
            try
            {
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dtDataSet = new DataSet();
                string[] TableNames = new string[1] { "Batch Timing" };
                SpParameters collParam = new SpParameters(RdbmsType.SqlServer);

                collParam.Add("@BranchId", DbType.Int32, objSubjectWiseAttendanceBO.BranchId, ParameterDirection.Input);
                collParam.Add("@ClassId", DbType.Int32, objSubjectWiseAttendanceBO.ClassId, ParameterDirection.Input);
                collParam.Add("@SectionId", DbType.Int32, objSubjectWiseAttendanceBO.SectionId, ParameterDirection.Input);
                // StudentId is passed as given; its meaning, such as whether zero selects all
                // students, is up to the procedure.
                collParam.Add("@StudentId", DbType.Int32, objSubjectWiseAttendanceBO.StudentId, ParameterDirection.Input);
                collParam.Add("@FromDate", DbType.String, objSubjectWiseAttendanceBO.FromDate, ParameterDirection.Input);
                collParam.Add("@ToDate", DbType.String, objSubjectWiseAttendanceBO.ToDate, ParameterDirection.Input);
                collParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                collParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The result table must still have a studentListAll column in its first row, or
                // the response reports it as not found.
                cmdExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[RALVINEX].[OverallStudentwiseAttendance]", dtDataSet, TableNames, collParam);

                var responseCode = Convert.ToString(collParam.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(collParam.GetOutputParamValue("@Rmessage"));
                List<SubjectWiseAttendanceBO> responseObject = new List<SubjectWiseAttendanceBO>();
                if (dtDataSet != null && dtDataSet.Tables.Count > 0 && dtDataSet.Tables[0].Rows.Count > 0)
                {
                    var jsonstring = JsonConvert.SerializeObject(dtDataSet.Tables[0]);
                    var DeserializedObject = JsonConvert.DeserializeObject<List<dynamic>>(jsonstring);
                    // Same first-row check as above: rows after the first are ignored.
                    if (DeserializedObject[0].studentListAll != null)
                    {
                        var studentListAll = JsonConvert.DeserializeObject<List<AttendanceStudent>>((string)DeserializedObject[0].studentListAll.ToString());
                        responseObject.Add(new SubjectWiseAttendanceBO
                        {
                            studentListAll = studentListAll
                        });
                        response.responseCode = responseCode;
                        response.responseMessage = responseMessage;
                        response.RecordCount = dtDataSet.Tables[0].Rows.Count;
                        response.responseObject = responseObject;
                    }
                    else
                    {
                        response.responseCode = "0";
                        response.responseMessage = "studentListAll not found in JSON data.";
                        response.responseObject = null;
                    }
                }
                else
                {
                    response.responseCode = "0";
                    response.responseMessage = "No data returned from stored procedure.";
                    response.responseObject = null;
                }
            }
            catch (Exception ex)
            {
                response.responseCode = "0";
                response.responseMessage = "Exception: " + ex.Message;
                response.responseObject = null;
            }
            return response;
        }
    }
}
