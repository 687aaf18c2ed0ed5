/*
 * Looks up greeting-app users through the stored procedure [dbo].[SearchGreetingAppUsers] and
 * wraps the result in a ResponseGreetingAppUserBO. The caller's Action, plus MobileNo for a "get"
 * action, go in as parameters, and the procedure's @Rcode and @Rmessage outputs come back as the
 * response code and message. Returned rows become GreetingAppUserBO items, and any exception turns
 * into a code of "0" with the exception text.
 */
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Web;
using dal;

namespace BusinessLayer.SuperAdmin.API
{
    public class GreetingAppUser
    {
        /// <summary>
        /// Created on the first read of _getInstance and reused afterwards, so all callers share
        /// one instance and its objGreetingAppUserBOList.
        /// </summary>
        private static GreetingAppUser greetingAppUser;
        public static GreetingAppUser _getInstance
        {
            get
            {
                if (greetingAppUser == null)
                {
                    greetingAppUser = new GreetingAppUser();
                }
                return greetingAppUser;
            }
        }
        /// <summary>
        /// Replaced by a new list on each call that reaches the procedure, and holds the same list
        /// put in responseObject when rows are returned.
        /// </summary>
        public List<GreetingAppUserBO> objGreetingAppUserBOList { get; set; }

        public ResponseGreetingAppUserBO GetGreetingAppUserRecord(GreetingAppUserBO objGreetingAppUserBO)
        {
            ResponseGreetingAppUserBO responseBO = new ResponseGreetingAppUserBO();

            try
            {
                // The connection string comes from the Hashtable kept in application state under
                // "Setting", so this needs a current HTTP request.
                dal.CommandExecutor cmdExec = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);

                DataSet dataSet = new DataSet();

                // Names the first result table "Users"; the rows are still read by index 0.
                string[] lstTableNames = new string[] { "Users" };

                // binding in sp parameters
                dal.SpParameters parameter = new dal.SpParameters(RdbmsType.SqlServer);

                parameter.Add("@Action", DbType.String, objGreetingAppUserBO.Action, ParameterDirection.Input);

                // The comparison ignores case, so an Action of "GET" also sends MobileNo.
                if (objGreetingAppUserBO.Action.ToLower() == "get")
                {
                    parameter.Add("@MobileNo", DbType.String, objGreetingAppUserBO.MobileNo, ParameterDirection.Input);
                }
               
                // Both outputs are read back only after the procedure has run.
                parameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // executing sp that binding from sp parameters
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SearchGreetingAppUsers]", dataSet, lstTableNames, parameter);

                string responseCode = Convert.ToString(parameter.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(parameter.GetOutputParamValue("@Rmessage"));

                List<GreetingAppUserBO> userList = new List<GreetingAppUserBO>();
                objGreetingAppUserBOList = userList;

                if (dataSet != null)
                {
                    // With no rows, only the message and a zero count are set.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            userList.Add(new GreetingAppUserBO
                            {
                                StaffId = Convert.ToInt32(dr["StaffMasterId"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                CompanyCode = Convert.ToString(dr["CompanyCode"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"])
                            });
                        }
                        responseBO.responseObject = userList;
                        responseBO.responseCode = responseCode;
                        responseBO.RecordCount = dataSet.Tables[0].Rows.Count;
                        responseBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        responseBO.responseMessage = responseMessage;
                        responseBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from configuration lookup to column conversion, returns "0", a zero
                // count and the exception message.
                responseBO.responseCode = "0";
                responseBO.RecordCount = 0;
                responseBO.responseMessage = ex.Message;
            }

            return responseBO;
        }


    }
}
