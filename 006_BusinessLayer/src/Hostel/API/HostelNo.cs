/*
 * Sends an action, a branch id and a hostel number to dbo.SaveUpdateGetHostelNo and returns the
 * StudentMasterId, StudentName and HostelNo of each row it gets back, wrapped in a response.
 * GetHostlNo runs on the shared instance from _getInstance. It replaces objHostlNoBOList with a
 * fresh list, fills that list from the first result table and turns any exception into a response
 * with code "0".
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.Hostel.BO;
using dal;

namespace BusinessLayer.Hostel.API
{


    public class HostelNo
    {

        #region Declare 

        /// <summary>
        /// Null until _getInstance first runs; that first access creates the instance, and later
        /// accesses return the same one.
        /// </summary>
        private static HostelNo hostlNo;

        public static HostelNo _getInstance
        {
            get
            {
                if (hostlNo == null)
                {
                    hostlNo = new HostelNo();
                }
                return hostlNo;
            }
        }
        #endregion
        #region Create Object
        /// <summary>
        /// Holds the list from the latest GetHostlNo call on the shared instance. It is set before
        /// rows are added, so it stays empty when no rows come back.
        /// </summary>
        public List<HostelNoBO> objHostlNoBOList { get; set; }
        #endregion

        #region Get Method

        /// <summary>
        /// GetHostlNo
        /// </summary>
        /// <param name="objHostelNoBO"></param>
        /// <returns></returns>
        public ResponseHostelNoBO GetHostlNo(HostelNoBO objHostelNoBO)
        {
            // Built outside the try so that both the normal path and the catch write into the same
            // returned object.
            ResponseHostelNoBO objResponse = new ResponseHostelNoBO();
            try
            {
                CommandExecutor exe = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)
                        ["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = { "Student Master" };
                SpParameters cprams = new SpParameters(RdbmsType.SqlServer);
                cprams.Add("@Action", DbType.String, objHostelNoBO.Action, ParameterDirection.Input);
                cprams.Add("@BranchId", DbType.Int32, objHostelNoBO.BranchId, ParameterDirection.Input);
                // @HostelNo is passed as a string exactly as it sits in the BO, with no trimming
                // or case change.
                cprams.Add("@HostelNo", DbType.String, objHostelNoBO.HostelNo, ParameterDirection.Input);
                cprams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                cprams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                exe.ExecuteDataSet(CommandType.StoredProcedure, "dbo.SaveUpdateGetHostelNo", ds, tables, cprams);
                // Both outputs are read as text, and a null or DBNull value becomes an empty
                // string through Convert.ToString.
                string rCode = Convert.ToString(cprams.GetOutputParamValue("@Rcode"));
                string rMsg = Convert.ToString(cprams.GetOutputParamValue("@Rmessage"));

                List<HostelNoBO> hostlNoList = new List<HostelNoBO>();
                objHostlNoBOList = hostlNoList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        // Only three columns are read per row. A DBNull StudentMasterId makes
                        // Convert.ToInt32 throw, and the call ends in the catch.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            hostlNoList.Add(new HostelNoBO
                            {
                                //HostelNo
                                StudentMasterId = Convert.ToInt32(dr["StudentMasterId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                HostelNo = Convert.ToString(dr["HostelNo"])

                            });

                        }
                        objResponse.responseObject = hostlNoList;
                        objResponse.responseCode = rCode;
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = rMsg;
                    }
                    else
                    {
                        // With no rows, responseObject is left unset while objHostlNoBOList
                        // already holds the empty list.
                        objResponse.responseCode = rCode;
                        objResponse.responseMessage = rMsg;
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception ex)
            {
                // Failures, including a missing first result table, become code "0" with the
                // exception text as the message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;

        }

        #endregion
    }



}
