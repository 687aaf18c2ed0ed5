/*
 * Sends a frame-assignment action to a SQL Server stored procedure and turns its first result
 * table into a response object. Callers reach one shared instance through _getInstance and call
 * AddUpdateGetAssignFrameMaster with a BO whose Action picks which parameters carry values: save
 * and update send the record fields, remove sends only the id, and any other action sends nulls.
 * The connection string comes from a Hashtable kept in web application state under "Setting", so
 * the method needs a current HttpContext. The procedure's output code and message, plus the mapped
 * rows, fill the response, and any exception becomes code "0" with the exception text.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Net.Http;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// Besides the last result list it keeps no state, and one instance created on first use is
    /// handed to every caller through _getInstance.
    /// </summary>
    public class AssignFrameMaster
    {
        private static AssignFrameMaster assignFrameMaster;

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static AssignFrameMaster _getInstance
        {
            get
            {
                if (assignFrameMaster == null)
                {
                    assignFrameMaster = new AssignFrameMaster();
                }
                return assignFrameMaster;
            }

        }

        /// <summary>
        /// Replaced with a new list by each call that gets past the procedure call, so it holds
        /// only the latest call's rows and never accumulates them.
        /// </summary>
        public List<AssignFrameMasterBO> objAssignFrameMasterBOList { get; set; }


        /// <summary>
        /// Builds one parameter set from the BO, runs the procedure, and maps its first table;
        /// responseCode and responseMessage come from the output parameters, not from the row
        /// count.
        /// </summary>
        public ResponseAssignFrameMasterBO AddUpdateGetAssignFrameMaster(AssignFrameMasterBO objAssignFrameMasterBO)
        {



            ResponseAssignFrameMasterBO obj = new ResponseAssignFrameMasterBO();
            try
            {

                // If HttpContext.Current or the "Setting" entry is missing, the
                // NullReferenceException raised here is caught below and reported as code "0".
                Hashtable setting = System.Web.HttpContext.Current.Application["Setting"] as Hashtable;
                var conn_string = setting["ConnectionString"] as string;


                CommandExecutor commandExecutor = new CommandExecutor(conn_string, true);
                DataSet ds = new DataSet();
                // The mapping below reads ds.Tables[0], so the procedure's first result set must
                // carry every column named there.
                string[] tablesNames = { "AssignFrameMaster" };

                SpParameters objSpPrameter = new SpParameters(RdbmsType.SqlServer);
                objSpPrameter.Add("@Action", DbType.String, objAssignFrameMasterBO.Action, ParameterDirection.Input);
                // Action is lowered before comparing, so "Save" and "SAVE" both take this branch;
                // a null Action throws here and ends in the catch.
                if (objAssignFrameMasterBO.Action.ToLower() == "save" || objAssignFrameMasterBO.Action.ToLower() == "update")
                {
                    if (objAssignFrameMasterBO.Action.ToLower() == "save")
                    {
                        // Save sends DBNull for the id, while update passes the caller's
                        // AssignFrameId.
                        objSpPrameter.Add("@AssignFrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPrameter.Add("@AssignFrameId", DbType.Int32, objAssignFrameMasterBO.AssignFrameId, ParameterDirection.Input);
                    }

                    objSpPrameter.Add("@FrameId", DbType.Int32, objAssignFrameMasterBO.FrameId, ParameterDirection.Input);
                    objSpPrameter.Add("@SchoolId", DbType.String, objAssignFrameMasterBO.SchoolId, ParameterDirection.Input);
                    objSpPrameter.Add("@BranchId", DbType.String, objAssignFrameMasterBO.BranchId, ParameterDirection.Input);
                    objSpPrameter.Add("@Title", DbType.String, objAssignFrameMasterBO.Title, ParameterDirection.Input);
                    objSpPrameter.Add("@SectionImage", DbType.String, objAssignFrameMasterBO.SectionImage, ParameterDirection.Input);
                    objSpPrameter.Add("@ThanksCategoryId", DbType.Int32, objAssignFrameMasterBO.ThanksCategoryId, ParameterDirection.Input);
                    objSpPrameter.Add("@FrameCategoryId", DbType.String, objAssignFrameMasterBO.FrameCategoryId, ParameterDirection.Input);
                    objSpPrameter.Add("@CategoryId", DbType.String, objAssignFrameMasterBO.CategoryId, ParameterDirection.Input);
                    objSpPrameter.Add("@IsActive", DbType.String, objAssignFrameMasterBO.IsActive, ParameterDirection.Input);
                    objSpPrameter.Add("@CreatedBy", DbType.String, objAssignFrameMasterBO.CreatedBy, ParameterDirection.Input);
                    // CreatedOn is sent as DBNull in both branches, whatever the BO holds.
                    objSpPrameter.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);



                }
                else
                {
                    // Remove needs only the id; any other action string sends every field as
                    // DBNull, so only @Action and @ipAddress carry values.
                    if (objAssignFrameMasterBO.Action.ToLower() == "remove")
                    {
                        objSpPrameter.Add("@AssignFrameId", DbType.Int32, objAssignFrameMasterBO.AssignFrameId, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPrameter.Add("@AssignFrameId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }

                    objSpPrameter.Add("@ThanksCategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@FrameCategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@CategoryId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@SchoolId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@BranchId", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@Title", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@SectionImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPrameter.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                }



                // The caller's IP address from CommonMethods is sent for every action.
                objSpPrameter.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);


                // Both output parameters are read back after execution; their initial 0 and empty
                // string are replaced by what the procedure sets.
                objSpPrameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPrameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);



                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddUpdategetAssignCategoryFrame]", ds, tablesNames, objSpPrameter);

                // Rcode becomes a string, so a returned 1 is stored as "1"; a null or DBNull
                // output turns into an empty string through Convert.ToString.
                string status = Convert.ToString(objSpPrameter.GetOutputParamValue("@Rcode"));

                string msg = Convert.ToString(objSpPrameter.GetOutputParamValue("@Rmessage"));

                // The same new list is stored on the instance and, when rows exist, placed in
                // responseObject, so both refer to one list object.
                List<AssignFrameMasterBO> objAssignFrameMasterBOList = new List<AssignFrameMasterBO>();
                this.objAssignFrameMasterBOList = objAssignFrameMasterBOList;



                if (ds != null)
                {
                    // Only the first table is read; a DataSet with no tables throws here and is
                    // reported through the catch.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToString turns DBNull columns into empty strings, but a
                            // DBNull AssignFrameId makes Convert.ToInt32 throw, and a missing
                            // column also throws, sending the whole call to the catch.
                            objAssignFrameMasterBOList.Add(new AssignFrameMasterBO
                            {
                                AssignFrameId = Convert.ToInt32(dr["AssignFrameId"]),
                                FrameCategoryId = Convert.ToString(dr["FrameCategoryId"]),
                                SchoolId = Convert.ToString(dr["SchoolId"]),
                                CompanyName = Convert.ToString(dr["CompanyName"]),
                                BranchId = Convert.ToString(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                FrameCategoryName = Convert.ToString(dr["FrameCategoryName"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                CategoryLogo = Convert.ToString(dr["CategoryLogo"]),
                                Title = Convert.ToString(dr["Title"]),
                                SectionImage = Convert.ToString(dr["SectionImage"]),
                                ThanksCategoryId = Convert.ToString(dr["ThanksCategoryId"]),
                                ThanksCategoryName = Convert.ToString(dr["ThanksCategoryName"]),
                                ThanksCategoryLogo = Convert.ToString(dr["ThanksCategoryLogo"]),
                                CategoryId = Convert.ToString(dr["CategoryId"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IpAddress = Convert.ToString(dr["IpAddress"])
                            });
                        }


                        obj.responseObject = objAssignFrameMasterBOList;
                        obj.responseCode = status;
                        // For example, three returned rows give RecordCount 3 and a three-item
                        // responseObject, with responseCode set to whatever Rcode the procedure
                        // returned.
                        obj.RecordCount = ds.Tables[0].Rows.Count;
                        obj.responseMessage = msg;

                    }
                    else
                    {
                        // With no rows the code and message are still reported, but responseObject
                        // is not assigned here.
                        obj.responseCode = status;
                        obj.responseMessage = msg;
                        obj.RecordCount = 0;


                    }
                }

            }
            catch (Exception ex)
            {
                // Any failure, from missing settings to a bad column value, yields code "0", zero
                // records and the exception text in place of the procedure's message.
                obj.responseCode = "0";

                obj.RecordCount = 0;
                obj.responseMessage = ex.Message;

            }

            return obj;
        }




    }

}
