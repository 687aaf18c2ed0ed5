/*
 * Saves, edits, changes the status of, or lists WhatsApp message templates through one stored
 * procedure, with the request's Action deciding which procedure parameters carry values. Callers
 * reach the class through _getInstance and call SaveUpdateGetWhatsappMessageTemplate. That method
 * opens a command executor on the application's connection string and runs the procedure. It then
 * reads the return code and message and turns the single expected result table into
 * WhatsappTemplate objects. Any exception becomes a response with code "0" instead of reaching the
 * caller.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Collections;
using System.Web;
using dal;
using BusinessLayer.VALRIVEX.BO;

using BusinessLayer.VALRIVEX.API;

namespace BusinessLayer.VALRIVEX.API
{
    public class WhatsappMessageTemplate
    {
        public List<WhatsappTemplate> objWhatsappTemplateList = new List<WhatsappTemplate>();

        private static WhatsappMessageTemplate objectWhatsappMessageTemplate;
        /// <summary>
        /// Lazily created single instance. The null check is not locked, so two concurrent first
        /// requests can each build an instance. The public list field is not used: each call fills
        /// a local list of its own.
        /// </summary>
        public static WhatsappMessageTemplate _getInstance
        {
            get
            {
                if (objectWhatsappMessageTemplate == null)
                    objectWhatsappMessageTemplate = new WhatsappMessageTemplate();
                return objectWhatsappMessageTemplate;
            }
        }

        /// <summary>
        /// Returns the procedure's code and message together with any rows it sends back. The
        /// template fields always come from the first entry of ObjectWhatsappTemplateList, so the
        /// request must hold at least one entry. An empty list, or a null Action, throws inside the
        /// try and comes back as code "0".
        /// </summary>
        public ResponseWhatsappMessageTemplateBO SaveUpdateGetWhatsappMessageTemplate(WhatsappMessageTemplateBO objWhatsappMessageTemplateBO)
        {
            ResponseWhatsappMessageTemplateBO objResponse = null;
            try
            {
                Hashtable objInput = new Hashtable();
                // The connection string is read from the "Setting" hashtable kept in application
                // state, so this only works inside an HTTP request where HttpContext.Current is
                // set.
                CommandExecutor e = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet DsMessageTemplate = new DataSet();
                // Names the first result set "WhatsappMessageTemplate". The code below still reads
                // it by index, as Tables[0].
                string[] dtTablesMessageTemplate = { "WhatsappMessageTemplate" };
                SpParameters p = new SpParameters(RdbmsType.SqlServer);
                p.Add("@Action", DbType.String, objWhatsappMessageTemplateBO.Action, ParameterDirection.Input);
                // Action is lower-cased before comparison, so "Save" and "SAVE" match the same
                // branch. Every branch passes all four parameters and fills unused ones with
                // DBNull, so the procedure always receives the same parameter set.
                if (objWhatsappMessageTemplateBO.Action.ToLower() == "save")
                {
                    p.Add("@WhatsappId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@BranchId", DbType.Int32, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].BranchId, ParameterDirection.Input);
                    p.Add("@Message", DbType.String, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].Message, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].Status, ParameterDirection.Input);
                }
                else if (objWhatsappMessageTemplateBO.Action.ToLower() == "update")
                {
                    p.Add("@WhatsappId", DbType.Int32, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].WhatsappId, ParameterDirection.Input);
                    p.Add("@BranchId", DbType.Int32, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].BranchId, ParameterDirection.Input);
                    p.Add("@Message", DbType.String, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].Message, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objWhatsappMessageTemplateBO.Action.ToLower() == "statusupdate")
                {
                    p.Add("@WhatsappId", DbType.Int32, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].WhatsappId, ParameterDirection.Input);
                    p.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].Status, ParameterDirection.Input);
                }
                else
                {
                    p.Add("@WhatsappId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    p.Add("@BranchId", DbType.Int32, objWhatsappMessageTemplateBO.ObjectWhatsappTemplateList[0].BranchId, ParameterDirection.Input);
                    p.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    p.Add("@Status", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                // These two output parameters carry the procedure's result code and message. They
                // are read only after the call has completed.
                p.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                p.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);


                e.ExecuteDataSet(CommandType.StoredProcedure, "SaveUpdateGetWhatsappMessageTemplate", DsMessageTemplate, dtTablesMessageTemplate, p);
                
                
                string strRCode = Convert.ToString(p.GetOutputParamValue("@Rcode"));
                string strRMessage = Convert.ToString(p.GetOutputParamValue("@Rmessage"));
                List<WhatsappTemplate> objWhatsappTemplateList = new List<WhatsappTemplate>();
                if (DsMessageTemplate != null)
                {
                    // Rows are mapped only when exactly one table comes back. Zero tables or
                    // several tables produce a response with RecordCount 0 and no responseObject.
                    if ((DsMessageTemplate.Tables.Count == 1))
                    {
                        foreach (DataRow dr in DsMessageTemplate.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull id or branch, so a row with a
                            // null in either column fails the whole call into the catch.
                            // Convert.ToString turns a null text column into an empty string.
                            WhatsappTemplate objWhatsappTemplateBO = new WhatsappTemplate()
                            {
                                WhatsappId = Convert.ToInt32(dr["WhatsappId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Message = Convert.ToString(dr["Message"]),
                                Status = Convert.ToString(dr["Status"])
                            };
                            objWhatsappTemplateList.Add(objWhatsappTemplateBO);
                        }

                        objResponse = new ResponseWhatsappMessageTemplateBO();
                        // The templates are wrapped in a one-element list of request objects. For
                        // example, three rows give RecordCount 3 and a responseObject holding one
                        // entry whose list has three templates.
                        List<WhatsappMessageTemplateBO> objresponseObject = new List<WhatsappMessageTemplateBO>();
                        objresponseObject.Add(new WhatsappMessageTemplateBO
                        {
                            ObjectWhatsappTemplateList = objWhatsappTemplateList
                        });
                        objResponse.responseCode = strRCode;
                        objResponse.responseMessage = strRMessage;
                        objResponse.RecordCount = DsMessageTemplate.Tables[0].Rows.Count;
                        objResponse.responseObject = objresponseObject;
                    }
                    else
                    {
                        objResponse = new ResponseWhatsappMessageTemplateBO();
                        objResponse.responseCode = strRCode;
                        objResponse.responseMessage = strRMessage;
                        objResponse.RecordCount = 0;
                        objResponse.responseObject = null;
                    }
                }
                return objResponse;

            }
            catch (Exception ex)
            {
                // RecordCount is not set here and keeps its default. The exception's message is
                // passed to the caller as responseMessage.
                objResponse = new ResponseWhatsappMessageTemplateBO();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
                objResponse.responseObject = null;
                return objResponse;
            }
        }

    }
}
