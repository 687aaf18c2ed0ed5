/*
 * Runs the AddUpdateGetTaskProjectMaster stored procedure and maps its first result table into a
 * ResponseTaskProjectBO. The Action string decides which parameters carry values: save sends a
 * null ProjectId with CreatedBy, update sends ProjectId with UpdatedBy, and any other action sends
 * nulls for the project fields. The connection string comes from the Setting hashtable in
 * HttpContext.Current.Application, so a call needs a current HTTP context. One shared instance is
 * handed out through _getInstance, and each call replaces its objTaskProjectBOList.
 */
using BusinessLayer.ProjectTaskManagement.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Threading.Tasks;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.ProjectTaskManagement.API
{
    public class TaskProject
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused for every later read.
        /// </summary>
        private static TaskProject taskProject;
        public static TaskProject _getInstance
        {
            get
            {
                if (taskProject == null)
                {
                    taskProject = new TaskProject();
                }

                return taskProject;
            }
        }

        /// <summary>
        /// Holds the list from the most recent call that got past the procedure run; it is empty,
        /// not null, when that call returned no rows.
        /// </summary>
        public List<TaskProjectBO> objTaskProjectBOList { get; set; }
        public ResponseTaskProjectBO AddUpdateGetTaskProjectMaster(TaskProjectBO objTaskProjectBO)
        {
            // Created up front so the normal path and the catch fill and return the same object;
            // when the result table is empty, responseCode and responseObject stay null.
            ResponseTaskProjectBO responseTaskProjectBO = new ResponseTaskProjectBO();
            try
            {
                Hashtable hash = new Hashtable();
                // With no current HTTP context or no Setting entry this throws, and the catch
                // turns that into code "0" with the exception message.
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();

                string[] tablesName = { "Task Project Master" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objTaskProjectBO.Action, ParameterDirection.Input);
                spParameters.Add("@SchoolId", DbType.Int32, objTaskProjectBO.SchoolId, ParameterDirection.Input);
                spParameters.Add("@BranchId", DbType.Int32, objTaskProjectBO.BranchId, ParameterDirection.Input);
                // ToLower lets "Save", "SAVE" and "save" all match; a null Action throws here and
                // is reported through the catch.
                if (objTaskProjectBO.Action.ToLower() == "save" || objTaskProjectBO.Action.ToLower() == "update")
                {
                    if (objTaskProjectBO.Action.ToLower() == "save")
                    {
                       spParameters.Add("@ProjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                       spParameters.Add("@CreatedBy", DbType.Int32, objTaskProjectBO.CreatedBy, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@ProjectId", DbType.Int32, objTaskProjectBO.ProjectId, ParameterDirection.Input);
                        // Update passes UpdatedBy through the @CreatedBy parameter; the parameter
                        // list has no separate @UpdatedBy.
                        spParameters.Add("@CreatedBy", DbType.Int32, objTaskProjectBO.UpdatedBy, ParameterDirection.Input);
                    }
                   
                    spParameters.Add("@ProjectName", DbType.String, objTaskProjectBO.ProjectName, ParameterDirection.Input);
                    // @IsActive is sent as null on both branches, so the IsActive value on the
                    // request object is not passed.
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // For any Action other than save or update, the project fields go as null, so
                    // the procedure gets only Action, SchoolId, BranchId and the IP address.
                    spParameters.Add("@ProjectId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ProjectName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                
                spParameters.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output slots read back after the call; the seed values
                // 0 and "" only fill them.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdateGetTaskProjectMaster]", ds, tablesName, spParameters);

                // Convert.ToString turns a null or DBNull output into an empty string.
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<TaskProjectBO> projectList = new List<TaskProjectBO>();
                objTaskProjectBOList = projectList;
                if (ds != null)
                {
                    // If the procedure returned no table at all, Tables[0] throws and the catch
                    // reports the exception message.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // SchoolId, BranchId and ProjectId go through Convert.ToInt32, which
                            // throws on DBNull and fails the whole call, while DBNull in the
                            // string columns becomes "".
                            projectList.Add(new TaskProjectBO()
                            {
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                ProjectId = Convert.ToInt32(dr["ProjectId"]),
                                ProjectName = Convert.ToString(dr["ProjectName"]),
                                Description = Convert.ToString(dr["Description"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"])
                            });
                           
                        }
                        responseTaskProjectBO.responseObject = projectList;
                        responseTaskProjectBO.responseCode = Rcode;
                        // RecordCount equals the first table's row count, which matches
                        // projectList.Count; for example, 3 rows give 3.
                        responseTaskProjectBO.RecordCount = ds.Tables[0].Rows.Count;
                        responseTaskProjectBO.responseMessage = Rmessage;
                    }
                    
                    else
                    {
                        responseTaskProjectBO.responseMessage = Rmessage;
                        responseTaskProjectBO.RecordCount = 0;
                    }
                    
                }
            }
            catch (Exception ex)
            {
                // Any failure, such as a missing column or a bad conversion, gives code "0" and
                // the exception text, with responseObject left null.
                responseTaskProjectBO.responseCode = "0";
                responseTaskProjectBO.RecordCount = 0;
                responseTaskProjectBO.responseMessage = ex.Message;
            }
            return responseTaskProjectBO;
        }
    }
}
