/*
 * Sends a gallery image or video notice to students by SMS and app notification, then stores the
 * item with each student's delivery results and returns the saved rows. Recipients come either
 * from a branch-wide stored-procedure lookup (ActionResult "branch") or from the caller's own
 * student list ("student"). Both paths build a DataTable with the same eleven column slots, which
 * CommonSMSFunction.SendSMSAndNotification fills with send outcomes. That result is trimmed to six
 * columns and passed as a table-valued parameter to the save procedure, whose rows are mapped into
 * GalleryList objects. Connection strings are read from the application-level "Setting" hashtable
 * of the current HttpContext, so every database call needs a live web request.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using dal;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Data;
using System.Data.SqlClient;
using System.Web;

namespace BusinessLayer.RALVINEX.API
{
    public class Gallery
    {
        private static Gallery objectGallery;
        /// <summary>
        /// Lazily creates one shared instance on first access and returns that same object on every
        /// later access.
        /// </summary>
        public static Gallery _getInstance
        {
            get
            {
                if (objectGallery == null)
                {
                    objectGallery = new Gallery();
                }
                return objectGallery;
            }
        }

        /// <summary>
        /// Loads the recipient rows for a branch, optionally narrowed by class and section, and
        /// appends a final table holding the procedure's return code and message; callers read only
        /// Tables[0].
        /// </summary>
        private DataSet returnStudentRecord(int? branchId,int? classId, int? sectionId)
        {
            Hashtable hashtable = new Hashtable();
            // HttpContext.Current and its "Setting" entry must exist, or this line throws before
            // any database work starts.
            CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
            DataSet dataSet = new DataSet();
            string[] tables = new string[1]
            {
                "Student Master"
            };
            SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);

            // A null class or section is sent as DBNull.Value, so the procedure receives SQL NULL
            // rather than a missing parameter.
            if (classId != null)
                spParameters.Add("@ClassId", DbType.Int32, classId, ParameterDirection.Input);
            else
                spParameters.Add("@ClassId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
            if (sectionId != null)
                spParameters.Add("@SectionId", DbType.Int32, sectionId, ParameterDirection.Input);
            else
                spParameters.Add("@SectionId", DbType.Int32, DBNull.Value, ParameterDirection.Input);

            spParameters.Add("@BranchId", DbType.Int32, branchId, ParameterDirection.Input);
            // The action parameter is always sent as an empty string from this method.
            spParameters.Add("@ActionResult", DbType.String, "", ParameterDirection.Input);
            spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
            spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
            int num = commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.getStudentlistForCircular", dataSet, tables, spParameters);
            // Output values are only available after ExecuteDataSet has run, so they are read here
            // rather than earlier.
            string text = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
            string text2 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("Rcode");
            dataTable.Columns.Add("Rmessage");
            // A single row carries the code and message as strings, for example "1" and the
            // procedure's text, in an extra table added after the procedure's own tables.
            dataTable.Rows.Add(text, text2);
            dataSet.Tables.Add(dataTable);
            return dataSet;
        }

        public List<GalleryList> GalleryList { get; set; }
        /// <summary>
        /// Returns a ResponseGalleryBO whose code and message come from the save procedure, or "0"
        /// plus the exception text on any failure. If the sender returns null or no rows, nothing
        /// is saved and the response keeps its default values.
        /// </summary>
        public ResponseGalleryBO SaveGetGalleryImage(GalleryBO objG)
        {
            ResponseGalleryBO responseGalleryBO = new ResponseGalleryBO();
            try
            {
                DataSet dt;
                DataTable studentRecord = new DataTable();
                string actionResult = objG.ActionResult;
                // A null ActionResult makes ToLower throw, which the catch turns into a "0"
                // response. Any value other than "branch" or "student" leaves studentRecord with
                // no columns and no rows.
                if (actionResult.ToLower() == "branch")
                {
                    dt = new DataSet();
                    // Passing null class and section asks for every student in the branch.
                    dt = returnStudentRecord(objG.BranchId,null, null);
                    // Every branch recipient gets the same message and title from the request.
                    studentRecord = returnSMSStudentRecord(dt.Tables[0], objG.Message, objG.Title);
                }
                else if (actionResult.ToLower() == "student")
                {
                    studentRecord.Columns.Add("StudentId");
                    studentRecord.Columns.Add("Mobile1");
                    studentRecord.Columns.Add("SentMessageTemplate");
                    studentRecord.Columns.Add("Title");
                    studentRecord.Columns.Add("UsedApp");
                    studentRecord.Columns.Add("UsedSMS");
                    studentRecord.Columns.Add("RALVINEX");
                    studentRecord.Columns.Add("SentSMS");
                    studentRecord.Columns.Add("SMSResponse");
                    studentRecord.Columns.Add("SentNotification");
                    studentRecord.Columns.Add("NotificationResponse");

                    // Values are added by position, so they must follow the eleven columns above
                    // in order; the last four are left empty for the sender to fill.
                    foreach (GalleryList gbo in objG.galleryStudentList)
                    {
                        studentRecord.Rows.Add(gbo.StudentId, gbo.MobileNo1, gbo.Title, "Gallery Image", gbo.UsedApp, gbo.UsedSMS, gbo.RALVINEX, "", "", "", "");
                    }
                }

                // The two literals are the page name and page URL given to the sender for this
                // image flow.
                dt = sendSMSandNotification(studentRecord, objG.composeSMSOption, objG.pageName, objG.SentType, objG.BranchId, "Image Gallery", "Image_Gallery");
                var dbColumn = new DataTable();
                // The save runs only when the sender returned a data set whose first table has at
                // least one row.
                if (dt != null && dt.Tables[0].Rows.Count > 0)
                {
                    // Only the six columns the save procedure needs are kept, in the order the
                    // table-valued parameter sends them.
                    dbColumn = returndbExecutableColumnOnly(dt.Tables[0]);
                    Hashtable hashtable = new Hashtable();
                    CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    string[] tables = new string[1]
                    {
                        "Student Master"
                    };
                    SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                    spParameters.Add("@ImagePath", DbType.String, objG.ImagePath, ParameterDirection.Input);
                    spParameters.Add("@ImageThumbPath", DbType.String, objG.ImageThumbPath, ParameterDirection.Input);
                    spParameters.Add("@Title", DbType.String, objG.Title, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objG.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // A DataTable passed as a Structured parameter is sent as a table-valued
                    // parameter, which SQL Server matches by column position, so
                    // returndbExecutableColumnOnly must keep its column order in line with the
                    // procedure's table type.
                    spParameters.AddSQL("@StudentHistory", SqlDbType.Structured, dbColumn, ParameterDirection.Input);
                    spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    // A fresh DataSet replaces the sender's result, so Tables[0] below refers to
                    // the save procedure's output.
                    dt = new DataSet();
                    int num = commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddImageGallery", dt, tables, spParameters);
                    string text = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                    string text2 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                    // The procedure's code and message are set even when it returns no rows.
                    responseGalleryBO.responseCode = text;
                    responseGalleryBO.responseMessage = text2;
                    if (dt != null && dt.Tables[0].Rows.Count > 0)
                    {
                        List<GalleryList> galleryList = new List<GalleryList>();
                        foreach (DataRow dataRow in dt.Tables[0].Rows)
                        {
                            // ImageId, StudentId and RollNo go through Convert.ToInt32, which
                            // throws on DBNull, so a row with any of these empty sends the whole
                            // call to the catch. String columns that are DBNull become "".
                            galleryList.Add(new GalleryList
                            {
                                ImageId = Convert.ToInt32(dataRow["ImageId"]),
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                RollNo = Convert.ToInt32(dataRow["RollNo"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                FatherName = Convert.ToString(dataRow["FatherName"]),
                                MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                                EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                                ImagePath = Convert.ToString(dataRow["ImagePath"]),
                                ClassName = Convert.ToString(dataRow["ClassName"]),
                                SectionName = Convert.ToString(dataRow["SectionName"]),
                                GalleryImagePath = Convert.ToString(dataRow["GalleryImagePath"]),
                                ImageThumbPath = Convert.ToString(dataRow["ImageThumbPath"]),
                                Title = Convert.ToString(dataRow["Title"]),
                                SentSMS = Convert.ToString(dataRow["SentSMS"]),
                                SMSResponse = Convert.ToString(dataRow["SMSResponse"]),
                                SentNotification = Convert.ToString(dataRow["SentNotification"]),
                                NotificationResponse = Convert.ToString(dataRow["NotificationResponse"])
                            });
                        }
                        // All returned rows are wrapped in a single GalleryBO, so responseObject
                        // always holds a list of one item.
                        List<GalleryBO> list = new List<GalleryBO>();
                        list.Add(new GalleryBO
                        {
                            galleryStudentList = galleryList
                        });
                        // RecordCount equals the number of rows the save procedure returned, for
                        // example 25 recipients give 25.
                        responseGalleryBO.RecordCount = dt.Tables[0].Rows.Count;
                        responseGalleryBO.responseObject = list;
                    }
                }
            }
            catch (Exception ex)
            {
                // This overwrites any code and message already taken from the procedure, so a
                // mapping failure after a successful save still reports "0".
                responseGalleryBO.responseCode = "0";
                responseGalleryBO.responseMessage = ex.Message;
                responseGalleryBO.RecordCount = 0;
            }
            return responseGalleryBO;
        }

        /// <summary>
        /// Follows the same steps as SaveGetGalleryImage, but stores VideoPath and VideoThumbPath
        /// through AddVideoGallery and labels the notice as a video. Its result rows must carry
        /// ImageId and ImagePath as well as the video columns, or the mapping throws and the catch
        /// returns "0".
        /// </summary>
        public ResponseGalleryBO SaveGetGalleryVideo(GalleryBO objG)
        {
            ResponseGalleryBO responseGalleryBO = new ResponseGalleryBO();
            try
            {
                DataSet dt;
                DataTable studentRecord = new DataTable();
                string actionResult = objG.ActionResult;
                if (actionResult.ToLower() == "branch")
                {
                    dt = new DataSet();
                    // Passing null class and section asks for every student in the branch.
                    dt = returnStudentRecord(objG.BranchId,null,null);
                    studentRecord = returnSMSStudentRecord(dt.Tables[0], objG.Message, objG.Title);
                }
                else if (actionResult.ToLower() == "student")
                {
                    studentRecord.Columns.Add("StudentId");
                    studentRecord.Columns.Add("Mobile1");
                    studentRecord.Columns.Add("SentMessageTemplate");
                    studentRecord.Columns.Add("Title");
                    studentRecord.Columns.Add("UsedApp");
                    studentRecord.Columns.Add("UsedSMS");
                    studentRecord.Columns.Add("RALVINEX");
                    studentRecord.Columns.Add("SentSMS");
                    studentRecord.Columns.Add("SMSResponse");
                    studentRecord.Columns.Add("SentNotification");
                    studentRecord.Columns.Add("NotificationResponse");

                    // Values are added by position, matching the eleven columns declared above,
                    // with the four result slots left empty for the sender.
                    foreach (GalleryList gbo in objG.galleryStudentList)
                    {
                        studentRecord.Rows.Add(gbo.StudentId, gbo.MobileNo1, gbo.Title, "Gallery Image", gbo.UsedApp, gbo.UsedSMS, gbo.RALVINEX, "", "", "", "");
                    }
                }

                // The two literals are the page name and page URL given to the sender for this
                // video flow.
                dt = sendSMSandNotification(studentRecord, objG.composeSMSOption, objG.pageName, objG.SentType, objG.BranchId, "Video Gallery", "Videos");
                var dbColumn = new DataTable();
                // Without sender rows the video is not saved and the response keeps its default
                // values.
                if (dt != null && dt.Tables[0].Rows.Count > 0)
                {
                    dbColumn = returndbExecutableColumnOnly(dt.Tables[0]);
                    Hashtable hashtable = new Hashtable();
                    CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)System.Web.HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                    string[] tables = new string[1]
                    {
                        "Student Master"
                    };
                    SpParameters spParameters = new SpParameters(RdbmsType.SqlServer);
                    spParameters.Add("@VideoPath", DbType.String, objG.VideoPath, ParameterDirection.Input);
                    spParameters.Add("@VideoThumbPath", DbType.String, objG.VideoThumbPath, ParameterDirection.Input);
                    spParameters.Add("@Title", DbType.String, objG.Title, ParameterDirection.Input);
                    spParameters.Add("@CreatedBy", DbType.Int32, objG.CreatedBy, ParameterDirection.Input);
                    spParameters.Add("@ipAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                    // The trimmed sender result goes in as a table-valued parameter, matched by
                    // column position.
                    spParameters.AddSQL("@StudentHistory", SqlDbType.Structured, dbColumn, ParameterDirection.Input);
                    spParameters.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                    spParameters.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                    // The sender's DataSet is replaced so Tables[0] below is the procedure's
                    // output.
                    dt = new DataSet();
                    int num = commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.AddVideoGallery", dt, tables, spParameters);
                    string text = Convert.ToString(spParameters.GetOutputParamValue("@Rcode"));
                    string text2 = Convert.ToString(spParameters.GetOutputParamValue("@Rmessage"));
                    responseGalleryBO.responseCode = text;
                    responseGalleryBO.responseMessage = text2;
                    // Video fields are mapped by name, so the procedure must return VideoPath and
                    // VideoThumbPath columns.
                    if (dt != null && dt.Tables[0].Rows.Count > 0)
                    {
                        List<GalleryList> galleryList = new List<GalleryList>();
                        foreach (DataRow dataRow in dt.Tables[0].Rows)
                        {
                            galleryList.Add(new GalleryList
                            {
                                ImageId = Convert.ToInt32(dataRow["ImageId"]),
                                StudentId = Convert.ToInt32(dataRow["StudentId"]),
                                RollNo = Convert.ToInt32(dataRow["RollNo"]),
                                StudentName = Convert.ToString(dataRow["StudentName"]),
                                FatherName = Convert.ToString(dataRow["FatherName"]),
                                MobileNo1 = Convert.ToString(dataRow["MobileNo1"]),
                                EnrollmentNo = Convert.ToString(dataRow["EnrollmentNo"]),
                                ImagePath = Convert.ToString(dataRow["ImagePath"]),
                                ClassName = Convert.ToString(dataRow["ClassName"]),
                                SectionName = Convert.ToString(dataRow["SectionName"]),
                                VideoPath = Convert.ToString(dataRow["VideoPath"]),
                                VideoThumbPath = Convert.ToString(dataRow["VideoThumbPath"]),
                                Title = Convert.ToString(dataRow["Title"]),
                                SentSMS = Convert.ToString(dataRow["SentSMS"]),
                                SMSResponse = Convert.ToString(dataRow["SMSResponse"]),
                                SentNotification = Convert.ToString(dataRow["SentNotification"]),
                                NotificationResponse = Convert.ToString(dataRow["NotificationResponse"])
                            });
                        }
                        List<GalleryBO> list = new List<GalleryBO>();
                        list.Add(new GalleryBO
                        {
                            galleryStudentList = galleryList
                        });
                        responseGalleryBO.RecordCount = dt.Tables[0].Rows.Count;
                        responseGalleryBO.responseObject = list;
                    }
                }
            }
            catch (Exception ex)
            {
                responseGalleryBO.responseCode = "0";
                responseGalleryBO.responseMessage = ex.Message;
                responseGalleryBO.RecordCount = 0;
            }
            return responseGalleryBO;
        }

        /// <summary>
        /// Copies six result columns from each sender row into a new table, in a fixed order that
        /// differs from the source: StudentId, SMSResponse, SentSMS, SentNotification,
        /// NotificationResponse, SentMessageTemplate. Every value goes through ToString, so DBNull
        /// cells become "". The source must contain all six columns by name, or the indexer throws
        /// ArgumentException. An empty source yields an empty table that still has the six columns.
        /// </summary>
        public DataTable returndbExecutableColumnOnly(DataTable dt)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("StudentId");
            dataTable.Columns.Add("SMSResponse");
            dataTable.Columns.Add("SentSMS");
            dataTable.Columns.Add("SentNotification");
            dataTable.Columns.Add("NotificationResponse");
            dataTable.Columns.Add("SentMessageTemplate");
            foreach (DataRow row in dt.Rows)
            {
                // A source row with StudentId 12 and SentSMS "1" produces a row of six strings,
                // with "12" first and "1" third.
                dataTable.Rows.Add(row["StudentId"].ToString(), row["SMSResponse"].ToString(), row["SentSMS"].ToString(), row["SentNotification"].ToString(), row["NotificationResponse"].ToString(), row["SentMessageTemplate"].ToString());
            }

            return dataTable;
        }

        /// <summary>
        /// Turns the branch lookup rows into the eleven-column send table, putting the same message
        /// and title on every row and leaving the four result columns empty. The source must have
        /// StudentId, MobileNo1, UsedApp, UsedSMS and RALVINEX columns, or the indexer throws
        /// ArgumentException.
        /// </summary>
        public DataTable returnSMSStudentRecord(DataTable dt, string message, string title)
        {
            DataTable dataTable = new DataTable();
            dataTable.Columns.Add("StudentId");
            dataTable.Columns.Add("MobileNo1");
            dataTable.Columns.Add("SentMessageTemplate");
            dataTable.Columns.Add("Title");
            dataTable.Columns.Add("UsedApp");
            dataTable.Columns.Add("UsedSMS");
            dataTable.Columns.Add("RALVINEX");
            dataTable.Columns.Add("SentSMS");
            dataTable.Columns.Add("SMSResponse");
            dataTable.Columns.Add("SentNotification");
            dataTable.Columns.Add("NotificationResponse");
            foreach (DataRow row in dt.Rows)
            {
                // MobileNo1 is copied as the raw cell value rather than through ToString, so a
                // DBNull mobile number stays DBNull in the new row.
                dataTable.Rows.Add(row["StudentId"].ToString(), row["MobileNo1"], message, title, row["UsedApp"].ToString(), row["UsedSMS"].ToString(), row["RALVINEX"].ToString(), "", "", "", "");
            }

            return dataTable;
        }

        /// <summary>
        /// Wraps CommonSMSFunction.SendSMSAndNotification. It passes pageName and PageName as
        /// separate arguments and turns any exception from sending into a null return. Both callers
        /// treat null as nothing to save.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId, string PageName, string PageURL)
        {
            DataSet dataSet = new DataSet();
            DataTable dataTable = new DataTable();
            DataTable dataTable2 = dataTable = studentRecord.Clone();
            try
            {
                CommonSMSFunction commonSMSFunction2 = new CommonSMSFunction();
                // A new CommonSMSFunction is created for each call, so no sender state is kept
                // between requests.
                dataSet = commonSMSFunction2.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, PageName, PageURL);
            }
            catch (Exception)
            {
                // Returning null instead of rethrowing means a sending failure skips the save and
                // leaves the response code and message unset, rather than reaching the caller's
                // "0" error path.
                dataSet = null;
            }
            return dataSet;
        }
    }
}
