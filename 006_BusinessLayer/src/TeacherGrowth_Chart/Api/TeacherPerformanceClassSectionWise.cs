/*
 * Fetches teacher performance figures through four stored procedures, each returned as a
 * ResponseTeacherPerformanceClassSectionWiseBO. Every method follows one pattern: build a
 * CommandExecutor from the connection string in application state and fill inputs from the request
 * BO. It then runs the procedure, reads @Rcode and @Rmessage, and copies first-table rows into a
 * fresh TeacherPerformanceClassSectionWiseBO list. The methods differ in filters sent and columns
 * read; three take a date range. The object is shared through _getInstance, and failures come back
 * as code "0" with the exception message.
 */
using BusinessLayer.TeacherGrowth_Chart.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.TeacherGrowth_Chart.Api
{
    public class TeacherPerformanceClassSectionWise
    {
        /// <summary>
        /// Holds the shared instance; null until _getInstance is first read.
        /// </summary>
        private static TeacherPerformanceClassSectionWise teacherPerformanceClassSectionWise;

        public static TeacherPerformanceClassSectionWise _getInstance
        {
            get
            {
                // Created on the first read; later reads return the same object.
                if (teacherPerformanceClassSectionWise == null)
                {
                    teacherPerformanceClassSectionWise = new TeacherPerformanceClassSectionWise();
                }
                return teacherPerformanceClassSectionWise;
            }
        }

        //***********************************
        #region Prpoerties
             
        private List<TeacherPerformanceClassSectionWiseBO> objTeacherPerformanceClassSectionWiseBOList { get; set; }

        #endregion
        //**********************************************

        #region Teacher Performance_Assigned Class Section Wise
        public ResponseTeacherPerformanceClassSectionWiseBO GetTeacherPerformanceAssignedClassSectionWise(TeacherPerformanceClassSectionWiseBO objTeacherPerformanceClassSectionWiseBO)
        {
            // Assigned-class report: branch, class and staff plus a date range are the filters,
            // and no section is sent.
            try
            {
                Hashtable ht = new Hashtable();
                // Needs a live HttpContext; outside a request the null access throws and ends in
                // the catch block with code "0".
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // Names the first DataSet table, which is later read by index as ds.Tables[0].
                string[] tblNames = new string[] { "AppAccess" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                // Ids are passed as they stand in the BO; a zero reaches the procedure unchanged.
                parameters.Add("@BranchId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.ClassId, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.StaffId, ParameterDirection.Input);
                // ParseExact accepts only a two-digit day, two-digit month and four-digit year
                // joined by dashes. Slashes or a one-digit day throw FormatException, and a null
                // string throws ArgumentNullException; both end in the catch block.
                DateTime fromDate = DateTime.ParseExact(objTeacherPerformanceClassSectionWiseBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture); // Input format
                DateTime toDate = DateTime.ParseExact(objTeacherPerformanceClassSectionWiseBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture); // Input format
                // The dates are reordered to year-month-day and sent as String-typed parameters,
                // so the procedure receives text rather than a date value.
                parameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                // Output parameters
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//0 False ,1 True
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffPerformancedetailsAssignedClassSectionWise]", ds, tblNames, parameters);

                // getting output parameters value
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                // Output values exist only after the procedure has run, so they are read here and
                // turned into text.
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<TeacherPerformanceClassSectionWiseBO> objTeacherPerformanceClassSectionWiseBOList = new List<TeacherPerformanceClassSectionWiseBO>();
                // No rows returns an empty list with RecordCount 0. A result with no table makes
                // ds.Tables[0] throw, and the caller gets code "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Integer columns throw on DBNull and fail the whole call, while text
                        // columns turn DBNull into an empty string. AvgMarksPercent is kept as
                        // text formatted with the thread's current culture, so its decimal
                        // separator follows that culture.
                        objTeacherPerformanceClassSectionWiseBOList.Add(new TeacherPerformanceClassSectionWiseBO()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),                            
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            AvgMarksPercent = Convert.ToString(dr["AvgMarksPercent"])
                        });
                    }
                }
                // The list is held in a local variable, so concurrent requests on the shared
                // object cannot overwrite it; the reference returned here points at this call's
                // list.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = responseCode, responseMessage = responseMessage, responseObject = objTeacherPerformanceClassSectionWiseBOList, RecordCount = ds.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Errors return a null responseObject and default RecordCount; callers must test
                // responseCode before using the list.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion

        #region Teacher Performance_Particular Class Section Wise
        public ResponseTeacherPerformanceClassSectionWiseBO GetTeacherPerformanceParticularClassSectionWise(TeacherPerformanceClassSectionWiseBO objTeacherPerformanceClassSectionWiseBO)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = new string[] { "AppAccess" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.ClassId, ParameterDirection.Input);
                // Section narrows the report to one section of the class.
                parameters.Add("@SectionId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.SectionId, ParameterDirection.Input);
                parameters.Add("@StaffId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.StaffId, ParameterDirection.Input);
                // The same strict day-month-year rule applies; any other layout fails the call.
                DateTime fromDate = DateTime.ParseExact(objTeacherPerformanceClassSectionWiseBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture); // Input format
                DateTime toDate = DateTime.ParseExact(objTeacherPerformanceClassSectionWiseBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture); // Input format
                parameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                // Output parameters
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//0 False ,1 True
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Rows land in ds under the name from tblNames.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetStaffPerformancedetailsParticularClassSectionWise]", ds, tblNames, parameters);

                // getting output parameters value
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<TeacherPerformanceClassSectionWiseBO> objTeacherPerformanceClassSectionWiseBOList = new List<TeacherPerformanceClassSectionWiseBO>();
                // An empty result gives an empty list; a missing table is caught below as code
                // "0".
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Every listed column must be present in this procedure's output, or the
                        // indexer throws and the call returns code "0".
                        objTeacherPerformanceClassSectionWiseBOList.Add(new TeacherPerformanceClassSectionWiseBO()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),                            
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            AvgMarksPercent = Convert.ToString(dr["AvgMarksPercent"])
                        });
                    }
                }
                // RecordCount equals the number of mapped rows, since every row becomes one list
                // entry.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = responseCode, responseMessage = responseMessage, responseObject = objTeacherPerformanceClassSectionWiseBOList, RecordCount = ds.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Failure leaves responseObject null.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }


        #endregion

        #region Teacher Performance Compare to Subject Teacher
        /// <summary>
        /// Compares teachers of one subject: only branch, subject and the date range are sent, with
        /// no staff, class or section filter.
        /// </summary>
        public ResponseTeacherPerformanceClassSectionWiseBO GetTeacherPerformanceComparetoSubjectTeacher(TeacherPerformanceClassSectionWiseBO objTeacherPerformanceClassSectionWiseBO)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = new string[] { "AppAccess" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.BranchId, ParameterDirection.Input);
                // SubjectId is the only selector besides branch and dates.
                parameters.Add("@SubjectId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.SubjectId, ParameterDirection.Input);
                DateTime fromDate = DateTime.ParseExact(objTeacherPerformanceClassSectionWiseBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture); // Input format
                DateTime toDate = DateTime.ParseExact(objTeacherPerformanceClassSectionWiseBO.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture); // Input format
                parameters.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                parameters.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                // Output parameters
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//0 False ,1 True
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The comparison procedure returns one row per combination it reports.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SubjectwiseCompareTeacherperformance]", ds, tblNames, parameters);
            
                // getting output parameters value
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<TeacherPerformanceClassSectionWiseBO> objTeacherPerformanceClassSectionWiseBOList = new List<TeacherPerformanceClassSectionWiseBO>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // StaffId is not read here, so it keeps its default in each item. Both
                        // averages are copied as text, and OtherStaffName and DesignationName come
                        // from the same row as the staff being compared.
                        objTeacherPerformanceClassSectionWiseBOList.Add(new TeacherPerformanceClassSectionWiseBO()
                        {
                            StaffName = Convert.ToString(dr["StaffName"]),
                            ClassId = Convert.ToInt32(dr["ClassId"]),
                            ClassName = Convert.ToString(dr["ClassName"]),                            
                            SectionId = Convert.ToInt32(dr["SectionId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            SubjectId = Convert.ToInt32(dr["SubjectId"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            StaffAvg = Convert.ToString(dr["StaffAvg"]),
                            OtherStaffAvg = Convert.ToString(dr["OtherStaffAvg"]),
                            OtherStaffName = Convert.ToString(dr["OtherStaffName"]),
                            DesignationName = Convert.ToString(dr["DesignationName"])
                        });
                    }
                }
                // The response shape matches the other methods, so callers read whichever fields
                // this procedure filled.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = responseCode, responseMessage = responseMessage, responseObject = objTeacherPerformanceClassSectionWiseBOList, RecordCount = ds.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Failure returns code "0" and a null list.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion


        #region Teacher Performance - Total all Classessubject Student result count
        /// <summary>
        /// Counts results per subject teacher for one class and section; no dates are parsed, so
        /// this method cannot fail on date format.
        /// </summary>
        public ResponseTeacherPerformanceClassSectionWiseBO GetClassSectionAndSubjectTeacherWiseStudentResultCount(TeacherPerformanceClassSectionWiseBO objTeacherPerformanceClassSectionWiseBO)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor cmd = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tblNames = new string[] { "AppAccess" };
                SpParameters parameters = new SpParameters(RdbmsType.SqlServer);
                parameters.Add("@BranchId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.BranchId, ParameterDirection.Input);
                parameters.Add("@ClassId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.ClassId, ParameterDirection.Input);
                parameters.Add("@SectionId", DbType.Int32, objTeacherPerformanceClassSectionWiseBO.SectionId, ParameterDirection.Input);

                // Output parameters
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);//0 False ,1 True
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Only branch, class and section reach the procedure.
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetclassandSectionWiseSubjectTeacherPerformance]", ds, tblNames, parameters);

                // getting output parameters value
                string responseCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));

                List<TeacherPerformanceClassSectionWiseBO> objTeacherPerformanceClassSectionWiseBOList = new List<TeacherPerformanceClassSectionWiseBO>();
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // The count columns Below40 through Above76 are copied as text with no
                        // numeric conversion, so DBNull becomes an empty string rather than
                        // failing. StaffId is the only value here that throws on DBNull.
                        objTeacherPerformanceClassSectionWiseBOList.Add(new TeacherPerformanceClassSectionWiseBO()
                        {
                            StaffId = Convert.ToInt32(dr["StaffId"]),
                            StaffName = Convert.ToString(dr["StaffName"]),
                            SubjectName = Convert.ToString(dr["SubjectName"]),
                            Below40 = Convert.ToString(dr["Below40"]),
                            Above40 = Convert.ToString(dr["Above40"]),
                            Above48 = Convert.ToString(dr["Above48"]),
                            Above56 = Convert.ToString(dr["Above56"]),
                            Above64 = Convert.ToString(dr["Above64"]),
                            Above72 = Convert.ToString(dr["Above72"]),
                            Above76 = Convert.ToString(dr["Above76"])
                        });
                    }
                }
                // RecordCount is the row count of the first table.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = responseCode, responseMessage = responseMessage, responseObject = objTeacherPerformanceClassSectionWiseBOList, RecordCount = ds.Tables[0].Rows.Count };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Errors surface only through responseCode "0" and the message text.
                return new ResponseTeacherPerformanceClassSectionWiseBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion
    }
}
