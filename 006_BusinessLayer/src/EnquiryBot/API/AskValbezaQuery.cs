/*
 * Sends a school id, branch id and question text to the QueryTemplateforaskptcquery stored
 * procedure and turns the returned rows into AskValbezaQueryBO items that carry a pattern, an
 * action, an answer template and a question. Callers reach one shared instance through
 * _getInstance and call AddUpdateGetAskValbezaQuery. That method builds the parameters, runs the
 * procedure, copies the first result table into a list, and wraps the list in a
 * ResponseAskValbezaQueryBO with the procedure's code and message. Exceptions raised inside the
 * method become a "Data Not Available" response instead of reaching the caller.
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
    public class AskValbezaQuery
    {
        #region " Class Variable "
        private static AskValbezaQuery askValbezaQuery;
        /// <summary>
        /// Creates the instance on the first read and returns that same object afterwards, so every
        /// caller of _getInstance shares objAskValbezaQueryBOList.
        /// </summary>
        public static AskValbezaQuery _getInstance
        {
            get
            {
                if (askValbezaQuery == null)
                {
                    askValbezaQuery = new AskValbezaQuery();
                }
                return askValbezaQuery;
            }
        }
        #endregion

        #region " Class Properties "
        /// <summary>
        /// Each call replaces this with a fresh list and then fills it row by row, so it holds the
        /// latest call's rows. If a row fails to convert, it keeps only the rows read before the
        /// failure.
        /// </summary>
        public List<AskValbezaQueryBO> objAskValbezaQueryBOList
        {
            get;
            set;
        }
        #endregion
        public ResponseAskValbezaQueryBO AddUpdateGetAskValbezaQuery(AskValbezaQueryBO objAskValbezaQueryBO)
        {
            ResponseAskValbezaQueryBO objReasponseAskValbezaQueryBO = new ResponseAskValbezaQueryBO();
            try
            {
                Hashtable htable = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // With no current HTTP context this line throws, and the catch block builds the
                // answer.
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutParams = new DataSet();
                string[] outName = new string[] { "Question Master" };

                SpParameters objParamater = new SpParameters(RdbmsType.SqlServer);
                objParamater.Add("@SchoolId", DbType.Int32, objAskValbezaQueryBO.SchoolId, ParameterDirection.Input);
                objParamater.Add("@BranchId", DbType.Int32, objAskValbezaQueryBO.BranchId, ParameterDirection.Input);
                objParamater.Add("@Question", DbType.String, objAskValbezaQueryBO.Question, ParameterDirection.Input);
                objParamater.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamater.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[QueryTemplateforaskptcquery]", dsOutParams, outName, objParamater);
                // Output values can be read only after execution; an Int16 code of 1 becomes the
                // string "1".
                string rCode = Convert.ToString(objParamater.GetOutputParamValue("@Rcode"));
                String rMessage = Convert.ToString(objParamater.GetOutputParamValue("@Rmessage"));
                List<AskValbezaQueryBO> rowList = new List<AskValbezaQueryBO>();
                objAskValbezaQueryBOList = rowList;
                if (dsOutParams != null)
                {
                    // Tables[0] is the procedure's first result set. If the data set holds no
                    // table, this indexer throws and the catch path runs.
                    if (dsOutParams.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutParams.Tables[0].Rows)
                        {
                            // Convert.ToString turns a DBNull column into an empty string, so null
                            // text columns never fail here. A missing column throws and ends in
                            // the catch block.
                            rowList.Add(new AskValbezaQueryBO
                            {
                                QuestionPattern = Convert.ToString(dr["QuestionPattern"]),
                                QueryAction = Convert.ToString(dr["QueryAction"]),
                                AnswerTemplate = Convert.ToString(dr["AnswerTemplate"]),
                                Question = Convert.ToString(dr["Question"]),
                            });
                        }
                        objReasponseAskValbezaQueryBO.responseObject = rowList;
                        objReasponseAskValbezaQueryBO.responseCode = rCode;
                        objReasponseAskValbezaQueryBO.RecordCount = dsOutParams.Tables[0].Rows.Count;
                        objReasponseAskValbezaQueryBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // On zero rows, the procedure's code, its message and responseObject are
                        // not assigned, so only this message and a count of 0 reach the caller.
                        objReasponseAskValbezaQueryBO.responseMessage = "Data Not Available";
                        objReasponseAskValbezaQueryBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is discarded, and responseCode "0" is the only thing that tells
                // this path apart from the zero-row branch.
                objReasponseAskValbezaQueryBO.responseCode = "0";
                objReasponseAskValbezaQueryBO.RecordCount = 0;
                objReasponseAskValbezaQueryBO.responseMessage = "Data Not Available";
            }
            return objReasponseAskValbezaQueryBO;
        }
    }
}
