/*
 * Sends save, update, delete and lookup requests for school facility image records to one SQL
 * Server stored procedure and maps its first result table into a typed response. A lazily created
 * shared instance exposes one method. That method reads the connection string from the
 * application's "Setting" Hashtable and builds one of three parameter sets from the request's
 * Action. It then runs the procedure, reads the output status code and message, and maps every
 * returned row into a business object. The mapped rows are also left on the instance's list
 * property. Any exception is swallowed and reported as a "Data Not Available" response with code
 * "0".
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
    public class SchoolFacilityImage
    {
        private static SchoolFacilityImage schoolFacilityImage;
        public static SchoolFacilityImage _getInstance
        {
            get
            {
                // The instance is built on first read and the same object is returned afterwards,
                // so all callers of _getInstance share the list property below.
                if (schoolFacilityImage == null)
                {
                    schoolFacilityImage = new SchoolFacilityImage();
                }
                return schoolFacilityImage;
            }
        }


        /// <summary>
        /// Refers to the rows from the latest call that got past the procedure run; earlier results
        /// are dropped when the next such call assigns a new list.
        /// </summary>
        public List<SchoolFacilityImageBO> objSchoolFacilityImageBOList { get; set; }

        /// <summary>
        /// The Action text decides which parameters carry caller data. It is lower-cased before
        /// each comparison, and a null Action throws there, which the catch block turns into the
        /// failure response.
        /// </summary>
        public ResponseSchoolFacilityImageBO AddUpdateGetSchoolFacilityImage(SchoolFacilityImageBO objSchoolFacilityImageBO)
        {

            ResponseSchoolFacilityImageBO objResponse = new ResponseSchoolFacilityImageBO();
            try
            {
                // The method works only inside a web request whose application state holds a
                // "Setting" Hashtable. If the context or the setting is absent, the null is
                // indexed and throws, and the catch block handles it.
                Hashtable connectionStrings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExec = new CommandExecutor((string)connectionStrings["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The first result table gets this name, but the mapping reads it by index 0.
                string[] resultTables = new string[] { "Question Master" };
                SpParameters parameters = new SpParameters(dal.RdbmsType.SqlServer);
                parameters.Add("@Action", DbType.String, objSchoolFacilityImageBO.Action, ParameterDirection.Input);
                // All three branches add the same eleven record parameters and fill the unused
                // ones with DBNull, so the parameter list keeps one shape across actions.
                if ((objSchoolFacilityImageBO.Action.ToLower() == "save") || (objSchoolFacilityImageBO.Action.ToLower() == "update"))
                {
                    if (objSchoolFacilityImageBO.Action.ToLower() == "save")
                    {
                        // Save passes a null Id and update passes the caller's Id. Every other
                        // field is sent the same way for both.
                        parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        parameters.Add("@Id", DbType.Int32, objSchoolFacilityImageBO.Id, ParameterDirection.Input);
                    }
                    parameters.Add("@BranchId", DbType.Int32, objSchoolFacilityImageBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Image", DbType.String, objSchoolFacilityImageBO.Image, ParameterDirection.Input);
                    parameters.Add("@Tittle", DbType.String, objSchoolFacilityImageBO.Tittle, ParameterDirection.Input);
                    parameters.Add("@Description", DbType.String, objSchoolFacilityImageBO.Description, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.Int32, objSchoolFacilityImageBO.CategoryId, ParameterDirection.Input);
                    parameters.Add("@SubCategoryId", DbType.Int32, objSchoolFacilityImageBO.SubCategoryId, ParameterDirection.Input);
                    parameters.Add("@FileType", DbType.String, objSchoolFacilityImageBO.FileType, ParameterDirection.Input);
                    // On save and update, IsActive and CreatedOn are always sent as null.
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // CreatedBy is typed as a string here, unlike the Int32 CreatedBy used for
                    // referral records.
                    parameters.Add("@CreatedBy", DbType.String, objSchoolFacilityImageBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objSchoolFacilityImageBO.Action.ToLower() == "delete")
                {
                    // Besides the Id and branch, delete also forwards the caller's category,
                    // subcategory, IsActive and CreatedBy. Image, title, description and file type
                    // go as null.
                    parameters.Add("@Id", DbType.Int32, objSchoolFacilityImageBO.Id, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objSchoolFacilityImageBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Image", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Tittle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Description", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.Int32, objSchoolFacilityImageBO.CategoryId, ParameterDirection.Input);
                    parameters.Add("@SubCategoryId", DbType.Int32, objSchoolFacilityImageBO.SubCategoryId, ParameterDirection.Input);
                    parameters.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, objSchoolFacilityImageBO.IsActive, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, objSchoolFacilityImageBO.CreatedBy, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other Action value reaches this branch. It filters on branch, category
                    // and subcategory with a null Id, and a misspelled Action is sent through with
                    // these values instead of being rejected.
                    parameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@BranchId", DbType.Int32, objSchoolFacilityImageBO.BranchId, ParameterDirection.Input);
                    parameters.Add("@Image", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Tittle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@Description", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CategoryId", DbType.Int32, objSchoolFacilityImageBO.CategoryId, ParameterDirection.Input);
                    parameters.Add("@SubCategoryId", DbType.Int32, objSchoolFacilityImageBO.SubCategoryId, ParameterDirection.Input);
                    parameters.Add("@FileType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    parameters.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }


                //-------general purpose----
                parameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // Output parameters filled by the procedure. Their values are read after execution
                // and reach the response only when rows are returned.
                parameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                parameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                //=========Procedure Execute due to Action Add update delete===========
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SchoolFacilitiesImage]", ds, resultTables, parameters);
                // The Int16 status is converted to text; for example, 0 becomes "0".
                var ExecuteCode = Convert.ToString(parameters.GetOutputParamValue("@Rcode"));
                var ExecuteMessage = Convert.ToString(parameters.GetOutputParamValue("@Rmessage"));
                // Each call builds its own list; the property is replaced on every call, so it holds only the latest result.
                List<SchoolFacilityImageBO> resultList = new List<SchoolFacilityImageBO>();
                objSchoolFacilityImageBOList = resultList;


                if (ds != null)
                {
                    // When the table is empty, responseCode keeps its default and the procedure's
                    // message is replaced by "Data Not Available". A successful change that
                    // returns no rows therefore reads the same as an empty lookup.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Columns are read by name. A missing column, or a null in Id,
                            // BranchId, CategoryId, SubCategoryId or IsActive, throws inside
                            // Convert.ToInt32 or the indexer and fails the whole call. Null text
                            // columns become empty strings.
                            resultList.Add(new SchoolFacilityImageBO
                            {

                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Image = Convert.ToString(dr["Image"]),
                                Tittle = Convert.ToString(dr["Tittle"]),
                                Description = Convert.ToString(dr["Description"]),
                                FileType = Convert.ToString(dr["FileType"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                SubCategoryId = Convert.ToInt32(dr["SubCategoryId"]),
                                SubCategoryName = Convert.ToString(dr["SubCategoryName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])

                            });

                        }

                        objResponse.responseObject = resultList;

                        objResponse.responseCode = ExecuteCode;
                        // Counts the returned rows; for example, four rows give 4 and four mapped
                        // objects.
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

                // Every exception, from configuration, the database or row mapping, yields this
                // same response, and the exception is not kept.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = "Data Not Available";
            }
            return objResponse;
        }
    }
}
