/*
 * Runs the SaveUpdateGetWhatsappMessageBulk stored procedure to save one bulk message or to
 * request a branch's bulk messages over a date range, and maps the returned rows into a response.
 * Callers get the shared instance from _getInstance. The method reads the connection string from
 * the application's Setting table and builds the parameters from the first item of
 * ObjectWhatsappBulkList. It then runs the procedure and wraps all returned rows in one
 * WhatsappMessageBulkBO. @Rcode and @Rmessage are passed through, and any exception becomes
 * responseCode "0" with the exception text.
 */
using dal;
using System;
using System.Data;
using System.Web;
using System.Collections;
using System.Globalization;
using BusinessLayer.VALRIVEX.BO;
using System.Collections.Generic;

namespace BusinessLayer.VALRIVEX.API
{
    public class WhatsappMessageBulk
    {
        /// <summary>
        /// Backs _getInstance; once created it is shared by every caller for the life of the
        /// application domain.
        /// </summary>
        private static WhatsappMessageBulk objectWhatsappMessageBulk;

        public static WhatsappMessageBulk _getInstance
        {
            get
            {
                // The first read creates the instance and later reads reuse it; the method keeps
                // its working data in locals, so the shared object carries nothing between calls.
                if (objectWhatsappMessageBulk == null) { objectWhatsappMessageBulk = new WhatsappMessageBulk(); }
                return objectWhatsappMessageBulk;
            }
        }

        /// <summary>
        /// Not used by the method below: each call fills a local list of its own.
        /// </summary>
        public List<WhatsappBulk> objWhatsappBulkList = new List<WhatsappBulk>();

        /// <summary>
        /// Save/Update/GET WhatsappMessageBulk
        /// </summary>
        /// <returns>ResponseWhatsappMessageBulkBO</returns>
        public ResponseWhatsappMessageBulkBO SaveUpdateGetWhatsappMessageBulk(WhatsappMessageBulkBO objWhatsappMessageBulkBO)
        {
            ResponseWhatsappMessageBulkBO objResponseWhatsappMessageBulkBO = null;

            try
            {
                Hashtable htbIdName = new Hashtable();
                // Needs a current ASP.NET request and a Setting Hashtable holding
                // ConnectionString; if either is absent the exception is caught below and returned
                // as code "0".
                CommandExecutor ceObject = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                String[] strArrTablesName = new String[] { "WhatsappMessageBulk" };
                SpParameters oSpParameters = new SpParameters(RdbmsType.SqlServer);

                // Action is sent unchanged, but the branch test below uses a lower-cased copy, so
                // "Save" in any casing takes the save path.
                oSpParameters.Add("@Action", DbType.String, objWhatsappMessageBulkBO.Action, ParameterDirection.Input);
                // Only two paths exist: exactly "save" inserts, and every other value, whatever
                // its text, is sent as a date-range request.
                if (objWhatsappMessageBulkBO.Action.ToLower() == "save")
                {
                    oSpParameters.Add("@WhatsappId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // Only element 0 of ObjectWhatsappBulkList is used; an empty list throws
                    // ArgumentOutOfRangeException, which is returned as code "0".
                    oSpParameters.Add("@BranchId", DbType.Int32, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@AdminMobile", DbType.String, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].AdminMobile, ParameterDirection.Input);
                    oSpParameters.Add("@ParentsMobile", DbType.String, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].ParentsMobile, ParameterDirection.Input);
                    oSpParameters.Add("@StudentName", DbType.String, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].StudentName, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].ClassId, ParameterDirection.Input);
                    oSpParameters.Add("@Message", DbType.String, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].Message, ParameterDirection.Input);
                    oSpParameters.Add("@Attachment", DbType.String, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].Attachment, ParameterDirection.Input);
                    // Save sends no date range and no id; both dates go as DBNull.
                    oSpParameters.Add("@FromDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Every message field goes as DBNull so that only the branch and the two dates
                    // are set; both paths add the same ten input names in the same order.
                    oSpParameters.Add("@WhatsappId", DbType.Int32, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@BranchId", DbType.Int32, objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].BranchId, ParameterDirection.Input);
                    oSpParameters.Add("@AdminMobile", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ParentsMobile", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@StudentName", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@ClassId", DbType.Int32, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Message", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);
                    oSpParameters.Add("@Attachment", DbType.String, (Object)DBNull.Value, ParameterDirection.Input);

                    // FromDate and ToDate must be exact dd-MM-yyyy strings on this path; a null or
                    // differently shaped value throws and ends in the catch.
                    DateTime FromDate = DateTime.ParseExact(objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                    DateTime ToDate = DateTime.ParseExact(objWhatsappMessageBulkBO.ObjectWhatsappBulkList[0].ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);

                    // The procedure gets the same day, month and year reordered as yyyy-MM-dd
                    // text.
                    oSpParameters.Add("@FromDate", DbType.String, FromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    oSpParameters.Add("@ToDate", DbType.String, ToDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                }

                // Outputs set by the procedure and read back as strings once ExecuteDataSet has
                // returned.
                oSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                oSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ceObject.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "SaveUpdateGetWhatsappMessageBulk", ds, strArrTablesName, oSpParameters);

                string strResponseCode = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rcode"));
                string strResponseMessage = System.Convert.ToString(oSpParameters.GetOutputParamValue("@Rmessage"));

                List<WhatsappBulk> objWhatsappBulkList = new List<WhatsappBulk>();
                if (ds != null)
                {
                    // Only a single-table result is mapped; any other table count returns the code
                    // and message with RecordCount 0 and a null responseObject.
                    if (ds.Tables.Count == 1)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A DBNull WhatsappId, BranchId or ClassId makes Convert.ToInt32 throw
                            // and turns the whole call into code "0"; text columns that are DBNull
                            // become empty strings.
                            objWhatsappBulkList.Add(new WhatsappBulk()
                            {
                                WhatsappId = Convert.ToInt32(dr["WhatsappId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                AdminMobile = Convert.ToString(dr["AdminMobile"]),
                                ParentsMobile = Convert.ToString(dr["ParentsMobile"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ClassId = Convert.ToInt32(dr["ClassId"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                Message = Convert.ToString(dr["Message"]),
                                Attachment = Convert.ToString(dr["Attachment"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }

                        // All rows sit in one WhatsappMessageBulkBO. For example, five rows give a
                        // one-element responseObject whose list has five items and RecordCount 5.
                        objResponseWhatsappMessageBulkBO = new ResponseWhatsappMessageBulkBO();
                        List<WhatsappMessageBulkBO> lstWhatsappMessageBulkBO = new List<WhatsappMessageBulkBO>();
                        lstWhatsappMessageBulkBO.Add(new WhatsappMessageBulkBO()
                        {
                            ObjectWhatsappBulkList = objWhatsappBulkList
                        });

                        objResponseWhatsappMessageBulkBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageBulkBO.responseMessage = strResponseMessage;
                        objResponseWhatsappMessageBulkBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseWhatsappMessageBulkBO.responseObject = lstWhatsappMessageBulkBO;
                    }
                    else
                    {
                        objResponseWhatsappMessageBulkBO = new ResponseWhatsappMessageBulkBO();
                        objResponseWhatsappMessageBulkBO.responseCode = strResponseCode;
                        objResponseWhatsappMessageBulkBO.responseMessage = strResponseMessage;
                        objResponseWhatsappMessageBulkBO.RecordCount = 0;
                        objResponseWhatsappMessageBulkBO.responseObject = null;
                    }
                }
                return objResponseWhatsappMessageBulkBO;
            }
            catch (Exception ex)
            {
                // Errors come back in the response instead of being thrown; RecordCount is left
                // unset.
                objResponseWhatsappMessageBulkBO = new ResponseWhatsappMessageBulkBO();
                objResponseWhatsappMessageBulkBO.responseCode = "0";
                objResponseWhatsappMessageBulkBO.responseMessage = ex.Message;
                objResponseWhatsappMessageBulkBO.responseObject = null;
                return objResponseWhatsappMessageBulkBO;
            }
        }
    }
}
