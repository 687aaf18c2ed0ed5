/*
 * Reads student ratings and feedback for a given branch, class, section, subject and staff member
 * via the StudentFeedbackGrowthChartRating procedure. The shared instance's
 * GetStudentFeedbackRating passes six filter values plus Action, reads back @Rcode and @Rmessage,
 * and maps every row of the first result table to a StudentRatingFeedbackBO. That list goes into a
 * response envelope with the row count. The same StudentRatingFeedbackBO type serves as the
 * request filter and as each result row. Any exception becomes code "0" with the exception message
 * and a null list.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Linq;
using System.Data;
using System.Net.Http;
using System.Web;
using dal;
using BusinessLayer.TeacherGrowth_Chart.BO;

namespace BusinessLayer.TeacherGrowth_Chart.Api
{
    public class StudentRatingFeedback
    {
        private static StudentRatingFeedback studentRatingFeedback;
        public static StudentRatingFeedback _getInstance
        {
            get
            {
                if (studentRatingFeedback == null)
                {
                    studentRatingFeedback = new StudentRatingFeedback();
                }
                return studentRatingFeedback;
            }
        }

        //student rating feedback
        
        private List<StudentRatingFeedbackBO> objStudentRatingFeedbackBOList { get; set; }
        public ResponseStudentRatingFeedbackBO GetStudentFeedbackRating(StudentRatingFeedbackBO objStudentRaTingFeedbackBO)
        {
            try
            {
                //connection to the database  
                #region connection   
                Hashtable _htSPCollection = new Hashtable();

                // Throws when there is no current HTTP context or no "Setting" entry, and the
                // catch turns that into the error envelope.
                CommandExecutor tpCommandExecutor = new CommandExecutor(
                    (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                #endregion

                DataSet ds = new DataSet();
                var _StrFlName = new string[] { "GetStudentRatingFeedback" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                // Six inputs are sent: Action plus the branch, class, section, subject and staff
                // ids. The output fields StudentName, Rating and Feedback on the request are not
                // sent. Unset int fields go as 0, so the procedure receives 0 rather than null for
                // any filter the caller leaves out.
                spParam.Add("@Action", DbType.String, objStudentRaTingFeedbackBO.Action, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objStudentRaTingFeedbackBO.BranchId, ParameterDirection.Input);
                spParam.Add("@ClassMasterId", DbType.Int32, objStudentRaTingFeedbackBO.ClassMasterId, ParameterDirection.Input);
                spParam.Add("@SectionMasterId", DbType.Int32, objStudentRaTingFeedbackBO.SectionMasterId, ParameterDirection.Input);
                spParam.Add("@SubjectMasterId", DbType.Int32, objStudentRaTingFeedbackBO.SubjectMasterId, ParameterDirection.Input);
                spParam.Add("@StaffMasterId", DbType.Int32, objStudentRaTingFeedbackBO.StaffMasterId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Output values are only available after this call returns, which is why Rcode and
                // Rmessage are read below it.
                tpCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "StudentFeedbackGrowthChartRating", ds, _StrFlName, spParam);

                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // Rebuilt on every call. The list is local to this call.
                var objStudentRatingFeedbackBOList = new List<StudentRatingFeedbackBO>();
                // If the procedure returns no tables, Tables[0] throws and the error envelope is
                // returned. If it returns an empty table, the result is an empty list with
                // RecordCount 0.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The five id columns go through Convert.ToInt32, so a DBNull in any of
                        // them throws and fails the whole call. Rating and Feedback go through
                        // Convert.ToString, so a null becomes an empty string and a numeric rating
                        // such as 4 becomes "4".
                        objStudentRatingFeedbackBOList.Add(new StudentRatingFeedbackBO
                        {
                            StudentMasterId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            SubjectMasterId = Convert.ToInt32(dr["SubjectMasterId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            StaffMasterId = Convert.ToInt32(dr["StaffMasterId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ClassMasterId = Convert.ToInt32(dr["ClassMasterId"]),
                            ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                            SectionMasterId = Convert.ToInt32(dr["SectionMasterId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            Rating = Convert.ToString(dr["Rating"]),
                            Feedback = Convert.ToString(dr["Feedback"]),
                        });

                    }
                }
                // RecordCount matches the list length, one item per row.
                return new ResponseStudentRatingFeedbackBO
                {
                    RecordCount = ds.Tables[0].Rows.Count,
                    responseCode = Rcode,
                    responseMessage = Rmessage,
                    responseObject = objStudentRatingFeedbackBOList
                };

            }

            catch (Exception ex)
            {
                var x = new StackTrace();
                // RecordCount is left at 0 and responseObject is null, so consumers must test for
                // null before looping.
                return new ResponseStudentRatingFeedbackBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
