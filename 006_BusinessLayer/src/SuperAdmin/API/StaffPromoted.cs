/*
 * Wraps two stored procedures for staff promotion, each reached through a lazily created shared
 * instance. AddUpdateGetStaffPromoted sends a branch, creator and active flag to Dbo.StaffPromoted
 * and maps each returned row to a StaffPromotedBO. AddStaffPromoted sends an action, old and new
 * branch ids and a staff id list to dbo.AddStaffPromoted, then returns the whole first result
 * table serialized as JSON inside one StaffPromotedBO. Both methods read the connection string
 * from the application's "Setting" hashtable, read @Rcode and @Rmessage back as the response code
 * and message, and overwrite the same objStaffPromotedBOList property. Any exception becomes code
 * "0" with the exception text.
 */
namespace BusinessLayer.SuperAdmin.API
{
    using BusinessLayer.SuperAdmin.BO;
    using dal;
    using Newtonsoft.Json;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;

    /// <summary>
    /// Instances are reached through _getInstance, which returns one object for the whole
    /// application.
    /// </summary>
    public class StaffPromoted
    {
        /// <summary>
        /// Stays null until _getInstance is first read.
        /// </summary>
        private static StaffPromoted staffPromoted = null;

        /// <summary>
        /// Creates the instance on the first read and returns that same object on later reads.
        /// </summary>
        public static StaffPromoted _getInstance
        {
            get
            {
                if (staffPromoted == null)
                {
                    staffPromoted = new StaffPromoted();

                }
                return staffPromoted;
            }
        }



        /// <summary>
        /// Both methods replace this with their own new list on each call, so it holds whatever the
        /// most recent call of either method built.
        /// </summary>
        public List<StaffPromotedBO> objStaffPromotedBOList { get; set; }
        public ResponseStaffPromotedBO AddUpdateGetStaffPromoted(StaffPromotedBO objStaffPromotedBO)
        {
            ResponseStaffPromotedBO objResponse = new ResponseStaffPromotedBO();
            try
            {
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dataSet = new DataSet();
                string[] tables = new string[] { "staff Promoted" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffPromotedBO.BranchId, ParameterDirection.Input);
                // @PromoteId is always sent as DBNull, whatever PromoteId the passed object holds.
                objSpParameters.Add("@PromoteId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                objSpParameters.Add("@CreatedBy", DbType.Int32, objStaffPromotedBO.CreatedBy, ParameterDirection.Input);
                // The active flag is passed as an Int32, not as a boolean.
                objSpParameters.Add("@IsActive", DbType.Int32, objStaffPromotedBO.IsActive, ParameterDirection.Input);
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Dbo.StaffPromoted", dataSet, tables, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<StaffPromotedBO> objStaffPromotedBOList = new List<StaffPromotedBO>();
                this.objStaffPromotedBOList = objStaffPromotedBOList;
                if (dataSet != null)
                {
                    // When there are no rows, responseObject is left unset, and Tables[0] throws
                    // if no result set came back at all.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Only these four columns are mapped, and other properties keep their
                            // defaults. PromoteId, BranchId or IsActive holding DBNull makes
                            // Convert.ToInt32 throw, which sends the whole call to the catch
                            // branch.
                            objStaffPromotedBOList.Add(new StaffPromotedBO()
                            {
                                PromoteId = Convert.ToInt32(dr["PromoteId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),

                                IsActive = Convert.ToInt32(dr["IsActive"]),
                            });
                        }
                        objResponse.responseObject = objStaffPromotedBOList;
                        objResponse.responseCode = responseCode;
                        // RecordCount equals the number of result rows, which is also the number
                        // of objects in responseObject.
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;

                    }
                    else
                    {
                        // An empty result carries the code and leaves responseObject null.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch path reports code "0" and the exception message and leaves
                // responseObject unset.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
        /// <summary>
        ///////// Add StaffPromoted
        /// </summary>
        public ResponseStaffPromotedBO AddStaffPromoted(StaffPromotedBO objStaffPromotedBO)
        {
            ResponseStaffPromotedBO objResponse = new ResponseStaffPromotedBO();
            try
            {
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dataSet = new DataSet();
                string[] tables = new string[] { "staff Promoted" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                // Action, the two branch ids and StaffIdList are passed straight to the procedure.
                // StaffIdList goes as one string and is not split or checked here.
                objSpParameters.Add("@Action", DbType.String, objStaffPromotedBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@OldBranchId", DbType.Int32, objStaffPromotedBO.OldBranchId, ParameterDirection.Input);
                objSpParameters.Add("@NewBranchId", DbType.Int32, objStaffPromotedBO.NewBranchId, ParameterDirection.Input);
                objSpParameters.Add("@StaffIdList", DbType.String, objStaffPromotedBO.StaffIdList, ParameterDirection.Input);

                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "dbo.AddStaffPromoted", dataSet, tables, objSpParameters);
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<StaffPromotedBO> objStaffPromotedBOList = new List<StaffPromotedBO>();
                this.objStaffPromotedBOList = objStaffPromotedBOList;
                // This method has no row-count check. Any result table, even an empty one, yields
                // one object whose StaffIdList is the JSON of the whole table.
                if (dataSet != null)
                {
                    objStaffPromotedBOList.Add(new StaffPromotedBO
                    {
                        StaffIdList = JsonConvert.SerializeObject(dataSet.Tables[0])
                    });
                    objResponse.responseObject = objStaffPromotedBOList;
                    objResponse.responseCode = responseCode;
                    // RecordCount counts the table's rows even though responseObject always holds
                    // a single wrapper object.
                    objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                    objResponse.responseMessage = responseMessage;
                }
            }
            catch (Exception ex)
            {
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
