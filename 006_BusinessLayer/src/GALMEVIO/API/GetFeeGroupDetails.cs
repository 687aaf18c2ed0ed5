/*
 * Calls the Fee.GetFeeGroupDetailsNew stored procedure for one branch and turns its first result
 * table into a ResponseGetFeeGroupDetailsBO. The connection string comes from the application's
 * "Setting" Hashtable. The request's BranchId goes in as input, with @Rcode and @Rmessage as
 * outputs, and each returned row becomes a GetFeeGroupDetailsList holding a student and that
 * student's fee group. The list is wrapped in one GetFeeGroupDetailsBO that repeats the request's
 * BranchId. An empty result and a caught exception both give code "0".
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
    /// <summary>
    /// The method keeps all its working data in locals, so the one instance from _getInstance can
    /// serve every caller.
    /// </summary>
    public class GetFeeGroupDetails
    {
        static GetFeeGroupDetails getFeeGroupDetails;
        /// <summary>
        /// Created on the first read; every later read returns that same object.
        /// </summary>
        public static GetFeeGroupDetails _getInstance
        {

            get
            {
                if (getFeeGroupDetails == null)
                {
                    getFeeGroupDetails = new GetFeeGroupDetails();
                }
                return getFeeGroupDetails;

            }
        }
        /// <summary>
        /// Shared through the singleton; GetFeeGroupDetailsNew builds its own list per call and
        /// does not set this property.
        /// </summary>
        public List<GetFeeGroupDetailsList> objGetFeeGroupDetailsList { get; set; }

        /// <summary>
        /// For example, two rows for two students in branch 5 give RecordCount 2. The response then
        /// holds one wrapper with BranchId 5 whose getFeeGroupDetailsList has two entries, in the
        /// procedure's row order.
        /// </summary>
        public ResponseGetFeeGroupDetailsBO GetFeeGroupDetailsNew(GetFeeGroupDetailsBO objGetFeeGroupDetailsBO)
        {
            ResponseGetFeeGroupDetailsBO objResponseGetFeeGroupDetailsBO = new ResponseGetFeeGroupDetailsBO();
            try
            {
                string strConn = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];

                CommandExecutor executor = new CommandExecutor(strConn, true);
                DataSet dsPurchaseSP = new DataSet();
                string[] strArrTableNames = { "FeeMaster" };
                SpParameters spParametersSP = new SpParameters(RdbmsType.SqlServer);

                spParametersSP.Add("@BranchId", DbType.Int32, objGetFeeGroupDetailsBO.BranchId, ParameterDirection.Input);

                spParametersSP.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParametersSP.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                executor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.GetFeeGroupDetailsNew", dsPurchaseSP, strArrTableNames, spParametersSP);
                var responseCode = Convert.ToString(spParametersSP.GetOutputParamValue("@Rcode"));
                var responseMessage = Convert.ToString(spParametersSP.GetOutputParamValue("@Rmessage"));

                List<GetFeeGroupDetailsList> objGetFeeGroupDetailsList = new List<GetFeeGroupDetailsList>();

                if (dsPurchaseSP != null)
                {
                    if (dsPurchaseSP.Tables[0].Rows.Count > 0)
                    {
                        List<GetFeeGroupDetailsBO> _GetFeeGroupDetailsBO;
                        foreach (DataRow row in dsPurchaseSP.Tables[0].Rows)
                        {
                            // BranchId, StudentMasterId and FeeGroupId go through Convert.ToInt32,
                            // so a DBNull in any of them throws and the call returns code "0" with
                            // the exception text. FeeGroup and StudentName become empty strings
                            // when null.
                            objGetFeeGroupDetailsList.Add(new GetFeeGroupDetailsList()
                            {

                                FeeGroup = Convert.ToString(row["FeeGroup"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                StudentMasterId = Convert.ToInt32(row["StudentMasterId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FeeGroupId = Convert.ToInt32(row["FeeGroupId"])

                            });
                        }
                        _GetFeeGroupDetailsBO = new List<GetFeeGroupDetailsBO>();
                        // The wrapper's BranchId is the requested one, while each row also carries
                        // its own BranchId column.
                        _GetFeeGroupDetailsBO.Add(new GetFeeGroupDetailsBO()
                        {
                            BranchId = objGetFeeGroupDetailsBO.BranchId,
                            getFeeGroupDetailsList = objGetFeeGroupDetailsList
                        });
                        objResponseGetFeeGroupDetailsBO.responseCode = responseCode;
                        objResponseGetFeeGroupDetailsBO.responseMessage = responseMessage;
                        objResponseGetFeeGroupDetailsBO.RecordCount = dsPurchaseSP.Tables[0].Rows.Count;
                        objResponseGetFeeGroupDetailsBO.responseObject = _GetFeeGroupDetailsBO;

                    }
                    else
                    {
                        // No rows gives this fixed message, code "0" and RecordCount 0, with
                        // responseObject left as constructed.
                        objResponseGetFeeGroupDetailsBO.responseMessage = "Record not exist in database";
                        objResponseGetFeeGroupDetailsBO.RecordCount = 0;
                        objResponseGetFeeGroupDetailsBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Exceptions also give code "0", so only the message separates a failure from an
                // empty result.
                objResponseGetFeeGroupDetailsBO.responseCode = "0";
                objResponseGetFeeGroupDetailsBO.responseMessage = ex.Message;
            }
            return objResponseGetFeeGroupDetailsBO;
        }

    }
}
