/*
 * Looks up batch timings by passing an action, a branch id and a student id to the GetBatchTiming
 * stored procedure. Each row of the first result table is mapped to a BatchTimingBO holding ids,
 * subject, time and a selection flag. The shared instance from _getInstance runs GetBatchTiming,
 * stores the mapped list in objBatchTimingBOList, and returns it in a ResponseBatchTimingBO with
 * the procedure's @Rcode and @Rmessage. A thrown exception yields responseCode "0" and "Data Not
 * Available".
 */
using BusinessLayer.EnquiryBot.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class BatchTiming
    {
        #region " Class Variable "
        private static BatchTiming batchTiming;
        /// <summary>
        /// Created lazily on first access, and later reads return the same object, so whichever
        /// call ran last overwrites the list property below.
        /// </summary>
        public static BatchTiming _getInstance
        {
            get
            {
                if (batchTiming == null)
                {
                    batchTiming = new BatchTiming();
                }
                return batchTiming;
            }
        }
        #endregion

        #region " Class Properties "
        public List<BatchTimingBO> objBatchTimingBOList
        {
            get;
            set;
        }
        #endregion

        public ResponseBatchTimingBO GetBatchTiming(BatchTimingBO objBatchTimingBO)
        {
            ResponseBatchTimingBO objResponseBatchTimingBO = new ResponseBatchTimingBO();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutParams = new DataSet();
                string[] outName = new string[] { "Batch Timing" };

                SpParameters objParamater = new SpParameters(RdbmsType.SqlServer);
                objParamater.Add("@Action", DbType.String, objBatchTimingBO.Action, ParameterDirection.Input);
                objParamater.Add("@BranchId", DbType.Int32, objBatchTimingBO.BranchId, ParameterDirection.Input);
                // StudentId is sent as a string parameter, while BranchId goes as Int32.
                objParamater.Add("@StudentId", DbType.String, objBatchTimingBO.StudentId , ParameterDirection.Input);
                objParamater.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamater.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Executes the procedure and fills dsOutParams. "Batch Timing" names the result
                // table, but the rows are later read by index 0, not by this name.
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetBatchTiming]", dsOutParams, outName, objParamater);
                string rCode = Convert.ToString(objParamater.GetOutputParamValue("@Rcode"));
                String rMessage = Convert.ToString(objParamater.GetOutputParamValue("@Rmessage"));
                List<BatchTimingBO> batchTimingList = new List<BatchTimingBO>();
                // The property points at the list before any rows are added, so it still holds the
                // rows read so far if a later conversion throws partway through.
                objBatchTimingBOList = batchTimingList;
                if (dsOutParams != null)
                {
                    if (dsOutParams.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutParams.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull in BatchTimingId, BranchId or
                            // isSelected, which sends the whole call to the catch block. A null
                            // SubjectName or BatchTime becomes an empty string.
                            batchTimingList.Add(new BatchTimingBO
                            {
                                BatchTimingId = Convert.ToInt32(dr["BatchTimingId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                isSelected = Convert.ToInt32(dr["isSelected"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                BatchTime = Convert.ToString(dr["BatchTime"]),
                            });
                        }
                        objResponseBatchTimingBO.responseObject = batchTimingList;
                        objResponseBatchTimingBO.responseCode = rCode;
                        // RecordCount equals the row count; for example, 4 rows give 4 list items
                        // and RecordCount 4.
                        objResponseBatchTimingBO.RecordCount = dsOutParams.Tables[0].Rows.Count;
                        objResponseBatchTimingBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // Neither rCode nor rMessage is passed on here, so an empty result loses
                        // the procedure's own code and message.
                        objResponseBatchTimingBO.responseMessage = "Data Not Available";
                        objResponseBatchTimingBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // These are the same values as the zero-row branch, except responseCode, which is
                // set only here.
                objResponseBatchTimingBO.responseCode = "0";
                objResponseBatchTimingBO.RecordCount = 0;
                objResponseBatchTimingBO.responseMessage = "Data Not Available";
            }
            return objResponseBatchTimingBO;
        }
    }
}
