/*
 * Manages the page links attached to a social media entry through the
 * SaveUpdateGetSocialMediaPageLink stored procedure. It covers save, update, delete, lookup by
 * detail id and a fallback action. AddUpdateGetSchoolSocialMediaPage sends @Action first, then a
 * branch-specific set of UrlId, DetailId, BranchId, PageUrl and audit fields, then the IP value
 * and the @Rcode and @Rmessage outputs. Returned rows carry link fields alongside the entry's name
 * and icon. They are mapped into SchoolSocialMediaPageBO items, stored on the shared instance's
 * objSchoolSocialMediaPageBOList and returned in a ResponseSchoolSocialMediaPageBO. Exceptions are
 * turned into a "Data Not Available" response.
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
    public class SchoolSocialMediaPage
    {
        #region " Class Variable "
        private static SchoolSocialMediaPage schoolSocialMediaPage;
        /// <summary>
        /// Hands out a single lazily created instance, so every caller shares it and the list
        /// property it carries.
        /// </summary>
        public static SchoolSocialMediaPage _getInstance
        {
            get
            {
                if (schoolSocialMediaPage == null)
                {
                    schoolSocialMediaPage = new SchoolSocialMediaPage();
                }
                return schoolSocialMediaPage;
            }
        }
        #endregion

        #region " Class Properties "
        public List<SchoolSocialMediaPageBO> objSchoolSocialMediaPageBOList
        {
            get;
            set;
        }
        #endregion

        public ResponseSchoolSocialMediaPageBO AddUpdateGetSchoolSocialMediaPage(SchoolSocialMediaPageBO objSchoolSocialMediaPageBO)
        {
            ResponseSchoolSocialMediaPageBO objReasponseSchoolSocialMediaPageBO = new ResponseSchoolSocialMediaPageBO();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor objCommand = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet dsOutParams = new DataSet();
                string[] outName = new string[] { "Question Master" };   

                SpParameters objParamater = new SpParameters(RdbmsType.SqlServer);
                objParamater.Add("@Action", DbType.String, objSchoolSocialMediaPageBO.Action, ParameterDirection.Input);
                // Comparisons ignore case through ToLower. A null Action throws here, after
                // @Action was already added, and the catch block returns "Data Not Available".
                if (objSchoolSocialMediaPageBO.Action.ToLower() == "save" || objSchoolSocialMediaPageBO.Action.ToLower() == "update")
                {
                    if (objSchoolSocialMediaPageBO.Action.ToLower() == "save")
                    {
                        // Only save sends UrlId as null; update, delete and both lookup branches
                        // send the BO's UrlId.
                        objParamater.Add("@UrlId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objParamater.Add("@UrlId", DbType.Int32, objSchoolSocialMediaPageBO.UrlId, ParameterDirection.Input);
                    }

                    // DetailId and BranchId are sent with their BO values whether saving or
                    // updating.
                    objParamater.Add("@DetailId", DbType.Int32, objSchoolSocialMediaPageBO.DetailId, ParameterDirection.Input);
                    objParamater.Add("@BranchId", DbType.Int32, objSchoolSocialMediaPageBO.BranchId, ParameterDirection.Input);
                    objParamater.Add("@PageUrl", DbType.String, objSchoolSocialMediaPageBO.PageUrl, ParameterDirection.Input);
                    // IsActive, CreatedOn and UpdatedOn go as null here. No branch of this method
                    // sends an @UpdatedBy parameter.
                    objParamater.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedBy", DbType.String, objSchoolSocialMediaPageBO.CreatedBy, ParameterDirection.Input);
                    objParamater.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objSchoolSocialMediaPageBO.Action.ToLower() == "Delete".ToLower())
                {
                    // Delete sends the three ids with values, and nulls for PageUrl, IsActive and
                    // every audit field, including CreatedBy.
                    objParamater.Add("@UrlId", DbType.Int32, objSchoolSocialMediaPageBO.UrlId, ParameterDirection.Input);
                    objParamater.Add("@DetailId", DbType.Int32, objSchoolSocialMediaPageBO.DetailId, ParameterDirection.Input);
                    objParamater.Add("@BranchId", DbType.Int32, objSchoolSocialMediaPageBO.BranchId, ParameterDirection.Input);
                    objParamater.Add("@PageUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objSchoolSocialMediaPageBO.Action.ToLower() == "getbydetailid".ToLower())
                {
                    // The getbydetailid branch differs from the fallback branch below only in
                    // sending the BO's DetailId instead of null.
                    objParamater.Add("@UrlId", DbType.Int32, objSchoolSocialMediaPageBO.UrlId, ParameterDirection.Input);
                    objParamater.Add("@DetailId", DbType.Int32, objSchoolSocialMediaPageBO.DetailId, ParameterDirection.Input);
                    objParamater.Add("@BranchId", DbType.Int32, objSchoolSocialMediaPageBO.BranchId, ParameterDirection.Input);
                    objParamater.Add("@PageUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedBy", DbType.String, objSchoolSocialMediaPageBO.CreatedBy, ParameterDirection.Input);
                    objParamater.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action, such as "get" or an empty string, sends UrlId, BranchId
                    // and CreatedBy with values and DetailId as null.
                    objParamater.Add("@UrlId", DbType.Int32, objSchoolSocialMediaPageBO.UrlId, ParameterDirection.Input);
                    objParamater.Add("@DetailId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@BranchId", DbType.Int32, objSchoolSocialMediaPageBO.BranchId, ParameterDirection.Input);
                    objParamater.Add("@PageUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@CreatedBy", DbType.String, objSchoolSocialMediaPageBO.CreatedBy, ParameterDirection.Input);
                    objParamater.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParamater.Add("@UpdatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // These are appended after the branch, so every action ends with the same IP value
                // and output parameters.
                objParamater.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParamater.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamater.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Unlike the other procedure names in this code, this one has no schema prefix, so
                // SQL Server resolves it through the caller's default schema first.
                objCommand.ExecuteDataSet(CommandType.StoredProcedure, "[SaveUpdateGetSocialMediaPageLink]", dsOutParams, outName, objParamater);
                string rCode = Convert.ToString(objParamater.GetOutputParamValue("@Rcode"));
                String rMessage = Convert.ToString(objParamater.GetOutputParamValue("@Rmessage"));
                List<SchoolSocialMediaPageBO> objList = new List<SchoolSocialMediaPageBO>();
                // The property points at the new list before filling starts, so a conversion error
                // partway through the loop leaves the rows read so far in the property.
                objSchoolSocialMediaPageBOList = objList;
                if (dsOutParams != null)
                {
                    if (dsOutParams.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutParams.Tables[0].Rows)
                        {
                            // UrlId, DetailId, BranchId and IsActive throw on DBNull through
                            // Convert.ToInt32, while the string columns turn DBNull into empty
                            // text.
                            objList.Add(new SchoolSocialMediaPageBO
                            {
                                UrlId = Convert.ToInt32(dr["UrlId"]),
                                DetailId = Convert.ToInt32(dr["DetailId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                PageUrl = Convert.ToString(dr["PageUrl"]),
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
                        objReasponseSchoolSocialMediaPageBO.responseObject = objList;
                        objReasponseSchoolSocialMediaPageBO.responseCode = rCode;
                        // For example, with 2 links returned, the list holds 2 items and
                        // RecordCount is 2.
                        objReasponseSchoolSocialMediaPageBO.RecordCount = dsOutParams.Tables[0].Rows.Count;
                        objReasponseSchoolSocialMediaPageBO.responseMessage = rMessage;
                    }
                    else
                    {
                        // An empty result assigns no responseCode or responseObject, even for a
                        // save or delete.
                        objReasponseSchoolSocialMediaPageBO.responseMessage = "Data Not Available";
                        objReasponseSchoolSocialMediaPageBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The caught exception is dropped, and responseCode "0" marks this path.
                objReasponseSchoolSocialMediaPageBO.responseCode = "0";
                objReasponseSchoolSocialMediaPageBO.RecordCount = 0;
                objReasponseSchoolSocialMediaPageBO.responseMessage = "Data Not Available";
            }
            return objReasponseSchoolSocialMediaPageBO;
        }
    }
}
