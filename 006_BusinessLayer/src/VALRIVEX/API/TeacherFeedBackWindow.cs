/*
 * Saves, updates, deletes or otherwise handles feedback windows for a branch through the single
 * stored procedure [dbo].[SaveUpdateFeedbackWindow], choosing which parameters carry real values
 * from the requested Action. The method reads the connection string from application settings and
 * always sends the same eleven input parameters, filling those that do not apply with DBNull. It
 * adds the caller's IP address and reads back the @Rcode and @Rmessage outputs. Any rows the
 * procedure returns are mapped to BO.TeacherFeedBackWindow objects in a
 * ResponseTeacherFeedBackWindow. The class itself is reached through a lazily created singleton.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.Web;
using BusinessLayer.CommonClass;
using BusinessLayer.VALRIVEX.BO;
using dal;
namespace BusinessLayer.VALRIVEX.API
{
    public class TeacherFeedBackWindow
    {
        static TeacherFeedBackWindow teacherFeedBackWindow = null;
        /// <summary>
        /// The first access creates the instance and later accesses reuse it; the method below
        /// keeps all its data in locals.
        /// </summary>
        public static TeacherFeedBackWindow _getInstance
        {
            get
            {
                if (teacherFeedBackWindow == null)
                {
                    teacherFeedBackWindow = new TeacherFeedBackWindow();
                }
                return teacherFeedBackWindow;
            }
        }

        List<BO.TeacherFeedBackWindow> objTeacherFeedBackWindowList { get; set; }

       
        /// <summary>
        /// Action decides the parameter set: "save" and "update" send the full window details,
        /// "delete" sends only the id, branch and creator, and anything else sends just the branch.
        /// </summary>
        public ResponseTeacherFeedBackWindow SaveUpdateTeacherFeedBackWindow(BO.TeacherFeedBackWindow objTeacherFeedBackWindow)
        {
            try
            {
                Hashtable settings = (Hashtable)HttpContext.Current.Application["Setting"];

                CommandExecutor objCmdExecutor = new CommandExecutor((string)settings["ConnectionString"], true);

                DataSet ds = new DataSet();
                string[] tableNames = { "Feedback Window" };
                SpParameters objParam = new SpParameters(RdbmsType.SqlServer);

                // Action is forwarded as received, letter case included; the comparisons below
                // only pick which other parameters are filled.
                objParam.Add("@Action", DbType.String, objTeacherFeedBackWindow.Action, ParameterDirection.Input);

                // ToLower makes the match case-insensitive, so "Save" and "SAVE" both take this
                // branch; a null Action throws here and is answered by the catch with code "0".
                if (objTeacherFeedBackWindow.Action.ToLower() == "save" || objTeacherFeedBackWindow.Action.ToLower() == "update")
                {
                    if (objTeacherFeedBackWindow.Action.ToLower() == "save" )
                    {
                        // A save sends no window id, while an update passes the caller's WindowId
                        // so the procedure can tell which row is meant.
                        objParam.Add("@WindowId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    }
                    else
                    {
                        objParam.Add("@WindowId", DbType.Int32, objTeacherFeedBackWindow.WindowId, ParameterDirection.Input);
                    }               
                
                objParam.Add("@BranchId", DbType.Int32, objTeacherFeedBackWindow.BranchId, ParameterDirection.Input);
                objParam.Add("@FeedbackWindowName", DbType.String, objTeacherFeedBackWindow.FeedbackWindowName, ParameterDirection.Input);
                objParam.Add("@WindowStart", DbType.String, objTeacherFeedBackWindow.WindowStart, ParameterDirection.Input);
                objParam.Add("@WindowEnd", DbType.String, objTeacherFeedBackWindow.WindowEnd, ParameterDirection.Input);
                objParam.Add("@WindowStatus", DbType.String, objTeacherFeedBackWindow.WindowStatus, ParameterDirection.Input);
                // IsActive and CreatedOn are sent as NULL on every path, so values for them on the
                // input object never reach the procedure.
                objParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                objParam.Add("@CreatedBy", DbType.String, objTeacherFeedBackWindow.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else if (objTeacherFeedBackWindow.Action.ToLower() == "delete")
                {
                    // A delete identifies the window by WindowId and BranchId and still sends
                    // CreatedBy, while every descriptive field goes as NULL.
                    objParam.Add("@WindowId", DbType.Int32, objTeacherFeedBackWindow.WindowId, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objTeacherFeedBackWindow.BranchId, ParameterDirection.Input);
                    objParam.Add("@FeedbackWindowName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@WindowStart", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@WindowEnd", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@WindowStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);

                    objParam.Add("@CreatedBy", DbType.String, objTeacherFeedBackWindow.CreatedBy, ParameterDirection.Input);
                    objParam.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);

                }
                else
                {
                    // Any other action, for example a read, sends only BranchId, and every other
                    // field goes as NULL.
                    objParam.Add("@WindowId", DbType.Int32, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@BranchId", DbType.Int32, objTeacherFeedBackWindow.BranchId, ParameterDirection.Input);
                    objParam.Add("@FeedbackWindowName", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@WindowStart", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@WindowEnd", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@WindowStatus", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@IsActive", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedBy", DbType.String, DBNull.Value, ParameterDirection.Input);
                    objParam.Add("@CreatedOn", DbType.String, DBNull.Value, ParameterDirection.Input);
                }

                // These three are added after the branches on every path, so the procedure always
                // receives the same parameter list whatever the action.
                objParam.Add("@IpAddress", DbType.String, CommonMethods.GetIPAddress(), ParameterDirection.Input);
                objParam.Add("@Rcode", DbType.Int16, 0, ParameterDirection.Output);
                objParam.Add("@Rmessage", DbType.String, "", ParameterDirection.Output);

                objCmdExecutor.ExecuteDataSet(CommandType.StoredProcedure, "[dbo].[SaveUpdateFeedbackWindow]", ds, tableNames, objParam);

                // Output values are read only after the procedure has run, because before that
                // they hold just the placeholders set above.
                string responseCode = Convert.ToString(objParam.GetOutputParamValue("@Rcode"));
                string responseMessage = Convert.ToString(objParam.GetOutputParamValue("@Rmessage"));



                List<BO.TeacherFeedBackWindow> objTeacherFeedBackWindowList = new List<BO.TeacherFeedBackWindow>();

                // Rows are mapped only when exactly one table comes back; with zero or several
                // tables the returned list stays empty.
                if (ds != null && ds.Tables.Count == 1 )
                {

                    // As in the staff mapping, Convert.ToInt32 throws on a NULL WindowId, BranchId
                    // or IsActive, which sends the whole call to the catch; string columns turn
                    // NULL into "".
                    foreach (DataRow dr in ds.Tables[0].Rows)
                    {
                        objTeacherFeedBackWindowList.Add(new BO.TeacherFeedBackWindow
                        {
                            WindowId = Convert.ToInt32(dr["WindowId"]),
                            BranchId = Convert.ToInt32(dr["BranchId"]),
                            FeedbackWindowName = Convert.ToString(dr["FeedbackWindowName"]),
                            WindowStart = Convert.ToString(dr["WindowStart"]),

                            WindowEnd = Convert.ToString(dr["WindowEnd"]),
                            WindowStatus = Convert.ToString(dr["WindowStatus"]),
                            IsActive = Convert.ToInt32(dr["IsActive"]),
                            CreatedBy = Convert.ToString(dr["CreatedBy"]),
                            CreatedOn = Convert.ToString(dr["CreatedOn"]),
                            UpdatedBy = Convert.ToString(dr["UpdatedBy"]),
                            UpdatedOn = Convert.ToString(dr["UpdatedOn"]),
                            IpAddress = Convert.ToString(dr["IpAddress"])

                        });

                    }
                }
               
                // RecordCount is read straight from the first table, apart from the single-table
                // check above, so it counts that table's rows whether or not they were mapped.
                return new ResponseTeacherFeedBackWindow
                {
                    responseCode = responseCode,
                    responseMessage = responseMessage,
                    responseObject = objTeacherFeedBackWindowList,
                    RecordCount = ds.Tables[0].Rows.Count
                   
                };
            }
            catch (Exception ex)
            {
                StackTrace stackTrace = new StackTrace();

                // On failure, responseObject is null rather than an empty list, and RecordCount
                // keeps its default, so callers must check the code before using the list.
                return new ResponseTeacherFeedBackWindow { responseCode = "0", responseMessage = ex.Message, responseObject = null };
            }
        }
    }
}
