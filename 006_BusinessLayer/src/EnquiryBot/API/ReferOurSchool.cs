/*
 * Sends save, update, delete and lookup requests for school-referral records to one SQL Server
 * stored procedure and turns its first result table into a typed response. A lazily created shared
 * instance exposes one method. That method reads the connection string from the application's
 * "Setting" table, picks a parameter set from the request's Action, runs the procedure and maps
 * each returned row. The mapped rows are also stored on the instance's list property. Any failure
 * is caught and returned as a "Data Not Available" response with code "0" instead of being thrown.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using BusinessLayer.CommonClass;
using BusinessLayer.EnquiryBot.BO;
using dal;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class ReferOurSchool
    {
        private static ReferOurSchool referOurSchool;
        public static ReferOurSchool _getInstance
        {
            get
            {
                // The instance is created on first access and the same object is returned
                // afterwards, so every caller using _getInstance shares objReferOurSchoolBOList.
                if (referOurSchool == null)
                {
                    referOurSchool = new ReferOurSchool();
                }
                return referOurSchool;
            }
        }


        /// <summary>
        /// Holds the rows from the latest call that got past the procedure run; each such call
        /// assigns a new list, so earlier results are not kept.
        /// </summary>
        public List<ReferOurSchoolBO> objReferOurSchoolBOList { get; set; }

        /// <summary>
        /// Action is compared after ToLower, so "Save" and "SAVE" both take the save branch. A null
        /// Action throws on ToLower and ends in the catch block's failure response.
        /// </summary>
        public ResponseReferOurSchoolBO AddUpdateGetReferOurSchool(ReferOurSchoolBO objReferOurSchoolBO)
        {

            ResponseReferOurSchoolBO objResponse = new ResponseReferOurSchoolBO();
            try
            {
                // This depends on a current HTTP request. If the context or the "Setting" entry is
                // absent, the null cast is indexed and throws, and the catch block handles it.
                Hashtable connectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExec = new CommandExecutor((string)connectionStrings["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The first result table gets this name, but the mapping below reads it by index
                // 0.
                string[] resultTables = new string[] { "Question Master" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objReferOurSchoolBO.Action, ParameterDirection.Input);
                // Every branch below adds the same nine record parameters, using DBNull for those
                // the action does not use, so the parameter list has the same shape whatever the
                // Action.
                if ((objReferOurSchoolBO.Action.ToLower() == "save") || (objReferOurSchoolBO.Action.ToLower() == "update"))
                {
                    if (objReferOurSchoolBO.Action.ToLower() == "save")
                    {
                        // Save sends a null SchoolReferId and update sends the caller's value.
                        // Every other field is filled the same way for both.
                        parameters.Add("@SchoolReferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@SchoolReferId", DbType.Int32, objReferOurSchoolBO.SchoolReferId, ParameterDirection.Input);
                    }
                    parameters.Add("@BranchId", DbType.Int32, objReferOurSchoolBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Tittle", DbType.String, objReferOurSchoolBO.Tittle, ParameterDirection.Input);
                    parameters.Add("@Brochure", DbType.String, objReferOurSchoolBO.Brochure, ParameterDirection.Input);
                    parameters.Add("@Description", DbType.String, objReferOurSchoolBO.Description, ParameterDirection.Input);
                    parameters.Add("@Photo", DbType.String, objReferOurSchoolBO.Photo, ParameterDirection.Input);
                    // On save and update, IsActive and CreatedOn are always null. The caller's
                    // IsActive is sent only on delete.
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, objReferOurSchoolBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objReferOurSchoolBO.Action.ToLower() == "delete")
                {
                    // Delete sends only the id, the branch and the caller's IsActive. All content
                    // fields go as null.
                    parameters.Add("@SchoolReferId", DbType.Int32, objReferOurSchoolBO.SchoolReferId, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objReferOurSchoolBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Brochure", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Tittle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Description", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Photo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, objReferOurSchoolBO.IsActive, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action value reaches this branch and sends only BranchId, so a
                    // mistyped Action is executed with these values instead of being rejected
                    // here.
                    parameters.Add("@SchoolReferId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objReferOurSchoolBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Tittle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Brochure", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Description", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Photo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                //-------general purpose----
                parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters that the procedure fills. They are read after execution but
                // are copied into the response only when rows come back.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                //=========Procedure Execute due to Action Add update delete===========
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdategetSchoolRefer]", ds, resultTables, parameters);
                // The Int16 code is turned into text, so a code of 1 is reported as "1".
                var ExecuteCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var ExecuteMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                List<ReferOurSchoolBO> rowList = new List<ReferOurSchoolBO>();
                objReferOurSchoolBOList = rowList;


                if (ds != null)
                {
                    // With no rows, responseCode stays unset and the procedure's message is
                    // replaced by "Data Not Available". An action that succeeds without returning
                    // rows therefore looks like an empty lookup.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Columns are read by name. A missing column, or a null in a column
                            // read with Convert.ToInt32, throws and sends the whole call to the
                            // catch block. Null text columns become empty strings.
                            rowList.Add(new ReferOurSchoolBO
                            {

                                SchoolReferId = Convert.ToInt32(dr["SchoolReferId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Tittle = Convert.ToString(dr["Tittle"]),
                                Description = Convert.ToString(dr["Description"]),
                                Photo = Convert.ToString(dr["Photo"]),
                                WebsiteUrl = Convert.ToString(dr["WebsiteUrl"]),
                                EmailId = Convert.ToString(dr["EmailId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                Brochure = Convert.ToString(dr["Brochure"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])

                            });

                        }

                        objResponse.responseObject = rowList;

                        objResponse.responseCode = ExecuteCode;
                        // Equals the number of mapped rows; for example, three returned rows give
                        // 3.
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

                // Configuration, database and mapping errors all produce this same response, and
                // the exception itself is discarded.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = "Data Not Available";
            }
            return objResponse;
        }
    }
}
