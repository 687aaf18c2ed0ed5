/*
 * Reads teacher growth-chart ratings from SQL Server stored procedures and returns them as lists
 * in a response wrapper. A lazily created shared instance offers three queries: the branch-wide
 * average per class and section, the average per subject, window and staff member within a class
 * and section, and the per-student average for a subject and staff member. Each method reads the
 * connection string from the application's Setting hashtable and sends filter ids from the request
 * object as inputs, plus @Rcode and @Rmessage as outputs. It maps each row of the first result
 * table into a new object and copies the output code and message into the response.
 */
using BusinessLayer.TeacherGrowth_Chart.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.Api
{
    /// <summary>
    /// Keeps no per-call state on the shared instance: each method builds its own executor,
    /// parameters and result list, so calls neither depend on each other nor need any order.
    /// </summary>
    public class GetAllClassSectionRating
    {
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static GetAllClassSectionRating getAllClassSectionRating;
        public static GetAllClassSectionRating _getInstance
        {
            get
            {
                // Creates the instance on the first read and hands back that same object on every
                // later read.
                if (getAllClassSectionRating == null)
                {
                    getAllClassSectionRating = new GetAllClassSectionRating();
                }
                return getAllClassSectionRating;
            }

        }
        /// <summary>
        /// Not used by the methods below; each call builds and returns its own local list.
        /// </summary>
        private List<GetAllClassSectionRatingBO> objGetAllClassSectionRatingBOList { get; set; }
        /// <summary>
        /// Returns the average rating of every class and section in a branch for one rating window.
        /// Only BranchId, ClassId, WindowId and InsertedUserID are read from the request. Example:
        /// if the procedure returns three rows, responseObject holds three items with ClassId,
        /// ClassName, SectionId, SectionName and Rating set, and RecordCount is 3.
        /// </summary>
        public ResponseGetAllClassSectionRatingBO GetBranchClassSectionRating(GetAllClassSectionRatingBO objGetAllClassSectionRatingBO)
        {
            try
            {
                // Requires ASP.NET application state to hold a Hashtable under "Setting". If there
                // is no current HTTP context or no Setting entry, the resulting
                // NullReferenceException is caught below and returned with code "0".
                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)settings["ConnectionString"], true);
                DataSet dsRecords = new DataSet();
                // Names the single result table; the mapping below reads it by position as
                // Tables[0].
                string[] TableNames = { "GetClassSectionRating" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@BranchId", DbType.Int32, objGetAllClassSectionRatingBO.BranchId, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objGetAllClassSectionRatingBO.ClassId, ParameterDirection.Input);
                spParams.Add("@WindowId", DbType.Int32, objGetAllClassSectionRatingBO.WindowId, ParameterDirection.Input);
                spParams.Add("@InsertedUserID", DbType.Int32, objGetAllClassSectionRatingBO.InsertedUserID, ParameterDirection.Input);
                // The procedure fills @Rcode (Int16) and @Rmessage, and they are read only after
                // ExecuteDataSet returns; the 0 and the empty string are just initial values.
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBranchWiseAllClassSectionAvgRating]", dsRecords, TableNames, spParams);
                // Convert.ToString turns the numeric code into text, so a returned 1 becomes "1"
                // and callers compare responseCode as a string, matching the "0" set on failure.
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                // This local shadows the property of the same name, so results never persist on
                // the shared instance between calls.
                List<GetAllClassSectionRatingBO> objGetAllClassSectionRatingBOList = new List<GetAllClassSectionRatingBO>();
                // With no rows the list stays empty rather than null, so a successful call always
                // returns a non-null responseObject.
                if (dsRecords != null && dsRecords.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsRecords.Tables[0].Rows)
                    {
                        // Convert.ToInt32 throws InvalidCastException on a DBNull id column, which
                        // lands in the catch and discards any rows already mapped, while string
                        // columns turn DBNull into an empty string. AvgRating is kept as text
                        // formatted with the current culture, so a numeric 4.5 arrives as "4.5"
                        // under an invariant-style culture.
                        objGetAllClassSectionRatingBOList.Add(new GetAllClassSectionRatingBO()
                        {
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            Rating = Convert.ToString(dr["AvgRating"])
                        });
                    }
                }
                ResponseGetAllClassSectionRatingBO objClassSectionRating = new ResponseGetAllClassSectionRatingBO();
                // RecordCount is the table's row count, which equals the number of items added
                // above.
                objClassSectionRating.RecordCount = dsRecords.Tables[0].Rows.Count;
                objClassSectionRating.responseCode = responseCode;
                objClassSectionRating.responseMessage = responseMessage;
                objClassSectionRating.responseObject = objGetAllClassSectionRatingBOList;
                return objClassSectionRating;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseGetAllClassSectionRatingBO objUploadPictureBO = new ResponseGetAllClassSectionRatingBO();
                // Failure reply: code "0", the exception's message, a null list and RecordCount
                // left at its default of 0; exceptions thrown inside the try are returned this way
                // rather than rethrown.
                objUploadPictureBO.responseCode = "0";
                objUploadPictureBO.responseMessage = ex.Message; ;
                objUploadPictureBO.responseObject = null;
                return objUploadPictureBO;
            }
        }
        /// <summary>
        /// Returns average ratings broken down by subject, rating window, class, section and staff
        /// member. It sends Action, BranchId, ClassId, StaffId, SectionId and WindowId, and how
        /// Action and zero ids narrow the result is decided inside the procedure. Each row also
        /// carries the window's start and end as strings.
        /// </summary>
        public ResponseGetAllClassSectionRatingBO GetClassSectionWiseTeacherAvgRating(GetAllClassSectionRatingBO objGetAllClassSectionRatingBO)
        {
            try
            {
                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)settings["ConnectionString"], true);
                DataSet dsRecords = new DataSet();
                string[] TableNames = { "ClassSectionwiseRating" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                // Unlike the branch-wide query, this one sends Action and StaffId and leaves out
                // InsertedUserID.
                spParams.Add("@Action", DbType.String, objGetAllClassSectionRatingBO.Action, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objGetAllClassSectionRatingBO.BranchId, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objGetAllClassSectionRatingBO.ClassId, ParameterDirection.Input);
                spParams.Add("@StaffId", DbType.Int32, objGetAllClassSectionRatingBO.StaffId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objGetAllClassSectionRatingBO.SectionId, ParameterDirection.Input);
                spParams.Add("@WindowId", DbType.Int32, objGetAllClassSectionRatingBO.WindowId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ClassSectionWiseStaffAvgRatingForGrowthchart]", dsRecords, TableNames, spParams);
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<GetAllClassSectionRatingBO> objGetAllClassSectionRatingBOList = new List<GetAllClassSectionRatingBO>();
                if (dsRecords != null && dsRecords.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsRecords.Tables[0].Rows)
                    {
                        // Every listed column must exist in the result, because a missing column
                        // name makes the DataRow indexer throw ArgumentException, which the catch
                        // turns into code "0" with no rows.
                        objGetAllClassSectionRatingBOList.Add(new GetAllClassSectionRatingBO()
                        {
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            WindowId = Convert.ToInt32(dr["WindowId"]),
                            WindowName = Convert.ToString(dr["WindowName"]),
                            WindowStart = Convert.ToString(dr["WindowStart"]),
                            WindowEnd = Convert.ToString(dr["WindowEnd"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Rating = Convert.ToString(dr["AvgRating"])
                        });
                    }
                }
                ResponseGetAllClassSectionRatingBO objClassSectionRating = new ResponseGetAllClassSectionRatingBO();
                objClassSectionRating.RecordCount = dsRecords.Tables[0].Rows.Count;
                objClassSectionRating.responseCode = responseCode;
                objClassSectionRating.responseMessage = responseMessage;
                objClassSectionRating.responseObject = objGetAllClassSectionRatingBOList;
                return objClassSectionRating;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseGetAllClassSectionRatingBO objUploadPictureBO = new ResponseGetAllClassSectionRatingBO();
                objUploadPictureBO.responseCode = "0";
                objUploadPictureBO.responseMessage = ex.Message; ;
                objUploadPictureBO.responseObject = null;
                return objUploadPictureBO;
            }
        }
        /// <summary>
        /// Returns per-student average ratings for one class, section, subject and staff member in
        /// a window, adding SubjectId to the parameters the previous method sends. Example: if the
        /// procedure returns 30 rows, responseObject holds 30 items, each naming the student by
        /// StudentMasterId and StudentName, and RecordCount is 30.
        /// </summary>
        public ResponseGetAllClassSectionRatingBO GetClassSectionSubjectAndStaffWiseStudentAvgRating(GetAllClassSectionRatingBO objGetAllClassSectionRatingBO)
        {
            try
            {
                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor((string)settings["ConnectionString"], true);
                DataSet dsRecords = new DataSet();
                string[] TableNames = { "ClassSectionsubjectStaffWiseRating" };
                SpParameters spParams = new SpParameters(RdbmsType.SqlServer);
                spParams.Add("@Action", DbType.String, objGetAllClassSectionRatingBO.Action, ParameterDirection.Input);
                spParams.Add("@BranchId", DbType.Int32, objGetAllClassSectionRatingBO.BranchId, ParameterDirection.Input);
                spParams.Add("@ClassId", DbType.Int32, objGetAllClassSectionRatingBO.ClassId, ParameterDirection.Input);
                spParams.Add("@SectionId", DbType.Int32, objGetAllClassSectionRatingBO.SectionId, ParameterDirection.Input);
                spParams.Add("@SubjectId", DbType.Int32, objGetAllClassSectionRatingBO.SubjectId, ParameterDirection.Input);
                spParams.Add("@StaffId", DbType.Int32, objGetAllClassSectionRatingBO.StaffId, ParameterDirection.Input);
                spParams.Add("@WindowId", DbType.Int32, objGetAllClassSectionRatingBO.WindowId, ParameterDirection.Input);
                spParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[ClassSectionSubjectandStaffWiseStudentAvgRating]", dsRecords, TableNames, spParams);
                string responseCode = Convert.ToString(spParams.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParams.GetOutputParamValue("@Rmessage"));
                List<GetAllClassSectionRatingBO> objGetAllClassSectionRatingBOList = new List<GetAllClassSectionRatingBO>();
                if (dsRecords != null && dsRecords.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in dsRecords.Tables[0].Rows)
                    {
                        // Rows map as in the previous method, with the student id and name added
                        // and WindowStart and WindowEnd left at null because no columns are read
                        // for them.
                        objGetAllClassSectionRatingBOList.Add(new GetAllClassSectionRatingBO()
                        {
                            StudentMasterId = Convert.ToInt32(dr["StudentMasterId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            Rating = Convert.ToString(dr["AvgRating"]),
                            WindowId = Convert.ToInt32(dr["WindowId"]),
                            WindowName = Convert.ToString(dr["WindowName"])
                        });
                    }
                }
                ResponseGetAllClassSectionRatingBO objClassSectionRating = new ResponseGetAllClassSectionRatingBO();
                objClassSectionRating.RecordCount = dsRecords.Tables[0].Rows.Count;
                objClassSectionRating.responseCode = responseCode;
                objClassSectionRating.responseMessage = responseMessage;
                objClassSectionRating.responseObject = objGetAllClassSectionRatingBOList;
                return objClassSectionRating;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                ResponseGetAllClassSectionRatingBO objUploadPictureBO = new ResponseGetAllClassSectionRatingBO();
                objUploadPictureBO.responseCode = "0";
                objUploadPictureBO.responseMessage = ex.Message; ;
                objUploadPictureBO.responseObject = null;
                return objUploadPictureBO;
            }
        }
    }
}
