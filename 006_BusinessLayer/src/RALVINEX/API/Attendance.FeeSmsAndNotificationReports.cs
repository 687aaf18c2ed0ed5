/*
 * Sends fee balance and fee paid SMS or notifications for a list of student records and saves each
 * send result, then reads back notification reports for students, transport and staff. On the send
 * path, a caller's records are copied into an untyped DataTable and handed to the shared SMS
 * routine. The first table it returns is rebuilt in a fixed column order, and that table goes to a
 * stored procedure as a structured parameter, whose output code and message become the response.
 * On the report path, a procedure is called with branch and student or staff ids, and its first
 * table is mapped into record objects wrapped in one AttendanceBo. Every public method opens its
 * own CommandExecutor from the application-state settings and turns any exception into response
 * code "0" with the exception text.
 */
using dal;
using System;
using System.Collections.Generic;
using System.Collections;
using System.Data;
using System.Linq;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using System.Diagnostics;
using System.Globalization;

namespace BusinessLayer.RALVINEX.API
{
    public partial class Attendance
    {
		/// <summary>
		/// Sends the fee balance message for every record in StudentAttendanceList and stores the
		/// send results through FeeBalanceSMSReportProc. The steps run in a fixed order: build the
		/// input table, send, project the result, then write to the database. The database call
		/// depends on columns that only the send step's result carries, so the order cannot change.
		/// The returned code and message come straight from the procedure's output parameters, and
		/// responseObject is always null here.
		/// </summary>
		public ResponseAttendance SendFeeBalanceSms(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance objResponse = new ResponseAttendance();
            try
            {
                // Columns are added without a type, so each one holds strings. The int or decimal
                // values passed in below are stored as their text form.
                DataTable studentRecord = new DataTable();
                studentRecord.Columns.Add("studentId");
                studentRecord.Columns.Add("MobileNo1");
                studentRecord.Columns.Add("Message");
                studentRecord.Columns.Add("SentMessageTemplate");
                studentRecord.Columns.Add("title");
                studentRecord.Columns.Add("smsResponse");
                studentRecord.Columns.Add("sentSMS");
                studentRecord.Columns.Add("NotificationResponse");
                studentRecord.Columns.Add("RALVINEX");
                studentRecord.Columns.Add("Amount");
                // Each record becomes one row, filled by position in the column order above. A
                // null property is stored as DBNull, and every row gets the literal "y" in the
                // RALVINEX column. An empty list gives a table with no rows, which is still sent
                // and written.
                foreach (StudentAttendanceRecord dr in objAttendanceBo.StudentAttendanceList)
                {
                    studentRecord.Rows.Add(dr.StudentId, dr.MobileNo1, dr.Message, dr.SentMessageTemplate, dr.Title, dr.SMSResponse, dr.SentSMS,
                                             dr.NotificationResponse, "y", dr.Amount);
                }

                DataSet dsResponse = new DataSet();
                DataTable resStudentDatatableOnlyDBColumn = new DataTable();
                Hashtable TableNameMapping = new Hashtable();
                // The connection string comes from a Hashtable kept in application state under
                // "Setting". This needs a live HttpContext; without one, or without that entry, an
                // exception is thrown and lands in the catch below.
                CommandExecutor CMDObj = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablename = { "Student Master" };
                SpParameters objParamSQL = new SpParameters(RdbmsType.SqlServer);

                // The send has to run before the projection, because the projection reads the
                // table returned here rather than studentRecord. When the send fails, this comes
                // back null, and the Tables[0] access on the next line then throws into the catch.
                dsResponse = sendSMSandNotificationFee(studentRecord, objAttendanceBo.ComposeSMSOption,
                objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                // Only the first table of the send result is used. It must carry every column that
                // returndbExecutableColumnOnlyFee reads by name, or that lookup throws.
                resStudentDatatableOnlyDBColumn = returndbExecutableColumnOnlyFee(dsResponse.Tables[0]);

                // SQL Server reads a DataTable passed as a table-valued parameter by column
                // position, not by name. So the column order set in
                // returndbExecutableColumnOnlyFee is the order the procedure receives.
                objParamSQL.AddSQL("@tfbsr", SqlDbType.Structured, resStudentDatatableOnlyDBColumn, ParameterDirection.Input);
                // The procedure fills these output parameters. Their values can only be read after
                // ExecuteDBQuery returns.
                objParamSQL.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamSQL.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                CMDObj.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[FeeBalanceSMSReportProc]", objParamSQL);
                string code = Convert.ToString(objParamSQL.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParamSQL.GetOutputParamValue("@Rmessage"));
                // The code is copied as text, for example a returned Int16 of 1 becomes "1". No
                // check is made on its value here.
                objResponse.responseCode = code;
                objResponse.responseMessage = message;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                // Every failure ends here, including a failed send, a missing column or a bad
                // connection setting. The caller gets code "0" and the exception message.
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }




        /// <summary>
        /// Rebuilds a send-result table with exactly ten columns, in the order the fee balance
        /// procedure's structured parameter receives them. Each value is read by column name from
        /// the source and turned into a string. This way column order and value types no longer
        /// depend on how the source table was built. The source must contain every named column,
        /// otherwise the DataRow indexer throws.
        /// </summary>
        public DataTable returndbExecutableColumnOnlyFee(DataTable AttendanceRecordDt)
        {
            DataTable resStudentCreation = new DataTable();
            resStudentCreation.Columns.Add("studentId");
            resStudentCreation.Columns.Add("RALVINEX");
            resStudentCreation.Columns.Add("Message");
            resStudentCreation.Columns.Add("SentMessageTemplate");
            resStudentCreation.Columns.Add("title");
            resStudentCreation.Columns.Add("smsResponse");
            resStudentCreation.Columns.Add("sentSMS");
            resStudentCreation.Columns.Add("NotificationResponse");
            resStudentCreation.Columns.Add("MobileNo1");
            resStudentCreation.Columns.Add("Amount");
            // ToString on a DBNull cell gives an empty string, so a record whose Message was null
            // arrives at the database as "" rather than NULL. An Amount stored as 250 becomes the
            // text "250".
            foreach (DataRow dr in AttendanceRecordDt.Rows)
            {
                resStudentCreation.Rows.Add(dr["studentId"].ToString(), dr["RALVINEX"].ToString(), dr["Message"].ToString(), dr["SentMessageTemplate"].ToString(),
                    dr["title"].ToString(), dr["smsResponse"].ToString(),
                    dr["sentSMS"].ToString(), dr["NotificationResponse"].ToString(), dr["MobileNo1"].ToString(), dr["Amount"].ToString());
            }
            return resStudentCreation;
        }

        /// <summary>
        /// Passes the records to CommonSMSFunction.SendSMSAndNotification together with the fixed
        /// labels "Fee Details" and "Fee_Details", and returns its DataSet unchanged. Any exception
        /// is swallowed and turned into a null return, so callers learn of a failure only through
        /// the null.
        /// </summary>
        private DataSet sendSMSandNotificationFee(DataTable studentRecord, string composeSMSOption,
             string pageName, string SentType,int BranchId)
        {
            DataSet dt = new DataSet();
            DataTable resStudentCreation = new DataTable();

            DataTable dtClone = studentRecord.Clone();
            try
            {
                API.CommonSMSFunction smsFunction = new API.CommonSMSFunction();

                // The two labels are fixed, so the fee balance and fee paid sends both reach the
                // shared routine with the same values.
                dt = smsFunction.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId,"Fee Details","Fee_Details");

            }
            catch (Exception ex)
            {
                // A null return signals failure to the caller. Each caller then throws on
                // Tables[0], and its catch reports code "0".
                dt = null;
            }
            return dt;
        }





        /// <summary>
        /// Builds a nine-column copy of a fee result table that includes BranchId. Rows.Add fills
        /// columns by position, not by name, so the order of the arguments alone decides which
        /// column each value lands in. Any change to the column list must be matched in the
        /// argument list.
        /// </summary>
        public DataTable returndbExecutableColumnOnlyPaidFee(DataTable AttendanceRecordDt)
        {
            DataTable resStudentCreation = new DataTable();
            resStudentCreation.Columns.Add("BranchId");
            resStudentCreation.Columns.Add("studentId");
            resStudentCreation.Columns.Add("Message");
            resStudentCreation.Columns.Add("SentMessageTemplate");
            resStudentCreation.Columns.Add("title");
            resStudentCreation.Columns.Add("smsResponse");
            resStudentCreation.Columns.Add("sentSMS");
            resStudentCreation.Columns.Add("MobileNo1");
            resStudentCreation.Columns.Add("Amount");
            foreach (DataRow dr in AttendanceRecordDt.Rows)
            {
                resStudentCreation.Rows.Add(dr["BranchId"].ToString(),dr["studentId"].ToString(), dr["Message"].ToString(), dr["SentMessageTemplate"].ToString(),
                    dr["title"].ToString(), dr["MobileNo1"].ToString(), dr["Amount"].ToString(),
                    dr["smsResponse"].ToString(),
                    dr["sentSMS"].ToString());
            }
            return resStudentCreation;
        }

        /// <summary>
        /// Sends the fee paid message for each record and stores the results through
        /// FeePaidSMSReportProc. It follows the same steps as SendFeeBalanceSms but adds BranchId
        /// and sentNotification to the input table. It projects the send result with
        /// returndbExecutableColumnOnlyFeeNotification, so the stored rows carry branch and
        /// notification status.
        /// </summary>
        public ResponseAttendance SendFeePaidSms(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance objResponse = new ResponseAttendance();
            try
            {
                // The twelve columns are untyped, so they hold strings. The row values below must
                // follow this exact order.
                DataTable studentRecord = new DataTable();
                studentRecord.Columns.Add("BranchId");
                studentRecord.Columns.Add("studentId");
                studentRecord.Columns.Add("MobileNo1");
                studentRecord.Columns.Add("Message");
                studentRecord.Columns.Add("SentMessageTemplate");
                studentRecord.Columns.Add("title");
                studentRecord.Columns.Add("smsResponse");
                studentRecord.Columns.Add("sentSMS");
                studentRecord.Columns.Add("NotificationResponse");
                studentRecord.Columns.Add("RALVINEX");
                studentRecord.Columns.Add("Amount");
                studentRecord.Columns.Add("sentNotification");
                // Rows are filled by position. Null properties become DBNull, and RALVINEX is
                // always "y".
                foreach (StudentAttendanceRecord dr in objAttendanceBo.StudentAttendanceList)
                {
                    studentRecord.Rows.Add(dr.BranchId, dr.StudentId, dr.MobileNo1, dr.Message, dr.SentMessageTemplate, dr.Title, dr.SMSResponse, dr.SentSMS,
                                        dr.NotificationResponse, "y", dr.Amount, dr.SentNotification);
                }

                DataSet dsResponse = new DataSet();
                DataTable resStudentDatatableOnlyDBColumn = new DataTable();
                Hashtable TableNameMapping = new Hashtable();
                CommandExecutor CMDObj = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablename = { "Student Master" };
                SpParameters objParamSQL = new SpParameters(RdbmsType.SqlServer);

                // Uses the same fee send helper as the balance path. A failed send leaves
                // dsResponse null, and the next line then throws into the catch.
                dsResponse = sendSMSandNotificationFee(studentRecord, objAttendanceBo.ComposeSMSOption,
                objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                // The notification projection reads BranchId and sentNotification by name, so the
                // table returned by the send must still contain them.
                resStudentDatatableOnlyDBColumn = returndbExecutableColumnOnlyFeeNotification(dsResponse.Tables[0]);

                objParamSQL.AddSQL("@tfbsr", SqlDbType.Structured, resStudentDatatableOnlyDBColumn, ParameterDirection.Input);
                objParamSQL.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamSQL.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Shares this procedure with SendFeeNotification. Both send an eleven-column
                // structured parameter built by the same projection.
                CMDObj.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[FeePaidSMSReportProc]", objParamSQL);
                string code = Convert.ToString(objParamSQL.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParamSQL.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = code;
                objResponse.responseMessage = message;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }




        /// <summary>
        /// Sends fee notifications for each record and stores the results through
        /// FeePaidSMSReportProc. It differs from SendFeePaidSms in two ways: it sends through
        /// sendSMSandNotification instead of the fee helper, and its input table has no smsResponse
        /// column.
        /// </summary>
        public ResponseAttendance SendFeeNotification(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance objResponse = new ResponseAttendance();
            try
            {
                DataTable studentRecord = new DataTable();
                // NotificationRecord has eleven columns. Its column order differs from the fee
                // paid table, with RALVINEX fourth, but the row values below follow that same
                // order.
                DataTable NotificationRecord = new DataTable();
                NotificationRecord.Columns.Add("BranchId");
                NotificationRecord.Columns.Add("studentId");
                NotificationRecord.Columns.Add("MobileNo1");
                NotificationRecord.Columns.Add("RALVINEX");
                NotificationRecord.Columns.Add("Message");
                NotificationRecord.Columns.Add("SentMessageTemplate");
                NotificationRecord.Columns.Add("title");
                NotificationRecord.Columns.Add("sentSMS");
                NotificationRecord.Columns.Add("Amount");
                NotificationRecord.Columns.Add("sentNotification");
                NotificationRecord.Columns.Add("NotificationResponse");
                foreach (StudentAttendanceRecord dr in objAttendanceBo.StudentAttendanceList)
                {
                    // Each record fills one row by position, with "y" in the RALVINEX slot.
                    NotificationRecord.Rows.Add(dr.BranchId, dr.StudentId, dr.MobileNo1, "y", dr.Message, dr.SentMessageTemplate, dr.Title, dr.SentSMS,
                                            dr.Amount, dr.SentNotification, dr.NotificationResponse);
                }

                DataSet dsResponse = new DataSet();
                DataTable resStudentDatatableOnlyDBColumn = new DataTable();
                Hashtable TableNameMapping = new Hashtable();
                CommandExecutor CMDObj = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablename = { "Student Master" };
                SpParameters objParamSQL = new SpParameters(RdbmsType.SqlServer);

                // The first table returned here must contain smsResponse, because the projection
                // below reads it by name and NotificationRecord does not have that column. If it
                // is missing, the DataRow indexer throws and the catch reports code "0".
                dsResponse = sendSMSandNotification(NotificationRecord, objAttendanceBo.ComposeSMSOption,
                objAttendanceBo.PageName, objAttendanceBo.SentType, objAttendanceBo.BranchId);
                // Uses the same projection as SendFeePaidSms, so both methods send the same
                // eleven-column layout to the same procedure.
                resStudentDatatableOnlyDBColumn = returndbExecutableColumnOnlyFeeNotification(dsResponse.Tables[0]);

                objParamSQL.AddSQL("@tfbsr", SqlDbType.Structured, resStudentDatatableOnlyDBColumn, ParameterDirection.Input);
                objParamSQL.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParamSQL.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Stores these results through the same procedure as the fee paid path, using the
                // @tfbsr parameter.
                CMDObj.ExecuteDBQuery(CommandType.StoredProcedure, "[examptc].[FeePaidSMSReportProc]", objParamSQL);
                string code = Convert.ToString(objParamSQL.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParamSQL.GetOutputParamValue("@Rmessage"));
                objResponse.responseCode = code;
                objResponse.responseMessage = message;
                objResponse.responseObject = null;
            }
            catch (Exception ex)
            {
                var stackTrace = new StackTrace();
                objResponse.responseCode = "0";
                objResponse.responseMessage = ex.Message;
            }
            return objResponse;
        }

        /// <summary>
        /// Rebuilds a send-result table with eleven columns for the fee paid and fee notification
        /// procedure. The source column MobileNo1 is written into an output column named MobileNo.
        /// smsResponse is copied without ToString, so a DBNull source stays DBNull in that one
        /// column, while every other field turns into an empty string.
        /// </summary>
        public DataTable returndbExecutableColumnOnlyFeeNotification(DataTable AttendanceRecordDt)
        {
            DataTable resStudentCreation = new DataTable();
            resStudentCreation.Columns.Add("BranchId");
            resStudentCreation.Columns.Add("studentId");
            resStudentCreation.Columns.Add("Message");
            resStudentCreation.Columns.Add("SentMessageTemplate");
            resStudentCreation.Columns.Add("title");
            resStudentCreation.Columns.Add("smsResponse");
            resStudentCreation.Columns.Add("sentSMS");
            resStudentCreation.Columns.Add("NotificationResponse");
            resStudentCreation.Columns.Add("MobileNo");
            resStudentCreation.Columns.Add("Amount");
            resStudentCreation.Columns.Add("sentNotification");
            foreach (DataRow dr in AttendanceRecordDt.Rows)
            {
                // Each value is placed by position and must line up with the eleven columns above.
                // Getting this wrong shifts data into the wrong field without raising an error.
                resStudentCreation.Rows.Add(dr["BranchId"].ToString(),dr["studentId"].ToString(), dr["Message"].ToString(), dr["SentMessageTemplate"].ToString(),
                    dr["title"].ToString(), dr["smsResponse"], dr["sentSMS"].ToString(),
                    dr["NotificationResponse"].ToString(), dr["MobileNo1"].ToString(), dr["Amount"].ToString(),
                    dr["sentNotification"].ToString());
            }
            return resStudentCreation;
        }





        public ResponseAttendance GetFeeSmsReport(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance vResponseAttendance = new ResponseAttendance();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablename = { "Student Master" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                // The Action value decides what the procedure does with the branch and student
                // ids. This method passes it through without checking it.
                objParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objAttendanceBo.StudentId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Results land in ds under the table name "Student Master". Only the first table
                // is read below.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[examptc].[FeeBalanceSMSReportProc]", ds, tablename, objParams);
                string code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();

                if (ds != null)
                {
                    // When there are no rows, responseObject stays null and RecordCount is 0. Only
                    // the procedure's message is copied; its code is not.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // Convert.ToInt32 throws on a DBNull id or Amount, and that sends the
                            // whole call to the catch. Convert.ToString turns DBNull into "". For
                            // a decimal Amount, values round to the nearest whole number with ties
                            // to even, so 12.5 becomes 12 and 13.5 becomes 14. The source columns
                            // are named MobileNo and CreateOn.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo"]),
                                Message = Convert.ToString(dr["Message"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                Title = Convert.ToString(dr["Title"]),
                                Amount = Convert.ToInt32(dr["Amount"]),
                                CreatedOn = Convert.ToString(dr["CreateOn"])
                            });
                        }
                        // The procedure's code and message are returned unchanged, next to the
                        // mapped rows.
                        vResponseAttendance.responseMessage = message;
                        List<AttendanceBo> attendanceList = new List<AttendanceBo>();
                        // Callers get a one-element list whose single AttendanceBo carries all the
                        // records, rather than one object per row.
                        attendanceList.Add(new AttendanceBo() { StudentAttendanceList = objStudentAttendanceRecord });
                        vResponseAttendance.responseCode = code;
                        vResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
                        vResponseAttendance.responseObject = attendanceList;
                    }
                    else
                    {
                        // RecordCount 0 lets callers tell an empty result apart from a filled one.
                        // responseObject is not set here.
                        vResponseAttendance.responseMessage = message;
                        vResponseAttendance.RecordCount = 0;
                    }
                }
            }
            catch (Exception exp)
            {
                var stackTrace = new StackTrace();
                // Errors from the procedure call or from row mapping end here. Rows already mapped
                // are discarded.
                vResponseAttendance.responseCode = "0";
                vResponseAttendance.responseMessage = exp.Message;
            }

            return vResponseAttendance;
        }





        /// <summary>
        /// Reads transport notifications from transport.GetAllTransportNotifications for a branch
        /// and student. It uses the same parameter set and response shape as GetFeeSmsReport, but
        /// maps notification fields instead of mobile and amount.
        /// </summary>
        public ResponseAttendance GetAllTransportNotificationReport(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance vResponseAttendance = new ResponseAttendance();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablename = { "Student Master" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objAttendanceBo.StudentId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The result table is named "Student Master" here as well. Only its first table is
                // used.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[transport].[GetAllTransportNotifications]", ds, tablename, objParams);
                string code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // This procedure's timestamp column is CreatedOn, unlike the CreateOn
                            // read by GetFeeSmsReport. A null StudentId or BranchId throws and
                            // goes to the catch.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                BranchId = Convert.ToInt32(dr["BranchId"]),
                                SentNotification = Convert.ToString(dr["SentNotification"]),
                                Message = Convert.ToString(dr["Message"]),
                                NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                Title = Convert.ToString(dr["Title"]),
                                CreatedOn = Convert.ToString(dr["CreatedOn"])
                            });
                        }
                        // On success the code, message, row count and the single wrapping
                        // AttendanceBo are set together.
                        vResponseAttendance.responseMessage = message;
                        List<AttendanceBo> attendanceList = new List<AttendanceBo>();
                        attendanceList.Add(new AttendanceBo() { StudentAttendanceList = objStudentAttendanceRecord });
                        vResponseAttendance.responseCode = code;
                        vResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
                        vResponseAttendance.responseObject = attendanceList;
                    }
                    else
                    {
                        // With no rows, only the message and a zero count are set.
                        vResponseAttendance.responseMessage = message;
                        vResponseAttendance.RecordCount = 0;
                    }
                }
            }
            catch (Exception exp)
            {
                var stackTrace = new StackTrace();
                vResponseAttendance.responseCode = "0";
                vResponseAttendance.responseMessage = exp.Message;
            }

            return vResponseAttendance;
        }

        /// <summary>
        /// Reads general notifications from dbo.GetAllNotifications for a branch and student. It
        /// uses the same parameters and response shape as GetFeeSmsReport, but maps fewer fields
        /// per row.
        /// </summary>
        public ResponseAttendance GetAllNotificationReport(AttendanceBo objAttendanceBo)
        {
            ResponseAttendance vResponseAttendance = new ResponseAttendance();
            try
            {
                Hashtable ht = new Hashtable();
                CommandExecutor objCommandExecutor = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] tablename = { "Student Master" };
                SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
                objParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
                objParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
                objParams.Add("@StudentId", DbType.Int32, objAttendanceBo.StudentId, ParameterDirection.Input);
                objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure's first table must have StudentId, MobileNo, Message,
                // SentMessageTemplate, Title and CreateOn, because the mapping below reads each of
                // them by name.
                objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAllNotifications]", ds, tablename, objParams);
                string code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
                string message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
                List<StudentAttendanceRecord> objStudentAttendanceRecord = new List<StudentAttendanceRecord>();

                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // BranchId and Amount are not mapped, so they keep their defaults on
                            // each record. Only StudentId is converted to int, so it is the only
                            // field whose null would throw.
                            objStudentAttendanceRecord.Add(new StudentAttendanceRecord()
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo"]),
                                Message = Convert.ToString(dr["Message"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                Title = Convert.ToString(dr["Title"]),
                                CreatedOn = Convert.ToString(dr["CreateOn"])
                            });
                        }
                        // These fields are set only when at least one row came back.
                        vResponseAttendance.responseMessage = message;
                        List<AttendanceBo> attendanceList = new List<AttendanceBo>();
                        attendanceList.Add(new AttendanceBo() { StudentAttendanceList = objStudentAttendanceRecord });
                        vResponseAttendance.responseCode = code;
                        vResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
                        vResponseAttendance.responseObject = attendanceList;
                    }
                    else
                    {
                        // With no rows, responseObject stays null and the code is not copied.
                        vResponseAttendance.responseMessage = message;
                        vResponseAttendance.RecordCount = 0;
                    }
                }
            }
            catch (Exception exp)
            {
                var stackTrace = new StackTrace();
                vResponseAttendance.responseCode = "0";
                vResponseAttendance.responseMessage = exp.Message;
            }

            return vResponseAttendance;
        }


		public ResponseAttendance GetAllNotificationReportForGreetingApp(AttendanceBo objAttendanceBo)
		{
			ResponseAttendance vResponseAttendance = new ResponseAttendance();
			try
			{
				Hashtable ht = new Hashtable();
				CommandExecutor objCommandExecutor = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] tablename = { "Staff Master" };
				SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
				objParams.Add("@Action", DbType.String, objAttendanceBo.Action, ParameterDirection.Input);
				objParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
				// A staff id replaces the student id used by the student report methods.
				objParams.Add("@StaffId", DbType.Int32, objAttendanceBo.StaffId, ParameterDirection.Input);
				objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				// The result is stored under the table name "Staff Master". Only its first table
				// is mapped.
				objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAllNotificationsForGreetingApp]", ds, tablename, objParams);
				string code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
				string message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
				List<StaffNotificationRecord> objStaffNotificationRecord = new List<StaffNotificationRecord>();

				if (ds != null)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							// The timestamp column here is CreateDate. A DBNull StaffId or
							// BranchId throws in Convert.ToInt32 and ends in the catch.
							objStaffNotificationRecord.Add(new StaffNotificationRecord()
							{
								StaffId = Convert.ToInt32(dr["StaffId"]),
								BranchId = Convert.ToInt32(dr["BranchId"]),
								PageUrl = Convert.ToString(dr["PageUrl"]),
								Message = Convert.ToString(dr["Message"]),
								SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
								Title = Convert.ToString(dr["Title"]),
								NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
								CreatedOn = Convert.ToString(dr["CreateDate"])
							});
						}
						vResponseAttendance.responseMessage = message;
						List<AttendanceBo> attendanceList = new List<AttendanceBo>();
						// Callers must read StaffNotificationRecord, not StudentAttendanceList, to
						// get these rows.
						attendanceList.Add(new AttendanceBo() { StaffNotificationRecord = objStaffNotificationRecord });
						vResponseAttendance.responseCode = code;
						vResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
						vResponseAttendance.responseObject = attendanceList;
					}
					else
					{
						// With no rows, only the message and a zero count come back.
						vResponseAttendance.responseMessage = message;
						vResponseAttendance.RecordCount = 0;
					}
				}
			}
			catch (Exception exp)
			{
				var stackTrace = new StackTrace();
				vResponseAttendance.responseCode = "0";
				vResponseAttendance.responseMessage = exp.Message;
			}

			return vResponseAttendance;
		}

		public ResponseAttendance GetAllNotificationReportOfStaff(AttendanceBo objAttendanceBo)
		{
			ResponseAttendance vResponseAttendance = new ResponseAttendance();
			try
			{
				Hashtable ht = new Hashtable();
				CommandExecutor objCommandExecutor = new CommandExecutor((string)(System.Web.HttpContext.Current.Application["Setting"] as Hashtable)["ConnectionString"], true);
				DataSet ds = new DataSet();
				string[] tablename = { "Staff Master" };
				SpParameters objParams = new SpParameters(RdbmsType.SqlServer);
				// Branch and staff ids are always sent. The date parameters that follow are always
				// added too, either with a value or as DBNull.
				objParams.Add("@BranchId", DbType.Int32, objAttendanceBo.BranchId, ParameterDirection.Input);
				objParams.Add("@StaffId", DbType.Int32, objAttendanceBo.StaffId, ParameterDirection.Input);

				/// check from date and to date
				if (!string.IsNullOrEmpty(objAttendanceBo.FromDate))
				{
					// FromDate must be day-month-year with dashes and two-digit day and month,
					// such as 05-03 followed by a four-digit year. It is re-sent as year-month-day
					// text. Any other shape makes ParseExact throw a FormatException, which the
					// catch turns into code "0".
					DateTime fromDate = DateTime.ParseExact(objAttendanceBo.FromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
					objParams.Add("@FromDate", DbType.String, fromDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					// A null or empty FromDate sends DBNull, so the procedure gets a database null
					// rather than an empty string.
					objParams.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}

				// ToDate follows the same rules as FromDate. Each bound is independent, so either
				// one can be open.
				if (!string.IsNullOrEmpty(objAttendanceBo.ToDate))
				{
					DateTime toDate = DateTime.ParseExact(objAttendanceBo.ToDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
					objParams.Add("@ToDate", DbType.String, toDate.ToString("yyyy-MM-dd"), ParameterDirection.Input);
				}
				else
				{
					objParams.Add("@ToDate", DbType.String, DBNull.Value, ParameterDirection.Input);
				}

				objParams.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
				objParams.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
				// The procedure is called only after both date bounds have been resolved. A bad
				// date therefore stops the call before any database work.
				objCommandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[GetAllNotificationsReportOfStaff]", ds, tablename, objParams);
				string code = Convert.ToString(objParams.GetOutputParamValue("@Rcode"));
				string message = Convert.ToString(objParams.GetOutputParamValue("@Rmessage"));
				List<StaffNotificationRecord> objStaffNotificationRecord = new List<StaffNotificationRecord>();

				if (ds != null)
				{
					if (ds.Tables[0].Rows.Count > 0)
					{
						foreach (DataRow dr in ds.Tables[0].Rows)
						{
							objStaffNotificationRecord.Add(new StaffNotificationRecord()
							{
								StaffId = Convert.ToInt32(dr["StaffId"]),
								BranchId = Convert.ToInt32(dr["BranchId"]),
								PageUrl = Convert.ToString(dr["PageUrl"]),
								Message = Convert.ToString(dr["Message"]),
								SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
								Title = Convert.ToString(dr["Title"]),
								NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
								CreatedOn = Convert.ToString(dr["CreateDate"])
							});
						}
						vResponseAttendance.responseMessage = message;
						List<AttendanceBo> attendanceList = new List<AttendanceBo>();
						attendanceList.Add(new AttendanceBo() { StaffNotificationRecord = objStaffNotificationRecord });
						vResponseAttendance.responseCode = code;
						vResponseAttendance.RecordCount = ds.Tables[0].Rows.Count;
						vResponseAttendance.responseObject = attendanceList;
					}
					else
					{
						// This fixed message and code "0" replace the procedure's own message when
						// no rows match. An empty result looks like a failure to callers that
						// check only the code.
						vResponseAttendance.responseMessage = "No Record Found";
						vResponseAttendance.RecordCount = 0;
						vResponseAttendance.responseCode = "0";
					}
				}
			}
			catch (Exception exp)
			{
				var stackTrace = new StackTrace();
				// Date parse errors and mapping errors both end here with code "0".
				vResponseAttendance.responseCode = "0";
				vResponseAttendance.responseMessage = exp.Message;
			}

			return vResponseAttendance;
		}
	}
}
