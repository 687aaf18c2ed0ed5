/*
 * Fetches one student's indiscipline entries through the Parent.GetIndisciplineByStudentId stored
 * procedure and returns them in a response object. The shared instance from _getInstance runs
 * GetIndisciplineMessage, which reads the connection string from the application's Setting table,
 * sends the student id, action and an optional date range, maps each row to an IndisciplineList,
 * and copies the procedure's Rcode and Rmessage into the response. The mapped list is also kept in
 * objIndisciplineList, and exceptions become code "0" responses.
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
    public class IndisciplineMessage
    {
        #region PROPERTY

        /// <summary>
        /// Remains null until _getInstance is first read, then holds the one shared instance.
        /// </summary>
        static IndisciplineMessage indisciplinemessage;
        /// <summary>
        /// Creates the instance on first access and returns the same object afterwards, so
        /// objIndisciplineList is shared by all callers.
        /// </summary>
        public static IndisciplineMessage _getInstance
        {
            get
            {
                if (indisciplinemessage == null)
                {
                    indisciplinemessage = new IndisciplineMessage();
                }
                return indisciplinemessage;
            }
        }

        #endregion

        #region Method


        /// <summary>
        /// Replaced by each successful GetIndisciplineMessage call, so it holds only the latest
        /// student's entries.
        /// </summary>
        public List<IndisciplineList> objIndisciplineList { get; set; }

        public ResponseIndisciplineBO GetIndisciplineMessage(IndisciplineBO objIndisciplineBO)
        {
            ResponseIndisciplineBO obj = new ResponseIndisciplineBO();
            try
            {
                Hashtable hash = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DateTime? FromDate = null;
                DateTime? ToDate = null;
                // The lowercased copy is used only for the date checks, so "Date" also matches,
                // while @Action is sent as received; a null Action throws into the catch block.
                string Action = objIndisciplineBO.Action.ToLower();
                if (Action == "date")
                {
                    // Parsed only when both dates are non-empty; otherwise both stay null.
                    // Unreadable date text throws.
                    if (objIndisciplineBO.FromDate != "" && objIndisciplineBO.ToDate != "")
                    {
                        FromDate = Convert.ToDateTime(objIndisciplineBO.FromDate);
                        ToDate = Convert.ToDateTime(objIndisciplineBO.ToDate);
                    }
                }
                CommandExecutor cex = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objIndisciplineBO.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objIndisciplineBO.StudentId, ParameterDirection.Input);

                if (Action == "date")
                {
                    sp.Add("@FromDate", DbType.DateTime, FromDate, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, ToDate, ParameterDirection.Input);
                }
                else
                {
                    // Actions other than date send database nulls, so no range is applied.
                    sp.Add("@FromDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cex.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetIndisciplineByStudentId", ds, tableNames, sp);


                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // This local shares its name with the property, so the property is set later
                // through this.objIndisciplineList.
                List<IndisciplineList> objIndisciplineList = new List<IndisciplineList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // Null text columns become empty strings; a null in MessageId, StudentId,
                        // classId, sectionId or RollNo makes Convert.ToInt32 throw and the call
                        // returns code "0". The date lands in the lowercase uploadDate property.
                        objIndisciplineList.Add(new IndisciplineList
                        {
                            MessageId = Convert.ToInt32(dr["MessageId"]),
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
                            uploadDate = Convert.ToString(dr["uploadDate"]),
                            IsRead = Convert.ToString(dr["IsRead"])

                        });
                    }
                }
                // One IndisciplineBO is always returned, with an empty indisciplineList when there
                // are no rows.
                List<IndisciplineBO> objIndisciplineBos = new List<IndisciplineBO>();
                objIndisciplineBos.Add(new IndisciplineBO
                {
                    indisciplineList = objIndisciplineList
                });

                // The this qualifier is required because the local list above hides the property
                // of the same name.
                this.objIndisciplineList = objIndisciplineList;
                obj.responseCode = Rcode;
                obj.responseMessage = Rmessage;
                obj.responseObject = objIndisciplineBos;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack                        
                // Code "0" and the exception text replace the procedure's status; responseObject
                // and the stored list keep their earlier values because they are assigned at the
                // end of the try block.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
        #endregion
    }
    
}
