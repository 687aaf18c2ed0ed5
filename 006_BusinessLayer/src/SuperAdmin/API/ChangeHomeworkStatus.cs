/*
 * Reads and changes homework entries for one class on one date through two SQL Server stored
 * procedures, reached through one lazily created shared instance. Both methods take the connection
 * string from the application-wide "Setting" hashtable of the current HTTP context, so they need a
 * live request context. Each call adds the date and class id as inputs and @Rcode/@Rmessage as
 * outputs, runs its procedure into a DataSet, and maps each row of the first result table to a
 * HomeworkList. That list goes into a single ChangeHomeworkStatusBO in the response. Any exception
 * becomes response code "0" carrying the exception message.
 */
using BusinessLayer.SuperAdmin.BO;
using dal;
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;


namespace BusinessLayer.SuperAdmin.API
{
    public class ChangeHomeworkStatus
    {
        /// <summary>
        /// One instance is shared through _getInstance, so objHomeworkList is shared too. Each
        /// call therefore fills and wraps its own local homework list.
        /// </summary>
        private static ChangeHomeworkStatus changeHomeworkStatus;

        /// <summary>
        /// Creates the instance on first read and returns that same object on every later read.
        /// </summary>
        public static ChangeHomeworkStatus _getInstance
        {
            get
            {
                if (changeHomeworkStatus == null)
                {
                    changeHomeworkStatus = new ChangeHomeworkStatus();
                }
                return changeHomeworkStatus;
            }
        }

        public List<HomeworkList> objHomeworkList { get; set; }


        /// <summary>
        /// Returns the rows SuperAdmin.GetHomeworkDetails gives for the class and date, with
        /// RecordCount set to the row count of the first table. An empty first table yields code
        /// "0", a fixed message, count 0 and no responseObject.
        /// </summary>
        public ResponseChangeHomeworkStatusBO GetHomeworkListByClassId(ChangeHomeworkStatusBO objChangeHomeworkStatusBO)
        {
            ResponseChangeHomeworkStatusBO objResponseBO = new ResponseChangeHomeworkStatusBO();
            try
            {
                DataSet Table = new DataSet();
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet dsOutPut = new DataSet();
                string[] resvar1 = { "Student Master" };
                SpParameters resvar2 = new SpParameters(RdbmsType.SqlServer);
                resvar2.Add("@HomeworkDate", DbType.String, objChangeHomeworkStatusBO.HomeworkDate, ParameterDirection.Input);
                resvar2.Add("@ClassId", DbType.Int32, objChangeHomeworkStatusBO.ClassId, ParameterDirection.Input);
                resvar2.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                resvar2.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                executor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.GetHomeworkDetails", dsOutPut, resvar1, resvar2);
                // The output values are read back after execution and converted to strings. They
                // reach the response only when rows come back; the empty case uses its own code
                // and message instead.
                string RCode = Convert.ToString(resvar2.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(resvar2.GetOutputParamValue("@Rmessage"));

                List<HomeworkList> homeworkList = new List<HomeworkList>();
                // dsOutPut is created above, so this test always passes. If the procedure returns
                // no result set, Tables[0] throws and the catch reports it with code "0".
                if (dsOutPut != null)
                {
                    if (dsOutPut.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutPut.Tables[0].Rows)
                        {
                            // Convert.ToString turns a DBNull column into an empty string, but
                            // Convert.ToInt32 throws on a DBNull HomeworkId, which sends the whole
                            // call to the catch.
                            homeworkList.Add(new HomeworkList()
                            {
                                HomeworkId = Convert.ToInt32(dr["HomeworkId"]),
                                HomeworkMessage = Convert.ToString(dr["HomeworkMessage"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                Status = Convert.ToString(dr["Status"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                        // The response list always holds exactly one BO, and only its homeworkList
                        // is set. For example, three rows give responseObject a count of 1 and
                        // RecordCount 3.
                        var myRes = new List<ChangeHomeworkStatusBO>
                    {
                        new ChangeHomeworkStatusBO()
                        {
                          homeworkList = homeworkList
                          
                        }
                    };
                        objResponseBO.responseCode = RCode;
                        objResponseBO.responseMessage = RMessage;
                        objResponseBO.RecordCount = dsOutPut.Tables[0].Rows.Count;
                        objResponseBO.responseObject = myRes;
                    }
                    else
                    {
                        objResponseBO.responseMessage = "Recorc not exist in database";
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseCode = "0";
                    }
                }
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                // Code "0" is also used for an empty result, so callers can tell the two cases
                // apart only by responseMessage.
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
        /// <summary>
        /// Sends the requested per-homework status changes to SuperAdmin.BlockUnBlockHomewok,
        /// together with the date and class id. It then reads back the homework rows the procedure
        /// returns, using the same mapping and response shape as GetHomeworkListByClassId.
        /// </summary>
        public ResponseChangeHomeworkStatusBO BlockOrUnblockHomeworkStatus(ChangeHomeworkStatusBO objChangeHomeworkStatusBO)
        {
            ResponseChangeHomeworkStatusBO objResponseBO = new ResponseChangeHomeworkStatusBO();
            try
            {
                DataSet Tabel = new DataSet();
                DataTable HomeworkIdTable = new DataTable();
                // Columns added by name alone are string-typed. A structured parameter is matched
                // to the table type by column position, so HomeworkId must stay first and status
                // second.
                HomeworkIdTable.Columns.Add("HomeworkId");
                HomeworkIdTable.Columns.Add("status");
                Hashtable Setting = (Hashtable)HttpContext.Current.Application["Setting"];
                CommandExecutor executor = new CommandExecutor((string)Setting["ConnectionString"], true);
                DataSet dsOutPut = new DataSet();
                string[] resvar1 = { "Student Master" };
                SpParameters resvar2 = new SpParameters(RdbmsType.SqlServer);
                // A null homeworkStatusList throws here and ends in the catch, while an empty list
                // sends an empty table. Each request item becomes one row, so two items send two
                // rows.
                foreach (HomeworkStatusList s in objChangeHomeworkStatusBO.homeworkStatusList)
                {
                    HomeworkIdTable.Rows.Add(s.HomeworkId, s.status);
                }
                resvar2.Add("@HomeworkDate", DbType.String, objChangeHomeworkStatusBO.HomeworkDate, ParameterDirection.Input);
                resvar2.Add("@ClassId", DbType.Int32, objChangeHomeworkStatusBO.ClassId, ParameterDirection.Input);
                // Structured is a SqlDbType with no DbType equivalent, so this parameter goes
                // through AddSQL rather than Add.
                resvar2.AddSQL("@HomeworkIdList", SqlDbType.Structured, HomeworkIdTable, ParameterDirection.Input);
                resvar2.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                resvar2.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);
                executor.ExecuteDataSet(CommandType.StoredProcedure, "SuperAdmin.BlockUnBlockHomewok", dsOutPut, resvar1, resvar2);

                string RCode = Convert.ToString(resvar2.GetOutputParamValue("@Rcode"));
                string RMessage = Convert.ToString(resvar2.GetOutputParamValue("@Rmessage"));

                List<HomeworkList> objHomeworkList = new List<HomeworkList>();
                if (dsOutPut != null)
                {
                    if (dsOutPut.Tables[0].Rows.Count > 0)
                    {
                        foreach (DataRow dr in dsOutPut.Tables[0].Rows)
                        {
                            objHomeworkList.Add(new HomeworkList()
                            {
                                HomeworkId = Convert.ToInt32(dr["HomeworkId"]),
                                HomeworkMessage = Convert.ToString(dr["HomeworkMessage"]),
                                SentMessageTemplate = Convert.ToString(dr["SentMessageTemplate"]),
                                Status = Convert.ToString(dr["Status"]),
                                UploadDate = Convert.ToString(dr["UploadDate"])
                            });
                        }
                        var myRes = new List<ChangeHomeworkStatusBO>
                    {
                        new ChangeHomeworkStatusBO()
                        {
                          homeworkList = objHomeworkList
                          
                        }
                    };
                        // The procedure's own code and message are passed through only when it
                        // returns at least one row.
                        objResponseBO.responseCode = RCode;
                        objResponseBO.responseMessage = RMessage;
                        objResponseBO.RecordCount = dsOutPut.Tables[0].Rows.Count;
                        objResponseBO.responseObject = myRes;
                    }
                    else
                    {
                        objResponseBO.responseMessage = "Recorc not exist in database";
                        objResponseBO.RecordCount = 0;
                        objResponseBO.responseCode = "0";
                    }
                }


            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();
                objResponseBO.responseCode = "0";
                objResponseBO.responseMessage = ex.Message;
            }
            return objResponseBO;
        }
    }
}
