/*
 * Fetches the students with pending fees from the `Fee.ScholarsPending` stored procedure and
 * returns them as a response object. The caller's branch, school, class, section and month-range
 * values are sent as input parameters. The procedure's first result table is copied row by row
 * into `FeePendingList` items. Those items are wrapped in one `FeePendingBO` inside
 * `ResponseFeePendingBO`, together with the procedure's output code and message. The same list is
 * also kept on the shared singleton instance. Any exception is turned into a response with code
 * "0" and the exception text instead of being thrown.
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
    public class FeePending
    {
        /// <summary>
        /// Backing field for the single shared instance; it stays null until `_getInstance` is
        /// first read.
        /// </summary>
        private static FeePending objectFeePending;
        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access,
        /// so state set on it is seen by all callers.
        /// </summary>
        public static FeePending _getInstance
        {
            get
            {
                if (objectFeePending == null)
                {
                    objectFeePending = new FeePending();
                }
                return objectFeePending;
            }
        }
        /// <summary>
        /// Holds the list built by the most recent successful `GetFeePending` call on this
        /// instance; each such call replaces it.
        /// </summary>
        public List<FeePendingList> objFeePendingList
        {
            get;set;
        }
        public ResponseFeePendingBO GetFeePending(FeePendingBO objFeePendingBO)
        {
            ResponseFeePendingBO responseFeePendingBO = new ResponseFeePendingBO();
            try
            {
                DataSet dataSet = new DataSet();
                Hashtable appSettings = new Hashtable();
                // The connection string comes from the application-level "Setting" hashtable, so
                // an HTTP context with that entry must exist; without it the cast or lookup fails
                // and the catch below reports the error.
                appSettings = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = (string)appSettings["ConnectionString"];
                CommandExecutor sqlCommonDALExecutor = new CommandExecutor(connectionString, true);
                // The single name here is given to the first table that `ExecuteDataSet` fills;
                // only `Tables[0]` is read afterwards.
                string[] arrTableName = new string[]
                {
            "Pending"
                };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@BranchId", DbType.Int32, objFeePendingBO.BranchId, ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, objFeePendingBO.SchoolId, ParameterDirection.Input);
                param.Add("@ClassId", DbType.Int32, objFeePendingBO.ClassId, ParameterDirection.Input);
                param.Add("@SecId", DbType.Int32, objFeePendingBO.SecId, ParameterDirection.Input);
                param.Add("@MonthOrderFrom", DbType.Int32, objFeePendingBO.MonthOrderFrom, ParameterDirection.Input);
                param.Add("@MonthOrderTo", DbType.Int32, objFeePendingBO.MonthOrderTo, ParameterDirection.Input);
                // `@Rmessage` and `@Rcode` are output parameters filled by the procedure; their
                // initial values ("" and 0) are only placeholders sent in.
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sqlCommonDALExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.ScholarsPending", dataSet, arrTableName, param);
                List<FeePendingList> objFeePendingList = new List<FeePendingList>();
                // Output values can only be read after the command has run, so this comes after
                // `ExecuteDataSet`.
                string ResultCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string ResultMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (dataSet != null)
                {
                    // An empty first table skips the loop but still produces a response with an
                    // empty list and `RecordCount` 0. If no table came back at all, `Tables[0]`
                    // throws and the catch handles it.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in dataSet.Tables[0].Rows)
                        {
                            // `StudentId` becomes a null `int?` when the column is DBNull. The
                            // string columns use `Convert.ToString`, which turns DBNull into an
                            // empty string rather than null.
                            objFeePendingList.Add(new FeePendingList
                            {
                                StudentId = ((row["StudentId"] != DBNull.Value && row["StudentId"] != null) ? new int?(Convert.ToInt32(row["StudentId"])) : new int?()
                                ),
                                StudentName = Convert.ToString(row["StudentName"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                ClassName = Convert.ToString(row["ClassName"]),
                                SectionName = Convert.ToString(row["SectionName"]),
                                ConcessionName = Convert.ToString(row["ConcessionName"]),
                                AdmissionStatus = Convert.ToString(row["AdmissionStatus"]),
                                BranchCode = Convert.ToString(row["BranchCode"]),
                                StartMonth = Convert.ToString(row["StartMonth"]),
                                TillMonth = Convert.ToString(row["TillMonth"]),
                            });
                        }
                    }
                    this.objFeePendingList = objFeePendingList;
                    List<FeePendingBO> feePendingBOList = new List<FeePendingBO>();
                    // The list is wrapped in one `FeePendingBO` so `responseObject` is a
                    // one-element list whose `feePendingList` carries all rows.
                    feePendingBOList.Add(new FeePendingBO
                    {
                        feePendingList = objFeePendingList
                    });
                    responseFeePendingBO.responseCode = ResultCode;
                    responseFeePendingBO.RecordCount = dataSet.Tables[0].Rows.Count;
                    responseFeePendingBO.responseObject = feePendingBOList;
                    responseFeePendingBO.responseMessage = ResultMessage;
                }
            }
            catch (Exception ex)
            {
                // On failure `responseObject` is left unset and the code is forced to "0",
                // whatever the procedure might have returned.
                responseFeePendingBO.responseCode = "0";
                responseFeePendingBO.RecordCount = 0;
                responseFeePendingBO.responseMessage = ex.Message;
            }
            return responseFeePendingBO;
        }
    }
}
