/*
 * Handles indiscipline templates and messages for the RALVINEX API through stored procedures;
 * every method reads its connection string from the "Setting" hashtable in HTTP application state.
 * GetIndisciplineInbuiltTemplateLIst uses the Action text to choose what it sends to the template
 * procedure. GetStudentCommonList loads students by class, section and branch.
 * saveGetIndesciplineMessage either reads message history ("get") or sends messages. To send, it
 * turns the caller's student list into a DataTable, hands it to CommonSMSFunction, cuts the result
 * down to nine columns and stores it through prAddIndiscipline. The public list properties on the
 * shared singleton hold the lists from the most recent call of each method.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Globalization;
using System.Web;


namespace BusinessLayer.RALVINEX.API
{
    public class Indiscipline
    {
        #region Indiscipline Template
        /// <summary>
        /// Shared instance created on first read of _getInstance and reused by every later caller.
        /// </summary>
        private static Indiscipline indiscipline;
        public static Indiscipline _getInstance
        {
            get
            {
                if (indiscipline == null)
                {
                    indiscipline = new Indiscipline();
                }

                return indiscipline;
            }
        }
        /// <summary>
        /// Points at the template list from the latest call that returned rows; calls with no rows
        /// leave it unchanged.
        /// </summary>
        public List<IndisciplineInbuiltTemplate> objectIndisciplineInbuiltTemplate { get; set; }
        public ResponseIndescipline GetIndisciplineInbuiltTemplateLIst(IndesciplineBO objIndescipline)
        {

            ResponseIndescipline objectres = new ResponseIndescipline();
            try
            {
                DataSet dataset = new DataSet();
                string[] tableNames = { "Student Master" };
                DataTable dt = new DataTable();
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                if (objIndescipline.Action.ToLower() == "save")
                {

                    spParameters.Add("@EnglishTemplate", DbType.String, objIndescipline.EnglishTemplate, ParameterDirection.Input);

                    spParameters.Add("@HindiTemplate", DbType.String, objIndescipline.HindiTemplate, ParameterDirection.Input);
                    spParameters.Add("@isActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objIndescipline.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objIndescipline.Action.ToLower() == "update")
                {

                    spParameters.Add("@EnglishTemplate", DbType.String, objIndescipline.EnglishTemplate, ParameterDirection.Input);

                    spParameters.Add("@HindiTemplate", DbType.String, objIndescipline.HindiTemplate, ParameterDirection.Input);
                    spParameters.Add("@isActive", DbType.Int32, objIndescipline.IsActive, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, objIndescipline.Id, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objIndescipline.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);

                }
                else if (objIndescipline.Action.ToLower() == "bind")
                {

                    spParameters.Add("@EnglishTemplate", DbType.String, DBNull.Value, ParameterDirection.Input);

                    spParameters.Add("@HindiTemplate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@isActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else
                {

                    spParameters.Add("@EnglishTemplate", DbType.String, DBNull.Value, ParameterDirection.Input);

                    spParameters.Add("@HindiTemplate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@isActive", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@Id", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                // @Action is sent in the caller's original case, not the lower-cased form used for
                // the branch choice.
                spParameters.Add("@Action", DbType.String, objIndescipline.Action, ParameterDirection.Input);
                // The two output parameters are read back through GetOutputParamValue only after
                // the procedure has run.
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.SaveUpdateIndisciplineInbuiltTemplate", dataset, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                // If the procedure returns no result set, indexing Tables[0] throws, and the catch
                // reports it as "Database Exception".
                dt = dataset.Tables[0];
                if (dt.Rows.Count > 0)
                {
                    // These procedure values are overwritten a few lines below, so when rows exist
                    // the caller gets code "1" and the fixed message instead.
                    objectres.responseCode = Rcode;
                    objectres.responseMessage = Rmessage;
                    objectres.RecordCount = dt.Rows.Count;

                    var templateList = new List<IndisciplineInbuiltTemplate>();
                    objectIndisciplineInbuiltTemplate = templateList;

                    foreach (DataRow dr in dt.Rows)
                    {
                        // Id goes through Convert.ToInt32, so a NULL Id throws and the catch
                        // handles it. The other fields go through Convert.ToString, which turns
                        // NULL into an empty string.
                        templateList.Add(new IndisciplineInbuiltTemplate
                        {
                            Id = Convert.ToInt32(dr["Id"]),
                            EnglishTemplate = Convert.ToString(dr["EnglishTemplate"]),
                            HindiTemplate = Convert.ToString(dr["HindiTemplate"]),
                            IsActive = Convert.ToString(dr["isActive"]),
                            UploadDate = Convert.ToString(dr["UploadDate"])
                        });
                    }

                    // The caller gets one IndesciplineBO that holds the whole template list.
                    var obj = new List<IndesciplineBO>();
                    obj.Add(new IndesciplineBO
                    {
                        IndisciplineInbuiltTemplate = templateList
                    });
                    objectres.responseCode = "1";
                    objectres.responseMessage = "Show indiscipline Template record";
                    objectres.RecordCount = dt.Rows.Count;
                    objectres.responseObject = obj;
                }

                else
                {
                    // When no rows come back, the code is "0" whatever @Rcode said.
                    objectres.responseCode = "0";
                    objectres.responseMessage = "Record Not Exist";
                    objectres.RecordCount = 0;
                }


            }
            catch (Exception)
            {
                // The exception text is dropped; every failure looks the same to the caller.
                objectres.responseCode = "0";
                objectres.responseMessage = "Database Exception";
                objectres.RecordCount = 0;
                objectres.responseObject = null;
            }
            return objectres;

        }
        #endregion
        /// <summary>
        /// Points at the student list built by the latest GetStudentCommonList call; it is replaced
        /// even when that call finds no rows.
        /// </summary>
        public List<StudentList> studentRecord { get; set; }
        #region commonGetStudent (get the class id and section id and get the list of studnet information)
        public ResponseIndescipline GetStudentCommonList(IndesciplineBO objIndescipline)
        {
            ResponseIndescipline objRes = new ResponseIndescipline();
            try
            {


                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataset = new DataSet();
                string[] tableNames = { "Student Master" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                // A ClassId of zero or below is sent as NULL rather than as the number; SectionId
                // below is handled the same way.
                if (objIndescipline.ClassId > 0)
                {
                    spParameters.Add("@ClassId", DbType.Int32, objIndescipline.ClassId, ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                if (objIndescipline.SectionId > 0)
                {
                    spParameters.Add("@SectionId", DbType.Int32, objIndescipline.SectionId, ParameterDirection.Input);
                }
                else
                {
                    spParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                }
                // BranchId is sent unchanged, including zero.
                spParameters.Add("@BranchId", DbType.Int32, objIndescipline.BranchId, ParameterDirection.Input);
                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                commandExecutor.ExecuteDataSet(System.Data.CommandType.StoredProcedure, "RALVINEX.SPGetStudentForSendMessageCommon", dataset, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                var studentRows = new List<StudentList>();
                studentRecord = studentRows;

                if (dataset != null)
                {
                    // With no result table, Tables[0] throws and the catch returns code "0" with
                    // the exception text.
                    if (dataset.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dataset.Tables[0].Rows)
                        {
                            // StudentId, classId, sectionId and rollNo go through Convert.ToInt32,
                            // so a NULL in any of them throws for the whole call. The string
                            // fields become empty strings instead.
                            studentRows.Add(new StudentList
                            {
                                studentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                fatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                classId = Convert.ToInt32(dr["classId"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                sectionId = Convert.ToInt32(dr["sectionId"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                usedApp = Convert.ToString(dr["usedApp"]),
                                UsedSMS = Convert.ToString(dr["UsedSMS"]),
                                RALVINEX = Convert.ToString(dr["RALVINEX"]),
                                rollNo = Convert.ToInt32(dr["rollNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"])
                            });
                        }
                    }
                    else
                    {
                        // Only the message is set here; the code still comes from @Rcode, and
                        // responseObject still holds a BO with an empty list.
                        objRes.responseMessage = "Student record not exist in database";
                    }
                }
                var studnet = new List<IndesciplineBO>();
                studnet.Add(new IndesciplineBO
                {
                    studentListView = studentRows

                });
                objRes.responseCode = Rcode;
                objRes.responseObject = studnet;

            }

            catch (Exception ex)
            {
                StackTrace st = new StackTrace();
                objRes.responseCode = "0";
                objRes.responseMessage = ex.Message;
            }
            return objRes;

        }
        #endregion
        /// <summary>
        /// Points at the message rows from the latest saveGetIndesciplineMessage call that got past
        /// the procedure call.
        /// </summary>
        public List<MessageStudentList> objMessageResponseStudentList { get; set; }
        /// <summary>
        /// The "get" action (in any case) reads history. It sends NULL for class, section, creator
        /// and IP, and an empty nine-column table. Any other action sends messages first and then
        /// passes their outcome to the same procedure as the structured parameter. Both paths fill
        /// dates the same way and map the result rows the same way.
        /// </summary>
        public ResponseIndescipline saveGetIndesciplineMessage(IndesciplineBO objectIndescipline)
        {

            DataTable dt = new DataTable();
            DataTable dt1 = new DataTable();
            DataSet dataset = new DataSet();
            ResponseIndescipline objres = new ResponseIndescipline();
            try
            {
                Hashtable hashtable = new Hashtable();
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], useStoredProcedure: true);
                DataSet dataSet = new DataSet();
                string[] tableNames = { "Student Master" };
                SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                spParameters.Add("@Action", DbType.String, objectIndescipline.Action, ParameterDirection.Input);
                if (objectIndescipline.Action.ToLower() == "get")
                {

                    // The column order here matches the one in returnDataBaseTableTypeData, so
                    // both branches send @SutudentHistory rows of the same shape.
                    dt1.Columns.Add("studentId");
                    dt1.Columns.Add("title");
                    dt1.Columns.Add("message");
                    dt1.Columns.Add("SentMessageTemplate");
                    dt1.Columns.Add("smsResponse");
                    dt1.Columns.Add("sentSMS");
                    dt1.Columns.Add("NotificationResponse");
                    dt1.Columns.Add("sentNotification");
                    dt1.Columns.Add("MobileNo");

                    // NULL is sent only when both dates are empty strings. If just one is empty,
                    // or either is null, ParseExact throws and the call ends in the catch with
                    // code "0".
                    if (objectIndescipline.fromDate == "" && objectIndescipline.toDate == "")
                    {
                        spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        // Dates must be in exactly dd-MM-yyyy form and are sent as yyyy-MM-dd
                        // text; only the order of the parts changes.
                        DateTime dateTime = DateTime.ParseExact(objectIndescipline.fromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime dateTime2 = DateTime.ParseExact(objectIndescipline.toDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spParameters.Add("@FromDate", DbType.String, dateTime.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        spParameters.Add("@toDate", DbType.String, dateTime2.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    }

                    // In this branch BranchId is sent as a string type; the send branch sends it
                    // as Int32 under "@branchId".
                    spParameters.Add("@BranchId", DbType.String, objectIndescipline.BranchId, ParameterDirection.Input);
                    spParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@createdBy", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, DBNull.Value, ParameterDirection.Input);
                    spParameters.AddSQL("@SutudentHistory", SqlDbType.Structured, dt1, ParameterDirection.Input);

                }
                else
                {

                    // Builds the 23-column table from studentListView; a null list throws here
                    // before anything is sent.
                    dt = returnStudentList(objectIndescipline);

                    // The nullable locals always get values from the BO, so the send branch never
                    // passes NULL for branch, class or section, even when they are zero.
                    int? branchId = null;
                    int? classId = null;
                    int? sectionId = null;


                    branchId = objectIndescipline.BranchId;

                    classId = objectIndescipline.ClassId;

                    sectionId = objectIndescipline.SectionId;

                    // The helper returns null when sending fails, so .Tables[0] then throws. The
                    // call ends in the catch, and nothing is saved.
                    dt = sendSMSandNotification(dt, objectIndescipline.ComposeSMSOption, objectIndescipline.PageName, objectIndescipline.SentType, objectIndescipline.BranchId).Tables[0];
                    // Only the nine columns of the structured parameter go to the database; the
                    // mobile number is taken from MobileNo1.
                    dt1 = returnDataBaseTableTypeData(dt);
                    if (objectIndescipline.fromDate == "" && objectIndescipline.toDate == "")
                    {
                        spParameters.Add("@FromDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                        spParameters.Add("@toDate", DbType.String, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        DateTime dateTime = DateTime.ParseExact(objectIndescipline.fromDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        DateTime dateTime2 = DateTime.ParseExact(objectIndescipline.toDate, "dd-MM-yyyy", CultureInfo.InvariantCulture);
                        spParameters.Add("@FromDate", DbType.String, dateTime.ToString("yyyy-MM-dd"), ParameterDirection.Input);
                        spParameters.Add("@toDate", DbType.String, dateTime2.ToString("yyyy-MM-dd"), ParameterDirection.Input);

                    }

                    spParameters.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
                    spParameters.Add("@SectionId", DbType.Int32, sectionId, ParameterDirection.Input);
                    spParameters.Add("@branchId", DbType.Int32, branchId, ParameterDirection.Input);
                    spParameters.Add("@createdBy", DbType.Int32, objectIndescipline.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    spParameters.AddSQL("@SutudentHistory", SqlDbType.Structured, dt1, ParameterDirection.Input);

                }


                spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // Both branches run the same procedure; which work it does there rests on @Action.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.prAddIndiscipline", dataSet, tableNames, spParameters);
                string Rcode = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                var messageRows = new List<MessageStudentList>();
                objMessageResponseStudentList = messageRows;

                if (dataSet != null)
                {
                    // Rows are mapped only when exactly one result table comes back; with two or
                    // more, the returned list stays empty.
                    if (dataSet.Tables.Count == 1)
                    {

                        foreach (DataRow dr in dataSet.Tables[0].Rows)
                        {
                            messageRows.Add(new MessageStudentList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"]),
                                StudentName = Convert.ToString(dr["StudentName"]),
                                ImagePath = Convert.ToString(dr["ImagePath"]),
                                fatherName = Convert.ToString(dr["FatherName"]),
                                ClassName = Convert.ToString(dr["ClassName"]),
                                SectionName = Convert.ToString(dr["SectionName"]),
                                RollNo = Convert.ToInt32(dr["RollNo"]),
                                EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                                MobileNo1 = Convert.ToString(dr["MobileNo1"]),
                                MobileNo2 = Convert.ToString(dr["MobileNo2"]),
                                message = Convert.ToString(dr["Message"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                SMSResponce = Convert.ToString(dr["SMSResponse"]),
                                SentSMS = Convert.ToString(dr["SentSMS"]),
                                SentNotification = Convert.ToString(dr["SentNotification"]),
                                NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                                uploadDate = Convert.ToString(dr["uploadDate"])

                            });
                        }

                    }
                }
                var obj = new List<IndesciplineBO>();
                obj.Add(new IndesciplineBO
                {
                    MessageStudentList = messageRows
                });

                objres.responseCode = Rcode;
                objres.responseMessage = Rmessage;
                // RecordCount is read from Tables[0] even when the rows were not mapped, and it
                // throws if no table came back.
                objres.RecordCount = dataSet.Tables[0].Rows.Count;
                objres.responseObject = obj;
            }
            catch (Exception Ex)
            {
                StackTrace st = new StackTrace();
                objres.responseCode = "0";
                objres.responseMessage = Ex.Message;
                objres.responseObject = null;
                // The catch returns a response with code "0", the exception text and no object;
                // this is the same result the final return would give.
                return objres;
            }
            return objres;
        }

        /// <summary>
        /// Turns the caller's StudentList items into a DataTable with untyped, string-valued
        /// columns in a fixed order. Values are added by position. The six empty strings fill
        /// NotificationKey through sentNotification, and Title comes last, so adding or moving a
        /// column means changing this call too. rollNo is stored under the column "RoleNo".
        /// </summary>
        private DataTable returnStudentList(IndesciplineBO objIE)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("StudentName");
            dt.Columns.Add("FatherName");
            dt.Columns.Add("RoleNo");
            dt.Columns.Add("EnrollmentNo");
            dt.Columns.Add("ClassName");
            dt.Columns.Add("classId");
            dt.Columns.Add("sectionName");
            dt.Columns.Add("sectionId");
            dt.Columns.Add("MobileNo1");
            dt.Columns.Add("MobileNo2");
            dt.Columns.Add("usedApp");
            dt.Columns.Add("UsedSMS");
            dt.Columns.Add("RALVINEX");
            dt.Columns.Add("Message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("NotificationKey");
            dt.Columns.Add("DeviceType");
            dt.Columns.Add("SMSResponse");
            dt.Columns.Add("SentSMS");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("Title");

            foreach (StudentList item in objIE.studentListView)
            {
                dt.Rows.Add(item.studentId, item.StudentName, item.fatherName, item.rollNo, item.EnrollmentNo, item.ClassName,
                     item.classId, item.SectionName, item.sectionId, item.MobileNo1, item.MobileNo2, item.usedApp, item.UsedSMS,
                     item.RALVINEX, item.message, item.sentMessageTemplate, "", "", "", "", "", "", item.Title);
            }

            return dt;
        }
        /// <summary>
        /// Passes the student table, the compose option, page name, sent type and branch, plus two
        /// fixed labels, to CommonSMSFunction.SendSMSAndNotification. It returns that DataSet, or
        /// null if the call throws.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId)
        {

            DataSet ds = new DataSet();
            DataTable studentDt = new DataTable();
            studentDt = studentRecord.Clone();
            try
            {
                CommonSMSFunction CS = new CommonSMSFunction();
                ds = CS.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, "Indiscipline", "Indicipline_List");
            }
            catch (Exception)
            {
                ds = null;
            }
            return ds;

        }

        private DataTable returnDataBaseTableTypeData(DataTable studentDt)
        {
            DataTable dt = new DataTable();
            dt.Columns.Add("studentId");
            dt.Columns.Add("title");
            dt.Columns.Add("message");
            dt.Columns.Add("SentMessageTemplate");
            dt.Columns.Add("smsResponse");
            dt.Columns.Add("sentSMS");
            dt.Columns.Add("NotificationResponse");
            dt.Columns.Add("sentNotification");
            dt.Columns.Add("MobileNo");
            foreach (DataRow item in studentDt.Rows)
            {
                dt.Rows.Add(item["StudentId"].ToString(), item["title"].ToString(), item["message"].ToString(), item["SentMessageTemplate"].ToString(), item["smsResponse"].ToString(),
                    item["sentSMS"].ToString(), item["NotificationResponse"].ToString(), item["sentNotification"].ToString(),
                    item["MobileNo1"].ToString());

            }
            return dt;
        }

    }
}
