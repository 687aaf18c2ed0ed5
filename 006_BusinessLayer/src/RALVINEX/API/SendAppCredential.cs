/*
 * Reads parent app-login records from the database, sends those credentials to parents by SMS and
 * notification while saving a send report, and reads that report back. Each public method builds
 * parameters for one RALVINEX stored procedure and runs it through CommandExecutor, using the
 * connection string held in the application-wide "Setting" hashtable. The first result table is
 * mapped into ParentList items, wrapped in a single SendAppCredentialBO inside
 * ResponseSendAppCredentialBO.responseObject. SendAppCredentialSMS consumes a parentList of the
 * same ParentList type, each item carrying an SMSTemplate. Every method catches its own exceptions
 * and returns them as responseCode "0" with the exception message, so callers never see a throw.
 */
using System;
using System.Collections.Generic;
using System.Collections;
using System.Linq;
using dal;
using System.Data;
using System.Web;
using System.Net.Http;
using System.Net.Http.Headers;
using System.Net.Security;
using System.Diagnostics;

namespace BusinessLayer.RALVINEX.API
{
    public class SendAppCredential
    {


        // create an object
        static SendAppCredential sendappcredential;

        // Singleton instance
        public static SendAppCredential _getInstance
        {
            // Creates the single shared instance on first read and returns that same instance on
            // every later read.
            get
            {
                if (sendappcredential == null)
                {
                    sendappcredential = new SendAppCredential();
                }
                return sendappcredential;
            }

        }

        #region Convert DataRow To Int and String
        /// <summary>
        /// Returns the column as text, or an empty string when the row's table has no such column
        /// or the value is DBNull, so these reads never throw for an absent column.
        /// </summary>
        public static string GetString(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && (dr[columnName] != DBNull.Value))
            {
                return Convert.ToString(dr[columnName]);
            }
            else
            {
                return string.Empty;
            }
        }

        /// <summary>
        /// Returns 0 when the column is absent or DBNull; Convert.ToInt32 still throws on text that
        /// is not a number.
        /// </summary>
        public static int GetInt(DataRow dr, string columnName)
        {
            if (dr.Table.Columns.Contains(columnName) && (dr[columnName] != DBNull.Value))
            {
                return Convert.ToInt32(dr[columnName]);
            }
            else
            {
                return 0;
            }
        }
        #endregion



        #region List Value

        public List<BusinessLayer.RALVINEX.BO.ParentList> objParentList
        {
            get;
            set;
        }



        #endregion

        #region GetParentAppCredentialRecord

        /// <summary>
        /// Used to get Parent Details for their App Login
        /// </summary>
        /// <param name="objSendAppCredentialBO"></param>
        /// <returns></returns>
        public BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO GetParentAppCredentialRecord(BusinessLayer.RALVINEX.BO.SendAppCredentialBO objSendAppCredentialBO)
        {
            // Every path, including the catch, returns this one response object, so callers always
            // get a result and never an exception.
            BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO objresponseSendAppCredentialBO = new BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO();

            try
            {
                Hashtable arlist = new Hashtable();
                // A call with no current HttpContext, or with no "Setting" entry, fails here and
                // ends up in the catch as responseCode "0".
                Hashtable htt = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htt["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(conn, true);

                DataSet ds = new DataSet();

                string[] Tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);


                // Action picks the scope case-insensitively: "branch" sends both ids as NULL,
                // "class" sends ClassId with a NULL SectionId, and any other value sends both. For
                // example, Action "Class" with ClassId 5 and SectionId 2 sends @ClassId 5 and
                // @SectionId NULL. A null Action throws here and is caught below.
                if (objSendAppCredentialBO.Action.ToLower() == "branch")
                {
                    param.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else if (objSendAppCredentialBO.Action.ToLower() == "class")
                {
                    param.Add("@ClassId", System.Data.DbType.Int32, objSendAppCredentialBO.ClassId, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                else
                {
                    param.Add("@ClassId", System.Data.DbType.Int32, objSendAppCredentialBO.ClassId, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.Int32, objSendAppCredentialBO.SectionId, System.Data.ParameterDirection.Input);
                }
                // Action is passed on in its original casing, unlike the lowered copy used for the
                // branch choice above.
                param.Add("@AdmissionStatus", System.Data.DbType.String, objSendAppCredentialBO.AdmissionStatus, System.Data.ParameterDirection.Input);
                param.Add("@BranchId", System.Data.DbType.Int32, objSendAppCredentialBO.BranchId, System.Data.ParameterDirection.Input);
                param.Add("@Action", System.Data.DbType.String, objSendAppCredentialBO.Action, System.Data.ParameterDirection.Input);
                // The values given for @Rcode and @Rmessage are replaced by the procedure's
                // outputs, which are read back after execution.
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // Results land in ds under the name "Student Master"; only the first table is
                // read.
                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetParentCredential", ds, Tables, param);

                string strRcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string strRmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                List<BusinessLayer.RALVINEX.BO.ParentList> objParentList = new List<BusinessLayer.RALVINEX.BO.ParentList>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // These columns are read by direct indexing, so a DBNull or a missing
                        // column throws and fails the whole call. Only the last three fields go
                        // through GetString and tolerate absence.
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objParentList.Add(new BusinessLayer.RALVINEX.BO.ParentList()
                            {
                                AppAccessId = Convert.ToInt32(dr["AppAccessId"]),
                                ParentId = Convert.ToInt32(dr["ParentId"]),
                                StudentId = Convert.ToString(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                TotalStudent = Convert.ToInt32(dr["TotalStudent"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["UsedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                UserName = Convert.ToString(dr["UserName"]),
                                Password = Convert.ToString(dr["Password"]),
                                CompanyCode = Convert.ToString(dr["CompanyCode"]),
                                AdmissionNo = Convert.ToString(dr["AdmissionNo"]),
                                ACID = Convert.ToInt32(dr["ACID"]),
                                SiblingAdmissionNumber = GetString(dr, "SiblingAdmissionNumber"),
                                FatherAadharNo = GetString(dr, "FatherAadharNo"),
                                MotherAadharNo = GetString(dr, "MotherAadharNo")
                            });
                        }
                        // When rows exist the message comes from the procedure; otherwise a fixed
                        // not-found message is set with a count of 0.
                        objresponseSendAppCredentialBO.RecordCount = ds.Tables[0].Rows.Count;
                        objresponseSendAppCredentialBO.responseMessage = strRmsg;

                    }
                    else
                    {
                        objresponseSendAppCredentialBO.responseMessage = "Student record not exist in database";
                        objresponseSendAppCredentialBO.RecordCount = 0;
                    }
                }
                List<BusinessLayer.RALVINEX.BO.SendAppCredentialBO> responseSendAppCredentialBO = new List<BusinessLayer.RALVINEX.BO.SendAppCredentialBO>();
                // Callers read the rows as responseObject[0].parentList, which is an empty list
                // when no rows came back.
                responseSendAppCredentialBO.Add(new BO.SendAppCredentialBO { parentList = objParentList });

                // responseCode is the procedure's @Rcode whether or not rows were returned.
                // RecordCount is set again to the same row count.
                objresponseSendAppCredentialBO.responseCode = strRcode;
                objresponseSendAppCredentialBO.RecordCount = ds.Tables[0].Rows.Count;
                objresponseSendAppCredentialBO.responseObject = responseSendAppCredentialBO;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();

                // Any failure, from a missing setting to a bad column value, is reported as code
                // "0" with the exception text.
                objresponseSendAppCredentialBO.responseCode = "0";
                objresponseSendAppCredentialBO.responseMessage = ex.Message;
            }
            return objresponseSendAppCredentialBO;
        }
        #endregion

        #region SendAppCredentialSMS
        /// <summary>
        /// used to sent sms to parents with  app credential
        /// </summary>
        /// <param name="objSendAppCredentialBO"></param>
        /// <returns></returns>
        public BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO SendAppCredentialSMS(BusinessLayer.RALVINEX.BO.SendAppCredentialBO objSendAppCredentialBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO objresponseSendAppCredentialBO = new BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO();

            try
            {

                // These columns define the table handed to sendSMSandNotification. Their order
                // must match the positional values in Rows.Add below.
                DataTable StudentRecord = new DataTable();
                StudentRecord.Columns.Add("ParentId");
                StudentRecord.Columns.Add("StudentId");
                StudentRecord.Columns.Add("MobileNo1");
                StudentRecord.Columns.Add("MobileNo2");
                StudentRecord.Columns.Add("usedApp");
                StudentRecord.Columns.Add("UsedSMS");
                StudentRecord.Columns.Add("RALVINEX");
                StudentRecord.Columns.Add("Message");
                StudentRecord.Columns.Add("SentMessageTemplate");

                // additional
                StudentRecord.Columns.Add("title");
                StudentRecord.Columns.Add("smsResponse");


                StudentRecord.Columns.Add("sentSMS");
                StudentRecord.Columns.Add("sentNotification");
                StudentRecord.Columns.Add("NotificationResponse");

                foreach (var item in objSendAppCredentialBO.parentList)
                {
                    // Builds one row per parent: usedApp "N", UsedSMS "Y", RALVINEX "Y", and the
                    // item's SMSTemplate in both Message and SentMessageTemplate. The last five
                    // columns start as empty strings. A null parentList throws and is caught
                    // below.
                    StudentRecord.Rows.Add(item.ParentId, item.StudentId, item.MobileNo1, item.MobileNo2, "N", "Y", "Y", item.SMSTemplate, item.SMSTemplate, "", "", "", "", "");
                }
                DataSet remarks = new DataSet();
                DataTable remarks1 = new DataTable();
                Hashtable arlist = new Hashtable();
                Hashtable htt = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htt["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(conn, true);
                DataSet ds = new DataSet();
                string[] Tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // @Action is always sent; the other inputs are added only for "save", and that
                // comparison is case-sensitive, unlike the other methods.
                param.Add("@Action", System.Data.DbType.String, objSendAppCredentialBO.Action, System.Data.ParameterDirection.Input);

                // Only "save" sends messages and fills @Report. Any other action calls the
                // procedure with just @Action and the outputs, leaving remarks an empty DataSet
                // with no tables.
                if (objSendAppCredentialBO.Action == "save")
                {
                    // Messages go out before the database call, so they are already sent even if
                    // the save procedure later fails.
                    remarks = sendSMSandNotification(StudentRecord, objSendAppCredentialBO.ComposeSMSOption, objSendAppCredentialBO.PageName, objSendAppCredentialBO.SentType, objSendAppCredentialBO.BranchId);
                    // Reduces the send result to the four columns passed to the database.
                    remarks1 = returndbExecutableColumnOnly(remarks.Tables[0]);
                    // In save mode the date, class, section and branch filters are all sent as
                    // NULL.
                    param.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@ClassId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@SectionId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@branchId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@CreatedBy", System.Data.DbType.Int32, objSendAppCredentialBO.CreatedBy, System.Data.ParameterDirection.Input);
                    param.Add("@ipAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                    // Passes remarks1 as a table-valued parameter; its columns go in the order
                    // built by returndbExecutableColumnOnly.
                    param.AddSQL("@Report", SqlDbType.Structured, remarks1, ParameterDirection.Input);
                }

                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                param.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.SaveAppCredentialSMSReport", ds, Tables, param);


                string strRcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string strRmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        objresponseSendAppCredentialBO.responseMessage = "App Credential Sent Successfully";
                        // For "save", the count is the number of rows sent, not the procedure's
                        // rows. For example, 30 parents with 1 returned row gives RecordCount 30.
                        // For other actions remarks has no tables, so the procedure's row count is
                        // used.
                        objresponseSendAppCredentialBO.RecordCount = remarks.Tables.Count > 0 ? remarks.Tables[0].Rows.Count : ds.Tables[0].Rows.Count;
                        // Success or failure here depends only on whether the procedure returned
                        // rows, not on @Rcode.
                        objresponseSendAppCredentialBO.responseCode = "1";

                    }
                    else
                    {
                        objresponseSendAppCredentialBO.responseMessage = "Student record not exist in database";
                        objresponseSendAppCredentialBO.RecordCount = 0;
                        objresponseSendAppCredentialBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();

                objresponseSendAppCredentialBO.responseCode = "0";
                objresponseSendAppCredentialBO.responseMessage = ex.Message;
            }
            return objresponseSendAppCredentialBO;
        }

        /// <summary>
        /// Copies each row into a four-column table: ParentId, SMSTemplate from
        /// SentMessageTemplate, SentSMSStatus from SMSResponse, and MobileNo from MobileNo1, all as
        /// strings. A missing source column throws.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable AttendanceRecordDt)
        {
            DataTable studentRecordDt = new DataTable();
            studentRecordDt.Columns.Add("ParentId");
            studentRecordDt.Columns.Add("SMSTemplate");
            studentRecordDt.Columns.Add("SentSMSStatus");
            studentRecordDt.Columns.Add("MobileNo");



            foreach (DataRow item in AttendanceRecordDt.Rows)
            {
                studentRecordDt.Rows.Add(item["ParentId"].ToString(), item["SentMessageTemplate"].ToString(), item["SMSResponse"].ToString(), item["MobileNo1"].ToString());
            }
            return studentRecordDt;


        }

        /// <summary>
        /// Delegates the actual sending to CommonSMSFunction.SendSMSAndNotification with the page,
        /// send type and branch. Returns null instead of throwing when that call fails.
        /// </summary>
        private DataSet sendSMSandNotification(System.Data.DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {

            DataSet remarks = new DataSet();
            DataTable remarksDt = new DataTable();
            DataTable SMSTable = studentRecord.Clone();
            try
            {

                CommonSMSFunction csf = new CommonSMSFunction();

                remarks = csf.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "", "");
            }
            catch (Exception)
            {
                remarks = null;
            }
            return remarks;
        }
        #endregion

        #region GetAppCredentialReport


        /// <summary>
        /// Used to get Record between dates
        /// </summary>
        /// <param name="objSendAppCredentialBO"></param>
        /// <returns></returns>
        public BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO GetAppCredentialReport(BusinessLayer.RALVINEX.BO.SendAppCredentialBO objSendAppCredentialBO)
        {
            BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO objresponseSendAppCredentialBO = new BusinessLayer.RALVINEX.BO.ResponseSendAppCredentialBO();

            try
            {
                Hashtable arlist = new Hashtable();
                Hashtable htt = (Hashtable)HttpContext.Current.Application["Setting"];
                string conn = (string)htt["ConnectionString"];
                CommandExecutor ce = new CommandExecutor(conn, true);

                DataSet ds = new DataSet();
                string[] Tables = { "Student Master" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);

                param.Add("@Action", System.Data.DbType.String, objSendAppCredentialBO.Action, System.Data.ParameterDirection.Input);
                // With Action "date" (any casing), both dates must be dd-MM-yyyy; they are
                // reparsed and sent as yyyy-MM-dd text. Any other format throws FormatException,
                // which the catch turns into code "0".
                if (objSendAppCredentialBO.Action.ToLower() == "date")
                {
                    DateTime dt1 = DateTime.ParseExact(objSendAppCredentialBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime dt2 = DateTime.ParseExact(objSendAppCredentialBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    param.Add("@FromDate", System.Data.DbType.String, dt1.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    param.Add("@ToDate", System.Data.DbType.String, dt2.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    // Any action other than "date" sends both date bounds as NULL.
                    param.Add("@FromDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                    param.Add("@ToDate", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Input);
                }

                // BranchId is sent here as a string, while the other procedures receive it as
                // Int32.
                param.Add("@BranchId", System.Data.DbType.String, objSendAppCredentialBO.BranchId, System.Data.ParameterDirection.Input);
                param.Add("@Rmessage", System.Data.DbType.String, System.DBNull.Value, System.Data.ParameterDirection.Output);
                param.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                ce.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.GetAppCredentialReport", ds, Tables, param);

                string strRcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string strRmsg = Convert.ToString(param.GetOutputParamValue("@Rmessage"));

                // Code and message come from the procedure's outputs. When no rows come back,
                // responseObject stays unset and RecordCount keeps its default.
                objresponseSendAppCredentialBO.responseCode = strRcode;
                objresponseSendAppCredentialBO.responseMessage = strRmsg;

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    List<BusinessLayer.RALVINEX.BO.ParentList> objParentList = new List<BusinessLayer.RALVINEX.BO.ParentList>();
                    foreach (DataRow item in ds.Tables[0].Rows)
                    {
                        // RollNo and ParentId use Convert.ToInt32, so a DBNull in either fails the
                        // whole report.
                        objParentList.Add(new BusinessLayer.RALVINEX.BO.ParentList()
                        {
                            ParentId = Convert.ToInt32(item["ParentId"]),
                            StudentId = Convert.ToString(item["StudentId"]),
                            RollNo = Convert.ToInt32(item["RollNo"]),
                            StudentName = Convert.ToString(item["StudentName"]),
                            FatherName = Convert.ToString(item["FatherName"]),
                            MobileNo1 = Convert.ToString(item["MobileNo1"]),
                            ClassName = Convert.ToString(item["ClassName"]),
                            SectionName = Convert.ToString(item["SectionName"]),
                            SentMessageTemplate = Convert.ToString(item["SMSTemplate"]),
                            SMSResponse = Convert.ToString(item["SentSMSStatus"]),
                            uploadDate = Convert.ToString(item["UploadDate"])

                        });
                    }
                    List<BusinessLayer.RALVINEX.BO.SendAppCredentialBO> responseObject = new List<BO.SendAppCredentialBO>();
                    responseObject.Add(new BO.SendAppCredentialBO() { parentList = objParentList });

                    objresponseSendAppCredentialBO.RecordCount = ds.Tables[0].Rows.Count;
                    objresponseSendAppCredentialBO.responseObject = responseObject;
                }

            }
            catch (Exception ex)
            {
                // Unlike the other methods, the catch here also resets RecordCount to 0.
                objresponseSendAppCredentialBO.responseCode = "0";
                objresponseSendAppCredentialBO.responseMessage = ex.Message;
                objresponseSendAppCredentialBO.RecordCount = 0;
            }
            return objresponseSendAppCredentialBO;
        }
        #endregion

    }
}
