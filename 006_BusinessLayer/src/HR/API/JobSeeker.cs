/*
 * Saves a job seeker's profile and their applications to a set of jobs in one stored-procedure
 * call. It returns the procedure's result code and message in a response object. The connection
 * string is read from the "Setting" hashtable in the current HTTP application state, so the call
 * needs a live request with that setting loaded. Job and branch pairs are packed into a two-column
 * table and sent as a table-valued parameter. Any exception becomes a response with code "0" and
 * the exception message.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.HR.BO;
using dal;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Configuration;
using System.Data;
using System.Web;

namespace BusinessLayer.HR.API
{
    public class JobSeeker
    {
        private static JobSeeker objectJobSeeker;
        /// <summary>
        /// Creates one shared instance on first access and returns that same instance on every
        /// later access.
        /// </summary>
        public static JobSeeker _getInstance
        {
            get
            {
                if (objectJobSeeker == null)
                {
                    objectJobSeeker = new JobSeeker();
                }
                return objectJobSeeker;
            }
        }
        public ResponseJobSeekerBO SaveJobSeekerProfileandApplyForJob(JobSeekerBO objJobSeekerBO)
        {
            ResponseJobSeekerBO responseObject = null;
            try
            {
                Hashtable htResult = new Hashtable();
                // Outside an HTTP request HttpContext.Current is null, so this line throws and the
                // catch block returns code "0".
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                // Rows are added by position, so the column order (JobId, then BranchId) must
                // match the order of the values passed to Rows.Add below.
                DataTable dtJobList = new DataTable();
                dtJobList.Columns.Add("JobId");
                dtJobList.Columns.Add("BranchId");
                // Each entry becomes one row; for example, {JobId 5, BranchId 1} and {JobId 7,
                // BranchId 2} give two rows. An empty list sends an empty table. A null list
                // throws and ends up in the catch block.
                foreach (JobListId ss in objJobSeekerBO.JobListId)
                {
                    dtJobList.Rows.Add(ss.JobId, ss.BranchId);
                }
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@JobSeekerId", DbType.Int32, objJobSeekerBO.JobSeekerId, ParameterDirection.Input);
                objSpParameters.AddSQL("@JobIdList", SqlDbType.Structured, dtJobList, ParameterDirection.Input);
                objSpParameters.Add("@Name", DbType.String, objJobSeekerBO.Name, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo", DbType.String, objJobSeekerBO.MobileNo, ParameterDirection.Input);
                objSpParameters.Add("@Email", DbType.String, objJobSeekerBO.Email, ParameterDirection.Input);
                objSpParameters.Add("@MobileNo2", DbType.String, objJobSeekerBO.MobileNo2, ParameterDirection.Input);
                objSpParameters.Add("@Gender", DbType.String, objJobSeekerBO.Gender, ParameterDirection.Input);
                objSpParameters.Add("@ExperienceInYear", DbType.Int32, objJobSeekerBO.ExperienceInYear, ParameterDirection.Input);
                objSpParameters.Add("@ExperienceInMonth", DbType.Int32, objJobSeekerBO.ExperienceInMonth, ParameterDirection.Input);
                objSpParameters.Add("@CurrentCity", DbType.String, objJobSeekerBO.CurrentCity, ParameterDirection.Input);
                objSpParameters.Add("@Password", DbType.String, objJobSeekerBO.Password, ParameterDirection.Input);
                objSpParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Output parameters start at placeholder values and are read back only after the
                // procedure has run.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveJobSeekerProfileandApplyForJob", objSpParameters);
                // Convert.ToString turns a null output into an empty string, so the response code
                // and message are never null on this path.
                string responseCode = System.Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = System.Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));

                responseObject = new ResponseJobSeekerBO();
                responseObject.responseCode = responseCode;
                responseObject.responseMessage = responseMessage;
                // Saving returns no records, only the status code and message.
                responseObject.responseObject = null;

            }
            catch (Exception ex)
            {
                responseObject = new ResponseJobSeekerBO();
                // "0" marks a failure raised in this method; the message carries the exception
                // text.
                responseObject.responseCode = "0";
                responseObject.responseMessage = ex.Message;
                responseObject.responseObject = null;
                return responseObject;
            }
            return responseObject;
        }
    }
}
