/*
 * Stores and reads mailbox messages for users and students and looks up the staff they can write
 * to, through SQL Server stored procedures. Each public method reads the connection string from
 * the ASP.NET application's "Setting" hashtable, binds a BO.MailBox's fields as procedure
 * parameters, runs the procedure, and reads the @Rcode and @Rmessage output parameters. Any result
 * rows are mapped into BO objects and wrapped in a single BO.MailBox placed in a
 * BO.ResponseMailBox. Every exception is caught and turned into a response with code "0" and the
 * exception text, so callers check responseCode rather than catching exceptions.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using Newtonsoft.Json;


namespace BusinessLayer.RALVINEX.API
{
    public class MailBox
    {

        #region

        /// <summary>
        /// Backing field for the shared instance; it stays null until _getInstance is first read.
        /// </summary>
        private static MailBox objectMailBox;
        /// <summary>
        /// Creates the instance lazily on first access and returns that same object afterwards, so
        /// the public list properties on it are shared by every caller that goes through this
        /// accessor.
        /// </summary>
        public static MailBox _getInstance
        {
            get
            {
                if (objectMailBox == null)
                {
                    objectMailBox = new MailBox();
                }
                return objectMailBox;
            }

        }

        /// <summary>
        /// SaveMailBox puts this list into its response as is; nothing in this class assigns it.
        /// </summary>
        public List<BO.MailBox> objMailBoxList { get; set; }
        public BO.ResponseMailBox SaveMailBox(BO.MailBox objMailBox)
        {
            BO.ResponseMailBox objResponseMailbox = null;
            try
            {



                // HttpContext.Current is only set inside an ASP.NET request. Outside one, or when
                // "Setting" or its "ConnectionString" key is missing, a NullReferenceException is
                // raised here and the catch turns it into code "0".
                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = htSetting["ConnectionString"].ToString();
                CommandExecutor ce = new CommandExecutor(connectionString, true);

                DataSet ds1 = new DataSet();
                string[] tableNames = { "MailBox" };

                // Rows for the @mailSentUserId table-valued parameter. Column names and order must
                // match the table type the procedure expects, one row per recipient.
                DataTable dt1 = new DataTable();
                dt1.Columns.Add("UserId");
                dt1.Columns.Add("StudentId");
                // A null MailSentUserIdList throws here, which ends up in the catch. An empty list
                // sends an empty table.
                foreach (MailSentUserId dr in objMailBox.MailSentUserIdList)
                {
                    dt1.Rows.Add(dr.UserId, dr.StudentId);
                }

                // One FilePath column per attachment for @MailBoxAttachmentFile. With no
                // attachments the table is still passed, just with no rows. Reading Count throws
                // if the list is null.
                DataTable dt2 = new DataTable();
                dt2.Columns.Add("FilePath");
                if (objMailBox.MailBoxAttachmentFileList.Count != 0)
                {
                    foreach (MailBoxAttachmentFile dr in objMailBox.MailBoxAttachmentFileList)
                    {
                        dt2.Rows.Add(dr.FilePath);
                    }
                }



                SpParameters sPara = new SpParameters(RdbmsType.SqlServer);
                // Structured with a DataTable sends the whole table as one table-valued parameter,
                // so recipients and attachments are saved in the same procedure call as the mail
                // header.
                sPara.AddSQL("@mailSentUserId", SqlDbType.Structured, dt1, ParameterDirection.Input);
                sPara.AddSQL("@MailBoxAttachmentFile", SqlDbType.Structured, dt2, ParameterDirection.Input);
                sPara.Add("@MailBoxMasterId", DbType.Int32, objMailBox.MailBoxMasterId, ParameterDirection.Input);
                sPara.Add("@Title", DbType.String, objMailBox.Title, ParameterDirection.Input);
                sPara.Add("@UserId", DbType.Int32, objMailBox.UserId, ParameterDirection.Input);
                sPara.Add("@StudentId", DbType.Int32, objMailBox.StudentId, ParameterDirection.Input);
                sPara.Add("@MailDetails", DbType.String, objMailBox.MailBoxDetail, ParameterDirection.Input);
                sPara.Add("@PriorityNo", DbType.Int32, objMailBox.PriorityNo, ParameterDirection.Input);
                sPara.Add("@MailType", DbType.String, objMailBox.MailType, ParameterDirection.Input);
                sPara.Add("@AppAccessType", DbType.Int32, objMailBox.AppAccessType, ParameterDirection.Input);
                // The caller's IP address is taken from the current request, not from objMailBox.
                sPara.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                // Output parameters get placeholder values. Their real values are only available
                // after the procedure has run.
                sPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDBQuery(CommandType.StoredProcedure, "SaveMailInbox", sPara);


                // Convert.ToString turns a null output into an empty string, so a missing @Rcode
                // does not throw here.
                string responseCode = Convert.ToString(sPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sPara.GetOutputParamValue("@Rmessage"));

                objResponseMailbox = new ResponseMailBox();
                objResponseMailbox.responseCode = responseCode;
                objResponseMailbox.responseMessage = responseMessage;
                // No rows come back from SaveMailInbox. The response object is whatever the shared
                // objMailBoxList property holds.
                objResponseMailbox.responseObject = objMailBoxList;

            }
            catch (Exception ex)
            {
                // Any failure, including a database error, gives code "0", the exception message
                // and no response object.
                objResponseMailbox = new ResponseMailBox();
                objResponseMailbox.responseCode = "0";
                objResponseMailbox.responseMessage = ex.Message;
                objResponseMailbox.responseObject = null;

                return objResponseMailbox;
            }
            return objResponseMailbox;
        }

        /// <summary>
        /// GetSentMailInboxMail declares local lists with these same names, so these shared
        /// properties keep whatever callers put in them.
        /// </summary>
        public List<BO.SentMail> objSentMailList { get; set; }
        public List<BO.Inbox> objInboxMailList { get; set; }
        /// <summary>
        /// Loads both directions of a user's or student's mail in one GetMail call. Table 0 holds
        /// sent mail and table 1 holds received mail. Both lists come back inside one BO.MailBox.
        /// </summary>
        public BO.ResponseMailBox GetSentMailInboxMail(BO.MailBox objMailBox)
        {
            BO.ResponseMailBox objResponseMailbox = new ResponseMailBox();
            try
            {



                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = htSetting["ConnectionString"].ToString();
                CommandExecutor ce = new CommandExecutor(connectionString, true);




                DataSet ds1 = new DataSet();


                string[] tableNames = { "SentMail", "InboxMail"};
                SpParameters sPara = new SpParameters(RdbmsType.SqlServer);
                sPara.Add("@UserId", DbType.Int32, objMailBox.UserId, ParameterDirection.Input);
                sPara.Add("@StudentId", DbType.Int32, objMailBox.StudentId, ParameterDirection.Input);


                sPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Result sets are read into ds1 in order. The code below expects at least two
                // tables, and with fewer, Tables[1] throws and the catch returns code "0".
                ce.ExecuteDataSet(CommandType.StoredProcedure, "GetMail", ds1, tableNames, sPara);


                string responseCode = Convert.ToString(sPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sPara.GetOutputParamValue("@Rmessage"));
                objResponseMailbox.responseMessage = responseMessage;
                objResponseMailbox.responseCode = responseCode;



                // These locals shadow the class properties. Both lists are always returned, empty
                // when no rows were found.
                List<SentMail> objSentMailList = new List<SentMail>();
                List<Inbox> objInboxMailList = new List<Inbox>();


                #region returnResponseMailboxList
                if (ds1 != null)
                {
                    // The sent and inbox lists are filled only if either table has rows.
                    // Convert.ToInt32 throws on a DBNull column, so a single null integer field
                    // fails the whole call.
                    if (ds1.Tables[0].Rows.Count > 0 || ds1.Tables[1].Rows.Count > 0)
                    {
                         foreach (DataRow dt in ds1.Tables[0].Rows)
                        {
                            objSentMailList.Add(new SentMail()
                            {

                                MailBoxMasterId = Convert.ToInt32(dt["MailBoxMasterId"]),
                                Title = Convert.ToString(dt["Title"]),
                                AppAccessType = Convert.ToInt32(dt["AppAccessType"]),
                                CreateOn = Convert.ToString(dt["CreateOn"]),
                                MailDetailId = Convert.ToInt32(dt["MailDetailId"]),
                                MailBoxDetail = Convert.ToString(dt["MailDetails"]),
                                PriorityNo = Convert.ToInt32(dt["PriorityNo"]),
                                StudentId = Convert.ToInt32(dt["StudentId"]),
                                UserId = Convert.ToInt32(dt["UserId"]),
                                IsActive = Convert.ToInt32(dt["IsActive"]),
                                FilePath =Convert.ToString(dt["FilePath"]),
                                MailSentTo = Convert.ToString(dt["MailSentTo"]),
                            });

                        }



                        // Inbox rows carry SendBy where sent rows carry MailSentTo. The other
                        // columns are mapped the same way.
                        if (ds1.Tables[1].Rows.Count > 0)
                        {
                            foreach (DataRow dt in ds1.Tables[1].Rows)
                            {
                                objInboxMailList.Add(new Inbox()
                                {

                                    MailBoxMasterId = Convert.ToInt32(dt["MailBoxMasterId"]),
                                    Title = Convert.ToString(dt["Title"]),
                                    AppAccessType = Convert.ToInt32(dt["AppAccessType"]),
                                    CreateOn = Convert.ToString(dt["CreateOn"]),
                                    MailDetailId = Convert.ToInt32(dt["MailDetailId"]),
                                    MailBoxDetail = Convert.ToString(dt["MailDetails"]),
                                    PriorityNo = Convert.ToInt32(dt["PriorityNo"]),
                                    StudentId = Convert.ToInt32(dt["StudentId"]),
                                    UserId = Convert.ToInt32(dt["UserId"]),
                                    IsActive = Convert.ToInt32(dt["IsActive"]),
                                    FilePath = Convert.ToString(dt["FilePath"]),
                                    SendBy = Convert.ToString(dt["SendBy"]),
                                });
                            }
                        }
                        else
                        {
                            objResponseMailbox.responseCode = "0";
                            objResponseMailbox.responseMessage = "Sent Mail Not Found";
                        }

                    }
                    else
                    {
                        objResponseMailbox.responseCode = "0";
                        objResponseMailbox.responseMessage = "Inbox Mail Not Found";
                    }


                }

                // The result is always a one-element list, so callers read
                // responseObject[0].SentMailList and InboxMailList.
                List<BO.MailBox> objResponseobjList = new List<BO.MailBox>();
                objResponseobjList.Add(new BO.MailBox()
                {
                    SentMailList = objSentMailList,
                    InboxMailList = objInboxMailList
                });
                // The procedure's own code always takes precedence over the "not found" codes set
                // above.
                objResponseMailbox.responseCode = responseCode;
                // RecordCount counts sent rows only. For example, 3 sent and 5 received mails give
                // RecordCount 3.
                objResponseMailbox.RecordCount = ds1.Tables[0].Rows.Count;
                objResponseMailbox.responseObject = objResponseobjList;


                #endregion

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseMailbox.responseCode = "0";
                objResponseMailbox.responseMessage = ex.Message;
            }
            return objResponseMailbox;
        }

        /// <summary>
        /// GetTeacherList and GetTeacherListNew fill a local list of the same name, not this
        /// property.
        /// </summary>
        public List<BO.TeacherList> objTeacherList { get; set; }
        /// <summary>
        /// Lists staff for a class within a branch through the TeacherList procedure. Each row
        /// gives an id, a name and an AppAccessId.
        /// </summary>
        public BO.ResponseMailBox GetTeacherList(BO.MailBox objMailBox)
        {
            BO.ResponseMailBox objResponseMailbox = new ResponseMailBox();
            try
            {



                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = htSetting["ConnectionString"].ToString();
                CommandExecutor ce = new CommandExecutor(connectionString, true);




                DataSet ds1 = new DataSet();

                string[] tableNames = { "TeacherList" };
                SpParameters sPara = new SpParameters(RdbmsType.SqlServer);

                // Only ClassId and BranchId from objMailBox are used; all other fields are
                // ignored.
                sPara.Add("@ClassId", DbType.Int32, objMailBox.ClassId, ParameterDirection.Input);
                sPara.Add("@BranchId", DbType.Int32, objMailBox.BranchId, ParameterDirection.Input);
                sPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // Only table 0 is read. A DBNull in StaffId or AppAccessId makes Convert.ToInt32
                // throw, and the caller gets code "0".
                ce.ExecuteDataSet(CommandType.StoredProcedure, "TeacherList", ds1, tableNames, sPara);


                string responseCode = Convert.ToString(sPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sPara.GetOutputParamValue("@Rmessage"));
                objResponseMailbox.responseMessage = responseMessage;
                objResponseMailbox.responseCode = responseCode;



                List<TeacherList> objTeacherList = new List<TeacherList>();

                #region returnResponseMailboxList
                if (ds1 != null)
                {
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dt in ds1.Tables[0].Rows)
                        {
                            objTeacherList.Add(new TeacherList()
                            {

                                StaffId = Convert.ToInt32(dt["StaffId"]),
                                StaffName = Convert.ToString(dt["StaffName"]),
                                AppAccessId = Convert.ToInt32(dt["AppAccessId"]),
                            });

                        }
                    }
                    else
                    {
                        objResponseMailbox.responseCode = "0";
                        objResponseMailbox.responseMessage = "Teacher List Not Found";
                    }


                }

                List<BO.MailBox> objResponseobjList = new List<BO.MailBox>();
                objResponseobjList.Add(new BO.MailBox()
                {
                    TeacherDetailList = objTeacherList
                });
                objResponseMailbox.responseCode = responseCode;
                // RecordCount equals the number of staff rows, so it is 0 when the list is empty.
                objResponseMailbox.RecordCount = ds1.Tables[0].Rows.Count;
                objResponseMailbox.responseObject = objResponseobjList;


                #endregion

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseMailbox.responseCode = "0";
                objResponseMailbox.responseMessage = ex.Message;
            }
            return objResponseMailbox;
        }
        /// <summary>
        /// Same flow as GetTeacherList, but it looks up staff by StudentId through TeacherListNew
        /// and also maps ImagePath.
        /// </summary>
        public BO.ResponseMailBox GetTeacherListNew(BO.MailBox objMailBox)
        {
            BO.ResponseMailBox objResponseMailbox = new ResponseMailBox();
            try
            {



                Hashtable htSetting = (Hashtable)HttpContext.Current.Application["Setting"];
                string connectionString = htSetting["ConnectionString"].ToString();
                CommandExecutor ce = new CommandExecutor(connectionString, true);




                DataSet ds1 = new DataSet();

                string[] tableNames = { "TeacherList" };
                SpParameters sPara = new SpParameters(RdbmsType.SqlServer);

                // StudentId is the only input, so the procedure must work out the student's class
                // and branch itself.
                sPara.Add("@StudentId", DbType.Int32, objMailBox.StudentId, ParameterDirection.Input);
                sPara.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sPara.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                ce.ExecuteDataSet(CommandType.StoredProcedure, "TeacherListNew", ds1, tableNames, sPara);


                string responseCode = Convert.ToString(sPara.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(sPara.GetOutputParamValue("@Rmessage"));
                objResponseMailbox.responseMessage = responseMessage;
                objResponseMailbox.responseCode = responseCode;



                List<TeacherList> objTeacherList = new List<TeacherList>();

                #region returnResponseMailboxList
                if (ds1 != null)
                {
                    if (ds1.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dt in ds1.Tables[0].Rows)
                        {
                            // ImagePath comes from Convert.ToString, so a null column becomes an
                            // empty string. The integer columns still throw on null.
                            objTeacherList.Add(new TeacherList()
                            {
                                ImagePath = Convert.ToString(dt["ImagePath"]),
                                StaffId = Convert.ToInt32(dt["StaffId"]),
                                StaffName = Convert.ToString(dt["StaffName"]),
                                AppAccessId = Convert.ToInt32(dt["AppAccessId"]),
                            });

                        }
                    }
                    else
                    {
                        objResponseMailbox.responseCode = "0";
                        objResponseMailbox.responseMessage = "Teacher List Not Found";
                    }


                }

                List<BO.MailBox> objResponseobjList = new List<BO.MailBox>();
                objResponseobjList.Add(new BO.MailBox()
                {
                    TeacherDetailList = objTeacherList
                });
                // As in the other readers, @Rcode replaces the "0" set when no rows were returned.
                objResponseMailbox.responseCode = responseCode;
                objResponseMailbox.RecordCount = ds1.Tables[0].Rows.Count;
                objResponseMailbox.responseObject = objResponseobjList;


                #endregion

            }
            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objResponseMailbox.responseCode = "0";
                objResponseMailbox.responseMessage = ex.Message;
            }
            return objResponseMailbox;
        }

        #endregion
    }
}
