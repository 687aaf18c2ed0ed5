/*
 * Runs the stored procedure [dbo].[StaffListForMenuAssign] for one action and branch, then turns
 * the rows of its first result table into StaffListForMenuAssignBO objects inside a
 * ResponseStaffListForMenuAssignBO. The connection string comes from the "Setting" hashtable in
 * HttpContext.Current.Application, so a call needs a live web request context. The procedure's
 * @Rcode and @Rmessage outputs become the response code and message. Any exception along the way
 * is caught and returned as code "0" with the exception text, so callers get a response object
 * instead of an exception.
 */
namespace BusinessLayer.SuperAdmin.API
{
    using BusinessLayer.SuperAdmin.BO;
    using dal;
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Data;
    using System.Web;

    /// <summary>
    /// Single shared instance for the application; list properties on it are rewritten by every
    /// call, while each call builds and returns its own list.
    /// </summary>
    public class StaffListForMenuAssign
    {
        /// <summary>
        /// Backing field for _getInstance; it stays null until the first read of that property.
        /// </summary>
        private static StaffListForMenuAssign staffListForMenuAssign = null; 

        /// <summary>
        /// Creates the instance on the first read and returns that same object on every later read.
        /// </summary>
        public static StaffListForMenuAssign _getInstance
        {
            get
            {
                if (staffListForMenuAssign == null)
                {
                    staffListForMenuAssign = new StaffListForMenuAssign();

                }
                return staffListForMenuAssign;
            }
        }

        /// <summary>
        /// Each call replaces this with a new list before filling it, so the property shows the
        /// rows of the most recent call.
        /// </summary>
        public List<StaffListForMenuAssignBO> objStaffListForMenuAssignBOList { get; set; }
        public List<StaffListForMenuAssignBO> objStaffListForMenuAssignImagesList { get; set; }

        public ResponseStaffListForMenuAssignBO AddUpdateGetStaffListForMenuAssign(StaffListForMenuAssignBO objStaffListForMenuAssignBO)
        {
            ResponseStaffListForMenuAssignBO objResponse = new ResponseStaffListForMenuAssignBO();
            try
            {
                // Needs a Hashtable under "Setting" that holds a "ConnectionString" entry; if
                // either is missing, the cast or ToString throws and the catch block returns code
                // "0".
                Hashtable htblSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objCommandExecutor = new CommandExecutor(htblSetting["ConnectionString"].ToString(), true);
                DataSet dataSet = new DataSet();
                // The single name given here labels the first table the procedure returns, which
                // the code reads as Tables[0].
                string[] tables = new string[] { "StaffListForMenuAssign" };
                SpParameters objSpParameters = new SpParameters(RdbmsType.SqlServer);
                objSpParameters.Add("@Action", DbType.String, objStaffListForMenuAssignBO.Action, ParameterDirection.Input);
                objSpParameters.Add("@BranchId", DbType.Int32, objStaffListForMenuAssignBO.BranchId, ParameterDirection.Input);

                // Output parameters are seeded with 0 and an empty string and read back after the
                // procedure has run.
                objSpParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[StaffListForMenuAssign]", dataSet, tables, objSpParameters);
                // Convert.ToString returns an empty string for null or DBNull, so a missing output
                // gives "" instead of throwing.
                string responseCode = Convert.ToString(objSpParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objSpParameters.GetOutputParamValue("@Rmessage"));
                List<StaffListForMenuAssignBO> objStaffListForMenuAssignBOList = new List<StaffListForMenuAssignBO>();
                // The property is pointed at the list before the loop fills it; if a row fails to
                // convert, the property keeps the rows added up to that point.
                this.objStaffListForMenuAssignBOList = objStaffListForMenuAssignBOList;
                if (dataSet != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the call ends
                    // in the catch branch.
                    if (dataSet.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            // Every listed column must exist. Convert.ToInt32 throws on DBNull for
                            // BranchId, StaffId or CreatedBy, which abandons the whole call, while
                            // the string columns turn DBNull into "".
                            objStaffListForMenuAssignBOList.Add(new StaffListForMenuAssignBO()
                            {

                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                StaffId = Convert.ToInt32(dr["StaffId"]),
                                StaffCode = Convert.ToString(dr["StaffCode"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                JoiningDate = Convert.ToString(dr["JoiningDate"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                AddressLine2 = Convert.ToString(dr["AddressLine2"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"])
                            });
                        }
                        objResponse.responseObject = objStaffListForMenuAssignBOList;
                        objResponse.responseCode = responseCode;
                        // Three returned rows, for example, give three objects in responseObject
                        // and a RecordCount of 3.
                        objResponse.RecordCount = dataSet.Tables[0].Rows.Count;
                        objResponse.responseMessage = responseMessage;

                    }
                    else
                    {
                        // With no rows, the procedure's code is still returned.
                        objResponse.responseCode = responseCode;
                        objResponse.responseMessage = responseMessage;
                        objResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // The catch path leaves responseObject unset and reports code "0" with the
                // exception's message.
                objResponse.responseCode = "0";
                objResponse.RecordCount = 0;
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
