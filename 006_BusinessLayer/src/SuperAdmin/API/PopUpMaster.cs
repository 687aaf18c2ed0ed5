/*
 * Writes and reads pop-up records for a school branch through SQL Server stored procedures,
 * choosing the parameter set from a caller-supplied Action string. The three public methods follow
 * the same path. Each reads the connection string from the application's "Setting" hashtable,
 * builds a parameter list for the matching action and runs one stored procedure. It then copies
 * the first result table into PopUpMasterBO objects and wraps them, with the procedure's @Rcode
 * and @Rmessage output values, in a ResponsePopUpMasterBO. The methods differ in the procedure
 * they call and the extra columns they send and read: app id, URL target and image in the second,
 * plus a screen name and reformatted dates in the third. Callers using _getInstance share one
 * lazily created instance, and each read that returns rows overwrites its objPopUpMasterBOList;
 * any exception inside a method becomes a response with code "0" instead of being rethrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;

namespace BusinessLayer.SuperAdmin.API
{
    /// <summary>
    /// No constructor is declared, so the default public one lets code create separate instances
    /// besides the shared one from _getInstance; each instance has its own list properties.
    /// </summary>
    public class PopUpMaster
    {
        #region PopUp Master
        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static PopUpMaster popUpMaster;
        /// <summary>
        /// Returns the shared instance, creating it on first access; later reads return the same
        /// object, so every caller using this property sees the same list properties.
        /// </summary>
        public static PopUpMaster _getInstance
        {
            get
            {
                if (popUpMaster == null)
                {
                    popUpMaster = new PopUpMaster();
                }
                return popUpMaster;
            }
        }

        /// <summary>
        /// Each method sets this to its newly built list only when the procedure returns at least
        /// one row. A call that returns no rows or throws leaves the earlier list in place, so this
        /// holds the last non-empty result, which may not come from the last call.
        /// </summary>
        public List<PopUpMasterBO> objPopUpMasterBOList { get; set; }
        public List<PopUpMasterBO> objPopUpMasterImagesList { get; set; }
        /// <summary>
        /// Runs [dbo].[AddupdateGetPopUp] for objPopUpMasterBO.Action, matched case-insensitively
        /// against save, update and count; any other value is treated as a lookup by branch. It
        /// returns the mapped rows, the row count and the procedure's output code and message. A
        /// null Action throws at the first ToLower call, and the catch turns that into the code "0"
        /// response.
        /// </summary>
        public ResponsePopUpMasterBO AddUpdateGetPopUpMaster(PopUpMasterBO objPopUpMasterBO)
        {
            ResponsePopUpMasterBO responsePopUpMasterBO = new ResponsePopUpMasterBO();
            try
            {

                Hashtable settingtable = new Hashtable();

                // The connection string comes from a Hashtable kept in ASP.NET Application state
                // under "Setting". This needs HttpContext.Current, so a call outside a web
                // request, or with no "Setting" entry, throws and ends in the catch block.
                CommandExecutor cmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                // This is the name given to the single result table the procedure fills; the
                // reading code below ignores the name and takes Tables[0].
                string[] Tables = { "PopUpMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                // The action is passed with the caller's casing unchanged, while the branches
                // below compare a lowercased copy. So the procedure receives e.g. "Save" while
                // this code treats it as "save".
                spParameters.Add("@Action", DbType.String, objPopUpMasterBO.Action, ParameterDirection.Input);
                // ToLower uses the current culture; "SAVE", "Save" and "save" all take this
                // branch.
                if (objPopUpMasterBO.Action.ToLower() == "save" || objPopUpMasterBO.Action.ToLower() == "update")
                {
                    if (objPopUpMasterBO.Action.ToLower() == "save")
                    {
                        // A new record is sent with a NULL id, so any PopUpId set on the input
                        // object is ignored for save.
                        spParameters.Add("@PopUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // Update passes the caller's PopUpId to select the row to change.
                        spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    }
                    // Save and update send the full record from the input object, but no
                    // @AppAccessId, which only the count branch supplies. DateFrom and DateTo are
                    // passed as the caller's strings without any parsing.
                    spParameters.Add("@SchoolId", DbType.Int32, objPopUpMasterBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, objPopUpMasterBO.Popuptype, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, objPopUpMasterBO.PopUpTypeUrl, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, objPopUpMasterBO.Message, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, objPopUpMasterBO.PopUpTitle, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, objPopUpMasterBO.DateFrom, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, objPopUpMasterBO.DateTo, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, objPopUpMasterBO.PopUpClose, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, objPopUpMasterBO.PopUpRemindCount, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objPopUpMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objPopUpMasterBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objPopUpMasterBO.Action.ToLower() == "count")
                {
                    // Count sends PopUpId, AppAccessId and BranchId from the input and NULL for
                    // every content field.
                    spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, objPopUpMasterBO.AppAccessId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any action other than save, update or count lands here and sends only
                    // BranchId, with NULL for every other input. That includes "delete", because
                    // this method has no delete branch.
                    spParameters.Add("@PopUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // Every action records the address returned by CommonMethods.GetIPAddress.
                spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // @Rcode is declared as a 16-bit integer output seeded with 0, and @Rmessage as a
                // string output seeded empty. Both are read back after execution.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Fills ds from the stored procedure; a database error thrown here skips all
                // mapping below and returns the code "0" response.
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddupdateGetPopUp]", ds, Tables, spParameters);
                // Both outputs are turned into strings; Convert.ToString yields an empty string
                // for null or DBNull, so a missing output value appears as "" rather than null.
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                // Built fresh per call, so rows from earlier calls are not mixed in.
                List<PopUpMasterBO> popUpList = new List<PopUpMasterBO>();
                if (ds != null)
                {
                    // Only the first table is read; any further result sets the procedure returns
                    // are ignored.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // The Action is lowered again for each row, so the row shape is chosen
                            // by the same case-insensitive test as the parameters.
                            if (objPopUpMasterBO.Action.ToLower() == "count")
                            {
                                // Count rows skip the SchoolId column but do read PopUpImage, so
                                // the count result must carry PopUpImage and may omit SchoolId.
                                // Convert.ToInt32 throws on DBNull, so a NULL in PopUpId,
                                // BranchId, PopUpRemindCount, IsActive or CreatedBy sends the
                                // whole call to the catch block. NULL text columns become empty
                                // strings.
                                popUpList.Add(new PopUpMasterBO
                                {
                                    PopUpId = Convert.ToInt32(dr["PopUpId"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    Popuptype = Convert.ToString(dr["Popuptype"]),
                                    PopUpTypeUrl = Convert.ToString(dr["PopUpTypeUrl"]),
                                    Message = Convert.ToString(dr["Message"]),
                                    PopUpTitle = Convert.ToString(dr["PopUpTitle"]),
                                    PopUpRemindCount = Convert.ToInt32(dr["PopUpRemindCount"]),
                                    DateFrom = Convert.ToString(dr["DateFrom"]),
                                    DateTo = Convert.ToString(dr["DateTo"]),
                                    PopUpClose = Convert.ToString(dr["PopUpClose"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    IpAddress = Convert.ToString(dr["IpAddress"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                    PopUpImage = Convert.ToString(dr["PopUpImage"]),

                                });
                            }
                            else
                            {
                                // Rows for every other action read SchoolId but not PopUpImage,
                                // which is left unset. A column missing from the result table
                                // makes the indexer throw, so the call returns the code "0"
                                // response rather than a partial list.
                                popUpList.Add(new PopUpMasterBO
                                {
                                    PopUpId = Convert.ToInt32(dr["PopUpId"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    Popuptype = Convert.ToString(dr["Popuptype"]),
                                    PopUpTypeUrl = Convert.ToString(dr["PopUpTypeUrl"]),
                                    Message = Convert.ToString(dr["Message"]),
                                    PopUpTitle = Convert.ToString(dr["PopUpTitle"]),
                                    PopUpRemindCount = Convert.ToInt32(dr["PopUpRemindCount"]),
                                    DateFrom = Convert.ToString(dr["DateFrom"]),
                                    DateTo = Convert.ToString(dr["DateTo"]),
                                    PopUpClose = Convert.ToString(dr["PopUpClose"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    IpAddress = Convert.ToString(dr["IpAddress"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),

                                });
                            }

                        }
                        // The chained assignment stores the same list object in the response and
                        // in the shared objPopUpMasterBOList, so a later change through either
                        // reference shows through the other.
                        responsePopUpMasterBO.responseObject = objPopUpMasterBOList = popUpList;
                        responsePopUpMasterBO.responseCode = responseCode;
                        // RecordCount is the number of rows in the first table, which equals
                        // popUpList.Count because each row adds exactly one item.
                        responsePopUpMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                        responsePopUpMasterBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // With no rows, the procedure's own @Rmessage is replaced by this fixed
                        // text. responseCode and responseObject are not assigned, so they keep
                        // whatever a new ResponsePopUpMasterBO starts with.
                        responsePopUpMasterBO.responseMessage = "Message Not Available";
                        responsePopUpMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Every failure, from a null Action to a conversion error on one row, is reported
                // the same way: code "0", zero count and the fixed message. The exception itself
                // is neither logged nor returned.
                responsePopUpMasterBO.responseCode = "0";
                responsePopUpMasterBO.RecordCount = 0;
                responsePopUpMasterBO.responseMessage = "Message Not Available";
            }
            return responsePopUpMasterBO;
        }

        public ResponsePopUpMasterBO AddUpdateGetPopUpMaster_V2(PopUpMasterBO objPopUpMasterBO)
        {
            ResponsePopUpMasterBO responsePopUpMasterBO = new ResponsePopUpMasterBO();
            try
            {

                Hashtable settingtable = new Hashtable();

                CommandExecutor cmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Tables = { "PopUpMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objPopUpMasterBO.Action, ParameterDirection.Input);
                if (objPopUpMasterBO.Action.ToLower() == "save" || objPopUpMasterBO.Action.ToLower() == "update")
                {
                    if (objPopUpMasterBO.Action.ToLower() == "save")
                    {
                        spParameters.Add("@PopUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    }
                    // Save and update here also send the app id, URL target and image text taken
                    // straight from the input object, again with the dates passed unparsed.
                    spParameters.Add("@AppId", DbType.Int32, objPopUpMasterBO.AppId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objPopUpMasterBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, objPopUpMasterBO.UrlTarget, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, objPopUpMasterBO.Popuptype, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, objPopUpMasterBO.PopUpImage, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, objPopUpMasterBO.PopUpTypeUrl, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, objPopUpMasterBO.Message, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, objPopUpMasterBO.PopUpTitle, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, objPopUpMasterBO.DateFrom, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, objPopUpMasterBO.DateTo, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, objPopUpMasterBO.PopUpClose, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, objPopUpMasterBO.PopUpRemindCount, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objPopUpMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objPopUpMasterBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objPopUpMasterBO.Action.ToLower() == "count")
                {
                    // Count sends PopUpId, AppId, AppAccessId and BranchId, and NULL for the rest,
                    // including the image and URL target.
                    spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppId", DbType.Int32, objPopUpMasterBO.AppId, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, objPopUpMasterBO.AppAccessId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objPopUpMasterBO.Action.ToLower() == "delete")
                {
                    // Delete identifies the record by PopUpId and sends BranchId from the input;
                    // every field except those and IsActive is NULL.
                    spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    // IsActive is the one non-key value delete forwards from the input object, so
                    // the procedure receives the caller's active flag alongside the id.
                    spParameters.Add("@IsActive", DbType.Int32, objPopUpMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // Any other action is treated as a lookup keyed by AppId and BranchId, with
                    // NULL for the record id and all content fields. Like save and update, and
                    // unlike count and delete, it sends no @AppAccessId.
                    spParameters.Add("@PopUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppId", DbType.Int32, objPopUpMasterBO.AppId, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only the procedure name differs from the first method at this step; output
                // handling after it is the same.
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddupdateGetPopUp_v2]", ds, Tables, spParameters);
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<PopUpMasterBO> popUpList = new List<PopUpMasterBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Count rows in this version read UrlTarget and AppId on top of the
                            // first method's count fields, and still skip SchoolId.
                            if (objPopUpMasterBO.Action.ToLower() == "count")
                            {
                                popUpList.Add(new PopUpMasterBO
                                {
                                    PopUpId = Convert.ToInt32(dr["PopUpId"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    UrlTarget = Convert.ToString(dr["UrlTarget"]),
                                    AppId = Convert.ToInt32(dr["AppId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    Popuptype = Convert.ToString(dr["Popuptype"]),
                                    PopUpTypeUrl = Convert.ToString(dr["PopUpTypeUrl"]),
                                    Message = Convert.ToString(dr["Message"]),
                                    PopUpTitle = Convert.ToString(dr["PopUpTitle"]),
                                    PopUpRemindCount = Convert.ToInt32(dr["PopUpRemindCount"]),
                                    DateFrom = Convert.ToString(dr["DateFrom"]),
                                    DateTo = Convert.ToString(dr["DateTo"]),
                                    PopUpClose = Convert.ToString(dr["PopUpClose"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    IpAddress = Convert.ToString(dr["IpAddress"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                    PopUpImage = Convert.ToString(dr["PopUpImage"]),

                                });
                            }
                            else
                            {
                                // Unlike the first method, non-count rows here read both SchoolId
                                // and PopUpImage. The _v2 result for save, update, delete and
                                // lookup calls must therefore supply both columns, or the indexer
                                // throws.
                                popUpList.Add(new PopUpMasterBO
                                {
                                    PopUpId = Convert.ToInt32(dr["PopUpId"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                    UrlTarget = Convert.ToString(dr["UrlTarget"]),
                                    AppId = Convert.ToInt32(dr["AppId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    Popuptype = Convert.ToString(dr["Popuptype"]),
                                    PopUpImage = Convert.ToString(dr["PopUpImage"]),
                                    PopUpTypeUrl = Convert.ToString(dr["PopUpTypeUrl"]),
                                    Message = Convert.ToString(dr["Message"]),
                                    PopUpTitle = Convert.ToString(dr["PopUpTitle"]),
                                    PopUpRemindCount = Convert.ToInt32(dr["PopUpRemindCount"]),
                                    DateFrom = Convert.ToString(dr["DateFrom"]),
                                    DateTo = Convert.ToString(dr["DateTo"]),
                                    PopUpClose = Convert.ToString(dr["PopUpClose"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    IpAddress = Convert.ToString(dr["IpAddress"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),

                                });
                            }

                        }
                        // Replaces the shared list as the first method does, so mixing calls to
                        // the two methods leaves objPopUpMasterBOList holding whichever call last
                        // returned rows.
                        responsePopUpMasterBO.responseObject = objPopUpMasterBOList = popUpList;
                        responsePopUpMasterBO.responseCode = responseCode;
                        responsePopUpMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                        responsePopUpMasterBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        // Same empty-result handling as the first method: fixed message, zero
                        // count, and responseCode left unassigned.
                        responsePopUpMasterBO.responseMessage = "Message Not Available";
                        responsePopUpMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Any exception yields the same code "0" response as the other methods.
                responsePopUpMasterBO.responseCode = "0";
                responsePopUpMasterBO.RecordCount = 0;
                responsePopUpMasterBO.responseMessage = "Message Not Available";
            }
            return responsePopUpMasterBO;
        }

        public ResponsePopUpMasterBO AddUpdateGetPopUpMasterScreenWise(PopUpMasterBO objPopUpMasterBO)
        {
            ResponsePopUpMasterBO responsePopUpMasterBO = new ResponsePopUpMasterBO();
            try
            {

                Hashtable settingtable = new Hashtable();

                CommandExecutor cmdExecuter = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] Tables = { "PopUpMaster" };

                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

                spParameters.Add("@Action", DbType.String, objPopUpMasterBO.Action, ParameterDirection.Input);
                if (objPopUpMasterBO.Action.ToLower() == "save" || objPopUpMasterBO.Action.ToLower() == "update")
                {
                    if (objPopUpMasterBO.Action.ToLower() == "save")
                    {
                        spParameters.Add("@PopUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    }
                    spParameters.Add("@AppId", DbType.Int32, objPopUpMasterBO.AppId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, objPopUpMasterBO.SchoolId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, objPopUpMasterBO.UrlTarget, ParameterDirection.Input);
                    // The screen value is sent for save and update, and also for count and the
                    // lookup branch; only delete sends it as NULL.
                    spParameters.Add("@PopUpScreen", DbType.String, objPopUpMasterBO.PopUpScreen, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, objPopUpMasterBO.Popuptype, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, objPopUpMasterBO.PopUpImage, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, objPopUpMasterBO.PopUpTypeUrl, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, objPopUpMasterBO.Message, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, objPopUpMasterBO.PopUpTitle, ParameterDirection.Input); 
                    // ParseExact with "dd-MM-yyyy" needs a two-digit day, two-digit month and
                    // four-digit year separated by dashes. A single-digit day, a slash separator
                    // or a null string throws, and the catch then returns code "0" before the
                    // procedure is ever called.
                    DateTime DateFrom = DateTime.ParseExact(objPopUpMasterBO.DateFrom, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime DateTo = DateTime.ParseExact(objPopUpMasterBO.DateTo, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed dates are written back as "yyyy-MM-dd" text, so an input laid out
                    // as dd-MM-yyyy reaches the procedure with day and year swapped and the month
                    // still in the middle; only the layout changes.
                    spParameters.Add("@DateFrom", DbType.String, DateFrom.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DateTo.ToString("yyyy-MM-dd"), ParameterDirection.Input); 
                    spParameters.Add("@PopUpClose", DbType.String, objPopUpMasterBO.PopUpClose, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, objPopUpMasterBO.PopUpRemindCount, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objPopUpMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objPopUpMasterBO.CreatedBy, ParameterDirection.Input);
                }
                else if (objPopUpMasterBO.Action.ToLower() == "count")
                {
                    // Count here matches the _v2 method plus the caller's PopUpScreen value.
                    spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppId", DbType.Int32, objPopUpMasterBO.AppId, ParameterDirection.Input);
                    spParameters.Add("@PopUpScreen", DbType.String, objPopUpMasterBO.PopUpScreen, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, objPopUpMasterBO.AppAccessId, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objPopUpMasterBO.Action.ToLower() == "delete")
                {
                    // Delete matches the _v2 method, with @PopUpScreen added as NULL.
                    spParameters.Add("@PopUpId", DbType.Int32, objPopUpMasterBO.PopUpId, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpScreen", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppAccessId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, objPopUpMasterBO.IsActive, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else
                {
                    // The lookup branch sends AppId, BranchId and the caller's PopUpScreen and
                    // leaves every other input NULL. DateFrom and DateTo are not parsed here, so
                    // their format does not matter for this action.
                    spParameters.Add("@PopUpId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@AppId", DbType.Int32, objPopUpMasterBO.AppId, ParameterDirection.Input);
                    spParameters.Add("@PopUpImage", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpScreen", DbType.String, objPopUpMasterBO.PopUpScreen, ParameterDirection.Input);
                    spParameters.Add("@UrlTarget", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SchoolId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@BranchId", DbType.Int32, objPopUpMasterBO.BranchId, ParameterDirection.Input);
                    spParameters.Add("@Popuptype", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTypeUrl", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Message", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpTitle", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateFrom", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@DateTo", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpClose", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@PopUpRemindCount", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@IsActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Executes the screen-wise procedure; from here on the code matches the other two
                // methods, apart from also reading the PopUpScreen column.
                cmdExecuter.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[AddupdateGetPopUpScreenWise]", ds, Tables, spParameters);
                string responseCode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));

                List<PopUpMasterBO> popUpList = new List<PopUpMasterBO>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            if (objPopUpMasterBO.Action.ToLower() == "count")
                            {
                                // Count rows read PopUpScreen on top of the _v2 count fields, so
                                // the screen-wise count result must include that column.
                                popUpList.Add(new PopUpMasterBO
                                {
                                    PopUpId = Convert.ToInt32(dr["PopUpId"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    UrlTarget = Convert.ToString(dr["UrlTarget"]),
                                    AppId = Convert.ToInt32(dr["AppId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    Popuptype = Convert.ToString(dr["Popuptype"]),
                                    PopUpScreen = Convert.ToString(dr["PopUpScreen"]),
                                    PopUpTypeUrl = Convert.ToString(dr["PopUpTypeUrl"]),
                                    Message = Convert.ToString(dr["Message"]),
                                    PopUpTitle = Convert.ToString(dr["PopUpTitle"]),
                                    PopUpRemindCount = Convert.ToInt32(dr["PopUpRemindCount"]),
                                    DateFrom = Convert.ToString(dr["DateFrom"]),
                                    DateTo = Convert.ToString(dr["DateTo"]),
                                    PopUpClose = Convert.ToString(dr["PopUpClose"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    IpAddress = Convert.ToString(dr["IpAddress"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                    PopUpImage = Convert.ToString(dr["PopUpImage"]),

                                });
                            }
                            else
                            {
                                // Non-count rows read SchoolId, PopUpImage and PopUpScreen. A NULL
                                // in any integer column still throws in Convert.ToInt32 and
                                // discards the whole list.
                                popUpList.Add(new PopUpMasterBO
                                {
                                    PopUpId = Convert.ToInt32(dr["PopUpId"]),
                                    CompanyName = Convert.ToString(dr["CompanyName"]),
                                    SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                    UrlTarget = Convert.ToString(dr["UrlTarget"]),
                                    AppId = Convert.ToInt32(dr["AppId"]),
                                    BranchName = Convert.ToString(dr["BranchName"]),
                                    BranchId = Convert.ToInt32(dr["BranchId"]),
                                    PopUpScreen = Convert.ToString(dr["PopUpScreen"]),
                                    Popuptype = Convert.ToString(dr["Popuptype"]),
                                    PopUpImage = Convert.ToString(dr["PopUpImage"]),
                                    PopUpTypeUrl = Convert.ToString(dr["PopUpTypeUrl"]),
                                    Message = Convert.ToString(dr["Message"]),
                                    PopUpTitle = Convert.ToString(dr["PopUpTitle"]),
                                    PopUpRemindCount = Convert.ToInt32(dr["PopUpRemindCount"]),
                                    DateFrom = Convert.ToString(dr["DateFrom"]),
                                    DateTo = Convert.ToString(dr["DateTo"]),
                                    PopUpClose = Convert.ToString(dr["PopUpClose"]),
                                    IsActive = Convert.ToInt32(dr["IsActive"]),
                                    CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                    IpAddress = Convert.ToString(dr["IpAddress"]),
                                    CreatedOn = Convert.ToString(dr["CreatedOn"]),

                                });
                            }

                        }
                        // Overwrites the shared list in the same way as the other two methods.
                        responsePopUpMasterBO.responseObject = objPopUpMasterBOList = popUpList;
                        responsePopUpMasterBO.responseCode = responseCode;
                        responsePopUpMasterBO.RecordCount = ds.Tables[0].Rows.Count;
                        responsePopUpMasterBO.responseMessage = responseMessage;
                    }
                    else
                    {
                        responsePopUpMasterBO.responseMessage = "Message Not Available";
                        responsePopUpMasterBO.RecordCount = 0;
                    }
                }
            }
            catch (Exception e)
            {
                // Covers date-parse failures from the save and update branch as well as database
                // and mapping errors, all reported as code "0" with a zero count.
                responsePopUpMasterBO.responseCode = "0";
                responsePopUpMasterBO.RecordCount = 0;
                responsePopUpMasterBO.responseMessage = "Message Not Available";
            }
            return responsePopUpMasterBO;
        }
        #endregion
    }
}
