/*
 * Reads and writes one-to-one chat messages through two stored procedures in the ChattingApp
 * schema, using the dal CommandExecutor. PersonalMessage is reached through a lazily created
 * shared instance. getsavedeletePersonalMessage sends an Action string with message fields to one
 * procedure, which handles saving, fetching and deleting, and maps the returned rows back to
 * PersonalMessageBO objects. GetStudentsListforchat sends a staff id, class and section and maps
 * the returned per-student chat summaries. Both methods follow the same sequence: build the
 * parameters, execute, read @Rcode and @Rmessage, map Tables[0], then fill a response whose code
 * is "0" with the exception text if anything throws.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.ChattingApp.BO;
using BusinessLayer.CommonClass;
using System.Data.SqlClient;

namespace BusinessLayer.ChattingApp.API
{
    public class PersonalMessage
    {

        static PersonalMessage personalmessage;
        /// <summary>
        /// Created on the first read and reused after that, so every caller shares this one
        /// instance.
        /// </summary>
        public static PersonalMessage _getInstance
        {
            get
            {
                if (personalmessage == null)
                {
                    personalmessage = new PersonalMessage();
                }
                return personalmessage;
            }
        }
        public List<PersonalMessageBO> objPersonalMessage2 { get; set; }

        /// <summary>
        /// The procedure chooses what to do from Action, so this single method covers saving,
        /// fetching and deleting. Whatever rows the procedure returns are mapped the same way, and
        /// an action that returns no rows gives an empty list with RecordCount 0.
        /// </summary>
        public ResponsePersonalMessageBO getsavedeletePersonalMessage(PersonalMessageBO objPersonalMessage)
        {
            ResponsePersonalMessageBO objBOResponse = new ResponsePersonalMessageBO();
            try
            {
                Hashtable htInputParam = new Hashtable();
                // Needs a live HttpContext and an Application["Setting"] Hashtable holding
                // "ConnectionString". Without them the exception is caught and returned as
                // responseMessage.
                CommandExecutor cmdExec = new CommandExecutor((String)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsResult1 = new DataSet();
                string[] TablesNames1 = new string[]
                {
                "Category Master"
                };
                SpParameters prams1 = new SpParameters(RdbmsType.SqlServer);
                // The message text is sent as @Msg but read back from a column named Message. The
                // input and output names differ, so both must be kept in step with the procedure.
                prams1.Add("@Action", DbType.String, objPersonalMessage.Action, ParameterDirection.Input);
                prams1.Add("@Msg", DbType.String, objPersonalMessage.Message, ParameterDirection.Input);
                prams1.Add("@SenderType", DbType.String, objPersonalMessage.SenderType, ParameterDirection.Input);
                prams1.Add("@FilePath", DbType.String, objPersonalMessage.FilePath, ParameterDirection.Input);
                prams1.Add("@ReciverType", DbType.String, objPersonalMessage.ReciverType, ParameterDirection.Input);
                prams1.Add("@ReciverId", DbType.Int32, objPersonalMessage.ReciverId, ParameterDirection.Input);
                prams1.Add("@SenderId", DbType.Int32, objPersonalMessage.SenderId, ParameterDirection.Input);
                prams1.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // MessageId is sent on every call, which for a new message is the int default of 0
                // unless the caller sets it.
                prams1.Add("@MessageId", DbType.Int32, objPersonalMessage.MessageId, ParameterDirection.Input);

                prams1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prams1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The output parameters are read only after this call. If it throws, they are
                // never read and the catch builds the response instead.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[ChattingApp].[SaveGetDeletePersonalMsg]", dsResult1, TablesNames1, prams1);
                string Rocde = Convert.ToString(prams1.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prams1.GetOutputParamValue("@Rmessage"));
                List<PersonalMessageBO> objPersonalMessage2 = new List<PersonalMessageBO>();
                if (dsResult1 != null)
                {
                    if (dsResult1.Tables.Count > 0)
                    {
                        
                        foreach (DataRow dr in dsResult1.Tables[0].Rows)
                        {
                            PersonalMessageBO objPersonalMessage1 = new PersonalMessageBO();
                            // A DBNull value in any Convert.ToInt32 or Convert.ToBoolean column
                            // here throws, which discards the whole list and returns code "0".
                            // Convert.ToString columns such as DeleteDate become an empty string
                            // when null.
                            objPersonalMessage1.SenderId = Convert.ToInt32(dr["SenderId"]);
                            objPersonalMessage1.ReciverId = Convert.ToInt32(dr["ReciverId"]);
                            objPersonalMessage1.ReciverType =Convert.ToString(dr["ReciverType"]);
                            objPersonalMessage1.SenderType = Convert.ToString(dr["SenderType"]);
                            objPersonalMessage1.FilePath = Convert.ToString(dr["FilePath"]);
                           
                            objPersonalMessage1.Message = Convert.ToString(dr["Message"]);
                            objPersonalMessage1.SentDate = Convert.ToString(dr["SentDate"]);
                            objPersonalMessage1.DeleteDate = Convert.ToString(dr["DeleteDate"]);
                            // Convert.ToBoolean accepts a SQL bit or a numeric value, where 0
                            // gives false and any non-zero gives true. A text value must read
                            // "True" or "False".
                            objPersonalMessage1.IsActive = Convert.ToBoolean(dr["isActive"]);
                            objPersonalMessage1.MessageId = Convert.ToInt32(dr["MessageId"]);
                            objPersonalMessage2.Add(objPersonalMessage1);
                        }
                        
                    }
                    // For example, a fetch that returns 12 messages gives RecordCount 12 and a
                    // 12-item responseObject.
                    objBOResponse.RecordCount = dsResult1.Tables.Count > 0 ? dsResult1.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objBOResponse.RecordCount = 0;
                }
                objBOResponse.responseCode = Rocde;
                objBOResponse.responseMessage = Rmessage;
                objBOResponse.responseObject = objPersonalMessage2;
                return objBOResponse;
            }
            catch (Exception ee)
            {
                objBOResponse.responseCode = Convert.ToString("0");
                objBOResponse.RecordCount = 0;
                objBOResponse.responseMessage = ee.Message;
            }
            return objBOResponse;
        }

        /// <summary>
        /// Reuses PersonalMessageBO for both input and output. SenderId, ClassId and SectionId
        /// select the data, and each returned row becomes one PersonalMessageBO carrying a
        /// student's class, section and latest message details.
        /// </summary>
        public ResponsePersonalMessageBO GetStudentsListforchat(PersonalMessageBO objPersonalMessage)
        {
            ResponsePersonalMessageBO objBOResponse = new ResponsePersonalMessageBO();
            try
            {
                Hashtable htInputParam = new Hashtable();
                CommandExecutor cmdExec = new CommandExecutor((String)(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"]), true);
                DataSet dsResult1 = new DataSet();
                string[] TablesNames1 = new string[]
                {
                "ChatsList"
                };
                SpParameters prams1 = new SpParameters(RdbmsType.SqlServer);
                // The sender's id is passed as @StaffMasterId and declared as a string, so the int
                // value is sent in string form.
                prams1.Add("@StaffMasterId", DbType.String, objPersonalMessage.SenderId, ParameterDirection.Input);
                prams1.Add("@SectionId", DbType.Int32, objPersonalMessage.SectionId, ParameterDirection.Input);
                prams1.Add("@ClassId", DbType.Int32, objPersonalMessage.ClassId, ParameterDirection.Input);

                prams1.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                prams1.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first result table is named "ChatsList" here. As in the other method, the
                // mapping reads Tables[0] by index.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[ChattingApp].[GetAllStudentsChats]", dsResult1, TablesNames1, prams1);
                string Rocde = Convert.ToString(prams1.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(prams1.GetOutputParamValue("@Rmessage"));
                List<PersonalMessageBO> objPersonalMessage2 = new List<PersonalMessageBO>();


                if (dsResult1 != null)
                {
                    if (dsResult1.Tables.Count > 0)
                    {

                        // Each row yields one PersonalMessageBO with one student's summary: class
                        // and section, RecivedMessages and lastMessage as text, and the sender,
                        // file path and sent date of that latest message.
                        foreach (DataRow dr in dsResult1.Tables[0].Rows)
                        {
                            PersonalMessageBO objPersonalMessage1 = new PersonalMessageBO();
                            objPersonalMessage1.ClassId = Convert.ToInt32(dr["ClassId"]);
                            objPersonalMessage1.SectionId = Convert.ToInt32(dr["SectionId"]);
                            // StudentMasterId and RecivedMessages are read as strings, so a
                            // numeric column comes through as its text form and a null becomes an
                            // empty string.
                            objPersonalMessage1.StudentMasterId = Convert.ToString(dr["StudentMasterId"]);
                            objPersonalMessage1.ClassName = Convert.ToString(dr["ClassName"]);
                            objPersonalMessage1.SectionName = Convert.ToString(dr["SectionName"]);
                            objPersonalMessage1.StudentName = Convert.ToString(dr["StudentName"]);
                            objPersonalMessage1.RecivedMessages = Convert.ToString(dr["RecivedMessages"]);
                            objPersonalMessage1.lastMessage = Convert.ToString(dr["lastMessage"]);
                            // SenderId must be non-null in every row. A null value throws, and the
                            // student list for the whole call is lost.
                            objPersonalMessage1.SenderId = Convert.ToInt32(dr["SenderId"]);
                            objPersonalMessage1.FilePath = Convert.ToString(dr["FilePath"]);
                            objPersonalMessage1.SentDate = Convert.ToString(dr["SentDate"]);

                            objPersonalMessage2.Add(objPersonalMessage1);
                        }

                    }
                    // RecordCount equals the number of student rows. When there are no tables it
                    // falls back to 0.
                    objBOResponse.RecordCount = dsResult1.Tables.Count > 0 ? dsResult1.Tables[0].Rows.Count : 0;
                }
                else
                {
                    objBOResponse.RecordCount = 0;
                }
                objBOResponse.responseCode = Rocde;
                objBOResponse.responseMessage = Rmessage;
                objBOResponse.responseObject = objPersonalMessage2;
                return objBOResponse;
            }
            catch (Exception ee)
            {
                // Failure handling matches the first method: code "0", a count of 0, the exception
                // message, and responseObject left null.
                objBOResponse.responseCode = Convert.ToString("0");
                objBOResponse.RecordCount = 0;
                objBOResponse.responseMessage = ee.Message;
            }
            return objBOResponse;
        }
    }
}
