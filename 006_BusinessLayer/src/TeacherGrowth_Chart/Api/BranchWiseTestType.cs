/*
 * Looks up test types for one branch by running a stored procedure and turning its first result
 * table into a response envelope. The shared instance's GetBranchWiseTestType reads the connection
 * string from application state and passes Action and BranchId in. It then reads back the @Rcode
 * and @Rmessage outputs, maps each row to a BranchWiseTestTypeBO, and wraps the list, code,
 * message and row count. Any exception is turned into an envelope with code "0" and the exception
 * message.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Diagnostics;
using System.Data;
using System.Net.Http;
using System.Web;
using dal;
using BusinessLayer.TeacherGrowth_Chart.BO;

namespace BusinessLayer.TeacherGrowth_Chart.Api
{
    public class BranchWiseTestType
    {
        private static BranchWiseTestType branchWiseTestType;
        public static BranchWiseTestType _getInstance
        {
            get
            {
                if (branchWiseTestType == null)
                {
                    branchWiseTestType = new BranchWiseTestType();
                }
                return branchWiseTestType;
            }
        }


        //Get branch wise test type   
        private List<BranchWiseTestTypeBO> objBranchWiseTestTypeBOList { get; set; }
        public ResponseBranchWiseTestTypeBO GetBranchWiseTestType(BranchWiseTestTypeBO objBranchWiseTestTypeBO)
        {
            try
            {
                //connection to the database  
                #region connection   
                Hashtable _htSPCollection = new Hashtable();

                // The connection string comes from the "Setting" hashtable in application state.
                // Outside an HTTP request HttpContext.Current is null, so this line throws and the
                // catch below returns the code "0" envelope.
                CommandExecutor tpCommandExecutor = new CommandExecutor(
                    (string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                #endregion

                DataSet ds = new DataSet();
                var _StrFlName = new string[] { "AppAccess" };

                SpParameters spParam = new SpParameters(RdbmsType.SqlServer);
                spParam.Add("@Action", DbType.String, objBranchWiseTestTypeBO.Action, ParameterDirection.Input);
                spParam.Add("@BranchId", DbType.Int32, objBranchWiseTestTypeBO.BranchId, ParameterDirection.Input);
                spParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                tpCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[Sp_GetBranchWiseTestDetails]", ds, _StrFlName, spParam);

                string Rcode = Convert.ToString(spParam.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParam.GetOutputParamValue("@Rmessage"));

                // Rebuilt on every call. The list is local to this call, so concurrent calls do
                // not share rows.
                List<BranchWiseTestTypeBO> objBranchWiseTestTypeBOList = new List<BranchWiseTestTypeBO>();
                // If the procedure returns no result set, Tables[0] throws here and the caller
                // gets the error envelope instead of an empty list. A DBNull BranchId also throws
                // during mapping, while a DBNull TestType becomes an empty string.
                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objBranchWiseTestTypeBOList.Add(new BranchWiseTestTypeBO
                        {
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            TestType = Convert.ToString(dr["TestType"]),

                        });

                    }
                }
                // RecordCount equals the list length, since each row adds exactly one item. With
                // zero rows the list is empty, not null.
                return new ResponseBranchWiseTestTypeBO { responseCode = Rcode, responseMessage = Rmessage, responseObject = objBranchWiseTestTypeBOList, RecordCount = ds.Tables[0].Rows.Count };

            }

            catch (Exception ex)
            {
                var x = new StackTrace();
                // On failure responseObject is null and RecordCount keeps its default of 0, so
                // callers must check for null before iterating.
                return new ResponseBranchWiseTestTypeBO { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
