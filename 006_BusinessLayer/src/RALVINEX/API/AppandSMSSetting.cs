/*
 * Loads and saves per-student app and SMS flags, and looks up user names by app access id, through
 * SQL Server stored procedures. A single shared instance is reached through _getInstance.
 * GetandUpdateAppSMSSetting turns the caller's Yes/No strings into a table-valued parameter and
 * runs the procedure with the class, section, branch and action. It then maps the returned student
 * rows back into the response. The two user-name methods run the same lookup procedure and map its
 * rows to name and branch pairs. Every method reads the connection string from the web
 * application's settings and turns any exception into a response with code "0" and the exception
 * message.
 */
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Web;
using BusinessLayer.RALVINEX.BO;
using BusinessLayer.RALVINEX.API;

namespace BusinessLayer.RALVINEX.API
{
    public class AppandSMSSetting
    {
        private static AppandSMSSetting appandSMSSetting;

        /// <summary>
        /// The instance is created on the first read and the same object is returned on every later
        /// read.
        /// </summary>
        public static AppandSMSSetting _getInstance
        {
            get
            {
                if (appandSMSSetting == null)
                {
                    appandSMSSetting = new AppandSMSSetting();
                }
                return appandSMSSetting;
            }
        }

        private List<StudentSettingList> objStudentSettingList { get; set; }

        public ResponseAppAndSMSSettingBO GetandUpdateAppSMSSetting(AppAndSMSSettingBO objAppSMSBo)
        {
            ResponseAppAndSMSSettingBO or = new ResponseAppAndSMSSettingBO();
            try
            {

                // The table is built before the Action check, so a "get" still passes a table with
                // the right columns but no rows.
                DataTable StudentData = new DataTable();
                StudentData.Columns.Add("StudentId");
                StudentData.Columns.Add("usedApp");
                StudentData.Columns.Add("UsedSMS");
                StudentData.Columns.Add("RALVINEX");
                StudentData.Columns.Add("TransportSMS");
                // A null Action throws here, and the catch turns that into code "0".
                if (objAppSMSBo.Action.ToLower() != "get")
                {
                    foreach (var item in objAppSMSBo.studentSettingList)
                    {
                        // The flag is true only for "yes" in any letter case, and an empty string
                        // or any other text gives false. A null value passes the != "" test and
                        // then throws on ToLower, which fails the whole call through the catch.
                        bool banyAv;
                        if (item.UsedApp != "")
                        {
                            if (item.UsedApp.ToLower() == "yes")
                            {
                                banyAv = true;
                            }
                            else
                            {
                                banyAv = false;
                            }
                        }
                        else
                        {
                            banyAv = false;
                        }


                        // UsedSMS follows the same Yes/No rule as UsedApp, null included.
                        bool usedSMS;
                        if (item.UsedSMS != "")
                        {
                            if (item.UsedSMS.ToLower() == "yes")
                            {
                                usedSMS = true;
                            }
                            else
                            {
                                usedSMS = false;
                            }
                        }
                        else
                        {
                            usedSMS = false;
                        }

                        // RALVINEX follows the same Yes/No rule.
                        bool banyRALVINEX;
                        if (item.RALVINEX != "")
                        {
                            if (item.RALVINEX.ToLower() == "yes")
                            {
                                banyRALVINEX = true;
                            }
                            else
                            {
                                banyRALVINEX = false;
                            }
                        }
                        else
                        {
                            banyRALVINEX = false;
                        }

                        // TransportSMS follows the same Yes/No rule. It is the fifth column, so it
                        // must stay last in the row.
                        bool banyTransportSMS;
                        if (item.TransportSMS != "")
                        {
                            if (item.TransportSMS.ToLower() == "yes")
                            {
                                banyTransportSMS = true;
                            }
                            else
                            {
                                banyTransportSMS = false;
                            }
                        }
                        else
                        {
                            banyTransportSMS = false;
                        }


                        // Each row carries the StudentId as given plus four bools, e.g. ("17",
                        // true, false, false, true) for UsedApp "Yes", UsedSMS "", RALVINEX "no",
                        // TransportSMS "YES".
                        StudentData.Rows.Add(item.StudentId, banyAv, usedSMS, banyRALVINEX, banyTransportSMS);
                    }
                }
                // This needs a current web request, because outside one HttpContext.Current is
                // null and this line throws. Application["Setting"] must hold a Hashtable, or the
                // cast fails and the catch reports it.
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                // This names the first returned table, but the mapping below reads that table by
                // index 0, not by this name.
                string[] _tableName = new string[] { "Student Master" };
                DataSet ds = new DataSet();
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@ClassId", DbType.Int32, objAppSMSBo.ClassId, ParameterDirection.Input);
                param.Add("@SectionId", DbType.Int32, objAppSMSBo.SectionId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objAppSMSBo.BranchId, ParameterDirection.Input);
                param.Add("@Action", DbType.String, objAppSMSBo.Action, ParameterDirection.Input);
                // The column order and count of StudentData must match the table type the
                // procedure expects, as rows are added positionally: StudentId, usedApp, UsedSMS,
                // RALVINEX, TransportSMS.
                param.AddSQL("@AppandSMSSetting", SqlDbType.Structured, StudentData, ParameterDirection.Input);
                // The output parameters are read only after ExecuteDataSet returns. @Rcode is
                // converted to a string for responseCode.
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);




                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "RALVINEX.UpdateAppandSMSSetting", ds, _tableName, param);
                string rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                if (ds != null)
                {
                    // Zero rows is reported as code "1" with a fixed message rather than as an
                    // exception.
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        // The list is local to this call, so concurrent calls on the shared
                        // singleton each build and wrap their own list in the response.
                        List<StudentSettingList> objStudentSettingList = new List<StudentSettingList>();
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {
                            // StudentId must convert to an int. A DBNull there becomes an empty
                            // string, Convert.ToInt32 throws, and the call fails. All other
                            // columns are copied as strings, so a DBNull in them becomes an empty
                            // string. A column name missing from the result set also throws.
                            objStudentSettingList.Add
                            (
                            new StudentSettingList
                            {
                                StudentId = Convert.ToInt32(dr["StudentId"].ToString()),
                                StudentName = dr["StudentName"].ToString(),
                                FatherName = dr["FatherName"].ToString(),
                                MotherName = dr["MotherName"].ToString(),
                                Gender = dr["Gender"].ToString(),
                                classId = dr["classId"].ToString(),
                                ClassName = dr["ClassName"].ToString(),
                                SectionId = dr["SectionId"].ToString(),
                                SectionName = dr["SectionName"].ToString(),
                                MobileNo1 = dr["MobileNo1"].ToString(),
                                MobileNo2 = dr["MobileNo2"].ToString(),
                                RollNo = dr["RollNo"].ToString(),
                                AdmissionNumber = dr["AdmissionNumber"].ToString(),
                                ImagePath = dr["ImagePath"].ToString(),
                                DOB = dr["DOB"].ToString(),
                                UsedApp = dr["UsedApp"].ToString(),
                                UsedSMS = dr["UsedSMS"].ToString(),
                                RALVINEX = dr["RALVINEX"].ToString(),
                                TransportSMS = dr["TransportSMS"].ToString(),
                                BatchId = dr["BatchId"].ToString()
                            });
                        }
                        // The student list travels inside a single AppAndSMSSettingBO, so
                        // responseObject holds one element whose studentSettingList has one entry
                        // per row.
                        List<AppAndSMSSettingBO> lstAppAndSMSSettingBO = new List<AppAndSMSSettingBO>();
                        lstAppAndSMSSettingBO.Add
                       (
                    new AppAndSMSSettingBO
                    {

                        studentSettingList = objStudentSettingList
                    });
                        // RecordCount is the number of student rows, for example 3 rows give 3,
                        // not the single wrapper element.
                        or.RecordCount = ds.Tables[0].Rows.Count;
                        or.responseObject = lstAppAndSMSSettingBO;
                        or.responseMessage = rmessage;
                        or.responseCode = rcode;
                        or.RecordCount = ds.Tables[0].Rows.Count;

                    }
                    else
                    {
                        or.responseMessage = "Student record not exist";
                        or.responseCode = "1";
                        or.RecordCount = 0;
                    }
                }
            }
            catch (Exception ex)
            {
                // Any failure, from parsing the flags to the database call or the row mapping, is
                // returned as code "0" with the exception message. responseObject is left unset.
                or.responseMessage = ex.Message;
                or.responseCode = "0";
                or.RecordCount = 0;
            }
            return or;
        }

        private List<UserNameList> objUserNameList { get; set; }
        /// <summary>
        /// This runs GetUserNameByAppAccessid with the app access id and branch, and returns the
        /// matched user names with their branch ids. Its body and result match
        /// GetUserNameByAppAccessid below.
        /// </summary>
        public ResponseAppAndSMSSettingBO GetUserNameandBranchIdModelOnly(AppAndSMSSettingBO objAppSMSBo)
        {


            ResponseAppAndSMSSettingBO objResponseUserLoginBO = new ResponseAppAndSMSSettingBO();
            try
            {
                // This line has the same web-request and Application["Setting"] requirements as
                // the connection lookup in GetandUpdateAppSMSSetting.
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] _tableName = new string[] { "User" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                // AppaccessId is sent as a string and BranchId as an Int32.
                param.Add("@AppaccessId", DbType.String, objAppSMSBo.AppaccessId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objAppSMSBo.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetUserNameByAppAccessid", ds, _tableName, param);
                string rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<UserNameList> objUserNameList = new List<UserNameList>();
                // Only a DataSet with exactly one table is mapped. With any other table count
                // neither branch runs, and the response goes back with its default fields and no
                // code or message set.
                if (ds != null && ds.Tables.Count == 1)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            // Both values are kept as strings, so a DBNull UserName or BranchId
                            // becomes an empty string instead of throwing.
                            objUserNameList.Add(
                                new UserNameList
                                {
                                    UserName = dr["UserName"].ToString(),
                                    BranchId = dr["BranchId"].ToString()

                                });
                        }
                        // The names are wrapped in a single AppAndSMSSettingBO, in the same shape
                        // GetandUpdateAppSMSSetting uses for students.
                        List<AppAndSMSSettingBO> usernamelist = new List<AppAndSMSSettingBO>();
                        usernamelist.Add
                       (
                    new AppAndSMSSettingBO
                    {

                        UserNameList = objUserNameList
                    });
                        objResponseUserLoginBO.responseCode = Convert.ToString(rcode);
                        // RecordCount counts user rows, for example two matching users give 2.
                        objResponseUserLoginBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseUserLoginBO.responseMessage = rmessage;
                        objResponseUserLoginBO.responseObject = usernamelist;
                    }
                    else
                    {
                        // An empty result is reported with code "0", the same code the catch uses,
                        // so only the message tells the two apart.
                        rcode = "0";
                        rmessage = "Record not found";
                        objResponseUserLoginBO.responseCode = Convert.ToString(rcode);
                        objResponseUserLoginBO.responseMessage = rmessage;
                        objResponseUserLoginBO.RecordCount = 0;
                        objResponseUserLoginBO.responseObject = null;
                    }
                }

                return objResponseUserLoginBO;
            }
            catch (Exception ex)
            {
                // A fresh response is built so that no field set before the failure carries into
                // the error result.
                objResponseUserLoginBO = new ResponseAppAndSMSSettingBO();
                objResponseUserLoginBO.responseCode = "0";
                objResponseUserLoginBO.RecordCount = 0;
                objResponseUserLoginBO.responseMessage = ex.Message.ToString();
                objResponseUserLoginBO.responseObject = null;
                return objResponseUserLoginBO;
            }
        }

        /// <summary>
        /// This uses the same procedure, parameters and row mapping as
        /// GetUserNameandBranchIdModelOnly. A change to one must be made in the other for their
        /// results to stay the same.
        /// </summary>
        public ResponseAppAndSMSSettingBO GetUserNameByAppAccessid(AppAndSMSSettingBO objAppSMSBo)
        {


            ResponseAppAndSMSSettingBO objResponseUserLoginBO = new ResponseAppAndSMSSettingBO();
            try
            {
                CommandExecutor commandExecutor = new CommandExecutor((string)((Hashtable)HttpContext.Current.Application["Setting"])["ConnectionString"], true);
                DataSet ds = new DataSet();
                string[] _tableName = new string[] { "User" };
                SpParameters param = new SpParameters(RdbmsType.SqlServer);
                param.Add("@AppaccessId", DbType.String, objAppSMSBo.AppaccessId, ParameterDirection.Input);
                param.Add("@BranchId", DbType.Int32, objAppSMSBo.BranchId, ParameterDirection.Input);
                param.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                param.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                // The procedure name here matches this method's name. It is the same procedure the
                // other user-name method calls.
                commandExecutor.ExecuteDataSet(CommandType.StoredProcedure, "GetUserNameByAppAccessid", ds, _tableName, param);
                string rcode = Convert.ToString(param.GetOutputParamValue("@Rcode"));
                string rmessage = Convert.ToString(param.GetOutputParamValue("@Rmessage"));
                List<UserNameList> objUserNameList = new List<UserNameList>();
                // As above, a table count other than one skips the mapping and returns a response
                // with default fields.
                if (ds != null && ds.Tables.Count == 1)
                {
                    if (ds.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in ds.Tables[0].Rows)
                        {

                            objUserNameList.Add(
                                new UserNameList
                                {
                                    UserName = dr["UserName"].ToString(),
                                    BranchId = dr["BranchId"].ToString()

                                });
                        }
                        List<AppAndSMSSettingBO> usernamelist = new List<AppAndSMSSettingBO>();
                        usernamelist.Add
                       (
                    new AppAndSMSSettingBO
                    {

                        UserNameList = objUserNameList
                    });
                        objResponseUserLoginBO.responseCode = Convert.ToString(rcode);
                        objResponseUserLoginBO.RecordCount = ds.Tables[0].Rows.Count;
                        objResponseUserLoginBO.responseMessage = rmessage;
                        objResponseUserLoginBO.responseObject = usernamelist;
                    }
                    else
                    {
                        // An empty result reuses code "0" with a "Record not found" message and a
                        // null responseObject.
                        rcode = "0";
                        rmessage = "Record not found";
                        objResponseUserLoginBO.responseCode = Convert.ToString(rcode);
                        objResponseUserLoginBO.responseMessage = rmessage;
                        objResponseUserLoginBO.RecordCount = 0;
                        objResponseUserLoginBO.responseObject = null;
                    }
                }

                return objResponseUserLoginBO;
            }
            catch (Exception ex)
            {
                // The catch discards any partly filled response and returns code "0" with the
                // exception message.
                objResponseUserLoginBO = new ResponseAppAndSMSSettingBO();
                objResponseUserLoginBO.responseCode = "0";
                objResponseUserLoginBO.RecordCount = 0;
                objResponseUserLoginBO.responseMessage = ex.Message.ToString();
                objResponseUserLoginBO.responseObject = null;
                return objResponseUserLoginBO;
            }
        }
    }


}
