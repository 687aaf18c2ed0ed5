/*
 * Loads per-slot attendance figures for one branch and mess from a stored procedure and maps each
 * returned row to a MessDashboardBO. Unlike the other calls, no Action parameter is sent: only the
 * branch id, the mess id and the two output parameters. The result list is assigned to the shared
 * instance's property before it is filled, so that property ends up referring to the same list the
 * response carries. An empty result or an exception yields a "Record not exist" or exception
 * message with RecordCount 0.
 */
using BusinessLayer.Mess.BO;
using System;
using System.Collections;
using dal;
using System.Data;
using System.Web;
using System.Collections.Generic;

namespace BusinessLayer.Mess.API
{
    public class MessDashboard
    {
        /// <summary>
        /// Backing field for the lazily created shared instance.
        /// </summary>
        private static MessDashboard messDashboard;
        /// <summary>
        /// The first read creates the instance, and every later read returns that same object.
        /// </summary>
        public static MessDashboard _getInstance
        {
            get
            {
                if (messDashboard == null)
                {
                    messDashboard = new MessDashboard();
                }
                return messDashboard;
            }
        }
        /// <summary>
        /// Replaced on each call before the procedure's rows are read, so it holds the most recent
        /// call's rows or, after an empty result, an empty list.
        /// </summary>
        public List<MessDashboardBO> objMessDashboardBOList { get; set; }
        public ResponseMessDashboardBO GetMessDashboard(MessDashboardBO objMessDashboardBO)
        {
            ResponseMessDashboardBO objResponseMessDashboardBO = new ResponseMessDashboardBO();
            
            try
            {
                Hashtable htTransactionalParameters = new Hashtable();
                CommandExecutor cmdExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet dsRecords = new DataSet();
                string[] TableName = new string[] { "Dashboard Master" };
  
                SpParameters objParmMessage = new SpParameters(RdbmsType.SqlServer);
                // Both ids are passed straight from the request as Int32 inputs, with no branching
                // on any action.
                objParmMessage.Add("@BranchId", DbType.Int32, objMessDashboardBO.BranchId, ParameterDirection.Input);
                objParmMessage.Add("@MessId", DbType.Int32, objMessDashboardBO.MessId, ParameterDirection.Input);

                objParmMessage.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParmMessage.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Mess.MessDashboardRecord", dsRecords, TableName, objParmMessage);

                string Rcode = Convert.ToString(objParmMessage.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(objParmMessage.GetOutputParamValue("@Rmessage"));

                List<MessDashboardBO> objMessDashboardBOList = new List<MessDashboardBO>();
                // The property and the local share one list object, so rows added below are
                // visible through both.
                this.objMessDashboardBOList = objMessDashboardBOList;
                if (dsRecords != null)
                {
                    // When no rows come back, a message and RecordCount 0 are set, and
                    // responseCode is not assigned on this path.
                    if (dsRecords.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsRecords.Tables[0].Rows)
                        {
                            objMessDashboardBOList.Add(new MessDashboardBO()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                MessId = Convert.ToInt32(dr["MessId"]),
                                TotalPresent = Convert.ToInt32(dr["Total"]),
                                PresentStaff=Convert.ToInt32(dr["PresentStaff"]),
                                SlotName = Convert.ToString(dr["MessSlotName"]),
                                TotalStudent = Convert.ToInt32(dr["TotalStudent"]),
                                TotalStaff = Convert.ToInt32(dr["TotalStaff"])
                            });

                        }

                        objResponseMessDashboardBO.responseObject = objMessDashboardBOList;
                        objResponseMessDashboardBO.responseCode = Rcode;
                        objResponseMessDashboardBO.RecordCount = dsRecords.Tables[0].Rows.Count;
                        objResponseMessDashboardBO.responseMessage = Rmessage;
                    }
                    else
                    {
                        objResponseMessDashboardBO.responseMessage = "Record not exist in database";
                        objResponseMessDashboardBO.RecordCount = 0;
                    }
                }
                else
                {
                    objResponseMessDashboardBO.responseMessage = "Record not exist in database";
                    objResponseMessDashboardBO.RecordCount = 0;
                    objResponseMessDashboardBO.responseCode = "0";
                }
            }
            catch (Exception e)
            {
                // On an exception after the assignment above, the property keeps whatever rows
                // were added before the failure.
                objResponseMessDashboardBO.responseCode = "0";
                objResponseMessDashboardBO.responseMessage = e.Message;
                objResponseMessDashboardBO.RecordCount = 0;
            }
            return objResponseMessDashboardBO;
        }
    }
}
