/*
 * Reads and records red and yellow warning cards for students and passes card notices on to an SMS
 * and notification sender, with each request method wrapping its outcome in a
 * ResponseRedYellowCardBO. The three database methods read the connection string from the
 * "Setting" Hashtable in application state, fill input parameters from the request object, run a
 * stored procedure and copy its @Rcode and @Rmessage outputs into responseCode and
 * responseMessage. The two read methods also store their latest list in public properties of the
 * shared singleton. Any exception in the four request methods is caught and returned as code "0"
 * with the exception message instead of being thrown.
 */
using BusinessLayer.CommonClass;
using BusinessLayer.RALVINEX.BO;
using Newtonsoft.Json;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Diagnostics;

namespace BusinessLayer.RALVINEX.API
{
    /// <summary>
    /// Holds no per-request fields; the list properties below carry the last read results between
    /// calls.
    /// </summary>
    public class RedYellowCard
    {
        #region Private Members
        /// <summary>
        /// Backing field for the lazily created instance; stays null until _getInstance is first
        /// read.
        /// </summary>
        private static RedYellowCard objRedYellowCard;
        #endregion
        #region Public Members
        /// <summary>
        /// Gets the instance.
        /// </summary>
        /// <value>The instance.</value>
        public static RedYellowCard _getInstance
        {

            get
            {
                // Creates the instance on first access only; later reads return the same object,
                // so all callers share the list properties below.
                if (objRedYellowCard == null)
                {
                    objRedYellowCard = new RedYellowCard();

                }
                return objRedYellowCard;
            }
        }
        #endregion
        #region Private Methods
        /// <summary>
        /// Replaced by GetStudentListWithRedYellowcardStatus with a fresh list before its rows are
        /// read, so after a failure partway through the rows it holds the rows parsed so far;
        /// because the instance is shared, it reflects whichever caller ran last.
        /// </summary>
        public List<StudentWarningStatusList> objStudentWarningStatusList { get; set; }
        /// <summary>
        /// Same pattern for GetWarningStatusListByStudentId: set to a fresh list before its rows
        /// are read, then filled row by row.
        /// </summary>
        public List<Warninglist> objWarninglist { get; set; }
        /// <summary>
        /// Gets the list of student with red and yellow card.
        /// </summary>
        /// <param name="objRedYellowCardBO">The object red yellow card bo.</param>
        /// <returns>ResponseRedYellowCardBO.</returns>

        public ResponseRedYellowCardBO GetStudentListWithRedYellowcardStatus(RedYellowCardBO objRedYellowCardBO)
        {
            ResponseRedYellowCardBO objResponseRedYellowCardBO = null;
            try
            {
                Hashtable htPage = new Hashtable();
                // Throws if application state has no "Setting" Hashtable or it lacks
                // "ConnectionString", or outside an HTTP request where HttpContext.Current is
                // null; the catch below turns that into code "0".
                dal.CommandExecutor objcmd = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet ds = new DataSet();
                // Name given to the first result table the DAL fills; the rows are later read by
                // index 0, not by this name.
                string[] tablenames = new string[] { "StudentMaster" };
                dal.SpParameters spparam = new dal.SpParameters(dal.RdbmsType.SqlServer);

                spparam.Add("@BranchId", DbType.Int32, objRedYellowCardBO.BranchId, ParameterDirection.Input);
                spparam.Add("@ClassId", DbType.Int32, objRedYellowCardBO.ClassId, ParameterDirection.Input);
                spparam.Add("@SectionId", DbType.Int32, objRedYellowCardBO.SectionId, ParameterDirection.Input);
                // Output parameters the procedure sets; they are read back only after the call has
                // run.
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objcmd.ExecuteDataSet(CommandType.StoredProcedure, "getStudentListtoSendWarningMessage", ds, tablenames, spparam);
                // Convert.ToString turns a null output into an empty string, so ReturnCode may be
                // "" rather than null.
                string ReturnCode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                List<StudentWarningStatusList> objStudentWarningStatusList = new List<StudentWarningStatusList>();
                this.objStudentWarningStatusList = objStudentWarningStatusList;
                StudentWarningStatusList objStudentWarningStatus;
                if (ds != null)
                {
                    
                    // A DataSet with no tables gives the "No record exist" response with code "0";
                    // a table with zero rows still takes this branch and returns an empty list
                    // with RecordCount 0 and the procedure's own code.
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            objStudentWarningStatus = new StudentWarningStatusList();
                            // Each column goes through Convert.ToString, so a database NULL
                            // becomes an empty string rather than throwing; a missing column
                            // throws and ends the whole call in the catch.
                            objStudentWarningStatus.StudentId = Convert.ToString(dr["StudentId"]);
                            objStudentWarningStatus.StudentName = Convert.ToString(dr["StudentName"]);
                            objStudentWarningStatus.FatherName = Convert.ToString(dr["FatherName"]);
                            objStudentWarningStatus.RollNo = Convert.ToString(dr["RollNo"]);
                            objStudentWarningStatus.AdmissionNumber = Convert.ToString(dr["AdmissionNumber"]);
                            objStudentWarningStatus.MobileNo1 = Convert.ToString(dr["MobileNo1"]);
                            objStudentWarningStatus.ClassName = Convert.ToString(dr["ClassName"]);
                            objStudentWarningStatus.SectionName = Convert.ToString(dr["SectionName"]);
                            objStudentWarningStatus.WarningStatus = Convert.ToString(dr["WarningStatus"]);
                            objStudentWarningStatus.usedApp = Convert.ToString(dr["usedApp"]);
                            objStudentWarningStatus.UsedSMS = Convert.ToString(dr["UsedSMS"]);
                            objStudentWarningStatus.RALVINEX = Convert.ToString(dr["RALVINEX"]);
                            objStudentWarningStatusList.Add(objStudentWarningStatus);
                        }
                        // The list is wrapped in a single RedYellowCardBO inside a one-item list,
                        // so callers find the students at
                        // responseObject[0].studentWarningStatusList.
                        objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                        List<RedYellowCardBO> redYellowCardBOs = new List<RedYellowCardBO>();
                        redYellowCardBOs.Add(new RedYellowCardBO()
                        {
                            studentWarningStatusList = objStudentWarningStatusList
                        });
                        // Example: three rows read gives RecordCount 3 and three entries in the
                        // wrapped list.
                        objResponseRedYellowCardBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseRedYellowCardBO.responseCode = ReturnCode;
                        objResponseRedYellowCardBO.responseMessage = ReturnMessage;
                        objResponseRedYellowCardBO.responseObject = redYellowCardBOs;
                    }
                    else
                    {
                        objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                        objResponseRedYellowCardBO.responseCode = "0";
                        objResponseRedYellowCardBO.responseMessage = "No record exist";
                        objResponseRedYellowCardBO.responseObject = null;
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                objResponseRedYellowCardBO.responseCode = "0";
                // The exception message goes back to the caller; responseObject is cleared so no
                // partial list is returned, though the objStudentWarningStatusList property may
                // still hold one.
                objResponseRedYellowCardBO.responseMessage = ex.Message;
                objResponseRedYellowCardBO.responseObject = null;
            }
            return objResponseRedYellowCardBO;
        }
        public ResponseRedYellowCardBO GetWarningStatusListByStudentId(RedYellowCardBO objRedYellowCardBO)
        {
            ResponseRedYellowCardBO objResponseRedYellowCardBO = null;
            try
            {
                Hashtable htPage = new Hashtable();
                dal.CommandExecutor objcmd = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string studentId = "";
                // Only the last item's StudentId survives the loop, so a list of several items
                // sends the last id; an empty list leaves it as "", and a null list throws into
                // the catch.
                foreach (var listItem in objRedYellowCardBO.studentWarningStatusList)
                {
                    studentId = listItem.StudentId;
                }

                DataSet ds = new DataSet();
                string[] tablenames = new string[] { "StudentMaster" };
                dal.SpParameters spparam = new dal.SpParameters(dal.RdbmsType.SqlServer);

                spparam.Add("@StudentId", DbType.Int32, studentId, ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objcmd.ExecuteDataSet(CommandType.StoredProcedure, "GetRedYellowWarningStatusByStudentId", ds, tablenames, spparam);
                string ReturnCode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));


                List<Warninglist> objWarninglist = new List<Warninglist>();
                this.objWarninglist = objWarninglist;
                Warninglist objWarningStatus;
                if (ds != null)
                {
                    
                    if (ds.Tables.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objWarningStatus = new Warninglist();
                            // Id uses Convert.ToInt32, so a NULL or non-numeric Id throws and the
                            // whole call returns code "0"; the other two columns become "" on
                            // NULL.
                            objWarningStatus.Id = Convert.ToInt32(dr["Id"]);
                            objWarningStatus.WarningStatus = Convert.ToString(dr["WarningStatus"]);
                            objWarningStatus.UploadDate = Convert.ToString(dr["UploadDate"]);
                            objWarninglist.Add(objWarningStatus);
                        }
                        objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                        List<RedYellowCardBO> redYellowCardBOs = new List<RedYellowCardBO>();
                        // As in the student list method, the warnings sit inside one
                        // RedYellowCardBO, here under warninglist.
                        redYellowCardBOs.Add(new RedYellowCardBO()
                        {
                            warninglist = objWarninglist
                        });
                        objResponseRedYellowCardBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseRedYellowCardBO.responseCode = ReturnCode;
                        objResponseRedYellowCardBO.responseMessage = ReturnMessage;
                        objResponseRedYellowCardBO.responseObject = redYellowCardBOs;
                    }
                    else
                    {
                        objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                        objResponseRedYellowCardBO.responseCode = "0";
                        objResponseRedYellowCardBO.responseMessage = "No record exist";
                        objResponseRedYellowCardBO.responseObject = null;
                    }
                }

            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                objResponseRedYellowCardBO.responseCode = "0";
                objResponseRedYellowCardBO.responseMessage = ex.Message;
                objResponseRedYellowCardBO.responseObject = null;
            }
            return objResponseRedYellowCardBO;
        }
        /// <summary>
        /// Sends one student's card to SaveRedYelloCard and returns only the procedure's code and
        /// message; responseObject and RecordCount are not set on success.
        /// </summary>
        public ResponseRedYellowCardBO SaveStudentWarningStatus(RedYellowCardBO objRedYellowCardBO)
        {
            ResponseRedYellowCardBO objResponseRedYellowCardBO = null;
            try
            {
                Hashtable htPage = new Hashtable();
                dal.CommandExecutor objcmd = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string studentId="";
                string warningStatus="";
                // The last item supplies both StudentId and WarningStatus, so both always come
                // from the same entry; with an empty list both stay "".
                foreach (var listItem in objRedYellowCardBO.studentWarningStatusList)
                {
                    studentId = listItem.StudentId;
                    warningStatus = listItem.WarningStatus;
                }
                dal.SpParameters spparam = new dal.SpParameters(dal.RdbmsType.SqlServer);

                spparam.Add("@BranchId", DbType.Int32, objRedYellowCardBO.BranchId, ParameterDirection.Input);
                spparam.Add("@CreatedBy", DbType.Int32, objRedYellowCardBO.CreatedBy, ParameterDirection.Input);
                spparam.Add("@WarningStatus", DbType.String, warningStatus, ParameterDirection.Input);
                spparam.Add("@StudentId", DbType.String, studentId, ParameterDirection.Input);
                // Records the caller's IP address as obtained by CommonMethods.GetIPAddress.
                spparam.Add("@IPAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                spparam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                spparam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                // ExecuteDBQuery returns no rows; the outcome is read only from the output
                // parameters.
                objcmd.ExecuteDBQuery(CommandType.StoredProcedure, "SaveRedYelloCard", spparam);
                string ReturnCode = Convert.ToString(spparam.GetOutputParamValue("@Rcode"));
                string ReturnMessage = Convert.ToString(spparam.GetOutputParamValue("@Rmessage"));

                objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                objResponseRedYellowCardBO.responseMessage = ReturnMessage;
                objResponseRedYellowCardBO.responseCode = ReturnCode;
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseRedYellowCardBO = new ResponseRedYellowCardBO();
                objResponseRedYellowCardBO.responseCode = "0";
                objResponseRedYellowCardBO.responseMessage = ex.Message;
                objResponseRedYellowCardBO.responseObject = null;
            }
            return objResponseRedYellowCardBO;
        }

        /// <summary>
        /// Builds one outgoing row per student in the request list and hands the whole table to the
        /// shared SMS and notification sender in a single call.
        /// </summary>
        public ResponseRedYellowCardBO SendRedYellowCardNotification(RedYellowCardBO objRedYellowCardBO)
        {
            ResponseRedYellowCardBO objResponseRedYellowCardBO = new ResponseRedYellowCardBO();

            try
            {
                DataSet NotificationResponse = new DataSet();
                DataTable studentRecord = new DataTable();
                // Column order matters: Rows.Add below fills values by position, so a column
                // added, removed or moved here must be matched there.
                studentRecord.Columns.Add("studentFileHistoryId");  //ad column in DataTable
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
                // A null studentWarningStatusList, or a student with a null WarningStatus, throws
                // here before anything is sent, so no student in the request is notified.
                foreach (StudentWarningStatusList dr in objRedYellowCardBO.studentWarningStatusList)
                {
                    string template = "";
                    string msg = "";
                    // Comparison is case-insensitive, so "R" and "r" both select the red text; a
                    // status other than r or y leaves template and title empty but still adds the
                    // row.
                    if (dr.WarningStatus.ToLower() == "r")
                    {
                        template = "Your ward has been issued with red on the grounds of indiscipline.<br /> Regrard <br />Class teacher";
                        msg = "Red Warning Card";
                    }
                    else if (dr.WarningStatus.ToLower() == "y")
                    {
                        template = "Your ward has been issued with yellow on the grounds of indiscipline.<br /> Regrard <br />Class teacher";
                        msg = "Yellow Warning Card";
                    }
                    // Positional values: history id "0", the student's id, mobile, message, title
                    // and channel flags, then empty strings for the four sent and response
                    // columns.
                    studentRecord.Rows.Add("0", dr.StudentId, dr.MobileNo1, template, msg, dr.usedApp, dr.UsedSMS, dr.RALVINEX, "", "", "", "");
                }

                // Fixed page name and URL passed to the sender alongside the request's own
                // pageName.
                string PageName = "RedYelloCard";
                string PageURL = "Red_Yello_Card";
                // The whole table goes in one call, so a failure inside the sender reaches the
                // catch below for all students alike.
                NotificationResponse = sendSMSandNotification(studentRecord, objRedYellowCardBO.composeSMSOption, objRedYellowCardBO.pageName, objRedYellowCardBO.SentType, objRedYellowCardBO.BranchId, PageName, PageURL);

            }
            catch (Exception ex)
            {
                objResponseRedYellowCardBO.responseCode = "0";
                objResponseRedYellowCardBO.responseMessage = ex.Message;
                objResponseRedYellowCardBO.RecordCount = 0;
            }
            return objResponseRedYellowCardBO;
        }

        /// <summary>
        /// Creates a CommonSMSFunction per call and returns the DataSet from its
        /// SendSMSAndNotification unchanged.
        /// </summary>
        private DataSet sendSMSandNotification(DataTable studentRecord, string composeSMSOption, string pageName, string SentType, int BranchId, string PageName, string PageURL)
        {
            DataSet _DataSet = new DataSet();
            DataTable data = new DataTable();
            data = studentRecord.Clone();
            try
            {
                CommonSMSFunction objSMS = new CommonSMSFunction();
                _DataSet = objSMS.SendSMSAndNotification(studentRecord, composeSMSOption, pageName, SentType, BranchId, PageName, PageURL);
            }
            catch (Exception ex)
            {

                // A sending failure is passed on to SendRedYellowCardNotification, which reports it
                // as code "0" with the exception message.
                throw;
            }
            return _DataSet;
        }


        #endregion
    }
}
