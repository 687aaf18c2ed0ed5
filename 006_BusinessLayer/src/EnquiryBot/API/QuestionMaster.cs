/*
 * Runs the enquiry bot question procedure to save, update or list questions and turns its first
 * result table into QuestionMasterBO objects inside a response object. Callers get the one shared
 * instance from _getInstance and call AddUpdateGetQuestionMaster. That method picks the parameter
 * set from Action, executes the procedure, reads the @Rcode and @Rmessage outputs and maps each
 * row. The mapped list is also kept in objQuestionMasterBOList, which every user of the shared
 * instance sees. Any exception is caught and reported as code "0" with "Data Not Available".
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
   public class QuestionMaster
    {
        /// <summary>
        /// Created on the first read of _getInstance and returned unchanged on every later read.
        /// </summary>
        private static QuestionMaster questionMaster;
        public static QuestionMaster _getInstance
        {
            get
            {
                if (questionMaster == null)
                {
                    questionMaster = new QuestionMaster();
                }
                return questionMaster;
            }
        }
        /// <summary>
        /// Set to the list from the last call that got past reading the result table. An empty
        /// result leaves it as an empty list, and a call that throws keeps the earlier value.
        /// </summary>
        public List<QuestionMasterBO> objQuestionMasterBOList { get; set; }

        /// <summary>
        /// Action picks the inputs: "save" and "update" send the question fields,
        /// "GetByParentQuestionId" sends only ParentQuestionId, and any other value sends all
        /// fields as DBNull. Both sides are lowered, so "SAVE" matches "save". A null Action throws
        /// in ToLower and ends in the catch block.
        /// </summary>
        public ResponseQuestionMasterBO AddUpdateGetQuestionMaster(QuestionMasterBO objQuestionMasterBO)
        {
            ResponseQuestionMasterBO objResponseBO = new ResponseQuestionMasterBO();
            try
            {
                // Prepare the parameters to Execute.
                Hashtable ht = new Hashtable();
                // Needs a current HTTP request, since the connection string comes from the
                // "Setting" hashtable in application state. Outside a request the lookup throws
                // and the caller gets "Data Not Available".
                CommandExecutor ce = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] TableAlias = new string[1] { "Question Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);
                sp.Add("@Action", DbType.String, objQuestionMasterBO.Action, ParameterDirection.Input);
                if (objQuestionMasterBO.Action.ToLower() == "save" || objQuestionMasterBO.Action.ToLower() == "update")
                {
                    if (objQuestionMasterBO.Action.ToLower() == "save")
                    {
                        // A save sends QuestionId as DBNull; only an update passes the caller's
                        // id.
                        sp.Add("@QuestionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        sp.Add("@QuestionId", DbType.Int32, objQuestionMasterBO.QuestionId, ParameterDirection.Input);
                    }
                    sp.Add("@BranchId", DbType.Int32, objQuestionMasterBO.BranchId, ParameterDirection.Input);
                    sp.Add("@Question", DbType.String, objQuestionMasterBO.Question, ParameterDirection.Input);
                    sp.Add("@Answer", DbType.String, objQuestionMasterBO.Answer, ParameterDirection.Input);
                    sp.Add("@ParentQuestionId", DbType.String, objQuestionMasterBO.ParentQuestionId, ParameterDirection.Input);
                    // IsActive and CreatedOn go out as DBNull in every branch, whatever the caller
                    // set.
                    sp.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, objQuestionMasterBO.CreatedBy, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objQuestionMasterBO.Action.ToLower() == "GetByParentQuestionId".ToLower())
                {
                    sp.Add("@QuestionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Question", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Answer", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ParentQuestionId", DbType.String, objQuestionMasterBO.ParentQuestionId, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    sp.Add("@QuestionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Question", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@Answer", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ParentQuestionId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@ipAddress", DbType.String, CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters are registered before execution and read right after it.
                // Convert.ToString turns a null value into an empty string.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Execute the Store Procedure.
                int i = ce.ExecuteDataSet(CommandType.StoredProcedure, "[EnquiryBot].[SaveQuestionforEnquiryBot]", ds, TableAlias, sp);

                // Get Out put parameter values.
                string responseCode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));

                // Get Record From DataSet.
                List<QuestionMasterBO> questionList = new List<QuestionMasterBO>();
                if (ds != null)
                {
                    // Indexing Tables[0] throws if the procedure returns no result set, and the
                    // catch reports that as "Data Not Available".
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each row must carry all fourteen columns. A missing column throws,
                            // and DBNull in any Convert.ToInt32 column throws
                            // InvalidCastException, which fails the whole call. Convert.ToString
                            // yields an empty string for DBNull text.
                            questionList.Add(new QuestionMasterBO
                            {
                                QuestionId = Convert.ToInt32(dr["QuestionId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Question = Convert.ToString(dr["Question"]),
                                ParentQuestion = Convert.ToString(dr["ParentQuestion"]),
                                Answer = Convert.ToString(dr["Answer"]),
                                UserName= Convert.ToString(dr["UserName"]),
                                RelationId = Convert.ToInt32(dr["RelationId"]),
                                ParentQuestionId = Convert.ToInt32(dr["ParentQuestionId"]),
                                ChildQuestionId = Convert.ToInt32(dr["ChildQuestionId"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                            });
                        }
                        objResponseBO.responseObject = questionList;
                        objResponseBO.responseCode = responseCode;
                        // Matches the list length: three rows give three objects and RecordCount
                        // 3.
                        objResponseBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's code and message are not copied and
                        // responseObject stays unset.
                        objResponseBO.responseMessage = "Data Not Available";

                        objResponseBO.RecordCount = 0;
                    }

                }
                objQuestionMasterBOList = questionList;
            }
            catch (Exception)
            {
                // The list built so far is dropped, and the response gets code "0", a zero count
                // and the empty-result message.
                objResponseBO.responseCode = "0";
                objResponseBO.RecordCount = 0;
                objResponseBO.responseMessage = "Data Not Available";
            }

            return objResponseBO;
        }
    }
}
