/*
 * Reads and writes branch hashtags, parents' app menus, referral offers and per-user referral
 * codes through SQL Server stored procedures. Each method reads the connection string from the
 * application-wide Setting table, builds the procedure's inputs plus @Rcode and @Rmessage outputs,
 * runs it, and returns a ResponseClass. Six methods map the rows of the first result table into
 * DTOs. In those six, an empty first table replaces the procedure's code and message with "0" and
 * "No Record Found!!!". SaveUserUsedReferalCode reads no rows and judges only by @Rcode. Every
 * method catches exceptions and returns them as code "0" with the message, and no call depends on
 * another having run first.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {
        /// <summary>
        /// Reads or changes hashtags for one branch and app through a single procedure, with Action
        /// choosing the operation. A success returns the rows of the first result table. Errors
        /// never throw to the caller; they come back as responseCode "0" with the error text.
        /// </summary>
        public ResponseClass<HashTagDTO> GetHashTagBranchWise(HashTagDTO objHashTagDTO)
        {
            // The response is created outside the try so the catch can still return it. The fields
            // the catch leaves alone, recordCount and responseObject, keep whatever the try had
            // set before the failure.
            ResponseClass<HashTagDTO> objRes = new ResponseClass<HashTagDTO>();

            try
            {
                // The connection string is read from the Application["Setting"] table on each
                // call. If that entry is missing, or there is no current HttpContext, the call
                // fails and is returned as responseCode "0".
                Hashtable htSetting = new Hashtable();
                // The cast expects the Application entry to hold a Hashtable; any other type
                // throws InvalidCastException, which the catch reports as "0".
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                // A new executor is built from that string on each call, and it lives only for
                // this call.
                CommandExecutor cmdExec = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The name here labels the first result set, but the rows are read by position
                // through Tables[0], so the hashtag rows must come back as the procedure's first
                // result set.
                string[] tableName = new string[] { "Tag Master" };
                dal.SpParameters sparameter = new dal.SpParameters(RdbmsType.SqlServer);
                // @Action carries the caller's text unchanged, so the procedure receives "GET" if
                // that was passed, even though the checks below compare a lower-cased copy.
                sparameter.Add("@Action", DbType.String, objHashTagDTO.Action, ParameterDirection.Input);
                // Action is lower-cased before comparison, so "Get", "GET" and "get" behave alike.
                // A null Action throws here, and the catch turns it into responseCode "0" carrying
                // the exception message.
                if (objHashTagDTO.Action.ToLower() == "get")
                {
                    // For get, Id, HashTag and IsActive are sent as DBNull, leaving school, branch
                    // and app type as the only filled inputs.
                    sparameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    sparameter.Add("@SchoolId", DbType.Int32, objHashTagDTO.SchoolId, ParameterDirection.Input);
                    sparameter.Add("@BranchId", DbType.Int32, objHashTagDTO.BranchId, ParameterDirection.Input);
                    // The DTO's AppName is the value sent as @AppType; all four branches use this
                    // same mapping.
                    sparameter.Add("@AppType", DbType.String, objHashTagDTO.AppName, ParameterDirection.Input);
                    sparameter.Add("@HashTag", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sparameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objHashTagDTO.Action.ToLower() == "save" || objHashTagDTO.Action.ToLower() == "update")
                {
                    // Save and update share one branch; only update passes the caller's Id, and
                    // save sends DBNull for @Id.
                    if (objHashTagDTO.Action.ToLower() == "update")
                    {
                        sparameter.Add("@Id", DbType.Int32, objHashTagDTO.Id, ParameterDirection.Input);
                    }
                    else
                    {
                        sparameter.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    sparameter.Add("@SchoolId", DbType.Int32, objHashTagDTO.SchoolId, ParameterDirection.Input);
                    sparameter.Add("@BranchId", DbType.Int32, objHashTagDTO.BranchId, ParameterDirection.Input);
                    sparameter.Add("@AppType", DbType.String, objHashTagDTO.AppName, ParameterDirection.Input);
                    // Tag reaches @HashTag only on save and update. The other three actions send
                    // DBNull, so a Tag set on a get, changestatus or delete request has no effect.
                    sparameter.Add("@HashTag", DbType.String, objHashTagDTO.Tag, ParameterDirection.Input);
                    // IsActive goes as DBNull on save and update, so the caller's IsActive reaches
                    // the procedure only through changestatus.
                    sparameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);

                }
                else if(objHashTagDTO.Action.ToLower() == "changestatus")
                {
                    // changestatus is the only action that sends both the caller's Id and the
                    // caller's IsActive; HashTag is DBNull.
                    sparameter.Add("@Id", DbType.Int32, objHashTagDTO.Id, ParameterDirection.Input);
                    sparameter.Add("@SchoolId", DbType.Int32, objHashTagDTO.SchoolId, ParameterDirection.Input);
                    sparameter.Add("@BranchId", DbType.Int32, objHashTagDTO.BranchId, ParameterDirection.Input);
                    sparameter.Add("@AppType", DbType.String, objHashTagDTO.AppName, ParameterDirection.Input);
                    sparameter.Add("@HashTag", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sparameter.Add("@IsActive", DbType.Int32, objHashTagDTO.IsActive, ParameterDirection.Input);
                }
                else if (objHashTagDTO.Action.ToLower() == "delete")
                {
                    // delete sends Id with school, branch and app type, and DBNull for HashTag and
                    // IsActive.
                    sparameter.Add("@Id", DbType.Int32, objHashTagDTO.Id, ParameterDirection.Input);
                    sparameter.Add("@SchoolId", DbType.Int32, objHashTagDTO.SchoolId, ParameterDirection.Input);
                    sparameter.Add("@BranchId", DbType.Int32, objHashTagDTO.BranchId, ParameterDirection.Input);
                    sparameter.Add("@AppType", DbType.String, objHashTagDTO.AppName, ParameterDirection.Input);
                    sparameter.Add("@HashTag", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sparameter.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // These parameters are added after the branch, so every action, including one not
                // matched above, sends them. CreatedBy goes into @AppAccessId as a string.
                sparameter.Add("@AppAccessId", DbType.String, objHashTagDTO.CreatedBy, ParameterDirection.Input);
                // The address comes from CommonMethods.GetIPAddress at call time. For an Action
                // outside the four handled values, this and @AppAccessId are the only inputs
                // besides @Action and the outputs.
                sparameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters. Their values are readable only after
                // the procedure has run, which is why they are read after the execute call.
                sparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ds is filled in place by this call, which is why the code below checks
                // ds.Tables.Count instead of assuming a table came back.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetHashTagForParentHashtag]", ds, tableName, sparameter);
                // Convert.ToString turns a null output into an empty string, so a procedure that
                // leaves @Rcode unset yields "", not "0".
                string resCode = Convert.ToString(sparameter.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(sparameter.GetOutputParamValue("@Rmessage"));

                objRes.responseMessage = resMessage;
                objRes.responseCode = resCode;
                // The list is created before the table checks, so the empty-table branch returns
                // an empty list instead of leaving responseObject unset.
                List<HashTagDTO> lstHashTagDTO = new List<HashTagDTO>();
                // responseCode and responseMessage already hold the procedure's outputs from the
                // lines above. With no result table they stay that way and responseObject is left
                // unset. With a table but no rows, the outputs are replaced by "0" and "No Record
                // Found!!!".
                if (ds.Tables.Count > 0)
                {
                    // An empty first table is reported as failure ("0") even for save, update,
                    // changestatus or delete, whatever @Rcode said. Callers should not read "0"
                    // alone as a failed write.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Rows are mapped in the order the procedure returns them, with no sorting
                        // or de-duplication here, so two rows with the same tag both appear.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Each listed column must exist in the first table, or the indexer
                            // throws and the whole call returns "0". A DBNull in Id, SchoolId,
                            // BranchId or IsActive also throws, because Convert.ToInt32 rejects
                            // DBNull. The string columns come back as empty text instead.
                            lstHashTagDTO.Add(new HashTagDTO
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Tag = Convert.ToString(dr["HashTag"]),
                                AppName = Convert.ToString(dr["AppName"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                            });
                        }
                        // These repeat the values set before the check, so the procedure's code
                        // and message pass through unchanged when rows come back.
                        objRes.responseCode = resCode;
                        // recordCount is the first table's row count: 3 hashtag rows give
                        // recordCount 3 and a list of three items.
                        objRes.recordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = lstHashTagDTO;
                        objRes.responseMessage = resMessage;
                    }
                    else
                    {
                        objRes.responseObject = lstHashTagDTO;
                        objRes.responseCode = "0";
                        objRes.recordCount = 0;
                        objRes.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                // The exception is not rethrown; only its message reaches the caller, and the
                // stack trace is not kept in the response.
                new StackTrace();
                // recordCount and responseObject are not reset here. If a row fails to convert
                // partway through the loop, responseObject was never assigned, so no partial list
                // is returned.
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }

            return objRes;
        }

        /// <summary>
        /// Lists the parents' app menus that are switched on for one access type and school. Only
        /// the first result table is read, and an empty one is reported as "0".
        /// </summary>
        public ResponseClass<ParentsAppActiveMenu> GetParentsAppActiveMenu(ParentsAppActiveMenu objParentsAppActiveMenu)
        {
            ResponseClass<ParentsAppActiveMenu> objRes = new ResponseClass<ParentsAppActiveMenu>();

            try
            {
                Hashtable htSetting = new Hashtable();
                // The menu lookup reads its connection string the same way, so it fails into the
                // catch under the same conditions of a missing context or Setting entry.
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExec = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "Menu Master" };
                dal.SpParameters sparameter = new dal.SpParameters(RdbmsType.SqlServer);
                // AppAccessTypeId and SchoolId are the only inputs. No branch id, user id or IP
                // address is sent, unlike the hashtag and referral calls.
                sparameter.Add("@AppAccessTypeId", DbType.Int32, objParentsAppActiveMenu.AppAccessTypeId, ParameterDirection.Input);
                sparameter.Add("@SchoolId", DbType.Int32, objParentsAppActiveMenu.SchoolId, ParameterDirection.Input);
                sparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's first result set must carry the seven columns mapped below, or
                // the mapping throws.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[SuperAdmin].[GetActiveMenuOfParentsAppPro]", ds, tableName, sparameter);
                string resCode = Convert.ToString(sparameter.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(sparameter.GetOutputParamValue("@Rmessage"));

                objRes.responseMessage = resMessage;
                objRes.responseCode = resCode;
                List<ParentsAppActiveMenu> lstParentsAppActiveMenu = new List<ParentsAppActiveMenu>();
                // If the procedure returns no table at all, this check fails. The response then
                // keeps the procedure's code and message, with responseObject and recordCount
                // unset.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // MenuId and CategoryId go through Convert.ToInt32, so a DBNull in either
                        // throws and the call returns "0". The five text columns come back as
                        // empty strings when null.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // URL and AppURL are mapped to MenuURL and MenuAppURL. The column
                            // names differ from the property names, so renaming a column in the
                            // procedure breaks this mapping silently, leaving only the exception
                            // message.
                            lstParentsAppActiveMenu.Add(new ParentsAppActiveMenu
                            {
                                MenuId = Convert.ToInt32(dr["MenuId"]),
                                MenuURL = Convert.ToString(dr["URL"]),
                                MenuName = Convert.ToString(dr["MenuName"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                MenuIcon = Convert.ToString(dr["MenuIcon"]),
                                MenuAppURL = Convert.ToString(dr["AppURL"]),
                                MenuAppIcon = Convert.ToString(dr["MenuAppIcon"]),
                            });
                        }
                        // The procedure's code and message are kept as they were, and recordCount
                        // equals the number of menu rows, so 8 rows give 8.
                        objRes.responseCode = resCode;
                        objRes.recordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = lstParentsAppActiveMenu;
                        objRes.responseMessage = resMessage;
                    }
                    else
                    {
                        // An access type with no active menus returns an empty list with code "0"
                        // and the fixed message, replacing whatever @Rmessage said.
                        objRes.responseObject = lstParentsAppActiveMenu;
                        objRes.responseCode = "0";
                        objRes.recordCount = 0;
                        objRes.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                // Only code and message change here; when a row fails to convert, the list built
                // so far is not returned.
                new StackTrace();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }

            return objRes;
        }

        /// <summary>
        /// Lists referral offers for one branch. BranchId is the only filter sent.
        /// </summary>
        public ResponseClass<ReferMaster> GetReferMaster(ReferMaster objReferMaster)
        {
            ResponseClass<ReferMaster> objRes = new ResponseClass<ReferMaster>();

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExec = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "Refer Master" };
                dal.SpParameters sparameter = new dal.SpParameters(RdbmsType.SqlServer);
                // BranchId is the only input, and no active-only filter is sent from here, so
                // which offers come back is decided by the procedure.
                sparameter.Add("@BranchId", DbType.Int32, objReferMaster.BranchId, ParameterDirection.Input);
                sparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The first table must hold Id, BranchId, BranchName, Title, Descriptions, Terms,
                // CreatedOn and IsActive, the eight columns read below.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetRefer]", ds, tableName, sparameter);
                string resCode = Convert.ToString(sparameter.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(sparameter.GetOutputParamValue("@Rmessage"));

                objRes.responseMessage = resMessage;
                objRes.responseCode = resCode;
                List<ReferMaster> lstReferMaster = new List<ReferMaster>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // IsActive is read with Convert.ToBoolean. A bit column gives true or
                        // false, an integer gives true for any non-zero value, and a DBNull throws
                        // and sends the call to the catch.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // CreatedOn becomes text through Convert.ToString, so a date column is
                            // formatted with the current thread culture rather than a fixed
                            // pattern.
                            lstReferMaster.Add(new ReferMaster
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Title = Convert.ToString(dr["Title"]),
                                Descriptions = Convert.ToString(dr["Descriptions"]),
                                Terms = Convert.ToString(dr["Terms"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                            });
                        }
                        // The offers are returned with the procedure's own code and message;
                        // recordCount equals the number of offers, so 2 rows give 2.
                        objRes.responseCode = resCode;
                        objRes.recordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = lstReferMaster;
                        objRes.responseMessage = resMessage;
                    }
                    else
                    {
                        // A branch with no offers returns an empty list and code "0", the same
                        // code the catch uses for an exception, so the message is what tells the
                        // two apart.
                        objRes.responseObject = lstReferMaster;
                        objRes.responseCode = "0";
                        objRes.recordCount = 0;
                        objRes.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }

            return objRes;
        }

        /// <summary>
        /// Saves a new referral offer and returns the rows that the procedure sends back. If it
        /// sends no rows, the call is reported as "0" even when the insert succeeded.
        /// </summary>
        public ResponseClass<ReferMaster> SaveReferMaster(ReferMaster objReferMaster)
        {
            ResponseClass<ReferMaster> objRes = new ResponseClass<ReferMaster>();

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExec = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "Refer Master" };
                dal.SpParameters sparameter = new dal.SpParameters(RdbmsType.SqlServer);
                // No @Id is sent, so this code does not choose the new offer's id. Any id the
                // caller sees is read back from the Id column of the rows the procedure returns.
                sparameter.Add("@BranchId", DbType.Int32, objReferMaster.BranchId, ParameterDirection.Input);
                sparameter.Add("@Title", DbType.String, objReferMaster.Title, ParameterDirection.Input);
                sparameter.Add("@Descriptions", DbType.String, objReferMaster.Descriptions, ParameterDirection.Input);
                // Title, Descriptions and Terms are sent as given, with no trimming or length
                // checks on this side.
                sparameter.Add("@Terms", DbType.String, objReferMaster.Terms, ParameterDirection.Input);
                // IsActive is sent as a boolean here, unlike the Int32 used for the hashtag
                // procedure.
                sparameter.Add("@IsActive", DbType.Boolean, objReferMaster.IsActive, ParameterDirection.Input);
                // @AppAccessId is an Int32 taken from the offer's AppAccessId here, while the
                // hashtag call sends CreatedBy under the same name as a string.
                sparameter.Add("@AppAccessId", DbType.Int32, objReferMaster.AppAccessId, ParameterDirection.Input);
                sparameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure both writes and returns rows, and the rows are mapped with the
                // same eight columns as the read in GetReferMaster.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[SaveRefer]", ds, tableName, sparameter);
                string resCode = Convert.ToString(sparameter.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(sparameter.GetOutputParamValue("@Rmessage"));

                objRes.responseMessage = resMessage;
                objRes.responseCode = resCode;
                List<ReferMaster> lstReferMaster = new List<ReferMaster>();
                // With no table returned, the procedure's @Rcode and @Rmessage stand as the result
                // of the save, and responseObject stays unset.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Every row of the first table is mapped, so the caller receives however
                        // many rows the procedure sends back, not necessarily only the saved
                        // offer.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            lstReferMaster.Add(new ReferMaster
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Title = Convert.ToString(dr["Title"]),
                                Descriptions = Convert.ToString(dr["Descriptions"]),
                                Terms = Convert.ToString(dr["Terms"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                            });
                        }
                        // recordCount follows the returned row count; it is 1 when the procedure
                        // sends back only the saved offer.
                        objRes.responseCode = resCode;
                        objRes.recordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = lstReferMaster;
                        objRes.responseMessage = resMessage;
                    }
                    else
                    {
                        // The procedure's @Rcode and @Rmessage are replaced here, so a success
                        // message from the insert does not reach the caller.
                        objRes.responseObject = lstReferMaster;
                        objRes.responseCode = "0";
                        objRes.recordCount = 0;
                        objRes.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }

            return objRes;
        }

        /// <summary>
        /// Same as saving, but passes Id so the procedure can target an existing offer; the other
        /// fields are sent in full.
        /// </summary>
        public ResponseClass<ReferMaster> UpdateReferMaster(ReferMaster objReferMaster)
        {
            ResponseClass<ReferMaster> objRes = new ResponseClass<ReferMaster>();

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExec = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tableName = new string[] { "Refer Master" };
                dal.SpParameters sparameter = new dal.SpParameters(RdbmsType.SqlServer);
                // Id is the first input and the only parameter this method adds to the set that
                // SaveReferMaster sends.
                sparameter.Add("@Id", DbType.Int32, objReferMaster.Id, ParameterDirection.Input);
                sparameter.Add("@BranchId", DbType.Int32, objReferMaster.BranchId, ParameterDirection.Input);
                sparameter.Add("@Title", DbType.String, objReferMaster.Title, ParameterDirection.Input);
                sparameter.Add("@Descriptions", DbType.String, objReferMaster.Descriptions, ParameterDirection.Input);
                sparameter.Add("@Terms", DbType.String, objReferMaster.Terms, ParameterDirection.Input);
                // The object's current IsActive is sent on every update. A caller changing only
                // the text must still fill it, or whatever the object holds is written.
                sparameter.Add("@IsActive", DbType.Boolean, objReferMaster.IsActive, ParameterDirection.Input);
                sparameter.Add("@AppAccessId", DbType.Int32, objReferMaster.AppAccessId, ParameterDirection.Input);
                sparameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Like the save, this call returns rows in the first table, and they are mapped
                // with the same eight columns.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[UpdateRefer]", ds, tableName, sparameter);
                string resCode = Convert.ToString(sparameter.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(sparameter.GetOutputParamValue("@Rmessage"));

                objRes.responseMessage = resMessage;
                objRes.responseCode = resCode;
                List<ReferMaster> lstReferMaster = new List<ReferMaster>();
                // If no table comes back, the procedure's outputs stand as the result and
                // responseObject stays unset.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            lstReferMaster.Add(new ReferMaster
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                BranchName = Convert.ToString(dr["BranchName"]),
                                Title = Convert.ToString(dr["Title"]),
                                Descriptions = Convert.ToString(dr["Descriptions"]),
                                Terms = Convert.ToString(dr["Terms"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                            });
                        }
                        // recordCount follows the returned row count, so one updated offer sent
                        // back gives 1.
                        objRes.responseCode = resCode;
                        objRes.recordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = lstReferMaster;
                        objRes.responseMessage = resMessage;
                    }
                    else
                    {
                        // An update whose procedure returns an empty table is reported as "0" with
                        // the fixed message, even if @Rcode signalled success.
                        objRes.responseObject = lstReferMaster;
                        objRes.responseCode = "0";
                        objRes.recordCount = 0;
                        objRes.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }

            return objRes;
        }

        public ResponseClass<ReferalCodeMaster> GetReferalCodeMaster(ReferalCodeMaster objReferalCodeMaster)
        {
            // The response is created outside the try so the catch below can still return it with
            // code "0".
            ResponseClass<ReferalCodeMaster> objRes = new ResponseClass<ReferalCodeMaster>();

            try
            {
                Hashtable htSetting = new Hashtable();
                // The connection string comes from the application-wide Setting table, so a
                // missing HttpContext or Setting entry ends in the catch.
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExec = new CommandExecutor((string)htSetting["ConnectionString"], true);
                DataSet ds = new DataSet();
                // The name labels the first result set, and the code reads that set by position as
                // Tables[0].
                string[] tableName = new string[] { "Referal Code" };
                dal.SpParameters sparameter = new dal.SpParameters(RdbmsType.SqlServer);
                sparameter.Add("@Action", DbType.String, objReferalCodeMaster.Action, ParameterDirection.Input);
                // Action is lower-cased only for this comparison. A null Action throws here and is
                // returned as code "0" with the exception message.
                if (objReferalCodeMaster.Action.ToLower() == "get")
                {
                    // get sends branch, user, user type and access id as the lookup values.
                    sparameter.Add("@BranchId", DbType.Int32, objReferalCodeMaster.BranchId, ParameterDirection.Input);
                    sparameter.Add("@UserId", DbType.Int32, objReferalCodeMaster.UserId, ParameterDirection.Input);
                    // UserType is sent only for get; update passes DBNull for it.
                    sparameter.Add("@UserType", DbType.String, objReferalCodeMaster.UserType, ParameterDirection.Input);
                    sparameter.Add("@AppAccessId", DbType.Int32, objReferalCodeMaster.AppAccessId, ParameterDirection.Input);
                    // IsAgree is DBNull on get and carries the caller's value only on update.
                    sparameter.Add("@IsAgree", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }                
                else if (objReferalCodeMaster.Action.ToLower() == "update")
                {
                    sparameter.Add("@BranchId", DbType.Int32, objReferalCodeMaster.BranchId, ParameterDirection.Input);
                    sparameter.Add("@UserId", DbType.Int32, objReferalCodeMaster.UserId, ParameterDirection.Input);
                    sparameter.Add("@UserType", DbType.String, DBNull.Value, ParameterDirection.Input);
                    sparameter.Add("@AppAccessId", DbType.Int32, objReferalCodeMaster.AppAccessId, ParameterDirection.Input);
                    sparameter.Add("@IsAgree", DbType.Int32, objReferalCodeMaster.IsAgree, ParameterDirection.Input);
                }
                // The IP address is added after both branches, so it is sent for every Action,
                // including one that matched neither branch.
                sparameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                sparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Both actions call the same procedure; only the parameter values set above differ
                // between them.
                cmdExec.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[SaveUserReferalCode]", ds, tableName, sparameter);
                string resCode = Convert.ToString(sparameter.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(sparameter.GetOutputParamValue("@Rmessage"));

                objRes.responseMessage = resMessage;
                objRes.responseCode = resCode;
                List<ReferalCodeMaster> lstReferalCodeMaster = new List<ReferalCodeMaster>();
                // If no table comes back, the procedure's code and message stand and
                // responseObject stays unset.
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // Every row of the first table becomes one ReferalCodeMaster, carrying the
                        // user's code together with the title, descriptions and terms read from
                        // the same row.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // IsAgree, BranchId and UserId are converted with Convert.ToInt32, so
                            // a DBNull in any of them throws and the call returns "0".
                            lstReferalCodeMaster.Add(new ReferalCodeMaster
                            {
                                IsAgree = Convert.ToInt32(dr["IsAgree"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                UserId = Convert.ToInt32(dr["UserId"]),
                                UserType = Convert.ToString(dr["UserType"]),
                                ReferalCode = Convert.ToString(dr["ReferalCode"]),
                                Title = Convert.ToString(dr["Title"]),
                                Descriptions = Convert.ToString(dr["Descriptions"]),
                                Terms = Convert.ToString(dr["Terms"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            });
                        }
                        // recordCount is the number of rows, for example 1 when the procedure
                        // returns a single referral code row for the user.
                        objRes.responseCode = resCode;
                        objRes.recordCount = ds.Tables[0].Rows.Count;
                        objRes.responseObject = lstReferalCodeMaster;
                        objRes.responseMessage = resMessage;
                    }
                    else
                    {
                        // An update whose procedure returns no rows is also reported as "0" and
                        // "No Record Found!!!", even if the change was applied.
                        objRes.responseObject = lstReferalCodeMaster;
                        objRes.responseCode = "0";
                        objRes.recordCount = 0;
                        objRes.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                new StackTrace();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }

            return objRes;
        }

        public ResponseClass<ReferalCodeUsedUser> SaveUserUsedReferalCode(ReferalCodeUsedUser objReferalCodeUsedUser)
        {
            ResponseClass<ReferalCodeUsedUser> objRes = new ResponseClass<ReferalCodeUsedUser>();

            try
            {
                Hashtable htSetting = new Hashtable();
                htSetting = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor cmdExec = new CommandExecutor((string)htSetting["ConnectionString"], true);
                // No DataSet or table name is built here, because the call goes through
                // ExecuteDBQuery and no rows are read.
                dal.SpParameters sparameter = new dal.SpParameters(RdbmsType.SqlServer);                
                // BranchId, UserId and AppAccessId go as Int32, together with the code text and
                // the client IP address.
                sparameter.Add("@BranchId", DbType.Int32, objReferalCodeUsedUser.BranchId, ParameterDirection.Input);
                // ReferalCode is sent as given, with no trimming or case change on this side, so
                // any matching is left to the procedure.
                sparameter.Add("@ReferalCode", DbType.String, objReferalCodeUsedUser.ReferalCode, ParameterDirection.Input);
                sparameter.Add("@UserId", DbType.Int32, objReferalCodeUsedUser.UserId, ParameterDirection.Input);
                sparameter.Add("@AppAccessId", DbType.Int32, objReferalCodeUsedUser.AppAccessId, ParameterDirection.Input);
                sparameter.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                sparameter.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sparameter.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // This call returns no result set, so success is judged only by the @Rcode output.
                // Only the exact string "1" counts as success; any other code, including an empty
                // one, ends in the "0" branch.
                cmdExec.ExecuteDBQuery(CommandType.StoredProcedure, "[Refer].[SaveUserUsedByReferalCode]", sparameter);
                // @Rcode is an Int16 output turned into text, so a procedure value of 1 becomes
                // "1" and passes the check below, while 2 becomes "2" and fails it.
                string resCode = Convert.ToString(sparameter.GetOutputParamValue("@Rcode"));
                string resMessage = Convert.ToString(sparameter.GetOutputParamValue("@Rmessage"));

                // These two assignments are kept only when @Rcode is "1"; the else branch
                // overwrites both.
                objRes.responseMessage = resMessage;
                objRes.responseCode = resCode;
                // Nothing is ever added to this list. It exists so that responseObject is an empty
                // list on both branches instead of being left unset.
                List<ReferalCodeUsedUser> lstReferalCodeUsedUser = new List<ReferalCodeUsedUser>();
                // On success the list stays empty while recordCount is set to 1, so callers must
                // read recordCount as "one row recorded", not as the length of responseObject.
                if (resCode =="1")
                {                    
                    objRes.responseCode = resCode;
                    objRes.recordCount = 1;
                    objRes.responseObject = lstReferalCodeUsedUser;
                    objRes.responseMessage = resMessage;                    
                }
                else
                {
                    // For example, @Rcode 0 with a reason in @Rmessage reaches the caller as code
                    // "0" and "No Record Found!!!", so the procedure's own reason is not passed
                    // on.
                    objRes.responseObject = lstReferalCodeUsedUser;
                    objRes.responseCode = "0";
                    objRes.recordCount = 0;
                    objRes.responseMessage = "No Record Found!!!";
                }
            }
            catch (Exception ex)
            {
                // Only code and message are set here. recordCount and responseObject keep what the
                // try had assigned, which is nothing if the execute call itself threw.
                new StackTrace();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }

            return objRes;
        }

    }
}
