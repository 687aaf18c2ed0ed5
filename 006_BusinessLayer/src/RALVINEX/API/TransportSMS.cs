/*
 * Finds the students on a bus round near a given position, sends each an arrival message through
 * the shared SMS and notification routine, and stores per-student notification results.
 * GetRecordForTransportSMS drives the flow: it runs Transport.BusStudentDetailsForSMS and builds
 * two tables from the rows. One table is in the column layout the send routine reads, and the
 * other is saved through Transport.SaveTerminalNotificationtoStudent. Between the send and the
 * save, the send's SentNotification and NotificationResponse values are copied into the second
 * table by matching student id.
 */
using System;
using System.Collections;
using System.Data;
using System.Web;
using System.Diagnostics;
using dal;
using System.Data.SqlClient;
using System.Net.Http;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.Transport.BO;
using System.Collections.Generic;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;

using System.Web.UI;

using System.Configuration;

namespace BusinessLayer.RALVINEX.API
{
    public class TransportSMS
    {
        private static TransportSMS transportSMS;

        /// <summary>
        /// The instance is created on the first read and then returned on every later read.
        /// </summary>
        public static TransportSMS _getInstance
        {
            get
            {
                if (transportSMS == null)
                {
                    transportSMS = new TransportSMS();
                }
                return transportSMS;
            }
        }

        public List<StudentAttendanceRecord> objStudentAttendanceRecord { get; set; }
        public List<TransportStudentList> objTransportStudentList { get; set; }

        /// <summary>
        /// Keeps nine columns of a send result, each converted to a string (DBNull becomes ""); the
        /// input's MobileNo1 lands in the output's MobileNo column. A missing column in the input
        /// throws.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable AttendanceRecordDt)
        {
            DataTable dt = new DataTable();

            dt.Columns.Add("studentId");
            dt.Columns.Add("Message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("title");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("MobileNo");

            foreach (DataRow dr in AttendanceRecordDt.Rows)
            {
                dt.Rows.Add(dr["studentId"].ToString(), dr["Message"].ToString(), dr["SentMessageTemplate"].ToString(),
                    dr["title"].ToString(), dr["smsResponse"].ToString(),
                    dr["sentSMS"].ToString(), dr["sentNotification"].ToString(), dr["NotificationResponse"].ToString(), dr["MobileNo1"].ToString());
            }

            return dt;
        }

        /// <summary>
        /// Wraps CommonSMSFunction.SendSMSAndNotification with the fixed "Attendance" and
        /// "Attendance_List" arguments and a null SentType defaulted to "APP". Any exception is
        /// swallowed and null is returned, so callers must handle a null DataSet.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName,
          string SentType, int BranchId)
        {
            DataSet returnDataSet = new DataSet();
            DataTable dt = new DataTable();
            dt = studentRecord.Clone();

            try
            {
                if (SentType == null)
                {
                    SentType = "APP";
                }

                CommonSMSFunction objSMS = new CommonSMSFunction();

                returnDataSet = objSMS.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Attendance", "Attendance_List");
            }
            catch (Exception)
            {
                returnDataSet = null;
            }
            return returnDataSet;
        }

        public ResponseTransport GetRecordForTransportSMS(int TrsRoute, string Latitude, string Longitude)
        {
            ResponseTransport returnAttendance = new ResponseTransport();

            try
            {
                Int32 branchId = 0;
                Hashtable ht = new Hashtable();
                // Reads the connection string from the application-level "Setting" Hashtable; a
                // missing entry throws and ends in the catch below.
                string conString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                CommandExecutor cmd = new CommandExecutor(conString, true);
                DataSet ds = new DataSet();
                DataTable dt = new DataTable();
                string[] tablenames = { "Student Master" };

                SpParameters objsp = new SpParameters(RdbmsType.SqlServer);
                SpParameters objspUpdate = new SpParameters(RdbmsType.SqlServer);
                objsp.Add("@TRSRoundId", DbType.Int32, TrsRoute, ParameterDirection.Input);
                objsp.Add("@Latitude", DbType.String, Latitude, ParameterDirection.Input);
                objsp.Add("@Longitude", DbType.String, Longitude, ParameterDirection.Input);
                objsp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objsp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Transport.BusStudentDetailsForSMS", ds, tablenames, objsp);
                string ReturnCode1 = Convert.ToString(objsp.GetOutputParamValue("@Rcode"));
                string ReturnMsg1 = Convert.ToString(objsp.GetOutputParamValue("@Rmessage"));

                DataTable studentRecord = new DataTable();

                // Column order matters here because rows are added positionally below; the last
                // four columns start empty for the send routine to fill.
                studentRecord.Columns.Add("studentId");
                studentRecord.Columns.Add("StudentName");
                studentRecord.Columns.Add("FatherName");
                studentRecord.Columns.Add("RoleNo");
                studentRecord.Columns.Add("EnrollmentNo");
                studentRecord.Columns.Add("ClassName");
                studentRecord.Columns.Add("classId");
                studentRecord.Columns.Add("sectionName");
                studentRecord.Columns.Add("sectionId");
                studentRecord.Columns.Add("MobileNo1");
                studentRecord.Columns.Add("MobileNo2");
                studentRecord.Columns.Add("usedApp");
                studentRecord.Columns.Add("UsedSMS");
                studentRecord.Columns.Add("Message");
                studentRecord.Columns.Add("SentMessageTemplate");
                studentRecord.Columns.Add("title");
                studentRecord.Columns.Add("smsResponse");
                studentRecord.Columns.Add("sentSMS");
                studentRecord.Columns.Add("sentNotification");
                studentRecord.Columns.Add("NotificationResponse");
                DataTable dt1 = new DataTable();
                // Row layout for the save procedure's structured parameter; IsRead is always set
                // to 1 when a row is built.
                dt1.Columns.Add("TransportId");
                dt1.Columns.Add("BranchId");
                dt1.Columns.Add("StudentId");
                dt1.Columns.Add("RouteId");
                dt1.Columns.Add("TerminalId");
                dt1.Columns.Add("Message");
                dt1.Columns.Add("Title");
                dt1.Columns.Add("SentNotification");
                dt1.Columns.Add("NotificationResponse");
                dt1.Columns.Add("IsRead");
                if (ds != null)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow row in ds.Tables[0].Rows)
                        {
                            
                            studentRecord.NewRow();
                            // Overwritten on every row, so the branch of the last row is the one
                            // passed to the send.
                            branchId = Convert.ToInt32(row[13]);
                            // Procedure columns 0–12 map straight across; column 18 feeds the
                            // message and column 20 the title. For example, if column 18 is "Gate
                            // 2", both Message and SentMessageTemplate become "Bus has Reached
                            // Gate 2 And \n will be ariving to you shortly".
                            studentRecord.Rows.Add(row[0], row[1], row[2], row[3], row[4],
                                                    row[5], row[6], row[7], row[8], row[9],
                                                    row[10], row[11], row[12], "Bus has Reached " + row[18] + " And \n will be ariving to you shortly", "Bus has Reached " + row[18] + " And \n will be ariving to you shortly",
                                                    row[20], "", "",
                                                    "", "");
                            dt1.NewRow();
                            // Maps TransportId from column 14, BranchId from 13, StudentId from 0,
                            // RouteId from 19 and TerminalId from 17, and puts column 18 in Title.
                            // Convert.ToInt32 throws on a DBNull in any of these, which fails the
                            // whole call through the outer catch.
                            dt1.Rows.Add(Convert.ToInt32(row[14]), Convert.ToInt32(row[13]), Convert.ToInt32(row[0]), Convert.ToInt32(row[19]), Convert.ToInt32(row[17]),
                                "Bus has Reached " + row[18] + " And \n will be ariving to you shortly", row[18] , "", "", 1);
                        }
                    }
                    else
                    {
                        // This message is replaced further down, and an empty result still goes
                        // through the send with an empty table.
                        returnAttendance.responseMessage = "Student record not exist in database";
                    }

                    // ds now holds the send result instead of the query result. If the send
                    // failed, this is null and the next line throws, so the outer catch reports
                    // the failure.
                    ds = sendSMSandNotification(studentRecord, "Primary", "Transport", "APP", branchId);
                    DataTable returnForSaveMessage = returndbExecutableColumnOnly(ds.Tables[0]);

                }
                returnAttendance.responseMessage = "Show Student Transport Record";
                // Matches every result row against every dt1 row by the string form of the student
                // id. The lookup by "StudentId" finds a column named "studentId" because DataTable
                // column lookup falls back to a case-insensitive match. A dt1 row with no match
                // keeps its empty notification fields.
                foreach (DataRow row in ds.Tables[0].Rows)
                {
                    foreach (DataRow row1 in dt1.Rows)
                    {
                        if (Convert.ToString(row1["StudentId"]) == Convert.ToString(row["StudentId"]))
                        {
                            row1["SentNotification"] = Convert.ToString(row["SentNotification"]);
                            row1["NotificationResponse"] = Convert.ToString(row["NotificationResponse"]);
                            string message = Convert.ToString(row["NotificationResponse"]);
                        }
                    }
                }
                // The whole dt1 table goes to the save procedure in one call as a structured
                // parameter.
                objspUpdate.AddSQL("@tvp", SqlDbType.Structured, dt1, ParameterDirection.Input);
                objspUpdate.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objspUpdate.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                cmd.ExecuteDataSet(CommandType.StoredProcedure, "Transport.SaveTerminalNotificationtoStudent", ds, tablenames, objspUpdate);
                // The reported code comes from the lookup procedure, not from the save.
                returnAttendance.responseCode = ReturnCode1;
                returnAttendance.RecordCount = ds.Tables[0].Rows.Count;
            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                // Any failure along the way yields code "0" and the exception text as the message.
                returnAttendance.responseCode = "0";
                returnAttendance.responseMessage = ex.Message;
            }
            return returnAttendance;
        }
    }
}
