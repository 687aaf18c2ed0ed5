/*
 * Saves, updates, deletes or lists a branch's social media entries, each with a name and an icon,
 * through the SaveUpdateGetSocialMediaDetail stored procedure. AddUpdateGetSchoolSocialMediaDetail
 * picks which fields carry values from the lower-cased Action. Save and update send the editable
 * fields, delete sends the id, branch and IsActive, and any other action sends only the branch.
 * Every action then gets the same IP value and output parameters. Every call reads the returned
 * rows into SchoolSocialMediaDetailBO items, held both in objSchoolSocialMediaDetailBOList and in
 * the ResponseSchoolSocialMediaDetailBO. Callers use the shared instance from _getInstance, and
 * exceptions become a "Data Not Available" response.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.EnquiryBot.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class SchoolSocialMediaDetail
    {
        #region " Class Variable "
        private static SchoolSocialMediaDetail schoolSocialMediaDetail;
        /// <summary>
        /// Returns one lazily built instance. Because objSchoolSocialMediaDetailBOList lives on
        /// that instance, each call replaces the list that earlier callers may still read.
        /// </summary>
        public static SchoolSocialMediaDetail _getInstance
        {
            get
            {
                if (schoolSocialMediaDetail == null)
                {
                    schoolSocialMediaDetail = new SchoolSocialMediaDetail();
                }
                return schoolSocialMediaDetail;
            }
        }
        #endregion

        #region " Class Properties "
        public List<SchoolSocialMediaDetailBO> objSchoolSocialMediaDetailBOList
        {
            get;
            set;
        }
        #endregion

        public ResponseSchoolSocialMediaDetailBO AddUpdateGetSchoolSocialMediaDetail(SchoolSocialMediaDetailBO objSchoolSocialMediaDetailBO)
        {
            ResponseSchoolSocialMediaDetailBO objReasponseSchoolSocialMediaDetailBO = new ResponseSchoolSocialMediaDetailBO();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutParams = new DataSet();
                // The result table is named "Question Master" here as well, and only index 0 is
                // used to read it.
                string[] outName = new string[] { "Question Master" };

                SpParameters objParamater = new SpParameters(RdbmsType.SqlServer);
                // @Action is added before the branch tests. A null Action throws at the ToLower
                // call that follows, and the catch block answers.
                objParamater.Add("@Action", DbType.String, objSchoolSocialMediaDetailBO.Action, ParameterDirection.Input);                
                // Matching uses ToLower, so "Save", "SAVE" and "save" all take the same branch.
                if (objSchoolSocialMediaDetailBO.Action.ToLower() == "save" || objSchoolSocialMediaDetailBO.Action.ToLower() == "update")
                {
                    if (objSchoolSocialMediaDetailBO.Action.ToLower() == "save")
                    {
                        // A save sends DetailId as null, while an update sends the BO's DetailId;
                        // apart from that, both send the same fields.
                        objParamater.Add("@DetailId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objParamater.Add("@DetailId", DbType.Int32, objSchoolSocialMediaDetailBO.DetailId, ParameterDirection.Input);
                    }                    
                    objParamater.Add("@BranchId", DbType.Int32, objSchoolSocialMediaDetailBO.BranchId, ParameterDirection.Input);
                    objParamater.Add("@Name", DbType.String, objSchoolSocialMediaDetailBO.Name, ParameterDirection.Input);
                    objParamater.Add("@MediaIcon", DbType.String, objSchoolSocialMediaDetailBO.MediaIcon, ParameterDirection.Input);
                    // IsActive, CreatedOn and UpdatedOn are always sent as null on save and
                    // update, whatever the BO holds.
                    objParamater.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedBy", DbType.String, objSchoolSocialMediaDetailBO.CreatedBy, ParameterDirection.Input);
                    objParamater.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // UpdatedBy and UpdatedOn are added only in this branch. The delete and
                    // fallback branches leave them out of the parameter list entirely.
                    objParamater.Add("@UpdatedBy", DbType.String, objSchoolSocialMediaDetailBO.UpdatedBy, ParameterDirection.Input);
                    objParamater.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objSchoolSocialMediaDetailBO.Action.ToLower() == "Delete".ToLower())
                {
                    objParamater.Add("@DetailId", DbType.Int32, objSchoolSocialMediaDetailBO.DetailId, ParameterDirection.Input);
                    objParamater.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@BranchId", DbType.Int32, objSchoolSocialMediaDetailBO.BranchId, ParameterDirection.Input);
                    objParamater.Add("@MediaIcon", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // Delete is the only action that sends the BO's IsActive; the name, icon and
                    // creator fields go as null.
                    objParamater.Add("@IsActive", DbType.Int32, objSchoolSocialMediaDetailBO.IsActive, ParameterDirection.Input);
                    objParamater.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any Action other than save, update or delete, including an empty string,
                    // lands here, and only BranchId is sent with a value.
                    objParamater.Add("@DetailId", DbType.Int32, DBNull.Value, ParameterDirection.Input); 
                    objParamater.Add("@BranchId", DbType.Int32, objSchoolSocialMediaDetailBO.BranchId, ParameterDirection.Input);
                    objParamater.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@MediaIcon", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);                    
                }
               
                // These three are appended after whichever branch ran, so every action carries the
                // IP value and the two output parameters.
                objParamater.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParamater.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamater.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveUpdateGetSocialMediaDetail]", dsOutParams, outName, objParamater);
                string rCode = Convert.ToString(objParamater.GetOutputParamValue("@Rcode"));
                String rMessage = Convert.ToString(objParamater.GetOutputParamValue("@Rmessage"));
                List<SchoolSocialMediaDetailBO> lstSocialMediaDetail = new List<SchoolSocialMediaDetailBO>();
                objSchoolSocialMediaDetailBOList = lstSocialMediaDetail;
                // Rows are read back for every action, so a save or delete also returns whatever
                // rows the procedure sends.
                if (dsOutParams != null)
                {
                    if (dsOutParams.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutParams.Tables[0].Rows)
                        {
                            // DetailId, BranchId and IsActive go through Convert.ToInt32, which
                            // throws on DBNull. Date columns such as CreatedOn are kept as
                            // strings.
                            lstSocialMediaDetail.Add(new SchoolSocialMediaDetailBO
                            {                                
                                DetailId = Convert.ToInt32(dr["DetailId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Name = Convert.ToString(dr["Name"]),
                                MediaIcon = Convert.ToString(dr["MediaIcon"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"]),
                            });
                        }
                        objReasponseSchoolSocialMediaDetailBO.responseObject = lstSocialMediaDetail;
                        objReasponseSchoolSocialMediaDetailBO.responseCode = rCode;
                        objReasponseSchoolSocialMediaDetailBO.RecordCount = dsOutParams.Tables[0].Rows.Count;
                        objReasponseSchoolSocialMediaDetailBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // A save, update or delete that returns no rows is reported as "Data Not
                        // Available", and the procedure's own message is dropped.
                        objReasponseSchoolSocialMediaDetailBO.responseMessage = "Data Not Available";
                        objReasponseSchoolSocialMediaDetailBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Only this path sets responseCode to "0"; the exception itself is not kept.
                objReasponseSchoolSocialMediaDetailBO.responseCode = "0";
                objReasponseSchoolSocialMediaDetailBO.RecordCount = 0;
                objReasponseSchoolSocialMediaDetailBO.responseMessage = "Data Not Available";
            }
            return objReasponseSchoolSocialMediaDetailBO;
        }
    }
}
