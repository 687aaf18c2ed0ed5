/*
 * Fetches one student's homework entries through the Parent.GetHomeworkByStudentId stored
 * procedure and returns them in a response object. The shared instance from _getInstance runs
 * GetHomeworkByStudentId, which takes the connection string from the application's Setting table,
 * sends the student id, action and an optional date range, maps every row to a HomeworkList, and
 * copies the procedure's Rcode and Rmessage into the response. The mapped list is also stored in
 * objHomeworkList, and exceptions become code "0" responses.
 */
using BusinessLayer.Parent.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;

namespace BusinessLayer.Parent.API
{
    public class HomeworkMessage
    {
        #region PROPERTY

        /// <summary>
        /// Null until the first read of _getInstance, after which it holds the single shared
        /// instance.
        /// </summary>
        static HomeworkMessage homeworkmessage;
        /// <summary>
        /// Creates the object on first access and returns it from then on, so objHomeworkList is
        /// shared by all callers.
        /// </summary>
        public static HomeworkMessage _getInstance
        {
            get
            {
                if (homeworkmessage == null)
                {
                    homeworkmessage = new HomeworkMessage();
                }
                return homeworkmessage;
            }
        }

        #endregion

        #region Method


        /// <summary>
        /// Each successful GetHomeworkByStudentId call overwrites this with its mapped list, so it
        /// reflects only the most recent call.
        /// </summary>
        public List<HomeworkList> objHomeworkList { get; set; }

        public ResponseHomeworkBO GetHomeworkByStudentId(HomeworkBO objHomeworkBO)
        {
            ResponseHomeworkBO obj = new ResponseHomeworkBO();
            try
            {
                Hashtable hash = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DateTime? FromDate = null;
                DateTime? ToDate = null;
                // Compared only in lowercase, so any casing of "date" turns on the range, while
                // @Action is sent unchanged; a null Action throws into the catch block.
                string Action = objHomeworkBO.Action.ToLower();
                if (Action == "date")
                {
                    // Both dates are parsed only when neither is empty; if one is empty, both
                    // remain null. Text Convert.ToDateTime cannot read throws.
                    if (objHomeworkBO.FromDate != "" && objHomeworkBO.ToDate != "")
                    {
                        FromDate = Convert.ToDateTime(objHomeworkBO.FromDate);
                        ToDate = Convert.ToDateTime(objHomeworkBO.ToDate);
                    }
                }
                CommandExecutor cex = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objHomeworkBO.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objHomeworkBO.StudentId, ParameterDirection.Input);

                if (Action == "date")
                {
                    sp.Add("@FromDate", DbType.DateTime, FromDate, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, ToDate, ParameterDirection.Input);
                }
                else
                {
                    // Actions other than date send database nulls, so the procedure receives no
                    // range.
                    sp.Add("@FromDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cex.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetHomeworkByStudentId", ds, tableNames, sp);


                // Read after ExecuteDataSet, which is what fills these output values.
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<HomeworkList> homeworkList = new List<HomeworkList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Null text columns become empty strings, but a null in StudentId,
                        // classId, sectionId or RollNo makes Convert.ToInt32 throw, so the call
                        // returns code "0" with no homework at all.
                        homeworkList.Add(new HomeworkList
                        {
                            StudentId = Convert.ToInt32(dr["StudentId"]),
                            StudentName = Convert.ToString(dr["StudentName"]),
                            ImagePath = Convert.ToString(dr["ImagePath"]),
                            FatherName = Convert.ToString(dr["FatherName"]),
                            ClassName = Convert.ToString(dr["ClassName"]),
                            ClassId = Convert.ToInt32(dr["classId"]),
                            SectionName = Convert.ToString(dr["SectionName"]),
                            SectionId = Convert.ToInt32(dr["sectionId"]),
                            MobileNo = Convert.ToString(dr["MobileNo"]),
                            Message = Convert.ToString(dr["Message"]),
                            SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                            SMSResponse = Convert.ToString(dr["SMSResponse"]),
                            RollNo = Convert.ToInt32(dr["RollNo"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            SentSMS = Convert.ToString(dr["SentSMS"]),
                            SentNotification = Convert.ToString(dr["SentNotification"]),
                            NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            IsRead = Convert.ToString(dr["IsRead"]),
                            HomeworkImage = Convert.ToString(dr["HomeworkImage"]),
                            AudioPath = Convert.ToString(dr["AudioPath"]),
                            VideoPath = Convert.ToString(dr["VideoPath"])
                        });
                    }
                }
                // Always one HomeworkBO in the response; its homeworklist is empty when the
                // procedure returned no rows.
                List<HomeworkBO> objHomeworkBos = new List<HomeworkBO>();
                objHomeworkBos.Add(new HomeworkBO
                {
                    homeworklist = homeworkList
                });
                objHomeworkList = homeworkList;

                obj.responseCode = Rcode;
                obj.responseMessage = Rmessage;
                obj.responseObject = objHomeworkBos;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack                        
                // Code "0" and the exception text replace the procedure's status, and
                // responseObject stays unset since it is assigned at the end of the try block.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
        #endregion
    }
    
}
