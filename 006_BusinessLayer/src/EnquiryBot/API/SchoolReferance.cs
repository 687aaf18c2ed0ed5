/*
 * Records, changes and lists school referrals by sending them to one SQL Server stored procedure
 * and mapping its first result table into a typed response. A lazily created shared instance
 * exposes one method. The Action text selects one of five parameter shapes: save, update, delete,
 * lookup by branch, or a fallback lookup by AppAccessId. After the procedure runs, its output code
 * and message are read and each returned row becomes a business object. The mapped rows are also
 * kept on the instance's list property. Any exception, including a null Action or a missing
 * connection setting, is swallowed and returned as a "Data Not Available" response with code "0".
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
    public class SchoolReferance
    {
        private static SchoolReferance schoolReferance;
        public static SchoolReferance _getInstance
        {
            get
            {
                // The first read creates the instance and later reads return it, so every caller
                // of _getInstance sees the same objSchoolReferanceBOList.
                if (schoolReferance == null)
                {
                    schoolReferance = new SchoolReferance();
                }
                return schoolReferance;
            }
        }


        /// <summary>
        /// Holds the rows mapped by the most recent call that got past the procedure run; each such
        /// call assigns a new list.
        /// </summary>
        public List<SchoolReferanceBO> objSchoolReferanceBOList { get; set; }

        /// <summary>
        /// Action is lower-cased before each comparison, so case does not matter, and a null Action
        /// throws at the first ToLower and ends in the catch block.
        /// </summary>
        public ResponseSchoolReferanceBO AddUpdateGetSchoolReferance(SchoolReferanceBO objSchoolReferanceBO)
        {

            ResponseSchoolReferanceBO objResponse = new ResponseSchoolReferanceBO();
            try
            {
                // The method needs a current HTTP request whose application state holds a
                // "Setting" Hashtable. If either is absent, the null is indexed and throws, and
                // the catch block handles it.
                Hashtable connectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExec = new CommandExecutor((string)connectionStrings["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The first result table is given this name, but rows are read from index 0.
                string[] resultTables = new string[] { "School Referance" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objSchoolReferanceBO.Action, ParameterDirection.Input);
                // Save and update share the eleven common fields added after the inner checks, and
                // the two inner checks add different id, remark and date parameters.
                if ((objSchoolReferanceBO.Action.ToLower() == "save") || (objSchoolReferanceBO.Action.ToLower() == "update"))
                {
                    if (objSchoolReferanceBO.Action.ToLower() == "save")
                    {
                        // Save sends a null ReferId, the caller's Remarks and a null @ReferDate.
                        // It never adds @AdmissionDate.
                        parameters.Add("@ReferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                        parameters.Add("@Remarks", DbType.String,  objSchoolReferanceBO.Remarks, ParameterDirection.Input);
                        parameters.Add("@ReferDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    // This is a separate check rather than an else, but Action cannot equal both
                    // "save" and "update", so only one of the two blocks adds parameters.
                    if (objSchoolReferanceBO.Action.ToLower() == "update")
                    {
                        // Update sends the caller's ReferId with null Remarks and a null
                        // @AdmissionDate, and omits @ReferDate. Save and update therefore pass
                        // different parameter sets.
                        parameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                        parameters.Add("@ReferId", DbType.Int32, objSchoolReferanceBO.ReferId, ParameterDirection.Input);
                        parameters.Add("@AdmissionDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    parameters.Add("@BranchId", DbType.Int32, objSchoolReferanceBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Name", DbType.String, objSchoolReferanceBO.Name, ParameterDirection.Input);
                    parameters.Add("@MobileNo", DbType.String, objSchoolReferanceBO.MobileNo, ParameterDirection.Input);
                    parameters.Add("@Address", DbType.String, objSchoolReferanceBO.Address, ParameterDirection.Input);
                    parameters.Add("@CurrentSchool", DbType.String, objSchoolReferanceBO.CurrentSchool, ParameterDirection.Input);
                    parameters.Add("@AppAccessId", DbType.Int32, objSchoolReferanceBO.AppAccessId, ParameterDirection.Input);
                    parameters.Add("@ReferStatus", DbType.String, objSchoolReferanceBO.ReferStatus, ParameterDirection.Input);
                    parameters.Add("@OfferApplicable", DbType.String, objSchoolReferanceBO.OfferApplicable, ParameterDirection.Input);
                    // IsActive and CreatedOn are always null for save and update. AppAccessId,
                    // ReferStatus and OfferApplicable come from the caller in both.
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objSchoolReferanceBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                else if (objSchoolReferanceBO.Action.ToLower() == "delete")
                {
                    // Delete sends thirteen parameters with neither date parameter. Only ReferId,
                    // BranchId and the caller's IsActive carry values.
                    parameters.Add("@ReferId", DbType.Int32, objSchoolReferanceBO.ReferId, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objSchoolReferanceBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MobileNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CurrentSchool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@AppAccessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ReferStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@OfferApplicable", DbType.String, DBNull.Value, ParameterDirection.Input);
                    // IsActive is typed as a string here and in both lookup branches, although
                    // save and update type it as Int32.
                    parameters.Add("@IsActive", DbType.String, objSchoolReferanceBO.IsActive, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objSchoolReferanceBO.Action.ToLower() == "getbybranchid")
                {
                    // Lookup by branch sends the same thirteen parameters as delete. BranchId is
                    // the only one with a value.
                    parameters.Add("@ReferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objSchoolReferanceBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MobileNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CurrentSchool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@AppAccessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@ReferStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@OfferApplicable", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action value reaches this branch and filters by AppAccessId alone,
                    // with BranchId null. A misspelled Action is therefore sent through as this
                    // lookup instead of being rejected.
                    parameters.Add("@ReferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Name", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@MobileNo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Address", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CurrentSchool", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@AppAccessId", DbType.Int32, objSchoolReferanceBO.AppAccessId, ParameterDirection.Input);
                    parameters.Add("@ReferStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Remarks", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@OfferApplicable", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                //-------general purpose----
                parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters filled by the procedure. They are read back after execution
                // but are copied into the response only when rows are returned.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                //=========Procedure Execute due to Action Add update delete===========
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveSchooolRefrance]", ds, resultTables, parameters);
                // The Int16 status becomes text; for example, a code of 1 is reported as "1".
                var ExecuteCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var ExecuteMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<SchoolReferanceBO> resultList = new List<SchoolReferanceBO>();
                objSchoolReferanceBOList = resultList;


                if (ds != null)
                {
                    // When no rows come back, responseCode keeps its default and the procedure's
                    // message is replaced by "Data Not Available". A save or update that returns
                    // no rows therefore reads the same as an empty lookup.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Every column is read by name, including ReferDate, AdmissionDate,
                            // UpdatedBy and UpdatedOn. A missing column, or a null in ReferId,
                            // BranchId, AppAccessId or IsActive, throws and fails the whole call,
                            // while null text columns such as an unset AdmissionDate become empty
                            // strings.
                            resultList.Add(new SchoolReferanceBO
                            {

                                ReferId = Convert.ToInt32(dr["ReferId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Name = Convert.ToString(dr["Name"]),
                                MobileNo = Convert.ToString(dr["MobileNo"]),
                                Address = Convert.ToString(dr["Address"]),
                                CurrentSchool = Convert.ToString(dr["CurrentSchool"]),
                                AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                                Remarks = Convert.ToString(dr["Remarks"]),
                                ReferStatus = Convert.ToString(dr["ReferStatus"]),
                                OfferApplicable = Convert.ToString(dr["OfferApplicable"]),
                                ReferDate = Convert.ToString(dr["ReferDate"]),
                                AdmissionDate = Convert.ToString(dr["AdmissionDate"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                                UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])

                            });

                        }

                        objResponse.responseObject = resultList;

                        objResponse.responseCode = ExecuteCode;
                        // Matches the number of mapped referrals; for example, two rows give
                        // RecordCount 2.
                        objResponse.RecordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseMessage = ExecuteMessage;
                    }
                    else
                    {
                        objResponse.responseMessage = "Data Not Available";
                        objResponse.RecordCount = 0;
                    }
                }

            }
            catch (Exception)
            {

                // Errors from the configuration lookup, the procedure call and the row mapping all
                // collapse into this one response, and the exception details are discarded.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = "Data Not Available";
            }
            return objResponse;
        }
    }
}
