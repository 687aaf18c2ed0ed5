/*
 * Reads and updates per-student app and SMS flags for hostel students of one class, section and
 * branch, and looks up user names and branch ids by app access id. GetandUpdateAppSMSHostelSetting
 * turns each incoming flag into a bool, packs the rows into a table-valued parameter, runs
 * RALVINEX.UpdateAppandSMSHostelSetting and maps the first returned table back into
 * StudentSettingHostelList objects. The two user-lookup methods run
 * GetUserNameByAppAccessid_Hostel with the same parameters and mapping. Each method reads its
 * connection string from the current HTTP context's application "Setting" hashtable and returns an
 * exception as responseCode "0" with its message instead of throwing.
 */
using BusinessLayer.RALVINEX.BO;
using Newtonsoft.Json;
using Newtonsoft.Json.Linq;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using System.Data.SqlClient;


namespace BusinessLayer.RALVINEX.API
{
    public class AppAndSMSSettingHostel
    {
        /// <summary>
        /// Backing field for the shared instance; stays null until _getInstance is first read.
        /// </summary>
        private static AppAndSMSSettingHostel appAndSMSSettingHostel = null;

        /// <summary>
        /// Creates the instance on first access and returns that same object on every later access,
        /// so any instance state is shared by all callers.
        /// </summary>
        public static AppAndSMSSettingHostel _getInstance
        {
            get
            {
                if (appAndSMSSettingHostel == null)
                {
                    appAndSMSSettingHostel = new AppAndSMSSettingHostel();
                }
                return appAndSMSSettingHostel;
            }
        }
        /// <summary>
        /// Kept on the shared instance; each call builds its list in a local, and the response
        /// holds a reference to the list built for that call.
        /// </summary>
        private List<StudentSettingHostelList> objStudentSettingHostelList { get; set; }
        /// <summary>
        /// For any Action other than "get" (compared case-insensitively), the caller's student
        /// flags are sent to the procedure. For "get" an empty table is sent, so only ClassId,
        /// SectionId, BranchId and Action drive the result. In both cases the procedure's first
        /// result table is read back and returned as the current student list. A null Action throws
        /// inside the try and comes back as responseCode "0".
        /// </summary>
        public ResponseAppAndSMSSettingHostelBO GetandUpdateAppSMSHostelSetting(AppAndSMSSettingHostelBO objAppSMSBo)
        {

            DataTable dtStudentSettingHostelList = new DataTable();
            ResponseAppAndSMSSettingHostelBO dataResponse = new ResponseAppAndSMSSettingHostelBO();
            try
            {
                // Column order here must match the structured table type the procedure expects,
                // because SQL Server binds table-valued parameter columns by position, and the
                // rows below are added positionally.
                DataTable dtData = new DataTable();
                dtData.Columns.Add("StudentId");
                dtData.Columns.Add("usedApp");
                dtData.Columns.Add("UsedSMS");
                dtData.Columns.Add("RALVINEX");                
                dtData.Columns.Add("TransportSMS");
                
                if (objAppSMSBo.Action.ToLower() != "get")
                {
                    foreach (var item in objAppSMSBo.StudentSettingHostelList)
                    {
                        // An empty string maps to false; otherwise only a case-insensitive "yes"
                        // is true. For example "Yes" and "YES" give true, while "no", "Y" or "1"
                        // give false. A null value passes the empty-string check, then throws on
                        // ToLower, which ends the whole call in the catch block.
                        bool usedApp = (item.UsedApp != "" ? (item.UsedApp.ToLower() == "yes" ? true : false) : false);
                        bool UsedSms = (item.UsedSMS != "" ? (item.UsedSMS.ToLower() == "yes" ? true : false) : false);
                        bool RalviNex = (item.RALVINEX != "" ? (item.RALVINEX.ToLower() == "yes" ? true : false) : false);                        
                        bool TransportSMS = (item.TransportSMS != "" ? (item.TransportSMS.ToLower() == "yes" ? true : false) : false);
                        // Values go in by position: StudentId, then usedApp, UsedSMS, RALVINEX,
                        // TransportSMS, the same order as the columns declared above.
                        dtData.Rows.Add(item.StudentId, usedApp, UsedSms, RalviNex, TransportSMS);
                    }
                }

                Hashtable htSearchParameterHostel = new Hashtable();
                // Needs HttpContext.Current with an Application["Setting"] hashtable holding a
                // "ConnectionString" entry; outside a web request or without that entry the lookup
                // throws and the catch block reports it.
                dal.CommandExecutor dalHostel = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                string[] strTablesHostel = { "Student Master" };
                DataSet dsHostel = new DataSet();
                dal.SpParameters lobjSpParamsHostel = new dal.SpParameters(dal.RdbmsType.SqlServer);
                lobjSpParamsHostel.Add("@ClassId", DbType.Int32, objAppSMSBo.ClassId, ParameterDirection.Input);
                lobjSpParamsHostel.Add("@SectionId", DbType.Int32, objAppSMSBo.SectionId, ParameterDirection.Input);
                lobjSpParamsHostel.Add("@BranchId", DbType.Int32, objAppSMSBo.BranchId, ParameterDirection.Input);
                lobjSpParamsHostel.Add("@Action", DbType.String, objAppSMSBo.Action, ParameterDirection.Input);
                // The whole flag table goes as one structured parameter; on a "get" call it is
                // still sent, just with no rows.
                lobjSpParamsHostel.AddSQL("@AppAndSMSSettingHostel", System.Data.SqlDbType.Structured, dtData, ParameterDirection.Input);
                // @Rcode and @Rmessage are output parameters, so their values can only be read
                // after ExecuteDataSet returns, which is why they are read after the call.
                lobjSpParamsHostel.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                lobjSpParamsHostel.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                dalHostel.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateAppandSMSHostelSetting", dsHostel, strTablesHostel, lobjSpParamsHostel);
                string ResponseCode = System.Convert.ToString(lobjSpParamsHostel.GetOutputParamValue("@Rcode"));
                string ResponseMessgage = System.Convert.ToString(lobjSpParamsHostel.GetOutputParamValue("@Rmessage"));
                if (dsHostel != null)
                {
                    // If the procedure returns no result set, Tables[0] throws and the catch block
                    // reports the error with code "0"; an empty first table instead gives the
                    // "Student record not exist" response.
                    if (dsHostel.Tables[0].Rows.Count > 0)
                    {
                        var objStudentSettingHostelList = new List<StudentSettingHostelList>();
                        foreach (DataRow dtrows in dsHostel.Tables[0].Rows)
                        {
                            // Each value is read by column name and turned into text with
                            // ToString, so a DBNull becomes an empty string. StudentId is the only
                            // numeric field, and a DBNull or non-integer value there throws
                            // FormatException, which the catch block turns into code "0".
                            objStudentSettingHostelList.Add(new StudentSettingHostelList()
                            {
                                StudentId = Convert.ToInt32(dtrows["StudentId"].ToString()),
                                StudentName = dtrows["StudentName"].ToString(),
                                FatherName = dtrows["FatherName"].ToString(),
                                MotherName = dtrows["MotherName"].ToString(),
                                Gender = dtrows["Gender"].ToString(),
                                classId = dtrows["classId"].ToString(),
                                ClassName = dtrows["ClassName"].ToString(),
                                SectionId = dtrows["SectionId"].ToString(),
                                SectionName = dtrows["SectionName"].ToString(),
                                MobileNo1 = dtrows["MobileNo1"].ToString(),
                                MobileNo2 = dtrows["MobileNo2"].ToString(),
                                RollNo = dtrows["RollNo"].ToString(),
                                AdmissionNumber = dtrows["AdmissionNumber"].ToString(),
                                ImagePath = dtrows["ImagePath"].ToString(),
                                DOB = dtrows["DOB"].ToString(),
                                UsedApp = dtrows["UsedApp"].ToString(),
                                UsedSMS = dtrows["UsedSMS"].ToString(),
                                RALVINEX = dtrows["RALVINEX"].ToString(),                                
                                TransportSMS = dtrows["TransportSMS"].ToString(),
                                BatchId = dtrows["BatchId"].ToString()
                            });
                        }
                        // The response holds a one-element list whose single entry carries all
                        // student rows, not one entry per student.
                        List<AppAndSMSSettingHostelBO> appandsms = new List<AppAndSMSSettingHostelBO>();
                        appandsms.Add(new AppAndSMSSettingHostelBO()
                        {
                            StudentSettingHostelList = objStudentSettingHostelList,
                        });
                        // RecordCount is the number of student rows returned; for example 35 rows
                        // give RecordCount 35, all inside the one responseObject entry.
                        dataResponse.RecordCount = dsHostel.Tables[0].Rows.Count;
                        dataResponse.responseObject = appandsms;
                        dataResponse.responseMessage = ResponseMessgage;
                        // Code and message come from the procedure's output parameters only on
                        // this path; the empty and exception paths set their own fixed values.
                        dataResponse.responseCode = ResponseCode;
                        dataResponse.RecordCount = dsHostel.Tables[0].Rows.Count;
                    }
                    else
                    {
                        // No rows is reported as code "1", unlike the exception path's "0", so
                        // callers can tell an empty class or section from a failed call.
                        dataResponse.responseMessage = "Student record not exist";
                        dataResponse.responseCode = "1";
                        dataResponse.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                dataResponse.responseMessage = ex.Message;
                dataResponse.responseCode = "0";
                dataResponse.RecordCount = 0;
            }

            return dataResponse;
        }

        /// <summary>
        /// Get User name and BranchId by app access id
        /// </summary>       
        /// <returns></returns>
        public ResponseAppAndSMSSettingHostelBO GetUserHostelNameandBranchIdModel(AppAndSMSSettingHostelBO objAppSMSBo)
        {
            // Runs GetUserNameByAppAccessid_Hostel for the given AppaccessId and BranchId and
            // returns every returned row as a UserNameHostelList entry inside one
            // AppAndSMSSettingHostelBO.
            ResponseAppAndSMSSettingHostelBO dataResponse = new ResponseAppAndSMSSettingHostelBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                dal.CommandExecutor dalHostel = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet dsHostelnew = new DataSet();
                string[] strHostl = { "User" };
                dal.SpParameters lobjSp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                lobjSp.Add("@AppaccessId", DbType.String, objAppSMSBo.AppaccessId, ParameterDirection.Input);
                lobjSp.Add("@BranchId", DbType.Int32, objAppSMSBo.BranchId, ParameterDirection.Input);
                lobjSp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                lobjSp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dalHostel.ExecuteDataSet(CommandType.StoredProcedure, "GetUserNameByAppAccessid_Hostel", dsHostelnew, strHostl, lobjSp);
                string ResponseCode = System.Convert.ToString(lobjSp.GetOutputParamValue("@Rcode"));
                string ResponseMessgage = System.Convert.ToString(lobjSp.GetOutputParamValue("@Rmessage"));
                var objUserNameHostelList = new List<UserNameHostelList>();
                // If the dataset holds zero tables or more than one, neither branch runs and
                // dataResponse is returned with none of its fields set here.
                if (dsHostelnew != null && dsHostelnew.Tables.Count == 1)
                {
                    if (dsHostelnew.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtRow in dsHostelnew.Tables[0].Rows)
                        {
                            objUserNameHostelList.Add(new UserNameHostelList()
                            {
                                UserName = dtRow["UserName"].ToString(),
                                BranchId = dtRow["BranchId"].ToString(),
                            });
                        }
                        var appandsms = new List<AppAndSMSSettingHostelBO>();
                        appandsms.Add(new AppAndSMSSettingHostelBO()
                        {
                            UserNameHostelList = objUserNameHostelList,
                        });

                        // Code and message come from the output parameters; RecordCount is the row
                        // count, so two matching users give 2 and two list entries.
                        dataResponse.responseCode = System.Convert.ToString(ResponseCode);
                        dataResponse.RecordCount = dsHostelnew.Tables[0].Rows.Count;
                        dataResponse.responseMessage = ResponseMessgage;
                        dataResponse.responseObject = appandsms;
                    }
                    else
                    {
                        // No rows is reported as code "0", the same code the catch block uses, so
                        // only responseMessage tells "Record not found" apart from a failure.
                        ResponseCode = "0";
                        ResponseMessgage = "Record not found";
                        dataResponse.responseCode = System.Convert.ToString(ResponseCode);
                        dataResponse.responseMessage = ResponseMessgage;
                        dataResponse.RecordCount = 0;
                        dataResponse.responseObject = null;
                    }
                }
                return dataResponse;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace Strace = new System.Diagnostics.StackTrace();

                // A fresh response object replaces anything set before the exception, so a failure
                // never returns partly filled data.
                dataResponse = new ResponseAppAndSMSSettingHostelBO();
                dataResponse.responseCode = "0";
                dataResponse.RecordCount = 0;
                dataResponse.responseMessage = ex.Message; ;
                dataResponse.responseObject = null;
                return dataResponse;
            }
        }

        /// <summary>
        /// Also held on the shared instance; like objStudentSettingHostelList, each call builds
        /// its list in a local instead.
        /// </summary>
        private List<UserNameHostelList> objUserNameHostelList { get; set; }
        /// <summary>
        /// Runs the same procedure with the same parameters, table checks and mapping as
        /// GetUserHostelNameandBranchIdModel, and returns the same response shape.
        /// </summary>
        public ResponseAppAndSMSSettingHostelBO GetUserNameByAppAccessidHostel(AppAndSMSSettingHostelBO objAppSMSBo)
        {
            ResponseAppAndSMSSettingHostelBO dataResponse = new ResponseAppAndSMSSettingHostelBO();
            try
            {
                Hashtable hstbl = new Hashtable();
                dal.CommandExecutor dalHostel = new dal.CommandExecutor(((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"].ToString(), true);
                DataSet dsHostelnew = new DataSet();
                string[] strHostl = { "User" };
                dal.SpParameters lobjSp = new dal.SpParameters(dal.RdbmsType.SqlServer);
                lobjSp.Add("@AppaccessId", DbType.String, objAppSMSBo.AppaccessId, ParameterDirection.Input);
                lobjSp.Add("@BranchId", DbType.Int32, objAppSMSBo.BranchId, ParameterDirection.Input);
                lobjSp.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                lobjSp.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                dalHostel.ExecuteDataSet(CommandType.StoredProcedure, "GetUserNameByAppAccessid_Hostel", dsHostelnew, strHostl, lobjSp);
                string ResponseCode = System.Convert.ToString(lobjSp.GetOutputParamValue("@Rcode"));
                string ResponseMessgage = System.Convert.ToString(lobjSp.GetOutputParamValue("@Rmessage"));
                var objUserNameHostelList = new List<UserNameHostelList>();
                // Exactly one result table is required; any other count returns the response with
                // nothing set here.
                if (dsHostelnew != null && dsHostelnew.Tables.Count == 1)
                {
                    if (dsHostelnew.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dtRow in dsHostelnew.Tables[0].Rows)
                        {
                            objUserNameHostelList.Add(new UserNameHostelList()
                            {
                                UserName = dtRow["UserName"].ToString(),
                                BranchId = dtRow["BranchId"].ToString(),
                            });
                        }
                        var appandsms = new List<AppAndSMSSettingHostelBO>();
                        appandsms.Add(new AppAndSMSSettingHostelBO()
                        {
                            UserNameHostelList = objUserNameHostelList,
                        });

                        dataResponse.responseCode = System.Convert.ToString(ResponseCode);
                        dataResponse.RecordCount = dsHostelnew.Tables[0].Rows.Count;
                        dataResponse.responseMessage = ResponseMessgage;
                        dataResponse.responseObject = appandsms;
                    }
                    else
                    {
                        // Empty result: code "0" with "Record not found" and a null
                        // responseObject.
                        ResponseCode = "0";
                        ResponseMessgage = "Record not found";
                        dataResponse.responseCode = System.Convert.ToString(ResponseCode);
                        dataResponse.responseMessage = ResponseMessgage;
                        dataResponse.RecordCount = 0;
                        dataResponse.responseObject = null;
                    }
                }
                return dataResponse;
            }
            catch (Exception ex)
            {
                System.Diagnostics.StackTrace Strace = new System.Diagnostics.StackTrace();

                // Replaces the response entirely, so RecordCount is 0 and responseObject is null
                // after any failure.
                dataResponse = new ResponseAppAndSMSSettingHostelBO();
                dataResponse.responseCode = "0";
                dataResponse.RecordCount = 0;
                dataResponse.responseMessage = ex.Message; ;
                dataResponse.responseObject = null;
                return dataResponse;
            }
        }

    }

}
