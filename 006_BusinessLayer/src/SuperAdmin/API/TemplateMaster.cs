/*
 * Sends one template-master request to the SuperAdmin.SaveUpdateGetTemplate stored procedure and
 * wraps the result in a ResponseTemplateMasterBO. SaveUpdateGetTemplateMaster picks its inputs by
 * the lower-cased Action, runs the procedure, then reads the @Rcode and @Rmessage outputs. Only
 * the get action turns result rows into TemplateMasterList items; the other actions return just
 * the procedure's code and message. The object is a lazily created shared instance reached through
 * _getInstance. Any exception, including one from a null Action or a null request list, is caught
 * and returned as code "0" with the exception's message.
 */
using dal;
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using System.Web.UI.WebControls;

namespace BusinessLayer.SuperAdmin.API
{
    public class TemplateMaster
    {
        private static TemplateMaster templateMaster;

        /// <summary>
        /// Creates the instance on the first read and returns the same object after that, so every
        /// caller shares the objTemplateMasterList property.
        /// </summary>
        public static TemplateMaster _getInstance
        {
            get
            {
                if (templateMaster == null)
                {
                    templateMaster = new TemplateMaster();
                }
                return templateMaster;
            }
        }

        /// <summary>
        /// Instance state on a shared singleton: each "get" call replaces this list, so it holds
        /// the rows of whichever call ran last; each response carries its call's own list.
        /// </summary>
        public List<TemplateMasterList> objTemplateMasterList { get; set; }

        /// <summary>
        /// Api used to Save Update Get Template Master
        /// </summary>
        /// <param name="objTemplateMasterBO"></param>
        /// <returns></returns>
        public ResponseTemplateMasterBO SaveUpdateGetTemplateMaster(TemplateMasterBO objTemplateMasterBO)
        {
            ResponseTemplateMasterBO objresponseTemplateMasterBO = new ResponseTemplateMasterBO();
            try
            {
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                Hashtable htCon = new Hashtable();
                // The connection string comes from the "Setting" Hashtable in application state.
                // If there is no current HttpContext or no such entry, this line throws and the
                // catch returns code "0".
                CommandExecutor objExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);

                DataSet value1 = new DataSet();
                string[] strArrayForMasterName;
                int num = 1;
                // The one-element name array holds "Student Master" and is passed with value1 to
                // ExecuteDataSet. Rows are read back from value1.Tables[0] after the call.
                strArrayForMasterName = new string[num];
                int index1 = 0;
                string str = "Student Master";
                strArrayForMasterName[index1] = str;
                SpParameters spDetails = new SpParameters(CommandExecutor.RdbmsType);

                spDetails.Add("@Action", DbType.String, objTemplateMasterBO.Action, ParameterDirection.Input);
                string tempName = "";
                string isActive = "";
                int BranchId = 0;
                int templateMasterId = 0;
                // Each branch compares the lower-cased Action, so "Save", "SAVE" and "save" all
                // take this path. An Action that matches none of the four adds no more inputs, and
                // the procedure then gets only @Action and the two outputs.
                if (objTemplateMasterBO.Action.ToLower() == "save")
                {
                    // Each pass overwrites the locals, so only the last list item is sent. With
                    // [{A,5,"Active"},{B,7,"Inactive"}] the procedure receives B, 7 and 0. An
                    // empty list leaves "", 0 and "", which sends an empty name, branch 0 and
                    // IsActive 0.
                    foreach (TemplateMasterList list in objTemplateMasterBO.templateMasterList)
                    {
                        tempName = list.TemplateName;
                        BranchId = list.BranchId;
                        isActive = list.IsActive;
                    }
                    spDetails.Add("@TemplateMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@TemplateName", DbType.String, tempName, ParameterDirection.Input);
                    spDetails.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    // Any IsActive other than "active", in any casing, maps to 0, and that
                    // includes an empty string.
                    if (isActive.ToLower() == "active")
                        spDetails.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    else
                        spDetails.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                }
                else if (objTemplateMasterBO.Action.ToLower() == "update")
                {
                    foreach (TemplateMasterList list in objTemplateMasterBO.templateMasterList)
                    {
                        tempName = list.TemplateName;
                        BranchId = list.BranchId;
                        isActive = list.IsActive;
                        templateMasterId = list.TemplateMasterId;
                    }
                    spDetails.Add("@TemplateMasterId", DbType.Int32, templateMasterId, ParameterDirection.Input);
                    spDetails.Add("@TemplateName", DbType.String, tempName, ParameterDirection.Input);
                    spDetails.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    if (isActive.ToLower() == "active")
                        spDetails.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    else
                        spDetails.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                }
                else if (objTemplateMasterBO.Action.ToLower() == "get")
                {
                    // Get keeps only the last item's BranchId and sends the other inputs as null.
                    foreach (TemplateMasterList list in objTemplateMasterBO.templateMasterList)
                    {
                        BranchId = list.BranchId;
                    }
                    spDetails.Add("@TemplateMasterId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@TemplateName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objTemplateMasterBO.Action.ToLower() == "changestatus")
                {
                    foreach (TemplateMasterList list in objTemplateMasterBO.templateMasterList)
                    {
                        templateMasterId = list.TemplateMasterId;
                        BranchId = list.BranchId;
                        isActive = list.IsActive;
                    }
                    spDetails.Add("@TemplateMasterId", DbType.Int32, templateMasterId, ParameterDirection.Input);
                    spDetails.Add("@TemplateName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    // Unlike save and update, this comparison does not lower-case IsActive. Only
                    // the exact text "Active" sends 1, and "active" sends 0.
                    if (isActive == "Active")
                        spDetails.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    else
                        spDetails.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                }
                // The outputs are registered after the inputs and read with GetOutputParamValue
                // once ExecuteDataSet has returned.
                spDetails.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spDetails.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.SaveUpdateGetTemplate", value1, strArrayForMasterName, spDetails);

                var strResponseCode = Convert.ToString(spDetails.GetOutputParamValue("@Rcode"));
                var strResponseMessage = Convert.ToString(spDetails.GetOutputParamValue("@Rmessage"));

                if (objTemplateMasterBO.Action.ToLower() == "get")
                {
                    List<TemplateMasterList> objTemplateMasterList = new List<TemplateMasterList>();
                    // The new list is stored on the shared instance before it is filled. If a
                    // later row throws, the property keeps the rows mapped so far.
                    this.objTemplateMasterList = objTemplateMasterList;
                    if (value1 != null)
                    {
                        // If value1 has no tables, Tables[0] throws IndexOutOfRangeException and
                        // the catch returns code "0". If it has zero rows, the else branch
                        // answers.
                        if (value1.Tables[0].Rows.Count > 0)
                        {
                            foreach (DataRow dr in value1.Tables[0].Rows)
                            {
                                // Convert.ToInt32 throws on a DBNull id, branch or school column,
                                // and that sends the whole call to the catch. Convert.ToString
                                // turns a DBNull text column into an empty string.
                                objTemplateMasterList.Add(new TemplateMasterList
                                {
                                    TemplateMasterId = Convert.ToInt32(dr["TemplateMasterId"]),
                                    TemplateName = Convert.ToString(dr["TemplateName"]),
                                    IsActive = Convert.ToString(dr["IsActive"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                    SchoolName = Convert.ToString(dr["SchoolName"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                });
                            }
                            // All rows are wrapped in one TemplateMasterBO. For 3 rows,
                            // RecordCount is 3 and responseObject holds one element whose
                            // templateMasterList has 3 items.
                            List<TemplateMasterBO> templatelist = new List<TemplateMasterBO>();
                            templatelist.Add(new TemplateMasterBO
                            {
                                templateMasterList = objTemplateMasterList
                            });

                            objresponseTemplateMasterBO.responseCode = strResponseCode;
                            objresponseTemplateMasterBO.responseMessage = strResponseMessage;
                            objresponseTemplateMasterBO.RecordCount = value1.Tables[0].Rows.Count;
                            objresponseTemplateMasterBO.responseObject = templatelist;
                        }
                        else
                        {
                            // An empty result ignores @Rcode and @Rmessage. It returns this fixed
                            // message with code "0" and sets no responseObject.
                            objresponseTemplateMasterBO.responseMessage = "Record not exist in database";
                            objresponseTemplateMasterBO.RecordCount = 0;
                            objresponseTemplateMasterBO.responseCode = "0";
                        }
                    }
                }
                else
                {
                    // Save, update, changestatus and unknown actions return only the procedure's
                    // code and message. Any rows they produce are not read.
                    objresponseTemplateMasterBO.responseCode = strResponseCode;
                    objresponseTemplateMasterBO.responseMessage = strResponseMessage;
                }
            }
            catch (Exception exception)
            {
                var st = new StackTrace();
                // RecordCount and responseObject are not set here; only code "0" and the exception
                // message are.
                objresponseTemplateMasterBO.responseCode = "0";
                objresponseTemplateMasterBO.responseMessage = exception.Message.ToString();
            }
            return objresponseTemplateMasterBO;
        }
    }
}
