/*
 * Fetches one student's gallery entries, either images or videos, through two stored procedures
 * and returns them in response objects. Callers get the single shared instance from _getInstance
 * and call GetGalleryImageByStudentId or GetGalleryVideoByStudentId. Both methods follow the same
 * sequence: read the connection string from the application's Setting table, turn the request's
 * Action and dates into procedure parameters, run the procedure, map every row to a GalleryList,
 * and wrap the list in one GalleryBO. The two methods differ only in the procedure they call and
 * the media columns they read. Any exception is reported as code "0" with its message instead of
 * being thrown.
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
    public class GalleryMessage
    {
        #region PROPERTY

        /// <summary>
        /// Stays null until _getInstance is first read, then holds the instance shared by all
        /// callers.
        /// </summary>
        static GalleryMessage gallerymessage;
        /// <summary>
        /// Builds the instance on first access and returns that same object on every later access.
        /// </summary>
        public static GalleryMessage _getInstance
        {
            get
            {
                if (gallerymessage == null)
                {
                    gallerymessage = new GalleryMessage();
                }
                return gallerymessage;
            }
        }

        #endregion

        #region Method


        public List<GalleryList> objGalleryList { get; set; }

        /// <summary>
        /// Returns image entries; the result carries the procedure's Rcode and Rmessage plus one
        /// GalleryBO holding every mapped row.
        /// </summary>
        public ResponseGalleryBO GetGalleryImageByStudentId(GalleryBO objGalleryBO)
        {
            ResponseGalleryBO obj = new ResponseGalleryBO();
            try
            {
                Hashtable hash = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DateTime? FromDate = null;
                DateTime? ToDate = null;
                // Only this lowercased copy is compared with "date", so any casing of the word
                // turns on the date filter; @Action itself is sent as given. A null Action throws
                // and ends in the catch block.
                string Action = objGalleryBO.Action.ToLower();
                if (Action == "date")
                {
                    // Dates are parsed only when both are non-empty; with either one empty, both
                    // remain null. Text that Convert.ToDateTime cannot read throws and goes to the
                    // catch block.
                    if (objGalleryBO.FromDate != "" && objGalleryBO.ToDate != "")
                    {
                        FromDate = Convert.ToDateTime(objGalleryBO.FromDate);
                        ToDate = Convert.ToDateTime(objGalleryBO.ToDate);
                    }
                }
                CommandExecutor cex = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objGalleryBO.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objGalleryBO.StudentId, ParameterDirection.Input);

                // The date check runs a second time because the parameters must be added after the
                // executor and parameter list exist.
                if (Action == "date")
                {
                    sp.Add("@FromDate", DbType.DateTime, FromDate, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, ToDate, ParameterDirection.Input);
                }
                else
                {
                    // For every action other than date, both date parameters are database nulls,
                    // so no range is applied.
                    sp.Add("@FromDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                // Output parameters the procedure fills with its status; they are read after the
                // call returns.
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cex.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetGalleryImageByStudentId", ds, tableNames, sp);


                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                // This local list is the one mapped and returned; the objGalleryList property of
                // the same name is not set by this method.
                List<GalleryList> objGalleryList = new List<GalleryList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // MessageId is read here but not by the circular mapping. Convert.ToString
                        // turns a database null into an empty string, while a null in MessageId,
                        // StudentId, classId, sectionId or RollNo makes Convert.ToInt32 throw and
                        // the whole call returns code "0".
                        objGalleryList.Add(new GalleryList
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
                            SMSResponse = Convert.ToString(dr["SMSResponse"]),
                            RollNo = Convert.ToInt32(dr["RollNo"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            SentSMS = Convert.ToString(dr["SentSMS"]),
                            SentNotification = Convert.ToString(dr["SentNotification"]),
                            NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            IsRead = Convert.ToString(dr["IsRead"]),
                            GalleryImagePath = Convert.ToString(dr["GalleryImagePath"]),
                            ImageThumbPath = Convert.ToString(dr["ImageThumbPath"]),

                        });
                    }
                }
                // Exactly one GalleryBO is returned even when no rows came back, with an empty
                // gallerylist in that case.
                List<GalleryBO> objGalleryBos = new List<GalleryBO>();
                objGalleryBos.Add(new GalleryBO
                {
                    gallerylist = objGalleryList
                });

                obj.responseCode = Rcode;
                obj.responseMessage = Rmessage;
                obj.responseObject = objGalleryBos;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack                        
                // Code "0" and the exception message replace the procedure's status;
                // responseObject stays unset because it is assigned last in the try block.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }

        /// <summary>
        /// Builds parameters, error handling and response in the same way as
        /// GetGalleryImageByStudentId, but calls the video procedure and fills VideoPath and
        /// VideoThumbPath instead of the image paths.
        /// </summary>
        public ResponseGalleryBO GetGalleryVideoByStudentId(GalleryBO objGalleryBO)
        {
           
            ResponseGalleryBO obj = new ResponseGalleryBO();
            try
            {
                Hashtable hash = new Hashtable();
                string connectionString = (string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"];
                DateTime? FromDate = null;
                DateTime? ToDate = null;
                // Matching on the lowercased text means "Date" and "date" both apply the date
                // range; a null Action ends in the catch block.
                string Action = objGalleryBO.Action.ToLower();
                if (Action == "date")
                {
                    // Both dates must be non-empty before either is parsed; otherwise both stay
                    // null. Unparsable text throws.
                    if (objGalleryBO.FromDate != "" && objGalleryBO.ToDate != "")
                    {
                        FromDate = Convert.ToDateTime(objGalleryBO.FromDate);
                        ToDate = Convert.ToDateTime(objGalleryBO.ToDate);
                    }
                }
                CommandExecutor cex = new CommandExecutor(connectionString, true);
                DataSet ds = new DataSet();
                string[] tableNames = new string[] { "Student Master" };
                SpParameters sp = new SpParameters(RdbmsType.SqlServer);

                sp.Add("@Action", DbType.String, objGalleryBO.Action, ParameterDirection.Input);
                sp.Add("@StudentId", DbType.Int32, objGalleryBO.StudentId, ParameterDirection.Input);

                if (Action == "date")
                {
                    sp.Add("@FromDate", DbType.DateTime, FromDate, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, ToDate, ParameterDirection.Input);
                }
                else
                {
                    // Without the date action the range parameters are database nulls.
                    sp.Add("@FromDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                    sp.Add("@ToDate", DbType.DateTime, DBNull.Value, ParameterDirection.Input);
                }
                sp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                sp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                cex.ExecuteDataSet(CommandType.StoredProcedure, "Parent.GetGalleryVideoByStudentId", ds, tableNames, sp);


                // Read only after ExecuteDataSet, which is the call that fills these outputs.
                string Rcode = Convert.ToString(sp.GetOutputParamValue("@Rcode"));
                string Rmessage = Convert.ToString(sp.GetOutputParamValue("@Rmessage"));
                List<GalleryList> objGalleryList = new List<GalleryList>();

                if (ds != null && ds.Tables[0].Rows.Count > 0)
                {
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        // A null in any integer column aborts the mapping through Convert.ToInt32
                        // and yields code "0"; null text columns become empty strings.
                        objGalleryList.Add(new GalleryList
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
                            SMSResponse = Convert.ToString(dr["SMSResponse"]),
                            RollNo = Convert.ToInt32(dr["RollNo"]),
                            EnrollmentNo = Convert.ToString(dr["EnrollmentNo"]),
                            SentSMS = Convert.ToString(dr["SentSMS"]),
                            SentNotification = Convert.ToString(dr["SentNotification"]),
                            NotificationResponse = Convert.ToString(dr["NotificationResponse"]),
                            UploadDate = Convert.ToString(dr["uploadDate"]),
                            IsRead = Convert.ToString(dr["IsRead"]),
                            VideoPath = Convert.ToString(dr["VideoPath"]),
                            VideoThumbPath = Convert.ToString(dr["VideoThumbPath"])
                        });
                    }
                }
                List<GalleryBO> objGalleryBos = new List<GalleryBO>();
                objGalleryBos.Add(new GalleryBO
                {
                    gallerylist = objGalleryList
                });

                obj.responseCode = Rcode;
                obj.responseMessage = Rmessage;
                obj.responseObject = objGalleryBos;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();           // get call stack                        
                // Any failure, including a bad date or a null integer column, is reported as code
                // "0" with the exception text, and no responseObject is set.
                obj.responseCode = "0";
                obj.responseMessage = ex.Message;
            }
            return obj;
        }
        #endregion
    }
    
}
