/*
 * Runs fee group stored procedures on SQL Server and turns their results into ResponseFeeGroupBO
 * objects. Every public method follows the same path: read the connection string from the
 * application-wide "Setting" Hashtable, build an SpParameters set that ends with the @Rcode and
 * @Rmessage output parameters, run one stored procedure into a DataSet, then copy the output code,
 * the output message and the first result table into the response. The two save/update/get methods
 * map rows into FeeGroupList items. The three distribution methods serialize the first table to a
 * JSON string instead. Exceptions raised inside each method body are caught and returned as
 * responseCode "0" with the exception message. The one shared instance also exposes the latest
 * call's list through objFeeGroupList.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.GALMEVIO.BO;
using Newtonsoft.Json;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
namespace BusinessLayer.GALMEVIO.API
{
    /// <summary>
    /// Holds no per-request state except objFeeGroupList, which each public method overwrites, so
    /// after a call it reflects that call's result and nothing earlier.
    /// </summary>
    public class FeeGroup
    {
        #region SingleTon

        /// <summary>
        /// Created on the first read of _getInstance and then reused for as long as the static
        /// field lives.
        /// </summary>
        private static FeeGroup feeGroup;

        public static FeeGroup _getInstance
        {
            get
            {
                // The null check creates the instance only on the first read; later reads return
                // the same object, so objFeeGroupList is shared by every caller of _getInstance.
                if (feeGroup == null)
                {
                    feeGroup = new FeeGroup();
                }
                return feeGroup;
            }
        }
        #endregion

        /// <summary>
        /// Assigned during result mapping in every public method: the two save/update/get methods
        /// point it at the same list they fill, and the distribution methods reset it to an empty
        /// list.
        /// </summary>
        public List<FeeGroupList> objFeeGroupList { get; set; }

        public ResponseFeeGroupBO SaveUpdateGetFeeGroup(FeeGroupBO objFeeGroupBO)
        {
            ResponseFeeGroupBO objResponseFeeGroupBO = new ResponseFeeGroupBO();
            try
            {
                // Needs a live HttpContext whose Application["Setting"] is a Hashtable with a
                // "ConnectionString" entry; otherwise the cast or the ToString call throws and the
                // catch turns that into an error response.
                Hashtable htb = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htb["ConnectionString"].ToString(), true);
                DataSet dsFeeGroup = new DataSet();

                string[] strTableName = { "Fee Group" };

                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@Action", DbType.String, objFeeGroupBO.Action, ParameterDirection.Input);
                // These are the defaults when feeGroupList is empty, because the loops below then
                // never run. An empty list therefore sends BranchId 0, FeeGroupId 0, CreatedBy 0
                // and an empty FeeGroup, and the empty IsActive maps to 0.
                string FeeGroup ="";
                string IsActive = "";
                int BranchId = 0;
                int FeeGroupId = 0;
                int CreatedBy = 0;
                if (objFeeGroupBO.Action.ToLower() == "save")
                {
                    // Only the last element counts: each pass overwrites the locals, so a list of
                    // three groups saves just the third.
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {
                       
                        BranchId = lst.BranchId;
                        FeeGroupId = lst.FeeGroupId;
                        FeeGroup = lst.FeeGroup;
                        IsActive = lst.IsActive;
                        CreatedBy = lst.CreatedBy;
                    }
                    
                    // A new row takes no id from the caller: @FeeGroupId is sent as DBNull even
                    // though FeeGroupId was read above.
                    objSpPara.Add("@FeeGroupId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, FeeGroup, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // The comparison ignores case, so "Active" or "ACTIVE" become 1 and anything
                    // else, including "Inactive" or an empty string, becomes 0. A null IsActive
                    // taken from the list throws here.
                    if (IsActive.ToLower() == "active")
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    // The caller's IP address goes with every action that matches one of the four
                    // branches, reads included.
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFeeGroupBO.Action.ToLower() == "update")
                {
                    // The last element again supplies every value, but unlike save, its FeeGroupId
                    // is sent as @FeeGroupId.
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {
                        FeeGroup = lst.FeeGroup;
                        BranchId = lst.BranchId;
                        IsActive = lst.IsActive;
                        CreatedBy = lst.CreatedBy;
                        FeeGroupId = lst.FeeGroupId;
                    }
                    objSpPara.Add("@FeeGroupId", DbType.Int32, FeeGroupId, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, FeeGroup, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.String, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFeeGroupBO.Action.ToLower() == "get")
                {
                    // Only BranchId is read for get, taken from the last element or left at 0 for
                    // an empty list; every other input is sent as DBNull.
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {

                        BranchId = lst.BranchId;
                    }
                    objSpPara.Add("@FeeGroupId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFeeGroupBO.Action.ToLower() == "delete")
                {
                    // Delete sends only the FeeGroupId and BranchId of the last element; the
                    // remaining inputs go as DBNull.
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {

                        BranchId = lst.BranchId;
                        FeeGroupId = lst.FeeGroupId;
                    }
                    objSpPara.Add("@FeeGroupId", DbType.Int32, FeeGroupId, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                // Both outputs are read back by name after the procedure runs; @Rcode is a 16-bit
                // integer and @Rmessage a string.
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFeeGroup", dsFeeGroup, strTableName, objSpPara);

                // Convert.ToString yields an empty string for a null or DBNull output instead of
                // throwing.
                string sRespCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string sRespMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                List<FeeGroupList> lstFeeGroup = new List<FeeGroupList>();
                // objFeeGroupList and lstFeeGroup are the same list, so the rows added below are
                // visible through the property once the method returns.
                objFeeGroupList = lstFeeGroup;
                if (dsFeeGroup != null)
                {
                    // Only the first result table is read, and a table with zero rows takes the
                    // fixed no-rows branch below.
                    if (dsFeeGroup.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsFeeGroup.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull BranchId, FeeGroupId or
                            // CreatedBy, which abandons the whole response for the catch result
                            // instead of returning partial rows; the string columns turn DBNull
                            // into empty strings.
                            lstFeeGroup.Add(new FeeGroupList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            }); ;
                        }
                        // The rows are wrapped in a single FeeGroupBO, so responseObject is a
                        // one-item list whose feeGroupList holds every row.
                        List<FeeGroupBO> lstBO = new List<FeeGroupBO>();
                        lstBO.Add(new FeeGroupBO()
                        {
                            feeGroupList = lstFeeGroup

                        });
                        // The procedure's own code and message are passed on only when rows came
                        // back. RecordCount equals the number of mapped rows: four rows give
                        // RecordCount 4 and a feeGroupList of four items.
                        objResponseFeeGroupBO.responseCode = sRespCode;
                        objResponseFeeGroupBO.responseMessage = sRespMessage;
                        objResponseFeeGroupBO.RecordCount = dsFeeGroup.Tables[0].Rows.Count;
                        objResponseFeeGroupBO.responseObject = lstBO;
                    }
                    else
                    {
                        // With no rows, the procedure's @Rcode and @Rmessage are replaced by this
                        // fixed message and code "0". This holds for every action, so a save,
                        // update or delete whose procedure selects nothing also reports code "0".
                        // responseObject is not assigned here.
                        objResponseFeeGroupBO.responseMessage = "Record not exist in database";
                        objResponseFeeGroupBO.RecordCount = 0;
                        objResponseFeeGroupBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only code and message are set here; RecordCount and responseObject keep the
                // values the response had when it was created.
                objResponseFeeGroupBO.responseCode = "0";
                objResponseFeeGroupBO.responseMessage = ex.Message;
            }
            return objResponseFeeGroupBO;
        }



        /// <summary>
        /// Follows the same steps as SaveUpdateGetFeeGroup, but calls
        /// Fee.AddUpdateGetFeeGroupNewCommon and handles save, get, update and changestatus, with
        /// no delete branch. Rows are mapped with creator name, date and time columns instead of
        /// CreatedBy and CreatedOn.
        /// </summary>
        public ResponseFeeGroupBO SaveUpdateGetFeeGroupNewCommon(FeeGroupBO objFeeGroupBO)
        {
            ResponseFeeGroupBO objResponseFeeGroupBO = new ResponseFeeGroupBO();
            try
            {
                DataSet dsFeeGroup = new DataSet();

                Hashtable htb = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htb["ConnectionString"].ToString(), true);

                string[] strTableName = { "Fee Group" };

                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);
                objSpPara.Add("@Action", DbType.String, objFeeGroupBO.Action, ParameterDirection.Input);
                string FeeGroup = "";
                string IsActive = "";
                int BranchId = 0;
                int FeeGroupId = 0;
                int CreatedBy = 0;

                // Each branch again takes its values from the last feeGroupList element and falls
                // back to the defaults above when the list is empty.
                if (objFeeGroupBO.Action.ToLower() == "save")
                {
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {

                        BranchId = lst.BranchId;
                        FeeGroupId = lst.FeeGroupId;
                        FeeGroup = lst.FeeGroup;
                        IsActive = lst.IsActive;
                        CreatedBy = lst.CreatedBy;
                    }
                    objSpPara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroupId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, FeeGroup, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    if (IsActive.ToLower() == "active")
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }
                else if (objFeeGroupBO.Action.ToLower() == "get")
                {
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {

                        BranchId = lst.BranchId;
                    }
                    objSpPara.Add("@FeeGroupId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }


                else if (objFeeGroupBO.Action.ToLower() == "update")
                {
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {
                        FeeGroup = lst.FeeGroup;
                        BranchId = lst.BranchId;
                        IsActive = lst.IsActive;
                        CreatedBy = lst.CreatedBy;
                        FeeGroupId = lst.FeeGroupId;
                    }
                    objSpPara.Add("@FeeGroupId", DbType.Int32, FeeGroupId, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, FeeGroup, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, CreatedBy, ParameterDirection.Input);
                    // As in the other method, only a case-insensitive "active" maps to 1 and
                    // everything else, including an empty string, maps to 0.
                    if (IsActive.ToLower() == "active")
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 1, ParameterDirection.Input);
                    }
                    else
                    {
                        objSpPara.Add("@IsActive", DbType.Int32, 0, ParameterDirection.Input);
                    }
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                else if (objFeeGroupBO.Action.ToLower() == "changestatus")
                {
                    // changestatus reads BranchId, FeeGroupId and IsActive from the last element.
                    // The group name and creator go as DBNull.
                    foreach (var lst in objFeeGroupBO.feeGroupList)
                    {

                        BranchId = lst.BranchId;
                        FeeGroupId = lst.FeeGroupId;
                        IsActive = lst.IsActive;
                    }
                    objSpPara.Add("@FeeGroupId", DbType.Int32, FeeGroupId, ParameterDirection.Input);
                    objSpPara.Add("@FeeGroup", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objSpPara.Add("@BranchId", DbType.Int32, BranchId, ParameterDirection.Input);
                    objSpPara.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // IsActive is passed as read from the list; it does not go through the
                    // "active" to 1 mapping that save and update use.
                    objSpPara.Add("@IsActive", DbType.Int32, IsActive, ParameterDirection.Input);
                    objSpPara.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                }

                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "Fee.AddUpdateGetFeeGroupNewCommon", dsFeeGroup, strTableName, objSpPara);

                string sRespCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string sRespMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                List<FeeGroupList> lstFeeGroup = new List<FeeGroupList>();
                // Set on every call, so the shared property holds only this call's rows.
                objFeeGroupList = lstFeeGroup;
                if (dsFeeGroup != null)
                {
                    if (dsFeeGroup.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsFeeGroup.Tables[0].Rows)
                        {
                            // This procedure's rows must carry CreatedByName, CreatedDate and
                            // CreatedTime. A missing column makes the DataRow indexer throw an
                            // ArgumentException, which the catch returns as an error response.
                            lstFeeGroup.Add(new FeeGroupList()
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                FeeGroupId = Convert.ToInt32(dr["FeeGroupId"]),
                                FeeGroup = Convert.ToString(dr["FeeGroup"]),
                                IsActive = Convert.ToString(dr["IsActive"]),
                                CreatedByName = Convert.ToString(dr["CreatedByName"]),
                                CreatedDate = Convert.ToString(dr["CreatedDate"]),
                                CreatedTime = Convert.ToString(dr["CreatedTime"]),
                            }); ;
                        }
                        List<FeeGroupBO> lstBO = new List<FeeGroupBO>();
                        lstBO.Add(new FeeGroupBO()
                        {
                            feeGroupList = lstFeeGroup

                        });
                        objResponseFeeGroupBO.responseCode = sRespCode;
                        objResponseFeeGroupBO.responseMessage = sRespMessage;
                        objResponseFeeGroupBO.RecordCount = dsFeeGroup.Tables[0].Rows.Count;
                        objResponseFeeGroupBO.responseObject = lstBO;
                    }
                    else
                    {
                        // Same fixed no-rows response as in SaveUpdateGetFeeGroup; it replaces the
                        // procedure's own code and message.
                        objResponseFeeGroupBO.responseMessage = "Record not exist in database";
                        objResponseFeeGroupBO.RecordCount = 0;
                        objResponseFeeGroupBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                objResponseFeeGroupBO.responseCode = "0";
                objResponseFeeGroupBO.responseMessage = ex.Message;
            }
            return objResponseFeeGroupBO;
        }
        
        public ResponseFeeGroupBO GetStudentDistributionFeeGroupWise(FeeGroupBO objFeeGroupBO)
        {
            ResponseFeeGroupBO objResponseFeeGroupBO = new ResponseFeeGroupBO();
            try
            {
                DataSet dsApplication = new DataSet();
                string jsonTotalFeeGroupComponentWise = string.Empty;
                Hashtable htb = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htb["ConnectionString"].ToString(), true);
                
                string[] strTableName = { "Fee Group" };

                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);

                // BranchId comes straight from objFeeGroupBO, not from feeGroupList as in the
                // save/update/get methods, so feeGroupList is never touched here.
                objSpPara.Add("@BranchId", DbType.String, objFeeGroupBO.BranchId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[StudentDistributionFeeGroupWise]", dsApplication, strTableName, objSpPara);

                string sRespCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string sRespMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                // Reset to an empty list, so after this call the shared property no longer exposes
                // rows from an earlier save/update/get call.
                objFeeGroupList = new List<FeeGroupList>();
                if (dsApplication != null)
                {
                    // An empty first table leaves the JSON as an empty string. A response object
                    // is still returned with the procedure's code and message and RecordCount 0,
                    // whereas the save/update/get methods substitute a fixed message.
                    if (dsApplication.Tables[0].Rows.Count > 0)
                    {
                        // Json.NET writes a DataTable as an array of objects keyed by column name;
                        // two rows with columns A and B become [{"A":..,"B":..},{"A":..,"B":..}].
                        jsonTotalFeeGroupComponentWise = JsonConvert.SerializeObject(dsApplication.Tables[0]);

                    }
                    List<FeeGroupBO> lstBO = new List<FeeGroupBO>();
                    // In this branch responseObject is a one-item list, and the whole payload sits
                    // in its dtasstring.
                    lstBO.Add(new FeeGroupBO()
                    {
                        dtasstring = jsonTotalFeeGroupComponentWise

                    });
                    objResponseFeeGroupBO.responseCode = sRespCode;
                    objResponseFeeGroupBO.RecordCount = dsApplication.Tables[0].Rows.Count;
                    objResponseFeeGroupBO.responseObject = lstBO;
                    objResponseFeeGroupBO.responseMessage = sRespMessage;
                }

                else
                {
                    objResponseFeeGroupBO.responseMessage = "Record not exist in database";
                    objResponseFeeGroupBO.RecordCount = 0;
                    objResponseFeeGroupBO.responseCode = "0";
                }

            }
            catch (Exception ex)
            {
                objResponseFeeGroupBO.responseCode = "0";
                objResponseFeeGroupBO.responseMessage = ex.Message;
            }
            return objResponseFeeGroupBO;
        }

        /// <summary>
        /// Same flow as GetStudentDistributionFeeGroupWise, but calls
        /// [Fee].[StudentDistributionFeeGroupGenderWise]. The first result table comes back as JSON
        /// in dtasstring, and RecordCount counts its rows.
        /// </summary>
        public ResponseFeeGroupBO GetStudentDistributionFeeGroupGenderWise(FeeGroupBO objFeeGroupBO)
        {
            ResponseFeeGroupBO objResponseFeeGroupBO = new ResponseFeeGroupBO();
            try
            {
                DataSet dsApplication = new DataSet();
                string jsonTotalFeeGroupComponentWise = string.Empty;
                Hashtable htb = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htb["ConnectionString"].ToString(), true);

                string[] strTableName = { "Fee Group" };

                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);

                objSpPara.Add("@BranchId", DbType.String, objFeeGroupBO.BranchId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[StudentDistributionFeeGroupGenderWise]", dsApplication, strTableName, objSpPara);

                string sRespCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string sRespMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                objFeeGroupList = new List<FeeGroupList>();
                if (dsApplication != null)
                {
                    // An empty table still yields a response carrying the procedure's code and
                    // message, with an empty JSON string and RecordCount 0.
                    if (dsApplication.Tables[0].Rows.Count > 0)
                    {
                        jsonTotalFeeGroupComponentWise = JsonConvert.SerializeObject(dsApplication.Tables[0]);

                    }
                    List<FeeGroupBO> lstBO = new List<FeeGroupBO>();
                    lstBO.Add(new FeeGroupBO()
                    {
                        dtasstring = jsonTotalFeeGroupComponentWise

                    });
                    objResponseFeeGroupBO.responseCode = sRespCode;
                    objResponseFeeGroupBO.RecordCount = dsApplication.Tables[0].Rows.Count;
                    objResponseFeeGroupBO.responseObject = lstBO;
                    objResponseFeeGroupBO.responseMessage = sRespMessage;
                }

                else
                {
                    objResponseFeeGroupBO.responseMessage = "Record not exist in database";
                    objResponseFeeGroupBO.RecordCount = 0;
                    objResponseFeeGroupBO.responseCode = "0";
                }

            }
            catch (Exception ex)
            {
                objResponseFeeGroupBO.responseCode = "0";
                objResponseFeeGroupBO.responseMessage = ex.Message;
            }
            return objResponseFeeGroupBO;
        }

        /// <summary>
        /// Same flow again, against [Fee].[TypeWiseStdDistribution], with BranchId as the only
        /// input.
        /// </summary>
        public ResponseFeeGroupBO GetStudentDistributiontype(FeeGroupBO objFeeGroupBO)
        {
            ResponseFeeGroupBO objResponseFeeGroupBO = new ResponseFeeGroupBO();
            try
            {
                DataSet dsApplication = new DataSet();
                string jsonTotalFeeGroupComponentWise = string.Empty;
                Hashtable htb = (Hashtable)System.Web.HttpContext.Current.Application["Setting"];
                CommandExecutor cmdExecutor = new CommandExecutor(htb["ConnectionString"].ToString(), true);

                string[] strTableName = { "Fee Group" };

                SpParameters objSpPara = new SpParameters(RdbmsType.SqlServer);

                objSpPara.Add("@BranchId", DbType.String, objFeeGroupBO.BranchId, ParameterDirection.Input);
                objSpPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objSpPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Fee].[TypeWiseStdDistribution]", dsApplication, strTableName, objSpPara);

                string sRespCode = Convert.ToString(objSpPara.GetOutputParamValue("@Rcode"));
                string sRespMessage = Convert.ToString(objSpPara.GetOutputParamValue("@Rmessage"));

                objFeeGroupList = new List<FeeGroupList>();
                if (dsApplication != null)
                {
                    // The JSON is filled only when rows exist; otherwise dtasstring stays empty
                    // and RecordCount is 0.
                    if (dsApplication.Tables[0].Rows.Count > 0)
                    {
                        jsonTotalFeeGroupComponentWise = JsonConvert.SerializeObject(dsApplication.Tables[0]);

                    }
                    List<FeeGroupBO> lstBO = new List<FeeGroupBO>();
                    lstBO.Add(new FeeGroupBO()
                    {
                        dtasstring = jsonTotalFeeGroupComponentWise

                    });
                    objResponseFeeGroupBO.responseCode = sRespCode;
                    objResponseFeeGroupBO.RecordCount = dsApplication.Tables[0].Rows.Count;
                    objResponseFeeGroupBO.responseObject = lstBO;
                    objResponseFeeGroupBO.responseMessage = sRespMessage;
                }

                else
                {
                    objResponseFeeGroupBO.responseMessage = "Record not exist in database";
                    objResponseFeeGroupBO.RecordCount = 0;
                    objResponseFeeGroupBO.responseCode = "0";
                }

            }
            catch (Exception ex)
            {
                objResponseFeeGroupBO.responseCode = "0";
                objResponseFeeGroupBO.responseMessage = ex.Message;
            }
            return objResponseFeeGroupBO;
        }
    }
}
