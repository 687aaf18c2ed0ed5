/*
 * Wraps a set of SQL Server stored procedures for an internal messaging feature: one method saves
 * a message with its recipients and file paths, and the others read message lists, admin reports,
 * category lists, per-category counts and detailed per-user message records. Every method builds
 * its own CommandExecutor from the connection string held in the web application's "Setting"
 * table, fills SpParameters, runs one procedure, and reads the @Rcode and @Rmessage output values
 * into a response object. Read methods turn the first returned table into business objects. Where
 * a second table is returned, they attach to each message the file rows whose MailId matches. No
 * exception leaves a public method: every failure becomes a response with code "0" and the
 * exception text. Callers reach the class through the per-thread _getInstance accessor, and some
 * read methods also leave their lists in instance properties of that per-thread object.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using dal;
using BusinessLayer.RALVINEX.BO;

namespace BusinessLayer.RALVINEX.API
{
    public class MailMaster
    {
        /// <summary>
        /// ThreadStatic gives each thread its own slot, so every thread that reads _getInstance
        /// gets a separate MailMaster, and the list properties below are shared only among calls
        /// made on the same thread. The instance is created in the getter rather than by a field
        /// initializer because an initializer on a ThreadStatic field would run for one thread
        /// only.
        /// </summary>
        [ThreadStatic]
        private static MailMaster objectMailMaster;

        /// <summary>
        /// Creates the instance on the first read from each thread and returns that same object on
        /// every later read from that thread. No lock is taken, because no other thread can see
        /// this field's value.
        /// </summary>
        public static MailMaster _getInstance
        {
            get
            {
                if (objectMailMaster == null)
                {
                    objectMailMaster = new MailMaster();
                }
                return objectMailMaster;
            }
        }

        /// <summary>
        /// Written by GetMailReportListForAdmin and GetUserMailMessageRecordList, which replace it
        /// for every message row. After either call it holds only the last row's files, or an empty
        /// list when there were no rows or that row had no files.
        /// </summary>
        public List<BO.AttachMentFile> objAttachMentFileBoList { get; set; }
        /// <summary>
        /// Set to the full result of GetMailReportListForAdmin on this thread's instance.
        /// GetMailList declares a local list with the same name and leaves this property unchanged.
        /// </summary>
        public List<BO.MailMaster> objMailMasterList { get; set; }
        #region SaveMailMaster
        /// <summary>
        /// Aadd and update MailMaster
        /// </summary>
        public ResponseMailMaster SaveMailMaster(BO.MailMaster objMailMaster)
        {
            // Starts null and is built separately on the success path and in the catch. The read
            // methods instead create their response before the try.
            ResponseMailMaster objmail = null;
            try
            {
                Hashtable htable = new Hashtable();
                // The connection string is read from the "Setting" Hashtable in ASP.NET
                // application state, so this works only inside a request where HttpContext.Current
                // is set and that entry exists. Otherwise the exception thrown here is caught
                // below and returned as code "0".
                CommandExecutor CE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = new string[] { "Mail Master", "Mail Attachment", "MailSender" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // MailId, FileId, SenderId, FilePath and MailTo are always sent as DBNull.
                // Recipients reach the procedure only through the MailToIds string, and files only
                // through the FilePaths string.
                param.Add("@MailId", DbType.Int32, DBNull.Value, ParameterDirection.Input); 
                param.Add("@ParentMailId", DbType.Int32, objMailMaster.ParentMailId, ParameterDirection.Input);
                param.Add("@FileId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                param.Add("@SenderId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                param.Add("@Title", DbType.String, objMailMaster.Title, ParameterDirection.Input);
                param.Add("@AppAccessId", DbType.String, objMailMaster.AppAccessId, ParameterDirection.Input);
                param.Add("@MailMessageCategoryId", DbType.Int32, objMailMaster.CategoryId, ParameterDirection.Input);
                param.Add("@Description", DbType.String, objMailMaster.Description, ParameterDirection.Input);
                param.Add("@FilePath", DbType.String, DBNull.Value, ParameterDirection.Input);
                param.Add("@FilePaths", DbType.String, objMailMaster.FilePaths, ParameterDirection.Input);
                param.Add("@FileType", DbType.String, objMailMaster.FileType, ParameterDirection.Input);
                param.Add("@MailFrom", DbType.Int32, objMailMaster.MailFrom, ParameterDirection.Input);
                param.Add("@MailTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                param.Add("@MailToIds", DbType.String, objMailMaster.MailToIds, ParameterDirection.Input);
                param.Add("@SendBy", DbType.String, objMailMaster.SendBy, ParameterDirection.Input); 
                param.Add("@IsActive", DbType.Int32, objMailMaster.IsActive, ParameterDirection.Input);
                param.Add("@CreatedBy", DbType.String, objMailMaster.CreatedBy, ParameterDirection.Input);
                // The output parameters are declared with starting values 0 and "". The
                // procedure's outcome is read back from them after execution, not from a result
                // set.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // ExecuteDBQuery runs the procedure without filling a DataSet, and only the two
                // output parameters are read afterwards.
                CE.ExecuteDBQuery(CommandType.StoredProcedure, "[dbo].[AddUpdateGetMailMaster]", param);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode is "" rather than null if the procedure leaves @Rcode unset.
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                objmail = new ResponseMailMaster();
                objmail.responseCode = responseCode;
                objmail.responseMessage = responseMessage;
                // A save returns no object, so callers see only the procedure's code and message.
                objmail.responseObject = null;
            }
            catch (Exception ex)
            {
                // Any failure, such as missing application state, a connection error or an error
                // raised by the procedure, produces code "0" with the exception text and no
                // object.
                objmail = new ResponseMailMaster();
                objmail.responseCode = "0";
                objmail.responseMessage = ex.Message;
                objmail.responseObject = null;
                return objmail;

            }
            return objmail;
        }
        #endregion SaveMailMaster

        #region GetMailList
        /// <summary>
        /// Loads a mailbox view from [dbo].[GetMailMaster]. objMailMaster.Action decides which of
        /// BranchId, MailTo, MailFrom and CategoryId are sent, and the two returned tables are
        /// joined in memory into messages with their attachments.
        /// </summary>
        public ResponseMailMaster GetMailList(BO.MailMaster objMailMaster)
        {
            // Created before the try so the catch can fill in the same object.
            ResponseMailMaster objmail = new ResponseMailMaster();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = new string[] { "Mail Master", "AttachMentFile" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objMailMaster.Action, ParameterDirection.Input);
                // Action is sent unchanged, but the branches compare a lowercased copy, so
                // "InboxTeacher" and "inboxteacher" pick the same parameter set. A null Action
                // throws at ToLower and comes back as code "0". An unrecognised action adds no
                // filter parameters, so the procedure receives only @Action and the two outputs.
                if (objMailMaster.Action.ToLower() == "getmaildeatilbybranchid")
                {
                    // For getmaildeatilbybranchid, BranchId, MailTo and MailFrom come from the
                    // input and CategoryId is DBNull.
                    param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                    param.Add("@MailTo", DbType.Int32, objMailMaster.MailTo, ParameterDirection.Input);
                    param.Add("@MailFrom", DbType.Int32, objMailMaster.MailFrom, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMailMaster.Action.ToLower() == "inboxteacher")
                {
                    // Both inbox actions send the same set: MailTo and BranchId from the input,
                    // with MailFrom and CategoryId as DBNull.
                    param.Add("@MailTo", DbType.Int32, objMailMaster.MailTo, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                    param.Add("@MailFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMailMaster.Action.ToLower() == "inboxstudent")
                {
                    param.Add("@MailTo", DbType.Int32, objMailMaster.MailTo, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                    param.Add("@MailFrom", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMailMaster.Action.ToLower() == "sentboxstudent")
                {
                    // Both sent-box actions mirror the inbox ones: MailFrom comes from the input
                    // and MailTo is DBNull.
                    param.Add("@MailFrom", DbType.Int32, objMailMaster.MailFrom, ParameterDirection.Input);
                    param.Add("@MailTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMailMaster.Action.ToLower() == "sentboxteacher")
                {
                    param.Add("@MailFrom", DbType.Int32, objMailMaster.MailFrom, ParameterDirection.Input);
                    param.Add("@MailTo", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                else if (objMailMaster.Action.ToLower() == "userallmessage")
                {
                    // userallmessage and userstaffallmessage are the only actions that pass
                    // CategoryId, and they pass all four values from the input.
                    param.Add("@MailFrom", DbType.Int32, objMailMaster.MailFrom, ParameterDirection.Input);
                    param.Add("@MailTo", DbType.Int32, objMailMaster.MailTo, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, objMailMaster.CategoryId, ParameterDirection.Input);
                }
                else if (objMailMaster.Action.ToLower() == "userstaffallmessage")
                {
                    param.Add("@MailFrom", DbType.Int32, objMailMaster.MailFrom, ParameterDirection.Input);
                    param.Add("@MailTo", DbType.Int32, objMailMaster.MailTo, ParameterDirection.Input);
                    param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                    param.Add("@CategoryId", DbType.Int32, objMailMaster.CategoryId, ParameterDirection.Input);
                }
                // The outputs are added after the branch so that every action has them, including
                // an unrecognised one.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Table 0 is read as message rows and table 1 as attachment rows keyed by MailId,
                // so the procedure must return them in that order. If there are message rows but
                // no second table, Tables[1] throws and the call returns code "0".
                CE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetMailMaster]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // These locals hide the instance properties with the same names, so this method
                // returns its lists only through the response.
                List<BO.AttachMentFile> objAttachMentFileBoList = new List<BO.AttachMentFile>();
                List<BO.MailMaster> objMailMasterList = new List<BO.MailMaster>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    { 

                        // Each message row scans every attachment row and keeps those with the
                        // same MailId. With 3 messages and 5 attachment rows that is 15
                        // comparisons, and a message with no match gets an empty list, never null.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A fresh list for each message keeps one message's files out of the
                            // next message's list.
                            objAttachMentFileBoList = new List<BO.AttachMentFile>();
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow fp in ds.Tables[1].Rows)
                                {
                                    
                                    // Both sides are converted to Int32, so a DBNull MailId in
                                    // either table throws InvalidCastException and the whole call
                                    // returns code "0".
                                    if (Convert.ToInt32(fp["MailId"]) == Convert.ToInt32(dr["MailId"]))
                                    {
                                        objAttachMentFileBoList.Add(new BO.AttachMentFile
                                        {
                                            MailId = Convert.ToInt32(fp["MailId"]),
                                            FileId = Convert.ToInt32(fp["FileId"]),
                                            FilePath = Convert.ToString(fp["FilePath"]),
                                            FileType = Convert.ToString(fp["FileType"]),
                                        });
                                    }
                                }
                            }
                            // Integer columns use Convert.ToInt32, which throws on DBNull, while
                            // string columns use Convert.ToString, which returns an empty string
                            // for DBNull. So a null ParentMailId, SenderId or MailTo fails the
                            // call, but a null StudentName or SectionName does not. Every column
                            // named here must exist in table 0, or the row indexer throws.
                            objMailMasterList.Add(new BO.MailMaster
                            {   
                                MailId = Convert.ToInt32(dr["MailId"]),
                                ParentMailId = Convert.ToInt32(dr["ParentMailId"]),                                
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                Title = Convert.ToString(dr["Title"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Description = Convert.ToString(dr["Description"]),
                                MailSentTime = Convert.ToString(dr["MailSentTime"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SenderId = Convert.ToInt32(dr["SenderId"]),
                                MailFrom = Convert.ToInt32(dr["MailFrom"]),
                                MailTo = Convert.ToInt32(dr["MailTo"]),
                                SendBy = Convert.ToString(dr["SendBy"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                CurrentClassId = Convert.ToString(dr["CurrentClassId"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AttachMentFileList = objAttachMentFileBoList,
                                
                            });                             
                        }
                        // The list is attached only after every row has mapped. An exception
                        // partway through therefore leaves responseObject as it was when objmail
                        // was created, and no partial list is returned.
                        objmail.responseObject = objMailMasterList;
                        objmail.responseCode = responseCode;
                        // RecordCount counts message rows, not attachment rows.
                        objmail.RecordCount = ds.Tables[0].Rows.Count;
                        objmail.responseMessage = responseMessage;
                    }
                    else
                    {
                       
                        // An empty first table is reported with this fixed message and code "0".
                        // The procedure's own @Rcode and @Rmessage are discarded, and
                        // responseObject is not set.
                        objmail.responseMessage = "Record not exist in database";
                        objmail.RecordCount = 0;
                        objmail.responseCode = "0";
                    } 
                }
            }
            catch (Exception Exc)
            {
                // The catch overwrites code, count and message on the response created at the top,
                // so a failure never carries a list.
                objmail.responseCode = "0";
                objmail.RecordCount = 0;
                objmail.responseMessage = Exc.Message;
            }
            return objmail;
        }
        #endregion GetMailList

        #region MessageCategory

        /// <summary>
        /// Holds the categories from the latest GetMailMessageCategoryMaster call on this thread's
        /// instance.
        /// </summary>
        public List<MailMessageCategoryMaster> objMailMasterCategroyList { get; set; }
        public BO.ResponseMailMasterCategory GetMailMessageCategoryMaster(BO.MailMaster objMailMaster)
        {
            ResponseMailMasterCategory objRes = new ResponseMailMasterCategory();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = new string[] { "Mail Master Category" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objMailMaster.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                param.Add("@SchoolId", DbType.Int32, objMailMaster.SchoolId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                CE.ExecuteDataSet(CommandType.StoredProcedure, "USP_GetMailMessageCategoryMaster", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Reset only after the procedure has run. If the call throws, the list from an
                // earlier call stays in place. If it returns no rows, the property is left as an
                // empty list.
                objMailMasterCategroyList = new List<MailMessageCategoryMaster>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Unlike the mail readers, dates and flags are typed here: CreatedOn
                            // must convert to DateTime, and IsActive and IsVisible to bool. Only
                            // UpdatedOn and UpdatedBy may be DBNull, and they map to null instead
                            // of throwing.
                            objMailMasterCategroyList.Add(new MailMessageCategoryMaster
                            {
                                Id = Convert.ToInt32(dr["Id"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SchoolId = Convert.ToInt32(dr["SchoolId"]),
                                TargetType = Convert.ToString(dr["TargetType"]),
                                IsActive = Convert.ToBoolean(dr["IsActive"]),
                                IsVisible = Convert.ToBoolean(dr["IsVisible"]),
                                CreatedOn = Convert.ToDateTime(dr["CreatedOn"]),
                                CreatedBy = Convert.ToInt32(dr["CreatedBy"]),
                                UpdatedOn = dr["UpdatedOn"] == DBNull.Value ? (DateTime?)null : Convert.ToDateTime(dr["UpdatedOn"]),
                                UpdatedBy = dr["UpdatedBy"] == DBNull.Value ? (int?)null : Convert.ToInt32(dr["UpdatedBy"]),

                            });
                        }
                        objRes.responseObject = objMailMasterCategroyList;
                        objRes.responseCode = responseCode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseMessage = responseMessage;
                    }
                    else
                    {

                        // No rows gives the same fixed message and code "0" as GetMailList, with
                        // no object.
                        objRes.responseMessage = "Record not exist in database";
                        objRes.RecordCount = 0;
                        objRes.responseCode = "0";
                    }
                }
            }
            catch (Exception Exc)
            {
                // Any failure, including one thrown while mapping a row, returns code "0" with the
                // exception text.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Exc.Message;
            }
            return objRes;
        }
        #endregion
        #region for admin record
        /// <summary>
        /// Reads an admin mail report from [dbo].[GetMailReportForAdmin], filtered by Action,
        /// BranchId, UserId, FromDate and ToDate. It then joins attachments to messages the same
        /// way GetMailList does.
        /// </summary>
        public ResponseMailMaster GetMailReportListForAdmin(BO.MailMaster objMailMaster)
        {
            ResponseMailMaster objmail = new ResponseMailMaster();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = new string[] { "Mail Master", "AttachMentFile" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);  
                param.Add("@Action", DbType.String, objMailMaster.Action,ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                param.Add("@UserId", DbType.Int32, objMailMaster.UserId, ParameterDirection.Input);
                // FromDate and ToDate are sent as strings exactly as the caller holds them.
                // Nothing here parses or range-checks them, so their format must be one the
                // procedure accepts.
                param.Add("@FromDate", DbType.String, objMailMaster.FromDate, ParameterDirection.Input);
                param.Add("@ToDate", DbType.String, objMailMaster.ToDate, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                CE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetMailReportForAdmin]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Unlike GetMailList, this method writes the instance properties. After it
                // returns, they hold the report list and the last message's attachment list on
                // this thread's instance.
                objAttachMentFileBoList = new List<BO.AttachMentFile>();
                objMailMasterList = new List<BO.MailMaster>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objAttachMentFileBoList = new List<BO.AttachMentFile>();
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow fp in ds.Tables[1].Rows)
                                {

                                    // The same MailId match as in GetMailList: every attachment
                                    // row is checked against each message row, and a DBNull MailId
                                    // on either side throws.
                                    if (Convert.ToInt32(fp["MailId"]) == Convert.ToInt32(dr["MailId"]))
                                    {
                                        objAttachMentFileBoList.Add(new BO.AttachMentFile
                                        {
                                            MailId = Convert.ToInt32(fp["MailId"]),
                                            FileId = Convert.ToInt32(fp["FileId"]),
                                            FilePath = Convert.ToString(fp["FilePath"]),
                                            FileType = Convert.ToString(fp["FileType"]),
                                        });
                                    }
                                }
                            }
                            // This mapping reads no ParentMailId, CategoryId or CategoryName, so
                            // the report's table 0 need not contain those columns and those
                            // properties are not set on the returned items.
                            objMailMasterList.Add(new BO.MailMaster
                            {
                                MailId = Convert.ToInt32(dr["MailId"]),
                                Title = Convert.ToString(dr["Title"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Description = Convert.ToString(dr["Description"]),
                                MailSentTime = Convert.ToString(dr["MailSentTime"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                SenderId = Convert.ToInt32(dr["SenderId"]),
                                MailFrom = Convert.ToInt32(dr["MailFrom"]),
                                MailTo = Convert.ToInt32(dr["MailTo"]),
                                SendBy = Convert.ToString(dr["SendBy"]),
                                StaffName = Convert.ToString(dr["StaffName"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                AddressLine1 = Convert.ToString(dr["AddressLine1"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                CurrentClassId = Convert.ToString(dr["CurrentClassId"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                AttachMentFileList = objAttachMentFileBoList,

                            });
                        }
                        // The response shares the list object held in objMailMasterList, so both
                        // refer to the same items.
                        objmail.responseObject = objMailMasterList;
                        objmail.responseCode = responseCode;
                        objmail.RecordCount = ds.Tables[0].Rows.Count;
                        objmail.responseMessage = responseMessage;
                    }
                    else
                    {

                        // No rows gives the fixed message, code "0" and RecordCount 0. The
                        // properties stay as the empty lists set above.
                        objmail.responseMessage = "Record not exist in database";
                        objmail.RecordCount = 0;
                        objmail.responseCode = "0";
                    }
                }
            }
            catch (Exception Exc)
            {
                // On failure the properties keep whatever they held when the exception was thrown,
                // but the response carries no list.
                objmail.responseCode = "0";
                objmail.RecordCount = 0;
                objmail.responseMessage = Exc.Message;
            }
            return objmail;
        }
        #endregion for admin record
        
        #region MailMessageCount
        /// <summary>
        /// Per-category counts from the latest GetMailCount call on this thread's instance.
        /// </summary>
        public List<MailMessageCount> objMailMessageCountList { get; set; }
        /// <summary>
        /// Reads per-category message totals from [dbo].[GetMailCount] for a branch, recipient and
        /// category. Each row of table 0 becomes one MailMessageCount.
        /// </summary>
        public BO.ResponseMailMessageCount GetMailCount(BO.MailMaster objMailMaster)
        {
            ResponseMailMessageCount objRes = new ResponseMailMessageCount();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = new string[] { "Mail Master Category" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objMailMaster.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                // MailTo and CategoryId are always sent from the input, with no per-action choice
                // of parameters as in GetMailList.
                param.Add("@MailTo", DbType.Int32, objMailMaster.MailTo, ParameterDirection.Input);
                param.Add("@CategoryId", DbType.Int32, objMailMaster.CategoryId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                CE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetMailCount]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Replaced only after the procedure returns, so a failed call leaves the previous
                // counts in place.
                objMailMessageCountList = new List<MailMessageCount>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                   
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // TotalMail, Replied and NotReplied are copied as returned, with no
                            // totals recomputed here. A DBNull in any of them throws and returns
                            // code "0".
                            objMailMessageCountList.Add(new MailMessageCount
                            {
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                TotalMail = Convert.ToInt32(dr["TotalMail"]),
                                Replied = Convert.ToInt32(dr["Replied"]),
                                NotReplied = Convert.ToInt32(dr["NotReplied"]),                              

                            });
                        }
                        objRes.responseObject = objMailMessageCountList;
                        objRes.responseCode = responseCode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseMessage = responseMessage;
                    }
                    else
                    {

                        // No rows gives the fixed message and code "0", and the procedure's own
                        // code is not passed on.
                        objRes.responseMessage = "Record not exist in database";
                        objRes.RecordCount = 0;
                        objRes.responseCode = "0";
                    }
                }
            }
            catch (Exception Exc)
            {
                // Any exception, from the connection lookup through row mapping, ends here with
                // code "0".
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Exc.Message;
            }
            return objRes;
        }
        #endregion

        #region MailMessage Record
        /// <summary>
        /// Holds the records from the latest GetUserMailMessageRecordList call on this thread's
        /// instance.
        /// </summary>
        public List<UserMailMessageRecord> objUserMailMessageRecordList { get; set; }
        /// <summary>
        /// Reads detailed message records from [dbo].[GetUserMailRecord]. Each record carries
        /// names, images, phone numbers and addresses for both sender and recipient, and
        /// attachments are joined by MailId as in GetMailList.
        /// </summary>
        public BO.ResponseUserMailMessageRecord GetUserMailMessageRecordList(BO.MailMaster objMailMaster)
        {
            ResponseUserMailMessageRecord objRes = new ResponseUserMailMessageRecord();
            try
            {
                Hashtable htable = new Hashtable();
                CommandExecutor CE = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tables = new string[] { "Mail Master", "AttachMentFile" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@Action", DbType.String, objMailMaster.Action, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objMailMaster.BranchId, ParameterDirection.Input);
                // All four filters are sent from the input whatever the Action, so the procedure
                // itself decides which ones apply.
                param.Add("@MailTo", DbType.Int32, objMailMaster.MailTo, ParameterDirection.Input);
                param.Add("@MailFrom", DbType.Int32, objMailMaster.MailFrom, ParameterDirection.Input);
                param.Add("@CategoryId", DbType.Int32, objMailMaster.CategoryId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                CE.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetUserMailRecord]", ds, tables, param);
                string responseCode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                // Both instance lists are reset here, so attachments or records from an earlier
                // call on this instance never appear in this result.
                objAttachMentFileBoList = new List<BO.AttachMentFile>();
                objUserMailMessageRecordList = new List<UserMailMessageRecord>();
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {

                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // A fresh list for each record, so each record's AttachMentFileList
                            // holds only the files whose MailId equals its own.
                            objAttachMentFileBoList = new List<BO.AttachMentFile>();
                            if (ds.Tables[1].Rows.Count > 0)
                            {
                                foreach (DataRow fp in ds.Tables[1].Rows)
                                {

                                    if (Convert.ToInt32(fp["MailId"]) == Convert.ToInt32(dr["MailId"]))
                                    {
                                        objAttachMentFileBoList.Add(new BO.AttachMentFile
                                        {
                                            MailId = Convert.ToInt32(fp["MailId"]),
                                            FileId = Convert.ToInt32(fp["FileId"]),
                                            FilePath = Convert.ToString(fp["FilePath"]),
                                            FileType = Convert.ToString(fp["FileType"]),
                                        });
                                    }
                                }
                            }
                            // Besides the ids shared with GetMailList, DesignationId and
                            // StaffCategoryId go through Convert.ToInt32, so every row needs a
                            // value in them. The name, mobile and address columns may be DBNull
                            // and become empty strings.
                            objUserMailMessageRecordList.Add(new UserMailMessageRecord
                            {
                                MailId = Convert.ToInt32(dr["MailId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                AppAccessId = Convert.ToString(dr["AppAccessId"]),
                                Title = Convert.ToString(dr["Title"]),
                                Description = Convert.ToString(dr["Description"]),
                                MailSentTime = Convert.ToString(dr["MailSentTime"]),
                                SenderId = Convert.ToInt32(dr["SenderId"]),
                                MailFrom = Convert.ToInt32(dr["MailFrom"]),
                                MailTo = Convert.ToInt32(dr["MailTo"]),
                                SendBy = Convert.ToString(dr["SendBy"]),
                                CategoryId = Convert.ToInt32(dr["CategoryId"]),
                                CategoryName = Convert.ToString(dr["CategoryName"]),
                                ParentMailId = Convert.ToInt32(dr["ParentMailId"]),
                                MailFromName = Convert.ToString(dr["MailFromName"]),
                                MailToName = Convert.ToString(dr["MailToName"]),
                                MailFromImagePath = Convert.ToString(dr["MailFromImagePath"]),
                                MailToImagePath = Convert.ToString(dr["MailToImagePath"]),
                                CurrentClassId = Convert.ToString(dr["CurrentClassId"]),
                                ClassMasterName = Convert.ToString(dr["ClassMasterName"]),
                                SectionId = Convert.ToString(dr["SectionId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                MailFromMobileNo = Convert.ToString(dr["MailFromMobileNo"]),
                                MailToMobileNo = Convert.ToString(dr["MailToMobileNo"]),
                                MailFromAddress = Convert.ToString(dr["MailFromAddress"]),
                                MailToAddress = Convert.ToString(dr["MailToAddress"]),
                                DesignationId = Convert.ToInt32(dr["DesignationId"]),
                                DesignationName = Convert.ToString(dr["DesignationName"]),
                                StaffCategoryId = Convert.ToInt32(dr["StaffCategoryId"]),
                                StaffCategory = Convert.ToString(dr["StaffCategory"]),
                                IsActive = Convert.ToInt32(dr["IsActive"]),
                                CreatedBy = Convert.ToString(dr["CreatedBy"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"]),
                                AttachMentFileList = objAttachMentFileBoList,

                            });
                        }
                        // Only this path fills responseObject, with the same list object held in
                        // objUserMailMessageRecordList.
                        objRes.responseObject = objUserMailMessageRecordList;
                        objRes.responseCode = responseCode;
                        objRes.RecordCount = ds.Tables[0].Rows.Count;
                        objRes.responseMessage = responseMessage;
                    }
                    else
                    {

                        // No rows gives the fixed message and code "0", with no object.
                        objRes.responseMessage = "Record not exist in database";
                        objRes.RecordCount = 0;
                        objRes.responseCode = "0";
                    }
                }
            }
            catch (Exception Exc)
            {
                // On failure, code "0" and the exception text are returned, and responseObject
                // stays as created.
                objRes.responseCode = "0";
                objRes.RecordCount = 0;
                objRes.responseMessage = Exc.Message;
            }
            return objRes;
        }
        #endregion
    }
}
