/*
 * Runs the exam, module, question, enrollment, quiz and referral-winner features against SQL
 * Server stored procedures and shapes the results into BO response objects for API callers. Most
 * public methods follow one path: read the connection string from application state, bind inputs
 * and the @Rcode/@Rmessage outputs on an SpParameters list, run the procedure through
 * CommandExecutor, read the outputs back, map result rows into BO objects, and wrap them with the
 * code and message. Any exception in those methods is turned into a response with code "0" and the
 * exception text instead of being thrown. Date inputs arrive as day-month-year strings and are
 * converted to yyyy-MM-dd before binding. Callers reach the methods through the shared
 * _getInstance object; no result is kept on the instance between calls.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Web;
using dal;
using System.Data;
using System.Configuration;
using System.Security.Cryptography;
using System.Data.SqlClient;
using System.Timers;
using System.Diagnostics;
using System.Globalization;
using Newtonsoft.Json;

using System.Net;
using BusinessLayer.RALVINEX.API;
using BusinessLayer.CommonClass;

namespace BusinessLayer.VALRIVEX.API
{
    /// <summary>
    /// Derives from Common and groups every exam and quiz operation as instance methods. Each
    /// method creates its own CommandExecutor, DataSet and parameter list per call, so calls do not
    /// depend on each other's order.
    /// </summary>
    public class Exam : Common
    {

        /// <summary>
        /// Shared instance handed out by _getInstance; the list properties below are instance
        /// fields, but each method builds and returns its own local lists.
        /// </summary>
        private static Exam exam;
        #region GETInstance

        /// <summary>
        /// Returns the one shared Exam object that callers use to reach every method below.
        /// </summary>
        public static Exam _getInstance
        {

            get
            {
                // Creates the instance on first access and caches it in the static field, so later
                // calls get the same object back.
                if (exam == null)
                {
                    exam = new Exam();
                }
                return exam;
            }
        }
        #endregion

        #region getExamList


        /// <summary>
        /// Get ExamList
        /// </summary>
        /// <returns></returns>
        private List<BO.Exam> objExamList { get; set; }
        public BO.ResponseExam GetDeleteExamList(BO.Exam objExam)
        {
            try
            {
                Hashtable ht = new Hashtable();
                // The connection string comes from the "Setting" Hashtable kept in application
                // state; this needs a live HttpContext, and if either lookup is null the exception
                // lands in the catch and the caller gets code "0".
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                // Table name handed to ExecuteDataSet together with the DataSet that receives the
                // result set.
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // The same procedure serves different requests depending on @Action, so the caller
                // must set objExam.Action to a value the procedure recognises.
                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, objExam.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.Input);



                // Output parameters seeded with 0 and an empty string; the procedure writes its
                // status code and message into them, and they are read back after execution.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with the procedure's result set and populates the output parameters in
                // sp.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelExamList", Ds, table, sp);
                // Convert.ToString turns a null or DBNull output into an empty string, so a
                // missing code shows up as "" rather than as an exception.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Rows are mapped only when exactly one result set came back; with zero or several
                // result sets the list stays empty but the code and message are still returned.
                List<BO.Exam> objExamList = new List<BO.Exam>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Column names are renamed on the way in (ClassMasterName to
                            // ClassName, SubjectMasterID to SubjectId, ExamStartDate to
                            // StartDate). Convert.ToInt32 throws on DBNull, so a NULL in any
                            // integer column fails the whole call and the caller gets code "0"
                            // instead of a partial list.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                ExamCode = Convert.ToString(dr["ExamCode"]),
                                ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                EndDate = Convert.ToString(dr["ExamEndDate"]),
                                StartTime = Convert.ToString(dr["ExamStartTime"]),
                                EndTime = Convert.ToString(dr["ExamEndTime"]),
                                IsMultiModule = Convert.ToInt32(dr["IsMultiModule"]),
                                ViewButtons = Convert.ToString(dr["ViewButtons"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                NewExamStartDate = Convert.ToString(dr["NewExamStartDate"]),
                                NewExamEndDate = Convert.ToString(dr["NewExamEndDate"]),
                                NewExamStartTime = Convert.ToString(dr["NewExamStartTime"]),
                                NewExamEndTime = Convert.ToString(dr["NewExamEndTime"])
                            });

                        }

                // The procedure's code and message are passed through unchanged; this layer does
                // not interpret the code, so callers decide whether "1" or another value means
                // success.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: code "0", the exception message as text, and no list.
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Same inputs and mapping as GetDeleteExamList, but calls SP_GETDelExamListNew and also
        /// reads the ExamFinalStatus column.
        /// </summary>
        public BO.ResponseExam GetDeleteExamListNew(BO.Exam objExam)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, objExam.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.Input);



                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // The only differences from the older listing are this procedure name and the
                // extra ExamFinalStatus field in the mapping below.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelExamListNew", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // ExamFinalStatus is read with a DBNull guard: a NULL value becomes
                            // "0", while the other columns in this row are converted without a
                            // guard.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                ExamCode = Convert.ToString(dr["ExamCode"]),
                                ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                EndDate = Convert.ToString(dr["ExamEndDate"]),
                                StartTime = Convert.ToString(dr["ExamStartTime"]),
                                EndTime = Convert.ToString(dr["ExamEndTime"]),
                                IsMultiModule = Convert.ToInt32(dr["IsMultiModule"]),
                                ViewButtons = Convert.ToString(dr["ViewButtons"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                NewExamStartDate = Convert.ToString(dr["NewExamStartDate"]),
                                NewExamEndDate = Convert.ToString(dr["NewExamEndDate"]),
                                NewExamStartTime = Convert.ToString(dr["NewExamStartTime"]),
                                NewExamEndTime = Convert.ToString(dr["NewExamEndTime"]),
                                ExamFinalStatus = dr["ExamFinalStatus"] == DBNull.Value || dr["ExamFinalStatus"] == null ? "0" : Convert.ToString(dr["ExamFinalStatus"])
                            });

                        }

                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: code "0", the exception message, and a null list.
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion

        #region SaveExam

        /// <summary>
        /// Save Exam
        /// </summary>
        /// <param name="objExam"></param>
        /// <returns></returns>
        public BO.ResponseExam SaveUpdateExam(BO.Exam objExam)
        {
            // Creates or updates one exam through SP_AddUpdateExam. ExamId 0 means a new exam; the
            // procedure returns the resulting id through @ExamId, and that id is the only data in
            // the reply.
            BO.ResponseExam objResponse = null;

            try
            {
                Hashtable ht = new Hashtable();
                // Same application-state connection string as the listing methods; a missing
                // HttpContext or setting ends in the catch with code "0".
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Bound as InputOutput so that one parameter carries the existing id in and the
                // stored id back out after an insert.
                sp.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.InputOutput);
                sp.Add("@BranchId", DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                sp.Add("@ExamName", DbType.String, objExam.ExamName, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.String, objExam.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@Description", DbType.String, objExam.Description, ParameterDirection.Input);

                // Both branches convert the start date the same way: a non-empty value is parsed,
                // and an empty or null value is sent as DBNull so the column can be left unset.
                if (objExam.ExamId == 0)
                {
                    if (!string.IsNullOrEmpty(objExam.StartDate))
                    {
                        // The date must be exactly dd-MM-yyyy with dashes and a four-digit year;
                        // any other shape makes ParseExact throw FormatException, which the catch
                        // reports as code "0".
                        DateTime dtStartDate = System.DateTime.ParseExact(objExam.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamStartDate", DbType.String, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // DBNull.Value rather than an empty string, so the procedure receives SQL
                        // NULL for a missing start date.
                        sp.Add("@ExamStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else
                {

                    if (!string.IsNullOrEmpty(objExam.StartDate))
                    {
                        DateTime dtStartDate = System.DateTime.ParseExact(objExam.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamStartDate", DbType.String, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ExamStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                // The end date follows the same rules as the start date: parsed from dd-MM-yyyy
                // and rebound as yyyy-MM-dd, or DBNull when empty.
                if (objExam.ExamId == 0)
                {
                    if (!string.IsNullOrEmpty(objExam.EndDate))
                    {
                        DateTime toDate = System.DateTime.ParseExact(objExam.EndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamEndDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ExamEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else
                {

                    if (!string.IsNullOrEmpty(objExam.EndDate))
                    {
                        DateTime toDate = System.DateTime.ParseExact(objExam.EndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamEndDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ExamEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }


                // Start and end times are passed through as given, with no parsing or reformatting
                // in this layer.
                sp.Add("@ExamStartTime", DbType.String, objExam.StartTime, ParameterDirection.Input);
                sp.Add("@ExamEndTime", DbType.String, objExam.EndTime, ParameterDirection.Input);
                sp.Add("@IsMultiModule", DbType.Int32, objExam.IsMultiModule, ParameterDirection.Input);
                // The acting user id travels as a string.
                sp.Add("@UserId", DbType.String, objExam.InsertedUserID, ParameterDirection.Input);
                // The client IP from CommonMethods is recorded together with the change.
                sp.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery runs the procedure without reading a result set; only the output
                // parameters carry results back.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateExam", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Reads the id back from the InputOutput parameter; for a new exam this is the id
                // the procedure assigned.
                string ExamId = Convert.ToString(sp.GetOutputParamValue("@ExamId"));
                List<BO.Exam> objExamList = new List<BO.Exam>();
                // The procedure must return a numeric @ExamId: Convert.ToString maps NULL to "",
                // and Convert.ToInt32 on "" throws, which sends the call into the catch with code
                // "0".
                objExamList.Add(new BO.Exam() { ExamId = Convert.ToInt32(ExamId) });
                objResponse = new BO.ResponseExam();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = objExamList;
            }
            catch (Exception ex)
            {
                // Failure reply: code "0", the exception text, no list.
                objResponse = new BO.ResponseExam();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        /// <summary>
        /// Same parameter binding and date conversion as SaveUpdateExam, but runs
        /// SP_AddUpdateExamNew.
        /// </summary>
        public BO.ResponseExam SaveUpdateExamNew(BO.Exam objExam)
        {
            BO.ResponseExam objResponse = null;

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.InputOutput);
                sp.Add("@BranchId", DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                sp.Add("@ExamName", DbType.String, objExam.ExamName, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.String, objExam.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@Description", DbType.String, objExam.Description, ParameterDirection.Input);

                // Date rules match SaveUpdateExam: dd-MM-yyyy in, yyyy-MM-dd out, and DBNull for
                // an empty value whether ExamId is 0 or not.
                if (objExam.ExamId == 0)
                {
                    if (!string.IsNullOrEmpty(objExam.StartDate))
                    {
                        DateTime dtStartDate = System.DateTime.ParseExact(objExam.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamStartDate", DbType.String, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ExamStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else
                {

                    if (!string.IsNullOrEmpty(objExam.StartDate))
                    {
                        DateTime dtStartDate = System.DateTime.ParseExact(objExam.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamStartDate", DbType.String, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ExamStartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                if (objExam.ExamId == 0)
                {
                    if (!string.IsNullOrEmpty(objExam.EndDate))
                    {
                        DateTime toDate = System.DateTime.ParseExact(objExam.EndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamEndDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ExamEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }
                else
                {

                    if (!string.IsNullOrEmpty(objExam.EndDate))
                    {
                        DateTime toDate = System.DateTime.ParseExact(objExam.EndDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        sp.Add("@ExamEndDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@ExamEndDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                }


                sp.Add("@ExamStartTime", DbType.String, objExam.StartTime, ParameterDirection.Input);
                sp.Add("@ExamEndTime", DbType.String, objExam.EndTime, ParameterDirection.Input);
                sp.Add("@IsMultiModule", DbType.Int32, objExam.IsMultiModule, ParameterDirection.Input);
                sp.Add("@UserId", DbType.String, objExam.InsertedUserID, ParameterDirection.Input);
                sp.Add("@IPAddess", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only this procedure name differs from SaveUpdateExam; the outputs are read and
                // wrapped the same way.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateExamNew", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                string ExamId = Convert.ToString(sp.GetOutputParamValue("@ExamId"));
                List<BO.Exam> objExamList = new List<BO.Exam>();
                // Returns the stored exam id as a single-item list; a non-numeric @ExamId throws
                // here and the catch returns code "0".
                objExamList.Add(new BO.Exam() { ExamId = Convert.ToInt32(ExamId) });
                objResponse = new BO.ResponseExam();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                objResponse.responseObject = objExamList;
            }
            catch (Exception ex)
            {
                objResponse = new BO.ResponseExam();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }

        #endregion

        /// <summary>
        /// Returns a count from SP_ValidateCount as a plain integer instead of a response object;
        /// any failure, including a missing setting, returns 0, so callers cannot tell a zero count
        /// from an error.
        /// </summary>
        public int ExamCount(BO.Exam objExam)
        {

            try
            {
                Hashtable ht = new Hashtable();
                // Unlike the other methods, this one takes the connection string from the
                // appSettings section of the configuration file rather than from application
                // state; if the key is missing, ToString throws and the method returns 0.
                CommandExecutor ce = new CommandExecutor(ConfigurationManager.AppSettings["ConnectionString"].ToString(), true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // The action and company code are fixed values, so the count does not depend on
                // any field of objExam except the initial value of DataCount.
                sp.Add("@Action", DbType.String, "Exam", ParameterDirection.Input);
                sp.Add("@CompanyCode", DbType.String, "VED", ParameterDirection.Input);
                // Declared as an output parameter; objExam.DataCount only seeds it, and the
                // procedure's written value is what gets read back.
                sp.Add("@DataCount", DbType.Int32, objExam.DataCount, ParameterDirection.Output);
                sp.Add("@rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@rmessage", DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SP_ValidateCount", sp);


                string responseCode = Convert.ToString(sp.GetOutputParamValue("@rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@rmessage"));
                // Converts the returned count; a NULL output makes Convert.ToInt32 return 0, while
                // a non-numeric value throws into the catch, which also returns 0.
                int dataCount = Convert.ToInt32(sp.GetOutputParamValue("@DataCount"));

                List<BO.Exam> objExamList = new List<BO.Exam>();
                objExamList.Add(new BO.Exam() { DataCount = Convert.ToInt32(dataCount) });
                // Only the number is returned; the response code and message read above are not
                // passed back to the caller.
                return dataCount;
            }
            catch (Exception ex)
            {
                return 0;
            }

        }



        #region GET Enroll Exam Student 
        /// <summary>
        /// Get Enroll Exam Student List
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetEnrollStudentList(BO.Exam objExam)
        {
            // Lists students for an exam enrollment screen through SP_GetStudentForExamEnrollment,
            // filtered by action, class-subject, exam and branch.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // @Action is forwarded unchanged, so which students come back (for example
                // enrolled or not yet enrolled) is decided by the procedure from this value.
                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                sp.Add("@ClassSubjectId", DbType.Int32, objExam.ClassSubjectId, ParameterDirection.Input);
                sp.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.Input);
                sp.Add("@BranchId", DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Rows are read only when exactly one result set comes back, as in the exam
                // listings.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetStudentForExamEnrollment", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Maps each row to a student entry on BO.Exam; StudentMasterId must be
                            // non-NULL because Convert.ToInt32 throws on DBNull, while the string
                            // columns turn NULL into "".
                            objExamList.Add(new BO.Exam()
                            {
                                StudentId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),

                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]),
                                RollNo = Convert.ToString(dr["RollNo"]),
                                Section = Convert.ToString(dr["Section"]),
                                Class = Convert.ToString(dr["Class"]),

                            });

                        }

                // The student list goes out together with the procedure's code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion


        #region SaveExamRegistration

        /// <summary>
        /// Save Exam Registration
        /// </summary>
        /// <param name="objExam"></param>
        /// <returns></returns>
        public BO.ResponseExam EnrollUnEnrollStudentToExam(BO.Exam objExam)
        {
            // Enrolls or un-enrolls students for one exam through SP_EnrollUnEnrollStudentExamNew;
            // the direction comes from objExam.Action and the students from StudentIdList.
            BO.ResponseExam objResponse = null;

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "Student Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                sp.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.Input);
                // The whole student selection is passed as one string in StudentIdList, so the
                // caller has to build it in the format the procedure splits.
                sp.Add("@StudentListId", DbType.String, objExam.StudentIdList, ParameterDirection.Input);
                // The acting user and client IP are stored with the enrollment change.
                sp.Add("@CreatedBy", DbType.String, objExam.InsertedUserID, ParameterDirection.Input);
                sp.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Runs as a non-query; only @Rcode and @Rmessage report the outcome.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SP_EnrollUnEnrollStudentExamNew", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                objResponse = new BO.ResponseExam();
                objResponse.responseCode = responseCode;
                objResponse.responseMessage = responseMessage;
                // No data comes back, only the code and message, so responseObject is null on
                // success as well as on failure.
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                // Failure reply: code "0", the exception message, null object.
                objResponse = new BO.ResponseExam();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
            return objResponse;
        }
        #endregion

        private List<BO.Module> objModuleList { get; set; }
        /// <summary>
        /// Lists the modules of one student's exam through SP_GETModuleExamWise, filtered by
        /// student and module id, including the timing settings for each module.
        /// </summary>
        public BO.ResponseModule GetExamModule(BO.Module objModule)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ModuleMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // Both filters are bound as Int32 from objModule; a 0 id is passed through as is,
                // and the procedure decides what it matches.
                sp.Add("@studentid", DbType.Int32, objModule.StudentID, ParameterDirection.Input);
                sp.Add("@moduleid", DbType.Int32, objModule.ModuleId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                // Fills Ds with module rows; the codes are read afterwards as in the other
                // readers.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETModuleExamWise", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Module> objModuleList = new List<BO.Module>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // IsQuestionWiseTime and IsModuleWiseTime come from bit columns via
                            // Convert.ToBoolean; QuestionWiseTime and ModuleWiseTime are integers,
                            // and a NULL in any of these four throws and fails the call.
                            objModuleList.Add(new BO.Module()
                            {


                                ExamID = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                ModuleId = Convert.ToInt32(dr["ModuleID"]),
                                IsQuestionWiseTime = Convert.ToBoolean(dr["IsQuestionWiseTime"]),
                                IsModuleWiseTime = Convert.ToBoolean(dr["IsModuleWiseTime"]),
                                QuestionWiseTime = Convert.ToInt32(dr["QuestionWiseTime"]),
                                ModuleWiseTime = Convert.ToInt32(dr["ModuleWiseTime"])
                            });
                        }

                // Module list plus code and message, wrapped in a ResponseModule.
                BO.ResponseModule response = new BO.ResponseModule()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objModuleList
                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseModule() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #region Save Question Answer

        private List<BO.ResponseSelectedAnswer> objeSelectedAnswerList { get; set; }

        /// <summary>
        /// Stores one answer to one question for a student through sp_InsertQuestionAnswer and
        /// returns only the procedure's code and message.
        /// </summary>
        public BO.ResponseSelectedAnswer SaveQuestionAnswer(BO.SelectedAnswer obj)
        {
            List<BO.SelectedAnswer> objResponse = new List<BO.SelectedAnswer>();
            try
            {


                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // The student key sent to the procedure is taken from obj.Enrollment, not from a
                // separate student id field.
                sp.Add("@StudentID", System.Data.DbType.Int32, obj.Enrollment, ParameterDirection.Input);
                sp.Add("@QuestionID", System.Data.DbType.Int32, obj.QuestionID, ParameterDirection.Input);
                // A null answer is sent as an empty string, so a skipped question is still
                // recorded as a row instead of failing on a null parameter.
                sp.Add("@SelectedAnswer", System.Data.DbType.String, obj.Answer == null ? "" : obj.Answer, ParameterDirection.Input);
                // Time spent is passed in whole seconds as the caller measured it; nothing here
                // checks or adjusts it.
                sp.Add("@TimeConsumed", System.Data.DbType.Int32, obj.TimeConsumedInSeconds, ParameterDirection.Input);
                sp.Add("@CreatedBy", System.Data.DbType.Int32, obj.CreatedBy, ParameterDirection.Input);

                sp.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // Non-query execution; no rows come back, only the output codes.
                ce.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "sp_InsertQuestionAnswer", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Success reply carries no data; callers judge the save by responseCode.
                return new BO.ResponseSelectedAnswer()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = null
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply with code "0" and the exception text.
                return new BO.ResponseSelectedAnswer()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

        }
        #endregion
        #region Question Content
        private List<BO.Questionare> objQuestionList { get; set; }
        /// <summary>
        /// Loads the questions of one module for a student through SP_GetModuleWiseQuestions and
        /// stamps each of them with a tracking time that round-trips through the procedure.
        /// </summary>
        public BO.ResponseQuestionare GetModuleQuestion(BO.Questionare objQuestion, string MyTrackDateTime)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "QuestionMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // @DateTime is InputOutput: the caller's tracking value goes in, and the
                // procedure's value is read back as MyTrackingTime below.
                sp.Add("@DateTime", System.Data.DbType.String, MyTrackDateTime, ParameterDirection.InputOutput);
                sp.Add("@StudentID", System.Data.DbType.Int32, objQuestion.StudentID, ParameterDirection.Input);
                sp.Add("@ModuleID", System.Data.DbType.Int32, objQuestion.ModuleID, ParameterDirection.Input);

                sp.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);




                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleWiseQuestions", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Reformats the returned time with a 12-hour clock, milliseconds and an AM/PM
                // marker. The format is applied under the current culture, so the "/" separator
                // and the "tt" marker follow that culture. If the output cannot be turned into a
                // DateTime, the call fails into the catch.
                string MyTrackingTime = Convert.ToDateTime(sp.GetOutputParamValue("@DateTime")).ToString("MM/dd/yyyy hh:mm:ss.fff tt");

                // Rows are read only when exactly one result set is returned.
                List<BO.Questionare> objQuestionList = new List<BO.Questionare>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                    {
                        int i = 1;
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // QuestionMarks is stored as QuestionMark, and the same MyTrackingTime
                            // string is copied into every question of this reply. A NULL in
                            // QuestionNumber, QuestionID, AnsweredQuestionID, ModuleID,
                            // TotalQuestion or QuestionMarks throws and fails the whole call.
                            objQuestionList.Add(new BO.Questionare()
                            {
                                QuestionNumber = Convert.ToInt32(dr["QuestionNumber"]),
                                QuestionID = Convert.ToInt32(dr["QuestionID"]),
                                AnsweredQuestionID = Convert.ToInt32(dr["AnsweredQuestionID"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ModuleID = Convert.ToInt32(dr["ModuleID"]),
                                ModuleName = Convert.ToString(dr["ModuleName"]),
                                Question = Convert.ToString(dr["Question"]),
                                AnswerOption1 = Convert.ToString(dr["AnswerOption1"]),
                                AnswerOption2 = Convert.ToString(dr["AnswerOption2"]),
                                AnswerOption3 = Convert.ToString(dr["AnswerOption3"]),
                                AnswerOption4 = Convert.ToString(dr["AnswerOption4"]),
                                CorrectOption = Convert.ToString(dr["ExamName"]),
                                Answer = Convert.ToString(dr["Answer"]),
                                TotalQuestion = Convert.ToInt32(dr["TotalQuestion"]),
                                QuestionStatus = Convert.ToString(dr["QuestionStatus"]),

                                QuestionImage = Convert.ToString(dr["QuestionImage"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                QuestionMark = Convert.ToInt32(dr["QuestionMarks"]),
                                MyTrackingTime = MyTrackingTime
                            });
                            i++;
                        }
                    }

                // The question list is returned with the procedure's code and message.
                BO.ResponseQuestionare response = new BO.ResponseQuestionare()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objQuestionList
                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseQuestionare() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        /// <summary>
        /// Loads subjective questions of a module through SP_GetModuleWiseQuestionsSubjective using
        /// a BO.Questionare request; it does not read the Answer column.
        /// </summary>
        public BO.ResponseQuestionareSubjective GetModuleQuestionSubjective(BO.Questionare objQuestion)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "QuestionMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@StudentID", System.Data.DbType.Int32, objQuestion.StudentID, ParameterDirection.Input);
                sp.Add("@ModuleID", System.Data.DbType.Int32, objQuestion.ModuleID, ParameterDirection.Input);
                sp.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // Same procedure as the QuestionareSubjective overload below; only the request
                // type and the mapped columns differ.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleWiseQuestionsSubjective", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuestionareSubjective> objQuestionList = new List<BO.QuestionareSubjective>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                    {
                        int i = 1;
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Maps the question text, image, web link and marks; integer columns
                            // must be non-NULL, because Convert.ToInt32 throws on DBNull.
                            objQuestionList.Add(new BO.QuestionareSubjective()
                            {
                                QuestionNumber = Convert.ToInt32(dr["QuestionNumber"]),
                                QuestionID = Convert.ToInt32(dr["QuestionID"]),
                                AnsweredQuestionID = Convert.ToInt32(dr["AnsweredQuestionID"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ModuleID = Convert.ToInt32(dr["ModuleID"]),
                                ModuleName = Convert.ToString(dr["ModuleName"]),
                                Question = Convert.ToString(dr["Question"]),
                                TotalQuestion = Convert.ToInt32(dr["TotalQuestion"]),
                                QuestionStatus = Convert.ToString(dr["QuestionStatus"]),
                                QuestionImage = Convert.ToString(dr["QuestionImage"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                QuestionMark = Convert.ToInt32(dr["QuestionMarks"])
                            });
                            i++;
                        }
                    }

                // Subjective list wrapped with the code and message.
                BO.ResponseQuestionareSubjective response = new BO.ResponseQuestionareSubjective()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objQuestionList
                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseQuestionareSubjective() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Overload taking a BO.QuestionareSubjective request; it calls the same procedure with the
        /// same two ids but also returns the stored Answer for each question.
        /// </summary>
        public BO.ResponseQuestionareSubjective GetModuleQuestionSubjective(BO.QuestionareSubjective objQuestion)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "QuestionMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@StudentID", System.Data.DbType.Int32, objQuestion.StudentID, ParameterDirection.Input);
                sp.Add("@ModuleID", System.Data.DbType.Int32, objQuestion.ModuleID, ParameterDirection.Input);
                sp.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleWiseQuestionsSubjective", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuestionareSubjective> objQuestionList = new List<BO.QuestionareSubjective>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                    {
                        int i = 1;
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // The Answer column is the only mapping difference from the
                            // BO.Questionare overload, so this overload needs that column in the
                            // result set.
                            objQuestionList.Add(new BO.QuestionareSubjective()
                            {
                                QuestionNumber = Convert.ToInt32(dr["QuestionNumber"]),
                                QuestionID = Convert.ToInt32(dr["QuestionID"]),
                                AnsweredQuestionID = Convert.ToInt32(dr["AnsweredQuestionID"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ModuleID = Convert.ToInt32(dr["ModuleID"]),
                                ModuleName = Convert.ToString(dr["ModuleName"]),
                                Question = Convert.ToString(dr["Question"]),
                                TotalQuestion = Convert.ToInt32(dr["TotalQuestion"]),
                                QuestionStatus = Convert.ToString(dr["QuestionStatus"]),


                                QuestionImage = Convert.ToString(dr["QuestionImage"]),
                                WebURL = Convert.ToString(dr["WebURL"]),
                                Answer = Convert.ToString(dr["Answer"]),
                                QuestionMark = Convert.ToInt32(dr["QuestionMarks"])
                            });
                            i++;
                        }
                    }

                // Subjective list including answers, with the procedure's code and message.
                BO.ResponseQuestionareSubjective response = new BO.ResponseQuestionareSubjective()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objQuestionList
                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseQuestionareSubjective() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion


        #region Module Detail

        /// <summary>
        /// Reads the details of one module through SP_GETModuleDetails; only moduleID is sent to
        /// the procedure.
        /// </summary>
        public BO.ResponseModule GetModuleDetails(int moduleID,string Key)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ModuleMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // The module id is the only filter sent; Key is not bound to any parameter.
                sp.Add("@ModuleID", DbType.Int32, moduleID, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                // Fills Ds with the module row or rows.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETModuleDetails", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Module> objModuleList = new List<BO.Module>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {


                            // Same column set as GetExamModule: exam, title and the four timing
                            // fields, with bit columns read by Convert.ToBoolean.
                            objModuleList.Add(new BO.Module()
                            {
                                ExamID = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                ModuleId = Convert.ToInt32(dr["ModuleID"]),
                                IsQuestionWiseTime = Convert.ToBoolean(dr["IsQuestionWiseTime"]),
                                IsModuleWiseTime = Convert.ToBoolean(dr["IsModuleWiseTime"]),
                                QuestionWiseTime = Convert.ToInt32(dr["QuestionWiseTime"]),
                                ModuleWiseTime = Convert.ToInt32(dr["ModuleWiseTime"])


                            });

                        }

                // Module list with code and message.
                BO.ResponseModule response = new BO.ResponseModule()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objModuleList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseModule() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion
        #region GetStudentWiseExamList
        /// <summary>
        /// Get Student Wise Exam List
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetStudentWiseExamList(BO.Exam objExam)
        {
            // Lists exams for one student, one row per exam module, through
            // SP_GETStudentWiseExamList; each row carries exam, class, subject and module timing
            // fields together.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // The student id is the only input; no date or branch filter is applied in this
                // layer.
                sp.Add("@StudentID", System.Data.DbType.Int32, objExam.StudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds; rows are mapped only when a single result set is present.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETStudentWiseExamList", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();


                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Each row combines exam fields with a module's id, title and timing,
                            // so one exam with three modules appears as three entries.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                ExamCode = Convert.ToString(dr["ExamCode"]),

                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                ModuleID = Convert.ToInt32(dr["ModuleID"]),
                                ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                IsQuestionWiseTime = Convert.ToBoolean(dr["IsQuestionWiseTime"]),
                                IsModuleWiseTime = Convert.ToBoolean(dr["IsModuleWiseTime"]),
                                QuestionWiseTime = Convert.ToInt32(dr["QuestionWiseTime"]),
                                ModuleWiseTime = Convert.ToInt32(dr["ModuleWiseTime"])

                            });

                        }

                // Exam-module list with code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion GetStudentWiseExamList


        #region Module Current Question
        private List<BO.ModuleCurrentQuestion> objMCQ { get; set; }
        /// <summary>
        /// Reads the stored current-question position of a student within a module through
        /// SP_GetModuleCurrentQuestion.
        /// </summary>
        public BO.ResponseModuleCurrentQuestion GetModuleCurrentQuestion(BO.ModuleCurrentQuestion moduleCurrentQuestion)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ModuleCurrentQuestion" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                // Module and student ids are bound as Int64 here, unlike the Int32 bindings used
                // in most other methods.
                sp.Add("@ModuleID", System.Data.DbType.Int64, moduleCurrentQuestion.ModuleID, ParameterDirection.Input);
                sp.Add("@StudentID", System.Data.DbType.Int64, moduleCurrentQuestion.StudentID, ParameterDirection.Input);
                sp.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleCurrentQuestion", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.ModuleCurrentQuestion> objMCQ = new List<BO.ModuleCurrentQuestion>();
                // Each row maps to a ModuleCurrentQuestion with 64-bit ids and the insert
                // timestamp; a NULL in any of these columns throws and the call returns code "0".
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                            objMCQ.Add(new BO.ModuleCurrentQuestion()
                            {
                                Idnum = Convert.ToInt64(dr["Idnum"]),
                                ModuleID = Convert.ToInt64(dr["ModuleID"]),
                                QuestionID = Convert.ToInt64(dr["QuestionID"]),
                                StudentID = Convert.ToInt64(dr["StudentID"]),
                                InsertUserID = Convert.ToInt64(dr["InsertUserID"]),
                                InsertDateTime = Convert.ToDateTime(dr["InsertDateTime"])
                            });

                // Current-question rows with code and message.
                BO.ResponseModuleCurrentQuestion response = new BO.ResponseModuleCurrentQuestion()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objMCQ
                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseModuleCurrentQuestion() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Saves which question a student is on inside a module through
        /// SP_AddUpdateModuleCurrentQuestion; the name shows one call serves both insert and
        /// update.
        /// </summary>
        public BO.ResponseModuleCurrentQuestion AddUpdateModuleCurrentQuestion(BO.ModuleCurrentQuestion moduleCurrentQuestion)
        {

            List<BO.SelectedAnswer> objResponse = new List<BO.SelectedAnswer>();
            try
            {


                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ModuleCurrentQuestion" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // All four ids are Int64, matching the reader above.
                sp.Add("@ModuleID", System.Data.DbType.Int64, moduleCurrentQuestion.ModuleID, ParameterDirection.Input);
                sp.Add("@QuestionID", System.Data.DbType.Int64, moduleCurrentQuestion.QuestionID, ParameterDirection.Input);
                sp.Add("@StudentID", System.Data.DbType.Int64, moduleCurrentQuestion.StudentID, ParameterDirection.Input);
                sp.Add("@InsertedUserID", System.Data.DbType.Int64, moduleCurrentQuestion.InsertedUserID, ParameterDirection.Input);

                sp.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);
                // Non-query; success or failure is told only by the output code and message.
                ce.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "SP_AddUpdateModuleCurrentQuestion", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // No data is returned on success.
                return new BO.ResponseModuleCurrentQuestion()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = null
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: code "0" and the exception text.
                return new BO.ResponseModuleCurrentQuestion()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

        }
        #endregion

        #region GETRequestedExamList
        /// <summary>
        /// Get Requested ExamList
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetRequestedExamList(BO.Exam objExam)
        {
            // Lists requested exams through SP_GETRequestedExamList; objExam is not read, so the
            // result depends only on the procedure.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // Only the two output parameters are bound; the procedure takes no filter from
                // this layer.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills Ds with the requested exams.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETRequestedExamList", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Same exam fields as GetDeleteExamList without branch data or the
                            // rescheduled New* date and time columns.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                ExamCode = Convert.ToString(dr["ExamCode"]),
                                ExamStatus = Convert.ToString(dr["ExamStatus"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                EndDate = Convert.ToString(dr["ExamEndDate"]),
                                StartTime = Convert.ToString(dr["ExamStartTime"]),
                                EndTime = Convert.ToString(dr["ExamEndTime"]),
                                IsMultiModule = Convert.ToInt32(dr["IsMultiModule"]),
                                ViewButtons = Convert.ToString(dr["ViewButtons"])



                            });

                        }

                // Exam list with code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion
        #region InsertModuleCompletion
        /// <summary>
        /// Marks a module as completed for a student through SP_AddModuleCompletedClass and returns
        /// a flag the procedure sets about same-time exam results.
        /// </summary>
        public BO.ResponseModule InsertModuleCompletion(BO.Module objModule)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ModuleMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // Student and module ids are the only inputs.
                sp.Add("@studentid", DbType.Int32, objModule.StudentID, ParameterDirection.Input);
                sp.Add("@moduleid", DbType.Int32, objModule.ModuleId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // Extra Int16 output; the procedure fills it and it is returned to the caller as
                // SameTimeExamResult.
                sp.Add("@SameTimeExamResult", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                // Non-query execution; all results arrive through the three output parameters.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddModuleCompletedClass", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // A NULL output converts to 0 through Convert.ToInt32, so "no value" and 0 look
                // the same to the caller.
                int sameTimeExamResult = Convert.ToInt32(sp.GetOutputParamValue("@SameTimeExamResult"));

                List<BO.Module> objModuleList = new List<BO.Module>();
                // Returns a one-item list echoing the requested ModuleId with the flag from the
                // procedure.
                objModuleList.Add(new BO.Module()
                {
                    ModuleId = Convert.ToInt32(objModule.ModuleId),
                    SameTimeExamResult = sameTimeExamResult
                });
                return new BO.ResponseModule()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objModuleList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: code "0" and the exception text.
                return new BO.ResponseModule()
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }

        }
        #endregion
        #region GettStudentWiseExamListForAttemption
        /// <summary>
        /// Get Student Wise Exam List For Attemption
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetStudentWiseExamListForAttemption(BO.Exam objExam)
        {
            // Lists the exams a student may attempt through SP_GetExamListForAttemption, with only
            // id, name, description and the start/end date and time strings.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Student id is the only filter.
                sp.Add("@StudentID", System.Data.DbType.Int32, objExam.StudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with the exams open to the student.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetExamListForAttemption", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();


                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Dates and times are kept as the strings the procedure returns;
                            // nothing is parsed here, so their format is set by the database.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                StartTime = Convert.ToString(dr["ExamStartTime"]),
                                EndDate = Convert.ToString(dr["ExamEndDate"]),
                                EndTime = Convert.ToString(dr["ExamEndTime"])

                            });

                        }

                // Exam list with code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion GettStudentWiseExamListForAttemption

        #region Exam Module ForAttempting
        /// <summary>
        /// Lists modules of one exam for a student about to attempt it, through
        /// SP_GetModuleListExamWiseForAttemption, including timing, negative-marking and
        /// module-type fields.
        /// </summary>
        public BO.ResponseModule GetExamModuleForAttemption(BO.Module objModule)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ModuleMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // Filtered by both student and exam id, unlike the quiz variant, which sends only
                // the student.
                sp.Add("@studentid", DbType.Int32, objModule.StudentID, ParameterDirection.Input);
                sp.Add("@examid", DbType.Int32, objModule.ExamID, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                // Fills Ds with the exam's modules.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleListExamWiseForAttemption", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Module> objModuleList = new List<BO.Module>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // IsNegativeMarking and NegativeMarkingPercentage are read as
                            // integers, so a percentage of 25 arrives as 25, not as 0.25;
                            // ClassMasterName becomes ClassName.
                            objModuleList.Add(new BO.Module()
                            {


                                ModuleId = Convert.ToInt32(dr["ModuleID"]),
                                ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                IsQuestionWiseTime = Convert.ToBoolean(dr["IsQuestionWiseTime"]),
                                IsModuleWiseTime = Convert.ToBoolean(dr["IsModuleWiseTime"]),
                                QuestionWiseTime = Convert.ToInt32(dr["QuestionWiseTime"]),
                                ModuleWiseTime = Convert.ToInt32(dr["ModuleWiseTime"]),
                                IsNegativeMarking = Convert.ToInt32(dr["IsNegativeMarking"]),
                                NegativeMarkingPercentage = Convert.ToInt32(dr["NegativeMarkingPercentage"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ModuleTypeName = Convert.ToString(dr["ModuleTypeName"]),
                                ModuleType = Convert.ToInt32(dr["ModuleType"])
                            });
                        }

                // Module list with code and message.
                BO.ResponseModule response = new BO.ResponseModule()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objModuleList
                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseModule() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion Exam Module ForAttempting
        #region GetExamListDateAndClassWise
        /// <summary>
        /// Get GetExamListDateAndClassWise
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetExamClassSubjectDateWise(BO.Exam objExam)
        {
            // Lists exams for one class-subject on an optional start date through
            // SP_GetExamClassSubjectDateWise, returning only id, name and description.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // The class-subject id is sent as it is; 0 is not treated specially here.
                sp.Add("@ClassSubjectId", DbType.Int32, objExam.ClassSubjectId, ParameterDirection.Input);
                // A start date is optional: when present it narrows the search, and when empty the
                // procedure receives NULL.
                if (!string.IsNullOrEmpty(objExam.StartDate))
                {
                    // Requires dd-MM-yyyy; any other layout throws FormatException, and the reply
                    // becomes code "0".
                    DateTime dt = System.DateTime.ParseExact(objExam.StartDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@StartDate", DbType.String, dt.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@StartDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                // Fills Ds with the matching exams.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetExamClassSubjectDateWise", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Only three fields are mapped, so the other BO.Exam properties keep
                            // their defaults.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                Description = Convert.ToString(dr["Description"])

                            });

                        }

                // Exam list with code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion
        #region GetAttemptedMOduleListStudentwise
        /// <summary>
        /// Get Attemped Module List Student wise
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetAttempedModuleListStudentwise(BO.Exam objExam)
        {
            // Lists the modules a student has attempted, with their exam's dates and times,
            // through SP_AttempedModuleListStudentwise.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Student id is the only input.
                sp.Add("@StudentID", System.Data.DbType.Int32, objExam.StudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with one row per attempted module.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_AttempedModuleListStudentwise", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();


                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Each entry pairs exam fields with the attempted module's id and
                            // title; ModuleID must be non-NULL.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                StartTime = Convert.ToString(dr["ExamStartTime"]),
                                EndDate = Convert.ToString(dr["ExamEndDate"]),
                                EndTime = Convert.ToString(dr["ExamEndTime"]),
                                ModuleID = Convert.ToInt32(dr["ModuleID"]),
                                ModuleTitle = Convert.ToString(dr["ModuleTitle"])

                            });

                        }

                // Attempted-module list with code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion GetAttempedModuleListStudentwise
        #region create log
        /// <summary>
        /// Writes one log row for a question request/response pair through sp_CreateLogForQuestion.
        /// Nothing is returned, and any failure is swallowed, so logging never interrupts the
        /// caller.
        /// </summary>
        public void CreateLog(BO.exam1 Request, BO.ModuleWiseQuestionare Response, string RequestTimeStemp, string ResponseTimeStemp,
            int RequestModuleId,
            int RequestStudent,
            int RequestQuestionNo,
            int ResponseQuestionId,
            int ResponseModuleId,
            int ResponseQuestionNo)
        {
            List<BO.SelectedAnswer> objResponse = new List<BO.SelectedAnswer>();
            try
            {


                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // The whole request object is stored as JSON text produced by Json.NET.
                sp.Add("@APIRequest", System.Data.DbType.String, JsonConvert.SerializeObject(Request), ParameterDirection.Input);
                // Only the CurrentQuestion part of the response is serialized; if Response is
                // null, reading CurrentQuestion throws and the catch drops the log entry.
                sp.Add("@APIResponse", System.Data.DbType.String, JsonConvert.SerializeObject(Response.CurrentQuestion), ParameterDirection.Input);
                // Both timestamps are stored exactly as the caller formatted them.
                sp.Add("@RequestTimeStemp", System.Data.DbType.String, RequestTimeStemp, ParameterDirection.Input);
                sp.Add("@ResponseTimeStemp", System.Data.DbType.String, ResponseTimeStemp, ParameterDirection.Input);
                // The request and response ids and question numbers are also stored as separate
                // integer columns, so they can be compared without parsing the JSON.
                sp.Add("@RequestModuleId", System.Data.DbType.Int32, RequestModuleId, ParameterDirection.Input);
                sp.Add("@RequestStudent", System.Data.DbType.Int32, RequestStudent, ParameterDirection.Input);
                sp.Add("@RequestQuestionNo", System.Data.DbType.Int32, RequestQuestionNo, ParameterDirection.Input);
                sp.Add("@ResponseModuleId", System.Data.DbType.Int32, ResponseModuleId, ParameterDirection.Input);
                sp.Add("@ResponseQuestionId", System.Data.DbType.Int32, ResponseQuestionId, ParameterDirection.Input);
                sp.Add("@ResponseQuestionNo", System.Data.DbType.Int32, ResponseQuestionNo, ParameterDirection.Input);


                // Non-query; no output parameters are read, so a failed insert inside the
                // procedure is not reported back.
                ce.ExecuteDBQuery(System.Data.CommandType.StoredProcedure, "sp_CreateLogForQuestion", sp);


            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

            }

        }


        #endregion


        #region Quiz API
        #region GettStudentWiseExamListForAttemption Quize
        /// <summary>
        /// Get Student Wise Exam List For Attemption Quiz
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetStudentWiseExamListForAttemptionQuiz(BO.Exam objExam)
        {
            // Lists quiz exams a student may attempt through SP_GetExamListForAttemptionQuiz; the
            // mapping matches the non-quiz attempt list.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Student id is the only input.
                sp.Add("@StudentID", System.Data.DbType.Int32, objExam.StudentId, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with the student's open quizzes.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetExamListForAttemptionQuiz", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();


                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Only id, name, description and the raw date/time strings are read.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                StartTime = Convert.ToString(dr["ExamStartTime"]),
                                EndDate = Convert.ToString(dr["ExamEndDate"]),
                                EndTime = Convert.ToString(dr["ExamEndTime"])

                            });

                        }

                // Quiz list with code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion GettStudentWiseExamListForAttemption Quiz
        #region Exam Module ForAttempting Quiz
        /// <summary>
        /// Lists quiz modules for a student through SP_GetModuleListExamWiseForAttemptionQuiz,
        /// together with qualification, attempt and timing status for each module.
        /// </summary>
        public BO.ResponseModule GetExamModuleForAttemptionQuiz(BO.Module objModule)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ModuleMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);


                // Only the student id is sent, so the procedure picks the quiz exams itself; the
                // exam id comes back in each row.
                sp.Add("@studentid", DbType.Int32, objModule.StudentID, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                // Fills Ds with the quiz modules for the student.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_GetModuleListExamWiseForAttemptionQuiz", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Module> objModuleList = new List<BO.Module>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Adds quiz fields on top of the attempt mapping: exam id and name,
                            // IsQualified and IsAttempted flags, start and end timings, the two
                            // status messages and TotalQuestion. ExamName uses DataRow ToString,
                            // so NULL becomes "".
                            objModuleList.Add(new BO.Module()
                            {


                                ModuleId = Convert.ToInt32(dr["ModuleID"]),
                                ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                IsQuestionWiseTime = Convert.ToBoolean(dr["IsQuestionWiseTime"]),
                                IsModuleWiseTime = Convert.ToBoolean(dr["IsModuleWiseTime"]),
                                QuestionWiseTime = Convert.ToInt32(dr["QuestionWiseTime"]),
                                ModuleWiseTime = Convert.ToInt32(dr["ModuleWiseTime"]),
                                IsNegativeMarking = Convert.ToInt32(dr["IsNegativeMarking"]),
                                NegativeMarkingPercentage = Convert.ToInt32(dr["NegativeMarkingPercentage"]),
                                ClassName = Convert.ToString(dr["ClassMasterName"]),
                                ModuleTypeName = Convert.ToString(dr["ModuleTypeName"]),
                                ModuleType = Convert.ToInt32(dr["ModuleType"]),
                                //Quiz API response
                                ExamID = Convert.ToInt32(dr["ExamId"]),
                                ExamName = dr["ExamName"].ToString(),
                                IsQualified = Convert.ToInt16(dr["IsQualified"]),
                                IsAttempted = Convert.ToInt16(dr["IsAttempted"]),
                                StartTiming = Convert.ToString(dr["StartTiming"]),
                                EndTiming = Convert.ToString(dr["EndTiming"]),
                                QualifyMessage = Convert.ToString(dr["QualifyMessage"]),
                                AttemptMessage = Convert.ToString(dr["AttemptMessage"]),
                                TotalQuestion = Convert.ToInt32(dr["TotalQuestion"])
                            });
                        }

                // Quiz module list with code and message.
                BO.ResponseModule response = new BO.ResponseModule()
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objModuleList
                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseModule() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        #endregion Exam Module ForAttempting Quize
        #region GetAttemptedMOduleListStudentwise Quiz
        /// <summary>
        /// Get Attemped Module List Student wise
        /// </summary>
        /// <returns></returns>
        public BO.ResponseExam GetAttempedModuleListStudentwiseQuiz(BO.Exam objExam)
        {
            // Lists a student's attempted quiz modules with qualification status through
            // SP_AttempedModuleListStudentwiseQuiz.
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@StudentID", System.Data.DbType.Int32, objExam.StudentId, ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with one row per attempted quiz module.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "SP_AttempedModuleListStudentwiseQuiz", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.Exam> objExamList = new List<BO.Exam>();


                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // QualifiedMessage comes out as "" for NULL: the null check does not
                            // catch DBNull, but Convert.ToString maps DBNull to an empty string
                            // anyway. IsQualified must be non-NULL.
                            objExamList.Add(new BO.Exam()
                            {

                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                ExamName = Convert.ToString(dr["ExamName"]),

                                Description = Convert.ToString(dr["Description"]),

                                StartDate = Convert.ToString(dr["ExamStartDate"]),
                                StartTime = Convert.ToString(dr["ExamStartTime"]),
                                EndDate = Convert.ToString(dr["ExamEndDate"]),
                                EndTime = Convert.ToString(dr["ExamEndTime"]),
                                ModuleID = Convert.ToInt32(dr["ModuleID"]),
                                ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                //Quiz API response
                                IsQualified = Convert.ToInt32(dr["IsQualified"]),
                                QualifiedMessage = dr["QualifiedMessage"] == null ? "" : Convert.ToString(dr["QualifiedMessage"])

                            });

                        }

                // Attempted quiz list with code and message.
                BO.ResponseExam response = new BO.ResponseExam()
                {

                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objExamList

                };
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion GetAttempedModuleListStudentwise Quiz
        #endregion

        #region Quiz Notification Feature

        private List<BO.Exam> objExamListNested { get; set; }

        /// <summary>
        /// Reads the qualified quiz students for a date through Bizz.GetQuizQualifiedStudentsByDate
        /// and groups the flat rows into one ExamList entry per exam, each holding its students in
        /// ExamListNested.
        /// </summary>
        public BO.ResponseExam GetQuizQualifiedStudentByDate(BO.Exam objExam)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Action is forwarded unchanged to select the procedure's behaviour.
                sp.Add("@Action", System.Data.DbType.String, objExam.Action, ParameterDirection.Input);
                // The date filter is optional; an empty ExamDate sends NULL, and a given one must
                // be dd-MM-yyyy.
                if (!string.IsNullOrEmpty(objExam.ExamDate))
                {
                    DateTime dtStartDate = System.DateTime.ParseExact(objExam.ExamDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    sp.Add("@Date", DbType.String, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@Date", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                sp.Add("@Rcode", System.Data.DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", System.Data.DbType.String, "", ParameterDirection.Output);

                // Fills Ds with flat rows, one per student per exam.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Bizz.GetQuizQualifiedStudentsByDate ", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.ExamList> objExamList = new List<BO.ExamList>();
                // Grouping happens only for a single result set; with none, the later Tables[0]
                // access throws and the reply is code "0".
                if (Ds != null && Ds.Tables.Count == 1)
                {
                    // Builds one composite key per row, joined with underscores, in the order
                    // ExamID, ExamName, QualifyingPercentage, ExamDate.
                    string[] strList = new string[Ds.Tables[0].Rows.Count];
                    for (int k = 0; k < Ds.Tables[0].Rows.Count; k++)
                    {
                        strList[k] = Ds.Tables[0].Rows[k]["ExamID"].ToString() + "_" + Ds.Tables[0].Rows[k]["ExamName"].ToString() + "_" + Ds.Tables[0].Rows[k]["QualifyingPercentage"].ToString() + "_" + Ds.Tables[0].Rows[k]["ExamDate"].ToString();

                    }
                    // Distinct collapses rows of the same exam into one key, so each exam, name,
                    // percentage and date combination produces one group.
                    strList = strList.Distinct().ToArray();


                    // For every distinct key the whole table is scanned again, so the work grows
                    // with keys times rows.
                    for (int k = 0; k < strList.Length; k++)
                    {
                        List<BO.ExamListNested> objExamList1 = new List<BO.ExamListNested>();
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Rows are matched on the ExamID part alone; two keys with the same
                            // ExamID but a different date or percentage would each collect every
                            // row of that exam.
                            if (Convert.ToString(dr["ExamID"]) == (strList[k].Split('_'))[0])
                            {
                                // Builds the student entry; Marks is read as a float, the Time
                                // column fills TimeConsumed, and PreviousWins is read as Int16.
                                // Any NULL in the integer columns throws and fails the whole call.
                                objExamList1.Add(new BO.ExamListNested()
                                {

                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    ModuleTitle = Convert.ToString(dr["ModuleTitle"]),
                                    ModuleID = Convert.ToInt32(dr["ModuleID"]),

                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    Marks = Convert.ToSingle(dr["Marks"]),
                                    AttemptedQuestion = Convert.ToInt32(dr["AttemptedQuestion"]),
                                    TotalQuestion = Convert.ToInt32(dr["TotalQuestion"]),
                                    StartTiming = Convert.ToString(dr["StartTiming"]),
                                    EndTiming = Convert.ToString(dr["EndTiming"]),
                                    ScorePercentage = Convert.ToString(dr["ScorePercentage"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),

                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MotherName = Convert.ToString(dr["MotherName"]),
                                    DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                    BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                    Position = Convert.ToString(dr["Position"]),
                                    TimeConsumed = Convert.ToString(dr["Time"]),
                                    PreviousWins = Convert.ToInt16(dr["PreviousWins"])

                                });
                            }


                        }

                        // Exam groups with no matching rows are not added.
                        if (objExamList1.Count > 0)
                        {
                            // The key is split back into parts so that an exam name containing
                            // underscores survives: the name is everything between the first part
                            // and the last two.
                            string[] parts = strList[k].Split('_');
                            // Worked example: key "7_Math_Quiz_40_d" splits into five parts;
                            // ExamId is 7, the name is Skip(1).Take(5-3), which joins to
                            // "Math_Quiz", QualifyingPercentage is parts[3] = 40 and ExamDate is
                            // the last part. The split assumes the percentage and date contain no
                            // underscores.
                            objExamList.Add(new BO.ExamList()
                            {
                                ExamListNested = objExamList1,
                                ExamId = Convert.ToInt32((strList[k].Split('_'))[0]),
                                ExamName = string.Join("_", parts.Skip(1).Take(parts.Length - 3)),
                                QualifyingPercentage = Convert.ToInt32(parts[parts.Length - 2]),
                                ExamDate = Convert.ToString(parts[parts.Length - 1])
                            });

                        }
                    }
                }
                // The grouped list is returned inside one BO.Exam wrapper in a one-item list.
                BO.ResponseExam response = new BO.ResponseExam();
                List<BO.Exam> objExamListFinal = new List<BO.Exam>();
                objExamListFinal.Add(new BO.Exam() { ExamList = objExamList });
                // RecordCount is the number of raw student rows, not the number of exam groups.
                response.RecordCount = Ds.Tables[0].Rows.Count;
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objExamListFinal;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: code "0" and the exception message.
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Reads quiz winner lists through Quiz.AddGetUpdateQuizWinnerList and groups the flat rows
        /// into one WinnerList per exam with its winners in WinnerListNested.
        /// </summary>
        public BO.ResponseExam AddGetUpdateQuizWinnerList(BO.Exam objExam)
        {
            try
            {
                // Builds the table-valued parameter rows from WinnerListSave; if that list is
                // null, the foreach throws and the reply is code "0".
                DataTable dt = new DataTable();
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Position");
                dt.Columns.Add("PassPercentage");
                foreach (BO.WinnerListSave item in objExam.WinnerListSave)
                {
                    dt.Rows.Add(new Object[] { item.StudentId, item.Position, item.PassPercentage });
                }
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);

                // Only when Action is "get" (in any letter case) are @ExamId, @TVP and @CreatedBy
                // bound, with the exam and creator sent as NULL; for any other action only @Action
                // and the outputs go to the procedure. A null Action throws here and the reply is
                // code "0".
                if (objExam.Action.ToLower() == "get")
                {
                    sp.Add("@ExamId", DbType.Int16, DBNull.Value, ParameterDirection.Input);
                    // AddSQL binds the DataTable as a structured SQL Server table parameter, so
                    // the column order built above has to match the table type the procedure
                    // expects.
                    sp.AddSQL("@TVP", SqlDbType.Structured, dt, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Same procedure that SaveQuizWinnerList calls for writes; here it is run as a
                // dataset read.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.AddGetUpdateQuizWinnerList ", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.WinnerList> objExamList = new List<BO.WinnerList>();
                if (Ds != null && Ds.Tables.Count == 1)
                {
                    // Builds one composite key per row in the order ExamID, QualifyingPercentage,
                    // ExamName, ResultDate, which differs from the qualified-students grouping.
                    string[] strList = new string[Ds.Tables[0].Rows.Count];
                    for (int k = 0; k < Ds.Tables[0].Rows.Count; k++)
                    {
                        strList[k] = Ds.Tables[0].Rows[k]["ExamID"].ToString() + "_" + Ds.Tables[0].Rows[k]["QualifyingPercentage"].ToString() +
                            "_" + Ds.Tables[0].Rows[k]["ExamName"].ToString() + "_" + Ds.Tables[0].Rows[k]["ResultDate"].ToString();

                    }
                    // Distinct keeps one key per exam, percentage, name and date combination.
                    strList = strList.Distinct().ToArray();


                    for (int k = 0; k < strList.Length; k++)
                    {
                        List<BO.WinnerListNested> objExamList1 = new List<BO.WinnerListNested>();
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Rows are collected by ExamId alone for each key; the entry maps the
                            // branch, student, class, section, parents, position and the two photo
                            // paths.
                            if (Convert.ToString(dr["ExamId"]) == (strList[k].Split('_'))[0])
                                objExamList1.Add(new BO.WinnerListNested()
                                {
                                    ExamId = Convert.ToInt32(dr["ExamId"]),
                                    ExamName = Convert.ToString(dr["ExamName"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchLogo = Convert.ToString(dr["BranchLogo"]),
                                    ScorePercentage = Convert.ToInt16(dr["ScorePercentage"]),
                                    StudentId = Convert.ToInt32(dr["StudentId"]),
                                    StudentName = Convert.ToString(dr["StudentName"]),
                                    StudentImage = Convert.ToString(dr["imagepath"]),
                                    ClassId = Convert.ToInt32(dr["ClassId"]),
                                    ClassName = Convert.ToString(dr["ClassName"]),
                                    SectionId = Convert.ToInt32(dr["SectionId"]),
                                    SectionName = Convert.ToString(dr["SectionName"]),
                                    FatherName = Convert.ToString(dr["FatherName"]),
                                    MotherName = Convert.ToString(dr["MotherName"]),
                                    Position = Convert.ToString(dr["Position"]),
                                    PrizeTakenPhoto = Convert.ToString(dr["prizeTakenPhoto"])
                                });
                        }
                        // Keys whose exam has no rows add no group.
                        if (objExamList1.Count > 0)
                        {
                            // The key is split again; here the name starts at index 2 because the
                            // percentage comes second.
                            string[] parts = strList[k].Split('_');
                            // Worked example: key "7_40_Math_Quiz_d" has five parts; ExamId is 7,
                            // QualifyingPercentage is parts[1] = 40, the name is
                            // Skip(2).Take(5-3), giving "Math_Quiz", and ResultDate is the last
                            // part.
                            objExamList.Add(new BO.WinnerList()
                            {
                                WinnerListNested = objExamList1,
                                ExamId = Convert.ToInt32((strList[k].Split('_'))[0]),
                                ExamName = string.Join("_", parts.Skip(2).Take(parts.Length - 3)),
                                QualifyingPercentage = Convert.ToInt32((strList[k].Split('_'))[1]),
                                ResultDate = Convert.ToString(parts[parts.Length - 1])
                            });
                        }
                    }
                }
                // The winner groups are returned in a single BO.Exam wrapper.
                BO.ResponseExam response = new BO.ResponseExam();
                List<BO.Exam> objExamListFinal = new List<BO.Exam>();
                objExamListFinal.Add(new BO.Exam() { WinnerList = objExamList });
                // RecordCount counts the flat winner rows; with no result set this access throws
                // and the reply is code "0".
                response.RecordCount = Ds.Tables[0].Rows.Count;
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.responseObject = objExamListFinal;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }

        /// <summary>
        /// Saves or deletes quiz winners through Quiz.AddGetUpdateQuizWinnerList, passing the
        /// winners as a table-valued parameter.
        /// </summary>
        public BO.ResponseExam SaveQuizWinnerList(BO.Exam objExam)
        {
            BO.ResponseExam objResponse = null;

            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ExamMaster" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);


                // The StudentId, Position and PassPercentage columns are filled in the order the
                // procedure's table type expects; a null WinnerListSave throws and the reply is
                // code "0".
                DataTable dt = new DataTable();
                dt.Columns.Add("StudentId");
                dt.Columns.Add("Position");
                dt.Columns.Add("PassPercentage");
                foreach (BO.WinnerListSave item in objExam.WinnerListSave)
                {
                    dt.Rows.Add(new Object[] { item.StudentId, item.Position, item.PassPercentage });
                }

                // Action is compared case-sensitively: only "Save" and "Delete" add the table,
                // exam and creator parameters, and any other value sends only @Action and the
                // outputs.
                if (objExam.Action == "Save")
                {
                    // Save passes the winner table, the exam id and the creating user.
                    sp.AddSQL("@TVP", SqlDbType.Structured, dt, ParameterDirection.Input);
                    sp.Add("@ExamId", DbType.Int16, objExam.ExamId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objExam.CreatedBy, ParameterDirection.Input);
                }
                else if (objExam.Action == "Delete")
                {
                    // Delete also passes the winner table and exam id but sends the creator as
                    // NULL.
                    sp.AddSQL("@TVP", SqlDbType.Structured, dt, ParameterDirection.Input);
                    sp.Add("@ExamId", DbType.Int16, objExam.ExamId, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Non-query; only the output code and message report the result.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "Quiz.AddGetUpdateQuizWinnerList ", sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Success reply carries just the code and message, with no data list.
                objResponse = new BO.ResponseExam();
                objResponse.responseMessage = responseMessage;
                objResponse.responseCode = responseCode;
                return objResponse;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure the reply holds code "0" and the exception text; it is returned after
                // the catch.
                objResponse = new BO.ResponseExam();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }

            return objResponse;

        }

        #region Quiz IsAboutTerms Accepted
        private List<BO.IsAboutTerms> objIsAboutTerms { get; set; }
        /// <summary>
        /// Reads or records a student's acceptance of the quiz terms through
        /// [Quiz].[IsAboutTermsAccepted] and returns the terms rows wrapped in one BO.Exam.
        /// </summary>
        public BO.ResponseExam Quiz_IsAboutTermsAccepted(BO.Exam objExam)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "IsTermsAccepted" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);

                // For a "get" action (in any letter case) the acceptance flag, creator, branch and
                // referral code go as NULL; any other action sends the values from objExam. A null
                // Action throws and the reply is code "0".
                if (objExam.Action.ToLower() == "get")
                {
                    sp.Add("@IsAccepted", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", System.Data.DbType.Int64, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", System.Data.DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ReferalCode", System.Data.DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else
                {
                    // The write path sends IsAccepted, CreatedBy, BranchId and ReferCode from the
                    // request, so these must be filled for a save.
                    sp.Add("@IsAccepted", System.Data.DbType.Int32, objExam.IsAccepted, ParameterDirection.Input);
                    sp.Add("@CreatedBy", System.Data.DbType.Int64, objExam.CreatedBy, ParameterDirection.Input);
                    sp.Add("@BranchId", System.Data.DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                    sp.Add("@ReferalCode", System.Data.DbType.String, objExam.ReferCode, ParameterDirection.Input);

                }
                // Student id and client IP are sent for both read and write.
                sp.Add("@StudentId", System.Data.DbType.Int32, objExam.StudentId, ParameterDirection.Input);
                sp.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);







                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                // Fills Ds with the terms rows for the student.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[IsAboutTermsAccepted]", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<BO.IsAboutTerms> objIsAboutTerms = new List<BO.IsAboutTerms>();
                if (Ds != null)
                    if (Ds.Tables.Count == 1)
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Each row gives the terms description, an image path and the
                            // acceptance flag as Int16.
                            objIsAboutTerms.Add(new BO.IsAboutTerms()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                Description = Convert.ToString(dr["Description"]),
                                Image = Convert.ToString(dr["Image"]),
                                IsAccepted = Convert.ToInt16(dr["IsAccepted"])
                            });
                        }
                BO.ResponseExam response = new BO.ResponseExam();
                List<BO.Exam> objExamListFinal = new List<BO.Exam>();
                // The terms list is placed in a single BO.Exam wrapper.
                objExamListFinal.Add(new BO.Exam() { IsAboutTerms = objIsAboutTerms });

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // RecordCount reads Tables[0] without the single-table guard, so a reply with no
                // result set throws here and comes back as code "0".
                response.RecordCount = Ds.Tables[0].Rows.Count;
                response.responseObject = objExamListFinal;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                return new BO.ResponseExam() { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
        #endregion
        #region Quiz Notification
        /// <summary>
        /// Sends quiz result notifications for the given students through CommonSMSFunction, then
        /// records the outcome with [Quiz].[SaveNotificationsForQuiz]. Sending comes first, so a
        /// failure while saving can follow notifications that were already sent.
        /// </summary>
        public BO.ResponseExam SendQuizWinnerListNotification(BO.Exam objExam)
        {
            // The reply object is created before the try so both paths fill and return the same
            // instance.
            BO.ResponseExam response = new BO.ResponseExam();
            try
            {
                DataSet ds = new DataSet();
                // Holds the notification rows: student, sent flag, response, message and title, in
                // the column order the save procedure's table type uses.
                DataTable dtResponse = new DataTable();
                dtResponse.Columns.Add("StudentId");
                dtResponse.Columns.Add("SentNotification");
                dtResponse.Columns.Add("NotificationResponse");
                dtResponse.Columns.Add("Message");
                dtResponse.Columns.Add("Title");
                foreach (BO.QuizNotification item in objExam.QuizNotification)
                {
                    dtResponse.Rows.Add(new Object[] { item.StudentId, item.SentNotification, item.NotificationResponse, item.Message, item.Title });
                }
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                DataTable table = new DataTable();
                // Notifications go out only when at least one row exists; with an empty
                // QuizNotification list ds stays an empty DataSet.
                if (dtResponse.Rows.Count > 0)
                {
                    CommonSMSFunction sms = new CommonSMSFunction();
                    // The channel label "Parents App" and the page URL are handed to the sender,
                    // and its returned DataSet gives the count reported back.
                    ds = sms.SendQuizNotification(dtResponse, "Parents App", objExam.PageUrl);
                }
                // The count comes from the sender's first table; with an empty input list ds has
                // no tables, this line throws, the save is not run, and the reply is code "0".
                response.RecordCount = ds.Tables[0].Rows.Count;
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The save procedure receives the creator, page URL and exam id; ExamId is bound
                // as a string.
                sp.Add("@CreatedBy", System.Data.DbType.Int32, objExam.CreatedBy, ParameterDirection.Input);
                sp.Add("@PageUrl", System.Data.DbType.String, objExam.PageUrl, ParameterDirection.Input);
                sp.Add("@ExamId", System.Data.DbType.String, objExam.ExamId, ParameterDirection.Input);
                // The save sends the original input rows in dtResponse, not the DataSet the sender
                // returned.
                sp.AddSQL("@ResponseList", SqlDbType.Structured, dtResponse, ParameterDirection.Input);
                sp.Add("@ipAddress", System.Data.DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Non-query; the code and message decide the reply text below.
                ce.ExecuteDBQuery(CommandType.StoredProcedure, "[Quiz].[SaveNotificationsForQuiz]", sp);
                string RCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // On code "1" the message is prefixed with the count of sent rows, for example 25
                // rows and "notifications sent" become "25 notifications sent"; any other code
                // passes the message as is.
                if (RCode == "1")
                {
                    response.responseMessage = response.RecordCount.ToString() + " " + RMessage;
                }
                else
                {
                    response.responseMessage = RMessage;
                }
                response.responseCode = RCode;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: code "0" and the exception message on the same response object.
                response.responseCode = "0";
                response.responseMessage = ex.Message;
            }
            return response;
        }
        #endregion
        #region Quiz Report
        private List<BO.QuizReportDashboard> ObjQuizReportDashboard { get; set; }
        private List<BO.QuizReportDateWise> ObjQuizReportDateWise { get; set; }
        private List<BO.QuizReportList> ObjQuizReportList { get; set; }
        private List<BO.QuizReportBranchWise> ObjQuizReportBranchWise { get; set; }

        /// <summary>
        /// Builds the quiz report dashboard for a date range and student type through
        /// [Quiz].[sp_QuizReportDashboard]: overall totals from the first result set and
        /// per-student rows from the second.
        /// </summary>
        public BO.ResponseExam Quiz_ReportDashboard(BO.Exam objExam)
        {
            BO.ResponseExam response = new BO.ResponseExam();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                // Three table names are supplied; the code below reads only the first two result
                // sets.
                string[] table = { "QuizReportDashboard", "QuizReportDateWise", "QuizReportList" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // This report expects dates as dd/MM/yyyy with slashes; dashed input that the
                // other methods accept fails ParseExact here and the reply is code "0".
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                // The parsed dates are bound as Date values given in yyyy-MM-dd text.
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                // StudentType is passed through unchanged for the procedure to filter on.
                sp.Add("@StudentType", DbType.String, objExam.StudentType, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with the dashboard and list result sets.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[sp_QuizReportDashboard]", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizReportDashboard> ObjQuizReportDashboard = new List<BO.QuizReportDashboard>();
                List<BO.QuizReportDateWise> ObjQuizReportDateWise = new List<BO.QuizReportDateWise>();
                List<BO.QuizReportList> ObjQuizReportList = new List<BO.QuizReportList>();
                if (Ds != null)
                {
                    // The first result set is read without checking how many tables exist; fewer
                    // than two result sets throws and comes back as code "0".
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            // Each total treats NULL as 0 before converting, so a row with
                            // TotalQualified NULL and TotalParticipants 120 gives 0 and 120.
                            // TotalBranch and TotalSchool are narrowed to Int16.
                            ObjQuizReportDashboard.Add(new BO.QuizReportDashboard()
                            {
                                TotalQualified = Convert.ToInt32(dr["TotalQualified"] == DBNull.Value ? 0 : dr["TotalQualified"]),
                                NotQualified = Convert.ToInt32(dr["NotQualified"] == DBNull.Value ? 0 : dr["NotQualified"]),
                                TotalParticipants = Convert.ToInt32(dr["TotalParticipants"] == DBNull.Value ? 0 : dr["TotalParticipants"]),
                                TotalBranch = Convert.ToInt16(dr["TotalBranch"] == DBNull.Value ? 0 : dr["TotalBranch"]),
                                TotalSchool = Convert.ToInt16(dr["TotalSchool"] == DBNull.Value ? 0 : dr["TotalSchool"])

                            });
                        }
                    }
                    // The second result set holds the per-student quiz rows.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {

                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            // AutoId falls back to 0 for NULL, and a NULL ResultDate becomes the
                            // text "Not Declared". The other integer columns have no guard and
                            // throw on NULL.
                            ObjQuizReportList.Add(new BO.QuizReportList()
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                Session = Convert.ToString(dr["Session"]),
                                ModuleId = Convert.ToInt16(dr["ModuleId"]),
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                ExamId = Convert.ToInt32(dr["ExamId"]),
                                IsQualified = Convert.ToInt32(dr["IsQualified"]),
                                ExamName = Convert.ToString(dr["ExamName"]),
                                ExamStartDate = Convert.ToString(dr["ExamStartDate"]),
                                ExamEndDate = Convert.ToString(dr["ExamEndDate"]),
                                Position = Convert.ToString(dr["Position"]),
                                AutoId = Convert.ToInt32(dr["AutoId"] == DBNull.Value ? 0 : dr["AutoId"]),
                                ResultDate = dr["ResultDate"] == DBNull.Value ? "Not Declared" : Convert.ToString(dr["ResultDate"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                MotherName = Convert.ToString(dr["MotherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                StudentName = Convert.ToString(dr["StudentName"])
                            });
                        }
                    }
                }
                List<BO.Exam> objExamListFinal = new List<BO.Exam>();
                // Dashboard totals and the student list are returned together in one BO.Exam.
                objExamListFinal.Add(new BO.Exam() { QuizReportDashboard = ObjQuizReportDashboard, QuizReportList = ObjQuizReportList });

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // RecordCount is the sum of rows in both result sets, for example 1 totals row
                // plus 40 student rows gives 41.
                response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count;
                response.responseObject = objExamListFinal;
                return response;
            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // On failure a new reply replaces the prepared one and carries code "0" with the
                // exception text.
                response = new BO.ResponseExam();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Builds the quiz report over a date range through [Quiz].[sp_QuizReportDateWise], grouped
        /// either by date or by branch depending on Type.
        /// </summary>
        public BO.ResponseExam Quiz_ReportDateWise(BO.Exam objExam)
        {
            BO.ResponseExam response = new BO.ResponseExam();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "QuizReportDashboard", "QuizReportDateWise", "QuizReportList" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // Dates again use dd/MM/yyyy with slashes, as in Quiz_ReportDashboard.
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                // Type is sent to the procedure and also decides below how the second result set
                // is read, so both sides must agree on its value.
                sp.Add("@Type", DbType.String, objExam.Type, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[sp_QuizReportDateWise]", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizReportDashboard> ObjQuizReportDashboard = new List<BO.QuizReportDashboard>();
                List<BO.QuizReportDateWise> ObjQuizReportDateWise = new List<BO.QuizReportDateWise>();
                List<BO.QuizReportBranchWise> ObjQuizReportBranchWise = new List<BO.QuizReportBranchWise>();
                if (Ds != null)
                {
                    // The first result set gives overall totals, with NULL counts turned into 0.
                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {
                            ObjQuizReportDashboard.Add(new BO.QuizReportDashboard()
                            {
                                TotalQualified = Convert.ToInt32(dr["TotalQualified"] == DBNull.Value ? 0 : dr["TotalQualified"]),
                                NotQualified = Convert.ToInt32(dr["NotQualified"] == DBNull.Value ? 0 : dr["NotQualified"]),
                                TotalParticipants = Convert.ToInt32(dr["TotalParticipants"] == DBNull.Value ? 0 : dr["TotalParticipants"]),
                                TotalBranch = Convert.ToInt16(dr["TotalBranch"] == DBNull.Value ? 0 : dr["TotalBranch"]),
                                TotalSchool = Convert.ToInt16(dr["TotalSchool"] == DBNull.Value ? 0 : dr["TotalSchool"])
                            });
                        }
                    }
                    // "datewise" in any letter case reads the second set as per-date totals; any
                    // other Type reads it as per-branch rows. A null Type throws here and the
                    // reply is code "0".
                    if (objExam.Type.ToLower() == "datewise")
                    {
                        if (Ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in Ds.Tables[1].Rows)
                            {
                                ObjQuizReportDateWise.Add(new BO.QuizReportDateWise()
                                {
                                    Date = Convert.ToString(dr["Date"]),
                                    TotalQualified = Convert.ToInt32(dr["TotalQualified"] == DBNull.Value ? 0 : dr["TotalQualified"]),
                                    NotQualified = Convert.ToInt32(dr["NotQualified"] == DBNull.Value ? 0 : dr["NotQualified"]),
                                    TotalParticipants = Convert.ToInt32(dr["TotalParticipants"] == DBNull.Value ? 0 : dr["TotalParticipants"]),
                                    TotalBranch = Convert.ToInt16(dr["TotalBranch"] == DBNull.Value ? 0 : dr["TotalBranch"]),
                                    TotalSchool = Convert.ToInt16(dr["TotalSchool"] == DBNull.Value ? 0 : dr["TotalSchool"])
                                });
                            }
                        }
                    }
                    else
                    {
                        // Branch-wise rows carry the branch identity, session, the qualified and
                        // participant counts, ParticipantsPercentage as text and TotalStudents,
                        // with NULL counts turned into 0.
                        if (Ds.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dr in Ds.Tables[1].Rows)
                            {
                                ObjQuizReportBranchWise.Add(new BO.QuizReportBranchWise()
                                {
                                    Date = Convert.ToString(dr["Date"]),
                                    BranchId = Convert.ToInt32(dr["BranchMasterId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    DisplayBranchName = Convert.ToString(dr["DisplayBranchName"]),
                                    Session = Convert.ToString(dr["Session"]),
                                    TotalQualified = Convert.ToInt32(dr["TotalQualified"] == DBNull.Value ? 0 : dr["TotalQualified"]),
                                    NotQualified = Convert.ToInt32(dr["NotQualified"] == DBNull.Value ? 0 : dr["NotQualified"]),
                                    TotalParticipants = Convert.ToInt32(dr["TotalParticipants"] == DBNull.Value ? 0 : dr["TotalParticipants"]),
                                    ParticipantsPercentage = Convert.ToString(dr["ParticipantsPercentage"]),
                                    TotalStudents = Convert.ToInt32(dr["TotalStudents"] == DBNull.Value ? 0 : dr["TotalStudents"])
                                });
                            }
                        }
                    }

                }
                List<BO.Exam> objExamListFinal = new List<BO.Exam>();
                // Only the list that matches Type is put into the reply, next to the dashboard
                // totals.
                if (objExam.Type.ToLower() == "datewise")
                {
                    objExamListFinal.Add(new BO.Exam() { QuizReportDashboard = ObjQuizReportDashboard, QuizReportDateWise = ObjQuizReportDateWise });
                }
                else
                {
                    objExamListFinal.Add(new BO.Exam() { QuizReportDashboard = ObjQuizReportDashboard, QuizReportBranchWise = ObjQuizReportBranchWise });
                }

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // RecordCount adds the rows of both result sets.
                response.RecordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count;
                response.responseObject = objExamListFinal;
                return response;
            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: code "0" and the exception text.
                response = new BO.ResponseExam();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion
        #endregion
        #region Refer

        #region Refer Winner Dashboard 
        private BO.QuizWinnerDashboard _quizWinnerDashboard { get; set; }
        private List<BO.QuizWinnerSchoolWise> _quizWinnerSchoolWises { get; set; }
        /// <summary>
        /// Builds the referral winners dashboard for a date range through
        /// [Refer].[ReferWinnersDashboard]: winner counts per period from the first result set and
        /// per-school winners from the second.
        /// </summary>
        public ResponseClass<BO.QuizWinners> Refer_WinnersDashboard(BO.Exam objExam)
        {
            ResponseClass<BO.QuizWinners> response = new ResponseClass<BO.QuizWinners>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "ReferWinnerDashboard", "ReferWinnersSchoolWise", "ReferReportList" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // From and to dates must be dd-MM-yyyy with dashes; they are bound as Date in
                // yyyy-MM-dd text.
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with the period counts and the school-wise rows.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[ReferWinnersDashboard]", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizWinnerSchoolWise> _quizWinnerSchoolWises = new List<BO.QuizWinnerSchoolWise>();
                // The dashboard stays null only if Ds were null; otherwise a fresh object is
                // created below before any row is read.
                BO.QuizWinnerDashboard _quizWinnerDashboard = null;

                if (Ds != null)
                {
                    _quizWinnerDashboard = null;
                    _quizWinnerDashboard = new BO.QuizWinnerDashboard();

                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        // Every row writes into the same dashboard object, so with several rows
                        // the last row's values are the ones returned; with no rows the object is
                        // returned unfilled.
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {

                            _quizWinnerDashboard.Weekly = Convert.ToInt32(dr["Weekly"] == DBNull.Value ? 0 : dr["Weekly"]);
                            _quizWinnerDashboard.Monthly = Convert.ToInt32(dr["Monthly"] == DBNull.Value ? 0 : dr["Monthly"]);
                            // The Quarterly column fills Quaterly, Half-yearly fills HalfYearly
                            // and Annual fills Yearly, each with NULL turned into 0.
                            _quizWinnerDashboard.Quaterly = Convert.ToInt32(dr["Quarterly"] == DBNull.Value ? 0 : dr["Quarterly"]);
                            _quizWinnerDashboard.HalfYearly = Convert.ToInt32(dr["Half-yearly"] == DBNull.Value ? 0 : dr["Half-yearly"]);
                            _quizWinnerDashboard.Yearly = Convert.ToInt32(dr["Annual"] == DBNull.Value ? 0 : dr["Annual"]);
                        }
                    }

                    // The second result set gives one entry per branch with total winners and
                    // prizes distributed; NULLs there throw.
                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            _quizWinnerSchoolWises.Add(new BO.QuizWinnerSchoolWise()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                TotalWinner = Convert.ToInt32(dr["Total Winner"]),
                                PrizeDistributed = Convert.ToInt32(dr["PrizeDistributed"])
                            });
                        }
                    }
                }
                List<BO.QuizWinners> objL = new List<BO.QuizWinners>();
                // Dashboard and school list are returned together in one QuizWinners item.
                objL.Add(new BO.QuizWinners() { QuizWinnerDashboard = _quizWinnerDashboard, QuizWinnerSchoolWise = _quizWinnerSchoolWises });

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // recordCount adds both result sets; fewer than two result sets throws and the
                // reply is code "0".
                response.recordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count;
                response.responseObject = objL;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.QuizWinners>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion
        private List<BO.QuizWinnerStudents> _quizWinnerStudents { get; set; }

        #region Refer Winner School Wise
        /// <summary>
        /// Lists the referral winners of one branch over a date range through
        /// [Refer].[GetWinnerBySchoolBetweenDate].
        /// </summary>
        public ResponseClass<BO.QuizWinners> Refer_WinnerSchoolWise(BO.Exam objExam)
        {
            ResponseClass<BO.QuizWinners> response = new ResponseClass<BO.QuizWinners>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "Refer Winners List Branchwise" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // The branch id and the dd-MM-yyyy date range are the filters.
                sp.Add("@BranchId", DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with one row per winner.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetWinnerBySchoolBetweenDate]", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizWinnerStudents> _quizWinnerStudents = new List<BO.QuizWinnerStudents>();

                // Tables[0] is read without checking the table count; no result set throws and the
                // reply is code "0".
                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        // All winner fields are read as strings, so NULL columns become "".
                        _quizWinnerStudents.Add(new BO.QuizWinnerStudents()
                        {
                            StudentName = Convert.ToString(dr["StudentName"]),
                            Class = Convert.ToString(dr["Class"]),
                            Section = Convert.ToString(dr["Section"]),
                            StdImage = Convert.ToString(dr["StdImage"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamDate = Convert.ToString(dr["ExamDate"]),
                            ExamType = Convert.ToString(dr["ExamType"]),
                            Position = Convert.ToString(dr["Position"]),
                            PrizeName = Convert.ToString(dr["PrizeName"]),
                            PrizePhoto = Convert.ToString(dr["PrizePhoto"])

                        });

                    }
                }
                List<BO.QuizWinners> objL = new List<BO.QuizWinners>();
                // Winners are returned inside one QuizWinners item.
                objL.Add(new BO.QuizWinners() { QuizWinnerStudents = _quizWinnerStudents });

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = Ds.Tables[0].Rows.Count;
                response.responseObject = objL;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.QuizWinners>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion

        #region Refer Winner Branch Wise
        /// <summary>
        /// Lists referral winners across branches for one exam type and date range through
        /// [Refer].[GetReferWinnersBetweenDateByExamType]; the winners are returned as a flat list.
        /// </summary>
        public ResponseClass<BO.QuizWinnerStudents> Refer_WinnersBetweenDateByExamType(BO.Exam objExam)
        {
            ResponseClass<BO.QuizWinnerStudents> response = new ResponseClass<BO.QuizWinnerStudents>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "Refer Winners List Branchwise" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // The exam type comes from objExam.Type and is forwarded unchanged.
                sp.Add("@ExamType", DbType.String, objExam.Type, ParameterDirection.Input);
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with one row per winner, including the branch name.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetReferWinnersBetweenDateByExamType]", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizWinnerStudents> _quizWinnerStudents = new List<BO.QuizWinnerStudents>();

                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        // String-only mapping; NULL values turn into "".
                        _quizWinnerStudents.Add(new BO.QuizWinnerStudents()
                        {
                            StudentName = Convert.ToString(dr["StudentName"]),
                            Class = Convert.ToString(dr["Class"]),
                            Section = Convert.ToString(dr["Section"]),
                            StdImage = Convert.ToString(dr["StdImage"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamDate = Convert.ToString(dr["ExamDate"]),
                            ExamType = Convert.ToString(dr["ExamType"]),
                            Position = Convert.ToString(dr["Position"]),
                            PrizeName = Convert.ToString(dr["PrizeName"]),
                            PrizePhoto = Convert.ToString(dr["PrizePhoto"]),
                            BranchName = Convert.ToString(dr["BranchName"])

                        });

                    }
                }
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = Ds.Tables[0].Rows.Count;
                // The winner list itself is the response object, with no QuizWinners wrapper.
                response.responseObject = _quizWinnerStudents;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.QuizWinnerStudents>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion

        #endregion
        #region Quiz Winners

        #region Quiz Winner Dashboard 

        /// <summary>
        /// Builds the quiz winners dashboard through [Quiz].[QuizWinnersDashboard]; it follows the
        /// same shape as Refer_WinnersDashboard but adds a daily count and uses quiz column names.
        /// </summary>
        public ResponseClass<BO.QuizWinners> Quiz_WinnersDashboard(BO.Exam objExam)
        {
            ResponseClass<BO.QuizWinners> response = new ResponseClass<BO.QuizWinners>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "QuizWinnerDashboard", "QuizWinnersSchoolWise", "QuizReportList" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // From and to dates must be dd-MM-yyyy.
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with the period counts and the school-wise winners.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[QuizWinnersDashboard]", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizWinnerSchoolWise> _quizWinnerSchoolWises = new List<BO.QuizWinnerSchoolWise>();
                BO.QuizWinnerDashboard _quizWinnerDashboard = null;

                if (Ds != null)
                {
                    _quizWinnerDashboard = null;
                    _quizWinnerDashboard = new BO.QuizWinnerDashboard();

                    if (Ds.Tables[0].Rows.Count > 0)
                    {
                        // As in the referral dashboard, each row overwrites the same object, so
                        // the last row's counts are returned.
                        foreach (DataRow dr in Ds.Tables[0].Rows)
                        {

                            // Columns carry a " Quiz" suffix, for example "Daily Quiz" and "Annual
                            // Quiz"; NULL counts become 0, and Annual fills Yearly.
                            _quizWinnerDashboard.Daily = Convert.ToInt32(dr["Daily Quiz"] == DBNull.Value ? 0 : dr["Daily Quiz"]);
                            _quizWinnerDashboard.Weekly = Convert.ToInt32(dr["Weekly Quiz"] == DBNull.Value ? 0 : dr["Weekly Quiz"]);
                            _quizWinnerDashboard.Monthly = Convert.ToInt32(dr["Monthly Quiz"] == DBNull.Value ? 0 : dr["Monthly Quiz"]);
                            _quizWinnerDashboard.Quaterly = Convert.ToInt32(dr["Quarterly Quiz"] == DBNull.Value ? 0 : dr["Quarterly Quiz"]);
                            _quizWinnerDashboard.HalfYearly = Convert.ToInt32(dr["Half-yearly Quiz"] == DBNull.Value ? 0 : dr["Half-yearly Quiz"]);
                            _quizWinnerDashboard.Yearly = Convert.ToInt32(dr["Annual Quiz"] == DBNull.Value ? 0 : dr["Annual Quiz"]);
                        }
                    }

                    if (Ds.Tables[1].Rows.Count > 0)
                    {
                        foreach (DataRow dr in Ds.Tables[1].Rows)
                        {
                            // Per-branch totals; a NULL total winner or prize count throws and
                            // fails the call.
                            _quizWinnerSchoolWises.Add(new BO.QuizWinnerSchoolWise()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                TotalWinner = Convert.ToInt32(dr["Total Winner"]),
                                PrizeDistributed = Convert.ToInt32(dr["PrizeDistributed"])
                            });
                        }
                    }
                }
                List<BO.QuizWinners> objL = new List<BO.QuizWinners>();
                // Dashboard and school list returned in one QuizWinners item.
                objL.Add(new BO.QuizWinners() { QuizWinnerDashboard = _quizWinnerDashboard, QuizWinnerSchoolWise = _quizWinnerSchoolWises });

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // recordCount adds both result sets.
                response.recordCount = Ds.Tables[0].Rows.Count + Ds.Tables[1].Rows.Count;
                response.responseObject = objL;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.QuizWinners>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion

        #region Quiz Winner School Wise
        /// <summary>
        /// Lists quiz winners of one branch over a date range through
        /// Quiz.GetWinnerBySchoolBetwwenDate; the quiz counterpart of Refer_WinnerSchoolWise
        /// without the ExamType column.
        /// </summary>
        public ResponseClass<BO.QuizWinners> Quiz_WinnerSchoolWise(BO.Exam objExam)
        {
            ResponseClass<BO.QuizWinners> response = new ResponseClass<BO.QuizWinners>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "Quiz Winners List Branchwise" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // The branch id and the dd-MM-yyyy range are the filters.
                sp.Add("@BranchId", DbType.Int32, objExam.BranchId, ParameterDirection.Input);
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with one row per winner of the branch.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetWinnerBySchoolBetwwenDate", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizWinnerStudents> _quizWinnerStudents = new List<BO.QuizWinnerStudents>();

                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        // String fields only; NULLs become "".
                        _quizWinnerStudents.Add(new BO.QuizWinnerStudents()
                        {
                            StudentName = Convert.ToString(dr["StudentName"]),
                            Class = Convert.ToString(dr["Class"]),
                            Section = Convert.ToString(dr["Section"]),
                            StdImage = Convert.ToString(dr["StdImage"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamDate = Convert.ToString(dr["ExamDate"]),
                            Position = Convert.ToString(dr["Position"]),
                            PrizeName = Convert.ToString(dr["PrizeName"]),
                            PrizePhoto = Convert.ToString(dr["PrizePhoto"])

                        });

                    }
                }
                List<BO.QuizWinners> objL = new List<BO.QuizWinners>();
                // Winners returned inside one QuizWinners item.
                objL.Add(new BO.QuizWinners() { QuizWinnerStudents = _quizWinnerStudents });

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = Ds.Tables[0].Rows.Count;
                response.responseObject = objL;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.QuizWinners>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion
        #region Quiz Winner View Students

        private List<BO.ExamListForResult> _examList { get; set; }

        /// <summary>
        /// Lists the quiz exams selected by Action through Quiz.GetAllQuizExceptDaily, returning
        /// each exam's id, name and start/end dates as strings.
        /// </summary>
        public ResponseClass<BO.ExamListForResult> Quiz_GetAllQuizExceptDaily(BO.Exam objExam)
        {
            ResponseClass<BO.ExamListForResult> response = new ResponseClass<BO.ExamListForResult>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "Quiz Winners List Branchwise" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // Action is the only input.
                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetAllQuizExceptDaily", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.ExamListForResult> _examList = new List<BO.ExamListForResult>();

                // Tables[0] is read without a count check; no result set throws and the reply is
                // code "0".
                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        // ExamStartDate and ExamEndDate fill FromDate and ToDate as raw strings;
                        // ExamId must be non-NULL.
                        _examList.Add(new BO.ExamListForResult()
                        {
                            ExamName = Convert.ToString(dr["ExamName"]),
                            FromDate = Convert.ToString(dr["ExamStartDate"]),
                            ToDate = Convert.ToString(dr["ExamEndDate"]),
                            ExamId = Convert.ToInt32(dr["ExamId"])
                        });

                    }
                }

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = Ds.Tables[0].Rows.Count;
                response.responseObject = _examList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.ExamListForResult>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        private List<BO.QuizStudentsList> _quizStudentsLists { get; set; }

        /// <summary>
        /// Lists the participants of one quiz over a date range through
        /// Quiz.GetTotalParticipantsOfQuiz_v2 and reports whether its result has been declared.
        /// </summary>
        public ResponseClass<BO.QuizStudents> Quiz_GetTotalParticipantsOfQuiz(BO.Exam objExam)
        {
            ResponseClass<BO.QuizStudents> response = new ResponseClass<BO.QuizStudents>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "Quiz Winners List Branchwise" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // The exam id and the dd-MM-yyyy date range select the participants.
                sp.Add("@ExamId", DbType.Int32, objExam.ExamId, ParameterDirection.Input);
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Extra Int16 output that the procedure sets to say whether the result is
                // declared.
                sp.Add("@IsResultDeclared", System.Data.DbType.Int16, 0, ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetTotalParticipantsOfQuiz_v2", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // A NULL output converts to 0, so "not set" reads the same as "not declared".
                int isResultDeclared = Convert.ToInt16(sp.GetOutputParamValue("@IsResultDeclared"));

                List<BO.QuizStudentsList> _quizStudentsLists = new List<BO.QuizStudentsList>();

                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        // Each participant carries school, class, section, participation count,
                        // siblings, parents' names and jobs, and the today, yesterday and winner
                        // flags; NULL in any integer column throws.
                        _quizStudentsLists.Add(new BO.QuizStudentsList()
                        {
                            School = Convert.ToString(dr["School"]),
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            Class = Convert.ToString(dr["Class"]),
                            Section = Convert.ToString(dr["Section"]),
                            TotalParticipation = Convert.ToInt32(dr["TotalParticipation"]),
                            Siblings = Convert.ToInt32(dr["Siblings"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            FatherJob = Convert.ToString(dr["FatherJob"]),
                            MotherName = Convert.ToString(dr["MotherName"]),
                            MotherJob = Convert.ToString(dr["MotherJob"]),
                            IsTodayAttempted = Convert.ToInt32(dr["IsTodayAttempted"]),
                            IsYesterdayAttempted = Convert.ToInt32(dr["IsYesterdayAttempted"]),
                            IsWinner = Convert.ToInt32(dr["IsWinner"])
                        });

                    }
                }
                List<BO.QuizStudents> objStudent = new List<BO.QuizStudents>();
                // The participant list and the declared flag are returned together in one
                // QuizStudents item.
                objStudent.Add(new BO.QuizStudents() { QuizStudentsList = _quizStudentsLists, IsResultDeclare = isResultDeclared });

                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                response.recordCount = Ds.Tables[0].Rows.Count;
                response.responseObject = objStudent;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.QuizStudents>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }
        #endregion
        #region Quiz Winner Branch Wise

        /// <summary>
        /// Lists quiz winners across branches for an exam type and date range through
        /// Quiz.GetQuizWinnersBetweenDateByExamType.
        /// </summary>
        public ResponseClass<BO.QuizWinnerStudents> Quiz_WinnersBetweenDateByExamType(BO.Exam objExam)
        {
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] table = { "Quiz Winners List Branchwise" };

                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // Exam type from objExam.Type is forwarded unchanged.
                sp.Add("@ExamType", DbType.String, objExam.Type, ParameterDirection.Input);
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills Ds with one row per winner, including branch name.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.GetQuizWinnersBetweenDateByExamType", Ds, table, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                List<BO.QuizWinnerStudents> _quizWinnerStudents = new List<BO.QuizWinnerStudents>();

                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in Ds.Tables[0].Rows)
                    {
                        _quizWinnerStudents.Add(new BO.QuizWinnerStudents()
                        {
                            StudentName = Convert.ToString(dr["StudentName"]),
                            Class = Convert.ToString(dr["Class"]),
                            Section = Convert.ToString(dr["Section"]),
                            StdImage = Convert.ToString(dr["StdImage"]),
                            ExamName = Convert.ToString(dr["ExamName"]),
                            ExamDate = Convert.ToString(dr["ExamDate"]),
                            Position = Convert.ToString(dr["Position"]),
                            PrizeName = Convert.ToString(dr["PrizeName"]),
                            PrizePhoto = Convert.ToString(dr["PrizePhoto"]),
                            BranchName = Convert.ToString(dr["BranchName"])

                        });

                    }
                }
                // The ResponseClass constructor takes the message first, then the code, the row
                // count and the list.
                return new ResponseClass<BO.QuizWinnerStudents>(responseMessage, responseCode, Ds.Tables[0].Rows.Count, _quizWinnerStudents);
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: the exception message, code "0", count 0 and no list.
                return new ResponseClass<BO.QuizWinnerStudents>(ex.Message, "0", 0, null);
            }
        }
        #endregion
        #endregion
        /// <summary>
        /// Exports the quiz winner list for a date range from Quiz.forexcel_getquizWinnerList as a
        /// JSON string, so the caller gets whatever columns the procedure returns without a fixed
        /// row type.
        /// </summary>
        public ResponseClass<BO.Exam> Quiz_forexcel_getquizWinnerList(BO.Exam objExam)
        {
            // Stays an empty string when there are no rows, so an empty export gives DynamicTable
            // "" rather than "[]".
            string table = "";
            ResponseClass<BO.Exam> response = new ResponseClass<BO.Exam>();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] dtname = { "Quiz Winners List Branchwise" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objExam.Action, ParameterDirection.Input);
                // Dates must be dd-MM-yyyy and are bound as Date in yyyy-MM-dd text.
                DateTime dtStartDate = System.DateTime.ParseExact(objExam.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                DateTime toDate = System.DateTime.ParseExact(objExam.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                sp.Add("@FromDate", System.Data.DbType.Date, dtStartDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@ToDate", System.Data.DbType.Date, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "Quiz.forexcel_getquizWinnerList", Ds, dtname, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    // Json.NET serializes the whole DataTable as an array of row objects keyed by
                    // column name.
                    table = JsonConvert.SerializeObject(Ds.Tables[0]);
                }

                List<BO.Exam> objExamList = new List<BO.Exam>();
                // The JSON text is carried in the DynamicTable field of one BO.Exam.
                objExamList.Add(new BO.Exam() { DynamicTable = table });
                response.responseCode = responseCode;
                response.responseMessage = responseMessage;
                // recordCount is the number of exported rows; no result set throws and the reply
                // is code "0".
                response.recordCount = Ds.Tables[0].Rows.Count;
                response.responseObject = objExamList;
                return response;
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                response = new ResponseClass<BO.Exam>();
                response.responseCode = "0";
                response.responseMessage = ex.Message;
                response.responseObject = null;
                return response;
            }
        }

        /// <summary>
        /// Exports all-time quiz participation through
        /// [Quiz].[GetTotalParticipantsOfQuizAllTimeForSuperadmin] as a JSON string in
        /// DynamicTable.
        /// </summary>
        public ResponseClass<BO.Exam> Quiz_getTotalParticationListofAlltime(BO.Exam objExam)
        {
            string table = "";
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet Ds = new DataSet();
                string[] dtname = { "Quiz Winners List Branchwise" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                // The search text for the procedure is taken from objExam.Action.
                sp.Add("@searchvalue", DbType.String, objExam.Action, ParameterDirection.Input);

                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[Quiz].[GetTotalParticipantsOfQuizAllTimeForSuperadmin]", Ds, dtname, sp);
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // Rows are serialized only when present; otherwise DynamicTable stays "".
                if (Ds != null && Ds.Tables[0].Rows.Count > 0)
                {
                    table = JsonConvert.SerializeObject(Ds.Tables[0]);
                }

                List<BO.Exam> objExamList = new List<BO.Exam>();
                objExamList.Add(new BO.Exam() { DynamicTable = table });
                // Message, code, row count and the one-item list are passed to the ResponseClass
                // constructor in that order.
                return new ResponseClass<BO.Exam>(responseMessage, responseCode, Ds.Tables[0].Rows.Count, objExamList);

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Failure reply: the exception message, code "0", count 0 and no list.
                return new ResponseClass<BO.Exam>(ex.Message, "0", 0, null);
            }
        }
    }
}
