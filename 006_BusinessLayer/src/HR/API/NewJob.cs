/*
 * Runs the HR job stored procedures: saving or changing a job, listing jobs, listing jobs with
 * applicant and shortlist totals, listing a job's applicants, saving shortlisted seekers, and
 * storing mail history. Every method reads the connection string from the "Setting" hashtable in
 * application state, builds SpParameters ending with @Rcode and @Rmessage outputs, and runs one
 * procedure. It then returns a ResponseNewJobBO. Any exception is caught and turned into
 * responseCode "0" carrying the exception text, so callers must inspect the code instead of
 * catching. The read methods also assign their list to a property of the single shared instance,
 * so that property reflects the most recent call.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.HR.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using System.Web;

namespace BusinessLayer.HR.API
{
    public class NewJob
    {
        #region Getinstance
        /// <summary>
        /// Backing field for the one instance handed out by _getInstance; it stays null until the
        /// first read.
        /// </summary>
        private static NewJob objectNewJob;
        /// <summary>
        /// Creates the instance on first access and returns the same object on every later access.
        /// </summary>
        public static NewJob _getInstance
        {
            get
            {
                if (objectNewJob == null)
                {
                    objectNewJob = new NewJob();
                }
                return objectNewJob;
            }
        }
        #endregion
        #region SaveUpdateNewJob
        public ResponseNewJobBO SaveUpdateNewJob(NewJobBO objNewJobBO)
        {
            ResponseNewJobBO objresponsecls = null;
            try
            {
                Hashtable ht = new Hashtable();

                // The connection string comes from application state, so this needs a live
                // HttpContext; outside a request, HttpContext.Current is null and this line
                // throws.
                CommandExecutor j2 = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsfinals = new DataSet();

                SpParameters objsp2 = new SpParameters(RdbmsType.SqlServer);

                objsp2.Add("@BranchId", DbType.Int32, objNewJobBO.BranchId, ParameterDirection.Input);
                // The comparison is case-insensitive, so "Update" or "CHANGESTATUS" also send the
                // real Id. Every other Action sends a null @Id.
                if (objNewJobBO.Action.ToLower() == "update" || objNewJobBO.Action.ToLower() == "changestatus")
                {
                    objsp2.Add("@Id", DbType.Int32, objNewJobBO.Id, ParameterDirection.Input);
                }
                else
                {
                    objsp2.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                objsp2.Add("@NoOfvacancies", DbType.Int32, objNewJobBO.NoOfvacancies, ParameterDirection.Input);
                objsp2.Add("@CreatedBy", DbType.Int32, objNewJobBO.CreatedBy, ParameterDirection.Input);
                objsp2.Add("@JobTitle", DbType.String, objNewJobBO.JobTitle, ParameterDirection.Input);
                objsp2.Add("@Description", DbType.String, objNewJobBO.Description, ParameterDirection.Input);
                objsp2.Add("@Experience", DbType.String, objNewJobBO.Experience, ParameterDirection.Input);
                objsp2.Add("@Salary", DbType.Double, objNewJobBO.Salary, ParameterDirection.Input);
                objsp2.Add("@InterViewTiming", DbType.String, objNewJobBO.InterViewTiming, ParameterDirection.Input);
                objsp2.Add("@Qualification", DbType.String, objNewJobBO.Qualification, ParameterDirection.Input);
                objsp2.Add("@Location", DbType.String, objNewJobBO.Location, ParameterDirection.Input);
 
                // Null or empty dates become a database null. Otherwise the date must be exactly
                // two-digit day, two-digit month and four-digit year separated by hyphens, or
                // ParseExact throws FormatException.
                if (!string.IsNullOrEmpty(objNewJobBO.JobValidDate))
                {
                    DateTime jobValidDate = DateTime.ParseExact(objNewJobBO.JobValidDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    // The date is re-sent as a yyyy-MM-dd string, whose field order does not
                    // depend on the server's culture settings.
                    objsp2.Add("@JobValidDate", DbType.String, jobValidDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    objsp2.Add("@JobValidDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objsp2.Add("@Action", DbType.String, objNewJobBO.Action, ParameterDirection.Input);
                // Only the exact text "1" sets @IsActive to 1. Any other text, such as "true" or
                // "0", sends 0, so callers must send "1" to mark a job active.
                if (objNewJobBO.IsActive.ToLower() == "1")
                {
                    objsp2.Add("@IsActive", DbType.String, 1, ParameterDirection.Input);
                }
                else
                {
                    objsp2.Add("@IsActive", DbType.String, 0, ParameterDirection.Input);
                }
                // The client address is added to every save call, so the procedure receives it
                // without the caller supplying it.
                objsp2.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Both output parameters are registered before execution so GetOutputParamValue
                // can read them once the call returns.
                objsp2.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsp2.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                j2.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateNewJob", objsp2);
                // The result code is whatever the procedure assigned. Convert.ToString turns a
                // database null into an empty string rather than throwing.
                string resCode = Convert.ToString(objsp2.GetOutputParamValue("@Rcode"));
                string resMessg = Convert.ToString(objsp2.GetOutputParamValue("@Rmessage"));
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = resCode;
                objresponsecls.responseMessage = resMessg;
                objresponsecls.responseObject = null;
            }
            catch (Exception ex)
            {
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = "0";
                objresponsecls.responseMessage = ex.Message;
                objresponsecls.responseObject = null;
                return objresponsecls;
            }
            return objresponsecls;
        }
        #endregion
        /// <summary>
        /// Points at the list built by the most recent GetNewJob or
        /// GetJobListWithTotalJobSeekerandShortList call on this shared instance.
        /// </summary>
        public List<NewJobList> objNewJobList { get; set; }
        #region GetNewJob
        public ResponseNewJobBO GetNewJob(NewJobBO objNewJobBO)
        {
            ResponseNewJobBO objresponsecls = null;
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor j3 = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsfinals = new DataSet();
                // The name is only attached to the loaded table; rows are read below by index 0,
                // so the name does not affect the mapping.
                string[] tableNames1 = new string[] { "StockList" };

                SpParameters objsp3 = new SpParameters(RdbmsType.SqlServer);
                objsp3.Add("@BranchId", DbType.Int32, objNewJobBO.BranchId, ParameterDirection.Input);
                objsp3.Add("@Action", DbType.String, objNewJobBO.Action, ParameterDirection.Input);

                // A null Action throws here and ends in the catch. With "bybetweendate", FromDate
                // and Todate must both be in dd-MM-yyyy, and a null or malformed value throws.
                if (objNewJobBO.Action.ToLower() == "bybetweendate")
                {
                    DateTime RequestFromdate1 = DateTime.ParseExact(objNewJobBO.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objsp3.Add("@FromDate", DbType.String, RequestFromdate1.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    DateTime RequestFromdate2 = DateTime.ParseExact(objNewJobBO.Todate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    objsp3.Add("@Todate", DbType.String, RequestFromdate2.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }
                else
                {
                    // For every other Action, both date parameters are sent as null.
                    objsp3.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objsp3.Add("@Todate", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                objsp3.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsp3.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                j3.ExecuteDataSet(CommandType.StoredProcedure, "GetNewJob", dsfinals, tableNames1, objsp3);
                // These outputs are read but not placed in the response; the code and message
                // below come from the row count.
                string resCode = Convert.ToString(objsp3.GetOutputParamValue("@Rcode"));
                string resMessg = Convert.ToString(objsp3.GetOutputParamValue("@Rmessage"));

                // The property receives the same list reference before rows are added, so it ends
                // up holding all the mapped rows.
                List<NewJobList> objNewJobList = new List<NewJobList>();
                this.objNewJobList = objNewJobList;
                if (dsfinals != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the caller gets
                    // code "0" with that exception text.
                    if (dsfinals.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsfinals.Tables[0].Rows)
                        {
                            // A null in any int column makes Convert.ToInt32 throw, failing the
                            // whole call; string columns turn nulls into empty text. JobValidDate
                            // is kept raw and also reformatted as dd-MM-yyyy in
                            // JobValidDateForUpdate, the exact format SaveUpdateNewJob parses.
                            // That lets an edit form send it straight back. A null date gives a
                            // null JobValidDateForUpdate.
                            objNewJobList.Add(new NewJobList
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                Id = Convert.ToInt32(row["Id"]),
                                BranchJobId = Convert.ToInt32(row["BranchJobId"]),
                                NoOfvacancies = Convert.ToInt32(row["NoOfvacancies"]),


                                JobTitle = Convert.ToString(row["JobTitle"]),
                                Description = Convert.ToString(row["Description"]),
                                Experience = Convert.ToString(row["Experience"]),
                                Salary = Convert.ToString(row["Salary"]),
                                InterViewTiming = Convert.ToString(row["InterViewTiming"]),
                                Qualification = Convert.ToString(row["Qualification"]),
                                Location = Convert.ToString(row["Location"]),
                                JobValidDate = Convert.ToString(row["JobValidDate"]),
                                JobValidDateForUpdate = row["JobValidDate"] == DBNull.Value || row["JobValidDate"] == null ? null : Convert.ToDateTime(row["JobValidDate"]).ToString("dd-MM-yyyy"),
                                UploadDate = Convert.ToString(row["UploadDate"]),
                                IsActive = Convert.ToString(row["IsActive"]),
                            });
                        }
                    }
                }
                // The list is always wrapped in a one-element NewJobBO list, even when empty, so
                // responseObject is never null on this path.
                var _NewJob = new List<NewJobBO>();
                _NewJob.Add(new NewJobBO
                {
                    NewJobList = objNewJobList
                });

                
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseObject = _NewJob;
                // The branch runs on row count alone: for example, 3 rows give code "1", message
                // "Show Record" and RecordCount 3, while 0 rows give "0" and "Record not found".
                if (dsfinals.Tables[0].Rows.Count > 0)
                {
                    objresponsecls.responseCode = "1";
                    objresponsecls.responseMessage = "Show Record";
                    objresponsecls.RecordCount = dsfinals.Tables[0].Rows.Count;
                }
                else
                {
                    objresponsecls.responseCode = "0";
                    objresponsecls.responseMessage = "Record not found";
                    objresponsecls.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = "0";
                objresponsecls.responseMessage = ex.Message;
                objresponsecls.responseObject = null;
                return objresponsecls;
            }
            return objresponsecls;
        }
        #endregion
        #region GetJobListWithTotalJobSeekerandShortList
        public ResponseNewJobBO GetJobListWithTotalJobSeekerandShortList(NewJobBO objNewJobBO)
        {
            ResponseNewJobBO objresponsecls = null;
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor j3 = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsfinals = new DataSet();
                string[] tableNames1 = new string[] { "JobList" };

                SpParameters objsp3 = new SpParameters(RdbmsType.SqlServer);
                // This call adds no @Action and no date parameters.
                objsp3.Add("@BranchId", DbType.Int32, objNewJobBO.BranchId, ParameterDirection.Input);
                
                objsp3.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsp3.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                j3.ExecuteDataSet(CommandType.StoredProcedure, "GetJobListWithTotalJobSeekerandShortList", dsfinals, tableNames1, objsp3);
                string resCode = Convert.ToString(objsp3.GetOutputParamValue("@Rcode"));
                string resMessg = Convert.ToString(objsp3.GetOutputParamValue("@Rmessage"));

                List<NewJobList> objNewJobList = new List<NewJobList>();
                this.objNewJobList = objNewJobList;
                if (dsfinals != null)
                {
                    if (dsfinals.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsfinals.Tables[0].Rows)
                        {
                            // Mapping matches GetNewJob except that it skips BranchName and
                            // JobValidDateForUpdate. It adds TotalAppler and TotalShortList, which
                            // are read as strings, so a null count becomes empty text rather than
                            // zero.
                            objNewJobList.Add(new NewJobList
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                Id = Convert.ToInt32(row["Id"]),
                                BranchJobId = Convert.ToInt32(row["BranchJobId"]),
                                NoOfvacancies = Convert.ToInt32(row["NoOfvacancies"]),


                                JobTitle = Convert.ToString(row["JobTitle"]),
                                Description = Convert.ToString(row["Description"]),
                                Experience = Convert.ToString(row["Experience"]),
                                Salary = Convert.ToString(row["Salary"]),
                                InterViewTiming = Convert.ToString(row["InterViewTiming"]),
                                Qualification = Convert.ToString(row["Qualification"]),
                                Location = Convert.ToString(row["Location"]),
                                JobValidDate = Convert.ToString(row["JobValidDate"]),
                                UploadDate = Convert.ToString(row["UploadDate"]),

                                TotalAppler = Convert.ToString(row["TotalAppler"]),
                                TotalShortList = Convert.ToString(row["TotalShortList"])
                            });
                        }
                    }
                }
                var _NewJob = new List<NewJobBO>();
                _NewJob.Add(new NewJobBO
                {
                    NewJobList = objNewJobList
                });


                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseObject = _NewJob;
                // Same row-count rule as GetNewJob: any rows give "1" with their count, none give
                // "0".
                if (dsfinals.Tables[0].Rows.Count > 0)
                {
                    objresponsecls.responseCode = "1";
                    objresponsecls.responseMessage = "Show Record";
                    objresponsecls.RecordCount = dsfinals.Tables[0].Rows.Count;
                }
                else
                {
                    objresponsecls.responseCode = "0";
                    objresponsecls.responseMessage = "Record not found";
                    objresponsecls.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = "0";
                objresponsecls.responseMessage = ex.Message;
                objresponsecls.responseObject = null;
                return objresponsecls;
            }
            return objresponsecls;
        }
        #endregion

        /// <summary>
        /// Holds the applicant list from the most recent GetApplyForJobUserandShortListUserDetails
        /// call on this shared instance.
        /// </summary>
        public List<ShortedUnShortedJobSeekerList> objShortedUnShortedJobSeekerList { get; set; }
        #region GetApplyForJobUserandShortListUserDetails
        /// <summary>
        /// Sends JobId and Action to the procedure GetApplyForJobUserDetails, whose name differs
        /// from this method's. Each returned row becomes a ShortedUnShortedJobSeekerList item.
        /// Which applicants come back depends on how the procedure treats Action; here Action is
        /// only passed through, unlike GetNewJob, which checks it.
        /// </summary>
        public ResponseNewJobBO GetApplyForJobUserandShortListUserDetails(NewJobBO objNewJobBO)
        {
            ResponseNewJobBO objresponsecls = null;
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor j3 = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsfinals = new DataSet();
                string[] tableNames1 = new string[] { "JobList" };

                SpParameters objsp3 = new SpParameters(RdbmsType.SqlServer);
                objsp3.Add("@JobId", DbType.Int32, objNewJobBO.JobId, ParameterDirection.Input);
                objsp3.Add("@Action", DbType.String, objNewJobBO.Action, ParameterDirection.Input);
                objsp3.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsp3.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                j3.ExecuteDataSet(CommandType.StoredProcedure, "GetApplyForJobUserDetails", dsfinals, tableNames1, objsp3);
                string resCode = Convert.ToString(objsp3.GetOutputParamValue("@Rcode"));
                string resMessg = Convert.ToString(objsp3.GetOutputParamValue("@Rmessage"));

                List<ShortedUnShortedJobSeekerList> objShortedUnShortedJobSeekerList = new List<ShortedUnShortedJobSeekerList>();
                this.objShortedUnShortedJobSeekerList = objShortedUnShortedJobSeekerList;
                if (dsfinals != null)
                {
                    if (dsfinals.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dsfinals.Tables[0].Rows)
                        {
                            // JobId and JobSeekerId are ints and throw on null. Contact fields,
                            // ResumeFilePath and Experience are copied as strings, with nulls
                            // becoming empty text.
                            objShortedUnShortedJobSeekerList.Add(new ShortedUnShortedJobSeekerList
                            {
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                Id = Convert.ToInt32(row["Id"]),
                                JobId = Convert.ToInt32(row["JobId"]),
                                JobSeekerId = Convert.ToInt32(row["JobSeekerId"]),
                                JobTitle = Convert.ToString(row["JobTitle"]),
                                Name = Convert.ToString(row["Name"]),
                                CurrentCity = Convert.ToString(row["CurrentCity"]),
                                Email = Convert.ToString(row["Email"]),
                                Gender = Convert.ToString(row["Gender"]),
                                MobileNo = Convert.ToString(row["MobileNo"]),
                                MobileNo2 = Convert.ToString(row["MobileNo2"]),
                                ResumeFilePath = Convert.ToString(row["ResumeFilePath"]),
                                Experience = Convert.ToString(row["Experience"]),
                            });
                        }
                    }
                }
                // The applicant list goes into the ShortedUnShortedJobSeekerList slot of a single
                // NewJobBO, leaving its NewJobList unset.
                var _NewJob = new List<NewJobBO>();
                _NewJob.Add(new NewJobBO
                {
                    ShortedUnShortedJobSeekerList = objShortedUnShortedJobSeekerList
                });


                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseObject = _NewJob;
                // Code and message follow the row count, not the procedure's outputs.
                if (dsfinals.Tables[0].Rows.Count > 0)
                {
                    objresponsecls.responseCode = "1";
                    objresponsecls.responseMessage = "Show Record";
                    objresponsecls.RecordCount = dsfinals.Tables[0].Rows.Count;
                }
                else
                {
                    objresponsecls.responseCode = "0";
                    objresponsecls.responseMessage = "Record not found";
                    objresponsecls.RecordCount = 0;
                }
            }
            catch (Exception ex)
            {
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = "0";
                objresponsecls.responseMessage = ex.Message;
                objresponsecls.responseObject = null;
                return objresponsecls;
            }
            return objresponsecls;
        }
        #endregion

        #region SaveShortListJobSeekerForJob
        /// <summary>
        /// Sends every (JobId, JobSeekerId) pair in ShortListUser to SaveShortListJobSeekerForJob
        /// in one call as a table-valued parameter, then passes back the procedure's code and
        /// message. A null ShortListUser throws in the loop and returns code "0". An empty list
        /// sends an empty table.
        /// </summary>
        public ResponseNewJobBO SaveShortListJobSeekerForJob(NewJobBO objNewJobBO)
        {
            ResponseNewJobBO objresponsecls = null;
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor j2 = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsfinals = new DataSet();

                // Columns added by name alone default to string type. Their order has to match the
                // table type the procedure declares, because structured parameters filled from a
                // DataTable are matched by position.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("JobId");
                dt1.Columns.Add("JobSeekerId");

                foreach (ShortListUser objFeeList in objNewJobBO.ShortListUser)
                {
                    // One row per item, in list order. Duplicate pairs are passed through
                    // unchanged.
                    dt1.Rows.Add(new Object[] { objFeeList.JobId, objFeeList.JobSeekerId });
                }

                SpParameters objsp2 = new SpParameters(RdbmsType.SqlServer);
                // AddSQL is used here because SqlDbType.Structured is a SQL Server type with no
                // DbType equivalent.
                objsp2.AddSQL("@JobShortListUser", SqlDbType.Structured, dt1, ParameterDirection.Input);
                objsp2.Add("@CreatedBy", DbType.Int32, objNewJobBO.CreatedBy, ParameterDirection.Input);
                objsp2.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objsp2.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsp2.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                j2.ExecuteDBQuery(CommandType.StoredProcedure, "SaveShortListJobSeekerForJob", objsp2);
                string resCode = Convert.ToString(objsp2.GetOutputParamValue("@Rcode"));
                string resMessg = Convert.ToString(objsp2.GetOutputParamValue("@Rmessage"));
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = resCode;
                objresponsecls.responseMessage = resMessg;
                objresponsecls.responseObject = null;
            }
            catch (Exception ex)
            {
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = "0";
                objresponsecls.responseMessage = ex.Message;
                objresponsecls.responseObject = null;
                return objresponsecls;
            }
            return objresponsecls;
        }
        #endregion

        #region SaveMailHistoryOfJobSeeker
        /// <summary>
        /// Records one mail-history row per ShortListUser item through SaveMailHistoryOfJobSeeker.
        /// Nothing in this method sends mail; it only passes JobId, JobSeekerId, Title and
        /// MailMessage to the procedure, then returns its code and message.
        /// </summary>
        public ResponseNewJobBO SaveMailHistoryOfJobSeeker(NewJobBO objNewJobBO)
        {
            ResponseNewJobBO objresponsecls = null;
            try
            {
                Hashtable ht = new Hashtable();

                CommandExecutor j2 = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsfinals = new DataSet();

                // Column order JobId, JobSeekerId, Title, MailMessage must line up with the
                // procedure's table type, for the same positional reason as in
                // SaveShortListJobSeekerForJob.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("JobId");
                dt1.Columns.Add("JobSeekerId");
                dt1.Columns.Add("Title");
                dt1.Columns.Add("MailMessage");

                foreach (ShortListUser objFeeList in objNewJobBO.ShortListUser)
                {
                    // Null Title or MailMessage values are stored as database nulls in the row. A
                    // null ShortListUser list throws and is reported as code "0".
                    dt1.Rows.Add(new Object[] { objFeeList.JobId, objFeeList.JobSeekerId, objFeeList.Title, objFeeList.MailMessage });
                }

                SpParameters objsp2 = new SpParameters(RdbmsType.SqlServer);
                objsp2.AddSQL("@JobSeekerMailHistory", SqlDbType.Structured, dt1, ParameterDirection.Input);
                objsp2.Add("@CreatedBy", DbType.Int32, objNewJobBO.CreatedBy, ParameterDirection.Input);
                objsp2.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objsp2.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsp2.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                j2.ExecuteDBQuery(CommandType.StoredProcedure, "SaveMailHistoryOfJobSeeker", objsp2);
                string resCode = Convert.ToString(objsp2.GetOutputParamValue("@Rcode"));
                string resMessg = Convert.ToString(objsp2.GetOutputParamValue("@Rmessage"));
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = resCode;
                objresponsecls.responseMessage = resMessg;
                objresponsecls.responseObject = null;
            }
            catch (Exception ex)
            {
                objresponsecls = new ResponseNewJobBO();
                objresponsecls.responseCode = "0";
                objresponsecls.responseMessage = ex.Message;
                objresponsecls.responseObject = null;
                return objresponsecls;
            }
            return objresponsecls;
        }
        #endregion
    }
}
