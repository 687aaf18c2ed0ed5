/*
 * Runs the [examptc].[AddUpdateGetWishesCategory] stored procedure for a wishes-category request
 * and returns a ResponseWishesCategoryMasterBO. AddUpdateGetWishesCategoryMaster fills the same
 * eight inputs for save, get, update and changestatus; the actions differ only in which inputs are
 * null. It adds @Rcode and @Rmessage, executes, then maps every row of the first result table into
 * WishesCategoryMasterBO items. That list is also stored on the shared instance that _getInstance
 * returns. Any exception, such as one from a null Action, yields code "0", the exception message
 * and a count of 0.
 */
using dal;
using BusinessLayer.SuperAdmin.BO;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.CommonClass;

namespace BusinessLayer.SuperAdmin.API
{
    public class WishesCategoryMaster
    {
        private static WishesCategoryMaster wishesCategoryMaster;

        /// <summary>
        /// The first read creates the instance and later reads return it, so callers share
        /// objWishesCategoryMasterBOList.
        /// </summary>
        public static WishesCategoryMaster _getInstance
        {
            get
            {
                if (wishesCategoryMaster == null)
                {
                    wishesCategoryMaster = new WishesCategoryMaster();
                }
                return wishesCategoryMaster;
            }
        }
        public List<WishesCategoryMasterBO> objWishesCategoryMasterBOList { get; set; }
        /// <summary>
        /// Api used to Add, Update and Get WishesCategoryMaster
        /// </summary>
        /// <param name="objWishesCategoryMasterBO"></param>
        /// <returns></returns>
        public ResponseWishesCategoryMasterBO AddUpdateGetWishesCategoryMaster(WishesCategoryMasterBO objWishesCategoryMasterBO)
        {
            ResponseWishesCategoryMasterBO objresponseWishesCategoryMasterBO = new ResponseWishesCategoryMasterBO();
            try
            {
                Hashtable htCon = new Hashtable();
                // The connection string is looked up in the "Setting" Hashtable in application
                // state. This line throws when there is no current HttpContext or no such entry.
                CommandExecutor objExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The single name "Category Image" is passed with ds to ExecuteDataSet, and only
                // ds.Tables[0] is read afterward.
                string[] strArray_tblName = { "Category Image" };

                SpParameters spDetails = new SpParameters(CommandExecutor.RdbmsType);
                spDetails.Add("@Action", DbType.String, objWishesCategoryMasterBO.Action, ParameterDirection.Input);
                // Branch, school and group ids are sent for each of the four actions. @IPAddress
                // is added inside each branch, so an unrecognised Action sends only @Action and
                // the two outputs.
                if (objWishesCategoryMasterBO.Action.ToLower() == "save")
                {
                    spDetails.Add("@BranchId", DbType.Int32, objWishesCategoryMasterBO.BranchId, ParameterDirection.Input);
                    spDetails.Add("@SchoolId", DbType.Int32, objWishesCategoryMasterBO.SchoolId, ParameterDirection.Input);
                    spDetails.Add("@GroupId", DbType.Int32, objWishesCategoryMasterBO.GroupId, ParameterDirection.Input);
                    // Save sends a null @CategoryId along with the name, IsActive and CreatedBy.
                    spDetails.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CategoryName", DbType.String, objWishesCategoryMasterBO.CategoryName, ParameterDirection.Input);
                    // IsActive is passed as the request's number, with no text-to-flag mapping.
                    spDetails.Add("@IsActive", DbType.Int32, objWishesCategoryMasterBO.IsActive, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, objWishesCategoryMasterBO.CreatedBy, ParameterDirection.Input);
                    spDetails.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesCategoryMasterBO.Action.ToLower() == "get")
                {
                    // Get sends the branch, school and group ids, with null for the category
                    // fields, IsActive and CreatedBy.
                    spDetails.Add("@BranchId", DbType.Int32, objWishesCategoryMasterBO.BranchId, ParameterDirection.Input);
                    spDetails.Add("@SchoolId", DbType.Int32, objWishesCategoryMasterBO.SchoolId, ParameterDirection.Input);
                    spDetails.Add("@GroupId", DbType.Int32, objWishesCategoryMasterBO.GroupId, ParameterDirection.Input);
                    spDetails.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesCategoryMasterBO.Action.ToLower() == "update")
                {
                    spDetails.Add("@BranchId", DbType.Int32, objWishesCategoryMasterBO.BranchId, ParameterDirection.Input);
                    spDetails.Add("@SchoolId", DbType.Int32, objWishesCategoryMasterBO.SchoolId, ParameterDirection.Input);
                    spDetails.Add("@GroupId", DbType.Int32, objWishesCategoryMasterBO.GroupId, ParameterDirection.Input);
                    // Update sends the category id, name and CreatedBy, with @IsActive null.
                    spDetails.Add("@CategoryId", DbType.Int32, objWishesCategoryMasterBO.CategoryId, ParameterDirection.Input);
                    spDetails.Add("@CategoryName", DbType.String, objWishesCategoryMasterBO.CategoryName, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, objWishesCategoryMasterBO.CreatedBy, ParameterDirection.Input);
                    spDetails.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objWishesCategoryMasterBO.Action.ToLower() == "changestatus")
                {
                    spDetails.Add("@BranchId", DbType.Int32, objWishesCategoryMasterBO.BranchId, ParameterDirection.Input);
                    spDetails.Add("@SchoolId", DbType.Int32, objWishesCategoryMasterBO.SchoolId, ParameterDirection.Input);
                    spDetails.Add("@GroupId", DbType.Int32, objWishesCategoryMasterBO.GroupId, ParameterDirection.Input);
                    // Changestatus sends the category id and IsActive and leaves the name and
                    // CreatedBy null.
                    spDetails.Add("@CategoryId", DbType.Int32, objWishesCategoryMasterBO.CategoryId, ParameterDirection.Input);
                    spDetails.Add("@CategoryName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@IsActive", DbType.Int32, objWishesCategoryMasterBO.IsActive, ParameterDirection.Input);
                    spDetails.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spDetails.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                spDetails.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spDetails.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The output values are read after the call returns. If the procedure yields no
                // result set, ds.Tables[0] below throws and the catch reports code "0".
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[AddUpdateGetWishesCategory]", ds, strArray_tblName, spDetails);
                var strResponseCode = Convert.ToString(spDetails.GetOutputParamValue("@Rcode"));
                var strResponseMessage = Convert.ToString(spDetails.GetOutputParamValue("@Rmessage"));

                List<WishesCategoryMasterBO> objWishesCategoryMasterBOList = new List<WishesCategoryMasterBO>();
                // The shared property is replaced on every call, including save, update and
                // changestatus.
                this.objWishesCategoryMasterBOList = objWishesCategoryMasterBOList;
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Rows are mapped for every action, not only get. TotalMember is read
                            // as a string, while the ids and IsActive use Convert.ToInt32, which
                            // throws on DBNull and fails the whole call. A missing column throws
                            // ArgumentException in the same way.
                            objWishesCategoryMasterBOList.Add(new WishesCategoryMasterBO
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                GroupId = Convert.ToInt32(dr["GroupId"]),
                                GroupName = Convert.ToString(dr["GroupName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                FrameImage = Convert.ToString(dr["FrameImage"]),
                                TotalMember = Convert.ToString(dr["TotalMember"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }

                        objresponseWishesCategoryMasterBO.responseObject = objWishesCategoryMasterBOList;
                        objresponseWishesCategoryMasterBO.responseCode = strResponseCode;
                        // RecordCount is the number of result rows, which equals the number of
                        // list items; 5 rows give 5.
                        objresponseWishesCategoryMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                        objresponseWishesCategoryMasterBO.responseMessage = strResponseMessage;
                    }
                    else
                    {
                        // When there are no rows, the procedure's code and message still go back
                        // with a count of 0.
                        objresponseWishesCategoryMasterBO.responseCode = strResponseCode;
                        objresponseWishesCategoryMasterBO.responseMessage = strResponseMessage;
                        objresponseWishesCategoryMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // responseObject is left unset, so a failed call returns no list even if some rows
                // were mapped before the error.
                objresponseWishesCategoryMasterBO.responseCode = "0";
                objresponseWishesCategoryMasterBO.RecordCount = 0;
                objresponseWishesCategoryMasterBO.responseMessage = ex.Message;
            }
            return objresponseWishesCategoryMasterBO;
        }
    }
}
