/*
 * Exposes the referral, prize, classmate-sharing and student-document operations as methods that
 * each run one SQL Server stored procedure and wrap the result in a ResponseClass. Every method
 * reads the connection string from the "Setting" Hashtable in HTTP application state, builds input
 * parameters plus the @Rcode and @Rmessage outputs, and fills a DataSet. It then copies the output
 * code and message into the response and maps the rows of the first table into a list of the DTO
 * type. An empty first table is reported as code "0" with "No Record Found!!!", and any exception
 * is reported as code "0" with the exception text. The methods share no fields and can be called
 * in any order. SendReferCodeNotificationToClassmates passes its rows to a notification helper
 * instead of returning them.
 */
using BusinessLayer.Advertisements.BO;
using BusinessLayer.CommonClass;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;

namespace BusinessLayer.Advertisements.API
{
    public partial class AdMaster
    {

        /// <summary>
        /// Uses only BranchId and UserId from the argument and runs
        /// [Refer].[GetUserUsedByReferalCode]. Each returned row becomes a ReferalCodeUsedUser
        /// holding the user, branch and CreatedOn. CreatedOn stays in whatever text
        /// Convert.ToString produces for the column and is not reformatted.
        /// </summary>
        public ResponseClass<ReferalCodeUsedUser> GetUserByReferalCode(ReferalCodeUsedUser objReferalCodeUsedUser)
        {
            ResponseClass<ReferalCodeUsedUser> objResponse = new ResponseClass<ReferalCodeUsedUser>();
            try
            {
                Hashtable settings = new Hashtable();
                // The Hashtable created on the line above is discarded here. The application must
                // already hold a Hashtable under "Setting" with a string "ConnectionString". If it
                // does not, this cast or the lookup below throws, and the catch turns that into
                // code "0".
                settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(((string)settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // The mapping below reads ds.Tables[0] by position, so this name does not change
                // which rows are used.
                String[] tables = { "Referal Code" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@BranchId", DbType.Int32, objReferalCodeUsedUser.BranchId, ParameterDirection.Input);
                objParam.Add("@UserId", DbType.Int32, objReferalCodeUsedUser.UserId, ParameterDirection.Input);
                // Both outputs are read back after execution, and their starting values of 0 and
                // an empty string are only what is sent in.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetUserUsedByReferalCode]", ds, tables, objParam);
                // Convert.ToString turns a null or DBNull output into an empty string, so
                // responseCode can be "" rather than null; a code of 1 arrives as the string "1".
                string status = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string statusMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                // These values are set before the table checks so they remain if the DataSet comes
                // back with no tables at all; in that case responseObject and recordCount keep
                // their defaults.
                objResponse.responseMessage = statusMessage;
                objResponse.responseCode = status;

                List<ReferalCodeUsedUser> lstReferalCode = new List<ReferalCodeUsedUser>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // UserId and BranchId go through Convert.ToInt32, which throws on
                            // DBNull. One null in any row therefore sends the whole call to the
                            // catch and discards the list.
                            lstReferalCode.Add(new ReferalCodeUsedUser
                            {
                                UserId = Convert.ToInt32(row["UserId"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                UserName = Convert.ToString(row["UserName"]),
                                CreatedOn = Convert.ToString(row["CreatedOn"]),
                            });
                        }
                        objResponse.responseCode = status;
                        // recordCount is the number of rows in the first table, which matches the
                        // list length: three rows give recordCount 3 and three items.
                        objResponse.recordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lstReferalCode;
                        objResponse.responseMessage = statusMessage;
                    }
                    else
                    {
                        // The empty list is still assigned, so callers get a list rather than
                        // null. The procedure's own code and message are replaced by "0" and the
                        // fixed text.
                        objResponse.responseObject = lstReferalCode;
                        objResponse.responseCode = "0";
                        objResponse.recordCount = 0;
                        objResponse.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Any failure ends here, whether in the settings lookup, the procedure call or the
                // row conversion. Code "0" and ex.Message replace what was set earlier, but a
                // responseObject assigned before the failure is not cleared.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        public ResponseClass<ReferPrizeMasterDTO> GetReferPrizeDetail(ReferPrizeMasterDTO objReferPrizeMaster)
        {
            ResponseClass<ReferPrizeMasterDTO> objResponse = new ResponseClass<ReferPrizeMasterDTO>();
            try
            {
                Hashtable settings = new Hashtable();
                settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(((string)settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tables = { "Refer Prizes" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // Action must be non-null, because the ToLower call below throws on null and the
                // call ends in the catch with code "0".
                objParam.Add("@Action", DbType.String, objReferPrizeMaster.Action, ParameterDirection.Input);

                if (objReferPrizeMaster.Action.ToLower() == "save")
                {
                    // Save sends a null PrizeId and takes every descriptive field from the
                    // argument as given.
                    objParam.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@PrizeName", DbType.String, objReferPrizeMaster.PrizeName, ParameterDirection.Input);
                    objParam.Add("@PrizeType", DbType.String, objReferPrizeMaster.PrizeType, ParameterDirection.Input);
                    objParam.Add("@PrizePhoto", DbType.String, objReferPrizeMaster.PrizePhoto, ParameterDirection.Input);
                    // PrizeDate must match dd/MM/yyyy exactly under the invariant culture and is
                    // re-sent as yyyy-MM-dd text, so "05/03/yyyy" goes out as "yyyy-03-05". Text
                    // in any other shape makes ParseExact throw, which is reported through the
                    // catch.
                    if (!String.IsNullOrEmpty(objReferPrizeMaster.PrizeDate))
                    {
                        DateTime myDate = DateTime.ParseExact(objReferPrizeMaster.PrizeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        objParam.Add("@PrizeDate", DbType.String, myDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        // A null or empty PrizeDate is sent as DBNull, still declared as
                        // DbType.String.
                        objParam.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }

                    objParam.Add("@PrizePosition", DbType.String, objReferPrizeMaster.PrizePosition, ParameterDirection.Input);
                    objParam.Add("@PrizeDescription", DbType.String, objReferPrizeMaster.PrizeDescription, ParameterDirection.Input);                   
                }
                else if (objReferPrizeMaster.Action.ToLower() == "get" || objReferPrizeMaster.Action.ToLower() == "deactivate")
                {
                    // Get and deactivate differ only in the id. Deactivate passes PrizeId from the
                    // argument, while get passes null. Both forward PrizeType and send null for
                    // every other descriptive field.
                    if (objReferPrizeMaster.Action.ToLower() == "deactivate")
                    {
                        objParam.Add("@PrizeId", DbType.Int32, objReferPrizeMaster.PrizeId, ParameterDirection.Input);
                    }
                    else
                    {
                        objParam.Add("@PrizeId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }

                    objParam.Add("@PrizeName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@PrizeType", DbType.String, objReferPrizeMaster.PrizeType, ParameterDirection.Input);
                    objParam.Add("@PrizePhoto", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@PrizePosition", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@PrizeDescription", DbType.String, DBNull.Value, ParameterDirection.Input);
                }
                else if (objReferPrizeMaster.Action.ToLower() == "update")
                {
                    // Update sends the same fields as save, but PrizeId comes from the argument
                    // instead of being null.
                    objParam.Add("@PrizeId", DbType.Int32, objReferPrizeMaster.PrizeId, ParameterDirection.Input);
                    objParam.Add("@PrizeName", DbType.String, objReferPrizeMaster.PrizeName, ParameterDirection.Input);
                    objParam.Add("@PrizeType", DbType.String, objReferPrizeMaster.PrizeType, ParameterDirection.Input);
                    objParam.Add("@PrizePhoto", DbType.String, objReferPrizeMaster.PrizePhoto, ParameterDirection.Input);
                    if (!String.IsNullOrEmpty(objReferPrizeMaster.PrizeDate))
                    {
                        // The @ before the variable name is C# verbatim-identifier syntax and
                        // names the same objReferPrizeMaster variable; it does not change the
                        // value.
                        DateTime myDate = DateTime.ParseExact(@objReferPrizeMaster.PrizeDate, "dd/MM/yyyy", CultureInfo.InvariantCulture);
                        objParam.Add("@PrizeDate", DbType.String, myDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                    }
                    else
                    {
                        objParam.Add("@PrizeDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    objParam.Add("@PrizePosition", DbType.String, objReferPrizeMaster.PrizePosition, ParameterDirection.Input);
                    objParam.Add("@PrizeDescription", DbType.String, objReferPrizeMaster.PrizeDescription, ParameterDirection.Input);                    
                }

                // These outputs are added after the action branch so they follow the same input
                // set in every case.
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objParam.Add("@PrizeNote", DbType.String, "", ParameterDirection.Output);

                // The result table is mapped the same way for every action. After save, update or
                // deactivate, an empty first table also yields code "0" and "No Record Found!!!",
                // overriding the procedure's @Rcode.
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetReferPrizeDetails]", ds, tables, objParam);
                string status = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string statusMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = statusMessage;
                objResponse.responseCode = status;

                List<ReferPrizeMasterDTO> lstReferPrizeMasterList = new List<ReferPrizeMasterDTO>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // PrizeDate is turned back from yyyy-MM-dd into dd/MM/yyyy, the
                            // reverse of the input conversion above; an empty or DBNull value
                            // stays "". Column text in any other form throws, and the catch
                            // returns code "0".
                            lstReferPrizeMasterList.Add(new ReferPrizeMasterDTO
                            {
                                PrizeId = Convert.ToInt32(row["PrizeId"]),
                                PrizeName = Convert.ToString(row["PrizeName"]),
                                PrizeType = Convert.ToString(row["PrizeType"]),
                                PrizePhoto = Convert.ToString(row["PrizePhoto"]),
                                PrizeDate = (Convert.ToString(row["PrizeDate"]) != "") ? DateTime.ParseExact(Convert.ToString(row["PrizeDate"]), "yyyy-MM-dd", CultureInfo.InvariantCulture).ToString("dd/MM/yyyy") : "",
                                PrizePosition = Convert.ToString(row["PrizePosition"]),
                                PrizeDescription = Convert.ToString(row["PrizeDescription"]),
                            });
                        }
                        objResponse.responseCode = status;
                        objResponse.recordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lstReferPrizeMasterList;
                        objResponse.responseMessage = statusMessage;
                    }
                    else
                    {
                        objResponse.responseObject = lstReferPrizeMasterList;
                        objResponse.responseCode = "0";
                        objResponse.recordCount = 0;
                        objResponse.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Sends StudentId and the 64-bit AppAccessId to [Refer].[GetClassmatesListForShareCode].
        /// Each classmate row is copied into the same StudentListForShareCode type used for the
        /// request. StudentMasterId becomes StudentId, ImagePath becomes StudentImage, and
        /// ClassMasterName and SectionName become Class and Section. IsUsed is kept as an integer.
        /// </summary>
        public ResponseClass<StudentListForShareCode> GetClassmatesListForShareCode(StudentListForShareCode objStudentListForShareCode)
        {
            ResponseClass<StudentListForShareCode> objResponse = new ResponseClass<StudentListForShareCode>();
            try
            {
                Hashtable settings = new Hashtable();
                settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(((string)settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tables = { "Referal Code" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@StudentId", DbType.Int32, objStudentListForShareCode.StudentId, ParameterDirection.Input);
                objParam.Add("@AppAccessId", DbType.Int64, objStudentListForShareCode.AppAccessId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetClassmatesListForShareCode]", ds, tables, objParam);
                string status = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string statusMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = statusMessage;
                objResponse.responseCode = status;

                List<StudentListForShareCode> lstStudentlistShareCode = new List<StudentListForShareCode>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // IsUsed goes through Convert.ToInt32, so a DBNull there throws and
                            // the whole list is lost to the catch, the same as for
                            // StudentMasterId.
                            lstStudentlistShareCode.Add(new StudentListForShareCode
                            {
                                StudentId = Convert.ToInt32(row["StudentMasterId"]),
                                StudentName = Convert.ToString(row["StudentName"]),
                                StudentImage = Convert.ToString(row["ImagePath"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                Class = Convert.ToString(row["ClassMasterName"]),
                                Section = Convert.ToString(row["SectionName"]),
                                IsUsed = Convert.ToInt32(row["IsUsed"]),
                            });
                        }
                        objResponse.responseCode = status;
                        objResponse.recordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lstStudentlistShareCode;
                        objResponse.responseMessage = statusMessage;
                    }
                    else
                    {
                        objResponse.responseObject = lstStudentlistShareCode;
                        objResponse.responseCode = "0";
                        objResponse.recordCount = 0;
                        objResponse.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs [Refer].[GetNotificationTemplateForShareCode] with the sender StudentId, the
        /// StudentIds string as given and AppAccessId. It turns the returned recipient rows into a
        /// table for CommonSMSFunction.CheckNotificationDetails. The response never carries
        /// recipient data: responseObject is always the empty list. Success is judged only by the
        /// row count of the helper's first result table.
        /// </summary>
        public ResponseClass<StudentListForShareCode> SendReferCodeNotificationToClassmates(StudentListForShareCode objStudentListForShareCode)
        {
            ResponseClass<StudentListForShareCode> objResponse = new ResponseClass<StudentListForShareCode>();
            try
            {
                Hashtable settings = new Hashtable();
                settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(((string)settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tables = { "Referal Code" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@StudentId", DbType.Int32, objStudentListForShareCode.StudentId, ParameterDirection.Input);
                objParam.Add("@StudentIds", DbType.String, objStudentListForShareCode.StudentIds, ParameterDirection.Input);
                objParam.Add("@AppAccessId", DbType.Int64, objStudentListForShareCode.AppAccessId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetNotificationTemplateForShareCode]", ds, tables, objParam);
                string status = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string statusMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = statusMessage;
                objResponse.responseCode = status;

                List<StudentListForShareCode> lstStudentlistShareCode = new List<StudentListForShareCode>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The column order matters, because dt.Rows.Add below fills values by
                        // position in exactly this order. Columns added without a type hold
                        // strings.
                        DataTable dt = new DataTable();
                        DataSet dsResult = new DataSet();
                        dt.Columns.Add("StudentId");
                        dt.Columns.Add("StudentName");
                        dt.Columns.Add("PageUrl");
                        dt.Columns.Add("SentNotification");
                        dt.Columns.Add("NotificationResponse");
                        dt.Columns.Add("Message");
                        dt.Columns.Add("Title");
                        dt.Columns.Add("ParentId");

                        DataTable dtRecords = new DataTable();
                        // dtRecords becomes the procedure's first table, and the new DataTable
                        // from the line above is dropped.
                        dtRecords = ds.Tables[0];
                        // BranchId, PageName, PageUrl, AppName and Title are read only from the
                        // first row and applied to every recipient. The direct (int) cast requires
                        // BranchId to be a non-null 32-bit integer column; anything else throws
                        // and is reported through the catch.
                        int branchid = (int)dtRecords.Rows[0]["BranchId"];
                        string PageName = dtRecords.Rows[0]["PageName"].ToString();
                        string PageURL = dtRecords.Rows[0]["PageUrl"].ToString();
                        string APP_Name = dtRecords.Rows[0]["AppName"].ToString();
                        string Notificationtitle = dtRecords.Rows[0]["Title"].ToString();
                        for (int i = 0; i < dtRecords.Rows.Count; i++)
                        {
                            // Each recipient starts with SentNotification "0" and
                            // NotificationResponse "Not Sent". Message, StudentId, StudentName and
                            // ParentId come from that recipient's row, while the URL and title are
                            // shared.
                            dt.Rows.Add(dtRecords.Rows[i]["StudentId"], dtRecords.Rows[i]["StudentName"], PageURL, "0", "Not Sent", dtRecords.Rows[i]["Message"], Notificationtitle, dtRecords.Rows[i]["ParentId"] );
                        }
                        // dt gets one row per source row, and this branch is reached only when the
                        // source has rows, so the helper is called whenever recipients exist.
                        if (dt.Rows.Count > 0)
                        {
                            RALVINEX.API.CommonSMSFunction SmsNotify = new RALVINEX.API.CommonSMSFunction();
                            // The helper receives the prepared table with the page name, app name,
                            // branch id and page URL, and its returned DataSet replaces the empty
                            // dsResult.
                            dsResult = SmsNotify.CheckNotificationDetails(dt, PageName, APP_Name, branchid, PageURL);
                        }
                        // The outcome depends on the helper's first table: four rows give
                        // recordCount 4, the procedure's code and "Notification Sent
                        // Successfully.", while zero rows give code "0" and "Notification Not
                        // Sent".
                        objResponse.recordCount = dsResult.Tables[0].Rows.Count;
                        if (objResponse.recordCount > 0)
                        {
                            objResponse.responseCode = status;
                            objResponse.responseObject = lstStudentlistShareCode;
                            objResponse.responseMessage = "Notification Sent Successfully.";
                        }
                        else
                        {
                            objResponse.responseObject = lstStudentlistShareCode;
                            objResponse.responseCode = "0";
                            objResponse.recordCount = 0;
                            objResponse.responseMessage = "Notification Not Sent";
                        }
                    }
                    else
                    {
                        // No recipient rows means the helper is never called and the response uses
                        // the shared empty-result values.
                        objResponse.responseObject = lstStudentlistShareCode;
                        objResponse.responseCode = "0";
                        objResponse.recordCount = 0;
                        objResponse.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Sends StudentId and BranchId to [dbo].[GetDocListForStudent], the only procedure here
        /// outside the Refer schema. Each row becomes a StudentDocListMaster with its document type
        /// id, name and path. DocumentTypeId is mapped to DocTypeId.
        /// </summary>
        public ResponseClass<StudentDocListMaster> GetDocListByStudentId(StudentDocListMaster objStudentDocListMaster)
        {
            ResponseClass<StudentDocListMaster> objResponse = new ResponseClass<StudentDocListMaster>();
            try
            {
                Hashtable settings = new Hashtable();
                settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(((string)settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tables = { "Student Documents List" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@StudentId", DbType.Int32, objStudentDocListMaster.StudentId, ParameterDirection.Input);
                objParam.Add("@BranchId", DbType.Int32, objStudentDocListMaster.BranchId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetDocListForStudent]", ds, tables, objParam);
                string status = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string statusMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = statusMessage;
                objResponse.responseCode = status;

                List<StudentDocListMaster> lstDocList = new List<StudentDocListMaster>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // StudentId, DocumentTypeId and BranchId are converted with
                            // Convert.ToInt32, so any of them being DBNull fails the whole call.
                            // DocumentName and DocumentPath become "" when null.
                            lstDocList.Add(new StudentDocListMaster
                            {
                                StudentId = Convert.ToInt32(row["StudentId"]),
                                DocTypeId = Convert.ToInt32(row["DocumentTypeId"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                DocumentName = Convert.ToString(row["DocumentName"]),
                                DocumentPath = Convert.ToString(row["DocumentPath"]),
                            });
                        }
                        objResponse.responseCode = status;
                        objResponse.recordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lstDocList;
                        objResponse.responseMessage = statusMessage;
                    }
                    else
                    {
                        objResponse.responseObject = lstDocList;
                        objResponse.responseCode = "0";
                        objResponse.recordCount = 0;
                        objResponse.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Filters [Refer].[GetReferExam] by an integer Year and a PrizeType string. It returns
        /// exam entries with an id, name, result flag and date range. FromDate and ToDate are
        /// passed on as converted text, with none of the reformatting applied to prize dates.
        /// </summary>
        public ResponseClass<ReferExamListMaster> GetReferExamList(ReferExamListMaster objReferExamListMaster)
        {
            ResponseClass<ReferExamListMaster> objResponse = new ResponseClass<ReferExamListMaster>();
            try
            {
                Hashtable settings = new Hashtable();
                settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(((string)settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                String[] tables = { "Refer Exam List" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@Year", DbType.Int32, objReferExamListMaster.Year, ParameterDirection.Input);
                objParam.Add("@PrizeType", DbType.String, objReferExamListMaster.PrizeType, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetReferExam]", ds, tables, objParam);
                string status = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string statusMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = statusMessage;
                objResponse.responseCode = status;

                List<ReferExamListMaster> lstReferExam = new List<ReferExamListMaster>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // Convert.ToBoolean accepts a bit or boolean column, a number where
                            // non-zero means true, or the text "True" or "False". It throws on
                            // DBNull or other text, and the catch reports that.
                            lstReferExam.Add(new ReferExamListMaster
                            {
                                Id = Convert.ToInt32(row["Id"]),
                                IsResultDeclared = Convert.ToBoolean(row["IsResultDeclared"]),
                                ExamName = Convert.ToString(row["ExamName"]),
                                FromDate = Convert.ToString(row["FromDate"]),
                                ToDate = Convert.ToString(row["ToDate"]),
                            });
                        }
                        objResponse.responseCode = status;
                        objResponse.recordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lstReferExam;
                        objResponse.responseMessage = statusMessage;
                    }
                    else
                    {
                        objResponse.responseObject = lstReferExam;
                        objResponse.responseCode = "0";
                        objResponse.recordCount = 0;
                        objResponse.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Runs [Refer].[GetUserDetailForReferPrize] for one ExamId and maps 17 columns per user
        /// into ReferPrizeUserListMaster. These include the referral code, family details,
        /// ReferUsed and the result, winner and previous-winner flags.
        /// </summary>
        public ResponseClass<ReferPrizeUserListMaster> GetUserDetailForReferPrize(ReferPrizeUserListMaster objReferPrizeUserListMaster)
        {
            ResponseClass<ReferPrizeUserListMaster> objResponse = new ResponseClass<ReferPrizeUserListMaster>();
            try
            {
                Hashtable settings = new Hashtable();
                settings = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor objExecutor = new CommandExecutor(((string)settings["ConnectionString"]), true);
                DataSet ds = new DataSet();
                // This table name is the same one GetReferExamList uses; it only names the result
                // table, which is read back by index.
                String[] tables = { "Refer Exam List" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                objParam.Add("@ExamId", DbType.Int32, objReferPrizeUserListMaster.ExamId, ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                objExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[Refer].[GetUserDetailForReferPrize]", ds, tables, objParam);
                string status = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string statusMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));

                objResponse.responseMessage = statusMessage;
                objResponse.responseCode = status;

                List<ReferPrizeUserListMaster> lstReferExam = new List<ReferPrizeUserListMaster>();
                if (ds.Tables.Count > 0)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            // ReferUsed and the three flags are converted strictly, so a DBNull in
                            // any of them for any row sends the call to the catch. The text fields
                            // simply become "" when null.
                            lstReferExam.Add(new ReferPrizeUserListMaster
                            {
                                UserId = Convert.ToInt32(row["UserId"]),
                                BranchId = Convert.ToInt32(row["BranchId"]),
                                BranchName = Convert.ToString(row["BranchName"]),
                                ReferalCode = Convert.ToString(row["ReferalCode"]),
                                UserName = Convert.ToString(row["UserName"]),
                                UserType = Convert.ToString(row["UserType"]),
                                Class = Convert.ToString(row["Class"]),
                                Section = Convert.ToString(row["Section"]),
                                FatherName = Convert.ToString(row["FatherName"]),
                                FatherJob = Convert.ToString(row["FatherJob"]),
                                MotherName = Convert.ToString(row["MotherName"]),
                                MotherJob = Convert.ToString(row["MotherJob"]),
                                PrizeType = Convert.ToString(row["PrizeType"]),
                                ReferUsed = Convert.ToInt32(row["ReferUsed"]),
                                IsResultDeclared = Convert.ToBoolean(row["IsResultDeclared"]),
                                IsWinner = Convert.ToBoolean(row["IsWinner"]),
                                IsPreviousWinner = Convert.ToBoolean(row["IsPreviousWinner"]),
                                
                            });
                        }
                        // On success the procedure's @Rcode and @Rmessage are kept and recordCount
                        // is the number of users returned.
                        objResponse.responseCode = status;
                        objResponse.recordCount = ds.Tables[0].Rows.Count;
                        objResponse.responseObject = lstReferExam;
                        objResponse.responseMessage = statusMessage;
                    }
                    else
                    {
                        // As in the other lookups, an empty first table replaces the procedure's
                        // status with "0" and the fixed message, and returns an empty list.
                        objResponse.responseObject = lstReferExam;
                        objResponse.responseCode = "0";
                        objResponse.recordCount = 0;
                        objResponse.responseMessage = "No Record Found!!!";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace trace = new StackTrace();
                // Code "0" is used both for exceptions and for empty results, so callers can tell
                // them apart only by responseMessage.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }
    }
}
