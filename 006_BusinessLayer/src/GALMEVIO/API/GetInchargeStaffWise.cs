/*
 * Calls dbo.GetInchargeStaffWise for one StaffMasterId and turns the first result table into a
 * ResponseGetInchargeStaffWiseBO. Each row yields an in-charge staff id, an under-staff id and a
 * staff name. The connection string comes from the "Setting" Hashtable, the id goes in with @Rcode
 * and @Rmessage outputs, and the rows are wrapped in a single-element list that repeats the
 * requested id. The method also publishes the list it builds through the shared
 * objGetInchargeStaffWiseList property.
 */
using BusinessLayer.GALMEVIO.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.GALMEVIO.API
{
    public class GetInchargeStaffWise
    {
        static GetInchargeStaffWise getInchargeStaffWise;
        /// <summary>
        /// Created on the first read; every later read returns that one instance, so its list
        /// property is shared by all callers.
        /// </summary>
        public static GetInchargeStaffWise _getInstance
        {

            get
            {
                if (getInchargeStaffWise == null)
                {
                    getInchargeStaffWise = new GetInchargeStaffWise();
                }
                return getInchargeStaffWise;

            }
        }
        /// <summary>
        /// Shared through the singleton and set to the latest call's list; each response is built
        /// from its own call's list.
        /// </summary>
        public List<GetInchargeStaffWiseList> objGetInchargeStaffWiseList { get; set; }


        /// <summary>
        /// For example, three rows give RecordCount 3. The response then holds one wrapper with the
        /// request's StaffMasterId and three list entries.
        /// </summary>
        public ResponseGetInchargeStaffWiseBO GetInchargeStaffWiseResult(GetInchargeStaffWiseBO objGetInchargeStaffWiseBO)
        {
            ResponseGetInchargeStaffWiseBO objResponseGetInchargeStaffWiseBO = new ResponseGetInchargeStaffWiseBO();
            try
            {
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "BranchMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                spParametersSP.Add("@StaffMasterId", DbType.Int32, objGetInchargeStaffWiseBO.StaffMasterId, ParameterDirection.Input);

                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.GetInchargeStaffWise", dsPurchaseSP, strArrTableNames, spParametersSP);
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetInchargeStaffWiseList> staffList = new List<GetInchargeStaffWiseList>();
                // The property takes the list after the procedure has run but before any row is
                // added, so it fills as rows convert. A failing row leaves it partly filled and an
                // empty result leaves it empty. A failure before this line leaves the previous
                // call's list in place.
                objGetInchargeStaffWiseList = staffList;

                if (dsPurchaseSP != null)
                {
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetInchargeStaffWiseBO> _GetInchargeStaffWiseBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            // InchargeStaffId and UnderStaffId are converted with Convert.ToInt32,
                            // which throws on DBNull and sends the call to the catch; a null
                            // StaffName becomes an empty string.
                            staffList.Add(new GetInchargeStaffWiseList()
                            {

                                InchargeStaffId = Convert.ToInt32(row["InchargeStaffId"]),
                                UnderStaffId = Convert.ToInt32(row["UnderStaffId"]),
                                StaffName = Convert.ToString(row["StaffName"])

                            });
                        }
                        _GetInchargeStaffWiseBO = new List<GetInchargeStaffWiseBO>();
                        _GetInchargeStaffWiseBO.Add(new GetInchargeStaffWiseBO()
                        {
                            StaffMasterId = objGetInchargeStaffWiseBO.StaffMasterId,
                            getInchargeStaffWiseList = staffList
                        });
                        objResponseGetInchargeStaffWiseBO.responseCode = responseCode;
                        objResponseGetInchargeStaffWiseBO.responseMessage = responseMessage;
                        objResponseGetInchargeStaffWiseBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetInchargeStaffWiseBO.responseObject = _GetInchargeStaffWiseBO;

                    }
                    else
                    {
                        // An empty result replaces the procedure's message with fixed text and
                        // code "0"; responseObject is not set.
                        objResponseGetInchargeStaffWiseBO.responseMessage = "Record not exist in database";
                        objResponseGetInchargeStaffWiseBO.RecordCount = 0;
                        objResponseGetInchargeStaffWiseBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // A failure also returns code "0", carrying the exception's message instead of the
                // procedure's.
                objResponseGetInchargeStaffWiseBO.responseCode = "0";
                objResponseGetInchargeStaffWiseBO.responseMessage = ex.Message;
            }
            return objResponseGetInchargeStaffWiseBO;
        }

    }
}
