/*
 * Runs an attendance report query against the database and turns each returned row into a report
 * object. The caller's Action decides which filters are sent. In "date" mode the branch, batch,
 * class, section and a date range are sent. In every other mode the subject is sent and the dates
 * are not. The stored procedure fills a DataSet, and the output code and message come back with
 * the rows in one response object. The same list is also stored on the shared singleton instance.
 * Any exception along the way turns into an empty response with code "0".
 */
using BusinessLayer.EnquiryBot.BO;
using System;
using System.Collections.Generic;
using System.Web;

namespace BusinessLayer.EnquiryBot.API
{
    public class BatchWiseAttendanceReport
    {
        private static BatchWiseAttendanceReport batchwiseattendancereport;
        /// <summary>
        /// Creates the instance on its first read and hands that same instance to every later
        /// caller. Because of this, the list property below is state shared by everyone who uses
        /// the getter.
        /// </summary>
        public static BatchWiseAttendanceReport _getInstance
        {
            get
            {
                if (batchwiseattendancereport == null)
                {
                    batchwiseattendancereport = new BatchWiseAttendanceReport();
                }
                return batchwiseattendancereport;
            }
        }

        /// <summary>
        /// Replaced with a new list on each call before any rows are read, so it only reflects the
        /// most recent call. If mapping throws partway, it keeps the rows added before the failure.
        /// </summary>
        public List<BatchWiseAttendanceReportBO> objBatchWiseAttendanceReportBOList { get; set; }
        /// <summary>
        /// Builds the parameter set for the chosen Action, executes the procedure, and maps the
        /// first result table. Results go into the response, with the procedure's output code and
        /// message when rows exist. No exception leaves this method, because every failure is
        /// reported as code "0" with "Data Not Available".
        /// </summary>
        public ResponseBatchWiseAttendanceReportBO AddUpdateGetBatchWiseAttendanceReport(BatchWiseAttendanceReportBO objBatchWiseAttendanceReportBO)
        {
            ResponseBatchWiseAttendanceReportBO objresponse = new ResponseBatchWiseAttendanceReportBO();
            try
            {
                System.Collections.Hashtable hashTable = new System.Collections.Hashtable();
                // The connection string comes from the "Setting" hashtable kept in application
                // state. This needs a live HttpContext, and without one the resulting exception
                // lands in the catch block.
                dal.CommandExecutor oCommandExecutor = new dal.CommandExecutor((String)((System.Collections.Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                System.Data.DataSet ds = new System.Data.DataSet();
                // The name given to the single table being filled; the rows are later read by
                // position as Tables[0].
                String[] tablename = new string[] { "Subject Batch Master" };
                dal.SpParameters parms = new dal.SpParameters(dal.RdbmsType.SqlServer);
                parms.Add("@Action", System.Data.DbType.String, objBatchWiseAttendanceReportBO.Action, System.Data.ParameterDirection.Input);
                // Action is compared in lower case, so "Date" and "DATE" also pick this branch. A
                // null Action throws here and ends in the catch block.
                if (objBatchWiseAttendanceReportBO.Action.ToLower() == "date")
                {
                    parms.Add("@BranchId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.BatchId, System.Data.ParameterDirection.Input);
                    parms.Add("@ClassId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.ClassId, System.Data.ParameterDirection.Input);
                    parms.Add("@SectionId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.SectionId, System.Data.ParameterDirection.Input);
                    // Date mode sends no subject filter, so results are limited only by branch,
                    // batch, class, section and date range.
                    parms.Add("@SubjectId", System.Data.DbType.Int32, DBNull.Value, System.Data.ParameterDirection.Input);
                    // Both dates must match "dd-MM-yyyy" exactly with dashes. Any other shape, or
                    // a null string, throws and is reported as "Data Not Available" with code "0".
                    DateTime dtmFromdate = DateTime.ParseExact(objBatchWiseAttendanceReportBO.FromDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    DateTime dtmTodate = DateTime.ParseExact(objBatchWiseAttendanceReportBO.ToDate, "dd-MM-yyyy", System.Globalization.CultureInfo.InvariantCulture);
                    // The parsed dates are sent as text reordered to year-month-day, so a
                    // day-month-year input such as 07-02-YYYY goes out as YYYY-02-07.
                    parms.Add("@FromDate", System.Data.DbType.String, dtmFromdate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                    parms.Add("@ToDate", System.Data.DbType.String, dtmTodate.ToString("yyyy-MM-dd"), System.Data.ParameterDirection.Input);
                }
                else
                {
                    // Any Action other than "date" takes this branch. It passes the subject filter
                    // and sends both dates as database nulls.
                    parms.Add("@BranchId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.BranchId, System.Data.ParameterDirection.Input);
                    parms.Add("@BatchId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.BatchId, System.Data.ParameterDirection.Input);
                    parms.Add("@ClassId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.ClassId, System.Data.ParameterDirection.Input);
                    parms.Add("@SectionId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.SectionId, System.Data.ParameterDirection.Input);
                    parms.Add("@SubjectId", System.Data.DbType.Int32, objBatchWiseAttendanceReportBO.SubjectId, System.Data.ParameterDirection.Input);
                    parms.Add("@FromDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                    parms.Add("@ToDate", System.Data.DbType.String, DBNull.Value, System.Data.ParameterDirection.Input);
                }
                parms.Add("@IpAddress", System.Data.DbType.String, BusinessLayer.CommonClass.CommonMethods.GetIPAddress(), System.Data.ParameterDirection.Input);
                // Declared as outputs so the procedure's result code and message can be read back
                // after execution.
                parms.Add("@Rcode", System.Data.DbType.Int16, 0, System.Data.ParameterDirection.Output);
                parms.Add("@Rmessage", System.Data.DbType.String, "", System.Data.ParameterDirection.Output);

                // The output parameters are read only after this call returns.
                oCommandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "[RALVINEX].[AddStudentAttendanceReportWithSubjectIdAndBatchId]", ds, tablename, parms);
                string Rcode = Convert.ToString(parms.GetOutputParamValue("@Rcode"));
                string Rmssg = Convert.ToString(parms.GetOutputParamValue("@Rmessage"));

                List<BatchWiseAttendanceReportBO> reportList = new List<BatchWiseAttendanceReportBO>();
                objBatchWiseAttendanceReportBOList = reportList;

                if (ds != null)
                {

                    // If the procedure returned no result set, indexing Tables[0] throws and the
                    // catch block produces the code "0" response.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (System.Data.DataRow dr in ds.Tables[0].Rows)
                        {
                            // Text columns that are NULL become empty strings through
                            // Convert.ToString. BatchId and SubjectId are checked explicitly and
                            // map to 0 when NULL. Every other integer column, such as Absent or
                            // RollNo, throws on NULL, which discards the whole result through the
                            // catch block.
                            reportList.Add(new BatchWiseAttendanceReportBO
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                FatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                ClassId = Convert.ToInt32(dr["classId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                SectionId = Convert.ToInt32(dr["SectionId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["UsedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                SMSResponse = Convert.ToString(dr["SMSResponse"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                SentNotification = Convert.ToString(dr["SentNotification"]),
                                NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                Message = Convert.ToString(dr["Message"]),
                                Absent = Convert.ToInt32(dr["Absent"]),
                                Persent = Convert.ToInt32(dr["Persent"]),
                                Leave = Convert.ToInt32(dr["Leave"]),
                                Holiday = Convert.ToInt32(dr["Holiday"]),
                                LeaveResion = Convert.ToString(dr["LeaveResion"]),
                                status = Convert.ToString(dr["status"]),
                                UploadDate = Convert.ToString(dr["UploadDate"]),
                                GameLeave = Convert.ToInt32(dr["GameLeave"]),
                                SummerVacation = Convert.ToInt32(dr["SummerVacation"]),
                                Pending = Convert.ToInt32(dr["Pending"]),
                                BatchId = (dr["BatchId"] == DBNull.Value || dr["BatchId"] == null) ? 0 : Convert.ToInt32(dr["BatchId"].ToString()),
                                SubjectId = (dr["SubjectId"] == DBNull.Value || dr["SubjectId"] == null) ? 0 : Convert.ToInt32(dr["SubjectId"].ToString()),
                                BatchName = Convert.ToString(dr["BatchName"]),
                                SubjectName = Convert.ToString(dr["SubjectName"]),
                                AdmissionNumber = Convert.ToString(dr["AdmissionNumber"])
                            });

                        }

                        objresponse.responseObject = reportList;
                        objresponse.responseCode = Rcode;
                        // Equals the list's length, because each row adds exactly one item or else
                        // the call fails.
                        objresponse.RecordCount = ds.Tables[0].Rows.Count;
                        objresponse.responseMessage = Rmssg;

                    }
                    else
                    {
                        // An empty result still carries the procedure's return code, but its
                        // message is replaced and no list is attached.
                        objresponse.responseMessage = "Data Not Available";
                        objresponse.RecordCount = 0;
                        objresponse.responseCode = Rcode;
                    }
                }
            }
            catch (Exception ex)
            {
                // Parse errors, database errors and mapping errors all collapse into this one
                // response, so callers cannot tell them apart.
                objresponse.responseCode = "0";
                objresponse.RecordCount = 0;
                objresponse.responseMessage = "Data Not Available";
            }
            return objresponse;
        }
    }
}
