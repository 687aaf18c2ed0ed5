/*
 * Reads and saves topic records through SQL Server stored procedures. The connection string comes
 * from the "Setting" hashtable held in the web application's state. One shared instance offers two
 * methods: one lists topics together with their chapter, subject and class details, and the other
 * inserts or updates a single topic and returns its id. Both return a ResponseTopic that carries
 * the procedure's @Rcode and @Rmessage outputs. Both turn any exception into responseCode "0" with
 * the exception message and a null responseObject.
 */
using BusinessLayer.VALRIVEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.VALRIVEX.API
{
    public class Topic
    {
        /// <summary>
        /// Created on the first read of _getInstance, and the same object is returned on every
        /// later read.
        /// </summary>
        private static Topic topic;

        public static Topic _getInstance
        {
            get
            {
                if (topic == null)
                {
                    topic = new Topic();

                }
                return topic;
            }
        }

        private List<BusinessLayer.VALRIVEX.BO.Topic> objTopicList { get; set; }



        /// <summary>
        /// Sends Action, ChapterId and TopicId to SP_GETDelTopicList, which decides how they filter
        /// the result. Only the first result table is mapped into topic objects.
        /// </summary>
        public ResponseTopic GetDelTopicList(BusinessLayer.VALRIVEX.BO.Topic objTopic)
        {
            ResponseTopic obj_ResponseTopic = new ResponseTopic();
            try
            {
                Hashtable objSettings = new Hashtable();
                CommandExecutor objCE = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDS = new DataSet();

                // The first result set is named "Topic Master", and the loop below reads it as
                // Tables[0].
                String[] objSplitTableNames = new string[] { "Topic Master" };

                SpParameters objSp_parms;
                objSp_parms = new SpParameters(RdbmsType.SqlServer);
                objSp_parms.Add("@Action", DbType.String, objTopic.Action, ParameterDirection.Input);
                objSp_parms.Add("@ChapterMasterId", DbType.Int32, objTopic.ChapterId, ParameterDirection.Input);
                objSp_parms.Add("@TopicMasterId", DbType.Int32, objTopic.TopicId, ParameterDirection.Input);
                objSp_parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSp_parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCE.ExecuteDataSet(CommandType.StoredProcedure, "SP_GETDelTopicList", objDS, objSplitTableNames, objSp_parms);
                // Convert.ToString turns a null or DBNull output into an empty string, so a
                // missing @Rcode gives "" rather than throwing.
                string responseCode = Convert.ToString(objSp_parms.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(objSp_parms.GetOutputParamValue("@Rmessage"));
                // This list is returned even when there are no tables or rows. Success with no
                // rows therefore gives an empty list, while the exception path gives null.
                List<BusinessLayer.VALRIVEX.BO.Topic> objTopicList = new List<BusinessLayer.VALRIVEX.BO.Topic>();
                if (objDS != null)
                {
                    if (objDS.Tables.Count > 0)
                    {
                        if (objDS.Tables[0] != null)
                        {
                            foreach (DataRow dr in objDS.Tables[0].Rows)
                            {
                                // A DBNull in any integer column makes Convert.ToInt32 throw
                                // InvalidCastException. The catch below then discards every row
                                // already read, and the call returns code "0".
                                objTopicList.Add(new BusinessLayer.VALRIVEX.BO.Topic
                                {
                                    TopicId = Convert.ToInt32(dr["TopicMasterId"]),
                                    TopicName = Convert.ToString(dr["TopicName"]),
                                    TopicDescription = Convert.ToString(dr["TopicDescription"]),
                                    TopicCode = Convert.ToInt32(dr["TopicCode"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    ChapterId = Convert.ToInt32(dr["ChapterMasterId"]),
                                    ChapterName = Convert.ToString(dr["ChapterName"]),
                                    SubjectId = Convert.ToInt32(dr["SubjectMasterID"]),
                                    SubjectName = Convert.ToString(dr["SubjectName"]),
                                    ClassId = Convert.ToInt32(dr["ClassMasterId"]),
                                    ClassName = Convert.ToString(dr["ClassMasterName"]),
                                    ClassSubjectId = Convert.ToInt32(dr["ClassSubjectId"])

                                });
                            }

                        }
                    }
                }


                return new ResponseTopic
                {
                    responseCode = responseCode,
                    responseMessage = responseMsg,
                    responseObject = objTopicList
                };
            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();

                // The exception message becomes responseMessage, and responseCode is fixed at "0"
                // whatever code the procedure might have set.
                return new ResponseTopic
                {
                    responseCode = "0",
                    responseMessage = ex.Message,
                    responseObject = null
                };
            }
        }

        /// <summary>
        /// Calls SP_AddUpdateTopic without reading a result set. All results come back through
        /// output parameters, and the new or existing id is returned in a one-item list.
        /// </summary>
        public ResponseTopic SaveUpdateTopic(BusinessLayer.VALRIVEX.BO.Topic objTopic)
        {
            ResponseTopic objResponseObj = null;
            try
            {
                Hashtable objSettings = new Hashtable();
                CommandExecutor objCE = new CommandExecutor((String)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet objDS = new DataSet();

                String[] objSplitTableNames = new string[] { "StudentMaster" };

                SpParameters objSp_parms;
                objSp_parms = new SpParameters(RdbmsType.SqlServer);
                // InputOutput lets the procedure write back the id of the row it inserted or
                // updated. The value read back is used below in place of the id that was passed
                // in.
                objSp_parms.Add("@TopicId", DbType.Int32, objTopic.TopicId, ParameterDirection.InputOutput);
                objSp_parms.Add("@ChapterId", DbType.String, objTopic.ChapterId, ParameterDirection.Input);
                objSp_parms.Add("@TopicName", DbType.String, objTopic.TopicName, ParameterDirection.Input);
                objSp_parms.Add("@TopicCode", DbType.String, objTopic.TopicCode, ParameterDirection.Input);
                objSp_parms.Add("@TopicDescription", DbType.String, objTopic.TopicDescription, ParameterDirection.Input);
                // The caller's IP address and the inserting user id are sent with the topic
                // fields.
                objSp_parms.Add("@IPAddress", DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objSp_parms.Add("@InsertedUserID", DbType.String, objTopic.InsertedUserID, ParameterDirection.Input);
                objSp_parms.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSp_parms.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCE.ExecuteDBQuery(CommandType.StoredProcedure, "SP_AddUpdateTopic", objSp_parms);
                string responseCode = Convert.ToString(objSp_parms.GetOutputParamValue("@Rcode"));
                string responseMsg = Convert.ToString(objSp_parms.GetOutputParamValue("@Rmessage"));
                // A null @TopicId comes back here as "". Convert.ToInt32("") then throws
                // FormatException, so the call returns code "0" even if the procedure succeeded.
                string topicId = Convert.ToString(objSp_parms.GetOutputParamValue("@TopicId"));


                List<BusinessLayer.VALRIVEX.BO.Topic> objTopicList = new List<BusinessLayer.VALRIVEX.BO.Topic>();
                // Only TopicId is filled in, and the other properties keep their defaults.
                objTopicList.Add(new BusinessLayer.VALRIVEX.BO.Topic
                {
                    TopicId = Convert.ToInt32(topicId)

                });

                objResponseObj = new ResponseTopic();
                objResponseObj.responseCode = responseCode;
                objResponseObj.responseMessage = responseMsg;
                objResponseObj.responseObject = objTopicList;

            }
            catch (Exception ex)
            {
                // A new response replaces any partly built one, and only the exception message is
                // kept.
                objResponseObj = new ResponseTopic();
                objResponseObj.responseCode = "0";
                objResponseObj.responseMessage = ex.Message;
                objResponseObj.responseObject = null;
                return objResponseObj;
            }
            return objResponseObj;

        }
    }
}
