/*
 * Reads and saves class-incharge assignments through two stored procedures, exposed through one
 * lazily created shared instance. GetClassIncharge filters by branch, maps each row of the first
 * result table into a ClassInchargeBO, and also stores that list on the shared
 * objClassInchargeList property. SaveUpdateClassIncharge sends class, branch, section, staff,
 * creator and caller address to a procedure that returns no rows, and passes back only its output
 * code and message. Both methods follow the same shape: build a command from the application's
 * "Setting" connection string, add @Rmessage and @Rcode as outputs, execute, then copy the outputs
 * into the response. Any exception becomes code "0" with the exception message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;

namespace BusinessLayer.RALVINEX.API
{
    public class ClassIncharge
    {
        /// <summary>
        /// Stays null until _getInstance is first read, then holds the one instance all callers
        /// share.
        /// </summary>
        private static ClassIncharge objClassIncharge;
        public static ClassIncharge _getInstance
        {
            get
            {
                if (objClassIncharge == null)
                    objClassIncharge = new ClassIncharge();
                return objClassIncharge;
            }
        }

        /// <summary>
        /// Replaced on every GetClassIncharge call, so it reflects the latest call made on the
        /// shared instance.
        /// </summary>
        public List<ClassInchargeBO> objClassInchargeList { get; set; }

        public ResponseClassInchargeBO GetClassIncharge(ClassInchargeBO objClassInchargeBO)
        {
            ResponseClassInchargeBO objResponseClassIncharge = new ResponseClassInchargeBO();
            try
            {
                DataSet dsResult = new DataSet();
                CommandExecutor dataExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // The table name given to the filled DataSet; the mapping below reads Tables[0] by
                // position, not by this name.
                string[] DBTableName = new string[] { "StudentMaster" };
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                // Branch is the only filter; class and section values on the input object are
                // ignored here.
                parms.Add("@BranchId", DbType.Int32, objClassInchargeBO.BranchId, ParameterDirection.Input);
                parms.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                dataExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetClassIncharge", dsResult, DBTableName, parms);
                List<ClassInchargeBO> lstClassIncharge = new List<ClassInchargeBO>();
                // Assigned before rows are added, so the property shares the filled list.
                objClassInchargeList = lstClassIncharge;
                string responseCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));
                if (dsResult != null)
                {
                    if (dsResult.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsResult.Tables[0].Rows)
                        {

                            lstClassIncharge.Add(new ClassInchargeBO()
                            {
                                ClassInchargeId = Convert.ToInt16(dr["ClassInchargeId"]),
                                StaffId = Convert.ToInt16(dr["StaffId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                ImagePath=Convert.ToString(dr["ImagePath"]),
                                ClassName=Convert.ToString(dr["ClassName"]),
                                SectionName=Convert.ToString(dr["SectionName"])
                                
                            });
                        }
                        objResponseClassIncharge.responseCode = responseCode;
                        objResponseClassIncharge.RecordCount = dsResult.Tables[0].Rows.Count;
                        objResponseClassIncharge.responseObject = lstClassIncharge;
                        objResponseClassIncharge.responseMessage = responseMessage;
                    }
                    else
                    {
                        // Unlike the attendance query, an empty result overwrites the procedure's
                        // code and message with "0" and a fixed text.
                        objResponseClassIncharge.responseCode = "0";
                        objResponseClassIncharge.RecordCount = 0;
                        objResponseClassIncharge.responseMessage = "Record not exist in database";
                    }
                }


            }
            catch (Exception ex)
            {
                objResponseClassIncharge.responseCode = "0";
                objResponseClassIncharge.RecordCount = 0;
                objResponseClassIncharge.responseMessage = ex.Message;
            }
            return objResponseClassIncharge;
        }

        /// <summary>
        /// Whether the procedure inserts or updates is decided inside the procedure; this method
        /// only forwards the values and reports its outputs.
        /// </summary>
        public ResponseClassInchargeBO SaveUpdateClassIncharge(ClassInchargeBO objClassInchargeBO)
        {
            ResponseClassInchargeBO objResponseClassIncharge = new ResponseClassInchargeBO();
            try
            {
                CommandExecutor dataExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                SpParameters parms = new SpParameters(RdbmsType.SqlServer);
                parms.Add("@ClassId", DbType.Int32, objClassInchargeBO.ClassId, ParameterDirection.Input);
                parms.Add("@BranchId", DbType.Int32, objClassInchargeBO.BranchId, ParameterDirection.Input);
                parms.Add("@SectionId", DbType.Int32, objClassInchargeBO.SectionId, ParameterDirection.Input);
                parms.Add("@StaffId", DbType.Int32, objClassInchargeBO.StaffId, ParameterDirection.Input);
                parms.Add("@Createdby", DbType.Int32, objClassInchargeBO.CreatedBy, ParameterDirection.Input);
                // The caller's address comes from CommonMethods.GetIPAddress rather than from the
                // input object.
                parms.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                parms.Add("@Rmessage", DbType.String, string.Empty, ParameterDirection.Output);
                parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                // ExecuteDBQuery is used because no result set is expected; the outcome is read
                // only from the output parameters.
                dataExecutor.ExecuteDBQuery(CommandType.StoredProcedure, "SaveUpdateClassIncharge", parms);
                string responseCode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                // RecordCount is left at its default on success; only code and message describe
                // the outcome.
                objResponseClassIncharge.responseCode = responseCode;
                objResponseClassIncharge.responseMessage = responseMessage;

            }
            catch (Exception ex)
            {
                // Any exception, including one from reading the connection setting, yields code
                // "0" and the exception text.
                objResponseClassIncharge.responseCode = "0";
                objResponseClassIncharge.RecordCount = 0;
                objResponseClassIncharge.responseMessage = ex.Message;
            }
            return objResponseClassIncharge;
        }
    }
   }
